using System;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;

namespace Support
{

    internal sealed class ViewerImageSynchronizer
    {
        private Leadtools.Codecs.RasterCodecs _codecs;
        private BackgroundImageManager _backgroundManager;
        private TelraTor.Class.clsGeneral _objMg;

        /// <summary>
        /// Copies the main image into the sub viewer, saves the background, then reloads it from
        /// file and builds a preview at one sixth size.
        /// </summary>
        public void RefreshBackgroundPreview(BitmapViewer BackImageViewer, BitmapViewer ImageBackImgBegreted, Leadtools.WinForms.RasterImageViewer MainImageViewer, Leadtools.WinForms.RasterImageViewer SubImageViewer)
        {
            try
            {
                SubImageViewer.Image = MainImageViewer.Image.Clone();
                if (_objMg == null)
                {
                    _objMg = new TelraTor.Class.clsGeneral();
                }
                _objMg.ResizeImage(SubImageViewer.Image, MainImageViewer.Image);

                if (_backgroundManager == null)
                {
                    _backgroundManager = new BackgroundImageManager();
                }
                _backgroundManager.EnsureWorkingFolder();
                // Must run after the folder exists, because the next line reads the saved file
                // back.
                _backgroundManager.SaveViewerBackground(MainImageViewer, SubImageViewer);

                BackImageViewer.Bitmap.Load(TelraTor.PowerStudio.sBackImageFile);

                ImageBackImgBegreted.Bitmap = (Aurigma.GraphicsMill.Bitmap)BackImageViewer.Bitmap.Clone();
                // Integer division, so a 1000x600 background becomes 166x100.
                ImageBackImgBegreted.Bitmap.Transforms.Resize(BackImageViewer.Bitmap.Width / 6, BackImageViewer.Bitmap.Height / 6);

            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the preview viewers may keep their previous
                // images.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }
    }

}
