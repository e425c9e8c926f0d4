/*
 * Provides a WinForms panel of vignette settings that previews a LEADTOOLS VignnetCommand on a
 * copy of the working image and, on Apply, runs it on the image in the before viewer. The host
 * must pass the source image and viewers through SetControls or the six-argument constructor
 * before the user touches any control. The slider, combo, colour and checkbox handlers rebuild the
 * preview through UpdatePaintValues, which clones originalimage, runs DoEffect on the clone and
 * puts the result in the after viewer. The origin is either a corner or the centre of the image's
 * region bounds, picked in cmbOriginPoint, or a point given to getpoint when bIsRegionDrawn is
 * set. Apply scales width, height and the custom point by six, writes the result into the before
 * viewer, makes it the new originalimage and resets the controls. Failures go to AppState.Logger
 * together with a snapshot of the settings from GetInfo.
 */
namespace TelraTor {
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    using Leadtools;
    using Leadtools.WinForms;
    using Leadtools.ImageProcessing.SpecialEffects;
    using Leadtools.ImageProcessing;
    using Aurigma.GraphicsMill.WinControls;
    using LogicNP.CryptoLogger;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using TelraTor.Class;
    using System.Drawing.Imaging;
    using TelraTor.Properties;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using Leadtools.ImageProcessing.Color;
    using Support;

    /// <summary>
    /// Keeps its state in instance fields plus two static images, so originalimage and afterimage
    /// are shared by every instance of this control.
    /// </summary>
    public sealed class Vignnet : UserControl {

