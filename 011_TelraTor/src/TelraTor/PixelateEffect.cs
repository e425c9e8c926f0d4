/*
 * Hosts a pixelate panel that previews a LEADTOOLS PixelateCommand in one caller-supplied viewer
 * and applies it to the image in another. SetControls must run first: it records the source image
 * and viewers, then sets default slider and position values whose change events build the first
 * preview. Slider, position and custom-point changes rerun UpdatePaintValues, which clones the
 * static source image, pixelates the clone through DoEffect and shows the result in the after
 * viewer. ClickApply runs the same command in place on the before viewer's image and makes that
 * result the new source. It then resets the sliders without previewing and saves and reloads the
 * background bitmaps.
 */
using Leadtools;
using Leadtools.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Leadtools.ImageProcessing;
using Aurigma.GraphicsMill.WinControls;
using Leadtools.ImageProcessing.SpecialEffects;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
    /// <summary>
    /// The two images are static, so every instance of this panel shares the same source and
    /// preview image; the sliders, flags and point are per instance.
    /// </summary>
    public sealed class PixelateEffect : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Source for every preview; set to the caller's image by SetControls and to the applied
        /// result by ClickApply. UpdatePaintValues only clones it, so previews never change it.
        /// </summary>
        public static Leadtools.RasterImage originalimage;
        /// <summary>
        /// Latest preview result, shown in the after viewer; the previous one is disposed when a
        /// new preview replaces it.
        /// </summary>
        public static Leadtools.RasterImage afterimage;
        /// <summary>
        /// Value of the slider labelled Block Size; passed as the first PixelateCommand argument.
        /// </summary>
        public Int32 valueHighlight;
        /// <summary>
        /// Value of the slider labelled Intensity; passed as the second PixelateCommand argument.
        /// </summary>
        public Int32 valShadow;
        /// <summary>
        /// Value of the slider labelled Mixture; passed as the third PixelateCommand argument.
        /// </summary>
        public Int32 valMidtone;
        /// <summary>
        /// Value all three sliders are reset to after ClickApply.
        /// </summary>
        public Int32 iSliderVal;
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Viewer references supplied by SetControls; every handler reads them, so they must be set
        /// before any event fires.
        /// </summary>
        Leadtools.WinForms.RasterImageViewer originalPreviewPixelate;
        Leadtools.WinForms.RasterImageViewer newPreviewPixelate;
        Aurigma.GraphicsMill.WinControls.BitmapViewer oldImageFile;
        Aurigma.GraphicsMill.WinControls.BitmapViewer oldThumbImageFile;

        public bool bActiveEffect = false;
        /// <summary>
        /// While true, the slider handlers update their values but skip the preview; ClickApply
        /// sets it around its slider reset.
        /// </summary>
        public bool bEffectsApply = false;
        private BackgroundImageManager objFileExt;
        private TelraTor.Class.clsGeneral general;
        /// <summary>
        /// Centre passed to PixelateCommand; recomputed before each run, and kept from the last run
        /// when no case matches.
        /// </summary>
        private System.Drawing.Point _PixelatePoint;
        /// <summary>
        /// Chooses between the custom point (_x1, _y1) and a position taken from the region bounds.
        /// </summary>
        private bool bUseCustomPoint;

        public PixelateEffect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the preview from scratch: the source is cloned, the clone is passed to
        /// general.ResizeImage together with the before viewer's image, and then it is pixelated.
        /// The old afterimage is disposed only once the new one is ready. Errors are logged
        /// together with the current settings through SaveInformationLog.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Leadtools.RasterImage tmpImage;
                Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags flag = clone.Run(originalimage);
                tmpImage = clone.DestinationImage;

                // Created lazily on the first preview.
                if (this.general == null)
                {
                    this.general = new TelraTor.Class.clsGeneral();
                }
                general.ResizeImage(tmpImage, originalPreviewPixelate.Image);

                // DoEffect returns true on every path, so the swap below runs whenever DoEffect
                // returns, including after it caught an exception.
                if (DoEffect(ref tmpImage))
                {
                    if (afterimage != (Leadtools.RasterImage)null)
                    {
                        afterimage.Dispose();
                        afterimage = (Leadtools.RasterImage)null;
                    }
                    afterimage = tmpImage;
                    if (afterimage != (Leadtools.RasterImage)null)
                    {
                        newPreviewPixelate.Image = afterimage;
                    }
                    newPreviewPixelate.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Pixelates effectedImage in place and does nothing while the after viewer has no image.
        /// SetCustomRegion runs first, so a region on the before viewer's image overrides a custom
        /// point.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (newPreviewPixelate.Image != (Leadtools.RasterImage)null)
                {
                    SetCustomRegion();
                    if (bUseCustomPoint == false)
                    {
                        // Cases follow the combo item order: 0 Upper Left, 1 Upper Right, 2 Lower
                        // Left, 3 Lower Right, 4 Center. The -1 keeps corners on the last pixel
                        // inside the bounds; with Left 10, Top 20, Width 100 and Height 50, case 3
                        // gives (109, 69) and case 4 gives (60, 45). Any other index, such as -1
                        // for no selection, leaves the previous point.
                        switch (cbPosition.SelectedIndex)
                        {
                            case 0:
                                _PixelatePoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                _PixelatePoint = new Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                _PixelatePoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                _PixelatePoint = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                _PixelatePoint = new Point((effectedImage.GetRegionBounds(null).Width) / 2 + effectedImage.GetRegionBounds(null).Left, (effectedImage.GetRegionBounds(null).Height) / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    else if (bUseCustomPoint == true)
                    {
                        // Used unscaled here, while ClickApply and the log multiply it by 6.
                        _PixelatePoint = new Point(_x1, _y1);
                    }

                    PixelateCommand pixelateCommand = new PixelateCommand(valueHighlight, valShadow, valMidtone, _PixelatePoint, (PixelateCommandFlags)1314);
                    RasterImageChangedFlags flags = pixelateCommand.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                // One specific exception message gets an information box instead of a log entry.
                // The before viewer's region and floater are then cleared, and its interactive
                // mode is set to None.
                if (ex.Message == StringResourceTable.ReadInternedString(2517))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(2607), StringResourceTable.ReadInternedString(1162), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    if (originalPreviewPixelate.Image.HasRegion)
                    {
                        originalPreviewPixelate.Image.MakeRegionEmpty();
                    }
                    if (originalPreviewPixelate.FloaterVisible)
                    {
                        originalPreviewPixelate.FloaterImage = (Leadtools.RasterImage)null;
                    }
                    originalPreviewPixelate.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
                }
            }
            return true;
        }

        /// <summary>
        /// Block Size slider: stores the value DoEffect reads, shows it as the slider text, and
        /// previews unless ClickApply is resetting sliders.
        /// </summary>
        private void cmdLow_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                valueHighlight = intSlideHighlightChange.Value;
                intSlideHighlightChange.Text = valueHighlight.ToString();
                if (bEffectsApply == false)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Intensity slider, same pattern as the Block Size handler.
        /// </summary>
        private void cmdStrenght_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                valShadow = intSlideShadowChange.Value;
                intSlideShadowChange.Text = valShadow.ToString();
                if (bEffectsApply == false)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Mixture slider, same pattern; unlike the other two handlers, it also ends the reset
        /// started by ClickApply.
        /// </summary>
        private void cmdType_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                valMidtone = intSlideMidtoneChange.Value;
                intSlideMidtoneChange.Text = valMidtone.ToString();
                if (bEffectsApply == false)
                {
                    UpdatePaintValues();
                }
                // The flag is cleared in the mixture handler. ClickApply sets that slider
                // last, so the flag stays set through all three resets. If the mixture value is
                // already equal to iSliderVal, no change event fires and ClickApply clears the flag.
                if (bEffectsApply == true) bEffectsApply = false;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Also fires when SetControls selects index 4, which builds a preview.
        /// </summary>
        private void cbPosition_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdatePaintValues();
        }

        /// <summary>
        /// Writes one log block to the given session: each slider value keyed by caption and label,
        /// then the position, then strMsg. The separator is written after the method scope closes.
        /// Its own failures go to AppState.Logger, whichever session was passed.
        /// </summary>
        private void SaveInformationLog(Session CryptoLogger, string strMsg)
        {
            try
            {
                using (CryptoLogger.EnterMethod(lblEffectCaption.Text))
                {
                    CryptoLogger.LogInt(lblEffectCaption.Text + StringResourceTable.ReadInternedString(1197) + label3.Text, intSlideHighlightChange.Value);
                    CryptoLogger.LogInt(lblEffectCaption.Text + StringResourceTable.ReadInternedString(1197) + label4.Text, intSlideShadowChange.Value);
                    CryptoLogger.LogInt(lblEffectCaption.Text + StringResourceTable.ReadInternedString(1197) + label5.Text, intSlideMidtoneChange.Value);
                    if (chkCustom.Checked == true)
                    {
                        // A custom position is logged scaled by 6, the same point ClickApply uses,
                        // not the unscaled one used in the preview.
                        string strXY = StringResourceTable.ReadInternedString(5059) + Convert.ToString(_x1 * 6) + StringResourceTable.ReadInternedString(5108) + Convert.ToString(_y1 * 6) + StringResourceTable.ReadInternedString(5111);
                        CryptoLogger.LogString(lblEffectCaption.Text + StringResourceTable.ReadInternedString(1197) + label7.Text, strXY);
                    }
                    else if (chkCustom.Checked == false)
                    {
                        // Throws when nothing is selected, which the catch below logs.
                        CryptoLogger.LogString(lblEffectCaption.Text + StringResourceTable.ReadInternedString(1197) + label7.Text, cbPosition.SelectedItem.ToString());
                    }

                    CryptoLogger.LogMessage(lblEffectCaption.Text + strMsg);
                }
                CryptoLogger.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the effect in place to the before viewer's image. It uses that image's own
        /// region bounds rather than the preview clone, and the custom point scaled by 6.
        /// Everything after the if block runs even when the after viewer had no image: floater and
        /// regions are cleared, the image becomes the new source, the sliders are reset and the
        /// backgrounds are saved and reloaded.
        /// </summary>
        private void ClickApply(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (newPreviewPixelate.Image != (Leadtools.RasterImage)null)
                {
                    if (bUseCustomPoint == false)
                    {
                        switch (cbPosition.SelectedIndex)
                        {
                            case 0:
                                _PixelatePoint = new Point(originalPreviewPixelate.Image.GetRegionBounds(null).Left, originalPreviewPixelate.Image.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                _PixelatePoint = new Point(originalPreviewPixelate.Image.GetRegionBounds(null).Left - 1 + originalPreviewPixelate.Image.GetRegionBounds(null).Width, originalPreviewPixelate.Image.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                _PixelatePoint = new Point(originalPreviewPixelate.Image.GetRegionBounds(null).Left, originalPreviewPixelate.Image.GetRegionBounds(null).Top + originalPreviewPixelate.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                _PixelatePoint = new Point(originalPreviewPixelate.Image.GetRegionBounds(null).Left + originalPreviewPixelate.Image.GetRegionBounds(null).Width - 1, originalPreviewPixelate.Image.GetRegionBounds(null).Top + originalPreviewPixelate.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                _PixelatePoint = new Point((originalPreviewPixelate.Image.GetRegionBounds(null).Width) / 2 + originalPreviewPixelate.Image.GetRegionBounds(null).Left, (originalPreviewPixelate.Image.GetRegionBounds(null).Height) / 2 + originalPreviewPixelate.Image.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    else if (bUseCustomPoint == true)
                    {
                        _PixelatePoint = new Point(_x1 * 6, _y1 * 6);
                    }
                    PixelateCommand PixelateCommand = new PixelateCommand(valueHighlight, valShadow, valMidtone, _PixelatePoint, (PixelateCommandFlags)1314);
                    RasterImageChangedFlags flags = PixelateCommand.Run(originalPreviewPixelate.Image);
                    // Successful applies go to the second logger session; errors go to
                    // AppState.Logger.
                    SaveInformationLog(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                }
                originalPreviewPixelate.FloaterImage = (Leadtools.RasterImage)null;
                originalPreviewPixelate.Image.MakeRegionEmpty();
                newPreviewPixelate.Image.MakeRegionEmpty();
                // From here on, every preview clones the applied result, so further edits build on
                // it.
                originalimage = originalPreviewPixelate.Image;
                // Keeps the three ValueChanged handlers from rebuilding the preview during the
                // reset. The Mixture handler clears the flag when it fires, and the line after the
                // reset clears it when no event fired.
                bEffectsApply = true;
                intSlideHighlightChange.Value = iSliderVal;
                intSlideShadowChange.Value = iSliderVal;
                intSlideMidtoneChange.Value = iSliderVal;
                bEffectsApply = false;
                // Created lazily on the first apply.
                if (objFileExt == null) { objFileExt = new BackgroundImageManager(); }
                string strfilepath = objFileExt.EnsureWorkingFolder();
                // The bitmap viewers are then reloaded from PowerStudio.sBackImageFile, so this
                // save must come first.
                objFileExt.SaveViewerBackground(originalPreviewPixelate, newPreviewPixelate);
                oldImageFile.Bitmap.Load(PowerStudio.sBackImageFile);
                // The thumbnail viewer is given the bitmap just loaded into the main one.
                oldThumbImageFile.Bitmap = oldImageFile.Bitmap;
                // Clears the application-wide processing flag once the apply has finished.
                AppState.IsProcessing = false;
                originalPreviewPixelate.Refresh();
                bool success = originalPreviewPixelate.Focus();
            }
            catch (Exception ex)
            {
                // Same handling as the matching message in DoEffect.
                if (ex.Message == StringResourceTable.ReadInternedString(2517))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(2607), StringResourceTable.ReadInternedString(1162), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    if (originalPreviewPixelate.Image.HasRegion)
                    {
                        originalPreviewPixelate.Image.MakeRegionEmpty();
                    }
                    if (originalPreviewPixelate.FloaterVisible)
                    {
                        originalPreviewPixelate.FloaterImage = (Leadtools.RasterImage)null;
                    }
                    originalPreviewPixelate.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    AppState.Logger.LogError(ex.ToString());
                    SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
                }
            }
        }


        /// <summary>
        /// Must be called before any other member, since every handler and preview reads the
        /// viewers and originalimage set here. newImage itself becomes the source, while its clone
        /// becomes the first afterimage, which the first preview then disposes.
        /// </summary>
        public void SetControls(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand cmdsharpen = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags Rflag = cmdsharpen.Run(newImage);
                // originalimage refers to the caller's image itself, so ClickApply later changes
                // an image the caller also holds.
                originalimage = newImage;
                afterimage = cmdsharpen.DestinationImage;

                originalPreviewPixelate = new Leadtools.WinForms.RasterImageViewer();
                originalPreviewPixelate = beforeViewer;
                newPreviewPixelate = new Leadtools.WinForms.RasterImageViewer();
                newPreviewPixelate = afterViewer;
                originalPreviewPixelate.BringToFront();
                newPreviewPixelate.BringToFront();

                bActiveEffect = true;
                oldImageFile = bmpOriginal;
                oldThumbImageFile = bmpThumb;

                // These assignments and the combo selection fire their change handlers, so the
                // preview is built here; the viewers and images above must already be set.
                intSlideHighlightChange.Value = 75;
                intSlideShadowChange.Value = 30;
                intSlideMidtoneChange.Value = 100;
                cbPosition.SelectedIndex = 4;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Custom point stored by getpoint; DoEffect uses it as is, while ClickApply and the log
        /// scale it by 6.
        /// </summary>
        public int _x1;
        public int _y1;
        /// <summary>
        /// Records a custom centre and switches to custom mode. Setting Checked can fire
        /// chkCustom_CheckedChanged, which also previews, so the preview may be built twice. If the
        /// before image has a region, SetCustomRegion inside DoEffect turns custom mode back off.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                _x1 = x1;
                _y1 = y1;
                bUseCustomPoint = true;
                chkCustom.Checked = true;
                chkCustom.Enabled = true;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// A region on the before viewer's image takes priority: custom mode is turned off and the
        /// checkbox is disabled. Without a region nothing changes here; CheckCustom is what
        /// re-enables the checkbox.
        /// </summary>
        private void SetCustomRegion()
        {
            try
            {
                if (originalPreviewPixelate.Image.HasRegion)
                {
                    bUseCustomPoint = false;
                    chkCustom.Enabled = false;
                    cbPosition.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// The checkbox and the position combo exclude each other; the preview is rebuilt in the
        /// new mode.
        /// </summary>
        private void chkCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (chkCustom.Checked == true)
                {
                    bUseCustomPoint = true;
                    cbPosition.Enabled = false;
                }
                else if (chkCustom.Checked == false)
                {
                    bUseCustomPoint = false;
                    cbPosition.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Syncs the mode controls with whether the before image has a region. With a region,
        /// positions from the bounds are forced; without one, the checkbox state decides the mode
        /// and the checkbox is enabled again. The preview is then rebuilt.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (originalPreviewPixelate.Image.HasRegion)
                {
                    chkCustom.Enabled = false;
                    cbPosition.Enabled = true;
                    bUseCustomPoint = false;
                }
                else
                {
                    if (chkCustom.Checked == true)
                    {
                        cbPosition.Enabled = false;
                        bUseCustomPoint = true;
                    }
                    else if (chkCustom.Checked == false)
                    {
                        cbPosition.Enabled = true;
                        bUseCustomPoint = false;
                    }
                    chkCustom.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                SaveInformationLog(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #region  Windows Form Designer generated code

        /// <summary>
        /// Disposes only the designer components; the static images and the caller's viewers are
        /// not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                if (components != (System.ComponentModel.IContainer)null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

        }

        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label lblEffectCaption;
        internal DevComponents.DotNetBar.ButtonX btnApplyEffect;
        internal DevComponents.DotNetBar.Controls.Slider intSlideMidtoneChange;
        internal DevComponents.DotNetBar.Controls.Slider intSlideShadowChange;
        internal DevComponents.DotNetBar.Controls.Slider intSlideHighlightChange;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkCustom;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cbPosition;
        internal DevComponents.Editors.ComboItem Upper_Left;
        internal DevComponents.Editors.ComboItem Upper_Right;
        internal DevComponents.Editors.ComboItem Lower_Left;
        internal DevComponents.Editors.ComboItem Lower_Right;
        internal DevComponents.Editors.ComboItem Center;
        internal System.Windows.Forms.Label label7;
        /// <summary>
        /// Each label sits beside the slider it names: Block Size beside intSlideHighlightChange,
        /// Intensity beside intSlideShadowChange, Mixture beside intSlideMidtoneChange. The combo
        /// items are added in the order DoEffect and ClickApply switch on. The Apply button is
        /// wired to ClickApply.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblEffectCaption = new System.Windows.Forms.Label();
            this.btnApplyEffect = new DevComponents.DotNetBar.ButtonX();
            this.intSlideMidtoneChange = new DevComponents.DotNetBar.Controls.Slider();
            this.intSlideShadowChange = new DevComponents.DotNetBar.Controls.Slider();
            this.intSlideHighlightChange = new DevComponents.DotNetBar.Controls.Slider();
            this.chkCustom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPosition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Upper_Left = new DevComponents.Editors.ComboItem();
            this.Upper_Right = new DevComponents.Editors.ComboItem();
            this.Lower_Left = new DevComponents.Editors.ComboItem();
            this.Lower_Right = new DevComponents.Editors.ComboItem();
            this.Center = new DevComponents.Editors.ComboItem();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Mixture";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Intensity :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Block Size :";
            // 
            // lblEffectCaption
            // 
            this.lblEffectCaption.AutoSize = true;
            this.lblEffectCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectCaption.Location = new System.Drawing.Point(5, 5);
            this.lblEffectCaption.Name = "lblEffectCaption";
            this.lblEffectCaption.Size = new System.Drawing.Size(64, 16);
            this.lblEffectCaption.TabIndex = 12;
            this.lblEffectCaption.Text = "Pixelate";
            // 
            // btnApplyEffect
            // 
            this.btnApplyEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApplyEffect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApplyEffect.Location = new System.Drawing.Point(70, 157);
            this.btnApplyEffect.Name = "btnApplyEffect";
            this.btnApplyEffect.Size = new System.Drawing.Size(138, 23);
            this.btnApplyEffect.TabIndex = 11;
            this.btnApplyEffect.Text = "Apply Effect";
            this.btnApplyEffect.Click += new System.EventHandler(this.ClickApply);
            // 
            // intSlideMidtoneChange
            // 
            this.intSlideMidtoneChange.FocusCuesEnabled = false;
            this.intSlideMidtoneChange.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.intSlideMidtoneChange.LabelWidth = 25;
            this.intSlideMidtoneChange.Location = new System.Drawing.Point(70, 73);
            this.intSlideMidtoneChange.Name = "intSlideMidtoneChange";
            this.intSlideMidtoneChange.Size = new System.Drawing.Size(145, 30);
            this.intSlideMidtoneChange.TabIndex = 8;
            this.intSlideMidtoneChange.Text = "0";
            this.intSlideMidtoneChange.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.intSlideMidtoneChange.Value = 0;
            this.intSlideMidtoneChange.ValueChanged += new System.EventHandler(this.cmdType_ValueChanged);
            // 
            // intSlideShadowChange
            // 
            this.intSlideShadowChange.FocusCuesEnabled = false;
            this.intSlideShadowChange.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.intSlideShadowChange.LabelWidth = 25;
            this.intSlideShadowChange.Location = new System.Drawing.Point(70, 49);
            this.intSlideShadowChange.Minimum = 1;
            this.intSlideShadowChange.Name = "intSlideShadowChange";
            this.intSlideShadowChange.Size = new System.Drawing.Size(145, 30);
            this.intSlideShadowChange.TabIndex = 9;
            this.intSlideShadowChange.Text = "0";
            this.intSlideShadowChange.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.intSlideShadowChange.Value = 1;
            this.intSlideShadowChange.ValueChanged += new System.EventHandler(this.cmdStrenght_ValueChanged);
            // 
            // intSlideHighlightChange
            // 
            this.intSlideHighlightChange.FocusCuesEnabled = false;
            this.intSlideHighlightChange.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.intSlideHighlightChange.LabelWidth = 25;
            this.intSlideHighlightChange.Location = new System.Drawing.Point(70, 25);
            this.intSlideHighlightChange.Minimum = 1;
            this.intSlideHighlightChange.Name = "intSlideHighlightChange";
            this.intSlideHighlightChange.Size = new System.Drawing.Size(145, 30);
            this.intSlideHighlightChange.TabIndex = 10;
            this.intSlideHighlightChange.Text = "0";
            this.intSlideHighlightChange.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.intSlideHighlightChange.Value = 1;
            this.intSlideHighlightChange.ValueChanged += new System.EventHandler(this.cmdLow_ValueChanged);
            // 
            // chkCustom
            // 
            this.chkCustom.BackColor = System.Drawing.Color.White;
            this.chkCustom.FocusCuesEnabled = false;
            this.chkCustom.Location = new System.Drawing.Point(70, 125);
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.Size = new System.Drawing.Size(116, 23);
            this.chkCustom.TabIndex = 21;
            this.chkCustom.Text = "Use Regions";
            this.chkCustom.CheckedChanged += new System.EventHandler(this.chkCustom_CheckedChanged);
            // 
            // cbPosition
            // 
            this.cbPosition.DisplayMember = "Text";
            this.cbPosition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPosition.FormattingEnabled = true;
            this.cbPosition.ItemHeight = 12;
            this.cbPosition.Items.AddRange(new object[] {
            this.Upper_Left,
            this.Upper_Right,
            this.Lower_Left,
            this.Lower_Right,
            this.Center});
            this.cbPosition.Location = new System.Drawing.Point(70, 103);
            this.cbPosition.Name = "cbPosition";
            this.cbPosition.Size = new System.Drawing.Size(116, 18);
            this.cbPosition.TabIndex = 20;
            this.cbPosition.SelectedIndexChanged += new System.EventHandler(this.cbPosition_SelectedIndexChanged);
            // 
            // Upper_Left
            // 
            this.Upper_Left.Text = "Upper Left";
            // 
            // Upper_Right
            // 
            this.Upper_Right.Text = "Upper Right";
            // 
            // Lower_Left
            // 
            this.Lower_Left.Text = "Lower Left";
            // 
            // Lower_Right
            // 
            this.Lower_Right.Text = "Lower Right";
            // 
            // Center
            // 
            this.Center.Text = "Center";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Position";
            // 
            // PixelateEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkCustom);
            this.Controls.Add(this.cbPosition);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblEffectCaption);
            this.Controls.Add(this.btnApplyEffect);
            this.Controls.Add(this.intSlideMidtoneChange);
            this.Controls.Add(this.intSlideShadowChange);
            this.Controls.Add(this.intSlideHighlightChange);
            this.Name = "PixelateEffect";
            this.Size = new System.Drawing.Size(219, 185);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
