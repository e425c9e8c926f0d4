/*
 * Hosts the glow-effect panel: the sliders and color picker set the glow's intensity, radius and
 * color, and every change re-renders a one-sixth-size preview from the static original image into
 * the after viewer. SetControls must run first, since it hands over the source bitmap, both bitmap
 * viewers, the raster viewers and the progress bar that later handlers use. Apply runs the same
 * Glow transform at full size on the before viewer's bitmap, saves it as the background image,
 * reloads the raster viewers and makes that result the new original. Failures are logged, along
 * with the current slider and color settings, and never rethrown.
 */
using System;
using System.Windows.Forms;
using LogicNP.CryptoLogger;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using TelraTor.Class;
using Support;
namespace TelraTor
{
    public sealed partial class GlowBorder : UserControl
    {
        #region Public
        /// <summary>
        /// Static, so every GlowBorder instance shares the same source and preview bitmaps.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage, afterimage;
        ProgressBarItem progressItem;
        Bar progressbar;
        BitmapViewer beforeViewer, afterViewer;
        /// <summary>
        /// Copied from the sliders on each change; DoEffect skips the glow while either is zero.
        /// </summary>
        public int SliderVal1 = 0, SliderVal2 = 0, iSliderVal = 0;
        public bool bActiveEffect;
        public bool bEffectsApply = false;
        BackgroundImageManager bgManager;
        clsGeneral cGeneral;
        ErrorReporter frm;
        RasterImageViewer rstrImageViewer1, rstrImageViewer2;
        RasterCodecs rstrCodecs;
        RectangleRubberband rubband;

        /// <summary>
        /// Created on first use and reused by both the preview and Apply, which overwrite all of
        /// its settings before each run.
        /// </summary>
        Aurigma.GraphicsMill.Transforms.Glow BlackAndWhite;
        private System.Drawing.ColorConverter colorConverter1 = new System.Drawing.ColorConverter();
        /// <summary>
        /// Set only by the color picker handler; read by both the preview and Apply.
        /// </summary>
        System.Drawing.Color draweffectColor1;
        #endregion
        public GlowBorder()
                {
            InitializeComponent();

            try
            {
                // Centers the button horizontally; with the designer width of 234 and a button 134
                // wide, X becomes (234 - 134) / 2 = 50.
                btnApply.Location = new System.Drawing.Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y);

            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }

