/*
 * Provides a single-slider panel that previews one chosen image adjustment or filter and then
 * applies it for real. SetControls (or the six-argument constructor) records the effect type,
 * keeps the incoming Graphics Mill bitmap in the static originalimage with a clone in afterimage,
 * and sets the labels and the slider's range and default. Each slider move runs UpdatePaintValues,
 * which shrinks a fresh copy of originalimage, passes it through DoEffect and shows it in the
 * after viewer. The button applies the same effect at full size to the before viewer's bitmap,
 * saves it through BackgroundImageManager and reloads the LEADTOOLS viewers from
 * PowerStudio.sBackImageFile. SetControls has to run before the slider or button are used, because
 * both read the viewers and the progress bar it stores.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using TelraTor.Class;
using Support;

namespace TelraTor
{
    /// <summary>
    /// Holds one effect per instance, chosen by _type; the two static bitmaps are shared by every
    /// instance, so the most recent setup call on any instance decides what all previews start
    /// from.
    /// </summary>
    public sealed class OneSlider : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Releases only the designer container; the static bitmaps, cached effect objects and
        /// codecs are left as they are.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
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
        /// InitializeComponent does not create this container, so the null check in Dispose is what
        /// guards it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds only the designer controls; type, images and viewers stay unset until SetControls
        /// is called.
        /// </summary>
        public OneSlider()
        {
            InitializeComponent();
        }
        private Slider sldValueSetting;
		private ButtonX btnResetDefault;
		private Label lblItemDescription;
		private Label lblValue;
        /// <summary>
        /// Source for every preview: UpdatePaintValues clones it each time, so slider moves never
        /// stack on one another.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;   
        /// <summary>
        /// Latest preview bitmap; UpdatePaintValues disposes the previous one before storing the
        /// next.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap afterimage;
        /// <summary>
        /// Blur and Solarize have no case in SetControls, so their slider keeps the designer range
        /// (minimum 1, value 1); Solarize has no branch in DoEffect or the button handler either,
        /// so nothing is applied for it.
        /// </summary>
        public enum TypeConstant
        {
            Contrast,
            Solarize,
            Saturaion,
            Intensity,
            Hue,
            Cylindrize,
            Blur,
            AddNoise,
            Sharpen,
            Swirl,
            Waddle,
            MinimumFilter,
            MedianFilter,
            MaximumFilter,
            Transparency
        }
        BitmapViewer beforeViewer;
        BitmapViewer afterViewer;
        DevComponents.DotNetBar.ProgressBarItem ProgressBar1;
        DevComponents.DotNetBar.Bar barProgress;
        /// <summary>
        /// Selects the branch taken in SetControls, DoEffect and btnResetDefault_Click.
        /// </summary>
        public TypeConstant _type;
        /// <summary>
        /// Last slider value captured by sldValueSetting_ValueChanged; DoEffect and most button
        /// branches read this rather than the slider itself.
        /// </summary>
        public int newValue = 0;
		/// <summary>
		/// Value the slider is set back to after the button applies the effect; SetControls sets it
		/// to 0 for the colour types and Cylindrize, and otherwise it keeps its previous value,
		/// which starts at 0.
		/// </summary>
		public int iSliderVal;
        public bool bActiveEffect;
        /// <summary>
        /// One-shot flag: the button sets it just before resetting the slider so that the resulting
        /// ValueChanged skips the preview, and ValueChanged clears it at the end of every call.
        /// </summary>
        public bool bEffectsApply = false;

        /// <summary>
        /// Created lazily by the button handler on first use and reused after that.
        /// </summary>
        BackgroundImageManager clsMain;
        clsGeneral clsGeneral;
        ErrorReporter errorReporter;

        /// <summary>
        /// Effect objects are created on first use and kept for later calls, so properties set
        /// earlier stay on them.
        /// </summary>
        Contrast ContrastOp;
        /// <summary>
        /// Shared by Saturaion, Intensity and Hue; each branch sets only its own property, so a
        /// value set under another type on the same instance remains on the object.
        /// </summary>
        AdjustHsl AdjustHslOp;
        Cylindrize cylOp;
        Blur BlurOp;
        AddNoise NoiseOp;
        Sharpen SharpenOp;
        Swirl SwirlOp;
        Waddle WaddleOp;
        MinimumFilter MinOp;
        MedianFilter MedianOp;
        MaximumFilter MaxOp;
        /// <summary>
        /// LEADTOOLS viewers that receive the saved image after the button applies an effect.
        /// </summary>
        RasterImageViewer rstrOriginal;
        RasterImageViewer rstrThumb;
        /// <summary>
        /// Created once, on the first button press, and reused for every later reload.
        /// </summary>
        RasterCodecs codecs;

        int ReturnValue;
        ProgressbarForm frmProgress;
        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
        {
			this.sldValueSetting = new DevComponents.DotNetBar.Controls.Slider();
			this.btnResetDefault = new DevComponents.DotNetBar.ButtonX();
			this.lblItemDescription = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// sldValueSetting
			// 
			this.sldValueSetting.FocusCuesEnabled = false;
			this.sldValueSetting.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldValueSetting.LabelWidth = 25;
			this.sldValueSetting.Location = new System.Drawing.Point(72, 25);
			this.sldValueSetting.Minimum = 1;
			this.sldValueSetting.Name = "sldValueSetting";
			this.sldValueSetting.Size = new System.Drawing.Size(145, 30);
			this.sldValueSetting.TabIndex = 2;
			this.sldValueSetting.Text = "slider1";
			this.sldValueSetting.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.sldValueSetting.Value = 1;
			this.sldValueSetting.ValueChanged += new System.EventHandler(this.sldValueSetting_ValueChanged);
			// 
			// btnResetDefault
			// 
			this.btnResetDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnResetDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnResetDefault.Location = new System.Drawing.Point(83, 61);
			this.btnResetDefault.Name = "btnResetDefault";
			this.btnResetDefault.Size = new System.Drawing.Size(134, 23);
			this.btnResetDefault.TabIndex = 4;
			this.btnResetDefault.Text = "Reset to default";
			this.btnResetDefault.Click += new System.EventHandler(this.btnResetDefault_Click);
			// 
			// lblItemDescription
			// 
			this.lblItemDescription.AutoSize = true;
			this.lblItemDescription.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblItemDescription.Location = new System.Drawing.Point(5, 5);
			this.lblItemDescription.Name = "lblItemDescription";
			this.lblItemDescription.Size = new System.Drawing.Size(65, 16);
			this.lblItemDescription.TabIndex = 5;
			this.lblItemDescription.Text = "Contrast";
			// 
			// lblValue
			// 
			this.lblValue.AutoSize = true;
			this.lblValue.Location = new System.Drawing.Point(7, 33);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(46, 13);
			this.lblValue.TabIndex = 6;
			this.lblValue.Text = "Contrast";
			// 
			// OneSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblItemDescription);
			this.Controls.Add(this.btnResetDefault);
			this.Controls.Add(this.sldValueSetting);
			this.Name = "OneSlider";
			this.Size = new System.Drawing.Size(225, 92);
			this.Load += new System.EventHandler(this.OneSlider_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Same setup as SetControls without the progress bar, labels and slider range; any
        /// exception is logged and swallowed, so the control can exist with fields left unset.
        /// </summary>
        public OneSlider(TypeConstant type, 
            Aurigma.GraphicsMill.Bitmap newImage, 
            BitmapViewer beforeViewer, 
            BitmapViewer afterViewer,
            RasterImageViewer rstrOriginal,
            RasterImageViewer rstrThumb)
        {
            try
            {
                InitializeComponent();
                this._type = type;
                // originalimage keeps the caller's own bitmap, while afterimage starts as a
                // separate clone that the preview path later disposes.
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                OneSlider.originalimage = newImage;
                OneSlider.afterimage = bitmap;
                // The new viewers are replaced at once by the caller's, so this control draws into
                // viewers it does not own.
                this.beforeViewer = new BitmapViewer();
                this.beforeViewer = (BitmapViewer)beforeViewer;
                this.afterViewer = new BitmapViewer();
                this.afterViewer = (BitmapViewer)afterViewer;
                ((Control)this.beforeViewer).BringToFront();
                ((Control)this.afterViewer).BringToFront();
                this.bActiveEffect = true;
                this.rstrOriginal = rstrOriginal;
                this.rstrThumb = rstrThumb;
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Main setup entry: stores the images, viewers and progress bar, then fills in the labels
        /// from the string table and sets the slider for the chosen type.
        /// </summary>
        public void SetControls(TypeConstant type, 
            Aurigma.GraphicsMill.Bitmap newImage, 
            BitmapViewer beforeViewer, 
            BitmapViewer afterViewer,
            RasterImageViewer rstrOriginal,
            RasterImageViewer rstrThumb,
            DevComponents.DotNetBar.ProgressBarItem ProgressBar1,
            DevComponents.DotNetBar.Bar barProgress)
        {
            try
            {
                this._type = type;
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                OneSlider.originalimage = newImage;
                OneSlider.afterimage = bitmap;
                this.beforeViewer = new BitmapViewer();
                this.beforeViewer = (BitmapViewer)beforeViewer;
                this.afterViewer = new BitmapViewer();
                this.afterViewer = (BitmapViewer)afterViewer;
                ((Control)this.afterViewer).BringToFront();
                this.bActiveEffect = true;
                this.rstrOriginal = rstrOriginal;
                this.rstrThumb = rstrThumb;
                this.ProgressBar1 = ProgressBar1;
                this.barProgress = barProgress;
                // SetSlider assigns a new value, which can raise ValueChanged and draw a first
                // preview at the default while this method is still running.
                switch (_type)
                {
                    case TypeConstant.Contrast:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(976);
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(977); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(977); 
                        // Range -100 to 100 with default 50, which the preview turns into a
                        // contrast amount of 0.5.
                        SetSlider(-100, 100, 50);
                        iSliderVal = 0;
                        break;
                    case TypeConstant.Saturaion:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(979); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(980); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(980); 
                        SetSlider(-100, 100, 40);
                        iSliderVal = 0;
                        break;
                    case TypeConstant.Intensity:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(982); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(983); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(983); 
                        SetSlider(-100, 100, 30);
                        iSliderVal = 0;
                        break;
                    case TypeConstant.Hue:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(985); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(986); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(986); 
                        SetSlider(-100, 100, 30);
                        iSliderVal = 0;
                        break;
                    // Range 0 to 80; at 0 both DoEffect and the button skip the transform because
                    // they test for a value above zero.
                    case TypeConstant.Cylindrize:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(988); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(989); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(990); 
                        SetSlider(0, 80, 10);
                        iSliderVal = 0;
                        break;
                    // From here on iSliderVal is not set, so the slider returns to its current
                    // value of that field after applying.
                    case TypeConstant.AddNoise:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(991); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(992); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(993); 
                        SetSlider(0, 100, 50);
                        break;
                    case TypeConstant.Sharpen:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(994); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(995); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(996); 
                        SetSlider(0, 100, 60);
                        break;
                    case TypeConstant.Swirl:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(997); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(998); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(999); 
                        SetSlider(0, 100, 5);
                        break;
                    case TypeConstant.Waddle:
						this.btnResetDefault.Text = StringResourceTable.ReadInternedString(1000); 
                        this.lblItemDescription.Text =  StringResourceTable.ReadInternedString(1001);
                        this.lblValue.Text = StringResourceTable.ReadInternedString(996); 
                        SetSlider(0, 100, 5);
                        break;
                    // The three rank filters share range 0 to 50 and default 12; the preview
                    // radius is 12 / 6 = 2 while the button uses 12.
                    case TypeConstant.MinimumFilter:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(1002);
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(1003); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(996); 
                        SetSlider(0, 50, 12);
                        break;
                    case TypeConstant.MedianFilter:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(1004); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(1005);
                        this.lblValue.Text = StringResourceTable.ReadInternedString(996); 
                        SetSlider(0, 50, 12);
                        break;
                    case TypeConstant.MaximumFilter:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(1006); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(1007); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(996); 
                        SetSlider(0, 50, 12);
                        break;
                    // Default 32 becomes an alpha of 0.32 in both preview and apply.
                    case TypeConstant.Transparency:
                        this.btnResetDefault.Text = StringResourceTable.ReadInternedString(1008); 
                        this.lblItemDescription.Text = StringResourceTable.ReadInternedString(91); 
                        this.lblValue.Text = StringResourceTable.ReadInternedString(1009); 
                        SetSlider(0, 100, 32);
                        break;

                }
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Copies the value into newValue, shows it as the slider text and redraws the preview
        /// unless the button's reset set bEffectsApply.
        /// </summary>
        private void sldValueSetting_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                newValue = sldValueSetting.Value;
                ((Control)this.sldValueSetting).Text = "" + newValue;

                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // Sits outside the try block, so the flag is cleared even when the preview throws.
            bEffectsApply = false;
        }

        /// <summary>
        /// Sets minimum, then maximum, then value, so the value is checked against the new range; a
        /// failure is logged and the slider keeps whatever was set before it.
        /// </summary>
        private void SetSlider(int min, int max, int defaultValue)
        {
            try
            {
                this.sldValueSetting.Minimum = min;
                this.sldValueSetting.Maximum = max;
                this.sldValueSetting.Value = (defaultValue);
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes one entry to the given CryptoLogger session: a method scope named after the
        /// description label, the label pair with the slider's current value, then the label text
        /// followed by Value, and a separator after the scope closes.
        /// </summary>
        private void WriteLog(LogicNP.CryptoLogger.Session session, string Value)
        {
            try
            {
                System.IDisposable id1 = session.EnterMethod(lblItemDescription.Text);
                try
                {
                    session.LogInt(lblItemDescription.Text + " | " + lblValue.Text,
                                       sldValueSetting.Value);
                    session.LogMessage(lblItemDescription.Text + Value);
                }
                finally
                {
                    // Closes the scope in finally, so the scope ends even when a log call throws.
                    if (id1 != null)
                        id1.Dispose();
                }
                session.LogSeparator();
            }
            catch (Exception err)
            {
                // A failure inside logging logs again through this same method once, on the error
                // logger; a failure of the error logger itself is not logged again.
                AppState.Logger.LogError(err.ToString());
                if (session != AppState.Logger)
                    WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Applies the effect at full size, in place, to the before viewer's bitmap, then saves it,
        /// returns the slider to iSliderVal and reloads both LEADTOOLS viewers from the saved file.
        /// </summary>
        private void btnResetDefault_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sTextChange = string.Empty;

                if (_type == TypeConstant.Contrast)
                {
                    if (ContrastOp == null)
                    {
                        ContrastOp = new Contrast();
                    }
                    // Contrast and the HSL branches read the slider directly; for example a value
                    // of 50 gives an amount of 0.5.
                    ContrastOp.Amount = Convert.ToSingle(sldValueSetting.Value) / 100;
                    ContrastOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Saturaion)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    AdjustHslOp.Saturation = ((float)sldValueSetting.Value) / 100;
                    AdjustHslOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Intensity)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    AdjustHslOp.Lightness = ((float)sldValueSetting.Value) / 100;
                    AdjustHslOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Hue)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    AdjustHslOp.Hue = ((float)sldValueSetting.Value) / 100;
                    AdjustHslOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Cylindrize)
                {
                    // At 0 the image is left unchanged, but it is still saved and reloaded below.
                    if (sldValueSetting.Value > 0)
                    {
                        if (cylOp == null)
                        {
                            cylOp = new Cylindrize();
                        }
                        cylOp.SlopeAngle = newValue;
                        cylOp.ApplyTransform(beforeViewer.Bitmap);
                    }
                }
                else if (_type == TypeConstant.Blur)
                {
                    if (BlurOp == null)
                    {
                        BlurOp = new Blur();
                    }
                    BlurOp.Radius = (float)newValue;
                    BlurOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.AddNoise)
                {
                    // A new noise object is built on every press, with an amount of slider / 100,
                    // for example 50 gives 0.5.
                    NoiseOp = new AddNoise(Convert.ToSingle(newValue) / 100, DistributionKind.Uniform, true, 0);
                    NoiseOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Sharpen)
                {
                    if (SharpenOp == null)
                    {
                        SharpenOp = new Sharpen();
                    }
                    SharpenOp.Strength = newValue;
                    SharpenOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Swirl)
                {
                    // Centred on the bitmap's midpoint, using integer halves of its width and
                    // height, with the slider value passed unscaled.
                    SwirlOp = new Swirl(beforeViewer.Bitmap.Width / 2, beforeViewer.Bitmap.Height / 2,
                        newValue, Aurigma.GraphicsMill.RgbColor.White, InterpolationMode.Bicubic);
                    SwirlOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.Waddle)
                {
                    if (WaddleOp == null)
                    {
                        WaddleOp = new Waddle();
                    }
                    // Six times the preview radius, matching the preview's one-sixth size; for
                    // example 5 gives 30 here and 5 in the preview.
                    WaddleOp.Radius = (float)(newValue * 6);
                    WaddleOp.ApplyTransform(beforeViewer.Bitmap);
                }
                else if (_type == TypeConstant.MinimumFilter)
                {
                    // The rank filters show the progress bar and attach ProgressCallBack only for
                    // the duration of the transform; removing it afterwards keeps handlers from
                    // piling up on the reused Median and Max objects.
                    ProgressBar1.Visible = true;
                    barProgress.RecalcLayout();
                    MinOp = new MinimumFilter();
                    MinOp.Radius = newValue;
                    MinOp.Progress += new ProgressEventHandler(ProgressCallBack);
                    MinOp.ApplyTransform(beforeViewer.Bitmap);
                    MinOp.Progress -= new ProgressEventHandler(ProgressCallBack);
                }
                else if (_type == TypeConstant.MedianFilter)
                {
                    ProgressBar1.Visible = true;
                    barProgress.RecalcLayout();
                    if (MedianOp == null)
                    {
                        MedianOp = new MedianFilter();
                    }
                    MedianOp.Radius = (newValue);
                    MedianOp.Progress += new ProgressEventHandler(ProgressCallBack);
                    MedianOp.ApplyTransform(beforeViewer.Bitmap);
                    MedianOp.Progress -= new ProgressEventHandler(ProgressCallBack);
                }
                else if (_type == TypeConstant.MaximumFilter)
                {
                    ProgressBar1.Visible = true;
                    barProgress.RecalcLayout();
                    if (MaxOp == null)
                    {
                        MaxOp = new MaximumFilter();
                    }
                    MaxOp.Radius = (newValue);
                    MaxOp.Progress += new ProgressEventHandler(ProgressCallBack);
                    MaxOp.ApplyTransform(beforeViewer.Bitmap);
                    MaxOp.Progress -= new ProgressEventHandler(ProgressCallBack);
                }
                else if (_type == TypeConstant.Transparency)
                {
                    // Any existing alpha is dropped before a uniform one is added; the colour
                    // profile is saved and restored around DiscardAlpha so the bitmap keeps it.
                    if (beforeViewer.Bitmap.HasAlpha)
                    {
                        ColorProfile temp = beforeViewer.Bitmap.ColorProfile;
                        beforeViewer.Bitmap.Channels.DiscardAlpha();
                        beforeViewer.Bitmap.ColorProfile = temp;
                    }
                    // Constant alpha of slider / 100, for example 32 gives 0.32.
                    beforeViewer.Bitmap.Channels.AddAlpha(Convert.ToSingle(newValue) / 100);
                }

                // Logs to the second logger; sTextChange is still empty here, so the message is
                // just the description label.
                WriteLog(AppState.Logger2, sTextChange);
                // Must be set before the slider is changed below so that the ValueChanged it
                // triggers skips redrawing the preview.
                bEffectsApply = true;

                if (clsMain == null)
                {
                    clsMain = new BackgroundImageManager();
                }

                string sOriginalImage = clsMain.EnsureWorkingFolder();

                // Writes the modified bitmap; the viewers below are reloaded from
                // PowerStudio.sBackImageFile rather than from this bitmap.
                clsMain.SaveBackgroundBitmap(beforeViewer.Bitmap);

                AppState.IsProcessing = false;

                sldValueSetting.Value = iSliderVal;

                // ProgressBar1 comes from SetControls; if it is null the exception is logged and
                // the viewer refresh below is skipped.
                ProgressBar1.Value = 0;
                ProgressBar1.Visible = false;

                // Startup and Shutdown bracket only the creation of the codecs object, which is
                // then kept in the field.
                if (codecs == null)
                {
                    RasterCodecs.Startup();
                    codecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }

                // Assigning a new image can change the zoom, so the scale factor is saved and
                // restored around it.
                double Zoom = rstrOriginal.ScaleFactor;
                rstrOriginal.Image = codecs.Load((PowerStudio.sBackImageFile));
                rstrOriginal.ScaleFactor = Zoom;

                // The thumbnail viewer gets its own copy of the reloaded image.
                rstrThumb.Image = rstrOriginal.Image.Clone();

                // A floating selection left from before the reload is cleared.
                if (rstrOriginal.FloaterVisible)
                    rstrOriginal.FloaterImage = null;

                // Clear the Selection Region 
                rstrOriginal.Image.MakeRegionEmpty();

                if (clsGeneral == null)
                {
                    clsGeneral = new clsGeneral();
                }

                // Passes the thumbnail and main images and both viewers to clsGeneral to size the
                // thumbnail and apply transparency.
                clsGeneral.ResizeImage(rstrThumb.Image, rstrOriginal.Image);
                clsGeneral.SetTransparent(rstrOriginal, rstrThumb);

                // Gives focus back to the before viewer; the returned flag is not used.
                bool Fresumae = beforeViewer.Focus();
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Builds a fresh preview: clone originalimage, scale it to one sixth of the before
        /// viewer's bitmap with integer division (1200 x 900 gives 200 x 150), run DoEffect, then
        /// swap it into afterimage and the after viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap prvBitmap;
                Aurigma.GraphicsMill.Bitmap ThumbImage = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                prvBitmap = ThumbImage;
                //Resize the Image 
                prvBitmap.Transforms.Resize((beforeViewer.Bitmap.Width / 6), (beforeViewer.Bitmap.Height / 6));

                // The preview is swapped in only when DoEffect reports true.
                if (DoEffect(ref prvBitmap))
                {
                    // The old preview is disposed before it is replaced, and only then handed to
                    // the after viewer.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = prvBitmap;

                    if (afterimage != null)
                    {
                        this.afterViewer.Bitmap = afterimage;
                    }

                    this.afterViewer.Invalidate();
                }
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Applies the current effect in place to the bitmap passed by reference, scaled for the
        /// one-sixth preview; an exception is logged, and true is returned on every path.
        /// </summary>
        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                if (_type == TypeConstant.Contrast)
                {
                    if (ContrastOp == null)
                    {
                        ContrastOp = new Contrast();
                    }
                    ContrastOp.Amount = Convert.ToSingle(newValue) / 100;
                    ContrastOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Saturaion)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    // Double division before the cast to float, for example -40 gives -0.4.
                    AdjustHslOp.Saturation = (float)(newValue / 100.0);
                    AdjustHslOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Intensity)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    AdjustHslOp.Lightness = (float)(newValue / 100.0);
                    AdjustHslOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Hue)
                {
                    if (AdjustHslOp == null)
                    {
                        AdjustHslOp = new AdjustHsl();
                    }
                    AdjustHslOp.Hue = (float)(newValue / 100.0);
                    AdjustHslOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Cylindrize)
                {
                    if (sldValueSetting.Value > 0)
                    {
                        if (cylOp == null)
                        {
                            cylOp = new Cylindrize();
                        }
                        cylOp.SlopeAngle = newValue;
                        cylOp.ApplyTransform(effectedImage);
                    }
                }
                else if (_type == TypeConstant.Blur)
                {
                    if (BlurOp == null)
                    {
                        BlurOp = new Blur();
                    }
                    BlurOp.Radius = newValue;
                    BlurOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.AddNoise)
                {
                    NoiseOp = new AddNoise(Convert.ToSingle(newValue) / 100, DistributionKind.Uniform, true, 0);
                    NoiseOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Sharpen)
                {
                    if (SharpenOp == null)
                    {
                        SharpenOp = new Sharpen();
                    }
                    SharpenOp.Strength = newValue;
                    SharpenOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Swirl)
                {
                    // The swirl value is multiplied by the integer ratio of the full height to the
                    // preview height, for example 900 / 150 = 6, so a slider value of 5 becomes
                    // 30.
                    SwirlOp = new Swirl(effectedImage.Width / 2, effectedImage.Height / 2,
                        newValue * (beforeViewer.Bitmap.Height / effectedImage.Height), Aurigma.GraphicsMill.RgbColor.White, InterpolationMode.Bicubic);
                    SwirlOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Waddle)
                {
                    if (WaddleOp == null)
                    {
                        WaddleOp = new Waddle();
                    }
                    // Radius equals the slider value here; the button uses six times it on the
                    // full image.
                    WaddleOp.Radius = newValue;
                    WaddleOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.MinimumFilter)
                {
                    // One sixth of the slider, clamped to at least 1: values 0 to 11 give 1, 12
                    // gives 2, and 50 gives 8.
                    int Temp1 = (newValue / 6);
                    if (Temp1 < 1)
                    {
                        Temp1 = 1;
                    }
                    if (MinOp == null)
                    {
                        MinOp = new MinimumFilter();
                    }
                    MinOp.Radius = Temp1;
                    MinOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.MedianFilter)
                {
                    int Temp1 = (newValue / 6);
                    if (Temp1 < 1)
                    {
                        Temp1 = 1;
                    }
                    if (MedianOp == null)
                    {
                        MedianOp = new MedianFilter();
                    }
                    MedianOp.Radius = Temp1;
                    MedianOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.MaximumFilter)
                {
                    int Temp1 = (newValue / 6);
                    if (Temp1 < 1)
                    {
                        Temp1 = 1;
                    }
                    if (MaxOp == null)
                    {
                        MaxOp = new MaximumFilter();
                    }
                    MaxOp.Radius = Temp1;
                    MaxOp.ApplyTransform(effectedImage);
                }
                else if (_type == TypeConstant.Transparency)
                {
                    // Same alpha replacement as the button handler, done on the preview copy.
                    if (effectedImage.HasAlpha)
                    {
                        ColorProfile temp = effectedImage.ColorProfile;
                        effectedImage.Channels.DiscardAlpha();
                        effectedImage.ColorProfile = temp;
                    }
                    effectedImage.Channels.AddAlpha(Convert.ToSingle(newValue) / 100);
                }
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        /// <summary>
        /// Centres the button horizontally once the control has its size; at the designer size,
        /// (225 - 134) / 2 = 45.
        /// </summary>
        private void OneSlider_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.btnResetDefault.Location = new System.Drawing.Point((this.Width - this.btnResetDefault.Width) /2,
                    this.btnResetDefault.Location.Y);
                this.BackColor = System.Drawing.Color.White;
                this.Refresh();
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Copies filter progress into the bar, skipping the final report in which Current equals
        /// Maximum; the button handler clears and hides the bar afterwards.
        /// </summary>
        private void ProgressCallBack(object sender, ProgressEventArgs e)
        {
            try
            {
                if (e.Current != e.Maximum)
                {
                    // Value is assigned before Maximum, so each report is checked against the
                    // previous report's Maximum.
                    ProgressBar1.Value = e.Current;
                    ProgressBar1.Maximum = e.Maximum;
                }
            }
            catch (Exception err)
            {
                AppState.Logger.LogError(err.ToString());
                WriteLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
    }
}
