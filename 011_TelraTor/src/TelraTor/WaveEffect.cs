/*
 * Shows a panel of sliders, two drop-downs, a colour picker and a check box that drive a Graphics
 * Mill Wave transform over an image. SetControls must run first: it stores the source bitmap in
 * the static originalimage and takes the before and after viewers and two Leadtools viewers from
 * the host. Each control change runs UpdatePaintValues, which warps a one-sixth-size copy of the
 * source, with four slider values also divided by six, and shows it in the after viewer. The apply
 * button instead warps the before viewer's own bitmap at full size with the raw slider values,
 * saves it through BackgroundImageManager, resets the sliders and reloads the Leadtools viewers
 * from a file. Every handler catches its exceptions and logs them along with a dump of the current
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.Codecs;
using System.Security.Permissions;
using DevComponents.DotNetBar.Controls;
using System.Security;
using Leadtools;
using Leadtools.Codecs;
using TelraTor.Class;
using Support;

namespace TelraTor
{
    public sealed class WaveEffect : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static, so every WaveEffect instance shares the same source and preview bitmaps.
        /// SetControls assigns originalimage, and after that it is only read. Each successful
        /// preview replaces afterimage and disposes the old one.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage, afterimage;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer;
        private Leadtools.WinForms.RasterImageViewer rstrOriginal;
        private Leadtools.WinForms.RasterImageViewer rstrThumb;
        public int valueSlider1;
        public int valSlider2;
        public int valSlider3;
        public int iSliderVal;
        /// <summary>
        /// Set to true by SetControls.
        /// </summary>
        public bool bActiveEffect = false;
        /// <summary>
        /// Set to true once btnApply_Click has applied the transform to the before viewer's bitmap.
        /// </summary>
        public bool bEffectsApply = false;
        /// <summary>
        /// Created on the first apply and reused for every later load.
        /// </summary>
        Leadtools.Codecs.RasterCodecs cdcsRed = null;
        /// <summary>
        /// Created the first time Apply is clicked and kept for later applies.
        /// </summary>
        BackgroundImageManager backgroundManager;
        ErrorReporter errorReporter;
        clsGeneral clsGene;

        /// <summary>
        /// Rebuilt from the current control values on every preview. btnApply_Click builds its own
        /// local Wave instead.
        /// </summary>
        private Aurigma.GraphicsMill.Transforms.Wave emWave;
        /// <summary>
        /// Assigned only in cmdMarginColor_SelectedIndexChanged. Until an item is selected it holds
        /// the enum's default value.
        /// </summary>
        private Aurigma.GraphicsMill.Transforms.WaveType teType;
        /// <summary>
        /// Assigned only in cmdInterpolation_SelectedIndexChanged. Until an item is selected it
        /// holds the enum's default value.
        /// </summary>
        private Aurigma.GraphicsMill.Transforms.InterpolationMode imInterpol;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblMarginLeftText;
        private System.Windows.Forms.Label lblShiftRightText;
        private System.Windows.Forms.Label lblShiftLeftText;
        private DevComponents.DotNetBar.Controls.Slider sldMarginLeft;
        private DevComponents.DotNetBar.Controls.Slider sldShiftRight;
        private DevComponents.DotNetBar.Controls.Slider sldShiftLeft;
        private System.Windows.Forms.Label lblShiftTopText;
        private DevComponents.DotNetBar.Controls.Slider sldShiftTop;
        private System.Windows.Forms.Label lblShiftBottomText;
        private System.Windows.Forms.Label lblPhaseText;
        private DevComponents.DotNetBar.Controls.Slider sldShiftBottom;
        private DevComponents.DotNetBar.Controls.Slider sldPhase;
        private System.Windows.Forms.Label lblShiftTop;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmdMarginColor;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private System.Windows.Forms.Label lblFirstGroup;
        private System.Windows.Forms.Label lblSecondGroup;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmdInterpolation;
        private System.Windows.Forms.Label lblInterpolation;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkShowWhole;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private System.Windows.Forms.Label lblFillColor;
        private DevComponents.DotNetBar.ColorPickerButton clbFillColor;

        public WaveEffect()
        {
            InitializeComponent();
            try
            {
                // Centres the apply button horizontally. With the designer width of 227 and a
                // button width of 139, its x position is (227 - 139) / 2 = 44.
                this.btnApply.Location = new System.Drawing.Point(((this.Width - this.btnApply.Width) / 2), this.btnApply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Rebuilds the preview from the current settings. It needs SetControls to have run;
        /// otherwise originalimage is null, and the exception is caught and logged below.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap afterClone;
                // Works on a clone so the shared source bitmap is never altered by previews.
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                afterClone = bitmap;
                // The size comes from the before viewer's bitmap, not from originalimage, and uses
                // integer division. For example, 1200x900 becomes 200x150.
                afterClone.Transforms.Resize(beforeViewer.Bitmap.Width / 6, beforeViewer.Bitmap.Height / 6);
                if (Doeffect(ref afterClone))
                {
                    // Disposes the previous preview before the new clone takes its place. On the
                    // first call, this disposes the clone that SetControls made.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = afterClone;

                    if (afterimage != null)
                    {
                        afterViewer.Bitmap = afterimage;
                    }
                    // Forces the after viewer to repaint with the new bitmap.
                    afterViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Builds a Wave from the controls and applies it to the bitmap passed by ref. Four slider
        /// values are divided by six to suit the one-sixth-size preview. The method returns true on
        /// both the normal path and the logged-exception path, so UpdatePaintValues always swaps in
        /// the clone.
        /// </summary>
        protected bool Doeffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                int leftshifting, rightshifting, topshifting, bottomshifting;
                // Values below 6 would divide to 0, so they are raised to 1. The same rule is
                // applied to all four sliders below. For example, 78 gives 13, 500 gives 83, and 5
                // gives 1.
                if (sldMarginLeft.Value >= 6)
                {
                    leftshifting = sldMarginLeft.Value / 6;
                }
                else
                    leftshifting = 1;

                if (sldShiftRight.Value >= 6)
                {
                    rightshifting = sldShiftRight.Value / 6;
                }
                else
                    rightshifting = 1;

                if (sldShiftTop.Value >= 6)
                {
                    topshifting = sldShiftTop.Value / 6;
                }
                else
                    topshifting = 1;

                if (sldShiftBottom.Value >= 6)
                {
                    bottomshifting = sldShiftBottom.Value / 6;
                }
                else
                    bottomshifting = 1;


                // sldShiftLeft and sldPhase are passed unscaled. The argument order matches the
                // full-size call in btnApply_Click, and the fill colour is cast from the picker's
                // System.Drawing colour.
                emWave = new Aurigma.GraphicsMill.Transforms.Wave(leftshifting, rightshifting
                                                                    , sldShiftLeft.Value, topshifting, bottomshifting, sldPhase.Value, 
                                                                    teType  , (Aurigma.GraphicsMill.Color)clbFillColor.SelectedColor   , 
                                                                    imInterpol, this.chkShowWhole.Checked);
                emWave.ApplyTransform(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }

            return true;
        }

        /// <summary>
        /// Hands the host's image and viewers to this panel and must be called before any preview.
        /// originalimage keeps newImage itself, while afterimage starts as a clone of it.
        /// </summary>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, 
                                    Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, 
                                    Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, 
                                        Leadtools.WinForms.RasterImageViewer rstrOriginal, 
                                            Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap tmpbmWork = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                originalimage = newImage;
                afterimage = tmpbmWork;
                this.beforeViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this.beforeViewer = beforeViewer;
                this.afterViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this.afterViewer = afterViewer;
                // Raises the after viewer above its sibling controls so the preview is what shows.
                afterViewer.BringToFront();
                bActiveEffect = true;
                this.rstrOriginal = rstrOriginal;
                this.rstrThumb = rstrThumb;
                // These selections come after the fields above are assigned because setting
                // SelectedIndex raises SelectedIndexChanged, which runs UpdatePaintValues against
                // originalimage and the viewers. Index 2 selects Perlin and then Bicubic. Since
                // the wave type is chosen first, that first preview uses imInterpol's initial
                // value.
                cmdMarginColor.SelectedIndex = 2;
                cmdInterpolation.SelectedIndex = 2;
                clbFillColor.SelectedColor = System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }

        }

        /// <summary>
        /// Copies the value into the slider's label text and refreshes the preview. The five slider
        /// handlers below do the same for their own sliders.
        /// </summary>
        private void sldMarginLeft_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldMarginLeft.Text = sldMarginLeft.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        private void sldShiftLeft_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldShiftLeft.Text = sldShiftLeft.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        private void sldShiftTop_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldShiftTop.Text = sldShiftTop.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        private void sldShiftRight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldShiftRight.Text = sldShiftRight.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        private void sldShiftBottom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldShiftBottom.Text = sldShiftBottom.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        private void sldPhase_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sldPhase.Text = sldPhase.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Maps the drop-down index to a WaveType, one case per item added in InitializeComponent:
        /// 0 BlackboardPerlin, 1 ClassicPerlin, 2 Perlin, 3 SkewedPerlin, 4 SinusPerlin. Any other
        /// index, such as -1 when nothing is selected, leaves teType unchanged but still refreshes
        /// the preview.
        /// </summary>
        private void cmdMarginColor_SelectedIndexChanged(object sender, EventArgs e)
        {             try
            {           switch (cmdMarginColor.SelectedIndex)
	                { case 0:                        teType = Aurigma.GraphicsMill.Transforms.WaveType.BlackboardPerlin;                         break;                     case 1:                         teType = Aurigma.GraphicsMill.Transforms.WaveType.ClassicPerlin;                         break;                     case 2:                         teType = Aurigma.GraphicsMill.Transforms.WaveType.Perlin;                         break;                     case 3:                         teType = Aurigma.GraphicsMill.Transforms.WaveType.SkewedPerlin;                         break;                     case 4:                         teType = Aurigma.GraphicsMill.Transforms.WaveType.SinusPerlin;                         break;                     default:                         break;                 }                 UpdatePaintValues();             }             catch (Exception ex)             {                 AppState.Logger.LogError(ex.ToString());                 LogMessage(AppState.Logger, "Error at line No 975");             } }

        /// <summary>
        /// Writes one labelled entry per setting into the given logging session, inside a method
        /// scope named after the title label, followed by the message. The separator is written
        /// after that scope closes. Its own catch logs only to AppState.Logger and never calls
        /// LogMessage again, so a failure here cannot recurse.
        /// </summary>
        private void LogMessage(LogicNP.CryptoLogger.Session Log, string sLine)
        {
            try
            {
                using (Log.EnterMethod(this.lblTitle.Text))
                {
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblFirstGroup.Text + " : " + this.lblMarginLeftText.Text, sldMarginLeft.Value);
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblFirstGroup.Text + " : " + this.lblShiftRightText.Text, sldShiftRight.Value);
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblFirstGroup.Text + " : " + this.lblShiftLeftText.Text, sldShiftLeft.Value);
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblSecondGroup.Text + " : " + this.lblShiftTopText.Text, sldShiftTop.Value);
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblSecondGroup.Text + " : " + this.lblShiftBottomText.Text, sldShiftBottom.Value);
                    Log.LogInt(this.lblTitle.Text + " : " + this.lblSecondGroup.Text + " : " + this.lblPhaseText.Text, sldPhase.Value);
                    // SelectedItem is null while a drop-down has no selection, so ToString throws
                    // there. That exception lands in the catch below.
                    Log.LogString(this.lblTitle.Text + " : " + this.lblShiftTop.Text, cmdMarginColor.SelectedItem.ToString());
                    Log.LogString(this.lblTitle.Text + " : " + this.lblInterpolation.Text, cmdInterpolation.SelectedItem.ToString());
                    Log.LogString(this.lblTitle.Text + " : " + this.lblFillColor.Text, this.clbFillColor.SelectedColor.ToString());
                    Log.LogBool(this.lblTitle.Text + " : " + chkShowWhole.Text, this.chkShowWhole.Checked);
                    Log.LogMessage(this.lblTitle.Text + sLine);
               }

                Log.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }

        } 



        /// <summary>
        /// Commits the wave to the full-size image, then resets the panel and refreshes the
        /// Leadtools viewers. The order matters: transform, log, save, reset sliders, then reload
        /// and resize the viewer images.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike Doeffect, no value is divided by six, since this runs on the full-size
                // bitmap.
                Aurigma.GraphicsMill.Transforms.Wave emWave = new Aurigma.GraphicsMill.Transforms.Wave(sldMarginLeft.Value, sldShiftRight.Value, sldShiftLeft.Value, sldShiftTop.Value, sldShiftBottom.Value, sldPhase.Value, teType, (Aurigma.GraphicsMill.Color)clbFillColor.SelectedColor, imInterpol, this.chkShowWhole.Checked);


                // The transform is applied directly to the before viewer's bitmap, which is the
                // bitmap then handed to SaveBackgroundBitmap.
                emWave.ApplyTransform(beforeViewer.Bitmap);
                // Logs the applied settings to the second logger session.
                LogMessage(AppState.Logger2, "WaveEffect");
                bEffectsApply = true;

                if (backgroundManager == null)
                {
                    backgroundManager = new BackgroundImageManager();
                }

                backgroundManager.EnsureWorkingFolder();
                backgroundManager.SaveBackgroundBitmap(this.beforeViewer.Bitmap);
                
                AppState.IsProcessing = false;
                // Each assignment can raise ValueChanged, so the preview may be rebuilt once per
                // slider that is reset.
                sldMarginLeft.Value = sldMarginLeft.Minimum;
                sldShiftRight.Value = sldShiftRight.Minimum;
                sldShiftLeft.Value = sldShiftLeft.Minimum;
                sldShiftTop.Value = sldShiftTop.Minimum;
                sldShiftBottom.Value = sldShiftBottom.Minimum;
                sldPhase.Value = sldPhase.Minimum;
                if (cdcsRed == null)
                {
                    Leadtools.Codecs.RasterCodecs.Startup();
                    cdcsRed = new Leadtools.Codecs.RasterCodecs();
                    Leadtools.Codecs.RasterCodecs.Shutdown();

                }

                // The zoom is read before the image is swapped and restored afterwards, so the
                // user's zoom level survives the reload.
                double dblZoom = rstrOriginal.ScaleFactor;
                rstrOriginal.Image = cdcsRed.Load(PowerStudio.sBackImageFile);
                rstrOriginal.ScaleFactor = dblZoom;
                // The thumbnail viewer gets its own clone of the reloaded image, not a shared
                // reference.
                rstrThumb.Image = rstrOriginal.Image.Clone();
                // Removes any floater and region still on the viewer so none carry over to the
                // reloaded image.
                if (rstrOriginal.FloaterVisible)
                {
                    rstrOriginal.FloaterImage = null;
                }

                rstrOriginal.Image.MakeRegionEmpty();
                // Created once and reused on later applies.
                if (clsGene == null)
                {
                    clsGene = new clsGeneral();
                }

                clsGene.ResizeImage(rstrThumb.Image, rstrOriginal.Image);
                clsGene.SetTransparent(rstrOriginal, rstrThumb);
                bool bthib = this.beforeViewer.Focus();
               

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Maps index 0, 1 and 2 to NearestNeighbor, Bilinear and Bicubic, matching the three items
        /// added in InitializeComponent. Any other index leaves imInterpol unchanged.
        /// </summary>
        private void cmdInterpolation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (cmdInterpolation.SelectedIndex)
                {
                    case 0:
                        imInterpol = Aurigma.GraphicsMill.Transforms.InterpolationMode.NearestNeighbor;
                        break;
                    case 1:
                        imInterpol =Aurigma.GraphicsMill.Transforms.InterpolationMode.Bilinear ;
                        break;
                    case 2:
                        imInterpol = Aurigma.GraphicsMill.Transforms.InterpolationMode.Bicubic;
                        break;

                    default:
                        break;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// The fill colour is read straight from the picker by Doeffect, so this handler only needs
        /// to refresh the preview.
        /// </summary>
        private void clbFillColor_ColorChange(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Doeffect reads the check box state directly, so a refresh is enough here.
        /// </summary>
        private void chkShowWhole_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, "Error at line No 975");
            }
        }

        /// <summary>
        /// Releases the designer's component container and then the base control.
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
        /// Designer layout and event wiring. Each slider gets its initial Value (78, or 0 for the
        /// two sliders with a 499 maximum) before ValueChanged is attached, so those defaults do
        /// not start a preview during construction. Neither drop-down gets an initial selection
        /// here; SetControls supplies it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveEffect));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMarginLeftText = new System.Windows.Forms.Label();
            this.lblShiftRightText = new System.Windows.Forms.Label();
            this.lblShiftLeftText = new System.Windows.Forms.Label();
            this.sldMarginLeft = new DevComponents.DotNetBar.Controls.Slider();
            this.sldShiftRight = new DevComponents.DotNetBar.Controls.Slider();
            this.sldShiftLeft = new DevComponents.DotNetBar.Controls.Slider();
            this.lblShiftTopText = new System.Windows.Forms.Label();
            this.sldShiftTop = new DevComponents.DotNetBar.Controls.Slider();
            this.lblShiftBottomText = new System.Windows.Forms.Label();
            this.lblPhaseText = new System.Windows.Forms.Label();
            this.sldShiftBottom = new DevComponents.DotNetBar.Controls.Slider();
            this.sldPhase = new DevComponents.DotNetBar.Controls.Slider();
            this.lblShiftTop = new System.Windows.Forms.Label();
            this.cmdMarginColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblFirstGroup = new System.Windows.Forms.Label();
            this.lblSecondGroup = new System.Windows.Forms.Label();
            this.cmdInterpolation = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.lblInterpolation = new System.Windows.Forms.Label();
            this.chkShowWhole = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblFillColor = new System.Windows.Forms.Label();
            this.clbFillColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(602);
            this.lblTitle.Size = new System.Drawing.Size(48, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(18037);
            // 
            // lblMarginLeftText
            // 
            this.lblMarginLeftText.AutoSize = true;
            this.lblMarginLeftText.Location = new System.Drawing.Point(10, 57);
            this.lblMarginLeftText.Name = StringResourceTable.ReadInternedString(20018);
            this.lblMarginLeftText.Size = new System.Drawing.Size(53, 13);
            this.lblMarginLeftText.TabIndex = 1;
            this.lblMarginLeftText.Text = StringResourceTable.ReadInternedString(3336);
            // 
            // lblShiftRightText
            // 
            this.lblShiftRightText.AutoSize = true;
            this.lblShiftRightText.Location = new System.Drawing.Point(10, 81);
            this.lblShiftRightText.Name = StringResourceTable.ReadInternedString(20045);
            this.lblShiftRightText.Size = new System.Drawing.Size(65, 13);
            this.lblShiftRightText.TabIndex = 2;
            this.lblShiftRightText.Text = StringResourceTable.ReadInternedString(20074);
            // 
            // lblShiftLeftText
            // 
            this.lblShiftLeftText.AutoSize = true;
            this.lblShiftLeftText.Location = new System.Drawing.Point(10, 105);
            this.lblShiftLeftText.Name = StringResourceTable.ReadInternedString(20095);
            this.lblShiftLeftText.Size = new System.Drawing.Size(62, 13);
            this.lblShiftLeftText.TabIndex = 3;
            this.lblShiftLeftText.Text = StringResourceTable.ReadInternedString(20124);
            // 
            // sldMarginLeft
            // 
            this.sldMarginLeft.FocusCuesEnabled = false;
            this.sldMarginLeft.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldMarginLeft.LabelWidth = 25;
            this.sldMarginLeft.Location = new System.Drawing.Point(78, 49);
            this.sldMarginLeft.Maximum = 500;
            this.sldMarginLeft.Minimum = 1;
            this.sldMarginLeft.Name = StringResourceTable.ReadInternedString(20147);
            this.sldMarginLeft.Size = new System.Drawing.Size(145, 30);
            this.sldMarginLeft.TabIndex = 8;
            this.sldMarginLeft.Text = StringResourceTable.ReadInternedString(20176);
            this.sldMarginLeft.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldMarginLeft.Value = 78;
            this.sldMarginLeft.ValueChanged += new System.EventHandler(this.sldMarginLeft_ValueChanged);
            // 
            // sldShiftRight
            // 
            this.sldShiftRight.FocusCuesEnabled = false;
            this.sldShiftRight.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldShiftRight.LabelWidth = 25;
            this.sldShiftRight.Location = new System.Drawing.Point(78, 73);
            this.sldShiftRight.Maximum = 500;
            this.sldShiftRight.Minimum = 1;
            this.sldShiftRight.Name = StringResourceTable.ReadInternedString(20181);
            this.sldShiftRight.Size = new System.Drawing.Size(145, 30);
            this.sldShiftRight.TabIndex = 9;
            this.sldShiftRight.Text = StringResourceTable.ReadInternedString(20176);
            this.sldShiftRight.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldShiftRight.Value = 78;
            this.sldShiftRight.ValueChanged += new System.EventHandler(this.sldShiftRight_ValueChanged);
            // 
            // sldShiftLeft
            // 
            this.sldShiftLeft.FocusCuesEnabled = false;
            this.sldShiftLeft.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldShiftLeft.LabelWidth = 25;
            this.sldShiftLeft.Location = new System.Drawing.Point(78, 97);
            this.sldShiftLeft.Maximum = 499;
            this.sldShiftLeft.Name = StringResourceTable.ReadInternedString(20212);
            this.sldShiftLeft.Size = new System.Drawing.Size(145, 30);
            this.sldShiftLeft.TabIndex = 10;
            this.sldShiftLeft.Text = StringResourceTable.ReadInternedString(1727);
            this.sldShiftLeft.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldShiftLeft.Value = 0;
            this.sldShiftLeft.ValueChanged += new System.EventHandler(this.sldShiftLeft_ValueChanged);
            // 
            // lblShiftTopText
            // 
            this.lblShiftTopText.AutoSize = true;
            this.lblShiftTopText.Location = new System.Drawing.Point(10, 153);
            this.lblShiftTopText.Name = StringResourceTable.ReadInternedString(20243);
            this.lblShiftTopText.Size = new System.Drawing.Size(53, 13);
            this.lblShiftTopText.TabIndex = 11;
            this.lblShiftTopText.Text = StringResourceTable.ReadInternedString(3336);
            // 
            // sldShiftTop
            // 
            this.sldShiftTop.FocusCuesEnabled = false;
            this.sldShiftTop.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldShiftTop.LabelWidth = 25;
            this.sldShiftTop.Location = new System.Drawing.Point(78, 145);
            this.sldShiftTop.Maximum = 500;
            this.sldShiftTop.Minimum = 1;
            this.sldShiftTop.Name = StringResourceTable.ReadInternedString(20270);
            this.sldShiftTop.Size = new System.Drawing.Size(145, 30);
            this.sldShiftTop.TabIndex = 12;
            this.sldShiftTop.Text = StringResourceTable.ReadInternedString(20176);
            this.sldShiftTop.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldShiftTop.Value = 78;
            this.sldShiftTop.ValueChanged += new System.EventHandler(this.sldShiftTop_ValueChanged);
            // 
            // lblShiftBottomText
            // 
            this.lblShiftBottomText.AutoSize = true;
            this.lblShiftBottomText.Location = new System.Drawing.Point(10, 177);
            this.lblShiftBottomText.Name = StringResourceTable.ReadInternedString(20299);
            this.lblShiftBottomText.Size = new System.Drawing.Size(65, 13);
            this.lblShiftBottomText.TabIndex = 13;
            this.lblShiftBottomText.Text = StringResourceTable.ReadInternedString(20074);
            // 
            // lblPhaseText
            // 
            this.lblPhaseText.AutoSize = true;
            this.lblPhaseText.Location = new System.Drawing.Point(10, 201);
            this.lblPhaseText.Name = StringResourceTable.ReadInternedString(20328);
            this.lblPhaseText.Size = new System.Drawing.Size(61, 13);
            this.lblPhaseText.TabIndex = 14;
            this.lblPhaseText.Text = StringResourceTable.ReadInternedString(20357);
            // 
            // sldShiftBottom
            // 
            this.sldShiftBottom.FocusCuesEnabled = false;
            this.sldShiftBottom.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldShiftBottom.LabelWidth = 25;
            this.sldShiftBottom.Location = new System.Drawing.Point(78, 169);
            this.sldShiftBottom.Maximum = 500;
            this.sldShiftBottom.Minimum = 1;
            this.sldShiftBottom.Name = StringResourceTable.ReadInternedString(20380);
            this.sldShiftBottom.Size = new System.Drawing.Size(145, 30);
            this.sldShiftBottom.TabIndex = 15;
            this.sldShiftBottom.Text = StringResourceTable.ReadInternedString(20176);
            this.sldShiftBottom.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldShiftBottom.Value = 78;
            this.sldShiftBottom.ValueChanged += new System.EventHandler(this.sldShiftBottom_ValueChanged);
            // 
            // sldPhase
            // 
            this.sldPhase.FocusCuesEnabled = false;
            this.sldPhase.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldPhase.LabelWidth = 25;
            this.sldPhase.Location = new System.Drawing.Point(78, 193);
            this.sldPhase.Maximum = 499;
            this.sldPhase.Name = StringResourceTable.ReadInternedString(20411);
            this.sldPhase.Size = new System.Drawing.Size(145, 30);
            this.sldPhase.TabIndex = 16;
            this.sldPhase.Text = StringResourceTable.ReadInternedString(1727);
            this.sldPhase.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldPhase.Value = 0;
            this.sldPhase.ValueChanged += new System.EventHandler(this.sldPhase_ValueChanged);
            // 
            // lblShiftTop
            // 
            this.lblShiftTop.AutoSize = true;
            this.lblShiftTop.Location = new System.Drawing.Point(10, 225);
            this.lblShiftTop.Name = StringResourceTable.ReadInternedString(804);
            this.lblShiftTop.Size = new System.Drawing.Size(31, 13);
            this.lblShiftTop.TabIndex = 17;
            this.lblShiftTop.Text = StringResourceTable.ReadInternedString(819);
            // 
            // cmdMarginColor
            // 
            this.cmdMarginColor.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmdMarginColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmdMarginColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdMarginColor.FormattingEnabled = true;
            this.cmdMarginColor.ItemHeight = 14;
            this.cmdMarginColor.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cmdMarginColor.Location = new System.Drawing.Point(78, 223);
            this.cmdMarginColor.Name = StringResourceTable.ReadInternedString(18420);
            this.cmdMarginColor.Size = new System.Drawing.Size(120, 20);
            this.cmdMarginColor.TabIndex = 18;
            this.cmdMarginColor.SelectedIndexChanged += new System.EventHandler(this.cmdMarginColor_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = StringResourceTable.ReadInternedString(20442);
            // 
            // comboItem2
            // 
            this.comboItem2.Text = StringResourceTable.ReadInternedString(20459);
            // 
            // comboItem3
            // 
            this.comboItem3.Text = StringResourceTable.ReadInternedString(20478);
            // 
            // comboItem4
            // 
            this.comboItem4.Text = StringResourceTable.ReadInternedString(20487);
            // 
            // comboItem5
            // 
            this.comboItem5.Text = StringResourceTable.ReadInternedString(5191);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(78, 333);
            this.btnApply.Name = StringResourceTable.ReadInternedString(20500);
            this.btnApply.Size = new System.Drawing.Size(139, 28);
            this.btnApply.TabIndex = 19;
            this.btnApply.Text = StringResourceTable.ReadInternedString(20525);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblFirstGroup
            // 
            this.lblFirstGroup.AutoSize = true;
            this.lblFirstGroup.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstGroup.Location = new System.Drawing.Point(6, 33);
            this.lblFirstGroup.Name = StringResourceTable.ReadInternedString(20546);
            this.lblFirstGroup.Size = new System.Drawing.Size(64, 13);
            this.lblFirstGroup.TabIndex = 20;
            this.lblFirstGroup.Text = StringResourceTable.ReadInternedString(20573);
            // 
            // lblSecondGroup
            // 
            this.lblSecondGroup.AutoSize = true;
            this.lblSecondGroup.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondGroup.Location = new System.Drawing.Point(6, 129);
            this.lblSecondGroup.Name = StringResourceTable.ReadInternedString(20594);
            this.lblSecondGroup.Size = new System.Drawing.Size(50, 13);
            this.lblSecondGroup.TabIndex = 21;
            this.lblSecondGroup.Text = StringResourceTable.ReadInternedString(20617);
            // 
            // cmdInterpolation
            // 
            this.cmdInterpolation.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmdInterpolation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmdInterpolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdInterpolation.FormattingEnabled = true;
            this.cmdInterpolation.ItemHeight = 14;
            this.cmdInterpolation.Items.AddRange(new object[] {
            this.comboItem6,
            this.comboItem7,
            this.comboItem8});
            this.cmdInterpolation.Location = new System.Drawing.Point(78, 250);
            this.cmdInterpolation.Name = StringResourceTable.ReadInternedString(20634);
            this.cmdInterpolation.Size = new System.Drawing.Size(120, 20);
            this.cmdInterpolation.TabIndex = 23;
            this.cmdInterpolation.SelectedIndexChanged += new System.EventHandler(this.cmdInterpolation_SelectedIndexChanged);
            // 
            // comboItem6
            // 
            this.comboItem6.Text = StringResourceTable.ReadInternedString(20657);
            // 
            // comboItem7
            // 
            this.comboItem7.Text = StringResourceTable.ReadInternedString(20664);
            // 
            // comboItem8
            // 
            this.comboItem8.Text = StringResourceTable.ReadInternedString(20677);
            // 
            // lblInterpolation
            // 
            this.lblInterpolation.AutoSize = true;
            this.lblInterpolation.Location = new System.Drawing.Point(10, 252);
            this.lblInterpolation.Name = StringResourceTable.ReadInternedString(20686);
            this.lblInterpolation.Size = new System.Drawing.Size(39, 13);
            this.lblInterpolation.TabIndex = 22;
            this.lblInterpolation.Text = StringResourceTable.ReadInternedString(20707);
            // 
            // chkShowWhole
            // 
            this.chkShowWhole.Location = new System.Drawing.Point(76, 304);
            this.chkShowWhole.Name = StringResourceTable.ReadInternedString(20722);
            this.chkShowWhole.Size = new System.Drawing.Size(91, 23);
            this.chkShowWhole.TabIndex = 24;
            this.chkShowWhole.Text = StringResourceTable.ReadInternedString(20749);
            this.chkShowWhole.CheckedChanged += new System.EventHandler(this.chkShowWhole_CheckedChanged);
            // 
            // lblFillColor
            // 
            this.lblFillColor.AutoSize = true;
            this.lblFillColor.Location = new System.Drawing.Point(10, 279);
            this.lblFillColor.Name = StringResourceTable.ReadInternedString(20778);
            this.lblFillColor.Size = new System.Drawing.Size(59, 13);
            this.lblFillColor.TabIndex = 25;
            this.lblFillColor.Text = StringResourceTable.ReadInternedString(20803);
            // 
            // clbFillColor
            // 
            this.clbFillColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clbFillColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.clbFillColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(20824))));
            this.clbFillColor.Location = new System.Drawing.Point(78, 278);
            this.clbFillColor.Name = StringResourceTable.ReadInternedString(20867);
            this.clbFillColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clbFillColor.Size = new System.Drawing.Size(37, 23);
            this.clbFillColor.TabIndex = 26;
            this.clbFillColor.SelectedColorChanged += new System.EventHandler(this.clbFillColor_ColorChange);
            // 
            // WaveEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.clbFillColor);
            this.Controls.Add(this.lblFillColor);
            this.Controls.Add(this.chkShowWhole);
            this.Controls.Add(this.cmdInterpolation);
            this.Controls.Add(this.lblInterpolation);
            this.Controls.Add(this.lblSecondGroup);
            this.Controls.Add(this.lblFirstGroup);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cmdMarginColor);
            this.Controls.Add(this.lblShiftTop);
            this.Controls.Add(this.sldPhase);
            this.Controls.Add(this.sldShiftBottom);
            this.Controls.Add(this.lblPhaseText);
            this.Controls.Add(this.lblShiftBottomText);
            this.Controls.Add(this.sldShiftTop);
            this.Controls.Add(this.lblShiftTopText);
            this.Controls.Add(this.sldShiftLeft);
            this.Controls.Add(this.sldShiftRight);
            this.Controls.Add(this.sldMarginLeft);
            this.Controls.Add(this.lblShiftLeftText);
            this.Controls.Add(this.lblShiftRightText);
            this.Controls.Add(this.lblMarginLeftText);
            this.Controls.Add(this.lblTitle);
            this.Name = StringResourceTable.ReadInternedString(20898);
            this.Size = new System.Drawing.Size(227, 364);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
