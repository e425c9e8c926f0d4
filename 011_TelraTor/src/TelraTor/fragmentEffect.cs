/*
 * Previews and applies one of three Leadtools special effects (colored pencil, fragment, ocean),
 * chosen by a TypeConst value. A host calls SetControls with the effect type, the source image,
 * two raster viewers, two bitmap viewers and a progress bar, and that call sets the labels and
 * slider ranges. Each slider change copies the original image, passes the copy through
 * cls.ResizeImage and DoEffect, and shows the result in the after viewer. The calculate button
 * runs the chosen command on the before viewer's image with the current slider values, resets the
 * sliders and reloads the bitmap viewers through BackgroundImageManager. Errors in these handlers
 * are caught and logged together with the current slider values rather than rethrown.
 */
using Support;
using TelraTor.Class;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelraTor;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill;
using LogicNP.CryptoLogger;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Resources;
namespace TelraTor
{
    public sealed class fragmentEffect : System.Windows.Forms.UserControl
    {
        public fragmentEffect()
        {
            InitializeComponent();

            try
            {
                // Centers the button horizontally at the control's width while keeping its
                // designer Y. With the designer sizes, 225 wide and a 134-wide button, X becomes
                // (225 - 134) / 2 = 45. It must run after InitializeComponent so that both widths
                // are set.
                buttonX_CALCULATE.Location = new Point((this.Width - buttonX_CALCULATE.Width) / 2, buttonX_CALCULATE.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                // log_data records both slider values along with this fixed resource string, so
                // the log shows the settings in use when the error happened.
                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        public enum TypeConst
        {
            ColoredPencil,
            Fragment,
            Ocean
        }

        /// <summary>
        /// These are static, so every fragmentEffect instance shares them. originalimage is the
        /// caller's image itself, not a copy, because SetControls assigns newImage directly.
        /// </summary>
        public static RasterImage originalimage = null;
        public static RasterImage afterimage = null;

        BitmapViewer bitmapViewerBefore;
        BitmapViewer bitmapViewerAfter;

        RasterImageViewer rasterImageViewerBefore = null;
        RasterImageViewer rasterImageViewerAfter = null;

        /// <summary>
        /// angleA mirrors slider2 and angleB mirrors slider1. Both slider handlers refresh both
        /// fields before any rendering.
        /// </summary>
        public int angleA = 0;
        public int angleB = 0;
        /// <summary>
        /// The calculate button writes this value back into both sliders. SetControls sets it to
        /// slider2.Minimum, which is 1 in every branch, and 1 is also slider1's designer minimum,
        /// so the slider handlers skip the preview on that reset.
        /// </summary>
        public int iSlderVal = 0;
        private Point panPoint = new Point(0, 0);
        private TypeConst typeVal;
        public bool bActiveEffect = false;
        public bool bEffectsApply = false;


        DevComponents.DotNetBar.ProgressBarItem pb = null;
        DevComponents.DotNetBar.Bar bar = null;
        private BackgroundImageManager backgroundImageManager;
        private TelraTor.Class.clsGeneral cls;
        private ProgressbarForm progressbarform = null;

        private int MyPrivateProgressBarCounter = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ButtonX buttonX_CALCULATE;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private DevComponents.DotNetBar.Controls.Slider slider2;

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage image = null;
                // Works on a clone so originalimage stays untouched and each preview starts from
                // the source, not from the previous result.
                CloneCommand cmd = new CloneCommand();
                cmd.Run(originalimage);
                image = cmd.DestinationImage;



                if (cls == null)
                {
                    cls = new TelraTor.Class.clsGeneral();
                }

                // The copy and the before viewer's image go to cls.ResizeImage before the effect
                // runs. cls is created on the first preview and then reused.
                cls.ResizeImage(image, rasterImageViewerBefore.Image);

                // DoEffect catches its own exceptions and returns true on every path, so this
                // branch always runs.
                if (DoEffect(ref image))
                {
                    // The previous preview is disposed before being replaced; the after viewer is
                    // then pointed at the new image and repainted.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = image;

                    if (afterimage != null)
                    {
                        rasterImageViewerAfter.Image = afterimage;
                    }
                    rasterImageViewerAfter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                RasterImageChangedFlags flags;
                if (typeVal == TypeConst.ColoredPencil)
                {
                    // For colored pencil, angleA is integer-divided by 6 and raised to 2 when the
                    // result is below 2 and angleA is at least 1. So angleA 9 gives 1, which is
                    // raised to 2, angleA 30 gives 5, and angleA 0 stays 0.
                    int _mindimen = angleA / 6;
                    if (_mindimen < 2 && angleA >= 1)
                    {
                        _mindimen = 2;
                    }

                    // angleB is passed first and the scaled angleA second.
                    ColoredPencilCommand cmd = new ColoredPencilCommand(angleB, _mindimen);

                    flags = cmd.Run(effectedImage);
                }
                else if (typeVal == TypeConst.Fragment)
                {
                    // The fragment preview passes both slider values unscaled.
                    FragmentCommand cmd = new FragmentCommand(angleA, angleB);

                    flags = cmd.Run(effectedImage);
                }
                else if (typeVal == TypeConst.Ocean)
                {

                    OceanCommand cmd = new OceanCommand();
                    // The ocean preview uses angleA as the amplitude and angleB as the frequency
                    // directly.
                    cmd.Amplitude = angleA;
                    cmd.Frequency = angleB;
                    cmd.LowerTransparency = true;

                    flags = cmd.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
            return true;
        }

        /// <summary>
        /// Gives slider2 the range Min..Max at crVal and gives slider1 the maximum Max. For
        /// Fragment slider1 ends at Max, otherwise at crVal. Each Value assignment can raise
        /// ValueChanged, which re-renders the preview when the value is above the minimum, so
        /// typeVal and the viewers must be set before this runs.
        /// </summary>
        private void SetbyDots(int Min, int Max, int crVal)
        {
            try
            {
                slider2.Minimum = Min;
                slider2.Maximum = Max;
                slider2.Value = crVal;

                // crVal is written to slider1 before its new maximum is applied, then written
                // again in the branch below.
                slider1.Value = crVal;
                slider1.Maximum = Max;


                if (typeVal == TypeConst.Fragment)
                {
                    slider1.Value = Max;
                }
                else
                {
                    slider1.Value = crVal;


                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }



        }

        public void SetControls(TypeConst type, RasterImage newImage,RasterImageViewer beforeViewer,RasterImageViewer afterViewer ,BitmapViewer bmpOriginal,BitmapViewer bmpThumb ,DevComponents.DotNetBar.ProgressBarItem ProgressBar1, DevComponents.DotNetBar.Bar barProgress)
        {
            try
            {
                // typeVal is set first because SetbyDots and the slider handlers read it when the
                // slider values change further down.
                typeVal = type;
                CloneCommand cmd = new CloneCommand();
                RasterImageChangedFlags flags = cmd.Run(newImage);
                // Both images are set before any slider change can call UpdatePaintValues.
                // afterimage starts as a clone of the source.
                originalimage = newImage;
                afterimage = cmd.DestinationImage;

                // The new viewers are immediately replaced by the caller's viewers, so from here
                // on this control draws into the host's viewers.
                rasterImageViewerBefore = new RasterImageViewer();

                rasterImageViewerBefore = beforeViewer;

                rasterImageViewerAfter = new RasterImageViewer();
                rasterImageViewerAfter = afterViewer;

                rasterImageViewerBefore.BringToFront();
                rasterImageViewerAfter.BringToFront();

                bitmapViewerBefore = bmpOriginal;
                bitmapViewerAfter = bmpThumb;

                pb = ProgressBar1;
                bar = barProgress;

                bEffectsApply = true; //apply effect be default for all categories (i.e ColoredPencil, Fragment, Ocean)


                if (typeVal == TypeConst.ColoredPencil)
                {
                    label3.Text = (StringResourceTable.ReadInternedString(4119));
                    label2.Text = (StringResourceTable.ReadInternedString(4148));
                    label1.Text = (StringResourceTable.ReadInternedString(4167));

                    SetbyDots(1, 100, 50);

                    this.buttonX_CALCULATE.Text = (StringResourceTable.ReadInternedString(4178));
                    // Each effect sets iSlderVal to slider2's minimum.
                    iSlderVal = slider2.Minimum;



                }
                else if (typeVal == TypeConst.Fragment)
                {
                    label3.Text = (StringResourceTable.ReadInternedString(4219));
                    label2.Text = (StringResourceTable.ReadInternedString(4236));
                    label1.Text = (StringResourceTable.ReadInternedString(3194));
                    this.buttonX_CALCULATE.Text = (StringResourceTable.ReadInternedString(4249));

                    // Fragment sets its ranges directly instead of through SetbyDots. slider2
                    // keeps its designer minimum of 1, giving a range of 1 to 100 starting at 20,
                    // and slider1 starts at 100.
                    slider2.Maximum = 100;
                    slider1.Maximum = 100;
                    slider2.Value = 20;
                    slider1.Value = 100;
                    iSlderVal = slider2.Minimum;
                }
                else if (typeVal == TypeConst.Ocean)
                {
                    label3.Text = (StringResourceTable.ReadInternedString(3355));
                    label2.Text = (StringResourceTable.ReadInternedString(3336));
                    label1.Text = (StringResourceTable.ReadInternedString(3292));
                    this.buttonX_CALCULATE.Text = (StringResourceTable.ReadInternedString(3608));

                    SetbyDots(1, 100, 15);
                    iSlderVal = slider2.Minimum;

                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }



        /// <summary>
        /// Drives the host's progress item from command progress. Below 100 percent the item is
        /// shown, the bar layout is recalculated and the value is set. At 100 or above the item is
        /// reset to 0 and hidden.
        /// </summary>
        private void rasterCodecs_Progress(object sender, RasterCommandProgressEventArgs e)
        {
            try
            {
                if (e.Percent < 100)
                {
                    pb.Visible = true;

                    bar.RecalcLayout();

                    pb.Value = e.Percent;
                    pb.Maximum = 100;
                }
                else
                    if (e.Percent >= 100)
                    {
                        pb.Value = 0;

                        pb.Visible = false;
                    }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        /// <summary>
        /// Both slider handlers read both sliders, so angleA and angleB stay in step whichever
        /// slider moved. The moved slider's text shows its value, and the preview is recomputed
        /// only when that value is above the slider's minimum.
        /// </summary>
        private void OnSlider2ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                angleA = slider2.Value;
                angleB = slider1.Value;
                slider2.Text = angleA.ToString();

                if (slider2.Value > slider2.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        private void OnSlider1ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                angleA = slider2.Value;
                angleB = slider1.Value;
                slider1.Text = angleB.ToString();

                if (slider1.Value > slider1.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        /// <summary>
        /// Writes one block named after label3's text: each slider value paired with its label,
        /// then label3's text joined with the function string, and a separator after the block
        /// closes. Its own failures go only to LogError and never back into log_data, so a logging
        /// error cannot recurse.
        /// </summary>
        void log_data(Session session, string function)
        {
            try
            {
                using (IDisposable m = session.EnterMethod(label3.Text))
                {
                    session.LogInt(label3.Text + (StringResourceTable.ReadInternedString(1197)) + label2.Text, slider2.Value);
                    session.LogInt(label3.Text + (StringResourceTable.ReadInternedString(1197)) + label1.Text, slider1.Value);
                    session.LogMessage(label3.Text + function);
                }

                session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

            }
        }

        private void buttonX_CALCULATE_Click(object sender, EventArgs e)
        {

            string SFilePath = string.Empty;
            try
            {
                if (typeVal == TypeConst.ColoredPencil)
                {
                    ColoredPencilCommand command = new ColoredPencilCommand();
                    // Only the colored pencil command reports progress. Removing the handler with
                    // a new delegate instance works because delegates compare equal by target and
                    // method.
                    command.Progress += new EventHandler<RasterCommandProgressEventArgs>(rasterCodecs_Progress);
                    // Unlike the preview, Dimension gets angleA without the divide-by-6 step.
                    command.Dimension = angleA;
                    command.Ratio = angleB;
                    command.Run(rasterImageViewerBefore.Image);

                    command.Progress -= new EventHandler<RasterCommandProgressEventArgs>(rasterCodecs_Progress);


                    log_data(AppState.Logger2, (StringResourceTable.ReadInternedString(1200)));

                }
                else if (typeVal == TypeConst.Fragment)
                {
                    // The fragment offset is scaled by the integer ratio of the before image
                    // height to the after image height. Heights 600 and 100 give a factor of 6, so
                    // angleA 20 becomes 120. A before image shorter than the after image gives a
                    // factor of 0.
                    FragmentCommand cmd = new FragmentCommand(angleA * (rasterImageViewerBefore.Image.Height / rasterImageViewerAfter.Image.Height), angleB);

                    cmd.Run(rasterImageViewerBefore.Image);
                }
                else if (typeVal == TypeConst.Ocean)
                {
                    OceanCommand cmd = new OceanCommand();
                    // The preview runs on a sixth-size copy: the amplitude (pixels) grows six times
                    // with the image, the frequency (waves down the reflection) stays as previewed.
                    cmd.Amplitude = angleA * 6;
                    cmd.Frequency = angleB;
                    cmd.LowerTransparency = true;

                    cmd.Run(rasterImageViewerBefore.Image);
                }
                // After the full-size effect, the floater and both regions are cleared and
                // AppState.IsProcessing is reset.
                rasterImageViewerBefore.FloaterImage = null;

                rasterImageViewerBefore.Image.MakeRegionEmpty();
                rasterImageViewerAfter.Image.MakeRegionEmpty();

                bEffectsApply = true;

                AppState.IsProcessing = false;

                // Resetting both sliders to their minimum returns the panel to its start position
                // without rendering a new preview.
                slider2.Value = iSlderVal;
                slider1.Value = iSlderVal;

                if (backgroundImageManager == null)
                {
                    backgroundImageManager = new BackgroundImageManager();
                }

                // After SaveViewerBackground is given both viewers, the before bitmap viewer
                // reloads from PowerStudio.sBackImageFile. The after bitmap viewer then gets the
                // same Bitmap object, so both show one shared image.
                string pictureflowdata = backgroundImageManager.EnsureWorkingFolder();

                backgroundImageManager.SaveViewerBackground(rasterImageViewerBefore, rasterImageViewerAfter);

                bitmapViewerBefore.Bitmap.Load(PowerStudio.sBackImageFile);

                bitmapViewerAfter.Bitmap = bitmapViewerBefore.Bitmap;
                bool ff = rasterImageViewerBefore.Focus();

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError((ex.ToString()));

                log_data(AppState.Logger, (StringResourceTable.ReadInternedString(975)));

            }
        }

        /// <summary>
        /// Disposes only the designer components; the static images and the host's viewers are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both sliders start with a range of 1 to 400 at value 1 and are wired to
        /// the handlers that rebuild the preview. The names and texts of the labels, the button and
        /// the control come from StringResourceTable.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonX_CALCULATE = new DevComponents.DotNetBar.ButtonX();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.slider2 = new DevComponents.DotNetBar.Controls.Slider();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 57);
            this.label1.Name = StringResourceTable.ReadInternedString(4278);
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = StringResourceTable.ReadInternedString(4167);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = StringResourceTable.ReadInternedString(4295);
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = StringResourceTable.ReadInternedString(4148);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = StringResourceTable.ReadInternedString(602);
            this.label3.Size = new System.Drawing.Size(43, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = StringResourceTable.ReadInternedString(4320);
            // 
            // buttonX_CALCULATE
            // 
            this.buttonX_CALCULATE.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_CALCULATE.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_CALCULATE.Location = new System.Drawing.Point(84, 85);
            this.buttonX_CALCULATE.Name = StringResourceTable.ReadInternedString(3366);
            this.buttonX_CALCULATE.Size = new System.Drawing.Size(134, 23);
            this.buttonX_CALCULATE.TabIndex = 17;
            this.buttonX_CALCULATE.Text = StringResourceTable.ReadInternedString(3397);
            this.buttonX_CALCULATE.Click += new System.EventHandler(this.buttonX_CALCULATE_Click);
            // 
            // slider1
            // 
            this.slider1.FocusCuesEnabled = false;
            this.slider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slider1.LabelWidth = 25;
            this.slider1.Location = new System.Drawing.Point(73, 49);
            this.slider1.Maximum = 400;
            this.slider1.Minimum = 1;
            this.slider1.Name = StringResourceTable.ReadInternedString(4331);
            this.slider1.Size = new System.Drawing.Size(145, 30);
            this.slider1.TabIndex = 16;
            this.slider1.Text = StringResourceTable.ReadInternedString(1727);
            this.slider1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slider1.Value = 1;
            this.slider1.ValueChanged += new System.EventHandler(this.OnSlider1ValueChanged);
            // 
            // slider2
            // 
            this.slider2.FocusCuesEnabled = false;
            this.slider2.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slider2.LabelWidth = 25;
            this.slider2.Location = new System.Drawing.Point(73, 25);
            this.slider2.Maximum = 400;
            this.slider2.Minimum = 1;
            this.slider2.Name = StringResourceTable.ReadInternedString(4350);
            this.slider2.Size = new System.Drawing.Size(145, 30);
            this.slider2.TabIndex = 15;
            this.slider2.Text = StringResourceTable.ReadInternedString(1727);
            this.slider2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slider2.Value = 1;
            this.slider2.ValueChanged += new System.EventHandler(this.OnSlider2ValueChanged);
            // 
            // fragmentEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonX_CALCULATE);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.slider2);
            this.Name = StringResourceTable.ReadInternedString(4377);
            this.Size = new System.Drawing.Size(225, 114);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