        protected void UpdatePaintValues()
        {
            try
            {
                // Works on a clone so the shared original stays unchanged; resizeImg is the same
                // clone, not a second copy.
                Aurigma.GraphicsMill.Bitmap imgtemp = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                Aurigma.GraphicsMill.Bitmap resizeImg = imgtemp;
                // The preview is one sixth of the before viewer's bitmap, e.g. 1200x900 becomes
                // 200x150, which keeps re-rendering cheap on every slider move.
                resizeImg.Transforms.Resize(beforeViewer.Bitmap.Width / 6, beforeViewer.Bitmap.Height / 6);

                if (DoEffect(ref resizeImg))
                {
                    // Disposes the previous preview before replacing it, so repeated slider moves
                    // do not pile up bitmaps.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = resizeImg;
                    if (afterimage != null)
                    {
                        afterViewer.Bitmap = afterimage;
                    }
                    afterViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);
            }
        }

        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
              // With either value zero the bitmap is returned untouched, yet the method still
              // reports true.
              if (SliderVal1 != 0 && SliderVal2 != 0)
              {              
                   if (BlackAndWhite == null)
                   BlackAndWhite = new Aurigma.GraphicsMill.Transforms.Glow();
                    BlackAndWhite.GlowColor = draweffectColor1;

                   BlackAndWhite.Intensity = SliderVal1;
                    // The radius is used unscaled on the one-sixth preview; Apply multiplies it by
                    // 6 for the full-size image.
                    BlackAndWhite.Radius = SliderVal2;
                    BlackAndWhite.EnlargeToFit = true;
                    BlackAndWhite.ApplyTransform(effectedImage);}
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);
            }

            // Returns true even after a caught exception, so the caller always swaps in the
            // bitmap.
            return true;
        }


        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb, RectangleRubberband rubberband, ProgressBarItem ProgressBar1, Bar barProgress)
        {
            try
            {
                // originalimage keeps the caller's bitmap itself, while afterimage starts as an
                // independent clone.
                Aurigma.GraphicsMill.Bitmap before = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                originalimage = newImage;
                afterimage = before;

                this.beforeViewer = new BitmapViewer();
                this.beforeViewer = beforeViewer;
                this.afterViewer = new BitmapViewer();
                this.afterViewer = afterViewer;
                beforeViewer.BringToFront();
                afterViewer.BringToFront();

                bActiveEffect = true;
                rstrImageViewer1 = rstrOriginal;
                rstrImageViewer2 = rstrThumb;
                rubband = rubberband;
                progressItem = ProgressBar1;
                progressbar = barProgress;

                // Each assignment raises ValueChanged, so this produces previews with the starting
                // values; 10 is also sdrSlider2's designer Maximum.
                sdrSlider1.Value = 50;
                sdrSlider2.Value = 10;
                // Raises SelectedColorChanged, which stores the color in draweffectColor1 and
                // renders the preview again.
                colorpickerbutton1.SelectedColor = System.Drawing.Color.Black ;

            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }



        private void sdrSlider1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both slider handlers read both sliders, so the pair stays in sync whichever one
                // moved.
                SliderVal1 = sdrSlider1.Value;
                SliderVal2 = sdrSlider2.Value;
                sdrSlider1.Text = SliderVal1.ToString();
                sdrSlider2.Text = SliderVal2.ToString();
                if (sdrSlider1.Value != 0)
                    if (sdrSlider2.Value != 0)
                    {
                        UpdatePaintValues();
                    }


            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }

        private void sdrSlider2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SliderVal1 = sdrSlider1.Value;
                SliderVal2 = sdrSlider2.Value;
                sdrSlider1.Text = SliderVal1.ToString();
                sdrSlider2.Text = SliderVal2.ToString();
                if (sdrSlider1.Value != 0)
                    if (sdrSlider2.Value != 0)
                    {
                        UpdatePaintValues();

                    }


            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }
        private void LogWriter(Session obSession, string strMessage)
        {
            try
            {
                // Groups the log entries under the effect label's text, then records both slider
                // values and the chosen color.
                using (obSession.EnterMethod(lblEffectName.Text))
                {
                    obSession.LogInt(lblEffectName.Text + Alerts.lblSeparator + lblslider1.Text, sdrSlider1.Value);
                    obSession.LogInt(lblEffectName.Text + Alerts.lblSeparator + lblslider2.Text, sdrSlider2.Value);
                    obSession.LogString(lblEffectName.Text + Alerts.lblSeparator + lblslider3.Text, colorpickerbutton1.SelectedColor.ToString());
                    obSession.LogMessage(lblEffectName.Text + strMessage);
                }
                // Written outside the method scope, separating this entry from the next one.
                obSession.LogSeparator();
            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
            }

        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {

                string strApplyText = string.Empty;

                if (BlackAndWhite == null)
                    BlackAndWhite = new Aurigma.GraphicsMill.Transforms.Glow();
                BlackAndWhite.GlowColor = draweffectColor1;
                BlackAndWhite.Intensity = SliderVal1;
                // Scales the radius by 6 to match the preview, which ran at one sixth size: a
                // slider value of 10 gives radius 10 in preview and 60 here.
                BlackAndWhite.Radius = SliderVal2 * 6;
                BlackAndWhite.EnlargeToFit = true;


                progressItem.Visible = true;
                progressbar.RecalcLayout();
                // Subscribed only for this run and removed right after, so preview renders never
                // move the progress bar.
                BlackAndWhite.Progress += new ProgressEventHandler(progressArea_Progress);


                // Alters the before viewer's bitmap in place; this is the committed result.
                BlackAndWhite.ApplyTransform(beforeViewer.Bitmap);

                BlackAndWhite.Progress -= new ProgressEventHandler(progressArea_Progress);

                LogWriter(AppState.Logger2, " Apply");
                AppState.IsProcessing = false;

                // Resetting raises ValueChanged on each slider, which renders previews from the
                // old original because originalimage is not replaced until below.
                sdrSlider1.Value = 1;
                sdrSlider2.Value = 1;


                // Later previews now start from the glowed image, so repeated Apply clicks build
                // on one another.
                originalimage = beforeViewer.Bitmap;
                bEffectsApply = true;
                if (bgManager == null)
                    bgManager = new BackgroundImageManager();

                bgManager.EnsureWorkingFolder();
                // Persists the glowed bitmap through the background manager after making sure its
                // working folder exists.
                bgManager.SaveBackgroundBitmap(beforeViewer.Bitmap);
              
                if (rstrCodecs == null)
                {
                    RasterCodecs.Startup();
                    rstrCodecs = new RasterCodecs();

                    RasterCodecs.Shutdown();
                }
                // Saves the zoom first and puts it back after the image is replaced, so the swap
                // keeps the user's view.
                double dScaleFactor = rstrImageViewer1.ScaleFactor;
                rstrImageViewer1.Image = rstrCodecs.Load(PowerStudio.sBackImageFile);
                rstrImageViewer1.ScaleFactor = dScaleFactor;

                // The second raster viewer gets its own clone, so later edits to either image do
                // not touch the other.
                rstrImageViewer2.Image = rstrImageViewer1.Image.Clone();
                if (rstrImageViewer1.FloaterVisible)
                {
                    rstrImageViewer1.FloaterImage = null;
                }
                rstrImageViewer1.Image.MakeRegionEmpty();

                if (cGeneral == null)
                    cGeneral = new clsGeneral();
                // Passes the clone and the main image to clsGeneral for resizing, then hands both
                // viewers to SetTransparent.
                cGeneral.ResizeImage(rstrImageViewer2.Image, rstrImageViewer1.Image);


                cGeneral.SetTransparent(rstrImageViewer1, rstrImageViewer2);




                beforeViewer.Focus();

            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }






        private void colorpickerbutton1_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                draweffectColor1 = colorpickerbutton1.SelectedColor;
                if (sdrSlider1.Value != 0)
                    if (sdrSlider2.Value != 0)
                    {
                        UpdatePaintValues();

                    }
            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);

            }
        }

        void progressArea_Progress(object sender, Aurigma.GraphicsMill.ProgressEventArgs e)
        {
            try
            {
                // While the transform runs, the item follows the reported position; Maximum is
                // refreshed each time because the transform sets the range.
                if (e.Current < e.Maximum)
                {
                    progressItem.Value = e.Current;
                    progressItem.Maximum = e.Maximum;
                }
                else if (e.Current >= e.Maximum)
                {
                    // On completion the bar drops to zero but stays visible.
                    progressItem.Value = 0;
                }

            }
            catch (Exception ex1)
            {
                AppState.Logger.LogError(ex1.ToString());
                LogWriter(AppState.Logger, StringLiterl.GlowBorder_UpdatePaintValues);
            }


        }
    }
}
