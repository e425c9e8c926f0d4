/*
 * Shared image helpers: they shrink an image to a sixth of a reference image's size, pick a viewer
 * paint engine by bit depth, show image-processing progress on a progress bar, and read a licence
 * flag. The resize command and the progress bar are static, so all instances share them.
 */
using System;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;
using Leadtools.ScreenCapture;
using System.Windows.Forms;
using System.Drawing;
using Support;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.Transforms;
using DevComponents.DotNetBar;

namespace TelraTor.Class
{
    public sealed class clsGeneral
    {
        /// <summary>
        /// Created on the first ResizeImage call and reused after that; each call overwrites its
        /// width and height.
        /// </summary>
        public static SizeCommand ResizeCommand = null;
        public static DevComponents.DotNetBar.ProgressBarItem _ProgressBar1;
        public clsGeneral()
        {
        }
        public void ResizeImage(RasterImage rst, RasterImage rstOriginal)
        {
            try
            {
                if (ResizeCommand == null)
                {
                    ResizeCommand = new SizeCommand();
                }
                // Integer division truncates, so a 1000 x 750 original gives 166 x 125. Only rst
                // is resized, in place; rstOriginal just supplies the size.
                ResizeCommand.Width = rstOriginal.Width / 6;
                ResizeCommand.Height = rstOriginal.Height / 6;
                ResizeCommand.Run(rst);
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        public void SetTransparent(Leadtools.WinForms.RasterImageViewer _rstrOriginal, Leadtools.WinForms.RasterImageViewer _rstrThumb)
        {
            try
            {
                RasterPaintProperties rasterPaintProperties = _rstrOriginal.PaintProperties;
                // 32-bit images are painted with GDI+ and have their floater cleared; every other
                // depth uses GDI.
                if (_rstrOriginal.Image.BitsPerPixel == 32)
                {

                    rasterPaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;

                    _rstrOriginal.FloaterImage = null;
                }
                else
                {
                    rasterPaintProperties.PaintEngine = RasterPaintEngine.Gdi;
                }
                // The thumbnail gets the same properties, so it paints with the engine chosen from
                // the original's bit depth.
                _rstrOriginal.PaintProperties = rasterPaintProperties;
                _rstrThumb.PaintProperties = rasterPaintProperties;
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        public void Getcontrols(DevComponents.DotNetBar.ProgressBarItem ProgressBar1)
        {
            try
            {
                // The field is static, so the bar passed last is the one progressBar_Progress
                // updates for every instance.
                _ProgressBar1 = ProgressBar1;
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        private void progressBar_Progress(object sender, Aurigma.GraphicsMill.ProgressEventArgs e)
        {
            try
            {
                // Example: Current 40 of Maximum 100 shows 40 on a bar of 100, and Current
                // reaching 100 resets the bar to 0. A Current above Maximum changes nothing.
                if (e.Current < e.Maximum)
                {
                    _ProgressBar1.Value = e.Current;


                    _ProgressBar1.Maximum = e.Maximum;
                }
                else if (e.Current == e.Maximum)
                {
                    _ProgressBar1.Value = 0;

                }
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        public static bool CheckTrial()
        {
            // The result stays false if any step below throws, since the exception is only logged.
            bool result = false;
            try
            {
                LicenseChecker rkTrial = new LicenseChecker();
                rkTrial.OpenSubKey(HelperClass.Base64Decode(Support.MagicControlsXP.Remain));
                rkTrial.SetProductId(LicenseProduct.ProductId);
                rkTrial.Validate();
            
                // The result is the stored product-key value, or false when it is absent.
                result = rkTrial.GetValue(ControlVisibility.ProductKey, false);
            }

            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
            return result;
           
        }

    }
}
