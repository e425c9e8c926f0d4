namespace TelraTor
{
    partial class FourSliderOnly
    {
        private System.ComponentModel.IContainer components = null;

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
            this.ApplyButtonX = new DevComponents.DotNetBar.ButtonX();
            this.ssRedLight = new DevComponents.DotNetBar.Controls.Slider();
            this.ssGreenLight = new DevComponents.DotNetBar.Controls.Slider();
            this.ssBlueLight = new DevComponents.DotNetBar.Controls.Slider();
            this.ssFrequency = new DevComponents.DotNetBar.Controls.Slider();
            this.lblMainText = new System.Windows.Forms.Label();
            this.lblRed = new System.Windows.Forms.Label();
            this.lblGreen = new System.Windows.Forms.Label();
            this.lblBlue = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.cmblightType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItemTopLeft = new DevComponents.Editors.ComboItem();
            this.cmbItemTopRight = new DevComponents.Editors.ComboItem();
            this.cmbItemBottomLeft = new DevComponents.Editors.ComboItem();
            this.cmbItemBottomRight = new DevComponents.Editors.ComboItem();
            this.cmbItemCenter = new DevComponents.Editors.ComboItem();
            this.lblPosition = new System.Windows.Forms.Label();
            this.chkZeroCustomLevel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // ApplyButtonX
            // 
            this.ApplyButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ApplyButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.ApplyButtonX.Location = new System.Drawing.Point(71, 180);
            this.ApplyButtonX.Name = Support.StringResourceTable.ReadInternedString(4406);
            this.ApplyButtonX.Size = new System.Drawing.Size(134, 23);
            this.ApplyButtonX.TabIndex = 3;
            this.ApplyButtonX.Text = Support.StringResourceTable.ReadInternedString(4459);
            this.ApplyButtonX.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // ssRedLight
            // 
            this.ssRedLight.FocusCuesEnabled = false;
            this.ssRedLight.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.ssRedLight.LabelWidth = 33;
            this.ssRedLight.Location = new System.Drawing.Point(95, 25);
            this.ssRedLight.Name = Support.StringResourceTable.ReadInternedString(4504);
            this.ssRedLight.Size = new System.Drawing.Size(145, 30);
            this.ssRedLight.TabIndex = 4;
            this.ssRedLight.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.ssRedLight.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ssRedLight.Value = 0;
            this.ssRedLight.ValueChanged += new System.EventHandler(this.redSlider_ValueChanged);
            // 
            // ssGreenLight
            // 
            this.ssGreenLight.FocusCuesEnabled = false;
            this.ssGreenLight.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.ssGreenLight.LabelWidth = 33;
            this.ssGreenLight.Location = new System.Drawing.Point(95, 49);
            this.ssGreenLight.Name = Support.StringResourceTable.ReadInternedString(4537);
            this.ssGreenLight.Size = new System.Drawing.Size(145, 30);
            this.ssGreenLight.TabIndex = 4;
            this.ssGreenLight.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.ssGreenLight.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ssGreenLight.Value = 0;
            this.ssGreenLight.ValueChanged += new System.EventHandler(this.greenSlider_ValueChanged);
            // 
            // ssBlueLight
            // 
            this.ssBlueLight.FocusCuesEnabled = false;
            this.ssBlueLight.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.ssBlueLight.LabelWidth = 33;
            this.ssBlueLight.Location = new System.Drawing.Point(95, 73);
            this.ssBlueLight.Name = Support.StringResourceTable.ReadInternedString(4574);
            this.ssBlueLight.Size = new System.Drawing.Size(145, 30);
            this.ssBlueLight.TabIndex = 4;
            this.ssBlueLight.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.ssBlueLight.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ssBlueLight.Value = 0;
            this.ssBlueLight.ValueChanged += new System.EventHandler(this.blueSlider_ValueChanged);
            // 
            // ssFrequency
            // 
            this.ssFrequency.FocusCuesEnabled = false;
            this.ssFrequency.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.ssFrequency.LabelWidth = 33;
            this.ssFrequency.Location = new System.Drawing.Point(95, 97);
            this.ssFrequency.Maximum = 10000;
            this.ssFrequency.Name = Support.StringResourceTable.ReadInternedString(3422);
            this.ssFrequency.Size = new System.Drawing.Size(145, 30);
            this.ssFrequency.TabIndex = 4;
            this.ssFrequency.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.ssFrequency.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ssFrequency.Value = 0;
            this.ssFrequency.ValueChanged += new System.EventHandler(this.frequencySlider_ValueChanged);
            // 
            // lblMainText
            // 
            this.lblMainText.AutoSize = true;
            this.lblMainText.Font = new System.Drawing.Font(Support.StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainText.Location = new System.Drawing.Point(5, 5);
            this.lblMainText.Name = Support.StringResourceTable.ReadInternedString(602);
            this.lblMainText.Size = new System.Drawing.Size(51, 16);
            this.lblMainText.TabIndex = 5;
            this.lblMainText.Text = Support.StringResourceTable.ReadInternedString(4609);
            // 
            // lblRed
            // 
            this.lblRed.AutoSize = true;
            this.lblRed.Location = new System.Drawing.Point(6, 33);
            this.lblRed.Name = Support.StringResourceTable.ReadInternedString(4622);
            this.lblRed.Size = new System.Drawing.Size(76, 13);
            this.lblRed.TabIndex = 6;
            this.lblRed.Text = Support.StringResourceTable.ReadInternedString(4653);
            // 
            // lblGreen
            // 
            this.lblGreen.AutoSize = true;
            this.lblGreen.Location = new System.Drawing.Point(6, 57);
            this.lblGreen.Name = Support.StringResourceTable.ReadInternedString(4680);
            this.lblGreen.Size = new System.Drawing.Size(85, 13);
            this.lblGreen.TabIndex = 7;
            this.lblGreen.Text = Support.StringResourceTable.ReadInternedString(4715);
            // 
            // lblBlue
            // 
            this.lblBlue.AutoSize = true;
            this.lblBlue.Location = new System.Drawing.Point(6, 81);
            this.lblBlue.Name = Support.StringResourceTable.ReadInternedString(4746);
            this.lblBlue.Size = new System.Drawing.Size(77, 13);
            this.lblBlue.TabIndex = 8;
            this.lblBlue.Text = Support.StringResourceTable.ReadInternedString(4779);
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(6, 105);
            this.lblFrequency.Name = Support.StringResourceTable.ReadInternedString(3267);
            this.lblFrequency.Size = new System.Drawing.Size(57, 13);
            this.lblFrequency.TabIndex = 9;
            this.lblFrequency.Text = Support.StringResourceTable.ReadInternedString(3292);
            // 
            // cmblightType
            // 
            this.cmblightType.DisplayMember = Support.StringResourceTable.ReadInternedString(69);
            this.cmblightType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmblightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmblightType.FormattingEnabled = true;
            this.cmblightType.ItemHeight = 12;
            this.cmblightType.Items.AddRange(new object[] {
            this.cmbItemTopLeft,
            this.cmbItemTopRight,
            this.cmbItemBottomLeft,
            this.cmbItemBottomRight,
            this.cmbItemCenter});
            this.cmblightType.Location = new System.Drawing.Point(96, 127);
            this.cmblightType.Name = Support.StringResourceTable.ReadInternedString(4808);
            this.cmblightType.Size = new System.Drawing.Size(109, 18);
            this.cmblightType.TabIndex = 22;
            this.cmblightType.SelectedIndexChanged += new System.EventHandler(this.lightType_SelectedIndexChanged);
            // 
            // cmbItemTopLeft
            // 
            this.cmbItemTopLeft.Text = Support.StringResourceTable.ReadInternedString(4837);
            // 
            // cmbItemTopRight
            // 
            this.cmbItemTopRight.Text = Support.StringResourceTable.ReadInternedString(4854);
            // 
            // cmbItemBottomLeft
            // 
            this.cmbItemBottomLeft.Text = Support.StringResourceTable.ReadInternedString(4873);
            // 
            // cmbItemBottomRight
            // 
            this.cmbItemBottomRight.Text = Support.StringResourceTable.ReadInternedString(4896);
            // 
            // cmbItemCenter
            // 
            this.cmbItemCenter.Text = Support.StringResourceTable.ReadInternedString(4921);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(6, 129);
            this.lblPosition.Name = Support.StringResourceTable.ReadInternedString(4934);
            this.lblPosition.Size = new System.Drawing.Size(44, 13);
            this.lblPosition.TabIndex = 21;
            this.lblPosition.Text = Support.StringResourceTable.ReadInternedString(4957);
            // 
            // chkZeroCustomLevel
            // 
            this.chkZeroCustomLevel.BackColor = System.Drawing.Color.White;
            this.chkZeroCustomLevel.FocusCuesEnabled = false;
            this.chkZeroCustomLevel.Location = new System.Drawing.Point(96, 150);
            this.chkZeroCustomLevel.Name = Support.StringResourceTable.ReadInternedString(4974);
            this.chkZeroCustomLevel.Size = new System.Drawing.Size(109, 23);
            this.chkZeroCustomLevel.TabIndex = 23;
            this.chkZeroCustomLevel.Text = Support.StringResourceTable.ReadInternedString(4999);
            this.chkZeroCustomLevel.CheckedChanged += new System.EventHandler(this.chkZeroCustomLevel_CheckedChanged);
            // 
            // FourSliderOnly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkZeroCustomLevel);
            this.Controls.Add(this.cmblightType);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.lblBlue);
            this.Controls.Add(this.lblGreen);
            this.Controls.Add(this.lblRed);
            this.Controls.Add(this.lblMainText);
            this.Controls.Add(this.ApplyButtonX);
            this.Controls.Add(this.ssFrequency);
            this.Controls.Add(this.ssBlueLight);
            this.Controls.Add(this.ssGreenLight);
            this.Controls.Add(this.ssRedLight);
            this.Name = Support.StringResourceTable.ReadInternedString(5030);
            this.Size = new System.Drawing.Size(247, 209);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.ButtonX ApplyButtonX;
        private DevComponents.DotNetBar.Controls.Slider ssRedLight;
        private DevComponents.DotNetBar.Controls.Slider ssGreenLight;
        private DevComponents.DotNetBar.Controls.Slider ssBlueLight;
        private DevComponents.DotNetBar.Controls.Slider ssFrequency;
        private System.Windows.Forms.Label lblMainText;
        private System.Windows.Forms.Label lblRed;
        private System.Windows.Forms.Label lblGreen;
        private System.Windows.Forms.Label lblBlue;
        private System.Windows.Forms.Label lblFrequency;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmblightType;
        private DevComponents.Editors.ComboItem cmbItemTopLeft;
        private DevComponents.Editors.ComboItem cmbItemTopRight;
        private DevComponents.Editors.ComboItem cmbItemBottomLeft;
        private DevComponents.Editors.ComboItem cmbItemBottomRight;
        private DevComponents.Editors.ComboItem cmbItemCenter;
        private System.Windows.Forms.Label lblPosition;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkZeroCustomLevel;
    }
}
