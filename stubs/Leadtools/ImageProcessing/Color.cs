// Stands in for Leadtools.ImageProcessing.Color of the Leadtools imaging library: the colour
// commands (intensity, contrast, saturation, hue, tint, gamma, grayscale, invert, posterize, swap,
// balance, histogram, histogram contrast and equalize, auto colour level), done exactly per pixel.
using System;
using Leadtools.ImageProcessing;

namespace Leadtools.ImageProcessing.Color
{
    public enum AutoColorLevelCommandType
    {
        Level,
        Contrast,
        Intensity
    }

    [Flags]
    public enum AutoColorLevelCommandFlags
    {
        None = 0,
        StretchIntensity = 1
    }

    public enum SwapColorsCommandType
    {
        RedGreen,
        RedBlue,
        GreenBlue,
        RedGreenBlueRed,
        RedBlueGreenRed
    }

    public enum HistogramEqualizeType
    {
        Rgb,
        Yuv,
        Gray
    }

    public enum HistogramCommandFlags
    {
        Master
    }

    /// <summary>Shared helpers of the colour commands: lookup tables, HSL and histograms.</summary>
    internal static class ColorMath
    {
        public static byte[] Table(Func<int, double> f)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
                table[i] = (byte)Pixels.Clamp(f(i));
            return table;
        }

        public static void ApplyTables(Pixels p, byte[] red, byte[] green, byte[] blue)
        {
            p.Map(c => Pixels.Pack(Pixels.A(c), red[Pixels.R(c)], green[Pixels.G(c)], blue[Pixels.B(c)]));
        }

