/*
 * Hosts three sliders and a button that drive either an emboss or an unsharp-mask filter on an
 * image shown in viewers passed in from outside. SetControls must run first: it stores the source
 * image in static fields shared by all instances, takes over the before/after viewers and both
 * raster viewers, and sets slider labels, ranges and start values. Each slider change caches its
 * value in a field. Once the cached values pass the checks for the chosen effect,
 * UpdatePaintValues renders a one-sixth-size preview through Doeffect into the after viewer. The
 * button applies the same filter at full size to the before viewer's bitmap, saves it as the
 * background image, reloads that file into the raster viewers and resets the sliders.
 */
using System;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;

using Leadtools;
using Leadtools.Codecs;
using LogicNP.CryptoLogger;
using Support;
using System.Windows.Forms;

using System.ComponentModel;
using DevComponents.DotNetBar;

namespace TelraTor
{
    public sealed class ThreeSliders : UserControl
    {
        #region "  Declarations  "
        /// <summary>
        /// Static, so every instance shares it; set in SetControls and cloned as the source of each
        /// preview, so previews start from this bitmap and not from the before viewer's filtered
        /// one.
        /// </summary>
        public static Bitmap originalimage;
        /// <summary>
        /// Current preview bitmap; UpdatePaintValues disposes the previous one before storing a new
        /// one and points the after viewer at the new one right away.
        /// </summary>
        public static Bitmap afterimage;

        /// <summary>
        /// cBefore holds the full-size bitmap the button filters in place and whose size sets the
        /// preview size; cAfter shows the scaled preview.
        /// </summary>
        Aurigma.GraphicsMill.WinControls.BitmapViewer cBefore;
        Aurigma.GraphicsMill.WinControls.BitmapViewer cAfter;

        /// <summary>
        /// Reloaded from the saved background file after each apply; rstrThumb receives a copy of
        /// rstrOriginal's image.
        /// </summary>
        Leadtools.WinForms.RasterImageViewer rstrOriginal;
        Leadtools.WinForms.RasterImageViewer rstrThumb;


        /// <summary>
        /// Every handler branches on this to pick the filter and how the three cached slider values
        /// map onto it.
        /// </summary>
        public TypeConstants _type;

        /// <summary>
        /// Raw slider 1 value: the emboss angle, or the unsharp amount in hundredths (250 gives
        /// 2.5).
        /// </summary>
        public int valueSlider1;
        /// <summary>
        /// Slider 2 value after integer division by 6, so 25 becomes 4 and 100 becomes 16; the
        /// apply button multiplies it back by 6.
        /// </summary>
        public int valSlider2;
        /// <summary>
        /// Raw slider 3 value: the emboss amount, or the unsharp threshold out of 255.
        /// </summary>
        public int valSlider3;
        /// <summary>
        /// Filled only by SetSliders from slider 1's old minimum; the apply button resets sliders 1
        /// and 3 to this value.
        /// </summary>
        public int iSliderVal;

        public bool bActiveEffect;
        /// <summary>
        /// Set true once the button has applied a filter at full size.
        /// </summary>
        public bool bEffectsApply;
        #endregion

        #region "  Declaration of Objects  "
        /// <summary>
        /// Created on the first apply and reused to load the saved background file.
        /// </summary>
        RasterCodecs rst;

        BackgroundImageManager backgroundManager;

        TelraTor.Class.clsGeneral gl;

        /// <summary>
        /// Created on first use and reused; every property is set again before each use, so no
        /// setting carries over from the last run.
        /// </summary>
        Emboss efct;
        UnsharpMask efctunsharp;
        #endregion

        #region "   Form Methods  "

