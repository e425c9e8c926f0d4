// Stands in for Leadtools.ImageProcessing of the Leadtools imaging library: the command base
// (IRasterCommand, progress) and the basic commands Clone, Size, Fill, Crop, Flip, Shear and Clear.
using System;
using System.Drawing;

namespace Leadtools.ImageProcessing
{
    public interface IRasterCommand
    {
        RasterImageChangedFlags Run(RasterImage image);
    }

    public class RasterCommandProgressEventArgs : EventArgs
    {
        internal RasterCommandProgressEventArgs(int percent)
        {
            Percent = percent;
        }

        public int Percent { get; private set; }
    }

    [Flags]
    public enum CombineFastCommandFlags
    {
    }

    public enum RasterColorChannel
    {
    }

    /// <summary>
    /// A command reads the image's pixels, works out the new ones in <see cref="Process"/> and puts
    /// them back (inside the image's region only, when it has one). Progress goes from 0 to 100.
    /// </summary>
    public abstract class RasterCommand : IRasterCommand
    {
        public event EventHandler<RasterCommandProgressEventArgs> Progress;

        public virtual RasterImageChangedFlags Run(RasterImage image)
        {
            OnProgress(0);
            Pixels source = image.ReadPixels();
            Pixels result = Process(source);
            bool resized = result.Width != source.Width || result.Height != source.Height;
            image.WritePixels(result);
            OnProgress(100);
            return resized ? RasterImageChangedFlags.Data | RasterImageChangedFlags.Size : RasterImageChangedFlags.Data;
        }

        internal abstract Pixels Process(Pixels source);

        internal void OnProgress(int percent)
        {
            EventHandler<RasterCommandProgressEventArgs> handler = Progress;
            if (handler != null)
                handler(this, new RasterCommandProgressEventArgs(percent));
        }

        /// <summary>A new image whose every pixel <paramref name="pixel"/> works out from (x, y), with progress by rows.</summary>
        internal Pixels PerPixel(Pixels source, Func<int, int, int> pixel)
        {
            Pixels result = new Pixels(source.Width, source.Height);
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                    result[x, y] = pixel(x, y);
                if (y % 32 == 31)
                    OnProgress(y * 100 / source.Height);
            }
            return result;
        }

        /// <summary>
        /// Every pixel sampled from the source point <paramref name="map"/> gives for it; a point
        /// outside gives the fill colour, keeps the pixel as it was, or wraps round.
        /// </summary>
        internal Pixels Warp(Pixels source, Func<int, int, PointF> map, RasterColor fill, WarpEdge edge = WarpEdge.Fill)
        {
            return PerPixel(source, (x, y) =>
            {
                PointF s = map(x, y);
                if (edge == WarpEdge.Wrap)
                    s = new PointF(((s.X % source.Width) + source.Width) % source.Width, ((s.Y % source.Height) + source.Height) % source.Height);
                else if (edge == WarpEdge.Keep && !source.Inside((int)Math.Round(s.X), (int)Math.Round(s.Y)))
                    return source[x, y];
                return source.Sample(s.X, s.Y, fill.Argb);
            });
        }
    }

    internal enum WarpEdge
    {
        Fill,
        Keep,
        Wrap
    }

    public class CloneCommand : RasterCommand
    {
        public RasterImage DestinationImage { get; private set; }

        public override RasterImageChangedFlags Run(RasterImage image)
        {
            OnProgress(0);
            DestinationImage = image.Clone();
            OnProgress(100);
            return RasterImageChangedFlags.None;
        }

        internal override Pixels Process(Pixels source)
        {
            return source;
        }
    }

    /// <summary>Resizes the image to Width x Height (nearest pixel with RasterSizeFlags.None).</summary>
    public class SizeCommand : RasterCommand
    {
        public SizeCommand()
        {
        }

        public SizeCommand(int width, int height, RasterSizeFlags flags)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; set; }
        public int Height { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Pixels result = new Pixels(Width, Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    result[x, y] = source[x * source.Width / Width, y * source.Height / Height];
            return result;
        }
    }

    public class FillCommand : RasterCommand
    {
        public FillCommand()
        {
        }

        public FillCommand(RasterColor color)
        {
            Color = color;
        }

        public RasterColor Color { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Pixels result = new Pixels(source.Width, source.Height);
            int argb = Color.Argb;
            result.Map(c => argb);
            return result;
        }
    }

    public class CropCommand : RasterCommand
    {
        public Rectangle Rectangle { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Rectangle r = Rectangle.Intersect(Rectangle, new Rectangle(0, 0, source.Width, source.Height));
            Pixels result = new Pixels(r.Width, r.Height);
            for (int y = 0; y < r.Height; y++)
                Array.Copy(source.Argb, (r.Top + y) * source.Width + r.Left, result.Argb, y * r.Width, r.Width);
            return result;
        }
    }

    /// <summary>Horizontal: mirrors left to right; otherwise turns the image upside down.</summary>
    public class FlipCommand : RasterCommand
    {
        public bool Horizontal { get; set; }

        internal override Pixels Process(Pixels source)
        {
            Pixels result = new Pixels(source.Width, source.Height);
            for (int y = 0; y < source.Height; y++)
                for (int x = 0; x < source.Width; x++)
                    result[x, y] = Horizontal ? source[source.Width - 1 - x, y] : source[x, source.Height - 1 - y];
            return result;
        }
    }

    /// <summary>
    /// Shears by an angle in hundredths of a degree (-4500..4500): rows shift sideways (horizontal)
    /// or columns up and down; the image grows to hold it and the uncovered corners get the fill colour.
    /// </summary>
    public class ShearCommand : RasterCommand
    {
        private readonly int angle;
        private readonly bool horizontal;
        private readonly RasterColor fillColor;

        public ShearCommand(int angle, bool horizontal, RasterColor fillColor)
        {
            this.angle = angle;
            this.horizontal = horizontal;
            this.fillColor = fillColor;
        }

        internal override Pixels Process(Pixels source)
        {
            double slope = Math.Tan(angle / 100.0 * Math.PI / 180.0);
            int along = horizontal ? source.Height : source.Width;
            int grow = (int)Math.Ceiling(Math.Abs(slope) * along);
            Pixels result = new Pixels(source.Width + (horizontal ? grow : 0), source.Height + (horizontal ? 0 : grow));
            double start = slope < 0 ? grow : 0;
            for (int y = 0; y < result.Height; y++)
                for (int x = 0; x < result.Width; x++)
                {
                    int sx = horizontal ? (int)Math.Floor(x - start - slope * y) : x;
                    int sy = horizontal ? y : (int)Math.Floor(y - start - slope * x);
                    result[x, y] = source.Inside(sx, sy) ? source[sx, sy] : fillColor.Argb;
                }
            return result;
        }
    }

    /// <summary>Clears every pixel to zero (transparent black).</summary>
    public class ClearCommand : RasterCommand
    {
        internal override Pixels Process(Pixels source)
        {
            return new Pixels(source.Width, source.Height);
        }
    }
}
