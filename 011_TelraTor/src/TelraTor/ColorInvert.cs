/*
 * A WinForms panel that previews and applies one of three GraphicsMill colour effects to an image:
 * invert, solarize or grayscale. SetControls must be called first, because it stores the effect
 * type, the source bitmap and the host's viewers, sets the captions, and then builds a
 * one-sixth-size preview in the after viewer through CreateimageBeforeControl and Doeffect.
 * Clicking the button applies the same effect in place to the before viewer's full bitmap and logs
 * it. It then saves that bitmap through BackgroundImageManager and reloads the image into the two
 * Leadtools viewers. The IsColorInvert flag links the preview step to the apply step for
 * inversion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using Leadtools;
using Aurigma.GraphicsMill.WinControls;
using Support;
using Bitmap = Aurigma.GraphicsMill.Bitmap;
namespace TelraTor
{
    public sealed class ColorInvert : UserControl
    {
        #region "Member variables declaraion"
        /// <summary>
        /// Created and started lazily on the first apply click, then reused for every later reload.
        /// </summary>
        private Leadtools.Codecs.RasterCodecs codecs;
        /// <summary>
        /// Selects which effect both the preview and the apply step perform; SetControls also uses
        /// it to pick the caption text.
        /// </summary>
        public enum TypeConstants
        {
            InvertColor,
            Solarize,
            GrayScale,
        }
        private TypeConstants type;
        /// <summary>
        /// The bitmap passed to SetControls; each preview is built from a clone of it, so the
        /// bitmap itself is not transformed by the preview.
        /// </summary>
        private Bitmap beforeImage;
        /// <summary>
        /// The current preview bitmap shown in afterViewer; it is disposed and replaced each time a
        /// new preview succeeds.
        /// </summary>
        private Bitmap afterImage;
        private BitmapViewer beforeViewer;
        private BitmapViewer afterViewer;
        private Leadtools.WinForms.RasterImageViewer rstrOriginalViewer;
        private Leadtools.WinForms.RasterImageViewer rstrThumbViewer;
        private BackgroundImageManager objFib;
        private ErrorReporter objErrorReporter;
        private TelraTor.Class.clsGeneral objImage;
        /// <summary>
        /// Set by Doeffect when it runs an inversion; btnApply_Click inverts the full image only
        /// while this is true and then clears it, so a second click with no new preview does not
        /// invert again.
        /// </summary>
        private bool IsColorInvert = false;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private System.Windows.Forms.Label lblEffectsName;
        #endregion

        #region "Constructor"

        public ColorInvert()
        {

            InitializeComponent();

        }

        #endregion

        #region "Create image before effect control"
        /// <summary>
        /// Builds the preview from a clone so beforeImage is untouched. The clone is resized to a
        /// sixth of the before viewer's bitmap, not of beforeImage; for example, a 1200x900 viewer
        /// bitmap gives a 200x150 preview, with integer division dropping remainders.
        /// </summary>
        private void CreateimageBeforeControl()
        {
            try
            {
                Bitmap beforeResizeImage;
                Bitmap objCloned = (Aurigma.GraphicsMill.Bitmap)this.beforeImage.Clone();
                beforeResizeImage = objCloned;
                beforeResizeImage.Transforms.Resize(this.beforeViewer.Bitmap.Width / 6, this.beforeViewer.Bitmap.Height / 6);

                // The old preview is disposed only after the effect has run, so afterViewer keeps
                // a valid bitmap if the effect step throws before returning.
                if (this.Doeffect(ref beforeResizeImage))
                {
                    if ((this.afterImage != null))
                    {
                        this.afterImage.Dispose();
                        this.afterImage = null;
                    }
                    afterImage = beforeResizeImage;
                    if ((this.afterImage != null))
                    {
                        this.afterViewer.Bitmap = this.afterImage;
                    }
                    // Forces a repaint, because the viewer may still hold the same bitmap object.
                    this.afterViewer.Invalidate();
                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
        }
        #endregion

        #region "Do effect to image"
        /// <summary>
        /// Apply the effect to the image
        /// </summary>
        protected bool Doeffect(ref Bitmap effectedImage)
        {
            // Transforms the bitmap in place through the ref parameter. Any exception is logged,
            // and the method still returns true, so the caller swaps in the bitmap whatever its
            // state.
            try
            {
                if (this.type == TypeConstants.InvertColor)
                {
                    Invert objInvert = new Invert();
                    objInvert.ApplyTransform(effectedImage);
                    IsColorInvert = true;
                }
                else if (this.type == TypeConstants.Solarize)
                {
                    Aurigma.GraphicsMill.Transforms.Solarize objSolarize = new Aurigma.GraphicsMill.Transforms.Solarize();
                    objSolarize.ApplyTransform(effectedImage);
                }
                else if (((this.type == TypeConstants.GrayScale) & (effectedImage.IsGrayScale == false)))
                {
                    // Target format: an extended bitmap with alpha gets 32bpp AGray, an extended
                    // one without alpha gets 16bpp AGray, a non-extended one with alpha gets 16bpp
                    // AGray, and any other gets 8bpp Gray.
                    PixelFormat tpNewPixelFormat;
                    if (effectedImage.IsExtended)
                    {
                        if (effectedImage.HasAlpha)
                        {
                            tpNewPixelFormat = PixelFormat.Format32bppAGrayScale;
                        }
                        else
                        {
                            tpNewPixelFormat = PixelFormat.Format16bppAGrayScale;
                        }
                    }
                    else if (effectedImage.HasAlpha)
                    {
                        tpNewPixelFormat = PixelFormat.Format16bppAGrayScale;
                    }
                    else
                    {
                        tpNewPixelFormat = PixelFormat.Format8bppGrayScale;
                    }
                    effectedImage.ColorManagement.Convert(tpNewPixelFormat);
                }
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
            return true;
        }

        /// <summary>
        /// Button apply click event
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the effect to the full-size bitmap held by beforeViewer, modifying the
                // host's image in place rather than reusing the small preview.
                if ((this.type == TypeConstants.InvertColor))
                {
                    if ((this.IsColorInvert))
                    {
                        Invert objInvert = new Invert();
                        objInvert.ApplyTransform(this.beforeViewer.Bitmap);
                    }
                    this.IsColorInvert = false;
                }
                else if (this.type == TypeConstants.Solarize)
                {
                    Aurigma.GraphicsMill.Transforms.Solarize objSolarize = new Aurigma.GraphicsMill.Transforms.Solarize();
                    objSolarize.ApplyTransform(this.beforeViewer.Bitmap);
                }
                else if (this.type == TypeConstants.GrayScale)
                {
                    // Same format choice as Doeffect, except that an extended bitmap without alpha
                    // goes to 16bpp Gray here.
                    if ((this.beforeViewer.Bitmap.IsGrayScale == false))
                    {
                        PixelFormat tpNewPixelFormat;
                        if (this.beforeViewer.Bitmap.IsExtended)
                        {
                            if (this.beforeViewer.Bitmap.HasAlpha)
                            {
                                tpNewPixelFormat = PixelFormat.Format32bppAGrayScale;
                            }
                            else
                            {
                                tpNewPixelFormat = PixelFormat.Format16bppGrayScale;
                            }
                        }
                        else if (this.beforeViewer.Bitmap.HasAlpha)
                        {
                            tpNewPixelFormat = PixelFormat.Format16bppAGrayScale;
                        }
                        else
                        {
                            tpNewPixelFormat = PixelFormat.Format8bppGrayScale;
                        }
                        this.beforeViewer.Bitmap.ColorManagement.Convert(tpNewPixelFormat);
                    }
                }

                UpdateLogMessage();

                string strFilename = string.Empty;
                if (objFib == null)
                    objFib = new BackgroundImageManager();

                // The working folder is set up before the bitmap is saved.
                strFilename = objFib.EnsureWorkingFolder();
                objFib.SaveBackgroundBitmap(this.beforeViewer.Bitmap);
                AppState.IsProcessing = false;
                // RasterCodecs.Startup runs only on the first click, right before the codecs
                // instance is created; later clicks reuse that instance.
                if (codecs == null)
                {
                    Leadtools.Codecs.RasterCodecs.Startup();
                    codecs = new Leadtools.Codecs.RasterCodecs();
                }
                // The zoom is captured before the Image is replaced and written back afterwards,
                // so the reload keeps the zoom level the user had.
                double scale = rstrOriginalViewer.ScaleFactor;
                rstrOriginalViewer.Image = codecs.Load(TelraTor.PowerStudio.sBackImageFile);
                rstrOriginalViewer.ScaleFactor = scale;
                // The thumbnail viewer gets its own clone so that later edits to one viewer's
                // image do not reach the other.
                rstrThumbViewer.Image = rstrOriginalViewer.Image.Clone();
                if (rstrOriginalViewer.FloaterVisible)
                    rstrOriginalViewer.FloaterImage = null;

                // Clears any selection region left over on the freshly loaded image.
                rstrOriginalViewer.Image.MakeRegionEmpty();

                if (objImage == null)
                    objImage = new TelraTor.Class.clsGeneral();

                // clsGeneral is created on first use and then sizes the thumbnail from the
                // original image and sets up transparency between the two viewers.
                objImage.ResizeImage(rstrThumbViewer.Image, rstrOriginalViewer.Image);
                objImage.SetTransparent(rstrOriginalViewer, rstrThumbViewer);
                this.beforeViewer.Focus();
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// Writes one entry to the second logger. The entry is scoped by the effect caption and
        /// holds the enum name followed by a resource string, and it ends with a separator;
        /// failures are logged to the main logger, not thrown.
        /// </summary>
        private void UpdateLogMessage()
        {
            try
            {
                using (AppState.Logger2.EnterMethod(lblEffectsName.Text))
                {
                    AppState.Logger2.LogMessage(this.type + StringResourceTable.ReadInternedString(1200));
                }
                AppState.Logger2.LogSeparator();
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
        }

        #endregion

        #region "Control load event"
        /// <summary>
        /// Control load event
        /// </summary>
        private void ColorInvert_Load(object sender, EventArgs e)
        {
            try
            {
                // Centres the button horizontally and keeps its vertical position; for example, a
                // 155-wide panel and a 140-wide button give x = 7.
                this.btnApply.Location = new System.Drawing.Point((this.Width - this.btnApply.Width) / 2, (this.btnApply.Location.Y));
                this.BackColor = System.Drawing.Color.White;
                this.Refresh();
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
        }
        #endregion

        #region "Set effects controls"
        /// <summary>
        /// Set controls
        /// </summary>
        /// <param name="type"></param>
        /// <param name="newImage"></param>
        /// <param name="beforeViewer"></param>
        /// <param name="afterViewer"></param>
        public void SetControls(TypeConstants type, Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, System.Windows.Forms.PictureBox imgSingleView, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                // Every field must be assigned before CreateimageBeforeControl runs, because it
                // reads type, beforeImage and both viewers.
                this.type = type;
                Aurigma.GraphicsMill.Bitmap img = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                this.beforeImage = newImage;
                // This clone serves as the initial after image until the first preview replaces
                // and disposes it.
                this.afterImage = img;
                this.beforeViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this.beforeViewer = beforeViewer;
                this.afterViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                this.afterViewer = afterViewer;
                // Raises the after viewer above its siblings so that the preview is visible.
                this.afterViewer.BringToFront();
                this.rstrOriginalViewer = rstrOriginal;
                this.rstrThumbViewer = rstrThumb;
                // Any enum value other than the three listed keeps the designer caption text.
                if (this.type == TypeConstants.Solarize)
                {
                    lblEffectsName.Text = "Solarize";
                    this.btnApply.Text = " Solarize";
                }
                else if (this.type == TypeConstants.GrayScale)
                {
                    lblEffectsName.Text = "Gray Scale";
                    this.btnApply.Text = " Gray Scale";
                }
                else if (this.type == TypeConstants.InvertColor)
                {
                    lblEffectsName.Text = "Invert Color";
                    this.btnApply.Text = " Invert Color";
                }
                // Create the initial effect
                CreateimageBeforeControl();
            }
            catch (Exception exc)
            {
                AppState.Logger.LogError(exc.ToString());
            }
        }
        #endregion

        #region "Dispose"
        /// <summary>
        /// Disposes only the designer container; the bitmaps and viewers handed in through
        /// SetControls are not disposed here.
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

        #region "Component designer generated code"
        /// <summary>
        /// Designer layout: the button is anchored to the bottom-right and wired to btnApply_Click,
        /// and Load is wired to ColorInvert_Load, which recentres the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblEffectsName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnApply.Location = new System.Drawing.Point(8, 33);
            this.btnApply.Name = StringResourceTable.ReadInternedString(37597);
            this.btnApply.Size = new System.Drawing.Size(140, 23);
            this.btnApply.TabIndex = 8;
            this.btnApply.Text = StringResourceTable.ReadInternedString(35829);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblEffectsName
            // 
            this.lblEffectsName.AutoSize = true;
            this.lblEffectsName.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectsName.Location = new System.Drawing.Point(5, 5);
            this.lblEffectsName.Name = StringResourceTable.ReadInternedString(602);
            this.lblEffectsName.Size = new System.Drawing.Size(51, 16);
            this.lblEffectsName.TabIndex = 9;
            this.lblEffectsName.Text = StringResourceTable.ReadInternedString(4609);
            // 
            // ColorInvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblEffectsName);
            this.Controls.Add(this.btnApply);
            this.Name = StringResourceTable.ReadInternedString(148052);
            this.Size = new System.Drawing.Size(155, 64);
            this.Load += new System.EventHandler(this.ColorInvert_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
