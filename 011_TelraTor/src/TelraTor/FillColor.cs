/*
 * A WinForms panel that fills an image with a color chosen by the user. It shows a preview in the
 * after viewer and commits the fill to the before viewer when Apply is clicked. SetControls must
 * run before either handler fires, because it stores the viewers and thumbnails, keeps the
 * incoming image as originalimage, and makes a clone the first preview. Each color change clones
 * originalimage, fills the clone and swaps it into afterimage, so previews never build on one
 * another. Apply fills the before image, clears its regions, makes it the new originalimage, saves
 * the background and reloads the thumbnails.
 */
using Support;
using TelraTor.Class;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelraTor
{
    public sealed class FillColor : UserControl
    {
        private IContainer components;

        private Label lblTitle;

        private Label lblColor;

        private ColorPickerButton colorPicker;

        private ButtonX btnApply;

        /// <summary>
        /// Static and shared by every instance: this is the image each preview starts from, and
        /// Apply replaces it with the before image.
        /// </summary>
        public static RasterImage originalimage;

        /// <summary>
        /// Static current preview; UpdatePaintValues disposes the previous one before it stores a
        /// new one.
        /// </summary>
        public static RasterImage afterimage;

        public int iSliderVal;

        public int iBrightness;

        private RasterImageViewer beforeViewer;

        private RasterImageViewer afterViewer;

        private BitmapViewer bmpOriginal;

        private BitmapViewer bmpThumb;

        /// <summary>
        /// Set to true once Apply has committed a fill; nothing in this class sets it back.
        /// </summary>
        public bool bEffectsApply;

        private BackgroundImageManager backgroundImageManager;

        private clsGeneral general;

        public FillColor()
        {
            InitializeComponent();
            // Centers the Apply button at the panel's current width; for example, (154 - 134) / 2
            // = 10 with the designer sizes.
            btnApply.Location = new Point((base.Width - btnApply.Width) / 2, btnApply.Location.Y);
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
        /// Lays out the title, the color label, the color picker and the Apply button in a 154x95
        /// panel, and wires the picker's change event and the button's click event. The picker's
        /// image is read from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FillColor));
            lblTitle = new Label();
            lblColor = new Label();
            colorPicker = new ColorPickerButton();
            btnApply = new ButtonX();
            SuspendLayout();
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(5, 5);
            lblTitle.Name = StringResourceTable.ReadInternedString(4609);
            lblTitle.Size = new Size(70, 16);
            lblTitle.TabIndex = 0;
            lblTitle.Text = StringResourceTable.ReadInternedString(18555);
            lblColor.AutoSize = true;
            lblColor.Location = new Point(6, 33);
            lblColor.Name = StringResourceTable.ReadInternedString(5979);
            lblColor.Size = new Size(31, 13);
            lblColor.TabIndex = 1;
            lblColor.Text = StringResourceTable.ReadInternedString(1768);
            colorPicker.AccessibleRole = AccessibleRole.PushButton;
            colorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            colorPicker.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(26002));
            colorPicker.Location = new Point(43, 29);
            colorPicker.Name = StringResourceTable.ReadInternedString(26051);
            colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            colorPicker.Size = new Size(37, 23);
            colorPicker.TabIndex = 2;
            colorPicker.SelectedColorChanged += new EventHandler(colorPicker_SelectedColorChanged);
            btnApply.AccessibleRole = AccessibleRole.PushButton;
            btnApply.ColorTable = eButtonColor.OrangeWithBackground;
            btnApply.Location = new Point(9, 65);
            btnApply.Name = StringResourceTable.ReadInternedString(26088);
            btnApply.Size = new Size(134, 23);
            btnApply.TabIndex = 6;
            btnApply.Text = StringResourceTable.ReadInternedString(26117);
            btnApply.Click += new EventHandler(btnApply_Click);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            base.Controls.Add(btnApply);
            base.Controls.Add(colorPicker);
            base.Controls.Add(lblColor);
            base.Controls.Add(lblTitle);
            base.Name = StringResourceTable.ReadInternedString(26150);
            base.Size = new Size(154, 95);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Builds the preview from a fresh clone of originalimage on every call, so originalimage
        /// itself is never filled here.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags rasterImageChangedFlags = cloneCommand.Run(originalimage);
                RasterImage destinationImage = cloneCommand.DestinationImage;
                if (general == null)
                {
                    general = new clsGeneral();
                }
                general.ResizeImage(destinationImage, beforeViewer.Image);
                // DoEffect returns true in every case, so this branch always runs; if the fill
                // failed, the unfilled clone is still shown.
                if (DoEffect(ref destinationImage))
                {
                    // The old preview is disposed before the new clone takes its place, so each
                    // color change leaves at most one preview alive in afterimage.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = destinationImage;
                    if (afterimage != null)
                    {
                        afterViewer.Image = afterimage;
                    }
                    afterViewer.Invalidate();
                }
            }
            catch (Exception exc)
            {
                Messager.DoProcessException(exc, StringResourceTable.ReadInternedString(26169), Name);
            }
        }

        /// <summary>
        /// Fills effectedImage in place with the picker's color, but only when the after viewer has
        /// an image; otherwise the image comes back untouched. The reference is never replaced, and
        /// errors are reported through Messager instead of being thrown.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (afterViewer.Image != null)
                {
                    FillCommand fillCommand = new FillCommand();
                    fillCommand.Color = new RasterColor(colorPicker.SelectedColor);
                    RasterImageChangedFlags rasterImageChangedFlags = fillCommand.Run(effectedImage);
                }
            }
            catch (Exception exc)
            {
                Messager.DoProcessException(exc, StringResourceTable.ReadInternedString(26208), Name);
            }
            return true;
        }

        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags rasterImageChangedFlags = cloneCommand.Run(newImage);
                // originalimage holds the caller's image object itself, while afterimage is a
                // separate clone used as the starting preview.
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;
                RasterImageViewer rasterImageViewer = new RasterImageViewer();
                this.beforeViewer = beforeViewer;
                RasterImageViewer rasterImageViewer2 = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.beforeViewer.BringToFront();
                this.afterViewer.BringToFront();
                this.bmpOriginal = bmpOriginal;
                this.bmpThumb = bmpThumb;
                // When the before image has no selection, a 200x200 square at (100,100) is set as
                // its region.
                if (!this.beforeViewer.Image.HasRegion)
                {
                    Rectangle rectangle = new Rectangle(100, 100, 200, 200);
                    this.beforeViewer.Image.AddRectangleToRegion(null, rectangle, RasterRegionCombineMode.Set);
                }
                // Every call resets the fill color to black.
                colorPicker.SelectedColor = Color.Black;
            }
            catch (Exception exc)
            {
                Messager.DoProcessException(exc, StringResourceTable.ReadInternedString(26229), Name);
            }
        }

        private void btnApply_Click(object d, EventArgs e)
        {
            try
            {
                // The check is made on the after viewer, but the fill runs on the before viewer's
                // image, not on the preview.
                if (afterViewer.Image != null)
                {
                    FillCommand fillCommand = new FillCommand();
                    fillCommand.Color = new RasterColor(colorPicker.SelectedColor);
                    RasterImageChangedFlags rasterImageChangedFlags = fillCommand.Run(beforeViewer.Image);
                }
                // The floater and the regions on both images are cleared so the next operation
                // starts without a selection.
                beforeViewer.FloaterImage = null;
                beforeViewer.Image.MakeRegionEmpty();
                afterViewer.Image.MakeRegionEmpty();
                // The filled before image becomes the base for later previews, so further color
                // changes start from the committed fill.
                originalimage = beforeViewer.Image;
                bEffectsApply = true;
                if (backgroundImageManager == null)
                {
                    backgroundImageManager = new BackgroundImageManager();
                }
                // As in cropping, the folder must exist and the viewers must be saved before the
                // background file is loaded into the original bitmap.
                backgroundImageManager.EnsureWorkingFolder();
                backgroundImageManager.SaveViewerBackground(beforeViewer, afterViewer);
                bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpThumb.Bitmap = bmpOriginal.Bitmap;
                AppState.IsProcessing = false;
            }
            catch (Exception exc)
            {
                Messager.DoProcessException(exc, StringResourceTable.ReadInternedString(26274), Name);
            }
        }

        private void colorPicker_SelectedColorChanged(object d, EventArgs e)
        {
            try
            {
                // Any color change redraws the preview. UpdatePaintValues reports its own errors,
                // so the message box only shows exceptions that escape it.
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show(ex.ToString());
            }
        }
    }
}
