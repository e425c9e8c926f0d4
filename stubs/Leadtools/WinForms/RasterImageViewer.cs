// Stands in for Leadtools.WinForms.RasterImageViewer of the Leadtools imaging library: a control
// that paints its RasterImage with zoom, size mode, alignment and scrolling, a floater image above
// it, and the interactive modes (pan, zoom to, rubber band, region, floater move).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Leadtools.ImageProcessing;

namespace Leadtools.WinForms
{
    public enum RasterViewerInteractiveMode
    {
        None = 0,
        Pan = 1,
        ZoomTo = 2,
        RubberBand = 3,
        Region = 4,
        MoveFloater = 5,
        Floater = 6
    }

    public enum RasterViewerInteractiveRegionType
    {
        Rectangle = 1,
        Ellipse = 2,
        RoundRectangle = 3
    }

    public class RasterImageViewer : ScrollableControl
    {
        private RasterImage image;
        private RasterImage floaterImage;
        private double scaleFactor = 1;
        private RasterPaintSizeMode sizeMode = RasterPaintSizeMode.Normal;
        private Point dragStart;
        private Point dragLast;
        private bool dragging;

        public RasterImageViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            InteractiveRegionType = RasterViewerInteractiveRegionType.Rectangle;
        }

        public RasterImage Image
        {
            get { return image; }
            set
            {
                if (image != null)
                    image.Changed -= OnImageChanged;
                image = value;
                if (image != null)
                    image.Changed += OnImageChanged;
                UpdateScrolling();
            }
        }

