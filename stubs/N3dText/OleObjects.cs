// Stands in for the OLE objects the 3D text ActiveX control hands across COM: the font (OLE StdFont,
// stdole.IFontDisp) and the picture (OLE StdPicture, stdole.IPictureDisp), over System.Drawing.
using System;
using System.Drawing;

namespace N3dText
{
    public class FontDisp : stdole.IFontDisp
    {
        private short weight = 400;

        public FontDisp(Font font)
        {
            Name = font.Name;
            Size = (decimal)font.SizeInPoints;
            Bold = font.Bold;
            Italic = font.Italic;
            Underline = font.Underline;
            Strikethrough = font.Strikeout;
            Charset = font.GdiCharSet;
        }

        public string Name { get; set; }

        public decimal Size { get; set; }

        /// <summary>
        /// Bold is a weight of 700 or more; setting it sets the weight to 700 or 400.
        /// </summary>
        public bool Bold
        {
            get { return weight >= 700; }
            set { weight = (short)(value ? 700 : 400); }
        }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public bool Strikethrough { get; set; }

        public short Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public short Charset { get; set; }

        public Font ToFont()
        {
            FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0)
                | (Underline ? FontStyle.Underline : 0) | (Strikethrough ? FontStyle.Strikeout : 0);
            return new Font(Name, (float)Size, style, GraphicsUnit.Point, (byte)Charset);
        }
    }

    /// <summary>
    /// A bitmap picture; its size is given in HIMETRIC (hundredths of a millimetre).
    /// </summary>
    public class PictureDisp : stdole.IPictureDisp
    {
        private readonly Bitmap bitmap;

        public PictureDisp(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public Bitmap Bitmap
        {
            get { return bitmap; }
        }

        public int Handle
        {
            get { return unchecked((int)bitmap.GetHbitmap().ToInt64()); }
        }

        public int hPal { get; set; }

        /// <summary>
        /// 1 is PICTYPE_BITMAP.
        /// </summary>
        public short Type
        {
            get { return 1; }
        }

        public int Width
        {
            get { return (int)(bitmap.Width * 2540L / (long)Math.Max(1, bitmap.HorizontalResolution)); }
        }

        public int Height
        {
            get { return (int)(bitmap.Height * 2540L / (long)Math.Max(1, bitmap.VerticalResolution)); }
        }

        /// <summary>
        /// Draws the part of the picture given in HIMETRIC at x, y, cx, cy on the device context.
        /// </summary>
        public void Render(int hdc, int x, int y, int cx, int cy, int xSrc, int ySrc, int cxSrc, int cySrc, IntPtr prcWBounds)
        {
            float toPixelsX = bitmap.HorizontalResolution / 2540f;
            float toPixelsY = bitmap.VerticalResolution / 2540f;
            using (Graphics g = Graphics.FromHdc(new IntPtr(hdc)))
            {
                g.DrawImage(bitmap, new Rectangle(x, y, cx, cy), xSrc * toPixelsX, ySrc * toPixelsY, cxSrc * toPixelsX, cySrc * toPixelsY, GraphicsUnit.Pixel);
            }
        }
    }
}
