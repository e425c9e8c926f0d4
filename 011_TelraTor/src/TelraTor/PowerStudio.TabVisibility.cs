/*
 * Partial members of the main ribbon form that wire effect buttons to tool panels, switch which
 * viewer controls are shown for the active image tab, and load startup background images. Each
 * effect handler acts only when its toolbar button is checked. It records that button as the
 * active effect and passes a gate call. It then builds a tool control bound to the original and
 * preview viewers and hands it to ShowToolControl. UpdateTabVisibility reads the three flags
 * written by SetTabVisibilityFlags, so those flags must be set before it is called. Every method
 * catches its own exceptions and logs them rather than propagating.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Leadtools.WinForms;
using Leadtools;
using Microsoft.Win32;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms.CommonDialogs.File;
using Leadtools.Twain;
using Leadtools.Codecs;
using Leadtools.ScreenCapture;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Apply effects events & methods

        #region /// <summary>Applying Picturize effects on image.</summary>
          /// <summary>
          /// Handles the Picturize button. Unlike the bitmap effects below, it uses ChangeEffects
          /// and ResetViewerState, and its three-slider tool receives the raster viewer's current
          /// image first. No saved settings are loaded afterward.
          /// </summary>
          private void OnPicturizeClicked(object sender, EventArgs e)
        {
            try
            {
                if (ToolButtonFifteen.Checked)
                {
                    // The active item is recorded before the gate call, so it is already set even
                    // if the gate returns false and no tool is shown.
                    activeEffectItem = ToolButtonFifteen;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        ThreeSlidersTools threeSlidersPicturize = new ThreeSlidersTools();
                        threeSlidersPicturize.SetControls(ThreeSlidersTools.TypeConstants.PicturizeList, psviewer.rstrOriginalViewer.Image,psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(threeSlidersPicturize);
                    }
                }


            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failing tool setup leaves the form as it
                // was after whatever steps completed.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }


          /// <summary>
          /// BMP Invert color event and method
          /// </summary>
          private void OnInvertClicked(object sender, EventArgs e)
          {
              // Handles the Invert button by showing a ColorInvert panel wired to both the bitmap
              // and raster viewers and to the preview picture box.
              try
              {
                  if (this.ToolButtonTwentyNine.Checked)
                  {
                      activeEffectItem = ToolButtonTwentyNine;
                      if (this.AurigmaChangeEffects())
                      {
                          this.AddImageViewers();
                          ColorInvert colorInvert = new ColorInvert();
                          // The panel's height is read right after construction, before
                          // SetControls and ShowToolControl run, and is used below for the scroll
                          // decision.
                          int colorInvertheight = colorInvert.Height;
                          colorInvert.SetControls(ColorInvert.TypeConstants.InvertColor, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, PreviewPictureBox, psviewer.rstrOriginalViewer, rasterViewer);
                          this.ShowToolControl(colorInvert);
                          // Scrolling is turned on only when the panel is taller than the content
                          // area. For example, a 600-pixel panel in a 500-pixel content panel
                          // scrolls, while a 400-pixel panel does not.
                          if (colorInvertheight > contentPanel.Height)
                              colorInvert.AutoScroll = true;
                          else
                              colorInvert.AutoScroll = false;
                          // The button's Tag is the key for restoring saved settings. A null Tag
                          // throws here, and the exception is caught and logged after the panel is
                          // already shown.
                          this.LoadSettingsFor(this.ToolButtonTwentyNine.Tag.ToString());
                      }
                  }

              }
              catch (Exception ex)
              {
                  AppState.Logger.LogError(ex.ToString());
              }
          }
          #endregion  

          #region//Apply Image effects onthe image //


          /// <summary>
          /// BMP->Sharpness effects
          /// </summary>
          private void OnSharpenClicked(object sender, EventArgs e)
        {
            try
            {
                if (this.ToolButtonSeventeen.Checked)
                {
                    activeEffectItem = ToolButtonSeventeen;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        OneSlider oneSlider = new OneSlider();
                        oneSlider.SetControls(OneSlider.TypeConstant.Sharpen, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, this.ToolBar);
                        this.ShowToolControl(oneSlider);
                        this.LoadSettingsFor(this.ToolButtonSeventeen.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// BMP->Emboss effects
        /// </summary>
        private void OnEmbossClicked(object sender, EventArgs e)
        {
            // Shows the Emboss three-slider tool. Unlike the other handlers, it stores the control
            // in the ThreeSliderEffect field instead of a local variable, so the instance stays
            // reachable from the form after this method returns.
            try
            {
                if (this.ToolButtonEighteen.Checked)
                {
                    activeEffectItem = ToolButtonEighteen;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        ThreeSliderEffect = new ThreeSliders();
                        ThreeSliderEffect.SetControls(ThreeSliders.TypeConstants.Emboss, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer,  psviewer.rstrOriginalViewer, rasterViewer);
                        this.ShowToolControl(ThreeSliderEffect);
                        this.LoadSettingsFor(this.ToolButtonEighteen.Tag.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

    #endregion
        #endregion

        #region /// <summary>3D Text Clicked</summary>
        /// <summary>
        /// Sets the tab name from the string table, the same lookup used by the 3D-text branch of
        /// UpdateTabVisibility, and then activates the 3D text view.
        /// </summary>
        private void OnThreeDTextTabSelected(object sender, EventArgs e)
        {
            tabname = StringResourceTable.ReadInternedString(40638);
            this.ThreeDTextActive();
        }
        #endregion


        #region/// <summary>Check Bmp Radio Btn selected </summary>
        /// <summary>
        /// The three parameters map in order onto IsMaskEnabled, IsAutoSave and IsPanning.
        /// UpdateTabVisibility treats these flags as selecting the original-image, temp-save and
        /// 3D-text layouts.
        /// </summary>
        void SetTabVisibilityFlags(bool isOrginalImg, bool isTempImg, bool isLayer)
        {
            try
            {
                this.IsMaskEnabled = isOrginalImg;
                this.IsAutoSave = isTempImg;
                this.IsPanning = isLayer;

            }
            catch (Exception ex)
            {
                AppState.ActiveSession.MainSession.LogError(ex.ToString());
            }
        }
        #endregion

        #region/// <summary>ImageViewer Rastervisibility</summary>
        /// <summary>
        /// Only one layout applies per call. The branches are tested in order and each requires
        /// IsZooming, so when several flags are true the original-image layout wins. When IsZooming
        /// is false, nothing changes.
        /// </summary>
        void UpdateTabVisibility()
        {
            try
            {
                if (this.IsZooming && this.IsMaskEnabled)
                {
                    try
                    {
                        this.tabname = "Orginalimg";
                        this.psviewer.rstrImgListBackground.Visible = false;
                        this.psviewer.bmpViewerTempSave.Visible = false;
                        this.psviewer._n3dText.Visible = false;
                        this.psviewer.MultiLayerbmpViewer.Visible = false;
                        this.psviewer.bmpViewerOriginal.Visible = true;
                        this.psviewer.rstrOriginalViewer.Visible = true;
                        // For an image that is not new, the raster viewer is placed on top. For a
                        // new image, the bitmap viewer is placed on top instead.
                        if (!this.IsNewImage)
                        {
                            psviewer.rstrOriginalViewer.BringToFront();
                        }
                        else if (this.IsNewImage)
                        {
                            psviewer.bmpViewerOriginal.BringToFront();
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Logger.LogError(ex.ToString());
                    }
                }
                else if (this.IsZooming && IsAutoSave)
                {
                    try
                    {
                        // The temp-save layout shows the temp-save bitmap viewer and its label. It
                        // hides the raster, background and 3D-text controls but leaves the
                        // original bitmap viewer's visibility unchanged.
                        this.tabname = "Tempsave";
                        this.psviewer.bmpViewerTempSave.Visible = true;
                        this.psviewer.bmpViewerTempSave.BringToFront();
                        this.psviewer.lblrstrOrigianalImg.Visible = true;
                        this.psviewer.rstrOriginalViewer.Visible = false;
                        this.psviewer.rstrImgListBackground.Visible = false;
                        this.psviewer._n3dText.Visible = false;
                        this.psviewer.bar3dTextControls.Visible = false;
                        
                    }
                    catch (Exception ex)
                    {
                        AppState.AppErrorLog.LogError(ex.ToString());
                    }
                }
                else if (this.IsZooming && IsPanning)
                {
                    try
                    {
                        // The 3D-text layout hides every other viewer and panel, forces redraws,
                        // and recalculates the control bar's layout before it checks the size.
                        this.tabname = StringResourceTable.ReadInternedString(40638);
                        this.psviewer._n3dText.Visible = true;
                        this.psviewer._n3dText.BringToFront();
                        this.psviewer._n3dText.Redraw = true;
                        psviewer.webBrowserHelp.Visible = false;
                        psviewer.bmpViewerOriginal.Visible = false;
                        psviewer.bmpViewerTempSave.Visible = false;
                        psviewer.rstrOriginalViewer.Visible = false;
                        psviewer.rstrImgListBackground.Visible = false;
                        psviewer.pnlLibraryBackgroundLeft.Visible = false;
                        psviewer.pnlLibraryBackgroundRight.Visible = false;
                        psviewer.MultiLayerbmpViewer.Visible = false;
                        this.psviewer.lblrstrOrigianalImg.Visible = true;
                        this.psviewer._n3dText.Refresh();
                        this.psviewer.pnl3dControls.Refresh();
                        this.psviewer.pnl3dText.Refresh();
                        this.psviewer.bar3dTextControls.RecalcLayout();
                        // The viewer is resized only for the exact sizes 1024×768 or 1920×1080.
                        // Any other size, such as 1280×720, leaves the current viewer size
                        // unchanged.
                        if (this.psviewer._n3dText.Width == 1024)
                        {
                            if (this.psviewer._n3dText.Height == 768)
                            {
                                this.Apply1024ViewerSize();
                            }
                        }
                        if (this.psviewer._n3dText.Width == 1920)
                        {
                            if (this.psviewer._n3dText.Height == 1080)
                            {
                                this.Apply1080ViewerSize();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Log.LogError(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #endregion

        #region/// <summary>Load startup background images</summary>
        /// <summary>
        /// Background images load only when the per-machine data folder exists and contains at
        /// least one file.
        /// </summary>
        private void LoadStartupImages()
        {
            try
            {

                currentFolderPath = string.Empty;
                // The base is the common application data folder, which is shared by all users,
                // with a fixed vendor and product subfolder appended.
                currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                currentFolderPath = currentFolderPath + @"\ActionMagika Digital\Power Studio\";

                if (Directory.Exists(currentFolderPath))
                {
                    string[] filenames = Directory.GetFiles(currentFolderPath, "*.*");
                    currentFolderPath = currentFolderPath + @"\";
                    if (filenames.Length > 0)
                    {
                        // A settings XML in a separate sibling folder can switch the backgrounds
                        // off. If that file is absent, the images load unconditionally.
                        FileInfo ActionBackgroundfile = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ActionMagika Digital\SelraTor Digital Background Demo\PowerStudio.xml");
                        if (ActionBackgroundfile.Exists)
                        {
                            IniFile objCreatexml = new IniFile();
                            string isBackgroupvisiable = objCreatexml.ReadXMLValue("AMD/Background", "isVisiable", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ActionMagika Digital\SelraTor Digital Background Demo\PowerStudio.xml").ToString();
                            // Convert.ToBoolean accepts only "True" or "False", ignoring case. Any
                            // other value throws FormatException, which is caught below, so no
                            // images load.
                            if (Convert.ToBoolean(isBackgroupvisiable))
                            {
                                this.SetImageToviewersStart(currentFolderPath);
                            }
                        }
                        else
                        {
                            this.SetImageToviewersStart(currentFolderPath);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Missing folders and empty folders are not errors. They simply skip loading, and
                // only exceptions reach this log.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion
    }
}
