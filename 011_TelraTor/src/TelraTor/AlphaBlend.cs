/*
 * Lets the user pick a second image and blend it over the current image at a slider-set opacity,
 * first as a preview and then as a committed change. SetControls must run first: it hands in the
 * before and after viewers and seeds the static originalimage and afterimage, which every instance
 * of the control shares. Each slider move or newly loaded source image rebuilds the preview by
 * cloning originalimage and blending SrcImage onto the clone, so the preview never alters the
 * original. The apply button instead blends straight into the before viewer's image, makes that
 * the new originalimage and saves the viewer backgrounds.
 */
using System;
using Leadtools;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing.Imaging;
using System.Drawing;
using System.Management;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.Effects;
using LogicNP.CryptoLogger;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;

namespace TelraTor
{
    public sealed partial class AlphaBlend : System.Windows.Forms.UserControl
    {

        #region "Variables"
        private System.Drawing.Image _picMain;
        /// <summary>
        /// Image blended on top of the working image; it stays null until a file is loaded, and
        /// while null no blend is run.
        /// </summary>
        public RasterImage SrcImage;
        private OpenFileDialog openFD;
        /// <summary>
        /// Static, so shared by every AlphaBlend instance: the unblended base each preview is
        /// cloned from. SetControls stores the caller's image itself here, and the apply button
        /// replaces it with the before viewer's image.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Static preview result shown in the after viewer; UpdatePaintValues disposes the previous
        /// one before storing a new one.
        /// </summary>
        public static RasterImage afterimage;
        public int newValue = 0;
        /// <summary>
        /// Value the slider is set back to after a blend is committed; 0 unless a caller changes
        /// it.
        /// </summary>
        public int iSliderVal = 0;
        private RasterImageViewer rasterImageViewerBefore;
        private RasterImageViewer rasterImageViewerAfter;
        private BitmapViewer bitpmapViewerOrginal;
        private BitmapViewer bitpmapViewerThub;
        public bool bActiveEffect = false;
        public bool bEffectsApply = false;

        #region "Initialize Progress bar"
        private DevComponents.DotNetBar.ProgressBarItem ProgressBar1;
        private DevComponents.DotNetBar.Bar barProgress;
        #endregion

        #region "Support Classes"
        private Support.ErrorReporter _errorReporter;
        private Support.BackgroundImageManager Storeaction;
        #endregion

        #region "General Class "
        private TelraTor.Class.clsGeneral _clsGeneral;
        private Aurigma.GraphicsMill.Bitmap bitmaptoapply;

        #endregion

        #endregion

        /// <summary>
        /// Invoked as-is by btnOpenImage_Click with the button's sender and args, so the host must
        /// assign it before the Open button is clicked.
        /// </summary>
        public System.EventHandler AlphaBlendImageOpen_Click;
       
        #region "Constructor"
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AlphaBlend()
        {
            InitializeComponent();

        }
        #endregion

        /// <summary>
        /// Releases the designer's component container; the RasterImage fields, including the
        /// static ones, are left as they are.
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
        #region "Update Values"

        /// <summary>
        /// Rebuilds the preview by cloning originalimage, blending onto the clone via DoEffect,
        /// then swapping the clone into afterimage and the after viewer. Working on a clone keeps
        /// originalimage unchanged, so moving the slider from 200 back to 50 blends once at 50
        /// rather than stacking both blends.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedimage;
                CloneCommand cloneCommand = new CloneCommand();
                cloneCommand.Run(originalimage); // Clone the original image
                effectedimage = cloneCommand.DestinationImage;
                if (DoEffect(ref effectedimage))
                {
                    if (afterimage != null)
                    {
                        // The old preview is disposed before being replaced, so each slider step
                        // does not keep an extra image alive.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedimage;
                    if (afterimage != null)
                    {
                        rasterImageViewerAfter.Image = afterimage;
                    }
                    rasterImageViewerAfter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }
        }

