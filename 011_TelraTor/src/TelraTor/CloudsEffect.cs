/*
 * Previews and applies a LEADTOOLS clouds effect from a small WinForms panel. SetControls, or the
 * three-argument constructor, records the source image and the before/after viewers. After that,
 * each change to opacity, frequency, type or a color copies the static originalimage, passes it
 * through clsGeneral.ResizeImage, runs CloudsCommand on the copy and shows it in the after viewer.
 * Apply_Click runs the same command on the before viewer's image, makes that image the new
 * original, resets the controls and saves viewer state through BackgroundImageManager. Exceptions
 * are logged to AppState.Logger along with a dump of the control values from LogCrypto.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.SpecialEffects;
using TelraTor.Class;
using Leadtools.ImageProcessing;
using Support;

namespace TelraTor
{
    public sealed class CloudsEffect : UserControl
    {
        #region private fields

        /// <summary>
        /// No component is ever added to this container here, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider sldOpacity;
        private DevComponents.DotNetBar.Controls.Slider sldFrequency;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmdType;
        private DevComponents.DotNetBar.ButtonX Apply;
        private System.Windows.Forms.Label lbleffect;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.Label lblCloudsColor;
        private DevComponents.DotNetBar.ColorPickerButton clrbkg;
        private DevComponents.DotNetBar.ColorPickerButton clrclouds;
        /// <summary>
        /// Source for every preview rebuild; Apply_Click replaces it with the edited before-viewer
        /// image. Being static, it is shared by every instance of this control.
        /// </summary>
        public static RasterImage originalimage = null;
        /// <summary>
        /// Current preview image, also static; UpdatePaintValues disposes the previous one before
        /// storing a new one.
        /// </summary>
        public static RasterImage afterimage = null;
        /// <summary>
        /// Value both sliders are reset to after Apply; SetControls sets it to the opacity slider's
        /// minimum.
        /// </summary>
        public int iSliderVal = 0;
        #endregion

        #region public fields

        /// <summary>
        /// Copied from the sliders only while the after viewer holds an image, then read by both
        /// DoEffect and Apply_Click.
        /// </summary>
        public int iOpacity;
        public int iFrequency;
        string strBackColor;
        ColorConverter cClr;
        /// <summary>
        /// Stays the default Color until the background picker's handler copies its selection here.
        /// </summary>
        Color clrBackColor;
        string strCloudsColor;
        ColorConverter cClrclouds;
        Color clrcolorvalue;
        private RasterImageViewer beforeImage;
        private RasterImageViewer afterImage;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer picFrontground;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewer;
        /// <summary>
        /// Set only when a combo entry past index 0 is chosen, since index 0 holds a string rather
        /// than a CloudsCommandType.
        /// </summary>
        private CloudsCommandType type;
        public bool bEffectsApply;
        private SizeCommand sizeCmd;
        /// <summary>
        /// Created on the first Apply and reused on later ones.
        /// </summary>
        private BackgroundImageManager _UndoRedo;
        private clsGeneral ReSize;
        private System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
        private System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();

        public CloudsEffect()
        {
            InitializeComponent();

            try
            {
                // Centers the button horizontally, e.g. width 225 and button width 134 give (225 -
                // 134) / 2 = 45.
                Apply.Location = new System.Drawing.Point((this.Width - Apply.Width) / 2, Apply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }



        /// <summary>
        /// Sets up the images and viewers like SetControls, but leaves the bitmap viewers unset and
        /// the type list empty; Apply_Click reads picFrontground, so SetControls is still needed
        /// before applying.
        /// </summary>
        public CloudsEffect(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer)
        {
            try
            {
                InitializeComponent();


                // Use clone command to create a new image
                CloneCommand newcmd = new CloneCommand();
                // The clone gives the preview its own image, so disposing afterimage later leaves
                // the caller's image alone.
                RasterImageChangedFlags changedFlags = newcmd.Run(newImage);

                originalimage = newImage;
                afterimage = newcmd.DestinationImage;


                beforeImage = new RasterImageViewer();
                beforeImage = beforeViewer;
                afterImage = new RasterImageViewer();
                afterImage = afterViewer;
                // Called in this order, the after viewer ends up on top.
                beforeImage.BringToFront();
                afterImage.BringToFront();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudsEffect));
            this.sldOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.sldFrequency = new DevComponents.DotNetBar.Controls.Slider();
            this.cmdType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Apply = new DevComponents.DotNetBar.ButtonX();
            this.lbleffect = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.lblCloudsColor = new System.Windows.Forms.Label();
            this.clrbkg = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrclouds = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // sldOpacity
            // 
            this.sldOpacity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.sldOpacity.FocusCuesEnabled = false;
            this.sldOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldOpacity.LabelWidth = 25;
            this.sldOpacity.Location = new System.Drawing.Point(76, 25);
            this.sldOpacity.Name = "sldOpacity";
            this.sldOpacity.Size = new System.Drawing.Size(145, 30);
            this.sldOpacity.TabIndex = 2;
            this.sldOpacity.Text = "25";
            this.sldOpacity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldOpacity.Value = 100;
            this.sldOpacity.ValueChanged += new System.EventHandler(this.uxopacitySlider_ValueChanged);
            // 
            // sldFrequency
            // 
            this.sldFrequency.FocusCuesEnabled = false;
            this.sldFrequency.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldFrequency.LabelWidth = 25;
            this.sldFrequency.Location = new System.Drawing.Point(76, 49);
            this.sldFrequency.Maximum = 16;
            this.sldFrequency.Name = "sldFrequency";
            this.sldFrequency.Size = new System.Drawing.Size(145, 30);
            this.sldFrequency.TabIndex = 2;
            this.sldFrequency.Text = "16";
            this.sldFrequency.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldFrequency.Value = 0;
            this.sldFrequency.ValueChanged += new System.EventHandler(this.uxfrequencySlider_ValueChanged);
            // 
            // cmdType
            // 
            this.cmdType.DisplayMember = "Text";
            this.cmdType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmdType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdType.FormattingEnabled = true;
            this.cmdType.ItemHeight = 14;
            this.cmdType.Location = new System.Drawing.Point(78, 76);
            this.cmdType.Name = "cmdType";
            this.cmdType.Size = new System.Drawing.Size(120, 20);
            this.cmdType.TabIndex = 3;
            this.cmdType.SelectedIndexChanged += new System.EventHandler(this.uxtypeCombo_SelectedIndexChanged);
            // 
            // Apply
            // 
            this.Apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Apply.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.Apply.Location = new System.Drawing.Point(78, 160);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(134, 23);
            this.Apply.TabIndex = 5;
            this.Apply.Text = "Apply Changes";
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // lbleffect
            // 
            this.lbleffect.AutoSize = true;
            this.lbleffect.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbleffect.Location = new System.Drawing.Point(5, 5);
            this.lbleffect.Name = "lbleffect";
            this.lbleffect.Size = new System.Drawing.Size(51, 16);
            this.lbleffect.TabIndex = 6;
            this.lbleffect.Text = "Clouds";
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(6, 33);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(43, 13);
            this.lblOpacity.TabIndex = 7;
            this.lblOpacity.Text = "Opacity";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(6, 57);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(57, 13);
            this.lblFrequency.TabIndex = 8;
            this.lblFrequency.Text = "Frequency";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 105);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(65, 13);
            this.lblType.TabIndex = 9;
            this.lblType.Text = "Type of Fog";
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.Location = new System.Drawing.Point(6, 129);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(66, 13);
            this.lblBackColor.TabIndex = 10;
            this.lblBackColor.Text = "Back Colour";
            // 
            // lblCloudsColor
            // 
            this.lblCloudsColor.AutoSize = true;
            this.lblCloudsColor.Location = new System.Drawing.Point(6, 81);
            this.lblCloudsColor.Name = "lblCloudsColor";
            this.lblCloudsColor.Size = new System.Drawing.Size(31, 13);
            this.lblCloudsColor.TabIndex = 11;
            this.lblCloudsColor.Text = "Color";
            // 
            // clrbkg
            // 
            this.clrbkg.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrbkg.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.clrbkg.Image = ((System.Drawing.Image)(resources.GetObject("clrbkg.Image")));
            this.clrbkg.Location = new System.Drawing.Point(78, 102);
            this.clrbkg.Name = "clrbkg";
            this.clrbkg.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrbkg.Size = new System.Drawing.Size(37, 23);
            this.clrbkg.TabIndex = 12;
            this.clrbkg.SelectedColorChanged += new System.EventHandler(this.inputColorButton_SelectedColorChanged);
            // 
            // clrclouds
            // 
            this.clrclouds.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrclouds.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.clrclouds.Image = ((System.Drawing.Image)(resources.GetObject("clrclouds.Image")));
            this.clrclouds.Location = new System.Drawing.Point(78, 130);
            this.clrclouds.Name = "clrclouds";
            this.clrclouds.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrclouds.Size = new System.Drawing.Size(37, 23);
            this.clrclouds.TabIndex = 13;
            this.clrclouds.SelectedColorChanged += new System.EventHandler(this.outputColorButton_SelectedColorChanged);
            // 
            // CloudsEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.clrclouds);
            this.Controls.Add(this.clrbkg);
            this.Controls.Add(this.lblCloudsColor);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.lbleffect);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.cmdType);
            this.Controls.Add(this.sldFrequency);
            this.Controls.Add(this.sldOpacity);
            this.Name = "CloudsEffect";
            this.Size = new System.Drawing.Size(225, 188);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region protected methods

        /// <summary>
        /// Starts each preview from a fresh clone of originalimage, so successive slider moves
        /// never stack effects on one another.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage rasterimage;
                CloneCommand newcmd = new CloneCommand();
                RasterImageChangedFlags changedFlags = newcmd.Run(originalimage);
                rasterimage = newcmd.DestinationImage;
                if (ReSize == null)
                    ReSize = new clsGeneral();
                ReSize.ResizeImage(rasterimage, beforeImage.Image);
                if (DoEffect(ref rasterimage))
                {
                    // DoEffect always returns true, so when nothing throws, the old preview is
                    // disposed and replaced here every time.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = rasterimage;
                    if (afterimage != null)
                    {
                        afterImage.Image = afterimage;
                    }
                    // Forces a repaint so the new preview is drawn even when the viewer already
                    // showed an image.
                    afterImage.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Runs the clouds command in place on the image passed in and never reassigns it. It
        /// returns true even when the command throws, in which case the caller shows the copy
        /// without the effect.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                CloudsCommand newCmd = new CloudsCommand();
                newCmd.Opacity = iOpacity;
                newCmd.Frequency = iFrequency;
                newCmd.BackColor = new RasterColor(clrBackColor);
                newCmd.CloudsColor = new RasterColor(clrcolorvalue);
                // Seed and density are the same fixed values as in Apply_Click, so the preview and
                // the applied result share every setting.
                newCmd.Seed = 0;
                newCmd.Density = 4;
                newCmd.Type = type;
                RasterImageChangedFlags changedFlags = newCmd.Run(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

            return true;

        }

        #endregion

        #region event handlers
        /// <summary>
        /// Ignored until the after viewer has an image. A zero value updates iOpacity but skips the
        /// rebuild, so the viewer keeps showing the last nonzero preview.
        /// </summary>
        private void uxopacitySlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (afterImage.Image != null)
                {
                    iOpacity = sldOpacity.Value;

                    sldOpacity.Text = iOpacity.ToString();

                    if (iOpacity != 0)
                    {
                        UpdatePaintValues();
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }

        private void uxfrequencySlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (afterImage.Image != null)
                {
                    iFrequency = sldFrequency.Value;

                    sldFrequency.Text = iFrequency.ToString();

                    // Same rule as opacity: frequency 0 is stored but not previewed.
                    if (iFrequency != 0)
                    {
                        UpdatePaintValues();
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }


        }
        private void Apply_DropDown(object sender, EventArgs e)
        {

        }

        private void uxtypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (afterImage.Image != null)
                {
                    // Choosing index 0 leaves the previous type in place and draws no preview.
                    if (cmdType.SelectedIndex > 0)
                    {
                        type = (CloudsCommandType)cmdType.SelectedItem;
                        UpdatePaintValues();
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }

        /// <summary>
        /// Writes both slider values, the combo text and both picker colors under a scope named
        /// after the effect label, then the message. A failure here goes only to AppState.Logger,
        /// so it cannot call LogCrypto again.
        /// </summary>
        private void LogCrypto(LogicNP.CryptoLogger.Session logger, string message)
        {
            try
            {
                using (logger.EnterMethod(lbleffect.Text))
                {
                    logger.LogInt(lbleffect.Text + "-" + lblOpacity.Text, sldOpacity.Value);
                    logger.LogInt(lbleffect.Text + "-" + lblFrequency.Text, sldFrequency.Value);
                    logger.LogString(lbleffect.Text + "-" + lblCloudsColor.Text, cmdType.SelectedItem.ToString());
                    logger.LogString(lbleffect.Text + "-" + lblType.Text, clrbkg.SelectedColor.ToString());
                    logger.LogString(lbleffect.Text + "-" + lblBackColor.Text, clrclouds.SelectedColor.ToString());

                    logger.LogMessage(lbleffect.Text + message);
                }
                // Written after the scope closes, separating this dump from the next entry.
                logger.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Commits the effect to the before viewer's image, then resets the panel and stores the
        /// result for undo/redo.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            try
            {
                // The non-short-circuit | evaluates all three tests, and the effect runs if any
                // one holds; e.g. opacity 0, frequency 0 and type index 2 still apply.
                if (sldOpacity.Value > 0 | sldFrequency.Value > 0 | cmdType.SelectedIndex > 0)
                {
                    CloudsCommand newCmd = new CloudsCommand();
                    newCmd.Opacity = iOpacity;
                    newCmd.Frequency = iFrequency;
                    newCmd.BackColor = new RasterColor(clrBackColor);
                    newCmd.CloudsColor = new RasterColor(clrcolorvalue);
                    newCmd.Seed = 0;
                    newCmd.Density = 4;
                    newCmd.Type = type;
                    // Runs directly on the displayed before image at its own size, not on the
                    // resized preview copy.
                    RasterImageChangedFlags changedFlags = newCmd.Run(beforeImage.Image);
                    // Successful applies go to the second logger, unlike the error paths, which
                    // use AppState.Logger.
                    LogCrypto(AppState.Logger2, StringResourceTable.ReadInternedString(1200));
                }


                beforeImage.FloaterImage = null;
                beforeImage.Image.MakeRegionEmpty();
                afterImage.Image.MakeRegionEmpty();
                _ = string.Empty;
                // The edited image becomes the base for all later previews.
                originalimage = beforeImage.Image;
                this.bEffectsApply = true;
                // If these assignments raise the wired change handlers, the preview is rebuilt
                // from the new original; a zero slider or type index 0 skips that rebuild.
                cmdType.SelectedIndex = 0;
                sldOpacity.Value = iSliderVal;
                sldFrequency.Value = iSliderVal;
                clrbkg.SelectedColor = System.Drawing.Color.CadetBlue;
                clrclouds.SelectedColor = System.Drawing.Color.Cornsilk;

                if (_UndoRedo == null)
                {
                    _UndoRedo = new BackgroundImageManager();
                }

                string strID = _UndoRedo.EnsureWorkingFolder();
                // Saves both viewers through the manager created above before the bitmap viewers
                // are refreshed.
                _UndoRedo.SaveViewerBackground(beforeImage, afterImage);
                // Reloads PowerStudio.sBackImageFile into the full-size viewer. The thumbnail then
                // receives the same Bitmap object, so both viewers show one instance.
                picFrontground.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpViewer.Bitmap = picFrontground.Bitmap;
                AppState.IsProcessing = false;
                beforeImage.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }


        }


        /// <summary>
        /// Full setup for this panel: stores the images and all four viewers, fills the type list
        /// once and sets the starting values. The change handlers depend on afterImage being set
        /// here or in the constructor.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand newcmd = new CloneCommand();
                RasterImageChangedFlags changedFlags = newcmd.Run(newImage);

                originalimage = newImage;
                afterimage = newcmd.DestinationImage;


                beforeImage = new RasterImageViewer();
                beforeImage = beforeViewer;
                afterImage = new RasterImageViewer();
                afterImage = afterViewer;
                beforeImage.BringToFront();
                afterImage.BringToFront();


                picFrontground = bmpOriginal;
                bmpViewer = bmpThumb;

                lbleffect.Text = StringResourceTable.ReadInternedString(19522);
                // The Count check keeps repeated calls from adding the entries twice.
                if (cmdType.Items.Count == 0)
                {
                    // A resource string sits at index 0, followed by Fog, Turbulence and Normal at
                    // indexes 1 to 3, so SelectedIndex 2 below selects Turbulence.
                    cmdType.Items.Add(StringResourceTable.ReadInternedString(2801));
                    cmdType.Items.Add(CloudsCommandType.Fog);
                    cmdType.Items.Add(CloudsCommandType.Turbulence);
                    cmdType.Items.Add(CloudsCommandType.Normal);
                }

                // With afterImage already set, these assignments can drive the handlers to build a
                // first preview if the after viewer holds an image. The sliders are set before the
                // colors, so any preview built at that point uses the earlier color values.
                sldOpacity.Value = 75;
                sldFrequency.Value = 16;
                cmdType.SelectedIndex = 2;
                clrbkg.SelectedColor = System.Drawing.Color.CadetBlue;
                clrclouds.SelectedColor = System.Drawing.Color.Cornsilk;
                iSliderVal = sldOpacity.Minimum;
                this.BackColor = System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }




        /// <summary>
        /// Copies the picked background color and rebuilds the preview, but only while the after
        /// viewer holds an image.
        /// </summary>
        private void inputColorButton_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (afterImage.Image != null)
                {
                    clrBackColor = clrbkg.SelectedColor;
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Same as the background handler, but for the clouds color used by
        /// CloudsCommand.CloudsColor.
        /// </summary>
        private void outputColorButton_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                if (afterImage.Image != null)
                {
                    clrcolorvalue = clrclouds.SelectedColor;
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogCrypto(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion


    }
}
