/*
 * Previews and applies a glass special effect to an image shown in two imaging-library viewers.
 * SetControls, or the six-argument constructor, connects the before and after viewers and clones
 * the source image; SetControls also sets the slider ranges from the image. Each slider change
 * stores its value and, unless an apply has just happened, re-clones the original, runs the glass
 * command on the copy and shows the result in the after viewer. Apply runs the same command on the
 * before viewer's own image, makes that image the new original, saves the viewer background and
 * refreshes the bitmap viewers. The two image fields are static, so every instance shares them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Panel = System.Windows.Forms.Panel;

using Support;

namespace TelraTor
{
    public sealed class GlassEffects : System.Windows.Forms.UserControl
    {
        #region Variables

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls without binding any viewer, so SetControls has to run before a
        /// slider or Apply can do any work.
        /// </summary>
        public GlassEffects()
        {
            InitializeComponent();
            try
            {
                // Centres the Apply button horizontally and keeps its y of 84. With the designer
                // sizes 220 and 134, x = (220 - 134) / 2 = 43.
                btnApply.Location = new Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y);
            }
            catch (Exception ex)
            {
                // Failures go to the error log first, then to the effect log along with the
                // current slider values.
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        #endregion Variables

        #region Component Designer generated code

        /// <summary>
        /// Both sliders start at minimum 2 and value 2. Their ValueChanged events feed the width
        /// and height handlers, and a click on either one clears bEffectsApply so the preview can
        /// run again.
        /// </summary>
        private void InitializeComponent()
        {
            this.sldrWidth = new Slider();
            this.sldrHeight = new Slider();
            this.btnApply = new ButtonX();
            this.lbl_header = new System.Windows.Forms.Label();
            this.lbl_Width = new System.Windows.Forms.Label();
            this.lbl_Height = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sldrWidth
            // 
            this.sldrWidth.FocusCuesEnabled = false;
            this.sldrWidth.LabelPosition = eSliderLabelPosition.Right;
            this.sldrWidth.LabelWidth = 25;
            this.sldrWidth.Location = new Point(67, 25);
            this.sldrWidth.Minimum = 2;
            this.sldrWidth.Name = StringResourceTable.ReadInternedString(18974);
            this.sldrWidth.Size = new Size(145, 30);
            this.sldrWidth.TabIndex = 2;
            this.sldrWidth.Text = StringResourceTable.ReadInternedString(1727);
            this.sldrWidth.TextColor = Color.FromArgb(64, 64, 64);
            this.sldrWidth.Value = 2;
            this.sldrWidth.ValueChanged += new EventHandler(this.cboAngle_SelectedIndexChanged);
            this.sldrWidth.Click += new EventHandler(this.newImgEffect_Class_MouseDown);
            // 
            // sldrHeight
            // 
            this.sldrHeight.FocusCuesEnabled = false;
            this.sldrHeight.LabelPosition = eSliderLabelPosition.Right;
            this.sldrHeight.LabelWidth = 25;
            this.sldrHeight.Location = new Point(67, 49);
            this.sldrHeight.Minimum = 2;
            this.sldrHeight.Name = StringResourceTable.ReadInternedString(149031);
            this.sldrHeight.Size = new Size(145, 30);
            this.sldrHeight.TabIndex = 2;
            this.sldrHeight.Text = StringResourceTable.ReadInternedString(1727);
            this.sldrHeight.TextColor = Color.FromArgb(64, 64, 64);
            this.sldrHeight.Value = 2;
            this.sldrHeight.ValueChanged += new EventHandler(this.cboDepth_SelectedIndexChanged);
            this.sldrHeight.Click += new EventHandler(this.newImgEffect_Class_MouseDown);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = AccessibleRole.PushButton;
            this.btnApply.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new Point(76, 84);
            this.btnApply.Name = StringResourceTable.ReadInternedString(187601);
            this.btnApply.Size = new Size(134, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = StringResourceTable.ReadInternedString(187658);
            this.btnApply.Click += new EventHandler(this.btn_ok_Click);
            // 
            // lbl_header
            // 
            this.lbl_header.AutoSize = true;
            this.lbl_header.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lbl_header.Location = new Point(5, 5);
            this.lbl_header.Name = StringResourceTable.ReadInternedString(602);
            this.lbl_header.Size = new Size(91, 16);
            this.lbl_header.TabIndex = 4;
            this.lbl_header.Text = StringResourceTable.ReadInternedString(187695);
            // 
            // lbl_Width
            // 
            this.lbl_Width.AutoSize = true;
            this.lbl_Width.Location = new Point(6, 33);
            this.lbl_Width.Name = StringResourceTable.ReadInternedString(18807);
            this.lbl_Width.Size = new Size(55, 13);
            this.lbl_Width.TabIndex = 5;
            this.lbl_Width.Text = StringResourceTable.ReadInternedString(144814);
            // 
            // lbl_Height
            // 
            this.lbl_Height.AutoSize = true;
            this.lbl_Height.Location = new Point(6, 57);
            this.lbl_Height.Name = StringResourceTable.ReadInternedString(18853);
            this.lbl_Height.Size = new Size(58, 13);
            this.lbl_Height.TabIndex = 6;
            this.lbl_Height.Text = StringResourceTable.ReadInternedString(18880);
            // 
            // GlassEffects
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.lbl_Height);
            this.Controls.Add(this.lbl_Width);
            this.Controls.Add(this.lbl_header);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sldrHeight);
            this.Controls.Add(this.sldrWidth);
            this.Name = StringResourceTable.ReadInternedString(187720);
            this.Size = new Size(220, 115);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Functions

        /// <summary>
        /// Clones newImage as the starting after image and records both viewers. It leaves the
        /// slider ranges and the bitmap viewers unset.
        /// </summary>
        public GlassEffects(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Leadtools.WinForms.RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                InitializeComponent();
                Leadtools.ImageProcessing.CloneCommand cloneCommand1 = new Leadtools.ImageProcessing.CloneCommand();
                // originalimage keeps the caller's instance, while the clone becomes afterimage,
                // so the preview has its own image to replace and dispose.
                Leadtools.RasterImageChangedFlags commandFlags = cloneCommand1.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand1.DestinationImage;
                beforeImg = new Leadtools.WinForms.RasterImageViewer();
                beforeImg = beforeViewer;
                afterImg = new Leadtools.WinForms.RasterImageViewer();
                afterImg = afterViewer;
                // The before viewer is raised first and the after viewer second, so if they share
                // a parent the after viewer ends on top.
                beforeImg.BringToFront();
                afterImg.BringToFront();

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Works on a fresh clone of originalimage, so repeated slider moves never stack effects.
        /// The clone goes to ResizeImage together with the before viewer's image before the effect
        /// runs.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand cloneCommand1 = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags commandFlags = cloneCommand1.Run(originalimage);
                Leadtools.RasterImage effectedImage = cloneCommand1.DestinationImage;

                if (commonClass == null)
                {
                    commonClass = new Class.clsGeneral();
                }

                commonClass.ResizeImage(effectedImage, beforeImg.Image);

                if (DoEffect(ref effectedImage) == true)
                {
                    // The previous preview is disposed before the new clone takes its place.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = effectedImage;

                    if (afterimage != null)
                    {
                        afterImg.Image = afterimage;
                    }

                    afterImg.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Runs the glass command in place on effectedImage, with widthVal and heightVal as its
        /// first two arguments plus the Extend and Filter flags. The result is true on every path,
        /// so the caller always takes the image it passed in.
        /// </summary>
        protected bool DoEffect(ref Leadtools.RasterImage effectedImage)
        {
            try
            {
                Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommand glassEffectCommand = new Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommand(widthVal, heightVal, Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommandFlags.Extend | Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommandFlags.Filter);
                Leadtools.RasterImageChangedFlags commandFlags = glassEffectCommand.Run(effectedImage);
            }
            catch (Exception ex)
            {
                // Two particular exception messages, matched by their resource strings, are shown
                // to the user as information rather than logged. The before viewer's region,
                // floater and interactive mode are then cleared.
                if (ex.Message == StringResourceTable.ReadInternedString(2517) || ex.Message == StringResourceTable.ReadInternedString(2558))
                {
                    MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(2607), StringResourceTable.ReadInternedString(1162), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (beforeImg.Image.HasRegion == true)
                    {
                        beforeImg.Image.MakeRegionEmpty();

                    }
                    if (beforeImg.FloaterVisible == true)
                    {
                        beforeImg.FloaterImage = null;
                    }
                    beforeImg.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
                }

            }
            return true;
        }

        /// <summary>
        /// Caps the sliders at the values SetControls derived from the after image: half its width
        /// and half its height.
        /// </summary>
        private void ApplyValues()
        {
            try
            {
                sldrWidth.Maximum = angleA;
                sldrHeight.Maximum = angleB;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Copies the width value into the slider text and widthVal. The preview is re-rendered
        /// only while bEffectsApply is false.
        /// </summary>
        private void cboAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                sldrWidth.Text = sldrWidth.Value.ToString();
                widthVal = sldrWidth.Value;
                if (bEffectsApply == false)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Height counterpart of the width handler, feeding heightVal.
        /// </summary>
        private void cboDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                sldrHeight.Text = sldrHeight.Value.ToString();
                heightVal = sldrHeight.Value;
                if (bEffectsApply == false)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes one block titled by the header text: both slider values, each labelled with the
        /// header and a label caption, then the message appended to the header, closed by a
        /// separator.
        /// </summary>
        private void EffectsLogging(LogicNP.CryptoLogger.Session session, string msg)
        {
            try
            {
                using (session.EnterMethod(this.lbl_header.Text))
                {
                    session.LogInt(this.lbl_header.Text + StringResourceTable.ReadInternedString(1197) + this.lbl_Width.Text, this.sldrWidth.Value);
                    session.LogInt(this.lbl_header.Text + StringResourceTable.ReadInternedString(1197) + this.lbl_Height.Text, this.sldrHeight.Value);
                    session.LogMessage(this.lbl_header.Text + msg);
                }
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                // Retried once on the error logger, not again when that logger itself fails.
                if (session != AppState.Logger)
                    EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Commits the effect. If no apply has happened since the last slider click, the glass
        /// command runs directly on the before viewer's image with the current values, and the
        /// success is logged to the second logger.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string strEffectmsg = string.Empty;

            try
            {
                if (bEffectsApply == false)
                {
                    Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommand glassEffectCommand = new Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommand(widthVal, heightVal, Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommandFlags.Extend | Leadtools.ImageProcessing.SpecialEffects.GlassEffectCommandFlags.Filter);
                    Leadtools.RasterImageChangedFlags commandFlags = glassEffectCommand.Run(beforeImg.Image);
                    EffectsLogging(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                }

                // Floater and regions are cleared so no selection is left over the committed
                // image.
                beforeImg.FloaterImage = null;
                beforeImg.Image.MakeRegionEmpty();
                afterImg.Image.MakeRegionEmpty();

                // bEffectsApply is set before the sliders are reset. Their ValueChanged handlers
                // then update widthVal and heightVal without rendering a new preview.
                originalimage = beforeImg.Image;
                bEffectsApply = true;

                sldrWidth.Value = iSlderVal;
                sldrHeight.Value = iSlderVal;
                // The background manager is created on first use. Its working folder is ensured
                // before the two viewers are saved.
                if (clsUndoStack == null)
                {
                    clsUndoStack = new BackgroundImageManager();
                }
                String strUndoStack = clsUndoStack.EnsureWorkingFolder();

                clsUndoStack.SaveViewerBackground(beforeImg, afterImg);

                // The original bitmap viewer is reloaded from PowerStudio.sBackImageFile, and the
                // thumbnail viewer is given the same bitmap object.
                objBeforeImg.Bitmap.Load(PowerStudio.sBackImageFile);
                objthumbImg.Bitmap = objBeforeImg.Bitmap;

                AppState.IsProcessing = false;
                beforeImg.Focus();
            }
            catch (Exception ex)
            {
                if (ex.Message == StringResourceTable.ReadInternedString(2517) || ex.Message == StringResourceTable.ReadInternedString(2558))
                {
                    MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(2607), StringResourceTable.ReadInternedString(1162), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (beforeImg.Image.HasRegion == true)
                    {
                        beforeImg.Image.MakeRegionEmpty();

                    }
                    if (beforeImg.FloaterVisible == true)
                    {
                        beforeImg.FloaterImage = null;
                    }
                    beforeImg.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
                }
            }

        }

        /// <summary>
        /// Records the source image, a clone of it as afterimage, both viewers and both bitmap
        /// viewers, then sets up the sliders from the after viewer's image.
        /// </summary>
        public void SetControls(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand cloneCommand1 = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags commandFlags = cloneCommand1.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand1.DestinationImage;
                beforeImg = new Leadtools.WinForms.RasterImageViewer();
                beforeImg = beforeViewer;
                afterImg = new Leadtools.WinForms.RasterImageViewer();
                afterImg = afterViewer;
                beforeImg.BringToFront();
                afterImg.BringToFront();
                objBeforeImg = bmpOriginal;
                objthumbImg = bmpThumb;
                bActiveEffect = true;
                if (originalimage != null)
                {
                    // For a 500 x 300 image, the width slider runs 2 to 250 and the height slider
                    // 2 to 150.
                    angleA = afterImg.Image.Width / 2;
                    angleB = afterImg.Image.Height / 2;
                    ApplyValues();
                    // Each start value is the smaller of 30 and the width maximum, and of 2 and
                    // the height maximum. The 500 x 300 image starts at 30 and 2, while a
                    // 40-pixel-wide image starts width at 20. While bEffectsApply is false, a
                    // value changed here goes through its handler and renders a preview.
                    if (sldrWidth.Maximum > 30)
                    {
                        sldrWidth.Value = Convert.ToInt32(30);
                    }
                    else
                    {
                        sldrWidth.Value = Convert.ToInt32(sldrWidth.Maximum);
                    }

                    if (sldrHeight.Maximum > 2)
                    {
                        sldrHeight.Value = Convert.ToInt32(2);
                    }
                    else
                    {
                        sldrHeight.Value = Convert.ToInt32(sldrHeight.Maximum);
                    }

                    // Kept so Apply can reset both sliders to it.
                    iSlderVal = sldrHeight.Value;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Click handler for both sliders; it re-enables the live preview after an Apply.
        /// </summary>
        private void newImgEffect_Class_MouseDown(object sender, EventArgs e)
        {
            try
            {
                bEffectsApply = false;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EffectsLogging(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion Functions

        #region Variable

        private System.ComponentModel.IContainer components = null;
        private Slider sldrWidth;
        private Slider sldrHeight;
        private ButtonX btnApply;
        private System.Windows.Forms.Label lbl_header;
        private System.Windows.Forms.Label lbl_Width;
        private System.Windows.Forms.Label lbl_Height;

        public int angleA = 0;
        public int angleB = 0;
        public bool bActiveEffect = false;
        /// <summary>
        /// True from an Apply until the next slider click. While it is set, slider changes skip the
        /// preview and Apply does not run the command again.
        /// </summary>
        public bool bEffectsApply = false;
        public int iSlderVal = 0;
        /// <summary>
        /// Passed to the glass command as its width and height arguments, kept in step with the
        /// sliders.
        /// </summary>
        public int widthVal = 2;
        public int heightVal = 2;

        /// <summary>
        /// Static, so every instance shares the source and preview images.
        /// </summary>
        public static Leadtools.RasterImage originalimage = null;
        public static Leadtools.RasterImage afterimage = null;

        Leadtools.WinForms.RasterImageViewer beforeImg = null;
        Leadtools.WinForms.RasterImageViewer afterImg = null;

        /// <summary>
        /// Bitmap viewers refreshed after Apply; only SetControls assigns them.
        /// </summary>
        Aurigma.GraphicsMill.WinControls.BitmapViewer objBeforeImg = null;
        Aurigma.GraphicsMill.WinControls.BitmapViewer objthumbImg = null;

        Class.clsGeneral commonClass = null;

        BackgroundImageManager clsUndoStack = null;

        #endregion Variable
    }
}
