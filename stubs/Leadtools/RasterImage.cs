// Stands in for Leadtools.RasterImage and its enums: an image held as a System.Drawing bitmap
// (32-bit ARGB inside), with the region, underlay and conversions the callers use; the viewers showing
// an image repaint when a command changes it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Leadtools
{
    [Flags]
    public enum RasterImageChangedFlags
    {
        None = 0,
        Data = 1,
        Size = 2
    }

    public enum RasterImageFormat
    {
        Unknown,
        Png,
        Jpeg,
        Jpeg411,
        Bmp,
        Gif,
        Tif
    }

    public enum RasterViewPerspective
    {
        TopLeft = 1
    }

    public enum RasterRegionCombineMode
    {
        Set
    }

    public enum RasterImageUnderlayFlags
    {
        None = 0,
        Stretch = 1
    }

    public enum RasterSizeFlags
    {
        None = 0
    }

    /// <summary>
    /// Maps between the coordinates a caller gives (display) and image coordinates:
    /// display = image * Numerator / Denominator + Offset.
    /// </summary>
    public class RasterRegionXForm
    {
        public RasterViewPerspective ViewPerspective { get; set; } = RasterViewPerspective.TopLeft;
        public int XOffset { get; set; }
        public int YOffset { get; set; }
        public int XScalarNumerator { get; set; } = 1;
        public int XScalarDenominator { get; set; } = 1;
        public int YScalarNumerator { get; set; } = 1;
        public int YScalarDenominator { get; set; } = 1;

        internal Rectangle ToImage(Rectangle r)
        {
            int x1 = (r.Left - XOffset) * XScalarDenominator / XScalarNumerator, y1 = (r.Top - YOffset) * YScalarDenominator / YScalarNumerator;
            int x2 = (r.Right - XOffset) * XScalarDenominator / XScalarNumerator, y2 = (r.Bottom - YOffset) * YScalarDenominator / YScalarNumerator;
            return Rectangle.FromLTRB(x1, y1, x2, y2);
        }

        internal Rectangle FromImage(Rectangle r)
        {
            return Rectangle.FromLTRB(r.Left * XScalarNumerator / XScalarDenominator + XOffset, r.Top * YScalarNumerator / YScalarDenominator + YOffset,
                r.Right * XScalarNumerator / XScalarDenominator + XOffset, r.Bottom * YScalarNumerator / YScalarDenominator + YOffset);
        }
    }

    public class RasterImage : IDisposable
    {
        private Bitmap bitmap;
        private int bitsPerPixel;
        private Region region;

        public RasterImage(RasterImage image)
            : this(image.bitmap)
        {
            bitsPerPixel = image.bitsPerPixel;
            OriginalFormat = image.OriginalFormat;
            if (image.region != null)
                region = image.region.Clone();
        }

        public RasterImage(Image image)
        {
            Bitmap copy = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            SetResolution(copy, image);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            bitmap = copy;
            bitsPerPixel = Image.IsAlphaPixelFormat(image.PixelFormat) ? 32 : 24;
        }

        internal RasterImage(Bitmap argb, int bitsPerPixel)
        {
            SetResolution(argb, argb);
            bitmap = argb;
            this.bitsPerPixel = bitsPerPixel;
        }

        /// <summary>Gives the bitmap the resolution of <paramref name="from"/>, or 96 dpi where that has none (files without one, new bitmaps under Mono).</summary>
        private static void SetResolution(Bitmap bitmap, Image from)
        {
            bool known = from.HorizontalResolution > 0 && from.VerticalResolution > 0;
            bitmap.SetResolution(known ? from.HorizontalResolution : 96, known ? from.VerticalResolution : 96);
        }

        /// <summary>
        /// Makes an image from a native bitmap header: four 32-bit integers (width, height, bits per
        /// pixel 24 or 32, bytes per line) followed by a pointer to the pixel rows, top row first, in
        /// B, G, R(, A) byte order. The pixels are copied; the header stays the caller's.
        /// </summary>
        public static RasterImage CreateFromBitmapHandle(IntPtr bitmapHandle)
        {
            int width = Marshal.ReadInt32(bitmapHandle, 0);
            int height = Marshal.ReadInt32(bitmapHandle, 4);
            int bpp = Marshal.ReadInt32(bitmapHandle, 8);
            int stride = Marshal.ReadInt32(bitmapHandle, 12);
            IntPtr bits = Marshal.ReadIntPtr(bitmapHandle, 16);
            Pixels p = new Pixels(width, height);
            byte[] row = new byte[stride];
            int step = bpp / 8;
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(IntPtr.Add(bits, y * stride), row, 0, stride);
                for (int x = 0; x < width; x++)
                {
                    int i = x * step;
                    p[x, y] = Pixels.Pack(step == 4 ? row[i + 3] : 255, row[i + 2], row[i + 1], row[i]);
                }
            }
            return new RasterImage(p.ToBitmap(), bpp == 32 ? 32 : 24);
        }

        /// <summary>The bitmap the image holds (32-bit ARGB); the viewers, printer and clipboard draw it.</summary>
        internal Bitmap Bitmap
        {
            get { return bitmap; }
        }

        public int Width { get { return bitmap.Width; } }
        public int Height { get { return bitmap.Height; } }
        public int ImageWidth { get { return bitmap.Width; } }
        public int ImageHeight { get { return bitmap.Height; } }
        public int BitsPerPixel { get { return bitsPerPixel; } }
        public int Page { get { return 1; } }
        public RasterImageFormat OriginalFormat { get; internal set; }
        public long DataSize { get { return (long)((Width * bitsPerPixel + 31) / 32 * 4) * Height; } }
        public int XResolution { get { return (int)Math.Round(bitmap.HorizontalResolution); } }
        public int YResolution { get { return (int)Math.Round(bitmap.VerticalResolution); } }

        public RasterImage Clone()
        {
            return new RasterImage(this);
        }

        public bool HasRegion
        {
            get { return region != null; }
        }

        /// <summary>The region's bounds (the whole image when it has none), through the xform when one is given.</summary>
        public Rectangle GetRegionBounds(RasterRegionXForm xform)
        {
            Rectangle bounds = new Rectangle(0, 0, Width, Height);
            if (region != null)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    bounds = Rectangle.Intersect(bounds, Rectangle.Round(region.GetBounds(g)));
            }
            return xform == null ? bounds : xform.FromImage(bounds);
        }

        public void MakeRegionEmpty()
        {
            if (region != null)
                region.Dispose();
            region = null;
        }

        public void AddRectangleToRegion(RasterRegionXForm xform, Rectangle rectangle, RasterRegionCombineMode combineMode)
        {
            SetRegion(new Region(xform == null ? rectangle : xform.ToImage(rectangle)));
        }

        /// <summary>Sets the region (image coordinates) to the given shape, as the viewer's region mode does.</summary>
        internal void SetRegion(Region shape)
        {
            MakeRegionEmpty();
            region = shape;
        }

        /// <summary>The region (image coordinates), or null; the viewer shows it.</summary>
        internal Region Region
        {
            get { return region; }
        }

        /// <summary>The rectangles that make up the region, or null when the image has none.</summary>
        internal Rectangle[] RegionScans()
        {
            if (region == null)
                return null;
            using (Matrix identity = new Matrix())
                return Array.ConvertAll(region.GetRegionScans(identity), Rectangle.Round);
        }

        /// <summary>Blends <paramref name="underlay"/> under the image as a texture (multiplied in), tiled or stretched.</summary>
        public void Underlay(RasterImage underlay, RasterImageUnderlayFlags flags)
        {
            Pixels texture = Pixels.Read(underlay.bitmap);
            Pixels p = ReadPixels();
            bool stretch = (flags & RasterImageUnderlayFlags.Stretch) != 0;
            for (int y = 0; y < p.Height; y++)
                for (int x = 0; x < p.Width; x++)
                {
                    int t = stretch ? texture[x * texture.Width / p.Width, y * texture.Height / p.Height] : texture[x % texture.Width, y % texture.Height];
                    int c = p[x, y];
                    p[x, y] = Pixels.Pack(Pixels.A(c), Pixels.R(c) * Pixels.R(t) / 255.0, Pixels.G(c) * Pixels.G(t) / 255.0, Pixels.B(c) * Pixels.B(t) / 255.0);
                }
            WritePixels(p);
        }

        /// <summary>A point in the given view perspective turned into image (top-left) coordinates.</summary>
        public Point PointToImage(RasterViewPerspective viewPerspective, Point point)
        {
            return point;
        }

        internal Pixels ReadPixels()
        {
            return Pixels.Read(bitmap);
        }

        /// <summary>
        /// Puts the pixels back. Where the image has a region only the pixels inside it change; a
        /// result of another size replaces the image (and drops the region).
        /// </summary>
        internal void WritePixels(Pixels p)
        {
            if (p.Width != Width || p.Height != Height)
            {
                MakeRegionEmpty();
                Replace(p.ToBitmap());
                return;
            }
            Rectangle[] scans = RegionScans();
            if (scans != null)
            {
                Pixels merged = ReadPixels();
                foreach (Rectangle scan in scans)
                {
                    Rectangle r = Rectangle.Intersect(scan, new Rectangle(0, 0, Width, Height));
                    for (int y = r.Top; y < r.Bottom; y++)
                        Array.Copy(p.Argb, y * Width + r.Left, merged.Argb, y * Width + r.Left, r.Width);
                }
                p = merged;
            }
            Replace(p.ToBitmap());
        }

        private void Replace(Bitmap replacement)
        {
            SetResolution(replacement, bitmap);
            bitmap.Dispose();
            bitmap = replacement;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when a command has changed the pixels (or the size); a viewer showing the image repaints.</summary>
        internal event EventHandler Changed;

        public void Dispose()
        {
            MakeRegionEmpty();
            bitmap.Dispose();
        }
    }
}
