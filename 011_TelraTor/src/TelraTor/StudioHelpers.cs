using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Microsoft.Win32;

namespace TelraTor
{
    /// <summary>Print preview of one image, scaled to fit the page margins; printing from it.</summary>
    public sealed class PrintImageDialog : PrintPreviewDialog
    {
        private readonly System.Drawing.Bitmap image;

        public PrintImageDialog(Aurigma.GraphicsMill.Bitmap bitmap)
        {
            image = (System.Drawing.Bitmap)bitmap;
            PrintDocument document = new PrintDocument();
            document.PrintPage += OnPrintPage;
            Document = document;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle margins = e.MarginBounds;
            float scale = Math.Min((float)margins.Width / image.Width, (float)margins.Height / image.Height);
            e.Graphics.DrawImage(image, margins.Left, margins.Top, image.Width * scale, image.Height * scale);
            e.HasMorePages = false;
        }
    }

    /// <summary>Thumbnails of the template catalogue.</summary>
    public sealed class ThumbnailRenderer
    {
        /// <summary>A thumbnail (at most 100 by 70) of the image file, or null when it cannot be read.</summary>
        public System.Drawing.Bitmap GetResizeString(string fileName)
        {
            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    float scale = Math.Min(100f / image.Width, 70f / image.Height);
                    return new System.Drawing.Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>The file and options of an image load.</summary>
    public sealed class ImageFileLoader
    {
        public string FileName { get; set; }
        public bool ShowLoadPagesDialog { get; set; }
    }

    /// <summary>Channel names of the levels panel and their channel numbers, built on first use.</summary>
    internal static class ChannelLookup
    {
        internal static Dictionary<string, int> ChannelIndices;
    }

    /// <summary>The number of curve points the levels panel's undo has to go back.</summary>
    internal static class PointsUndo
    {
        internal static int intPointNo;
    }

    /// <summary>A key combination caught by the capture hotkey hook.</summary>
    public sealed class KeyPressedEventArgs : EventArgs
    {
        public KeyPressedEventArgs(Keys modifier, Keys key)
        {
            Modifier = modifier;
            Key = key;
        }

        public Keys Modifier { get; private set; }
        public Keys Key { get; private set; }
    }

    /// <summary>A property page that edits a Graphics Mill bitmap.</summary>
    public interface IBitmapPropertyPage
    {
        Aurigma.GraphicsMill.Bitmap Bitmap { get; set; }
        string Title { get; }
    }

    /// <summary>A property page that yields the transform it edits.</summary>
    public interface ITransformPropertyPage
    {
        Aurigma.GraphicsMill.Transforms.BitmapTransform Transform { get; }
    }

    /// <summary>The vector object that fills the whole workspace with one colour, under all others.</summary>
    public sealed class SolidBackgroundVObject : Aurigma.GraphicsMill.WinControls.VObject
    {
        private RectangleF bounds;

        public SolidBackgroundVObject(Color color) : base("SolidBackground")
        {
            Color = color;
        }

        private SolidBackgroundVObject() : this(Color.White) { }

        public Color Color { get; set; }

        protected override RectangleF LocalBounds { get { return bounds; } }

        public override void Draw(Graphics g)
        {
            bounds = g.VisibleClipBounds;
            using (SolidBrush brush = new SolidBrush(Color))
            {
                g.FillRectangle(brush, bounds);
            }
        }

        protected override void WriteState(BinaryWriter w)
        {
            base.WriteState(w);
            w.Write(Color.ToArgb());
        }

        protected override void ReadState(BinaryReader r)
        {
            base.ReadState(r);
            Color = Color.FromArgb(r.ReadInt32());
        }
    }

    /// <summary>
    /// Sends log files to the support address kept as the default value of a registry key. With
    /// no address set nothing is sent.
    /// </summary>
    public sealed class LogUploader
    {
        private readonly List<string> files = new List<string>();
        private string address;

        /// <summary>Reads the upload address from the key under HKEY_CURRENT_USER; true when one is set.</summary>
        public bool OpenRegistryKey(string keyName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, false))
            {
                address = key == null ? null : key.GetValue(null) as string;
            }
            return !string.IsNullOrEmpty(address);
        }

        public void AddFile(string fileName)
        {
            files.Add(fileName);
        }

        /// <summary>Posts each file to the address with the section and kind as query values; returns how many were sent.</summary>
        public int Submit(string section, string kind)
        {
            if (string.IsNullOrEmpty(address))
            {
                return 0;
            }
            int sent = 0;
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.QueryString.Add("section", section);
                client.QueryString.Add("kind", kind);
                foreach (string file in files)
                {
                    client.UploadFile(address, file);
                    sent++;
                }
            }
            return sent;
        }
    }

    /// <summary>The host Office version and the add-in's registration for it.</summary>
    internal static class EnvironmentInfo
    {
        /// <summary>True once more than four years have passed since the add-in was built.</summary>
        internal static bool Get4YearsFromBuildDate()
        {
            return DateTime.Now > File.GetLastWriteTime(typeof(EnvironmentInfo).Assembly.Location).AddYears(4);
        }

        /// <summary>The PowerPoint host's Office year (2007, 2010, 2013, 2016), or 0 when unknown.</summary>
        internal static int CheckOfficeVersion()
        {
            AddinModule module = ObroVik.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (module == null || module.PowerPointApp == null)
            {
                return 0;
            }
            switch ((int)double.Parse(module.PowerPointApp.Version.Split('.')[0], System.Globalization.CultureInfo.InvariantCulture))
            {
                case 12: return 2007;
                case 14: return 2010;
                case 15: return 2013;
                case 16: return 2016;
                default: return 0;
            }
        }

        /// <summary>True when the add-in is registered with PowerPoint of that Office year.</summary>
        internal static bool chkReg(int officeYear)
        {
            int major = officeYear == 2007 ? 12 : officeYear == 2010 ? 14 : 0;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + major + @".0\PowerPoint\Addins\ActionPowerStudio.AddinModule", false))
            {
                return key != null;
            }
        }
    }
}
