// Stands in for the Graphics Mill imaging library's transforms (namespace Aurigma.GraphicsMill.Transforms):
// each one changes a bitmap's pixels as its name and properties say. Colour, level and filter transforms
// are exact; distortions and decorations are simple per-pixel approximations driven by their parameters.
using System;
using System.Drawing;

namespace Aurigma.GraphicsMill.Transforms
{
    public enum CombineMode { Alpha, Copy, CombineModeCopy = Copy, CombineModeInsert, Xor }

    public enum InterpolationMode { HighQuality, MediumQuality, High, Bicubic, Cubic, Bilinear, NearestNeighbor }

    /// <summary>Names the resize interpolation modes; no caller picks one.</summary>
    public enum ResizeInterpolationMode { }

    public enum Direction { Down, Up, Left, Right, DownLeft, DownRight, UpLeft, UpRight, Horizontal, Vertical }

    public enum Orientation { Horizontal, Vertical }

    public enum FadeType { Normal, In, Out, FadeOut, Emboss, BottomLeft }

    public enum BlurType { Gaussian, Motion }

    public enum EdgeDetectMode { Edge1, Edge2, Edge3, Edge4, Edge4b, Contour2, Contour2b, Contour3 }

    public enum WaveType { Perlin, ClassicPerlin, SinusPerlin, SkewedPerlin, BlackboardPerlin }

    public enum DistributionKind { Uniform }

    /// <summary>A transform that changes a bitmap in place.</summary>
    public abstract class BitmapTransform
    {
        public event ProgressEventHandler Progress;

        public void ApplyTransform(Bitmap bitmap)
        {
            Pixels result = Apply(bitmap.Pixels.Clone(), bitmap);
            bitmap.SetPixels(result, ResultFormat(bitmap));
        }

        /// <summary>Works on a copy of the bitmap's pixels and returns the new pixels (possibly of another size).</summary>
        internal abstract Pixels Apply(Pixels p, Bitmap bitmap);

        internal virtual PixelFormat ResultFormat(Bitmap bitmap) { return bitmap.PixelFormat; }

        internal void Report(int current, int maximum) { Progress?.Invoke(this, new ProgressEventArgs(current, maximum)); }

        internal static float Radians(float degrees) { return degrees * (float)Math.PI / 180f; }
    }

