/*
 * Previews and applies a water-drop distortion to an image. SetControls supplies the source bitmap
 * and the viewers. After that, each slider, colour, position or checkbox change calls
 * UpdatePaintValues, which runs DoEffect on a one-sixth-size copy of the source and shows the
 * result in the after viewer. The apply button repeats the transform at full size, in place, on
 * the before viewer's bitmap, scaling the preview click point up by six; it then saves the
 * background and reloads the raster viewers. The source and preview bitmaps are static, so every
 * instance shares them.
 */
namespace TelraTor
{
    using Support;
    using TelraTor.Class;
    using Aurigma.GraphicsMill;
    using Aurigma.GraphicsMill.Transforms;
    using Aurigma.GraphicsMill.WinControls;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using Leadtools;
    using Leadtools.Codecs;
    using Leadtools.WinForms;
    using LogicNP.CryptoLogger;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Bitmap = Aurigma.GraphicsMill.Bitmap;
    using Color = System.Drawing.Color;

    /// <summary>
    /// SetControls must run before any control event, because every handler reaches
    /// UpdatePaintValues, which reads originalimage and beforeimgviewer; without them the preview
    /// fails with an exception that is only logged.
    /// </summary>
    public sealed class waterDropEffect : UserControl
    {
        /// <summary>
        /// Source for previews. SetControls stores the caller's bitmap itself, not a copy, and the
        /// apply button replaces it with the before viewer's modified bitmap.
        /// </summary>
        public static Bitmap originalimage;
        /// <summary>
        /// Current preview bitmap; UpdatePaintValues disposes the previous one before storing its
        /// replacement.
        /// </summary>
        public static Bitmap afterimage;
        private BitmapViewer aftetrimgViewer;
        private BitmapViewer beforeimgviewer;
        /// <summary>
        /// Value both sliders are reset to after an apply; SetControls sets it to 1.
        /// </summary>
        public int iSliderVal;
        public bool bActiveEffect;
        public bool bEffectsApply;
        private BackgroundImageManager backgroundImageManager;
        private clsGeneral clsGeneral;
        private ErrorReporter errorReporter;
        private RasterImageViewer rasterImageViewer;
        private RasterImageViewer thumbRasterImageViewer;
        private RasterCodecs rCc;
        private ComboItem comboItem1;
        private ComboItem comboItem2;
        private ComboItem comboItem3;
        private ComboItem comboItem4;
        private ComboItem comboItem5;
        /// <summary>
        /// Chosen point in preview coordinates: DoEffect uses it as is, while the apply button and
        /// LogString multiply it by 6.
        /// </summary>
        public int ClickX;
        public int ClickY;
        /// <summary>
        /// True when the drop is centred on the clicked point instead of the position chosen in the
        /// combo box.
        /// </summary>
        private bool isPoint;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private ButtonX buttonX1;
        private Slider slider2;
        private Slider slider1;
        private ComboBoxEx comboBoxEx1;
        private Label PositionLabel;
        private ColorPickerButton colorPicker;
        private Label label5;
        private CheckBoxX checkBoxX1;

