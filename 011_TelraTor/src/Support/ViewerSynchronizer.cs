using System;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;

namespace Support
{

    internal sealed class ViewerSynchronizer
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

        /// <summary>
        /// Copies the original Graphics Mill bitmap into the original raster viewer and builds the
        /// one-sixth previews in the other two viewers, the reverse of RefreshBackgroundPreview.
        /// </summary>
        public void SyncViewers(BitmapViewer BackImageViewer, BitmapViewer ImageBackImgBegreted, Leadtools.WinForms.RasterImageViewer MainImageViewer, Leadtools.WinForms.RasterImageViewer SubImageViewer)
        {
            try
            {
                MainImageViewer.Image = new Leadtools.RasterImage((System.Drawing.Bitmap)BackImageViewer.Bitmap);
                SubImageViewer.Image = MainImageViewer.Image.Clone();
                if (_objMg == null)
                {
                    _objMg = new TelraTor.Class.clsGeneral();
                }
                _objMg.ResizeImage(SubImageViewer.Image, MainImageViewer.Image);

                ImageBackImgBegreted.Bitmap = (Aurigma.GraphicsMill.Bitmap)BackImageViewer.Bitmap.Clone();
                ImageBackImgBegreted.Bitmap.Transforms.Resize(BackImageViewer.Bitmap.Width / 6, BackImageViewer.Bitmap.Height / 6);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Saves the changed Graphics Mill bitmap as the background file, then syncs the viewers.
        /// </summary>
        public void SaveOrginalBitmapState(BitmapViewer BackImageViewer, BitmapViewer ImageBackImgBegreted, Leadtools.WinForms.RasterImageViewer MainImageViewer, Leadtools.WinForms.RasterImageViewer SubImageViewer)
        {
            try
            {
                if (_backgroundManager == null)
                {
                    _backgroundManager = new BackgroundImageManager();
                }
                _backgroundManager.EnsureWorkingFolder();
                _backgroundManager.SaveBackgroundBitmap(BackImageViewer.Bitmap);
                SyncViewers(BackImageViewer, ImageBackImgBegreted, MainImageViewer, SubImageViewer);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Syncs the viewers and gives the previews the zoom of the originals.
        /// </summary>
        public void ZoomImage(BitmapViewer BackImageViewer, BitmapViewer ImageBackImgBegreted, Leadtools.WinForms.RasterImageViewer MainImageViewer, Leadtools.WinForms.RasterImageViewer SubImageViewer)
        {
            try
            {
                SyncViewers(BackImageViewer, ImageBackImgBegreted, MainImageViewer, SubImageViewer);
                ImageBackImgBegreted.ZoomMode = BackImageViewer.ZoomMode;
                SubImageViewer.SizeMode = MainImageViewer.SizeMode;
                SubImageViewer.ScaleFactor = MainImageViewer.ScaleFactor;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }

}
