// Stands in for Leadtools.ImageProcessing.Effects of the Leadtools imaging library: edge detection,
// average, alpha blend exactly; oilify, glow, wind, ripple, mosaic tiles and picturize as simple
// pixel approximations driven by their parameters.
using System;
using System.Drawing;
using Leadtools.ImageProcessing;

namespace Leadtools.ImageProcessing.Effects
{
    public enum EdgeDetectorCommandType
    {
        // From 1: its caller (the edge detector panel) takes 0 for "no filter chosen".
        SobelVertical = 1,
        SobelHorizontal,
        SobelBoth,
        PrewittVertical,
        PrewittHorizontal,
        PrewittBoth,
        LaplaceVertical,
        LaplaceHorizontal,
        LaplaceDiagonal,
        Laplace1,
        Laplace2,
        Laplace3,
        GradientNorth,
        GradientNortheast,
        GradientEast,
        GradientSoutheast,
        GradientSouth,
        GradientSouthwest,
        GradientWest,
        GradientNorthwest
    }

    public enum EmbossCommandDirection
    {
    }

    [Flags]
    public enum MosaicTilesCommandFlags
    {
        NoHorizontalSymmetry = 1
    }

    public enum RippleCommandType
    {
        Standard
    }

    /// <summary>
    /// Edge filter over the grey levels: one 3x3 kernel (or the larger of two for the "Both" kinds);
    /// responses under the threshold become black.
    /// </summary>
    public class EdgeDetectorCommand : RasterCommand
    {
        private static readonly int[] SobelV = { -1, 0, 1, -2, 0, 2, -1, 0, 1 }, SobelH = { -1, -2, -1, 0, 0, 0, 1, 2, 1 };
        private static readonly int[] PrewittV = { -1, 0, 1, -1, 0, 1, -1, 0, 1 }, PrewittH = { -1, -1, -1, 0, 0, 0, 1, 1, 1 };
        private static readonly int[][] Kernels =
        {
            SobelV, SobelH, null, PrewittV, PrewittH, null,
            new[] { 0, 0, 0, -1, 2, -1, 0, 0, 0 }, new[] { 0, -1, 0, 0, 2, 0, 0, -1, 0 }, new[] { -1, 0, -1, 0, 4, 0, -1, 0, -1 },
            new[] { 0, -1, 0, -1, 4, -1, 0, -1, 0 }, new[] { -1, -1, -1, -1, 8, -1, -1, -1, -1 }, new[] { 1, -2, 1, -2, 4, -2, 1, -2, 1 },
            new[] { 1, 1, 1, 1, -2, 1, -1, -1, -1 }, new[] { 1, 1, 1, -1, -2, 1, -1, -1, 1 }, new[] { -1, 1, 1, -1, -2, 1, -1, 1, 1 },
            new[] { -1, -1, 1, -1, -2, 1, 1, 1, 1 }, new[] { -1, -1, -1, 1, -2, 1, 1, 1, 1 }, new[] { 1, -1, -1, 1, -2, -1, 1, 1, 1 },
            new[] { 1, 1, -1, 1, -2, -1, 1, 1, -1 }, new[] { 1, 1, 1, 1, -2, -1, 1, -1, -1 }
        };

        public int Threshold { get; set; }
        public EdgeDetectorCommandType Filter { get; set; }

        internal override Pixels Process(Pixels source)
        {
            return PerPixel(source, (x, y) =>
            {
                int[] kernel = Kernels[(int)Filter - 1];
                double v = kernel != null ? Math.Abs(source.Convolve(x, y, kernel))
                    : Filter == EdgeDetectorCommandType.SobelBoth ? Math.Max(Math.Abs(source.Convolve(x, y, SobelV)), Math.Abs(source.Convolve(x, y, SobelH)))
                    : Math.Max(Math.Abs(source.Convolve(x, y, PrewittV)), Math.Abs(source.Convolve(x, y, PrewittH)));
                int g = v < Threshold ? 0 : Pixels.Clamp(v);
                return Pixels.Pack(Pixels.A(source[x, y]), g, g, g);
            });
        }
    }

    /// <summary>Each pixel the mean of the dimension x dimension square around it.</summary>
    public class AverageCommand : RasterCommand
    {
        private readonly int dimension;

        public AverageCommand(int dimension)
        {
            this.dimension = dimension;
        }

        internal override Pixels Process(Pixels source)
        {
            return source.BoxBlur(Math.Max(0, dimension / 2));
        }
    }

    /// <summary>Blends the source image (from sourcePoint) into the destination rectangle at opacity/255.</summary>
    public class AlphaBlendCommand : RasterCommand
    {
        private readonly RasterImage sourceImage;
        private readonly Point sourcePoint;
        private readonly Rectangle destinationRectangle;
        private readonly int opacity;

