/*
 * Hosts a two-slider panel that previews a mosaic effect on an image and then applies it at full
 * size. SetControls must run first: it stores the effect type, the before and after viewers and
 * the raster viewers, and sets the static originalimage and afterimage shared by every instance.
 * Each slider change copies both values into SliderVal1 and SliderVal2 and rebuilds a downscaled
 * preview through UpdatePaintValues and DoEffect. The apply button scales the cell sizes up to the
 * full bitmap and transforms it in place. It then saves the bitmap through BackgroundImageManager,
 * resets the sliders with previews suppressed and reloads the background file into the raster
 * viewers.
 */
using Support;
using TelraTor.Class;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools.Codecs;
using Leadtools.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelraTor
{
    public sealed class TwoSliders : UserControl
    {
        /// <summary>
        /// Source for every preview; it is static, so all instances share it. SetControls stores
        /// the caller's bitmap here as given, and apply replaces it with the transformed full-size
        /// bitmap.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;
        /// <summary>
        /// Current preview bitmap. UpdatePaintValues disposes the old one before storing a new one,
        /// so nothing else should keep using a replaced preview.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap afterimage;
        private BitmapViewer beforeViewer;
        private BitmapViewer afterViewer;
        public TwoSliders.TypeConstant _type;
        /// <summary>
        /// Mosaic cell width and height in preview pixels, copied from the sliders on every value
        /// change.
        /// </summary>
        public int SliderVal1;
        public int SliderVal2;
        /// <summary>
        /// Value both sliders return to after an effect is applied; SetControls sets it to 1 for
        /// the mosaic.
        /// </summary>
        public int iSliderVal;
        public bool bActiveEffect;
        /// <summary>
        /// Set while apply resets the sliders, so their ValueChanged handlers skip rebuilding the
        /// preview.
        /// </summary>
        public bool bEffectsApply;
        private BackgroundImageManager backgroundImageManager;
        private clsGeneral general;
        private ErrorReporter errorReporter;
        private RasterImageViewer rasterOriginal;
        private RasterImageViewer rasterThumb;
        private RasterCodecs codecs;
        private Mosaic mosaic;
        private Glow glow;
        private Color selectedColor;
        private IContainer components;
        private ButtonX applyButton;
        private Slider secondSlider;
        private Slider firstSlider;
        private Label titleLabel;
        private Label firstLabel;
        private Label secondLabel;
        private CheckBoxX linkCheckBox;
        private ColorConverter colorConverter = new ColorConverter();

        /// <summary>
        /// The apply button is centred horizontally after layout: with the designer width of 230
        /// and a button width of 134, it lands at x = 48.
        /// </summary>
        public TwoSliders()
        {
            this.InitializeComponent();
            try
            {
                ((Control)this.applyButton).Location = new Point((this.Width - ((Control)this.applyButton).Width) / 2, ((Control)this.applyButton).Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Clones originalimage and shrinks the copy to one sixth of the before viewer's bitmap, so
        /// a 1200 by 900 bitmap gives a 200 by 150 preview. Resizing reads beforeViewer, so
        /// SetControls must have run. The finished preview replaces afterimage and is shown in the
        /// after viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)TwoSliders.originalimage.Clone();
                Aurigma.GraphicsMill.Bitmap effectedImage = bitmap;
                effectedImage.Transforms.Resize(this.beforeViewer.Bitmap.Width / 6, this.beforeViewer.Bitmap.Height / 6);
                if (!this.DoEffect(ref effectedImage))
                    return;
                // The old preview is disposed before the reference is replaced; it can still be
                // the after viewer's bitmap until the new one is assigned just below.
                if (TwoSliders.afterimage != null)
                {
                    TwoSliders.afterimage.Dispose();
                    TwoSliders.afterimage = null;
                }
                TwoSliders.afterimage = effectedImage;
                if (TwoSliders.afterimage != null)
                    this.afterViewer.Bitmap = TwoSliders.afterimage;
                ((Control)this.afterViewer).Invalidate();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Transforms the bitmap in place, using the slider values directly as the cell size.
        /// Errors are logged and true is still returned, so the caller shows the bitmap as it
        /// stands.
        /// </summary>
        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                switch (this._type)
                {
                    case TwoSliders.TypeConstant.Mosaic:
                        if (this.mosaic == null)
                            this.mosaic = new Mosaic();
                        this.mosaic.CellWidth = (float)this.SliderVal1;
                        this.mosaic.CellHeight = (float)this.SliderVal2;
                        this.mosaic.ApplyTransform(effectedImage);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Both sliders get the same range and start value. The bounds are set before Value, so the
        /// start value is checked against the new range; SetControls narrows the designer range of
        /// 1 to 400 to 1 to 100 with a start of 5.
        /// </summary>
        private void SetSliderRange(int minimum, int maximum, int value)
        {
            try
            {
                this.firstSlider.Minimum = minimum;
                this.secondSlider.Minimum = minimum;
                this.firstSlider.Maximum = maximum;
                this.secondSlider.Maximum = maximum;
                this.firstSlider.Value = value;
                this.secondSlider.Value = value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Zero or negative slider values skip the transform, but the image is still saved
                // and reloaded.
                if (this.SliderVal1 > 0 && this.SliderVal2 > 0)
                {
                    switch (this._type)
                    {
                        case TwoSliders.TypeConstant.Mosaic:
                            if (this.mosaic == null)
                                this.mosaic = new Mosaic();
                            // The preview is one sixth of the full bitmap, so the cell size is
                            // scaled by the integer ratio of the widths: a 1200-wide bitmap with a
                            // 200-wide preview and a slider value of 5 gives cells 30 wide.
                            // Integer division truncates, so a 1000-wide bitmap over a 166-wide
                            // preview gives a ratio of 6.
                            this.mosaic.CellWidth = (float)(this.SliderVal1 * (this.beforeViewer.Bitmap.Width / this.afterViewer.Bitmap.Width));
                            this.mosaic.CellHeight = (float)(this.SliderVal2 * (this.beforeViewer.Bitmap.Height / this.afterViewer.Bitmap.Height));
                            this.mosaic.ApplyTransform(this.beforeViewer.Bitmap);
                            break;
                    }
                }
                // The transformed full-size bitmap becomes the source for later previews, so
                // further effects stack on this result.
                TwoSliders.originalimage = this.beforeViewer.Bitmap;
                // Suppresses preview rebuilding while the sliders are reset to iSliderVal. The
                // first slider's handler returns early and the second's clears the flag; the flag
                // is cleared again right after the reset, whether or not a handler ran.
                this.bEffectsApply = true;
                if (this.backgroundImageManager == null)
                    this.backgroundImageManager = new BackgroundImageManager();
                this.backgroundImageManager.EnsureWorkingFolder();
                this.backgroundImageManager.SaveBackgroundBitmap(this.beforeViewer.Bitmap);
                AppState.IsProcessing = false;
                this.firstSlider.Value = this.iSliderVal;
                this.secondSlider.Value = this.iSliderVal;
                this.bEffectsApply = false;
                // The codec object is created on the first apply and reused for later ones.
                if (this.codecs == null)
                {
                    RasterCodecs.Startup();
                    this.codecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // The raster viewers are refreshed from the background image file, and the thumb
                // viewer receives a clone of the same image before both are resized and made
                // transparent.
                this.rasterOriginal.Image = this.codecs.Load(PowerStudio.sBackImageFile);
                this.rasterThumb.Image = this.rasterOriginal.Image.Clone();
                if (this.rasterOriginal.FloaterVisible)
                    this.rasterOriginal.FloaterImage = (Leadtools.RasterImage)null;
                this.rasterOriginal.Image.MakeRegionEmpty();
                if (this.rasterOriginal.FloaterVisible)
                    this.rasterOriginal.FloaterImage = (Leadtools.RasterImage)null;
                this.rasterOriginal.Image.MakeRegionEmpty();
                if (this.general == null)
                    this.general = new clsGeneral();
                this.general.ResizeImage(this.rasterThumb.Image, this.rasterOriginal.Image);
                this.general.SetTransparent(this.rasterOriginal, this.rasterThumb);
                bool flag = ((Control)this.beforeViewer).Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// When the sliders are linked, the second slider follows only while the first has focus,
        /// so the programmatic change to the second slider does not echo back through its own
        /// handler. Both values are read from the sliders rather than from sender, and the preview
        /// is rebuilt unless an apply is resetting the sliders.
        /// </summary>
        private void FirstSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.linkCheckBox.Checked)
                {
                    if (((Control)this.firstSlider).Focused)
                        this.secondSlider.Value = this.firstSlider.Value;
                }
                this.SliderVal1 = this.firstSlider.Value;
                this.SliderVal2 = this.secondSlider.Value;
                ((Control)this.firstSlider).Text = this.SliderVal1.ToString();
                ((Control)this.secondSlider).Text = this.SliderVal2.ToString();
                if (this.bEffectsApply)
                    return;
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors the first slider's handler, except that it also clears bEffectsApply afterwards,
        /// which ends the suppression that apply starts.
        /// </summary>
        private void SecondSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.linkCheckBox.Checked)
                {
                    if (((Control)this.secondSlider).Focused)
                        this.firstSlider.Value = this.secondSlider.Value;
                }
                this.SliderVal1 = this.firstSlider.Value;
                this.SliderVal2 = this.secondSlider.Value;
                ((Control)this.firstSlider).Text = this.SliderVal1.ToString();
                ((Control)this.secondSlider).Text = this.SliderVal2.ToString();
                if (!this.bEffectsApply)
                    this.UpdatePaintValues();
                this.bEffectsApply = false;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Must be called before the sliders are used, because the preview and apply read the
        /// viewers and originalimage set here. The incoming bitmap itself becomes originalimage and
        /// a clone becomes afterimage. The viewers are assigned before SetSliderRange, which
        /// matters if setting a slider value raises ValueChanged and rebuilds the preview.
        /// </summary>
        public void SetControls(
          TwoSliders.TypeConstant type,
          Aurigma.GraphicsMill.Bitmap newImage,
          BitmapViewer beforeViewer,
          BitmapViewer afterViewer,
          RasterImageViewer rstrOriginal,
          RasterImageViewer rstrThumb)
        {
            try
            {
                this._type = type;
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                TwoSliders.originalimage = newImage;
                TwoSliders.afterimage = bitmap;
                this.beforeViewer = new BitmapViewer();
                this.beforeViewer = beforeViewer;
                this.afterViewer = new BitmapViewer();
                this.afterViewer = afterViewer;
                ((Control)this.afterViewer).BringToFront();
                this.bActiveEffect = true;
                this.rasterOriginal = rstrOriginal;
                this.rasterThumb = rstrThumb;
                // For the mosaic, the sliders start at 5 and return to an iSliderVal of 1 after
                // each apply.
                switch (this._type)
                {
                    case TwoSliders.TypeConstant.Mosaic:
                        this.titleLabel.Text = StringResourceTable.ReadInternedString(144801);
                        this.firstLabel.Text = StringResourceTable.ReadInternedString(144814);
                        this.secondLabel.Text = StringResourceTable.ReadInternedString(18880);
                        this.SetSliderRange(1, 100, 5);
                        this.iSliderVal = 1;
                        ((Control)this.applyButton).Text = StringResourceTable.ReadInternedString(144835);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Checking the box snaps the second slider to the first; unchecking it leaves both values
        /// as they are.
        /// </summary>
        private void LinkCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.linkCheckBox.Checked)
                    return;
                this.secondSlider.Value = this.firstSlider.Value;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Releases the designer components only; the static images are not disposed here and
        /// remain shared.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both sliders start at 1 with a range of 1 to 400, which SetControls
        /// narrows. The slider, checkbox and button events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.applyButton = new ButtonX();
            this.secondSlider = new Slider();
            this.firstSlider = new Slider();
            this.titleLabel = new Label();
            this.firstLabel = new Label();
            this.secondLabel = new Label();
            this.linkCheckBox = new CheckBoxX();
            this.SuspendLayout();
            ((Control)this.applyButton).AccessibleRole = AccessibleRole.PushButton;
            this.applyButton.ColorTable = eButtonColor.OrangeWithBackground;
            ((Control)this.applyButton).Location = new System.Drawing.Point(91, 109);
            ((Control)this.applyButton).Name = StringResourceTable.ReadInternedString(21564);
            ((Control)this.applyButton).Size = new System.Drawing.Size(134, 23);
            ((Control)this.applyButton).TabIndex = 15;
            ((Control)this.applyButton).Text = StringResourceTable.ReadInternedString(3397);
            ((Control)this.applyButton).Click += new EventHandler(this.ApplyButton_Click);
            ((BaseItemControl)this.secondSlider).FocusCuesEnabled = false;
            this.secondSlider.LabelPosition = eSliderLabelPosition.Right;
            this.secondSlider.LabelWidth = 25;
            ((Control)this.secondSlider).Location = new System.Drawing.Point(80, 49);
            this.secondSlider.Maximum = 400;
            this.secondSlider.Minimum = 1;
            ((Control)this.secondSlider).Name = StringResourceTable.ReadInternedString(144860);
            ((Control)this.secondSlider).Size = new System.Drawing.Size(145, 30);
            ((Control)this.secondSlider).TabIndex = 13;
            ((Control)this.secondSlider).Text = StringResourceTable.ReadInternedString(1727);
            this.secondSlider.TextColor = Color.FromArgb(64, 64, 64);
            this.secondSlider.Value = 1;
            this.secondSlider.ValueChanged += new EventHandler(this.SecondSlider_ValueChanged);
            ((BaseItemControl)this.firstSlider).FocusCuesEnabled = false;
            this.firstSlider.LabelPosition = eSliderLabelPosition.Right;
            this.firstSlider.LabelWidth = 25;
            ((Control)this.firstSlider).Location = new System.Drawing.Point(80, 25);
            this.firstSlider.Maximum = 400;
            this.firstSlider.Minimum = 1;
            ((Control)this.firstSlider).Name = StringResourceTable.ReadInternedString(144875);
            ((Control)this.firstSlider).Size = new System.Drawing.Size(145, 30);
            ((Control)this.firstSlider).TabIndex = 12;
            ((Control)this.firstSlider).Text = StringResourceTable.ReadInternedString(1727);
            this.firstSlider.TextColor = Color.FromArgb(64, 64, 64);
            this.firstSlider.Value = 1;
            this.firstSlider.ValueChanged += new EventHandler(this.FirstSlider_ValueChanged);
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.titleLabel.Location = new System.Drawing.Point(5, 5);
            this.titleLabel.Name = StringResourceTable.ReadInternedString(144890);
            this.titleLabel.Size = new System.Drawing.Size(51, 16);
            this.titleLabel.TabIndex = 16;
            this.titleLabel.Text = StringResourceTable.ReadInternedString(4609);
            this.firstLabel.AutoSize = true;
            this.firstLabel.Location = new System.Drawing.Point(6, 33);
            this.firstLabel.Name = StringResourceTable.ReadInternedString(144931);
            this.firstLabel.Size = new System.Drawing.Size(53, 13);
            this.firstLabel.TabIndex = 17;
            this.firstLabel.Text = StringResourceTable.ReadInternedString(3336);
            this.secondLabel.AutoSize = true;
            this.secondLabel.Location = new System.Drawing.Point(6, 57);
            this.secondLabel.Name = StringResourceTable.ReadInternedString(144962);
            this.secondLabel.Size = new System.Drawing.Size(72, 13);
            this.secondLabel.TabIndex = 18;
            this.secondLabel.Text = StringResourceTable.ReadInternedString(144993);
            ((Control)this.linkCheckBox).Location = new System.Drawing.Point(80, 78);
            ((Control)this.linkCheckBox).Name = StringResourceTable.ReadInternedString(145016);
            ((Control)this.linkCheckBox).Size = new System.Drawing.Size(87, 23);
            ((Control)this.linkCheckBox).TabIndex = 19;
            ((Control)this.linkCheckBox).Text = StringResourceTable.ReadInternedString(145053);
            this.linkCheckBox.CheckedChanged += new EventHandler(this.LinkCheckBox_CheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add((Control)this.linkCheckBox);
            this.Controls.Add((Control)this.secondLabel);
            this.Controls.Add((Control)this.firstLabel);
            this.Controls.Add((Control)this.titleLabel);
            this.Controls.Add((Control)this.applyButton);
            this.Controls.Add((Control)this.secondSlider);
            this.Controls.Add((Control)this.firstSlider);
            this.Name = StringResourceTable.ReadInternedString(145078);
            this.Size = new System.Drawing.Size(230, 137);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Effects the panel can run; each switch in this class handles Mosaic.
        /// </summary>
        public enum TypeConstant
        {
            Mosaic,
        }
    }
}
