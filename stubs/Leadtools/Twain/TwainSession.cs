// Stands in for Leadtools.Twain of the Leadtools imaging library. A scanner is a device, so the
// session is a plain stand-in: one source, and Acquire hands over one blank white page.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Leadtools.Twain
{
    public enum TwainStartupFlags
    {
        None
    }

    [Flags]
    public enum TwainUserInterfaceFlags
    {
        Show = 1,
        Modal = 2
    }

    public enum TwainTransferMechanism
    {
        Native = 0,
        File = 1
    }

    public enum TwainCapabilityType
    {
        ImageTransferMechanism
    }

    public enum TwainContainerType
    {
        OneValue
    }

    public enum TwainItemType
    {
        Uint16
    }

    public enum TwainSetCapabilityMode
    {
        Set
    }

    public class TwainEventArgs : EventArgs
    {
    }

    public class TwainAcquirePageEventArgs : TwainEventArgs
    {
        internal TwainAcquirePageEventArgs(RasterImage image)
        {
            Image = image;
        }

        public RasterImage Image { get; private set; }
    }

    public class TwainCapabilityInformation
    {
        public TwainCapabilityType Type { get; set; }
        public TwainContainerType ContainerType { get; set; }
    }

    public class TwainOneValueCapability
    {
        public TwainItemType ItemType { get; set; }
        public object Value { get; set; }
    }

    public class TwainCapability : IDisposable
    {
        public TwainCapabilityInformation Information { get; } = new TwainCapabilityInformation();
        public TwainOneValueCapability OneValueCapability { get; } = new TwainOneValueCapability();

        public void Dispose()
        {
        }
    }

    public class TwainSession
    {
        /// <summary>The page the stand-in source scans: US Letter at 100 dots per inch.</summary>
        private static readonly Size PageSize = new Size(850, 1100);

        public event EventHandler<TwainAcquirePageEventArgs> AcquirePage;

        public static bool IsAvailable(IWin32Window owner)
        {
            return true;
        }

        public void Startup(IWin32Window owner, string manufacturer, string productFamily, string version, string application, TwainStartupFlags flags)
        {
        }

        public void Shutdown()
        {
        }

        /// <summary>There is one source, so it is always the one selected.</summary>
        public DialogResult SelectSource(string sourceName)
        {
            return DialogResult.OK;
        }

        /// <summary>The stand-in source takes every capability; its pages come the same way whatever is set.</summary>
        public void SetCapability(TwainCapability capability, TwainSetCapabilityMode mode)
        {
        }

        /// <summary>Scans one blank white page and hands it to the AcquirePage handlers.</summary>
        public DialogResult Acquire(TwainUserInterfaceFlags flags)
        {
            Bitmap page = new Bitmap(PageSize.Width, PageSize.Height, PixelFormat.Format32bppArgb);
            page.SetResolution(100, 100);
            using (Graphics g = Graphics.FromImage(page))
                g.Clear(Color.White);
            using (RasterImage image = new RasterImage(page, 24))
            {
                EventHandler<TwainAcquirePageEventArgs> handler = AcquirePage;
                if (handler != null)
                    handler(this, new TwainAcquirePageEventArgs(image));
            }
            return DialogResult.OK;
        }
    }
}