        public AlphaBlendCommand(RasterImage sourceImage, Point sourcePoint, Rectangle destinationRectangle, int opacity)
        {
            this.sourceImage = sourceImage;
            this.sourcePoint = sourcePoint;
            this.destinationRectangle = destinationRectangle;
            this.opacity = opacity;
        }

        internal override Pixels Process(Pixels source)
        {
            Pixels other = sourceImage.ReadPixels();
            Rectangle r = Rectangle.Intersect(destinationRectangle, new Rectangle(0, 0, source.Width, source.Height));
            for (int y = r.Top; y < r.Bottom; y++)
                for (int x = r.Left; x < r.Right; x++)
                {
                    int sx = sourcePoint.X + x - destinationRectangle.X, sy = sourcePoint.Y + y - destinationRectangle.Y;
                    if (other.Inside(sx, sy))
                        source[x, y] = Pixels.Blend(source[x, y], other[sx, sy], opacity / 255.0);
                }
            return source;
        }
    }

    /// <summary>Oil paint: each pixel takes the mean colour of the most common brightness around it (dimension square).</summary>
    public class OilifyCommand : RasterCommand
    {
        private readonly int dimension;

        public OilifyCommand(int dimension)
        {
            this.dimension = dimension;
        }

        internal override Pixels Process(Pixels source)
        {
            int radius = Math.Max(1, dimension / 2), step = 1 + radius / 4;
            return PerPixel(source, (x, y) =>
            {
                int[] count = new int[16], r = new int[16], g = new int[16], b = new int[16];
                for (int dy = -radius; dy <= radius; dy += step)
                    for (int dx = -radius; dx <= radius; dx += step)
                    {
                        int c = source.Clamped(x + dx, y + dy), bin = Pixels.Gray(c) / 16;
                        count[bin]++;
                        r[bin] += Pixels.R(c);
                        g[bin] += Pixels.G(c);
                        b[bin] += Pixels.B(c);
                    }
                int best = 0;
                for (int i = 1; i < 16; i++)
                    if (count[i] > count[best])
                        best = i;
                return Pixels.Pack(Pixels.A(source[x, y]), r[best] / count[best], g[best] / count[best], b[best] / count[best]);
            });
        }
    }

    /// <summary>Edges above the threshold, brightened and spread over dimension pixels, glowing on black.</summary>
    public class GlowCommand : RasterCommand
    {
        private readonly int dimension;
        private readonly int brightness;
        private readonly int threshold;

        public GlowCommand(int dimension, int brightness, int threshold)
        {
            this.dimension = dimension;
            this.brightness = brightness;
            this.threshold = threshold;
        }

