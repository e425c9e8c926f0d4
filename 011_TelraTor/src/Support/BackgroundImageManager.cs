/*
 * Saves the current background image to a fixed file name in a PodiumData folder under the user's
 * temp path, and records that path in TelraTor.PowerStudio.sBackImageFile. EnsureWorkingFolder
 * must run before either save method, because it fills sTempDirectory, which both prefix to
 * PowerStudio.fileMain. EnsureImageFolder prepares a Thumbnails subfolder and changes only the
 * filename field. When clsGeneral.CheckTrial returns true, each save also draws a 45-pixel banner
 * and a 128x45 logo across the bottom of a copy, and records that copy's path in
 * sBackImageFileTrail. Failures are logged through the main session, and the two save methods also
 * show an ErrorReporter dialog.
 */
using System;
using System.Text;

using Aurigma.GraphicsMill;
using bmp = Aurigma.GraphicsMill.Bitmap;
using BMP = Aurigma.GraphicsMill.Bitmap;
using rip = Aurigma.GraphicsMill.Transforms.ResizeInterpolationMode;
using irm = Aurigma.GraphicsMill.Transforms.InterpolationMode;
using ip = Aurigma.GraphicsMill.Transforms.InterpolationMode;
using cm = Aurigma.GraphicsMill.Transforms.CombineMode;
using cf = Aurigma.GraphicsMill.Compression.JpegSaveFormat;
using cc = Aurigma.GraphicsMill.Compression.JpegCompression;

using ObroVik.MSO;

using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;

using Microsoft.Win32;

namespace Support
{
    internal sealed class BackgroundImageManager
    {
        /// <summary>
        /// SaveViewerBackground reads these paint settings from the first viewer, sets GDI+ or GDI
        /// on them, then assigns the same object to both viewers.
        /// </summary>
        private RasterPaintProperties prop;
        /// <summary>
        /// Created on the first error caught in a save method and reused for later errors.
        /// </summary>
        private ErrorReporter objError = null;
        /// <summary>
        /// Set to the trial logo on each trial save; it is not cleared afterwards.
        /// </summary>
        private Aurigma.GraphicsMill.Bitmap imageWM = null;

        /// <summary>
        /// Empty until EnsureWorkingFolder runs. After that it ends with a backslash, so a file
        /// name can be appended without a separator.
        /// </summary>
        string sTempDirectory = string.Empty;

        /// <summary>
        /// Reused to build and return the Thumbnails path; no other method reads it.
        /// </summary>
        string filename = string.Empty;
        string file = string.Empty;

        public BackgroundImageManager()
        {

        }


