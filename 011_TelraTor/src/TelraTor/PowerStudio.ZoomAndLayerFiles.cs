/*
 * Drives the editor form's image resize, zoom tools, undo/redo buttons, text-object editing and
 * single-layer save/load, all working on the viewers held by psviewer. Zoom can be set three ways:
 * by picking a navigator tool, by typing a value into zoomComboBox and pressing Enter, or by the
 * apply-zoom command. The last two both go through ApplyZoomFromText, which either selects a fit
 * mode or sets the viewer's Zoom from the stored ZoomFactor. Resizing changes the Graphics Mill
 * bitmap first and then reloads the result into the LEADTOOLS viewers, creating helper objects the
 * first time they are needed. Most methods catch every exception and log it to one of several
 * AppState loggers, so a failed command leaves the form running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Drawing.Printing;
using System.Management;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using ObroVik.MSO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Microsoft.Win32;
using LogicNP.CryptoLogger;
using TelraTor.Class;
using DevComponents.DotNetBar.Controls;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms.CommonDialogs.File; 
using Support;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        #region MenuOption
        /// <summary>
        /// Resizes the loaded image only when bmpViewerOriginal holds a non-empty bitmap; otherwise
        /// it just shows an information box. On OK the Graphics Mill bitmap is resized in place,
        /// handed to RenderSurface, and then the LEADTOOLS viewers are refreshed from
        /// sBackImageFile.
        /// </summary>
        private void OnResizeClick(object sender, EventArgs e)
        {
            try
            {
                if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    this.ClearLibraryPanel();

                    // The dialog opens pre-filled with the current pixel size, so pressing OK
                    // without edits resizes to the same dimensions.
                    ResizeImageDialog Dialog = new ResizeImageDialog();
                    Dialog.DesktopLocation = new System.Drawing.Point(350, 250);
                    Dialog.intgImgWidth.Focus();
                    Dialog.intgImgWidth.Text = psviewer.bmpViewerOriginal.Bitmap.Width.ToString();
                    Dialog.intgImgHeight.Text = psviewer.bmpViewerOriginal.Bitmap.Height.ToString();
                    AppState.Logger2.LogMessage("Orign Image Resize.");

                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The resize uses the dialog's width and height values exactly as entered;
                        // nothing here keeps the aspect ratio.
                        psviewer.bmpViewerOriginal.Bitmap.Transforms.Resize(Dialog.intgImgWidth.Value, Dialog.intgImgHeight.Value);

                        // RenderSurface, rasterCodecs and GeneralHelper are each created on first
                        // use and kept in fields, so later resizes reuse the same instances.
                        if (RenderSurface == null)
                        {
                            RenderSurface = new BackgroundImageManager();
                        }

                        var str = RenderSurface.EnsureWorkingFolder();
                        // The resized bitmap is saved through RenderSurface before sBackImageFile
                        // is read, so the save has to finish before the load below.
                        RenderSurface.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);

                        if (rasterCodecs == null)
                        {
                            // Startup runs only on the path that creates the first RasterCodecs
                            // instance, guarded by the null check, so it is not repeated on later
                            // resizes.
                            Leadtools.Codecs.RasterCodecs.Startup();
                            rasterCodecs = new Leadtools.Codecs.RasterCodecs();
                        }

                        psviewer.rstrOriginalViewer.Image = rasterCodecs.Load(sBackImageFile);

                        // rasterViewer gets its own clone rather than a shared reference, so the
                        // two LEADTOOLS viewers can be changed separately.
                        rasterViewer.Image = psviewer.rstrOriginalViewer.Image.Clone();

                        if (GeneralHelper == null)
                        {
                            GeneralHelper = new TelraTor.Class.clsGeneral();
                        }
                        // Both images are passed to GeneralHelper, the clone first and the
                        // reloaded original second, followed by the transparency setup between the
                        // two viewers.
                        GeneralHelper.ResizeImage(rasterViewer.Image, psviewer.rstrOriginalViewer.Image);
                        GeneralHelper.SetTransparent(psviewer.rstrOriginalViewer, rasterViewer);
                        psviewer.rstrOriginalViewer.Focus();

                        // Width and height are logged inside an EnterMethod scope, and the
                        // separator is written after that scope is disposed.
                        using (AppState.Logger2.EnterMethod("Image Resize"))
                        {
                            AppState.Logger2.LogInt("Width", Dialog.intgImgWidth.Value);
                            AppState.Logger2.LogInt("Height", Dialog.intgImgHeight.Value);
                            AppState.Logger2.LogMessage("Orign Image Resized Successfully.");
                        }
                        AppState.Logger2.LogSeparator();
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "Open an existing image to modify", "PowerStudio",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ecp)
            {
                // Any failure in loading, saving or resizing is only logged; whatever steps
                // already ran stay applied.
                AppState.Logger.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Each navigator handler sets ZoomMode to None before swapping the Navigator. This
        /// switches off fit modes such as BestFit, which ApplyZoomFromText can set, so the tool's
        /// zoom is not overridden by the viewer.
        /// </summary>
        private void OnZoomOutClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                psviewer.MultiLayerbmpViewer.Navigator = this.zoomOutNavigator;
                // Only the zoom-out entry is checked here; the other three are cleared.
                SetZoomModeChecks(false, true, false, false, false);
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        private void OnZoomInClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                psviewer.MultiLayerbmpViewer.Navigator = this.zoomInNavigator;
                SetZoomModeChecks(true, false, false, false, false);
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        private void OnZoomRectangleClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                psviewer.MultiLayerbmpViewer.Navigator = this.zoomRectangleNavigator;
                SetZoomModeChecks(false, false, false, true, false);
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        private void OnPanClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                // Pan swaps the navigator but leaves the check marks as they were.
                psviewer.MultiLayerbmpViewer.Navigator = panNavigator;
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Removing the navigator leaves ZoomMode untouched, so a fit mode that is already active
        /// stays in effect.
        /// </summary>
        private void OnNoNavigatorClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.Navigator = null;
                // Every flag that SetZoomModeChecks applies is false here, so all four tool
                // entries end up unchecked.
                SetZoomModeChecks(false, false, false, false, true);
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Writes the checked state of the zoom-in, zoom-out, navigator and rectangle-zoom items
        /// from the matching flags. The callers shown pass at most one true value, so at most one
        /// tool appears active.
        /// </summary>
        private void SetZoomModeChecks(bool blZoomIn, bool blZoomOut, bool blZoomPan, bool blSelectZoom, bool blNone)
        {
            try
            {
                (zoomInItem).Checked = blZoomIn;
                (zoomOutItem).Checked = blZoomOut;
                (this.navigatorButton).Checked = blZoomPan;
                (zoomRectangleItem).Checked = blSelectZoom;
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }
        #endregion MenuOption

        #region layerMenuOption
        #region Extra_Menuoption_Event
        /// <summary>
        /// Runs ShiftSelectedLayerUp and then rebuilds the layer list box, so the list matches the
        /// viewer's layers after the change.
        /// </summary>
        private void OnAddLayerClick(object sender, EventArgs e)
        {
            try
            {
                this.ShiftSelectedLayerUp();
                UpdateLayersListBox();
            }
            catch (Exception ecp)
            {
                AppState.Logger.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Runs ShiftSelectedLayerDown and then rebuilds the layer list box, in the same way as
        /// OnAddLayerClick.
        /// </summary>
        private void OnDeleteLayerClick(object sender, EventArgs e)
        {
            try
            {
                this.ShiftSelectedLayerDown();
                UpdateLayersListBox();
            }
            catch (Exception ecp)
            {
                AppState.Logger.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Calls DeleteSelectedLayer directly and does not refresh the list box here.
        /// </summary>
        private void OnLayerMoveClick(object sender, EventArgs e)
        {
            try
            {
                this.DeleteSelectedLayer();
            }
            catch (Exception ecp)
            {
                AppState.Logger.LogError(ecp.ToString());
            }
        }

        //Event for Menu Popup to Disable existing all events as according to the selection
        private void OnLayerMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when no layer is selected, so all five items share one rule:
                // enabled only while a layer is selected.
                this.ContextMenuItemOne.Enabled = this.leftPane.chkListBoxLayers.SelectedIndex > -1;
                this.ContextMenuItemTwo.Enabled = this.leftPane.chkListBoxLayers.SelectedIndex > -1;
                this.ContextMenuItemThree.Enabled = this.leftPane.chkListBoxLayers.SelectedIndex > -1;
                this.ContextMenuItemFour.Enabled = this.leftPane.chkListBoxLayers.SelectedIndex > -1;
                this.ContextMenuItemFive.Enabled = this.leftPane.chkListBoxLayers.SelectedIndex > -1;
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }
        #endregion Extra_Menuoption_Event

        #region Undo
        /// <summary>
        /// Turns on undo tracking for the original bitmap. It should run after that bitmap is
        /// loaded, because SaveState records the current pixels as the first state that undo can
        /// return to.
        /// </summary>
        void InitializeUndoRedo()
        {
            try
            {
                psviewer.bmpViewerOriginal.Bitmap.UndoRedoEnabled = true;
                psviewer.bmpViewerOriginal.Bitmap.UndoRedoTrackingEnabled = true;

                psviewer.bmpViewerOriginal.Bitmap.SaveState();
                // At most 25 undo steps are kept.
                psviewer.bmpViewerOriginal.Bitmap.MaxUndoStepCount = 25;

                // Both events feed UpdateUndoRedoState, so the buttons are refreshed after every
                // undo or redo.
                psviewer.bmpViewerOriginal.Bitmap.Redone += new EventHandler(OnBitmapRedone);
                psviewer.bmpViewerOriginal.Bitmap.Undone += new EventHandler(OnBitmapUndone);
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }

        }
        void OnBitmapRedone(object sender, EventArgs e)
        {
            try
            {
                UpdateUndoRedoState(sender, new BitmapChangedEventArgs(BitmapChange.Redone));
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }

        }
        void OnBitmapUndone(object sender, EventArgs e)
        {
            try
            {
                UpdateUndoRedoState(sender, new BitmapChangedEventArgs(BitmapChange.Undone));
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }

        }
        /// <summary>
        /// FlipButton and SlideButtonOne follow CanUndo; redoButton and SlideButtonTwo follow
        /// CanRedo. Each chained assignment gives both buttons in a pair the same value.
        /// </summary>
        void UpdateUndoRedoState(object sender, BitmapChangedEventArgs e)
        {
            try
            {
                SlideButtonOne.Enabled = FlipButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanUndo;
                SlideButtonTwo.Enabled = redoButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanRedo;
            }
            catch (Exception ecp)
            {
                AppState.Logger.LogError(ecp.ToString());
            }

        }
        #endregion Undo

        #region==Text(Vector object)
        // Occurs when the user double clicks the TextVObject
        protected void Text_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Check if the first vector object is actually a TextVObject
                if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0] is TextVObject)
                {
                    AddText Dialog = new AddText();
                    // This cast cannot fail, because the check above already confirmed the type of
                    // element 0.
                    TextVObject tx = (TextVObject)psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0];

                    // Set the dialog's text to the text of the vector object
                    Dialog.InputBox.Text = tx.Text;
                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The edited text is written both to the vector object and to
                        // TextOptions.txtText, keeping the options panel in step with the canvas.
                        tx.Text = Dialog.InputBox.Text;
                        TextOptions.txtText.Text = Dialog.InputBox.Text;
                    }
                }
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }
        // Selects a font for the the current TextVObject
        private void OnChangeFontClick(object sender, EventArgs e)
        {
            try
            {
                // The current TextVObject
                TextVObject tx = (TextVObject)psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0];

                // Set the dialog's font to the TextVObject's font
                fontDialog.Font = tx.Font;
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    tx.Font = fontDialog.Font;
                    // TextOptions.textFont is updated only when the dialog returns OK, so Cancel
                    // leaves both fonts unchanged.
                    TextOptions.textFont = tx.Font;
                }

            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }
        /// <summary>
        /// Attaches textContextMenu to the designer of a text object, so right-clicking that object
        /// shows the text menu.
        /// </summary>
        private void AssignTextContextMenu(VObject obj)
        {
            try
            {
                // The designer cast comes before the TextVObject test, so any object whose
                // designer is not a GenericVObjectEditDesigner ends in the catch, whatever kind of
                // object it is.
                GenericVObjectEditDesigner vo = (GenericVObjectEditDesigner)obj.Designer;
                if (obj is TextVObject)
                {
                    vo.ContextMenu = this.textContextMenu;
                }
            }
            catch (Exception ecp)
            {
                AppState.AppErrorLog.LogError(ecp.ToString());
            }
        }
        #endregion==Text(Vector object)

        #region SaveLoadingInMultiLayer
        //Event for Save Layer
        private void SaveLayerToFile()
        {
            try
            {
                // Layers are kept in one fixed file, savelayer.bin, inside a PowerStudio folder
                // under the common application data folder, so each save replaces the one before.
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PowerStudio");
                if (!dir.Exists)
                {
                    dir.Create();
                }

                SourceFileInfo = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PowerStudio\\savelayer.bin");
                // Create().Close() makes an empty file; the FileStream below opens it again with
                // FileMode.Create, which truncates it before the layer is written.
                SourceFileInfo.Create().Close();
                System.IO.FileStream serializedFile = new System.IO.FileStream(SourceFileInfo.ToString(), System.IO.FileMode.Create);
                // Only the current layer is serialized, not the whole multi-layer document.
                psviewer.MultiLayerbmpViewer.CurrentLayer.Serialize(serializedFile);
                serializedFile.Close();
                AppState.DebugLog2.LogMessage("Layer: " + psviewer.MultiLayerbmpViewer.CurrentLayer.Name + " Saved");
            }
            catch (Exception ecp)
            {
                AppState.AppErrorLog.LogError(ecp.ToString());
            }
        }

        private void LoadLayerFromFile()
        {
            try
            {
                // Reads the same fixed path that SaveLayerToFile writes.
                SourceFileInfo = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PowerStudio\\savelayer.bin");
                if (SourceFileInfo.Exists)
                {
                    // ToggleUndoLayer runs before the deserialize, so it acts on the layer while
                    // it still holds its earlier content.
                    this.ToggleUndoLayer();
                    System.IO.FileStream serializedLayer = new System.IO.FileStream(SourceFileInfo.ToString(), System.IO.FileMode.Open);
                    // The saved data is loaded into the current layer itself rather than into a
                    // new layer, replacing what that layer held.
                    psviewer.MultiLayerbmpViewer.CurrentLayer.Deserialize(serializedLayer);

                    Aurigma.GraphicsMill.WinControls.Layer newLayer = psviewer.MultiLayerbmpViewer.CurrentLayer;
                    string name = newLayer.Name;
                    // The name stored in the file gets a prefix; a saved layer named Sky shows up
                    // as "Loaded-layer Sky" in the refreshed list.
                    newLayer.Name = "Loaded-layer " + name;
                    UpdateLayersListBox();
                    serializedLayer.Close();
                    AppState.DebugLog2.LogMessage("Layer: " + psviewer.MultiLayerbmpViewer.CurrentLayer.Name + " Loaded");
                }
                else
                {
                    // With no saved file, only the message is shown and the current layer is not
                    // touched.
                    DialogResult result = MessageBoxEx.Show(this, "No saved layer file found",
                   "PowerStudio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ecp)
            {
                AppState.AppErrorLog.LogError(ecp.ToString());
            }
        }
        /// <summary>
        /// The menu and toolbar entries for save and load share SaveLayerToFile and
        /// LoadLayerFromFile, so both paths behave the same.
        /// </summary>
        private void OnSaveLayerClick(object sender, EventArgs e)
        {
            this.SaveLayerToFile();
        }
        private void OnLoadLayerClick(object sender, EventArgs e)
        {
            this.LoadLayerFromFile();
        }
        /// <summary>
        /// Delegates to ApplySelectedLayer.
        /// </summary>
        private void OnResetLayersClick(object sender, EventArgs e)
        {
            this.ApplySelectedLayer();
        }
        private void OnSaveLayerToolClick(object sender, EventArgs e)
        {
            this.SaveLayerToFile();
        }
        private void OnLoadLayerToolClick(object sender, EventArgs e)
        {
            this.LoadLayerFromFile();
        }

        #endregion SaveLoadingInMultiLayer
        #endregion layerMenuOption
        #region Buttonsevents

        //ToolStripComboBox - To handle keypress events
        private void OnZoomTextKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return sent by Enter; all other keys pass through
                // to the combo box without being checked.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    // The pattern matches any run of non-digit characters, so the text is accepted
                    // only when it has no sign, space, percent sign or decimal point.
                    System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("[^0-9]+");
                    if (!rgx.IsMatch(this.zoomComboBox.Text))
                    {
                        // Typed values are clamped to 10–1600 in the box, so 5 becomes "10" and
                        // 2000 becomes "1600" before ApplyZoomFromText reads it. An empty box
                        // passes the regex, but Convert.ToInt32 throws on it and the catch logs
                        // the error.
                        int zoomlen = Convert.ToInt32(this.zoomComboBox.Text);
                        if (zoomlen < 10) { this.zoomComboBox.Text = "10"; }
                        else if (zoomlen > 1600) { this.zoomComboBox.Text = "1600"; }

                        psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                        this.ApplyZoomFromText();
                    }
                    else
                    {
                        // Text with any non-digit, such as "150%" typed by hand, is cleared
                        // instead of applied.
                        this.zoomComboBox.Text = "";
                    }
                }
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        /// <summary>
        /// Applies whatever text the combo box holds, after switching off any fit mode.
        /// </summary>
        private void OnApplyZoomClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                this.ApplyZoomFromText();
            }
            catch (Exception ecp)
            {
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }

        //ToolStripComboBox - To handle Zoom to various Size
        private void ApplyZoomFromText()
        {
            try
            {
                // The three preset entries choose a fit mode instead of a number: Window maps to
                // BestFit, Actual Size to FitToWidth and Page to FitToHeight.
                if (this.zoomComboBox.Text == "Zoom to Window" || this.zoomComboBox.Text == "Zoom to Actual Size" || this.zoomComboBox.Text == "Zoom to Page")
                {
                    if (this.zoomComboBox.Text == "Zoom to Window")
                    {
                        psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.BestFit;
                    }
                    else if (this.zoomComboBox.Text == "Zoom to Actual Size")
                    {
                        psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.FitToWidth;
                    }
                    else if (this.zoomComboBox.Text == "Zoom to Page")
                    {
                        psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.FitToHeight;
                    }
                }
                else
                {
                    string strText = this.zoomComboBox.Text.Trim();

                    // Text shorter than two characters, such as "5" or "%", is rejected with a
                    // message before any parsing, and the zoom stays as it was.
                    if (strText.Length < 2)
                    {
                        DialogResult result = MessageBoxEx.Show(this, "Invalid zoom value.To correct this value, type a valid value into the zoom percent box on the standard toolbar or the status bar, and then press enter.",
                        "PowerStudio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // A new NumberFormatInfo is culture-independent, so float.Parse reads the text
                    // with the same number format whatever the user's regional settings are.
                    System.Globalization.NumberFormatInfo myFormatmyNumberProvider = new System.Globalization.NumberFormatInfo();

                    // Check if inputted value was a percentage value

                    // If it was a percentage value, truncate percentage sign
                    if (strText[strText.Length - 1] == '%')
                    {

                        // The percent sign is dropped and the number is scaled to a factor; for
                        // "150%" ZoomFactor becomes 1.5 and the slider is set to 150.
                        ZoomFactor = Convert.ToSingle(float.Parse(strText.Substring(0, strText.Length - 1), myFormatmyNumberProvider) / 100);
                        this.FontSizeSlider.Value = Convert.ToInt32(strText.Substring(0, strText.Length - 1));
                    }
                    else
                    {
                        // Text without a percent sign is read the same way, so "150" also gives
                        // 1.5.
                        ZoomFactor = Convert.ToSingle(float.Parse(strText, myFormatmyNumberProvider) / 100);
                        this.FontSizeSlider.Value = Convert.ToInt32(strText);
                    }

                    // Excepion if inputted value is outside the range
                    if (ZoomFactor < psviewer.MultiLayerbmpViewer.MinZoom || ZoomFactor > psviewer.MultiLayerbmpViewer.MaxZoom)
                        throw new FormatException();

                    // This line is reached only when ZoomFactor lies between MinZoom and MaxZoom.
                    // Otherwise the FormatException thrown above goes to this method's own catch,
                    // leaving Zoom unchanged even though FontSizeSlider has already moved.
                    psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;

                    psviewer.MultiLayerbmpViewer.Zoom = ZoomFactor;
                }
            }
            catch (Exception ecp)
            {
                // Parse failures and out-of-range values both end here and are only logged; the
                // user sees no message for them.
                AppState.SessionHost.MainSession.LogError(ecp.ToString());
            }
        }
        #endregion Buttonsevents

#pragma warning restore 1591
    }
}
