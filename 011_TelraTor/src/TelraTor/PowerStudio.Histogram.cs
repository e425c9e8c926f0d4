/*
 * Builds an image histogram for the bitmap shown in the original viewer and switches the raster
 * viewer between pan, region, floater and crop modes. OnBitmapChanged calls UpdateHistogram, which
 * stores the viewer's bitmap in GraphicsBitmap, rebuilds GraphicsHistogram through
 * ApplyHistogramChannel for the channel named in ComboBoxEx, repaints, and fills the mean,
 * deviation, median and pixel labels. OnHistogramMouseMove reads the same GraphicsHistogram to
 * show the level, count and cumulative percentage under the cursor. StartCropMode puts the viewer
 * into rectangle region mode and sets IsRotating; the next mouse-up crops a clone of the image to
 * that region and opens a CropImage tool. A left-button mouse-up also passes the click on to
 * whichever effect control is hosted in contentPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill;
using Color = System.Drawing.Color;

using LEAD = Leadtools;
using LeadCodecs = Leadtools.Codecs;
using LeadFilter = Leadtools.ImageProcessing;

using TelraTor.Class;
using Support;

namespace TelraTor

{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {

        #region This region for Histogram

        /// <summary>
        /// Builds the histogram of the current bitmap for the channel selected in the combo box.
        /// </summary>
        private void ApplyHistogramChannel()
        {
            try
            {
                // With no bitmap or an empty one, GraphicsHistogram and HighlightColor keep their
                // old values, so UpdateHistogram reads its statistics from the previous histogram.
                if (GraphicsBitmap != null && !GraphicsBitmap.IsEmpty)
                {
                    string channel = ComboBoxEx.Text;
                    // A null text leaves early. Text that matches none of the names below falls
                    // through every branch and also leaves the histogram unchanged.
                    if (channel == null)
                    {
                        return;
                    }

                    // Each branch compares the combo box text with a name from the string table
                    // and sums only the channels whose flag is true. For three-channel images the
                    // red highlight goes with flag index 2 and the blue one with index 0.
                    if (channel == StringResourceTable.ReadInternedString(16137))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { false, false, true });
                        HighlightColor = Color.Red;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16144))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { false, true, false });
                        HighlightColor = Color.Green;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16155))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { true, false, false });
                        HighlightColor = Color.Blue;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16569))
                    {
                        // The four-flag branches pair flag index 3 with cyan, 2 with magenta, 1
                        // with yellow and 0 with black.
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { false, false, false, true });
                        HighlightColor = Color.Cyan;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16578))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { false, false, true, false });
                        HighlightColor = Color.Magenta;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16593))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { false, true, false, false });
                        HighlightColor = Color.Yellow;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16606))
                    {
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { true, false, false, false });
                        HighlightColor = Color.Black;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(53656))
                    {
                        // This branch asks the library for a luminosity histogram instead of a sum
                        // of selected channels.
                        GraphicsHistogram = GraphicsBitmap.Statistics.GetLuminosityHistogram();
                        HighlightColor = Color.Black;
                    }
                    else if (channel == StringResourceTable.ReadInternedString(16130))
                    {
                        // For the combined choice, the number of flags follows the pixel format:
                        // three for RGB, four for CMYK and one for grayscale. Any other format
                        // keeps the previous histogram, but the highlight is still set to black.
                        if (GraphicsBitmap.IsRgb)
                        {
                            GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { true, true, true });
                        }
                        else if (GraphicsBitmap.IsCmyk)
                        {
                            GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { true, true, true, true });
                        }
                        else if (GraphicsBitmap.IsGrayScale)
                        {
                            GraphicsHistogram = GraphicsBitmap.Statistics.GetSumHistogram(new bool[] { true });
                        }
                        HighlightColor = Color.Black;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers go on with whatever histogram was
                // left in place.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void OnBitmapChanged(object sender, BitmapChangedEventArgs e)
        {
            try
            {
                bool zoomVisibilitytmp;
                // A new image turns off all three interaction buttons. Otherwise they are turned
                // on, and when cms is checked the raster viewer's interactive mode is also
                // cleared.
                if (IsNewImage == true)
                {
                    zoomVisibilitytmp = false;
                    UpdateInteractionButtonsEnabled(zoomVisibilitytmp, false, false);
                }
                else if (IsNewImage == false)
                {
                    if (cms.Checked == true)
                    {
                        psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.None;
                    }
                    UpdateInteractionButtonsEnabled(true, true, true);
                }

                // The histogram is rebuilt only when the original bitmap viewer holds pixels.
                if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                {
                    UpdateHistogram();
                }

            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        public void UpdateHistogram()
        {
            try
            {
                // GraphicsBitmap must be set before ApplyHistogramChannel runs, because that
                // method reads only this field.
                GraphicsBitmap = psviewer.bmpViewerOriginal.Bitmap;

                // The color modes are filled in before the channel is applied, since
                // ApplyHistogramChannel matches the current ComboBoxEx text.
                PopulateColorModes();

                ApplyHistogramChannel();

                // Both repaints come after the recalculation, so the panel and the view draw the
                // new histogram.
                pnlHistogram.Refresh();

                HistogramView.Refresh();

                // A freshly built NumberFormatInfo has culture-independent defaults, so the labels
                // use '.' as the decimal separator whatever the user's locale.
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

                // These labels read GraphicsHistogram after ApplyHistogramChannel. If no branch
                // matched, they show the previous histogram's values, and if there never was one,
                // the null reference is caught and logged below.
                LabelMean.Text = GraphicsHistogram.Mean.ToString(nfi);
                LabelStandardDeviation.Text = GraphicsHistogram.StandardDeviation.ToString(nfi);
                LabelMedian.Text = GraphicsHistogram.Median.ToString(nfi);
                // The pixel count is width times height; for example, 640 × 480 shows 307200.
                LabelPixels.Text = Convert.ToString((GraphicsBitmap.Width * GraphicsBitmap.Height), nfi);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// This event draws the color ramp for the channel selected for the Histogram.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Windows.Forms.PaintEventArgs</param>
        private void OnHistogramPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // Only the combo box text is passed, so the ramp depends on the chosen channel
                // name and not on the bitmap.
                HistogramRenderer.DrawColorRamp(e.Graphics, ComboBoxEx.Text);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// This event recalculates and redraws the histogram.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.EventArgs</param>
        private void OnHistogramRefresh(object sender, System.EventArgs e)
        {
            try
            {
                // The view is repainted before the channel is recalculated. Only the panel repaint
                // comes after ApplyHistogramChannel and shows the new data.
                HistogramView.Refresh();
                ApplyHistogramChannel();
                pnlHistogram.Refresh();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion This region for Histogram
        #region This region for Mouse related events

        private void OnHistogramMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The mouse X position is used directly as the histogram level, so the readout is
                // only correct while one pixel column equals one level from 0 to 255.
                int X = e.X, Y = e.Y;
                if (GraphicsBitmap != null && !GraphicsBitmap.IsEmpty)
                {
                    System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                    // The readout is filled only while the cursor is inside levels 0–255 and
                    // inside the panel's height. Otherwise the labels are cleared.
                    if ((X >= 0 && X <= 255) && (Y >= 0 && Y <= pnlHistogram.Height))
                    {
                        HistogramRenderer.HistogramHeight(pnlHistogram.Handle.ToInt32());

                        LabelLevel.Text = X.ToString(nfi);
                        // The count label shows the number of pixels in the bin under the cursor.
                        LabelCount.Text = Convert.ToString(GraphicsHistogram[X], nfi);

                        // total1 is the cumulative count of every bin from 0 up to and including
                        // X.
                        int total1 = 0;
                        for (int x = 0; x <= X; x++)
                        {
                            total1 += GraphicsHistogram[x];
                        }

                        // total2 starts from total1 and adds the remaining bins up to 255, so it
                        // ends as the total pixel count of the histogram.
                        int total2 = total1;

                        for (int x = X + 1; x <= 255; x++)
                        {
                            total2 += GraphicsHistogram[x];
                        }

                        // The percentile is the share of pixels at or below X, rounded to two
                        // decimals. For example, 250 of 1000 pixels gives 25.
                        LabelPercentile.Text = Convert.ToString(Math.Round((Convert.ToSingle(total1) / Convert.ToSingle(total2)) * 100.0f, 2), nfi);
                    }
                    else
                    {
                        // Leaving the level range calls the renderer's LabelAccessor and then
                        // blanks the three readout labels.
                        HistogramRenderer.LabelAccessor();
                        LabelLevel.Text = string.Empty;
                        LabelCount.Text = string.Empty;
                        LabelPercentile.Text = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void OnPrintButtonClick(object sender, System.EventArgs e)
        {
            PrintCurrentImage();
        }

        #endregion This region for Mouse related events
        #region This region for Histogram Dock Position
        private void CheckCustomControls()
        {
            try
            {
                // Each effect control is handled only when it exists, is not disposed and is
                // currently hosted in contentPanel, so only the effect on screen reacts to the
                // mouse-up.
                if (LensFlareEffect != null)
                {
                    if (!LensFlareEffect.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.LensFlareEffect))
                        {
                            LensFlareEffect.CheckCustom();
                        }
                    }
                }
                if (BendFirst != null)
                {
                    if (!BendFirst.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.BendFirst))
                        {
                            BendFirst.CheckCustom();
                        }
                    }
                }
                if (BendSecond != null && !BendSecond.IsDisposed)
                {
                    if (contentPanel.Controls.Contains(this.BendSecond))
                    {
                        BendSecond.CheckCustom();
                    }
                }
                if (FourSliderEffect != null)
                {
                    if (!FourSliderEffect.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.FourSliderEffect))
                        {
                            FourSliderEffect.CheckCustom();
                        }
                    }
                }
                if (RingPattern != null && !RingPattern.IsDisposed)
                {
                    if (contentPanel.Controls.Contains(this.RingPattern))
                    {
                        RingPattern.CheckCustom();
                    }
                }
                if (ZoomBlurSecond != null)
                {
                    if (!ZoomBlurSecond.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.ZoomBlurSecond))
                        {
                            ZoomBlurSecond.CheckCustom();
                        }
                    }
                }
                if (VignetteEffect != null)
                {
                    if (!VignetteEffect.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.VignetteEffect))
                        {
                            VignetteEffect.CheckCustom();
                        }
                    }
                }
                if (ZigZagEffect != null && !ZigZagEffect.IsDisposed)
                {
                    if (contentPanel.Controls.Contains(this.ZigZagEffect))
                    {
                        ZigZagEffect.CheckCustom();
                    }
                }

                if (StarDrawControl != null)
                {
                    if (!StarDrawControl.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.StarDrawControl))
                        {
                            // The star control gets the stored drag start coordinates instead of a
                            // CheckCustom call.
                            StarDrawControl.getpoint(DragStartPoint.X, DragStartPoint.Y);
                        }
                    }
                }
                if (PlaneEffect != null)
                {
                    if (!PlaneEffect.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.PlaneEffect))
                        {
                            PlaneEffect.CheckCustom();
                        }
                    }
                }
                if (PixelateFilter != null)
                {
                    if (!PixelateFilter.IsDisposed)
                    {
                        if (contentPanel.Controls.Contains(this.PixelateFilter))
                        {
                            PixelateFilter.CheckCustom();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion This region for Histogram Dock Position

        #region Clear , add , Mouse events
        protected void rstroriginalviewer_Mouseup(object sender, MouseEventArgs e)
        {

            try
            {
                // IsRotating is set by StartCropMode, so a true value here means a rectangle
                // region has just been drawn for cropping.
                if (IsRotating == true)
                {
                    try
                    {
                        #region CROP #
                        if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                        {
                            // The raster preview is made visible before the cropped image is put
                            // into rasterViewer.
                            SetRasterPreviewVisibility(true, false);

                            LEAD.RasterImage img = new LEAD.RasterImage(psviewer.rstrOriginalViewer.Image);

                            // Passing null to GetRegionBounds gives the bounds of the selected
                            // region in image coordinates, and that rectangle becomes the crop
                            // area.
                            System.Drawing.Rectangle r = psviewer.rstrOriginalViewer.Image.GetRegionBounds(null);


                            LEAD.ImageProcessing.CropCommand crop = new LEAD.ImageProcessing.CropCommand();
                            // The crop runs on a clone, so the image in the original viewer keeps
                            // its size; CropImage receives that original image alongside both
                            // viewers.
                            img = new LEAD.RasterImage(psviewer.rstrOriginalViewer.Image.Clone());

                            crop.Rectangle = r;
                            LEAD.RasterImageChangedFlags ch = crop.Run(img);

                            // rasterViewer gets its own clone of the cropped result, which lets
                            // img be disposed afterward without affecting the preview.
                            rasterViewer.Image = new LEAD.RasterImage(img.Clone());
                            // The crop tool is given the original image, both raster viewers and
                            // both bitmap viewers so it can work on the full image and the preview
                            // together.
                            CropImage crp = new CropImage(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);

                            ShowToolControl(crp);

                            img.Dispose();
                            // Clearing IsRotating ends crop mode, so the next mouse-up does not
                            // crop again.
                            IsRotating = false;

                            this.ResetViewers();
                        }
                        else if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == true)
                        {
                            // With no image loaded, the user is told and the viewer goes back to
                            // pan mode with its matching cursor.
                            DevComponents.DotNetBar.MessageBoxEx.Show(this, ResourcesString.GetEmptyimg, ResourcesString.ActionPowerStudio,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            IsRotating = false;
                            psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Pan;
                            UpdateViewerCursor();
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        AppState.Logger.LogError(ex.ToString());
                    }
                }


                // A region drawn in Region mode becomes a movable floater. The original image is
                // first cloned into rasterViewer, and GeneralHelper is created on first use to
                // resize that copy against the original.
                if (psviewer.rstrOriginalViewer.InteractiveMode == LEAD.WinForms.RasterViewerInteractiveMode.Region)
                {
                    if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                    {
                        rasterViewer.Image = psviewer.rstrOriginalViewer.Image.Clone();

                        if (GeneralHelper == null)
                        {
                            GeneralHelper = new clsGeneral();
                        }
                        GeneralHelper.ResizeImage(rasterViewer.Image, psviewer.rstrOriginalViewer.Image);

                        // RegionToFloater turns the selected region into a floater; switching to
                        // Floater mode then lets the user drag it.
                        psviewer.rstrOriginalViewer.RegionToFloater();

                        psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Floater;
                        psviewer.rstrOriginalViewer.Cursor = Cursors.Arrow;
                    }
                }
                // The interactive mode state is cleared on every mouse-up, whether or not a crop
                // or floater was made.
                UpdateInteractiveModeState(false, false, false);
                // Only a left-button release is passed on to the hosted effect controls.
                if (e.Button == MouseButtons.Left)
                {
                    CheckCustomControls();
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


        }

        #endregion Clear , add , Mouse events

        #region This regions for zoom related events

        /// <summary>
        /// Sets the checked state of the three mode buttons together. StartCropMode passes (true,
        /// false, false) and ResetZoomAndSelection passes (false, true, false).
        /// </summary>
        private void SetModeChecks(bool bool1, bool bool2, bool bool3)
        {
            try
            {
                ViewButtonEighteen.Checked = bool1;
                btnZoomOut.Checked = bool2;
                btnZoomCalculate.Checked = bool3;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the checked state of OkButton and CancelButton in one call.
        /// </summary>
        private void SetViewChecks(bool bool1, bool bool2)
        {
            try
            {
                OkButton.Checked = bool1;
                CancelButton.Checked = bool2;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion This regions for zoom related events

        #region Rstr resize, crop related codes

        private void StartCropMode(object sender, EventArgs e)
        {
            try
            {
                // Crop mode starts only when a bitmap is loaded; otherwise a string-table message
                // is shown.
                if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                {
                    // The steps before the region setup clear the library panel, show the raster
                    // viewer on top, stretch the image and reset the viewers.
                    ClearLibraryPanel();
                    psviewer.rstrOriginalViewer.BringToFront();
                    IsNewImage = false;
                    UpdateInteractionButtonsEnabled(true, true, true);
                    psviewer.rstrOriginalViewer.SizeMode = LEAD.RasterPaintSizeMode.Stretch;
                    ResetViewers();
                    UpdateViewerCursor();

                    // Region mode, the rectangle shape and the cross cursor are set after
                    // ResetViewers and UpdateViewerCursor, so these are the last values written.
                    psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Region;
                    psviewer.rstrOriginalViewer.InteractiveRegionType = LEAD.WinForms.RasterViewerInteractiveRegionType.Rectangle;
                    psviewer.rstrOriginalViewer.Cursor = Cursors.Cross;
                    // Setting IsRotating makes the next mouse-up crop instead of only turning the
                    // region into a floater.
                    IsRotating = true;
                    CancelButton.Enabled = true;
                    SetModeChecks(true, false, false);

                    // A string-table message is logged only in debug mode.
                    if (AppState.IsDebugMode)
                    {
                        AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(53677));
                    }
                    UpdateInteractiveModeState(false, false, false);
                }
                else
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(53740), ResourcesString.ActionPowerStudio,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void EnableFloaterMove(object sender, EventArgs e)
        {
            try
            {
                // Shows the floater and puts the viewer into floater mode with a move cursor, so
                // an existing floater can be dragged.
                psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Floater;
                psviewer.rstrOriginalViewer.FloaterVisible = true;
                psviewer.rstrOriginalViewer.Cursor = Cursors.SizeAll;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        //This event defines cursor and region type and interactive mode for rstrviewer.
        private void EnableRegionSelection(object sender, EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Region;
                psviewer.rstrOriginalViewer.InteractiveRegionType = LEAD.WinForms.RasterViewerInteractiveRegionType.Rectangle;
                psviewer.rstrOriginalViewer.Cursor = Cursors.Cross;

                // The rubberband swap is done only when a bitmap is loaded. The original bitmap
                // viewer gets SelectionRubberband and the other gets ProgressRubberband.
                if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                {
                    // to block the bmpviewer mouse events
                    psviewer.bmpViewerOriginal.Navigator = null;
                    psviewer.bmpViewerOriginal.Rubberband = SelectionRubberband;

                    bitmapViewer.Navigator = null;
                    bitmapViewer.Rubberband = ProgressRubberband;

                    // The first flag of the interactive mode state is set here, while the reset
                    // method sets the third one.
                    UpdateInteractiveModeState(true, false, false);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void ResetZoomAndSelection(object sender, EventArgs e)
        {
            try
            {
                // Nothing is reset while the raster viewer has no image.
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    // The zoom slider goes back to 100, and any selected region is removed so no
                    // stale crop area is left.
                    zoomtrackbar.Value = 100;
                    if (psviewer.rstrOriginalViewer.Image.HasRegion)
                    {
                        psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
                    }
                    psviewer.rstrOriginalViewer.SizeMode = LEAD.RasterPaintSizeMode.Normal;
                    psviewer.rstrOriginalViewer.InteractiveMode = LEAD.WinForms.RasterViewerInteractiveMode.Pan;
                    // The pan cursor is loaded from a resource embedded next to this form's type.
                    psviewer.rstrOriginalViewer.Cursor = new Cursor(this.GetType(), "origanvp.CUR");
                    // Leaving crop mode here keeps a later mouse-up from cropping.
                    if (IsRotating == true)
                    {
                        IsRotating = false;
                    }

                    SetModeChecks(false, true, false);

                    // The original bitmap viewer loses its rubberband and gets panNavigator back,
                    // which reverses the swap done in EnableRegionSelection.
                    psviewer.bmpViewerOriginal.ZoomMode = Aurigma.GraphicsMill.WinControls.ZoomMode.None;
                    psviewer.bmpViewerOriginal.Rubberband = null;
                    psviewer.bmpViewerOriginal.Navigator = panNavigator;

                    UpdateInteractiveModeState(false, false, true);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion Rstr resize, crop related codes
    }
}
