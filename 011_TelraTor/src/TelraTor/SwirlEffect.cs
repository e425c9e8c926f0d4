/*
 * Previews and applies a swirl distortion to a bitmap from a small WinForms panel. SetControls
 * must run first: it stores the source bitmap in shared static fields and takes the before and
 * after viewers and two raster viewers from the caller. Any change of intensity, position preset,
 * background color or manual point calls UpdatePaintValues, which swirls a copy shrunk to one
 * sixth of the before viewer's bitmap and shows it in the after viewer. _Apply_Click swirls the
 * full-size bitmap in place, scaling the manual point up by six, saves it and reloads the raster
 * viewers. Each handler catches its own errors, logs them and calls _PowerLogger to record the
 * current settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill;
using TelraTor.Class;
using Support;
namespace TelraTor
{
    public sealed class SwirlEffect : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Static, so every SwirlEffect instance shares them. originalimage is the bitmap each
        /// preview is cloned from, and afterimage is the preview currently shown.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;
        public static Aurigma.GraphicsMill.Bitmap afterimage;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer _BeforeViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer _AfterViewer;
        public int iSliderVal;
        public bool bActiveEffect = false;
        public bool bEffectsApply;
        private BackgroundImageManager _Util;
        private clsGeneral _Gen;
        private ErrorReporter _Reporter;
        private Leadtools.WinForms.RasterImageViewer _RstrView;
        private Leadtools.WinForms.RasterImageViewer _RstrThumView;
        private Leadtools.Codecs.RasterCodecs _Codecs;

        /// <summary>
        /// The manual swirl center in preview coordinates, which are one sixth of full size.
        /// _Apply_Click and _PowerLogger multiply it by 6.
        /// </summary>
        public int _x1;
        public int _y1;

        /// <summary>
        /// When true, the swirl center comes from _x1/_y1 instead of the _Position preset. getpoint
        /// sets it, and _chkManual's handler keeps it in step with the checkbox.
        /// </summary>
        private bool _dragvalue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _IntensityLabel;
        private System.Windows.Forms.Label _Title;
        private DevComponents.DotNetBar.ButtonX _Apply;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _Position;
        private DevComponents.Editors.ComboItem _TopLeftItem;
        private DevComponents.Editors.ComboItem _TopRightItem;
        private DevComponents.Editors.ComboItem _BottomLeftItem;
        private DevComponents.Editors.ComboItem _BottomRightItem;
        private DevComponents.Editors.ComboItem _CenterItem;
        private System.Windows.Forms.Label _PositionLabel;
        private DevComponents.DotNetBar.ColorPickerButton _Back;
        private System.Windows.Forms.Label _BackLabel;
        private DevComponents.Editors.DoubleInput _Intensity;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkManual;

        public SwirlEffect()
        {
            InitializeComponent();
            try
            {
                // Centers the Apply button horizontally. With the designer sizes, (200 - 134) / 2
                // = 33.
                this._Apply.Location = new Point((this.Width - this._Apply.Width) / 2, this._Apply.Location.Y);
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Needs originalimage and _BeforeViewer from SetControls; if either is null, the exception
        /// is caught and logged. The preview size uses integer division, so a 1200x900 bitmap gives
        /// a 200x150 preview.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap cloneImg;
                Aurigma.GraphicsMill.Bitmap _Img1 = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                cloneImg = _Img1;
                cloneImg.Transforms.Resize((this._BeforeViewer.Bitmap.Width) / 6, (this._BeforeViewer.Bitmap.Height) / 6);
                // DoEffect returns true even after catching an error, so the preview is replaced
                // either way.
                if (this.DoEffect(ref cloneImg))
                {
                    if (afterimage != null)
                    {
                        // The previous preview is disposed before the new one takes its place.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = cloneImg;
                    if (afterimage != null)
                        this._AfterViewer.Bitmap = afterimage;
                    this._AfterViewer.Invalidate();
                }
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                Aurigma.GraphicsMill.Transforms.Swirl sw = new Aurigma.GraphicsMill.Transforms.Swirl();
                if (!_dragvalue)
                {
                    // The indices follow the item order added in InitializeComponent: top-left,
                    // top-right, bottom-left, bottom-right, center. An index of -1 leaves Center
                    // at the transform's default.
                    switch (this._Position.SelectedIndex)
                    {
                        case 0:
                            sw.Center = new PointF(0F, 0F);
                            break;
                        case 1:
                            sw.Center = new PointF(effectedImage.Width, 0F);
                            break;
                        case 2:
                            sw.Center = new PointF(0F, effectedImage.Height);
                            break;
                        case 3:
                            sw.Center = new PointF(effectedImage.Width, effectedImage.Height);
                            break;
                        case 4:
                            // Integer division, so an odd width such as 201 gives 100.
                            sw.Center = new PointF(effectedImage.Width / 2, (effectedImage.Height / 2));
                            break;
                    }
                }
                if (_dragvalue)
                {
                    // Used as given, because the manual point is already in preview coordinates.
                    sw.Center = (System.Drawing.PointF) new System.Drawing.Point(_x1, _y1);
                }
                // Multiplies intensity by the full-to-preview height ratio so the small preview
                // looks like the full-size result; _Apply_Click uses intensity unscaled. The ratio
                // is integer division: 900 / 150 = 6, so intensity 1.5 becomes 9.0, and 905 / 150
                // also gives 6.
                sw.ScaleFactor =(float) this._Intensity.Value* (this._BeforeViewer.Bitmap.Height / effectedImage.Height);
                sw.BackgroundColor =(Aurigma.GraphicsMill.Color) this._Back.SelectedColor;
                sw.InterpolationMode = Aurigma.GraphicsMill.Transforms.InterpolationMode.Bilinear;
                sw.ApplyTransform(effectedImage);
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));

            }
            return true;

        }
        /// <summary>
        /// originalimage becomes the caller's bitmap itself and afterimage a clone of it. The
        /// viewers are assigned before the preset and color are set, because those assignments can
        /// fire handlers that run UpdatePaintValues, which needs the viewers.
        /// </summary>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage,Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal,Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap _tempImg = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();

                SwirlEffect.originalimage = newImage;
                SwirlEffect.afterimage = _tempImg;
                this._BeforeViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this._BeforeViewer=beforeViewer;
                this._AfterViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this._AfterViewer = afterViewer;
                this._AfterViewer.BringToFront();
                this.bActiveEffect = true;
                this._RstrView = rstrOriginal;
                this._RstrThumView = rstrThumb;
                this._Position.SelectedIndex = 0;
                this._Back.SelectedColor = System.Drawing.Color.Black;
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));

            }
        }
        private void _Position_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));

            }
        }
        private void _Back_SelectedColorChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Writes a block to the given session, scoped by the title text, holding intensity,
        /// background color and either the manual point or the selected preset. The message
        /// follows, prefixed by the title, and a separator comes after the block closes. Errors
        /// here go only to AppState.Logger, so the method never calls itself again.
        /// </summary>
        private void _PowerLogger(LogicNP.CryptoLogger.Session session, string message)
        {
            try
            {
                using (session.EnterMethod(this._Title.Text))
                {
                    string prefix = this._Title.Text + StringResourceTable.ReadInternedString(1197);
                    session.LogDouble(prefix + this._IntensityLabel.Text, this._Intensity.Value);
                    session.LogString(prefix + this._BackLabel.Text, this._Back.SelectedColor.ToString());
                    if (this._chkManual.Checked)
                    {
                        // Scales the preview point back to full size, so (20, 15) is logged as 120
                        // and 90.
                        string point = StringResourceTable.ReadInternedString(5059) + (_x1 * 6).ToString()
                            + StringResourceTable.ReadInternedString(5108) + (_y1 * 6).ToString()
                            + StringResourceTable.ReadInternedString(5111);
                        session.LogString(prefix + this._PositionLabel.Text, point);
                    }
                    else if (!this._chkManual.Checked)
                    {
                        // If nothing is selected, SelectedItem is null and ToString throws, which
                        // lands in the catch below.
                        session.LogString(prefix + this._PositionLabel.Text, this._Position.SelectedItem.ToString());
                    }
                    session.LogMessage(this._Title.Text + message);
                }
                session.LogSeparator();
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
            }
        }
        /// <summary>
        /// Unlike the preview, this transforms the before viewer's full-size bitmap in place.
        /// Corner centers come from that bitmap's size and intensity is used unscaled. Afterwards
        /// it logs to Logger2, saves the result, resets the controls and reloads both raster
        /// viewers.
        /// </summary>
        private void _Apply_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
               String _FileName = string.Empty;
                Aurigma.GraphicsMill.Transforms.Swirl sw = new Aurigma.GraphicsMill.Transforms.Swirl();
                if (!_dragvalue)
                {
                    switch (this._Position.SelectedIndex)
                    {
                        case 0:
                            sw.Center = new PointF(0F, 0F);
                            break;
                        case 1:
                            sw.Center = new PointF(this._BeforeViewer.Bitmap.Width, 0F);
                            break;
                        case 2:
                            sw.Center = new PointF(0F, this._BeforeViewer.Bitmap.Height);
                            break;
                        case 3:
                            sw.Center = new PointF(this._BeforeViewer.Bitmap.Width, this._BeforeViewer.Bitmap.Height);
                            break;
                        case 4:
                            sw.Center = new PointF(this._BeforeViewer.Bitmap.Width / 2, (this._BeforeViewer.Bitmap.Height / 2));
                            break;
                    }
                }
                if (_dragvalue)
                {
                    // Scales the preview point to full size, so (20, 15) becomes (120, 90).
                    sw.Center =(System.Drawing.PointF) new System.Drawing.Point(_x1*6, _y1*6);
                }
                sw.ScaleFactor = (float)this._Intensity.Value;
                sw.BackgroundColor =(Aurigma.GraphicsMill.Color) this._Back.SelectedColor;
                sw.InterpolationMode = Aurigma.GraphicsMill.Transforms.InterpolationMode.Bilinear;
                sw.ApplyTransform(this._BeforeViewer.Bitmap);
                this._PowerLogger(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                
                // Later previews now start from the swirled bitmap, so successive applies stack.
                SwirlEffect.originalimage = this._BeforeViewer.Bitmap;
                bEffectsApply = true;
                if (_Util == null)
                   _Util=new BackgroundImageManager();
                String oldfilename =_Util.EnsureWorkingFolder();
                _Util.SaveBackgroundBitmap(this._BeforeViewer.Bitmap);
                AppState.IsProcessing = false;
                // Both resets fire their change handlers, so the preview is rebuilt from the new
                // originalimage. The checkbox handler only fires if the box was checked; it then
                // clears _dragvalue and re-enables _Position.
                _Intensity.Value = 0;
                _chkManual.Checked = false;
                // The codecs object is created once, between Startup and Shutdown, and then kept
                // in _Codecs for later clicks.
                if (_Codecs==null)
                {
                    Leadtools.Codecs.RasterCodecs.Startup();
                    this._Codecs = new Leadtools.Codecs.RasterCodecs();
                    Leadtools.Codecs.RasterCodecs.Shutdown();
                }
                // The zoom is saved before the new image is assigned and restored after, so
                // reloading keeps the user's scale.
                double dbRasterImageViewerScaleFactor = this._RstrView.ScaleFactor;
                this._RstrView.Image = _Codecs.Load(PowerStudio.sBackImageFile);
                this._RstrView.ScaleFactor = dbRasterImageViewerScaleFactor;
                // The thumbnail viewer gets its own clone of the loaded image, not a shared
                // reference.
                this._RstrThumView.Image=this._RstrView.Image.Clone();
                if (_RstrView.FloaterVisible)
                {
                    // Any floating selection is dropped and the region cleared so none carries
                    // over onto the reloaded image.
                    _RstrView.FloaterImage = null;
                }
                this._RstrView.Image.MakeRegionEmpty();
                // Created lazily on first apply and reused after that.
                if (_Gen == null)
                    _Gen = new clsGeneral();
                _Gen.ResizeImage(this._RstrThumView.Image,this._RstrView.Image);
                _Gen.SetTransparent(this._RstrView, this._RstrThumView);
                bool bFocus = this._BeforeViewer.Focus();
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));

            }
        }
        /// <summary>
        /// Each intensity step rebuilds the preview from originalimage.
        /// </summary>
        private void _Intensity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Expects a point in preview coordinates. Checking _chkManual fires its handler, which
        /// also calls UpdatePaintValues if the state changed, so the preview may be rebuilt twice.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                _x1 = x1;
                _y1 = y1;
                _dragvalue = true;
                _chkManual.Checked = true;
                _chkManual.Enabled = true;
                UpdatePaintValues();

                
            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Manual mode disables the preset combo so only one source sets the center. Either way the
        /// preview is rebuilt.
        /// </summary>
        private void _chkManual_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_chkManual.Checked)
                {
                    _dragvalue = true;
                    this._Position.Enabled = false;
                }
                else if (!_chkManual.Checked)
                {
                    _dragvalue = false;
                    this._Position.Enabled = true;
                    
                    
                }
                UpdatePaintValues();


            }
            catch (Exception Err)
            {
                AppState.Logger.LogError(Err.ToString());
                _PowerLogger(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Disposes only the designer container; the viewers and bitmaps passed in through
        /// SetControls are left alone.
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
        /// Intensity runs from 0 to 100 in steps of 0.1 and starts at 1. The order of the combo
        /// items fixes the index-to-corner mapping used by DoEffect and _Apply_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwirlEffect));
            this._IntensityLabel = new System.Windows.Forms.Label();
            this._Title = new System.Windows.Forms.Label();
            this._Apply = new DevComponents.DotNetBar.ButtonX();
            this._Position = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._TopLeftItem = new DevComponents.Editors.ComboItem();
            this._TopRightItem = new DevComponents.Editors.ComboItem();
            this._BottomLeftItem = new DevComponents.Editors.ComboItem();
            this._BottomRightItem = new DevComponents.Editors.ComboItem();
            this._CenterItem = new DevComponents.Editors.ComboItem();
            this._PositionLabel = new System.Windows.Forms.Label();
            this._Back = new DevComponents.DotNetBar.ColorPickerButton();
            this._BackLabel = new System.Windows.Forms.Label();
            this._Intensity = new DevComponents.Editors.DoubleInput();
            this._chkManual = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this._Intensity)).BeginInit();
            this.SuspendLayout();

            this._IntensityLabel.AutoSize = true;
            this._IntensityLabel.Location = new System.Drawing.Point(7, 33);
            this._IntensityLabel.Name = StringResourceTable.ReadInternedString(185673);
            this._IntensityLabel.Size = new System.Drawing.Size(67, 13);
            this._IntensityLabel.TabIndex = 10;
            this._IntensityLabel.Text = StringResourceTable.ReadInternedString(36318);

            this._Title.AutoSize = true;
            this._Title.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Title.Location = new System.Drawing.Point(5, 5);
            this._Title.Name = StringResourceTable.ReadInternedString(602);
            this._Title.Size = new System.Drawing.Size(41, 16);
            this._Title.TabIndex = 9;
            this._Title.Text = StringResourceTable.ReadInternedString(36307);

            this._Apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._Apply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._Apply.Location = new System.Drawing.Point(51, 134);
            this._Apply.Name = StringResourceTable.ReadInternedString(20989);
            this._Apply.Size = new System.Drawing.Size(134, 23);
            this._Apply.TabIndex = 8;
            this._Apply.Text = StringResourceTable.ReadInternedString(36284);
            this._Apply.Click += new System.EventHandler(this._Apply_Click);

            this._Position.DisplayMember = StringResourceTable.ReadInternedString(69);
            this._Position.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._Position.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._Position.FormattingEnabled = true;
            this._Position.ItemHeight = 12;
            this._Position.Items.AddRange(new object[] {
                this._TopLeftItem,
                this._TopRightItem,
                this._BottomLeftItem,
                this._BottomRightItem,
                this._CenterItem});
            this._Position.Location = new System.Drawing.Point(75, 82);
            this._Position.Name = StringResourceTable.ReadInternedString(4808);
            this._Position.Size = new System.Drawing.Size(118, 18);
            this._Position.TabIndex = 13;
            this._Position.SelectedIndexChanged += new System.EventHandler(this._Position_SelectedIndexChanged);

            this._TopLeftItem.Text = StringResourceTable.ReadInternedString(4837);
            this._TopRightItem.Text = StringResourceTable.ReadInternedString(4854);
            this._BottomLeftItem.Text = StringResourceTable.ReadInternedString(4873);
            this._BottomRightItem.Text = StringResourceTable.ReadInternedString(4896);
            this._CenterItem.Text = StringResourceTable.ReadInternedString(4921);

            this._PositionLabel.AutoSize = true;
            this._PositionLabel.Location = new System.Drawing.Point(6, 81);
            this._PositionLabel.Name = StringResourceTable.ReadInternedString(4934);
            this._PositionLabel.Size = new System.Drawing.Size(44, 13);
            this._PositionLabel.TabIndex = 12;
            this._PositionLabel.Text = StringResourceTable.ReadInternedString(4957);

            this._Back.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._Back.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._Back.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(185702))));
            this._Back.Location = new System.Drawing.Point(76, 53);
            this._Back.Name = StringResourceTable.ReadInternedString(185747);
            this._Back.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._Back.Size = new System.Drawing.Size(37, 23);
            this._Back.TabIndex = 19;
            this._Back.SelectedColorChanged += new System.EventHandler(this._Back_SelectedColorChanged);

            this._BackLabel.AutoSize = true;
            this._BackLabel.Location = new System.Drawing.Point(6, 57);
            this._BackLabel.Name = StringResourceTable.ReadInternedString(20778);
            this._BackLabel.Size = new System.Drawing.Size(59, 13);
            this._BackLabel.TabIndex = 18;
            this._BackLabel.Text = StringResourceTable.ReadInternedString(20803);

            this._Intensity.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this._Intensity.Increment = 0.1;
            this._Intensity.Location = new System.Drawing.Point(77, 29);
            this._Intensity.MaxValue = 100;
            this._Intensity.MinValue = 0;
            this._Intensity.Name = StringResourceTable.ReadInternedString(185780);
            this._Intensity.ShowUpDown = true;
            this._Intensity.Size = new System.Drawing.Size(118, 20);
            this._Intensity.TabIndex = 20;
            this._Intensity.Value = 1;
            this._Intensity.ValueChanged += new System.EventHandler(this._Intensity_ValueChanged);

            this._chkManual.BackColor = System.Drawing.Color.White;
            this._chkManual.FocusCuesEnabled = false;
            this._chkManual.Location = new System.Drawing.Point(75, 105);
            this._chkManual.Name = StringResourceTable.ReadInternedString(4974);
            this._chkManual.Size = new System.Drawing.Size(110, 23);
            this._chkManual.TabIndex = 21;
            this._chkManual.Text = StringResourceTable.ReadInternedString(4999);
            this._chkManual.CheckedChanged += new System.EventHandler(this._chkManual_CheckedChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._chkManual);
            this.Controls.Add(this._Intensity);
            this.Controls.Add(this._Back);
            this.Controls.Add(this._BackLabel);
            this.Controls.Add(this._Position);
            this.Controls.Add(this._PositionLabel);
            this.Controls.Add(this._IntensityLabel);
            this.Controls.Add(this._Title);
            this.Controls.Add(this._Apply);
            this.Name = StringResourceTable.ReadInternedString(185819);
            this.Size = new System.Drawing.Size(200, 167);
            ((System.ComponentModel.ISupportInitialize)(this._Intensity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
