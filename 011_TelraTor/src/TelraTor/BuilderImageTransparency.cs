/*
 * Dialog that previews a bitmap at one uniform opacity taken from a slider. A caller puts the
 * bitmap into the public bmpViewerOpacity before the form loads; Load keeps that bitmap as the
 * static originalimage and a clone of it as afterimage. Each slider move clones originalimage,
 * replaces its alpha channel with Value divided by 100, and swaps the result in as both afterimage
 * and the viewer's bitmap. Both images are static, so every instance shares them and they keep
 * their values after the dialog closes.
 */
using System;
using System.Windows.Forms;

using Aurigma.GraphicsMill;
using bmp = Aurigma.GraphicsMill.Bitmap;
using BMP = Aurigma.GraphicsMill.Bitmap;
using rip = Aurigma.GraphicsMill.Transforms.ResizeInterpolationMode;
using irm = Aurigma.GraphicsMill.Transforms.InterpolationMode;
using ip = Aurigma.GraphicsMill.Transforms.InterpolationMode;
using cm = Aurigma.GraphicsMill.Transforms.CombineMode;
using DevComponents.DotNetBar;

namespace TelraTor
{
    public sealed class BuilderImageTransparency : DevComponents.DotNetBar.Office2007Form 
    {

        private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlContainer;

        private ButtonX buttonX1;
        private ButtonX buttonX2;

        private DevComponents.DotNetBar.Controls.Slider sldTransparency = null;
        public Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerOpacity = null;

        /// <summary>
        /// Static, so they survive the form; Load overwrites both each time a dialog opens.
        /// </summary>
        public static Bitmap originalimage = null;
        public static Bitmap afterimage = null;

        private PictureBox pictureBox1;
        private LabelX labelX1;

		public BuilderImageTransparency()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuilderImageTransparency));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.sldTransparency = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.bmpViewerOpacity = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.White;
            this.pnlButtons.Controls.Add(this.labelX1);
            this.pnlButtons.Controls.Add(this.pictureBox1);
            this.pnlButtons.Controls.Add(this.sldTransparency);
            this.pnlButtons.Controls.Add(this.buttonX1);
            this.pnlButtons.Controls.Add(this.buttonX2);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 325);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(451, 82);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(451, 64);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(451, 82);
            this.pnlButtons.TabIndex = 0;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(85, 8);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(353, 28);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Transparency slider will dynamically change the transparent areas of the image.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(7, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // sldTransparency
            // 
            this.sldTransparency.FocusCuesEnabled = false;
            this.sldTransparency.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldTransparency.LabelWidth = 25;
            this.sldTransparency.Location = new System.Drawing.Point(79, 48);
            this.sldTransparency.Name = "sldTransparency";
            this.sldTransparency.Size = new System.Drawing.Size(165, 23);
            this.sldTransparency.TabIndex = 2;
            this.sldTransparency.Text = "Transparency";
            this.sldTransparency.TextColor = System.Drawing.Color.Black;
            this.sldTransparency.Value = 100;
            this.sldTransparency.ValueChanged += new System.EventHandler(this.sldTransparency_ValueChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Location = new System.Drawing.Point(348, 48);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(91, 23);
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Text = "Close";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonX2.Location = new System.Drawing.Point(253, 48);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(89, 23);
            this.buttonX2.TabIndex = 0;
            this.buttonX2.Text = "OK";
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.bmpViewerOpacity);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(451, 325);
            this.pnlContainer.TabIndex = 1;
            // 
            // bmpViewerOpacity
            // 
            this.bmpViewerOpacity.BackColor = System.Drawing.Color.Gray;
            this.bmpViewerOpacity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bmpViewerOpacity.Location = new System.Drawing.Point(0, 0);
            this.bmpViewerOpacity.Name = "bmpViewerOpacity";
            this.bmpViewerOpacity.ScrollingPosition = new System.Drawing.Point(0, 0);
            this.bmpViewerOpacity.Size = new System.Drawing.Size(451, 325);
            this.bmpViewerOpacity.TabIndex = 0;
            this.bmpViewerOpacity.WorkspaceBorderColor = System.Drawing.Color.Gray;
            this.bmpViewerOpacity.ZoomMode = Aurigma.GraphicsMill.WinControls.ZoomMode.BestFit;
            // 
            // BuilderImageTransparency
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 407);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.pnlButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(459, 441);
            this.MinimumSize = new System.Drawing.Size(459, 371);
            this.Name = "BuilderImageTransparency";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Image Transparency";
            this.Load += new System.EventHandler(this.ImageTransparencyForm_Load);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion




        /// <summary>
        /// Shows the new slider value and updates the preview with it.
        /// </summary>

        private void sldTransparency_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows the raw slider number, for example 40, beside the slider.
                sldTransparency.Text = sldTransparency.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());

            }
        }


        /// <summary>
        /// Updates the imageViewer with current slider settings.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                // Starting from originalimage each time keeps effects from stacking: moving to 40
                // and then 80 gives 0.8 opacity, not a compounded value.
                Bitmap effectedImage = (Bitmap)originalimage.Clone();

                if (this.DoEffect(ref effectedImage))
                {
                    if (afterimage != null)
                    {
                        // The previous result is disposed before being replaced. On the first move
                        // this is the clone made in Load.
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = effectedImage;

                    if (afterimage != null)
                    {
                        bmpViewerOpacity.Bitmap = afterimage;

                    }

                    // Forces a repaint so the new opacity shows at once.
                    bmpViewerOpacity.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }



        /// <summary>
        /// Replaces the image's alpha channel with the opacity set on the slider.
        /// </summary>
        protected bool DoEffect(ref Bitmap effectedImage)
        {
            try
            {
                // Any existing alpha is discarded first, so AddAlpha always starts from an image
                // without alpha. The color profile read before the discard is assigned back
                // afterwards.
                if (effectedImage.HasAlpha)
                {
                    Aurigma.GraphicsMill.ColorProfile cp = effectedImage.ColorProfile;
                    effectedImage.Channels.DiscardAlpha();
                    effectedImage.ColorProfile = cp;
                }

                // Every pixel gets the same alpha: a slider value of 75 gives 0.75. Any per-pixel
                // transparency the original had is lost.
                effectedImage.Channels.AddAlpha(Convert.ToSingle(sldTransparency.Value) / 100);

            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());

            }

            // Returns true on every path, including after a logged exception, so UpdatePaintValues
            // swaps in the clone even when the alpha step failed.
            return true;
        }


        /// <summary>
        /// Keeps the viewer's bitmap as the original image 
        /// and a copy of it as the current result.
        /// </summary>
        private void ImageTransparencyForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If the caller left the viewer without a bitmap, Clone throws and is logged, and
                // both static fields keep their previous values.
                Bitmap afterloadImage = (Bitmap)bmpViewerOpacity.Bitmap.Clone();

                // originalimage is the viewer's own bitmap object, not a copy; only afterimage is
                // a separate clone.
                originalimage = bmpViewerOpacity.Bitmap;

                afterimage = afterloadImage; 


            }
            catch (Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }

        }

    }

}