    public class AdjustHsl : BitmapTransform
    {
        /// <summary>-1..1: turns the hue by up to half a circle.</summary>
        public float Hue { get; set; }
        /// <summary>-1..1: -1 removes all colour, 1 doubles it.</summary>
        public float Saturation { get; set; }
        /// <summary>-1..1: -1 black, 1 white.</summary>
        public float Lightness { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            return p.Map(c =>
            {
                float r = Pixels.R(c) / 255f, g = Pixels.G(c) / 255f, b = Pixels.B(c) / 255f;
                float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), l = (max + min) / 2, h = 0, s = 0, d = max - min;
                if (d > 0)
                {
                    s = l > 0.5f ? d / (2 - max - min) : d / (max + min);
                    h = max == r ? (g - b) / d + (g < b ? 6 : 0) : max == g ? (b - r) / d + 2 : (r - g) / d + 4;
                    h /= 6;
                }
                h = ((h + Hue / 2) % 1 + 1) % 1;
                s = Math.Min(1, Math.Max(0, s * (1 + Saturation)));
                l = Lightness >= 0 ? l + (1 - l) * Lightness : l * (1 + Lightness);
                float q = l < 0.5f ? l * (1 + s) : l + s - l * s, pp = 2 * l - q;
                Func<float, float> hue = t =>
                {
                    t = (t % 1 + 1) % 1;
                    return t < 1 / 6f ? pp + (q - pp) * 6 * t : t < 0.5f ? q : t < 2 / 3f ? pp + (q - pp) * (2 / 3f - t) * 6 : pp;
                };
                return Pixels.Pack(Pixels.A(c), hue(h + 1 / 3f) * 255, hue(h) * 255, hue(h - 1 / 3f) * 255);
            });
        }
    }

    public class Contrast : BitmapTransform
    {
        /// <summary>-1..1: -1 flat grey, 0 unchanged, 1 four times the contrast.</summary>
        public float Amount { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            float f = (1 + Amount) * (1 + Amount);
            int[] lut = new int[256];
            for (int i = 0; i < 256; i++) lut[i] = Pixels.ClampByte((i - 127.5f) * f + 127.5f);
            return p.ApplyLut(lut, null);
        }
    }

    public class AddNoise : BitmapTransform
    {
        private readonly float _amount;
        private readonly DistributionKind _distribution;
        private readonly bool _monochrome;
        private readonly int _seed;

        /// <summary>Adds noise of up to amount (0..1) of the full range, the same on every channel when monochrome.</summary>
        public AddNoise(float amount, DistributionKind distribution, bool monochrome, int seed)
        {
            _amount = amount;
            _distribution = distribution;
            _monochrome = monochrome;
            _seed = seed;
        }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            Random random = new Random(_seed);
            float range = _amount * 255;
            return p.Map(c =>
            {
                float n = (float)(random.NextDouble() * 2 - 1) * range;
                Func<int, float> add = v => v + (_monochrome ? n : (float)(random.NextDouble() * 2 - 1) * range);
                return Pixels.Pack(Pixels.A(c), add(Pixels.R(c)), add(Pixels.G(c)), add(Pixels.B(c)));
            });
        }
    }

    public class Blur : BitmapTransform
    {
        public float Radius { get; set; } = 1;
        public BlurType Type { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            if (Type == BlurType.Gaussian) return p.Gaussian(Radius);
            int length = (int)Math.Round(Radius) * 2 + 1;
            float[] box = new float[length];
            for (int i = 0; i < length; i++) box[i] = 1f / length;
            return p.Convolve(box, true);
        }
    }

    public class UnsharpMask : BitmapTransform
    {
        public float Amount { get; set; } = 1;
        public float Radius { get; set; } = 1;
        /// <summary>0..1: differences below this part of the range are left alone.</summary>
        public float Threshold { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return Sharpen(p, Radius, Amount, Threshold); }

        internal static Pixels Sharpen(Pixels p, float radius, float amount, float threshold)
        {
            Pixels blurred = p.Gaussian(Math.Max(radius, 0.5f));
            for (int i = 0; i < p.Argb.Length; i++)
            {
                int c = p.Argb[i], b = blurred.Argb[i];
                Func<int, float> sharp = shift =>
                {
                    int v = Pixels.Ch(c, shift), d = v - Pixels.Ch(b, shift);
                    return Math.Abs(d) < threshold * 255 ? v : v + amount * d;
                };
                p.Argb[i] = Pixels.Pack(Pixels.A(c), sharp(16), sharp(8), sharp(0));
            }
            return p;
        }
    }

    public class Sharpen : BitmapTransform
    {
        /// <summary>0..100.</summary>
        public int Strength { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return UnsharpMask.Sharpen(p, 1, Strength / 25f, 0); }
    }

    public class MinimumFilter : BitmapTransform
    {
        public int Radius { get; set; } = 1;
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p.Rank(Radius, n => 0, Report); }
    }

    public class MedianFilter : BitmapTransform
    {
        public int Radius { get; set; } = 1;
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p.Rank(Radius, n => n / 2, Report); }
    }

    public class MaximumFilter : BitmapTransform
    {
        public int Radius { get; set; } = 1;
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p.Rank(Radius, n => n - 1, Report); }
    }

    public class Emboss : BitmapTransform
    {
        /// <summary>Direction of the light in degrees.</summary>
        public int Angle { get; set; }
        /// <summary>Depth of the relief in pixels.</summary>
        public int Height { get; set; } = 1;
        /// <summary>Strength of the relief (0..100).</summary>
        public int Amount { get; set; } = 50;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int dx = (int)Math.Round(Math.Cos(Radians(Angle)) * Height), dy = (int)Math.Round(-Math.Sin(Radians(Angle)) * Height);
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                float v = 128 + (Pixels.Luminance(p[x - dx, y - dy]) - Pixels.Luminance(p[x + dx, y + dy])) * Amount / 50f;
                return Pixels.Pack(Pixels.A(p[x, y]), v, v, v);
            });
        }
    }

    public class EdgeDetect : BitmapTransform
    {
        public EdgeDetectMode Mode { get; set; }

        /// <summary>Edges by Sobel (Laplacian for the "b" modes) scaled by the mode's number; contours are the edges dark on white.</summary>
        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            string name = Mode.ToString();
            float strength = name[name.Length - (name.EndsWith("b") ? 2 : 1)] - '0';
            bool laplace = name.EndsWith("b"), contour = name.StartsWith("Contour");
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                float[] e = new float[3];
                for (int ch = 0; ch < 3; ch++)
                {
                    Func<int, int, int> v = (i, j) => Pixels.Ch(p[x + i, y + j], ch * 8);
                    if (laplace) e[ch] = Math.Abs(8 * v(0, 0) - v(-1, -1) - v(0, -1) - v(1, -1) - v(-1, 0) - v(1, 0) - v(-1, 1) - v(0, 1) - v(1, 1));
                    else
                    {
                        int gx = v(1, -1) + 2 * v(1, 0) + v(1, 1) - v(-1, -1) - 2 * v(-1, 0) - v(-1, 1);
                        int gy = v(-1, 1) + 2 * v(0, 1) + v(1, 1) - v(-1, -1) - 2 * v(0, -1) - v(1, -1);
                        e[ch] = (float)Math.Sqrt(gx * gx + gy * gy) / 4;
                    }
                    e[ch] = Math.Min(255, e[ch] * strength);
                    if (contour) e[ch] = 255 - e[ch];
                }
                return Pixels.Pack(Pixels.A(p[x, y]), e[2], e[1], e[0]);
            });
        }
    }

    public class Invert : BitmapTransform
    {
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p.Map(c => c ^ 0xFFFFFF); }
    }

    public class Solarize : BitmapTransform
    {
        /// <summary>Inverts every channel level above the middle.</summary>
        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int[] lut = new int[256];
            for (int i = 0; i < 256; i++) lut[i] = i >= 128 ? 255 - i : i;
            return p.ApplyLut(lut, null);
        }
    }

    /// <summary>A 256-entry table of output levels.</summary>
    public class Lut
    {
        private int[] _table = new int[256];

        public Lut() { BuildIdentical(false); }

        public int this[int index] { get { return _table[index]; } set { _table[index] = value; } }

        internal int[] Table { get { return _table; } }

        public void BuildIdentical(bool extended)
        {
            for (int i = 0; i < 256; i++) _table[i] = i;
        }

        public void BuildFromArray(int[] values)
        {
            for (int i = 0; i < 256; i++) _table[i] = values[Math.Min(values.Length - 1, i * values.Length / 256)];
        }

        /// <summary>A natural cubic spline through the points (both axes 0..1, sorted by X).</summary>
        public void BuildFromSpline(PointF[] points, bool extended)
        {
            int n = points.Length;
            double[] second = new double[n], u = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double sig = (points[i].X - points[i - 1].X) / (points[i + 1].X - points[i - 1].X), q = sig * second[i - 1] + 2;
                second[i] = (sig - 1) / q;
                u[i] = (points[i + 1].Y - points[i].Y) / (points[i + 1].X - points[i].X) - (points[i].Y - points[i - 1].Y) / (points[i].X - points[i - 1].X);
                u[i] = (6 * u[i] / (points[i + 1].X - points[i - 1].X) - sig * u[i - 1]) / q;
            }
            second[n - 1] = 0;
            for (int k = n - 2; k >= 0; k--) second[k] = second[k] * second[k + 1] + u[k];
            for (int i = 0; i < 256; i++)
            {
                double x = i / 255.0, y;
                if (n < 2 || x <= points[0].X) y = points[0].Y;
                else if (x >= points[n - 1].X) y = points[n - 1].Y;
                else
                {
                    int k = 0;
                    while (x > points[k + 1].X) k++;
                    double h = points[k + 1].X - points[k].X, a = (points[k + 1].X - x) / h, b = (x - points[k].X) / h;
                    y = a * points[k].Y + b * points[k + 1].Y + ((a * a * a - a) * second[k] + (b * b * b - b) * second[k + 1]) * h * h / 6;
                }
                _table[i] = Pixels.ClampByte((float)(y * 255));
            }
        }
    }

    public class ApplyLut : BitmapTransform
    {
        private readonly Lut _lut;
        public ApplyLut(Lut lut) { _lut = lut; }
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p.ApplyLut(_lut.Table, null); }
    }

    public class Curves : BitmapTransform
    {
        private readonly bool[] _channels;
        private readonly PointF[] _points;

        public Curves(bool[] channels, PointF[] points)
        {
            _channels = channels;
            _points = points;
        }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            Lut lut = new Lut();
            lut.BuildFromSpline(_points, false);
            return p.ApplyLut(lut.Table, _channels);
        }
    }

    public class Levels : BitmapTransform
    {
        private readonly bool[] _channels;
        public Levels(bool[] channels) { _channels = channels; }

        /// <summary>Output level given to the darkest input (0..1).</summary>
        public float MinimumLevel { get; set; }
        /// <summary>Output level given to the lightest input (0..1).</summary>
        public float MaximumLevel { get; set; } = 1;
        /// <summary>Input level that becomes the darkest output (0..1).</summary>
        public float Shadows { get; set; }
        /// <summary>Gamma of the middle tones (1 unchanged).</summary>
        public float Midtones { get; set; } = 1;
        /// <summary>Input level that becomes the lightest output (0..1).</summary>
        public float Highlights { get; set; } = 1;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int[] lut = new int[256];
            float span = Math.Max(Highlights - Shadows, 1 / 255f);
            for (int i = 0; i < 256; i++)
            {
                float t = Math.Min(1, Math.Max(0, (i / 255f - Shadows) / span));
                t = (float)Math.Pow(t, 1 / Math.Max(Midtones, 0.01f));
                lut[i] = Pixels.ClampByte((MinimumLevel + (MaximumLevel - MinimumLevel) * t) * 255);
            }
            return p.ApplyLut(lut, _channels);
        }
    }

    public class PixelFormatConverter : BitmapTransform
    {
        public PixelFormat DestinationPixelFormat { get; set; } = PixelFormat.Format24bppRgb;
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return p; }
        internal override PixelFormat ResultFormat(Bitmap bitmap) { return DestinationPixelFormat; }
    }

    public class Resize : BitmapTransform
    {
        private readonly int _width, _height;
        public Resize(int width, int height) { _width = width; _height = height; }
        internal override Pixels Apply(Pixels p, Bitmap bitmap) { return Bitmap.Scale(p, _width, _height, InterpolationMode.HighQuality); }
    }

    public class RotateAndFlip : BitmapTransform
    {
        public RotateFlipType Mode { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            using (System.Drawing.Bitmap gdi = p.ToGdi())
            {
                gdi.RotateFlip(Mode);
                return Pixels.Read(gdi);
            }
        }
    }

    public class Rotate : BitmapTransform
    {
        /// <summary>Degrees clockwise; the picture grows to hold the turned image, the corners get the background.</summary>
        public float Angle { get; set; }
        public Color BackgroundColor { get; set; } = RgbColor.White;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            double a = Radians(Angle), cos = Math.Cos(a), sin = Math.Sin(a);
            int w = (int)Math.Ceiling(Math.Abs(p.Width * cos) + Math.Abs(p.Height * sin) - 0.001);
            int h = (int)Math.Ceiling(Math.Abs(p.Width * sin) + Math.Abs(p.Height * cos) - 0.001);
            float cx = (p.Width - 1) / 2f, cy = (p.Height - 1) / 2f, ox = (w - 1) / 2f, oy = (h - 1) / 2f;
            return p.Warp(w, h, (x, y) => new PointF((float)((x - ox) * cos + (y - oy) * sin + cx), (float)(-(x - ox) * sin + (y - oy) * cos + cy)), true, BackgroundColor.Argb);
        }
    }

    public class Swirl : BitmapTransform
    {
        public Swirl() { }

        public Swirl(float centerX, float centerY, float scaleFactor, Color backgroundColor, InterpolationMode interpolationMode)
        {
            Center = new PointF(centerX, centerY);
            ScaleFactor = scaleFactor;
            BackgroundColor = backgroundColor;
            InterpolationMode = interpolationMode;
        }

        public PointF Center { get; set; }
        /// <summary>Turn per pixel of distance from the centre (radians per hundred pixels).</summary>
        public float ScaleFactor { get; set; } = 1;
        public Color BackgroundColor { get; set; } = RgbColor.White;
        public InterpolationMode InterpolationMode { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            return p.Warp(p.Width, p.Height, (x, y) =>
            {
                float dx = x - Center.X, dy = y - Center.Y;
                double r = Math.Sqrt(dx * dx + dy * dy), a = Math.Atan2(dy, dx) + ScaleFactor * r / 100;
                return new PointF(Center.X + (float)(r * Math.Cos(a)), Center.Y + (float)(r * Math.Sin(a)));
            }, InterpolationMode != InterpolationMode.NearestNeighbor, BackgroundColor.Argb);
        }
    }

    public class WaterDrop : BitmapTransform
    {
        public PointF Center { get; set; }
        /// <summary>Reach of the ripples in pixels (0: the whole picture).</summary>
        public int Radius { get; set; }
        public float Amplitude { get; set; } = 10;
        public float Wavelength { get; set; } = 20;
        public Color BackgroundColor { get; set; } = RgbColor.White;
        public InterpolationMode InterpolationMode { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            float reach = Radius > 0 ? Radius : (float)Math.Sqrt(p.Width * p.Width + p.Height * p.Height);
            return p.Warp(p.Width, p.Height, (x, y) =>
            {
                float dx = x - Center.X, dy = y - Center.Y, r = (float)Math.Sqrt(dx * dx + dy * dy);
                if (r >= reach || r == 0) return new PointF(x, y);
                float shift = Amplitude * (float)Math.Sin(2 * Math.PI * r / Math.Max(Wavelength, 1)) * (1 - r / reach);
                return new PointF(x + dx / r * shift, y + dy / r * shift);
            }, InterpolationMode != InterpolationMode.NearestNeighbor, BackgroundColor.Argb);
        }
    }

    public class Wave : BitmapTransform
    {
        private readonly int _wavelengthX, _amplitudeX, _phaseX, _wavelengthY, _amplitudeY, _phaseY;
        private readonly WaveType _type;
        private readonly Color _background;
        private readonly InterpolationMode _interpolation;
        private readonly bool _enlarge;

        /// <summary>
        /// Rows are shifted sideways by a wave along y (wavelength, amplitude in pixels, phase in degrees) and
        /// columns up and down by a wave along x; enlarge grows the picture so nothing is cut off.
        /// </summary>
        public Wave(int wavelengthX, int amplitudeX, int phaseX, int wavelengthY, int amplitudeY, int phaseY, WaveType type, Color backgroundColor, InterpolationMode interpolationMode, bool enlarge)
        {
            _wavelengthX = Math.Max(wavelengthX, 1);
            _amplitudeX = amplitudeX;
            _phaseX = phaseX;
            _wavelengthY = Math.Max(wavelengthY, 1);
            _amplitudeY = amplitudeY;
            _phaseY = phaseY;
            _type = type;
            _background = backgroundColor;
            _interpolation = interpolationMode;
            _enlarge = enlarge;
        }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int mx = _enlarge ? Math.Abs(_amplitudeX) : 0, my = _enlarge ? Math.Abs(_amplitudeY) : 0;
            return p.Warp(p.Width + 2 * mx, p.Height + 2 * my, (x, y) =>
                new PointF(x - mx + _amplitudeX * Shape((y - my) / (float)_wavelengthX + _phaseX / 360f),
                           y - my + _amplitudeY * Shape((x - mx) / (float)_wavelengthY + _phaseY / 360f)),
                _interpolation != InterpolationMode.NearestNeighbor, _background.Argb);
        }

        /// <summary>The wave of the chosen kind at t periods, between -1 and 1.</summary>
        private float Shape(float t)
        {
            switch (_type)
            {
                case WaveType.SinusPerlin: return (float)Math.Sin(2 * Math.PI * t) * 0.8f + Noise(4 * t) * 0.2f;
                case WaveType.ClassicPerlin: return Noise(t);
                case WaveType.SkewedPerlin: return Noise(t + 0.3f * (float)Math.Sin(2 * Math.PI * t));
                case WaveType.BlackboardPerlin: return 2 * Math.Abs(Noise(t)) - 1;
                default: return (Noise(t) + Noise(2 * t) / 2 + Noise(4 * t) / 4) / 1.75f;
            }
        }

        /// <summary>One-dimensional gradient noise, smooth and repeatable.</summary>
        private static float Noise(float t)
        {
            int i = (int)Math.Floor(t);
            float f = t - i, s = f * f * (3 - 2 * f);
            Func<int, float> gradient = k => { uint h = (uint)k * 2654435761u; h ^= h >> 15; h *= 2246822519u; h ^= h >> 13; return (h & 0xFFFF) / 32767.5f - 1; };
            return Math.Max(-1, Math.Min(1, 2 * (gradient(i) * f * (1 - s) + gradient(i + 1) * (f - 1) * s)));
        }
    }

    public class Waddle : BitmapTransform
    {
        /// <summary>Size of the wobble: half its period and four times its amplitude, in pixels.</summary>
        public float Radius { get; set; } = 10;
        /// <summary>Vertical (or Up/Down) moves columns up and down, Horizontal (or Left/Right) rows sideways, a diagonal both.</summary>
        public Direction Direction { get; set; } = Direction.Vertical;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            bool vertical = Direction != Direction.Horizontal && Direction != Direction.Left && Direction != Direction.Right;
            bool horizontal = Direction != Direction.Vertical && Direction != Direction.Up && Direction != Direction.Down;
            float amplitude = Radius / 4, period = Math.Max(Radius * 2, 2);
            return p.Warp(p.Width, p.Height, (x, y) => new PointF(
                x + (horizontal ? amplitude * (float)Math.Sin(2 * Math.PI * y / period) : 0),
                y + (vertical ? amplitude * (float)Math.Sin(2 * Math.PI * x / period) : 0)), true, 0);
        }
    }

    public class Cylindrize : BitmapTransform
    {
        /// <summary>How far round the cylinder the picture wraps at its edges, in degrees (0 flat).</summary>
        public int SlopeAngle { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            double a = Radians(Math.Max(1, Math.Min(89, SlopeAngle)));
            float half = (p.Width - 1) / 2f;
            return p.Warp(p.Width, p.Height, (x, y) =>
            {
                double u = half == 0 ? 0 : (x - half) / half;
                return new PointF(half + half * (float)(Math.Asin(u * Math.Sin(a)) / a), y);
            }, true, 0);
        }
    }

    public class Mosaic : BitmapTransform
    {
        public float CellWidth { get; set; } = 8;
        public float CellHeight { get; set; } = 8;

        /// <summary>Fills every cell with the average colour of its pixels.</summary>
        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int cw = Math.Max(1, (int)Math.Round(CellWidth)), ch = Math.Max(1, (int)Math.Round(CellHeight)), cols = (p.Width + cw - 1) / cw;
            long[,] sums = new long[cols * ((p.Height + ch - 1) / ch), 5];
            for (int i = 0; i < p.Argb.Length; i++)
            {
                int cell = i / p.Width / ch * cols + i % p.Width / cw;
                for (int k = 0; k < 4; k++) sums[cell, k] += Pixels.Ch(p.Argb[i], k * 8);
                sums[cell, 4]++;
            }
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                int cell = y / ch * cols + x / cw;
                float n = sums[cell, 4];
                return Pixels.Pack(sums[cell, 3] / n, sums[cell, 2] / n, sums[cell, 1] / n, sums[cell, 0] / n);
            });
        }
    }

    public class PageCurl : BitmapTransform
    {
        /// <summary>Extent of the curl along the picture's width and height from the corner, in pixels.</summary>
        public int Width { get; set; } = 50;
        public int Height { get; set; } = 50;
        /// <summary>The corner that peels (UpLeft, UpRight, DownLeft or DownRight).</summary>
        public Direction Corner { get; set; } = Direction.DownRight;
        /// <summary>Whether the flap is shaded across its width (Horizontal) or its height (Vertical).</summary>
        public Orientation Orientation { get; set; }
        public Color CurlColor { get; set; } = RgbColor.White;
        public Color BackgroundColor { get; set; } = RgbColor.Gray;

        /// <summary>The corner triangle cut off by the fold shows the background; its mirror over the fold is the shaded flap.</summary>
        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            bool right = Corner == Direction.UpRight || Corner == Direction.DownRight || Corner == Direction.Right;
            bool bottom = Corner == Direction.DownLeft || Corner == Direction.DownRight || Corner == Direction.Down;
            float w = Math.Max(1, Width), h = Math.Max(1, Height), len2 = w * w + h * h;
            int c = CurlColor.Argb;
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                float u = right ? p.Width - 1 - x : x, v = bottom ? p.Height - 1 - y : y;
                if (u / w + v / h < 1) return BackgroundColor.Argb;
                // Mirror (u, v) over the fold line u/w + v/h = 1.
                float d = (u * h + v * w - w * h) / len2 * 2, mu = u - d * h, mv = v - d * w;
                if (mu < 0 || mv < 0 || mu / w + mv / h >= 1) return p[x, y];
                float shade = 0.55f + 0.45f * (Orientation == Orientation.Horizontal ? mu / w : mv / h);
                return Pixels.Pack(255, Pixels.R(c) * shade, Pixels.G(c) * shade, Pixels.B(c) * shade);
            });
        }
    }

    public class Spray : BitmapTransform
    {
        /// <summary>How far (pixels) each pixel may be scattered.</summary>
        public int Amount { get; set; } = 5;
        /// <summary>Width of the sprayed frame in pixels; 0 sprays the whole picture.</summary>
        public int FrameWidth { get; set; }
        /// <summary>FadeOut: the frame fades into the background colour; Emboss: the frame is shaded as a raised edge.</summary>
        public FadeType FadeType { get; set; }
        public int Seed { get; set; }
        public Color BackgroundColor { get; set; } = RgbColor.White;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            Random random = new Random(Seed);
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                int edge = Math.Min(Math.Min(x, p.Width - 1 - x), Math.Min(y, p.Height - 1 - y));
                if (FrameWidth > 0 && edge >= FrameWidth) return p[x, y];
                int c = p[x + random.Next(-Amount, Amount + 1), y + random.Next(-Amount, Amount + 1)];
                if (FrameWidth <= 0) return c;
                float depth = 1 - edge / (float)FrameWidth;
                if (FadeType == FadeType.Emboss)
                    return Pixels.Lerp(c, x + y < p.Width - x + p.Height - y ? unchecked((int)0xFFFFFFFF) : unchecked((int)0xFF000000), 0.35f * depth);
                return random.NextDouble() < depth ? BackgroundColor.Argb : c;
            });
        }
    }

    public class Glow : BitmapTransform
    {
        public System.Drawing.Color GlowColor { get; set; } = System.Drawing.Color.Yellow;
        /// <summary>Strength of the glow (100 full).</summary>
        public int Intensity { get; set; } = 100;
        /// <summary>How far the glow spreads from the picture, in pixels.</summary>
        public int Radius { get; set; } = 10;
        /// <summary>Grows the picture by the radius on every side so the glow around it shows.</summary>
        public bool EnlargeToFit { get; set; }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int m = EnlargeToFit ? Radius : 0, glow = GlowColor.ToArgb() & 0xFFFFFF;
            Pixels placed = Pixels.Build(p.Width + 2 * m, p.Height + 2 * m, (x, y) => x < m || y < m || x >= p.Width + m || y >= p.Height + m ? 0 : p[x - m, y - m]);
            Pixels halo = placed.Clone().Map(c => c & unchecked((int)0xFF000000)).Gaussian(Radius);
            return Pixels.Build(placed.Width, placed.Height, (x, y) =>
                Pixels.Over(glow | (Pixels.ClampByte(Pixels.A(halo[x, y]) * Intensity / 50f) << 24), placed[x, y], 1), Report);
        }

        internal override PixelFormat ResultFormat(Bitmap bitmap) { return bitmap.IsGrayScale ? PixelFormat.Format16bppAGrayScale : PixelFormat.Format32bppArgb; }
    }

    public class Buttonize : BitmapTransform
    {
        /// <summary>Width of the bevel in pixels; negative presses the button in (light and shadow swap).</summary>
        public int BorderWidth { get; set; } = 10;
        /// <summary>Out: the bevel fades from the edge inwards; In: it is evenly shaded.</summary>
        public FadeType FadeType { get; set; }
        /// <summary>The side the light falls on.</summary>
        public Direction Direction { get; set; } = Direction.UpLeft;
        public System.Drawing.Color LightColor { get; set; } = System.Drawing.Color.White;
        public System.Drawing.Color ShadowColor { get; set; } = System.Drawing.Color.Black;

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int bw = Math.Abs(BorderWidth);
            if (bw == 0) return p;
            string lit = Direction.ToString();
            string[] sides = { "Left", "Right", "Up", "Down" };
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                int[] distance = { x, p.Width - 1 - x, y, p.Height - 1 - y };
                int nearest = 0;
                for (int s = 1; s < 4; s++) if (distance[s] < distance[nearest]) nearest = s;
                int c = p[x, y];
                if (distance[nearest] >= bw) return c;
                bool light = lit.Contains(sides[nearest]) || (lit == "Horizontal" && nearest < 2) || (lit == "Vertical" && nearest >= 2);
                float weight = FadeType == FadeType.Out ? 0.7f * (1 - distance[nearest] / (float)bw) : 0.5f;
                return (c & unchecked((int)0xFF000000)) | (Pixels.Lerp(c, (light != BorderWidth < 0 ? LightColor : ShadowColor).ToArgb(), weight) & 0xFFFFFF);
            });
        }
    }

    public class Texturize : BitmapTransform
    {
        public int RowsAmount { get; set; } = 2;
        public int ColumnsAmount { get; set; } = 2;
        /// <summary>Overlap of neighbouring tiles, in percent of a tile.</summary>
        public int HorizontalIntersection { get; set; }
        public int VerticalIntersection { get; set; }
        /// <summary>Normal: tiles lie over each other; BottomLeft: each tile fades in over its overlap from the bottom-left.</summary>
        public FadeType FadeType { get; set; }

        /// <summary>Lays the picture out as a grid of small overlapping copies of itself.</summary>
        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            int cols = Math.Max(1, ColumnsAmount), rows = Math.Max(1, RowsAmount);
            float cellW = p.Width / (float)cols, cellH = p.Height / (float)rows;
            int ox = (int)(cellW * HorizontalIntersection / 100f), oy = (int)(cellH * VerticalIntersection / 100f);
            int tileW = (int)Math.Ceiling(cellW) + ox, tileH = (int)Math.Ceiling(cellH) + oy;
            Pixels tile = Bitmap.Scale(p, tileW, tileH, InterpolationMode.HighQuality);
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                int c = p[x, y];
                for (int row = 0; row < rows; row++)
                    for (int col = 0; col < cols; col++)
                    {
                        int tx = x - ((int)(col * cellW) - ox / 2), ty = y - ((int)(row * cellH) - oy / 2);
                        if (tx < 0 || ty < 0 || tx >= tileW || ty >= tileH) continue;
                        float weight = FadeType != FadeType.BottomLeft ? 1
                            : Math.Min(ox > 0 ? Math.Min(1, (tileW - 1 - tx) / (float)ox) : 1, oy > 0 ? Math.Min(1, ty / (float)oy) : 1);
                        c = Pixels.Lerp(c, tile[tx, ty], weight);
                    }
                return c;
            });
        }
    }

    public class Combiner : BitmapTransform
    {
        public CombineMode CombineMode { get; set; }
        public Bitmap SourceBitmap { get; set; }
        public RectangleF SourceRectangle { get; set; }
        public RectangleF DestinationRectangle { get; set; }

        private Bitmap _mask;

        /// <summary>Draws SourceRectangle of SourceBitmap into DestinationRectangle of the bitmap, each pixel weighted by the mask's level there.</summary>
        public void ApplyMaskTransform(Bitmap bitmap, Bitmap mask)
        {
            _mask = mask;
            try { ApplyTransform(bitmap); }
            finally { _mask = null; }
        }

        internal override Pixels Apply(Pixels p, Bitmap bitmap)
        {
            Pixels src = SourceBitmap.Pixels;
            RectangleF s = SourceRectangle.IsEmpty ? new RectangleF(0, 0, src.Width, src.Height) : SourceRectangle, d = DestinationRectangle;
            Pixels mask = _mask == null ? null : _mask.Pixels;
            return Pixels.Build(p.Width, p.Height, (x, y) =>
            {
                if (!d.Contains(x, y)) return p[x, y];
                int c = src.Sample(s.X + (x - d.X) * s.Width / d.Width, s.Y + (y - d.Y) * s.Height / d.Height, true, 0);
                return Bitmap.Combine(p[x, y], c, CombineMode, mask == null ? 1 : Pixels.Luminance(mask[x, y]) / 255f);
            });
        }
    }
}
