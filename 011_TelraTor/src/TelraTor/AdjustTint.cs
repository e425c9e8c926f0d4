/*
 * Drives one of nine image effects from two sliders, showing a live preview and committing the
 * effect to the caller's main image when Apply is clicked. SetControls records the effect type,
 * the shared source image and references to the caller's before/after raster viewers and bitmap
 * viewers, then sets labels and slider ranges. Setting a slider value raises ValueChanged, which
 * copies both sliders into angleA and angleB and calls UpdatePaintValues. That method clones the
 * source, runs DoEffect on the clone and swaps the result into the after viewer.
 * buttonXApply_Click runs the same effect on the before viewer's image and resets the sliders with
 * bEffectsApply raised, and every handler logs its failures through LogEffect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelraTor.Class;

namespace TelraTor
{
    public sealed partial class AdjustTint : System.Windows.Forms.UserControl
    {
        #region Methods

        /// <summary>
        /// Builds only the designer controls; previews cannot work until SetControls supplies the
        /// viewers, images and effect type.
        /// </summary>
        public AdjustTint()
        {
            InitializeComponent();
        }

        #region Public methods
        /// <summary>
        /// Rebuilds the preview from the untouched source each time, so effects never stack across
        /// slider moves: originalimage is cloned, the clone is processed by DoEffect, and the
        /// result replaces afterimage in the after viewer. Any exception, including one from a null
        /// originalimage or viewer before SetControls has run, is logged rather than thrown.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Leadtools.RasterImage img = null;
                // The clone protects originalimage, because every effect command below changes its
                // input image in place.
                Leadtools.ImageProcessing.CloneCommand theCommand = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags flags = theCommand.Run(originalimage);
                img = theCommand.DestinationImage;

                // Created on first use and reused for later previews.
                if (clsGeneral == null)
                    clsGeneral = new TelraTor.Class.clsGeneral();
                // The clone is passed to ResizeImage together with the before viewer's image ahead
                // of the effect, so the effect parameters apply to the clone as that call leaves
                // it.
                clsGeneral.ResizeImage(img, rasterImageViewerBefore.Image);

                // DoEffect returns true on every path, including after it catches and logs an
                // exception, so this branch runs for every preview that gets this far.
                if (DoEffect(ref img))
                {
                    // The previous preview is disposed before the reference is replaced;
                    // afterimage is static, so this disposal affects every instance that holds it.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = img;
                    if (afterimage != null)
                        rasterImageViewerAfter.Image = afterimage;
                    rasterImageViewerAfter.Invalidate();
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
        #region Private events
        /// <summary>
        /// Dispatches on effectsType and runs one command that changes effectedImage in place; the
        /// ref argument itself is never reassigned. Slider values map to parameters as angleA first
        /// and angleB second, except ColoredPencil, which takes them reversed. Center points are
        /// half the after viewer image's width and height in integer division, e.g. 641 by 480
        /// gives (320, 240).
        /// </summary>
        protected bool DoEffect(ref Leadtools.RasterImage effectedImage)
        {
            try
            {
                if (effectsType == TypeConst.Fragment)
                {
                    Leadtools.ImageProcessing.SpecialEffects.FragmentCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.FragmentCommand(angleA, angleB);
                    theCommand.Run(effectedImage);
                }
                else if (effectsType == TypeConst.Reveffect)
                {
                    Leadtools.ImageProcessing.SpecialEffects.RevEffectCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RevEffectCommand(angleA, angleB);
                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);
                }
                else if (effectsType == TypeConst.Radialblur)
                {
                    Leadtools.ImageProcessing.SpecialEffects.RadialBlurCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RadialBlurCommand();
                    // With no after image the command keeps its default center point.
                    if (rasterImageViewerAfter.Image != null)
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerAfter.Image.Width / 2, rasterImageViewerAfter.Image.Height / 2);
                    theCommand.Dimension = angleA;
                    theCommand.Stress = angleB;
                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);
                }
                else if (effectsType == TypeConst.Zoomblur)
                {
                    Leadtools.ImageProcessing.SpecialEffects.ZoomBlurCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ZoomBlurCommand();
                    if (rasterImageViewerAfter.Image != null)
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerAfter.Image.Width / 2, rasterImageViewerAfter.Image.Height / 2);
                    theCommand.Dimension = angleA;
                    theCommand.Stress = angleB;

                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);

                }
                else if (effectsType == TypeConst.ColoredPencil)
                {
                    Leadtools.ImageProcessing.SpecialEffects.ColoredPencilCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ColoredPencilCommand(angleB, angleA);
                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);
                }
                else if (effectsType == TypeConst.Impressionist)
                {
                    Leadtools.ImageProcessing.SpecialEffects.ImpressionistCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ImpressionistCommand(angleA, angleB);
                    theCommand.Run(effectedImage);
                }
                else if (effectsType == TypeConst.ZoomWave)
                {
                    // ZoomWave runs only with an after image to center on and a positive
                    // frequency; with angleB at 0 or below, the clone is left unprocessed.
                    if (rasterImageViewerAfter.Image != null)
                    {
                        if (angleB > 0)
                        {
                            Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommand();
                            theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerAfter.Image.Width / 2, rasterImageViewerAfter.Image.Height / 2);
                            theCommand.Amplitude = angleA;
                            theCommand.FillColor = new Leadtools.RasterColor(0, 0, 0);
                            theCommand.Frequency = angleB;
                            theCommand.Phase = 0;
                            theCommand.Type = Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommandType.Zoom;
                            theCommand.ZoomFactor = 0;

                            Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);

                        }
                    }
                }
                else if (effectsType == TypeConst.Radialwave)
                {
                    if (rasterImageViewerAfter.Image != null)
                    {
                        // A zero wavelength is raised to 1 and written back to the field, so the
                        // adjusted value also reaches LogEffect and a later Apply.
                        if (angleB == 0)
                        {
                            angleB = 1;
                        }
                        Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommand();
                        theCommand.Amplitude = angleA;
                        theCommand.Flags = Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommandFlags.Clip | Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommandFlags.QuadAdjust;
                        theCommand.Phase = 0;
                        theCommand.WaveLength = angleB;
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerAfter.Image.Width / 2, rasterImageViewerAfter.Image.Height / 2);

                        Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);
                    }
                }
                else if (effectsType == TypeConst.AdjustTint)
                {
                    // Failures of the tint command are caught here and shown to the user in a
                    // message box instead of being logged, so the outer catch never sees them.
                    try
                    {
                        Leadtools.ImageProcessing.Color.AdjustTintCommand theCommand = new Leadtools.ImageProcessing.Color.AdjustTintCommand(angleA, angleB);
                        Leadtools.RasterImageChangedFlags flags = theCommand.Run(effectedImage);
                    }
                    catch (Exception)
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show("Adjust Tint effects are only available to X64bit OS.This OS cannot use this feature.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
            return true;
        }
        /// <summary>
        /// Gives both sliders the same range. Setting Value raises ValueChanged, so each call can
        /// render a preview; this is why SetControls assigns the effect type and viewers before
        /// calling it. For Fragment the shear starts at the maximum, e.g. SetSliderRange(0, 100,
        /// 15) leaves transform at 15 and shear at 100.
        /// </summary>
        private void SetSliderRange(int minimum, int maximum, int value)
        {
            try
            {
                sliderTransform.Minimum = minimum;
                sliderTransform.Maximum = maximum;
                sliderTransform.Value = value;

                sliderShear.Minimum = minimum;
                sliderShear.Maximum = maximum;
                if (effectsType == TypeConst.Fragment)
                {
                    sliderShear.Value = maximum;
                }
                else
                {
                    sliderShear.Value = value;
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
            }
        }
        /// <summary>
        /// Both sliders are read, not only the one that moved, so angleA and angleB stay in step
        /// whichever handler fires.
        /// </summary>
        private void sliderTransform_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sliderTransform.Value;
                angleB = sliderShear.Value;
                sliderTransform.Text = angleA.ToString();

                // Apply raises bEffectsApply while it resets the sliders, which keeps those resets
                // from rebuilding the preview; with no after image there is nothing to render.
                if (bEffectsApply == false)
                {
                    if (rasterImageViewerAfter.Image != null)
                    {
                        UpdatePaintValues();
                    }
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Mirrors the transform handler but refreshes the shear slider's text.
        /// </summary>
        private void sliderShear_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sliderTransform.Value;
                angleB = sliderShear.Value;
                sliderShear.Text = angleB.ToString();

                if (bEffectsApply == false)
                {
                    if (rasterImageViewerAfter.Image != null)
                    {
                        UpdatePaintValues();
                    }
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Commits the current effect to the before viewer's own image, not the preview clone,
        /// using the same parameters as DoEffect. It then clears regions, resets both sliders to
        /// iSlderVal, saves the viewers' background and reloads the bitmap viewers.
        /// </summary>
        private void buttonXApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (effectsType == TypeConst.AdjustTint)
                {
                    Leadtools.ImageProcessing.Color.AdjustTintCommand theCommand = new Leadtools.ImageProcessing.Color.AdjustTintCommand(angleA, angleB);
                    theCommand.Run(rasterImageViewerBefore.Image);
                    // Only the tint branch writes a completion entry, and it uses the second
                    // logger.
                    LogEffect(Support.AppState.Logger2, Support.StringResourceTable.ReadInternedString(1200));
                }
                else if (effectsType == TypeConst.Fragment)
                {
                    Leadtools.ImageProcessing.SpecialEffects.FragmentCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.FragmentCommand(angleA, angleB);
                    theCommand.Run(rasterImageViewerBefore.Image);
                }
                else if (effectsType == TypeConst.Reveffect)
                {
                    Leadtools.ImageProcessing.SpecialEffects.RevEffectCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RevEffectCommand(angleA, angleB);
                    theCommand.Run(rasterImageViewerBefore.Image);
                }
                else if (effectsType == TypeConst.Radialblur)
                {
                    Leadtools.ImageProcessing.SpecialEffects.RadialBlurCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RadialBlurCommand();
                    // The guard checks the after viewer, but the center comes from the before
                    // image, so the blur is centered on the full-size image.
                    if (rasterImageViewerAfter.Image != null)
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerBefore.Image.Width / 2, rasterImageViewerBefore.Image.Height / 2);
                    theCommand.Dimension = angleA;
                    theCommand.Stress = angleB;

                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);
                }
                else if (effectsType == TypeConst.Zoomblur)
                {
                    Leadtools.ImageProcessing.SpecialEffects.ZoomBlurCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ZoomBlurCommand();
                    if (rasterImageViewerAfter.Image != null)
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerBefore.Image.Width / 2, rasterImageViewerBefore.Image.Height / 2);
                    theCommand.Dimension = angleA;
                    theCommand.Stress = angleB;

                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);
                }
                else if (effectsType == TypeConst.ColoredPencil)
                {
                    Leadtools.ImageProcessing.SpecialEffects.ColoredPencilCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ColoredPencilCommand(angleB, angleA);
                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);

                    if (Support.AppState.IsDebugMode == true)
                    {
                        Support.AppState.ActiveSession.MainSession.LogNormal(Support.StringResourceTable.ReadInternedString(160781));
                    }
                }
                else if (effectsType == TypeConst.Impressionist)
                {
                    // Both parameters are scaled by the before-to-after height ratio in integer
                    // arithmetic, e.g. heights 1200 and 500 give 1200 / 500 = 2, so slider values
                    // 10 and 20 become 20 and 40; any ratio below 1 truncates to 0.
                    Leadtools.ImageProcessing.SpecialEffects.ImpressionistCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ImpressionistCommand(angleA * (rasterImageViewerBefore.Image.Height / rasterImageViewerAfter.Image.Height), angleB * (rasterImageViewerBefore.Image.Height / rasterImageViewerAfter.Image.Height));
                    Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);
                }
                else if (effectsType == TypeConst.ZoomWave)
                {
                    if (rasterImageViewerAfter.Image != null)
                    {
                        if (angleB > 0)
                        {
                            Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommand();
                            theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerBefore.Image.Width / 2, rasterImageViewerBefore.Image.Height / 2);
                            // Only the amplitude is scaled by the height ratio; the frequency
                            // keeps the raw slider value.
                            theCommand.Amplitude = angleA * (rasterImageViewerBefore.Image.Height / rasterImageViewerAfter.Image.Height);
                            theCommand.FillColor = new Leadtools.RasterColor(0, 0, 0);
                            theCommand.Frequency = angleB;
                            theCommand.Phase = 0;
                            theCommand.Type = Leadtools.ImageProcessing.SpecialEffects.ZoomWaveCommandType.Zoom;
                            theCommand.ZoomFactor = 0;

                            Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);
                        }
                    }
                }
                else if (effectsType == TypeConst.Radialwave)
                {
                    if (rasterImageViewerAfter.Image != null)
                    {
                        // As in DoEffect, a zero wavelength is raised to 1 and stored back in
                        // angleB.
                        if (angleB == 0)
                        {
                            angleB = 1;
                        }
                        Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommand theCommand = new Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommand();
                        theCommand.Amplitude = angleA;
                        theCommand.Flags = Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommandFlags.Clip | Leadtools.ImageProcessing.SpecialEffects.RadialWaveCommandFlags.QuadAdjust;
                        theCommand.Phase = 0;
                        theCommand.WaveLength = angleB;
                        theCommand.CenterPoint = new System.Drawing.Point(rasterImageViewerBefore.Image.Width / 2, rasterImageViewerBefore.Image.Height / 2);

                        Leadtools.RasterImageChangedFlags flags = theCommand.Run(rasterImageViewerBefore.Image);
                    }
                }
                // Runs for every effect type after the matching branch, clearing the floater and
                // both images' regions once the effect has been committed.
                rasterImageViewerBefore.FloaterImage = null;
                rasterImageViewerBefore.Image.MakeRegionEmpty();
                rasterImageViewerAfter.Image.MakeRegionEmpty();

                // Raised before the slider values change so that their ValueChanged handlers skip
                // UpdatePaintValues, and lowered again once the bitmap viewers are refreshed.
                bEffectsApply = true;
                Support.AppState.IsProcessing = false;
                // iSlderVal is 0 for AdjustTint and the slider minimum for the blur, pencil,
                // impressionist and wave effects; SetControls leaves it unchanged for Fragment and
                // Reveffect.
                sliderTransform.Value = iSlderVal;
                sliderShear.Value = iSlderVal;

                // Created on the first Apply and kept for later clicks.
                if (clsEnt == null)
                    clsEnt = new Support.BackgroundImageManager();
                // The working folder is ensured before the viewers' background is saved; the
                // bitmap viewers are then refreshed from the file named by
                // PowerStudio.sBackImageFile.
                string strx = clsEnt.EnsureWorkingFolder();
                clsEnt.SaveViewerBackground(rasterImageViewerBefore, rasterImageViewerAfter);
                bitmapViewer1.Bitmap.Load(PowerStudio.sBackImageFile);
                bitmapViewer2.Bitmap = bitmapViewer1.Bitmap;
                bEffectsApply = false;
                rasterImageViewerBefore.Focus();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Centers the Apply button horizontally and keeps its Y: with the designer width 227 and
        /// button width 134, X becomes (227 - 134) / 2 = 46.
        /// </summary>
        private void AdjustTint_Load(object sender, EventArgs e)
        {
            try
            {
                buttonXApply.Location = new System.Drawing.Point((this.Width - buttonXApply.Width) / 2, buttonXApply.Location.Y);
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion
        /// <summary>
        /// Must run before the sliders are used, because the handlers dereference the viewer fields
        /// set here. It keeps newImage itself as originalimage and a clone as afterimage, and it
        /// adopts the caller's viewers, which Apply modifies directly. Each branch then sets texts
        /// from the string table and slider ranges; AdjustTint changes only the title and keeps the
        /// designer's other labels.
        /// </summary>
        public void SetControls(TypeConst type, Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                effectsType = type;
                Leadtools.ImageProcessing.CloneCommand theCommand = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags flags = theCommand.Run(newImage);
                // originalimage is static, so a later SetControls on any instance replaces the
                // preview source for all of them.
                originalimage = newImage;
                afterimage = theCommand.DestinationImage;
                rasterImageViewerBefore = new Leadtools.WinForms.RasterImageViewer();
                rasterImageViewerBefore = beforeViewer;

                rasterImageViewerAfter = new Leadtools.WinForms.RasterImageViewer();
                rasterImageViewerAfter = afterViewer;

                rasterImageViewerBefore.BringToFront();
                rasterImageViewerAfter.BringToFront();

                bitmapViewer1 = bmpOriginal;
                bitmapViewer2 = bmpThumb;

                if (effectsType == TypeConst.AdjustTint)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(108278);
                    // The range matches the designer's -18000 to 18000, and iSlderVal 0 is the
                    // value Apply resets to.
                    SetSliderRange(-18000, 18000, 200);
                    iSlderVal = 0;
                }
                else if (effectsType == TypeConst.Fragment)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(4219);
                    label10.Text = Support.StringResourceTable.ReadInternedString(4236);
                    label11.Text = Support.StringResourceTable.ReadInternedString(3194);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(160870);
                    // iSlderVal is not set here, so Apply resets the sliders to whatever value the
                    // field already holds.
                    SetSliderRange(0, 100, 15);
                }
                else if (effectsType == TypeConst.Reveffect)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(160915);
                    label10.Text = Support.StringResourceTable.ReadInternedString(160934);
                    label11.Text = Support.StringResourceTable.ReadInternedString(160955);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(160984);
                    SetSliderRange(0, 100, 0);
                    // Slider positions follow the measured label width plus a margin, e.g. a
                    // 65-pixel label puts them at x = 83.
                    sliderTransform.Left = label11.Width + 18;
                    sliderShear.Left = label11.Width + 18;
                }
                else if (effectsType == TypeConst.Radialblur || effectsType == TypeConst.Zoomblur)
                {
                    label10.Text = Support.StringResourceTable.ReadInternedString(4148);
                    label11.Text = Support.StringResourceTable.ReadInternedString(161031);
                    if (effectsType == TypeConst.Radialblur)
                    {
                        SetSliderRange(1, 100, 5);
                        buttonXApply.Text = Support.StringResourceTable.ReadInternedString(161044);
                        label9.Text = Support.StringResourceTable.ReadInternedString(161095);
                    }
                    else
                    {
                        SetSliderRange(1, 100, 20);
                        buttonXApply.Text = Support.StringResourceTable.ReadInternedString(161118);
                        label9.Text = Support.StringResourceTable.ReadInternedString(161165);
                    }
                    sliderTransform.Left = label10.Width + 18;
                    sliderShear.Left = label10.Width + 18;
                    // Apply resets to the slider minimum, 1, not to the starting value of 5 or 20.
                    iSlderVal = sliderTransform.Minimum;
                }
                else if (effectsType == TypeConst.ColoredPencil)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(161184);
                    label10.Text = Support.StringResourceTable.ReadInternedString(4148);
                    label11.Text = Support.StringResourceTable.ReadInternedString(4167);

                    SetSliderRange(1, 100, 50);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(161211);
                    buttonXApply.AutoSize = true;
                    sliderTransform.Left = label10.Width + 22;
                    sliderShear.Left = label10.Width + 22;
                    iSlderVal = sliderTransform.Minimum;
                }
                else if (effectsType == TypeConst.Impressionist)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(117661);
                    label10.Text = Support.StringResourceTable.ReadInternedString(161266);
                    label11.Text = Support.StringResourceTable.ReadInternedString(161307);
                    SetSliderRange(1, 100, 2);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(161344);
                    buttonXApply.AutoSize = true;
                    sliderTransform.Left = label10.Width + 22;
                    sliderShear.Left = label10.Width + 22;
                    iSlderVal = sliderTransform.Minimum;
                }
                else if (effectsType == TypeConst.ZoomWave)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(161399);
                    label10.Text = Support.StringResourceTable.ReadInternedString(3336);
                    label11.Text = Support.StringResourceTable.ReadInternedString(3292);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(161418);
                    buttonXApply.AutoSize = true;
                    sliderTransform.Left = label11.Width + 22;
                    sliderShear.Left = label11.Width + 22;
                    SetSliderRange(1, 100, 10);
                    iSlderVal = sliderTransform.Minimum;
                }
                else if (effectsType == TypeConst.Radialwave)
                {
                    label9.Text = Support.StringResourceTable.ReadInternedString(161465);
                    label10.Text = Support.StringResourceTable.ReadInternedString(3336);
                    label11.Text = Support.StringResourceTable.ReadInternedString(20074);
                    buttonXApply.Text = Support.StringResourceTable.ReadInternedString(112891);
                    buttonXApply.AutoSize = true;
                    sliderTransform.Left = label11.Width + 18;
                    sliderShear.Left = label11.Width + 18;
                    SetSliderRange(1, 100, 5);
                    iSlderVal = sliderTransform.Minimum;
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Keeps the button centered on every resize, using the same formula as Load.
        /// </summary>
        private void AdjustTint_Resize(object sender, EventArgs e)
        {
            try
            {
                buttonXApply.Location = new System.Drawing.Point((this.Width - buttonXApply.Width) / 2, buttonXApply.Location.Y);
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Writes one scoped log entry named after the effect type, holding angleA, angleB and the
        /// title label text followed by message, then writes a separator after the scope closes.
        /// </summary>
        private void LogEffect(LogicNP.CryptoLogger.Session session, string message)
        {
            try
            {
                using (session.EnterMethod(effectsType.ToString()))
                {

                    session.LogInt(Support.StringResourceTable.ReadInternedString(161488), angleA);
                    session.LogInt(Support.StringResourceTable.ReadInternedString(161539), angleB);
                    session.LogMessage(label9.Text + message);

                }
                session.LogSeparator();
            }
            catch (Exception exc)
            {
                // A failure inside logging calls LogEffect again once on the same logger; a failure
                // during that second attempt is not retried.
                Support.AppState.Logger.LogError(exc.ToString());
                if (!bRetryingLogEffect)
                {
                    bRetryingLogEffect = true;
                    try
                    {
                        LogEffect(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                    }
                    finally
                    {
                        // Cleared in finally so that a later, separate logging failure can retry
                        // again.
                        bRetryingLogEffect = false;
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Public Static variables
        /// <summary>
        /// Static, so every instance shares the source and preview images; originalimage is the
        /// caller's image, and afterimage is the preview that UpdatePaintValues disposes when it
        /// replaces it.
        /// </summary>
        public static Leadtools.RasterImage originalimage;
        public static Leadtools.RasterImage afterimage;
        #endregion

        #region Private variables
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapViewer1;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapViewer2;
        private Leadtools.WinForms.RasterImageViewer rasterImageViewerBefore;
        private Leadtools.WinForms.RasterImageViewer rasterImageViewerAfter;
        #endregion
        #region Public Variables
        /// <summary>
        /// angleA mirrors the transform slider and angleB the shear slider; the wave branches may
        /// raise angleB from 0 to 1.
        /// </summary>
        public int angleA;
        public int angleB;
        /// <summary>
        /// The value both sliders return to after Apply.
        /// </summary>
        public int iSlderVal;
        #endregion
        #region Enum
        /// <summary>
        /// Selects which effect the sliders drive; dispatch compares members by name, and LogEffect
        /// uses the member's name as its scope.
        /// </summary>
        public enum TypeConst : int
        {
            AdjustTint,
            Fragment,
            Reveffect,
            Radialblur,
            Zoomblur,
            ColoredPencil,
            Impressionist,
            ZoomWave,
            Radialwave,
        }

        #endregion

        /// <summary>
        /// Set only by SetControls, and read by every dispatch, by SetSliderRange and by LogEffect.
        /// </summary>
        private TypeConst effectsType;

        public bool bActiveEffect = false;
        /// <summary>
        /// Raised by Apply around its slider reset to suppress preview rendering.
        /// </summary>
        public bool bEffectsApply = false;

        private Support.BackgroundImageManager clsEnt;
        /// <summary>
        /// Created on the first preview and reused afterwards.
        /// </summary>
        private TelraTor.Class.clsGeneral clsGeneral = null;
        private bool bRetryingLogEffect = false;

        System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
        System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
    }
}
