/*
 * A WinForms user control that previews and applies one LEADTOOLS image effect, chosen by
 * TypeConstants and driven by a single slider. SetControls, or the parameterized constructor,
 * stores the effect type and the viewers, keeps the source as originalimage and a clone as
 * afterimage, and SetControls also sets the slider range and labels. Each slider change clones
 * originalimage, sizes the clone to the before viewer's image, runs DoEffect with newValue and
 * shows the result in the after viewer. The button runs the same effect in place on the before
 * viewer's image, resets the slider without a new preview, saves the viewers' background and
 * reloads both bitmap viewers from PowerStudio.sBackImageFile. Failures in each step are caught
 * and logged through ClsLogErrorNew.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.DirectoryServices;
using System.Management;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Effects;
using Leadtools.Codecs;
using TelraTor.Class;
using Leadtools.ScreenCapture;
using Leadtools.Twain;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools;
using Aurigma.GraphicsMill.WinControls;
using Leadtools.ImageProcessing.SpecialEffects;
using Support;


namespace TelraTor
{
    public sealed class ToolsliderOnlyOne : UserControl
    {
        #region For Variable Declaration
        /// <summary>
        /// Color Effect Type
        /// </summary>
        public enum TypeConstants
        {
            /// <summary>
            /// Selects which LEADTOOLS command DoEffect and btn_cancel_Click build, and which
            /// slider range, labels and reset value SetControls sets.
            /// </summary>
            Gamma = 0,
            HistoContrast = 1,
            Posterize = 2,
            Oilify = 3,
            Dry = 4,
            Average = 5,
            AlphaBlend = 6
        }
        private System.ComponentModel.IContainer components = null;
        private ButtonX btn_cancel;
        private Slider sldTolerance;
        private Label lblTitle;
        private Label lblvalue;
        /// <summary>
        /// Static, so shared by every instance of this control: originalimage is the image each
        /// preview restarts from, and afterimage is the latest previewed result, disposed when a
        /// newer preview replaces it.
        /// </summary>
        public static RasterImage originalimage, afterimage;
        /// <summary>
        /// Latest slider value, passed as the single parameter of whichever effect command runs.
        /// </summary>
        public int newValue;
        /// <summary>
        /// Value the slider is set back to after the effect is applied from the button.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Variable for Holding Image Color Bits
        /// </summary>
        private RasterImageViewer Viewer, AfterViewer;
        private BitmapViewer VideoViewer, VidimageViewer;
        private TypeConstants ColorType;
        public bool bActiveEffect;
        /// <summary>
        /// When true, the next ValueChanged skips the preview; the handler clears it again
        /// afterwards.
        /// </summary>
        public bool bEffectsApply;
        private ProgressBarItem ProgressBar1;
        private Bar barProgress;
        /// <summary>
        /// Created lazily on the first button click.
        /// </summary>
        private BackgroundImageManager ClsEncrDecr;
        /// <summary>
        /// Created lazily on the first preview and kept for later ones.
        /// </summary>
        private clsGeneral clsg;

        #endregion

        public ToolsliderOnlyOne()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike SetControls, this does not set the slider range, labels or progress bar items,
        /// and it appends btnName to the button text rather than replacing it.
        /// </summary>
        public ToolsliderOnlyOne(TypeConstants type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb, string btnName)
        {
            InitializeComponent();

            try
            {
               
            ColorType = type;

            // The clone gives afterimage its own image, while originalimage keeps a reference to
            // newImage itself.
            CloneCommand cmd = new CloneCommand();
            cmd.Run(newImage);
            originalimage = newImage;
            afterimage = cmd.DestinationImage;

            Viewer = new RasterImageViewer();
            Viewer = beforeViewer;
            AfterViewer = new RasterImageViewer();
            AfterViewer = afterViewer;
            ///so that the effect implements always above of the button shapes i.e Rec,Ellips,polygon,linne
            Viewer.BringToFront();
            AfterViewer.BringToFront();

            // The designer leaves the button text empty, so for btnName "Gamma" the result is "
            // Gamma" with a leading space.
            btn_cancel.Text = btn_cancel.Text + " " + btnName;
            bActiveEffect = true;
            VideoViewer = bmpOriginal;
            VidimageViewer = bmpThumb;

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ValueChanged handler is wired here, so any later change of the slider value,
        /// including those made by SetSlider, can start a preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_cancel = new ButtonX();
            this.sldTolerance = new Slider();
            this.lblTitle = new Label();
            this.lblvalue = new Label();
            this.SuspendLayout();
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(83, 61);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.RightToLeft = RightToLeft.No;
            this.btn_cancel.Size = new System.Drawing.Size(134, 23);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // sldTolerance
            // 
            this.sldTolerance.BackColor = System.Drawing.Color.White;
            this.sldTolerance.FocusCuesEnabled = false;
            this.sldTolerance.LabelPosition = eSliderLabelPosition.Right;
            this.sldTolerance.LabelWidth = 25;
            this.sldTolerance.Location = new System.Drawing.Point(72, 25);
            this.sldTolerance.Minimum = -100;
            this.sldTolerance.Name = "sldTolerance";
            this.sldTolerance.Size = new System.Drawing.Size(145, 30);
            this.sldTolerance.TabIndex = 2;
            this.sldTolerance.Text = "";
            this.sldTolerance.TextColor = System.Drawing.Color.Black;
            this.sldTolerance.Value = 1;
            this.sldTolerance.ValueChanged += new System.EventHandler(this.sliderTolerance_ValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(43, 16);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "";
            // 
            // lblvalue
            // 
            this.lblvalue.AutoSize = true;
            this.lblvalue.Location = new System.Drawing.Point(6, 33);
            this.lblvalue.Name = "lblvalue";
            this.lblvalue.Size = new System.Drawing.Size(34, 13);
            this.lblvalue.TabIndex = 5;
            this.lblvalue.Text = "";
            // 
            // ToolsliderOnlyOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblvalue);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.sldTolerance);
            this.Name = "ToolsliderOnlyOne";
            this.Size = new System.Drawing.Size(225, 89);
            this.Load += new System.EventHandler(this.ToolsliderOnlyOne_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Before Paint loading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolsliderOnlyOne_Load(object sender, EventArgs e)
        {
            try
            {
                // Centers the button horizontally; with the designer sizes, (225 - 134) / 2 gives
                // 45 by integer division.
                btn_cancel.Location = new Point((this.Width - btn_cancel.Width) / 2, btn_cancel.Location.Y);
                this.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
        }

        /// <summary>
        /// Sliding value for effect images
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sliderTolerance_ValueChanged(object sender, EventArgs e)
        {
            try
            { 
            // The slider's own text shows the number, placed to the right of the track by
            // LabelPosition.
            newValue = sldTolerance.Value;
            sldTolerance.Text = newValue.ToString();
            if (!bEffectsApply)
            {
                UpdatePaintValues();
            }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
            // Cleared whether or not the preview ran or failed, so one set of bEffectsApply
            // suppresses only a single ValueChanged.
            bEffectsApply = false;

        }

        /// <summary>
        /// Realtime effect images cam be apply without geting current slider values
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedImage;
                // Cloning the stored original means each preview starts from the unmodified image,
                // so moving the slider back and forth does not stack effects.
                CloneCommand cmdSource = new CloneCommand();
                RasterImageChangedFlags imageChanges = cmdSource.Run(originalimage);
                effectedImage = cmdSource.DestinationImage;

                if (clsg == null)
                {
                    clsg = new clsGeneral();
                }
                ///The effected image scaled to fit the testing viewer
                clsg.ResizeImage(effectedImage, Viewer.Image);
                // DoEffect returns true even when its command threw, so this branch runs whenever
                // the clone and resize succeeded.
                if (DoEffect(ref effectedImage, ColorType) == true)
                {
                    if(afterimage!=null)
                    {
                        // The previous preview is disposed before the new one replaces it, so only
                        // one preview image is held at a time.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;
                    if(afterimage!=null)
                    {
                        AfterViewer.Image = afterimage;
                    }
                    AfterViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
        }

        /// <summary>
        /// Applying effects for particular images based on the effect type
        /// </summary>
        /// <param name="effectedImage"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected bool DoEffect(ref RasterImage effectedImage, TypeConstants type)
        {
            try
            {   
            // Each command changes effectedImage in place with newValue; the ranges SetControls
            // gives are gamma 10 to 200, contrast -100 to 100, posterize 2 to 64, oilify, dry and
            // average 1 to 100, and alpha blend 1 to 255.
            switch (type)
            {
                case TypeConstants.Gamma:
                    {
                        GammaCorrectCommand cmd = new GammaCorrectCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.HistoContrast:
                    {
                        HistogramContrastCommand cmd = new HistogramContrastCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.Posterize:
                    {
                        PosterizeCommand cmd = new PosterizeCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.Oilify:
                    {
                        OilifyCommand cmd = new OilifyCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.Dry:
                    {
                        DryCommand cmd = new DryCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.Average:
                    {
                        
                        AverageCommand cmd = new AverageCommand(newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }
                case TypeConstants.AlphaBlend:
                    {
                        
                        // The image is blended with itself, placed at the origin, over the
                        // rectangle GetRegionBounds(null) returns, with newValue as the opacity.
                        AlphaBlendCommand cmd = new AlphaBlendCommand(effectedImage, new Point(0, 0), effectedImage.GetRegionBounds(null), newValue);
                        RasterImageChangedFlags flags = cmd.Run(effectedImage);
                        break;
                    }

            }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }


            // Reached after a caught exception as well, so callers cannot tell success from
            // failure.
            return true;
        }

        /// <summary>
        /// Writes the current effect and slider value to the given log session
        /// </summary>
        /// <param name="session"></param>
        /// <param name="sMessage"></param>
        private void ClsLogErrorNew(LogicNP.CryptoLogger.Session session, string sMessage)
        {
            try
            {
                // Entries are grouped under the effect title and record the slider value with its
                // label text, then a separator closes the group.
                using (session.EnterMethod(lblTitle.Text))
                {
                    session.LogInt(lblTitle.Text + " " + lblvalue.Text, newValue);
                    session.LogMessage(lblTitle.Text + sMessage);
                }
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                // The fallback only goes to AppState.Logger when a different session failed, so a
                // failure on AppState.Logger itself cannot recurse.
                if (session != AppState.Logger)
                    ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
        }

        /// <summary>
        /// Cancel button for withdraw effects from images
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            try
            {
            // Unlike the preview, the command runs directly on the before viewer's image at full
            // size, with the current newValue.
            switch (ColorType)
            {
                case TypeConstants.Posterize:
                    PosterizeCommand PstrCmd = new PosterizeCommand(newValue);
                    PstrCmd.Run(Viewer.Image);
                    break;
                case TypeConstants.Gamma:
                    GammaCorrectCommand cmd = new GammaCorrectCommand(newValue);
                    RasterImageChangedFlags flags = cmd.Run(Viewer.Image);
                    break;
                case TypeConstants.HistoContrast:
                    HistogramContrastCommand hcmd = new HistogramContrastCommand(newValue);
                    RasterImageChangedFlags hflags = hcmd.Run(Viewer.Image);
                    break;
                case TypeConstants.Oilify:
                    OilifyCommand oCmd = new OilifyCommand(newValue);
                    // Only oilify reports progress; the handler is detached after Run so repeated
                    // clicks do not add extra subscriptions.
                    oCmd.Progress += new EventHandler<RasterCommandProgressEventArgs>(RasterCommand_Progress);
                    RasterImageChangedFlags oflags = oCmd.Run(Viewer.Image);
                    oCmd.Progress -= new EventHandler<RasterCommandProgressEventArgs>(RasterCommand_Progress);
                    break;
                case TypeConstants.Dry:
                    DryCommand dcmd = new DryCommand(newValue);
                    RasterImageChangedFlags dflags = dcmd.Run(Viewer.Image);
                    break;

                case TypeConstants.Average:
                    AverageCommand acmd = new AverageCommand(newValue);
                    acmd.Run(Viewer.Image);
                    break;

                case TypeConstants.AlphaBlend:
                    AlphaBlendCommand abcmd = new AlphaBlendCommand(Viewer.Image, new Point(0, 0), Viewer.Image.GetRegionBounds(null), newValue);
                    abcmd.Run(Viewer.Image);
                    break;

            }
            // The completion message goes to AppState.Logger2, not to the error log.
            ClsLogErrorNew(AppState.Logger2, "Selected effect is finished");
            // Clearing the floater and both regions lets the next effect cover the whole image
            // instead of an old selection.
            Viewer.FloaterImage = null;
            Viewer.Image.MakeRegionEmpty();
            AfterViewer.Image.MakeRegionEmpty();
            // Later previews now start from the image with the applied effect.
            originalimage = Viewer.Image;
            // The flag must be set before the slider is reset so that the reset does not run a
            // preview of the reset value.
            bEffectsApply = true;
            sldTolerance.Value = iSliderVal;
            if (ClsEncrDecr == null)
            {
                ClsEncrDecr = new BackgroundImageManager();
            }
            // The working folder is prepared before the viewers' background is saved.
            string sTempFile = ClsEncrDecr.EnsureWorkingFolder();
            ClsEncrDecr.SaveViewerBackground(Viewer, AfterViewer);
            AppState.IsProcessing = false;          
            // Both bitmap viewers then share the same reloaded Bitmap object.
            VideoViewer.Bitmap.Load(PowerStudio.sBackImageFile);
            VidimageViewer.Bitmap = VideoViewer.Bitmap;
            Viewer.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }

        }


        #region More Public Method

        /// <summary>
        /// Defines the Color Bitmap-Effect interface
        /// </summary>
        /// <param name="type">Effect Type</param>
        /// <param name="newImage">Source Image File</param>
        /// <param name="beforeViewer">Original Image</param>
        /// <param name="afterViewer">Effected Image</param>
        public void SetControls(TypeConstants type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, 
            BitmapViewer bmpOriginal, BitmapViewer bmpThumb, string btnName,ProgressBarItem ProgressBar1, Bar barProgress)
        {
            try
            {   
            // Type, images and viewers are stored before the slider is configured, because
            // changing the slider value can run UpdatePaintValues, which needs ColorType, Viewer
            // and AfterViewer.
            ColorType = type;

            CloneCommand cmd = new CloneCommand();
            cmd.Run(newImage);
            originalimage = newImage;
            afterimage = cmd.DestinationImage;

            Viewer = new RasterImageViewer();
            Viewer = beforeViewer;
            AfterViewer = new RasterImageViewer();
            AfterViewer = afterViewer;
            ///so that the effect implements always above of the button shapes i.e Rec,Ellips,polygon,linne
            Viewer.BringToFront();
            AfterViewer.BringToFront();

            bActiveEffect = true;
            VideoViewer = bmpOriginal;
            VidimageViewer = bmpThumb;
            this.ProgressBar1 = ProgressBar1;
            this.barProgress = barProgress;
            if (this.ColorType == ToolsliderOnlyOne.TypeConstants.Gamma)
            {
                lblTitle.Text = "Gamma";
                btn_cancel.Text = "Cancel Gamma Correction";
                // Gamma starts at 60 and is reset to 100 after applying, inside the range 10 to
                // 200.
                SetSlider(10, 200, 60);
                lblvalue.Text = "Gamma";
                iSliderVal = 100;

            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.HistoContrast)
            {
                lblTitle.Text = "Contrast";
                btn_cancel.Text = "Cancel Histogram Contrast";
                // Contrast starts at 80 in a range centred on 0, and 0 is the reset value.
                SetSlider(-100, 100, 80);
                lblvalue.Text = "Contrast Level";
                iSliderVal = 0;

            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.Posterize)
            {
                lblTitle.Text = "PosterSize";
                btn_cancel.Text = "Cancel Posterize Convert";
                // Posterize starts at 10 and is reset to 32 within 2 to 64.
                SetSlider(2, 64, 10);
                lblvalue.Text = "Pixel";
                iSliderVal = 32;

            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.Oilify)
            {
                lblTitle.Text = "Oilify";
                btn_cancel.Text = "Cancel Oilify Convert";
                SetSlider(1, 100, 5);
                lblvalue.Text = "Brush Size";
                // Read after SetSlider, so the reset value is the new minimum, 1.
                iSliderVal = sldTolerance.Minimum;

            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.Dry)
            {
                lblTitle.Text = "Dry";
                btn_cancel.Text = "Cancel Dry Convert";
                SetSlider(1, 100, 10);
                lblvalue.Text = "Brush Size";
                iSliderVal = sldTolerance.Minimum;
            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.Average)
            {
                lblTitle.Text = "Average";
                btn_cancel.Text = "Cancel Average Convert";
                SetSlider(1, 100, 10);
                lblvalue.Text = "Brush Size";
                // Overrides the 10 just set by SetSlider, so Average opens at 40, and resets to
                // the minimum, 1.
                sldTolerance.Value = 40;
                iSliderVal = sldTolerance.Minimum;
            }
            else if (this.ColorType == ToolsliderOnlyOne.TypeConstants.AlphaBlend)
            {
                lblTitle.Text = "Alpha Blending";
                btn_cancel.Text = "Alpha Blending";
                // Alpha blend uses the widest range, 1 to 255, starting at 10 and resetting to 1.
                SetSlider(1, 255, 10);
                lblvalue.Text = "Alpha Value";
                iSliderVal = sldTolerance.Minimum;

            }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }
        }



        private void RasterCommand_Progress(object sender, RasterCommandProgressEventArgs e)
        {
            try
            { 
            // Below 100 percent the bar is shown and updated; at 100 or above it is reset to 0 and
            // hidden.
            if (e.Percent < 100)
            {
                ProgressBar1.Visible = true;
                // The containing bar recalculates its layout after the item becomes visible.
                barProgress.RecalcLayout();
                ProgressBar1.Value = e.Percent;
                ProgressBar1.Maximum = 100;
            }
            else if (e.Percent >= 100)
            {
                ProgressBar1.Value = 0;
                ProgressBar1.Visible = false;
            }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }

        }

        /// <summary>
        /// Slider min,max,value for effect set
        /// </summary>
        /// <param name="Min"></param>
        /// <param name="Max"></param>
        /// <param name="iValue"></param>
        private void SetSlider(int Min, int Max, int iValue)
        {
            try
            {
                // Minimum, then maximum, then value, so the value is set only after the new range
                // exists; for Posterize the slider becomes 2 to 64 and then takes 10.
                sldTolerance.Minimum = Min;
                sldTolerance.Maximum = Max;
                sldTolerance.Value = iValue;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                ClsLogErrorNew(AppState.Logger, "Unable to select appropriate effect");
            }

        }

        #endregion





    }
}
