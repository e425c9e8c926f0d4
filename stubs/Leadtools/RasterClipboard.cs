// Stands in for Leadtools.RasterClipboard of the Leadtools imaging library: copies images to and
// pastes them from the Windows Forms clipboard.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Leadtools
{
    [Flags]
    public enum RasterClipboardCopyFlags
    {
        Empty = 1,
        Dib = 2,
        Palette = 4,
        Region = 8
    }

    public static class RasterClipboard
    {
        /// <summary>
        /// The image last put on the clipboard. Mono's X11 clipboard reports an image this process
        /// put there but hands none back to it, so Paste falls back to this copy then.
        /// </summary>
        private static Bitmap lastCopy;

        /// <summary>Puts the image on the clipboard (Empty clears it first; with Region only the region's bounds go).</summary>
        public static void Copy(IWin32Window owner, RasterImage image, RasterClipboardCopyFlags flags)
        {
            if ((flags & RasterClipboardCopyFlags.Empty) != 0)
                Clipboard.Clear();
            Rectangle part = (flags & RasterClipboardCopyFlags.Region) != 0 ? image.GetRegionBounds(null) : new Rectangle(0, 0, image.Width, image.Height);
            // The clipboard keeps the copy (under Mono it is read when asked for), so it is not disposed here.
            lastCopy = image.Bitmap.Clone(part, image.Bitmap.PixelFormat);
            Clipboard.SetImage(lastCopy);
        }

        /// <summary>The clipboard's image, or null when it holds none.</summary>
        public static RasterImage Paste(IWin32Window owner)
        {
            if (!Clipboard.ContainsImage())
                return null;
            using (Image image = Clipboard.GetImage())
            {
                if (image != null)
                    return new RasterImage(image);
            }
            return lastCopy == null ? null : new RasterImage(lastCopy);
        }
    }
}