        /// <summary>
        /// Blends SrcImage onto effectedImage in place, anchored at the source's (0,0) corner, over
        /// the target's region bounds, with the slider value as opacity. It returns true in every
        /// case, including a missing source or a caught exception, so the caller always swaps the
        /// clone in, blended or not.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {


                if (SrcImage != null)
                {

                    AlphaBlendCommand alphaBlend = new AlphaBlendCommand(SrcImage, new Point(0, 0), 
                        effectedImage.GetRegionBounds(null), sldrAlphaBlend.Value);
                    RasterImageChangedFlags Flags = alphaBlend.Run(effectedImage);
                }
                else
                { DialogResult _DlgResult = MessageBoxEx.Show(this, "Please select the image to apply", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }

            return true;
        }
        #endregion

        #region Event Functions
        private void btnOpenImage_Click(object _Sender, System.EventArgs _SenderEventArgs)
        {
            try
            {

                // Marks a blend as pending before the host's handler runs; OpenImageAsAlphaBlend
                // clears it only when a file is actually loaded.
                Support.AppState.AlphaBlendPending = true;
                
               
                AlphaBlendImageOpen_Click(_Sender, _SenderEventArgs);
             
             
                
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");

                
            }
        }

         
        /// <summary>
        /// Shows a file dialog for the blend source; on OK it loads the file into SrcImage, shows
        /// the path and rebuilds the preview at the current slider value. Cancelling leaves
        /// AlphaBlendPending true.
        /// </summary>
        public void OpenImageAsAlphaBlend()
        {
            try
            {
                openFD = new OpenFileDialog();
                openFD.Filter = "Images|*.jpg;*.bmp;*.gif;*.png|JPEG Files (*.jpg)|*.jpg|Windows Bitmap (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|Portable Network Graphics (*.png)|*.png";
                openFD.FileName = "";
                openFD.FilterIndex = 0;

                if (openFD.ShowDialog() == DialogResult.OK)
                {
                    

                    RasterCodecs.Startup();
                    RasterCodecs myCodecs = new RasterCodecs();
                    RasterCodecs.Shutdown();

                    SrcImage = myCodecs.Load(openFD.FileName);
                    txtImageLoc.Text = openFD.FileName;
                    this.UpdatePaintValues();
                    Support.AppState.AlphaBlendPending = false;

                }
                else
                {
                    Support.AppState.AlphaBlendPending = true;
                }
                
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }


        }

        /// <summary>
        /// Same load path as OpenImageAsAlphaBlend but with a caller-supplied path and no dialog;
        /// it also sets bEffectsApply. If Load throws, SrcImage keeps its previous value and the
        /// error is logged.
        /// </summary>
        public void OpenImagefromBackgrounds(string Imageloc)
        {
            try
            {

                RasterCodecs.Startup();
                RasterCodecs myCodecs = new RasterCodecs();
                RasterCodecs.Shutdown();

                SrcImage = myCodecs.Load(Imageloc);
                txtImageLoc.Text = Imageloc;
                this.UpdatePaintValues();
                this.bEffectsApply = true;
                Support.AppState.AlphaBlendPending = false;

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }


        }
        private void sldrAlphaBlend_ValueChanged(object _Sender, System.EventArgs _SenderEventArgs)
        {
            try
            {
                // Echoes the numeric value as the slider's text, which the designer places to the
                // right of the slider.
                sldrAlphaBlend.Text = sldrAlphaBlend.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");

            }
        }