        internal override Pixels Process(Pixels source)
        {
            int[] sobelV = { -1, 0, 1, -2, 0, 2, -1, 0, 1 }, sobelH = { -1, -2, -1, 0, 0, 0, 1, 2, 1 };
            Pixels edges = PerPixel(source, (x, y) =>
            {
                double m = Math.Abs(source.Convolve(x, y, sobelV)) + Math.Abs(source.Convolve(x, y, sobelH));
                double k = m < threshold ? 0 : Math.Min(1, m / 255.0) * brightness;
                int c = source[x, y];
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) * k, Pixels.G(c) * k, Pixels.B(c) * k);
            });
            Pixels halo = edges.BoxBlur(dimension);
            for (int i = 0; i < edges.Argb.Length; i++)
            {
                int e = edges.Argb[i], h = halo.Argb[i];
                edges.Argb[i] = Pixels.Pack(Pixels.A(source.Argb[i]), Pixels.R(e) + 2 * Pixels.R(h), Pixels.G(e) + 2 * Pixels.G(h), Pixels.B(e) + 2 * Pixels.B(h));
            }
            return edges;
        }
    }

    /// <summary>Wind streaks: each pixel mixed (opacity percent) with the dimension pixels upwind of it along the angle (degrees).</summary>
    public class WindCommand : RasterCommand
    {
        private readonly int dimension;
        private readonly int angle;
        private readonly int opacity;

        public WindCommand(int dimension, int angle, int opacity)
        {
            this.dimension = dimension;
            this.angle = angle;
            this.opacity = opacity;
        }

        internal override Pixels Process(Pixels source)
        {
            double dx = Math.Cos(angle * Math.PI / 180), dy = Math.Sin(angle * Math.PI / 180);
            int length = Math.Max(1, dimension);
            return PerPixel(source, (x, y) =>
            {
                double r = 0, g = 0, b = 0;
                for (int i = 1; i <= length; i++)
                {
                    int c = source.Clamped((int)Math.Round(x - dx * i), (int)Math.Round(y - dy * i));
                    r += Pixels.R(c);
                    g += Pixels.G(c);
                    b += Pixels.B(c);
                }
                int own = source[x, y];
                return Pixels.Blend(own, Pixels.Pack(Pixels.A(own), r / length, g / length, b / length), Math.Min(100, opacity) / 100.0);
            });
        }
    }

    /// <summary>
    /// Circular waves from the centre: pixels are pushed in and out along the radius by amplitude
    /// pixels, frequency waves across the image, fading by the attenuation (percent) outward.
    /// </summary>
    public class RippleCommand : RasterCommand
    {
        public int Amplitude { get; set; }
        public int Attenuation { get; set; }
        public Point CenterPoint { get; set; }
        public RasterColor FillColor { get; set; }
        public int Phase { get; set; }
        public RippleCommandType Type { get; set; }
        public int Frequency { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double maxR = Math.Max(1, Math.Sqrt(source.Width * source.Width + source.Height * source.Height) / 2);
            return Warp(source, (x, y) =>
            {
                double dx = x - CenterPoint.X, dy = y - CenterPoint.Y, r = Math.Sqrt(dx * dx + dy * dy);
                if (r == 0)
                    return new PointF(x, y);
                double shift = Amplitude * Math.Sin(2 * Math.PI * Frequency * r / maxR + Phase * Math.PI / 180) * Math.Exp(-Attenuation / 100.0 * 3 * r / maxR);
                return new PointF((float)(CenterPoint.X + dx * (r + shift) / r), (float)(CenterPoint.Y + dy * (r + shift) / r));
            }, FillColor);
        }
    }

    /// <summary>
    /// Tiles from the origin (half-tile offset rows with NoHorizontalSymmetry): the tiles colour
    /// laid over each tile at opacity percent, edges shaded where brighter than the shadow threshold,
    /// joints drawn pen-width wide in the border colour.
    /// </summary>
    public class MosaicTilesCommand : RasterCommand
    {
        public RasterColor BorderColor { get; set; }
        public MosaicTilesCommandFlags Flags { get; set; }
        public int Opacity { get; set; }
        public int TileWidth { get; set; }
        public int TileHeight { get; set; }
        public Point Origin { get; set; }
        public RasterColor TilesColor { get; set; }
        public int ShadowThreshold { get; set; }
        public int PenWidth { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(2, TileWidth), h = Math.Max(2, TileHeight), pen = Math.Max(1, PenWidth);
            return PerPixel(source, (x, y) =>
            {
                int row = (int)Math.Floor((y - Origin.Y) / (double)h);
                int shift = (Flags & MosaicTilesCommandFlags.NoHorizontalSymmetry) != 0 && row % 2 != 0 ? w / 2 : 0;
                int tx = (((x - Origin.X + shift) % w) + w) % w, ty = (((y - Origin.Y) % h) + h) % h;
                if (tx < pen || ty < pen)
                    return BorderColor.Argb;
                int c = Pixels.Blend(source[x, y], TilesColor.Argb, Opacity / 100.0);
                bool lit = tx < pen * 2 || ty < pen * 2, dark = tx >= w - pen || ty >= h - pen;
                if ((lit || dark) && Pixels.Gray(c) > ShadowThreshold)
                    c = Pixels.Blend(c, lit ? -1 : unchecked((int)0xFF000000), 0.35);
                return c;
            });
        }
    }

    /// <summary>
    /// Rebuilds the image from cells of cellWidth x cellHeight, each a small picture of the image
    /// itself tinted to the cell's mean colour; the lightness factor (100 = as is) scales the result.
    /// </summary>
    public class PicturizeListCommand : RasterCommand
    {
        private readonly int cellWidth;
        private readonly int cellHeight;
        private readonly int lightnessFactor;

        public PicturizeListCommand(int cellWidth, int cellHeight, int lightnessFactor)
        {
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
            this.lightnessFactor = lightnessFactor;
        }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(1, cellWidth), h = Math.Max(1, cellHeight);
            Pixels mean = source.BoxBlur(Math.Max(w, h) / 2);
            double k = lightnessFactor / 100.0;
            return PerPixel(source, (x, y) =>
            {
                int cell = mean[Math.Min(source.Width - 1, x / w * w + w / 2), Math.Min(source.Height - 1, y / h * h + h / 2)];
                int tile = source[(x % w) * source.Width / w, (y % h) * source.Height / h];
                double t = Pixels.Gray(tile) / 128.0 * k;
                return Pixels.Pack(Pixels.A(source[x, y]), Pixels.R(cell) * t, Pixels.G(cell) * t, Pixels.B(cell) * t);
            });
        }
    }
}
