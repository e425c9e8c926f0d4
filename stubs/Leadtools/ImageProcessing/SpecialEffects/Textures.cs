// Stands in for the painting and texture commands of Leadtools.ImageProcessing.SpecialEffects
// (Leadtools imaging library): aging, bricks, clouds, coloured balls, coloured pencil, diffuse glow,
// star, dry, fragment, functional light, halftone, impressionist, lens flare, pixelate, plasma,
// pointillist, dice, puzzle, rev and vignette, each a simple pixel approximation its parameters drive.
using System;
using System.Drawing;
using Leadtools.ImageProcessing;

namespace Leadtools.ImageProcessing.SpecialEffects
{
    internal static class Noise
    {
        /// <summary>A repeatable pseudo-random value 0..1 for a grid point and seed.</summary>
        public static double At(int x, int y, int seed)
        {
            unchecked
            {
                uint h = (uint)(x * 374761393 + y * 668265263 + seed * 982451653);
                h = (h ^ (h >> 13)) * 1274126177;
                return ((h ^ (h >> 16)) & 0xFFFFFF) / (double)0xFFFFFF;
            }
        }

        /// <summary>Smoothly interpolated value noise with the given cell size.</summary>
        public static double Smooth(double x, double y, double cell, int seed)
        {
            double fx = x / cell, fy = y / cell;
            int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
            double tx = fx - x0, ty = fy - y0;
            tx = tx * tx * (3 - 2 * tx);
            ty = ty * ty * (3 - 2 * ty);
            double top = At(x0, y0, seed) + (At(x0 + 1, y0, seed) - At(x0, y0, seed)) * tx;
            double bottom = At(x0, y0 + 1, seed) + (At(x0 + 1, y0 + 1, seed) - At(x0, y0 + 1, seed)) * tx;
            return top + (bottom - top) * ty;
        }

        /// <summary>Draws a filled disc of colour c at opacity into p.</summary>
        public static void Disc(Pixels p, double cx, double cy, double radius, int c, double opacity)
        {
            for (int y = (int)(cy - radius); y <= cy + radius; y++)
                for (int x = (int)(cx - radius); x <= cx + radius; x++)
                    if (p.Inside(x, y) && (x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius)
                        p[x, y] = Pixels.Blend(p[x, y], c, opacity);
        }
    }

    /// <summary>
    /// Old film: vertical and horizontal scratches up to the maximum length, pits up to the maximum
    /// size at the pits density (per 10,000 pixels), dust at the dust density (AddDust); each in its
    /// colour where its flag is set, otherwise black (pits, dust) or white (scratches).
    /// </summary>
    public class AgingCommand : RasterCommand
    {
        public RasterColor DustColor { get; set; }
        public int DustDensity { get; set; }
        public AgingCommandFlags Flags { get; set; }
        public int HorizontalScratchCount { get; set; }
        public int MaximumPitSize { get; set; }
        public int MaximumScratchLength { get; set; }
        public RasterColor PitsColor { get; set; }
        public int PitsDensity { get; set; }
        public RasterColor ScratchColor { get; set; }
        public int VerticalScratchCount { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Random random = new Random(HorizontalScratchCount * 31 + VerticalScratchCount * 17 + PitsDensity + DustDensity);
            int black = unchecked((int)0xFF000000);
            int scratch = (Flags & AgingCommandFlags.ScratchColor) != 0 ? ScratchColor.Argb : -1;
            int pits = (Flags & AgingCommandFlags.PitsColor) != 0 ? PitsColor.Argb : black;
            int dust = (Flags & AgingCommandFlags.DustColor) != 0 ? DustColor.Argb : black;
            int length = Math.Max(1, MaximumScratchLength);
            for (int i = 0; i < VerticalScratchCount + HorizontalScratchCount; i++)
            {
                bool vertical = i < VerticalScratchCount;
                int at = random.Next(vertical ? source.Width : source.Height), start = random.Next(vertical ? source.Height : source.Width), n = random.Next(length / 2, length + 1);
                for (int j = start; j < start + n; j++)
                {
                    int x = vertical ? at : j, y = vertical ? j : at;
                    if (source.Inside(x, y))
                        source[x, y] = Pixels.Blend(source[x, y], scratch, 0.8);
                }
            }
            int area = source.Width * source.Height / 10000 + 1;
            for (int i = 0; i < PitsDensity * area; i++)
                Noise.Disc(source, random.Next(source.Width), random.Next(source.Height), random.Next(1, Math.Max(2, MaximumPitSize)) / 2.0, pits, 0.9);
            if ((Flags & AgingCommandFlags.AddDust) != 0)
                for (int i = 0; i < DustDensity * area * 4; i++)
                    source[random.Next(source.Width), random.Next(source.Height)] = dust;
            return source;
        }
    }

