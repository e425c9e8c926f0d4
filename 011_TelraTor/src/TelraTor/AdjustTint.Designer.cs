namespace TelraTor
{
    partial class AdjustTint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderTransform = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderShear = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonXApply = new DevComponents.DotNetBar.ButtonX();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // sliderTransform
            // 
            this.sliderTransform.FocusCuesEnabled = false;
            this.sliderTransform.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderTransform.LabelWidth = 33;
            this.sliderTransform.Location = new System.Drawing.Point(74, 25);
            this.sliderTransform.Maximum = 18000;
            this.sliderTransform.Minimum = -18000;
            this.sliderTransform.Name = "sliderTransform";
            this.sliderTransform.Size = new System.Drawing.Size(145, 30);
            this.sliderTransform.TabIndex = 1;
            this.sliderTransform.Text = "0";
            this.sliderTransform.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderTransform.Value = 0;
            this.sliderTransform.ValueChanged += new System.EventHandler(this.sliderTransform_ValueChanged);
            // 
            // sliderShear
            // 
            this.sliderShear.FocusCuesEnabled = false;
            this.sliderShear.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderShear.LabelWidth = 33;
            this.sliderShear.Location = new System.Drawing.Point(74, 49);
            this.sliderShear.Maximum = 18000;
            this.sliderShear.Minimum = -18000;
            this.sliderShear.Name = "sliderShear";
            this.sliderShear.Size = new System.Drawing.Size(145, 30);
            this.sliderShear.TabIndex = 2;
            this.sliderShear.Text = "0";
            this.sliderShear.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderShear.Value = 0;
            this.sliderShear.ValueChanged += new System.EventHandler(this.sliderShear_ValueChanged);
            // 
            // buttonXApply
            // 
            this.buttonXApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXApply.Location = new System.Drawing.Point(88, 85);
            this.buttonXApply.Name = "buttonXApply";
            this.buttonXApply.Size = new System.Drawing.Size(134, 23);
            this.buttonXApply.TabIndex = 3;
            this.buttonXApply.Text = "Apply";
            this.buttonXApply.Click += new System.EventHandler(this.buttonXApply_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(5, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 16);
            this.label9.TabIndex = 4;
            this.label9.Text = "Adjust Tint";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Transform";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 57);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Shear Angle";
            // 
            // AdjustTint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.sliderShear);
            this.Controls.Add(this.sliderTransform);
            this.Controls.Add(this.buttonXApply);
            this.Name = "AdjustTint";
            this.Size = new System.Drawing.Size(227, 115);
            this.Load += new System.EventHandler(this.AdjustTint_Load);
            this.Resize += new System.EventHandler(this.AdjustTint_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Controls.Slider sliderTransform;
        private DevComponents.DotNetBar.Controls.Slider sliderShear;
        private DevComponents.DotNetBar.ButtonX buttonXApply;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
    }
}
