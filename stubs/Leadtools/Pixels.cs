// Stands in for the pixel access inside the Leadtools imaging library: one shared helper that every
// command of this stand-in uses to read and write a RasterImage's pixels (32-bit ARGB through LockBits).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Leadtools
{
    internal sealed class Pixels
    {
        public readonly int Width;
        public readonly int Height;
        public readonly int[] Argb;

        public Pixels(int width, int height)
        {
            Width = width;
            Height = height;
            Argb = new int[width * height];
        }

        public static Pixels Read(Bitmap bitmap)
        {
            Pixels p = new Pixels(bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < p.Height; y++)
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), p.Argb, y * p.Width, p.Width);
            }
            finally { bitmap.UnlockBits(data); }
            return p;
        }

        public Bitmap ToBitmap()
        {
            Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(Argb, y * Width, IntPtr.Add(data.Scan0, y * data.Stride), Width);
            }
            finally { bitmap.UnlockBits(data); }
            return bitmap;
        }

        public Pixels Copy()
        {
            Pixels p = new Pixels(Width, Height);
            Array.Copy(Argb, p.Argb, Argb.Length);
            return p;
        }

        public int this[int x, int y]
        {
            get { return Argb[y * Width + x]; }
            set { Argb[y * Width + x] = value; }
        }

        public bool Inside(int x, int y)
        {
            return x >= 0 && y >= 0 && x < Width && y < Height;
        }

        /// <summary>The pixel at (x, y) with the coordinates clamped to the edges.</summary>
        public int Clamped(int x, int y)
        {
            return this[Math.Min(Width - 1, Math.Max(0, x)), Math.Min(Height - 1, Math.Max(0, y))];
        }

        /// <summary>Bilinear sample at (x, y); outside the image gives <paramref name="fill"/>.</summary>
        public int Sample(double x, double y, int fill)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || x < -0.5 || y < -0.5 || x > Width - 0.5 || y > Height - 0.5)
                return fill;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            double fx = x - x0, fy = y - y0;
            int c00 = Clamped(x0, y0), c10 = Clamped(x0 + 1, y0), c01 = Clamped(x0, y0 + 1), c11 = Clamped(x0 + 1, y0 + 1);
            int result = 0;
            for (int shift = 0; shift < 32; shift += 8)
            {
                double top = ((c00 >> shift) & 255) * (1 - fx) + ((c10 >> shift) & 255) * fx;
                double bottom = ((c01 >> shift) & 255) * (1 - fx) + ((c11 >> shift) & 255) * fx;
                result |= Clamp(top * (1 - fy) + bottom * fy) << shift;
            }
            return result;
        }

        /// <summary>Every pixel run through <paramref name="map"/> (ARGB in, ARGB out).</summary>
        public void Map(Func<int, int> map)
        {
            for (int i = 0; i < Argb.Length; i++)
                Argb[i] = map(Argb[i]);
        }

        /// <summary>Mean of the (2 * radius + 1) square around each pixel, through running sums.</summary>
        public Pixels BoxBlur(int radius)
        {
            Pixels across = new Pixels(Width, Height), result = new Pixels(Width, Height);
            for (int pass = 0; pass < 2; pass++)
            {
                Pixels from = pass == 0 ? this : across, to = pass == 0 ? across : result;
                int lines = pass == 0 ? Height : Width, length = pass == 0 ? Width : Height;
                for (int line = 0; line < lines; line++)
                {
                    int[] sum = new int[4];
                    Func<int, int> at = i => pass == 0 ? from.Clamped(i, line) : from.Clamped(line, i);
                    for (int i = -radius - 1; i < radius; i++)
                        Add(sum, at(i), 1);
                    for (int i = 0; i < length; i++)
                    {
                        Add(sum, at(i + radius), 1);
                        Add(sum, at(i - radius - 1), -1);
                        int n = 2 * radius + 1, c = (sum[0] / n << 24) | (sum[1] / n << 16) | (sum[2] / n << 8) | sum[3] / n;
                        if (pass == 0) to[i, line] = c; else to[line, i] = c;
                    }
                }
            }
            return result;
        }

        private static void Add(int[] sum, int c, int sign)
        {
            sum[0] += A(c) * sign;
            sum[1] += R(c) * sign;
            sum[2] += G(c) * sign;
            sum[3] += B(c) * sign;
        }

        /// <summary>The 3x3 kernel (row by row) applied to the grey levels around (x, y).</summary>
        public double Convolve(int x, int y, int[] kernel)
        {
            double sum = 0;
            for (int i = 0; i < 9; i++)
                sum += kernel[i] * Gray(Clamped(x + i % 3 - 1, y + i / 3 - 1));
            return sum;
        }

        public static int A(int c) { return (c >> 24) & 255; }
        public static int R(int c) { return (c >> 16) & 255; }
        public static int G(int c) { return (c >> 8) & 255; }
        public static int B(int c) { return c & 255; }
        public static int Gray(int c) { return (R(c) * 299 + G(c) * 587 + B(c) * 114) / 1000; }

        public static int Clamp(double v)
        {
            return v < 0 ? 0 : v > 255 ? 255 : (int)(v + 0.5);
        }

        public static int Pack(int a, double r, double g, double b)
        {
            return (a << 24) | (Clamp(r) << 16) | (Clamp(g) << 8) | Clamp(b);
        }

        /// <summary>c1 blended toward c2 by t (0..1), alpha kept from c1.</summary>
        public static int Blend(int c1, int c2, double t)
        {
            return Pack(A(c1), R(c1) + (R(c2) - R(c1)) * t, G(c1) + (G(c2) - G(c1)) * t, B(c1) + (B(c2) - B(c1)) * t);
        }
    }
}
