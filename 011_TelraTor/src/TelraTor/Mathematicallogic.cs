/*
 * Lets the user preview and apply a LEADTOOLS mathematical-logic filter to an image shown in two
 * viewers that the host supplies. The host passes the image, the viewers and two bitmap viewers
 * through the second constructor or SetControls. These keep the source image in a static field and
 * a clone as the preview. Each slider move re-clones the source, runs the filter with the slider's
 * factor and swaps the result into the after viewer. Apply runs the filter on the before viewer's
 * own image, makes that the new source, resets the slider, saves the viewer backgrounds and
 * reloads the bitmap viewers from a file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Printing;

using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Core;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using TelraTor.Class;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
    public sealed class Mathematicallogic : UserControl
    {
        /// <summary>
        /// The preview path (DoEffect) and the Apply handler both use this constant, so they run
        /// the filter with the same flag bits; changing it changes both.
        /// </summary>
        private const ApplyMathematicalLogicCommandFlags MathLogicFlags = (ApplyMathematicalLogicCommandFlags)0x0700;

        /// <summary>
        /// These fields are static, so every instance shares them. originalimage is the source that
        /// each preview is cloned from, and afterimage is the preview currently shown, which is
        /// disposed when it is replaced.
        /// </summary>
        public static RasterImage originalimage;
        public static RasterImage afterimage;
        private RasterImageViewer rasterViewerbefore;
        private RasterImageViewer rasterViewerafter;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerorign;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpviewertumb;
        public int factorValue;
        /// <summary>
        /// Apply sets bEffectsApply so that the slider reset it performs does not redraw a preview;
        /// the next ValueChanged clears it. iSlderVal is the value the slider is reset to after
        /// Apply.
        /// </summary>
        public bool bEffectsApply;
        public bool bActiveEffect;
        public int iSlderVal;
        BackgroundImageManager ResManager;
        clsGeneral objclsGeneral;
        private System.ComponentModel.IContainer components;
        private Slider sliderFactor;
        private ButtonX backBtn;
        private Label lblEffectsName;
        private Label lblFactor;
        private Panel panel1 = new Panel();
        private Panel panel2 = new Panel();

        /// <summary>
        /// This constructor receives no viewers. It only centres the Apply button: with the
        /// designer width of 225 and a button width of 134, x = (225 - 134) / 2 = 45.
        /// </summary>
        public Mathematicallogic()
        {
            InitializeComponent();
            try
            {
                backBtn.Location = new System.Drawing.Point((this.Width - backBtn.Width) / 2, backBtn.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: InitializeComponent()");
            }
        }

        /// <summary>
        /// The source image is kept by reference, and only afterimage is a clone. The after viewer
        /// is brought to the front second, so it ends up on top of the before viewer.
        /// </summary>
        public Mathematicallogic(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                InitializeComponent();
                CloneCommand command = new CloneCommand();
                command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;


                this.rasterViewerbefore = new RasterImageViewer();
                this.rasterViewerbefore = beforeViewer;
                this.rasterViewerafter = new RasterImageViewer();
                this.rasterViewerafter = afterViewer;
                rasterViewerbefore.BringToFront();
                rasterViewerafter.BringToFront();
                this.bmpViewerorign = bmpOriginal;
                this.bmpviewertumb = bmpThumb;
                bActiveEffect = true;

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: Rostmpl(...)");
            }

        }

        /// <summary>
        /// Each call starts from a fresh clone of originalimage, so the filter runs once at the
        /// current factor instead of compounding over successive slider moves.
        /// </summary>
        protected void UpdatePaintValues()
        {

            try
            {
                RasterImage effectedImage;
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags flags;
                flags = cloneCommand.Run(originalimage);
                effectedImage = cloneCommand.DestinationImage;
                if (objclsGeneral == null)
                {
                    objclsGeneral = new clsGeneral();
                }
                // The clone is passed together with the before viewer's image to
                // clsGeneral.ResizeImage before it is filtered.
                objclsGeneral.ResizeImage(effectedImage, rasterViewerbefore.Image);

                if (DoEffect(ref effectedImage))
                {
                    // The previous preview is disposed before the new one takes its place, so only
                    // one preview image is held at a time.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;
                    if (afterimage != null)
                    {
                        rasterViewerafter.Image = afterimage;
                    }
                    rasterViewerafter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: UpdatePaintValues()");
            }

        }
        /// <summary>
        /// Runs the filter in place on the image passed in; the ref parameter is not reassigned.
        /// Exceptions are logged, and the method returns true on every path.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {

                ApplyMathematicalLogicCommand mathLogicFilter = new ApplyMathematicalLogicCommand();
                mathLogicFilter.Factor = factorValue;
                mathLogicFilter.Flags = MathLogicFlags;
                RasterImageChangedFlags flags = mathLogicFilter.Run(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: DoEffect(ref RasterImage effectedImage)");
            }
            return (true);
        }

        /// <summary>
        /// Copies the slider value into factorValue, which both DoEffect and Apply read. It redraws
        /// the preview unless Apply has just set bEffectsApply, and it clears that flag afterwards
        /// either way.
        /// </summary>
        private void trackBarMathematicalLogic_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                factorValue = sliderFactor.Value;
                sliderFactor.Text = factorValue.ToString();
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
                bEffectsApply = false;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: sliderFactor_ValueChanged(object sender, EventArgs e)");
            }

        }

        /// <summary>
        /// Inside an EnterMethod scope on Logger2, named after the effect label, it logs the slider
        /// value under the effect and factor labels and then the message. It adds a separator after
        /// the scope, and its own exceptions are logged, not rethrown.
        /// </summary>
        private void LogMessage(Session log, string str)
        {

            try
            {
                using (AppState.Logger2.EnterMethod(lblEffectsName.Text))
                {
                    log.LogInt(lblEffectsName.Text + lblFactor.Text, sliderFactor.Value);
                    log.LogMessage(lblEffectsName.Text + str);
                }
                log.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());

            }
        }

        private void applyBtn_Click(object sender, EventArgs e)
        {
            String str = string.Empty;
            try
            {
                ApplyMathematicalLogicCommand mathLogicFilter = new ApplyMathematicalLogicCommand();
                mathLogicFilter.Factor = factorValue;
                mathLogicFilter.Flags = MathLogicFlags;
                // The filter changes the image shown in the before viewer itself, not a clone, so
                // the effect becomes permanent at the current factor.
                RasterImageChangedFlags flags = mathLogicFilter.Run(rasterViewerbefore.Image);

                LogMessage(AppState.Logger2, "applyBtn_Click(object sender, EventArgs e)");
                rasterViewerbefore.FloaterImage = null;// To empty Floater image which is restricting to finalise the effected image.
                rasterViewerbefore.Image.MakeRegionEmpty();
                rasterViewerafter.Image.MakeRegionEmpty();
                // The filtered before image becomes the new source, so later previews build on the
                // applied result.
                originalimage = rasterViewerbefore.Image;
                // bEffectsApply must be set before the slider is reset on the next line, because
                // that reset raises ValueChanged and would otherwise redraw a preview from the new
                // source.
                bEffectsApply = true;
                sliderFactor.Value = iSlderVal;
                if (ResManager == null)
                {
                    ResManager = new BackgroundImageManager();
                }
                string sFolder = ResManager.EnsureWorkingFolder();
                ResManager.SaveViewerBackground(rasterViewerbefore, rasterViewerafter);

                AppState.IsProcessing = false;
                // Both bitmap viewers are reloaded from PowerStudio.sBackImageFile; the thumbnail
                // viewer is given the same Bitmap object, not a copy.
                bmpViewerorign.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpviewertumb.Bitmap = bmpViewerorign.Bitmap;
                bool bResult = rasterViewerbefore.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: applyBtn_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Setting the slider to 150 raises ValueChanged, which draws an initial preview at factor
        /// 150 if the viewers are already assigned. iSlderVal takes the slider minimum of 100.
        /// </summary>
        private void MathematicalLogic_Load(object sender, EventArgs e)
        {
            try
            {
                lblEffectsName.Text = "MathematicalLogic";
                this.backBtn.AutoSize = true;
                sliderFactor.Value = 150;
                iSlderVal = sliderFactor.Minimum;
                this.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: Sharpness_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Does the same work as the second constructor plus the Load settings, so an existing
        /// instance can be pointed at a new image and new viewers. Setting the slider to 150
        /// redraws the preview only if the slider's value actually changes.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand command = new CloneCommand();
                RasterImageChangedFlags flags = command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;


                this.rasterViewerbefore = new RasterImageViewer();
                this.rasterViewerbefore = beforeViewer;
                this.rasterViewerafter = new RasterImageViewer();
                this.rasterViewerafter = afterViewer;
                rasterViewerbefore.BringToFront();
                rasterViewerafter.BringToFront();
                this.bmpViewerorign = bmpOriginal;
                this.bmpviewertumb = bmpThumb;
                bActiveEffect = true;

                lblEffectsName.Text = "MathematicalLogic";
                this.backBtn.AutoSize = true;
                sliderFactor.Value = 150;
                iSlderVal = sliderFactor.Minimum;
            }

            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Sharpness.cs point: SetControls(...)");
            }
        }//End SetControls()

        /// <summary>
        /// Only the designer container is disposed here; the static images stay alive.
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
        /// The slider ranges from 100 to 300, starts at 100 and drives the factor. The button,
        /// shown as "Apply", is wired to applyBtn_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderFactor = new DevComponents.DotNetBar.Controls.Slider();
            this.backBtn = new DevComponents.DotNetBar.ButtonX();
            this.lblEffectsName = new System.Windows.Forms.Label();
            this.lblFactor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sliderFactor
            // 
            this.sliderFactor.FocusCuesEnabled = false;
            this.sliderFactor.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderFactor.LabelWidth = 28;
            this.sliderFactor.Location = new System.Drawing.Point(72, 25);
            this.sliderFactor.Maximum = 300;
            this.sliderFactor.Minimum = 100;
            this.sliderFactor.Name = "sliderFactor";
            this.sliderFactor.Size = new System.Drawing.Size(145, 30);
            this.sliderFactor.TabIndex = 1;
            this.sliderFactor.Text = "100";
            this.sliderFactor.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderFactor.Value = 100;
            this.sliderFactor.ValueChanged += new System.EventHandler(this.trackBarMathematicalLogic_ValueChanged);
            // 
            // backBtn
            // 
            this.backBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.backBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.backBtn.Location = new System.Drawing.Point(83, 65);
            this.backBtn.Name = "backBtn";
            this.backBtn.Size = new System.Drawing.Size(134, 23);
            this.backBtn.TabIndex = 1;
            this.backBtn.Text = "Apply";
            this.backBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // lblEffectsName
            // 
            this.lblEffectsName.AutoSize = true;
            this.lblEffectsName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectsName.Location = new System.Drawing.Point(5, 5);
            this.lblEffectsName.Name = "lblEffectsName";
            this.lblEffectsName.Size = new System.Drawing.Size(51, 16);
            this.lblEffectsName.TabIndex = 2;
            this.lblEffectsName.Text = "Effects";
            // 
            // lblFactor
            // 
            this.lblFactor.AutoSize = true;
            this.lblFactor.Location = new System.Drawing.Point(6, 33);
            this.lblFactor.Name = "lblFactor";
            this.lblFactor.Size = new System.Drawing.Size(37, 13);
            this.lblFactor.TabIndex = 3;
            this.lblFactor.Text = "Factor";
            // 
            // Mathematicallogic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblFactor);
            this.Controls.Add(this.lblEffectsName);
            this.Controls.Add(this.backBtn);
            this.Controls.Add(this.sliderFactor);
            this.Name = "Mathematicallogic";
            this.Size = new System.Drawing.Size(225, 98);
            this.Load += new System.EventHandler(this.MathematicalLogic_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }//End Mathematicallogic Class.
}
