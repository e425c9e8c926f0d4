/*
 * A user control for the Ocean effect: two sliders set the amplitude and the frequency, and a
 * True/False list sets lower transparency for a LEADTOOLS OceanCommand. SetControls must run
 * first, because it hands over the image, the viewers and the progress bar. After that, each
 * slider or list change clones the static originalimage, passes it through clsGeneral.ResizeImage
 * with beforeViewer's image, applies the effect and shows the result in afterViewer. The button
 * applies the effect to beforeViewer.Image itself, resets the sliders, saves both viewers'
 * backgrounds and reloads the two bitmap viewers from PowerStudio.sBackImageFile.
 */
using TelraTor.Class;
using System.Windows.Forms;

namespace TelraTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Aurigma.GraphicsMill;
    using Aurigma.GraphicsMill.WinControls;

    using Leadtools;

    using Leadtools.ImageProcessing;
    using Leadtools.ImageProcessing.SpecialEffects;
    using Leadtools.WinForms;
    using System.Collections.Generic;
    using LogicNP.CryptoLogger;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;

    public sealed class OceanEffect : UserControl
    {
        private IContainer components = null;
        private Label label2;
        private Label label1;
        private Label label3;
        private ButtonX btnOk;
        private Slider sldAngle;
        private Slider sldIntensity;
        private ComboBoxEx comboBoxEx1;
        private ComboItem comboItem1;
        private Label label4;
        private ComboItem comboItem2;
        /// <summary>
        /// Static, so every OceanEffect instance shares it; each preview starts from a fresh clone
        /// of it, so slider changes never build up on one another.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// The current preview, also static; the old preview is disposed before each new one
        /// replaces it.
        /// </summary>
        public static RasterImage afterimage;
        private BitmapViewer bitmapViewer1;
        private BitmapViewer bitmapViewer2;
        private RasterImageViewer afterViewer;
        private RasterImageViewer beforeViewer;
        /// <summary>
        /// angleA holds the amplitude read from sldIntensity and angleB the frequency read from
        /// sldAngle; every handler refreshes both before a preview is drawn.
        /// </summary>
        public int angleA;
        public int angleB;
        /// <summary>
        /// The value both sliders are set back to once the effect has been applied.
        /// </summary>
        public int iSlderVal = 0;
        private Point pt = new Point();
        public bool bActiveEffect = false;
        public bool bEffectsApply = false;

        private DevComponents.DotNetBar.ProgressBarItem ProgressBar1;
        private DevComponents.DotNetBar.Bar barProgress;
        private Support.BackgroundImageManager backgroundImageManager;
        private clsGeneral clsGeneral1;

        public OceanEffect()
        {
            InitializeComponent();

           
            try
            {
                // Centres the button horizontally; with the designer width of 240 and a button
                // width of 134, X becomes (240 - 134) / 2 = 53.
                btnOk.Location = new Point((this.Width - btnOk.Width) / 2, btnOk.Location.Y);
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                // LogEvent adds the current slider values and list choice to the message, so a
                // failure is logged with the settings that caused it.
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.sldAngle = new DevComponents.DotNetBar.Controls.Slider();
            this.sldIntensity = new DevComponents.DotNetBar.Controls.Slider();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Frequency";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Amplitude";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "Ocean";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(83, 112);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(134, 23);
            this.btnOk.TabIndex = 23;
            this.btnOk.Text = "Afspelen";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // sldAngle
            // 
            this.sldAngle.FocusCuesEnabled = false;
            this.sldAngle.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldAngle.LabelWidth = 25;
            this.sldAngle.Location = new System.Drawing.Point(81, 49);
            this.sldAngle.Maximum = 400;
            this.sldAngle.Minimum = 1;
            this.sldAngle.Name = "sldAngle";
            this.sldAngle.Size = new System.Drawing.Size(145, 30);
            this.sldAngle.TabIndex = 22;
            this.sldAngle.Text = "slider1";
            this.sldAngle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldAngle.Value = 1;
            this.sldAngle.ValueChanged += new System.EventHandler(this.sldAngle_ValueChanged);
            // 
            // sldIntensity
            // 
            this.sldIntensity.FocusCuesEnabled = false;
            this.sldIntensity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldIntensity.LabelWidth = 25;
            this.sldIntensity.Location = new System.Drawing.Point(81, 25);
            this.sldIntensity.Maximum = 400;
            this.sldIntensity.Minimum = 1;
            this.sldIntensity.Name = "sldIntensity";
            this.sldIntensity.Size = new System.Drawing.Size(145, 30);
            this.sldIntensity.TabIndex = 21;
            this.sldIntensity.Text = "slider1";
            this.sldIntensity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldIntensity.Value = 1;
            this.sldIntensity.ValueChanged += new System.EventHandler(this.sldIntensity_ValueChanged);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 14;
            this.comboBoxEx1.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2});
            this.comboBoxEx1.Location = new System.Drawing.Point(82, 79);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(117, 20);
            this.comboBoxEx1.TabIndex = 27;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "True";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "False";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Lower Transp.";
            // 
            // OceanEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.sldAngle);
            this.Controls.Add(this.sldIntensity);
            this.Name = "OceanEffect";
            this.Size = new System.Drawing.Size(240, 144);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region "Effects"

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage destImg;
                    // Working on a clone keeps originalimage intact, so the next slider move
                    // starts again from the unaltered image.
                    CloneCommand cloneCommand = new CloneCommand();
                    cloneCommand.Run(originalimage);
                    destImg = cloneCommand.DestinationImage;

                    if (clsGeneral1 == null)
                    {
                        clsGeneral1 = new clsGeneral();
                    }
                    // The clone is handed to clsGeneral.ResizeImage together with beforeViewer's
                    // image before the effect runs, so the preview is built on the result of that
                    // call.
                    clsGeneral1.ResizeImage(destImg, beforeViewer.Image);
                    // Only when DoEffect reports success is the preview replaced and the viewer
                    // repainted.
                    if (DoEffect(ref destImg) == true)
                    {
                        if (afterimage != null)
                        {
                            afterimage.Dispose();
                            afterimage = null;
                        }
                        afterimage = destImg;
                        if (afterimage != null)
                        {
                            afterViewer.Image = afterimage;
                        }
                        afterViewer.Invalidate();
                    }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }


        /// <summary>
        /// Runs the OceanCommand in place on the image passed in, using angleA, angleB and the list
        /// choice as they stand. If nothing is selected in the list, LowerTransparency is left
        /// unset.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {

                OceanCommand Ocn = new OceanCommand();
                Ocn.Amplitude = angleA;
                Ocn.Frequency = angleB;
                // Index 0 is the "True" item and index 1 the "False" item, matching the order of
                // comboItem1 and comboItem2 in the designer.
                if (comboBoxEx1.SelectedIndex == 0)
                {
                    Ocn.LowerTransparency = true;
                }
                else if (comboBoxEx1.SelectedIndex == 1)
                {
                    Ocn.LowerTransparency = false;
                }
                Ocn.Run(effectedImage);
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
            return true;
        }

        #endregion "Effects"

        /// <summary>
        /// sldIntensity gets the full range, while sldAngle keeps its designer minimum of 1. For
        /// example, setSlider(1, 100, 15) leaves both sliders at 15 with a maximum of 100.
        /// </summary>
        private void setSlider(int iMin, int iMax, int value)
        {
            try
            {
                sldIntensity.Minimum = iMin;
                sldIntensity.Maximum = iMax;
                sldIntensity.Value = value;
                sldAngle.Value = value;
                sldAngle.Maximum = iMax;
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }

        /// <summary>
        /// Must be called before any slider or list event, because the preview reads originalimage
        /// and beforeViewer. originalimage refers to newImage, while afterimage starts as a clone
        /// of it.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb, ProgressBarItem ProgressBar1, Bar barProgress)
        {
            try
            {
                CloneCommand cloneCommand = new CloneCommand();
                cloneCommand.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;

                this.beforeViewer = new RasterImageViewer();
                this.beforeViewer = beforeViewer;
                this.afterViewer = new RasterImageViewer();
                this.afterViewer = afterViewer;
                this.beforeViewer.BringToFront();
                this.afterViewer.BringToFront();
                bitmapViewer1 = bmpOriginal;
                bitmapViewer2 = bmpThumb;
                this.ProgressBar1 = ProgressBar1;
                this.barProgress = barProgress;
                bEffectsApply = true;
                label3.Text = "Ocean";
                label1.Text = "Amplitude";
                label2.Text = "Frequency";
                btnOk.Text = "Afspelen";
                // Selecting "True" and then moving the sliders to 15 goes through the change
                // handlers, and those handlers are the only place a preview is built.
                this.comboBoxEx1.SelectedIndex = 0;
                setSlider(1, 100, 15);
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }

        private void sldAngle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both values are read from both sliders, so whichever handler fires, angleA and
                // angleB match the controls.
                angleA = sldIntensity.Value;
                angleB = sldAngle.Value;
                sldAngle.Text = angleB.ToString();
                // A slider sitting at its minimum triggers no preview; with the minimum at 1, a
                // value of 1 is skipped and 2 redraws.
                if (sldAngle.Value > sldAngle.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }

        private void sldIntensity_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sldIntensity.Value;
                angleB = sldAngle.Value;
                sldIntensity.Text = angleA.ToString();
                if (sldIntensity.Value > sldIntensity.Minimum)
                {
                    // Same refresh as the frequency slider, gated on the intensity slider being
                    // above its own minimum.
                    UpdatePaintValues();
                }
              
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }
        /// <summary>
        /// Changing the transparency choice redraws the preview, but only while the frequency
        /// slider is above its minimum.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sldIntensity.Value;
                angleB = sldAngle.Value;
                sldAngle.Text = angleB.ToString();
                if (sldAngle.Value > sldAngle.Minimum)
                {
                    UpdatePaintValues();
                }

            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }

        /// <summary>
        /// Writes one log block named after label3's text: each entry is labelled like
        /// "Ocean-Amplitude" and followed by its value. If nothing is selected in the list, the
        /// SelectedItem call throws, and that error goes to the main logger.
        /// </summary>
        private void LogEvent(LogicNP.CryptoLogger.Session s, string str)
        {
            try
            {
                using (s.EnterMethod(label3.Text))
                {
                    s.LogInt(label3.Text + "-" + label1.Text, sldIntensity.Value);
                    s.LogInt(label3.Text + "-" + label2.Text, sldAngle.Value);
                    s.LogString(label3.Text + "-" + label4.Text, comboBoxEx1.SelectedItem.ToString());
                    s.LogMessage(label3.Text + str);
                }
                // The separator comes after the method scope closes, so entries from separate
                // events stay apart.
                s.LogSeparator();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                return;
            }
        }

        /// <summary>
        /// Applies the effect at full size to the image in beforeViewer, not to the preview, and
        /// then brings the surrounding viewers and files up to date.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            String str = string.Empty;
            try
            {
                OceanCommand Ocn = new OceanCommand();

                // The preview runs on a sixth-size copy: the amplitude (pixels) grows six times
                // with the image, the frequency (waves down the reflection) stays as previewed.
                Ocn.Amplitude = angleA * 6;
                Ocn.Frequency = angleB;
             
                if (comboBoxEx1.SelectedIndex == 0)
                {
                    Ocn.LowerTransparency = true;
                }
                else if (comboBoxEx1.SelectedIndex == 1)
                {
                    Ocn.LowerTransparency = false;
                }
                // The command changes beforeViewer.Image directly, so the shown image itself now
                // carries the effect.
                Ocn.Run(beforeViewer.Image);

                
                // Success goes to Logger2, while errors in this method go to Logger.
                LogEvent(Support.AppState.Logger2, "After Successfuly Applied Ocean Effect.");

                #region "Recent"

                // Clearing the floater and both regions makes later operations act on the whole
                // image rather than a leftover selection.
                beforeViewer.FloaterImage = null;
                beforeViewer.Image.MakeRegionEmpty();
                afterViewer.Image.MakeRegionEmpty();
                bEffectsApply = true;
                Support.AppState.IsProcessing = false;
                // Setting the sliders can raise their change handlers, which only redraw the
                // preview when the new value is above the minimum.
                sldIntensity.Value = iSlderVal;
                sldAngle.Value = iSlderVal;
                if (backgroundImageManager == null)
                {
                    backgroundImageManager = new Support.BackgroundImageManager();
                }
                // The working folder is made sure of before the save that follows.
                backgroundImageManager.EnsureWorkingFolder();
                backgroundImageManager.SaveViewerBackground(beforeViewer, afterViewer);
                // bitmapViewer2 then gets the same Bitmap object that bitmapViewer1 just loaded,
                // so both show the freshly saved background.
                bitmapViewer1.Bitmap.Load(PowerStudio.sBackImageFile);
                bitmapViewer2.Bitmap = bitmapViewer1.Bitmap;
                beforeViewer.Focus();
                #endregion "Recent"
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                LogEvent(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
                return;
            }
        }
    }
}