        public ThreeSliders()
        {
            //Call this method to design
            InitializeComponent();

            #region " Error Handling "
            try
            {
                // Centers the button horizontally and keeps its Y; with the designed width 213 and
                // button width 134, X becomes (213 - 134) / 2 = 39.
                buttonResetSlider.Location = new System.Drawing.Point((this.Width - buttonResetSlider.Width) / 2, buttonResetSlider.Location.Y);
            }
            catch (Exception exc)
            {
                // A failure is written to the main log, then newEvent records the slider state
                // with a shared message.
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion
        }

        //Set Labels and button text
        void SetSliderNames(string strtxt1, string strtxt2, string strtxt3, string strtxt4, string strbutton)
        {
            #region " Error handling"
            try
            {
                // label1 is also the method name and prefix that newEvent writes to the log, so
                // changing this text changes the log entries.
                label1.Text = strtxt1;
                label2.Text = strtxt2;
                label3.Text = strtxt3;
                label4.Text = strtxt4;
                buttonResetSlider.Text = strbutton;
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion
        }

        //Set Scroll Bar Values
        void SetSliders(int iMin, int iMax, int iValue)
        {
            #region " Error handling"
            try
            {
                // Captures slider 1's minimum before it is overwritten.
                iSliderVal = sliderSlider1.Minimum;
                sliderSlider1.Minimum = iMin;
                // For emboss, the angle and slider 2 ranges are fixed at 360 and 150 whatever iMax
                // is, while slider 3 still takes iMax.
                if (this._type == TypeConstants.Emboss)
                {
                    sliderSlider1.Maximum = 360;
                    sliderSlider2.Maximum = 150;
                }
                // The limits are set before the values, so each value is taken against the new
                // range; slider 2 keeps a floor of 1.
                sliderSlider2.Minimum = 1;
                sliderSlider3.Minimum = iMin;
                sliderSlider3.Maximum = iMax;
                sliderSlider1.Value = iValue;
                sliderSlider2.Value = iValue;
                sliderSlider3.Value = iValue;
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion

        }
        #endregion

        #region " UnsharpMask Methods  "
        /// <summary>
        /// Builds the preview from a fresh copy of originalimage, so successive previews never
        /// stack filters on top of each other.
        /// </summary>
        protected void UpdatePaintValues()
        {
            #region " Error handling"
            try
            {
                Bitmap tempImage;

                tempImage = (Bitmap)((Bitmap)(originalimage)).Clone();
                // Scales to one sixth of the before viewer's bitmap, e.g. 1200x900 becomes
                // 200x150.
                tempImage.Transforms.Resize(cBefore.Bitmap.Width / 6, cBefore.Bitmap.Height / 6);

                if (this.Doeffect(ref tempImage))
                {
                    // Doeffect returns true even when it skips the filter, so this branch always
                    // runs and may show an unfiltered scaled copy.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = tempImage;
                    if (afterimage != null)
                        cAfter.Bitmap = afterimage;

                    cAfter.Invalidate();
                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion
        }

        /// <summary>
        /// Filters the bitmap passed by reference in place, reading the cached slider fields rather
        /// than the sliders; errors are logged and true is still returned.
        /// </summary>
        protected bool Doeffect(ref Bitmap effectedImage)
        {
            #region " Error handling"
            try
            {
                #region Active Slider of Emboss

                if (this._type == TypeConstants.Emboss)
                {
                    // Emboss runs only when all three cached values exceed their slider minimums;
                    // with slider 2's minimum of 1, slider 2 must be at least 12, since 12 / 6 =
                    // 2.
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            if (valSlider3 > sliderSlider3.Minimum)
                            {
                                if (this.efct == null)
                                    this.efct = new Emboss();

                                // Height here is the divided slider 2 value, e.g. 4 for a slider
                                // at 25, while the button passes that value times 6.
                                efct.Angle = valueSlider1;
                                efct.Height = valSlider2;
                                efct.Amount = valSlider3;
                                efct.ApplyTransform(effectedImage);
                            }
                        }
                    }

                }
                #endregion

                #region Active Slider of "UnsharpMask"

                else if (this._type == TypeConstants.UnsharpMask)
                {
                    if (this.efctunsharp == null)
                        this.efctunsharp = new UnsharpMask();

                    // The amount is in hundredths, so 250 gives 2.5. The threshold is scaled by
                    // 255, so 50 gives about 0.196. The radius is the divided slider 2 value.
                    efctunsharp.Amount = System.Convert.ToSingle(valueSlider1) / 100f;
                    efctunsharp.Radius = valSlider2;
                    efctunsharp.Threshold = System.Convert.ToSingle(valSlider3) / 255f;
                    efctunsharp.ApplyTransform(effectedImage);

                }
                #endregion

            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));

            }
            #endregion
            return true;
        }

        #endregion

        #region "  Slider Value Change methods  "
        /// <summary>
        /// Caches slider 1 and shows it as the slider text, then previews if the current effect's
        /// checks pass. Unsharp mask checks only sliders 1 and 2, so a threshold of zero still
        /// previews.
        /// </summary>
        void SliderSlider1OnValueChanged(object sender, EventArgs e)
        {
            #region " Error handling"
            try
            {
                valueSlider1 = sliderSlider1.Value;
                sliderSlider1.Text = valueSlider1.ToString();

                if (this._type == TypeConstants.Emboss)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            if (valSlider3 > sliderSlider3.Minimum)
                            {
                                UpdatePaintValues();
                            }
                        }
                    }

                }
                else if (this._type == TypeConstants.UnsharpMask)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            UpdatePaintValues();
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion
        }

