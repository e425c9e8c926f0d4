namespace TelraTor
{
    partial class _3dTetureEffectsGradientColor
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        private System.Windows.Forms.Label _3dLabel1;

        private System.Windows.Forms.Label _3dLabel2;

        private System.Windows.Forms.Label _3dLabel3;

        private System.Windows.Forms.Label _3dLabel4;

        private System.Windows.Forms.Label _3dLabel5;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_3dTetureEffectsGradientColor));
            this.cbBorderWeight = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbBorderType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sldrBackShadow = new DevComponents.DotNetBar.Controls.Slider();
            this._3dLabel1 = new System.Windows.Forms.Label();
            this._3dLabel2 = new System.Windows.Forms.Label();
            this._3dLabel3 = new System.Windows.Forms.Label();
            this._3dLabel4 = new System.Windows.Forms.Label();
            this._3dLabel5 = new System.Windows.Forms.Label();
            this.cbBorderTo = new DevComponents.DotNetBar.ColorPickerButton();
            this.cbBorderFrom = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // cbBorderWeight
            // 
            this.cbBorderWeight.DisplayMember = "Text";
            this.cbBorderWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBorderWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBorderWeight.DropDownWidth = 142;
            this.cbBorderWeight.FormattingEnabled = true;
            this.cbBorderWeight.ItemHeight = 14;
            this.cbBorderWeight.Location = new System.Drawing.Point(52, 57);
            this.cbBorderWeight.Name = "cbBorderWeight";
            this.cbBorderWeight.Size = new System.Drawing.Size(120, 20);
            this.cbBorderWeight.TabIndex = 1;
            this.cbBorderWeight.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.cbBorderWeight.SelectedIndexChanged += new System.EventHandler(this.cbBorderWeight_SelectedIndexChanged);
            // 
            // cbBorderType
            // 
            this.cbBorderType.DisplayMember = "Text";
            this.cbBorderType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBorderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBorderType.FormattingEnabled = true;
            this.cbBorderType.ItemHeight = 14;
            this.cbBorderType.Location = new System.Drawing.Point(52, 32);
            this.cbBorderType.Name = "cbBorderType";
            this.cbBorderType.Size = new System.Drawing.Size(120, 20);
            this.cbBorderType.TabIndex = 14;
            this.cbBorderType.SelectedValueChanged += new System.EventHandler(this.cbBorderType_SelectedValueChanged);
            // 
            // sldrBackShadow
            // 
            this.sldrBackShadow.FocusCuesEnabled = false;
            this.sldrBackShadow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sldrBackShadow.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBackShadow.LabelWidth = 25;
            this.sldrBackShadow.Location = new System.Drawing.Point(52, 3);
            this.sldrBackShadow.Margin = new System.Windows.Forms.Padding(4);
            this.sldrBackShadow.Maximum = 14;
            this.sldrBackShadow.Minimum = 1;
            this.sldrBackShadow.Name = "sldrBackShadow";
            this.sldrBackShadow.Size = new System.Drawing.Size(145, 30);
            this.sldrBackShadow.TabIndex = 13;
            this.sldrBackShadow.Text = "1";
            this.sldrBackShadow.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBackShadow.Value = 1;
            this.sldrBackShadow.ValueChanged += new System.EventHandler(this.sldrBackShadow_ValueChanged);
            // 
            // _3dLabel1
            // 
            this._3dLabel1.AutoSize = true;
            this._3dLabel1.Location = new System.Drawing.Point(3, 10);
            this._3dLabel1.Name = "_3dLabel1";
            this._3dLabel1.Size = new System.Drawing.Size(40, 13);
            this._3dLabel1.TabIndex = 15;
            this._3dLabel1.Text = "Preset:";
            // 
            // _3dLabel2
            // 
            this._3dLabel2.AutoSize = true;
            this._3dLabel2.Location = new System.Drawing.Point(3, 35);
            this._3dLabel2.Name = "_3dLabel2";
            this._3dLabel2.Size = new System.Drawing.Size(46, 13);
            this._3dLabel2.TabIndex = 16;
            this._3dLabel2.Text = "Gradient";
            // 
            // _3dLabel3
            // 
            this._3dLabel3.AutoSize = true;
            this._3dLabel3.Location = new System.Drawing.Point(3, 60);
            this._3dLabel3.Name = "_3dLabel3";
            this._3dLabel3.Size = new System.Drawing.Size(31, 13);
            this._3dLabel3.TabIndex = 17;
            this._3dLabel3.Text = "Type:";
            // 
            // _3dLabel4
            // 
            this._3dLabel4.AutoSize = true;
            this._3dLabel4.Location = new System.Drawing.Point(3, 86);
            this._3dLabel4.Name = "_3dLabel4";
            this._3dLabel4.Size = new System.Drawing.Size(37, 13);
            this._3dLabel4.TabIndex = 18;
            this._3dLabel4.Text = "From:";
            // 
            // _3dLabel5
            // 
            this._3dLabel5.AutoSize = true;
            this._3dLabel5.Location = new System.Drawing.Point(3, 111);
            this._3dLabel5.Name = "_3dLabel5";
            this._3dLabel5.Size = new System.Drawing.Size(37, 13);
            this._3dLabel5.TabIndex = 19;
            this._3dLabel5.Text = "color:";
            // 
            // cbBorderTo
            // 
            this.cbBorderTo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbBorderTo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbBorderTo.Image = ((System.Drawing.Image)(resources.GetObject("cbBorderTo.Image")));
            this.cbBorderTo.Location = new System.Drawing.Point(52, 83);
            this.cbBorderTo.Name = "cbBorderTo";
            this.cbBorderTo.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbBorderTo.Size = new System.Drawing.Size(37, 23);
            this.cbBorderTo.TabIndex = 20;
            this.cbBorderTo.SelectedColorChanged += new System.EventHandler(this.cbBorderTo_SelectedColorChanged);
            // 
            // cbBorderFrom
            // 
            this.cbBorderFrom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbBorderFrom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbBorderFrom.Image = ((System.Drawing.Image)(resources.GetObject("cbBorderFrom.Image")));
            this.cbBorderFrom.Location = new System.Drawing.Point(52, 110);
            this.cbBorderFrom.Name = "cbBorderFrom";
            this.cbBorderFrom.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbBorderFrom.Size = new System.Drawing.Size(37, 23);
            this.cbBorderFrom.TabIndex = 21;
            this.cbBorderFrom.SelectedColorChanged += new System.EventHandler(this.cbBorderFrom_SelectedColorChanged);
            // 
            // _3dTetureEffectsGradientColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbBorderFrom);
            this.Controls.Add(this.cbBorderTo);
            this.Controls.Add(this._3dLabel5);
            this.Controls.Add(this._3dLabel4);
            this.Controls.Add(this._3dLabel3);
            this.Controls.Add(this._3dLabel2);
            this.Controls.Add(this._3dLabel1);
            this.Controls.Add(this.cbBorderType);
            this.Controls.Add(this.sldrBackShadow);
            this.Controls.Add(this.cbBorderWeight);
            this.Name = "_3dTetureEffectsGradientColor";
            this.Size = new System.Drawing.Size(201, 137);
            this.Load += new System.EventHandler(this._3dTetureEffectsGradientColor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Controls.ComboBoxEx cbBorderWeight;

        private DevComponents.DotNetBar.Controls.ComboBoxEx cbBorderType;

        private DevComponents.DotNetBar.Controls.Slider sldrBackShadow;

        private DevComponents.DotNetBar.ColorPickerButton cbBorderTo;

        private DevComponents.DotNetBar.ColorPickerButton cbBorderFrom;
    }
}
