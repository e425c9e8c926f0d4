/*
 * Provides the Impressionist effect panel: two sliders set angle values, a preview is drawn in a
 * second viewer, and Apply runs the effect on the main image. SetControls must be called first; it
 * stores the caller's before and after viewers and two bitmap viewers, clones the incoming image
 * and seeds the sliders. Each slider change copies both slider values into angleA and angleB.
 * Above the minimum, UpdatePaintValues builds a new preview from the static originalimage and
 * swaps it into the static afterimage shown in image2. btnOk_Click applies the effect at full size
 * with angles scaled by the ratio of the two images' heights, then resets the sliders and reloads
 * the background bitmaps. Each method catches its own errors and logs them with the current slider
 * values.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using LogicNP.CryptoLogger;
using TelraTor.Class;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;
using Support;

#endregion Using directives
#region ActionPowerStudio namespace.

namespace TelraTor
{
    /// <summary>Effect menu Impressionist</summary>
	public sealed class Impressionist : System.Windows.Forms.UserControl
	{
        #region Class Variable
        /// <summary>original RasterImage viewer</summary>
        /// <remarks>Contains original RasterImage in Thumbnail area for Actions.</remarks>
        public static RasterImage originalimage = null;

        /// <summary>after RasterImage viewer</summary>
        /// <remarks>Contains effected RasterImage in Thumbnail area for Actions.</remarks>
        public static RasterImage afterimage;

        /// <summary>BitmapViewer holding the original image</summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgOriginal;

        /// <summary>BitmapViewer holding the thumbnail image</summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgThumb;

        /// <summary>RasterImageViewer image1 in Actions Window, Impressionist Effects</summary>
        private Leadtools.WinForms.RasterImageViewer image1;

        /// <summary>RasterImageViewer image2 in Actions Window, Impressionist Effects</summary>
        private Leadtools.WinForms.RasterImageViewer image2;

        /// <summary>angleA effects</summary>
        public int angleA = 0;

        /// <summary>angleB effects</summary>
        public int angleB = 0;

        /// <summary>Slider Value</summary>
        public int iSlderVal;

        /// <summary>bool active</summary>
        public bool bActiveEffect = false;

        /// <summary>bool apply effects</summary>
        public bool bEffectsApply = false;
        #endregion Class Variable

        #region Class Object Created
        /// <summary>class BackgroundImageManager Object Created</summary>
        private BackgroundImageManager objCImageFunctions = null;
        
        /// <summary>class Skin Object Created</summary>
        private clsGeneral Skin = null;

        /// <summary>class ErrorReporter Object Created</summary>
        private ErrorReporter errorReporter = null;
        #endregion Class Object Created

        #region Controls
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>Label label1</summary>
        private System.Windows.Forms.Label label1;
        /// <summary>Label lbl_angleA</summary>
        private System.Windows.Forms.Label lbl_angleA;
        /// <summary>Label lbl_angleB</summary>
        private System.Windows.Forms.Label lbl_angleB;
        /// <summary>ButtonX btnOk</summary>
        private ButtonX btnOk;
        /// <summary>Slider slidAngleB</summary>
        private Slider slidAngleB;
        /// <summary>Slider slidAngleA</summary>
        private Slider slidAngleA;
        #endregion Controls

        #region Constructors
        /// <summary>Constructor</summary>
        public Impressionist()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent so that both widths are known; with the designer
            // sizes this gives (217 - 134) / 2 = 41 as the button's X.
            try
            {
                // Center the "Apply" button
                btnOk.Location = new System.Drawing.Point((this.Width - btnOk.Width) / 2, btnOk.Location.Y);

            }
            catch (Exception ex)
            {
                // Errors are written to the shared logger, and LogEntry then adds the slider
                // values and the panel heading to the same session.
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);
            }
        }
        #endregion Constructors

        #region Class Defined Methods - Effects
        /// <summary>Update the image in the viewer</summary>
        protected void UpdatePaintValues()
		{
			// clone original image
            try
            {
                // The preview always starts from a fresh clone of originalimage, so repeated
                // slider moves never stack one effect on top of another.
                RasterImage effectedImage;
                CloneCommand command = new CloneCommand();
                RasterImageChangedFlags flags = command.Run(originalimage);
                effectedImage = command.DestinationImage;

                //to call resize function, from class clsGeneral in Class folder
                if (Skin == null)
                {
                    // Created lazily on first use and reused for every later preview.
                    Skin = new clsGeneral();
                }
                // The clone is fitted against the before viewer's image so that the effect runs on
                // the preview-sized copy and not at full resolution.
                Skin.ResizeImage(effectedImage, image1.Image);

                // do the effect on the image
                if (DoEffect(ref effectedImage))
                {
                    // free old, unused image
                    if (afterimage != null)
                    {
                        // The previous preview is disposed before it is replaced, because
                        // afterimage is static and is the only reference kept to it.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    // set it as the new afterimage
                    afterimage = effectedImage;

                    // update the viewer
                    if (afterimage != null)
                    {
                        // The new preview is shown in the after viewer and then repainted.
                        this.image2.Image = afterimage;
                    }
                    this.image2.Invalidate();
                }
            }
            catch (Exception ex)
            {
                // Any failure in cloning, resizing or the effect is only logged, and the viewer
                // keeps its previous preview.
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);
            }
		}

        /// <summary>Do the Effect method with its parameters</summary>
        /// <param name="effectedImage">RasterImage effectedImage</param>
        /// <returns>true/false</returns>
        protected bool DoEffect(ref RasterImage effectedImage)
		{
			// perform the effect
            //to ImpressionistCommand method, From Leadtools library
            try
            {
                // The effect is applied in place to the image passed by reference, using the
                // current angleA and angleB.
                ImpressionistCommand command = new ImpressionistCommand(angleA, angleB);
                RasterImageChangedFlags flags = command.Run(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);
            }
			// Returns true even when the command throws, so UpdatePaintValues still swaps in the
			// image that was passed in.
			return true;
		}

        /// <summary>MouseUp On sldrAngleA slider, Method</summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void sldrAngleA_MouseUp(object sender, EventArgs e)
        {
            // The designer wires this handler to ValueChanged, not to a mouse event, so it also
            // runs when code assigns the slider value, as SetControls and btnOk_Click do.
            try
            {
                // Updates the effected image
                angleA = slidAngleA.Value;
                // Both angles are refreshed here, so moving one slider never leaves a stale value
                // from the other.
                angleB = slidAngleB.Value;

                slidAngleA.Text = angleA.ToString();

                // No preview is built at the minimum of 1. The reset to iSlderVal (the minimum) in
                // btnOk_Click therefore does not regenerate the preview.
                if (slidAngleA.Value > slidAngleA.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);

            }
        }

        /// <summary>MouseUp On sldrAngleB slider, Method</summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void sldrAngleB_MouseUp(object sender, EventArgs e)
        {
            // Mirrors sldrAngleA_MouseUp for the second slider and is likewise driven by
            // ValueChanged.
            try
            {
                // Updates the effected image
                angleA = slidAngleA.Value;
                angleB = slidAngleB.Value;

                slidAngleB.Text = angleB.ToString();

                // As for slider A, a value at the minimum skips the preview update.
                if (slidAngleB.Value > slidAngleB.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);

            }
        }

        /// <summary>Log Entry method with parameters</summary>
        /// <param name="Session">Session variable</param>
        /// <param name="Message">Log Message</param>
        private void LogEntry(LogicNP.CryptoLogger.Session Session, string Message)
        {
            // Used both for normal events and for error reporting, so its own failures go only to
            // AppState.Logger and are not passed back to LogEntry.
            try
            {
                // lbl_angleB holds the panel heading "Impressionist", which serves as the method
                // name and as the prefix of every entry.
                using (Session.EnterMethod(lbl_angleB.Text))
                {
                    // Records slider A's value under the heading plus the "Angle A" label text.
                    Session.LogInt(lbl_angleB.Text + "\t" + lbl_angleA.Text, slidAngleA.Value);
                    // Records slider B's value under the heading plus label1's text, "Angle B".
                    Session.LogInt(lbl_angleB.Text + "\t" + label1.Text, slidAngleB.Value);

                    Session.LogMessage(lbl_angleB.Text + Message);
                }
                // The separator is written after the method scope closes, which divides
                // consecutive log entries.
                Session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion Class Defined Methods

        #region Control Events
        /// <summary>Button Click</summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btnOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Scales the preview angles up to the full-size image with integer division of the
                // heights. For example, 1000 / 250 gives 4, so angle 2 becomes 8; 1000 / 300 gives
                // 3; a taller after image gives 0.
                ImpressionistCommand command = new ImpressionistCommand(angleA * (image1.Image.Height / image2.Image.Height), angleB * (image1.Image.Height / image2.Image.Height));
                // The effect is run directly on the before viewer's image, altering the working
                // image itself.
                RasterImageChangedFlags flags = command.Run(image1.Image);
                // A successful apply goes to the second logger, which keeps it apart from error
                // entries.
                LogEntry(AppState.Logger2, PowerStudio.sEffectApply);

                // Clears any floater and selection regions on both viewers' images after the
                // apply.
                image1.FloaterImage = null;
                image1.Image.MakeRegionEmpty();
                image2.Image.MakeRegionEmpty();
                bEffectsApply = true;
                // Marks the application as no longer busy with this effect.
                AppState.IsProcessing = false;
                // Returns both sliders to the minimum. This fires the ValueChanged handlers, which
                // skip the preview because the value is not above the minimum.
                slidAngleA.Value = iSlderVal;
                slidAngleB.Value = iSlderVal;

                if (objCImageFunctions == null)
                {
                    objCImageFunctions = new BackgroundImageManager();
                }

                // The working folder must exist before SaveViewerBackground writes the viewers'
                // background there.
                string burnMessage = objCImageFunctions.EnsureWorkingFolder();
                objCImageFunctions.SaveViewerBackground(image1, image2);
                // Reloads the original bitmap from the saved background file; the thumbnail is
                // then pointed at the same Bitmap object.
                imgOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                imgThumb.Bitmap = imgOriginal.Bitmap;

                // Returns focus to the main viewer after Apply.
                bool blnFocus = image1.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);
            }
		}
        #endregion Control Events

        #region Class Defined Methods
        /// <summary>To initialize bar controls</summary>
        /// <param name="newImage">RasterImage newImage</param>
        /// <param name="beforeViewer">RasterImageViewer beforeViewer</param>
        /// <param name="afterViewer">RasterImageViewer afterViewer</param>
        /// <param name="bmpOriginal">BitmapViewer bmpOriginal</param>
        /// <param name="bmpThumb">BitmapViewer bmpThumb</param>
        public void SetControls(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                // The incoming image is cloned to serve as the first afterimage; originalimage
                // keeps the caller's own instance, which later previews clone.
                CloneCommand command = new CloneCommand();
                RasterImageChangedFlags flags = command.Run(newImage);
                originalimage = newImage;
                afterimage = command.DestinationImage;
                image1 = new Leadtools.WinForms.RasterImageViewer();
                // Keeps references to the caller's viewers, so later previews and Apply act on
                // them directly.
                image1 = beforeViewer;
                image2 = new Leadtools.WinForms.RasterImageViewer();
                image2 = afterViewer;

                // Brings both viewers to the front of their containers' z-order.
                image1.BringToFront();
                image2.BringToFront();
                // Default show set to Slider 
                slidAngleA.Value = 2;
                // The viewers and originalimage are assigned before this point, so the
                // ValueChanged handlers can build a preview at 2 (above the minimum of 1) without
                // failing.
                slidAngleB.Value = 2;
                this.imgOriginal = bmpOriginal;
                this.imgThumb = bmpThumb;
                bEffectsApply = true;
                // Records the minimum as the reset value that btnOk_Click assigns to both sliders
                // after an apply.
                iSlderVal = slidAngleA.Minimum;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogEntry(AppState.Logger, PowerStudio.sErrorMessage);
            }
        }
        #endregion Class Defined Methods

        #region Windows Form Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here; the static images and the shared viewers
            // are left as they are.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_angleA = new System.Windows.Forms.Label();
            this.lbl_angleB = new System.Windows.Forms.Label();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.slidAngleB = new DevComponents.DotNetBar.Controls.Slider();
            this.slidAngleA = new DevComponents.DotNetBar.Controls.Slider();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Angle B";
            // 
            // lbl_angleA
            // 
            this.lbl_angleA.AutoSize = true;
            this.lbl_angleA.Location = new System.Drawing.Point(6, 33);
            this.lbl_angleA.Name = "lbl_angleA";
            this.lbl_angleA.Size = new System.Drawing.Size(54, 13);
            this.lbl_angleA.TabIndex = 17;
            this.lbl_angleA.Text = "Angle A";
            // 
            // lbl_angleB
            // 
            this.lbl_angleB.AutoSize = true;
            this.lbl_angleB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_angleB.Location = new System.Drawing.Point(5, 5);
            this.lbl_angleB.Name = "lbl_angleB";
            this.lbl_angleB.Size = new System.Drawing.Size(100, 16);
            this.lbl_angleB.TabIndex = 16;
            this.lbl_angleB.Text = "Impressionist";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(72, 84);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(134, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "Apply";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // slidAngleB
            // 
            this.slidAngleB.FocusCuesEnabled = false;
            this.slidAngleB.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slidAngleB.LabelWidth = 25;
            this.slidAngleB.Location = new System.Drawing.Point(65, 49);
            this.slidAngleB.Minimum = 1;
            this.slidAngleB.Name = "slidAngleB";
            this.slidAngleB.Size = new System.Drawing.Size(145, 30);
            this.slidAngleB.TabIndex = 14;
            this.slidAngleB.Text = "slider1";
            this.slidAngleB.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slidAngleB.Value = 2;
            this.slidAngleB.ValueChanged += new System.EventHandler(this.sldrAngleB_MouseUp);
            // 
            // slidAngleA
            // 
            this.slidAngleA.FocusCuesEnabled = false;
            this.slidAngleA.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slidAngleA.LabelWidth = 25;
            this.slidAngleA.Location = new System.Drawing.Point(65, 25);
            this.slidAngleA.Minimum = 1;
            this.slidAngleA.Name = "slidAngleA";
            this.slidAngleA.Size = new System.Drawing.Size(145, 30);
            this.slidAngleA.TabIndex = 13;
            this.slidAngleA.Text = "slider1";
            this.slidAngleA.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slidAngleA.Value = 2;
            this.slidAngleA.ValueChanged += new System.EventHandler(this.sldrAngleA_MouseUp);
            // 
            // Impressionist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_angleA);
            this.Controls.Add(this.lbl_angleB);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.slidAngleB);
            this.Controls.Add(this.slidAngleA);
            this.Name = "Impressionist";
            this.Size = new System.Drawing.Size(217, 114);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion Windows Form Designer generated code
    }
}
#endregion ActionPowerStudio namespace.
