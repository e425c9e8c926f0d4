/*
 * A small WinForms panel with a single button that copies the image in the after viewer into the
 * before viewer, saves both viewers as the background, and reloads the two bitmap thumbnails from
 * the saved background file. Only the constructor that takes viewers stores the two raster viewers
 * and two bitmap viewers that the click handler reads. With the parameterless constructor those
 * fields stay null, and a click ends in the catch block. Helpers are created on first use and
 * reused, and every failure goes to the shared logger instead of escaping the handler.
 */
using Support;
using TelraTor.Class;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelraTor
{
    public sealed class CropImage : UserControl
    {
        private BackgroundImageManager backgroundImageManager;

        public static RasterImage newimage;

        private RasterImageViewer beforeViewer;

        private RasterImageViewer afterViewer;

        private BitmapViewer bmpOriginal;

        private BitmapViewer bmpThumb;

        private clsGeneral general;

        private IContainer components;

        private ButtonX btnCrop;

        private Label lblTitle;

        public CropImage()
        {
            InitializeComponent();
        }

        public CropImage(RasterImage newimage, RasterImageViewer beforview, RasterImageViewer afterview, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            InitializeComponent();
            try
            {
                RasterImageViewer rasterImageViewer = new RasterImageViewer();
                beforeViewer = beforview;
                RasterImageViewer rasterImageViewer2 = new RasterImageViewer();
                afterViewer = afterview;
                // The after viewer is brought to front second, so it ends up above the before
                // viewer.
                beforeViewer.BringToFront();
                afterViewer.BringToFront();
                this.bmpOriginal = bmpOriginal;
                this.bmpThumb = bmpThumb;
            }
            catch (Exception ex)
            {
                AppState.Logger2.LogError(ex.ToString());
            }
        }

        private void btnCrop_Click(object d, EventArgs e)
        {
            try
            {
                // Any selection region is dropped first, so the after image carries no selection
                // when it is copied.
                if (afterViewer.Image.HasRegion)
                {
                    afterViewer.Image.MakeRegionEmpty();
                }
                // The before viewer gets a new RasterImage built from a clone, not the after
                // viewer's image object itself.
                beforeViewer.Image = new RasterImage(afterViewer.Image.Clone());
                // The clsGeneral and BackgroundImageManager helpers are created on the first click
                // and kept for later clicks.
                if (general == null)
                {
                    general = new clsGeneral();
                }
                general.ResizeImage(afterViewer.Image, beforeViewer.Image);
                if (backgroundImageManager == null)
                {
                    backgroundImageManager = new BackgroundImageManager();
                }
                // The order matters here: the working folder is ensured, then the viewers are
                // saved, and only after that is the background file loaded into the original
                // bitmap.
                backgroundImageManager.EnsureWorkingFolder();
                backgroundImageManager.SaveViewerBackground(beforeViewer, afterViewer);
                // The shared processing flag is cleared before the thumbnails are refreshed.
                AppState.IsProcessing = false;
                bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                // The thumbnail viewer is pointed at the bitmap that was just loaded into the
                // original viewer.
                bmpThumb.Bitmap = bmpOriginal.Bitmap;
                // The new width and height are logged inside a method scope, and the using block
                // closes that scope even if a log call throws.
                using (AppState.Logger2.EnterMethod(StringResourceTable.ReadInternedString(26339)))
                {
                    AppState.Logger2.LogInt(StringResourceTable.ReadInternedString(26360), bmpOriginal.Bitmap.Width);
                    AppState.Logger2.LogInt(StringResourceTable.ReadInternedString(26399), bmpOriginal.Bitmap.Height);
                    AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(26440));
                }
            }
            catch (Exception ex)
            {
                AppState.Logger2.LogError(ex.ToString());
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

        /// <summary>
        /// Builds a 158x66 auto-scrolling panel with a title label and the crop button wired to
        /// btnCrop_Click. All visible texts and names come from the string resource table.
        /// </summary>
        private void InitializeComponent()
        {
            btnCrop = new ButtonX();
            lblTitle = new Label();
            SuspendLayout();
            btnCrop.AccessibleRole = AccessibleRole.PushButton;
            btnCrop.ColorTable = eButtonColor.OrangeWithBackground;
            btnCrop.Location = new Point(8, 33);
            btnCrop.Name = StringResourceTable.ReadInternedString(26505);
            btnCrop.Size = new Size(143, 26);
            btnCrop.TabIndex = 0;
            btnCrop.Text = StringResourceTable.ReadInternedString(2064);
            btnCrop.Click += new EventHandler(btnCrop_Click);
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(5, 5);
            lblTitle.Name = StringResourceTable.ReadInternedString(602);
            lblTitle.Size = new Size(88, 16);
            lblTitle.TabIndex = 1;
            lblTitle.Text = StringResourceTable.ReadInternedString(26339);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            base.Controls.Add(lblTitle);
            base.Controls.Add(btnCrop);
            base.Name = StringResourceTable.ReadInternedString(26542);
            base.Size = new Size(158, 66);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
