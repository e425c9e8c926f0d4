// Stands in for the pixel access inside the Graphics Mill imaging library: the one shared helper that the
// Bitmap and every transform of this stand-in use to read, sample and write 32-bit ARGB pixels.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using GdiFormat = System.Drawing.Imaging.PixelFormat;
using System.Runtime.InteropServices;

namespace Aurigma.GraphicsMill
{
    internal sealed class Pixels
    {
        public readonly int Width;
        public readonly int Height;
        public readonly int[] Argb;

        public Pixels(int width, int height, int fill = 0)
        {
            Width = Math.Max(width, 1);
            Height = Math.Max(height, 1);
            Argb = new int[Width * Height];
            if (fill != 0)
                for (int i = 0; i < Argb.Length; i++) Argb[i] = fill;
        }

        public Pixels Clone()
        {
            Pixels p = new Pixels(Width, Height);
            Array.Copy(Argb, p.Argb, Argb.Length);
            return p;
        }

        /// <summary>Copies any GDI+ image (indexed, 24, 32 or 48 bit) into ARGB pixels.</summary>
        public static Pixels Read(Image image)
        {
            using (System.Drawing.Bitmap argb = new System.Drawing.Bitmap(image.Width, image.Height, GdiFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(argb))
                {
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                }
                Pixels p = new Pixels(argb.Width, argb.Height);
                BitmapData data = argb.LockBits(new Rectangle(0, 0, p.Width, p.Height), ImageLockMode.ReadOnly, GdiFormat.Format32bppArgb);
                try
                {
                    for (int y = 0; y < p.Height; y++)
                        Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), p.Argb, y * p.Width, p.Width);
                }
                finally { argb.UnlockBits(data); }
                return p;
            }
        }

        public System.Drawing.Bitmap ToGdi()
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Width, Height, GdiFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, GdiFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(Argb, y * Width, IntPtr.Add(data.Scan0, y * data.Stride), Width);
            }
            finally { bitmap.UnlockBits(data); }
            return bitmap;
        }

        /// <summary>The pixel at (x, y), clamped to the nearest edge pixel.</summary>
        public int this[int x, int y]
        {
            get { return Argb[Clamp(y, 0, Height - 1) * Width + Clamp(x, 0, Width - 1)]; }
            set { if (x >= 0 && y >= 0 && x < Width && y < Height) Argb[y * Width + x] = value; }
        }

        /// <summary>Reads at a fractional position: nearest pixel or bilinear; outside the image gives background.</summary>
        public int Sample(float x, float y, bool smooth, int background)
        {
            if (x < -0.5f || y < -0.5f || x > Width - 0.5f || y > Height - 0.5f) return background;
            if (!smooth) return this[(int)Math.Round(x), (int)Math.Round(y)];
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            int c00 = this[x0, y0], c10 = this[x0 + 1, y0], c01 = this[x0, y0 + 1], c11 = this[x0 + 1, y0 + 1];
            int result = 0;
            for (int shift = 0; shift < 32; shift += 8)
            {
                float top = Ch(c00, shift) * (1 - fx) + Ch(c10, shift) * fx;
                float bottom = Ch(c01, shift) * (1 - fx) + Ch(c11, shift) * fx;
                result |= ClampByte(top * (1 - fy) + bottom * fy) << shift;
            }
            return result;
        }

        /// <summary>Builds a picture of the given size from a function of each pixel's position (progress reported per row).</summary>
        public static Pixels Build(int width, int height, Func<int, int, int> pixel, Action<int, int> progress = null)
        {
            Pixels result = new Pixels(width, height);
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++) result.Argb[y * result.Width + x] = pixel(x, y);
                if (progress != null) progress(y + 1, result.Height);
            }
            return result;
        }

        /// <summary>Builds a picture of the given size, each pixel read from the source position the map gives.</summary>
        public Pixels Warp(int width, int height, Func<int, int, PointF> map, bool smooth, int background)
        {
            return Build(width, height, (x, y) =>
            {
                PointF s = map(x, y);
                return Sample(s.X, s.Y, smooth, background);
            });
        }

        /// <summary>Replaces every pixel by what the function makes of it.</summary>
        public Pixels Map(Func<int, int> f)
        {
            for (int i = 0; i < Argb.Length; i++) Argb[i] = f(Argb[i]);
            return this;
        }

        /// <summary>Runs each selected channel (index 0 blue, 1 green, 2 red, 3 alpha; one flag: all colour channels) through a 256-entry table.</summary>
        public Pixels ApplyLut(int[] lut, bool[] channels)
        {
            bool all = channels == null || channels.Length == 1 && channels[0];
            return Map(c =>
            {
                int r = c;
                for (int ch = 0; ch < 4; ch++)
                    if (all ? ch < 3 : ch < channels.Length && channels[ch])
                        r = (r & ~(0xFF << (ch * 8))) | (ClampByte(lut[Ch(c, ch * 8)]) << (ch * 8));
                return r;
            });
        }

        /// <summary>One-dimensional convolution of every channel along rows or columns (separable filters).</summary>
        public Pixels Convolve(float[] kernel, bool horizontal)
        {
            int half = kernel.Length / 2;
            return Build(Width, Height, (x, y) =>
            {
                float a = 0, r = 0, g = 0, b = 0;
                for (int k = 0; k < kernel.Length; k++)
                {
                    int c = horizontal ? this[x + k - half, y] : this[x, y + k - half];
                    a += A(c) * kernel[k]; r += R(c) * kernel[k]; g += G(c) * kernel[k]; b += B(c) * kernel[k];
                }
                return Pack(a, r, g, b);
            });
        }

        /// <summary>Gaussian blur with the given radius (separable).</summary>
        public Pixels Gaussian(float radius)
        {
            if (radius <= 0) return Clone();
            int half = (int)Math.Ceiling(radius);
            float sigma = Math.Max(radius / 2f, 0.5f), total = 0;
            float[] kernel = new float[half * 2 + 1];
            for (int i = 0; i < kernel.Length; i++) total += kernel[i] = (float)Math.Exp(-(i - half) * (i - half) / (2 * sigma * sigma));
            for (int i = 0; i < kernel.Length; i++) kernel[i] /= total;
            return Convolve(kernel, true).Convolve(kernel, false);
        }

        /// <summary>
        /// Rank filter over a square (2r+1)^2 window, per channel: rank 0 is the minimum, the middle rank the
        /// median and the last rank the maximum. Sliding histograms keep it linear in the radius.
        /// </summary>
        public Pixels Rank(int radius, Func<int, int> rankOfCount, Action<int, int> progress)
        {
            Pixels result = new Pixels(Width, Height);
            int n = (2 * radius + 1) * (2 * radius + 1), k = rankOfCount(n);
            int[][] hist = { new int[256], new int[256], new int[256], new int[256] };
            int[] level = new int[4], below = new int[4];
            for (int y = 0; y < Height; y++)
            {
                foreach (int[] h in hist) Array.Clear(h, 0, 256);
                for (int dy = -radius; dy <= radius; dy++)
                    for (int dx = -radius; dx <= radius; dx++) Count(hist, this[dx, y + dy], 1);
                Array.Clear(level, 0, 4);
                Array.Clear(below, 0, 4);
                for (int x = 0; x < Width; x++)
                {
                    if (x > 0)
                        for (int dy = -radius; dy <= radius; dy++)
                        {
                            int gone = this[x - radius - 1, y + dy], come = this[x + radius, y + dy];
                            Count(hist, gone, -1);
                            Count(hist, come, 1);
                            for (int ch = 0; ch < 4; ch++)
                            {
                                if (Ch(gone, ch * 8) < level[ch]) below[ch]--;
                                if (Ch(come, ch * 8) < level[ch]) below[ch]++;
                            }
                        }
                    int c = 0;
                    for (int ch = 0; ch < 4; ch++)
                    {
                        int[] h = hist[ch];
                        while (below[ch] > k) { level[ch]--; below[ch] -= h[level[ch]]; }
                        while (below[ch] + h[level[ch]] <= k) { below[ch] += h[level[ch]]; level[ch]++; }
                        c |= level[ch] << (ch * 8);
                    }
                    result.Argb[y * Width + x] = c;
                }
                if (progress != null) progress(y + 1, Height);
            }
            return result;
        }

        private static void Count(int[][] hist, int c, int delta)
        {
            for (int ch = 0; ch < 4; ch++) hist[ch][Ch(c, ch * 8)] += delta;
        }

        public static int Ch(int c, int shift) { return (c >> shift) & 0xFF; }
        public static int A(int c) { return (c >> 24) & 0xFF; }
        public static int R(int c) { return (c >> 16) & 0xFF; }
        public static int G(int c) { return (c >> 8) & 0xFF; }
        public static int B(int c) { return c & 0xFF; }
        public static int Luminance(int c) { return (R(c) * 299 + G(c) * 587 + B(c) * 114) / 1000; }
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static int ClampByte(float v) { return v <= 0 ? 0 : v >= 255 ? 255 : (int)(v + 0.5f); }
        public static int Pack(float a, float r, float g, float b)
        {
            return (ClampByte(a) << 24) | (ClampByte(r) << 16) | (ClampByte(g) << 8) | ClampByte(b);
        }

        /// <summary>Blends b over a by the weight t (0 keeps a, 1 gives b), every channel.</summary>
        public static int Lerp(int a, int b, float t)
        {
            return Pack(A(a) + (A(b) - A(a)) * t, R(a) + (R(b) - R(a)) * t, G(a) + (G(b) - G(a)) * t, B(a) + (B(b) - B(a)) * t);
        }

        /// <summary>Source-over compositing of src (its alpha scaled by opacity) onto dst.</summary>
        public static int Over(int dst, int src, float opacity)
        {
            float sa = A(src) / 255f * opacity, da = A(dst) / 255f, oa = sa + da * (1 - sa);
            if (oa <= 0) return 0;
            Func<int, int, float> mix = (s, d) => (s * sa + d * da * (1 - sa)) / oa;
            return Pack(oa * 255, mix(R(src), R(dst)), mix(G(src), G(dst)), mix(B(src), B(dst)));
        }
    }
}
