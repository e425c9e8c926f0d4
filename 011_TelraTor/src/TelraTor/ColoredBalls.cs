/*
 * A settings panel for a colored-balls image effect. It draws a live preview into a viewer
 * supplied by the caller. SetControls (or the three-argument constructor) receives the source
 * image and the before/after viewers, then sets starting values. Each slider or color-picker
 * handler stores its value and calls UpdatePaintValues. UpdatePaintValues clones the shared source
 * image, runs DoEffect on the clone, and shows the result in the after viewer. The bEffectsApply
 * flag stops any preview during batches of programmatic changes. btnApply_Click makes the preview
 * the new source image and resets the controls. SetControls must run before Apply, because Apply
 * uses the bitmap viewers that SetControls stores.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TelraTor.Class;
using Leadtools.WinForms;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
    public sealed class ColoredBalls : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider trkHighLightAngle;
        private DevComponents.DotNetBar.Controls.Slider trkNoOfBalls;
        private DevComponents.DotNetBar.Controls.Slider trkSize;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private System.Windows.Forms.Label lblColoredBallsEffect;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Label lblHighLightAngle;
        private System.Windows.Forms.Label lblNoOfBalls;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblHighLight;
        private System.Windows.Forms.Label lblShading;
        private System.Windows.Forms.Label lblBackGround;
        private DevComponents.DotNetBar.Controls.Slider trkOpacity;
        private DevComponents.DotNetBar.ColorPickerButton btnHighLight;
        private DevComponents.DotNetBar.ColorPickerButton btnApplyShading;
        private DevComponents.DotNetBar.ColorPickerButton btnBackGround;
        private DevComponents.DotNetBar.Controls.Slider trcbRipple;
        private System.Windows.Forms.Label lblRipple;
        private System.Windows.Forms.Label lblOpacityVariation;
        private DevComponents.DotNetBar.Controls.Slider trkOpacityVariation;
        private DevComponents.DotNetBar.Controls.Slider trkSizeVariation;
        private System.Windows.Forms.Label lblSizeVariation;

        /// <summary>
        /// Static, so every instance of this panel shares one source image. UpdatePaintValues
        /// clones this image for each render, so the effect is never drawn onto it directly.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// The most recent rendered preview, also static. UpdatePaintValues disposes the old one
        /// before storing the new one.
        /// </summary>
        public static RasterImage afterimage;

        /// <summary>
        /// Base value that btnApply_Click writes back into the sliders. SetControls sets it to
        /// trkOpacity.Minimum.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Opacity, highlight angle, ball count and ball size are copied here by their handlers and
        /// passed to the effect command. Ripple and both variations are read straight from their
        /// sliders instead.
        /// </summary>
        public int iBallColorOpacity;
        public int iHighLightAngle;
        public int iNoOfBalls;
        public int iBallSize;

        /// <summary>
        /// Last value each handler has seen. A new preview is rendered only when the control's
        /// value differs from its entry here.
        /// </summary>
        private int iTempTrkOpacity;
        private int iTempTrkHighLightAngle;
        private int iTempTrkNoOfBalls;
        private int iTempTrkSize;
        private int iTempTrkRipple;
        private int iTempTrkSizeVariation;
        private int iTempTrkOpacityVariation;

        /// <summary>
        /// Last color each picker has seen, used the same way as the slider entries above.
        /// </summary>
        private Color iTempBtnHighLight;
        private Color iTempTrkbtnApplyShading;
        private Color iTempBackGround;
        /// <summary>
        /// Colors passed to the effect command. They are updated on every picker change, including
        /// changes made while previews are suppressed.
        /// </summary>
        private Color colorHighlightColour;
        private Color colorShadingColour;
        private Color colorBackGround;

        private RasterImageViewer rviewBeforePreview;
        private RasterImageViewer rviewAfterPreview;
        /// <summary>
        /// Assigned only by SetControls. btnApply_Click loads a background file into bmpOriginal
        /// and shares that bitmap with bmpThumb.
        /// </summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb;

        /// <summary>
        /// While true, handlers still store values but skip rendering. This lets several controls
        /// be set with at most one render at the end.
        /// </summary>
        public bool bEffectsApply;

        /// <summary>
        /// Created on the first Apply and reused for later ones.
        /// </summary>
        private BackgroundImageManager _Pro_PowerStudio;

        public ColoredBalls()
        {
            InitializeComponent();
            try
            {
                // Centers the Apply button horizontally. With the designer width of 228 and button
                // width of 132, X = (228 - 132) / 2 = 48.
                btnApply.Location = new System.Drawing.Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        /// <summary>
        /// Does the same image and viewer setup as SetControls, but does not store the bitmap
        /// viewers or set default control values.
        /// </summary>
        public ColoredBalls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer)
        {
            try
            {
                InitializeComponent();
                Leadtools.ImageProcessing.CloneCommand clonedImage = new Leadtools.ImageProcessing.CloneCommand();
                // The clone becomes the initial preview image. originalimage keeps the caller's
                // own image object.
                clonedImage.Run(newImage);            
                originalimage = newImage;
                afterimage = clonedImage.DestinationImage;

                rviewBeforePreview = new RasterImageViewer();
                // Only the caller's viewers are kept as preview targets. Later renders write into
                // rviewAfterPreview.
                rviewBeforePreview = beforeViewer;

                rviewAfterPreview = new RasterImageViewer();
                rviewAfterPreview = afterViewer;               

                rviewBeforePreview.BringToFront();
                rviewAfterPreview.BringToFront();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The slider ranges set here limit what the handlers can
        /// receive: highlight angle -360 to 360, ball count and ripple up to 5000, opacity up to
        /// 250, and size at least 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredBalls));
            this.trkHighLightAngle = new DevComponents.DotNetBar.Controls.Slider();
            this.trkNoOfBalls = new DevComponents.DotNetBar.Controls.Slider();
            this.trkSize = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblColoredBallsEffect = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblHighLightAngle = new System.Windows.Forms.Label();
            this.lblNoOfBalls = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblHighLight = new System.Windows.Forms.Label();
            this.lblShading = new System.Windows.Forms.Label();
            this.lblBackGround = new System.Windows.Forms.Label();
            this.trkOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.btnHighLight = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnApplyShading = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnBackGround = new DevComponents.DotNetBar.ColorPickerButton();
            this.trcbRipple = new DevComponents.DotNetBar.Controls.Slider();
            this.lblRipple = new System.Windows.Forms.Label();
            this.lblOpacityVariation = new System.Windows.Forms.Label();
            this.trkOpacityVariation = new DevComponents.DotNetBar.Controls.Slider();
            this.lblSizeVariation = new System.Windows.Forms.Label();
            this.trkSizeVariation = new DevComponents.DotNetBar.Controls.Slider();
            this.SuspendLayout();
            // 
            // trkHighLightAngle
            // 
            this.trkHighLightAngle.FocusCuesEnabled = false;
            this.trkHighLightAngle.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkHighLightAngle.LabelWidth = 27;
            this.trkHighLightAngle.Location = new System.Drawing.Point(80, 162);
            this.trkHighLightAngle.Maximum = 360;
            this.trkHighLightAngle.Minimum = -360;
            this.trkHighLightAngle.Name = "trkHighLightAngle";
            this.trkHighLightAngle.Size = new System.Drawing.Size(145, 30);
            this.trkHighLightAngle.TabIndex = 2;
            this.trkHighLightAngle.Text = "0";
            this.trkHighLightAngle.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkHighLightAngle.Value = 0;
            this.trkHighLightAngle.ValueChanged += new System.EventHandler(this.trkHighLightAngle_ValueChanged);
            // 
            // trkNoOfBalls
            // 
            this.trkNoOfBalls.FocusCuesEnabled = false;
            this.trkNoOfBalls.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkNoOfBalls.LabelWidth = 27;
            this.trkNoOfBalls.Location = new System.Drawing.Point(80, 29);
            this.trkNoOfBalls.Maximum = 5000;
            this.trkNoOfBalls.Name = "trkNoOfBalls";
            this.trkNoOfBalls.Size = new System.Drawing.Size(145, 30);
            this.trkNoOfBalls.TabIndex = 3;
            this.trkNoOfBalls.Text = "0";
            this.trkNoOfBalls.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkNoOfBalls.Value = 0;
            this.trkNoOfBalls.ValueChanged += new System.EventHandler(this.trkNoOfBalls_ValueChanged);
            // 
            // trkSize
            // 
            this.trkSize.FocusCuesEnabled = false;
            this.trkSize.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkSize.LabelWidth = 27;
            this.trkSize.Location = new System.Drawing.Point(80, 60);
            this.trkSize.Minimum = 1;
            this.trkSize.Name = "trkSize";
            this.trkSize.Size = new System.Drawing.Size(145, 30);
            this.trkSize.TabIndex = 4;
            this.trkSize.Text = "1";
            this.trkSize.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkSize.Value = 1;
            this.trkSize.ValueChanged += new System.EventHandler(this.trkSize_ValueChanged);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(68, 353);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(132, 23);
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblColoredBallsEffect
            // 
            this.lblColoredBallsEffect.AutoSize = true;
            this.lblColoredBallsEffect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColoredBallsEffect.Location = new System.Drawing.Point(5, 5);
            this.lblColoredBallsEffect.Name = "lblColoredBallsEffect";
            this.lblColoredBallsEffect.Size = new System.Drawing.Size(66, 16);
            this.lblColoredBallsEffect.TabIndex = 9;
            this.lblColoredBallsEffect.Tag = "Colored Balls";
            this.lblColoredBallsEffect.Text = "Colored Balls";
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(6, 91);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(54, 26);
            this.lblOpacity.TabIndex = 10;
            this.lblOpacity.Text = "Opacity";
            // 
            // lblHighLightAngle
            // 
            this.lblHighLightAngle.AutoSize = true;
            this.lblHighLightAngle.Location = new System.Drawing.Point(6, 163);
            this.lblHighLightAngle.Name = "lblHighLightAngle";
            this.lblHighLightAngle.Size = new System.Drawing.Size(52, 26);
            this.lblHighLightAngle.TabIndex = 11;
            this.lblHighLightAngle.Text = "Highlight\r\nAngle";
            // 
            // lblNoOfBalls
            // 
            this.lblNoOfBalls.AutoSize = true;
            this.lblNoOfBalls.Location = new System.Drawing.Point(6, 34);
            this.lblNoOfBalls.Name = "lblNoOfBalls";
            this.lblNoOfBalls.Size = new System.Drawing.Size(58, 26);
            this.lblNoOfBalls.TabIndex = 12;
            this.lblNoOfBalls.Text = "Number Of\r\nBalls";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(6, 68);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(47, 13);
            this.lblSize.TabIndex = 13;
            this.lblSize.Text = "Size";
            // 
            // lblHighLight
            // 
            this.lblHighLight.AutoSize = true;
            this.lblHighLight.Location = new System.Drawing.Point(6, 254);
            this.lblHighLight.Name = "lblHighLight";
            this.lblHighLight.Size = new System.Drawing.Size(52, 26);
            this.lblHighLight.TabIndex = 14;
            this.lblHighLight.Text = "HighLight\r\nColor";
            // 
            // lblShading
            // 
            this.lblShading.AutoSize = true;
            this.lblShading.Location = new System.Drawing.Point(6, 286);
            this.lblShading.Name = "lblShading";
            this.lblShading.Size = new System.Drawing.Size(46, 26);
            this.lblShading.TabIndex = 15;
            this.lblShading.Text = "Shading\r\nColor";
            // 
            // lblBackGround
            // 
            this.lblBackGround.AutoSize = true;
            this.lblBackGround.Location = new System.Drawing.Point(6, 319);
            this.lblBackGround.Name = "lblBackGround";
            this.lblBackGround.Size = new System.Drawing.Size(68, 26);
            this.lblBackGround.TabIndex = 16;
            this.lblBackGround.Text = "BackGround\r\nColor";
            // 
            // trkOpacity
            // 
            this.trkOpacity.FocusCuesEnabled = false;
            this.trkOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkOpacity.LabelWidth = 27;
            this.trkOpacity.Location = new System.Drawing.Point(80, 92);
            this.trkOpacity.Maximum = 250;
            this.trkOpacity.Name = "trkOpacity";
            this.trkOpacity.Size = new System.Drawing.Size(145, 30);
            this.trkOpacity.TabIndex = 17;
            this.trkOpacity.Text = "0";
            this.trkOpacity.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkOpacity.Value = 0;
            this.trkOpacity.ValueChanged += new System.EventHandler(this.trkOpacity_ValueChanged);
            // 
            // btnHighLight
            // 
            this.btnHighLight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHighLight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnHighLight.Image = ((System.Drawing.Image)(resources.GetObject("btnHighLight.Image")));
            this.btnHighLight.Location = new System.Drawing.Point(80, 257);
            this.btnHighLight.Name = "btnHighLight";
            this.btnHighLight.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnHighLight.Size = new System.Drawing.Size(37, 23);
            this.btnHighLight.TabIndex = 18;
            this.btnHighLight.SelectedColorChanged += new System.EventHandler(this.btnHighLight_SelectedColorChanged);
            // 
            // btnApplyShading
            // 
            this.btnApplyShading.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyShading.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyShading.Image = ((System.Drawing.Image)(resources.GetObject("btnApplyShading.Image")));
            this.btnApplyShading.Location = new System.Drawing.Point(80, 288);
            this.btnApplyShading.Name = "btnApplyShading";
            this.btnApplyShading.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnApplyShading.Size = new System.Drawing.Size(37, 23);
            this.btnApplyShading.TabIndex = 19;
            this.btnApplyShading.SelectedColorChanged += new System.EventHandler(this.btnApplyShading_SelectedColorChanged);
            // 
            // btnBackGround
            // 
            this.btnBackGround.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBackGround.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBackGround.Image = ((System.Drawing.Image)(resources.GetObject("btnBackGround.Image")));
            this.btnBackGround.Location = new System.Drawing.Point(80, 320);
            this.btnBackGround.Name = "btnBackGround";
            this.btnBackGround.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnBackGround.Size = new System.Drawing.Size(37, 23);
            this.btnBackGround.TabIndex = 20;
            this.btnBackGround.SelectedColorChanged += new System.EventHandler(this.btnBackGround_SelectedColorChanged);
            // 
            // trcbRipple
            // 
            this.trcbRipple.FocusCuesEnabled = false;
            this.trcbRipple.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trcbRipple.LabelWidth = 32;
            this.trcbRipple.Location = new System.Drawing.Point(81, 224);
            this.trcbRipple.Maximum = 5000;
            this.trcbRipple.Name = "trcbRipple";
            this.trcbRipple.Size = new System.Drawing.Size(145, 30);
            this.trcbRipple.TabIndex = 22;
            this.trcbRipple.Text = "0";
            this.trcbRipple.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trcbRipple.Value = 0;
            this.trcbRipple.ValueChanged += new System.EventHandler(this.trkRiple_ValueChanged);
            // 
            // lblRipple
            // 
            this.lblRipple.AutoSize = true;
            this.lblRipple.Location = new System.Drawing.Point(6, 229);
            this.lblRipple.Name = "lblRipple";
            this.lblRipple.Size = new System.Drawing.Size(37, 13);
            this.lblRipple.TabIndex = 21;
            this.lblRipple.Text = "Ripple";
            // 
            // lblOpacityVariation
            // 
            this.lblOpacityVariation.AutoSize = true;
            this.lblOpacityVariation.Location = new System.Drawing.Point(6, 127);
            this.lblOpacityVariation.Name = "lblOpacityVariation";
            this.lblOpacityVariation.Size = new System.Drawing.Size(62, 26);
            this.lblOpacityVariation.TabIndex = 24;
            this.lblOpacityVariation.Text = "Opacity\r\nVariation";
            // 
            // trkOpacityVariation
            // 
            this.trkOpacityVariation.FocusCuesEnabled = false;
            this.trkOpacityVariation.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkOpacityVariation.LabelWidth = 27;
            this.trkOpacityVariation.Location = new System.Drawing.Point(80, 126);
            this.trkOpacityVariation.Name = "trkOpacityVariation";
            this.trkOpacityVariation.Size = new System.Drawing.Size(145, 30);
            this.trkOpacityVariation.TabIndex = 23;
            this.trkOpacityVariation.Text = "0";
            this.trkOpacityVariation.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkOpacityVariation.Value = 0;
            this.trkOpacityVariation.ValueChanged += new System.EventHandler(this.trkOpacityVariation_ValueChanged);
            // 
            // lblSizeVariation
            // 
            this.lblSizeVariation.AutoSize = true;
            this.lblSizeVariation.Location = new System.Drawing.Point(6, 196);
            this.lblSizeVariation.Name = "lblSizeVariation";
            this.lblSizeVariation.Size = new System.Drawing.Size(48, 26);
            this.lblSizeVariation.TabIndex = 26;
            this.lblSizeVariation.Text = "Size\r\nVariation";
            // 
            // trkSizeVariation
            // 
            this.trkSizeVariation.FocusCuesEnabled = false;
            this.trkSizeVariation.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trkSizeVariation.LabelWidth = 27;
            this.trkSizeVariation.Location = new System.Drawing.Point(80, 192);
            this.trkSizeVariation.Name = "trkSizeVariation";
            this.trkSizeVariation.Size = new System.Drawing.Size(145, 30);
            this.trkSizeVariation.TabIndex = 25;
            this.trkSizeVariation.Text = "0";
            this.trkSizeVariation.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.trkSizeVariation.Value = 0;
            this.trkSizeVariation.ValueChanged += new System.EventHandler(this.trkSizeVariation_ValueChanged);
            // 
            // ColoredBalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSizeVariation);
            this.Controls.Add(this.trkSizeVariation);
            this.Controls.Add(this.lblOpacityVariation);
            this.Controls.Add(this.trkOpacityVariation);
            this.Controls.Add(this.trcbRipple);
            this.Controls.Add(this.lblRipple);
            this.Controls.Add(this.btnBackGround);
            this.Controls.Add(this.btnApplyShading);
            this.Controls.Add(this.btnHighLight);
            this.Controls.Add(this.trkOpacity);
            this.Controls.Add(this.lblBackGround);
            this.Controls.Add(this.lblShading);
            this.Controls.Add(this.lblHighLight);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblNoOfBalls);
            this.Controls.Add(this.lblHighLightAngle);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.lblColoredBallsEffect);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.trkSize);
            this.Controls.Add(this.trkNoOfBalls);
            this.Controls.Add(this.trkHighLightAngle);
            this.Name = "ColoredBalls";
            this.Size = new System.Drawing.Size(228, 383);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Renders a preview from the current settings. The source is cloned first because the
        /// effect command changes the image it is given in place.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage dummyImage;

                Leadtools.ImageProcessing.CloneCommand ci = new Leadtools.ImageProcessing.CloneCommand();
                RasterImageChangedFlags flags = ci.Run(originalimage);
                dummyImage = ci.DestinationImage;

                // DoEffect returns true on every path, so the clone always replaces the current
                // preview, even when the effect was skipped or threw.
                if (DoEffect(ref dummyImage))
                {
                    if (afterimage != null)
                    {
                        // Disposes the previous result before the new clone takes its place, so
                        // only one rendered copy is held in afterimage.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = dummyImage;

                    if (afterimage != null)
                        this.rviewAfterPreview.Image = afterimage;

                    // Forces the after viewer to repaint with the new image.
                    this.rviewAfterPreview.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        /// <summary>
        /// Fills a ColoredBallsCommand from the stored fields and current slider values, then runs
        /// it on the given image. Exceptions are logged and reported rather than passed to the
        /// caller.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // If the after viewer has no image yet, no command is run and the caller gets back
                // an unchanged clone.
                if (rviewAfterPreview.Image != null)
                {
                    // Create and setup approppriate values for Colored balls effect
                    ColoredBallsCommand coloredBalls = new ColoredBallsCommand();

                    // These three values come straight from their sliders because their handlers
                    // store no field.
                    coloredBalls.Ripple = trcbRipple.Value;
                    coloredBalls.ShadingColor = new RasterColor(colorShadingColour);
                    coloredBalls.BackGroundColor = new RasterColor(colorBackGround);
                    coloredBalls.BallColorOpacity = iBallColorOpacity;
                    coloredBalls.BallColorOpacityVariation = trkOpacityVariation.Value;
                    coloredBalls.Flags = ColoredBallsCommandFlags.Shading | ColoredBallsCommandFlags.BallRandomColors
                                    | ColoredBallsCommandFlags.BallColorClassic | ColoredBallsCommandFlags.HighLightClassic;
                    coloredBalls.HighLightAngle = iHighLightAngle;
                    coloredBalls.HighLightColor = new RasterColor(colorHighlightColour);
                    coloredBalls.NumberOfBalls = iNoOfBalls;
                    coloredBalls.Size = iBallSize;
                    coloredBalls.SizeVariation = trkSizeVariation.Value;

                    // A fixed set of four ball colors. It is set on every render and does not
                    // depend on any control.
                    RasterColor[] ballColors = new RasterColor[] { new RasterColor(255, 128, 64), new RasterColor(160, 80, 255), new RasterColor(64, 255, 100), new RasterColor(100, 255, 255) };
                    coloredBalls.BallColors = ballColors;

                    // Run the effect 
                    RasterImageChangedFlags flags = coloredBalls.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
            return true;
        }

        private void trkOpacity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The values -1 and 251 are ignored. Any other value updates the field, refreshes
                // the label and may trigger a render.
                if (trkOpacity.Value != -1)
                {
                    switch (trkOpacity.Value)
                    {
                        case 251: break;
                        default:
                            iBallColorOpacity = trkOpacity.Value;
                            trkOpacity.Text = iBallColorOpacity.ToString();

                            // Example: the slider moves from 100 to 120 while bEffectsApply is
                            // false. Since 120 differs from the stored 100, a render runs and 120
                            // is stored. If the event fires again at 120, nothing is rendered.
                            if (!bEffectsApply)
                            {
                                if (iTempTrkOpacity != trkOpacity.Value)
                                {
                                    UpdatePaintValues();
                                }
                            }
                            // The value is recorded even when rendering was suppressed, so a later
                            // change back to it will not cause a render.
                            iTempTrkOpacity = trkOpacity.Value;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkHighLightAngle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The angle can be negative because the slider runs from -360 to 360. It is passed
                // unchanged to the command's HighLightAngle.
                iHighLightAngle = trkHighLightAngle.Value;
                trkHighLightAngle.Text = iHighLightAngle.ToString();

                if (!bEffectsApply)
                {
                    if (iTempTrkHighLightAngle != trkHighLightAngle.Value)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkHighLightAngle = trkHighLightAngle.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkNoOfBalls_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Passed to NumberOfBalls on the next render. The slider allows at most 5000.
                iNoOfBalls = trkNoOfBalls.Value;
                trkNoOfBalls.Text = iNoOfBalls.ToString();

                if (!bEffectsApply)
                {
                    if (iTempTrkNoOfBalls != trkNoOfBalls.Value)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkNoOfBalls = trkNoOfBalls.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The slider minimum is 1, so the size sent to the command is never below 1.
                iBallSize = trkSize.Value;
                trkSize.Text = iBallSize.ToString();

                if (!bEffectsApply)
                {
                    if (iTempTrkSize != trkSize.Value)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkSize = trkSize.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        /// <summary>
        /// Writes every slider value and picker color to the given session, grouped under a method
        /// scope named by the panel's title text. It then logs the message prefixed with that title
        /// and adds a separator.
        /// </summary>
        private void SessionReport(Session sess, String msg)
        {
            try
            {
                using (sess.EnterMethod(lblColoredBallsEffect.Text))
                {
                    sess.LogInt(lblColoredBallsEffect.Text + ":Number Of Balls", trkNoOfBalls.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Size", trkSize.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Opacity", trkOpacity.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Opacity Variation", trkOpacityVariation.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Highlight Angle", trkHighLightAngle.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Size Variation", trkSizeVariation.Value);
                    sess.LogInt(lblColoredBallsEffect.Text + ":Ripple", trcbRipple.Value);
                    sess.LogString(lblColoredBallsEffect.Text + ":HighLight", btnHighLight.SelectedColor.ToString());
                    sess.LogString(lblColoredBallsEffect.Text + ":Shading", btnApplyShading.SelectedColor.ToString());
                    sess.LogString(lblColoredBallsEffect.Text + ":BackGround", btnBackGround.SelectedColor.ToString());

                    sess.LogMessage(lblColoredBallsEffect.Text + msg);
                }

                sess.LogSeparator();
            }
            catch (Exception ex)
            {
                // Errors here are only logged. Calling SessionReport again from this handler could
                // re-enter it for as long as logging keeps failing.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The before viewer receives a copy of the rendered preview, so the two viewers no
                // longer share an image object.
                rviewBeforePreview.Image = rviewAfterPreview.Image.Clone();
                // This start-of-apply entry goes to the second logger, while errors go to the
                // first.
                SessionReport(AppState.Logger2, "Effect Apply Started");

                // Clears any floating selection and both images' regions, so the applied image
                // carries no leftover selection.
                rviewBeforePreview.FloaterImage = null;
                rviewBeforePreview.Image.MakeRegionEmpty();
                rviewAfterPreview.Image.MakeRegionEmpty();

                // Later previews now build on the applied result, so each Apply stacks one effect
                // on top of the last.
                originalimage = rviewBeforePreview.Image;

                // Suppresses rendering while the controls are reset. The handlers still update
                // their fields and last-seen values.
                bEffectsApply = true;
                // Default color scheme previously seleted
                btnApplyShading.SelectedColor = Color.Pink;
                btnBackGround.SelectedColor = Color.Black;
                btnHighLight.SelectedColor = Color.Red;

                // Example: if iSliderVal is 0, then opacity, angle and ball count become 0, and
                // size becomes 1, which is its slider minimum.
                trkOpacity.Value = iSliderVal;
                trkHighLightAngle.Value = iSliderVal;
                trkNoOfBalls.Value = iSliderVal;
                trkSize.Value = iSliderVal + 1;

                // Rendering is turned back on only after every reset assignment has gone through
                // its handler.
                bEffectsApply = false;

                if (_Pro_PowerStudio == null)
                {
                    _Pro_PowerStudio = new BackgroundImageManager();
                }

                // Ensures the working folder exists before the viewer background is saved into it.
                _Pro_PowerStudio.EnsureWorkingFolder();
                _Pro_PowerStudio.SaveViewerBackground(rviewBeforePreview, rviewAfterPreview);

                AppState.IsProcessing = false;
                // Loads the background file from PowerStudio.sBackImageFile. bmpOriginal is set
                // only by SetControls; if it has not run, the resulting exception is logged and
                // reported.
                bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpThumb.Bitmap = bmpOriginal.Bitmap;

                rviewBeforePreview.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        /// <summary>
        /// Connects the panel to an image and its viewers, then applies the starting values with
        /// rendering suppressed. It finishes with a single render.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand ci = new Leadtools.ImageProcessing.CloneCommand();
                RasterImageChangedFlags flags = ci.Run(newImage);
                // originalimage holds the caller's image object, and afterimage holds a clone of
                // it.
                originalimage = newImage;
                afterimage = ci.DestinationImage;

                rviewBeforePreview = new RasterImageViewer();
                rviewBeforePreview = beforeViewer;

                rviewAfterPreview = new RasterImageViewer();
                rviewAfterPreview = afterViewer;

                rviewBeforePreview.BringToFront();
                rviewAfterPreview.BringToFront();

                this.bmpOriginal = bmpOriginal;
                this.bmpThumb = bmpThumb;

                // Default values for effect during start-up
                bEffectsApply = true;
                // The startup defaults are assigned while bEffectsApply is true. Each handler
                // stores its value without rendering.
                trkNoOfBalls.Value = 500;
                trkSizeVariation.Value = 90;
                trkSize.Value = 10;
                btnApplyShading.SelectedColor = Color.Black;
                btnBackGround.SelectedColor = Color.Blue;
                btnHighLight.SelectedColor = Color.White;
                trkOpacity.Value = 125;
                trkOpacityVariation.Value = 0;
                trcbRipple.Value = 4000;
                trkHighLightAngle.Value = 315;

                // Read here so that a later Apply resets the sliders to this minimum.
                iSliderVal = trkOpacity.Minimum;
                // Renders once after all defaults are in place, instead of once for each control
                // that changed.
                UpdatePaintValues();

                // Re-enables live previews for changes the user makes.
                bEffectsApply = false;
                this.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void btnApplyShading_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // The shading color is stored before the render check, so a suppressed change
                // still reaches the next render.
                colorShadingColour = btnApplyShading.SelectedColor;

                if (!bEffectsApply)
                {
                    // Uses Color's != operator, which compares named-color state as well as ARGB
                    // values.
                    if (iTempTrkbtnApplyShading != btnApplyShading.SelectedColor)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkbtnApplyShading = btnApplyShading.SelectedColor;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void btnBackGround_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // The background color is stored unconditionally. A render follows only if
                // previews are enabled and the color differs from the last one seen.
                colorBackGround = btnBackGround.SelectedColor;

                if (!bEffectsApply)
                {
                    if (iTempBackGround != btnBackGround.SelectedColor)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempBackGround = btnBackGround.SelectedColor;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void btnHighLight_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // The highlight color becomes the command's HighLightColor on the next render.
                colorHighlightColour = btnHighLight.SelectedColor;

                if (!bEffectsApply)
                {
                    if (iTempBtnHighLight != btnHighLight.SelectedColor)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempBtnHighLight = btnHighLight.SelectedColor;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkRiple_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // No field is stored for ripple because DoEffect reads trcbRipple.Value directly.
                trcbRipple.Text = trcbRipple.Value.ToString();
                if (!bEffectsApply)
                {
                    if (iTempTrkRipple != trcbRipple.Value)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkRipple = trcbRipple.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkSizeVariation_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Like ripple, size variation is read from the slider by DoEffect, so only the
                // label and the last-seen value are updated here.
                trkSizeVariation.Text = trkSizeVariation.Value.ToString();
                if (!bEffectsApply)
                {
                    if (iTempTrkSizeVariation != trkSizeVariation.Value)
                    {
                        UpdatePaintValues();
                    }
                }
                iTempTrkSizeVariation = trkSizeVariation.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }

        private void trkOpacityVariation_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                trkOpacityVariation.Text = trkOpacityVariation.Value.ToString();
                // Uses the same render condition as the other handlers, with both checks combined
                // into one test.
                if (!bEffectsApply && iTempTrkOpacityVariation != trkOpacityVariation.Value)
                {
                    UpdatePaintValues();
                }
                iTempTrkOpacityVariation = trkOpacityVariation.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SessionReport(AppState.Logger, GlobalData.ErrorReport);
            }
        }
    }
}
