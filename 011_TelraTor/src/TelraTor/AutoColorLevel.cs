/*
 * Previews and applies an automatic color-level adjustment to an image. A caller hands over the
 * source image, two image viewers and two bitmap viewers through the constructor or SetControls.
 * The source is kept in a static field, and a clone of it feeds the after viewer. Each slider or
 * combo change copies the control values into fields and calls UpdatePaintValues, which re-clones
 * the source, runs the level command through DoEffect and swaps the result into the after viewer.
 * The set button runs the same command on the before viewer's image in place, makes that image the
 * new source and resets the controls.
 */
namespace TelraTor
{
    using TelraTor.Class;
    using Aurigma.GraphicsMill.WinControls;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Leadtools;
    using Leadtools.ImageProcessing;
    using Leadtools.ImageProcessing.Color;
    using Leadtools.WinForms;
    using Support;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class AutoColorLevel : UserControl
    {
        private IContainer components;
        private Slider sWhite;
        private Slider sBlack;
        private ComboBoxEx comboColor;
        private ComboBoxEx comboType;
        private ButtonX btnSet;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Static, so every instance shares it; previews always start from a clone of this image.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Current preview; UpdatePaintValues disposes the previous one before replacing it, so an
        /// old reference must not be kept and reused.
        /// </summary>
        public static RasterImage afterimage;
        private RasterImageViewer orginalViewer;
        private RasterImageViewer afterViewer;
        private BitmapViewer bmpOrg;
        private BitmapViewer bmpThumb;
        /// <summary>
        /// Passed as the first two arguments of the level command; the slider handlers fill
        /// blakClip from sWhite and whiteclip from sBlack.
        /// </summary>
        public int blakClip;
        public int whiteclip;
        public bool bActiveEffect;
        private AutoColorLevelCommandFlags flags;
        /// <summary>
        /// Value both sliders go back to after the set button; it is only read in this class, so it
        /// stays 0 unless set from outside.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Set by the set button so the type change it triggers skips one preview;
        /// comboType_SelectedIndexChanged clears it again.
        /// </summary>
        public bool bEffectsApply;
        private BackgroundImageManager oEffect;
        private clsGeneral oGeneral;
        /// <summary>
        /// Defaults to Level, which matches index 2 of the type list that SetControls builds.
        /// </summary>
        private AutoColorLevelCommandType type = AutoColorLevelCommandType.Level;

        public AutoColorLevel()
        {
            this.InitializeComponent();
            // Centers the button horizontally and keeps its Y. With the designer sizes, (221 -
            // 134) / 2 = 43; only this constructor recenters it.
            this.btnSet.Location = new Point((base.Width - this.btnSet.Width) / 2, this.btnSet.Location.Y);
        }

        /// <summary>
        /// Leaves both combo boxes empty; SetControls is what fills them.
        /// </summary>
        public AutoColorLevel(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                this.InitializeComponent();
                // CloneCommand gives afterimage its own copy, while originalimage refers to
                // newImage itself.
                CloneCommand command = new CloneCommand();
                command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;
                this.orginalViewer = new RasterImageViewer();
                this.orginalViewer = beforeViewer;
                this.afterViewer = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.orginalViewer.BringToFront();
                this.afterViewer.BringToFront();
                this.bmpOrg = bmpOriginal;
                this.bmpThumb = bmpThumb;
                this.bActiveEffect = true;
            }
            catch (Exception exception)
            {
                // Failures are only logged, so the control can be left partly initialized.
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sliders run from 0 to 1000 (0x3e8) and start at 50; both combos are drop-down lists that
        /// hold enum values.
        /// </summary>
        private void InitializeComponent()
        {
            this.sWhite = new Slider();
            this.sBlack = new Slider();
            this.comboColor = new ComboBoxEx();
            this.comboType = new ComboBoxEx();
            this.btnSet = new ButtonX();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            base.SuspendLayout();
            this.sWhite.FocusCuesEnabled = false;
            this.sWhite.LabelPosition = (eSliderLabelPosition.Right);
            this.sWhite.LabelWidth = 0x19;
            this.sWhite.Location = new Point(0x43, 0x19);
            this.sWhite.Maximum = 0x3e8;
            this.sWhite.Name = "sWhite";
            this.sWhite.Size = new Size(0x91, 0x1e);
            this.sWhite.TabIndex = 1;
            this.sWhite.Text = "WHITE_BACK";
            this.sWhite.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.sWhite.Value = 50;
            this.sWhite.ValueChanged += new EventHandler(this.sWhite_ValueChanged);
            this.sBlack.FocusCuesEnabled = false;
            this.sBlack.LabelPosition = (eSliderLabelPosition.Right);
            this.sBlack.LabelWidth = 0x19;
            this.sBlack.Location = new Point(0x43, 0x31);
            this.sBlack.Maximum = 0x3e8;
            this.sBlack.Name = "sBlack";
            this.sBlack.Size = new Size(0x91, 0x1e);
            this.sBlack.TabIndex = 1;
            this.sBlack.Text = "WHITE_BACK";
            this.sBlack.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.sBlack.Value = 50;
            this.sBlack.ValueChanged += new EventHandler(this.sBlack_ValueChanged);
            this.comboColor.DisplayMember = "Text";
            this.comboColor.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboColor.FormattingEnabled = true;
            this.comboColor.ItemHeight = 0x0c;
            this.comboColor.Location = new Point(0x43, 0x51);
            this.comboColor.Name = "comboColor";
            this.comboColor.Size = new Size(120, 0x12);
            this.comboColor.TabIndex = 2;
            this.comboColor.SelectedIndexChanged += new EventHandler(this.comboColor_SelectedIndexChanged);
            this.comboType.DisplayMember = "Text";
            this.comboType.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboType.FormattingEnabled = true;
            this.comboType.ItemHeight = 0x0c;
            this.comboType.Location = new Point(0x43, 0x6a);
            this.comboType.Name = "comboType";
            this.comboType.Size = new Size(120, 0x12);
            this.comboType.TabIndex = 2;
            this.comboType.SelectedIndexChanged += new EventHandler(this.comboType_SelectedIndexChanged);
            this.btnSet.AccessibleRole = AccessibleRole.PushButton;
            this.btnSet.ColorTable = eButtonColor.BlueOrb;
            this.btnSet.Location = new Point(0x4e, 0x87);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(0x86, 0x17);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "SET_AS_NEW_IMAGE";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(5, 5);
            this.label1.Name = "id";
            this.label1.Size = new Size(0x33, 0x10);
            this.label1.TabIndex = 4;
            this.label1.Text = "id";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 0x21);
            this.label3.Name = "id";
            this.label3.Size = new Size(0x36, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "id";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 0x39);
            this.label4.Name = "id";
            this.label4.Size = new Size(0x37, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "id";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 0x51);
            this.label6.Name = "id";
            this.label6.Size = new Size(0x1b, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "id";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 0x69);
            this.label7.Name = "id";
            this.label7.Size = new Size(0x1f, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "id";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnSet);
            base.Controls.Add(this.comboType);
            base.Controls.Add(this.comboColor);
            base.Controls.Add(this.sBlack);
            base.Controls.Add(this.sWhite);
            base.Name = "AutoLevelColor";
            base.Size = new Size(0xdd, 0xa9);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage image;
                CloneCommand command = new CloneCommand();
                // Working on a fresh clone keeps the source untouched, so repeated slider moves do
                // not stack effects in the preview.
                command.Run(originalimage);
                image = command.DestinationImage;
                // clsGeneral is created lazily on the first preview, then ResizeImage receives the
                // clone and the before viewer's image.
                if (this.oGeneral == null)
                {
                    this.oGeneral = new clsGeneral();
                }
                this.oGeneral.ResizeImage(image, this.orginalViewer.Image);
                if (this.DoEffect(ref image))
                {
                    // Disposes the earlier preview image before the after viewer is pointed at the
                    // new one.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = image;
                    if (afterimage != null)
                    {
                        this.afterViewer.Image = afterimage;
                    }
                    this.afterViewer.Invalidate();
                }
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Runs the level command in place on the given image. It returns true even when the
        /// command throws, so the caller then shows the clone unchanged.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                AutoColorLevelCommand command = new AutoColorLevelCommand(this.blakClip, this.whiteclip, this.type, this.flags);
                command.Run(effectedImage);
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
            return true;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                AutoColorLevelCommand command = new AutoColorLevelCommand(this.blakClip, this.whiteclip, this.type, this.flags);
                // Applies the adjustment straight to the before viewer's image rather than copying
                // the preview.
                command.Run(this.orginalViewer.Image);
                this.orginalViewer.FloaterImage = null;
                this.orginalViewer.Image.MakeRegionEmpty();
                this.afterViewer.Image.MakeRegionEmpty();
                // From here on, previews clone the already adjusted image, so each set stacks on
                // top of earlier ones.
                originalimage = this.orginalViewer.Image;
                this.bEffectsApply = true;
                // Assigning these values raises the slider and combo handlers when the values
                // change. Each slider handler repaints, and the type handler skips its repaint
                // because bEffectsApply is true.
                this.sBlack.Value = this.iSliderVal;
                this.sWhite.Value = this.iSliderVal;
                this.comboColor.SelectedIndex = 0;
                this.comboType.SelectedIndex = 2;
                if (this.oEffect == null)
                {
                    this.oEffect = new BackgroundImageManager();
                }
                string ImgFile = this.oEffect.EnsureWorkingFolder();
                this.oEffect.SaveViewerBackground(this.orginalViewer, this.afterViewer);
                AppState.IsProcessing = false;
                // bmpThumb then shares the same Bitmap object as bmpOrg rather than a copy.
                this.bmpOrg.Bitmap.Load(PowerStudio.sBackImageFile);
                this.bmpThumb.Bitmap = this.bmpOrg.Bitmap;
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        private void comboColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The casts hold only while the combos contain the enum values added in
                // SetControls. An empty selection throws, and the catch logs it.
                this.flags = (AutoColorLevelCommandFlags)this.comboColor.SelectedItem;
                this.blakClip = this.sWhite.Value;
                this.whiteclip = this.sBlack.Value;
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        private void comboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.type = (AutoColorLevelCommandType)this.comboType.SelectedItem;
                // When the change comes from the set button, the repaint is skipped once and the
                // flag is reset.
                if (!this.bEffectsApply)
                {
                    this.UpdatePaintValues();
                }
                this.bEffectsApply = false;
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Same wiring as the parameterized constructor, plus filling the combos and resetting the
        /// sliders. The combo selections raise their handlers, which repaint with the current
        /// slider values.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand command = new CloneCommand();
                command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;
                this.orginalViewer = new RasterImageViewer();
                this.orginalViewer = beforeViewer;
                this.afterViewer = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.orginalViewer.BringToFront();
                this.afterViewer.BringToFront();
                this.bmpOrg = bmpOriginal;
                this.bmpThumb = bmpThumb;
                this.bActiveEffect = true;
                this.label1.Text = "AUTOCOLOR";
                this.comboColor.Items.Clear();
                this.comboType.Items.Clear();
                this.comboColor.Items.Add(AutoColorLevelCommandFlags.None);
                this.comboColor.Items.Add(AutoColorLevelCommandFlags.StretchIntensity);
                // Selecting the first flag repaints using the type field, because the type combo
                // is still empty at this point.
                this.comboColor.SelectedIndex = 0;
                this.comboType.Items.Add(AutoColorLevelCommandType.Contrast);
                this.comboType.Items.Add(AutoColorLevelCommandType.Intensity);
                this.comboType.Items.Add(AutoColorLevelCommandType.Level);
                this.comboType.SelectedIndex = 2;
                // Sliders are set last, so their handlers find both combos already holding a
                // selection.
                this.sWhite.Value = 50;
                this.sBlack.Value = 50;
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// sBlack feeds whiteclip and its own label text, then rebuilds the preview from all
        /// current control values.
        /// </summary>
        private void sBlack_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.flags = (AutoColorLevelCommandFlags)this.comboColor.SelectedItem;
                this.type = (AutoColorLevelCommandType)this.comboType.SelectedItem;
                this.blakClip = this.sWhite.Value;
                this.whiteclip = this.sBlack.Value;
                this.sBlack.Text = this.whiteclip.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// sWhite feeds blakClip and its own label text. Like the black slider, it re-reads both
        /// combos before repainting.
        /// </summary>
        private void sWhite_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.flags = (AutoColorLevelCommandFlags)this.comboColor.SelectedItem;
                this.type = (AutoColorLevelCommandType)this.comboType.SelectedItem;
                this.blakClip = this.sWhite.Value;
                this.whiteclip = this.sBlack.Value;
                this.sWhite.Text = this.blakClip.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger2.LogError(exception.ToString());
            }
        }
    }
}
