/*
 * Event handlers for the PowerStudio ribbon form. They set how the loaded picture is sized in its
 * two paired viewers, and they flip or rotate it in place. They also send either that picture or
 * the flattened layer workspace to the 3D text background through a shared temp PNG, and track
 * which layer is picked for moving. Other handlers toggle the bottom dock panel, open recent
 * items, and switch the background fill mode. Form state such as tabname, IsNewImage, layerFilter
 * and IsRedrawPending is shared between them. Every handler except OnRefreshToolState catches and
 * logs its own exceptions, so a failure leaves the form running.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Leadtools;
using Leadtools.WinForms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using N3DTEXTLib;
using Support;
using Bitmap = System.Drawing.Bitmap;

namespace  TelraTor
{
   public sealed partial class PowerStudio : Office2007RibbonForm
    {

       
       #region " ThreeD Text Events "
        // ========================================================================
        // Name:    OnThreeDTabChecked
        // Details: Handle the click event for the 3D Text Ribbon Button
        // ========================================================================
        private void OnThreeDTabChecked(object sender, EventArgs e)
        {
            try
            {
                // Marks FontRibbonTab checked before ThreeDTextActive runs; the debug message goes
                // to Logger2 only in debug mode.
                FontRibbonTab.Checked = true;
                ThreeDTextActive();
                if (AppState.IsDebugMode)
                    AppState.Logger2.LogMessage("3dText Button has been clicked.");
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Saves a resized copy of the current viewer picture as a temp PNG, switches to the 3D
        /// text tab and makes that PNG the image of the 3D text background's fill effect.
        /// </summary>
        private void ApplyViewerImageToThreeDText(object sender, EventArgs e)
        {
            try
            {
                // GetTempPath ends with a directory separator, so appending "TempSave" names a
                // subfolder of the temp directory, for example "...\Temp\TempSave".
                string strTempFile = Path.GetTempPath();

                strTempFile += "TempSave";
             
                // Creates the subfolder on first use; later calls find it and skip creation.
                if (!Directory.Exists(strTempFile))
                {
                    DirectoryInfo psDirectory = Directory.CreateDirectory(strTempFile);
                }
                // The full path becomes "...\Temp\TempSave/temp.png";
                // ExportLayeredImageToThreeDText writes the same file, so each export overwrites
                // the one before.
                strTempFile += "/temp.png";
                // The resize is applied to a copy of the viewer's bitmap, so the viewer keeps
                // its original image and only the saved file is 1024×768.
                Aurigma.GraphicsMill.Bitmap bmpExportCopy = new Aurigma.GraphicsMill.Bitmap((Bitmap)psviewer.bmpViewerOriginal.Bitmap);
                // Both dimensions are fixed, so every exported image is 1024 by 768 whatever the
                // source size.
                Resize resize = new Resize(1024, 768);
                resize.ApplyTransform(bmpExportCopy);

                bmpExportCopy.Save(strTempFile);

                // Setting tabname to "sliderdesigner" means the size handlers below no longer pass
                // through their "multilayer" check and act only while rbnTabSlideDesigner is
                // checked.
                tabname = "sliderdesigner";     
                rbnTab3dText.Checked = true;
                // After ThreeDTextActive, the next statement casts the 3D text background to
                // IDualBackground and its fill effect to IDualFillEffect, then points it at the
                // saved PNG; a failed cast throws into the catch below.
                ThreeDTextActive();
                  ((N3DTEXTLib.IDualFillEffect)((N3DTEXTLib.IDualBackground)psviewer._n3dText.Background()).FillEffect()).SetImage(strTempFile);


                if (AppState.IsDebugMode) AppState.Logger2.LogMessage("One Layer Image Mode has been activated.");
            }
            catch (Exception ex)
            {
                // Errors here go to the main session log, not AppState.Logger as in
                // OnThreeDTabChecked.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #endregion

        #region " Picture "
       
          // ========================================================================
        // Name:    OnFitViewerClicked
        // Details: Shows the original Picture.
        // ========================================================================
        private void OnFitViewerClicked(object sender, EventArgs e)
          {
              try
              {
                  // Runs only on the slide designer tab or after a multilayer image was sent
                  // there; otherwise the click does nothing, with no message.
                  if (rbnTabSlideDesigner.Checked || tabname == "multilayer")
                  {
                        if (psviewer.rstrOriginalViewer.Image != null)
                            {
                                // Each of the three size handlers resets the zoom input to 100
                                // before setting its mode.
                                zoomPercentInput.Value = 100;
                                // Best fit: the raster viewer stretches the picture and the
                                // Graphics Mill viewer uses BestFit, so both show the whole
                                // picture.
                                psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Stretch;
                                psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.BestFit;

                                UpdateViewerCursor();
                                IsNewImage = false;
                                // SetModeChecks takes one flag per size mode; fit view passes the
                                // first, actual size the second and fit page the third, so only
                                // one is ever passed true.
                                SetModeChecks(true, false, false);
                                if (AppState.IsDebugMode)
                                    AppState.Logger2.LogMessage("Picture has been unlocked.");
                            }
                        else
                        {
                           // Reached when no picture is loaded in the raster viewer.
                           DialogResult result = MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
              }
              catch (Exception ex)
              {
                  AppState.Logger.LogError(ex.ToString());
                 
              }    
          }

        // ========================================================================
        // Name:    OnActualSizeClicked
        // Details: Shows the original Picture Locked.
        // ========================================================================
        private void OnActualSizeClicked(object sender, EventArgs e)
        {
            try
            {
                // Same tab condition as OnFitViewerClicked.
                if (rbnTabSlideDesigner.Checked || tabname == "multilayer")
                {
                    if (psviewer.rstrOriginalViewer.Image != null)
                    {
                        zoomPercentInput.Value = 100;
                        // Normal paint mode with ZoomMode.None shows the picture at its pixel size
                        // in both viewers, with no scaling.
                        psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Normal;
                        psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.None;

                        IsNewImage = false;
                        UpdateViewerCursor();
                        // Marks actual size as the only checked size mode.
                        SetModeChecks(false, true, false);
                        if (AppState.IsDebugMode)
                            AppState.Logger2.LogMessage("Picture has been locked.");
                    }
                    else
                    {
                       DialogResult result = MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
             
            }
        }

            // ========================================================================
        // Name:    OnFitPageClicked
        // Details: Shows the original Picture and Stretch.
        // ========================================================================
        private void OnFitPageClicked(object sender, EventArgs e)
        {
            try
            {

                // Same tab condition as the other size handlers.
                if (rbnTabSlideDesigner.Checked || tabname == "multilayer")
                {
                    if (psviewer.rstrOriginalViewer.Image != null)
                    {
                        zoomPercentInput.Value = 100;
                        // The raster viewer fits the picture to the page, while the Graphics Mill
                        // viewer is set to ZoomMode.None rather than a fit mode.
                        psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Fit;
                        psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.None;

                        IsNewImage = false;
                        UpdateViewerCursor();
                       
                        if (AppState.IsDebugMode)
                            AppState.Logger2.LogMessage("Picture has been stretched with locked.");
                    }
                    else
                    {
                        // Shows the prompt when no picture is loaded, but control still reaches
                        // SetModeChecks below.
                        DialogResult result = MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                       
                    }
                    // Sits outside the image check, so fit page becomes the checked mode even when
                    // no picture is open.
                    SetModeChecks(false, false, true);

                }
            }
            catch (Exception ex)
            {
                // Logged to the main session log, like the flip vertical and rotate handlers.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }    



        // ========================================================================
        // Name:    OnFlipHorizontalClicked
        // Details: Flip the picture horizontally
        // ========================================================================
        private void OnFlipHorizontalClicked(object sender, EventArgs e)
        {
            try
            {
                // check if the current is not null
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                        // Clears the library panel before the picture changes.
                        ClearLibraryPanel();
                        RotateAndFlip raf = new RotateAndFlip();
                        // RotateNoneFlipX mirrors the picture left to right.
                        raf.Mode = RotateFlipType.RotateNoneFlipX;
                        // The transform changes the original viewer's bitmap in place, with no
                        // copy kept.
                        raf.ApplyTransform(psviewer.bmpViewerOriginal.Bitmap);
                        ViewerSynchronizer o = new ViewerSynchronizer();
                        // Runs after the transform, so ViewerSynchronizer receives both Graphics
                        // Mill viewers and both raster viewers with the flipped bitmap already in
                        // place.
                        o.SaveOrginalBitmapState(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);

                        // In stretch (best fit) mode the viewer layout is left alone; any other
                        // size mode has its viewer state reset after the change.
                        if (psviewer.rstrOriginalViewer.SizeMode != RasterPaintSizeMode.Stretch)
                        {
                            ResetViewerState();
                        }
                       
           // Clears the shared processing flag once the flip is done.
           AppState.IsProcessing         = false;

           if (AppState.IsDebugMode) AppState.Logger2.LogMessage("Picture has been flipped horizontally.");

                }
                else
                {
                   DialogResult result = MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
              
            }
        }

    
        
   
    
        // ========================================================================
        // Name:    OnFlipVerticalClicked
        // Details: Flip the picture vertically
        // ========================================================================
        private void OnFlipVerticalClicked(object sender, EventArgs e)
        {
            try
            {
                // check if the current is not null
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                        ClearLibraryPanel();
                        RotateAndFlip raf = new RotateAndFlip();
                        // Rotate180FlipX turns the picture half a turn and then mirrors it left to
                        // right, which nets out to a top-to-bottom mirror.
                        raf.Mode = RotateFlipType.Rotate180FlipX;
                        // Applied in place to the original viewer's bitmap, as in the horizontal
                        // flip.
                        raf.ApplyTransform(psviewer.bmpViewerOriginal.Bitmap);
                        ViewerSynchronizer o = new ViewerSynchronizer();
                        // Passes the four viewers to ViewerSynchronizer after the transform, so it
                        // receives the flipped bitmap.
                        o.SaveOrginalBitmapState(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);

                        // As in the horizontal flip, viewer state is reset only outside stretch
                        // mode.
                        if (psviewer.rstrOriginalViewer.SizeMode != RasterPaintSizeMode.Stretch)
                        {
                            ResetViewerState();
                        }
                        AppState.IsProcessing = false;
                        if (AppState.IsDebugMode) AppState.Logger2.LogMessage("Picture has been flipped vertically.");
                   
                }
                else
                {
                  DialogResult result =  MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }
    



         // ========================================================================
        // Name:    OnRotateRightClicked
        // Details: Rotate the picture by 90 degree
        // ========================================================================
        private void OnRotateRightClicked(object sender, EventArgs e)
        {
            try
            {
                // check if the current is not null
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                        ClearLibraryPanel();
                        Rotate rotate90deg = new Rotate();
                        // A 90 degree turn swaps width and height, for example an 800 by 600
                        // picture becomes 600 by 800, which is why non-stretch modes reset the
                        // viewer state below.
                        rotate90deg.Angle = 90;
                        rotate90deg.ApplyTransform(psviewer.bmpViewerOriginal.Bitmap);
                        ViewerSynchronizer o = new ViewerSynchronizer();
                        // Runs after the rotation so ViewerSynchronizer receives the rotated
                        // bitmap.
                        o.SaveOrginalBitmapState(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);

                        if (psviewer.rstrOriginalViewer.SizeMode != RasterPaintSizeMode.Stretch)
                        {
                            ResetViewerState();
                        }

                        // Clears the processing flag after the rotation.
                        AppState.IsProcessing = false;

                        if (AppState.IsDebugMode) AppState.Logger2.LogMessage("Picture has been rotated by 90 degree.");
                    
                }
                else
                {
                   
                   DialogResult result= MessageBoxEx.Show("Open a picture first", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }
       
 
        #endregion
      

        // ========================================================================
        // Name:    OnSaveLayersToSlide
        // Details: Saves the multi layer image and shows it in the slide designer.
        // ========================================================================
        private void OnSaveLayersToSlide(object sender, EventArgs e)
        {
            try
            {
                // Acts only while the image (layer) tab is checked; otherwise the click does
                // nothing.
                if (rbnTabImage.Checked)
                {
                    // MultiLayerImageSave returns the path of the saved image, which is then
                    // loaded into the viewers.
                    string strTempFile = MultiLayerImageSave();
                    SetImageToviewers(strTempFile);  
                    // Setting tabname to "multilayer" keeps the fit, actual size and fit page
                    // handlers working on this image.
                    tabname = "multilayer";
                    rbnTabSlideDesigner.Checked = true;
                    ThreeDTextActive();
                    // Clears the opening-file flag once the image is loaded and the tab has
                    // switched.
                    IsOpeningFile = false;
                   
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }

        #region " Layer ImageView's Events"


        // ========================================================================
        // Name:    ExportLayeredImageToThreeDText
        // Details: Renders the layers and uses them as the 3D text background
        // ========================================================================
        private void ExportLayeredImageToThreeDText(object sender, EventArgs e)
        {
            try
            {
                // Like OnSaveLayersToSlide, this only acts while the image tab is checked.
                if (rbnTabImage.Checked)
                {
                    // Sizes the temp save viewer to the layer workspace; Convert.ToInt32 rounds a
                    // fractional size to the nearest whole number.
                    psviewer.bmpViewerTempSave.Height = Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceHeight);
                    psviewer.bmpViewerTempSave.Width = Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceWidth);
                    // Flattens all layers into one bitmap, passing 72 as the resolution.
                    Aurigma.GraphicsMill.Bitmap bmpViewerTempBitmap = psviewer.MultiLayerbmpViewer.RenderWorkspace(72);
                    // Makes a white 32bpp ARGB canvas exactly the size of the render, replacing
                    // whatever the temp viewer held.
                    psviewer.bmpViewerTempSave.Bitmap.Create(RgbColor.White, bmpViewerTempBitmap.Width, bmpViewerTempBitmap.Height, Aurigma.GraphicsMill.PixelFormat.Format32bppArgb);
                    // Draws the render onto the canvas at its top-left corner.
                    bmpViewerTempBitmap.Draw(psviewer.bmpViewerTempSave.Bitmap, 0, 0);

                    // Builds the same temp folder and file path as ApplyViewerImageToThreeDText.
                    string strTempFile = Path.GetTempPath();

                    strTempFile += "TempSave";
                    if (!Directory.Exists(strTempFile))
                    {
                        DirectoryInfo psDirectory = Directory.CreateDirectory(strTempFile);
                    }

                    strTempFile += "/temp.png";

                    // The bitmap saved below is built from the white canvas with the render drawn
                    // on it, then resized to 1024×768 and written to the shared temp file.
                    psviewer.bmpViewerTempSave.Bitmap = new Aurigma.GraphicsMill.Bitmap((Bitmap)psviewer.bmpViewerTempSave.Bitmap);
                    Resize resize = new Resize(1024, 768);
                    resize.ApplyTransform(psviewer.bmpViewerTempSave.Bitmap);
                    psviewer.bmpViewerTempSave.Bitmap.Save(strTempFile);

                    // Same tab switch and 3D text background hand-off as
                    // ApplyViewerImageToThreeDText.
                    tabname = "sliderdesigner";
                    rbnTab3dText.Checked = true;
                    ThreeDTextActive();
                     ((N3DTEXTLib.IDualFillEffect)((N3DTEXTLib.IDualBackground)psviewer._n3dText.Background()).FillEffect()).SetImage(strTempFile);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            
            }
        }

        /// <summary>
        /// selects the layer under the mouse and prepares it for moving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageListMouseDown(object sender, MouseEventArgs e)
        {
            // Right-click selects the item under the mouse; any button then arms the first
            // selected layer for moving.
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    int index;
                    RasterImageListItem item;
                    // Deselects every item first, so at most one item stays selected after the hit
                    // test.
                    for (index = 0; index < rasterImageList.Items.Count; index++)
                    {
                        item = rasterImageList.Items[index];
                        item.Selected = false;
                    }
                    RasterImageList imageList = sender as RasterImageList;
                    // The hit test uses the control that raised the event, while the deselect loop
                    // above uses the rasterImageList field.
                    RasterImageListItem hitItem = imageList.HitTest(e.X, e.Y);
                    imageList.SelectionMode = RasterImageListSelectionMode.Single;
                    // Right-clicking empty space leaves nothing selected, so the block below does
                    // not run and layerFilter keeps its previous value.
                    if (hitItem != null)
                    {
                        hitItem.Selected = true;
                    }
                    rasterImageList.Refresh();
                }
                // Left or middle clicks skip the reselection and arm whatever item is already
                // selected.
                if (rasterImageList.SelectedItems.Count > 0)
                {
                    // The selected item's Tag string becomes layerFilter, and the size-all cursor
                    // on the multilayer viewer marks a layer ready to move.
                    layerFilter = rasterImageList.SelectedItems[0].Tag.ToString();
                    psviewer.MultiLayerbmpViewer.Cursor = Cursors.SizeAll;
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// cancels the layer selection on Escape
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnImageListKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape undoes what the mouse-down handler set: it empties layerFilter and
                // restores the default cursor.
                if (e.KeyCode == Keys.Escape)
                {
                    layerFilter = string.Empty;
                    psviewer.MultiLayerbmpViewer.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion
        #region "Layer Panel Events"
        /// <summary>
        /// refresh controls after docking/undocking them
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRecalcLayoutRequested(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the bottom dock site layout after a dock or undock change.
                dockSiteBottom.RecalcLayout();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
              
            }
        }

        /// <summary>
        /// shows or hides the bottom panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTogglePanelVisibility(object sender, EventArgs e)
        {
            try
            {
                // When the panel is hidden, showing it also sets DockSide to None if it is not
                // already.
                if (!dockSiteBottom.Visible)
                {
                    dockSiteBottom.Visible = true;
                    if (dockSiteBottom.DockSide != eDockSide.None)
                    {
                        dockSiteBottom.DockSide = eDockSide.None;
                    }
                    // The button text is read from the string resource table by ID; the two IDs
                    // alternate with the panel's visibility.
                    panelToggleButton.Text = StringResourceTable.ReadInternedString(60839);
                }
                else
                {
                    dockSiteBottom.Visible = false;
                    panelToggleButton.Text = StringResourceTable.ReadInternedString(43876);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion

        #region " Recent Items "
        /// <summary>
        /// opens the first recent item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPreviewItemClicked(object sender, EventArgs e)
        {
            try
            {
                // Switches to the slide designer tab first, and runs ThreeDTextActive only when
                // the tab actually changes.
                if (!rbnTabSlideDesigner.Checked)
                {
                    rbnTabSlideDesigner.Checked = true;
                    ThreeDTextActive();
                }
                // The recent item's Description holds the file path that is loaded into the
                // viewers.
                SetImageToviewers(recentItemOne.Description);
                // Passes the opened path and all three recent items to SwapItemTexts.
                SwapItemTexts(recentItemOne.Description, recentItemOne, recentItemTwo, recentItemThree);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// opens the second recent item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSecondPreviewItemClicked(object sender, EventArgs e)
        {
            try
            {
                if (!rbnTabSlideDesigner.Checked)
                {
                    rbnTabSlideDesigner.Checked = true;
                    ThreeDTextActive();
                }
                // Same steps as the first recent item, using the second item's path.
                SetImageToviewers(recentItemTwo.Description);
                SwapItemTexts(recentItemTwo.Description, recentItemOne, recentItemTwo, recentItemThree);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #endregion

        #region " Background image color changed event"
        /// <summary>
        /// applies the selected start color to the solid fill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundColorSelected(object sender, EventArgs e)
        {
            try
            {
                // Index 1 is the mode that OnModeSelectionChanged treats as gradient, enabling
                // both color pickers and the angle input.
                fillTypeCombo.SelectedIndex = 1;
                IsRedrawPending = true;
                // Setting both background colors to the same value makes the button show a flat
                // swatch of the picked start color.
                solidcolorbtn.BackgroundStyle.BackColor = gradientStartColorPicker.SelectedColor;
                solidcolorbtn.BackgroundStyle.BackColor2 = gradientStartColorPicker.SelectedColor;
                // Rebuilds the brushes after the flag and swatch are updated.
                UpdatePathBrushes();
            }
           

            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }

        /// <summary>
        /// applies the selected end color to the gradient fill
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSecondaryBackgroundColorSelected(object sender, EventArgs e)
        {
           
            try
            {
                // Picking the end color also forces gradient mode (index 1) and marks a redraw.
                fillTypeCombo.SelectedIndex = 1;
                IsRedrawPending = true;
                // The linear gradient button shows the end color as a flat swatch.
                lineargradient.BackgroundStyle.BackColor = gradientEndColorPicker.SelectedColor;
                lineargradient.BackgroundStyle.BackColor2 = gradientEndColorPicker.SelectedColor;
                UpdatePathBrushes();
            }


            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
               
            }
        }

        /// <summary>
        ///  set the background image effect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModeSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 enables only the view color picker, index 1 the gradient controls, and
                // index 2 disables every color control.
                int actionIndex = fillTypeCombo.SelectedIndex;
                switch (actionIndex)
                {
                    // Solid mode turns off the gradient pickers and the angle input and clears
                    // IsRedrawPending.
                    case 0:
                        ViewColorPicker.Enabled = true;
                        gradientStartColorPicker.Enabled = gradientEndColorPicker.Enabled = false;
                        gradientAngleInput.Enabled = false;
                        IsRedrawPending = false;
                        break;
                    // Gradient mode enables both pickers and the angle input and sets
                    // IsRedrawPending.
                    case 1:
                        gradientStartColorPicker.Enabled = gradientEndColorPicker.Enabled = true;
                        gradientAngleInput.Enabled = true;
                        ViewColorPicker.Enabled = false;
                        IsRedrawPending = true;
                        break;
                    // This case also disables ProgressIntegerInput and leaves IsRedrawPending as
                    // it was.
                    case 2:
                        gradientStartColorPicker.Enabled = gradientEndColorPicker.Enabled = false;
                        gradientAngleInput.Enabled = false;
                        ViewColorPicker.Enabled = false;
                        ProgressIntegerInput.Enabled = false;
                        break;
                }
                // Runs for any index, including one that matches no case, such as -1 when nothing
                // is selected.
                UpdatePathBrushes();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            
            }
        }

        /// <summary>
        /// Only rebuilds the brushes; unlike the other handlers it has no try block, so exceptions
        /// from UpdatePathBrushes go to the caller.
        /// </summary>
        private void OnRefreshToolState(object sender, EventArgs e)
        {
            UpdatePathBrushes();
        }

     #endregion
    }
}
