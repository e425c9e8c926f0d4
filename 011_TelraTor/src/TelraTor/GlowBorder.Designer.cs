namespace TelraTor
{
    partial class GlowBorder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlowBorder));
            this.lblslider3 = new System.Windows.Forms.Label();
            this.lblslider2 = new System.Windows.Forms.Label();
            this.lblslider1 = new System.Windows.Forms.Label();
            this.lblEffectName = new System.Windows.Forms.Label();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.sdrSlider2 = new DevComponents.DotNetBar.Controls.Slider();
            this.sdrSlider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.colorpickerbutton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // lblslider3
            // 
            this.lblslider3.AutoSize = true;
            this.lblslider3.Location = new System.Drawing.Point(6, 81);
            this.lblslider3.Name = "lblslider3";
            this.lblslider3.Size = new System.Drawing.Size(65, 13);
            this.lblslider3.TabIndex = 27;
            this.lblslider3.Text = "";
            // 
            // lblslider2
            // 
            this.lblslider2.AutoSize = true;
            this.lblslider2.Location = new System.Drawing.Point(6, 57);
            this.lblslider2.Name = "lblslider2";
            this.lblslider2.Size = new System.Drawing.Size(41, 13);
            this.lblslider2.TabIndex = 26;
            this.lblslider2.Text = "";
            // 
            // lblslider1
            // 
            this.lblslider1.AutoSize = true;
            this.lblslider1.Location = new System.Drawing.Point(6, 33);
            this.lblslider1.Name = "lblslider1";
            this.lblslider1.Size = new System.Drawing.Size(46, 13);
            this.lblslider1.TabIndex = 25;
            this.lblslider1.Text = "";
            // 
            // lblEffectName
            // 
            this.lblEffectName.AutoSize = true;
            this.lblEffectName.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffectName.Location = new System.Drawing.Point(5, 5);
            this.lblEffectName.Name = "lblEffectName";
            this.lblEffectName.Size = new System.Drawing.Size(93, 16);
            this.lblEffectName.TabIndex = 24;
            this.lblEffectName.Text = "";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(91, 112);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 23;
            this.btnApply.Text = "";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // sdrSlider2
            // 
            this.sdrSlider2.FocusCuesEnabled = false;
            this.sdrSlider2.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sdrSlider2.LabelWidth = 25;
            this.sdrSlider2.Location = new System.Drawing.Point(80, 49);
            this.sdrSlider2.Maximum = 10;
            this.sdrSlider2.Minimum = 1;
            this.sdrSlider2.Name = "sdrSlider2";
            this.sdrSlider2.Size = new System.Drawing.Size(145, 30);
            this.sdrSlider2.TabIndex = 22;
            this.sdrSlider2.Text = "";
            this.sdrSlider2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sdrSlider2.Value = 1;
            this.sdrSlider2.ValueChanged += new System.EventHandler(this.sdrSlider2_ValueChanged);
            // 
            // sdrSlider1
            // 
            this.sdrSlider1.FocusCuesEnabled = false;
            this.sdrSlider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sdrSlider1.LabelWidth = 25;
            this.sdrSlider1.Location = new System.Drawing.Point(80, 25);
            this.sdrSlider1.Minimum = 1;
            this.sdrSlider1.Name = "sdrSlider1";
            this.sdrSlider1.Size = new System.Drawing.Size(145, 30);
            this.sdrSlider1.TabIndex = 21;
            this.sdrSlider1.Text = "";
            this.sdrSlider1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sdrSlider1.Value = 1;
            this.sdrSlider1.ValueChanged += new System.EventHandler(this.sdrSlider1_ValueChanged);
            // 
            // colorpickerbutton1
            // 
            this.colorpickerbutton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorpickerbutton1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorpickerbutton1.Image = ((System.Drawing.Image)(resources.GetObject("colorpickerbutton1.Image")));
            this.colorpickerbutton1.Location = new System.Drawing.Point(80, 79);
            this.colorpickerbutton1.Name = "colorpickerbutton1";
            this.colorpickerbutton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorpickerbutton1.Size = new System.Drawing.Size(37, 23);
            this.colorpickerbutton1.TabIndex = 29;
            this.colorpickerbutton1.SelectedColorChanged += new System.EventHandler(this.colorpickerbutton1_SelectedColorChanged);
            // 
            // GlowBorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.colorpickerbutton1);
            this.Controls.Add(this.lblslider3);
            this.Controls.Add(this.lblslider2);
            this.Controls.Add(this.lblslider1);
            this.Controls.Add(this.lblEffectName);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sdrSlider2);
            this.Controls.Add(this.sdrSlider1);
            this.Name = "GlowBorder";
            this.Size = new System.Drawing.Size(234, 145);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblslider3;
        private System.Windows.Forms.Label lblslider2;
        private System.Windows.Forms.Label lblslider1;
        private System.Windows.Forms.Label lblEffectName;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.Controls.Slider sdrSlider2;
        private DevComponents.DotNetBar.Controls.Slider sdrSlider1;
        private DevComponents.DotNetBar.ColorPickerButton colorpickerbutton1;
    }
}
