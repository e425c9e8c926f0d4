using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;
using Leadtools.WinForms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using TelraTor.Class;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Support;

namespace TelraTor
{
    public sealed partial class BalanceColors : UserControl
    {
        #region Class Variables

        public static RasterImage originalimage;
        public static RasterImage afterimage;

        //Viewers
        private RasterImageViewer Viewer;
        private RasterImageViewer afterViewer;
        private BitmapViewer viewerOriginal;
        private BitmapViewer viewerThumb;

        //Filter values
        public double blueFactor;
        public double greenFactor;
        public double redFactor;
        public bool bActiveEffect;
        public bool bEffectsApply;

        BackgroundImageManager oundo;

        clsGeneral oGeneral;

        private System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
        private System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();

        #endregion

        #region Constructor / dispose

        public BalanceColors()
        {
            InitializeComponent();

            try
            {
                //Center the button
                this.btnPerformOK.Location = new System.Drawing.Point((this.Width - btnPerformOK.Width) / 2, this.btnPerformOK.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        public BalanceColors(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                InitializeComponent();

                Leadtools.ImageProcessing.CloneCommand cloner = new Leadtools.ImageProcessing.CloneCommand();
                cloner.Run(newImage);

                originalimage = newImage;

                afterimage = cloner.DestinationImage;

                this.Viewer = new RasterImageViewer();
                this.Viewer = beforeViewer;
                this.afterViewer = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.Viewer.BringToFront();
                this.afterViewer.BringToFront();

                bActiveEffect = true;

                viewerOriginal = bmpOriginal;
                viewerThumb = bmpThumb;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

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

        #region methods

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage image;
                Leadtools.ImageProcessing.CloneCommand cloner = new Leadtools.ImageProcessing.CloneCommand();
                cloner.Run(originalimage);
                image = cloner.DestinationImage;

                if (oGeneral == null)
                    oGeneral = new clsGeneral();

                oGeneral.ResizeImage(image, Viewer.Image);

                RasterImage effectedImage = image;

                if (DoEffect(ref effectedImage))
                {
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = effectedImage;

                    if (afterimage != null)
                    {
                        this.afterViewer.Image = afterimage;
                    }

                    afterViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        /// <summary>
        /// Perform the selected effect on the image.
        /// </summary>
        protected bool DoEffect(ref Leadtools.RasterImage effectedImage)
        {
            try
            {
                if (redFactor > 0 || greenFactor > 0 || blueFactor > 0)
                {
                    //Call the effect function
                    BalanceColorsCommand eEffect = new BalanceColorsCommand();
                    eEffect.BlueFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.GreenFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.RedFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.Run(effectedImage);

                }
            }
            catch (Exception)
            {
                var result = MessageBoxEx.Show(Constants.sEffectFreezeError1020, Constants.sFrostyMessage1010, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Dispose();
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string temporaryFile = string.Empty;
            try
            {
                //Check if the scales are not 0s
                if (slidRed.Value > 0 || slidGreen.Value > 0 || slidBlue.Value > 0)
                {
                    //Call the effect function
                    BalanceColorsCommand eEffect = new BalanceColorsCommand();
                    eEffect.BlueFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.GreenFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.RedFactor = new BalanceColorCommandFactor(redFactor / 10, greenFactor / 10, blueFactor / 10);
                    eEffect.Run(Viewer.Image);
                    sendErrorEmail(AppState.Logger2, Constants.sBalanceColorsApplied);
                }

                Viewer.FloaterImage = null;
                Viewer.Image.MakeRegionEmpty();
                this.afterViewer.Image.MakeRegionEmpty();

                originalimage = Viewer.Image;

                bEffectsApply = true;
                slidBlue.Value = 0;
                slidGreen.Value = 0;
                slidRed.Value = 0;

                if (oundo == null)
                {
                    oundo = new BackgroundImageManager();
                }

                oundo.EnsureWorkingFolder();
                oundo.SaveViewerBackground(Viewer, afterViewer);
                AppState.IsProcessing = false;


                //Reload the background image into the bitmap viewers.
                viewerOriginal.Bitmap.Load(PowerStudio.sBackImageFile);

                viewerThumb.Bitmap = viewerOriginal.Bitmap;


                this.Viewer.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        /// <summary>
        /// Write the slider values and a message to the given log session.
        /// </summary>
        /// <param name="sessionErrLog">Session where the entries are logged.</param>
        /// <param name="Message">Message to log after the panel title.</param>
        private void sendErrorEmail(LogicNP.CryptoLogger.Session sessionErrLog, string Message)
        {
            try
            {
                using (var method = sessionErrLog.EnterMethod(lblTitle.Text))
                {
                    sessionErrLog.LogInt(Constants.slidersLogMessage + slidBlue.Text + Constants.slidersLogAssignValue, slidBlue.Value);
                    sessionErrLog.LogInt(Constants.slidersLogMessage + slidGreen.Text + Constants.slidersLogAssignValue, slidGreen.Value);
                    sessionErrLog.LogInt(Constants.slidersLogMessage + slidRed.Text + Constants.slidersLogAssignValue, slidRed.Value);
                    sessionErrLog.LogMessage(lblTitle.Text + Message);
                }

                sessionErrLog.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                if (sessionErrLog != AppState.Logger)
                    sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Set the image and viewers the panel works on and reset the sliders.
        /// </summary>
        /// <param name="newImage">Image to edit.</param>
        /// <param name="beforeViewer">Original viewer of the image.</param>
        /// <param name="afterViewer">After editing viewer of the image.</param>
        public void SetControls(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand cloner = new Leadtools.ImageProcessing.CloneCommand();
                cloner.Run(newImage);

                originalimage = newImage;

                afterimage = cloner.DestinationImage;

                this.Viewer = new RasterImageViewer();
                this.Viewer = beforeViewer;
                this.afterViewer = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.Viewer.BringToFront();
                this.afterViewer.BringToFront();

                viewerOriginal = bmpOriginal;
                viewerThumb = bmpThumb;
                lblTitle.Text = Constants.sBalanceColorsTitle1160;
                slidBlue.Value = 0;
                slidGreen.Value = 0;
                slidRed.Value = 0;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        #endregion

        #region events

        private void slidBlue_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                slidBlue.Text = slidBlue.Value.ToString();
                if (slidBlue.Value != blueFactor)
                {
                    blueFactor = slidBlue.Value;
                    greenFactor = slidGreen.Value;
                    redFactor = slidRed.Value;

                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        private void slidGreen_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                slidGreen.Text = slidGreen.Value.ToString();
                if (slidGreen.Value != greenFactor)
                {
                    blueFactor = slidBlue.Value;
                    greenFactor = slidGreen.Value;
                    redFactor = slidRed.Value;

                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        private void slidRed_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                slidRed.Text = slidRed.Value.ToString();
                if (slidRed.Value != redFactor)
                {
                    blueFactor = slidBlue.Value;
                    greenFactor = slidGreen.Value;
                    redFactor = slidRed.Value;

                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                sendErrorEmail(AppState.Logger, collaboratorEMail.UnhandledException);
            }
        }

        #endregion
    }
}
