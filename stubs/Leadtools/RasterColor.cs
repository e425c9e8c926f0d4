// Stands in for Leadtools.RasterColor, the paint settings (RasterPaintProperties, RasterPaintEngine,
// RasterPaintSizeMode, RasterPaintAlignMode) and Leadtools.Transformer of the Leadtools imaging library.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Leadtools
{
    public struct RasterColor
    {
        private readonly int argb;

        public RasterColor(Color color)
        {
            argb = color.ToArgb();
        }

        public RasterColor(int red, int green, int blue)
        {
            argb = Color.FromArgb(red, green, blue).ToArgb();
        }

        /// <summary>The colour as a 32-bit ARGB value (opaque).</summary>
        internal int Argb
        {
            get { return argb | unchecked((int)0xFF000000); }
        }
    }

    public enum RasterPaintEngine
    {
        Gdi,
        GdiPlus
    }

    public enum RasterPaintSizeMode
    {
        Normal,
        Stretch,
        Fit
    }

    public enum RasterPaintAlignMode
    {
        Near,
        Center
    }

    public struct RasterPaintProperties
    {
        public RasterPaintEngine PaintEngine { get; set; }
    }

    /// <summary>Maps points between a viewer's display and its logical (unzoomed, unscrolled) space.</summary>
    public class Transformer
    {
        private readonly Matrix transform;

        public Transformer()
            : this(new Matrix())
        {
        }

        public Transformer(Matrix transform)
        {
            this.transform = transform;
        }

        public PointF PointToLogical(PointF point)
        {
            PointF[] points = { point };
            using (Matrix inverse = transform.Clone())
            {
                inverse.Invert();
                inverse.TransformPoints(points);
            }
            return points[0];
        }
    }
}
