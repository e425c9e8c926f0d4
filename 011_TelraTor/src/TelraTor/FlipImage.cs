/*
 * A panel that previews and applies a horizontal or vertical flip to an image shown in viewers
 * owned by the caller. SetControls, or the constructor with arguments, binds the before and after
 * viewers and stores the incoming image as originalimage and a clone of it as afterimage. Picking
 * a direction in the combo box stores the direction and rebuilds the preview from a fresh clone of
 * originalimage. The OK button flips the before-viewer's image itself, saves the viewer background
 * and reloads the Graphics Mill thumbnail. The two image fields are static, so every instance of
 * the panel shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools.ImageProcessing.Effects;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;

namespace TelraTor
{
	public sealed class FlipImage : UserControl
	{
		#region "common Declarations"
        /// <summary>
        /// Static, so it is shared across instances. Each preview is rebuilt from this image, and
        /// after OK it points at the flipped before-viewer image.
        /// </summary>
        public static RasterImage originalimage = null;
        /// <summary>
        /// Holds the current preview shown in the after viewer. UpdatePaintValues disposes the old
        /// one before storing a new one.
        /// </summary>
        public static RasterImage afterimage = null;
        private RasterImageViewer bFirstImageView;
        private RasterImageViewer bSecondImageView;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer originalBitmapViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imageThumbnailViewer;
        public bool bActiveEffect = false;
        /// <summary>
        /// The value passed to FlipCommand.Horizontal by both the preview and the OK click. It is
        /// true for combo index 0 and false for index 1.
        /// </summary>
        bool _horizntal = false;
        Support.BackgroundImageManager clobj = null;
        TelraTor.Class.clsGeneral generalutils = null;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lblFlipType;
        private DevComponents.DotNetBar.ButtonX SqButOK;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbo_OpertionType;
        private DevComponents.Editors.ComboItem cmbItemHorizontal;
        private DevComponents.Editors.ComboItem cmbItemVertical;
        private System.Windows.Forms.Label lblTitle;
		#endregion

		#region "Constructors"
		public FlipImage()
		{
            InitializeComponent();
            // Centers the OK button across the panel's width. For example, with the designer width
            // of 205 and a button width of 134, X becomes (205 - 134) / 2 = 35.
            SqButOK.Location = new Point((this.Width - SqButOK.Width) / 2, SqButOK.Location.Y);
		}

        /// <summary>
        /// Binds the viewers and seeds the images the same way SetControls does, but leaves the two
        /// Graphics Mill viewers unset.
        /// </summary>
        public FlipImage(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                InitializeComponent();

                CloneCommand clone = new CloneCommand();
                // The clone gives afterimage its own copy, so flipping the preview does not touch
                // newImage.
                RasterImageChangedFlags flags = clone.Run(newImage);
                

                originalimage = newImage;
                afterimage = clone.DestinationImage;

                bFirstImageView = new RasterImageViewer();
                bFirstImageView = beforeViewer;
                bSecondImageView = new RasterImageViewer();
                bSecondImageView = afterViewer;

                // Bringing the after viewer forward second leaves it on top of the before viewer.
                bFirstImageView.BringToFront();
                bSecondImageView.BringToFront();
                bActiveEffect = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the panel can be left with only some
                // fields set.
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the preview on every direction change. It clones originalimage, passes the
        /// clone to clsGeneral.ResizeImage with the before-viewer's image, flips it, and installs
        /// it in the after viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                CloneCommand clone = new CloneCommand();
                // Cloning from originalimage each time means switching directions back and forth
                // never stacks flips. Each preview is one flip of the source.
                RasterImageChangedFlags flags = clone.Run(originalimage);
                RasterImage effectedImage = clone.DestinationImage;

                if (generalutils == null)
                    generalutils = new TelraTor.Class.clsGeneral();

                generalutils.ResizeImage(effectedImage, bFirstImageView.Image);

                if (this.DoEffect(ref effectedImage))
                {
                    if (afterimage != null)
                    {
                        // The previous preview is disposed here before the reference is replaced.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;

                    if (afterimage != null)
                        bSecondImageView.Image = afterimage;

                    // Forces the after viewer to repaint with the new image.
                    bSecondImageView.Invalidate();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

		/// <summary>
		/// Flips the given image in place, using the current direction. Exceptions are logged, and
		/// the method returns true in every case, so UpdatePaintValues always installs the image.
		/// </summary>
		protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                FlipCommand flip = new FlipCommand();
                flip.Horizontal = _horizntal;
                flip.Run(effectedImage);
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Commits the flip by running it in place on the before-viewer's image rather than on the
        /// preview.
        /// </summary>
        private void CtrlBtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                FlipCommand flip = new FlipCommand();
                flip.Horizontal = _horizntal;
                RasterImageChangedFlags flags = flip.Run(bFirstImageView.Image);
                // From here on, previews start from the already flipped image.
                originalimage = bFirstImageView.Image;

                if (clobj == null)
                {
                    clobj = new Support.BackgroundImageManager();
                }
                // The working folder is ensured before SaveViewerBackground runs.
                string imgstrheads = clobj.EnsureWorkingFolder();

                clobj.SaveViewerBackground(bFirstImageView, bSecondImageView);

                // Reloads the Graphics Mill bitmap from PowerStudio.sBackImageFile and shares that
                // bitmap with the thumbnail viewer.
                originalBitmapViewer.Bitmap.Load(PowerStudio.sBackImageFile);
                this.imageThumbnailViewer.Bitmap = originalBitmapViewer.Bitmap;

                // IsProcessing is cleared only when every earlier step succeeds. An exception
                // leaves the flag unchanged.
                Support.AppState.IsProcessing = false;
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Must run before the combo box or OK button is used, because those handlers read the
        /// viewers it binds.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand clone = new CloneCommand();
                RasterImageChangedFlags flags = clone.Run(newImage);

                originalimage = newImage;
                afterimage = clone.DestinationImage;

                bFirstImageView = new RasterImageViewer();
                bFirstImageView = beforeViewer;
                bSecondImageView = new RasterImageViewer();
                bSecondImageView = afterViewer;

                bFirstImageView.BringToFront();
                bSecondImageView.BringToFront();

                originalBitmapViewer = bmpOriginal;
                imageThumbnailViewer = bmpThumb;
                // The studio opens this panel with its Graphics Mill preview showing: the raster
                // preview this panel draws takes its place.
                bSecondImageView.Visible = true;
                imageThumbnailViewer.Visible = false;

                bActiveEffect = true;
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Index 0 selects horizontal and index 1 vertical. Any other index leaves both the
        /// direction and the preview unchanged.
        /// </summary>
        private void cmbo_OpertionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbo_OpertionType.SelectedIndex == 0)
                {
                    _horizntal = true;
                    UpdatePaintValues();
                }
                else if (cmbo_OpertionType.SelectedIndex == 1)
                {
                    _horizntal = false;
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Only the designer container is disposed. The static images are not released here.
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

        private void InitializeComponent()
        {
            this.lblFlipType = new DevComponents.DotNetBar.LabelX();
            this.SqButOK = new DevComponents.DotNetBar.ButtonX();
            this.cmbo_OpertionType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItemHorizontal = new DevComponents.Editors.ComboItem();
            this.cmbItemVertical = new DevComponents.Editors.ComboItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFlipType
            // 
            this.lblFlipType.AutoSize = true;
            this.lblFlipType.Location = new System.Drawing.Point(6, 33);
            this.lblFlipType.Name = Support.StringResourceTable.ReadInternedString(28144);
            this.lblFlipType.Size = new System.Drawing.Size(46, 13);
            this.lblFlipType.TabIndex = 1;
            this.lblFlipType.Text = Support.StringResourceTable.ReadInternedString(28179);
            // 
            // SqButOK
            // 
            this.SqButOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.SqButOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.SqButOK.Location = new System.Drawing.Point(57, 65);
            this.SqButOK.Name = Support.StringResourceTable.ReadInternedString(27990);
            this.SqButOK.Size = new System.Drawing.Size(134, 23);
            this.SqButOK.TabIndex = 4;
            this.SqButOK.Text = Support.StringResourceTable.ReadInternedString(30048);
            this.SqButOK.Click += new System.EventHandler(this.CtrlBtnOK_Click);
            // 
            // cmbo_OpertionType
            // 
            this.cmbo_OpertionType.DisplayMember = Support.StringResourceTable.ReadInternedString(69);
            this.cmbo_OpertionType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbo_OpertionType.FormattingEnabled = true;
            this.cmbo_OpertionType.ItemHeight = 14;
            this.cmbo_OpertionType.Items.AddRange(new object[] {
            this.cmbItemHorizontal,
            this.cmbItemVertical});
            this.cmbo_OpertionType.Location = new System.Drawing.Point(61, 30);
            this.cmbo_OpertionType.Name = Support.StringResourceTable.ReadInternedString(30081);
            this.cmbo_OpertionType.Size = new System.Drawing.Size(130, 20);
            this.cmbo_OpertionType.TabIndex = 6;
            this.cmbo_OpertionType.SelectedIndexChanged += new System.EventHandler(this.cmbo_OpertionType_SelectedIndexChanged);
            // 
            // cmbItemHorizontal
            // 
            this.cmbItemHorizontal.Text = Support.StringResourceTable.ReadInternedString(20573);
            // 
            // cmbItemVertical
            // 
            this.cmbItemVertical.Text = Support.StringResourceTable.ReadInternedString(20617);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(Support.StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = Support.StringResourceTable.ReadInternedString(4609);
            this.lblTitle.Size = new System.Drawing.Size(81, 16);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = Support.StringResourceTable.ReadInternedString(28316);
            // 
            // FlipImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.SqButOK);
            this.Controls.Add(this.cmbo_OpertionType);
            this.Controls.Add(this.lblFlipType);
            this.Name = Support.StringResourceTable.ReadInternedString(30112);
            this.Size = new System.Drawing.Size(205, 99);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
