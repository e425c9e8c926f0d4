/*
 * A WinForms panel that previews a spray effect on a small copy of an image and then applies it at
 * full size. SetControls must run first: it stores the source bitmap and the before, after and
 * raster viewers that every other method reads. The sliders and check boxes store their values and
 * call UpdatePaintValues, which sprays a one-sixth-size clone and shows it in the after viewer.
 * The apply button sprays the before viewer's bitmap with values scaled by six, saves it through
 * BackgroundImageManager, then reloads a file with LEADTOOLS codecs into both raster viewers.
 * Every handler catches its own exceptions and logs them with the current control values.
 */
using System;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.Transforms;
using System.Drawing;
using Leadtools.WinForms;
using Support;
using Lib = TelraTor.Class.clsGeneral;
using Bitmap = Aurigma.GraphicsMill.Bitmap;

namespace TelraTor
{
    /// <summary>
    /// Sealed settings panel; the static image fields below are shared by every instance of it.
    /// </summary>
    public sealed class SprayProperty : UserControl
    {
        #region Variables Declaration

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnapply;
        private DevComponents.DotNetBar.Controls.Slider sliderFrameWidth;
        private DevComponents.DotNetBar.Controls.Slider sliderAmount;
        private CheckBox cb_Spray;
        private CheckBox cb_SprayType;
        private Label lblMain;
        private Label lblAmount;
        private Label lblFrameWidth;

        /// <summary>
        /// Static, so all instances share these two images; UpdatePaintValues disposes the old
        /// afterimage before storing a new preview.
        /// </summary>
        public static Bitmap originalimage;
        public static Bitmap afterimage;
        BitmapViewer before;
        BitmapViewer after;
        /// <summary>
        /// Set only by the slider handlers and used as is for the preview; the apply button
        /// multiplies both by 6.
        /// </summary>
        public int AmountVal, FramewidthVal;
        /// <summary>
        /// Holds default(FadeType) until cb_SprayType_CheckedChanged first runs, which sets Emboss
        /// or FadeOut.
        /// </summary>
        private FadeType fadeType;
        /// <summary>
        /// Written into both sliders by btnapply_Click after an apply.
        /// </summary>
        public int iSliderVal = 0;
        public bool bActiveEffect;
        public bool bEffectsApply;
        RasterImageViewer rstrOriginalImg,rstrThumbnailImg;
        Leadtools.Codecs.RasterCodecs m_rasterCodecs;
        BackgroundImageManager objBrowshFolder;
        Lib objclsGeneral;
        ErrorReporter objErrorReporter;
        Buttonize _buttoni;
        /// <summary>
        /// Created lazily in DoEffect; btnapply_Click uses it without creating it, so it relies on
        /// at least one preview having run.
        /// </summary>
        Spray spray;
        #endregion

        #region Constructor

