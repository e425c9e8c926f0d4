/*
 * Handles scanner and screen-capture input and the effect tools on the PowerStudio ribbon form. An
 * acquired scanner page is cloned in OnTwainPageAcquired and passed to AddAcquiredImageToViewer,
 * which saves it as a numbered JPEG in a folder under the user's documents, makes a
 * 145-pixel-based thumbnail of it and adds that thumbnail to the background image list. Two combo
 * boxes hold the capture-mode index; their handlers keep them equal, store the index in a profile
 * file and, while IsCapturing is set, restart capture through CaptureHost. Effect buttons act only
 * when checked: they record the active button, build a tool control wired to the form's viewers
 * and show it. Almost every handler catches its exceptions and logs them instead of rethrowing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.Transforms;
using Leadtools.Codecs;
using Leadtools.Twain;
using Leadtools.WinForms;
using Leadtools;
using Microsoft.Office.Interop.PowerPoint;
using ShapeType = Microsoft.Office.Interop.PowerPoint.MsoShapeType;
using Window = Microsoft.Office.Interop.PowerPoint.DocumentWindow;
using Aurigma.GraphicsMill.WinControls.VectorObjects;
using DevComponents.DotNetBar;
using Leadtools.WinForms.CommonDialogs.File;
using LeadFileTypes = Leadtools.WinForms.CommonDialogs.File.ImageFileType;
using Image = System.Drawing.Image;
using Color = System.Drawing.Color;
using Aurigma.GraphicsMill.WinControls;
using System.Linq;
using ObroVik.MSO;
using System.Windows;
using Microsoft.Win32;
using DevComponents.DotNetBar.Controls;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using PptPlaceholderType = Microsoft.Office.Interop.PowerPoint.PpPlaceholderType;
using System.Management;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Saves an acquired image at full size, then builds a thumbnail from the saved file and
        /// adds it to the background list, with the full-size path in the item's Tag. Any failure,
        /// including a folder that cannot be created, is logged and no list item is added.
        /// </summary>
        private void AddAcquiredImageToViewer(RasterImage d)
        {
            try {
                this.CurrentFileName = string.Empty;
                this.currentFolderPath = string.Empty;
                // The target folder is rebuilt from the user's documents folder on every call,
                // replacing whatever folder path was set before.
                this.currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                this.currentFolderPath += StringResourceTable.ReadInternedString(39839);
                if (!Directory.Exists(this.currentFolderPath)) {
                    DirectoryInfo directoryInfo = Directory.CreateDirectory(this.currentFolderPath);
                }
                if (Directory.Exists(this.currentFolderPath)) {
                    long num;
                    string path = string.Empty;
                    // Numbering starts at one more than the count of files that match the
                    // folder-wide pattern. The loop then moves up one number at a time until a
                    // GetFiles search built from that number finds nothing, so numbers already
                    // taken are skipped. For example, with 3 matching files and a file numbered 4
                    // already present, the loop settles on 5.
                    string[] files = Directory.GetFiles(this.currentFolderPath, StringResourceTable.ReadInternedString(56535));
                    num = (long)(files.Length + 1);
                    while (true) {
                        // path receives the thumbnail and CurrentFileName receives the full-size
                        // image. Both are rebuilt from num on each pass, so after the loop they
                        // hold the first free number.
                        path = this.currentFolderPath + StringResourceTable.ReadInternedString(59790) + num.ToString() + StringResourceTable.ReadInternedString(5498);
                        this.CurrentFileName = this.currentFolderPath + StringResourceTable.ReadInternedString(59811) + num.ToString() + StringResourceTable.ReadInternedString(5498);
                        string[] files2 = Directory.GetFiles(this.currentFolderPath, StringResourceTable.ReadInternedString(59826) + num.ToString() + StringResourceTable.ReadInternedString(5498));
                        if (files2.Length <= 0) {
                            break;
                        }
                        num += 1L;
                    }
                    // The full-size image is written first because the Graphics Mill bitmap below
                    // is loaded from this file, not from the RasterImage in memory.
                    this.rasterCodecs.Save(d, this.CurrentFileName, RasterImageFormat.Jpeg, 24);
                    double boxRatio;
                    double thumbWidth;
                    double sourceWidth = (double)d.Width;
                    // Sizing a 145 x 145 box: thumbWidth is the width and thumbHeight the height. The shorter
                    // side is held at 145 and the longer side is scaled by the aspect ratio. For
                    // example, 2000 x 1000 gives ratio 0.5, so the width becomes 145 / 0.5 = 290
                    // and the height stays 145. A 1000 x 2000 image gives 145 x 290.
                    double thumbHeight = thumbWidth = 145.0;
                    boxRatio = thumbHeight / thumbWidth;
                    double aspect = (double)d.Height / sourceWidth;
                    // boxRatio is always 1 here, so this branch is taken exactly when the image is
                    // taller than it is wide.
                    if (boxRatio < aspect) {
                        thumbHeight *= aspect;
                    }
                    else {
                        thumbWidth /= aspect;
                    }
                    Aurigma.GraphicsMill.Bitmap bitmap = new Aurigma.GraphicsMill.Bitmap();
                    bitmap.Load(this.CurrentFileName);
                    // Resize takes the width first, so thumbWidth comes before thumbHeight.
                    bitmap.Transforms.Resize(Convert.ToInt32(thumbWidth), Convert.ToInt32(thumbHeight));
                    // If either resolution is above 300, both are set to 300. A 600 x 72 dpi image
                    // therefore becomes 300 x 300.
                    if (bitmap.HorizontalResolution > 300f || bitmap.VerticalResolution > 300f) {
                        bitmap.HorizontalResolution = (bitmap.VerticalResolution = 300f);
                    }
                    // The resized Graphics Mill bitmap is cast to a System.Drawing bitmap so
                    // LEADTOOLS can save it. The thumbnail is then loaded back from disk, and that
                    // loaded copy is the image shown in the list item.
                    this.rasterCodecs.Save(new RasterImage((Image)(System.Drawing.Bitmap)bitmap), path, RasterImageFormat.Jpeg, 24);
                    RasterImage i = this.rasterCodecs.Load(path);
                    RasterImageListItem rasterImageListItem = new RasterImageListItem(i, 1, path);
                    rasterImageListItem.Tag = this.CurrentFileName;
                    rasterImageListItem.Selected = false;
                    this.psviewer.rstrImgListBackground.Items.Add(rasterImageListItem);
                    this.UpdateScrollButtons();
                    // The flag is only ever raised here; it stays true after the first image has
                    // been added.
                    if (!this.IsAquireTwain) {
                        this.IsAquireTwain = true;
                    }
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Handles only native or memory transfers. In File transfer mode this handler does nothing
        /// with the page. The image passed on is a clone, not e.Image itself.
        /// </summary>
        private void OnTwainPageAcquired(object d, TwainAcquirePageEventArgs e)
        {
            try {
                if (this._transferMode != TwainTransferMechanism.File) {
                    RasterImage rasterImage = new RasterImage(e.Image.Clone() as RasterImage);
                    this.AddAcquiredImageToViewer(rasterImage);
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        protected void btnImage1Open_Click(object sender, EventArgs e)
        {
            this.ShowNewImageDialog();
        }

        /// <summary>
        /// Sends the current _transferMode to the open scanner session as a single UInt16 value of
        /// the ImageTransferMechanism capability. The enum's numeric value is sent as it is, and a
        /// failure from the source is logged, leaving the previous mechanism in place.
        /// </summary>
        private void ApplyTwainTransferMode()
        {
            try {
                using (TwainCapability twainCapability = new TwainCapability()) {
                    twainCapability.Information.Type = TwainCapabilityType.ImageTransferMechanism;
                    twainCapability.Information.ContainerType = TwainContainerType.OneValue;
                    twainCapability.OneValueCapability.ItemType = TwainItemType.Uint16;
                    twainCapability.OneValueCapability.Value = (ushort)((int)this._transferMode);
                    this.ScannerSession.SetCapability(twainCapability, TwainSetCapabilityMode.Set);
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Acts only when the button is checked, so a click that unchecks it does nothing. The
        /// button is recorded as the active effect before ChangeEffects is asked whether to
        /// continue. The button's Tag is used as the key for the saved settings that are loaded
        /// after the tool is shown.
        /// </summary>
        private void OceanEffectItem_Click(object d, EventArgs e)
        {
            try {
                if (this.ProgressButtonSix.Checked) {
                    this.activeEffectItem = (ButtonItem)this.ProgressButtonSix;
                    if (this.ChangeEffects()) {
                        this.ResetViewerState();
                        OceanEffect oceanEffect = new OceanEffect();
                        // The tool receives the original raster image, both raster viewers, both
                        // bitmap viewers, the progress bar and the toolbar.
                        oceanEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl(oceanEffect);
                        this.LoadSettingsFor(((BaseItem)this.ProgressButtonSix).Tag.ToString());
                    }
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Follows the same checked-button and ChangeEffects gate as the other effects. It passes
        /// no progress bar or toolbar and loads no saved settings.
        /// </summary>
        private void FillColorItem_Click(object d, EventArgs e)
        {
            try {
                if (this.ProgressButtonSeven.Checked) {
                    this.activeEffectItem = (ButtonItem)this.ProgressButtonSeven;
                    if (this.ChangeEffects()) {
                        this.ResetViewerState();
                        FillColor fillColor = new FillColor();
                        fillColor.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(fillColor);
                    }
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Saves the 3D text, applies the returned file as the slide background, then minimizes the
        /// form. ApplySlideBackground depends on the name ThreeDTextSave returns, so the order of
        /// these calls cannot change.
        /// </summary>
        private void SaveThreeDTextAndMinimize(object d, EventArgs e)
        {
            try {
                string filename = this.ThreeDTextSave();
                this.ApplySlideBackground(filename);
                base.WindowState = FormWindowState.Minimized;
                if (AppState.IsDebugMode) {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(59845));
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Stores the capture-mode combo's selected index as text with WritePrivateProfileStringA.
        /// A combo with nothing selected writes -1.
        /// </summary>
        private void SaveSelectedTabSettings()
        {
            try {
                // The folder under the common application-data path is created before writing, if
                // it is missing.
                DirectoryInfo directoryInfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23722));
                if (!directoryInfo.Exists) {
                    directoryInfo.Create();
                }
                int n = WritePrivateProfileStringA(StringResourceTable.ReadInternedString(23599), StringResourceTable.ReadInternedString(23626), this.ListComboBox.SelectedIndex.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649));
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Runs when the designer-side combo changes. It copies the index to the other combo only
        /// when the two differ, so an equal value is never written back. Capture restarts only
        /// while the designer tab is checked and IsCapturing is set.
        /// </summary>
        private void SyncTabSlideDesignerSelection(object d, EventArgs e)
        {
            try {
                AppState.LoadCancelled = false;
                if (this.ProgressComboBox.SelectedIndex != this.ListComboBox.SelectedIndex) {
                    this.ProgressComboBox.SelectedIndex = this.ListComboBox.SelectedIndex;
                }
                if (this.rbnTabSlideDesigner.Checked && this.IsCapturing) {
                    // The alert is closed before it is shown and closed again after
                    // SelectCaptureMode returns, so it covers only the settings save and the mode
                    // selection.
                    this.CloseLoadAlert();
                    this.ShowLoadAlert();
                    this.SaveSelectedTabSettings();
                    this.SelectCaptureMode();
                    this.CloseLoadAlert();
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Needs an image in the original viewer; without one it only shows a message. On OK, the
        /// dialog's bitmap is cloned and added to the current layer as an image object at 0,0.
        /// Cancelling leaves PendingTransparencyLayer set.
        /// </summary>
        private void AddTransparencyLayer()
        {
            try {
                if (this.psviewer.rstrOriginalViewer.Image != null) {
                    string path = Path.GetTempPath();
                    path += StringResourceTable.ReadInternedString(23722);
                    path += StringResourceTable.ReadInternedString(59910);
                    BuilderImageTransparency builderImageTransparency = new BuilderImageTransparency();
                    // The dialog's preview is loaded from a file path built under the system temp
                    // folder. If that file is missing, the load throws and the catch block reports
                    // it.
                    builderImageTransparency.bmpViewerOpacity.Bitmap = new Aurigma.GraphicsMill.Bitmap(path);
                    if (builderImageTransparency.ShowDialog() == DialogResult.OK) {
                        Aurigma.GraphicsMill.Bitmap bitmap = builderImageTransparency.bmpViewerOpacity.Bitmap.Clone() as Aurigma.GraphicsMill.Bitmap;
                        ImageVObject value = new ImageVObject(bitmap, false, 0f, 0f);
                        this.currentObjectName = this.activeButtonItem.Tag.ToString();
                        // The undo layer is toggled before the object is added, so the change is
                        // recorded against the layer's earlier state.
                        this.ToggleUndoLayer();
                        int index = this.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(value);
                        this.UpdateRotateCursors();
                        this.UpdateObjectsListBox();
                        if (this.leftPane.listBoxObject.SelectedItems.Count < 1) {
                            this.ClearSettingsPanel();
                        }
                        base.WindowState = FormWindowState.Maximized;
                        // Clearing the flag stops ApplySelectedCaptureMode from opening this
                        // dialog again on its next run.
                        AppState.PendingTransparencyLayer = false;
                    }
                } else {
                    DialogResult dialogResult = DevComponents.DotNetBar.MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(59947), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex) {
                // The error reporter is created on first use and kept in the field for later
                // failures.
                if (this.errorReporter == null) {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(ex.Message, StringResourceTable.ReadInternedString(59994), base.Name);
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Stops the shared capture engine only when one exists and is capturing. Otherwise the
        /// call does nothing.
        /// </summary>
        private void StopTwainCapture()
        {
            try {
                if (CaptureHost.CaptureEngine != null && CaptureHost.CaptureEngine.IsCaptureActive) {
                    CaptureHost.CaptureEngine.StopCapture();
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Creates the CaptureHost on first use, then starts the capture mode that matches the
        /// combo index. Indexes 0 to 7 map to active window, full screen, selected object, menu,
        /// rectangle, ellipse, triangle and freehand. Any other index, including -1, starts
        /// nothing, but the rest of the method still runs.
        /// </summary>
        private void ApplySelectedCaptureMode()
        {
            try {
                if (this.FilterOptions == null) {
                    this.FilterOptions = new CaptureHost();
                }
                switch (this.ProgressComboBox.SelectedIndex) {
                    case 0:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.ActiveWindow);
                        break;
                    case 1:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.FullScreen);
                        break;
                    case 2:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.SelectedObject);
                        break;
                    case 3:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.Menu);
                        break;
                    case 4:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.Rectangle);
                        break;
                    case 5:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.Ellipse);
                        break;
                    case 6:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.Triangle);
                        break;
                    case 7:
                        this.FilterOptions.SetCaptureButton(this.FlipButton);
                        this.FilterOptions.StartCapture(CaptureHost.CaptureMode.FreeHand);
                        break;
                }
                // A pending transparency layer is handled after capture has been started and
                // before the form is maximized and brought to the front.
                if (AppState.PendingTransparencyLayer) {
                    this.AddTransparencyLayer();
                }
                base.WindowState = FormWindowState.Maximized;
                base.BringToFront();
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors SyncTabSlideDesignerSelection for the image tab. Before applying the selected
        /// mode it stops the current capture through StopTwainCapture, instead of calling
        /// SelectCaptureMode.
        /// </summary>
        private void SyncListSelectionToSettings(object d, EventArgs e)
        {
            try {
                if (this.ListComboBox.SelectedIndex != this.ProgressComboBox.SelectedIndex) {
                    this.ListComboBox.SelectedIndex = this.ProgressComboBox.SelectedIndex;
                }
                if (this.rbnTabImage.Checked && this.IsCapturing) {
                    this.CloseLoadAlert();
                    this.ShowLoadAlert();
                    this.SaveSelectedTabSettings();
                    this.StopTwainCapture();
                    this.ApplySelectedCaptureMode();
                    this.CloseLoadAlert();
                }
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void OnPowerPointMenuClick(object d, EventArgs e)
        {
            try {
                // The add-in module's current instance is cast to AddinModule. If the cast fails,
                // the exception is caught and logged, and nothing below runs.
                AddinModule addinModule = (AddinModule)ADXAddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application powerPointApp = addinModule.PowerPointApp;
                // Stops any active capture and minimizes the form. It then resets LoadCancelled
                // and sets IsCapturing, the flag both combo handlers check before they restart
                // capture, and only then selects a capture mode.
                this.StopActiveCapture();
                base.WindowState = FormWindowState.Minimized;
                this.CloseLoadAlert();
                this.ShowLoadAlert();
                AppState.LoadCancelled = false;
                this.IsCapturing = true;
                this.SelectCaptureMode();
                this.CloseLoadAlert();
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Restarts capture with the current combo index. The form is minimized here, and
        /// ApplySelectedCaptureMode maximizes it again when it finishes.
        /// </summary>
        private void ResetCaptureSettings(object d, EventArgs e)
        {
            try {
                this.StopTwainCapture();
                base.WindowState = FormWindowState.Minimized;
                this.CloseLoadAlert();
                this.ShowLoadAlert();
                this.ApplySelectedCaptureMode();
                this.CloseLoadAlert();
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Errors here go to AppErrorLog, not to the session log the other handlers use.
        /// </summary>
        private void OnSettingsMenuClick(object d, EventArgs e)
        {
            try {
                this.UpdatePathBrushes();
            }
            catch (Exception ex) {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Switches to the library tab and marks the workspace as changed before ThreeDTextActive
        /// runs.
        /// </summary>
        protected void ImageLibrary_Click(object sender, EventArgs e)
        {
            try {
                this.rbnTabLibrary.Checked = true;
                this.IsWorkspaceDirty = true;
                this.ThreeDTextActive();
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Differs from the other effects: it is gated by AurigmaChangeEffects, calls
        /// AddImageViewers, and gives the tool the Graphics Mill bitmap from the original bitmap
        /// viewer as its source.
        /// </summary>
        private void TransparencyEffectItem_Click(object d, EventArgs e)
        {
            try {
                if (this.ImageButtonTwentyFive.Checked) {
                    this.activeEffectItem = (ButtonItem)this.ImageButtonTwentyFive;
                    if (this.AurigmaChangeEffects()) {
                        this.AddImageViewers();
                        OneSlider oneSlider = new OneSlider();
                        oneSlider.SetControls(OneSlider.TypeConstant.Transparency, this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl(oneSlider);
                        this.LoadSettingsFor(((BaseItem)this.ImageButtonTwentyFive).Tag.ToString());
                    }
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void AlphaBlendItem_Click(object d, EventArgs e)
        {
            try {
                if (this.alphaBlendButton.Checked) {
                    this.activeEffectItem = (ButtonItem)this.alphaBlendButton;
                    if (this.ChangeEffects()) {
                        this.ResetViewerState();
                        // The effect is kept in a field. Its image-open event is wired to
                        // btnxOpen_ImageClick after it is shown, and the right-hand panel is
                        // collapsed.
                        this.alphaBlendEffect = new AlphaBlend();
                        this.alphaBlendEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer, StringResourceTable.ReadInternedString(44447), this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl(this.alphaBlendEffect);
                        this.alphaBlendEffect.AlphaBlendImageOpen_Click += new EventHandler(this.btnxOpen_ImageClick);
                        this.mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Acts only while the designer tab is checked. An empty bitmap sets IsProcessing, and with
        /// that flag set the view switches straight to the library without a prompt. Otherwise the
        /// user chooses Yes, No or Cancel. Cancel, or any other result, returns and changes
        /// nothing.
        /// </summary>
        private void PromptSaveBeforeLeavingDesigner(object d, EventArgs e)
        {
            try {
                if (this.rbnTabSlideDesigner.Checked) {
                    if (this.psviewer.bmpViewerOriginal.Bitmap.IsEmpty) {
                        AppState.IsProcessing = true;
                    }
                    if (AppState.IsProcessing) {
                        this.ReturnToImageLibrary();
                    }
                    else {
                        DialogResult dialogResult = DialogResult.None;
                        dialogResult = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(41710), StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);
                        if (dialogResult == DialogResult.Yes) {
                            // After Yes, the view switches only if saving set IsProcessing. If it
                            // did not, the method returns and the designer and its image stay as
                            // they were.
                            this.SaveDocument();
                            if (!AppState.IsProcessing) {
                                return;
                            }
                            this.ReturnToImageLibrary();
                        }
                        else {
                            if (dialogResult != DialogResult.No) {
                                return;
                            }
                            // After No, the view switches and IsProcessing is left set, so later
                            // calls skip the prompt while the flag stays true.
                            this.ReturnToImageLibrary();
                            AppState.IsProcessing = true;
                        }
                    }
                    // The image panel is cleared only on paths that reached the library switch.
                    // Every early return skips it.
                    this.ClearImagePanel();
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Checks the library tab, sets tabname from a resource string, runs ThreeDTextActive and
        /// logs a message. PromptSaveBeforeLeavingDesigner relies on this to leave the designer.
        /// </summary>
        private void ReturnToImageLibrary()
        {
            try {
                this.rbnTabLibrary.Checked = true;
                this.tabname = StringResourceTable.ReadInternedString(39700);
                this.ThreeDTextActive();
                AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(60047));
            }
            catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Which image-adding routine runs depends only on AppState.IsRegistered. When it is set,
        /// AddTransparentImage runs; otherwise AddTransparentImageObject runs.
        /// </summary>
        private void ToggleViewMode(object d, EventArgs e)
        {
            try {
                if (AppState.IsRegistered) {
                    this.AddTransparentImage();
                } else if (!AppState.IsRegistered) {
                    this.AddTransparentImageObject();
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }
    }
}
