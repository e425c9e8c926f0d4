// Stands in for Leadtools.Codecs.RasterCodecs of the Leadtools imaging library: loads and saves
// PNG, JPEG, BMP, GIF and TIFF files through System.Drawing.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Leadtools.Codecs
{
    public class RasterCodecs
    {
        // System.Drawing's codecs need no starting or stopping.
        public static void Startup()
        {
        }

        public static void Shutdown()
        {
        }

        public RasterImage Load(string fileName)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (Image image = Image.FromStream(stream))
            {
                RasterImage result = new RasterImage(image);
                result.OriginalFormat = FormatOf(image.RawFormat);
                return result;
            }
        }

        /// <summary>Saves the image in the given format; at 24 bits per pixel (and always for JPEG) without alpha.</summary>
        public void Save(RasterImage image, string fileName, RasterImageFormat format, int bitsPerPixel)
        {
            ImageFormat target = format == RasterImageFormat.Png ? ImageFormat.Png
                : format == RasterImageFormat.Bmp ? ImageFormat.Bmp
                : format == RasterImageFormat.Gif ? ImageFormat.Gif
                : format == RasterImageFormat.Tif ? ImageFormat.Tiff
                : ImageFormat.Jpeg;
            // Through a stream, so Mono maps a Windows path (MONO_IOMAP) as it does for Load.
            if (bitsPerPixel == 32 && target != ImageFormat.Jpeg)
            {
                using (FileStream file = File.Create(fileName))
                    image.Bitmap.Save(file, target);
                return;
            }
            using (Bitmap opaque = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            {
                opaque.SetResolution(image.Bitmap.HorizontalResolution, image.Bitmap.VerticalResolution);
                using (Graphics g = Graphics.FromImage(opaque))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image.Bitmap, 0, 0, image.Width, image.Height);
                }
                using (FileStream file = File.Create(fileName))
                    opaque.Save(file, target);
            }
        }

        private static RasterImageFormat FormatOf(ImageFormat format)
        {
            if (format.Equals(ImageFormat.Png)) return RasterImageFormat.Png;
            if (format.Equals(ImageFormat.Jpeg)) return RasterImageFormat.Jpeg;
            if (format.Equals(ImageFormat.Bmp)) return RasterImageFormat.Bmp;
            if (format.Equals(ImageFormat.Gif)) return RasterImageFormat.Gif;
            if (format.Equals(ImageFormat.Tiff)) return RasterImageFormat.Tif;
            return RasterImageFormat.Unknown;
        }
    }
}
