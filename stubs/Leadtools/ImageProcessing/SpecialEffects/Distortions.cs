// Stands in for the distorting commands of Leadtools.ImageProcessing.SpecialEffects (Leadtools
// imaging library): bend, punch, zigzag, radial wave, zoom wave, ocean, cylinder, polar, glass,
// radial and zoom blur, ring, plane. Each moves pixels by a simple formula its parameters drive.
using System;
using System.Drawing;
using Leadtools.ImageProcessing;

namespace Leadtools.ImageProcessing.SpecialEffects
{
    internal static class Geometry
    {
        /// <summary>Distance from the centre to the farthest corner.</summary>
        public static double MaxRadius(Pixels p, Point c)
        {
            double dx = Math.Max(c.X, p.Width - c.X), dy = Math.Max(c.Y, p.Height - c.Y);
            return Math.Max(1, Math.Sqrt(dx * dx + dy * dy));
        }

        public static PointF FromPolar(Point c, double r, double a)
        {
            return new PointF((float)(c.X + r * Math.Cos(a)), (float)(c.Y + r * Math.Sin(a)));
        }

        /// <summary>Warps by a change of radius and angle around the centre: <paramref name="polar"/> gets (r, a) and gives the source (r, a).</summary>
        public static Pixels Radial(RasterCommand command, Pixels source, Point c, RasterColor fill, WarpEdge edge, Func<double, double, double[]> polar)
        {
            return command.Warp(source, (x, y) =>
            {
                double dx = x - c.X, dy = y - c.Y;
                double[] s = polar(Math.Sqrt(dx * dx + dy * dy), Math.Atan2(dy, dx));
                return FromPolar(c, s[0], s[1]);
            }, fill, edge);
        }
    }