    /// <summary>
    /// Bricks of BricksWidth x BricksHeight, each row shifted by RowDifference, joints MortarWidth
    /// wide (MortarColor with ColoredMortar, else darkened), brick edges EdgeWidth wide lit from
    /// ShadeAngle (degrees, SmoothedInEdges fades them), roughness noise over bricks and mortar.
    /// </summary>
    public class BricksTextureCommand : RasterCommand
    {
        public int BricksHeight { get; set; }
        public int BricksWidth { get; set; }
        public int EdgeWidth { get; set; }
        public int MortarWidth { get; set; }
        public int RowDifference { get; set; }
        public int ShadeAngle { get; set; }
        public BricksTextureCommandFlags Flags { get; set; }
        public RasterColor MortarColor { get; set; }
        public int MortarRoughness { get; set; }
        public int MortarRoughnessEvenness { get; set; }
        public int BricksRoughness { get; set; }
        public int BricksRoughnessEvenness { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(2, BricksWidth), h = Math.Max(2, BricksHeight), mortar = Math.Max(0, MortarWidth), edge = Math.Max(1, EdgeWidth);
            double lx = Math.Cos(ShadeAngle * Math.PI / 180), ly = -Math.Sin(ShadeAngle * Math.PI / 180);
            return PerPixel(source, (x, y) =>
            {
                int row = y / h, bx = ((x + row * RowDifference) % w + w) % w, by = y % h, c = source[x, y];
                if (bx < mortar || by < mortar)
                {
                    double rough = (Noise.Smooth(x, y, 1 + MortarRoughnessEvenness / 10.0, 7) - 0.5) * MortarRoughness;
                    int m = (Flags & BricksTextureCommandFlags.ColoredMortar) != 0 ? MortarColor.Argb : Pixels.Blend(c, unchecked((int)0xFF000000), 0.6);
                    return Pixels.Pack(Pixels.A(c), Pixels.R(m) + rough, Pixels.G(m) + rough, Pixels.B(m) + rough);
                }
                double shade = 0;
                int fromLeft = bx - mortar, fromTop = by - mortar, fromRight = w - 1 - bx, fromBottom = h - 1 - by;
                if (fromLeft < edge) shade -= lx * (edge - fromLeft) / edge;
                if (fromRight < edge) shade += lx * (edge - fromRight) / edge;
                if (fromTop < edge) shade -= ly * (edge - fromTop) / edge;
                if (fromBottom < edge) shade += ly * (edge - fromBottom) / edge;
                if ((Flags & BricksTextureCommandFlags.SmoothedInEdges) != 0)
                    shade *= 0.5;
                double d = shade * 80 + (Noise.Smooth(x, y, 1 + BricksRoughnessEvenness / 10.0, 3) - 0.5) * BricksRoughness;
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) + d, Pixels.G(c) + d, Pixels.B(c) + d);
            });
        }
    }

    /// <summary>
    /// Seeded fractal clouds (Frequency octaves' worth of detail, Density the size of the largest
    /// puffs) in CloudsColor over BackColor, laid over the image at Opacity percent; Fog is
    /// smoother, Turbulence folds the noise into billows.
    /// </summary>
    public class CloudsCommand : RasterCommand
    {
        public int Opacity { get; set; }
        public int Frequency { get; set; }
        public RasterColor BackColor { get; set; }
        public RasterColor CloudsColor { get; set; }
        public int Seed { get; set; }
        public int Density { get; set; }
        public CloudsCommandType Type { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int octaves = Math.Max(1, Math.Min(8, Frequency)) - (Type == CloudsCommandType.Fog ? 1 : 0);
            double cell = Math.Max(source.Width, source.Height) / (double)Math.Max(1, Density);
            return PerPixel(source, (x, y) =>
            {
                double v = 0, weight = 0, size = cell, amplitude = 1;
                for (int o = 0; o < Math.Max(1, octaves); o++, size /= 2, amplitude /= 2)
                {
                    double n = Noise.Smooth(x, y, Math.Max(1, size), Seed + o);
                    v += amplitude * (Type == CloudsCommandType.Turbulence ? Math.Abs(2 * n - 1) : n);
                    weight += amplitude;
                }
                int cloud = Pixels.Blend(BackColor.Argb, CloudsColor.Argb, v / weight);
                return Pixels.Blend(source[x, y], cloud, Opacity / 100.0);
            });
        }
    }

    /// <summary>
    /// NumberOfBalls seeded balls of Size (varied by SizeVariation percent) laid over the image,
    /// coloured from BallColors (or at random with BallRandomColors) at BallColorOpacity percent,
    /// shaded toward the ShadingColor (Shading) with a HighLightColor spot toward HighLightAngle
    /// (degrees); Ripple rings the balls; the background mixes 20% toward BackGroundColor.
    /// </summary>
    public class ColoredBallsCommand : RasterCommand
    {
        public int Ripple { get; set; }
        public RasterColor ShadingColor { get; set; }
        public RasterColor BackGroundColor { get; set; }
        public int BallColorOpacity { get; set; }
        public int BallColorOpacityVariation { get; set; }
        public ColoredBallsCommandFlags Flags { get; set; }
        public int HighLightAngle { get; set; }
        public RasterColor HighLightColor { get; set; }
        public int NumberOfBalls { get; set; }
        public int Size { get; set; }
        public int SizeVariation { get; set; }
        public RasterColor[] BallColors { get; set; }

        internal override Pixels Process(Pixels source)
        {
            source.Map(c => Pixels.Blend(c, BackGroundColor.Argb, 0.2));
            Random random = new Random(NumberOfBalls * 7 + Size);
            double hx = Math.Cos(HighLightAngle * Math.PI / 180), hy = -Math.Sin(HighLightAngle * Math.PI / 180);
            for (int i = 0; i < NumberOfBalls; i++)
            {
                double radius = Math.Max(1, Size * (1 + (random.NextDouble() - 0.5) * SizeVariation / 50.0)) / 2;
                double cx = random.NextDouble() * source.Width, cy = random.NextDouble() * source.Height;
                int color = (Flags & ColoredBallsCommandFlags.BallRandomColors) != 0 || BallColors == null || BallColors.Length == 0
                    ? Pixels.Pack(255, random.Next(256), random.Next(256), random.Next(256)) : BallColors[i % BallColors.Length].Argb;
                double opacity = Math.Max(0, Math.Min(100, BallColorOpacity + (random.NextDouble() - 0.5) * BallColorOpacityVariation)) / 100.0;
                for (int y = (int)(cy - radius); y <= cy + radius; y++)
                    for (int x = (int)(cx - radius); x <= cx + radius; x++)
                    {
                        double dx = (x - cx) / radius, dy = (y - cy) / radius, d2 = dx * dx + dy * dy;
                        if (!source.Inside(x, y) || d2 > 1)
                            continue;
                        int c = color;
                        if ((Flags & ColoredBallsCommandFlags.Shading) != 0)
                            c = Pixels.Blend(c, ShadingColor.Argb, d2 * 0.6);
                        if (Ripple > 0 && (int)(Math.Sqrt(d2) * Ripple) % 2 == 1)
                            c = Pixels.Blend(c, ShadingColor.Argb, 0.2);
                        double spot = (dx - hx * 0.4) * (dx - hx * 0.4) + (dy - hy * 0.4) * (dy - hy * 0.4);
                        c = Pixels.Blend(c, HighLightColor.Argb, Math.Max(0, 1 - spot * 8));
                        source[x, y] = Pixels.Blend(source[x, y], c, opacity);
                    }
            }
            return source;
        }
    }

    /// <summary>Coloured pencil: the colours lightened toward paper white by Ratio percent, with pencil strokes where the image changes within Dimension pixels.</summary>
    public class ColoredPencilCommand : RasterCommand
    {
        public ColoredPencilCommand()
            : this(50, 5)
        {
        }

        public ColoredPencilCommand(int ratio, int dimension)
        {
            Ratio = ratio;
            Dimension = dimension;
        }

        public int Ratio { get; set; }
        public int Dimension { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Pixels soft = source.BoxBlur(Math.Max(1, Dimension / 2));
            return PerPixel(source, (x, y) =>
            {
                int c = source[x, y], s = soft[x, y];
                double stroke = Math.Min(1, Math.Abs(Pixels.Gray(c) - Pixels.Gray(s)) / 40.0);
                int paper = Pixels.Blend(c, -1, Ratio / 100.0);
                return Pixels.Blend(paper, c, stroke);
            });
        }
    }

    /// <summary>
    /// The brights spread by SpreadAmount and glow in the glow colour by GlowAmount (-1000..1000),
    /// less so in the darks by ClearAmount, with white noise grain of WhiteNoiseRange.
    /// </summary>
    public class DiffuseGlowCommand : RasterCommand
    {
        public int ClearAmount { get; set; }
        public int GlowAmount { get; set; }
        public int SpreadAmount { get; set; }
        public RasterColor GlowColor { get; set; }
        public int WhiteNoiseRange { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Pixels spread = source.BoxBlur(1 + SpreadAmount / 50);
            return PerPixel(source, (x, y) =>
            {
                int c = source[x, y];
                double bright = Pixels.Gray(spread[x, y]) / 255.0, glow = GlowAmount / 1000.0 * bright * Math.Max(0, 1 - ClearAmount / 1000.0 * (1 - bright));
                double grain = (Noise.At(x, y, 5) - 0.5) * WhiteNoiseRange / 4.0;
                int g = GlowColor.Argb;
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) + Pixels.R(g) * glow + grain, Pixels.G(c) + Pixels.G(g) * glow + grain, Pixels.B(c) + Pixels.B(g) * glow + grain);
            });
        }
    }

    /// <summary>
    /// A star of Spoke points (SpokeDivision sets how deep the points cut) over StarWidth x
    /// StarHeight at the centre, turned by Angle (hundredths of a degree) and Phase, with a hole of
    /// HoleSize percent; filled from UpperColorFill at the top to LowerColorFill at the bottom at
    /// Opacity percent, fading outward by DistanceOpacity, round by AngleOpacity, edge by BorderOpacity.
    /// </summary>
    public class DrawStarCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Angle { get; set; }
        public int AngleOpacity { get; set; }
        public int BorderOpacity { get; set; }
        public int DistanceOpacity { get; set; }
        public DrawStarCommandFlags Flags { get; set; }
        public int HoleSize { get; set; }
        public RasterColor LowerColorFill { get; set; }
        public int Opacity { get; set; }
        public int Phase { get; set; }
        public int Spoke { get; set; }
        public int SpokeDivision { get; set; }
        public int StarHeight { get; set; }
        public int StarWidth { get; set; }
        public RasterColor UpperColorFill { get; set; }

        internal override Pixels Process(Pixels source)
        {
            int spokes = Math.Max(1, Spoke);
            double rx = Math.Max(1, StarWidth / 2.0), ry = Math.Max(1, StarHeight / 2.0), turn = (Angle / 100.0 + Phase) * Math.PI / 180;
            double inner = 1 - Math.Min(90, Math.Max(0, SpokeDivision)) / 100.0 * 0.8, hole = HoleSize / 100.0;
            return PerPixel(source, (x, y) =>
            {
                double dx = (x - CenterPoint.X) / rx, dy = (y - CenterPoint.Y) / ry, d = Math.Sqrt(dx * dx + dy * dy);
                double a = Math.Atan2(dy, dx) - turn, sector = ((a * spokes / (2 * Math.PI)) % 1 + 1) % 1;
                double edge = inner + (1 - inner) * Math.Abs(1 - 2 * sector);
                if (d > edge || d < hole * edge)
                    return source[x, y];
                double t = Math.Max(0, Math.Min(1, (y - CenterPoint.Y + ry) / (2 * ry)));
                int fill = Pixels.Blend(UpperColorFill.Argb, LowerColorFill.Argb, t);
                double opacity = Opacity / 100.0 * (1 - DistanceOpacity / 100.0 * d / edge) * (1 - AngleOpacity / 100.0 * sector);
                if (edge - d < 2)
                    opacity *= 1 - BorderOpacity / 100.0;
                return Pixels.Blend(source[x, y], fill, Math.Max(0, Math.Min(1, opacity)));
            });
        }
    }

    /// <summary>Dry brush: each pixel takes the darkest colour in the brush-size square round it.</summary>
    public class DryCommand : RasterCommand
    {
        private readonly int dimension;

        public DryCommand(int dimension)
        {
            this.dimension = dimension;
        }

        internal override Pixels Process(Pixels source)
        {
            int radius = Math.Max(1, dimension / 2), step = 1 + radius / 4;
            return PerPixel(source, (x, y) =>
            {
                int best = source[x, y];
                for (int dy = -radius; dy <= radius; dy += step)
                    for (int dx = -radius; dx <= radius; dx += step)
                    {
                        int c = source.Clamped(x + dx, y + dy);
                        if (Pixels.Gray(c) < Pixels.Gray(best))
                            best = c;
                    }
                return (best & 0x00FFFFFF) | (source[x, y] & unchecked((int)0xFF000000));
            });
        }
    }

    /// <summary>Four copies shifted by the offset (pixels) up, down, left and right, averaged and laid over the image at opacity percent.</summary>
    public class FragmentCommand : RasterCommand
    {
        private readonly int offset;
        private readonly int opacity;

        public FragmentCommand(int offset, int opacity)
        {
            this.offset = offset;
            this.opacity = opacity;
        }

        internal override Pixels Process(Pixels source)
        {
            return PerPixel(source, (x, y) =>
            {
                int[] parts = { source.Clamped(x - offset, y), source.Clamped(x + offset, y), source.Clamped(x, y - offset), source.Clamped(x, y + offset) };
                double r = 0, g = 0, b = 0;
                foreach (int c in parts)
                {
                    r += Pixels.R(c) / 4.0;
                    g += Pixels.G(c) / 4.0;
                    b += Pixels.B(c) / 4.0;
                }
                int own = source[x, y];
                return Pixels.Blend(own, Pixels.Pack(Pixels.A(own), r, g, b), opacity / 100.0);
            });
        }
    }

    /// <summary>
    /// Bands of light along Angle (hundredths of a degree) from the origin, Frequency bands across the
    /// image shifted by PhaseShift (degrees): red by RedAmplitude, green and blue by theirs with
    /// UseGreen / UseBlue. A Buffer (0..255 values) gives the band shape instead of a sine.
    /// </summary>
    public class FunctionalLightCommand : RasterCommand
    {
        public Point Origin { get; set; }
        public int Angle { get; set; }
        public int BlueAmplitude { get; set; }
        public byte[] Buffer { get; set; }
        public FunctionalLightCommandFlags Flags { get; set; }
        public int Frequency { get; set; }
        public int GreenAmplitude { get; set; }
        public int PhaseShift { get; set; }
        public int RedAmplitude { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double ux = Math.Cos(Angle / 100.0 * Math.PI / 180), uy = Math.Sin(Angle / 100.0 * Math.PI / 180), span = Math.Max(source.Width, source.Height);
            int green = (Flags & FunctionalLightCommandFlags.UseGreen) != 0 ? GreenAmplitude : 0, blue = (Flags & FunctionalLightCommandFlags.UseBlue) != 0 ? BlueAmplitude : 0;
            return PerPixel(source, (x, y) =>
            {
                double phase = ((x - Origin.X) * ux + (y - Origin.Y) * uy) / span * Frequency + PhaseShift / 360.0;
                double wave = Buffer != null && Buffer.Length > 0 ? Buffer[(int)(((phase % 1) + 1) % 1 * Buffer.Length)] / 127.5 - 1 : Math.Sin(2 * Math.PI * phase);
                int c = source[x, y];
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) + RedAmplitude * wave, Pixels.G(c) + green * wave, Pixels.B(c) + blue * wave);
            });
        }
    }

    /// <summary>Halftone dots on a grid of Dimension pixels turned by Angle (hundredths of a degree): black on white (Print) or in the image's colours on black (View).</summary>
    public class HalfToneCommand : RasterCommand
    {
        public HalfToneCommandType Type { get; set; }
        public int Angle { get; set; }
        public int Dimension { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double cell = Dimension > 1 ? Dimension : 6, ca = Math.Cos(Angle / 100.0 * Math.PI / 180), sa = Math.Sin(Angle / 100.0 * Math.PI / 180);
            Pixels soft = source.BoxBlur((int)(cell / 2));
            return PerPixel(source, (x, y) =>
            {
                double u = x * ca + y * sa, v = -x * sa + y * ca;
                double cu = (Math.Floor(u / cell) + 0.5) * cell, cv = (Math.Floor(v / cell) + 0.5) * cell;
                int c = soft.Clamped((int)(cu * ca - cv * sa), (int)(cu * sa + cv * ca));
                double darkness = 1 - Pixels.Gray(c) / 255.0, d = Math.Sqrt((u - cu) * (u - cu) + (v - cv) * (v - cv)) / (cell * 0.71);
                bool inDot = Type == HalfToneCommandType.Print ? d < Math.Sqrt(darkness) : d < Math.Sqrt(1 - darkness);
                int a = Pixels.A(source[x, y]);
                if (Type == HalfToneCommandType.Print)
                    return inDot ? Pixels.Pack(a, 0, 0, 0) : Pixels.Pack(a, 255, 255, 255);
                return inDot ? (c & 0x00FFFFFF) | (a << 24) : Pixels.Pack(a, 0, 0, 0);
            });
        }
    }

    /// <summary>Brush dabs: each pixel takes the colour of a pixel up to the horizontal and vertical stroke lengths away.</summary>
    public class ImpressionistCommand : RasterCommand
    {
        private readonly int horizontalLength;
        private readonly int verticalLength;

        public ImpressionistCommand(int horizontalLength, int verticalLength)
        {
            this.horizontalLength = horizontalLength;
            this.verticalLength = verticalLength;
        }

        internal override Pixels Process(Pixels source)
        {
            return PerPixel(source, (x, y) =>
            {
                int dx = (int)((Noise.At(x / 2, y / 2, 1) - 0.5) * 2 * horizontalLength), dy = (int)((Noise.At(x / 2, y / 2, 2) - 0.5) * 2 * verticalLength);
                return (source.Clamped(x + dx, y + dy) & 0x00FFFFFF) | (source[x, y] & unchecked((int)0xFF000000));
            });
        }
    }

    /// <summary>
    /// A lens flare at the centre in the colour: a glow of Brightness (percent) size with, for Type1
    /// a ring, Type2 rays, Type3 a ring and rays; reflections dot the line through the image centre.
    /// </summary>
    public class LensFlareCommand : RasterCommand
    {
        public Point CenterPoint { get; set; }
        public int Brightness { get; set; }
        public RasterColor Color { get; set; }
        public LensFlareCommandType Type { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double size = Math.Max(4, Math.Min(source.Width, source.Height) * Math.Max(1, Brightness) / 300.0);
            double mx = source.Width / 2.0 - CenterPoint.X, my = source.Height / 2.0 - CenterPoint.Y;
            int color = Color.Argb;
            return PerPixel(source, (x, y) =>
            {
                double dx = x - CenterPoint.X, dy = y - CenterPoint.Y, d = Math.Sqrt(dx * dx + dy * dy) / size;
                double light = Math.Exp(-d * d * 3);
                if (Type != LensFlareCommandType.Type2)
                    light += 0.5 * Math.Exp(-(d - 1.4) * (d - 1.4) * 60);
                if (Type != LensFlareCommandType.Type1)
                    light += 0.4 * Math.Pow(Math.Abs(Math.Cos(Math.Atan2(dy, dx) * 4)), 40) * Math.Exp(-d);
                for (int k = 1; k <= 3; k++)
                {
                    double gx = x - (CenterPoint.X + mx * k * 0.6), gy = y - (CenterPoint.Y + my * k * 0.6);
                    light += 0.25 * Math.Exp(-(gx * gx + gy * gy) / (size * size * 0.05 * k));
                }
                int c = source[x, y];
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) + (Pixels.R(color) + 64) * light, Pixels.G(c) + (Pixels.G(color) + 64) * light, Pixels.B(c) + (Pixels.B(color) + 64) * light);
            });
        }
    }

    /// <summary>Cells of cellWidth x cellHeight lined up on the centre point, each its mean colour (round cells with Circular), laid over the image at opacity percent.</summary>
    public class PixelateCommand : RasterCommand
    {
        private readonly int cellWidth;
        private readonly int cellHeight;
        private readonly int opacity;
        private readonly Point centerPoint;
        private readonly PixelateCommandFlags flags;

        public PixelateCommand(int cellWidth, int cellHeight, int opacity, Point centerPoint, PixelateCommandFlags flags)
        {
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
            this.opacity = opacity;
            this.centerPoint = centerPoint;
            this.flags = flags;
        }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(1, cellWidth), h = Math.Max(1, cellHeight);
            Pixels mean = source.BoxBlur(Math.Max(w, h) / 2);
            bool round = (flags & PixelateCommandFlags.Circular) != 0;
            return PerPixel(source, (x, y) =>
            {
                int cx = (int)Math.Floor((x - centerPoint.X) / (double)w) * w + centerPoint.X + w / 2, cy = (int)Math.Floor((y - centerPoint.Y) / (double)h) * h + centerPoint.Y + h / 2;
                double ex = (x - cx) / (w / 2.0 + 0.5), ey = (y - cy) / (h / 2.0 + 0.5);
                if (round && ex * ex + ey * ey > 1)
                    return source[x, y];
                int own = source[x, y];
                return Pixels.Blend(own, (mean.Clamped(cx, cy) & 0x00FFFFFF) | (own & unchecked((int)0xFF000000)), Math.Min(100, Math.Max(0, opacity)) / 100.0);
            });
        }
    }

    /// <summary>Plasma of sine waves Size pixels across, its colours turned by Shift (0..255), laid over the image at Opacity percent; the flags pick the colour mix.</summary>
    public class PlasmaCommand : RasterCommand
    {
        public int Shift { get; set; }
        public int Size { get; set; }
        public int Opacity { get; set; }
        public PlasmaCommandFlags Flags { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double size = Math.Max(1, Size);
            int order = (int)Flags & 0xF;
            bool invert = (Flags & PlasmaCommandFlags.Inverted) != 0, mirror = (Flags & PlasmaCommandFlags.Mirrored) != 0;
            return PerPixel(source, (x, y) =>
            {
                double px = mirror ? Math.Abs(x - source.Width / 2.0) : x;
                double v = Math.Sin(px / size) + Math.Sin(y / size) + Math.Sin((px + y) / size / 1.5) + Math.Sin(Math.Sqrt(px * px + y * y) / size);
                double phase = v * Math.PI / 2 + Shift * 2 * Math.PI / 256;
                double[] w = { 127.5 + 127.5 * Math.Sin(phase), 127.5 + 127.5 * Math.Sin(phase + 2.094), 127.5 + 127.5 * Math.Sin(phase + 4.189) };
                int[][] orders = { new[] { 0, 1, 2 }, new[] { 0, 2, 1 }, new[] { 1, 0, 2 }, new[] { 1, 2, 0 }, new[] { 2, 0, 1 }, new[] { 2, 1, 0 }, new[] { 0, 0, 0 } };
                int[] o = orders[Math.Min(6, order)];
                double r = w[o[0]], g = w[o[1]], b = w[o[2]];
                if (invert) { r = 255 - r; g = 255 - g; b = 255 - b; }
                int own = source[x, y];
                return Pixels.Blend(own, Pixels.Pack(Pixels.A(own), r, g, b), Opacity / 100.0);
            });
        }
    }

    /// <summary>Dots of the given size in the image's colours on the colour (UseBackgroundColor, else on the image), ringed darker with UseBorder.</summary>
    public class PointillistCommand : RasterCommand
    {
        private readonly int size;
        private readonly RasterColor color;
        private readonly PointillistCommandFlags flags;

        public PointillistCommand(int size, RasterColor color, PointillistCommandFlags flags)
        {
            this.size = size;
            this.color = color;
            this.flags = flags;
        }

        internal override Pixels Process(Pixels source)
        {
            Pixels result = source.Copy();
            if ((flags & PointillistCommandFlags.UseBackgroundColor) != 0)
                result.Map(c => (color.Argb & 0x00FFFFFF) | (c & unchecked((int)0xFF000000)));
            double radius = Math.Max(1, size) / 2.0;
            int step = Math.Max(1, (int)radius);
            for (int y = 0; y < source.Height; y += step)
                for (int x = 0; x < source.Width; x += step)
                {
                    double cx = x + (Noise.At(x, y, 3) - 0.5) * step, cy = y + (Noise.At(x, y, 4) - 0.5) * step;
                    int c = source.Clamped((int)cx, (int)cy);
                    if ((flags & PointillistCommandFlags.UseBorder) != 0)
                        Noise.Disc(result, cx, cy, radius, Pixels.Blend(c, unchecked((int)0xFF000000), 0.5), 1);
                    Noise.Disc(result, cx, cy, (flags & PointillistCommandFlags.UseBorder) != 0 ? radius * 0.75 : radius, c, 1);
                }
            return result;
        }
    }

    /// <summary>Tiles of width x height with raised (lit and shaded) edges, scattered by up to randomize percent of a tile with Scatter, joints in the colour with Border.</summary>
    public class DiceEffectCommand : RasterCommand
    {
        private readonly int width;
        private readonly int height;
        private readonly int randomize;
        private readonly DiceEffectCommandFlags flags;
        private readonly RasterColor color;

        public DiceEffectCommand(int width, int height, int randomize, DiceEffectCommandFlags flags, RasterColor color)
        {
            this.width = width;
            this.height = height;
            this.randomize = randomize;
            this.flags = flags;
            this.color = color;
        }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(4, width), h = Math.Max(4, height);
            bool scatter = (flags & DiceEffectCommandFlags.Scatter) != 0, border = (flags & DiceEffectCommandFlags.Border) != 0;
            return PerPixel(source, (x, y) =>
            {
                int tx = x / w, ty = y / h, lx = x % w, ly = y % h;
                if (border && (lx == 0 || ly == 0))
                    return color.Argb;
                int ox = scatter ? (int)((Noise.At(tx, ty, randomize) - 0.5) * w * randomize / 100.0) : 0, oy = scatter ? (int)((Noise.At(tx, ty, randomize + 1) - 0.5) * h * randomize / 100.0) : 0;
                int c = source.Clamped(x + ox, y + oy), bevel = Math.Max(1, Math.Min(w, h) / 8);
                if (lx < bevel || ly < bevel)
                    return Pixels.Blend(c, -1, 0.35);
                if (lx >= w - bevel || ly >= h - bevel)
                    return Pixels.Blend(c, unchecked((int)0xFF000000), 0.35);
                return c;
            });
        }
    }

    /// <summary>Puzzle pieces of width x height: shuffled by the randomize value (Shuffle), every other one turned over (Turn), joints in the colour (Border).</summary>
    public class PuzzleEffectCommand : RasterCommand
    {
        private readonly int width;
        private readonly int height;
        private readonly int randomize;
        private readonly PuzzleEffectCommandFlags flags;
        private readonly RasterColor color;

        public PuzzleEffectCommand(int width, int height, int randomize, PuzzleEffectCommandFlags flags, RasterColor color)
        {
            this.width = width;
            this.height = height;
            this.randomize = randomize;
            this.flags = flags;
            this.color = color;
        }

        internal override Pixels Process(Pixels source)
        {
            int w = Math.Max(4, width), h = Math.Max(4, height), across = (source.Width + w - 1) / w, down = (source.Height + h - 1) / h;
            int[] order = new int[across * down];
            for (int i = 0; i < order.Length; i++)
                order[i] = i;
            if ((flags & PuzzleEffectCommandFlags.Shuffle) != 0)
            {
                Random random = new Random(randomize);
                for (int i = order.Length - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1), t = order[i];
                    order[i] = order[j];
                    order[j] = t;
                }
            }
            return PerPixel(source, (x, y) =>
            {
                int tile = y / h * across + x / w, from = order[tile], lx = x % w, ly = y % h;
                if ((flags & PuzzleEffectCommandFlags.Border) != 0 && (lx == 0 || ly == 0))
                    return color.Argb;
                if ((flags & PuzzleEffectCommandFlags.Turn) != 0 && from % 2 == 1)
                {
                    lx = w - 1 - lx;
                    ly = h - 1 - ly;
                }
                return source.Clamped(from % across * w + lx, from / across * h + ly);
            });
        }
    }

    /// <summary>The image as horizontal lines every lineSpace rows on black, each point raised by its brightness up to maximumHeight rows.</summary>
    public class RevEffectCommand : RasterCommand
    {
        private readonly int lineSpace;
        private readonly int maximumHeight;

        public RevEffectCommand(int lineSpace, int maximumHeight)
        {
            this.lineSpace = lineSpace;
            this.maximumHeight = maximumHeight;
        }

        internal override Pixels Process(Pixels source)
        {
            Pixels result = new Pixels(source.Width, source.Height);
            result.Map(c => unchecked((int)0xFF000000));
            for (int y = 0; y < source.Height; y += Math.Max(1, lineSpace))
                for (int x = 0; x < source.Width; x++)
                {
                    int c = source[x, y], top = y - Pixels.Gray(c) * maximumHeight / 255;
                    if (result.Inside(x, top))
                        result[x, top] = c;
                }
            return result;
        }
    }

    /// <summary>
    /// Keeps an ellipse (a rectangle with OnlyRectangles) of Width x Height round the origin and
    /// turns the rest to the vignette colour, fading over Fading pixels at FadingRate (a hard edge
    /// line in the colour unless NoBorder).
    /// </summary>
    public class VignnetCommand : RasterCommand
    {
        public Point Origin { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Fading { get; set; }
        public int FadingRate { get; set; }
        public VignnetCommandFlags Flags { get; set; }
        public RasterColor VignetteColor { get; set; }

        internal override Pixels Process(Pixels source)
        {
            double rx = Math.Max(1, Width / 2.0), ry = Math.Max(1, Height / 2.0), fade = Math.Max(1, Fading), rate = Math.Max(1, FadingRate) / 10.0;
            bool rectangle = (Flags & VignnetCommandFlags.OnlyRectangles) != 0, border = (Flags & VignnetCommandFlags.NoBorder) == 0;
            return PerPixel(source, (x, y) =>
            {
                double dx = Math.Abs(x - Origin.X), dy = Math.Abs(y - Origin.Y);
                double outside = rectangle ? Math.Max(dx - rx, dy - ry) : (Math.Sqrt(dx * dx / (rx * rx) + dy * dy / (ry * ry)) - 1) * Math.Min(rx, ry);
                if (outside <= 0)
                    return source[x, y];
                if (border && outside < 1)
                    return VignetteColor.Argb;
                return Pixels.Blend(source[x, y], VignetteColor.Argb, Math.Min(1, Math.Pow(outside / fade, 1 / rate)));
            });
        }
    }
}