        private void OnImageChanged(object sender, EventArgs e)
        {
            UpdateScrolling();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && image != null)
                image.Changed -= OnImageChanged;
            base.Dispose(disposing);
        }

        public RasterImage FloaterImage
        {
            get { return floaterImage; }
            set
            {
                floaterImage = value;
                FloaterVisible = value != null;
                Invalidate();
            }
        }

        public bool FloaterVisible { get; set; }

        /// <summary>Where the floater's top left lies, in image coordinates.</summary>
        public Point FloaterPosition { get; set; }

        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                UpdateScrolling();
            }
        }

        public RasterPaintSizeMode SizeMode
        {
            get { return sizeMode; }
            set
            {
                sizeMode = value;
                UpdateScrolling();
            }
        }

        public RasterViewerInteractiveMode InteractiveMode { get; set; }
        public RasterViewerInteractiveRegionType InteractiveRegionType { get; set; }
        public RasterPaintProperties PaintProperties { get; set; }
        public RasterPaintAlignMode HorizontalAlignMode { get; set; }
        public RasterPaintAlignMode VerticalAlignMode { get; set; }
        public bool UseDpi { get; set; }

        public bool EnableScrollingInterface
        {
            get { return AutoScroll; }
            set
            {
                AutoScroll = value;
                UpdateScrolling();
            }
        }

        public new bool HScroll
        {
            get { return base.HScroll; }
        }

        public new bool VScroll
        {
            get { return base.VScroll; }
        }

        /// <summary>Maps image coordinates to the control's client coordinates (zoom, alignment, scroll).</summary>
        public Matrix Transform
        {
            get
            {
                if (image == null)
                    return new Matrix();
                SizeF scale = ZoomScale();
                float w = image.Width * scale.Width, h = image.Height * scale.Height;
                float x = HorizontalAlignMode == RasterPaintAlignMode.Center && w < ClientSize.Width ? (ClientSize.Width - w) / 2 : AutoScrollPosition.X;
                float y = VerticalAlignMode == RasterPaintAlignMode.Center && h < ClientSize.Height ? (ClientSize.Height - h) / 2 : AutoScrollPosition.Y;
                return new Matrix(scale.Width, 0, 0, scale.Height, x, y);
            }
        }

        private SizeF ZoomScale()
        {
            if (image == null || sizeMode == RasterPaintSizeMode.Normal)
                return new SizeF((float)scaleFactor, (float)scaleFactor);
            float sx = ClientSize.Width / (float)image.Width, sy = ClientSize.Height / (float)image.Height;
            if (sizeMode == RasterPaintSizeMode.Stretch)
                return new SizeF(sx, sy);
            float fit = Math.Min(1, Math.Min(sx, sy));
            return new SizeF(fit, fit);
        }

        private void UpdateScrolling()
        {
            if (image != null && AutoScroll && sizeMode == RasterPaintSizeMode.Normal)
                AutoScrollMinSize = new Size((int)(image.Width * scaleFactor), (int)(image.Height * scaleFactor));
            else
                AutoScrollMinSize = Size.Empty;
            Invalidate();
        }

        private Point ToImage(Point client)
        {
            return Point.Round(new Transformer(Transform).PointToLogical(client));
        }

        /// <summary>Makes the image's region into the floater: the region's bounds cut out, pixels outside the region clear.</summary>
        public void RegionToFloater()
        {
            if (image == null || !image.HasRegion)
                return;
            Rectangle bounds = image.GetRegionBounds(null);
            Pixels all = image.ReadPixels(), cut = new Pixels(bounds.Width, bounds.Height);
            foreach (Rectangle scan in image.RegionScans())
            {
                Rectangle r = Rectangle.Intersect(scan, bounds);
                for (int y = r.Top; y < r.Bottom; y++)
                    for (int x = r.Left; x < r.Right; x++)
                        cut[x - bounds.Left, y - bounds.Top] = all[x, y];
            }
            FloaterImage = new RasterImage(cut.ToBitmap(), 32);
            FloaterPosition = bounds.Location;
        }

        /// <summary>
        /// Draws the floater into the image at its position (the image's region goes, so the whole
        /// floater lands); with useFloaterShape clear floater pixels leave the image as it is.
        /// </summary>
        public void CombineFloater(bool useFloaterShape, CombineFastCommandFlags flags)
        {
            if (image == null || floaterImage == null)
                return;
            Pixels target = image.ReadPixels(), floater = floaterImage.ReadPixels();
            for (int y = 0; y < floater.Height; y++)
                for (int x = 0; x < floater.Width; x++)
                {
                    int tx = x + FloaterPosition.X, ty = y + FloaterPosition.Y, c = floater[x, y];
                    if (target.Inside(tx, ty))
                        target[tx, ty] = useFloaterShape ? Pixels.Blend(target[tx, ty], c | unchecked((int)0xFF000000), Pixels.A(c) / 255.0) : c;
                }
            image.MakeRegionEmpty();
            image.WritePixels(target);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (image != null)
            {
                e.Graphics.Transform = Transform;
                e.Graphics.InterpolationMode = PaintProperties.PaintEngine == RasterPaintEngine.GdiPlus ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                e.Graphics.DrawImage(image.Bitmap, 0, 0, image.Width, image.Height);
                if (image.HasRegion)
                {
                    using (Brush shade = new SolidBrush(Color.FromArgb(48, Color.DodgerBlue)))
                        e.Graphics.FillRegion(shade, image.Region);
                    using (Pen pen = new Pen(Color.Black, 0) { DashStyle = DashStyle.Dash })
                        e.Graphics.DrawRectangle(pen, image.GetRegionBounds(null));
                }
                if (FloaterVisible && floaterImage != null)
                {
                    e.Graphics.DrawImage(floaterImage.Bitmap, FloaterPosition.X, FloaterPosition.Y, floaterImage.Width, floaterImage.Height);
                    using (Pen pen = new Pen(Color.Black, 0) { DashStyle = DashStyle.Dot })
                        e.Graphics.DrawRectangle(pen, FloaterPosition.X, FloaterPosition.Y, floaterImage.Width, floaterImage.Height);
                }
                e.Graphics.ResetTransform();
            }
            if (dragging && (InteractiveMode == RasterViewerInteractiveMode.Region || InteractiveMode == RasterViewerInteractiveMode.ZoomTo || InteractiveMode == RasterViewerInteractiveMode.RubberBand))
                using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dash })
                    DrawShape(e.Graphics, pen, DragRectangle());
            base.OnPaint(e);
        }

        private Rectangle DragRectangle()
        {
            return Rectangle.FromLTRB(Math.Min(dragStart.X, dragLast.X), Math.Min(dragStart.Y, dragLast.Y), Math.Max(dragStart.X, dragLast.X), Math.Max(dragStart.Y, dragLast.Y));
        }

        private Region RegionOf(Rectangle r)
        {
            using (GraphicsPath shape = new GraphicsPath())
            {
                if (InteractiveRegionType == RasterViewerInteractiveRegionType.Ellipse)
                    shape.AddEllipse(r);
                else if (InteractiveRegionType == RasterViewerInteractiveRegionType.RoundRectangle)
                {
                    int d = Math.Max(2, Math.Min(r.Width, r.Height) / 4);
                    shape.AddArc(r.Left, r.Top, d, d, 180, 90);
                    shape.AddArc(r.Right - d, r.Top, d, d, 270, 90);
                    shape.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
                    shape.AddArc(r.Left, r.Bottom - d, d, d, 90, 90);
                    shape.CloseFigure();
                }
                else
                    shape.AddRectangle(r);
                return new Region(shape);
            }
        }

        private void DrawShape(Graphics g, Pen pen, Rectangle r)
        {
            if (InteractiveMode == RasterViewerInteractiveMode.Region && InteractiveRegionType == RasterViewerInteractiveRegionType.Ellipse)
                g.DrawEllipse(pen, r);
            else
                g.DrawRectangle(pen, r);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && image != null && InteractiveMode != RasterViewerInteractiveMode.None)
            {
                dragging = true;
                dragStart = dragLast = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging && image != null)
            {
                if (InteractiveMode == RasterViewerInteractiveMode.Pan)
                    AutoScrollPosition = new Point(-AutoScrollPosition.X - (e.X - dragLast.X), -AutoScrollPosition.Y - (e.Y - dragLast.Y));
                else if (InteractiveMode == RasterViewerInteractiveMode.Floater || InteractiveMode == RasterViewerInteractiveMode.MoveFloater)
                {
                    Point from = ToImage(dragLast), to = ToImage(e.Location);
                    FloaterPosition = new Point(FloaterPosition.X + to.X - from.X, FloaterPosition.Y + to.Y - from.Y);
                }
                dragLast = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>Finishes the drag (the region is set, or the zoom done) before the MouseUp handlers run.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging && image != null)
            {
                dragging = false;
                Rectangle r = DragRectangle();
                Point a = ToImage(r.Location), b = ToImage(new Point(r.Right, r.Bottom));
                Rectangle inImage = Rectangle.Intersect(Rectangle.FromLTRB(a.X, a.Y, b.X, b.Y), new Rectangle(0, 0, image.Width, image.Height));
                if (InteractiveMode == RasterViewerInteractiveMode.Region && inImage.Width > 0 && inImage.Height > 0)
                {
                    image.SetRegion(RegionOf(inImage));
                }
                else if (InteractiveMode == RasterViewerInteractiveMode.ZoomTo && inImage.Width > 0 && inImage.Height > 0)
                {
                    SizeMode = RasterPaintSizeMode.Normal;
                    ScaleFactor = Math.Min(ClientSize.Width / (double)inImage.Width, ClientSize.Height / (double)inImage.Height);
                    AutoScrollPosition = new Point((int)(inImage.X * scaleFactor), (int)(inImage.Y * scaleFactor));
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }
    }
}
