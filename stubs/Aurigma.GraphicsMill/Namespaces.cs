// Stands in for the parts of the Graphics Mill imaging library that the studio only names: the library module, the JPEG
// compression types it aliases, and namespaces it imports without using a type from them (an internal
// marker type makes each namespace exist for those using directives).
namespace Aurigma.GraphicsMill.Compression
{
    /// <summary>JPEG compression settings; the studio only aliases the name.</summary>
    public class JpegCompression
    {
    }

    /// <summary>JPEG save format; the studio only aliases the name.</summary>
    public class JpegSaveFormat
    {
    }
}

namespace Aurigma.GraphicsMill.Codecs { internal static class NamespaceMarker { } }

namespace Aurigma.GraphicsMill.AdvancedDrawing { internal static class NamespaceMarker { } }

namespace Aurigma.GraphicsMill.Tools { internal static class NamespaceMarker { } }

namespace Aurigma.GraphicsMill.WinControls.VectorObjects { internal static class NamespaceMarker { } }

namespace Aurigma.GraphicsMill.Transforms.Gdip.BitmapFormatConverters { internal static class NamespaceMarker { } }

namespace Aurigma.GraphicsMill
{
    /// <summary>
    /// The library's module, which the studio shuts down on closing. The stand-in keeps no
    /// library-wide state (each Bitmap owns its pixels), so there is nothing to release.
    /// </summary>
    public static class GraphicsMillLibraryModule
    {
        public static void ShutDown()
        {
        }
    }
}