        public string EnsureWorkingFolder()
        {
            // GetTempPath returns a path that ends in a separator, so appending "PodiumData\"
            // gives, for example, "...\Temp\PodiumData\".
            sTempDirectory = System.IO.Path.GetTempPath();

            try
            {
                // Determine whether the directory exists.
                if (!System.IO.Directory.Exists(sTempDirectory + @"PodiumData\"))
                {
                    // Create the directory it does not exist.
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(sTempDirectory + @"PodiumData\");

                    // The process's current directory is changed only when the folder had to be
                    // created here; the else branch only extends the path.
                    sTempDirectory = sTempDirectory + @"PodiumData\";

                    // Set current directory.
                    System.IO.Directory.SetCurrentDirectory(sTempDirectory);
                }
                else
                {
                    sTempDirectory = sTempDirectory + @"PodiumData\";
                }

            }
            catch (Exception ex)
            {
                // If CreateDirectory throws, sTempDirectory is still the bare temp path, and that
                // value is returned and used by later saves.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


            return sTempDirectory;
        }


        public string EnsureImageFolder()
        {
            filename = System.IO.Path.GetTempPath();


            try
            {
                // Determine whether the directory exists.
                if (!System.IO.Directory.Exists(filename + @"PodiumData\"))
                {
                    // Create the directory it does not exist.
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(filename + @"PodiumData\");
                    // This branch just created PodiumData, so Thumbnails is created inside it. The
                    // else branch repeats the same check, so Thumbnails exists whichever branch
                    // runs.
                    if (!System.IO.Directory.Exists(filename + @"PodiumData\Thumbnails"))
                    {
                        System.IO.DirectoryInfo di1 = System.IO.Directory.CreateDirectory(filename + @"PodiumData\Thumbnails");

                    }

                    // Unlike EnsureWorkingFolder, the returned path has no trailing backslash, so
                    // callers must add a separator before a file name.
                    filename = filename + @"PodiumData\Thumbnails";

                    // Set current directory.
                    System.IO.Directory.SetCurrentDirectory(filename);
                }
                else
                {
                    if (!System.IO.Directory.Exists(filename + @"PodiumData\Thumbnails"))
                    {
                        System.IO.DirectoryInfo di1 = System.IO.Directory.CreateDirectory(filename + @"PodiumData\Thumbnails");

                    }

                    filename = filename + @"PodiumData\Thumbnails";

                    // Set current directory.
                    System.IO.Directory.SetCurrentDirectory(filename);
                }

            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


            return filename;
        }





        public void SaveViewerBackground(Leadtools.WinForms.RasterImageViewer objImageViewer, Leadtools.WinForms.RasterImageViewer objImageViewer2)
        {
            try
            {
                // Startup runs before the RasterCodecs instance is constructed. Shutdown follows
                // once the PNG has been written.
                RasterCodecs.Startup();
                RasterCodecs cs = new RasterCodecs();
                // The codec saves a clone, so the viewer's own image object is not the one
                // written.
                Leadtools.RasterImage img = new Leadtools.RasterImage(objImageViewer.Image.Clone());

                // Relies on EnsureWorkingFolder having filled sTempDirectory. Otherwise the path
                // is just fileMain, resolved against the current directory.
                file = sTempDirectory + TelraTor.PowerStudio.fileMain;

                prop = objImageViewer.PaintProperties;
                // A 32-bit image is saved as a 32-bit PNG, keeping alpha, and painted with GDI+.
                // Any other depth, for example an 8-bit image, is written as a 24-bit PNG and
                // painted with GDI.
                if (img.BitsPerPixel == 32)
                {
                    cs.Save(img, file, RasterImageFormat.Png, 32);

                    prop.PaintEngine = RasterPaintEngine.GdiPlus;
                }
                else
                {
                    cs.Save(img, file, RasterImageFormat.Png, 24);

                    prop.PaintEngine = RasterPaintEngine.Gdi;
                }
                objImageViewer.PaintProperties = prop;
                objImageViewer2.PaintProperties = prop;


                RasterCodecs.Shutdown();

                TelraTor.PowerStudio.sBackImageFile = string.Empty;
                TelraTor.PowerStudio.sBackImageFile = file;



                if (TelraTor.Class.clsGeneral.CheckTrial() == true)
                {
                    Bitmap origimg = new Bitmap();
                    // Reloads the PNG just written, so the banner is drawn on a GraphicsMill
                    // bitmap rather than on the LEADTOOLS image.
                    origimg.Load(TelraTor.PowerStudio.sBackImageFile);

                    string fileTw = string.Empty;

                    BMP imgb_orig = (Aurigma.GraphicsMill.Bitmap)origimg.Clone();
                    imageWM = (Aurigma.GraphicsMill.Bitmap)ImageResources.PodiumLogo2_TrialBanner_128x45_;
                    BMP trial_bottom = (Aurigma.GraphicsMill.Bitmap)ImageResources.Trial_bottom;


                    // For a 1024x768 image, the banner fills rows 723 to 768 across all 1024
                    // pixels. The logo is then drawn over the left 128 pixels of the same strip,
                    // both at 0.9 opacity. The banner goes first so the logo ends up on top.
                    trial_bottom.Draw(imgb_orig, (0), (imgb_orig.Height - 45), (imgb_orig.Width), 45, cm.Copy, 0.9f, ip.HighQuality);
                    imageWM.Draw(imgb_orig, (0), (imgb_orig.Height - 45), (128), 45, cm.Copy, 0.9f, ip.HighQuality);

                    // This path is built the same way as file, so saving here replaces the plain
                    // PNG on disk. sBackImageFile and sBackImageFileTrail then name the same file.
                    fileTw = sTempDirectory + TelraTor.PowerStudio.fileMain;


                  

                    imgb_orig.Save(fileTw);

                    TelraTor.PowerStudio.sBackImageFileTrail = string.Empty;
                    TelraTor.PowerStudio.sBackImageFileTrail = fileTw;



                }


            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());

                if (this.objError == null) this.objError = new ErrorReporter();
                objError.ShowError(ex.Message, this.GetType().Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString(), "2200-001-004");
            }


        }




        /// <summary>
        /// The trial marks are drawn on a clone, so the bitmap passed in is saved below without
        /// them.
        /// </summary>
        public void SaveBackgroundBitmap(Aurigma.GraphicsMill.Bitmap sender)
        {
            try
            {
                if (TelraTor.Class.clsGeneral.CheckTrial() == true)
                {
                    string fileTw = string.Empty;

                    Bitmap origimg = new Bitmap();
                    origimg = (Aurigma.GraphicsMill.Bitmap)sender.Clone();



                    imageWM = (Aurigma.GraphicsMill.Bitmap)ImageResources.PodiumLogo2_TrialBanner_128x45_;

                    // For a color image, the banner and logo are drawn straight from the resources
                    // with Copy.
                    if (origimg.IsGrayScale == false)
                    {
                        BMP trial_bottom = (Aurigma.GraphicsMill.Bitmap)ImageResources.Trial_bottom;


                        trial_bottom.Draw(origimg, (0), (origimg.Height - 45), (origimg.Width), 45, cm.Copy, 0.9f, ip.HighQuality);
                        imageWM.Draw(origimg, (0), (origimg.Height - 45), (128), 45, cm.Copy, 0.9f, ip.HighQuality);




                    }
                    else if (origimg.IsGrayScale == true)
                    {
                        BMP trial_bottom = (Aurigma.GraphicsMill.Bitmap)ImageResources.Trial_bottom;

                        // For a grayscale image, the resources are cloned so that the pixel-format
                        // conversion changes the copies, not the bitmaps returned by
                        // ImageResources.
                        BMP imgb_logo = (Aurigma.GraphicsMill.Bitmap)imageWM.Clone();
                        BMP imageTB = (Aurigma.GraphicsMill.Bitmap)trial_bottom.Clone();

                        // The gray format follows the logo: extended with alpha gives 32bpp AGray,
                        // extended without alpha gives 16bpp gray, non-extended with alpha gives
                        // 16bpp gray, and otherwise 8bpp gray. Banner and logo are converted to
                        // the same format.
                        if (imgb_logo.IsGrayScale == false)
                        {
                            PixelFormat pixel;
                            if (imgb_logo.IsExtended == true)
                            {
                                if (imgb_logo.HasAlpha == true)
                                {
                                    pixel = PixelFormat.Format32bppAGrayScale;

                                }
                                else
                                {
                                    pixel = PixelFormat.Format16bppGrayScale;
                                }
                            }
                            else
                            {
                                if (imgb_logo.HasAlpha == true)
                                {
                                    pixel = PixelFormat.Format16bppGrayScale;

                                }
                                else
                                {
                                    pixel = PixelFormat.Format8bppGrayScale;
                                }
                            }
                          
                            imageTB.ColorManagement.Convert(pixel);
                            imgb_logo.ColorManagement.Convert(pixel);

                        }

                        imageTB.Draw(origimg, (0), (origimg.Height - 45), (origimg.Width), 45, cm.Copy, 0.9f, ip.HighQuality);
                        // In this branch the logo is blended with Alpha; the color branch uses
                        // Copy.
                        imgb_logo.Draw(origimg, (0), (origimg.Height - 45), (128), 45, cm.Alpha, 0.9f, ip.HighQuality);




                    }



                    // The trial copy is written first. The unmarked sender is then saved to the
                    // same path below, so the file left on disk is the unmarked one, while
                    // sBackImageFileTrail still names it.
                    fileTw = sTempDirectory + TelraTor.PowerStudio.fileMain;

                    origimg.Save(fileTw);

                    TelraTor.PowerStudio.sBackImageFileTrail = string.Empty;
                    TelraTor.PowerStudio.sBackImageFileTrail = fileTw;



                }

                file = sTempDirectory + TelraTor.PowerStudio.fileMain;

                // Runs whether or not the trial check passed.
                sender.Save(file);

                TelraTor.PowerStudio.sBackImageFile = string.Empty;
                TelraTor.PowerStudio.sBackImageFile = file;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());

                if (this.objError == null) this.objError = new ErrorReporter();
                objError.ShowError(ex.Message, this.GetType().Name + " - " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString(), "2200-001-004");
            }
        }



    }
}
