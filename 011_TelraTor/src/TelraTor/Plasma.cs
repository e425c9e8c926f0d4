/*
 * Provides a plasma-effect panel for LEADTOOLS images. SetControls hands it the before and after
 * viewers and the thumbnail bitmaps, clones the source into the shared preview, and fills the
 * effect list and sliders. Each slider or list change stores its value in a field and calls
 * UpdatePaintValues, which clones originalimage, resizes it to the before viewer's image, runs
 * DoEffect and shows the result in the after viewer. cmdApply_Click runs the effect on the before
 * viewer's image itself, makes that the new original and resets the controls, with bEffectsApply
 * keeping the reset from drawing previews. Handler failures are logged along with the current
 * settings through logCall.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using Leadtools;
using Microsoft.Office.Interop.PowerPoint;
using TelraTor.Class;
using DevComponents.DotNetBar.Controls;
using LogicNP.CryptoLogger;
using Leadtools.Twain;
using Aurigma.GraphicsMill.WinControls;
using Leadtools.ImageProcessing.SpecialEffects;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Support;

namespace TelraTor
{
    public sealed class Plasma : UserControl
    {
        /// <summary>
        /// Static, so the source and preview images are shared by every Plasma instance; each
        /// preview is cloned from originalimage, which cmdApply_Click replaces with the applied
        /// image.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// UpdatePaintValues disposes the previous preview before storing the next one here, so
        /// only the newest clone stays alive.
        /// </summary>
        public static RasterImage afterimage;
        /// <summary>
        /// Value the sliders are reset to after an apply; SetControls sets it to
        /// sliderSize.Minimum, which the designer makes 1.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// These fields mirror the slider values; DoEffect and cmdApply_Click read the fields, not
        /// the sliders.
        /// </summary>
        public int icolorAmount;
        public int iSize;
        public int iOpacity;
        private RasterImageViewer imgBefore;
        private RasterImageViewer imgAfter;
        private BitmapViewer bmpOriginals;
        private BitmapViewer bmpThumbs;
        private PlasmaCommandFlags _flags;
        /// <summary>
        /// Set by cmdApply_Click so that the slider resets it makes do not render previews; the
        /// opacity handler clears it again.
        /// </summary>
        public bool bEffectsApply = false;
        private BackgroundImageManager cJsonC;
        private clsGeneral General;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.Slider sliderColourAmount;
        private DevComponents.DotNetBar.Controls.Slider sliderSize;
        private DevComponents.DotNetBar.Controls.Slider sliderOpacity;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboEffectType;
        private DevComponents.DotNetBar.ButtonX cmdApply;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Label lblLevel1;
        private System.Windows.Forms.Label lblLevel2;
        private System.Windows.Forms.Label lblLevel3;
        private System.Windows.Forms.Label lblLevel4;

        #region Constructors

        public Plasma()
        {
            InitializeComponent();
            try
            {
                // Centres the button horizontally and keeps its Y. With the designer width 232 and
                // button width 134, X becomes (232 - 134) / 2 = 49.
                this.cmdApply.Location = new System.Drawing.Point((this.Width - this.cmdApply.Width) / 2, this.cmdApply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        public Plasma(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, System.Windows.Forms.Panel panl1, System.Windows.Forms.Panel panl2)
        {
            try
            {
                InitializeComponent();

                // The clone gives the preview its own copy, while originalimage keeps the passed
                // image itself.
                CloneCommand myCloneCommand = new CloneCommand();
                RasterImageChangedFlags rc = myCloneCommand.Run(newImage);

                originalimage = newImage;
                afterimage = myCloneCommand.DestinationImage;

                imgBefore = new RasterImageViewer();
                imgBefore = beforeViewer;

                imgAfter = new RasterImageViewer();
                imgAfter = afterViewer;

                imgBefore.BringToFront();
                imgAfter.BringToFront();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        #endregion Constructors

        #region PaintDevice

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedImage;

                CloneCommand myCloneCommand = new CloneCommand();
                // Each preview starts from a fresh clone of originalimage, so successive slider
                // changes do not stack effects on one another.
                RasterImageChangedFlags rc = myCloneCommand.Run(originalimage);
                effectedImage = myCloneCommand.DestinationImage;

                // Resize the image to the final size to do the effect on the final size we want
                if (General == null) { General = new clsGeneral(); }
                General.ResizeImage(effectedImage, imgBefore.Image);

                // DoEffect returns true even when the effect throws and is logged, so the clone is
                // shown whenever the earlier steps succeed.
                if (DoEffect(ref effectedImage))
                {
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;

                    if (afterimage != null)
                    {
                        imgAfter.Image = afterimage;
                    }
                    imgAfter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // Size and opacity of 0 are raised to 1. Zero is the fields' default until a
                // slider handler has run, and the designer sliders for both start at 1.
                if (iSize == 0) { iSize = 1; }
                if (iOpacity == 0) { iOpacity = 1; }
                PlasmaCommand effect = new PlasmaCommand();

                effect.Shift = icolorAmount;
                // Previews pass the slider size unchanged, while cmdApply_Click passes six times
                // that value.
                effect.Size = iSize;
                effect.Opacity = iOpacity;
                effect.Flags = _flags;

                // The effect changes the clone in place through the ref parameter; the returned
                // flags are not used.
                RasterImageChangedFlags rc = effect.Run(effectedImage);
            }
            catch (Exception er)
            {
                AppState.Logger.LogError(er.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        #endregion PaintDevice

        #region Events
        private void SliderColorAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                icolorAmount = sliderColourAmount.Value;
                this.sliderColourAmount.Text = icolorAmount.ToString();

                // Skipped while cmdApply_Click resets the sliders, so the reset does not draw a
                // preview from the new original.
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void SliderSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iSize = sliderSize.Value;
                this.sliderSize.Text = iSize.ToString();

                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void sliderOpacity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iOpacity = sliderOpacity.Value;
                this.sliderOpacity.Text = iOpacity.ToString();

                // Only this handler clears bEffectsApply, and cmdApply_Click resets opacity last.
                // Any later colour or size change therefore previews again.
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
                else
                { bEffectsApply = false; }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void cboSizeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 holds the placeholder text added by SetControls, which cannot be cast to
                // PlasmaCommandFlags. cmdApply_Click selects it to reset the list without a
                // preview.
                if (cboEffectType.SelectedIndex.Equals(0)) { return; }

                _flags = (PlasmaCommandFlags)cboEffectType.SelectedItem;

                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        #endregion Events

        #region logCall

        /// <summary>
        /// Opens a log scope named by the heading label. It logs each slider value and the selected
        /// effect under a key built from the heading, a separator string and that row's label, then
        /// the call message, then a separator.
        /// </summary>
        private void logCall(Session log, string sCall)
        {
            try
            {
                using (log.EnterMethod(this.lblSelected.Text))
                {
                    log.LogInt(this.lblSelected.Text + StringResourceTable.ReadInternedString(1197) + lblLevel1.Text, sliderColourAmount.Value);
                    log.LogInt(this.lblSelected.Text + StringResourceTable.ReadInternedString(1197) + lblLevel2.Text, sliderSize.Value);
                    log.LogInt(this.lblSelected.Text + StringResourceTable.ReadInternedString(1197) + lblLevel3.Text, sliderOpacity.Value);
                    log.LogString(this.lblSelected.Text + StringResourceTable.ReadInternedString(1197) + lblLevel4.Text, cboEffectType.SelectedItem.ToString());
                    log.LogMessage(this.lblSelected.Text + sCall);
                }
                log.LogSeparator();//Adding seperator   
            }
            catch (Exception er)
            {
                // Errors here are logged directly rather than through logCall, so a failing log
                // call does not call itself again.
                AppState.Logger.LogError(er.ToString());
            }
        }

        #endregion logCall

        private void cmdApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (iSize == 0) { iSize = 1; }
                if (iOpacity == 0) { iOpacity = 1; }
                PlasmaCommand effect = new PlasmaCommand();

                effect.Shift = icolorAmount;
                // Apply passes six times the slider size, so a slider value of 100 gives 600 here.
                effect.Size = iSize * 6;
                effect.Opacity = iOpacity;
                effect.Flags = _flags;

                // The effect runs directly on the before viewer's image and changes it in place,
                // not on a clone.
                RasterImageChangedFlags rc = effect.Run(imgBefore.Image);

                logCall(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                //Resetting Values  
                imgBefore.FloaterImage = null;
                imgBefore.Image.MakeRegionEmpty();
                imgAfter.Image.MakeRegionEmpty();
                string str = String.Empty;

                //Making picture of previous effect as main                      
                originalimage = imgBefore.Image;
                // Raised before the controls are reset, so the reset handlers below skip their
                // previews.
                bEffectsApply = true;

                // Index 0 is the placeholder, so the list handler returns without rendering.
                this.cboEffectType.SelectedIndex = 0;
                // With iSliderVal at 1, this resets colour to 0, size to 1 and opacity to 1.
                // Opacity is set last because its handler clears bEffectsApply.
                this.sliderColourAmount.Value = iSliderVal-1;
                this.sliderSize.Value = iSliderVal;
                this.sliderOpacity.Value = iSliderVal;

                if (cJsonC == null)
                {
                    cJsonC = new BackgroundImageManager();
                }
                string strI = cJsonC.EnsureWorkingFolder();

                // Both viewers go to BackgroundImageManager after EnsureWorkingFolder. The
                // originals bitmap is then reloaded from PowerStudio.sBackImageFile and the same
                // bitmap object is given to the thumbnail viewer.
                cJsonC.SaveViewerBackground(imgBefore, imgAfter);

                bmpOriginals.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpThumbs.Bitmap = bmpOriginals.Bitmap;
                // Clears the shared processing flag and returns focus to the before viewer.
                AppState.IsProcessing = false;
                bool blnSuccess = imgBefore.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Must run before any handler draws a preview, because it supplies the viewers, the
        /// thumbnail bitmaps and the effect list that the handlers use.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand myCloneCommand = new CloneCommand();
                RasterImageChangedFlags rc = myCloneCommand.Run(newImage);

                originalimage = newImage;
                afterimage = myCloneCommand.DestinationImage;

                imgBefore = new RasterImageViewer();
                imgBefore = beforeViewer;

                imgAfter = new RasterImageViewer();
                imgAfter = afterViewer;

                imgBefore.BringToFront();
                imgAfter.BringToFront();

                bmpOriginals = bmpOriginal;
                bmpThumbs = bmpThumb;

                this.cboEffectType.Items.Clear();
                if (cboEffectType.Items.Count == 0)
                {
                    // Entry 0 is placeholder text; the remaining entries are PlasmaCommandFlags
                    // values that the list handler casts back from SelectedItem.
                    cboEffectType.Items.Add(StringResourceTable.ReadInternedString(2801));
                    cboEffectType.Items.Add((PlasmaCommandFlags)4);
                    cboEffectType.Items.Add((PlasmaCommandFlags)3);
                    cboEffectType.Items.Add((PlasmaCommandFlags)48);
                    cboEffectType.Items.Add((PlasmaCommandFlags)2);
                    cboEffectType.Items.Add((PlasmaCommandFlags)1);
                    cboEffectType.Items.Add((PlasmaCommandFlags)0);
                    cboEffectType.Items.Add((PlasmaCommandFlags)5);
                    cboEffectType.Items.Add((PlasmaCommandFlags)6);
                    cboEffectType.Items.Add((PlasmaCommandFlags)16);
                    cboEffectType.Items.Add((PlasmaCommandFlags)32);
                    cboEffectType.Items.Add((PlasmaCommandFlags)0);
                }

                sliderColourAmount.Minimum = 0;
                sliderColourAmount.Maximum = 255;
                sliderSize.Maximum = 200;
                sliderOpacity.Maximum = 100;
                // Selecting index 4 (flag value 2) draws a preview with whatever values the fields
                // hold at that point. Each slider assignment below that changes a value then
                // previews again.
                this.cboEffectType.SelectedIndex = 4;
                // Read after the designer minimum of 1 is in place, so post-apply resets use 1.
                iSliderVal = sliderSize.Minimum;
                this.sliderColourAmount.Value = 50;
                this.sliderSize.Value = 100;
                this.sliderOpacity.Value = 50;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                logCall(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Only the designer components are disposed here; the viewers, bitmaps and static images
        /// are not released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Each ValueChanged handler is attached after that slider's initial Value is set, so
        /// building the control does not call UpdatePaintValues before any viewer exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderColourAmount = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderSize = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.cboEffectType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmdApply = new DevComponents.DotNetBar.ButtonX();
            this.lblSelected = new System.Windows.Forms.Label();
            this.lblLevel1 = new System.Windows.Forms.Label();
            this.lblLevel2 = new System.Windows.Forms.Label();
            this.lblLevel3 = new System.Windows.Forms.Label();
            this.lblLevel4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sliderColourAmount
            // 
            this.sliderColourAmount.FocusCuesEnabled = false;
            this.sliderColourAmount.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderColourAmount.LabelWidth = 25;
            this.sliderColourAmount.Location = new System.Drawing.Point(81, 25);
            this.sliderColourAmount.Maximum = 255;
            this.sliderColourAmount.Name = StringResourceTable.ReadInternedString(2920);
            this.sliderColourAmount.Size = new System.Drawing.Size(145, 30);
            this.sliderColourAmount.TabIndex = 2;
            this.sliderColourAmount.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderColourAmount.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderColourAmount.Value = 0;
            this.sliderColourAmount.ValueChanged += new System.EventHandler(this.SliderColorAmount_ValueChanged);
            // 
            // sliderSize
            // 
            this.sliderSize.FocusCuesEnabled = false;
            this.sliderSize.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderSize.LabelWidth = 25;
            this.sliderSize.Location = new System.Drawing.Point(81, 49);
            this.sliderSize.Maximum = 200;
            this.sliderSize.Minimum = 1;
            this.sliderSize.Name = StringResourceTable.ReadInternedString(2951);
            this.sliderSize.Size = new System.Drawing.Size(145, 30);
            this.sliderSize.TabIndex = 2;
            this.sliderSize.Text = StringResourceTable.ReadInternedString(2137);
            this.sliderSize.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderSize.Value = 1;
            this.sliderSize.ValueChanged += new System.EventHandler(this.SliderSize_ValueChanged);
            // 
            // sliderOpacity
            // 
            this.sliderOpacity.FocusCuesEnabled = false;
            this.sliderOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderOpacity.LabelWidth = 25;
            this.sliderOpacity.Location = new System.Drawing.Point(81, 73);
            this.sliderOpacity.Minimum = 1;
            this.sliderOpacity.Name = StringResourceTable.ReadInternedString(2968);
            this.sliderOpacity.Size = new System.Drawing.Size(145, 30);
            this.sliderOpacity.TabIndex = 2;
            this.sliderOpacity.Text = StringResourceTable.ReadInternedString(2137);
            this.sliderOpacity.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sliderOpacity.Value = 1;
            this.sliderOpacity.ValueChanged += new System.EventHandler(this.sliderOpacity_ValueChanged);
            // 
            // cboEffectType
            // 
            this.cboEffectType.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cboEffectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEffectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEffectType.FormattingEnabled = true;
            this.cboEffectType.ItemHeight = 12;
            this.cboEffectType.Location = new System.Drawing.Point(81, 105);
            this.cboEffectType.Name = StringResourceTable.ReadInternedString(2991);
            this.cboEffectType.Size = new System.Drawing.Size(120, 18);
            this.cboEffectType.TabIndex = 3;
            this.cboEffectType.SelectedIndexChanged += new System.EventHandler(this.cboSizeType_SelectedIndexChanged);
            // 
            // cmdApply
            // 
            this.cmdApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cmdApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cmdApply.Location = new System.Drawing.Point(88, 140);
            this.cmdApply.Name = StringResourceTable.ReadInternedString(3022);
            this.cmdApply.Size = new System.Drawing.Size(134, 23);
            this.cmdApply.TabIndex = 4;
            this.cmdApply.Text = StringResourceTable.ReadInternedString(3057);
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.Location = new System.Drawing.Point(5, 5);
            this.lblSelected.Name = StringResourceTable.ReadInternedString(602);
            this.lblSelected.Size = new System.Drawing.Size(60, 16);
            this.lblSelected.TabIndex = 5;
            this.lblSelected.Text = StringResourceTable.ReadInternedString(3082);
            // 
            // lblLevel1
            // 
            this.lblLevel1.AutoSize = true;
            this.lblLevel1.Location = new System.Drawing.Point(6, 33);
            this.lblLevel1.Name = StringResourceTable.ReadInternedString(3095);
            this.lblLevel1.Size = new System.Drawing.Size(70, 13);
            this.lblLevel1.TabIndex = 6;
            this.lblLevel1.Text = StringResourceTable.ReadInternedString(3124);
            // 
            // lblLevel2
            // 
            this.lblLevel2.AutoSize = true;
            this.lblLevel2.Location = new System.Drawing.Point(6, 57);
            this.lblLevel2.Name = StringResourceTable.ReadInternedString(3149);
            this.lblLevel2.Size = new System.Drawing.Size(27, 13);
            this.lblLevel2.TabIndex = 7;
            this.lblLevel2.Text = StringResourceTable.ReadInternedString(3164);
            // 
            // lblLevel3
            // 
            this.lblLevel3.AutoSize = true;
            this.lblLevel3.Location = new System.Drawing.Point(6, 81);
            this.lblLevel3.Name = StringResourceTable.ReadInternedString(3173);
            this.lblLevel3.Size = new System.Drawing.Size(43, 13);
            this.lblLevel3.TabIndex = 8;
            this.lblLevel3.Text = StringResourceTable.ReadInternedString(3194);
            // 
            // lblLevel4
            // 
            this.lblLevel4.AutoSize = true;
            this.lblLevel4.Location = new System.Drawing.Point(6, 105);
            this.lblLevel4.Name = StringResourceTable.ReadInternedString(3209);
            this.lblLevel4.Size = new System.Drawing.Size(68, 13);
            this.lblLevel4.TabIndex = 9;
            this.lblLevel4.Text = StringResourceTable.ReadInternedString(3240);
            // 
            // Plasma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblLevel4);
            this.Controls.Add(this.lblLevel3);
            this.Controls.Add(this.lblLevel2);
            this.Controls.Add(this.lblLevel1);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.cmdApply);
            this.Controls.Add(this.cboEffectType);
            this.Controls.Add(this.sliderOpacity);
            this.Controls.Add(this.sliderSize);
            this.Controls.Add(this.sliderColourAmount);
            this.Name = StringResourceTable.ReadInternedString(3082);
            this.Size = new System.Drawing.Size(232, 171);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
