/*
 * Lets the user tune a LEADTOOLS ring special effect and preview it live. The controls set angle,
 * radius, ring count and color, and the origin comes from one of five presets or from a picked
 * point. SetControls must run first: it stores the host's viewers and source image, then loads
 * default values whose change events already render previews. Every control change goes through
 * UpdatePaintValues, which clones the static originalimage, hands the clone to DoEffect and swaps
 * the result into the after viewer as afterimage. The Apply button reruns the command on the
 * before viewer's image, with origin and radius scaled by the before-to-after image size ratio. It
 * then makes that image the new original, resets the controls and saves the viewer background.
 */
namespace TelraTor
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Leadtools.WinForms;
    using Leadtools;
    using LogicNP.CryptoLogger;
    using Support;

    using Leadtools.ImageProcessing;
    using Leadtools.ImageProcessing.Effects;
    using Leadtools.ImageProcessing.Color;
    using Leadtools.ImageProcessing.SpecialEffects;
    #endregion
    public sealed class RingEffect : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label CirclesLabel;
        private System.Windows.Forms.Label AngleLabel;
        private System.Windows.Forms.Label RadiusLabel;
        private System.Windows.Forms.Label TitleLabel;
        private DevComponents.DotNetBar.Controls.Slider sliderRingCount;
        private DevComponents.DotNetBar.Controls.Slider sliderRadius;
        private DevComponents.DotNetBar.Controls.Slider sliderAngle;
        private System.Windows.Forms.Label ColorLabel;
        private DevComponents.DotNetBar.ButtonX btnRapply;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox1;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.DotNetBar.ColorPickerButton cpbRing;
        private System.Windows.Forms.Label ColorLabel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkCustomOrigin;
        /// <summary>
        /// Static, so every RingEffect instance shares it. It is the untouched source that each
        /// preview clones; SetControls sets it, and Apply replaces it with the before viewer's
        /// image.
        /// </summary>
        public static Leadtools.RasterImage originalimage;
        /// <summary>
        /// Latest preview result, also static; UpdatePaintValues disposes the previous one before
        /// storing the next, and SetControls first fills it with a clone of the new image.
        /// </summary>
        public static Leadtools.RasterImage afterimage;
        /// <summary>
        /// Value that Apply restores to the angle and ring-count sliders; SetControls sets it to 1
        /// only after loading its own defaults.
        /// </summary>
        public int iSliderVal = 0;
        Leadtools.WinForms.RasterImageViewer rivBeforeImage;
        Leadtools.WinForms.RasterImageViewer rivAfterImage;
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginalImage;
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpImageThumb;
        public bool bActiveEffect = false;
        public bool bEffectsApply = false;
        BackgroundImageManager objBackgroundImageManager;
        TelraTor.Class.clsGeneral objGeneralClass = null;
        /// <summary>
        /// Origin received through getpoint. DoEffect uses it as given on the preview, while Apply
        /// scales it by the before-to-after image size ratio.
        /// </summary>
        public int PointX, PointY;
        /// <summary>
        /// When true, the origin comes from PointX and PointY and the combo is ignored;
        /// CustomOriginCheck and CheckCustom force it false while the before image has a region.
        /// </summary>
        bool CustomOriginPicker = false;
        public RingEffect()
        {
            InitializeComponent();

            //This aligns the button to horizontally center aligned
            try
            {
                // Centers the Apply button from the control's width; with the designer width 223
                // and button width 134 this gives X = (223 - 134) / 2 = 44.
                btnRapply.Location = new Point((this.Width - btnRapply.Width) / 2, btnRapply.Location.Y);
            }
            catch (Exception ex)
            {
                // Every handler in this control follows this pattern: the full exception goes to
                // AppState.Logger, then LogError records the current settings together with the
                // message.
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }
        #region Basic standard methods
        /// <param name="disposing"> true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(RingEffect));
            this.ColorLabel = new System.Windows.Forms.Label();
            this.RadiusLabel = new System.Windows.Forms.Label();
            this.AngleLabel = new System.Windows.Forms.Label();
            this.CirclesLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.btnRapply = new DevComponents.DotNetBar.ButtonX();
            this.sliderRingCount = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderRadius = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderAngle = new DevComponents.DotNetBar.Controls.Slider();
            this.comboBox1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.cpbRing = new DevComponents.DotNetBar.ColorPickerButton();
            this.ColorLabel2 = new System.Windows.Forms.Label();
            this.chkCustomOrigin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // ColorLabel
            // 
            this.ColorLabel.AutoSize = true;
            this.ColorLabel.Location = new System.Drawing.Point(6, 129);
            this.ColorLabel.Name = "ColorLabel";
            this.ColorLabel.Size = new System.Drawing.Size(44, 13);
            this.ColorLabel.TabIndex = 19;
            this.ColorLabel.Text = "Origin";
            // 
            // RadiusLabel
            // 
            this.RadiusLabel.AutoSize = true;
            this.RadiusLabel.Location = new System.Drawing.Point(6, 81);
            this.RadiusLabel.Name = "RadiusLabel";
            this.RadiusLabel.Size = new System.Drawing.Size(60, 13);
            this.RadiusLabel.TabIndex = 18;
            this.RadiusLabel.Text = "Radius";
            // 
            // AngleLabel
            // 
            this.AngleLabel.AutoSize = true;
            this.AngleLabel.Location = new System.Drawing.Point(6, 57);
            this.AngleLabel.Name = "AngleLabel";
            this.AngleLabel.Size = new System.Drawing.Size(40, 13);
            this.AngleLabel.TabIndex = 17;
            this.AngleLabel.Text = "Angle";
            // 
            // CirclesLabel
            // 
            this.CirclesLabel.AutoSize = true;
            this.CirclesLabel.Location = new System.Drawing.Point(6, 33);
            this.CirclesLabel.Name = "CirclesLabel";
            this.CirclesLabel.Size = new System.Drawing.Size(34, 13);
            this.CirclesLabel.TabIndex = 16;
            this.CirclesLabel.Text = "Rings";
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(5, 5);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(40, 16);
            this.TitleLabel.TabIndex = 15;
            this.TitleLabel.Text = "ring";
            // 
            // btnRapply
            // 
            this.btnRapply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRapply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRapply.Location = new System.Drawing.Point(70, 183);
            this.btnRapply.Name = "btnRapply";
            this.btnRapply.Size = new System.Drawing.Size(134, 23);
            this.btnRapply.TabIndex = 14;
            this.btnRapply.Text = "Apply";
            this.btnRapply.Click += new System.EventHandler(this.btnRapply_Click);
            // 
            // sliderRingCount
            // 
            this.sliderRingCount.FocusCuesEnabled = false;
            this.sliderRingCount.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderRingCount.LabelWidth = 25;
            this.sliderRingCount.Location = new System.Drawing.Point(70, 73);
            this.sliderRingCount.Maximum = 80;
            this.sliderRingCount.Minimum = 1;
            this.sliderRingCount.Name = "sliderRingCount";
            this.sliderRingCount.Size = new System.Drawing.Size(145, 30);
            this.sliderRingCount.TabIndex = 10;
            this.sliderRingCount.Text = "slider1";
            this.sliderRingCount.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderRingCount.Value = 1;
            this.sliderRingCount.ValueChanged += new System.EventHandler(this.sliderRingCount_ValueChanged);
            // 
            // sliderRadius
            // 
            this.sliderRadius.FocusCuesEnabled = false;
            this.sliderRadius.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderRadius.LabelWidth = 25;
            this.sliderRadius.Location = new System.Drawing.Point(70, 49);
            this.sliderRadius.Maximum = 80;
            this.sliderRadius.Minimum = 2;
            this.sliderRadius.Name = "sliderRadius";
            this.sliderRadius.Size = new System.Drawing.Size(145, 30);
            this.sliderRadius.TabIndex = 11;
            this.sliderRadius.Text = "slider1";
            this.sliderRadius.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderRadius.Value = 2;
            this.sliderRadius.ValueChanged += new System.EventHandler(this.sliderRadius_ValueChanged);
            // 
            // sliderAngle
            // 
            this.sliderAngle.FocusCuesEnabled = false;
            this.sliderAngle.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderAngle.LabelWidth = 25;
            this.sliderAngle.Location = new System.Drawing.Point(70, 25);
            this.sliderAngle.Maximum = 180;
            this.sliderAngle.Minimum = -180;
            this.sliderAngle.Name = "sliderAngle";
            this.sliderAngle.Size = new System.Drawing.Size(145, 30);
            this.sliderAngle.TabIndex = 12;
            this.sliderAngle.Text = "slider1";
            this.sliderAngle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderAngle.Value = 0;
            this.sliderAngle.ValueChanged += new System.EventHandler(this.sliderAngle_ValueChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DisplayMember = "Text";
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.ItemHeight = 12;
            this.comboBox1.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.comboBox1.Location = new System.Drawing.Point(70, 128);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(120, 18);
            this.comboBox1.TabIndex = 20;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "Top Left";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "Top Right";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "Bottom Left";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "Bottom Right";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "Center";
            // 
            // cpbRing
            // 
            this.cpbRing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbRing.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbRing.Image = ((System.Drawing.Image)(resources.GetObject("cpbRing.Image")));
            this.cpbRing.Location = new System.Drawing.Point(70, 101);
            this.cpbRing.Name = "cpbRing";
            this.cpbRing.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbRing.Size = new System.Drawing.Size(37, 23);
            this.cpbRing.TabIndex = 22;
            this.cpbRing.SelectedColorChanged += new System.EventHandler(this.cpbRing_SelectedColorChanged);
            // 
            // ColorLabel2
            // 
            this.ColorLabel2.AutoSize = true;
            this.ColorLabel2.Location = new System.Drawing.Point(6, 105);
            this.ColorLabel2.Name = "ColorLabel2";
            this.ColorLabel2.Size = new System.Drawing.Size(31, 13);
            this.ColorLabel2.TabIndex = 21;
            this.ColorLabel2.Text = "Color";
            // 
            // chkCustomOrigin
            // 
            this.chkCustomOrigin.BackColor = System.Drawing.Color.White;
            this.chkCustomOrigin.FocusCuesEnabled = false;
            this.chkCustomOrigin.Location = new System.Drawing.Point(70, 152);
            this.chkCustomOrigin.Name = "chkCustomOrigin";
            this.chkCustomOrigin.Size = new System.Drawing.Size(120, 23);
            this.chkCustomOrigin.TabIndex = 23;
            this.chkCustomOrigin.Text = " Set Custom Origin";
            this.chkCustomOrigin.CheckedChanged += new System.EventHandler(this.chkCustomOrigin_CheckedChanged);
            // 
            // RingEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkCustomOrigin);
            this.Controls.Add(this.cpbRing);
            this.Controls.Add(this.ColorLabel2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.ColorLabel);
            this.Controls.Add(this.RadiusLabel);
            this.Controls.Add(this.AngleLabel);
            this.Controls.Add(this.CirclesLabel);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.btnRapply);
            this.Controls.Add(this.sliderRingCount);
            this.Controls.Add(this.sliderRadius);
            this.Controls.Add(this.sliderAngle);
            this.Name = "RingEffect";
            this.Size = new System.Drawing.Size(223, 213);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Rebuilds the preview from scratch on each call, so changes never stack on earlier
        /// previews. It clones originalimage, passes the clone and the before viewer's image to
        /// clsGeneral.ResizeImage, runs DoEffect on the clone and shows the result in the after
        /// viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage imageToProcess;
                Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
                clone.Run(originalimage);
                imageToProcess = clone.DestinationImage;

                // The helper is created on first use and reused by later previews.
                if (objGeneralClass == null)
                {
                    objGeneralClass = new TelraTor.Class.clsGeneral();
                }
                objGeneralClass.ResizeImage(imageToProcess, rivBeforeImage.Image);

                // DoEffect returns true on every path, including after it catches an exception, so
                // the clone always replaces afterimage here.
                if (this.DoEffect(ref imageToProcess))
                {
                    if (afterimage != null)
                    {
                        // Each call allocates a new clone, so the previous preview is disposed
                        // before its reference is dropped.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = imageToProcess;
                    if (afterimage != null)
                    {
                        rivAfterImage.Image = afterimage;
                    }
                    this.rivAfterImage.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs the ring command in place on effectedImage using the current control values; the
        /// ref parameter is never reassigned.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // Runs first so that a region on the before image switches the custom origin off
                // before the origin is chosen below.
                CustomOriginCheck();
                // With the designer minimum of 2 on sliderRadius, this holds for every value the
                // slider can hold.
                if (sliderRadius.Value > 1)
                {
                    Leadtools.ImageProcessing.SpecialEffects.RingEffectCommand command = new Leadtools.ImageProcessing.SpecialEffects.RingEffectCommand();
                    // The slider value is multiplied by 100, so the default -18 becomes -1800.
                    command.Angle = (sliderAngle.Value) * 100;
                    command.Flags = RingEffectCommandFlags.NoSeamPoints | RingEffectCommandFlags.WrapLast;
                    if (!CustomOriginPicker)
                    {
                        // Preset origins come from the region bounds of the image being processed.
                        // With bounds Left 10, Top 20, Width 100, Height 50, index 1 gives (109,
                        // 20), index 3 gives (109, 69) and index 4 gives (60, 45). An index
                        // outside 0 to 4 assigns no origin.
                        switch (comboBox1.SelectedIndex)
                        {
                            case 0://0,0
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left,
                                                           effectedImage.GetRegionBounds(null).Top);
                                break;
                            // The -1 keeps right and bottom origins on the last pixel column or
                            // row rather than one past it.
                            case 1: //width,0
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width,
                                                           effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2://0,height
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left,
                                                           effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3://width,height
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1,
                                                            effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4://Center
                                command.Origin = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left,
                                                           effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    if (CustomOriginPicker)
                    {
                        // The picked point is used unscaled on the preview image.
                        command.Origin = new System.Drawing.Point(PointX, PointY);

                    }
                    command.Color = new Leadtools.RasterColor(cpbRing.SelectedColor);
                    command.Radius = sliderRadius.Value;
                    command.Randomize = 0;
                    command.RingCount = sliderRingCount.Value;
                    RasterImageChangedFlags changed = command.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
            return true;
        }

        /// <summary>
        /// Must run before any control event, because all handlers reach UpdatePaintValues, which
        /// needs the viewers and originalimage stored here. newImage itself becomes originalimage,
        /// and its clone becomes afterimage.
        /// </summary>
        public void SetControls(RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
                RasterImageChangedFlags imageChanged = clone.Run(newImage);
                originalimage = newImage;
                afterimage = clone.DestinationImage;

                // The viewers passed in replace the newly created ones, so the control draws
                // directly into the host's viewers.
                rivBeforeImage = new RasterImageViewer();
                rivBeforeImage = beforeViewer;
                rivAfterImage = new RasterImageViewer();
                rivAfterImage = afterViewer;

                rivBeforeImage.BringToFront();
                rivAfterImage.BringToFront();

                bActiveEffect = true;
                bmpOriginalImage = bmpOriginal;
                bmpImageThumb = bmpThumb;

                // Both maxima become half the after image's width; for example, an image 400
                // pixels wide gives a maximum of 200 for radius and ring count.
                sliderRadius.Maximum = sliderRingCount.Maximum = afterViewer.Image.Width / 2;
                // Defaults are set only after the viewers and images are stored, because each
                // assignment that changes a value raises its changed event and renders a preview.
                comboBox1.SelectedIndex = 4;
                cpbRing.SelectedColor = Color.Black;
                sliderAngle.Value = -18;
                sliderRadius.Value = 5;
                sliderRingCount.Value = 43;
                iSliderVal = 1;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the value as the slider's text, then renders a fresh preview from originalimage.
        /// </summary>
        private void sliderAngle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sliderAngle.Text = sliderAngle.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Same as the angle slider: label text first, then a new preview, which in turn uses the
        /// radius unscaled.
        /// </summary>
        private void sliderRadius_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sliderRadius.Text = sliderRadius.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Ring count is passed unscaled to both the preview and Apply, so only the label and
        /// preview change here.
        /// </summary>
        private void sliderRingCount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                sliderRingCount.Text = sliderRingCount.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// A new preset index changes the origin chosen in DoEffect, unless CustomOriginPicker is
        /// set.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the current settings inside a method scope named by the title label. Each value
        /// is keyed by the text of the label on its slider's row: CirclesLabel sits beside
        /// sliderAngle, AngleLabel beside sliderRadius and RadiusLabel beside sliderRingCount.
        /// </summary>
        private void LogError(Session session, string message)
        {
            try
            {
                using (session.EnterMethod(TitleLabel.Text))
                {
                    session.LogInt(TitleLabel.Text + "::" + CirclesLabel.Text, sliderAngle.Value);
                    session.LogInt(TitleLabel.Text + "::" + AngleLabel.Text, sliderRadius.Value);
                    session.LogInt(TitleLabel.Text + "::" + RadiusLabel.Text, sliderRingCount.Value);
                    session.LogString(TitleLabel.Text + "::" + ColorLabel2.Text, cpbRing.SelectedColor.ToString());
                    // The origin entry holds the picked coordinates times 6 when the box is
                    // ticked, otherwise the selected preset's text.
                    if (chkCustomOrigin.Checked)
                    {
                        session.LogString(TitleLabel.Text + "::" + ColorLabel.Text, "_x1:" + (PointX * 6) + "\t_y1:" + (PointY * 6));
                    }
                    else if (!chkCustomOrigin.Checked)
                    {
                        // With no preset selected, SelectedItem is null and the exception is
                        // caught below.
                        session.LogString(TitleLabel.Text + "::" + ColorLabel.Text, comboBox1.SelectedItem.ToString());
                    }
                    session.LogMessage(TitleLabel.Text + message);
                }
                // The separator is written after the method scope has closed.
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                // Only the plain logger is used here, so a failure while logging never calls
                // LogError again.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the effect permanently to the before viewer's image, then resets the control for
        /// the next adjustment.
        /// </summary>
        private void btnRapply_Click(object sender, EventArgs e)
        {
            try
            {
                // When the after viewer has no image, the command is skipped, but the reset steps
                // below still run.
                if (rivAfterImage.Image != null)
                {
                    if (sliderRadius.Value > 1)
                    {
                        Leadtools.ImageProcessing.SpecialEffects.RingEffectCommand command = new Leadtools.ImageProcessing.SpecialEffects.RingEffectCommand();
                        command.Angle = (sliderAngle.Value) * 100;
                        command.Flags = RingEffectCommandFlags.NoSeamPoints | RingEffectCommandFlags.WrapLast;
                        if (!CustomOriginPicker)
                        {
                            switch (comboBox1.SelectedIndex)
                            {
                                case 0://0,0
                                    command.Origin = new Point( rivBeforeImage.Image.GetRegionBounds(null).Left,
                                                                rivBeforeImage.Image.GetRegionBounds(null).Top);
                                    break;
                                case 1: //width,0
                                    command.Origin = new Point( rivBeforeImage.Image.GetRegionBounds(null).Left - 1 + rivBeforeImage.Image.GetRegionBounds(null).Width,
                                                                rivBeforeImage.Image.GetRegionBounds(null).Top);
                                    break;
                                case 2://0,height
                                    command.Origin = new Point( rivBeforeImage.Image.GetRegionBounds(null).Left,
                                                                rivBeforeImage.Image.GetRegionBounds(null).Top + rivBeforeImage.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 3://width,height
                                    command.Origin = new Point( rivBeforeImage.Image.GetRegionBounds(null).Left + rivBeforeImage.Image.GetRegionBounds(null).Width - 1, 
                                                                rivBeforeImage.Image.GetRegionBounds(null).Top + rivBeforeImage.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 4://Center
                                    command.Origin = new Point( rivBeforeImage.Image.GetRegionBounds(null).Width / 2 + rivBeforeImage.Image.GetRegionBounds(null).Left, 
                                                                rivBeforeImage.Image.GetRegionBounds(null).Height / 2 + rivBeforeImage.Image.GetRegionBounds(null).Top);
                                    break;
                            }
                        }
                        if (CustomOriginPicker)
                        {
                            // The picked point is scaled here by the full-to-preview size ratio,
                            // while the preview in DoEffect uses PointX and PointY unscaled.
                            command.Origin = new System.Drawing.Point((int)(PointX * ((double)rivBeforeImage.Image.Width / rivAfterImage.Image.Width)),
                                                                      (int)(PointY * ((double)rivBeforeImage.Image.Height / rivAfterImage.Image.Height)));
                        }
                        command.Color = new Leadtools.RasterColor(cpbRing.SelectedColor);
                        // The preview radius is scaled by the height ratio; a before height of
                        // 1200, an after height of 300 and a slider value of 5 give a radius of
                        // 20.
                        command.Radius = (int)(sliderRadius.Value * ((double)rivBeforeImage.Image.Height / rivAfterImage.Image.Height));
                        command.Randomize = 0;
                        command.RingCount = sliderRingCount.Value;
                        // The command runs in place on the before viewer's image, not on a clone.
                        RasterImageChangedFlags changed = command.Run(rivBeforeImage.Image);
                        // Records the applied settings through AppState.Logger2 rather than the
                        // error logger.
                        LogError(AppState.Logger2, " applied");
                    }
                }

                // Once the regions are empty, later HasRegion checks are false, so DoEffect's
                // presets no longer follow a selection.
                rivBeforeImage.FloaterImage = null;
                rivBeforeImage.Image.MakeRegionEmpty();
                rivAfterImage.Image.MakeRegionEmpty();

                // Unticking raises CheckedChanged only if the box was ticked; that handler clears
                // CustomOriginPicker, re-enables the combo and renders a preview.
                chkCustomOrigin.Checked = false;
                comboBox1.Enabled = true;
                // The applied image becomes the source of later previews, so further adjustments
                // build on it.
                originalimage = rivBeforeImage.Image;
                bEffectsApply = true;

                // The angle and ring count are reset to iSliderVal and the radius to 2; each value
                // that actually changes renders another preview.
                sliderAngle.Value = iSliderVal;
                sliderRadius.Value = 2;
                sliderRingCount.Value = iSliderVal;
                cpbRing.SelectedColor = Color.Black;

                if (objBackgroundImageManager == null)
                {
                    objBackgroundImageManager = new BackgroundImageManager();
                }
                string strNameFile = objBackgroundImageManager.EnsureWorkingFolder();

                objBackgroundImageManager.SaveViewerBackground(rivBeforeImage, rivAfterImage);
                // The original bitmap viewer is reloaded from PowerStudio.sBackImageFile, and the
                // thumbnail is given that same Bitmap object.
                bmpOriginalImage.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpImageThumb.Bitmap = bmpOriginalImage.Bitmap;
                AppState.IsProcessing = false;
                rivBeforeImage.Refresh();
                chkCustomOrigin.Enabled = true;
                rivBeforeImage.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// A new color renders a fresh preview with the ring drawn in that color.
        /// </summary>
        private void cpbRing_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

			
		/// <summary>
		/// Receives a picked origin from the host. Setting Checked raises CheckedChanged only when
		/// the box was unticked, so the explicit UpdatePaintValues makes the preview follow every
		/// new point, even though it may render twice.
		/// </summary>
		public void getpoint(int x1, int y1)
        {
            try
            {
                PointX = x1;
                PointY = y1;
                CustomOriginPicker = true;
                chkCustomOrigin.Checked = true;
                chkCustomOrigin.Enabled = true;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only switches the custom origin off when the before image has a region; it never
        /// switches it back on, which is left to CheckCustom.
        /// </summary>
        private void CustomOriginCheck()
        {
            try
            {
                if (rivBeforeImage.Image.HasRegion)
                {
                    CustomOriginPicker = false;
                    chkCustomOrigin.Enabled = false;
                    comboBox1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Keeps CustomOriginPicker and the combo's enabled state opposite to each other, following
        /// the box, then re-renders.
        /// </summary>
        private void chkCustomOrigin_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkCustomOrigin.Checked)
                {
                    CustomOriginPicker = true;
                    comboBox1.Enabled = false;
                }
                else if (!chkCustomOrigin.Checked)
                {
                    CustomOriginPicker = false;
                    comboBox1.Enabled = true;
                }
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Public counterpart of CustomOriginCheck. It also restores the box-driven origin mode
        /// when there is no region, then renders a preview.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (rivBeforeImage.Image.HasRegion)
                {
                    CustomOriginPicker = false;
                    chkCustomOrigin.Enabled = false;
                    comboBox1.Enabled = true;
                }
                else
                {
                    if (chkCustomOrigin.Checked)
                    {
                        comboBox1.Enabled = false;
                        CustomOriginPicker = true;
                    }
                    else if (!chkCustomOrigin.Checked)
                    {
                        comboBox1.Enabled = true;
                        CustomOriginPicker = false;
                    }
                    // Re-enables the checkbox that a region may have disabled.
                    chkCustomOrigin.Enabled = true;
                }
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
				LogError(AppState.Logger, ex.Message.ToString());
            }
        }
    }
}