        public SprayProperty()
        {
            InitializeComponent();
            try
            {
                // Centres the button horizontally, e.g. a panel 227 wide and a button 134 wide
                // give x = (227 - 134) / 2 = 46.
                btnapply.Location = new Point((Width - btnapply.Width) / 2, btnapply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
          
        }
        #endregion

        #region Designer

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

        private void InitializeComponent()
        {
            btnapply = new DevComponents.DotNetBar.ButtonX();
            sliderFrameWidth = new DevComponents.DotNetBar.Controls.Slider();
            sliderAmount = new DevComponents.DotNetBar.Controls.Slider();
            cb_Spray = new CheckBox();
            cb_SprayType = new CheckBox();
            lblMain = new Label();
            lblAmount = new Label();
            lblFrameWidth = new Label();
            SuspendLayout();
            // 
            // btnapply
            // 
            btnapply.AccessibleRole = AccessibleRole.PushButton;
            btnapply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnapply.Location = new Point(87, 142);
            btnapply.Name = StringResourceTable.ReadInternedString(21564);
            btnapply.Size = new Size(134, 23);
            btnapply.TabIndex = 21;
            btnapply.Text = StringResourceTable.ReadInternedString(145099);
            btnapply.Click += new EventHandler(btnapply_Click);
            // 
            // sliderFrameWidth
            // 
            sliderFrameWidth.FocusCuesEnabled = false;
            sliderFrameWidth.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            sliderFrameWidth.LabelWidth = 28;
            sliderFrameWidth.Location = new Point(76, 73);
            sliderFrameWidth.Maximum = 400;
            sliderFrameWidth.Minimum = 1;
            sliderFrameWidth.Name = StringResourceTable.ReadInternedString(145136);
            sliderFrameWidth.Size = new Size(145, 30);
            sliderFrameWidth.TabIndex = 19;
            sliderFrameWidth.Text = StringResourceTable.ReadInternedString(1727);
            sliderFrameWidth.TextColor = Color.FromArgb(64, 64, 64);
            sliderFrameWidth.Value = 1;
            sliderFrameWidth.ValueChanged += new EventHandler(sliderFrameWidth_ValueChanged);
            // 
            // sliderAmount
            // 
            sliderAmount.FocusCuesEnabled = false;
            sliderAmount.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            sliderAmount.LabelWidth = 25;
            sliderAmount.Location = new Point(76, 24);
            sliderAmount.Maximum = 400;
            sliderAmount.Minimum = 1;
            sliderAmount.Name = StringResourceTable.ReadInternedString(33973);
            sliderAmount.Size = new Size(145, 30);
            sliderAmount.TabIndex = 18;
            sliderAmount.Text = StringResourceTable.ReadInternedString(1727);
            sliderAmount.TextColor = Color.FromArgb(64, 64, 64);
            sliderAmount.Value = 1;
            sliderAmount.ValueChanged += new EventHandler(sliderAmount_ValueChanged);
            // 
            // cb_Spray
            // 
            cb_Spray.AutoSize = true;
            cb_Spray.Checked = true;
            cb_Spray.CheckState = CheckState.Checked;
            cb_Spray.Location = new Point(76, 57);
            cb_Spray.Name = StringResourceTable.ReadInternedString(145165);
            cb_Spray.Size = new Size(55, 17);
            cb_Spray.TabIndex = 22;
            cb_Spray.Text = StringResourceTable.ReadInternedString(145182);
            cb_Spray.UseVisualStyleBackColor = true;
            cb_Spray.CheckedChanged += new EventHandler(cb_Spray_CheckedChanged);
            // 
            // cb_SprayType
            // 
            cb_SprayType.AutoSize = true;
            cb_SprayType.Checked = true;
            cb_SprayType.CheckState = CheckState.Checked;
            cb_SprayType.Location = new Point(76, 107);
            cb_SprayType.Name = StringResourceTable.ReadInternedString(145193);
            cb_SprayType.Size = new Size(50, 17);
            cb_SprayType.TabIndex = 23;
            cb_SprayType.Text = StringResourceTable.ReadInternedString(145208);
            cb_SprayType.UseVisualStyleBackColor = true;
            cb_SprayType.CheckedChanged += new EventHandler(cb_SprayType_CheckedChanged);
            // 
            // lblMain
            // 
            lblMain.AutoSize = true;
            lblMain.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblMain.Location = new Point(5, 5);
            lblMain.Name = StringResourceTable.ReadInternedString(602);
            lblMain.Size = new Size(49, 16);
            lblMain.TabIndex = 24;
            lblMain.Text = StringResourceTable.ReadInternedString(145217);
            // 
            // lblAmount
            // 
            lblAmount.AutoSize = true;
            lblAmount.Location = new Point(6, 33);
            lblAmount.Name = StringResourceTable.ReadInternedString(33994);
            lblAmount.Size = new Size(43, 13);
            lblAmount.TabIndex = 25;
            lblAmount.Text = StringResourceTable.ReadInternedString(33748);
            // 
            // lblFrameWidth
            // 
            lblFrameWidth.AutoSize = true;
            lblFrameWidth.Location = new Point(6, 81);
            lblFrameWidth.Name = StringResourceTable.ReadInternedString(145228);
            lblFrameWidth.Size = new Size(67, 13);
            lblFrameWidth.TabIndex = 26;
            lblFrameWidth.Text = StringResourceTable.ReadInternedString(145255);
            // 
            // SprayProperty
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            Controls.Add(lblFrameWidth);
            Controls.Add(lblAmount);
            Controls.Add(lblMain);
            Controls.Add(btnapply);
            Controls.Add(cb_SprayType);
            Controls.Add(cb_Spray);
            Controls.Add(sliderFrameWidth);
            Controls.Add(sliderAmount);
            Name = StringResourceTable.ReadInternedString(145278);
            Size = new Size(227, 171);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Protected Function

        protected void UpdatePaintValues()
        {
            try
            {
                // Works on a clone so the shared originalimage is not altered, shrunk with integer
                // division to one sixth of the before viewer's bitmap, e.g. 1200x900 becomes
                // 200x150.
                Bitmap bmap = (Bitmap)originalimage.Clone();
                Bitmap img = bmap as Bitmap;
                img.Transforms.Resize(before.Bitmap.Width / 6, before.Bitmap.Height / 6);
                Bitmap effectedImage = img;
                // DoEffect returns true on every path, including after a caught exception, so this
                // branch is always taken.
                if (DoEffect(ref effectedImage))
                {
                    // Disposes the previous preview before replacing it so only the newest preview
                    // bitmap is held.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;
                    if (afterimage != null)
                        after.Bitmap = afterimage;
                    after.Invalidate();
                }
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Sprays effectedImage in place; the ref parameter is never reassigned and the result is
        /// always true.
        /// </summary>
        protected bool DoEffect(ref Bitmap effectedImage)
        {    
            try
            {
                if (spray == null) { spray = new Spray(); }
                // With the spray box unchecked the frame width is forced to 0, while amount and
                // fade type still apply.
                if (cb_Spray.Checked)
                {
                    spray.Amount = AmountVal;
                    spray.FrameWidth = FramewidthVal;
                    spray.FadeType = fadeType;
                    spray.Seed = 0;
                    spray.BackgroundColor = Aurigma.GraphicsMill.RgbColor.Gray;
                    spray.ApplyTransform(effectedImage);
                }
                else
                {
                    spray.Amount = AmountVal;
                    spray.FrameWidth = 0;
                    spray.FadeType = fadeType;
                    spray.Seed = 0;
                    spray.BackgroundColor = Aurigma.GraphicsMill.RgbColor.Gray;
                    spray.ApplyTransform(effectedImage);
                }
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        /// <summary>
        /// Gives both sliders the same minimum and starting value; the amount maximum is fixed at
        /// 200 and mxVal only bounds the frame width.
        /// </summary>
        private void initializeValues(int minVal, int mxVal, int conditionVal)
        {
            try
            {
                sliderAmount.Minimum = sliderFrameWidth.Minimum = minVal;
                sliderAmount.Maximum = 200;
                sliderFrameWidth.Maximum = mxVal;
                // Assigning the values can fire both ValueChanged handlers, which store AmountVal
                // and FramewidthVal and refresh the preview because 20 exceeds the minimum of 1.
                sliderAmount.Value = sliderFrameWidth.Value = conditionVal;
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Entry point that must be called before the handlers can work, since UpdatePaintValues
        /// and btnapply_Click read the viewers and images stored here.
        /// </summary>
        public void SetControls(Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
        {
            try
            {
                // afterimage starts as a separate clone because UpdatePaintValues disposes it,
                // which must not touch originalimage.
                Aurigma.GraphicsMill.Bitmap afterImg = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();

                originalimage = newImage;
                afterimage = afterImg;
                before = new BitmapViewer();
                before = beforeViewer;
                after = new BitmapViewer();
                after = afterViewer;
                after.BringToFront();
                bActiveEffect = true;
                rstrOriginalImg = rstrOriginal;
                rstrThumbnailImg = rstrThumb;
                // Frame width may reach one twelfth of the before viewer's height, e.g. 600 pixels
                // gives a maximum of 50; both sliders start at 20.
                initializeValues(1, before.Bitmap.Height / 12, 20); 
                cb_Spray.Checked = cb_SprayType.Checked = true;
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion

        #region Events

        private void cb_Spray_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Frame width and fade type only matter when spraying with a frame, so their
                // controls follow this box.
                sliderFrameWidth.Enabled = cb_Spray.Checked;
                cb_SprayType.Enabled = cb_Spray.Checked;
                lblFrameWidth.Enabled = cb_Spray.Checked;
                UpdatePaintValues();
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void sliderAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                AmountVal = sliderAmount.Value;
                sliderAmount.Text = AmountVal.ToString();
                // At the minimum value the preview is not refreshed, although AmountVal is still
                // stored.
                if (sliderAmount.Value > sliderAmount.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void sliderFrameWidth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                FramewidthVal = sliderFrameWidth.Value;
                sliderFrameWidth.Text = FramewidthVal.ToString();
                // Same rule as the amount slider: a value at the minimum is stored but does not
                // redraw the preview.
                if (sliderFrameWidth.Value > sliderFrameWidth.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes amount, spray box, frame width and type box state, then the message, inside one
        /// method scope followed by a separator; its own failures go only to AppState.Logger, so it
        /// never calls itself.
        /// </summary>
        private void SprayPropLog(LogicNP.CryptoLogger.Session sLog, string ExMessage)
        {
            try
            {
                using (sLog.EnterMethod(lblMain.Text))
                {
                    sLog.LogInt(lblMain.Text + StringResourceTable.ReadInternedString(1197) + lblAmount.Text, sliderAmount.Value);
                    sLog.LogBool(lblMain.Text + StringResourceTable.ReadInternedString(1197) + cb_Spray.Text, cb_Spray.Checked);
                    sLog.LogInt(lblMain.Text + StringResourceTable.ReadInternedString(1197) + lblFrameWidth.Text, sliderFrameWidth.Value);
                    sLog.LogBool(lblMain.Text + StringResourceTable.ReadInternedString(1197) + cb_SprayType.Text, cb_SprayType.Checked);
                    sLog.LogMessage(lblMain.Text + ExMessage);
                }
                sLog.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void btnapply_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs on the full-size bitmap, so the preview values are scaled by 6 to match the
                // one-sixth preview, e.g. amount 20 becomes 120.
                if (cb_Spray.Checked)
                {
                    spray.Amount = AmountVal * 6;
                    spray.FrameWidth = FramewidthVal * 6;
                    spray.FadeType = fadeType;
                    spray.Seed = 0;
                    spray.BackgroundColor = Aurigma.GraphicsMill.RgbColor.Gray;
                    spray.ApplyTransform(before.Bitmap);
                }
                else
                {
                    // With the spray box unchecked, the amount is scaled by 6 as in the
                    // checked branch, and the frame width is forced to 0.
                    spray.Amount = AmountVal * 6;
                    spray.FrameWidth = 0;
                    spray.FadeType = fadeType;
                    spray.Seed = 0;
                    spray.BackgroundColor = Aurigma.GraphicsMill.RgbColor.Gray;
                    spray.ApplyTransform(before.Bitmap);
                }
                // Successful applies are logged to Logger2; failures go to Logger in the catch
                // below.
                SprayPropLog(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                // Later previews now start from the sprayed bitmap, so effects build on each
                // other.
                originalimage = before.Bitmap;
                bEffectsApply = true;
                if (objBrowshFolder == null)
                {
                    objBrowshFolder = new BackgroundImageManager();
                }
                String sBackgroundImagePath = objBrowshFolder.EnsureWorkingFolder();
                objBrowshFolder.SaveBackgroundBitmap(before.Bitmap);

                AppState.IsProcessing = false;
                // Both sliders are reset to iSliderVal after the effect is committed.
                sliderAmount.Value = sliderFrameWidth.Value = iSliderVal;

                // The codecs object is created once and reused by later applies.
                if (m_rasterCodecs == null)
                {
                    Leadtools.Codecs.RasterCodecs.Startup();
                    m_rasterCodecs = new Leadtools.Codecs.RasterCodecs();
                    Leadtools.Codecs.RasterCodecs.Shutdown();
                }
                // Replacing Image can change the zoom, so the old scale factor is put back
                // afterwards.
                double _oldScaleFactor = rstrOriginalImg.ScaleFactor;
                rstrOriginalImg.Image = m_rasterCodecs.Load(TelraTor.PowerStudio.sBackImageFile);
                rstrOriginalImg.ScaleFactor = _oldScaleFactor;
                // The thumbnail viewer gets its own clone of the reloaded image rather than
                // sharing it.
                rstrThumbnailImg.Image = rstrOriginalImg.Image.Clone();
                // Clears any floater and selection region left over from earlier editing on the
                // reloaded image.
                if (rstrOriginalImg.FloaterVisible)
                {
                    rstrOriginalImg.FloaterImage = null;
                }
                rstrOriginalImg.Image.MakeRegionEmpty();
                // The helper is created once and reused for resizing and transparency setup.
                if (objclsGeneral == null)
                {
                    objclsGeneral = new Lib();
                }
                objclsGeneral.ResizeImage(rstrThumbnailImg.Image, rstrOriginalImg.Image);
                objclsGeneral.SetTransparent(rstrOriginalImg, rstrThumbnailImg);
                bool _bfocus = before.Focus();
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Checked selects Emboss and unchecked selects FadeOut, then the preview is redrawn with
        /// the new fade type.
        /// </summary>
        private void cb_SprayType_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_SprayType.Checked)
                {
                    fadeType = FadeType.Emboss;
                }
                else
                {
                    fadeType = FadeType.FadeOut;
                }
                UpdatePaintValues();
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SprayPropLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion
    }
}
