namespace AppResources
{
    using System.Drawing;
    using System.Resources;

    /// <summary>A strongly typed resource class over UiResources.resx: the entries the form uses.</summary>
    internal static class UiResources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("AppResources.UiResources", typeof(UiResources).Assembly);

        internal static Bitmap ArrowRight_24x24
        {
            get { return (Bitmap)ResourceManager.GetObject("ArrowRight_24x24"); }
        }

        internal static string DefaultImage_could_not_be_loaded_
        {
            get { return ResourceManager.GetString("DefaultImage_could_not_be_loaded_"); }
        }

        internal static string Form1_LoadImagesTag_Something_is_wrong___Image_cannot_be_loaded_
        {
            get { return ResourceManager.GetString("Form1_LoadImagesTag_Something_is_wrong___Image_cannot_be_loaded_"); }
        }

        internal static string Form1_LoadVideoTag_Please_check_your_Internet_connection_and_try_again_
        {
            get { return ResourceManager.GetString("Form1_LoadVideoTag_Please_check_your_Internet_connection_and_try_again_"); }
        }

        internal static string Video_cannot_be_loaded
        {
            get { return ResourceManager.GetString("Video_cannot_be_loaded"); }
        }
    }
}