    /// <summary>Bulges (Value &gt; 0) or hollows (&lt; 0) the circle round the centre that reaches the nearest edge; Value -100..100.</summary>
    public class BendCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Value { get; set; }
        public RasterColor FillColor { get; set; }
        public BendCommandFlags Flags { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double radius = Math.Max(1, Math.Min(source.Width, source.Height) / 2.0), power = Math.Pow(2, Value / 50.0);
            return Geometry.Radial(this, source, CenterPoint, FillColor, WarpEdge.Fill,
                (r, a) => new[] { r >= radius ? r : radius * Math.Pow(r / radius, power), a });
        }
    }

    /// <summary>Pinches the centre in (Value &gt; 0) or pushes it out (&lt; 0); Stress narrows the pinch toward the centre.</summary>
    public class PunchCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Value { get; set; }
        public int Stress { get; set; }
        public RasterColor FillColor { get; set; }
        public PunchCommandFlags Flags { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double radius = Math.Max(1, Math.Min(source.Width, source.Height) / 2.0);
            return Geometry.Radial(this, source, CenterPoint, FillColor, WarpEdge.Fill,
                (r, a) => new[] { r >= radius ? r : r * (1 + Value / 100.0 * Math.Pow(1 - r / radius, Math.Max(1, Stress))), a });
        }
    }

    /// <summary>
    /// Waves from the centre: along the radius (OutFromCenter) or round it (AroundCenter) by
    /// amplitude pixels, frequency waves to the farthest corner, fading outward by the attenuation
    /// (percent); uncovered pixels take the fill colour, stay (NoChange) or wrap (Repeat).
    /// </summary>
    public class ZigZagCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Amplitude { get; set; }
        public int Attenuation { get; set; }
        public RasterColor FillColor { get; set; }
        public int Frequency { get; set; }
        public ZigZagCommandFlags Flags { get; set; }
        public int Phase { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double maxR = Geometry.MaxRadius(source, CenterPoint);
            WarpEdge edge = (Flags & ZigZagCommandFlags.NoChange) != 0 ? WarpEdge.Keep : (Flags & ZigZagCommandFlags.Repeat) != 0 ? WarpEdge.Wrap : WarpEdge.Fill;
            bool around = (Flags & ZigZagCommandFlags.AroundCenter) != 0;
            return Geometry.Radial(this, source, CenterPoint, FillColor, edge, (r, a) =>
            {
                double wave = Amplitude * Math.Sin(2 * Math.PI * Frequency * r / maxR + Phase * Math.PI / 180) * Math.Exp(-Attenuation / 100.0 * 3 * r / maxR);
                return around ? new[] { r, a + (r > 1 ? wave / r : 0) } : new[] { r + wave, a };
            });
        }
    }

    /// <summary>
    /// Waves running out from the centre: each pixel moved along the radius by the amplitude (pixels,
    /// or percent of the wave length with Percent) over the wave length; QuadAdjust fades them toward
    /// the corners; the edges wrap with Repeat and stay with Clip.
    /// </summary>
    public class RadialWaveCommand : RasterCommand
    {
        public int Amplitude { get; set; }
        public RadialWaveCommandFlags Flags { get; set; }
        public int Phase { get; set; }
        public int WaveLength { get; set; }
        public Point CenterPoint { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double length = Math.Max(1, WaveLength), amplitude = (Flags & RadialWaveCommandFlags.Percent) != 0 ? Amplitude * length / 100.0 : Amplitude;
            double maxR = Geometry.MaxRadius(source, CenterPoint);
            WarpEdge edge = (Flags & RadialWaveCommandFlags.Repeat) != 0 ? WarpEdge.Wrap : WarpEdge.Keep;
            return Geometry.Radial(this, source, CenterPoint, new RasterColor(0, 0, 0), edge, (r, a) =>
            {
                double fade = (Flags & RadialWaveCommandFlags.QuadAdjust) != 0 ? 1 - r / maxR : 1;
                return new[] { r + amplitude * fade * Math.Sin(2 * Math.PI * r / length + Phase * Math.PI / 180), a };
            });
        }
    }

    /// <summary>Zooms by the zoom factor (percent) round the centre with a sine (Zoom) or cosine (Cos) ripple of amplitude pixels and frequency waves.</summary>
    public class ZoomWaveCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Amplitude { get; set; }
        public RasterColor FillColor { get; set; }
        public int Frequency { get; set; }
        public int Phase { get; set; }
        public ZoomWaveCommandType Type { get; set; }
        public int ZoomFactor { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double maxR = Geometry.MaxRadius(source, CenterPoint), zoom = 1 + ZoomFactor / 100.0;
            return Geometry.Radial(this, source, CenterPoint, FillColor, WarpEdge.Fill, (r, a) =>
            {
                double angle = 2 * Math.PI * Frequency * r / maxR + Phase * Math.PI / 180;
                double wave = Type == ZoomWaveCommandType.Cos ? Math.Cos(angle) * (r / maxR) : Math.Sin(angle);
                return new[] { r / zoom + Amplitude * wave, a };
            });
        }
    }

    /// <summary>
    /// The top half mirrored into the bottom half as a water reflection rippled sideways by the
    /// amplitude (pixels) and frequency (waves down the reflection); LowerTransparency lets the bottom
    /// half show through it.
    /// </summary>
    public class OceanCommand : RasterCommand
    {
        public bool LowerTransparency { get; set; }
        public int Amplitude { get; set; }
        public int Frequency { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int half = source.Height / 2;
            return PerPixel(source, (x, y) =>
            {
                if (y < half)
                    return source[x, y];
                double depth = (y - half) / (double)Math.Max(1, source.Height - half);
                double sx = x + Amplitude * depth * Math.Sin(2 * Math.PI * Frequency * depth);
                int reflected = source.Sample(sx, half - 1 - (y - half), source[x, y]);
                return LowerTransparency ? Pixels.Blend(reflected, source[x, y], 0.5) : reflected;
            });
        }
    }

    /// <summary>Wraps the image round a cylinder standing upright (Horizontal) or lying (Vertical); the value (0..100) is how far round it curves.</summary>
    public class CylinderCommand : RasterCommand
    {
        private readonly int value;
        private readonly CylinderCommandType type;

        public CylinderCommand(int value, CylinderCommandType type)
        {
            this.value = value;
            this.type = type;
        }

        internal override Pixels Process(Pixels source)
        {
            bool across = type == CylinderCommandType.Horizontal;
            double half = (across ? source.Width : source.Height) / 2.0, k = Math.Min(100, Math.Max(0, value)) / 100.0;
            return Warp(source, (x, y) =>
            {
                double t = ((across ? x : y) + 0.5 - half) / half;
                double curved = Math.Asin(Math.Max(-1, Math.Min(1, t))) / (Math.PI / 2);
                double s = half + half * (t + (curved - t) * k) - 0.5;
                return across ? new PointF((float)s, y) : new PointF(x, (float)s);
            }, new RasterColor(0, 0, 0));
        }
    }

    /// <summary>
    /// Clockwise / AntiClockwise: the image rolled into a disc round the centre (rows become rings,
    /// columns angles, in that turning direction); Mirror puts the top row outside; None unrolls a
    /// disc back into rows. Corners outside the disc take the fill colour.
    /// </summary>
    public class PolarCommand : RasterCommand
    {
        private readonly RasterColor fillColor;
        private readonly PolarCommandFlags flags;

        public PolarCommand(RasterColor fillColor, PolarCommandFlags flags)
        {
            this.fillColor = fillColor;
            this.flags = flags;
        }

        internal override Pixels Process(Pixels source)
        {
            Point c = new Point(source.Width / 2, source.Height / 2);
            double maxR = Math.Min(c.X, c.Y);
            bool mirror = (flags & PolarCommandFlags.Mirror) != 0, anti = (flags & PolarCommandFlags.AntiClockwise) != 0;
            if ((flags & (PolarCommandFlags.Clockwise | PolarCommandFlags.AntiClockwise)) == 0)
                return Warp(source, (x, y) => Geometry.FromPolar(c, y * maxR / source.Height, 2 * Math.PI * x / source.Width), fillColor);
            return Warp(source, (x, y) =>
            {
                double dx = x - c.X, dy = y - c.Y, r = Math.Sqrt(dx * dx + dy * dy);
                if (r > maxR)
                    return new PointF(-10, -10);
                double a = (Math.Atan2(dy, dx) + 2 * Math.PI) % (2 * Math.PI) / (2 * Math.PI);
                double sy = r / maxR * (source.Height - 1);
                return new PointF((float)((anti ? 1 - a : a) * (source.Width - 1)), (float)(mirror ? source.Height - 1 - sy : sy));
            }, fillColor);
        }
    }

    /// <summary>Glass blocks of cellWidth x cellHeight, each showing its part of the image magnified; Filter lights the block edges.</summary>
    public class GlassEffectCommand : RasterCommand
    {
        private readonly int cellWidth;
        private readonly int cellHeight;
        private readonly GlassEffectCommandFlags flags;

        public GlassEffectCommand(int cellWidth, int cellHeight, GlassEffectCommandFlags flags)
        {
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
            this.flags = flags;
        }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(2, cellWidth), h = Math.Max(2, cellHeight);
            Pixels result = Warp(source, (x, y) =>
            {
                double cx = x / w * w + w / 2.0, cy = y / h * h + h / 2.0;
                return new PointF((float)(cx + (x - cx) * 0.5), (float)(cy + (y - cy) * 0.5));
            }, new RasterColor(0, 0, 0), (flags & GlassEffectCommandFlags.Extend) != 0 ? WarpEdge.Wrap : WarpEdge.Keep);
            if ((flags & GlassEffectCommandFlags.Filter) != 0)
                for (int y = 0; y < result.Height; y++)
                    for (int x = 0; x < result.Width; x++)
                        if (x % w == 0 || y % h == 0)
                            result[x, y] = Pixels.Blend(result[x, y], -1, 0.4);
            return result;
        }
    }

    /// <summary>Spins the image round the centre: each pixel averaged over an arc of Dimension degrees, widening outward with the stress.</summary>
    public class RadialBlurCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Dimension { get; set; }
        public int Stress { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double maxR = Geometry.MaxRadius(source, CenterPoint);
            return PerPixel(source, (x, y) =>
            {
                double dx = x - CenterPoint.X, dy = y - CenterPoint.Y, r = Math.Sqrt(dx * dx + dy * dy), a = Math.Atan2(dy, dx);
                double arc = Dimension * Math.PI / 180 * Math.Pow(r / maxR, 1 / Math.Max(1.0, Stress / 10.0));
                return Streak(source, source[x, y], i => Geometry.FromPolar(CenterPoint, r, a + arc * (i / 8.0 - 0.5)));
            });
        }

        /// <summary>The mean of nine samples along a path.</summary>
        internal static int Streak(Pixels source, int own, Func<int, PointF> at)
        {
            double r = 0, g = 0, b = 0;
            for (int i = 0; i <= 8; i++)
            {
                PointF p = at(i);
                int c = source.Clamped((int)Math.Round(p.X), (int)Math.Round(p.Y));
                r += Pixels.R(c);
                g += Pixels.G(c);
                b += Pixels.B(c);
            }
            return Pixels.Pack(Pixels.A(own), r / 9, g / 9, b / 9);
        }
    }

    /// <summary>Zooms toward the centre: each pixel averaged along the line to the centre over Dimension pixels, longer outward with the stress.</summary>
    public class ZoomBlurCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Dimension { get; set; }
        public int Stress { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double maxR = Geometry.MaxRadius(source, CenterPoint);
            return PerPixel(source, (x, y) =>
            {
                double dx = x - CenterPoint.X, dy = y - CenterPoint.Y, r = Math.Sqrt(dx * dx + dy * dy);
                if (r < 1)
                    return source[x, y];
                double length = Dimension * Math.Pow(r / maxR, 1 / Math.Max(1.0, Stress / 10.0));
                return RadialBlurCommand.Streak(source, source[x, y], i => new PointF((float)(x - dx / r * length * i / 8), (float)(y - dy / r * length * i / 8)));
            });
        }
    }

    /// <summary>
    /// Rings of Radius pixels round the origin (RingCount of them; WrapLast stretches the last to
    /// the corners), each turned by its number times the angle (hundredths of a degree), every other
    /// one backward with Direction, jittered by Randomize; ring seams drawn in the colour unless
    /// NoSeamPoints.
    /// </summary>
    public class RingEffectCommand : RasterCommand
    {
        public Point Origin { get; set; }
        public int Angle { get; set; }
        public RingEffectCommandFlags Flags { get; set; }
        public int Radius { get; set; }
        public int Randomize { get; set; }
        public int RingCount { get; set; }
        public RasterColor Color { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int width = Math.Max(1, Radius), count = Math.Max(1, RingCount);
            Random random = new Random(Randomize);
            double[] turn = new double[count];
            for (int i = 0; i < count; i++)
                turn[i] = ((Flags & RingEffectCommandFlags.Direction) != 0 && i % 2 == 1 ? -1 : 1) * (i + 1) * Angle / 100.0 * Math.PI / 180
                    + (random.NextDouble() - 0.5) * Randomize * Math.PI / 180;
            bool seams = (Flags & RingEffectCommandFlags.NoSeamPoints) == 0;
            return PerPixel(source, (x, y) =>
            {
                double dx = x - Origin.X, dy = y - Origin.Y, r = Math.Sqrt(dx * dx + dy * dy);
                int ring = (int)(r / width);
                if (ring >= count)
                {
                    if ((Flags & RingEffectCommandFlags.WrapLast) == 0)
                        return source[x, y];
                    ring = count - 1;
                }
                if (seams && r - ring * width < 1 && ring > 0)
                    return Color.Argb;
                PointF s = Geometry.FromPolar(Origin, r, Math.Atan2(dy, dx) - turn[ring]);
                return source.Sample(s.X, s.Y, source[x, y]);
            });
        }
    }

    /// <summary>
    /// The image laid on a plane going off to the horizon at the centre's row: ZValue sets the depth,
    /// PlaneOffset the shift along it, Repeat/Stretch tile or stretch it, PyramidAngle (hundredths of a
    /// degree) tilts the sides in; brightness goes from StartBright to EndBright percent over
    /// BrightLength rows mixed with the bright colour (BrightToDark darkens far off); above the
    /// horizon the fill colour (FillColor) or the mirrored plane.
    /// </summary>
    public class PlaneCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public RasterColor BrightColor { get; set; }
        public int BrightLength { get; set; }
        public int EndBright { get; set; }
        public RasterColor FillColor { get; set; }
        public PlaneCommandFlags Flags { get; set; }
        public int PlaneOffset { get; set; }
        public int PyramidAngle { get; set; }
        public int Repeat { get; set; }
        public int StartBright { get; set; }
        public int Stretch { get; set; }
        public int ZValue { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double z = Math.Max(1, ZValue), tilt = Math.Tan(PyramidAngle / 100.0 * Math.PI / 180);
            double stretch = (Flags & PlaneCommandFlags.Stretch) != 0 ? Math.Max(1, Stretch) / 10.0 : 1;
            int repeats = (Flags & PlaneCommandFlags.Repeat) != 0 ? Math.Max(1, Repeat) : 1;
            return PerPixel(source, (x, y) =>
            {
                int rows = y - CenterPoint.Y;
                if (rows == 0 || (rows < 0 && (Flags & PlaneCommandFlags.FillColor) != 0))
                    return FillColor.Argb;
                double depth = z * source.Height / Math.Abs(rows);
                double sx = CenterPoint.X + (x - CenterPoint.X) * depth / source.Height * stretch / (1 + tilt * depth / source.Height);
                double sy = (PlaneOffset + depth) * repeats;
                sx = ((sx % source.Width) + source.Width) % source.Width;
                sy = ((sy % source.Height) + source.Height) % source.Height;
                int c = source[(int)sx, (int)sy];
                double t = Math.Min(1, Math.Abs(rows) / (double)Math.Max(1, BrightLength));
                if ((Flags & PlaneCommandFlags.BrightToDark) != 0)
                    t = 1 - t;
                double bright = (StartBright + (EndBright - StartBright) * t) / 100.0;
                c = Pixels.Blend(c, BrightColor.Argb, Math.Max(0, Math.Min(1, bright)) * 0.5);
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) * (0.5 + bright / 2), Pixels.G(c) * (0.5 + bright / 2), Pixels.B(c) * (0.5 + bright / 2));
            });
        }
    }
}
