/*
 * Provides a panel with invert and gray-scale buttons that applies a LEADTOOLS negative or 8-bit
 * grayscale to an image and shows the result in an after-viewer supplied by the caller.
 * SetControls (or the longer constructor) stores the caller's image as originalimage and a clone
 * as afterimage, and wires in the viewers. SetControls then calls UpdatePaintValues. That method
 * copies the current original, runs DoEffect on the copy, and makes the result both the displayed
 * after-image and the new original. Both images are static, so every instance of the control reads
 * and replaces the same pair.
 */
using System;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.Color;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Codecs;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;

namespace TelraTor
{
    public sealed class InvertColor : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblEffectName;
        private DevComponents.DotNetBar.ButtonX btnInvert;
        private DevComponents.DotNetBar.ButtonX btnGrayScale;
        /// <summary>
        /// Static, so all InvertColor instances share one source image and one result image;
        /// SetControls, the longer constructor and UpdatePaintValues all overwrite them.
        /// </summary>
        public static RasterImage originalimage;
        public static RasterImage afterimage;
        private RasterImageViewer BeforeImageView;
        private RasterImageViewer AfterImageView;
        private RasterImageViewer ImageSingleView;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer ImageOriginalView;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer ImageThumbNailView;

        public int angleA;
        public int angleB;
        public int iSlderVal;
        public  bool bActiveEffect;
        public bool  bEffectsApply;

        Support.BackgroundImageManager pLog;
        TelraTor.Class.clsGeneral objclsGeneral;

        public string EfffectName = "";

