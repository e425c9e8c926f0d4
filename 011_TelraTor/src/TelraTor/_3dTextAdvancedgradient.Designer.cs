namespace TelraTor
{
    partial class _3dTextAdvancedgradient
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

        private void InitializeComponent()
        {
            this._lblPercentage = new DevComponents.DotNetBar.LabelX();
            this.percentageSlider = new DevComponents.DotNetBar.Controls.Slider();
            this._lblGradientType = new DevComponents.DotNetBar.LabelX();
            this.advancedGradientlistbox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // _lblPercentage
            // 
            this._lblPercentage.AutoSize = true;
            this._lblPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPercentage.Location = new System.Drawing.Point(4, 10);
            this._lblPercentage.Margin = new System.Windows.Forms.Padding(4);
            this._lblPercentage.Name = "_lblPercentage";
            this._lblPercentage.Size = new System.Drawing.Size(41, 14);
            this._lblPercentage.TabIndex = 0;
            this._lblPercentage.Text = "Percent";
            this._lblPercentage.Click += new System.EventHandler(this.LblAdvancedGradientClick);
            // 
            // percentageSlider
            // 
            this.percentageSlider.FocusCuesEnabled = false;
            this.percentageSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.percentageSlider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.percentageSlider.LabelWidth = 23;
            this.percentageSlider.Location = new System.Drawing.Point(55, 4);
            this.percentageSlider.Margin = new System.Windows.Forms.Padding(4);
            this.percentageSlider.Maximum = 14;
            this.percentageSlider.Minimum = 1;
            this.percentageSlider.Name = "percentageSlider";
            this.percentageSlider.Size = new System.Drawing.Size(145, 30);
            this.percentageSlider.TabIndex = 1;
            this.percentageSlider.Text = "1";
            this.percentageSlider.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.percentageSlider.Value = 1;
            this.percentageSlider.ValueChanged += new System.EventHandler(this.PercentageSliderValueChanged);
            // 
            // _lblGradientType
            // 
            this._lblGradientType.AutoSize = true;
            this._lblGradientType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGradientType.Location = new System.Drawing.Point(4, 35);
            this._lblGradientType.Margin = new System.Windows.Forms.Padding(4);
            this._lblGradientType.Name = "_lblGradientType";
            this._lblGradientType.Size = new System.Drawing.Size(47, 14);
            this._lblGradientType.TabIndex = 0;
            this._lblGradientType.Text = "Gradient";
            this._lblGradientType.Click += new System.EventHandler(this.LblAdvancedGradientClick);
            // 
            // advancedGradientlistbox
            // 
            this.advancedGradientlistbox.DisplayMember = "Text";
            this.advancedGradientlistbox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.advancedGradientlistbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advancedGradientlistbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.advancedGradientlistbox.FormattingEnabled = true;
            this.advancedGradientlistbox.ItemHeight = 14;
            this.advancedGradientlistbox.Location = new System.Drawing.Point(55, 35);
            this.advancedGradientlistbox.Name = "advancedGradientlistbox";
            this.advancedGradientlistbox.Size = new System.Drawing.Size(120, 20);
            this.advancedGradientlistbox.TabIndex = 10;
            this.advancedGradientlistbox.SelectedIndexChanged += new System.EventHandler(this.AdvancedGradientSelectedIndexChanged);
            this.advancedGradientlistbox.SelectedValueChanged += new System.EventHandler(this.AdvancedGradientSelectedValueChanged);
            // 
            // _3dTextAdvancedgradient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.advancedGradientlistbox);
            this.Controls.Add(this.percentageSlider);
            this.Controls.Add(this._lblGradientType);
            this.Controls.Add(this._lblPercentage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "_3dTextAdvancedgradient";
            this.Size = new System.Drawing.Size(204, 63);
            this.Load += new System.EventHandler(this.AdvancedGradientPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX _lblPercentage;
        private DevComponents.DotNetBar.Controls.Slider percentageSlider;
        private DevComponents.DotNetBar.LabelX _lblGradientType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx advancedGradientlistbox;
    }
}