        /// <summary>
        /// Builds the controls without any images, so the viewer fields stay null until SetControls
        /// runs. It only centres the Apply button; for example, a 224-wide control and a 134-wide
        /// button give X = 45.
        /// </summary>
        public Vignnet() {
            InitializeComponent();

            try {
                btnApply.Location = new Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y);
            }

            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad); }
        }

        public Vignnet(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1,Panel panl2)
        {
            try
            {
                // Keeps the caller's image object as originalimage and a clone as afterimage.
                // Unlike SetControls, it adds no combo items and sets no default values, but it
                // does store the single-view viewer and marks the effect active.
                InitializeComponent();
                //MakeCopy
                CloneCommand cloneFilter = new CloneCommand();
                RasterImageChangedFlags tmpFlags = cloneFilter.Run(newImage);
                originalimage = newImage;
                afterimage = cloneFilter.DestinationImage;
                _imageViewerBefore = new RasterImageViewer();
                _imageViewerBefore = beforeViewer;
                _imageViewerAfter = new RasterImageViewer();
                _imageViewerAfter = afterViewer;

                // Raises both viewers above their sibling controls so that the before/after pair
                // is what shows.
                _imageViewerBefore.BringToFront();
                _imageViewerAfter.BringToFront();

                _imagedisplay = new RasterImageViewer();
                _imagedisplay = imgSingleView;
                bActiveEffect = true;
             }

             catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad); }
        }

        /// <summary>
        /// Rebuilds the preview from scratch each time: a fresh clone of originalimage receives the
        /// current settings, so earlier previews never build up.
        /// </summary>
        protected void UpdatePaintValues() {
            try {
                RasterImage effectedImage;
                CloneCommand cloneEffect = new CloneCommand();
                RasterImageChangedFlags tmpFlags = cloneEffect.Run(originalimage);
                effectedImage = cloneEffect.DestinationImage;

                if (objclsGeneral == null)
                    objclsGeneral = new clsGeneral();
                objclsGeneral.ResizeImage(effectedImage, _imageViewerBefore.Image);
                // DoEffect returns true on every path, including after a caught exception, so this
                // branch always runs once it is reached.
                if (DoEffect(ref effectedImage)) {
                    // Releases the previous preview image before the new clone takes its place in
                    // the field and in the after viewer.
                    if ((afterimage != null)) {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = effectedImage;


                    if ((afterimage != null))
                        _imageViewerAfter.Image = afterimage;

                    _imageViewerAfter.Invalidate();
                }
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad); }
        }

        /// <summary>
        /// Builds a VignnetCommand from the current control values and runs it on effectedImage in
        /// place; the ref parameter itself is never reassigned. Width and height use the raw slider
        /// values here, while btnApply_Click multiplies them by six. Nothing runs when the after
        /// viewer has no image.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (_imageViewerAfter.Image != null)
                {
                    // Runs first so that, if the before image has a region, bIsRegionDrawn is
                    // forced off and the combo origin below is used.
                    CheckRegionDrawn();
                    VignnetCommand vigneteCommand = new VignnetCommand();

                    vigneteCommand.Width = sliderHorizontal.Value;
                    vigneteCommand.Height = sliderVertical.Value;

                    // Picks the origin from the clone's region bounds by cmbOriginPoint index: 0
                    // top-left, 1 top-right, 2 bottom-left, 3 bottom-right, 4 centre. With Left 0,
                    // Top 0, Width 400 and Height 300, index 1 gives (399, 0), index 3 gives (399,
                    // 299) and index 4 gives (200, 150). Any other index leaves the command's
                    // default origin.
                    if (bIsRegionDrawn == false) {
                        switch (cmbOriginPoint.SelectedIndex) {
                            case 0:
                                vigneteCommand.Origin = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                vigneteCommand.Origin = new Point((effectedImage.GetRegionBounds(null).Left - 1) + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                vigneteCommand.Origin = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                vigneteCommand.Origin = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                vigneteCommand.Origin = new Point((effectedImage.GetRegionBounds(null).Width / 2) + effectedImage.GetRegionBounds(null).Left, (effectedImage.GetRegionBounds(null).Height / 2) + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    // A point from getpoint overrides the combo. Here _x1 and _y1 are used as they
                    // are, while Apply multiplies them by six.
                    if (bIsRegionDrawn == true) {
                        vigneteCommand.Origin = new Point(_x1, _y1);
                    }

                    // iFade and iFadeRate are filled by the fade slider handlers and stay 0 until
                    // those handlers have run.
                    vigneteCommand.Fading = iFade;

                    vigneteCommand.FadingRate = iFadeRate;

                    vigneteCommand.Flags = vigneteFlags;
                    vigneteCommand.VignetteColor = new RasterColor(clrborder); //Color that is being used to make vignetting.  it is the color of the fading 


                    RasterImageChangedFlags tmpFlags = vigneteCommand.Run(effectedImage);

                   
                }
            }
            catch (Exception ex)
            {
                // Only an exception with exactly this message text gets this handling. The user is
                // told, the before image's region and floater are cleared, interactive drawing is
                // switched off, and CheckCustom re-syncs the origin controls and rebuilds the
                // preview.
                if (ex.Message == "Regions are not supported.")
                {
                    DialogResult result = MessageBoxEx.Show(this, "Custom Origin not possible if already region applied.", "PowerStudio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (_imageViewerBefore.Image.HasRegion)
                        _imageViewerBefore.Image.MakeRegionEmpty();
                    if (_imageViewerBefore.FloaterVisible)
                        _imageViewerBefore.FloaterImage = null;
                    _imageViewerBefore.InteractiveMode = RasterViewerInteractiveMode.None;
                    CheckCustom();
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    GetInfo(AppState.Logger, Resources.FormLoad);
                }
            }

            return true;
        }

        /// <summary>
        /// Skips the preview while bEffectsApply is set, which btnApply_Click does while it resets
        /// the sliders. Unlike the fade-rate handler, this one leaves the flag set.
        /// </summary>
        private void sldFade_ValueChanged(object sender, EventArgs e) {
            try {
                iFade = sldFade.Value;
                sldFade.Text = iFade.ToString();

                if (bEffectsApply == false) {
                    UpdatePaintValues();
                }
            }

            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad); }
        }

        /// <summary>
        /// Fade rate is the last slider that Apply resets. So besides previewing when the flag is
        /// clear, this handler clears bEffectsApply when it is set, which ends the reset window.
        /// </summary>
        private void sldFadeRate_ValueChanged(object sender, EventArgs e) {
            try {
                iFadeRate = sldFadeRate.Value;
                sldFadeRate.Text = iFadeRate.ToString();

                if (bEffectsApply == false) {
                    UpdatePaintValues();
                }
                else
                    bEffectsApply = false;
            }

            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad); }
        }

        /// <summary>
        /// Maps the cmbVignnetency index to vigneteFlags. Indexes 1 and 2 are cast from raw values,
        /// 3 and 6 give None, 4 gives NoBorder and 5 gives OnlyRectangles. Index 0 returns before
        /// refreshing and keeps the previous flags, so Apply's reset to 0 changes neither the flags
        /// nor the preview. Other indexes, such as -1, keep the old flags but still refresh.
        /// </summary>
        private void cmbVignnetency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbVignnetency.SelectedIndex == 0)
                {
                    return;
                }
                else if (cmbVignnetency.SelectedIndex == 1)
                {
                    vigneteFlags = (VignnetCommandFlags)2;
                }
                else if (cmbVignnetency.SelectedIndex == 2)
                {
                    vigneteFlags = (VignnetCommandFlags)3;
                }
                else if (cmbVignnetency.SelectedIndex == 3)
                {
                    vigneteFlags = VignnetCommandFlags.None;
                }
                else if (cmbVignnetency.SelectedIndex == 4)
                {
                    vigneteFlags = VignnetCommandFlags.NoBorder;
                }
                else if (cmbVignnetency.SelectedIndex == 5)
                {
                    vigneteFlags = VignnetCommandFlags.OnlyRectangles;
                }
                else if (cmbVignnetency.SelectedIndex == 6)
                {
                    vigneteFlags = VignnetCommandFlags.None;
                }

                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);

            }
        }

        #region Log

        /// <summary>
        /// Writes a snapshot of the settings to the given CryptoLogger session inside an
        /// EnterMethod scope. The entries are keyed by label text, followed by the lastMesg line,
        /// with a separator written after the scope closes. If a combo has no selected item, its
        /// ToString call throws and the rest of the snapshot is skipped. Failures here are only
        /// logged, so this method never calls itself.
        /// </summary>
        private void GetInfo(Session thisSession, string lastMesg) {
            try {
                using (thisSession.EnterMethod(lblFadeBack.Text)) {
                    thisSession.LogInt(lblFadeBack.Text + ":" + lblHorizontal.Text, sliderHorizontal.Value);
                    thisSession.LogInt(lblFadeBack.Text + ":" + lblVertical.Text, sliderVertical.Value);
                    thisSession.LogInt(lblFadeBack.Text + ":" + lblFade.Text, sldFade.Value);
                    thisSession.LogInt(lblFadeBack.Text + ":" + lblFadeRate.Text, sldFadeRate.Value);
                    thisSession.LogString(lblFadeBack.Text + ":" + lblBorderColor.Text, clrpckr.SelectedColor.ToString());
                    thisSession.LogString(lblFadeBack.Text + ":" + lblIntensity.Text, cmbVignnetency.SelectedItem.ToString());
                    if (chkCustomOrigin.Checked == true) {
                        // The custom point is logged multiplied by six, matching what Apply passes
                        // to the command.
                        thisSession.LogString(lblFadeBack.Text + ":" + lbloriginPoint.Text, "X:" + (_x1 * 6) + " ,Y:" + (_y1 * 6) + "");
                        
                        }
                    else if (chkCustomOrigin.Checked == false) {
                        thisSession.LogString(lblFadeBack.Text + ":" + lbloriginPoint.Text, cmbOriginPoint.SelectedItem.ToString());
                        }
                    thisSession.LogMessage(lblFadeBack.Text + lastMesg);
                    }
                thisSession.LogSeparator();
            }
            catch (Exception ex) {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Applies the vignette to the before viewer's own image. Width, height and the custom
        /// origin are six times their preview values; for example, sliders at 85 and 60 give 510 by
        /// 360. Corner and centre origins come from the before image's bounds and are not scaled.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                string strMsg = string.Empty;
                VignnetCommand vigneteCommand = new VignnetCommand();

                vigneteCommand.Width = sliderHorizontal.Value * 6;
                vigneteCommand.Height = sliderVertical.Value * 6;



                if (bIsRegionDrawn == false) {
                    switch (cmbOriginPoint.SelectedIndex) {
                        case 0:
                            vigneteCommand.Origin = new Point(_imageViewerBefore.Image.GetRegionBounds(null).Left, _imageViewerBefore.Image.GetRegionBounds(null).Top);
                            break;
                        case 1:
                            vigneteCommand.Origin = new Point(_imageViewerBefore.Image.GetRegionBounds(null).Left - 1 + _imageViewerBefore.Image.GetRegionBounds(null).Width, _imageViewerBefore.Image.GetRegionBounds(null).Top);
                            break;
                        case 2:
                            vigneteCommand.Origin = new Point(_imageViewerBefore.Image.GetRegionBounds(null).Left, _imageViewerBefore.Image.GetRegionBounds(null).Top + _imageViewerBefore.Image.GetRegionBounds(null).Height - 1);
                            break;
                        case 3:
                            vigneteCommand.Origin = new Point(_imageViewerBefore.Image.GetRegionBounds(null).Left + _imageViewerBefore.Image.GetRegionBounds(null).Width - 1, _imageViewerBefore.Image.GetRegionBounds(null).Top + _imageViewerBefore.Image.GetRegionBounds(null).Height - 1);
                            break;
                        case 4:
                            vigneteCommand.Origin = new Point(_imageViewerBefore.Image.GetRegionBounds(null).Width / 2 + _imageViewerBefore.Image.GetRegionBounds(null).Left, _imageViewerBefore.Image.GetRegionBounds(null).Height / 2 + _imageViewerBefore.Image.GetRegionBounds(null).Top);
                            break;
                    }
                }
                if (bIsRegionDrawn == true) {
                    vigneteCommand.Origin = new Point(_x1 * 6, _y1 * 6);
                }


                vigneteCommand.Fading = iFade;

                vigneteCommand.FadingRate = iFadeRate;
                vigneteCommand.Flags = vigneteFlags;

                vigneteCommand.VignetteColor = new RasterColor(clrborder); //Color that is being used to make vignetting. Its the color of the fading 


                RasterImageChangedFlags tmpFlags = vigneteCommand.Run(_imageViewerBefore.Image);

                // Logged to the second session only after the command has run without throwing.
                GetInfo(AppState.Logger2, "VignetteEffect");
                // Clears the floater and both regions so that the next preview and the next
                // custom-origin check start with no region.
                _imageViewerBefore.FloaterImage = null;
                _imageViewerBefore.Image.MakeRegionEmpty();
                _imageViewerAfter.Image.MakeRegionEmpty();
                chkCustomOrigin.Checked = false;
                chkCustomOrigin.Enabled = true;
                cmbOriginPoint.Enabled = true;
                // The applied image becomes the source for later previews. It must be set before
                // the resets below, because their handlers rebuild the preview from originalimage.
                originalimage = _imageViewerBefore.Image;
                // Set before the resets so the fade handler skips its preview. The width and
                // height sliders, the origin combo and the colour picker still preview, and
                // cmbVignnetency at index 0 returns early.
                bEffectsApply = true;
                cmbOriginPoint.SelectedIndex = 4;
                cmbVignnetency.SelectedIndex = 0;
                clrpckr.SelectedColor = Color.Black;
                // The chained assignment sets width, height and fade to iSliderVal, the fade
                // minimum captured in SetControls.
                sliderHorizontal.Value = sliderVertical.Value = sldFade.Value = iSliderVal;
                // Fade rate is set one above the shared minimum because its own minimum is 1.
                // Being the last slider set, its handler clears bEffectsApply when the value
                // changes; the flag is also cleared here when the value was already at that
                // setting.
                sldFadeRate.Value = iSliderVal + 1;
                bEffectsApply = false;
                // Replaces the preview built during the resets with an unmodified clone of the
                // applied image, then passes it through ResizeImage against the before image, as a
                // normal preview would be.
                _imageViewerAfter.Image = _imageViewerBefore.Image.Clone();
                if (objclsGeneral == null)
                    objclsGeneral = new clsGeneral();
                objclsGeneral.ResizeImage(_imageViewerAfter.Image, _imageViewerBefore.Image);

                // The background manager is created on the first Apply. After it has handled both
                // viewers, the file at PowerStudio.sBackImageFile is loaded into the original
                // bitmap viewer, and the thumbnail is given that viewer's Bitmap.
                if (BoxResizer == null)
                    BoxResizer = new BackgroundImageManager();
                BoxResizer.EnsureWorkingFolder();
                BoxResizer.SaveViewerBackground(_imageViewerBefore, _imageViewerAfter);
                _bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                _bmpThumb.Bitmap = _bmpOriginal.Bitmap;
                AppState.IsProcessing = false;
                bool bReturn = _imageViewerBefore.Focus();
            }
            catch (Exception ex)
            {
                // Same handling as in DoEffect, except that CheckCustom runs before interactive
                // drawing is switched off, so its preview rebuild happens while the old mode is
                // still set.
                if (ex.Message == "Regions are not supported.")
                {
                    DialogResult result = MessageBoxEx.Show(this, "Custom Origin not possible if already region applied.", "PowerStudio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (_imageViewerBefore.Image.HasRegion)
                        _imageViewerBefore.Image.MakeRegionEmpty();
                    if (_imageViewerBefore.FloaterVisible)
                        _imageViewerBefore.FloaterImage = null;
                    CheckCustom();
                    _imageViewerBefore.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    GetInfo(AppState.Logger, Resources.FormLoad);
                }
            }
        }

        /// <summary>
        /// Binds the control to a new image, the host's viewers and the bitmap viewers, then
        /// applies default values. The viewers and originalimage must be stored first, because the
        /// default assignments below raise the change handlers, which rebuild the preview from
        /// them.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                //MakeCopy
                CloneCommand cloneFilter = new CloneCommand();
                RasterImageChangedFlags tmpFlags = cloneFilter.Run(newImage);
                originalimage = newImage;
                afterimage = cloneFilter.DestinationImage;
                _imageViewerBefore = new RasterImageViewer();
                _imageViewerBefore = beforeViewer;
                _imageViewerAfter = new RasterImageViewer();
                _imageViewerAfter = afterViewer;

                _imageViewerBefore.BringToFront();
                _imageViewerAfter.BringToFront();

                _bmpOriginal = bmpOriginal;
                _bmpThumb = bmpThumb;


                // Filled only once, so repeated SetControls calls do not add duplicate entries.
                // The change handler maps indexes 0 to 6 of these seven items to flags.
                if (cmbVignnetency.Items.Count == 0)
                {
                    cmbVignnetency.Items.Add("Top Left");
                    int Topcenter = cmbVignnetency.Items.Add("Top");
                    int TopRight = cmbVignnetency.Items.Add("Top Right");
                    int MidLeft = cmbVignnetency.Items.Add("Middle Left");
                    cmbVignnetency.Items.Add("Middle Right");
                    int BottomCenter = cmbVignnetency.Items.Add("Bottom");
                    cmbVignnetency.Items.Add("Bottom Right");
                }
                // Each default that differs from the current value fires its handler and triggers
                // a preview rebuild.
                sliderHorizontal.Value = 85;
                sliderVertical.Value = 60;
                sldFade.Value = 50;
                sldFadeRate.Value = 1;
                // Captured for Apply's reset: the sliders go back to the fade minimum, and fade
                // rate goes to one above it.
                iSliderVal = sldFade.Minimum;
                // In the change handler, index 5 selects OnlyRectangles; cmbOriginPoint index 4
                // selects the centre origin.
                cmbVignnetency.SelectedIndex = 5;
                clrpckr.SelectedColor = Color.Black;
                cmbOriginPoint.SelectedIndex = 4;

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }

        }

        private void cmbOriginPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        private void sliderHorizontal_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sliderHorizontal.Text = sliderHorizontal.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        private void sliderVertical_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sliderVertical.Text = sliderVertical.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        private void clrpckr_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                clrborder = clrpckr.SelectedColor;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        /// <summary>
        /// Takes a custom origin in preview coordinates; Apply multiplies it by six, so (50, 40)
        /// becomes (300, 240). Ticking the checkbox raises its handler, which previews once, and
        /// the call below previews again.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                _x1 = x1;
                _y1 = y1;
                bIsRegionDrawn = true;
                chkCustomOrigin.Checked = true;
                chkCustomOrigin.Enabled = true;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        /// <summary>
        /// Only forces the combo origin when the before image has a region; it never turns custom
        /// mode back on. CheckCustom handles that.
        /// </summary>
        private void CheckRegionDrawn()
        {
            try
            {
                if (_imageViewerBefore.Image.HasRegion)
                {
                    bIsRegionDrawn = false;
                    chkCustomOrigin.Enabled = false;
                    cmbOriginPoint.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        /// <summary>
        /// Here the checkbox state alone decides the origin source, without looking at regions.
        /// DoEffect's CheckRegionDrawn call overrides it when a region exists.
        /// </summary>
        private void chkCustomeVignette_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkCustomOrigin.Checked)
                {
                    bIsRegionDrawn = true;
                    cmbOriginPoint.Enabled = false;
                }
                else if (!chkCustomOrigin.Checked)
                {
                    bIsRegionDrawn = false;
                    cmbOriginPoint.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        /// <summary>
        /// Re-derives the origin mode from the region and the checkbox. A region disables the
        /// checkbox and forces the combo origin; with no region, the checkbox decides and is
        /// re-enabled. The preview is then rebuilt. Both exception paths call this after clearing
        /// the region.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (_imageViewerBefore.Image.HasRegion)
                {
                    chkCustomOrigin.Enabled = false;
                    cmbOriginPoint.Enabled = true;
                    bIsRegionDrawn = false;
                }
                else
                {
                    if (chkCustomOrigin.Checked)
                    {
                        cmbOriginPoint.Enabled = false;
                        bIsRegionDrawn = true;
                    }
                    else if (!chkCustomOrigin.Checked)
                    {
                        cmbOriginPoint.Enabled = true;
                        bIsRegionDrawn = false;
                    }
                    chkCustomOrigin.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                GetInfo(AppState.Logger, Resources.FormLoad);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose(); }
                }
            base.Dispose(disposing);
            }


        /// <summary>
        /// Designer layout. Each slider's Value is set before its ValueChanged handler is attached,
        /// so building the control fires no preview while the viewer fields are still null.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vignnet));
            this.sldFade = new DevComponents.DotNetBar.Controls.Slider();
            this.sldFadeRate = new DevComponents.DotNetBar.Controls.Slider();
            this.cmbVignnetency = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblFadeBack = new System.Windows.Forms.Label();
            this.lblFade = new System.Windows.Forms.Label();
            this.lblFadeRate = new System.Windows.Forms.Label();
            this.lblIntensity = new System.Windows.Forms.Label();
            this.lblBorderColor = new System.Windows.Forms.Label();
            this.cmbOriginPoint = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.lbloriginPoint = new System.Windows.Forms.Label();
            this.lblVertical = new System.Windows.Forms.Label();
            this.lblHorizontal = new System.Windows.Forms.Label();
            this.sliderVertical = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderHorizontal = new DevComponents.DotNetBar.Controls.Slider();
            this.chkCustomOrigin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.clrpckr = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // sldFade
            // 
            this.sldFade.FocusCuesEnabled = false;
            this.sldFade.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldFade.LabelWidth = 25;
            this.sldFade.Location = new System.Drawing.Point(75, 73);
            this.sldFade.Name = "sldFade";
            this.sldFade.Size = new System.Drawing.Size(145, 30);
            this.sldFade.TabIndex = 2;
            this.sldFade.Text = "slider1";
            this.sldFade.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldFade.Value = 0;
            this.sldFade.ValueChanged += new System.EventHandler(this.sldFade_ValueChanged);
            // 
            // sldFadeRate
            // 
            this.sldFadeRate.FocusCuesEnabled = false;
            this.sldFadeRate.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldFadeRate.LabelWidth = 25;
            this.sldFadeRate.Location = new System.Drawing.Point(75, 97);
            this.sldFadeRate.Minimum = 1;
            this.sldFadeRate.Name = "sldFadeRate";
            this.sldFadeRate.Size = new System.Drawing.Size(145, 30);
            this.sldFadeRate.TabIndex = 2;
            this.sldFadeRate.Text = "slider2";
            this.sldFadeRate.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldFadeRate.Value = 1;
            this.sldFadeRate.ValueChanged += new System.EventHandler(this.sldFadeRate_ValueChanged);
            // 
            // cmbVignnetency
            // 
            this.cmbVignnetency.DisplayMember = "Text";
            this.cmbVignnetency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVignnetency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVignnetency.FormattingEnabled = true;
            this.cmbVignnetency.ItemHeight = 12;
            this.cmbVignnetency.Location = new System.Drawing.Point(75, 153);
            this.cmbVignnetency.Name = "cmbVignnetency";
            this.cmbVignnetency.Size = new System.Drawing.Size(120, 18);
            this.cmbVignnetency.TabIndex = 3;
            this.cmbVignnetency.SelectedIndexChanged += new System.EventHandler(this.cmbVignnetency_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.btnApply.Location = new System.Drawing.Point(75, 232);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblFadeBack
            // 
            this.lblFadeBack.AutoSize = true;
            this.lblFadeBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFadeBack.Location = new System.Drawing.Point(5, 5);
            this.lblFadeBack.Name = "lblFadeBack";
            this.lblFadeBack.Size = new System.Drawing.Size(65, 16);
            this.lblFadeBack.TabIndex = 5;
            this.lblFadeBack.Text = "Vignette";
            // 
            // lblFade
            // 
            this.lblFade.AutoSize = true;
            this.lblFade.Location = new System.Drawing.Point(6, 81);
            this.lblFade.Name = "lblFade";
            this.lblFade.Size = new System.Drawing.Size(39, 13);
            this.lblFade.TabIndex = 6;
            this.lblFade.Text = "Horizontal";
            // 
            // lblFadeRate
            // 
            this.lblFadeRate.AutoSize = true;
            this.lblFadeRate.Location = new System.Drawing.Point(6, 105);
            this.lblFadeRate.Name = "lblFadeRate";
            this.lblFadeRate.Size = new System.Drawing.Size(65, 13);
            this.lblFadeRate.TabIndex = 7;
            this.lblFadeRate.Text = "Vertical";
            // 
            // lblIntensity
            // 
            this.lblIntensity.AutoSize = true;
            this.lblIntensity.Location = new System.Drawing.Point(6, 153);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(38, 13);
            this.lblIntensity.TabIndex = 8;
            this.lblIntensity.Text = "Origin Point";
            // 
            // lblBorderColor
            // 
            this.lblBorderColor.AutoSize = true;
            this.lblBorderColor.Location = new System.Drawing.Point(6, 129);
            this.lblBorderColor.Name = "lblBorderColor";
            this.lblBorderColor.Size = new System.Drawing.Size(31, 13);
            this.lblBorderColor.TabIndex = 9;
            this.lblBorderColor.Text = "Border Color";
            // 
            // cmbOriginPoint
            // 
            this.cmbOriginPoint.DisplayMember = "Text";
            this.cmbOriginPoint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOriginPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOriginPoint.FormattingEnabled = true;
            this.cmbOriginPoint.ItemHeight = 12;
            this.cmbOriginPoint.Items.AddRange(new object[] {
            this.comboItem5,
            this.comboItem9,
            this.comboItem10,
            this.comboItem1,
            this.comboItem8});
            this.cmbOriginPoint.Location = new System.Drawing.Point(75, 177);
            this.cmbOriginPoint.Name = "cmbOriginPoint";
            this.cmbOriginPoint.Size = new System.Drawing.Size(120, 18);
            this.cmbOriginPoint.TabIndex = 13;
            this.cmbOriginPoint.SelectedIndexChanged += new System.EventHandler(this.cmbOriginPoint_SelectedIndexChanged);
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "None";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "Only Rectangles";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "No Border";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "No Origin";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "Both";
            // 
            // lbloriginPoint
            // 
            this.lbloriginPoint.AutoSize = true;
            this.lbloriginPoint.Location = new System.Drawing.Point(6, 177);
            this.lbloriginPoint.Name = "lbloriginPoint";
            this.lbloriginPoint.Size = new System.Drawing.Size(44, 13);
            this.lbloriginPoint.TabIndex = 12;
            this.lbloriginPoint.Text = "Intensity";
            // 
            // lblVertical
            // 
            this.lblVertical.AutoSize = true;
            this.lblVertical.Location = new System.Drawing.Point(6, 57);
            this.lblVertical.Name = "lblVertical";
            this.lblVertical.Size = new System.Drawing.Size(38, 13);
            this.lblVertical.TabIndex = 17;
            this.lblVertical.Text = "Height";
            // 
            // lblHorizontal
            // 
            this.lblHorizontal.AutoSize = true;
            this.lblHorizontal.Location = new System.Drawing.Point(6, 33);
            this.lblHorizontal.Name = "lblHorizontal";
            this.lblHorizontal.Size = new System.Drawing.Size(35, 13);
            this.lblHorizontal.TabIndex = 16;
            this.lblHorizontal.Text = "Width";
            // 
            // sliderVertical
            // 
            this.sliderVertical.FocusCuesEnabled = false;
            this.sliderVertical.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderVertical.LabelWidth = 25;
            this.sliderVertical.Location = new System.Drawing.Point(75, 49);
            this.sliderVertical.Name = "sliderVertical";
            this.sliderVertical.Size = new System.Drawing.Size(145, 30);
            this.sliderVertical.TabIndex = 14;
            this.sliderVertical.Text = "slider1";
            this.sliderVertical.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderVertical.Value = 1;
            this.sliderVertical.ValueChanged += new System.EventHandler(this.sliderVertical_ValueChanged);
            // 
            // sliderHorizontal
            // 
            this.sliderHorizontal.FocusCuesEnabled = false;
            this.sliderHorizontal.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderHorizontal.LabelWidth = 25;
            this.sliderHorizontal.Location = new System.Drawing.Point(75, 25);
            this.sliderHorizontal.Name = "sliderHorizontal";
            this.sliderHorizontal.Size = new System.Drawing.Size(145, 30);
            this.sliderHorizontal.TabIndex = 15;
            this.sliderHorizontal.Text = "slider1";
            this.sliderHorizontal.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderHorizontal.Value = 0;
            this.sliderHorizontal.ValueChanged += new System.EventHandler(this.sliderHorizontal_ValueChanged);
            // 
            // chkCustomOrigin
            // 
            this.chkCustomOrigin.BackColor = System.Drawing.Color.White;
            this.chkCustomOrigin.FocusCuesEnabled = false;
            this.chkCustomOrigin.Location = new System.Drawing.Point(75, 201);
            this.chkCustomOrigin.Name = "chkCustomOrigin";
            this.chkCustomOrigin.Size = new System.Drawing.Size(120, 23);
            this.chkCustomOrigin.TabIndex = 18;
            this.chkCustomOrigin.Text = "Custom Origin";
            this.chkCustomOrigin.CheckedChanged += new System.EventHandler(this.chkCustomeVignette_CheckedChanged);
            // 
            // clrpckr
            // 
            this.clrpckr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrpckr.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.clrpckr.Image = ((System.Drawing.Image)(resources.GetObject("clrpckr.Image")));
            this.clrpckr.Location = new System.Drawing.Point(75, 124);
            this.clrpckr.Name = "clrpckr";
            this.clrpckr.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrpckr.Size = new System.Drawing.Size(37, 23);
            this.clrpckr.TabIndex = 19;
            this.clrpckr.SelectedColorChanged += new System.EventHandler(this.clrpckr_SelectedColorChanged);
            // 
            // Vignnet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.clrpckr);
            this.Controls.Add(this.chkCustomOrigin);
            this.Controls.Add(this.lblVertical);
            this.Controls.Add(this.lblHorizontal);
            this.Controls.Add(this.sliderVertical);
            this.Controls.Add(this.sliderHorizontal);
            this.Controls.Add(this.cmbOriginPoint);
            this.Controls.Add(this.lbloriginPoint);
            this.Controls.Add(this.lblBorderColor);
            this.Controls.Add(this.lblIntensity);
            this.Controls.Add(this.lblFadeRate);
            this.Controls.Add(this.lblFade);
            this.Controls.Add(this.lblFadeBack);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cmbVignnetency);
            this.Controls.Add(this.sldFadeRate);
            this.Controls.Add(this.sldFade);
            this.Name = "Vignnet";
            this.Size = new System.Drawing.Size(224, 261);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        DevComponents.DotNetBar.Controls.Slider sliderHorizontal;
        DevComponents.DotNetBar.Controls.Slider sldFade;

        #region local Variables

        /// <summary>
        /// Static and shared by every Vignnet instance. It is the source each preview is cloned
        /// from, and after Apply it is the applied before image.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// The current preview image, disposed and replaced on each rebuild.
        /// </summary>
        public static RasterImage afterimage;
        RasterImageViewer _imageViewerBefore;
        RasterImageViewer _imageViewerAfter;
        RasterImageViewer _imagedisplay;
        BitmapViewer _bmpOriginal;
        BitmapViewer _bmpThumb;

        /// <summary>
        /// Set to true only by the six-argument constructor.
        /// </summary>
        public bool bActiveEffect = false;
        
        private string selectedItemName;


        ColorConverter hexaColorConverter = new ColorConverter();
        /// <summary>
        /// Vignette colour. It is red until the colour picker's change handler copies the picker's
        /// colour into it.
        /// </summary>
        Color clrborder = Color.FromArgb(255, 0, 0);


        /// <summary>
        /// Copies of the fade sliders' values, kept by their handlers and read by both DoEffect and
        /// Apply.
        /// </summary>
        public int iFade = 0;
        public int iFadeRate = 0;
        /// <summary>
        /// Reset value used for the sliders after Apply; SetControls sets it to sldFade.Minimum.
        /// </summary>
        public int iSliderVal = 0;
        /// <summary>
        /// True from Apply's reset until the fade-rate handler or Apply clears it. While it is set,
        /// fade changes skip the preview.
        /// </summary>
        public bool bEffectsApply = false;

        /// <summary>
        /// Set by the cmbVignnetency handler; it stays None until a non-zero index is chosen.
        /// </summary>
        VignnetCommandFlags vigneteFlags = VignnetCommandFlags.None;

        /// <summary>
        /// Created on the first Apply, as objclsGeneral is on the first preview.
        /// </summary>
        BackgroundImageManager BoxResizer;
        clsGeneral objclsGeneral;
        /// <summary>
        /// _x1 and _y1 hold the custom origin in preview coordinates; Apply and the log multiply
        /// them by six.
        /// </summary>
        public int _x1;
        public int _y1;
        /// <summary>
        /// True selects the getpoint coordinates as origin; false selects the cmbOriginPoint
        /// position.
        /// </summary>
        bool bIsRegionDrawn = false;

        #endregion
        System.ComponentModel.IContainer components = null;
        DevComponents.DotNetBar.Controls.ComboBoxEx cmbOriginPoint;
        DevComponents.DotNetBar.ButtonX btnApply;
        System.Windows.Forms.Label lblFadeBack;
        System.Windows.Forms.Label lblHorizontal;
        System.Windows.Forms.Label lblVertical;
        System.Windows.Forms.Label lblFade;
        System.Windows.Forms.Label lbloriginPoint;
        DevComponents.DotNetBar.Controls.ComboBoxEx cmbVignnetency;
        DevComponents.Editors.ComboItem comboItem5;
        DevComponents.Editors.ComboItem comboItem9;
        DevComponents.Editors.ComboItem comboItem10;
        DevComponents.Editors.ComboItem comboItem1;
        DevComponents.Editors.ComboItem comboItem8;
        System.Windows.Forms.Label lblIntensity;
        System.Windows.Forms.Label lblBorderColor;
        System.Windows.Forms.Label lblFadeRate;
        DevComponents.DotNetBar.Controls.Slider sliderVertical;
        DevComponents.DotNetBar.Controls.Slider sldFadeRate;
        DevComponents.DotNetBar.Controls.CheckBoxX chkCustomOrigin;
        DevComponents.DotNetBar.ColorPickerButton clrpckr;
    }
}
