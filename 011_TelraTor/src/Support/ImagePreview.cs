/*
 * Takes viewer controls from the caller and fills them from the PowerStudio viewer's current
 * image. Attach stores the controls and at once calls sMusicViewerResize. That method hands the
 * editor viewer a clone of the image, writes another clone to BackgroundImage.bmp in the working
 * folder and publishes the path in TelraTor.PowerStudio.sBackImageFile. It then clears
 * AppState.IsProcessing and reloads the file into the GraphicsMill viewer, whose bitmap the music
 * viewer shares. BackImageItem must be set before Attach, since the last step enables it.
 */
namespace Support
{

    internal sealed class ImagePreview
    {

        private Leadtools.RasterImage rasBack;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgPowerStudioViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgBackgroundMusic;
        public static string BackImageFile;
        public DevComponents.DotNetBar.ButtonItem BackImageItem;
        private TelraTor.Class.clsGeneral general;
        private Leadtools.WinForms.RasterImageViewer rasPowerStudio = new Leadtools.WinForms.RasterImageViewer();
        private Leadtools.WinForms.RasterImageViewer rasMusic = new Leadtools.WinForms.RasterImageViewer();
        private Leadtools.WinForms.RasterImageViewer rasEditor = new Leadtools.WinForms.RasterImageViewer();
        public enum PreviewMode
        {
            Mode0, Mode1, Mode2, Mode3, Mode4, Mode5, Mode6, Mode7, Mode8
        }

        public ImagePreview() { }

        public static bool ShowBackImage = true;

        public static bool ShowWatermark = true;

        /// <summary>
        /// The viewers passed in replace the ones the field initializers created, and ps must
        /// already hold an image, because sMusicViewerResize reads it straight away.
        /// </summary>
        public void Attach(Leadtools.WinForms.RasterImageViewer ps, Leadtools.WinForms.RasterImageViewer editor, Aurigma.GraphicsMill.WinControls.BitmapViewer imgPowerStudioViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer img, DevComponents.DotNetBar.ButtonItem _btnMusicSave)
        {
            try
            {
                rasPowerStudio = ps;
                rasEditor = editor;
                this.imgPowerStudioViewer = imgPowerStudioViewer;
                this.imgBackgroundMusic = img;

                sMusicViewerResize();
            }
            catch
            {
            }
        }

        private void sMusicViewerResize()
        {
            try
            {
                BackgroundImageManager daMusic = new BackgroundImageManager();
                string strSavePath = daMusic.EnsureWorkingFolder();

                Leadtools.Codecs.RasterCodecs.Startup();
                Leadtools.Codecs.RasterCodecs codecs = new Leadtools.Codecs.RasterCodecs();

                Leadtools.RasterImage rasBack = new Leadtools.RasterImage(rasPowerStudio.Image.Clone());
                rasEditor.Image = rasPowerStudio.Image.Clone();

                strSavePath += @"\BackgroundImage.bmp";
                // Written as Jpeg411 at 24 bits per pixel, so the file holds JPEG data whatever
                // its .bmp name.
                codecs.Save(rasBack, strSavePath, Leadtools.RasterImageFormat.Jpeg411, 24);
                Leadtools.Codecs.RasterCodecs.Shutdown();

                TelraTor.PowerStudio.sBackImageFile = strSavePath;
                AppState.IsProcessing = false;
                imgPowerStudioViewer.Bitmap.Load(strSavePath);
                // The music viewer gets the bitmap object the PowerStudio viewer has just loaded.
                imgBackgroundMusic.Bitmap = imgPowerStudioViewer.Bitmap;
                if (!BackImageItem.Enabled) BackImageItem.Enabled = true;

            }
            catch (System.Exception ex)
            {
                // Steps that finished before the failure, such as the saved file or the published
                // path, are left in place.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        public void HandleKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }
    }
}
