/*
 * Controls how the PowerStudio form loads and shows images. The zoom slider and zoom button
 * rescale the layered and raster viewers. Gallery buttons and the open command load a picture, a
 * workspace file or a 3D text file, depending on which ribbon tab is checked. A region drawn on
 * the original raster viewer can be cropped into the preview viewer. Before replacing content, the
 * click handlers ask whether to save, and each tab keys that prompt on its own AppState flag
 * (IsScreenCaptureSelected, IsPaintNeeded or IsProcessing): a true flag means the load goes ahead
 * without asking. Most handlers catch their errors and write them to one of several AppState
 * loggers instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using DevComponents.DotNetBar;
using TelraTor.Class;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {


        #region for Zoom Effect on viewers

        /// <summary>
        /// Applies the slider's percentage to the layered bitmap viewer as a factor: a value of 150
        /// becomes a zoom of 1.5 and the slider text reads 150%. Nothing happens unless the Image
        /// ribbon tab is checked.
        /// </summary>
        private void ZoomButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (rbnTabImage.Checked)
                {
                    // Leaves any automatic zoom mode first, so the viewer uses the explicit Zoom
                    // factor set on the next line.
                    psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.None;
                    psviewer.MultiLayerbmpViewer.Zoom = Convert.ToSingle(FontSizeSlider.Value / 100f);
                    FontSizeSlider.Text = FontSizeSlider.Value.ToString() + "%";
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Maps a slider value onto a nonlinear raster viewer scale. Values below 100 cover 48–99%,
        /// and from 100 upward each step adds 4.12 points, so the top of the range zooms much
        /// faster than the bottom.
        /// </summary>
        private void ZoomSliderChanged(object d)
        {
            try
            {
                // Callers that pass anything other than a SliderItem are ignored.
                SliderItem j = d as SliderItem;
                if (j == null)
                {
                    return;
                }
                ImageHeight = j.Value;
                selectedIndex = j.Value;
                // selectedIndex and BGZoomValue keep the raw slider position, taken before the
                // mapping below rewrites ImageHeight.
                BGZoomValue = ImageHeight;
                if (ImageHeight < 100)
                {
                    // Below 100, the range 0–99 is squeezed into 48–99. For example, 50 gives
                    // 50/100*52+48 = 74 and 0 gives 48. The int cast truncates.
                    ImageHeight = (int)(ImageHeight / 100f * 52f + 48f);
                }
                else
                {
                    // From 100 up the slope is 4.12 per step: 100 stays 100, 150 gives
                    // 50/100*412+100 = 306, and 200 gives 512.
                    ImageHeight = (int)((ImageHeight - 100) / 100f * 412f + 100f);
                }
                // ScaleFactor takes a ratio rather than a percentage, so 306 becomes 3.06.
                this.rasterViewer.ScaleFactor = Convert.ToDouble(ImageHeight / 100f);
                j.Text = ImageHeight.ToString() + "%";
                pendingMessage = ImageHeight.ToString() + "%";
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Handles a click on a gallery button by asking about unsaved edits first. When
        /// IsProcessing is true there is nothing to keep, so the image loads straight away.
        /// </summary>
        private void HandleTabImageClick(object sender, EventArgs e)
        {
            try
            {
                // With no bitmap in the original viewer there is nothing to lose, so the flag is
                // forced true and the prompt below is skipped.
                if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    AppState.IsProcessing = true;
                }
                ButtonItem _OfficeStyleItemClicked = sender as ButtonItem;
                if (_OfficeStyleItemClicked != null)
                {
                    // Buttons without an image are ignored entirely, with no prompt.
                    if (_OfficeStyleItemClicked.Image != null)
                    {
                        if (AppState.IsProcessing)
                        {
                            LoadTabImage(sender);
                        }
                        else
                        {
                            DialogResult _Result = DialogResult.None;
                            _Result = MessageBoxEx.Show("The image has been modified. Do you want to save the modifications?", Licensing.NewMessage, MessageBoxButtons.YesNoCancel);
                            if (_Result == DialogResult.Yes)
                            {
                                // After saving, the load goes ahead only if SaveDocument has left
                                // IsProcessing true. Otherwise the current image stays.
                                SaveDocument();
                                if (AppState.IsProcessing)
                                {
                                    LoadTabImage(sender);
                                }
                            }
                            else if (_Result == DialogResult.No)
                            {
                                // Discarding edits loads the new image and then marks the state as
                                // having nothing unsaved.
                                LoadTabImage(sender);
                                AppState.IsProcessing = true;
                            }
                            else
                            {
                                // Cancel leaves the current image untouched.
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the image whose path is stored in a gallery button's Tag into the viewers, but
        /// only when the Slide Designer tab is checked. The content panel is cleared for every
        /// caller, even when nothing is loaded.
        /// </summary>
        private void LoadTabImage(object d)
        {
            string _FilePath = string.Empty;
            string _PathText = string.Empty;
            int _PathText1 = 0;
            BaseItem _OfficeStyleItemClicked = d as ButtonItem;
            // This runs outside the try block, so a failure here reaches the caller.
            // OpenTabImageSafely catches such failures; TabImageItemClick does not.
            contentPanel.Controls.Clear();
            if (_OfficeStyleItemClicked is ButtonItem)
            {
                try
                {
                    ButtonItem _StyleItemChild = _OfficeStyleItemClicked as ButtonItem;
                    if (_StyleItemChild.Image != null)
                    {
                        if (rbnTabSlideDesigner.Checked)
                        {
                            // A null Tag throws here and is caught and logged below. An empty Tag
                            // skips loading.
                            _PathText = _StyleItemChild.Tag.ToString();
                            if (_PathText != string.Empty)
                            {
                                // Position of the last dot, used to cut the extension off the
                                // path.
                                _PathText1 = _PathText.LastIndexOf(".");
                                // Codec startup and shutdown bracket each load, while the
                                // rasterCodecs instance is created once and kept in the field
                                // across calls.
                                RasterCodecs.Startup();
                                if (rasterCodecs == null)
                                {
                                    rasterCodecs = new RasterCodecs();
                                }
                                // Removes the three characters after the last dot and keeps the
                                // dot, so "pic.jpg" becomes "pic.". If fewer than three characters
                                // follow the last dot, Remove throws, and the exception is caught
                                // and logged. With no dot at all the index is -1, and the first
                                // three characters are removed.
                                _FilePath = _PathText.Remove(_PathText1 + 1, 3);
                                SetImageToviewers(_FilePath);
                                // Clears the flag that OpenFileForCurrentTab raises before its own
                                // load, so a gallery load leaves it false.
                                IsOpeningFile = false;
                                RasterCodecs.Shutdown();
                                if (AppState.IsDebugMode)
                                {
                                    AppState.Logger2.LogMessage("Transition Image Selected");
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    AppState.Logger.LogError(ex.ToString());
                }
            }
        }

        private void TabImageItemClick(object sender, EventArgs e)
        {
            LoadTabImage(sender);
        }

        #endregion


        private void SaveCurrentImageClick(object sender, EventArgs e)
        {
            SaveDocument();
        }

        /// <summary>
        /// Does the same as TabImageItemClick, but also catches exceptions raised outside
        /// LoadTabImage's inner try, such as from clearing the content panel.
        /// </summary>
        private void OpenTabImageSafely(object sender, EventArgs e)
        {
            try
            {
                LoadTabImage(sender);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }    
        /// <summary>
        /// Puts the original raster viewer into region mode, so dragging on it draws a region.
        /// CropToRegion later crops to the bounds of that region.
        /// </summary>
        protected void _rstOriginal_DragOver(object sender, EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = RasterViewerInteractiveMode.Region;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Crops a copy of the original raster image to the bounding rectangle of its current
        /// region and shows the result in the preview viewer. The original image stays uncropped.
        /// </summary>
        private void CropToRegion(object sender, EventArgs e)
        {
            try
            {
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    SetRasterPreviewVisibility(true, false);
                    RasterImage _rImageOut = new RasterImage(psviewer.rstrOriginalViewer.Image);
                    // GetRegionBounds is called with no transform and returns a bounding
                    // rectangle, so a non-rectangular region is cropped to that rectangle.
                    System.Drawing.Rectangle _FromFrameRectangleFull = psviewer.rstrOriginalViewer.Image.GetRegionBounds(null);
                    // The crop runs on a clone, so the viewer's own image keeps its full size.
                    _rImageOut = new RasterImage(psviewer.rstrOriginalViewer.Image.Clone());
                    CropCommand cropCommand = new CropCommand();
                    cropCommand.Rectangle = _FromFrameRectangleFull;
                    RasterImageChangedFlags flags = cropCommand.Run(_rImageOut);
                    // The viewer receives a further clone, separate from the working copy that is
                    // disposed at the end of this block.
                    rasterViewer.Image = new RasterImage(_rImageOut.Clone());
                    // CropImage receives both raster viewers and both bitmap viewers. It is hosted
                    // alone in the content panel, which is cleared first.
                    CropImage _objCon = new CropImage(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                    contentPanel.Controls.Clear();
                    contentPanel.Controls.Add(_objCon);
                    View_HistoGram();
                    _rImageOut.Dispose();
                }
                else
                {
                    // Without an image in the original viewer there is nothing to crop, so the
                    // user is asked to pick a background image.
                    DialogResult Result = MessageBoxEx.Show(this, "Please Select Background Image", Licensing.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }    
        /// <summary>
        /// Runs the open command for whichever ribbon tab is checked, after the same
        /// save/discard/cancel prompt as gallery clicks. The Image tab keys the prompt on
        /// IsScreenCaptureSelected, the 3D Text tab on IsPaintNeeded, and the Slide Designer tab on
        /// IsProcessing.
        /// </summary>
        private void ConfirmAndOpenFile(object sender, EventArgs e)
        {
            try
            {
                if (rbnTabImage.Checked)
                {
                    if (AppState.IsScreenCaptureSelected)
                    {
                        OpenFileForCurrentTab();
                    }
                    else
                    {
                        DialogResult Type = System.Windows.Forms.DialogResult.None;
                        Type = MessageBoxEx.Show("Do you want to save the screen captured image?", Licensing.NewMessage, MessageBoxButtons.YesNoCancel);
                        if (Type == DialogResult.Yes)
                        {
                            // After saving, the dialog opens only if SaveDocument has left
                            // IsScreenCaptureSelected true.
                            SaveDocument();
                            if (AppState.IsScreenCaptureSelected)
                            {
                                OpenFileForCurrentTab();
                            }
                        }
                        else if (Type == DialogResult.No)
                        {
                            OpenFileForCurrentTab();
                            // The flag is set after OpenFileForCurrentTab returns, whether or not
                            // a file was picked in the dialog.
                            AppState.IsScreenCaptureSelected = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else if (rbnTab3dText.Checked)
                {
                    if (AppState.IsPaintNeeded)
                    {
                        OpenFileForCurrentTab();
                    }
                    else
                    {
                        DialogResult Type = System.Windows.Forms.DialogResult.None;
                        Type = MessageBoxEx.Show("Do you want to save the 3DText image?", Licensing.NewMessage, MessageBoxButtons.YesNoCancel);
                        if (Type == DialogResult.Yes)
                        {
                            SaveDocument();
                            if (AppState.IsPaintNeeded)
                            {
                                OpenFileForCurrentTab();
                            }
                        }
                        else if (Type == DialogResult.No)
                        {
                            OpenFileForCurrentTab();
                            AppState.IsPaintNeeded = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else if (rbnTabSlideDesigner.Checked)
                {
                    // As in HandleTabImageClick, an empty original bitmap counts as nothing to
                    // save.
                    if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                    {
                        AppState.IsProcessing = true;
                    }
                    if (AppState.IsProcessing)
                    {
                        OpenFileForCurrentTab();
                    }
                    else
                    {
                        DialogResult _Result = System.Windows.Forms.DialogResult.None;
                        _Result = MessageBoxEx.Show("Do you want to save the screen captured image?", Licensing.NewMessage, MessageBoxButtons.YesNoCancel);
                        if (_Result == DialogResult.Yes)
                        {
                            SaveDocument();
                            if (AppState.IsProcessing)
                            {
                                OpenFileForCurrentTab();
                            }
                        }
                        else if (_Result == DialogResult.No)
                        {
                            OpenFileForCurrentTab();
                            AppState.IsProcessing = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Reached on every Slide Designer path except Cancel. That includes a save
                    // that left IsProcessing false and so opened nothing.
                    ClearImagePanel();
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Returns true unconditionally and reads no state.
        /// </summary>
        public bool thumbnailcallback()
        {
            return true;
        }

        /// <summary>
        /// Resolves only System.Single during binary deserialization. Any other type name in the
        /// stream raises SerializationException, so Deserialize fails instead of creating that
        /// type.
        /// </summary>
        private sealed class WorkspaceValueBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(float).FullName)
                {
                    return typeof(float);
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in workspace file.");
            }
        }

        /// <summary>
        /// Reads a layered workspace file laid out as a width float, a height float, then the layer
        /// data. The reads must stay in this order, because each one starts where the previous one
        /// stopped in the same stream.
        /// </summary>
        private void LoadWorkspaceFile(string _OpenFileName)
        {
            try
            {
                FileInfo _FileInfoExist = new FileInfo(_OpenFileName);
                if (_FileInfoExist.Exists)
                {                    
                    FileStream stream = null;
                    try
                    {
                        // IsPrinting and currentLayeredPath are set before reading, so they keep
                        // these values even if the read fails.
                        IsPrinting = true;
                        currentLayeredPath = _OpenFileName;
                        stream = new FileStream(_OpenFileName, FileMode.Open, FileAccess.Read);
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter br = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // The binder covers only br's two float reads. Layers.Deserialize reads
                        // the rest of the stream through its own call, not through br.
                        br.Binder = new WorkspaceValueBinder();
                        // A value that is not a float is rejected by the binder or fails the cast,
                        // and lands in the catch below.
                        psviewer.MultiLayerbmpViewer.WorkspaceWidth = (float)br.Deserialize(stream);
                        psviewer.MultiLayerbmpViewer.WorkspaceHeight = (float)br.Deserialize(stream);
                        psviewer.MultiLayerbmpViewer.Layers.Deserialize(stream);
                        // History is cleared, so undo cannot step back into the workspace that was
                        // open before.
                        psviewer.MultiLayerbmpViewer.ClearHistory();
                        psviewer.MultiLayerbmpViewer.ZoomMode = ZoomMode.BestFit;
                        UpdateLayersListBox();
                        AppState.Logger3.LogMessage("Saved sucessfully");
                    }
                    catch (Exception)
                    {
                        // Any read failure shows this message without logging the exception. The
                        // stream is still closed in finally.
                        DialogResult result5 = System.Windows.Forms.MessageBox.Show("Please save the image", "3DText Image", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                    // This runs even after a failed read, selecting the first layer of whatever
                    // the viewer now holds.
                    if (psviewer.MultiLayerbmpViewer.Layers.Count > 0)
                    {
                        psviewer.MultiLayerbmpViewer.CurrentLayer = psviewer.MultiLayerbmpViewer.Layers[0];
                    }
                }
                else
                {
                    MessageBoxEx.Show("The file you are looking for does not exist. Try a different location.", Licensing.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Loads a 3D text file through the 3D text control, then resizes the viewer when the
        /// loaded size matches one of two known layouts.
        /// </summary>
        private void Load3DTextFile(string _OpenFileName)
        {
            try
            {
                FileInfo _FileInfoExist = new FileInfo(_OpenFileName);
                if (_FileInfoExist.Exists)
                {
                    IsGridShown = true;
                    layoutName = _OpenFileName;
                    object ValueRet = new object();
                    ValueRet = _OpenFileName;
                    // Load takes the path boxed in an object and passed by reference.
                    bool RetVal = psviewer._n3dText.ImportExport().Load(ref ValueRet);
                    if (AppState.IsDebugMode)
                    {
                        AppState.Logger3.LogMessage("Saved sucessfully");
                    }
                    // Only exact pairs trigger a resize: 1024x768 calls Apply1024ViewerSize and
                    // 1920x1080 calls Apply1080ViewerSize. Any other size, such as 1024x600, keeps
                    // the current viewer size.
                    if (psviewer._n3dText.Width == 1024)
                    {
                        if (psviewer._n3dText.Height == 768)
                        {
                            Apply1024ViewerSize();
                        }
                    }
                    else
                    {
                        if (psviewer._n3dText.Width == 1920)
                        {
                            if (psviewer._n3dText.Height == 1080)
                            {
                                Apply1080ViewerSize();
                            }
                        }
                    }

                }
                else
                {
                    DialogResult Result = MessageBoxEx.Show("The file you are looking for does not exist. Try a different location.", Licensing.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the open dialog configured for the checked ribbon tab and passes the chosen path
        /// to that tab's loader. Cancelling the dialog loads nothing.
        /// </summary>
        private void OpenFileForCurrentTab()
        {
            try
            {
                if (rbnTabImage.Checked)
                {
                    try
                    {
                        OpenFileDialog.Filter = "Raw Image Files(*.ps *.psaf)|*.ps; *.psaf|All Files (*.*)|*.*";
                        OpenFileDialog.FileName = "";
                        // FilterIndex is 1-based, so 1 selects the tab's own file types rather
                        // than All Files.
                        OpenFileDialog.FilterIndex = 1;
                        // The dialog starts in a subfolder of the user's Documents folder.
                        OpenFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\RasterImages";
                        if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            LoadWorkspaceFile(OpenFileDialog.FileName);
                            if (AppState.IsDebugMode)
                            {
                                AppState.DebugLog2.LogMessage("Loaded " + OpenFileDialog.FileName + ".");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.AppErrorLog.LogError(ex.ToString());
                    }
                }

                else if (rbnTab3dText.Checked)
                {
                    try
                    {
                        OpenFileDialog.Filter = "3DText Image Files(*.pset)|*.pset|All Files (*.*)|*.*";
                        OpenFileDialog.FileName = "";
                        OpenFileDialog.FilterIndex = 1;
                        OpenFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DTextImages";
                        if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            Load3DTextFile(OpenFileDialog.FileName);
                            if (AppState.IsDebugMode)
                            {
                                AppState.DebugLog.LogMessage("Loaded " + OpenFileDialog.FileName + ".");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Log.LogError(ex.ToString());
                    }
                }
                else if (rbnTabSlideDesigner.Checked)
                {
                    try
                    {
                        OpenFileDialog.Filter = "Image Files( *.jpeg; *.jpg; *.jpe; *.jfif; *.bmp; *.dib; *.png; *.gif; *.tif; *.tiff; *.glm; *.ief; *.ps; *.iso; *.pic; *.psaf; *.emf; *.cod )|*.jpeg; *.jpg; *.jpe; *.jfif; *.bmp; *.dib; *.png; *.gif; *.tif; *.tiff; *.glm; *.ief; *.ps; *.iso; *.pic; *.psaf; *.emf; *.cod| All Files (*.*)|*.*";
                        OpenFileDialog.FileName = "";
                        OpenFileDialog.FilterIndex = 1;
                        OpenFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\BackgroundImages";
                        if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // IsOpeningFile is raised before SetImageToviewers runs; gallery loads
                            // in LoadTabImage lower it instead.
                            IsOpeningFile = true;
                            currentImagePath = OpenFileDialog.FileName;
                            SetImageToviewers(OpenFileDialog.FileName);
                            if (AppState.IsDebugMode)
                            {
                                AppState.Logger2.LogMessage("Loaded " + OpenFileDialog.FileName + ".");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Logger.LogError(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Each tab branch logs its own errors, so this outer catch only sees failures
                // outside them.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Loads an image file into every viewer at once. A GDI+ bitmap in PreviewPictureBox is the
        /// source for the raster viewers and the thumbnail, while the original bitmap viewer reads
        /// the file from disk again on its own.
        /// </summary>
        public void SetImageToviewersStart(string filename)
        {
            try
            {
                AppState.IsRegistered = false;
                PreviewPictureBox.Image = new System.Drawing.Bitmap(filename);
                psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Stretch;
                psviewer.rstrOriginalViewer.Image = new RasterImage(PreviewPictureBox.Image);
                PaintProperties = psviewer.rstrOriginalViewer.PaintProperties;
                // 32-bit images are painted with GDI+ and all other depths with GDI. The same
                // PaintProperties object is then given to both raster viewers.
                if (psviewer.rstrOriginalViewer.Image.BitsPerPixel == 32)
                {
                    PaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;
                }
                else
                {
                    PaintProperties.PaintEngine = RasterPaintEngine.Gdi;
                }
                psviewer.rstrOriginalViewer.PaintProperties = PaintProperties;
                rasterViewer.Image = new RasterImage(PreviewPictureBox.Image);
                rasterViewer.PaintProperties = PaintProperties;
                // The helper is created on first use and reused afterwards.
                if (GeneralHelper == null)
                {
                    GeneralHelper = new clsGeneral();
                }
                GeneralHelper.ResizeImage(rasterViewer.Image, psviewer.rstrOriginalViewer.Image);
                psviewer.rstrOriginalViewer.Visible = true;
                psviewer.rstrImgListBackground.Visible = false;
                // This second read of the file feeds the Graphics Mill viewer, so the file must
                // still be readable at this point.
                psviewer.bmpViewerOriginal.Bitmap.Load(filename);
                // The cast converts the GDI+ copy into the Graphics Mill Bitmap type that the
                // thumbnail viewer holds.
                bitmapViewer.Bitmap = (Bitmap)new System.Drawing.Bitmap(PreviewPictureBox.Image);
                // The thumbnail is one sixth of the original's size, so 1200x900 becomes 200x150.
                // Both the width and the height come from the bitmap.
                bitmapViewer.Bitmap.Transforms.Resize(psviewer.bmpViewerOriginal.Bitmap.Width / 6, psviewer.bmpViewerOriginal.Bitmap.Height / 6);
                SetRasterPreviewVisibility(true, false);
                contentPanel.Controls.Clear();
                CancelButton.Enabled = true;
                SetModeChecks(true, false, false);
                contentPanel.BackColor = System.Drawing.Color.White;
                sBackImageFile = filename;
                // Called only after every copy has been taken from PreviewPictureBox.Image.
                ReleasePreviewImage();
                // The undo and redo buttons follow the history of the freshly loaded original
                // bitmap.
                SlideButtonOne.Enabled = FlipButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanUndo;
                SlideButtonTwo.Enabled = redoButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanRedo;
                AppState.IsSaveOrSwitchOnOpen = true;
                UpdateInteractiveModeState(false, false, false);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the underlay, alpha-blend, mask-transform and overlay pending flags together.
        /// </summary>
        private void ResetFlags()
        {
            try
            {
                AppState.UnderlayPending = false;
                AppState.AlphaBlendPending = false;
                AppState.MaskTransformPending = false;
                AppState.OverLayPending = false;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

    }
}
