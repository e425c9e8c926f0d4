/*
 * A panel control that lays a chosen picture under the image being edited, previews the result and
 * commits it on Apply. SetControls must run first: it stores the caller's image and viewers,
 * selects "Behind" and fills the result viewer through UpdatePaintValues. The Browse button only
 * sets AppState.UnderlayPending and raises UnderlayImageOpen_Click. OpenImageAsUnderlay or
 * OpenImagefromBackgrounds then loads the picture, underlays it onto the result viewer's image
 * with the current flag and sets ImageApplied. Apply underlays onto the before viewer's image,
 * copies it to the result viewer, saves the background and reloads both bitmap viewers.
 * originalimage and afterimage are static, so every instance shares them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Effects;
using Leadtools.WinForms;
using Aurigma.GraphicsMill.Transforms;

namespace TelraTor
{
    public sealed class UnderlayEffect : System.Windows.Forms.UserControl
    {
        #region Class Specific Variables
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelImageEffects;
        private DevComponents.DotNetBar.LabelX labelFileName;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkbxNormal;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkbxEmboss;
        private DevComponents.DotNetBar.ButtonX btnPreview;
        public DevComponents.DotNetBar.ButtonX btnOpenImage;
        public DevComponents.DotNetBar.Controls.TextBoxX txtFileName;

        /// <summary>
        /// Set by the two open methods and read again by btnPreview_Click, which underlays it a
        /// second time onto the before image.
        /// </summary>
        private RasterImage underlayImage; //Stores the image used as underlay

        private OpenFileDialog openImage_Dialog;

        /// <summary>
        /// Static, so every instance sees the same pair. SetControls stores the caller's image
        /// here, not a copy, and btnPreview_Click repoints it at the underlaid before image.
        /// </summary>
        public static RasterImage originalimage;  //Stores the original image
        public static RasterImage afterimage = null;   //Stores the effected image

        public int iSliderVal;
        public int iBrightness;

        private RasterImageViewer originalViewer;
        private RasterImageViewer resultViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginalViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumbViewer;

        /// <summary>
        /// Becomes true only after an underlay image has loaded and been previewed.
        /// btnPreview_Click does nothing while it is false and clears it when done, so each Apply
        /// needs a fresh load.
        /// </summary>
        private bool ImageApplied = false;
        private Support.BackgroundImageManager AddBackNote;
        private TelraTor.Class.clsGeneral ObjGeneral = null;

        /// <summary>
        /// Raised from btnOpenImage_Click so the containing form can react to Browse.
        /// </summary>
        public event EventHandler UnderlayImageOpen_Click;

        /// <summary>
        /// Holds the enum default until a radio button changes it. "Behind" sets Stretch and "Over"
        /// sets None.
        /// </summary>
        RasterImageUnderlayFlags underlayflag;
        #endregion

        #region Constructor and Destructor
        public UnderlayEffect()
        {
            InitializeComponent();
            try
            {
                // Centres the Apply button in the control's width after the designer sizing. With
                // width 257 and button width 134 the x position becomes (257 - 134) / 2 = 61, and
                // y is kept.
                btnPreview.Location = new System.Drawing.Point((this.Width - btnPreview.Width) / 2, btnPreview.Location.Y); ;
            }
            catch (Exception ex)
            {
                // The error is logged with the full exception text, then the panel's settings are
                // written to the same logger; every handler below follows this pattern.
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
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
        #endregion

        #region Windows Forms Designer generated Code
        private void InitializeComponent()
        {
            this.labelImageEffects = new System.Windows.Forms.Label();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();    
            this.btnOpenImage = new DevComponents.DotNetBar.ButtonX();
            this.txtFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelFileName = new DevComponents.DotNetBar.LabelX();
            this.chkbxNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkbxEmboss = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnPreview = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelImageEffects
            // 
            this.labelImageEffects.AutoSize = true;
            this.labelImageEffects.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImageEffects.Location = new System.Drawing.Point(5, 5);
            this.labelImageEffects.Name = "labelImageEffects";
            this.labelImageEffects.Size = new System.Drawing.Size(122, 16);
            this.labelImageEffects.TabIndex = 11;
            this.labelImageEffects.Text = "Underlay Effects";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.Location = new System.Drawing.Point(6, 57);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(56, 13);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "Image File";
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpenImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOpenImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenImage.Location = new System.Drawing.Point(168, 53);
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(79, 23);
            this.btnOpenImage.TabIndex = 9;
            this.btnOpenImage.Text = "Browse";
            this.btnOpenImage.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Center;
            this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.BackColor = System.Drawing.Color.White;
            this.txtFileName.Border.Class = "TextBoxBorder";
            this.txtFileName.Location = new System.Drawing.Point(66, 55);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(100, 20);
            this.txtFileName.TabIndex = 8;
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(6, 33);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(27, 13);
            this.labelFileName.TabIndex = 12;
            this.labelFileName.Text = "Rule";
            // 
            // chkbxNormal
            // 
            this.chkbxNormal.AutoSize = true;
            this.chkbxNormal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkbxNormal.FocusCuesEnabled = false;
            this.chkbxNormal.Location = new System.Drawing.Point(125, 32);
            this.chkbxNormal.Name = "chkbxNormal";
            this.chkbxNormal.Size = new System.Drawing.Size(39, 15);
            this.chkbxNormal.TabIndex = 15;
            this.chkbxNormal.Text = "Over";
            this.chkbxNormal.CheckedChanged += new System.EventHandler(this.chkbxNormal_CheckedChanged);
            // 
            // chkbxEmboss
            // 
            this.chkbxEmboss.AutoSize = true;
            this.chkbxEmboss.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkbxEmboss.FocusCuesEnabled = false;
            this.chkbxEmboss.Location = new System.Drawing.Point(65, 32);
            this.chkbxEmboss.Name = "chkbxEmboss";
            this.chkbxEmboss.Size = new System.Drawing.Size(56, 15);
            this.chkbxEmboss.TabIndex = 14;
            this.chkbxEmboss.Text = "Behind";
            this.chkbxEmboss.CheckedChanged += new System.EventHandler(this.chkbxEmboss_CheckedChanged);             
            // 
            // btnPreview
            // 
            this.btnPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;           
            this.btnPreview.Location = new System.Drawing.Point(67, 90);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(134, 23);
            this.btnPreview.TabIndex = 16;
            this.btnPreview.Text = "Apply";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // ImageEffects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.chkbxNormal);
            this.Controls.Add(this.chkbxEmboss);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.labelImageEffects);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.btnOpenImage);
            this.Controls.Add(this.txtFileName);
            this.Name = "ImageEffects";
            this.Size = new System.Drawing.Size(257, 120);
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        #endregion
        #region Class Specific Functionality
        /// <summary>Applies changes to the UI
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                // Clones the shared original so the shown result can be replaced without touching
                // originalimage.
                RasterImage effectedImage = null;
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags changedFlags = cloneCommand.Run(originalimage);
                effectedImage = cloneCommand.DestinationImage;

                if (ObjGeneral == null)
                {
                    ObjGeneral = new TelraTor.Class.clsGeneral();
                }
                // originalViewer is only set by SetControls, so calling this earlier throws, and
                // the catch below logs the error.
                ObjGeneral.ResizeImage(effectedImage, originalViewer.Image);

                //call the DoEffect function
                if (DoEffect(ref effectedImage))
                {
                    //clean up old images
                    if (afterimage != null)
                    {
                        // The previous result is disposed before the field is overwritten, because
                        // afterimage is the only reference this class keeps to it.
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    //use the effected image
                    afterimage = effectedImage;

                    // Invalidate runs even when nothing was assigned, so the viewer repaints
                    // either way.
                    if (afterimage != null)
                        resultViewer.Image = afterimage;
                    resultViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }

        /// <summary>Effect step applied to the image before it is shown
        /// </summary>
        /// <param name="effectedImage">Image</param>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // Only reads the result viewer's image. The method returns true on every path, so
                // UpdatePaintValues always swaps in the new clone.
                RasterImage currentImage = resultViewer.Image;
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
            return true;
        }

        /// <summary>Function to set up the before and after UI controls. Initialize's local variable's with the UI components and calls the UpdatePaintValues() 
        /// for the first time
        /// </summary>
        /// <param name="newImage">Image</param>
        /// <param name="beforeViewer">Viewer control for the original image</param>
        /// <param name="afterViewer">Viewer control for the result image</param>
        /// <param name="bmpOriginal">Viewer control for the original entire image</param>
        /// <param name="bmpThumb">Viewer control for the original entire image</param>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                // originalimage keeps the caller's instance, while afterimage gets an independent
                // clone.
                CloneCommand cloneCmd = new CloneCommand();
                cloneCmd.Run(newImage);

                originalimage = newImage;  
                afterimage = cloneCmd.DestinationImage;

                // Each viewer field ends up referencing the control passed in, not the newly
                // constructed viewer.
                originalViewer = new RasterImageViewer();
                originalViewer = beforeViewer;

                resultViewer = new RasterImageViewer();
                resultViewer = afterViewer;

                //Bring the two picturebox controls to the front so we have a nice slider operation when they come into view
                originalViewer.BringToFront();
                // The result viewer is brought forward second, so it ends up above the before
                // viewer.
                resultViewer.BringToFront();

                //Equalizing bmp controls
                bmpOriginalViewer = bmpOriginal;
                // btnPreview_Click later loads a bitmap into the original viewer, and the
                // thumbnail viewer shares that same Bitmap object.
                bmpThumbViewer = bmpThumb;

                // Checking "Behind" raises chkbxEmboss_CheckedChanged only if the value actually
                // changes, which sets underlayflag to Stretch before the first paint. If it was
                // already checked, the flag keeps whatever value it last had.
                chkbxEmboss.Checked = true;
                // Clears the previous file name so the panel starts without an underlay shown.
                txtFileName.Text = "";
                //Call the UpdatePaintValues() function so we have some images facing us when we open an effects dialog box.
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }
        #endregion
        #region Events
        /// <summary>Open image as underlay event
        /// </summary>        
        private void btnOpenImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Marks an underlay choice as outstanding. The open methods clear it on success,
                // and the dialog path also clears it on cancel. If no handler is attached, the
                // invocation below throws and the error is only logged.
                Support.AppState.UnderlayPending = true;
                UnderlayImageOpen_Click(sender, e); //To call an event handler in a parent class
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }
        /// <summary>Used to get the file path of the image to be used as undelay
        /// </summary>
        public void OpenImageAsUnderlay()
        {
            //We use this function to invoke the OpenImage dialog box and load the image. 
            try
            {
                openImage_Dialog = new OpenFileDialog();
                // Limits the picker to the listed raster extensions.
                openImage_Dialog.Filter = "Image Files(*.jpg;*.png;*.bmp;*.gif;*.tga;*.tiff)|*.jpg;*.png;*.bmp;*.gif;*.tga;*.tiff";
                openImage_Dialog.FileName = "";
                openImage_Dialog.FilterIndex = 0;
                if (openImage_Dialog.ShowDialog() == DialogResult.OK)
                {
                    RasterCodecs.Startup();
                    RasterCodecs myCodecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                    //we call the Load() method to get the raster codec of the image we loaded. Its decoupled from the filetype. 
                    //The codecs know how to handle all types of images.
                    underlayImage = myCodecs.Load(openImage_Dialog.FileName);
                    txtFileName.Text = openImage_Dialog.FileName;

                    // Underlays onto the result viewer's image right away as a preview. The before
                    // image stays unchanged until Apply.
                    resultViewer.Image.Underlay(underlayImage, underlayflag);

                     ImageApplied = true;
                    Support.AppState.UnderlayPending = false;
                }
                else
                {
                    // A cancelled dialog leaves ImageApplied and underlayImage as they were, so a
                    // previously loaded underlay can still be applied.
                    Support.AppState.UnderlayPending = false;
                }
            }
            catch (Exception) //Catch any exceptions that may arise in the image loading
            {
                // Any failure in the dialog or load path ends here with a message box.
                // UnderlayPending is not reset, so it stays true if the load failed after OK.
                DialogResult dlgRes = DevComponents.DotNetBar.MessageBoxEx.Show(this, "Image File is corrupted try other image...", "Power Studio", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>Used to get the file path of the image to be used as undelay
        /// </summary>
        public void OpenImagefromBackgrounds(string Imageloc)
        {
            // Same load-and-preview path as OpenImageAsUnderlay, but for a path supplied by the
            // caller with no dialog. Failures are logged instead of shown, and UnderlayPending
            // stays unchanged on failure.
            try
            {

                RasterCodecs.Startup();
                RasterCodecs myCodecs = new RasterCodecs();
                RasterCodecs.Shutdown();
                //we call the Load() method to get the raster codec of the image we loaded. Its decoupled from the filetype. 
                //The codecs know how to handle all types of images.
                underlayImage = myCodecs.Load(Imageloc);
                txtFileName.Text = Imageloc;

                resultViewer.Image.Underlay(underlayImage, underlayflag);

                ImageApplied = true;
                Support.AppState.UnderlayPending = false;
            }
            catch (Exception ex) //Catch any exceptions that may arise in the image loading
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }
        //checked changed for normal effect
        private void chkbxNormal_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // "Over" maps to no underlay flags.
                underlayflag = RasterImageUnderlayFlags.None;

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }

        //checked changed for emboss effect
        private void chkbxEmboss_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // "Behind" maps to the Stretch flag.
                underlayflag = RasterImageUnderlayFlags.Stretch;
            
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }

        /// <summary>Writes the current settings of the panel to the given log session
        /// </summary>
        private void LogEnteringMethodInformation(LogicNP.CryptoLogger.Session session, string message)
        {
            try
            {
                // The log scope is named after the header label text "Underlay Effects". Each key
                // is that text plus " - " plus a field label, for example "Underlay Effects -
                // Rule".
                using (session.EnterMethod(labelImageEffects.Text))
                {
                    if (chkbxEmboss.Checked)
                    {
                        // Only one radio choice is logged, and "Behind" wins if both report
                        // checked.
                        session.LogString(labelImageEffects.Text + " - " + labelFileName.Text, chkbxEmboss.Text);
                    }
                    else if (chkbxNormal.Checked)
                    {
                        session.LogString(labelImageEffects.Text + " - " + labelFileName.Text, chkbxNormal.Text);
                    }
                    session.LogString(labelImageEffects.Text + " - " + labelX4.Text, txtFileName.Text);
                    // The message is appended with no separator, so the default call logs
                    // "Underlay EffectsLeaving Method".
                    session.LogMessage(labelImageEffects.Text + message);
                }
                // The separator is written after the scope has been disposed, so it sits outside
                // the method entry.
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                // The catch logs the error and does not call this method again, so a failing
                // session cannot recurse.
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>Application of the image effect function
        /// </summary>        
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (ImageApplied)
                {
                    // This changes the before viewer's own image. The result viewer then gets a
                    // clone, so later edits to one viewer do not reach the other.
                    originalViewer.Image.Underlay(underlayImage, underlayflag);              

                    resultViewer.Image = originalViewer.Image.Clone();

                    // This entry goes to the second logger, unlike the error paths, which use
                    // Logger.
                    LogEnteringMethodInformation(Support.AppState.Logger2, "Show Date Settings Form");

                    if (ObjGeneral == null)
                    {
                        ObjGeneral = new TelraTor.Class.clsGeneral();
                    }
                    ObjGeneral.ResizeImage(resultViewer.Image, originalViewer.Image);

                    //Original image
                    originalViewer.FloaterImage = null;
                    // Clears any selection region on both images so the saved background is not
                    // limited by an old selection.
                    originalViewer.Image.MakeRegionEmpty();
                    resultViewer.Image.MakeRegionEmpty();
                    // Later calls to UpdatePaintValues start from the underlaid image, not from
                    // the image first passed to SetControls.
                    originalimage = originalViewer.Image;

                    ImageApplied = true;

                    if (AddBackNote == null)
                    {
                        AddBackNote = new Support.BackgroundImageManager();
                    }
                    // Makes sure the working folder exists before the viewers' background is saved
                    // into it.
                    string psTempDir = AddBackNote.EnsureWorkingFolder();

                    AddBackNote.SaveViewerBackground(originalViewer, resultViewer);

                    // Both bitmap viewers are refreshed from the file at
                    // PowerStudio.sBackImageFile, so they show the committed result.
                    bmpOriginalViewer.Bitmap.Load(PowerStudio.sBackImageFile);
                    bmpThumbViewer.Bitmap = bmpOriginalViewer.Bitmap;
                    Support.AppState.IsProcessing = false;
                    // Reset so a second Apply does nothing until another underlay has been loaded.
                    ImageApplied = false;
                    originalViewer.Focus();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                LogEnteringMethodInformation(Support.AppState.Logger, "Leaving Method");
            }
        }
        #endregion
    }
}