        /// <summary>
        /// Writes one log entry in a method scope named after the panel heading: the source image
        /// path, the slider value labelled with the Opacity caption, then the message; the
        /// separator follows once the scope closes. Its own failures go only to AppState.Logger and
        /// not back through WriteLog, so a logging error cannot recurse.
        /// </summary>
        private void WriteLog(LogicNP.CryptoLogger.Session sessionGeneral, string funtionUsed)
        {
            try
            {
                using (sessionGeneral.EnterMethod(lblContrastEt.Text))
                {
                    sessionGeneral.LogString(lblContrastEt.Text + " image name", this.txtImageLoc.Text);
                    sessionGeneral.LogInt(lblContrastEt.Text + " value - " + lblName.Text, this.sldrAlphaBlend.Value);
                    sessionGeneral.LogMessage(lblContrastEt.Text + funtionUsed);
                }

                sessionGeneral.LogSeparator();
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());

            }
        }
        /// <summary>
        /// Commits the blend: unlike the preview, it blends SrcImage directly into the before
        /// viewer's image, so the change is permanent, and logs it to Logger2. With no source
        /// loaded it skips the blend but still runs the remaining steps.
        /// </summary>
        private void btnAlphaBlend_Click(object sender, EventArgs e)
        {
            try
            {
                if (SrcImage != null)
                {

                    AlphaBlendCommand alphaBlend = new AlphaBlendCommand(SrcImage, new Point(0, 0),
                        rasterImageViewerBefore.Image.GetRegionBounds(null), sldrAlphaBlend.Value);
                    RasterImageChangedFlags Flags = alphaBlend.Run(rasterImageViewerBefore.Image);
                    this.WriteLog(Support.AppState.Logger2, " - Applied - Alpha Blend");

                }
                // Drops the floater and both images' regions before the committed image becomes
                // the new base.
                rasterImageViewerBefore.FloaterImage = null;
                rasterImageViewerBefore.Image.MakeRegionEmpty();
                rasterImageViewerAfter.Image.MakeRegionEmpty();
                // Later previews now start from the committed result, so a second blend stacks on
                // the first.
                originalimage = rasterImageViewerBefore.Image;

                bEffectsApply = true;

                // Over write the default value of slider
                sldrAlphaBlend.Value = iSliderVal;
                // The store is created on the first commit and reused afterwards; its working
                // folder is ensured before both viewers are saved.
                if (Storeaction == null)
                {
                    Storeaction = new Support.BackgroundImageManager();
                }
                Storeaction.EnsureWorkingFolder();
                Storeaction.SaveViewerBackground(rasterImageViewerBefore, rasterImageViewerAfter);
                Support.AppState.IsProcessing = false;

                // Reloads the saved background file into the original bitmap viewer and hands that
                // same bitmap to the thumbnail viewer.
                bitpmapViewerOrginal.Bitmap.Load(PowerStudio.sBackImageFile);
                bitpmapViewerThub.Bitmap = bitpmapViewerOrginal.Bitmap;

                rasterImageViewerBefore.Focus();

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }
        }
        /// <summary>
        /// Binds the control to the host's viewers, bitmap viewers and progress bar, and must run
        /// before the slider or buttons are used. afterimage gets a clone of newImage while
        /// originalimage holds newImage itself, so the first preview starts from an exact copy.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer
            , BitmapViewer bmpOriginal, BitmapViewer bmpThumb, string btnName
            , DevComponents.DotNetBar.ProgressBarItem ProgressBar1
            , DevComponents.DotNetBar.Bar barProgress)
        {
            try
            {

                CloneCommand clonecommand = new CloneCommand();
                RasterImageChangedFlags flags = clonecommand.Run(newImage);
                originalimage = newImage;
                afterimage = clonecommand.DestinationImage;
                rasterImageViewerBefore = new RasterImageViewer();
                rasterImageViewerBefore = beforeViewer;
                rasterImageViewerAfter = new RasterImageViewer();
                rasterImageViewerAfter = afterViewer;
                //Brings the right viewer to front
                rasterImageViewerBefore.BringToFront();
                // Brought forward after the before viewer, so the after viewer ends up on top.
                rasterImageViewerAfter.BringToFront();
                bActiveEffect = true;
                bitpmapViewerOrginal = bmpOriginal;
                bitpmapViewerThub = bmpThumb;
                this.ProgressBar1 = ProgressBar1;
                this.barProgress = barProgress;

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                WriteLog(Support.AppState.Logger, "-----");
            }

        }

        #endregion

    }
}
