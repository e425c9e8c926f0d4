/*
 * Writes the studio's current work to disk in one of three forms, chosen by which ribbon tab is
 * checked: a layered image, a native 3D text file, or the viewer's bitmap. SaveDocument asks for a
 * path the first time. After that, a per-form flag makes it confirm with OK/Cancel and overwrite
 * the stored path. OpenDocument always shows the dialog. Both share one SaveFileDialog, refresh
 * the three matching menu items through SwapItemTexts, build a thumbnail, and clear the shared
 * studio-edited flag only after a write finished without an exception. AddText3dThumbnail renders
 * the 3D text to a bitmap plus a 100x75 JPEG and may add that JPEG to the background image list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.DirectoryServices;
using System.Drawing;

using ObroVik.MSO;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Builds thumbnails for the 3D text layout named by layoutName, which must already hold
        /// the saved file's path. Any exception is logged, and the remaining steps are skipped.
        /// </summary>
        private void AddText3dThumbnail()
        {
            try
            {
                // The path is rebuilt from the Personal folder, a resource string and the part of
                // layoutName after its last backslash. The whole string is then compared with ==.
                // So only a file lying directly in that folder gets thumbnails, and the ordinal
                // comparison also makes a difference in letter case fail the test.
                if (this.layoutName == Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Support.StringResourceTable.ReadInternedString(50349) +
                        this.layoutName.Substring(this.layoutName.LastIndexOf("\\") + 1))
                {
                    // The full-size bitmap is written next to the layout file, at layoutName with
                    // a resource suffix appended.
                    string _SFN4 = this.layoutName + Support.StringResourceTable.ReadInternedString(50233);
                    
                    object _SFN5 = new object();
                    _SFN5 = _SFN4;
                    
                    // SaveBitmapImage takes its target path as a ref object, which is why the
                    // string was placed in _SFN5. The bitmap uses the 3D text control's current
                    // Width and Height.
                    bool _RBL1 = psviewer._n3dText.ImportExport().SaveBitmapImage(ref _SFN5, false, psviewer._n3dText.Width, psviewer._n3dText.Height, 24);
                    
                    // Graphics Mill reloads the bitmap that was just written and resizes it to 100
                    // by 75 pixels.
                    Aurigma.GraphicsMill.Bitmap _CBS1 = new Aurigma.GraphicsMill.Bitmap();
                    _CBS1.Load(_SFN4);
                    _CBS1.Transforms.Resize(100, 75);
                    
                    // _WS is the bitmap's file name without its folder. For C:\d\a.tex3d plus
                    // suffix S it is "a.tex3dS", and the thumbnail becomes "a.tex3dS.jpg" in a
                    // second folder under Personal.
                    string _WS = _SFN4.Substring(_SFN4.LastIndexOf("\\") + 1);
                    // The Graphics Mill bitmap is cast to System.Drawing.Bitmap and copied into a
                    // new Bitmap, which is then written with the standard Save.
                    System.Drawing.Bitmap _CWA1 = new Bitmap((System.Drawing.Bitmap)_CBS1);
                    _CWA1.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Support.StringResourceTable.ReadInternedString(50430) + _WS + ".jpg");
                    
                    // The entry is added only when ImageButtonTwenty is checked and the
                    // third-from-last list item is selected. With 5 items, SelectedIndex must be
                    // 2. With 2 items the target index is -1, which is also the value
                    // SelectedIndex has when nothing is selected.
                    if (ImageButtonTwenty.Checked && ListBoxOne.SelectedIndex == ListBoxOne.Items.Count - 3)
                    {
                        // Only source index 0 of backgroundSourceList receives the new thumbnail.
                        if (backgroundSourceList.SelectedIndex == 0)
                        {
                            // The same JPEG path written above is rebuilt so LEADTOOLS can load it
                            // back as a RasterImage.
                            string _SFN = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Support.StringResourceTable.ReadInternedString(50430) + _WS + ".jpg";
                            RasterImage _SI = rasterCodecs.Load(_SFN);
                            RasterImageListItem _CLRIL1 = new RasterImageListItem(_SI, 1, _SFN);
                            _CLRIL1.Selected = false;
                            // The list item shows the small JPEG, but its Tag carries the
                            // full-size bitmap path.
                            _CLRIL1.Tag = _SFN4;
                            this.psviewer.rstrImgListBackground.Items.Add(_CLRIL1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Picks a branch in a fixed order. The image tab or tabname "BackgroundButton" is checked
        /// first, then the 3D text tab or tabname "3DText", and anything else saves the viewer
        /// bitmap. In each branch a flag (IsPrinting, IsGridShown, IsOpeningFile) stays false until
        /// a first dialog save succeeds. Once it is true, saving asks OK/Cancel and overwrites the
        /// stored path instead of showing the dialog. Neither method in this file sets those flags
        /// back to false.
        /// </summary>
        private void SaveDocument()
        {
            try
            {
                bool saved = false;
                // Saving proceeds only if the viewer holds an image or the 3D text or image tab is
                // checked. Otherwise only the message box at the end is shown.
                if (psviewer.rstrOriginalViewer.Image != null || rbnTab3dText.Checked == true || rbnTabImage.Checked == true)
                {
                    if (rbnTabImage.Checked || this.tabname == "BackgroundButton")
                    {
                        try
                        {
                            if (this.IsPrinting == false)
                            {
                                // Five raster formats are offered. FilterIndex is 1-based, so 1
                                // preselects JPEG.
                                SaveFileDialog.Filter = "Jpeg (*.jpg;*.jpeg)|*.JPG;*.JPEG|" +
                                                        "Bitmap (*.bmp)|*.BMP|" +
                                                        "Tiff (*.tif)|*.TIF|" +
                                                        "Gif (*.gif)|*.GIF|" +
                                                        "Png (*.png)|*.PNG";
                                // The dialog object is shared by every branch and by OpenDocument,
                                // so its FileName is cleared to keep it from proposing a name left
                                // over from another use.
                                SaveFileDialog.FileName = "";
                                SaveFileDialog.FilterIndex = 1;
                                CreateUserDirectories();
                                SaveFileDialog.InitialDirectory = this.imageDirectory;

                                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    // This stored path is the file that later saves overwrite once
                                    // IsPrinting is true.
                                    this.currentLayeredPath = SaveFileDialog.FileName;
                                    SaveLayers(SaveFileDialog.FileName);
                                    saved = true;
                                    Support.AppState.IsImageEdited = true;
                                    // IsPrinting is set only after SaveLayers returned, so a first
                                    // write that throws leaves the flag false and the dialog
                                    // appears again next time.
                                    this.IsPrinting = true;
                                    CreateLayeredThumbnail();
                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.DebugLog2.LogMessage(Support.StringResourceTable.ReadInternedString(50568) + this.currentLayeredPath);
                                    }
                                }
                            }
                            else if (this.IsPrinting == true)
                            {
                                // Cancel writes nothing and leaves saved false, so IsStudioEdited
                                // keeps its value.
                                DialogResult _RDR = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(50645),
                                    "Load Image File Or Cancel",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information);
                                if (_RDR == DialogResult.OK)
                                {
                                    SaveLayers(this.currentLayeredPath);
                                    saved = true;
                                    Support.AppState.IsImageEdited = true;
                                    CreateLayeredThumbnail();
                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.DebugLog2.LogMessage(Support.StringResourceTable.ReadInternedString(50568) + this.currentLayeredPath);
                                    }
                                }
                            }

                            // This runs after either sub-branch, whether or not the dialog or
                            // prompt was accepted, passing whatever path currentLayeredPath holds
                            // at that point.
                            SwapItemTexts(this.currentLayeredPath, imageOpenButton, imageSaveButton, imageCloseButton);
                        }
                        catch (Exception ex2)
                        {
                            Support.AppState.AppErrorLog.LogError(ex2.ToString());
                        }
                    }
                    else if (rbnTab3dText.Checked || this.tabname == "3DText")
                    {
                        try
                        {
                            if (this.IsGridShown == false)
                            {
                                // Only .tex3d is offered. The chosen name goes into layoutName
                                // before AddText3dThumbnail runs, because that method reads
                                // layoutName to find its files.
                                SaveFileDialog.Filter = "Native 3DText Files (*.tex3d)|*.tex3d";
                                SaveFileDialog.FileName = "";
                                SaveFileDialog.FilterIndex = 1;
                                CreateUserDirectories();
                                SaveFileDialog.InitialDirectory = this.text3dDirectory;

                                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    this.layoutName = SaveFileDialog.FileName;

                                    object _OSFN = new object();
                                    _OSFN = SaveFileDialog.FileName;

                                    // saved becomes true whenever Save returns without an
                                    // exception.
                                    psviewer._n3dText.ImportExport().Save(ref _OSFN);
                                    saved = true;
                                    // From here on, 3D text saves in this method skip the dialog
                                    // and reuse layoutName.
                                    this.IsGridShown = true;
                                    AddText3dThumbnail();
                                    SwapItemTexts(this.layoutName, effectItemOne, effectItemTwo, effectItemThree);
                                    Support.AppState.IsPaintNeeded = true;
                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.DebugLog.LogMessage(Support.StringResourceTable.ReadInternedString(50726) + this.layoutName);
                                    }
                                }
                            }
                            else if (this.IsGridShown == true)
                            {
                                // The path for Save is prepared before the prompt, and on Cancel
                                // it is simply dropped.
                                object _OSFN = new object();
                                _OSFN = this.layoutName;

                                DialogResult _RDR = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(50645),
                                    "Load Image File Or Cancel",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information);
                                
                                if (_RDR == DialogResult.OK)
                                {
                                    psviewer._n3dText.ImportExport().Save(ref _OSFN);
                                    saved = true;
                                    SwapItemTexts(this.layoutName, effectItemOne, effectItemTwo, effectItemThree);
                                    // In this overwrite path the menu items are refreshed before
                                    // the thumbnail is rebuilt.
                                    AddText3dThumbnail();
                                    Support.AppState.IsPaintNeeded = true;
                                    
                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.DebugLog.LogMessage(Support.StringResourceTable.ReadInternedString(50726) + this.layoutName);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Support.AppState.Log.LogError(ex.ToString());
                        }
                    }
                    else
                    {
                        try
                        {
                            // IsOpeningFile plays the same role for the viewer bitmap as
                            // IsPrinting does for layers: false means no path has been chosen yet.
                            if (this.IsOpeningFile == false)
                            {
                                // This branch takes its filter from the resource table and starts
                                // the dialog in currentPage.
                                SaveFileDialog.Filter = Support.StringResourceTable.ReadInternedString(1022);
                                SaveFileDialog.FileName = "";
                                SaveFileDialog.FilterIndex = 1;
                                CreateUserDirectories();
                                SaveFileDialog.InitialDirectory = this.currentPage;

                                if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    this.currentImagePath = SaveFileDialog.FileName;
                                    psviewer.bmpViewerOriginal.Bitmap.Save(SaveFileDialog.FileName);
                                    saved = true;
                                    // Setting IsOpeningFile here makes later saves in this branch
                                    // confirm and overwrite currentImagePath.
                                    this.IsOpeningFile = true;
                                    CreateThumbnail();
                                    Support.AppState.IsProcessing = true;

                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.Logger2.LogMessage(Support.StringResourceTable.ReadInternedString(50791) + this.currentImagePath);
                                    }
                                }
                            }
                            else if (this.IsOpeningFile == true)
                            {
                                DialogResult _RDR = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(50645),
                                    "Load Image File Or Cancel",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Information);
                                
                                if (_RDR == DialogResult.OK)
                                {
                                    psviewer.bmpViewerOriginal.Bitmap.Save(this.currentImagePath);
                                    saved = true;
                                    CreateThumbnail();
                                    Support.AppState.IsProcessing = true;
                                    
                                    if (Support.AppState.IsDebugMode == true)
                                    {
                                        Support.AppState.Logger2.LogMessage(Support.StringResourceTable.ReadInternedString(50791) + this.currentImagePath);
                                    }
                                }
                            }
                        }
                        catch (Exception ex3)
                        {
                            Support.AppState.Logger.LogError(ex3.ToString());
                        }

                        // This call sits outside the inner try, so an exception from it reaches
                        // the outer catch. It also runs when the dialog or prompt was cancelled.
                        SwapItemTexts(this.currentImagePath, recentItemOne, recentItemTwo, recentItemThree);
                    }

                    // Cleared only when one of the branches above wrote the file.
                    if (saved)
                    {
                        Support.AppState.IsStudioEdited = false;
                    }
                }
                else
                {
                    // Shown when there is nothing to save. No file is written and the edited flag
                    // is left unchanged.
                    DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(50870), Support.StringResourceTable.ReadInternedString(6746),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex4)
            {
                Support.AppState.ActiveSession.MainSession.LogError(ex4.ToString());
            }
        }

        /// <summary>
        /// Writes the current work the way SaveDocument's first-save path does, but the dialog
        /// always appears regardless of the IsPrinting, IsGridShown and IsOpeningFile flags, which
        /// it still sets after a write. It never calls CreateUserDirectories. Its 3D text branch is
        /// chosen only by rbnTab3dText, never by tabname.
        /// </summary>
        private void OpenDocument()
        {
            try
            {
                bool saved = false;
                // With none of the slide designer, image or 3D text tabs checked, only the message
                // box appears. The final else handles the slide designer tab when the image tab is
                // not checked and tabname is not "BackgroundButton".
                if (rbnTabSlideDesigner.Checked == false && rbnTabImage.Checked == false && rbnTab3dText.Checked == false)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(50870), Support.StringResourceTable.ReadInternedString(6746),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // FileName is cleared once here for all three branches, so the shared dialog
                    // never proposes the last name used.
                    SaveFileDialog.FileName = "";

                    if (rbnTabImage.Checked || this.tabname == "BackgroundButton")
                    {
                        try
                        {
                            SaveFileDialog.Filter = "Jpeg (*.jpg;*.jpeg)|*.JPG;*.JPEG|" +
                                                    "Bitmap (*.bmp)|*.BMP|" +
                                                    "Tiff (*.tif)|*.TIF|" +
                                                    "Gif (*.gif)|*.GIF|" +
                                                    "Png (*.png)|*.PNG";
                            SaveFileDialog.FilterIndex = 1;
                            SaveFileDialog.InitialDirectory = this.imageDirectory;

                            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                this.currentLayeredPath = SaveFileDialog.FileName;
                                SaveLayers(SaveFileDialog.FileName);
                                saved = true;
                                CreateLayeredThumbnail();
                                Support.AppState.IsImageEdited = true;
                                this.IsPrinting = true;
                                // Here the image menu items are refreshed only when the dialog was
                                // accepted. In SaveDocument that refresh also runs after a cancel.
                                SwapItemTexts(SaveFileDialog.FileName, imageOpenButton, imageSaveButton, imageCloseButton);
                                if (Support.AppState.IsDebugMode == true)
                                {
                                    Support.AppState.DebugLog2.LogMessage(Support.StringResourceTable.ReadInternedString(50568) + this.currentLayeredPath);
                                }
                            }
                        }
                        catch (Exception ex2)
                        {
                            Support.AppState.AppErrorLog.LogError(ex2.ToString());
                        }
                    }
                    else if (rbnTab3dText.Checked)
                    {
                        try
                        {
                            SaveFileDialog.Filter = "Native 3DText Files (*.tex3d)|*.tex3d";
                            SaveFileDialog.FilterIndex = 1;
                            SaveFileDialog.InitialDirectory = this.text3dDirectory;

                            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                // layoutName must be set before AddText3dThumbnail below, which
                                // builds its paths from it.
                                this.layoutName = SaveFileDialog.FileName;

                                object _OSFN = new object();
                                _OSFN = SaveFileDialog.FileName;

                                // blnSaved only decides whether the edited flag is cleared; a failed
                                // save still sets IsGridShown and goes on to build the thumbnail.
                                bool blnSaved = psviewer._n3dText.ImportExport().Save(ref _OSFN);
                                saved = blnSaved;
                                this.IsGridShown = true;
                                AddText3dThumbnail();
                                SwapItemTexts(this.layoutName, effectItemOne, effectItemTwo, effectItemThree);
                                Support.AppState.IsPaintNeeded = true;
                                if (Support.AppState.IsDebugMode == true)
                                {
                                    Support.AppState.DebugLog.LogMessage(Support.StringResourceTable.ReadInternedString(50726) + this.layoutName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Support.AppState.Log.LogError(ex.ToString());
                        }
                    }
                    else
                    {
                        try
                        {
                            SaveFileDialog.Filter = Support.StringResourceTable.ReadInternedString(1022);
                            SaveFileDialog.FilterIndex = 1;
                            SaveFileDialog.InitialDirectory = this.currentPage;

                            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                this.currentImagePath = SaveFileDialog.FileName;
                                psviewer.bmpViewerOriginal.Bitmap.Save(SaveFileDialog.FileName);
                                saved = true;
                                this.IsOpeningFile = true;
                                CreateThumbnail();
                                // The recent items are refreshed only after the dialog was
                                // accepted, inside the try, so an exception from this call is
                                // logged by the branch's own logger.
                                SwapItemTexts(this.currentImagePath, recentItemOne, recentItemTwo, recentItemThree);
                                Support.AppState.IsProcessing = true;
                                if (Support.AppState.IsDebugMode == true)
                                {
                                    Support.AppState.Logger2.LogMessage(Support.StringResourceTable.ReadInternedString(50791) + this.currentImagePath);
                                }
                            }
                        }
                        catch (Exception ex3)
                        {
                            Support.AppState.Logger.LogError(ex3.ToString());
                        }
                    }

                    // Cleared only after a write, as in SaveDocument.
                    if (saved)
                    {
                        Support.AppState.IsStudioEdited = false;
                    }
                }
            }
            catch (Exception ex4)
            {
                Support.AppState.ActiveSession.MainSession.LogError(ex4.ToString());
            }
        }

        /// <summary>
        /// Stores the pointer position from the mouse event as DragStartPoint. MouseEventArgs gives
        /// coordinates relative to the control that raised the event, so the point is only
        /// comparable with other points from that same control. Any exception is logged rather than
        /// leaving the handler.
        /// </summary>
        private void RecordMouseLocation(object sender, MouseEventArgs e)
        {
            try
            {
                this.DragStartPoint = new Point(e.X, e.Y);
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
    }
}
