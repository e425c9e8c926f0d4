/*
 * A WinForms panel with three sliders and an apply button drives one of five LEADTOOLS image
 * effects, chosen by TypeConstants. SetControls stores the source image and the before and after
 * viewers, then sets the captions and slider ranges. From then on, each slider change copies the
 * three values into fields and calls UpdatePaintValues, which clones the shared source image, runs
 * DoEffect on the clone and shows the result in the after viewer. btnApply_Click instead runs the
 * effect on the before viewer's own image, makes that the new source, resets the sliders with
 * previews suppressed and saves the viewer background. The source and preview images are static,
 * so every instance shares them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing.Effects;
using Leadtools.WinForms;
using TelraTor.Class;
using DevComponents.DotNetBar.Controls;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
    /// <summary>
    /// Either constructor only builds the controls; SetControls must run before the sliders or
    /// button are used, because previews and apply read the viewers and bitmap views it assigns.
    /// </summary>
    public sealed class ThreeSlidersTools : UserControl
    {
        //entities
        #region Entities
        private TypeConstants Type;

        /// <summary>
        /// Static, so every instance shares it: this is the image that previews are cloned from.
        /// btnApply_Click replaces it with the before viewer's image after applying, so later
        /// previews build on the applied result.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Static preview image shown in the after viewer; UpdatePaintValues disposes the previous
        /// one before storing each new result.
        /// </summary>
        public static Leadtools.RasterImage afterimage;

        /// <summary>
        /// These three fields hold the values of sliders 1, 2 and 3 in that order. Their names
        /// don't describe how they are used: Ring reads them as angle, radius and ring count,
        /// Ripple as amplitude, attenuation and frequency, and Glow and Wind pass them to their
        /// command constructors in this order.
        /// </summary>
        public int valueHighlight;
        public int valShadow;
        public int valMidtone;

        /// <summary>
        /// Viewers are passed in by the caller and not owned here; the after viewer's image size is
        /// read by the Ripple preview and by the Ring apply scaling.
        /// </summary>
        private Leadtools.WinForms.RasterImageViewer OriginalImage;
        private Leadtools.WinForms.RasterImageViewer AfterImage;
        /// <summary>
        /// Assigned only in SetControls and used at the end of btnApply_Click, which reloads the
        /// background file into originalView and shares that bitmap with afterView.
        /// </summary>
        private BitmapViewer originalView;
        private BitmapViewer afterView;
        public Boolean bActiveEffect;
        /// <summary>
        /// Set by btnApply_Click before it resets the sliders, so their ValueChanged handlers skip
        /// the preview; the slider 3 handler clears it.
        /// </summary>
        public Boolean bEffectsApply;
        /// <summary>
        /// Holds the minimum slider 1 had before the last SetSlider3Settings call; btnApply_Click
        /// resets all three sliders to it, clamped to each range.
        /// </summary>
        public int iSliderVal;
        private BackgroundImageManager backgroundManager;
        private clsGeneral oStdFunction;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.Slider sldNumber1;
        private DevComponents.DotNetBar.Controls.Slider sldNumber2;
        private DevComponents.DotNetBar.Controls.Slider sldNumber3;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private System.Windows.Forms.Label lblMyLabel;
        private System.Windows.Forms.Label lblFirst;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.Label lblThird;
        #endregion

        #region Constructor
        public ThreeSlidersTools()
        {
            InitializeComponent();
            try
            {
            // Centers the button horizontally; with the designer width of 220 and a button width
            // of 138 it lands at x = 41.
            this.btnApply.Location = new System.Drawing.Point((base.Width - this.btnApply.Width) / 2, this.btnApply.Location.Y);
            }
            catch (System.Exception ex)
            {
            // Catch blocks in this class log the exception and then write the current slider state
            // through CreateLog.
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }

        /// <summary>
        /// Does the same image and viewer setup as SetControls but sets no captions, slider ranges
        /// or bitmap viewers.
        /// </summary>
        public ThreeSlidersTools(TypeConstants type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Leadtools.WinForms.RasterImageViewer imgSingleView, Panel panl1)
        {
            InitializeComponent();
            try
            {
            Type = type;
            // The source is kept as originalimage and a separate clone becomes the first
            // afterimage, so disposing the preview later leaves the source intact.
            CloneCommand cloneImage = new CloneCommand();
            cloneImage.Run(newImage);

            originalimage = newImage;
            afterimage = cloneImage.DestinationImage;

            OriginalImage = new RasterImageViewer();
            OriginalImage = beforeViewer;

            AfterImage = new RasterImageViewer();
            AfterImage = afterViewer;

            // Both viewers are raised in z-order; the after viewer is raised last, so it ends on
            // top.
            OriginalImage.BringToFront();
            AfterImage.BringToFront();
            bActiveEffect = true;
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region APPLY CHANGES
        /// <summary>
        /// Paint changes on the image preview
        /// </summary>
        protected void UpdatePaintValues()
        {
            // Each preview starts from a fresh clone of originalimage, so effects don't accumulate
            // across slider moves; only btnApply_Click changes the source.
            try
            {
            RasterImage PreviewMaskImage;
            CloneCommand cloneImage = new CloneCommand();
            cloneImage.Run(originalimage);
            PreviewMaskImage = cloneImage.DestinationImage;
            if (oStdFunction == null)
            {
                oStdFunction = new clsGeneral();
            }

            // The clone is passed, together with the before viewer's image, to the shared helper,
            // which is created on first use; DoEffect then runs on the clone.
            oStdFunction.ResizeImage(PreviewMaskImage, this.OriginalImage.Image);

            if (DoEffect(ref PreviewMaskImage, Type))
            {
                // The replaced preview is disposed before the new one is stored, so each preview
                // image is released once it is superseded.
                if (afterimage != null)
                {
                    afterimage.Dispose();
                    afterimage = null;
                }
                afterimage = PreviewMaskImage;
                if (afterimage != null)
                {
                    this.AfterImage.Image = afterimage;
                }
                AfterImage.Invalidate();
            }
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region DoEffect
        /// <summary>
        /// Runs the effect chosen by the Type field in place on effectedImage, using the three
        /// slider fields. It returns true on every path, and exceptions are logged rather than
        /// thrown, so UpdatePaintValues always swaps in the image.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage, TypeConstants type)
        {
            try
            {
            #region Type
            if (Type == TypeConstants.Glow)
            {
                GlowCommand skeyCommand = new GlowCommand(this.valueHighlight, this.valShadow, this.valMidtone);
                skeyCommand.Run(effectedImage);

            }
            else if (Type == TypeConstants.Wind)
            {
                WindCommand skeyCommand = new WindCommand(this.valueHighlight, this.valShadow, this.valMidtone);
                skeyCommand.Run(effectedImage);

            }
            else if (Type == TypeConstants.PicturizeList)
            {

                // PicturizeList uses the first two values as nonzero sizes. Because of the
                // else-if, at most one zero is raised to 1 per call, and the raised value stays in
                // the field.
                if (this.valueHighlight == 0)
                {
                    this.valueHighlight = 1;
                }
                else if (this.valShadow == 0)
                {
                    this.valShadow = 1;
                }
                // Slider 2 goes first and slider 1 second; SetControls bounds them by the after
                // image's width and height respectively.
                PicturizeListCommand skeyCommand = new PicturizeListCommand(this.valShadow, this.valueHighlight, valMidtone);
                skeyCommand.Run(effectedImage);

            }
            else if (Type == TypeConstants.Ring)
            {
                // The effect is skipped when the radius is 1 or less, so with slider 2 at its Ring
                // minimum of 1 the preview shows the unchanged clone.
                if (this.AfterImage.Image != null && valShadow > 1)
                {
                    RingEffectCommand ringCommand = new RingEffectCommand();
                    // Slider 1 (-180 to 180 for Ring) is multiplied by 100, so 60 gives 6000.
                    ringCommand.Angle = valueHighlight * 100;                    
                    ringCommand.Flags = RingEffectCommandFlags.Center | RingEffectCommandFlags.Direction;
                    // The origin is the center of the image being processed, for example (200,
                    // 150) for a 400x300 preview.
                    ringCommand.Origin = new System.Drawing.Point(effectedImage.Width / 2, effectedImage.Height / 2);
                    ringCommand.Radius = valShadow ;
                    ringCommand.Randomize = 0;
                    ringCommand.RingCount = valMidtone;
                    ringCommand.Run(effectedImage);
                }
            }
            else if (Type == TypeConstants.Ripple)
            {
                if (this.AfterImage.Image != null)
                {
                    // A frequency of 0 is raised to 1 and the field keeps that value; Ripple's
                    // slider range starts at 0.
                    if (valMidtone == 0)
                    {
                        valMidtone = 1;
                    }
                    RippleCommand rippleCommand = new RippleCommand();
                    rippleCommand.Amplitude = valueHighlight;
                    rippleCommand.Attenuation = valShadow;
                    rippleCommand.CenterPoint = new System.Drawing.Point(AfterImage.Image.Width / 2, AfterImage.Image.Height / 2);
                    rippleCommand.FillColor = new RasterColor(0, 0, 0);
                    rippleCommand.Phase = 0;
                    rippleCommand.Type = RippleCommandType.Standard;
                    rippleCommand.Frequency = valMidtone;
                    rippleCommand.Run(effectedImage);
                }

            }
            #endregion
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
            return true;
        }
        #endregion

        #region Slider Settings
        #region Slider1
        /// <summary>
        /// Sets only slider 1's range and value; used for Ring, where slider 1 has its own range.
        /// </summary>
        private void SetSlider1Settings(int min, int max, int defaultVal)
        {
            try
            {
            sldNumber1.Minimum = min;
            sldNumber1.Maximum = max;
            sldNumber1.Value = defaultVal;
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region Slider2
        /// <summary>
        /// Gives sliders 2 and 3 the same range and default; each Value assignment can raise
        /// ValueChanged and render a preview.
        /// </summary>
        private void SetSlider2Settings(int min, int max, int defaultVal)
        {
            try
            {
            sldNumber2.Minimum = min;
            sldNumber2.Maximum = max;
            sldNumber3.Minimum = min;
            sldNumber3.Maximum = max;
            // In this chained assignment slider 3 is set first, then slider 2 receives the same
            // value.
            sldNumber2.Value = sldNumber3.Value = defaultVal;
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region Slider3
        private void SetSlider3Settings(int min, int max, int defaultVal)
        {
            try
            {
            // Saves slider 1's minimum before it is replaced: on the first call this is the
            // minimum the slider was created with, and on later calls it is the previous effect's
            // minimum.
            iSliderVal = this.sldNumber1.Minimum;
            sldNumber1.Minimum = min;
            sldNumber1.Maximum = max;

            sldNumber2.Minimum = min;
            sldNumber2.Maximum = max;

            sldNumber3.Minimum = min;
            sldNumber3.Maximum = max;


            // Values are set after all ranges, so each default falls inside its new range; each
            // change fires that slider's handler and a preview.
            sldNumber1.Value = defaultVal;

            sldNumber2.Value = defaultVal;

            sldNumber3.Value = defaultVal;

            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion
        #endregion

        #region Set Labels And Sliders
        /// <summary>
        /// Writes the three row captions and the button caption, then passes the width of one
        /// label, picked by effect type, to SetSlidersLocation.
        /// </summary>
        private void SetLabels(string firstlabel, string secondlabel, string thirdlabel, string buttonText)
        {
            try
            {
            int labelwidth = 0;
            lblFirst.Text = firstlabel;
            lblSecond.Text = secondlabel;
            lblThird.Text = thirdlabel;
            btnApply.Text = buttonText;
            if (Type == TypeConstants.Glow || Type == TypeConstants.Wind || Type == TypeConstants.PicturizeList)
            {
                labelwidth = lblFirst.Width;
            }

            else if (Type == TypeConstants.Ring)
            {
                labelwidth = lblThird.Width;
            }
            else if (Type == TypeConstants.Ripple)
            {
                labelwidth = lblSecond.Width;
            }

            SetSlidersLocation(labelwidth);
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }

        private void SetSlidersLocation(int locationValue)
        {
        }
        #endregion

        #region Events Slider
        #region Slider1
        /// <summary>
        /// Stores slider 1's value, shows it as the slider text and, unless an apply reset is under
        /// way, re-renders the preview.
        /// </summary>
        private void sliderNumber1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            valueHighlight = sldNumber1.Value;
            sldNumber1.Text = valueHighlight.ToString();
            if (!bEffectsApply)
            {
                this.UpdatePaintValues();
            }
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region Slider2
        /// <summary>
        /// Same pattern as slider 1, for valShadow.
        /// </summary>
        private void sliderNumber2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            valShadow = sldNumber2.Value;
            sldNumber2.Text = valShadow.ToString();
            if (!bEffectsApply)
            {
                this.UpdatePaintValues();
            }
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region Slider3
        /// <summary>
        /// Slider 3 is the last slider that btnApply_Click resets, so its handler ends the reset by
        /// clearing bEffectsApply after skipping the preview.
        /// </summary>
        private void sliderNumber3_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            valMidtone = sldNumber3.Value;
            sldNumber3.Text = valMidtone.ToString();
            if (!bEffectsApply)
            {
                this.UpdatePaintValues();
            }
            if(bEffectsApply)
            {
                bEffectsApply = false;
            }
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }

        }
        #endregion
        #endregion

        #region Logger
        /// <summary>
        /// Writes one entry per slider, keyed by the panel title and that row's caption, then the
        /// message, all inside an EnterMethod scope, followed by a separator.
        /// </summary>
        private void CreateLog(Session Logger, string LogData)
        {
            try
            {
            using (Logger.EnterMethod(lblMyLabel.Text))
            {
                Logger.LogInt(lblMyLabel.Text + " " + lblFirst.Text, sldNumber1.Value);
                Logger.LogInt(lblMyLabel.Text + " " + lblSecond.Text, sldNumber2.Value);
                Logger.LogInt(lblMyLabel.Text + " " + lblThird.Text, sldNumber3.Value);
                Logger.LogMessage(lblMyLabel.Text + LogData);
            }
            Logger.LogSeparator();

            }
            catch (System.Exception ex)
            {
            // Only logs the error here; calling CreateLog again from its own catch could repeat
            // the same failure.
            AppState.Logger.LogError(ex.ToString());
            
        }
        }
        #endregion

        #region Button Event
        /// <summary>
        /// Runs the same effect as DoEffect, but in place on the before viewer's full image and
        /// with some values scaled. It then makes that image the new source, resets the sliders
        /// without previews and refreshes the saved background.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
            if (Type == TypeConstants.Glow)
            {
                GlowCommand skeyCommand = new GlowCommand(this.valueHighlight, this.valShadow, this.valMidtone);
                skeyCommand.Run(OriginalImage.Image);

            }
            else if (Type == TypeConstants.Wind)
            {
                WindCommand skeyCommand = new WindCommand(this.valueHighlight, this.valShadow, this.valMidtone);
                skeyCommand.Run(OriginalImage.Image);

            }
            else if (Type == TypeConstants.PicturizeList)
            {
                if (this.valueHighlight == 0)
                {
                    this.valueHighlight = 1;
                }
                else if (this.valShadow == 0)
                {
                    this.valShadow = 1;
                }
                // Apply multiplies the first two values by 6 where the preview does not, so 3 and
                // 3 become 18 and 18.
                PicturizeListCommand skeyCommand = new PicturizeListCommand(this.valShadow * 6, this.valueHighlight * 6, valMidtone);
                skeyCommand.Run(OriginalImage.Image);

            }
            else if (Type == TypeConstants.Ring)
            {
                if (this.AfterImage.Image != null && valShadow > 1)
                {
                    RingEffectCommand ringCommand = new RingEffectCommand();
                    ringCommand.Angle = valueHighlight * 100;                    
                    ringCommand.Flags = RingEffectCommandFlags.Center | RingEffectCommandFlags.Direction;
                    ringCommand.Origin = new System.Drawing.Point(OriginalImage.Image.Width / 2, OriginalImage.Image.Height / 2);
                    // The radius is scaled by the height ratio using integer division: 1200 over
                    // 400 gives 3, so 50 becomes 150; 1000 over 400 gives 2, so 50 becomes 100.
                    ringCommand.Radius = valShadow * (OriginalImage.Image.Height / AfterImage.Image.Height);
                    ringCommand.Randomize = 0;
                    ringCommand.RingCount = valMidtone;
                    ringCommand.Run(OriginalImage.Image);
                }
            }
            else if (Type == TypeConstants.Ripple)
            {
                if (this.AfterImage.Image != null)
                {
                    if (valMidtone == 0)
                    {
                        valMidtone = 1;
                    }
                    RippleCommand rippleCommand = new RippleCommand();
                    rippleCommand.Amplitude = valueHighlight;
                    rippleCommand.Attenuation = valShadow;
                    rippleCommand.CenterPoint = new System.Drawing.Point(OriginalImage.Image.Width / 2, OriginalImage.Image.Height / 2);
                    rippleCommand.FillColor = new RasterColor(0, 0, 0);
                    rippleCommand.Phase = 0;
                    rippleCommand.Type = RippleCommandType.Standard;
                    // The frequency is six times the preview's, so 10 becomes 60.
                    rippleCommand.Frequency = valMidtone * 6;
                    rippleCommand.Run(OriginalImage.Image);
                }

            }
            // Written to the second logger, separate from the error logger used in the catch.
            CreateLog(AppState.Logger2, Names.gsImageFilesUpdated1003);


            this.OriginalImage.FloaterImage = null;
            // Clears any selection region on both images after the effect has run.
            OriginalImage.Image.MakeRegionEmpty();
            AfterImage.Image.MakeRegionEmpty();
            // From here on, previews clone the applied image, so the next effect builds on this
            // one.
            originalimage = OriginalImage.Image;
            // Must be set before the slider resets below, so that their handlers skip the preview.
            bEffectsApply = true;

            // The sliders are reset to the value saved in SetSlider3Settings, kept within each
            // slider's current range.
            this.sldNumber1.Value = Math.Max(sldNumber1.Minimum, Math.Min(sldNumber1.Maximum, iSliderVal));
            this.sldNumber2.Value = Math.Max(sldNumber2.Minimum, Math.Min(sldNumber2.Maximum, iSliderVal));
            this.sldNumber3.Value = Math.Max(sldNumber3.Minimum, Math.Min(sldNumber3.Maximum, iSliderVal));
            // The background manager is created on the first apply and reused afterwards.
            if (backgroundManager == null)
            {
                backgroundManager = new BackgroundImageManager();
            }
            
            backgroundManager.EnsureWorkingFolder();
            backgroundManager.SaveViewerBackground(OriginalImage, AfterImage);
            // Reloads the saved background file into the original bitmap view; afterView is given
            // the same Bitmap object, so both show it.
            originalView.Bitmap.Load(PowerStudio.sBackImageFile);
            afterView.Bitmap = originalView.Bitmap;
            // Clears the shared processing flag once the apply has finished.
            AppState.IsProcessing = false;
            OriginalImage.Refresh();
            OriginalImage.Focus();
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }

        #endregion

        #region Settings
        /// <summary>
        /// Main setup. It stores the effect type, source image and viewers first, because the
        /// slider settings below change values and fire previews that read them; it then titles the
        /// panel and sets each effect's captions and slider ranges.
        /// </summary>
        public void SetControls(TypeConstants type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
            this.Type = type;
            CloneCommand cloneImage = new CloneCommand();
            cloneImage.Run(newImage);

            originalimage = newImage;
            afterimage = cloneImage.DestinationImage;

            OriginalImage = new RasterImageViewer();
            OriginalImage = beforeViewer;

            AfterImage = new RasterImageViewer();
            AfterImage = afterViewer;

            OriginalImage.BringToFront();
            AfterImage.BringToFront();
            bActiveEffect = true;

            originalView = bmpOriginal;
            afterView = bmpThumb;

            if (Type == TypeConstants.Glow)
            {
                this.lblMyLabel.Text = PowerStudio.MyLabelGlow;
                this.SetLabels(StringResourceTable.ReadInternedString(36055), StringResourceTable.ReadInternedString(4148), StringResourceTable.ReadInternedString(33824), StringResourceTable.ReadInternedString(148867));
                // Glow: all three sliders run from 1 to 10, starting at 5.
                this.SetSlider3Settings(1, 10, 5);
            }
            else if (Type == TypeConstants.Wind)
            {
                this.lblMyLabel.Text = PowerStudio.MyLabelWind;
                this.SetLabels(StringResourceTable.ReadInternedString(4148), StringResourceTable.ReadInternedString(20938), StringResourceTable.ReadInternedString(3194), StringResourceTable.ReadInternedString(148888));
                // Wind: all three sliders run from 1 to 100, starting at 30.
                this.SetSlider3Settings(1, 100, 30);
            }
            else if (Type == TypeConstants.PicturizeList)
            {
                this.lblMyLabel.Text = PowerStudio.MyLabelPicturize;
                this.SetLabels(StringResourceTable.ReadInternedString(18880), StringResourceTable.ReadInternedString(144814), StringResourceTable.ReadInternedString(148909), StringResourceTable.ReadInternedString(112650));
                // Values are set before ranges here. Slider 1's maximum becomes the after image's
                // height and slider 2's its width, matching their use as PicturizeList's second
                // and first arguments.
                sldNumber1.Value = sldNumber2.Value = 3;
                sldNumber3.Value = 100;
                sldNumber1.Minimum = sldNumber2.Minimum = sldNumber3.Minimum = 1;
                sldNumber2.Maximum = AfterImage.Image.Width;
                sldNumber1.Maximum = AfterImage.Image.Height;
                sldNumber3.Maximum = 1000;
            }
            else if (Type == TypeConstants.Ring)
            {
                this.lblMyLabel.Text = PowerStudio.MyLabelRing;
                this.SetLabels(StringResourceTable.ReadInternedString(20938), StringResourceTable.ReadInternedString(33811), StringResourceTable.ReadInternedString(148928), StringResourceTable.ReadInternedString(148949));
                // Ring: slider 1 (angle) runs from -180 to 180 starting at 60, and sliders 2 and 3
                // run from 1 to 80 starting at 50.
                this.SetSlider1Settings(-180, 180, 60);
                this.SetSlider2Settings(1, 80, 50);
            }
            else if (Type == TypeConstants.Ripple)
            {
                this.lblMyLabel.Text = PowerStudio.MyLabelRipple;
                this.SetLabels(StringResourceTable.ReadInternedString(3336), StringResourceTable.ReadInternedString(148983), StringResourceTable.ReadInternedString(3292), StringResourceTable.ReadInternedString(149006));
                // Ripple allows 0 on all three sliders; DoEffect raises a zero frequency to 1.
                this.SetSlider3Settings(0, 100, 10);
            }
            }
            catch (System.Exception ex)
            {
            AppState.Logger.LogError(ex.ToString());
            CreateLog(AppState.Logger, ProID.SmartStudio8 + Names.gsErrorOccurred1002);
        }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer components; the viewers and static images are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: three sliders stacked 24 pixels apart at x 70, with their captions at x
        /// 6. The ValueChanged and Click handlers are wired here, so any later change to a slider's
        /// Value runs its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.sldNumber1 = new DevComponents.DotNetBar.Controls.Slider();
            this.sldNumber2 = new DevComponents.DotNetBar.Controls.Slider();
            this.sldNumber3 = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblMyLabel = new System.Windows.Forms.Label();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblThird = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.sldNumber1.FocusCuesEnabled = false;
            this.sldNumber1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldNumber1.LabelWidth = 27;
            this.sldNumber1.Location = new System.Drawing.Point(70, 25);
            this.sldNumber1.Name = StringResourceTable.ReadInternedString(149031);
            this.sldNumber1.Size = new System.Drawing.Size(145, 30);
            this.sldNumber1.TabIndex = 1;
            this.sldNumber1.Text = StringResourceTable.ReadInternedString(1727);
            this.sldNumber1.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldNumber1.Value = 0;
            this.sldNumber1.ValueChanged += new System.EventHandler(this.sliderNumber1_ValueChanged);

            this.sldNumber2.FocusCuesEnabled = false;
            this.sldNumber2.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldNumber2.LabelWidth = 27;
            this.sldNumber2.Location = new System.Drawing.Point(70, 49);
            this.sldNumber2.Name = StringResourceTable.ReadInternedString(149060);
            this.sldNumber2.Size = new System.Drawing.Size(145, 30);
            this.sldNumber2.TabIndex = 1;
            this.sldNumber2.Text = StringResourceTable.ReadInternedString(1727);
            this.sldNumber2.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldNumber2.Value = 0;
            this.sldNumber2.ValueChanged += new System.EventHandler(this.sliderNumber2_ValueChanged);

            this.sldNumber3.FocusCuesEnabled = false;
            this.sldNumber3.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldNumber3.LabelWidth = 27;
            this.sldNumber3.Location = new System.Drawing.Point(70, 73);
            this.sldNumber3.Name = StringResourceTable.ReadInternedString(149087);
            this.sldNumber3.Size = new System.Drawing.Size(145, 30);
            this.sldNumber3.TabIndex = 1;
            this.sldNumber3.Text = StringResourceTable.ReadInternedString(1727);
            this.sldNumber3.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldNumber3.Value = 0;
            this.sldNumber3.ValueChanged += new System.EventHandler(this.sliderNumber3_ValueChanged);

            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnApply.Location = new System.Drawing.Point(74, 108);
            this.btnApply.Name = StringResourceTable.ReadInternedString(33880);
            this.btnApply.Size = new System.Drawing.Size(138, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);

            this.lblMyLabel.AutoSize = true;
            this.lblMyLabel.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMyLabel.Location = new System.Drawing.Point(5, 5);
            this.lblMyLabel.Name = StringResourceTable.ReadInternedString(602);
            this.lblMyLabel.Size = new System.Drawing.Size(51, 16);
            this.lblMyLabel.TabIndex = 4;
            this.lblMyLabel.Text = StringResourceTable.ReadInternedString(4609);

            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new System.Drawing.Point(6, 33);
            this.lblFirst.Name = StringResourceTable.ReadInternedString(18853);
            this.lblFirst.Size = new System.Drawing.Size(58, 13);
            this.lblFirst.TabIndex = 5;
            this.lblFirst.Text = StringResourceTable.ReadInternedString(18880);

            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(6, 57);
            this.lblSecond.Name = StringResourceTable.ReadInternedString(18807);
            this.lblSecond.Size = new System.Drawing.Size(52, 13);
            this.lblSecond.TabIndex = 6;
            this.lblSecond.Text = StringResourceTable.ReadInternedString(18832);

            this.lblThird.AutoSize = true;
            this.lblThird.Location = new System.Drawing.Point(6, 81);
            this.lblThird.Name = StringResourceTable.ReadInternedString(3173);
            this.lblThird.Size = new System.Drawing.Size(43, 13);
            this.lblThird.TabIndex = 7;
            this.lblThird.Text = StringResourceTable.ReadInternedString(3194);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblThird);
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.lblFirst);
            this.Controls.Add(this.lblMyLabel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sldNumber3);
            this.Controls.Add(this.sldNumber2);
            this.Controls.Add(this.sldNumber1);
            this.Name = StringResourceTable.ReadInternedString(149110);
            this.Size = new System.Drawing.Size(220, 139);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Selects the effect. Each value has its own branch in SetControls, SetLabels, DoEffect
        /// and btnApply_Click, and a value with no branch leaves the images unchanged.
        /// </summary>
        public enum TypeConstants
        {
            Glow = 0,
            Wind = 1,
            PicturizeList = 2,
            Ring = 3,
            Ripple = 4,
        }
    }
}
