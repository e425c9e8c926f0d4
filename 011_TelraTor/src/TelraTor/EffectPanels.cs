using System;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using Leadtools.WinForms;
using Support;

namespace TelraTor
{
    /// <summary>
    /// An effect panel with one strength slider: the preview viewer shows the effect on a copy of
    /// the image, Apply puts it on the image itself and brings every viewer up to date.
    /// </summary>
    public abstract class SliderEffectPanel : UserControl
    {
        protected readonly TrackBar strengthTrackBar = new TrackBar();
        protected readonly Button applyButton = new Button();
        protected BitmapViewer bmpOriginal;
        protected BitmapViewer bmpPreview;
        protected RasterImageViewer rstrOriginal;
        protected RasterImageViewer rstrPreview;

        protected SliderEffectPanel(int minimum, int maximum, int value)
        {
            Size = new Size(220, 90);
            strengthTrackBar.Location = new Point(8, 8);
            strengthTrackBar.Size = new Size(204, 45);
            strengthTrackBar.Minimum = minimum;
            strengthTrackBar.Maximum = maximum;
            strengthTrackBar.Value = value;
            strengthTrackBar.ValueChanged += delegate { ShowPreview(); };
            applyButton.Location = new Point(72, 58);
            applyButton.Text = "Apply";
            applyButton.Click += delegate { ApplyEffect(); };
            Controls.Add(strengthTrackBar);
            Controls.Add(applyButton);
        }

        public void SetControls(RasterImage image, RasterImageViewer rstrOriginal, RasterImageViewer rstrPreview, BitmapViewer bmpOriginal, BitmapViewer bmpPreview)
        {
            this.rstrOriginal = rstrOriginal;
            this.rstrPreview = rstrPreview;
            this.bmpOriginal = bmpOriginal;
            this.bmpPreview = bmpPreview;
            ShowPreview();
        }

        /// <summary>The effect at the slider's strength.</summary>
        protected abstract BitmapTransform CreateTransform(int strength);

        private void ShowPreview()
        {
            try
            {
                if (bmpOriginal == null || bmpOriginal.Bitmap.IsEmpty)
                {
                    return;
                }
                Aurigma.GraphicsMill.Bitmap preview = (Aurigma.GraphicsMill.Bitmap)bmpOriginal.Bitmap.Clone();
                CreateTransform(strengthTrackBar.Value).ApplyTransform(preview);
                bmpPreview.Bitmap = preview;
                // The Leadtools handlers show the raster preview viewer.
                using (System.Drawing.Bitmap pixels = (System.Drawing.Bitmap)preview)
                {
                    rstrPreview.Image = new RasterImage(pixels);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        private void ApplyEffect()
        {
            try
            {
                if (bmpOriginal == null || bmpOriginal.Bitmap.IsEmpty)
                {
                    return;
                }
                CreateTransform(strengthTrackBar.Value).ApplyTransform(bmpOriginal.Bitmap);
                new ViewerSynchronizer().SaveOrginalBitmapState(bmpOriginal, bmpPreview, rstrOriginal, rstrPreview);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
    }

    /// <summary>Motion blur; the slider sets its length.</summary>
    public sealed class MotionBlur : SliderEffectPanel
    {
        public MotionBlur() : base(1, 50, 5) { }

        protected override BitmapTransform CreateTransform(int strength)
        {
            Blur blur = new Blur();
            blur.Type = BlurType.Motion;
            blur.Radius = strength;
            return blur;
        }
    }

    /// <summary>A mosaic of square tiles; the slider sets the tile size.</summary>
    public sealed class RomanMosaic : SliderEffectPanel
    {
        public RomanMosaic() : base(2, 64, 8) { }

        protected override BitmapTransform CreateTransform(int strength)
        {
            Mosaic mosaic = new Mosaic();
            mosaic.CellWidth = strength;
            mosaic.CellHeight = strength;
            return mosaic;
        }
    }

    /// <summary>
    /// Removes red eye inside the selection: pixels whose red clearly outweighs green and blue
    /// get the mean of those two as red. Without a selection the whole image is treated.
    /// </summary>
    public sealed class RedEyeRemove : UserControl
    {
        private readonly Button applyButton = new Button();
        private BitmapViewer bmpOriginal;
        private BitmapViewer bmpPreview;
        private RasterImageViewer rstrOriginal;
        private RasterImageViewer rstrPreview;
        private RectangleRubberband selection;

        public RedEyeRemove()
        {
            Size = new Size(120, 40);
            applyButton.Location = new Point(8, 8);
            applyButton.Text = "Apply";
            applyButton.Click += OnApplyClick;
            Controls.Add(applyButton);
        }

        public void SetControls(Aurigma.GraphicsMill.Bitmap image, BitmapViewer bmpOriginal, BitmapViewer bmpPreview, RasterImageViewer rstrOriginal, RasterImageViewer rstrPreview,
            RectangleRubberband selection, RectangleRubberband progress)
        {
            this.bmpOriginal = bmpOriginal;
            this.bmpPreview = bmpPreview;
            this.rstrOriginal = rstrOriginal;
            this.rstrPreview = rstrPreview;
            this.selection = selection;
            // The selection is drawn round the eye on the viewer; the preview viewer shows its own.
            bmpOriginal.Rubberband = selection;
            bmpPreview.Rubberband = progress;
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            try
            {
                System.Drawing.Bitmap pixels = (System.Drawing.Bitmap)bmpOriginal.Bitmap;
                Rectangle area = new Rectangle(0, 0, pixels.Width, pixels.Height);
                if (selection != null && !selection.IsEmpty)
                {
                    area.Intersect(selection.Rectangle);
                }
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    for (int x = area.Left; x < area.Right; x++)
                    {
                        Color c = pixels.GetPixel(x, y);
                        if (c.R > 80 && c.R > 1.5 * Math.Max(c.G, c.B))
                        {
                            pixels.SetPixel(x, y, Color.FromArgb(c.A, (c.G + c.B) / 2, c.G, c.B));
                        }
                    }
                }
                // Drawn into the viewer's own bitmap, which keeps its undo history and change events.
                ((Aurigma.GraphicsMill.Bitmap)pixels).Draw(bmpOriginal.Bitmap, 0, 0, CombineMode.Copy);
                new ViewerSynchronizer().SaveOrginalBitmapState(bmpOriginal, bmpPreview, rstrOriginal, rstrPreview);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
    }
}
