// Stands in for the Graphics Mill imaging library's Bitmap (Aurigma.GraphicsMill.Bitmap) and its helpers:
// pixel formats, colours, undo/redo, channels, colour management, statistics and the conversions to and
// from System.Drawing that the studio casts. Pixels are held as 32-bit ARGB; the pixel format records
// what the picture is (grey, RGB, with or without alpha) and is kept true on every change.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using Aurigma.GraphicsMill.Transforms;
using GdiBitmap = System.Drawing.Bitmap;
using GdiColor = System.Drawing.Color;
using TInterpolation = Aurigma.GraphicsMill.Transforms.InterpolationMode;

namespace Aurigma.GraphicsMill
{
    public enum PixelFormat
    {
        Format24bppRgb,
        Format32bppArgb,
        Format48bppRgb,
        Format64bppArgb,
        Format8bppGrayScale,
        Format16bppGrayScale,
        Format16bppAGrayScale,
        Format32bppAGrayScale,
        Bgra32 = Format32bppArgb,
    }

    public enum Unit
    {
        Pixel = 5,
    }

    public enum BitmapChange
    {
        Changed,
        Undone,
        Redone,
    }

    public class BitmapChangedEventArgs : EventArgs
    {
        public BitmapChangedEventArgs(BitmapChange change) { Change = change; }
        public BitmapChange Change { get; private set; }
    }