        public InvertColor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the image pair and the raster viewers but not the bitmap viewers, and runs no
        /// effect; any exception is swallowed, leaving later fields unassigned.
        /// </summary>
        public InvertColor(string LblName, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                EfffectName = LblName;
                InitializeComponent();
                CloneCommand cloneCommand1 = new CloneCommand();
                // The caller's image stays the original while a separate copy becomes afterimage,
                // so the first UpdatePaintValues disposes that copy rather than the caller's
                // image.
                cloneCommand1.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand1.DestinationImage;
                BeforeImageView = new RasterImageViewer();
                BeforeImageView = beforeViewer;
                AfterImageView = new RasterImageViewer();
                AfterImageView = afterViewer;
                BeforeImageView.BringToFront();
                AfterImageView.BringToFront();
                ImageSingleView = new RasterImageViewer();
                ImageSingleView = imgSingleView;
                bActiveEffect = true;
            }
            catch (Exception)
            {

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
        private void InitializeComponent()
        {
            // Declare Variables.
            this.lblEffectName = new DevComponents.DotNetBar.LabelX();
            this.btnInvert = new DevComponents.DotNetBar.ButtonX();
            this.btnGrayScale = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();

            // 
            // lblEffectName
            this.lblEffectName.BackColor = System.Drawing.Color.LightGray;
            this.lblEffectName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEffectName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectName.Location = new System.Drawing.Point(0, 0);
            this.lblEffectName.Name = "lblEffectName";
            this.lblEffectName.Size = new System.Drawing.Size(266, 20);
            this.lblEffectName.TabIndex = 4;
            this.lblEffectName.Text = "Invert";

            // 
            // btnInvert
            // 
            this.btnInvert.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInvert.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnInvert.Location = new System.Drawing.Point(21, 52);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(143, 26);
            this.btnInvert.TabIndex = 5;
            this.btnInvert.Text = "Invert";
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // btnGrayScale
            // 
            this.btnGrayScale.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGrayScale.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnGrayScale.Location = new System.Drawing.Point(20, 81);
            this.btnGrayScale.Name = "btnGrayScale";
            this.btnGrayScale.Size = new System.Drawing.Size(151, 26);
            this.btnGrayScale.TabIndex = 6;
            this.btnGrayScale.Text = "Gray Scale";
            this.btnGrayScale.Click += new System.EventHandler(this.btnGrayScale_Click);
            // 
            // InvertColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnGrayScale);
            this.Controls.Add(this.btnInvert);
            this.Controls.Add(this.lblEffectName);

            this.Name = "InvertColor";
            this.Size = new System.Drawing.Size(266, 164);
            this.Load += new System.EventHandler(this.OnLoadControl);
            this.ResumeLayout(false);
        }
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage cloneImage;
                // The copy is taken before afterimage is disposed below. After one run,
                // originalimage and afterimage are the same object, so copying later would read a
                // disposed image.
                CloneCommand objCloneImage = new CloneCommand();
                objCloneImage.Run(originalimage);
                cloneImage = objCloneImage.DestinationImage;
                
               if (objclsGeneral== null)
                {
                    objclsGeneral = new TelraTor.Class.clsGeneral();
                }
                // The copy and the before-viewer's current image are passed to
                // clsGeneral.ResizeImage before the effect runs.
                objclsGeneral.ResizeImage(cloneImage, BeforeImageView.Image);
                if (DoEffect(ref  cloneImage))
                {
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = cloneImage;
                    if (afterimage != null)
                    {
                        AfterImageView.Image = afterimage;
                    }
                    AfterImageView.Invalidate();
                    // The result becomes the next starting point, so effects stack: two Invert
                    // runs turn an 8-bit channel value of 200 into 55 and back to 200.
                    originalimage = afterimage;
                }
             
            }
            catch (Exception er)
            {
                Messager.ShowError(this,er.Message);
                Messager.DoProcessException(er, "InvertColor.UpdatePaintValues", this.Name);
            }
        }
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // The text "Invert" or "Invert Color" (set by SetControls) selects the negative.
                // Any other label text takes the grey branch.
                if (lblEffectName.Text == "Invert" || lblEffectName.Text == "Invert Color")
                {
                    // Negative image: each 8-bit channel value v becomes 255 - v, so 0 becomes
                    // 255.
                    InvertCommand objInvert = new InvertCommand();
                    objInvert.Run(effectedImage);
                }
                else
                {
                    // The argument 8 is the bits per pixel of the grey result.
                    GrayscaleCommand objGray = new GrayscaleCommand(8);
                    objGray.Run(effectedImage);
                }

            }
            catch (Exception ex)
            {
                Messager.ShowError(this, ex.Message);
                Messager.DoProcessException(ex, "DoEffect(ref RasterImage effectedImage)", this.Name);
            }
            // True is returned even after a caught error, so UpdatePaintValues still swaps in and
            // shows the copy.
            return true;
        }
        private void OnLoadControl(object sender, System.EventArgs e)
        {
        }
        private void btnInvert_Click(object sender, System.EventArgs e)
        {
        }
        private void btnGrayScale_Click(object sender, System.EventArgs e)
        {
            try
            {
                GrayscaleCommand objGray = new GrayscaleCommand(8);
                // Converts the before-viewer's image in place, without the copy-and-swap used by
                // UpdatePaintValues, and does not touch originalimage or afterimage.
                objGray.Run(BeforeImageView.Image);
    
                if (pLog == null)
                {
                    pLog = new Support.BackgroundImageManager();
                }
                pLog.EnsureWorkingFolder();
                pLog.SaveViewerBackground(BeforeImageView, AfterImageView); 
                // ImageOriginalView and ImageThumbNailView are assigned only in SetControls; if
                // only the constructor has run they are null, and the failure ends in the catch
                // below and is reported through Messager.
                ImageOriginalView.Bitmap.Load(PowerStudio.sBackImageFile);
                ImageThumbNailView.Bitmap = ImageOriginalView.Bitmap;
                Support.AppState.IsProcessing = false;
            }
            catch (Exception er)
            {
                Messager.ShowError(this,er.Message);
                Messager.DoProcessException(er, "btnGrayScale_Click", this.Name);
            }
        }
        /// <summary>
        /// Unlike the constructor, this also takes the two bitmap viewers that the gray-scale
        /// button needs. It ends by running UpdatePaintValues, so the effect is applied as soon as
        /// the controls are set.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand cloneCommand1 = new CloneCommand();
                cloneCommand1.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand1.DestinationImage;

                BeforeImageView = new RasterImageViewer();
                BeforeImageView = beforeViewer;
                AfterImageView = new RasterImageViewer();
                AfterImageView = afterViewer;
                BeforeImageView.BringToFront();
                AfterImageView.BringToFront();
                ImageOriginalView = bmpOriginal;
                ImageThumbNailView = bmpThumb;
                bEffectsApply = true;
                // DoEffect chooses its branch from this label text, so "Invert Color" makes the
                // final UpdatePaintValues call produce the negative; the button texts only change
                // what is displayed.
                lblEffectName.Text = "Invert Color";
                btnInvert.Text = "Invert Color";
                btnGrayScale.Text = "Gray Scale";
                UpdatePaintValues();
            }
            catch (Exception )
            {

            }
        }
    }
}