        public waterDropEffect()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the preview from a fresh clone of originalimage, so repeated setting changes
        /// never compound. The clone is shrunk to one sixth of the before viewer's bitmap with
        /// integer division, e.g. 1200×900 becomes 200×150.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Bitmap effectedImage = (Bitmap) originalimage.Clone();
                effectedImage.Transforms.Resize(this.beforeimgviewer.Bitmap.Width / 6, this.beforeimgviewer.Bitmap.Height / 6);
                if (this.DoEffect(ref effectedImage))
                {
                    // The old preview is disposed only once a new one exists, and the viewer is
                    // then pointed at the new bitmap.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;
                    if (afterimage != null)
                    {
                        this.aftetrimgViewer.Bitmap = afterimage;
                    }
                    this.aftetrimgViewer.Invalidate();
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Configures a WaterDrop for the preview and applies it in place to effectedImage. An
        /// exception is logged and the method still returns true, so the caller shows the clone in
        /// whatever state it reached.
        /// </summary>
        protected bool DoEffect(ref Bitmap effectedImage)
        {
            try
            {
                // Radius is half the larger side of the after viewer's current bitmap. After the
                // first preview that bitmap is the previous reduced image, e.g. 200×150 gives 100.
                int num = Math.Max(this.aftetrimgViewer.Bitmap.Width, this.aftetrimgViewer.Bitmap.Height) / 2;
                WaterDrop drop = new WaterDrop();
                if (!this.isPoint)
                {
                    // Indexes follow the combo items: 0 top-left, 1 top-right, 2 bottom-left, 3
                    // bottom-right, 4 centre. Any other index leaves Center unset.
                    switch (this.comboBoxEx1.SelectedIndex)
                    {
                        case 0:
                            drop.Center = new PointF(0f, 0f);
                            break;

                        case 1:
                            drop.Center = new PointF((float) effectedImage.Width, 0f);
                            break;

                        case 2:
                            drop.Center = new PointF(0f, (float) effectedImage.Height);
                            break;

                        case 3:
                            drop.Center = new PointF((float) effectedImage.Width, (float) effectedImage.Height);
                            break;

                        case 4:
                            drop.Center = new PointF((float) (effectedImage.Width / 2), (float) (effectedImage.Height / 2));
                            break;
                    }
                }
                else if (this.isPoint)
                {
                    // Click coordinates are used unscaled here; the full-size apply multiplies
                    // them by 6.
                    drop.Center = new Point(this.ClickX, this.ClickY);
                }
                drop.Radius = num;
                // The slider value is divided by 6 with integer division to suit the one-sixth
                // preview, e.g. 37 gives amplitude 6. Values below 6 would give 0, so 1 is used
                // instead.
                if (this.slider1.Value >= 6)
                {
                    drop.Amplitude = this.slider1.Value / 6;
                }
                else
                {
                    drop.Amplitude = 1f;
                }
                // Wavelength follows the same rule, so the default 50 becomes 8.
                if (this.slider2.Value >= 6)
                {
                    drop.Wavelength = this.slider2.Value / 6;
                }
                else
                {
                    drop.Wavelength = 1f;
                }
                drop.BackgroundColor = (Aurigma.GraphicsMill.Color) this.colorPicker.SelectedColor;
                // Nearest-neighbour sampling for the preview; the full-size apply uses bilinear.
                drop.InterpolationMode = InterpolationMode.NearestNeighbor;
                drop.ApplyTransform(effectedImage);
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        /// <summary>
        /// Gives both sliders the same range and value. A Value change raises ValueChanged, which
        /// rebuilds the preview.
        /// </summary>
        private void DropDown(int min, int max, int val)
        {
            try
            {
                this.slider1.Minimum = min;
                this.slider2.Minimum = min;
                this.slider1.Maximum = max;
                this.slider2.Maximum = max;
                this.slider1.Value = val;
                this.slider2.Value = val;
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Binds the panel to an image and its viewers and sets the defaults: centre position,
        /// black background, sliders 1–50 with amplitude 37 and wavelength 50.
        /// </summary>
        public void SetControls(Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
        {
            try
            {
                // The clone is the first afterimage and is disposed by the first UpdatePaintValues
                // that succeeds.
                Bitmap bitmap = (Bitmap) newImage.Clone();
                originalimage = newImage;
                afterimage = bitmap;
                this.beforeimgviewer = new BitmapViewer();
                this.beforeimgviewer = beforeViewer;
                this.aftetrimgViewer = new BitmapViewer();
                this.aftetrimgViewer = afterViewer;
                this.aftetrimgViewer.BringToFront();
                this.bActiveEffect = true;
                this.rasterImageViewer = rstrOriginal;
                this.thumbRasterImageViewer = rstrThumb;
                this.label3.Text = StringResourceTable.ReadInternedString(186883);
                this.label2.Text = StringResourceTable.ReadInternedString(3336);
                this.label1.Text = StringResourceTable.ReadInternedString(144993);
                this.buttonX1.Text = StringResourceTable.ReadInternedString(186908);
                // These defaults are set only after the images and viewers are stored, because
                // each assignment can fire a handler that calls UpdatePaintValues.
                this.comboBoxEx1.SelectedIndex = 4;
                this.colorPicker.SelectedColor = System.Drawing.Color.Black;
                this.DropDown(1, 50, 20);
                // Set after DropDown so that amplitude 37 and wavelength 50 override the shared
                // value 20.
                this.slider1.Value = 0x25;
                this.slider2.Value = 50;
                this.iSliderVal = 1;
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The slider shows its own numeric value as its text before the preview is
                // redrawn.
                this.slider1.Text = this.slider1.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void slider2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.slider2.Text = this.slider2.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes the current settings inside a method scope named after label3's text, then
        /// strMsg. The position is the click point scaled by 6 when the checkbox is checked (e.g.
        /// 30,20 logs 180,120), otherwise the selected combo item. Its own failures are only logged
        /// as errors, without calling LogString again, so an error here cannot recurse.
        /// </summary>
        private void LogString(Session log, string strMsg)
        {
            try
            {
                using (log.EnterMethod(this.label3.Text))
                {
                    log.LogInt(this.label3.Text + StringResourceTable.ReadInternedString(1197) + this.label2.Text, this.slider1.Value);
                    log.LogInt(this.label3.Text + StringResourceTable.ReadInternedString(1197) + this.label1.Text, this.slider2.Value);
                    log.LogString(this.label3.Text + StringResourceTable.ReadInternedString(1197) + this.label5.Text, this.colorPicker.SelectedColor.ToString());
                    if (this.checkBoxX1.Checked)
                    {
                        log.LogString(this.label3.Text + StringResourceTable.ReadInternedString(1197) + this.PositionLabel.Text, StringResourceTable.ReadInternedString(5059) + (this.ClickX * 6) + StringResourceTable.ReadInternedString(5108) + (this.ClickY * 6) + StringResourceTable.ReadInternedString(5111));
                    }
                    else if (!this.checkBoxX1.Checked)
                    {
                        log.LogString(this.label3.Text + StringResourceTable.ReadInternedString(1197) + this.PositionLabel.Text, this.comboBoxEx1.SelectedItem.ToString());
                    }
                    log.LogMessage(this.label3.Text + strMsg);
                }
                // The separator is written after the scope has closed.
                log.LogSeparator();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Applies the drop at full size, in place, on the before viewer's bitmap, using raw slider
        /// values (37, not the preview's 6) and bilinear sampling. That bitmap then becomes the
        /// preview source, is saved as the background, and the raster viewers are refreshed.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                // Radius is half the larger side of the full bitmap, e.g. 1200×900 gives 600.
                int num = Math.Max(this.beforeimgviewer.Bitmap.Width, this.beforeimgviewer.Bitmap.Height) / 2;
                WaterDrop drop = new WaterDrop();
                if (!this.isPoint)
                {
                    switch (this.comboBoxEx1.SelectedIndex)
                    {
                        case 0:
                            drop.Center = new PointF(0f, 0f);
                            break;

                        case 1:
                            drop.Center = new PointF((float) this.beforeimgviewer.Bitmap.Width, 0f);
                            break;

                        case 2:
                            drop.Center = new PointF(0f, (float) this.beforeimgviewer.Bitmap.Height);
                            break;

                        case 3:
                            drop.Center = new PointF((float) this.beforeimgviewer.Bitmap.Width, (float) this.beforeimgviewer.Bitmap.Height);
                            break;

                        case 4:
                            drop.Center = new PointF((float) (this.beforeimgviewer.Bitmap.Width / 2), (float) (this.beforeimgviewer.Bitmap.Height / 2));
                            break;
                    }
                }
                else if (this.isPoint)
                {
                    // Multiplying by 6 maps the preview click back to full size, e.g. 30,20
                    // becomes 180,120.
                    drop.Center = new Point(this.ClickX * 6, this.ClickY * 6);
                }
                drop.Radius = num;
                drop.Amplitude = this.slider1.Value;
                drop.Wavelength = this.slider2.Value;
                drop.BackgroundColor = (Aurigma.GraphicsMill.Color) this.colorPicker.SelectedColor;
                drop.InterpolationMode = InterpolationMode.Bilinear;
                drop.ApplyTransform(this.beforeimgviewer.Bitmap);
                this.LogString(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                // Later previews start from the applied result instead of the earlier source.
                originalimage = this.beforeimgviewer.Bitmap;
                this.bEffectsApply = true;
                if (this.backgroundImageManager == null)
                    this.backgroundImageManager = new BackgroundImageManager();
                this.backgroundImageManager.EnsureWorkingFolder();
                this.backgroundImageManager.SaveBackgroundBitmap(beforeimgviewer.Bitmap);
                AppState.IsProcessing = false;
                // Resetting the sliders and unchecking the box each fire handlers that rebuild the
                // preview from the new source.
                this.slider1.Value = this.iSliderVal;
                this.slider2.Value = this.iSliderVal;
                this.checkBoxX1.Checked = false;
                // The codec object is created once, between Startup and Shutdown, and reused on
                // later applies.
                if (rCc == null)
                {
                    RasterCodecs.Startup();
                    this.rCc = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }

                // The zoom is read before loading and restored afterwards, so the reloaded image
                // keeps the current scale.
                double zoom = rasterImageViewer.ScaleFactor;
                rasterImageViewer.Image = rCc.Load(PowerStudio.sBackImageFile);
                rasterImageViewer.ScaleFactor = zoom;
                // The thumbnail viewer gets its own clone instead of sharing the main viewer's
                // image.
                thumbRasterImageViewer.Image = rasterImageViewer.Image.Clone();
                // Any floater is cleared and the image region emptied before the thumbnail is
                // resized and transparency is set.
                if (rasterImageViewer.FloaterVisible)
                    rasterImageViewer.FloaterImage = null;
                rasterImageViewer.Image.MakeRegionEmpty();

                if (rasterImageViewer.FloaterVisible)
                    rasterImageViewer.FloaterImage = null;

                rasterImageViewer.Image.MakeRegionEmpty();

                if (this.clsGeneral == null)
                    this.clsGeneral = new clsGeneral();

                this.clsGeneral.ResizeImage(thumbRasterImageViewer.Image, rasterImageViewer.Image);

                this.clsGeneral.SetTransparent(rasterImageViewer, thumbRasterImageViewer);

                beforeimgviewer.Focus();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Has no try block; UpdatePaintValues catches and logs its own exceptions.
        /// </summary>
        private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            this.UpdatePaintValues();
        }

        /// <summary>
        /// Records a chosen point and switches to point mode. Checking the box can raise
        /// CheckedChanged, which already rebuilds the preview, so the explicit call may redraw a
        /// second time.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                this.ClickX = x1;
                this.ClickY = y1;
                this.isPoint = true;
                this.checkBoxX1.Checked = true;
                this.checkBoxX1.Enabled = true;
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Point mode and the combo box are exclusive: the combo is disabled while a click
                // point is in use and enabled again when it is not.
                if (this.checkBoxX1.Checked)
                {
                    this.isPoint = true;
                    this.comboBoxEx1.Enabled = false;
                }
                else if (!this.checkBoxX1.Checked)
                {
                    this.isPoint = false;
                    this.comboBoxEx1.Enabled = true;
                }
                this.UpdatePaintValues();
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
                this.LogString(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls. The sliders start with a range of 1–400, which
        /// SetControls narrows to 1–50. The order of the combo items defines the indexes used by
        /// the position switch.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(waterDropEffect));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.buttonX1 = new ButtonX();
            this.slider2 = new Slider();
            this.slider1 = new Slider();
            this.comboBoxEx1 = new ComboBoxEx();
            this.comboItem1 = new ComboItem();
            this.comboItem2 = new ComboItem();
            this.comboItem3 = new ComboItem();
            this.comboItem4 = new ComboItem();
            this.comboItem5 = new ComboItem();
            this.PositionLabel = new Label();
            this.colorPicker = new ColorPickerButton();
            this.label5 = new Label();
            this.checkBoxX1 = new CheckBoxX();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 0x39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 13);
            this.label1.TabIndex = 0x18;
            this.label1.Text = StringResourceTable.ReadInternedString(144993);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 0x21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 13);
            this.label2.TabIndex = 0x17;
            this.label2.Text = StringResourceTable.ReadInternedString(3336);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x57, 0x10);
            this.label3.TabIndex = 0x16;
            this.label3.Text = "WaterDrop";
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.BlueWithBackground;
            this.buttonX1.Location = new Point(0x4f, 0x9e);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x86, 0x17);
            this.buttonX1.TabIndex = 0x15;
            this.buttonX1.Text = "Apply Water Drop";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.slider2.FocusCuesEnabled = false;
            this.slider2.LabelPosition = eSliderLabelPosition.Left;
            this.slider2.LabelWidth = 0x19;
            this.slider2.Location = new Point(80, 0x31);
            this.slider2.Maximum = 400;
            this.slider2.Minimum = 1;
            this.slider2.Name = "slider2";
            this.slider2.Size = new Size(0x91, 0x1e);
            this.slider2.TabIndex = 0x14;
            this.slider2.Text = StringResourceTable.ReadInternedString(1727);
            this.slider2.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.slider2.Value = 1;
            this.slider2.ValueChanged += new EventHandler(this.slider2_ValueChanged);
            this.slider1.FocusCuesEnabled = false;
            this.slider1.LabelPosition = eSliderLabelPosition.Left;
            this.slider1.LabelWidth = 0x19;
            this.slider1.Location = new Point(80, 0x19);
            this.slider1.Maximum = 400;
            this.slider1.Minimum = 1;
            this.slider1.Name = "slider1";
            this.slider1.Size = new Size(0x91, 0x1e);
            this.slider1.TabIndex = 0x13;
            this.slider1.Text = StringResourceTable.ReadInternedString(1727);
            this.slider1.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.slider1.Value = 1;
            this.slider1.ValueChanged += new EventHandler(this.slider1_ValueChanged);
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 12;
            this.comboBoxEx1.Items.AddRange(new object[] { this.comboItem1, this.comboItem2, this.comboItem3, this.comboItem4, this.comboItem5 });
            this.comboBoxEx1.Location = new Point(80, 0x67);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new Size(0x73, 0x12);
            this.comboBoxEx1.TabIndex = 0x1a;
            this.comboBoxEx1.SelectedIndexChanged += new EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            this.comboItem1.Text = "Top Left";
            this.comboItem2.Text = "Top Right";
            this.comboItem3.Text = "Bottom Left";
            this.comboItem4.Text = "Bottom Right";
            this.comboItem5.Text = "Center";
            this.PositionLabel.AutoSize = true;
            this.PositionLabel.Location = new Point(6, 0x69);
            this.PositionLabel.Name = "label4";
            this.PositionLabel.Size = new Size(0x2c, 13);
            this.PositionLabel.TabIndex = 0x19;
            this.PositionLabel.Text = StringResourceTable.ReadInternedString(4957);
            this.colorPicker.AccessibleRole = AccessibleRole.PushButton;
            this.colorPicker.ColorTable = eButtonColor.BlueWithBackground;
            this.colorPicker.Image = (Image) manager.GetObject("colorPicker.Image");
            this.colorPicker.Location = new Point(0x4f, 0x4c);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPicker.Size = new Size(0x25, 0x17);
            this.colorPicker.TabIndex = 0x1c;
            this.colorPicker.SelectedColorChanged += new EventHandler(this.colorPicker_SelectedColorChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 0x51);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x3b, 13);
            this.label5.TabIndex = 0x1b;
            this.label5.Text = StringResourceTable.ReadInternedString(20803);
            this.checkBoxX1.BackColor = Color.White;
            this.checkBoxX1.FocusCuesEnabled = false;
            this.checkBoxX1.Location = new Point(0x52, 0x7d);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new Size(110, 0x17);
            this.checkBoxX1.TabIndex = 0x1d;
            this.checkBoxX1.Text = StringResourceTable.ReadInternedString(4999);
            this.checkBoxX1.CheckedChanged += new EventHandler(this.checkBoxX1_CheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.checkBoxX1);
            base.Controls.Add(this.colorPicker);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.comboBoxEx1);
            base.Controls.Add(this.PositionLabel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.slider2);
            base.Controls.Add(this.slider1);
            base.Name = "waterDropEffect";
            base.Size = new Size(0xe4, 0xbb);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