    public delegate void BitmapChangedEventHandler(object sender, BitmapChangedEventArgs e);

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current, int maximum) { Current = current; Maximum = maximum; }
        public int Current { get; private set; }
        public int Maximum { get; private set; }
    }

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>A colour of the library (ARGB).</summary>
    public class Color
    {
        internal readonly int Argb;
        internal Color(int argb) { Argb = argb; }
        public static explicit operator Color(GdiColor color) { return new Color(color.ToArgb()); }
        internal GdiColor ToGdi() { return GdiColor.FromArgb(Argb); }
    }

    public class RgbColor : Color
    {
        internal RgbColor(int argb) : base(argb) { }
        public static RgbColor White { get { return new RgbColor(unchecked((int)0xFFFFFFFF)); } }
        public static RgbColor Gray { get { return new RgbColor(unchecked((int)0xFF808080)); } }
        public static RgbColor Transparent { get { return new RgbColor(0x00FFFFFF); } }
        public static explicit operator RgbColor(GdiColor color) { return new RgbColor(color.ToArgb()); }
    }

    /// <summary>The colour profile a picture carries; kept with the bitmap and handed back as it was set.</summary>
    public class ColorProfile
    {
    }

    /// <summary>Counts of the 256 levels of the channels asked for.</summary>
    public class Histogram
    {
        private readonly int[] _counts;
        internal Histogram(int[] counts) { _counts = counts; }
        public int this[int level] { get { return _counts[level]; } }

        private long Total { get { long t = 0; foreach (int c in _counts) t += c; return t; } }

        public float Mean
        {
            get { long t = Total, s = 0; for (int i = 0; i < 256; i++) s += (long)i * _counts[i]; return t == 0 ? 0 : (float)s / t; }
        }

        public float StandardDeviation
        {
            get
            {
                long t = Total;
                if (t == 0) return 0;
                double mean = Mean, v = 0;
                for (int i = 0; i < 256; i++) v += (i - mean) * (i - mean) * _counts[i];
                return (float)Math.Sqrt(v / t);
            }
        }

        public int Median
        {
            get { long half = (Total + 1) / 2, s = 0; for (int i = 0; i < 256; i++) if ((s += _counts[i]) >= half) return i; return 0; }
        }
    }

    public class Bitmap : IDisposable
    {
        private Pixels _pixels;
        private PixelFormat _format = PixelFormat.Format24bppRgb;
        private GdiBitmap _gdi;
        private readonly List<KeyValuePair<Pixels, PixelFormat>> _history = new List<KeyValuePair<Pixels, PixelFormat>>();
        private int _historyIndex = -1;

        public Bitmap() { }

        public Bitmap(string fileName) { Load(fileName); }

        public Bitmap(GdiBitmap bitmap) { SetImage(bitmap); }

        public event BitmapChangedEventHandler Changed;
        public event EventHandler Undone;
        public event EventHandler Redone;

        public int Width { get { return _pixels == null ? 0 : _pixels.Width; } }
        public int Height { get { return _pixels == null ? 0 : _pixels.Height; } }
        public bool IsEmpty { get { return _pixels == null; } }
        public PixelFormat PixelFormat { get { return _format; } }
        public bool IsGrayScale { get { return IsGrayFormat(_format); } }
        public bool IsRgb { get { return !IsEmpty && !IsGrayScale; } }
        public bool IsCmyk { get { return false; } }
        public bool HasAlpha { get { return HasAlphaFormat(_format); } }
        public bool IsExtended
        {
            get { return _format == PixelFormat.Format48bppRgb || _format == PixelFormat.Format64bppArgb || _format == PixelFormat.Format16bppGrayScale || _format == PixelFormat.Format32bppAGrayScale; }
        }
        public int BitsPerPixel
        {
            get
            {
                switch (_format)
                {
                    case PixelFormat.Format8bppGrayScale: return 8;
                    case PixelFormat.Format16bppGrayScale: case PixelFormat.Format16bppAGrayScale: return 16;
                    case PixelFormat.Format24bppRgb: return 24;
                    case PixelFormat.Format48bppRgb: return 48;
                    case PixelFormat.Format64bppArgb: return 64;
                    default: return 32;
                }
            }
        }

        public float HorizontalResolution { get; set; } = 96f;
        public float VerticalResolution { get; set; } = 96f;
        public ColorProfile ColorProfile { get; set; }

        public BitmapTransforms Transforms { get { return new BitmapTransforms(this); } }
        public BitmapChannels Channels { get { return new BitmapChannels(this); } }
        public BitmapColorManagement ColorManagement { get { return new BitmapColorManagement(this); } }
        public BitmapStatistics Statistics { get { return new BitmapStatistics(this); } }

        internal static bool IsGrayFormat(PixelFormat f)
        {
            return f == PixelFormat.Format8bppGrayScale || f == PixelFormat.Format16bppGrayScale || f == PixelFormat.Format16bppAGrayScale || f == PixelFormat.Format32bppAGrayScale;
        }

        internal static bool HasAlphaFormat(PixelFormat f)
        {
            return f == PixelFormat.Format32bppArgb || f == PixelFormat.Format64bppArgb || f == PixelFormat.Format16bppAGrayScale || f == PixelFormat.Format32bppAGrayScale;
        }

        /// <summary>The pixels of a non-empty bitmap; an empty one cannot be worked on.</summary>
        internal Pixels Pixels
        {
            get
            {
                if (_pixels == null) throw new InvalidOperationException("The bitmap is empty.");
                return _pixels;
            }
        }

        /// <summary>A GDI+ copy of the pixels for painting, kept until the pixels change.</summary>
        internal GdiBitmap Gdi { get { return _gdi ?? (_gdi = Pixels.ToGdi()); } }

        /// <summary>
        /// The one place the picture changes: the pixels are made true to the format, the undo history
        /// records the new state when tracking is on, and Changed is raised.
        /// </summary>
        internal void SetPixels(Pixels pixels, PixelFormat format)
        {
            if (UndoRedoEnabled && UndoRedoTrackingEnabled && _history.Count == 0 && _pixels != null) Record();
            _pixels = Conform(pixels, format);
            _format = format;
            ResetGdi();
            if (UndoRedoEnabled && UndoRedoTrackingEnabled) Record();
            Changed?.Invoke(this, new BitmapChangedEventArgs(BitmapChange.Changed));
        }

        internal void SetPixels(Pixels pixels) { SetPixels(pixels, _format); }

        private void ResetGdi()
        {
            if (_gdi != null) _gdi.Dispose();
            _gdi = null;
        }

        /// <summary>Greys the pixels of a grey format and makes them opaque in a format without alpha.</summary>
        internal static Pixels Conform(Pixels p, PixelFormat format)
        {
            bool gray = IsGrayFormat(format), alpha = HasAlphaFormat(format);
            if (!gray && alpha) return p;
            return p.Map(c =>
            {
                int a = alpha ? Pixels.A(c) : 255;
                if (!gray) return (a << 24) | (c & 0xFFFFFF);
                int l = Pixels.Luminance(c);
                return (a << 24) | (l << 16) | (l << 8) | l;
            });
        }

        private void SetImage(System.Drawing.Image image)
        {
            System.Drawing.Imaging.PixelFormat f = image.PixelFormat;
            PixelFormat format;
            if (f == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale) format = PixelFormat.Format16bppGrayScale;
            else if (f == System.Drawing.Imaging.PixelFormat.Format48bppRgb) format = PixelFormat.Format48bppRgb;
            else if (f == System.Drawing.Imaging.PixelFormat.Format64bppArgb || f == System.Drawing.Imaging.PixelFormat.Format64bppPArgb) format = PixelFormat.Format64bppArgb;
            else if (System.Drawing.Image.IsAlphaPixelFormat(f)) format = PixelFormat.Format32bppArgb;
            else if ((f & System.Drawing.Imaging.PixelFormat.Indexed) != 0)
            {
                bool gray = true, alpha = false;
                foreach (GdiColor c in image.Palette.Entries)
                {
                    gray &= c.R == c.G && c.G == c.B;
                    alpha |= c.A < 255;
                }
                format = alpha ? (gray ? PixelFormat.Format16bppAGrayScale : PixelFormat.Format32bppArgb) : gray ? PixelFormat.Format8bppGrayScale : PixelFormat.Format24bppRgb;
            }
            else format = PixelFormat.Format24bppRgb;
            // A file that names no resolution (a JPEG written here reads back as 0 dpi) keeps the default 96.
            HorizontalResolution = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
            VerticalResolution = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
            SetPixels(Pixels.Read(image), format);
        }

        /// <summary>Reads a picture file (any format System.Drawing reads) without keeping the file open.</summary>
        public void Load(string fileName)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                SetImage(image);
        }

        /// <summary>Writes the picture in the format its extension names (PNG when the extension is unknown).</summary>
        public void Save(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            ImageFormat format = ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ext == ".bmp" ? ImageFormat.Bmp
                : ext == ".gif" ? ImageFormat.Gif : ext == ".tif" || ext == ".tiff" ? ImageFormat.Tiff : ImageFormat.Png;
            using (GdiBitmap image = HasAlpha && format != ImageFormat.Jpeg && format != ImageFormat.Bmp ? Pixels.ToGdi() : Opaque())
            using (FileStream file = File.Create(fileName))
            {
                image.SetResolution(HorizontalResolution, VerticalResolution);
                // Through a stream, so Mono maps a Windows path (MONO_IOMAP) as it does for Load.
                image.Save(file, format);
            }
        }

        private GdiBitmap Opaque()
        {
            GdiBitmap argb = Pixels.ToGdi(), rgb = argb.Clone(new System.Drawing.Rectangle(0, 0, Width, Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            argb.Dispose();
            return rgb;
        }

        /// <summary>Makes a new picture of the given size and format filled with the colour.</summary>
        public void Create(Color color, float width, float height, PixelFormat format)
        {
            SetPixels(new Pixels((int)Math.Round(width), (int)Math.Round(height), color.Argb), format);
        }

        public Bitmap Clone()
        {
            Bitmap copy = new Bitmap();
            copy.HorizontalResolution = HorizontalResolution;
            copy.VerticalResolution = VerticalResolution;
            copy.ColorProfile = ColorProfile;
            if (_pixels != null) copy.SetPixels(_pixels.Clone(), _format);
            return copy;
        }

        public void Draw(Bitmap destination, int x, int y, CombineMode combineMode = CombineMode.Alpha)
        {
            Draw(destination, x, y, Width, Height, combineMode, 1f, TInterpolation.HighQuality);
        }

        /// <summary>Draws this picture, scaled to width x height, onto the destination at (x, y).</summary>
        public void Draw(Bitmap destination, int x, int y, int width, int height, CombineMode combineMode, float opacity, TInterpolation interpolationMode)
        {
            Pixels src = Width == width && Height == height ? Pixels : Scale(Pixels, width, height, interpolationMode), dst = destination.Pixels;
            destination.SetPixels(Pixels.Build(dst.Width, dst.Height, (i, j) =>
                i < x || j < y || i >= x + width || j >= y + height ? dst[i, j] : Combine(dst[i, j], src[i - x, j - y], combineMode, opacity)));
        }

        /// <summary>Paints this picture into a rectangle of a GDI+ surface with the given opacity.</summary>
        public void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, CombineMode combineMode, float opacity, TInterpolation interpolationMode)
        {
            graphics.InterpolationMode = GdiInterpolation(interpolationMode);
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix { Matrix33 = opacity };
                if (combineMode == CombineMode.Xor)
                {
                    // A GDI+ surface cannot be read back, so XOR against it is shown as the inverted picture.
                    matrix.Matrix00 = matrix.Matrix11 = matrix.Matrix22 = -1;
                    matrix.Matrix40 = matrix.Matrix41 = matrix.Matrix42 = 1;
                }
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(Gdi, rectangle, 0, 0, Width, Height, System.Drawing.GraphicsUnit.Pixel, attributes);
            }
        }

        internal static int Combine(int dst, int src, CombineMode mode, float opacity)
        {
            switch (mode)
            {
                case CombineMode.Copy:
                    return Pixels.Lerp(dst, src, opacity);
                case CombineMode.CombineModeInsert:
                    return (dst & unchecked((int)0xFF000000)) | (Pixels.Lerp(dst, src, opacity) & 0xFFFFFF);
                case CombineMode.Xor:
                    return (dst & unchecked((int)0xFF000000)) | (Pixels.Lerp(dst, dst ^ src, opacity) & 0xFFFFFF);
                default:
                    return Pixels.Over(dst, src, opacity);
            }
        }

        internal static System.Drawing.Drawing2D.InterpolationMode GdiInterpolation(TInterpolation mode)
        {
            switch (mode)
            {
                case TInterpolation.NearestNeighbor: return System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                case TInterpolation.Bilinear:
                case TInterpolation.MediumQuality: return System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                default: return System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            }
        }

        /// <summary>Resamples pixels to a new size through GDI+.</summary>
        internal static Pixels Scale(Pixels src, int width, int height, TInterpolation mode)
        {
            using (GdiBitmap from = src.ToGdi())
            using (GdiBitmap to = new GdiBitmap(Math.Max(width, 1), Math.Max(height, 1), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(to))
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    g.InterpolationMode = GdiInterpolation(mode);
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    g.DrawImage(from, new System.Drawing.Rectangle(0, 0, to.Width, to.Height), 0, 0, src.Width, src.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
                }
                return Pixels.Read(to);
            }
        }

        public static explicit operator GdiBitmap(Bitmap bitmap)
        {
            GdiBitmap copy = bitmap.Pixels.ToGdi();
            copy.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            return copy;
        }

        public static explicit operator Bitmap(GdiBitmap bitmap) { return new Bitmap(bitmap); }

        // Undo and redo: the history holds the states after each recorded change; the current index is the
        // state shown.
        public bool UndoRedoEnabled { get; set; }
        public bool UndoRedoTrackingEnabled { get; set; }
        public int MaxUndoStepCount { get; set; } = 10;
        public bool CanUndo { get { return UndoRedoEnabled && _historyIndex > 0; } }
        public bool CanRedo { get { return UndoRedoEnabled && _historyIndex < _history.Count - 1; } }

        /// <summary>Records the current picture as an undo step.</summary>
        public void SaveState()
        {
            if (UndoRedoEnabled && _pixels != null) Record();
        }

        private void Record()
        {
            _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            _history.Add(new KeyValuePair<Pixels, PixelFormat>(_pixels.Clone(), _format));
            while (_history.Count > MaxUndoStepCount + 1) _history.RemoveAt(0);
            _historyIndex = _history.Count - 1;
        }

        public void Undo()
        {
            if (!CanUndo) return;
            Restore(--_historyIndex, BitmapChange.Undone);
            Undone?.Invoke(this, EventArgs.Empty);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            Restore(++_historyIndex, BitmapChange.Redone);
            Redone?.Invoke(this, EventArgs.Empty);
        }

        private void Restore(int index, BitmapChange change)
        {
            _pixels = _history[index].Key.Clone();
            _format = _history[index].Value;
            ResetGdi();
            Changed?.Invoke(this, new BitmapChangedEventArgs(change));
        }

        public void Dispose()
        {
            ResetGdi();
            _pixels = null;
            _history.Clear();
            _historyIndex = -1;
        }
    }

    /// <summary>Bitmap.Transforms: the transforms run directly on a bitmap.</summary>
    public class BitmapTransforms
    {
        private readonly Bitmap _bitmap;
        internal BitmapTransforms(Bitmap bitmap) { _bitmap = bitmap; }

        public void Resize(int width, int height) { new Resize(width, height).ApplyTransform(_bitmap); }
    }

    /// <summary>Bitmap.Channels: adding and dropping the alpha channel.</summary>
    public class BitmapChannels
    {
        private readonly Bitmap _bitmap;
        internal BitmapChannels(Bitmap bitmap) { _bitmap = bitmap; }

        /// <summary>Gives the bitmap an alpha channel of the given opacity (0 transparent, 1 opaque).</summary>
        public void AddAlpha(float alpha)
        {
            int a = Pixels.ClampByte(alpha * 255) << 24;
            _bitmap.SetPixels(_bitmap.Pixels.Clone().Map(c => a | (c & 0xFFFFFF)), _bitmap.IsGrayScale ? PixelFormat.Format16bppAGrayScale : PixelFormat.Format32bppArgb);
        }

        public void DiscardAlpha()
        {
            if (!_bitmap.HasAlpha) return;
            _bitmap.SetPixels(_bitmap.Pixels.Clone(), _bitmap.IsGrayScale ? PixelFormat.Format8bppGrayScale : PixelFormat.Format24bppRgb);
        }
    }

    /// <summary>Bitmap.ColorManagement: conversion to another pixel format (for example to grey).</summary>
    public class BitmapColorManagement
    {
        private readonly Bitmap _bitmap;
        internal BitmapColorManagement(Bitmap bitmap) { _bitmap = bitmap; }

        public void Convert(PixelFormat format) { _bitmap.SetPixels(_bitmap.Pixels.Clone(), format); }
    }

    /// <summary>Bitmap.Statistics: histograms of the pixels.</summary>
    public class BitmapStatistics
    {
        private readonly Bitmap _bitmap;
        internal BitmapStatistics(Bitmap bitmap) { _bitmap = bitmap; }

        /// <summary>Sums the histograms of the flagged channels (index 0 blue, 1 green, 2 red, 3 alpha; one flag: grey).</summary>
        public Histogram GetSumHistogram(bool[] channels)
        {
            int[] counts = new int[256];
            foreach (int c in _bitmap.Pixels.Argb)
            {
                if (channels.Length == 1) { if (channels[0]) counts[Pixels.Luminance(c)]++; continue; }
                for (int ch = 0; ch < channels.Length && ch < 4; ch++)
                    if (channels[ch]) counts[Pixels.Ch(c, ch * 8)]++;
            }
            return new Histogram(counts);
        }

        public Histogram GetLuminosityHistogram()
        {
            int[] counts = new int[256];
            foreach (int c in _bitmap.Pixels.Argb) counts[Pixels.Luminance(c)]++;
            return new Histogram(counts);
        }
    }
}
