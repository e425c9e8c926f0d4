/*
 * Provides a panel that previews and applies a dice or puzzle tiling effect to an image shown in a
 * pair of raster viewers. SetControls, or the parameterized constructor, stores the source image
 * in the static originalimage, a clone in afterimage, and the before and after viewers. Each
 * slider's ValueChanged handler copies all three slider values into the effect fields and calls
 * UpdatePaintValues. UpdatePaintValues reruns the effect through DoEffect on a fresh clone and
 * shows the result in the after viewer. btnApply_Click runs the effect on the before viewer's own
 * image, resets the controls and reloads the thumbnail viewers from a saved background file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Leadtools;
using Leadtools.WinForms;
using Aurigma.GraphicsMill.WinControls;
using TelraTor;
using TelraTor.Class;
using DevComponents.DotNetBar;
using LogicNP.CryptoLogger;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ScreenCapture;
using System.Management;
using Support;

namespace TelraTor
{
    public sealed class DiceEffect : UserControl
    {
        #region "User Defined Type"
        /// <summary>
        /// Selects which command DoEffect and btnApply_Click build.
        /// </summary>
        public enum typeConstants
        {
            Dice,
            Puzzle
        }
        #endregion "User Defined Type"

        #region "Global Variables"
        /// <summary>
        /// Static, so every DiceEffect instance shares the source image and the current preview,
        /// and each SetControls call replaces both for all of them.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Holds the latest preview; UpdatePaintValues disposes the previous one before storing a
        /// new one.
        /// </summary>
        public static RasterImage afterimage;
        /// <summary>
        /// Set only in sliderHeight_ValueChanged, to the height slider's minimum; btnApply_Click
        /// resets the sliders from it.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// These are the effect parameters last read from the sliders. Every slider handler
        /// refreshes all three, so they stay in step whichever slider moved.
        /// </summary>
        public int istartingPoint;
        public int iWidth;
        public int iHeight;
        private string sType;
        ColorConverter colconvert;
        /// <summary>
        /// Tile color passed to both effect commands; it stays Color.Empty until the picker's
        /// SelectedColorChanged event fires.
        /// </summary>
        Color ccolor;
        /// <summary>
        /// Point at the caller's viewers once SetControls or the parameterized constructor has run;
        /// the slider handlers render through them.
        /// </summary>
        private RasterImageViewer oriImg;
        private RasterImageViewer afterImg;
        /// <summary>
        /// Set only by SetControls; btnApply_Click refills them after saving the viewer
        /// backgrounds.
        /// </summary>
        private BitmapViewer originalImg;
        private BitmapViewer afterImgThumb;
        /// <summary>
        /// Set true once an effect has been applied to the before viewer's image; nothing here
        /// clears it.
        /// </summary>
        public bool bEffectsApply = false;
        BackgroundImageManager objApplyEffect;
        clsGeneral ObjClsGeneral;
        /// <summary>
        /// new typeConstants() is the zero value, Dice, so the dice effect is used until a type is
        /// passed in.
        /// </summary>
        typeConstants types = new typeConstants();
        #endregion "Global Variables"

        #region "Designer Variables"
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider sliderStarting;
        private DevComponents.DotNetBar.Controls.Slider sliderWidth;
        private DevComponents.DotNetBar.Controls.Slider sliderHeight;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private System.Windows.Forms.Label lblEffectsHead;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker;
        #endregion "Designer Variables"

        #region Default Constructor
        public DiceEffect()
        {
            InitializeComponent();
            try
            {
                // Centers the button horizontally: with the designer width of 232 and a button
                // width of 134, X becomes (232 - 134) / 2 = 49.
                this.btnApply.Location = new Point((this.Width - this.btnApply.Width) / 2, this.btnApply.Location.Y);
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Default Constructor

        #region Parameterized Constructor
        /// <summary>
        /// Does the image and viewer setup of SetControls, but does not touch the bitmap viewers or
        /// the sliders.
        /// </summary>
        public DiceEffect(typeConstants _types, RasterImage newImage,
           RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
                    {
            try
            {
                InitializeComponent();
                types = _types;
                // The clone becomes the initial preview, while originalimage keeps a reference to
                // the caller's image rather than a copy.
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags retVal = cloneCommand.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;
                oriImg = new RasterImageViewer();
                oriImg = beforeViewer;
                afterImg = new RasterImageViewer();
                afterImg = afterViewer;
                // The before viewer is brought forward first and the after viewer second, which
                // leaves the after viewer on top.
                oriImg.BringToFront();
                afterImg.BringToFront();
            }//end of try statement                                    
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Parameterized Constructor

        #region Auto texture
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedImage;
                // Each preview starts from a new clone of originalimage, so effects from earlier
                // slider positions never build up on one another.
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags retVal = cloneCommand.Run(originalimage);

                effectedImage = cloneCommand.DestinationImage;
                if (ObjClsGeneral == null)
                {
                    ObjClsGeneral = new clsGeneral();
                }
                ObjClsGeneral.ResizeImage(effectedImage, oriImg.Image);
                if (DoEffect(ref effectedImage))
                {
                    // Disposing here frees each preview that has been superseded; the after viewer
                    // is pointed at the new one just below.
                    afterimage?.Dispose();
                    afterimage = null;

                    afterimage = effectedImage;
                    if (afterimage != null)
                    {
                        afterImg.Image = afterimage;
                    }
                    // Invalidate makes the after viewer repaint with the new preview.
                    afterImg.Invalidate();
                }
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Auto texture

        #region Change Effect Properties
        /// <summary>
        /// Runs the chosen effect in place on the image passed by reference, using the current
        /// iWidth, iHeight, istartingPoint and ccolor. It returns true on every path, including
        /// after a caught exception.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (types == typeConstants.Dice)
                {
                    DiceEffectCommand diceEffect = new DiceEffectCommand(iWidth, iHeight, istartingPoint, (DiceEffectCommandFlags)289, new RasterColor(ccolor));
                    RasterImageChangedFlags i = diceEffect.Run(effectedImage);
                }
                else if (types == typeConstants.Puzzle)
                {
                    PuzzleEffectCommand puzzleEffect = new PuzzleEffectCommand(iWidth, iHeight, istartingPoint, (PuzzleEffectCommandFlags)291, new RasterColor(ccolor));
                    RasterImageChangedFlags i = puzzleEffect.Run(effectedImage);
                }
            }//end of try statement
            catch (Exception ex)
            {
                // Matching is on the exception's message text, so these two cases are recognized
                // only when the message equals the PowerStudio strings exactly. They show an
                // information box and reset the before viewer's region, floater and interactive
                // mode instead of logging.
                if (ex.Message == TelraTor.PowerStudio.ErrorGettingRegion || ex.Message == TelraTor.PowerStudio.IndexOutFullRange)
                {
                    MessageBoxEx.Show(this, TelraTor.PowerStudio.FilterIndOutFullRange, TelraTor.PowerStudio.CaptureEffectsMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (oriImg.Image.HasRegion)
                    {
                        oriImg.Image.MakeRegionEmpty();
                    }
                    if (oriImg.FloaterVisible == true)
                    {
                        oriImg.FloaterImage = null;
                    }
                    oriImg.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
                }
            }
            return true;
        }
        #endregion Change Effect Properties

        #region Height ValueChanged Event
        /// <summary>
        /// Besides reading all three sliders, this handler is where iSliderVal gets its value, so
        /// the reset in btnApply_Click uses whatever minimum was stored the last time the height
        /// slider fired.
        /// </summary>
        private void sliderHeight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iSliderVal = sliderHeight.Minimum;
                iHeight = sliderHeight.Value;
                istartingPoint = sliderStarting.Value;
                iWidth = sliderWidth.Value;
                sliderHeight.Text = iHeight.ToString();
                UpdatePaintValues();
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Height ValueChanged Event

        #region Starting Point ValueChanged Event
        /// <summary>
        /// Reads all three sliders, not just the starting point, so the preview always uses the
        /// values currently shown.
        /// </summary>
        private void sliderStarting_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                istartingPoint = sliderStarting.Value;
                iWidth = sliderWidth.Value;
                iHeight = sliderHeight.Value;
                sliderStarting.Text = istartingPoint.ToString();
                UpdatePaintValues();
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Starting Point ValueChanged Event

        #region Width ValueChanged Event
        /// <summary>
        /// Same pattern as the other slider handlers: refresh all three fields, show the value,
        /// then render.
        /// </summary>
        private void sliderWidth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iWidth = sliderWidth.Value;
                iHeight = sliderHeight.Value;
                istartingPoint = sliderStarting.Value;
                sliderWidth.Text = iWidth.ToString();
                UpdatePaintValues();
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Width ValueChanged Event

        #region Color ValueChanged Event
        private void colorPicker_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion Color ValueChanged Event

        #region Exception Handling
        /// <summary>
        /// Writes a diagnostic block to the given session. The block is a method scope named by the
        /// header label, the three slider values and the color (each prefixed by the header text,
        /// EffectsValLog and the matching field label), then p_strErrMsg. btnApply_Click also calls
        /// it with Logger2 to record the applied values, not only for errors.
        /// </summary>
        private void HandleException(Session p_session, string p_strErrMsg)
        {
            try
            {
                using (IDisposable method = p_session.EnterMethod(lblEffectsHead.Text))
                {
                    p_session.LogInt(lblEffectsHead.Text + TelraTor.PowerStudio.EffectsValLog + label2.Text, sliderStarting.Value);
                    p_session.LogInt(lblEffectsHead.Text + TelraTor.PowerStudio.EffectsValLog + label4.Text, sliderWidth.Value);
                    p_session.LogInt(lblEffectsHead.Text + TelraTor.PowerStudio.EffectsValLog + label5.Text, sliderHeight.Value);
                    p_session.LogString(lblEffectsHead.Text + TelraTor.PowerStudio.EffectsValLog + label6.Text, colorPicker.SelectedColor.ToString());
                    p_session.LogMessage(lblEffectsHead.Text + p_strErrMsg);
                }//end of using block
                // The separator is written after the using block has closed the method scope.
                p_session.LogSeparator();
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                // Retrying only when the failed session was not AppState.Logger prevents endless
                // recursion if logging to that session also throws.
                if (p_session != AppState.Logger)
                    HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Exception Handling

        #region Apply Command Button
        /// <summary>
        /// Applies the effect to the before viewer's image itself, then logs the values, clears
        /// floater and regions, resets the controls and refreshes the thumbnails.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (types == typeConstants.Dice)
                {
                    // Only the dice branch scales the preview sizes up to the full image, using
                    // integer division. For example, a 1000-pixel original and a 250-pixel preview
                    // give a factor of 4, turning width 25 into 100. The puzzle branch passes the
                    // slider values unchanged.
                    DiceEffectCommand diceEffect = new DiceEffectCommand(iWidth * (oriImg.Image.Width / afterImg.Image.Width), iHeight * (oriImg.Image.Height / afterImg.Image.Height), istartingPoint, (DiceEffectCommandFlags)289, new RasterColor(ccolor));
                    RasterImageChangedFlags i = diceEffect.Run(oriImg.Image);
                }
                else if (types == typeConstants.Puzzle)
                {
                    PuzzleEffectCommand puzzleEffect = new PuzzleEffectCommand(iWidth, iHeight, istartingPoint, (PuzzleEffectCommandFlags)291, new RasterColor(ccolor));
                    RasterImageChangedFlags i = puzzleEffect.Run(oriImg.Image);
                }
                HandleException(AppState.Logger2, TelraTor.PowerStudio.FiltersValLog);
                oriImg.FloaterImage = null;
                oriImg.Image.MakeRegionEmpty();
                afterImg.Image.MakeRegionEmpty();
                bEffectsApply = true;
                AppState.IsProcessing = false;
                // With the designer minimum of 1 stored in iSliderVal, this resets the starting
                // point to 0 and width and height to 1. Each assignment that changes a value fires
                // its ValueChanged handler, which renders the preview again from originalimage.
                sliderStarting.Value = iSliderVal - 1;
                sliderHeight.Value = iSliderVal;
                sliderWidth.Value = iSliderVal;
                // Resetting the color can fire colorPicker_SelectedColorChanged, which updates
                // ccolor and renders once more.
                colorPicker.SelectedColor = Color.Black;
                if (objApplyEffect == null)
                {
                    objApplyEffect = new BackgroundImageManager();
                }
                // EnsureWorkingFolder runs before SaveViewerBackground on every apply. The bitmap
                // then loaded from PowerStudio.sBackImageFile is assigned to both thumbnail
                // viewers as one shared object.
                objApplyEffect.EnsureWorkingFolder();
                objApplyEffect.SaveViewerBackground(oriImg, afterImg);
                originalImg.Bitmap.Load(PowerStudio.sBackImageFile);
                afterImgThumb.Bitmap = originalImg.Bitmap;
                oriImg.Focus();
            }//end of try statement
            catch (Exception ex)
            {
                // Same two-message handling as in DoEffect, applied to the full-image run.
                if (ex.Message == TelraTor.PowerStudio.ErrorGettingRegion || ex.Message == TelraTor.PowerStudio.IndexOutFullRange)
                {
                    MessageBoxEx.Show(this, TelraTor.PowerStudio.FilterIndOutFullRange, TelraTor.PowerStudio.CaptureEffectsMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (oriImg.Image.HasRegion)
                    {
                        oriImg.Image.MakeRegionEmpty();
                    }
                    if (oriImg.FloaterVisible == true)
                    {
                        oriImg.FloaterImage = null;
                    }
                    oriImg.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
                }
            }
        }
        #endregion Apply Command Button

        #region Open Dialog Box
        /// <summary>
        /// Must run before the sliders are used, since their handlers render through oriImg and
        /// afterImg. The viewers are stored before any slider value is set, because each assignment
        /// below fires a ValueChanged handler that renders a preview with them.
        /// </summary>
        public void SetControls(typeConstants _types, RasterImage newImage,
           RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                types = _types;
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags retVal = cloneCommand.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;

                oriImg = new RasterImageViewer();
                oriImg = beforeViewer;
                afterImg = new RasterImageViewer();
                afterImg = afterViewer;
                oriImg.BringToFront();
                afterImg.BringToFront();
                originalImg = bmpOriginal;
                afterImgThumb = bmpThumb;
                if (types == typeConstants.Dice)
                {
                    lblEffectsHead.Text = PowerStudio.DICELBL;
                    btnApply.Text = PowerStudio.APPLYBTN;
                    // Maxima are set before values, so width and height can span the preview
                    // image's full size.
                    sliderWidth.Maximum = afterImg.Image.Width;
                    sliderHeight.Maximum = afterImg.Image.Height;
                    // Each assignment renders a preview using whatever the other two sliders hold
                    // at that moment. Only the last render sees all three final values: 103, 25
                    // and 25 for dice.
                    sliderStarting.Value = 103;
                    sliderWidth.Value = 25;
                    sliderHeight.Value = 25;
                }
                if (types == typeConstants.Puzzle)
                {
                    lblEffectsHead.Text = PowerStudio.PUZZLELBL;
                    btnApply.Text = PowerStudio.APPLYBTN;
                    sliderWidth.Maximum = afterImg.Image.Width;
                    sliderHeight.Maximum = afterImg.Image.Height;
                    sliderStarting.Value = 50;
                    // The chained assignment sets height first, then width, so the final puzzle
                    // render uses 50, 5 and 5.
                    sliderWidth.Value = sliderHeight.Value = 5;
                }
                // Black is the default tile color; ccolor follows it through
                // colorPicker_SelectedColorChanged when that event fires.
                colorPicker.SelectedColor = Color.Black;
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }

        private void Label4_Click(object sender, EventArgs e)
        {
        }
        #endregion Open Dialog Box

        #region Pick Button Click
        /// <summary>
        /// Every color pick renders a new preview with the chosen color.
        /// </summary>
        private void colorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                ccolor = colorPicker.SelectedColor;
                UpdatePaintValues();
            }//end of try statement
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                HandleException(AppState.Logger, PowerStudio.NonCriticalErrMsg);
            }
        }
        #endregion Pick Button Click

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each slider's Value is assigned before its ValueChanged handler is attached. This way no
        /// preview is rendered while the control is being built and no viewer is set yet.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiceEffect));
            this.sliderStarting = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderWidth = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderHeight = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblEffectsHead = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.colorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // sliderStarting
            // 
            this.sliderStarting.FocusCuesEnabled = false;
            this.sliderStarting.LabelPosition = (DevComponents.DotNetBar.eSliderLabelPosition)1;
            this.sliderStarting.LabelWidth = 25;
            this.sliderStarting.Location = new System.Drawing.Point(82, 25);
            this.sliderStarting.Maximum = 500;
            this.sliderStarting.Name = StringResourceTable.ReadInternedString(38844);
            this.sliderStarting.Size = new System.Drawing.Size(145, 30);
            this.sliderStarting.TabIndex = 2;
            this.sliderStarting.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderStarting.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderStarting.Value = 0;
            this.sliderStarting.ValueChanged += new System.EventHandler(this.sliderStarting_ValueChanged);
            // 
            // sliderWidth
            // 
            this.sliderWidth.FocusCuesEnabled = false;
            this.sliderWidth.LabelPosition = (DevComponents.DotNetBar.eSliderLabelPosition)1;
            this.sliderWidth.LabelWidth = 25;
            this.sliderWidth.Location = new System.Drawing.Point(82, 49);
            this.sliderWidth.Minimum = 1;
            this.sliderWidth.Name = StringResourceTable.ReadInternedString(38887);
            this.sliderWidth.Size = new System.Drawing.Size(145, 30);
            this.sliderWidth.TabIndex = 2;
            this.sliderWidth.Text = StringResourceTable.ReadInternedString(2137);
            this.sliderWidth.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderWidth.Value = 1;
            this.sliderWidth.ValueChanged += new System.EventHandler(this.sliderWidth_ValueChanged);
            // 
            // sliderHeight
            // 
            this.sliderHeight.FocusCuesEnabled = false;
            this.sliderHeight.LabelPosition = (DevComponents.DotNetBar.eSliderLabelPosition)1;
            this.sliderHeight.LabelWidth = 25;
            this.sliderHeight.Location = new System.Drawing.Point(82, 73);
            this.sliderHeight.Minimum = 1;
            this.sliderHeight.Name = StringResourceTable.ReadInternedString(38920);
            this.sliderHeight.Size = new System.Drawing.Size(145, 30);
            this.sliderHeight.TabIndex = 2;
            this.sliderHeight.Text = StringResourceTable.ReadInternedString(2137);
            this.sliderHeight.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderHeight.Value = 1;
            this.sliderHeight.ValueChanged += new System.EventHandler(this.sliderHeight_ValueChanged);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btnApply.Location = new System.Drawing.Point(90, 140);
            this.btnApply.Name = StringResourceTable.ReadInternedString(38951);
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = PowerStudio.APPLYBTN;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblEffectsHead
            // 
            this.lblEffectsHead.AutoSize = true;
            this.lblEffectsHead.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectsHead.Location = new System.Drawing.Point(5, 5);
            this.lblEffectsHead.Name = StringResourceTable.ReadInternedString(602);
            this.lblEffectsHead.Size = new System.Drawing.Size(40, 16);
            this.lblEffectsHead.TabIndex = 5;
            this.lblEffectsHead.Text = PowerStudio.DICELBL;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = StringResourceTable.ReadInternedString(38992);
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = StringResourceTable.ReadInternedString(39035);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 57);
            this.label4.Name = StringResourceTable.ReadInternedString(39064);
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = StringResourceTable.ReadInternedString(39087);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 81);
            this.label5.Name = StringResourceTable.ReadInternedString(39106);
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = StringResourceTable.ReadInternedString(39135);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 105);
            this.label6.Name = StringResourceTable.ReadInternedString(21411);
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = StringResourceTable.ReadInternedString(21440);
            // 
            // colorPicker
            // 
            this.colorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPicker.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.colorPicker.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(39160))));
            this.colorPicker.Location = new System.Drawing.Point(83, 101);
            this.colorPicker.Name = StringResourceTable.ReadInternedString(39207);
            this.colorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker.Size = new System.Drawing.Size(37, 23);
            this.colorPicker.TabIndex = 10;
            this.colorPicker.SelectedColorChanged += new System.EventHandler(this.colorPicker_SelectedColorChanged);
            // 
            // DiceEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblEffectsHead);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sliderHeight);
            this.Controls.Add(this.sliderWidth);
            this.Controls.Add(this.sliderStarting);
            this.Name = StringResourceTable.ReadInternedString(39242);
            this.Size = new System.Drawing.Size(232, 170);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Component Designer generated code
    }
}
