// Stands in for Leadtools.WinForms.RasterImagePrinter of the Leadtools imaging library: prints a
// RasterImage through the PrintPageEventArgs it is given.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Leadtools.WinForms
{
    public class RasterImagePrinter
    {
        /// <summary>True: the image keeps its printed size from its resolution; false: it is fitted to the margins.</summary>
        public bool UseDpi { get; set; }

        public void Print(RasterImage image, int pageNumber, PrintPageEventArgs e)
        {
            Rectangle margins = e.MarginBounds;
            SizeF size = UseDpi
                ? new SizeF(image.Width * 100f / Math.Max(1, image.XResolution), image.Height * 100f / Math.Max(1, image.YResolution))
                : new SizeF(image.Width, image.Height);
            float k = Math.Min(margins.Width / size.Width, margins.Height / size.Height);
            if (UseDpi)
                k = Math.Min(1, k);
            e.Graphics.DrawImage(image.Bitmap, margins.X, margins.Y, size.Width * k, size.Height * k);
            e.HasMorePages = false;
        }
    }
}
