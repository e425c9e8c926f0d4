// Stands in for Leadtools.WinForms.CommonDialogs.File of the Leadtools imaging library: the callers
// only name these types (a field and a using alias) and call nothing on them.
namespace Leadtools.WinForms.CommonDialogs.File
{
    public class ImageFileType
    {
    }

    public class RasterOpenDialog
    {
    }
}
