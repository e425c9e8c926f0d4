/*
 * Loads an image file into several viewers at once: a hidden PictureBox preview, LEADTOOLS raster
 * viewers (the main one inside psviewer and the rasterViewer preview) and Aurigma GraphicsMill
 * bitmap viewers. It also switches which of those viewers are visible, keeps the ribbon's
 * interaction buttons in line with the raster viewer's interactive mode, and opens effect and
 * resize panels in contentPanel. The effect handlers follow one path: check that an image is
 * loaded, reset the viewers with AddImageViewers, build a OneSlider wired to the viewers and
 * progress bar, then show it. Form fields such as IsNewImage, PaintProperties, activeEffectItem
 * and psviewer are shared between the methods, and IsNewImage decides how the button-state helpers
 * behave. Most methods catch every exception and only log it, so callers get no failure signal.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.WinForms;
using Aurigma.GraphicsMill.WinControls;
using ObroVik.MSO;
using Microsoft.Office.Interop.PowerPoint;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm        
    {
        /// <summary>
        /// Acts only when the file exists; otherwise it shows a message and changes nothing. The
        /// same file is read several times, once for each viewer library. The order matters: the
        /// PictureBox bitmap must still be alive when the small Aurigma preview is copied from it,
        /// and it is released only after that. A missing or unreadable file never reaches the
        /// caller, because any exception is logged and swallowed.
        /// </summary>
        public void SetImageToviewers(string filename)
        {
            try
            {
                FileInfo info = new FileInfo(filename);
                if (info.Exists)
                {
                    AppState.IsRegistered = false;
                    // A GDI+ Bitmap built from a path keeps the file locked until it is disposed,
                    // which ReleasePreviewImage does further down.
                    PreviewPictureBox.Image = new System.Drawing.Bitmap(filename);
                    psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Stretch;
                    psviewer.rstrOriginalViewer.Image = new RasterImage(PreviewPictureBox.Image);
                    psviewer.rstrOriginalViewer.Image = rasterCodecs.Load(filename);
                    // The settings are read here, changed, written back to the main viewer, and
                    // then reused for the rasterViewer preview, so both viewers paint the same
                    // way.
                    PaintProperties = psviewer.rstrOriginalViewer.PaintProperties;
                    // Images with 32 bits per pixel are painted through GDI+; every other bit
                    // depth uses plain GDI.
                    if (psviewer.rstrOriginalViewer.Image.BitsPerPixel == 32)
                        PaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;
                    else
                        PaintProperties.PaintEngine = RasterPaintEngine.Gdi; 
                    psviewer.rstrOriginalViewer.PaintProperties = PaintProperties;
                    
                    // Must be false before UpdateInteractionButtonsEnabled and
                    // UpdateInteractiveModeState run below, because both take their "existing
                    // image" branch only when this flag is false.
                    IsNewImage = false;
                    psviewer.rstrOriginalViewer.BringToFront(); 
                    // The preview viewer gets its own clone, so later changes to one image do not
                    // touch the other.
                    rasterViewer.Image = psviewer.rstrOriginalViewer.Image.Clone();
                    rasterViewer.PaintProperties = PaintProperties; 

                    // The helper is created on first use and kept for later calls.
                    if (GeneralHelper == null)
                        GeneralHelper = new TelraTor.Class.clsGeneral();
                    GeneralHelper.ResizeImage(rasterViewer.Image, psviewer.rstrOriginalViewer.Image);
                    psviewer.rstrOriginalViewer.Visible = true;
                    psviewer.rstrImgListBackground.Visible = false;
                    // The Aurigma viewer loads the file itself instead of using the raster image,
                    // so the LEADTOOLS and Aurigma copies are independent.
                    psviewer.bmpViewerOriginal.Bitmap.Load(filename);
                    psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.None;
                    psviewer.bmpViewerOriginal.Rubberband = null;

                    bitmapViewer.Bitmap = (Aurigma.GraphicsMill.Bitmap)new System.Drawing.Bitmap(PreviewPictureBox.Image);
                    // Width and height are both taken from the Bitmap. Integer division
                    // truncates; for example a
                    // 1000 x 750 source gives 166 x 125.
                    bitmapViewer.Bitmap.Transforms.Resize(psviewer.bmpViewerOriginal.Bitmap.Width / 6, psviewer.bmpViewerOriginal.Bitmap.Height / 6);

                    // Shows the LEADTOOLS preview and hides the Aurigma one; the argument order is
                    // the reverse of SetBitmapPreviewVisibility.
                    SetRasterPreviewVisibility(true, false);

                    contentPanel.Controls.Clear();
                    CancelButton.Enabled = true;
                    SetModeChecks(true, false, false);
                    contentPanel.BackColor = System.Drawing.Color.White;
                    sBackImageFile = filename;
                    // Undo and redo buttons follow the Aurigma bitmap's history as it stands right
                    // after the load.
                    SlideButtonOne.Enabled = FlipButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanUndo;
                    SlideButtonTwo.Enabled = redoButton.Enabled = psviewer.bmpViewerOriginal.Bitmap.CanRedo;

                    // Safe to release only now, since the Aurigma preview above was the last
                    // reader of PreviewPictureBox.Image.
                    ReleasePreviewImage();

                    if (sldrPercentageZoom.Value != 100)
                        sldrPercentageZoom.Value = 100;

                    // A floater left from the previous image is dropped. If the floater toggle
                    // (rbntabZoom) is checked, the mode returns to None, so the button sync below
                    // marks the 3D text button instead of the floater.
                    if (psviewer.rstrOriginalViewer.FloaterVisible)
                    {
                        psviewer.rstrOriginalViewer.FloaterImage = null;
                        if (rbntabZoom.Checked)
                            psviewer.rstrOriginalViewer.InteractiveMode = RasterViewerInteractiveMode.None;
                    }
                    // Clears any selection region so no earlier region carries over onto the new
                    // image.
                    psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
                    // With IsNewImage false this enables rbntabZoom and syncs the check states
                    // from the viewer's current interactive mode.
                    UpdateInteractionButtonsEnabled(true, true, true);
                    ClearLibraryPanel();
                    IsTwainReady = true;

                    ResetFlags();
                    UpdateInteractiveModeState(false, false, false);
                }
                else
                {
                    // Reached only when the path does not exist; the dialog result is not used.
                    DialogResult dr = MessageBoxEx.Show(IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_SetImageToviewers_Format_of_image_is_invalid_), IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #region "ShowViewers"

        /// <summary>
        /// Differs from ShowViewerPanels only in which argument drives rstrOriginalViewer: here it
        /// is the second one, OriginalViewerTransparentBack.
        /// </summary>
        private void SetViewerVisibility(bool OriginalViewer, bool OriginalViewerTransparentBack, bool ImgListBackgroundViewer, bool _n3dtextViewer)
        {
            try
            {
                //LeadtoolViewer
                psviewer.rstrOriginalViewer.Visible = OriginalViewerTransparentBack;

                //ImgListBackgroundViewer
                psviewer.rstrImgListBackground.Visible = ImgListBackgroundViewer;

                //N3dTextViewer
                psviewer._n3dText.Visible = _n3dtextViewer;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the visibility of the main raster viewer, the image-list background viewer and the
        /// 3D text control straight from the first, third and fourth arguments.
        /// </summary>
        private void ShowViewerPanels(bool OriginalViewer, bool OriginalViewerTransparentBack, bool ImgListBackgroundViewer, bool _n3dtextViewer)
        {
            try
            {
                //LeadtoolViewer
                psviewer.rstrOriginalViewer.Visible = OriginalViewer;

                //ImgListBackgroundViewer
                psviewer.rstrImgListBackground.Visible = ImgListBackgroundViewer;

                //N3dTextViewer
                psviewer._n3dText.Visible = _n3dtextViewer;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Same two controls as SetRasterPreviewVisibility with the arguments swapped; for example
        /// (true, false) here shows bitmapViewer and hides rasterViewer.
        /// </summary>
        private void SetBitmapPreviewVisibility(bool GMViewer, bool LeadtoolViewer)
        {
            try
            {
                //Aurigma Viewer
                bitmapViewer.Visible = GMViewer;

                //LeadtoolViewer
                rasterViewer.Visible = LeadtoolViewer;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The first argument controls rasterViewer and the second controls bitmapViewer; both may
        /// be true or both false.
        /// </summary>
        private void SetRasterPreviewVisibility(bool LeadtoolViewer, bool GMViewer)
        {
            try
            {
                //LeadtoolViewer
                rasterViewer.Visible = LeadtoolViewer;

                //Aurigma Viewer
                bitmapViewer.Visible = GMViewer;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Empties the hidden preview picture box and disposes the image it held, once the
        /// viewers and files have been made from it.
        /// </summary>
        private void ReleasePreviewImage()
        {
            // Expects an image to be present. With none, the Dispose call below throws; inside
            // SetImageToviewers that exception ends in its catch block.
            System.Drawing.Image shownPreview = PreviewPictureBox.Image;
            // Detaching the image before disposing it keeps the PictureBox from trying to paint a
            // disposed image.
            PreviewPictureBox.Image = null;
            shownPreview.Dispose();
        }

        #endregion

        #region "BackGroundImageViwers"

        /// <summary>
        /// Only while the 3D text tab is checked, and only for exact sizes 1024 x 768 or 1920 x
        /// 1080, is the matching viewer size applied again. For example, 1920 x 1200 matches
        /// neither test and is left as it is. The ribbon layout is always recalculated, and errors
        /// go to the session log, not AppState.Logger.
        /// </summary>
        private void OnRibbonResized(object sender, EventArgs e)
        {
            try
            {
                if (rbnTab3dText.Checked)
                {
                    if (psviewer._n3dText.Width == 1024 && psviewer._n3dText.Height == 768)
                        Apply1024ViewerSize();

                    if (psviewer._n3dText.Width == 1920)
                    {
                        if (psviewer._n3dText.Height == 1080)
                        {
                            Apply1080ViewerSize();
                        }
                    }
                }

                // Scroll buttons are refreshed only while the library tab is showing.
                if (rbnTabLibrary.Checked == true)
                    UpdateScrollButtons();

                ribbonLayoutBar.RecalcLayout();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        #endregion          

        #region "Histogram"

        /// <summary>
        /// Draws nothing while the Aurigma bitmap is empty. Otherwise it renders the stored
        /// histogram scaled to the panel height, passing whether the bitmap is CMYK.
        /// </summary>
        public void pnlHistogram_Paint(Object sender, PaintEventArgs e)
        {
            try
            {
                if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    HistogramRenderer.DrawHistogram(GraphicsHistogram, e.Graphics, pnlHistogram.Height, HighlightColor, GraphicsBitmap.IsCmyk);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion

        #region "Set Colors"

        /// <summary>
        /// Each group handler scrolls the right item panel so that two specific items of its group
        /// come into view.
        /// </summary>
        private void OnFirstGroupItemsClick(object sender, EventArgs e)
        {
            try
            {
                RightItemPanel.EnsureVisible(itemProShadow45Angle);
                RightItemPanel.EnsureVisible(ProgressLabel);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void OnSecondGroupItemsClick(object sender, EventArgs e)
        {
            try
            {
                RightItemPanel.EnsureVisible(itemProGlow);
                RightItemPanel.EnsureVisible(ToolLabelOne);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void OnThirdGroupItemsClick(object sender, EventArgs e)
        {
            try
            {
                RightItemPanel.EnsureVisible(ToolItemContainerTwo);
                RightItemPanel.EnsureVisible(ToolLabelTwo);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion

        #region "Set Image Effects"

        /// <summary>
        /// Reacts only when the button becomes checked; unchecking does nothing here. The grayscale
        /// test comes before the empty-image check, and on a grayscale image the button is
        /// unchecked and the side panel is closed. If setting Checked raises this event again, the
        /// Checked test at the top makes that second call do nothing.
        /// </summary>
        private void OnHueEffectToggled(Object sender, EventArgs e)
        {
            try
            {
                if (ToolButtonNine.Checked)
                {
                    if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == false)
                    {
                        // The active effect is recorded before the empty-image check, so it
                        // changes even if no panel opens.
                        activeEffectItem = ToolButtonNine;

                        if (AurigmaChangeEffects())
                        {
                            AddImageViewers();
                            OneSlider objOneSlider = new OneSlider();
                            objOneSlider.SetControls(OneSlider.TypeConstant.Hue, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, ToolBar);
                            ShowToolControl(objOneSlider);
                            // Settings are looked up by the button's Tag text; a null Tag throws
                            // here, and the catch block below only logs it.
                            LoadSettingsFor(ToolButtonNine.Tag.ToString());
                        }
                    }
                    else if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == true)
                    {
                        DialogResult result = MessageBoxEx.Show(IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_HUEEffect_Hue_effect_cannot_be_applied_to_a_grayscale_image_), IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ToolButtonNine.Checked = false;
                        contentPanel.Controls.Clear();
                        mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike hue and saturation there is no grayscale test, and no saved settings are loaded
        /// after the slider is shown.
        /// </summary>
        private void OnIntensityEffectToggled(Object sender, EventArgs e)
        {
            try
            {
                if (ToolButtonTen.Checked)
                {
                    activeEffectItem = ToolButtonTen;

                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        OneSlider objOneSlider = new OneSlider();
                        objOneSlider.SetControls(OneSlider.TypeConstant.Intensity, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, ToolBar);
                        ShowToolControl(objOneSlider);
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void OnContrastEffectToggled(Object sender, EventArgs e)
        {
            try
            {
                if (ToolButtonEight.Checked)
                {
                    activeEffectItem = ToolButtonEight;

                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        OneSlider objOneSlider = new OneSlider();
                        // Only the contrast slider gets an explicit white background before it is
                        // set up.
                        objOneSlider.BackColor = System.Drawing.Color.White;
                        objOneSlider.SetControls(OneSlider.TypeConstant.Contrast, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, ToolBar);
                        ShowToolControl(objOneSlider);
                        LoadSettingsFor(ToolButtonEight.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion

        #region "Bottom Scroll Image Effects"

        /// <summary>
        /// The three arguments enable ProgressButtonXThree, ProgressButtonXTwo and ProgressButtonX
        /// in that order. With a new image and all three false, the check states depend on the
        /// rubberband: with none, the zoom check (ProgressButtonXFour) is set, otherwise the panel
        /// check (CancelButton), and rbntabZoom is disabled. With an existing image, rbntabZoom is
        /// enabled and the checks follow the viewer mode. A new image with any argument true
        /// changes only the three enabled states.
        /// </summary>
        private void UpdateInteractionButtonsEnabled(bool btnrbnAdjust, bool btnrbnCrpRes, bool btnrbnText)
        {
            try
            {
                ProgressButtonXThree.Enabled = btnrbnAdjust;
                ProgressButtonXTwo.Enabled = btnrbnCrpRes;
                ProgressButtonX.Enabled = btnrbnText;
                if (IsNewImage == true && btnrbnAdjust == false && btnrbnCrpRes == false && btnrbnText == false)
                {
                    if (psviewer.bmpViewerOriginal.Rubberband == null)
                        UpdateInteractiveModeState(false, true, false);
                    else
                        UpdateInteractiveModeState(true, false, false);
                    rbntabZoom.Enabled = false;
                }
                else if (IsNewImage == false)
                {
                    rbntabZoom.Enabled = true;
                    UpdateInteractiveModeState(false, false, false);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Assigns all seven check states exactly as passed, with no exclusivity enforced; callers
        /// pass a single true to mark one tool.
        /// </summary>
        private void SetInteractionModeChecks(bool panTool, bool zoomTool, bool rebandTool, bool _3dtextTool, bool drawing, bool arrow, bool snapshot)
        {
            try
            {
                CancelButton.Checked = panTool;
                ProgressButtonXTwo.Checked = zoomTool;
                ProgressButtonXThree.Checked = rebandTool;
                ProgressButtonXFour.Checked = _3dtextTool;
                ProgressButtonX.Checked = drawing;
                OkButton.Checked = arrow;
                rbntabZoom.Checked = snapshot;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// With an existing image the arguments are ignored and the checks come from the raster
        /// viewer's interactive mode. For example, Pan sets the drawing argument, so
        /// ProgressButtonX is checked. With a new image only CancelButton, ProgressButtonXFour and
        /// OkButton are set from the arguments, and the other checks stay as they were.
        /// </summary>
        private void UpdateInteractiveModeState(bool activePanel, bool activeZoom, bool activeArrow)
        {
            try
            {
                if (IsNewImage == false)
                {
                    switch (psviewer.rstrOriginalViewer.InteractiveMode)
                    {
                        case RasterViewerInteractiveMode.None:
                            SetInteractionModeChecks(false, false, false, true, false, false, false);
                            psviewer.rstrOriginalViewer.Cursor = Cursors.Arrow;
                            break;

                        case RasterViewerInteractiveMode.Pan:
                            SetInteractionModeChecks(false, false, false, false, true, false, false);
                            psviewer.rstrOriginalViewer.Cursor = Cursors.Arrow;
                            break;

                        case RasterViewerInteractiveMode.ZoomTo:
                            // Loads the cursor from a resource stored in the assembly and scoped
                            // to this form type's namespace; a missing resource throws and is
                            // logged by the catch block.
                            psviewer.rstrOriginalViewer.Cursor = new Cursor(this.GetType(), "ZoomRegIns.cur");
                            SetInteractionModeChecks(false, false, false, false, false, true, false);
                            break;

                        case RasterViewerInteractiveMode.Floater:
                            SetInteractionModeChecks(false, false, false, false, false, false, true);
                            psviewer.rstrOriginalViewer.Cursor = Cursors.SizeAll;
                            break;

                        // A region type not listed below leaves both the check states and the
                        // cursor unchanged.
                        case RasterViewerInteractiveMode.Region:
                            switch (psviewer.rstrOriginalViewer.InteractiveRegionType)
                            {
                                case RasterViewerInteractiveRegionType.RoundRectangle:
                                    SetInteractionModeChecks(false, true, false, false, false, false, false);
                                    psviewer.rstrOriginalViewer.Cursor = Cursors.Cross;
                                    break;

                                case RasterViewerInteractiveRegionType.Ellipse:
                                    SetInteractionModeChecks(false, false, true, false, false, false, false);
                                    psviewer.rstrOriginalViewer.Cursor = Cursors.Cross;
                                    break;

                                case RasterViewerInteractiveRegionType.Rectangle:
                                    SetInteractionModeChecks(true, false, false, false, false, false, false);
                                    psviewer.rstrOriginalViewer.Cursor = Cursors.Cross;
                                    break;
                            }
                            break;

                        // Marks the same button as None but leaves the cursor as it was.
                        default:
                            SetInteractionModeChecks(false, false, false, true, false, false, false);
                            break;
                    }
                }
                else if (IsNewImage == true)
                {
                    CancelButton.Checked = activePanel;
                    ProgressButtonXFour.Checked = activeZoom;
                    OkButton.Checked = activeArrow;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }


        #endregion

        #region "Function"

        /// <summary>
        /// Puts both main viewers in effect-editing state: zoom 100, stretch and best fit, no
        /// rubberbands, Aurigma preview shown and LEADTOOLS preview hidden, main raster viewer on
        /// top. IsNewImage is cleared before UpdateInteractionButtonsEnabled, so that call enables
        /// rbntabZoom and syncs the checks from the viewer mode.
        /// </summary>
        public void AddImageViewers()
        {
            try
            {
                sldrPercentageZoom.Value = 100;
                psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Stretch;
                UpdateViewerCursor();
                psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.BestFit;
                psviewer.bmpViewerOriginal.Rubberband = null;
                bitmapViewer.Rubberband = null;
                SetModeChecks(true, false, false);
                SetBitmapPreviewVisibility(true, false);
                psviewer.rstrOriginalViewer.Visible = true;
                psviewer.rstrOriginalViewer.BringToFront();
                psviewer.rstrImgListBackground.Visible = false;
                AppState.AurigmaEffectFlag = false;
                if (IsRotating)
                {
                    IsRotating = false;
                }
                IsNewImage = false;
                // Detaching the navigator means the Aurigma viewer no longer drives a linked
                // navigation control.
                psviewer.bmpViewerOriginal.Navigator = null;
                UpdateInteractionButtonsEnabled(true, true, true);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the Aurigma bitmap holds an image. Otherwise it shows the "open
        /// an image" message and returns false, and any exception also yields false.
        /// </summary>
        public bool AurigmaChangeEffects()
        {
            bool flag = false;
            try
            {
                if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    flag = true;
                }
                else
                {
                    DialogResult dr = MessageBoxEx.Show(IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_AurigmaChangeEffects_Open_Image_to_apply_effects_), IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = false;
                }     
            }
            catch (Exception ex)
            {
                flag = false;
                AppState.Logger.LogError(ex.ToString());
            }
            return flag;
        }

        /// <summary>
        /// Same contract as AurigmaChangeEffects, but it tests the LEADTOOLS viewer's image for
        /// null, so the two can disagree if only one viewer holds an image.
        /// </summary>
        public bool ChangeEffects()
        {
            bool flag = false;
            try
            {
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    flag = true;
                }
                else
                {
                    DialogResult dr = MessageBoxEx.Show(IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_AurigmaChangeEffects_Open_Image_to_apply_effects_), IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
            return flag;
        }


        #endregion
       


        /// <summary>
        /// Mirrors the hue handler: it reacts only when checked, rejects grayscale images with a
        /// message and closes the panel, and loads saved settings by the button's Tag.
        /// </summary>
        private void OnSaturationEffectToggled(Object sender, EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyOne.Checked)
                {
                    if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == false)
                    {
                        activeEffectItem = ToolButtonTwentyOne;

                        if (AurigmaChangeEffects())
                        {
                            AddImageViewers();
                            OneSlider objOneSlider = new OneSlider();
                            objOneSlider.SetControls(OneSlider.TypeConstant.Saturaion, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, ToolBar);
                            ShowToolControl(objOneSlider);
                            LoadSettingsFor(ToolButtonTwentyOne.Tag.ToString());
                        }
                    }
                    else if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == true)
                    {
                        DialogResult result = MessageBoxEx.Show(IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_SATURATIONEffect_Saturation_effect_cannot_be_applied_to_a_grayscale_image_), IioResources.GetString(ResourceId.ActionPowerStudio_PowerStudio_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ToolButtonTwentyOne.Checked = false;
                        contentPanel.Controls.Clear();
                        mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #region "Resize"

        /// <summary>
        /// The panel opens only when the LEADTOOLS viewer has an image, and it receives that image
        /// with its current width and height.
        /// </summary>
        private void OnResizeImageClick(Object sender, EventArgs e)
        {
            try
            {
                if (ChangeEffects())
                {

                    ResizeImage objResizeImage = new
                    ResizeImage(
                    psviewer.rstrOriginalViewer.Image, 
                    psviewer.rstrOriginalViewer, 
                    rasterViewer, psviewer.rstrOriginalViewer, 
                    psviewer.rstrOriginalViewer.Image.Width, psviewer.rstrOriginalViewer.Image.Height, 
                    psviewer.bmpViewerOriginal, 
                    bitmapViewer);
                    // Viewer state is reset before the panel is placed, so the resize control
                    // starts from a known viewer state.
                    ResetViewerState();

                    contentPanel.Controls.Clear();
                    contentPanel.Controls.Add(objResizeImage);
                    objResizeImage.Dock = DockStyle.Fill;
                }
                // Runs whether or not the panel opened, so these two settings change even when no
                // image is loaded.
                IsMirrored = true;
                rasterViewer.SizeMode = RasterPaintSizeMode.Normal;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }


        #endregion

        #region "dispose unused"

        /// <summary>
        /// Removes the panel's child controls only when it has any; the controls are removed, not
        /// disposed.
        /// </summary>
        private void ClearImagePanel()
        {
            try
            {
                if (contentPanel.HasChildren == true)
                {
                    contentPanel.Controls.Clear();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion

        #region "GMPowerStudio Menus"

        /// <summary>
        /// Takes the PowerPoint application from the add-in module's current instance. It switches
        /// Normal view to Slide Sorter, and any other view type, Slide Sorter included, goes back
        /// to Normal. A missing active window or a COM failure is only logged.
        /// </summary>
        private void OnToggleViewTypeClick(object sender, EventArgs e)
        {
            try
            {
                AddinModule cl_app = (AddinModule)ADXAddinModule.CurrentInstance;
                _Application objPowerPoint = cl_app.PowerPointApp;
                if (objPowerPoint.ActiveWindow.ViewType == PpViewType.ppViewNormal)
                {
                    objPowerPoint.ActiveWindow.ViewType = PpViewType.ppViewSlideSorter;
                }
                else
                {
                    objPowerPoint.ActiveWindow.ViewType = PpViewType.ppViewNormal;
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        #endregion
    }
}
