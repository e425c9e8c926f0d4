/*
 * Provides a panel that previews and applies a shear effect to an image with the imaging library's
 * ShearCommand. SetControls or the full constructor stores the source image and the before/after
 * viewers. Each change to angle, direction or fill colour re-clones the stored original, shears
 * the copy through DoEffect and shows it in the after viewer. The submit button shears the before
 * viewer's image in place and makes it the new original. It then saves the viewer background,
 * reloads the bitmap viewers and resets the slider. The static originalimage and afterimage are
 * shared by every instance of the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Aurigma.GraphicsMill.WinControls;

using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LogicNP.CryptoLogger;
using TelraTor.Class;
using Support;

namespace TelraTor
{
    /// <summary>
    /// The shear parameters live in the public Angle, Horizontal and Fillcolor fields, and every
    /// ShearCommand built here reads them.
    /// </summary>
    public sealed class ShearImage : UserControl
    {
        /// <summary>
        /// Holds the slider value times 100, so the slider's range of -45 to 45 gives -4500 to
        /// 4500.
        /// </summary>
        public int Angle = 0;
        public bool Horizontal = true;
        public RasterColor Fillcolor;
        private static int currentM = 0;
        private static bool bactivetab = false;
        private static RasterColor colfill;


        /// <summary>
        /// Static, so a second instance that calls SetControls replaces the image every other
        /// instance previews from.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Holds the current preview image; UpdatePaintValues disposes the old one before replacing
        /// it.
        /// </summary>
        public static RasterImage afterimage;
        private RasterImageViewer beforeR;
        private RasterImageViewer afterR;
        private BitmapViewer bViewer;
        private BitmapViewer bThumb;
        public bool bActiveEffect = false;
        /// <summary>
        /// Set by btnSubmit_Click just before it resets the slider, so the slider handler skips
        /// rebuilding the preview once and then clears the flag.
        /// </summary>
        public bool bEffectsApply = false;
        /// <summary>
        /// The value btnSubmit_Click resets the slider to after applying the effect.
        /// </summary>
        public int iSlderVal = 0;
        private BackgroundImageManager backgroundManager;
        private clsGeneral clsGen;

        private IContainer components = null;
        private Slider trkSlider;
        private CheckBoxX chkhorzntl;
        private CheckBoxX chkverticle;
        private ButtonX btnSubmit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private ColorPickerButton btnColorpicker;

        public ShearImage()
        {
            InitializeComponent();
            try
            {

                // Centres the button horizontally: with the designer width 207 and button width
                // 134, the left edge is (207 - 134) / 2 = 36.
                this.btnSubmit.Location = new Point((this.Width - btnSubmit.Width) / 2, this.btnSubmit.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }
      

        /// <summary>
        /// Does the same setup as SetControls but without the bitmap viewers, so it leaves bViewer
        /// and bThumb unset.
        /// </summary>
        public ShearImage(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer
            , RasterImageViewer imgSingleView, System.Windows.Forms.Panel panl1, System.Windows.Forms.Panel panl2)
        {
            try
            {
                InitializeComponent();
                CloneCommand cloneCommand = new CloneCommand();
                cloneCommand.Run(newImage);

                // The caller's image is kept by reference as the original, and only the preview
                // gets an independent clone.
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;

                this.beforeR = new RasterImageViewer();
                this.beforeR = beforeViewer;
                this.afterR = new RasterImageViewer();
                this.afterR = afterViewer;

                this.beforeR.BringToFront();
                this.afterR.BringToFront();
                bActiveEffect = true;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Rebuilds the preview from scratch each time, so the shears are never stacked: the stored
        /// original is cloned and passed to clsGen.ResizeImage with the before viewer's image. The
        /// copy is then sheared and becomes the after viewer's image.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage filteredImage;
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags resultCommand = cloneCommand.Run(originalimage);

                filteredImage = cloneCommand.DestinationImage;
                if (clsGen == null)
                {
                    clsGen = new clsGeneral();
                }
                clsGen.ResizeImage(filteredImage, beforeR.Image);
                if (DoEffect(ref filteredImage))
                {                   
                    // The previous preview is disposed only after DoEffect succeeds, so the after
                    // viewer never shows a disposed image.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = filteredImage;                   
                    if (afterimage != null)
                    {
                        afterR.Image = afterimage;
                    }
                    afterR.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Shears the given image in place with the current Angle, Horizontal and Fillcolor. The
        /// result is always true, because a failure is logged and swallowed, so the caller still
        /// shows the image as it is.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                ShearCommand sheareffect = new ShearCommand(Angle, Horizontal, Fillcolor);
                RasterImageChangedFlags result = sheareffect.Run(effectedImage);
            }

            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        /// <summary>
        /// Mirrors the slider value into its text and derives Angle, so a slider value of 20 gives
        /// an Angle of 2000.
        /// </summary>
        private void trkSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                trkSlider.Text = this.trkSlider.Value.ToString();
                Angle = trkSlider.Value * 100;

                colfill = Fillcolor;               
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
                bEffectsApply = false;

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Wired to the horizontal option's CheckedChanged; it only rebuilds the preview and does
        /// not update Horizontal.
        /// </summary>
        private void BrightnessEffect_SingleValueChanged(Object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Wired to the vertical option's CheckedChanged. Horizontal is read from the horizontal
        /// option whichever control raised the event.
        /// </summary>
        private void chkhorzntl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Horizontal = chkhorzntl.Checked;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes the panel title, slider value, selected colour, chosen direction and the action
        /// name inside one method scope of the given session, then a separator.
        /// </summary>
        private void LogEffectActions(Session eSession, string ActionName)
        {
            try
            {
                using (eSession.EnterMethod(label1.Text))
                {
                    eSession.LogInt(label1.Text + StringResourceTable.ReadInternedString(1197) + label2.Text, trkSlider.Value);
                    eSession.LogString(label1.Text + StringResourceTable.ReadInternedString(1197) + label3.Text, btnColorpicker.SelectedColor.ToString());
                    if (chkhorzntl.Checked)
                    {
                        eSession.LogString(label1.Text + StringResourceTable.ReadInternedString(1197) + label4.Text, chkhorzntl.Text);
                    }
                    else if (chkverticle.Checked)
                    {
                        eSession.LogString(label1.Text + StringResourceTable.ReadInternedString(1197) + label4.Text, chkverticle.Text);
                    }
                    eSession.LogMessage(label1.Text + ActionName);
                }
                eSession.LogSeparator();
            }
            catch (Exception ex)
            {
                // Logs the error directly rather than calling this method again, which could fail
                // the same way and recurse.
                AppState.Logger.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Commits the effect: the before viewer's image is sheared directly, not copied from the
        /// preview.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                ShearCommand sheareffect = new ShearCommand(Angle, Horizontal, Fillcolor);
                RasterImageChangedFlags effect = sheareffect.Run(beforeR.Image);
                LogEffectActions(AppState.Logger2, StringResourceTable.ReadInternedString(1200));


                // Clears the floater and both selection regions, then makes the sheared image the
                // base for later previews.
                beforeR.FloaterImage = null;
                beforeR.Image.MakeRegionEmpty();
                afterR.Image.MakeRegionEmpty();
                originalimage = beforeR.Image;
                // Set before the slider reset so that reset does not rebuild the preview from the
                // newly sheared original.
                bEffectsApply = true;
                this.trkSlider.Value = iSlderVal;
                if (backgroundManager == null)
                {
                    backgroundManager = new BackgroundImageManager();
                }                

                // The background is saved first, and then the bitmap viewer reloads it from
                // PowerStudio.sBackImageFile, with the thumbnail sharing the same bitmap.
                string xmlfilepath = backgroundManager.EnsureWorkingFolder();
                backgroundManager.SaveViewerBackground(beforeR, afterR);
                bViewer.Bitmap.Load(PowerStudio.sBackImageFile);
                bThumb.Bitmap = bViewer.Bitmap;
                AppState.IsProcessing = false;
                bool bval = beforeR.Focus();


            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Must be called before the panel is used, since it stores the viewers, the source image
        /// and the preview clone that the handlers read.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer,BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags resultCommand =  cloneCommand.Run(newImage);

                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;
                beforeR = new RasterImageViewer();
                beforeR = beforeViewer;
                afterR = new RasterImageViewer();
                afterR = afterViewer;
                this.beforeR.BringToFront();
                this.afterR.BringToFront();
                bViewer = bmpOriginal;
               bThumb = bmpThumb;
                bActiveEffect = true;
                // These settings can raise the colour, direction and slider handlers, which set
                // Fillcolor and Angle and rebuild the preview. The slider starts at 20, while
                // iSlderVal is the value a later submit resets it to.
                this.btnColorpicker.SelectedColor = Color.Black;
                this.chkhorzntl.Checked = true;
                this.trkSlider.Value = 20;
                iSlderVal = 0;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void btnColorpicker_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Converts the picked colour for the library; it fills the area the shear
                // uncovers.
                Fillcolor = new RasterColor(btnColorpicker.SelectedColor);
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEffectActions(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Disposes only the designer container; the shared static images are left alone.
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
        /// The slider is limited to -45 through 45, and the horizontal option starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShearImage));
            this.trkSlider = new Slider();
            this.chkhorzntl = new CheckBoxX();
            this.chkverticle = new CheckBoxX();
            this.btnSubmit = new ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnColorpicker = new ColorPickerButton();
            this.SuspendLayout();
            // 
            // trkSlider
            // 
            this.trkSlider.FocusCuesEnabled = false;
            this.trkSlider.LabelPosition = eSliderLabelPosition.Right;
            this.trkSlider.LabelWidth = 25;
            this.trkSlider.Location = new Point(59, 25);
            this.trkSlider.Maximum = 45;
            this.trkSlider.Minimum = -45;
            this.trkSlider.Name = StringResourceTable.ReadInternedString(28617);
            this.trkSlider.Size = new Size(145, 30);
            this.trkSlider.TabIndex = 5;
            this.trkSlider.Text = StringResourceTable.ReadInternedString(1727);
            this.trkSlider.TextColor = Color.FromArgb(64, 64, 64);
            this.trkSlider.Value = 0;
            this.trkSlider.ValueChanged += new EventHandler(this.trkSlider_ValueChanged);
            // 
            // chkhorzntl
            // 
            this.chkhorzntl.AutoSize = true;
            this.chkhorzntl.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.chkhorzntl.Checked = true;
            this.chkhorzntl.CheckState = CheckState.Checked;
            this.chkhorzntl.CheckValue = StringResourceTable.ReadInternedString(3792);
            this.chkhorzntl.FocusCuesEnabled = false;
            this.chkhorzntl.Location = new Point(58, 83);
            this.chkhorzntl.Name = StringResourceTable.ReadInternedString(28646);
            this.chkhorzntl.Size = new Size(71, 15);
            this.chkhorzntl.TabIndex = 7;
            this.chkhorzntl.Text = StringResourceTable.ReadInternedString(20573);
            this.chkhorzntl.CheckedChanged += new EventHandler(this.BrightnessEffect_SingleValueChanged);
            // 
            // chkverticle
            // 
            this.chkverticle.AutoSize = true;
            this.chkverticle.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.chkverticle.FocusCuesEnabled = false;
            this.chkverticle.Location = new Point(138, 83);
            this.chkverticle.Name = StringResourceTable.ReadInternedString(28683);
            this.chkverticle.Size = new Size(58, 15);
            this.chkverticle.TabIndex = 8;
            this.chkverticle.Text = StringResourceTable.ReadInternedString(20617);
            this.chkverticle.CheckedChanged += new EventHandler(this.chkhorzntl_CheckedChanged);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleRole = AccessibleRole.PushButton;
            this.btnSubmit.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnSubmit.Location = new Point(66, 117);
            this.btnSubmit.Name = StringResourceTable.ReadInternedString(28716);
            this.btnSubmit.Size = new Size(134, 23);
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.Text = StringResourceTable.ReadInternedString(28753);
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(5, 5);
            this.label1.Name = StringResourceTable.ReadInternedString(602);
            this.label1.Size = new Size(49, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = StringResourceTable.ReadInternedString(28776);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 33);
            this.label2.Name = StringResourceTable.ReadInternedString(28787);
            this.label2.Size = new Size(34, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = StringResourceTable.ReadInternedString(20938);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 59);
            this.label3.Name = StringResourceTable.ReadInternedString(18530);
            this.label3.Size = new Size(46, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = StringResourceTable.ReadInternedString(18555);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 83);
            this.label4.Name = StringResourceTable.ReadInternedString(28804);
            this.label4.Size = new Size(49, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = StringResourceTable.ReadInternedString(28179);
            // 
            // btnColorpicker
            // 
            this.btnColorpicker.AccessibleRole = AccessibleRole.PushButton;
            this.btnColorpicker.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnColorpicker.Image = ((Image)(resources.GetObject(StringResourceTable.ReadInternedString(28829))));
            this.btnColorpicker.Location = new Point(61, 54);
            this.btnColorpicker.Name = StringResourceTable.ReadInternedString(28872);
            this.btnColorpicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnColorpicker.Size = new Size(37, 23);
            this.btnColorpicker.TabIndex = 14;
            this.btnColorpicker.SelectedColorChanged += new EventHandler(this.btnColorpicker_SelectedColorChanged);
            // 
            // ShearImage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.btnColorpicker);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.chkverticle);
            this.Controls.Add(this.chkhorzntl);
            this.Controls.Add(this.trkSlider);
            this.Name = StringResourceTable.ReadInternedString(28903);
            this.Size = new Size(207, 144);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