        void SliderSlider2OnValueChanged(object sender, EventArgs e)
        {
            #region " Error handling"
            try
            {
                // Integer division by 6: a slider at 11 gives 1 and fails the greater-than-minimum
                // checks below, while 12 gives 2 and passes.
                valSlider2 = (sliderSlider2.Value / 6);

                // Shows the raw slider value, not the divided value kept in valSlider2.
                sliderSlider2.Text = sliderSlider2.Value.ToString();

                if (this._type == TypeConstants.Emboss)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            if (valSlider3 > sliderSlider3.Minimum)
                            {
                                UpdatePaintValues();
                            }
                        }
                    }
                }
                else if (this._type == TypeConstants.UnsharpMask)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            UpdatePaintValues();
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion

        }

        void SliderSlider3OnValueChanged(object sender, EventArgs e)
        {
            #region " Error handling"
            try
            {
                // Caches the raw value; for unsharp mask, slider 3 itself is never checked below,
                // only sliders 1 and 2.
                valSlider3 = sliderSlider3.Value;

                sliderSlider3.Text = valSlider3.ToString();

                if (this._type == TypeConstants.Emboss)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if (valSlider2 > sliderSlider2.Minimum)
                        {
                            if (valSlider3 > sliderSlider3.Minimum)
                            {
                                UpdatePaintValues();
                            }
                        }
                    }
                }
                else if (this._type == TypeConstants.UnsharpMask)
                {
                    if (valueSlider1 > sliderSlider1.Minimum)
                    {
                        if ((valSlider2) > sliderSlider2.Minimum)
                        {
                            UpdatePaintValues();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion

        }
        /// <summary>
        /// Writes a log scope named after label1 that holds all three raw slider values and the
        /// message, then writes a separator after the scope closes.
        /// </summary>
        void newEvent(Session session, string strmessages)
        {
            #region " Error handling"
            try
            {
                using (session.EnterMethod(label1.Text))
                {
                    session.LogInt(label1.Text + StringResourceTable.ReadInternedString(1197) + label2.Text, sliderSlider1.Value);
                    session.LogInt(label1.Text + StringResourceTable.ReadInternedString(1197) + label3.Text, sliderSlider2.Value);
                    session.LogInt(label1.Text + StringResourceTable.ReadInternedString(1197) + label4.Text, sliderSlider3.Value);
                    session.LogMessage(label1.Text + strmessages);
                }
                session.LogSeparator();
            }
            catch (Exception exc)
            {
                // A logging failure goes only to LogError and does not call newEvent again, so a
                // failing session cannot recurse.
                AppState.Logger.LogError(exc.ToString());
            }
            #endregion

        }
        #endregion

        #region "  Call to Apply Effects By Button  "
        /// <summary>
        /// Applies the filter at full size to the before viewer's bitmap in place, then saves and
        /// reloads the result and resets the sliders.
        /// </summary>
        void ButtonResetSlider_Click(object sender, EventArgs e)
        {
            #region " Error handling"
            try
            {
                if (this._type == TypeConstants.Emboss)
                {
                    #region "  Emboss Event Apply  "

                    // Emboss guards: a negative height becomes 1 and a zero amount becomes 1.
                    if (this.valSlider2 < 0)
                        this.valSlider2 = 1;

                    if (this.valSlider3 == 0)
                        this.valSlider3 = 1;

                    if (this.efct == null)
                        this.efct = new Emboss();

                    efct.Angle = valueSlider1;
                    // Multiplies the divided slider 2 value back by 6, so a slider at 25 gives 4 *
                    // 6 = 24: the height is the slider value rounded down to a multiple of 6.
                    efct.Height = this.valSlider2 * 6;
                    efct.Amount = valSlider3;
                    efct.ApplyTransform(cBefore.Bitmap);

                    #endregion
                }
                else if (this._type == TypeConstants.UnsharpMask)
                {
                    #region "  UnsharpMask Event Apply"

                    if (this.efctunsharp == null)
                        this.efctunsharp = new UnsharpMask();

                    efctunsharp.Amount = Convert.ToSingle(valueSlider1) / 100f;
                    // The radius is rounded the same way: a slider at 100 gives 16 * 6 = 96.
                    efctunsharp.Radius = (float)(valSlider2 * 6);
                    efctunsharp.Threshold = Convert.ToSingle(valSlider3) / 255f;

                    efctunsharp.ApplyTransform(cBefore.Bitmap);
                    #endregion
                }

                #region "  Event LogSeparator  "
                // newEvent reads the live slider values, so logging here, before the sliders are
                // reset below, records the values that were just applied.
                this.newEvent(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                #endregion


                bEffectsApply = true;

                #region "  Save Background Image  "
                if (backgroundManager == null)
                    backgroundManager = new BackgroundImageManager();
                string strWorkingFolder = backgroundManager.EnsureWorkingFolder();
                #endregion


                #region "  Refresh Viewers  "


                // Saves the filtered full-size bitmap through the background manager before the
                // raster viewers reload from PowerStudio.sBackImageFile below.
                backgroundManager.SaveBackgroundBitmap(cBefore.Bitmap);

                AppState.IsProcessing = false;


                // Sliders 1 and 3 return to iSliderVal and slider 2 to its floor of 1; the preview
                // is then rebuilt at one sixth size from the now-filtered full-size bitmap.
                sliderSlider1.Value = sliderSlider3.Value = iSliderVal;
                sliderSlider2.Value = 1;
                cAfter.Bitmap = (Bitmap)(((Bitmap)(cBefore.Bitmap)).Clone());
                cAfter.Bitmap.Transforms.Resize(cBefore.Bitmap.Width / 6, cBefore.Bitmap.Height / 6);


                if (rst == null)
                {
                    RasterCodecs.Startup();
                    rst = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // Reads the viewer's scale factor before the image is replaced and writes it back
                // afterwards, so the zoom stays the same across the reload.
                double scaleFactor = this.rstrOriginal.ScaleFactor;
                rstrOriginal.Image = rst.Load(PowerStudio.sBackImageFile);
                this.rstrOriginal.ScaleFactor = scaleFactor;
                // The thumbnail viewer gets its own copy of the reloaded image.
                this.rstrThumb.Image = rstrOriginal.Image.Clone();

                // Clears any floating image and the region, so neither carries over onto the
                // reloaded image.
                if (rstrOriginal.FloaterVisible)
                {
                    rstrOriginal.FloaterImage = null;
                }

                rstrOriginal.Image.MakeRegionEmpty();

                #region "  Background Image"

                // Created once; called with the thumbnail image first and the original image
                // second, and with the viewers in the order original, then thumbnail.
                if (gl == null)
                    gl = new Class.clsGeneral();

                gl.ResizeImage(this.rstrThumb.Image, this.rstrOriginal.Image);
                gl.SetTransparent(this.rstrOriginal, this.rstrThumb);

                #endregion

                bool bfocus = this.cBefore.Focus();
                #endregion
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion

        }
        #endregion

        #region "  SetContron Method  "

        /// <summary>
        /// Setting Orginal image and Image size
        /// </summary>
        public void SetControls(TypeConstants type, Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer,
            Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer,
            Leadtools.WinForms.RasterImageViewer rstrOriginal,
            Leadtools.WinForms.RasterImageViewer rstrThumb)
        {

            #region " Error handling"
            try
            {
                // The type, images and viewers are all stored before the slider values are set
                // below, because the slider handlers read them and can call UpdatePaintValues,
                // which needs originalimage and cBefore.
                _type = type;

                Bitmap tmpImage = (Bitmap)((Bitmap)(newImage)).Clone();

                originalimage = newImage;

                // The preview starts as an unfiltered full-size copy, so disposing it later does
                // not touch the caller's bitmap held in originalimage.
                afterimage = tmpImage;

                cBefore = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                cBefore = beforeViewer;

                cAfter = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                cAfter = afterViewer;
                cAfter.BringToFront();

                bActiveEffect = true;

                this.rstrOriginal = rstrOriginal as Leadtools.WinForms.RasterImageViewer;
                this.rstrThumb = rstrThumb as Leadtools.WinForms.RasterImageViewer;

                if (this._type == TypeConstants.Emboss)
                {
                    #region " Emboss Slider "
                    // Emboss: angle up to 360 starting at 140, slider 2 up to 150 starting at 25
                    // (cached as 4), and amount up to 100 starting at 30.
                    SetSliderNames(StringResourceTable.ReadInternedString(33735), StringResourceTable.ReadInternedString(20938), StringResourceTable.ReadInternedString(2382), StringResourceTable.ReadInternedString(33748), StringResourceTable.ReadInternedString(33761));

                    sliderSlider1.Maximum = 360;
                    sliderSlider2.Maximum = 150;
                    sliderSlider3.Maximum = 100;

                    sliderSlider1.Value = 140;
                    sliderSlider2.Value = 25;
                    sliderSlider3.Value = 30;

                    #endregion
                }

                // Unsharp mask: slider 1 up to 500 starting at 250 (amount 2.5), slider 2 up to
                // 250 starting at 100 (cached as 16), and slider 3 up to 250 starting at 50
                // (threshold about 0.196).
                if (this._type == TypeConstants.UnsharpMask)
                {
                    #region "  UnsharpMask Slider"
                    SetSliderNames(StringResourceTable.ReadInternedString(33786), StringResourceTable.ReadInternedString(33748), StringResourceTable.ReadInternedString(33811), StringResourceTable.ReadInternedString(33824), StringResourceTable.ReadInternedString(33843));

                    sliderSlider1.Maximum = 500;
                    sliderSlider2.Maximum = 250;
                    sliderSlider3.Maximum = 250;


                    sliderSlider1.Value = 250;
                    sliderSlider2.Value = 100;
                    sliderSlider3.Value = 50;

                    #endregion

                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
                newEvent(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            #endregion
        }
        #endregion

        #region " Manually-added code  "

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not on finalization, then
        /// lets the base class release the control.
        /// </summary>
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
        #endregion

        #region " Create controls  "

        /// <summary>
        /// Selects which filter the sliders and the button drive.
        /// </summary>
        public enum TypeConstants
        {
            Emboss,
            UnsharpMask
        }

        DevComponents.DotNetBar.ButtonX buttonResetSlider;
        DevComponents.DotNetBar.Controls.Slider sliderSlider1;
        DevComponents.DotNetBar.Controls.Slider sliderSlider2;
        DevComponents.DotNetBar.Controls.Slider sliderSlider3;
        Label label1;
        Label label2;
        Label label3;
        Label label4;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer layout: slider 2 starts with a minimum and value of 1, sliders 1 and 3 start at
        /// 0, and the sliders' ValueChanged events and the button's Click are wired to the handlers
        /// above.
        /// </summary>
        void InitializeComponent()
        {
            this.buttonResetSlider = new ButtonX();
            this.sliderSlider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderSlider2 = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderSlider3 = new DevComponents.DotNetBar.Controls.Slider();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonResetSlider
            // 
            this.buttonResetSlider.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResetSlider.BackColor = System.Drawing.SystemColors.Control;
            this.buttonResetSlider.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonResetSlider.Location = new System.Drawing.Point(72, 108);
            this.buttonResetSlider.Name = StringResourceTable.ReadInternedString(33880);
            this.buttonResetSlider.Size = new System.Drawing.Size(134, 23);
            this.buttonResetSlider.TabIndex = 9;
            this.buttonResetSlider.Text = StringResourceTable.ReadInternedString(33761);
            this.buttonResetSlider.Click += new System.EventHandler(this.ButtonResetSlider_Click);
            // 
            // sliderSlider3
            // 
            this.sliderSlider3.FocusCuesEnabled = false;
            this.sliderSlider3.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderSlider3.LabelWidth = 25;
            this.sliderSlider3.Location = new System.Drawing.Point(62, 73);
            this.sliderSlider3.Name = StringResourceTable.ReadInternedString(33925);
            this.sliderSlider3.Size = new System.Drawing.Size(145, 30);
            this.sliderSlider3.TabIndex = 7;
            this.sliderSlider3.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderSlider3.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderSlider3.Value = 0;
            this.sliderSlider3.ValueChanged += new System.EventHandler(this.SliderSlider3OnValueChanged);
            // 
            // sliderSlider2
            // 
            this.sliderSlider2.FocusCuesEnabled = false;
            this.sliderSlider2.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderSlider2.LabelWidth = 25;
            this.sliderSlider2.Location = new System.Drawing.Point(62, 49);
            this.sliderSlider2.Minimum = 1;
            this.sliderSlider2.Name = StringResourceTable.ReadInternedString(33952);
            this.sliderSlider2.Size = new System.Drawing.Size(145, 30);
            this.sliderSlider2.TabIndex = 8;
            this.sliderSlider2.Text = StringResourceTable.ReadInternedString(2137);
            this.sliderSlider2.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderSlider2.Value = 1;
            this.sliderSlider2.ValueChanged += new System.EventHandler(this.SliderSlider2OnValueChanged);
            // 
            // sliderSlider1
            // 
            this.sliderSlider1.FocusCuesEnabled = false;
            this.sliderSlider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderSlider1.LabelWidth = 25;
            this.sliderSlider1.Location = new System.Drawing.Point(62, 25);
            this.sliderSlider1.Name = StringResourceTable.ReadInternedString(33973);
            this.sliderSlider1.Size = new System.Drawing.Size(145, 30);
            this.sliderSlider1.TabIndex = 6;
            this.sliderSlider1.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderSlider1.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderSlider1.Value = 0;
            this.sliderSlider1.ValueChanged += new System.EventHandler(this.SliderSlider1OnValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = StringResourceTable.ReadInternedString(602);
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = StringResourceTable.ReadInternedString(33735);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = StringResourceTable.ReadInternedString(33994);
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = StringResourceTable.ReadInternedString(33748);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = StringResourceTable.ReadInternedString(34013);
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = StringResourceTable.ReadInternedString(33811);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 81);
            this.label4.Name = StringResourceTable.ReadInternedString(34032);
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = StringResourceTable.ReadInternedString(33824);
            // 
            // ThreeSliders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonResetSlider);
            this.Controls.Add(this.sliderSlider3);
            this.Controls.Add(this.sliderSlider2);
            this.Controls.Add(this.sliderSlider1);
            this.Name = StringResourceTable.ReadInternedString(34057);
            this.Size = new System.Drawing.Size(213, 137);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
