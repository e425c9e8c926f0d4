/*
 * Previews and applies a functional-light effect (red, green and blue amplitude plus frequency) to
 * a raster image, with the light's origin at a corner or the center of the image's region bounds,
 * or at a clicked point. SetControls, or the three-argument constructor, hands the control the
 * image and the before and after viewers; each later slider, combo or checkbox change then runs
 * UpdatePaintValues, which clones the static originalimage, runs DoEffect on the copy and shows it
 * in the after viewer. ApplyButton_Click runs the same command on the before viewer's own image,
 * makes it the new originalimage, resets the sliders and saves the viewers' background. The custom
 * flag, kept in step with the checkbox by the CheckedChanged handler, getpoint,
 * RemoveCustomSticker and CheckCustom, picks which origin is used. Every method catches its own
 * exceptions and logs them, mostly through IntLogger, which also records the current settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelraTor.Class;
using LogicNP.CryptoLogger;
using Aurigma.GraphicsMill.WinControls;
using Leadtools.ImageProcessing;
using Leadtools;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.SpecialEffects;
using Aurigma.GraphicsMill;
using Support;

namespace TelraTor
{
    public sealed partial class FourSliderOnly : UserControl
    {
        //Variables Declaration Part
        #region "Variables"
        static public RasterImage originalimage;
        /// <summary>
        /// Both images are static, so every FourSliderOnly instance shares them; originalimage is
        /// the source each preview is cloned from, and afterimage is the last preview shown.
        /// </summary>
        static public RasterImage afterimage;
        /// <summary>
        /// The four slider values are copied here by the ValueChanged handlers and read by DoEffect
        /// and ApplyButton_Click when building the command.
        /// </summary>
        public int iSliderBlueAmplitude;
        public int iSliderGreenAmplitude;
        public int isliderRedAmplitude;
        public int iSliderFrequency;
        /// <summary>
        /// Value the sliders are reset to after an apply; SetControls sets it to the red slider's
        /// Minimum.
        /// </summary>
        public int iSliderInitialVal;

        /// <summary>
        /// rasterImageViewer1 holds the image the effect is finally applied to; rasterImageViewer2
        /// shows the preview.
        /// </summary>
        private RasterImageViewer rasterImageViewer1;

        private RasterImageViewer rasterImageViewer2;

        /// <summary>
        /// Origionalbmp and bmpThumb are assigned only in SetControls, so ApplyButton_Click needs
        /// SetControls to have run first.
        /// </summary>
        private BitmapViewer Origionalbmp;
        private BitmapViewer bmpThumb;
        /// <summary>
        /// Public flag set to true after each apply.
        /// </summary>
        public bool bEffectsApply;

        private BackgroundImageManager backgroundImageManager;
        private clsGeneral clsGeneral;
        /// <summary>
        /// Clicked point passed to getpoint; the preview uses it as given, while the apply and the
        /// log multiply both coordinates by 6.
        /// </summary>
        public int PointX;
        public int PointY;
        /// <summary>
        /// When true the origin comes from PointX and PointY; when false it comes from the combo's
        /// selected position.
        /// </summary>
        bool custom;
        #endregion

        //Implementation of Form Events
        #region "Event Handlers"
        public FourSliderOnly()
        {
            InitializeComponent();

            // Centers the button horizontally; with the designer width of 247 and a button width
            // of 134, X becomes (247 - 134) / 2 = 56 by integer division.
            try
            {
                //Change Button Location As Per User Control Width//
                ApplyButtonX.Location = new Point((Width - ApplyButtonX.Width) / 2, ApplyButtonX.Location.Y);
                //Change Button Location As Per User Control Width//
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Same setup as SetControls except that the bitmap viewers are not assigned and the
        /// defaults are not set.
        /// </summary>
        public FourSliderOnly(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer)
        {
            try
            {
                InitializeComponent();

                // The clone becomes the first afterimage, so the after viewer's image starts as a
                // separate copy of newImage.
                CloneCommand command = new CloneCommand();
                RasterImageChangedFlags flags = command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;

                //Initialize Image Viewer//
                rasterImageViewer1 = new RasterImageViewer();
                rasterImageViewer1 = beforeViewer;

                rasterImageViewer2 = new RasterImageViewer();
                rasterImageViewer2 = afterViewer;
                //Initialize Image Viewer//

                //Bring To Front Image Viewer//
                rasterImageViewer1.BringToFront();
                // viewer2 is brought to the front after viewer1, so it ends up on top of the two.
                rasterImageViewer2.BringToFront();
                //Bring To Front Image Viewer//
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        //Update the Effect on TextBox Value Changes..
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedImage;
                // Each preview starts from a fresh clone of originalimage, so changing a slider
                // does not stack effects on the previous preview.
                CloneCommand command = new CloneCommand();
                command.Run(originalimage);
                effectedImage = command.DestinationImage;
                // clsGeneral is created lazily on first use.
                if (clsGeneral == null) //1.6.0.632
                {
                    clsGeneral = new clsGeneral();
                }
                // The clone is passed to clsGeneral.ResizeImage together with the before viewer's
                // image before the effect runs on it.
                clsGeneral.ResizeImage(effectedImage, rasterImageViewer1.Image);
                // DoEffect returns true whenever it returns normally, since it catches its own
                // exceptions, so this branch runs after any preview attempt.
                if (DoEffect(ref effectedImage))
                {
                    // The old preview is disposed before being replaced, so each update releases
                    // the image it no longer shows.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = effectedImage;

                    if (afterimage != null)
                    {
                        rasterImageViewer2.Image = afterimage;
                    }
                    // Invalidate forces the after viewer to repaint with the new image.
                    rasterImageViewer2.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        //Implement the Effect...
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // Without an image in the after viewer no command is run and the clone stays
                // unchanged.
                if (rasterImageViewer2.Image != null)
                {
                    // Runs first so that, if the before image has a region, custom is turned off
                    // before the origin is chosen below.
                    RemoveCustomSticker();
                    Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommand command = new Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommand();
                    command.Angle = 0;
                    command.BlueAmplitude = iSliderBlueAmplitude;
                    command.Buffer = null;
                    // Angle and PhaseShift are fixed at 0; only the amplitudes, frequency and
                    // origin follow the controls.
                    command.Flags =
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.UseGreen |
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.UseBlue |
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.ReleaseBuffer;
                    command.Frequency = iSliderFrequency;
                    command.GreenAmplitude = iSliderGreenAmplitude;
                    //set custom rectangular position on canvas
                    if (!custom)
                    {
                        // Indexes follow the combo's item order: 0 top left, 1 top right, 2 bottom
                        // left, 3 bottom right, 4 center. With no selection (-1) no case matches
                        // and Origin keeps the command's default.
                        switch (cmblightType.SelectedIndex)
                        {
                            case 0:
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                // For bounds Left 0, Top 0, Width 800, Height 600: case 1 gives
                                // (799, 0), case 2 (0, 599) and case 3 (799, 599); the -1 keeps
                                // the point on the last pixel.
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                // With the same 800 by 600 bounds the center is (400, 300).
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    // The click point is used unscaled here because the preview works on the copy
                    // passed through ResizeImage.
                    if (custom)
                    {
                        command.Origin = new Point(PointX, PointY);
                    }
                    command.PhaseShift = 0;
                    command.RedAmplitude = isliderRedAmplitude;
                    RasterImageChangedFlags flags = command.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // The result does not reflect whether the command ran or failed.
            return true;
        }

        private void redSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each slider handler stores its value, shows it as the slider's text, then
                // refreshes the preview; the other three handlers follow the same steps.
                isliderRedAmplitude = ssRedLight.Value;
                ssRedLight.Text = isliderRedAmplitude.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void greenSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iSliderGreenAmplitude = ssGreenLight.Value;
                ssGreenLight.Text = iSliderGreenAmplitude.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void blueSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iSliderBlueAmplitude = ssBlueLight.Value;
                ssBlueLight.Text = iSliderBlueAmplitude.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void frequencySlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iSliderFrequency = ssFrequency.Value;
                ssFrequency.Text = iSliderFrequency.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion

        //Implementaion of Meaningful Functions and Procedures
        #region "Procedures/Functions"
        private void IntLogger(Session log, string strKey)
        {
            try
            {
                // Entries are grouped under the main label's text; the label text is also part of
                // each logged name.
                using (log.EnterMethod(lblMainText.Text))
                {
                    log.LogInt(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblRed.Text, ssRedLight.Value);
                    log.LogInt(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblGreen.Text, ssGreenLight.Value);
                    log.LogInt(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblBlue.Text, ssBlueLight.Value);
                    log.LogInt(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblFrequency.Text, ssFrequency.Value);
                    // The position is logged as the custom point scaled by 6, matching the origin
                    // used in ApplyButton_Click, or otherwise as the combo's selected item text.
                    if (chkZeroCustomLevel.Checked == true)
                    {
                        log.LogString(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblPosition.Text, StringResourceTable.ReadInternedString(5059) + (PointX * 6).ToString() + StringResourceTable.ReadInternedString(5108) + (PointY * 6).ToString() + StringResourceTable.ReadInternedString(5111));
                    }
                    else if (chkZeroCustomLevel.Checked == false)
                    {
                        log.LogString(lblMainText.Text + StringResourceTable.ReadInternedString(1197) + lblPosition.Text, cmblightType.SelectedItem.ToString());
                    }
                    // strKey is a resource string chosen by the caller and appended to the main
                    // label text.
                    log.LogMessage(lblMainText.Text + strKey);
                }
                // The separator is written after the method scope closes.
                log.LogSeparator();
            }
            catch (Exception ex)
            {
                // Only logs the error here; calling IntLogger from its own catch block could
                // repeat the same failure.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The effect is built as in DoEffect but run directly on the before viewer's image
                // instead of a copy.
                if (rasterImageViewer1.Image != null)
                {
                    Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommand command = new Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommand();
                    command.Angle = 0;
                    command.BlueAmplitude = iSliderBlueAmplitude;
                    command.Buffer = null;
                    command.Flags =
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.UseGreen |
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.UseBlue |
                        Leadtools.ImageProcessing.SpecialEffects.FunctionalLightCommandFlags.ReleaseBuffer;
                    command.Frequency = iSliderFrequency;
                    command.GreenAmplitude = iSliderGreenAmplitude;
                    if (!custom)
                    {
                        switch (cmblightType.SelectedIndex)
                        {
                            case 0:
                                command.Origin = new Point(rasterImageViewer1.Image.GetRegionBounds(null).Left, rasterImageViewer1.Image.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                command.Origin = new Point(rasterImageViewer1.Image.GetRegionBounds(null).Left - 1 + rasterImageViewer1.Image.GetRegionBounds(null).Width, rasterImageViewer1.Image.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                command.Origin = new Point(rasterImageViewer1.Image.GetRegionBounds(null).Left, rasterImageViewer1.Image.GetRegionBounds(null).Top + rasterImageViewer1.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                command.Origin = new Point(rasterImageViewer1.Image.GetRegionBounds(null).Left + rasterImageViewer1.Image.GetRegionBounds(null).Width - 1, rasterImageViewer1.Image.GetRegionBounds(null).Top + rasterImageViewer1.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                command.Origin = new Point(rasterImageViewer1.Image.GetRegionBounds(null).Width / 2 + rasterImageViewer1.Image.GetRegionBounds(null).Left, rasterImageViewer1.Image.GetRegionBounds(null).Height / 2 + rasterImageViewer1.Image.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    if (custom)
                    {
                        // A click at (40, 25) gives an origin of (240, 150) on the full image.
                        command.Origin = new Point(PointX * 6, PointY * 6);
                    }
                    command.PhaseShift = 0;
                    command.RedAmplitude = isliderRedAmplitude;
                    RasterImageChangedFlags flags = command.Run(rasterImageViewer1.Image);
                    // Successful applies are recorded in Logger2, while errors go to
                    // AppState.Logger.
                    IntLogger(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                }
                // These reset steps sit outside the image check, so they run after every click.
                rasterImageViewer1.FloaterImage = null;
                rasterImageViewer1.Image.MakeRegionEmpty();
                rasterImageViewer2.Image.MakeRegionEmpty();
                // Unchecking raises the CheckedChanged handler, which sets custom to false and
                // re-enables the combo.
                chkZeroCustomLevel.Checked = false;
                cmblightType.Enabled = true;
                // Later previews are cloned from the applied result, so the next effect builds on
                // this one.
                originalimage = rasterImageViewer1.Image;
                bEffectsApply = true;
                // Each reset raises its slider's ValueChanged handler when the value changes,
                // refreshing the preview from the new originalimage.
                ssRedLight.Value = iSliderInitialVal;
                ssGreenLight.Value = iSliderInitialVal;
                ssBlueLight.Value = iSliderInitialVal;
                ssFrequency.Value = iSliderInitialVal;
                if (backgroundImageManager == null)
                {
                    backgroundImageManager = new BackgroundImageManager();
                }
                // The working folder is ensured before the viewers' background is saved into it.
                backgroundImageManager.EnsureWorkingFolder();
                backgroundImageManager.SaveViewerBackground(rasterImageViewer1, rasterImageViewer2);
                // Reloads the original bitmap viewer from PowerStudio.sBackImageFile, then the
                // thumbnail is given that same bitmap.
                Origionalbmp.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpThumb.Bitmap = Origionalbmp.Bitmap;
                // Clears the shared processing flag and re-enables the checkbox so a new custom
                // point can be chosen.
                AppState.IsProcessing = false;
                chkZeroCustomLevel.Enabled = true;
                bool focus = rasterImageViewer1.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        //Set Control Variable Value
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                // The setup matches the three-argument constructor, then also stores the bitmap
                // viewers and sets defaults.
                CloneCommand command = new CloneCommand();
                RasterImageChangedFlags flags = command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;

                //Initialize Image Viewer//
                rasterImageViewer1 = new RasterImageViewer();
                rasterImageViewer1 = beforeViewer;

                rasterImageViewer2 = new RasterImageViewer();
                rasterImageViewer2 = afterViewer;
                //Initialize Image Viewer//

                //Bring To Front Image Viewer//
                rasterImageViewer1.BringToFront();
                rasterImageViewer2.BringToFront();
                //Bring To Front Image Viewer//

                //Initialize Image Viewer//
                Origionalbmp = bmpOriginal;
                this.bmpThumb = bmpThumb;
                //Initialize Image Viewer//

                //Set Values of Variable//
                lblMainText.Text = StringResourceTable.ReadInternedString(5114);
                // The viewers are assigned above first, because setting the index and slider
                // values raises the handlers wired in InitializeComponent, which call
                // UpdatePaintValues and read both viewers.
                cmblightType.SelectedIndex = 0; //Defaut Selected Index Type
                ssRedLight.Value = ssGreenLight.Value = ssBlueLight.Value = 50;//Default Value set
                // Frequency starts at 5050 of a 0 to 10000 range; the reset value is then taken
                // from the red slider's Minimum.
                ssFrequency.Value = 5050;
                //Set Values of Variable//

                iSliderInitialVal = ssRedLight.Minimum;
                //Set Value of All Control
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        private void lightType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new corner or center choice only needs a fresh preview; DoEffect reads the
                // index itself.
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        //Set Custom (x,y) point for Canvas.
        //for record click
        public void getpoint(int x1, int y1)
        {
            try
            {
                // Stores the click in preview coordinates; ApplyButton_Click scales it by 6.
                PointX = x1;
                PointY = y1;
                custom = true;
                // If the box was unchecked, this raises the CheckedChanged handler, which also
                // sets custom and disables the combo.
                chkZeroCustomLevel.Checked = true;
                chkZeroCustomLevel.Enabled = true;
                // Refreshes the preview so the new point shows at once, even when the box was
                // already checked.
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        //Set Custom (x,y) point for Canvas.
        //When the image has a region the custom point is switched off and the checkbox disabled.
        private void RemoveCustomSticker()
        {
            try
            {
                // Only acts when the before image has a region: the region's bounds then set the
                // origin through the combo, and the checkbox is disabled; the checkbox's Checked
                // value is left unchanged.
                if (rasterImageViewer1.Image.HasRegion)
                {
                    custom = false;
                    chkZeroCustomLevel.Enabled = false;
                    cmblightType.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        //Set Custom (x,y) point for Canvas.
        //user can user both selection (slector and custom) but not at a time
        //when cmblightType has been selected, custom has been set to false.
        //when chkZeroCustomLevel.Checked == true, cmblightType has been set disabled and custom set to true
        //else switching.
        private void chkZeroCustomLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the rule that only one origin source is active: checked means click point
                // with the combo disabled, unchecked means combo.
                if (chkZeroCustomLevel.Checked == true)
                {
                    custom = true;
                    cmblightType.Enabled = false;
                }
                else if (chkZeroCustomLevel.Checked == false)
                {
                    custom = false;
                    cmblightType.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        //Set Custom (x,y) point for Canvas.
        //Not found region checkbox disabled--checking on activate form(Mousemove)
        public void CheckCustom()
        {
            try
            {
                // With a region the combo position is forced; without one the checkbox state
                // decides and the checkbox is enabled again.
                if (rasterImageViewer1.Image.HasRegion)
                {
                    chkZeroCustomLevel.Enabled = false;
                    cmblightType.Enabled = true;
                    custom = false;
                }
                else
                {
                    if (chkZeroCustomLevel.Checked)
                    {
                        cmblightType.Enabled = false;
                        custom = true;
                    }
                    else if (!chkZeroCustomLevel.Checked)
                    {
                        cmblightType.Enabled = true;
                        custom = false;
                    }
                    chkZeroCustomLevel.Enabled = true;
                }
                // The preview is refreshed in every case so it matches the resolved origin.
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                IntLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion
    }
}