        public static void ToHsl(int c, out double h, out double s, out double l)
        {
            double r = Pixels.R(c) / 255.0, g = Pixels.G(c) / 255.0, b = Pixels.B(c) / 255.0;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), d = max - min;
            l = (max + min) / 2;
            s = d == 0 ? 0 : d / (1 - Math.Abs(2 * l - 1));
            h = d == 0 ? 0 : max == r ? 60 * (((g - b) / d + 6) % 6) : max == g ? 60 * ((b - r) / d + 2) : 60 * ((r - g) / d + 4);
        }

        public static int FromHsl(int alpha, double h, double s, double l)
        {
            h = ((h % 360) + 360) % 360;
            s = Math.Max(0, Math.Min(1, s));
            double c = (1 - Math.Abs(2 * l - 1)) * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = l - c / 2;
            double r = h < 60 ? c : h < 120 ? x : h < 180 ? 0 : h < 240 ? 0 : h < 300 ? x : c;
            double g = h < 60 ? x : h < 120 ? c : h < 180 ? c : h < 240 ? x : 0;
            double b = h < 60 ? 0 : h < 120 ? 0 : h < 180 ? x : h < 240 ? c : h < 300 ? c : x;
            return Pixels.Pack(alpha, (r + m) * 255, (g + m) * 255, (b + m) * 255);
        }

        public static int[] Histogram(Pixels p, Func<int, int> channel)
        {
            int[] counts = new int[256];
            foreach (int c in p.Argb)
                counts[channel(c)]++;
            return counts;
        }

        /// <summary>The cumulative table that spreads the histogram evenly over 0..255.</summary>
        public static byte[] Equalize(int[] counts)
        {
            long total = 0, running = 0;
            foreach (int n in counts)
                total += n;
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                running += counts[i];
                table[i] = (byte)(total == 0 ? i : running * 255 / total);
            }
            return table;
        }

        /// <summary>The levels below which blackClip and above which whiteClip tenths of a percent of the pixels lie.</summary>
        public static void ClipLevels(int[] counts, int blackClip, int whiteClip, out int low, out int high)
        {
            long total = 0;
            foreach (int n in counts)
                total += n;
            long below = 0, above = 0;
            for (low = 0; low < 255 && (below += counts[low]) <= total * blackClip / 1000; low++) { }
            for (high = 255; high > low && (above += counts[high]) <= total * whiteClip / 1000; high--) { }
        }
    }

    /// <summary>Brightness change in tenths of a percent (-1000..1000).</summary>
    public class ChangeIntensityCommand : RasterCommand
    {
        private readonly int brightness;

        public ChangeIntensityCommand(int brightness)
        {
            this.brightness = brightness;
        }

        internal override Pixels Process(Pixels source)
        {
            byte[] t = ColorMath.Table(v => brightness >= 0 ? v + (255 - v) * brightness / 1000.0 : v * (1000 + brightness) / 1000.0);
            ColorMath.ApplyTables(source, t, t, t);
            return source;
        }
    }

    /// <summary>Contrast change in tenths of a percent (-1000..1000) around mid grey.</summary>
    public class ChangeContrastCommand : RasterCommand
    {
        private readonly int contrast;

        public ChangeContrastCommand(int contrast)
        {
            this.contrast = contrast;
        }

        internal override Pixels Process(Pixels source)
        {
            double factor = contrast >= 0 ? 1000.0 / Math.Max(1, 1000 - contrast) : (1000.0 + contrast) / 1000.0;
            byte[] t = ColorMath.Table(v => 127.5 + (v - 127.5) * factor);
            ColorMath.ApplyTables(source, t, t, t);
            return source;
        }
    }

    /// <summary>Saturation change in tenths of a percent (-1000 grey .. 1000 doubled).</summary>
    public class ChangeSaturationCommand : RasterCommand
    {
        private readonly int change;

        public ChangeSaturationCommand(int change)
        {
            this.change = change;
        }

        internal override Pixels Process(Pixels source)
        {
            source.Map(c =>
            {
                double h, s, l;
                ColorMath.ToHsl(c, out h, out s, out l);
                return ColorMath.FromHsl(Pixels.A(c), h, s * (1000 + change) / 1000.0, l);
            });
            return source;
        }
    }

    /// <summary>Turns every hue by the angle in degrees.</summary>
    public class ChangeHueCommand : RasterCommand
    {
        private readonly int angle;

        public ChangeHueCommand(int angle)
        {
            this.angle = angle;
        }

        internal override Pixels Process(Pixels source)
        {
            source.Map(c =>
            {
                double h, s, l;
                ColorMath.ToHsl(c, out h, out s, out l);
                return ColorMath.FromHsl(Pixels.A(c), h + angle, s, l);
            });
            return source;
        }
    }

    /// <summary>
    /// Moves the colours whose hue lies near angle A (hundredths of a degree) toward angle B: a hue
    /// at A turns fully to B, the opposite hue stays.
    /// </summary>
    public class AdjustTintCommand : RasterCommand
    {
        private readonly int angleA;
        private readonly int angleB;

        public AdjustTintCommand(int angleA, int angleB)
        {
            this.angleA = angleA;
            this.angleB = angleB;
        }

        internal override Pixels Process(Pixels source)
        {
            double a = angleA / 100.0, turn = (angleB - angleA) / 100.0;
            source.Map(c =>
            {
                double h, s, l;
                ColorMath.ToHsl(c, out h, out s, out l);
                double weight = (1 + Math.Cos((h - a) * Math.PI / 180)) / 2;
                return ColorMath.FromHsl(Pixels.A(c), h + turn * weight, s, l);
            });
            return source;
        }
    }

    /// <summary>Gamma correction; the value is gamma times 100 (100 leaves the image as it is).</summary>
    public class GammaCorrectCommand : RasterCommand
    {
        private readonly int gamma;

        public GammaCorrectCommand(int gamma)
        {
            this.gamma = gamma;
        }

        internal override Pixels Process(Pixels source)
        {
            double exponent = 100.0 / Math.Max(1, gamma);
            byte[] t = ColorMath.Table(v => 255 * Math.Pow(v / 255.0, exponent));
            ColorMath.ApplyTables(source, t, t, t);
            return source;
        }
    }

    /// <summary>Grey from luminance, quantised to the given bits per pixel (8, 12 or 16).</summary>
    public class GrayscaleCommand : RasterCommand
    {
        private readonly int bitsPerPixel;

        public GrayscaleCommand(int bitsPerPixel)
        {
            this.bitsPerPixel = bitsPerPixel;
        }

        internal override Pixels Process(Pixels source)
        {
            int levels = 1 << Math.Min(8, bitsPerPixel);
            source.Map(c =>
            {
                int g = Pixels.Gray(c) * levels / 256 * 255 / (levels - 1);
                return Pixels.Pack(Pixels.A(c), g, g, g);
            });
            return source;
        }
    }

    public class InvertCommand : RasterCommand
    {
        internal override Pixels Process(Pixels source)
        {
            source.Map(c => c ^ 0x00FFFFFF);
            return source;
        }
    }

    /// <summary>Reduces each channel to the given number of levels (2..64).</summary>
    public class PosterizeCommand : RasterCommand
    {
        private readonly int levels;

        public PosterizeCommand(int levels)
        {
            this.levels = levels;
        }

        internal override Pixels Process(Pixels source)
        {
            int n = Math.Max(2, levels);
            byte[] t = ColorMath.Table(v => Math.Min(n - 1, v * n / 256) * 255.0 / (n - 1));
            ColorMath.ApplyTables(source, t, t, t);
            return source;
        }
    }

    /// <summary>Exchanges two channels, or turns all three round (RedGreenBlueRed: red goes to green, green to blue, blue to red).</summary>
    public class SwapColorsCommand : RasterCommand
    {
        private readonly SwapColorsCommandType type;

        public SwapColorsCommand(SwapColorsCommandType type)
        {
            this.type = type;
        }

        internal override Pixels Process(Pixels source)
        {
            source.Map(c =>
            {
                int a = Pixels.A(c), r = Pixels.R(c), g = Pixels.G(c), b = Pixels.B(c);
                switch (type)
                {
                    case SwapColorsCommandType.RedGreen: return Pixels.Pack(a, g, r, b);
                    case SwapColorsCommandType.RedBlue: return Pixels.Pack(a, b, g, r);
                    case SwapColorsCommandType.GreenBlue: return Pixels.Pack(a, r, b, g);
                    case SwapColorsCommandType.RedGreenBlueRed: return Pixels.Pack(a, b, r, g);
                    default: return Pixels.Pack(a, g, b, r);
                }
            });
            return source;
        }
    }

    /// <summary>How much of the old red, green and blue goes into one new channel.</summary>
    public class BalanceColorCommandFactor
    {
        public BalanceColorCommandFactor(double toRed, double toGreen, double toBlue)
        {
            ToRed = toRed;
            ToGreen = toGreen;
            ToBlue = toBlue;
        }

        internal double ToRed { get; private set; }
        internal double ToGreen { get; private set; }
        internal double ToBlue { get; private set; }

        internal double Of(int c)
        {
            return Pixels.R(c) * ToRed + Pixels.G(c) * ToGreen + Pixels.B(c) * ToBlue;
        }
    }

    /// <summary>Each new channel is the mix of the old channels its factor gives.</summary>
    public class BalanceColorsCommand : RasterCommand
    {
        public BalanceColorCommandFactor RedFactor { get; set; } = new BalanceColorCommandFactor(1, 0, 0);
        public BalanceColorCommandFactor GreenFactor { get; set; } = new BalanceColorCommandFactor(0, 1, 0);
        public BalanceColorCommandFactor BlueFactor { get; set; } = new BalanceColorCommandFactor(0, 0, 1);

        internal override Pixels Process(Pixels source)
        {
            source.Map(c => Pixels.Pack(Pixels.A(c), RedFactor.Of(c), GreenFactor.Of(c), BlueFactor.Of(c)));
            return source;
        }
    }

    /// <summary>Counts the pixels of each level (Master: luminance); leaves the image as it is.</summary>
    public class HistogramCommand : RasterCommand
    {
        public HistogramCommandFlags Channel { get; set; }
        public int[] Histogram { get; private set; }

        public override RasterImageChangedFlags Run(RasterImage image)
        {
            OnProgress(0);
            Histogram = ColorMath.Histogram(image.ReadPixels(), Pixels.Gray);
            OnProgress(100);
            return RasterImageChangedFlags.None;
        }

        internal override Pixels Process(Pixels source)
        {
            return source;
        }
    }

    /// <summary>
    /// Stretches (positive) or squeezes (negative) the levels away from or toward the middle of the
    /// levels in use; the change is in percent (-100 flat .. 100 doubled).
    /// </summary>
    public class HistogramContrastCommand : RasterCommand
    {
        private readonly int change;

        public HistogramContrastCommand(int change)
        {
            this.change = change;
        }

        internal override Pixels Process(Pixels source)
        {
            int low, high;
            ColorMath.ClipLevels(ColorMath.Histogram(source, Pixels.Gray), 0, 0, out low, out high);
            double mid = (low + high) / 2.0, factor = Math.Max(0, 1 + change / 100.0);
            byte[] t = ColorMath.Table(v => mid + (v - mid) * factor);
            ColorMath.ApplyTables(source, t, t, t);
            return source;
        }
    }

    /// <summary>Spreads the levels evenly: per channel (Rgb), on luminance keeping the colour (Yuv), or to grey (Gray).</summary>
    public class HistogramEqualizeCommand : RasterCommand
    {
        private readonly HistogramEqualizeType type;

        public HistogramEqualizeCommand(HistogramEqualizeType type)
        {
            this.type = type;
        }

        internal override Pixels Process(Pixels source)
        {
            if (type == HistogramEqualizeType.Rgb)
            {
                ColorMath.ApplyTables(source, ColorMath.Equalize(ColorMath.Histogram(source, Pixels.R)),
                    ColorMath.Equalize(ColorMath.Histogram(source, Pixels.G)), ColorMath.Equalize(ColorMath.Histogram(source, Pixels.B)));
                return source;
            }
            byte[] t = ColorMath.Equalize(ColorMath.Histogram(source, Pixels.Gray));
            source.Map(c =>
            {
                int y = Pixels.Gray(c), ny = t[y];
                if (type == HistogramEqualizeType.Gray)
                    return Pixels.Pack(Pixels.A(c), ny, ny, ny);
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) + ny - y, Pixels.G(c) + ny - y, Pixels.B(c) + ny - y);
            });
            return source;
        }
    }

    /// <summary>
    /// Clips the darkest blackClip and brightest whiteClip tenths of a percent and stretches the rest
    /// over 0..255: per channel (Level), the same for all channels (Contrast) or on luminance only
    /// (Intensity). StretchIntensity stretches the luminance afterwards as well.
    /// </summary>
    public class AutoColorLevelCommand : RasterCommand
    {
        private readonly int blackClip;
        private readonly int whiteClip;
        private readonly AutoColorLevelCommandType type;
        private readonly AutoColorLevelCommandFlags flags;

        public AutoColorLevelCommand(int blackClip, int whiteClip, AutoColorLevelCommandType type, AutoColorLevelCommandFlags flags)
        {
            this.blackClip = blackClip;
            this.whiteClip = whiteClip;
            this.type = type;
            this.flags = flags;
        }

        private byte[] Stretch(Pixels p, Func<int, int> channel)
        {
            int low, high;
            ColorMath.ClipLevels(ColorMath.Histogram(p, channel), blackClip, whiteClip, out low, out high);
            return ColorMath.Table(v => (v - low) * 255.0 / Math.Max(1, high - low));
        }

        private void StretchIntensity(Pixels p)
        {
            byte[] t = Stretch(p, Pixels.Gray);
            p.Map(c =>
            {
                int y = Pixels.Gray(c);
                double k = y == 0 ? 1 : t[y] / (double)y;
                return Pixels.Pack(Pixels.A(c), Pixels.R(c) * k, Pixels.G(c) * k, Pixels.B(c) * k);
            });
        }

        internal override Pixels Process(Pixels source)
        {
            if (type == AutoColorLevelCommandType.Level)
                ColorMath.ApplyTables(source, Stretch(source, Pixels.R), Stretch(source, Pixels.G), Stretch(source, Pixels.B));
            else if (type == AutoColorLevelCommandType.Contrast)
            {
                byte[] t = Stretch(source, Pixels.Gray);
                ColorMath.ApplyTables(source, t, t, t);
            }
            if (type == AutoColorLevelCommandType.Intensity || (flags & AutoColorLevelCommandFlags.StretchIntensity) != 0)
                StretchIntensity(source);
            return source;
        }
    }
}
