/*
 * Handles undo and redo for the single-image and multilayer viewers, the form-closing sequence,
 * and two routines that turn the current image or layered workspace into background-gallery
 * thumbnails. Undo and redo call the Graphics Mill history on the viewer bitmap. They then either
 * re-synchronise zoom across the Graphics Mill and LEADTOOLS viewers or blank them, and they
 * toggle ribbon buttons to match what history remains. Closing writes drawing settings to an INI
 * file and asks up to three save questions; any Cancel aborts the close before cleanup runs. The
 * thumbnail routines write PNG files next to the background images and can add them to the
 * LEADTOOLS background list.
 */
#pragma warning disable 108,114
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.XPath;
using Microsoft.Win32;

using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;
using Leadtools.Twain;
using Leadtools.ScreenCapture;
using Leadtools.WinForms.CommonDialogs.File;

using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;

using ObroVik;
using ObroVik.MSO;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using TwainEventArgs = Leadtools.Twain.TwainEventArgs;

using DevComponents.DotNetBar;

using LogicNP.CryptoLogger;

#endregion

namespace TelraTor
{
	 public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {

        #region Undo Redo

        /// <summary>
        /// Steps the original-image bitmap back one history entry, but only while SlideButtonOne is
        /// enabled. It then rebuilds or clears the viewers depending on whether any image is left.
        /// </summary>
        private void UndoOriginalImage()
        {
            // Any exception is only logged, so a failed undo leaves the viewers in whatever state
            // they had reached.
            try
            {

                // need at-least 1 image in the Viewer to perform.
                if (SlideButtonOne.Enabled)
                {
                    // The undo runs first so that the IsEmpty test below sees the bitmap after the
                    // step back.
                    psviewer.bmpViewerOriginal.Bitmap.Undo();


                }

                // A bitmap that is still non-empty is redrawn: the panel is cleared and the
                // Graphics Mill and LEADTOOLS viewers are zoomed in step through
                // ViewerSynchronizer.
                if (!(psviewer.bmpViewerOriginal.Bitmap.IsEmpty))
                {

                    ClearImagePanel();
                    Support.ViewerSynchronizer u = new Support.ViewerSynchronizer();
                    u.ZoomImage(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                    SetRasterPreviewVisibility(true, false);


                }
                else if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                   
                    // Undo has emptied the bitmap, so all three displays are blanked and
                    // refreshed. FlipButton and SlideButtonOne are disabled, which also keeps
                    // later calls from trying another undo.
                    psviewer.rstrOriginalViewer.Image = null;
                    psviewer.rstrOriginalViewer.Refresh();

                    bitmapViewer.Bitmap = null;
                    bitmapViewer.Refresh();

                    rasterViewer.Image = null;
                    rasterViewer.Refresh();

                   FlipButton.Enabled = false;
                    SlideButtonOne.Enabled = false;
                }

                // Runs on both branches, after the viewers have been updated.
                ClearLibraryPanel();

                // The log call only runs in debug mode.
                if (Support.AppState.IsDebugMode)
                {
                    Support.AppState.Logger2.LogMessage("Undo performed");
                }
                 
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }

        }


        /// <summary>
        /// Mirrors UndoOriginalImage, gated on SlideButtonTwo instead. It has no branch for an
        /// empty bitmap and does not clear the library panel.
        /// </summary>
        private void RedoOriginalImage()
        {
            try
            {
                // need at-least 1 image in the Viewer to perform.
                if (SlideButtonTwo.Enabled == true)
                {
                    psviewer.bmpViewerOriginal.Bitmap.Redo();
                }

                // The viewers are only redrawn when the bitmap holds an image after the redo;
                // otherwise they keep their current content.
                if (!(psviewer.bmpViewerOriginal.Bitmap.IsEmpty == true))
                {

                    ClearImagePanel();
                    Support.ViewerSynchronizer u = new Support.ViewerSynchronizer();
                    u.ZoomImage(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);

                    SetRasterPreviewVisibility(true,false);
                }
                if (Support.AppState.IsDebugMode)
                {
                    Support.AppState.Logger2.LogMessage("@PowerStudio.cs[4145]:Undo and Redo performed");
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Undoes one step on the multilayer viewer and updates the two button pairs that track
        /// undo and redo availability.
        /// </summary>
        private void UndoLayer()
        {
            try
            {
                // Undo is called without first checking CanUndo, and any exception it throws is
                // caught and logged below.
                psviewer.MultiLayerbmpViewer.Undo();
                // When the history is exhausted, the undo-side buttons FlipButton and
                // AdjustButtonTwo are disabled.
                if (psviewer.MultiLayerbmpViewer.CanUndo == false)
                {
                    FlipButton.Enabled = false;
                    AdjustButtonTwo.Enabled = false;
                }

                // A step that was just undone can always be redone, so the redo-side buttons are
                // enabled unconditionally.
                redoButton.Enabled = true;
                AdjustButtonOne.Enabled = true;

                // The workspace border and the layer list are refreshed after the history change,
                // so they reflect the restored layers.
                EnsureWorkspaceBorder();
                UpdateLayersListBox();

                Support.AppState.DebugLog2.LogMessage("@PowerStudio.cs[4227]:MultilayerViewer-Undo and Redo performed");
            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Counterpart of UndoLayer with the button roles swapped. Redo disables redoButton and
        /// AdjustButtonOne once CanRedo is false, and re-enables the undo side.
        /// </summary>
        private void RedoLayer()
        {
            try
            {
                psviewer.MultiLayerbmpViewer.Redo();
                if (psviewer.MultiLayerbmpViewer.CanRedo == false)
                {
                    redoButton.Enabled = false;
                    AdjustButtonOne.Enabled = false;
                }

                // A step that was just redone can be undone again, so FlipButton and
                // AdjustButtonTwo are turned back on.
                FlipButton.Enabled = true;
                AdjustButtonTwo.Enabled = true;

                EnsureWorkspaceBorder();


                UpdateLayersListBox();

                Support.AppState.DebugLog2.LogMessage("@PowerStudio.cs[4318]:MultilayerViewer-Undo and Redo performed");
            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion


        #region close-event
        /// <summary>
        /// Application close event.
        /// Saves the drawing settings, asks to save unsaved work
        /// and frees resources.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveSettingsOnClose(object sender, FormClosingEventArgs e)
        {
            // The settings writes come first, so they happen even when the user later cancels the
            // close.
            try
            {
                // Save all linepencil setting states
                ResetFlags();
               
                // Ten values go to the Line.Pencil.Settings section of ActionPowerStudio.ini under
                // the common application data DataFiles folder. Each goes through the ANSI Win32
                // WritePrivateProfileString call. Colours are stored as the signed integer from
                // ToArgb; for example, opaque red 0xFFFF0000 is written as -65536.
                int Result0=WritePrivateProfileStringA("Line.Pencil.Settings", "AreaType", Support.CaptureHost.AreaOptions.AreaType.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result1=WritePrivateProfileStringA("Line.Pencil.Settings", "DrawLineColor", Support.CaptureHost.AreaOptions.DrawLineColor.ToArgb().ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result2=WritePrivateProfileStringA("Line.Pencil.Settings", "DrawLineStyle", Support.CaptureHost.AreaOptions.DrawLineStyle.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result3=WritePrivateProfileStringA("Line.Pencil.Settings", "EllipseHeight", Support.CaptureHost.AreaOptions.EllipseHeight.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
                int Result4=WritePrivateProfileStringA("Line.Pencil.Settings", "EllipseWidth", Support.CaptureHost.AreaOptions.EllipseWidth.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");

                int Result5=WritePrivateProfileStringA("Line.Pencil.Settings", "FillBackgroundColor", Support.CaptureHost.AreaOptions.FillBackgroundColor.ToArgb().ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result6=WritePrivateProfileStringA("Line.Pencil.Settings", "FillForegroundColor", Support.CaptureHost.AreaOptions.FillForegroundColor.ToArgb().ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result7=WritePrivateProfileStringA("Line.Pencil.Settings", "FillPattern", Support.CaptureHost.AreaOptions.FillPattern.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
				int Result8=WritePrivateProfileStringA("Line.Pencil.Settings", "TextBackgroundColor", Support.CaptureHost.AreaOptions.TextBackgroundColor.ToArgb().ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
                int Result9 = WritePrivateProfileStringA("Line.Pencil.Settings", "TextForegroundColor", Support.CaptureHost.AreaOptions.TextForegroundColor.ToArgb().ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+"\\DataFiles\\ActionPowerStudio.ini");
                
                // First of three save prompts. Each one selects the ribbon tab the question refers
                // to, then shows a Yes/No/Cancel box with the strings as given.
                if (!(Support.AppState.IsProcessing))
                {
                    rbnTabSlideDesigner.Checked = true;
                    DialogResult result = DialogResult.None;

                    result = DevComponents.DotNetBar.MessageBoxEx.Show("SaveSlideDesign", "PowerPostInformation", MessageBoxButtons.YesNoCancel);

                    // Yes saves; No sets IsProcessing so the question counts as answered; Cancel
                    // stops the close.
                    if (result == DialogResult.Yes)
                    {
                        SaveDocument();
                       
                    }
                    else if (result == DialogResult.No)
                    {
                        Support.AppState.IsProcessing = true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Setting e.Cancel keeps the form open. The return skips the later prompts
                        // and all resource shutdown, so the libraries stay usable.
                        e.Cancel = true;
                        return;
                    }
                }

                // Second prompt, shown while IsResultSaved is false. Its final else treats Cancel
                // and any other result alike, as a cancelled close.
                if (!Support.AppState.IsResultSaved)
                {
                    rbnTabImage.Checked = true;
                    DialogResult result = System.Windows.Forms.DialogResult.None;

                    result = DevComponents.DotNetBar.MessageBoxEx.Show("SaveResult", "PowerPostInformation", MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Yes)
                    {
                        SaveDocument();
                    }
                    else if (result == DialogResult.No)
                    {
                        Support.AppState.IsResultSaved = true;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Third prompt, shown while IsPaintNeeded is false. Answering No sets the flag to
                // true so the question is settled.
                if (!Support.AppState.IsPaintNeeded)
                {
                    rbnTab3dText.Checked = true;
                    DialogResult result = System.Windows.Forms.DialogResult.None;

                    result = DevComponents.DotNetBar.MessageBoxEx.Show("Save3DText", "PowerPostInformation", MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Yes)
                    {
                        SaveDocument();
                       
                    }
                    else if (result == DialogResult.No)
                    {
                        Support.AppState.IsPaintNeeded = true;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }


                // This inner try swallows its own errors, so a failed thumbnail save does not stop
                // the shutdown steps that follow.
                try
                {
                    // save thumb image to act disk
                    if (this.PreviewPictureBox.Image != null)
                    {
                        // The preview image is disposed before anything else is written.
                        this.PreviewPictureBox.Image.Dispose();
                    }
                    String s = string.Empty;
                    s = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                    s = s + "\\DataFiles";

                    // The image is only written when the DataFiles folder already exists and the
                    // original viewer holds a non-empty bitmap. It overwrites post1.png there.
                    if (Directory.Exists(s))
                    {
                        if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                        {
                            s = s + "\\post1.png";
                            psviewer.bmpViewerOriginal.Bitmap.Save(s);
                        }
                    }
                }
                catch (Exception exception)
                {
                    exception.ToString();
                }

                this.previewPanel.Controls.Clear();
                this.toolsRibbonBar.Controls.Clear();
                this.ProgressRibbonBar.Items.Clear();

                // The library shutdowns come after the post1.png save above, which still goes
                // through the Graphics Mill bitmap.
                ScreenCaptureEngine.Shutdown();
                GraphicsMillLibraryModule.ShutDown();
                //delete act licensing file from appdata folder
                SourceFileInfo = new FileInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\DataFiles\\ActionPowerStudio.lic");
                // The .lic file in DataFiles is removed if present; Delete is only reached when
                // Exists is true.
                if (SourceFileInfo.Exists)
                {
                    SourceFileInfo.Delete();
                }
                // The scanner session is only shut down when a TWAIN acquisition is in progress.
                if (IsTwainAcquiring)
                {
                    ScannerSession.Shutdown();
                }

                // Saving recent files
                saverecentfile();
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Stops an active screen capture.
        /// </summary>
        private void StopScreenCapture()
        {
            // StopCapture is only called when an engine exists and reports an active capture, so
            // calling this with no capture running does nothing.
            try
            {
                if (Support.CaptureHost.CaptureEngine != null)
                {
                    if (Support.CaptureHost.CaptureEngine.IsCaptureActive == true)
                    {
                        Support.CaptureHost.CaptureEngine.StopCapture();
                    }
                }

            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        #endregion closeevent


        #region  user defined methods using Graphicsmill


        /// <summary>
        /// Renders the multilayer workspace and saves it to the given path.
        /// </summary>

        private void SaveWorkspaceImage(String path)
        {
            // The temporary viewer is first sized to the workspace, converting its dimensions to
            // int.
            try
            {
				psviewer.bmpViewerTempSave.Height = System.Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceHeight);
				psviewer.bmpViewerTempSave.Width = System.Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceWidth);
                // The workspace is flattened at 72 dpi. It is then drawn with alpha combining at
                // the top-left corner of a freshly created 24-bit canvas. The canvas is a fixed
                // 1024 by 768, independent of the size set just above.
                Aurigma.GraphicsMill.Bitmap bmp = psviewer.MultiLayerbmpViewer.RenderWorkspace(72);
				psviewer.bmpViewerTempSave.Bitmap.Create(Aurigma.GraphicsMill.RgbColor.Transparent, 1024, 768, Aurigma.GraphicsMill.PixelFormat.Format24bppRgb);
				bmp.Draw(psviewer.bmpViewerTempSave.Bitmap, 0, 0, Aurigma.GraphicsMill.Transforms.CombineMode.Alpha);
				psviewer.bmpViewerTempSave.Bitmap.Save(path);
            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Function to add image to the background image gallery in Background tab on 2d page
        /// </summary>
        private void CreateThumbnail()
        {
            // The whole routine only acts when currentImagePath lies directly in
            // Personal\Actionpowerstudio\Backgroundimages. The test rebuilds that path from the
            // folder plus the file name after the last backslash, and compares it to
            // currentImagePath as an exact, case-sensitive string.
            try
            {
                    if (currentImagePath == Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" + currentImagePath.Substring((currentImagePath.LastIndexOf("\\")) + 1))
                    {

                        // The bitmap is cloned so that the resize below does not touch the image
                        // in the viewer.
                        Aurigma.GraphicsMill.Bitmap imgthumbnail = (Aurigma.GraphicsMill.Bitmap)psviewer.bmpViewerOriginal.Bitmap.Clone();
                        double xRatio;
                        double yRatio;
                        double newWidth;
                        double newHeight;
                        double tnWidth = imgthumbnail.Width;
                        double tnHeight = imgthumbnail.Height;

                        // The target box is 145 by 145, so xRatio is always 1 and the branch
                        // depends only on the source height-to-width ratio.
                        newWidth = newHeight = 145;
                        // Set Aspect ratio
                        xRatio = newHeight / newWidth;
                        yRatio = tnHeight / tnWidth;

                        // The shorter side becomes 145 and the other keeps the aspect ratio. For
                        // an 800x600 image, yRatio is 0.75, so the width becomes 145/0.75 ≈ 193
                        // and the result is 193x145. For a 600x800 image, the result is 145x193.
                        if (xRatio < yRatio)
                        {
                            newHeight = newHeight * yRatio;
                        }
                        else
                        {
                            newWidth = newWidth / yRatio;
                        }

                        imgthumbnail.Transforms.Resize(Convert.ToInt32(newWidth), Convert.ToInt32(newHeight));

                        // Resolution above 300 dpi on either axis sets both axes to 300.
                        if (imgthumbnail.HorizontalResolution > 300
                        || imgthumbnail.VerticalResolution > 300)
                        {
                            imgthumbnail.HorizontalResolution = 300;
                            imgthumbnail.VerticalResolution = 300;
                        }

                        // NF is the source file name. The thumbnail saves as NF plus .png, so
                        // sky.jpg produces sky.jpg.png in the same folder.
                        String NF = currentImagePath.Substring((currentImagePath.LastIndexOf("\\")) + 1);
                        PreviewPictureBox.Image = ((System.Drawing.Bitmap)imgthumbnail);
                        PreviewPictureBox.Image.Save(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" + NF + ".png");
                        // The preview box is released right after saving, so it does not keep
                        // holding the thumbnail.
                        ReleasePreviewImage();

                        // The thumbnail is only added to the background gallery when three
                        // conditions hold. ImageButtonTwenty must be checked, ListBoxOne must have
                        // its third-from-last item selected, and backgroundSourceList must be on
                        // index 2.
                        if (ImageButtonTwenty.Checked == true)
                        {
                            if (ListBoxOne.SelectedIndex == ListBoxOne.Items.Count - 3)
                            {
                                if (backgroundSourceList.SelectedIndex == 2)
                                {
                                    String NF1 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" + NF + ".png";
                                    // The PNG just written is loaded through LEADTOOLS into a list
                                    // item showing page 1, with the PNG path as its text. The Tag
                                    // keeps the original image path.
                                    Leadtools.RasterImage rImg1 = rasterCodecs.Load(NF1);
                                    Leadtools.WinForms.RasterImageListItem ritem1 = new Leadtools.WinForms.RasterImageListItem(rImg1, 1, NF1);
                                    ritem1.Selected = false;
                                    ritem1.Tag = currentImagePath;
                                    psviewer.rstrImgListBackground.Items.Add(ritem1);
                                }
                            }
                        }
                       
                    }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Layered counterpart of CreateThumbnail. It uses the same folder test on
        /// currentLayeredPath and renders the multilayer workspace instead of cloning a bitmap.
        /// </summary>
        private void CreateLayeredThumbnail()
        {
            try
            {
                if (currentLayeredPath == Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" +
                            currentLayeredPath.Substring((currentLayeredPath.LastIndexOf("\\")) + 1))
                {

                    // The workspace is flattened at 72 dpi. A white 24-bit bitmap of the same size
                    // is created in the temporary viewer, and the render is alpha-drawn onto it.
                    Aurigma.GraphicsMill.Bitmap img = psviewer.MultiLayerbmpViewer.RenderWorkspace(72);

                    psviewer.bmpViewerTempSave.Bitmap.Create(Aurigma.GraphicsMill.RgbColor.White, img.Width, img.Height, Aurigma.GraphicsMill.PixelFormat.Format24bppRgb);
                    img.Draw(psviewer.bmpViewerTempSave.Bitmap, 0, 0, Aurigma.GraphicsMill.Transforms.CombineMode.Alpha);

                    // The full-size render is written as the layered path plus _Temp.jpg through
                    // the preview box before any resizing.
                    String path = currentLayeredPath + "_Temp.jpg";
                    PreviewPictureBox.Image = ((System.Drawing.Bitmap)img);
                    PreviewPictureBox.Image.Save(path);
                    // The resize is a fixed 100 by 75 and ignores the aspect ratio of the
                    // workspace.
                    img.Transforms.Resize(100, 75);
                    PreviewPictureBox.Image = ((System.Drawing.Bitmap)img);

                    // NF is the file name of the _Temp.jpg path, so the PNG name stacks both
                    // suffixes. For bg.jpg, the result is bg.jpg_Temp.jpg.png.
                    String NF = path.Substring((path.LastIndexOf(@"\")) + 1);
                    PreviewPictureBox.Image.Save(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" + NF + ".png");
                    ReleasePreviewImage();

                    // Same gallery conditions as CreateThumbnail, except backgroundSourceList must
                    // be on index 1.
                    if (ImageButtonTwenty.Checked == true)
                    {
                        if (ListBoxOne.SelectedIndex == ListBoxOne.Items.Count - 3)
                        {
                            if (backgroundSourceList.SelectedIndex == 1)
                            {
                              
                                
                                    String NF1 = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Actionpowerstudio\\Backgroundimages\\" + NF + ".png";
                                    Leadtools.RasterImage rImg1 = rasterCodecs.Load(NF1);
                                    Leadtools.WinForms.RasterImageListItem ritem1 = new Leadtools.WinForms.RasterImageListItem(rImg1, 1, NF1);
                                    ritem1.Selected = false;

                                    // Here the Tag holds the _Temp.jpg path, not the layered
                                    // source path.
                                    ritem1.Tag = path;
                                    psviewer.rstrImgListBackground.Items.Add(ritem1);

                               
                            }
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // Errors go to AppErrorLog, whereas CreateThumbnail logs through Logger.
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion

    }

}
