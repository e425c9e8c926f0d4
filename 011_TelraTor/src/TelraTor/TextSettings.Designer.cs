using Support;

namespace TelraTor
{
    partial class TextSettings
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.FontDialog fontDialog;
        internal System.Windows.Forms.ColorDialog colorDialog;
        private DevComponents.DotNetBar.ButtonX btn_TextFont;
        private DevComponents.DotNetBar.ColorPickerButton cbp_textColor;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseAreaText;
        public System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel pnl_TextAreaLabel;
        private System.Windows.Forms.Panel pnl_TextColorLabel;
        private DevComponents.DotNetBar.LabelX lb_TextColor;
        private System.Windows.Forms.Panel pnl_OrientationLabel;
        private DevComponents.DotNetBar.LabelX lb_Orientation;
        private System.Windows.Forms.Panel pnl_TextAlignmentLabel;
        private DevComponents.DotNetBar.LabelX lb_TextAlignmentLayout;
        private System.Windows.Forms.Panel pnl_TextLabel;
        private DevComponents.DotNetBar.LabelX lb_Text;
        private System.Windows.Forms.Panel pnl_TextArea;
        private System.Windows.Forms.Panel pnl_TextColor;
        private System.Windows.Forms.Panel pnl_Orientation;
        private System.Windows.Forms.Panel pnl_TextAlignment;
        private System.Windows.Forms.Panel pnl_Text;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbHorizontalAlignLine;
        private DevComponents.Editors.ComboItem cmbItemAlignLeft;
        private DevComponents.Editors.ComboItem cmbItemAlignCenter;
        private DevComponents.Editors.ComboItem cmbItemAlignRight;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVerticalAlignLine;
        private DevComponents.Editors.ComboItem cmbItemAlignTop;
        private DevComponents.Editors.ComboItem cmbItemAlignMiddle;
        private DevComponents.Editors.ComboItem cmbItemAlignBottom;
        private System.Windows.Forms.Panel pnl_TextTransparencyLabel;
        private System.Windows.Forms.Panel pnl_TextTransparency;
        private DevComponents.Editors.IntegerInput txb_textTransparency;
        private DevComponents.DotNetBar.LabelX lb_TextTransparency;
        private System.Windows.Forms.Panel pnl_TextGradientLabel;
        private DevComponents.DotNetBar.LabelX lb_TextGradient;
        private System.Windows.Forms.Panel pnl_TextGradient;
        private DevComponents.DotNetBar.ColorPickerButton cbp_ColorGradientEnd;
        private DevComponents.DotNetBar.ColorPickerButton cbp_ColorGradientStart;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.Editors.IntegerInput txb_TextgradientAngle;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbTextGradientStyle;
        private DevComponents.Editors.ComboItem cmbItemSolid;
        private DevComponents.Editors.ComboItem cmbItemGradient;
        private System.Windows.Forms.Panel pnl_ModeLabel;
        private DevComponents.DotNetBar.LabelX lb_Mode;
        private System.Windows.Forms.Panel pnl_Mode;
        private DevComponents.DotNetBar.LabelX lb_TextArea;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextSettings));
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btn_TextFont = new DevComponents.DotNetBar.ButtonX();
            this.cbp_textColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.chkUseAreaText = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnl_ModeLabel = new System.Windows.Forms.Panel();
            this.lb_Mode = new DevComponents.DotNetBar.LabelX();
            this.pnl_TextGradientLabel = new System.Windows.Forms.Panel();
            this.lb_TextGradient = new DevComponents.DotNetBar.LabelX();
            this.pnl_TextTransparencyLabel = new System.Windows.Forms.Panel();
            this.lb_TextTransparency = new DevComponents.DotNetBar.LabelX();
            this.pnl_TextAreaLabel = new System.Windows.Forms.Panel();
            this.pnl_TextColorLabel = new System.Windows.Forms.Panel();
            this.lb_TextColor = new DevComponents.DotNetBar.LabelX();
            this.pnl_OrientationLabel = new System.Windows.Forms.Panel();
            this.lb_Orientation = new DevComponents.DotNetBar.LabelX();
            this.pnl_TextAlignmentLabel = new System.Windows.Forms.Panel();
            this.lb_TextAlignmentLayout = new DevComponents.DotNetBar.LabelX();
            this.pnl_TextLabel = new System.Windows.Forms.Panel();
            this.lb_Text = new DevComponents.DotNetBar.LabelX();
            this.pnl_Mode = new System.Windows.Forms.Panel();
            this.cmbTextGradientStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItemSolid = new DevComponents.Editors.ComboItem();
            this.cmbItemGradient = new DevComponents.Editors.ComboItem();
            this.pnl_TextGradient = new System.Windows.Forms.Panel();
            this.txb_TextgradientAngle = new DevComponents.Editors.IntegerInput();
            this.cbp_ColorGradientEnd = new DevComponents.DotNetBar.ColorPickerButton();
            this.cbp_ColorGradientStart = new DevComponents.DotNetBar.ColorPickerButton();
            this.pnl_TextTransparency = new System.Windows.Forms.Panel();
            this.txb_textTransparency = new DevComponents.Editors.IntegerInput();
            this.pnl_TextArea = new System.Windows.Forms.Panel();
            this.pnl_TextColor = new System.Windows.Forms.Panel();
            this.pnl_Orientation = new System.Windows.Forms.Panel();
            this.cmbVerticalAlignLine = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItemAlignTop = new DevComponents.Editors.ComboItem();
            this.cmbItemAlignMiddle = new DevComponents.Editors.ComboItem();
            this.cmbItemAlignBottom = new DevComponents.Editors.ComboItem();
            this.pnl_TextAlignment = new System.Windows.Forms.Panel();
            this.cmbHorizontalAlignLine = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbItemAlignLeft = new DevComponents.Editors.ComboItem();
            this.cmbItemAlignCenter = new DevComponents.Editors.ComboItem();
            this.cmbItemAlignRight = new DevComponents.Editors.ComboItem();
            this.pnl_Text = new System.Windows.Forms.Panel();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.lb_TextArea = new DevComponents.DotNetBar.LabelX();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnl_ModeLabel.SuspendLayout();
            this.pnl_TextGradientLabel.SuspendLayout();
            this.pnl_TextTransparencyLabel.SuspendLayout();
            this.pnl_TextAreaLabel.SuspendLayout();
            this.pnl_TextColorLabel.SuspendLayout();
            this.pnl_OrientationLabel.SuspendLayout();
            this.pnl_TextAlignmentLabel.SuspendLayout();
            this.pnl_TextLabel.SuspendLayout();
            this.pnl_Mode.SuspendLayout();
            this.pnl_TextGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txb_TextgradientAngle)).BeginInit();
            this.pnl_TextTransparency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txb_textTransparency)).BeginInit();
            this.pnl_TextArea.SuspendLayout();
            this.pnl_TextColor.SuspendLayout();
            this.pnl_Orientation.SuspendLayout();
            this.pnl_TextAlignment.SuspendLayout();
            this.pnl_Text.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.Location = new System.Drawing.Point(0, 0);
            this.txtText.Multiline = true;
            this.txtText.Name = StringResourceTable.ReadInternedString(34082);
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(163, 20);
            this.txtText.TabIndex = 10;
            this.txtText.TextChanged += new System.EventHandler(this.txtTextInput_TextChanged);
            // 
            // btn_TextFont
            // 
            this.btn_TextFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_TextFont.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_TextFont.Location = new System.Drawing.Point(38, 1);
            this.btn_TextFont.Name = StringResourceTable.ReadInternedString(34097);
            this.btn_TextFont.Size = new System.Drawing.Size(69, 18);
            this.btn_TextFont.TabIndex = 20;
            this.btn_TextFont.Text = StringResourceTable.ReadInternedString(34112);
            this.btn_TextFont.Click += new System.EventHandler(this.lblAddTextFrame_Click);
            // 
            // cbp_textColor
            // 
            this.cbp_textColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbp_textColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbp_textColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(34129))));
            this.cbp_textColor.Location = new System.Drawing.Point(3, 1);
            this.cbp_textColor.Name = StringResourceTable.ReadInternedString(34194);
            this.cbp_textColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbp_textColor.Size = new System.Drawing.Size(29, 18);
            this.cbp_textColor.TabIndex = 21;
            this.cbp_textColor.SelectedColorChanged += new System.EventHandler(this.cbp_textColor_SelectedColorChanged);
            // 
            // chkUseAreaText
            // 
            this.chkUseAreaText.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUseAreaText.Location = new System.Drawing.Point(2, 0);
            this.chkUseAreaText.Name = StringResourceTable.ReadInternedString(34247);
            this.chkUseAreaText.Size = new System.Drawing.Size(161, 21);
            this.chkUseAreaText.TabIndex = 22;
            this.chkUseAreaText.TextColor = System.Drawing.Color.Blue;
            this.chkUseAreaText.CheckedChanged += new System.EventHandler(this.chkTextArea_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = StringResourceTable.ReadInternedString(34276);
            this.panel1.Size = new System.Drawing.Size(113, 27);
            this.panel1.TabIndex = 2;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(2, 4);
            this.labelX1.Name = StringResourceTable.ReadInternedString(1779);
            this.labelX1.Size = new System.Drawing.Size(104, 18);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = StringResourceTable.ReadInternedString(34289);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.labelX2);
            this.panel2.Location = new System.Drawing.Point(0, 3);
            this.panel2.Name = StringResourceTable.ReadInternedString(34330);
            this.panel2.Size = new System.Drawing.Size(113, 27);
            this.panel2.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(4, 2);
            this.labelX2.Name = StringResourceTable.ReadInternedString(1);
            this.labelX2.Size = new System.Drawing.Size(75, 18);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = StringResourceTable.ReadInternedString(69);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(0, 29);
            this.panel3.Name = StringResourceTable.ReadInternedString(34343);
            this.panel3.Size = new System.Drawing.Size(140, 27);
            this.panel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(0, 3);
            this.panel4.Name = StringResourceTable.ReadInternedString(34356);
            this.panel4.Size = new System.Drawing.Size(140, 27);
            this.panel4.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.labelX3);
            this.panel6.Location = new System.Drawing.Point(0, 56);
            this.panel6.Name = StringResourceTable.ReadInternedString(34369);
            this.panel6.Size = new System.Drawing.Size(113, 27);
            this.panel6.TabIndex = 3;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(2, 3);
            this.labelX3.Name = StringResourceTable.ReadInternedString(1753);
            this.labelX3.Size = new System.Drawing.Size(104, 18);
            this.labelX3.TabIndex = 2;
            this.labelX3.Text = StringResourceTable.ReadInternedString(34382);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.labelX4);
            this.panel5.Location = new System.Drawing.Point(0, 83);
            this.panel5.Name = StringResourceTable.ReadInternedString(34417);
            this.panel5.Size = new System.Drawing.Size(113, 27);
            this.panel5.TabIndex = 4;
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(3, 3);
            this.labelX4.Name = StringResourceTable.ReadInternedString(2006);
            this.labelX4.Size = new System.Drawing.Size(104, 18);
            this.labelX4.TabIndex = 3;
            this.labelX4.Text = StringResourceTable.ReadInternedString(34430);
            // 
            // panel8
            // 
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Location = new System.Drawing.Point(0, 56);
            this.panel8.Name = StringResourceTable.ReadInternedString(34451);
            this.panel8.Size = new System.Drawing.Size(140, 27);
            this.panel8.TabIndex = 2;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Location = new System.Drawing.Point(0, 83);
            this.panel7.Name = StringResourceTable.ReadInternedString(34464);
            this.panel7.Size = new System.Drawing.Size(140, 27);
            this.panel7.TabIndex = 3;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = StringResourceTable.ReadInternedString(34477);
            this.splitContainer.Panel1.Controls.Add(this.pnl_ModeLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextGradientLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextTransparencyLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextAreaLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextColorLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_OrientationLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextAlignmentLabel);
            this.splitContainer.Panel1.Controls.Add(this.pnl_TextLabel);
            this.splitContainer.Panel2.Controls.Add(this.pnl_Mode);
            this.splitContainer.Panel2.Controls.Add(this.pnl_TextGradient);
            this.splitContainer.Panel2.Controls.Add(this.pnl_TextTransparency);
            this.splitContainer.Panel2.Controls.Add(this.pnl_TextArea);
            this.splitContainer.Panel2.Controls.Add(this.pnl_TextColor);
            this.splitContainer.Panel2.Controls.Add(this.pnl_Orientation);
            this.splitContainer.Panel2.Controls.Add(this.pnl_TextAlignment);
            this.splitContainer.Panel2.Controls.Add(this.pnl_Text);
            this.splitContainer.Size = new System.Drawing.Size(296, 173);
            this.splitContainer.SplitterDistance = 128;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 41;
            // 
            // pnl_ModeLabel
            // 
            this.pnl_ModeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_ModeLabel.BackColor = System.Drawing.Color.White;
            this.pnl_ModeLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_ModeLabel.Controls.Add(this.lb_Mode);
            this.pnl_ModeLabel.Location = new System.Drawing.Point(0, 66);
            this.pnl_ModeLabel.Name = StringResourceTable.ReadInternedString(34508);
            this.pnl_ModeLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_ModeLabel.TabIndex = 8;
            // 
            // lb_Mode
            // 
            this.lb_Mode.Location = new System.Drawing.Point(3, 1);
            this.lb_Mode.Name = StringResourceTable.ReadInternedString(34523);
            this.lb_Mode.Size = new System.Drawing.Size(95, 18);
            this.lb_Mode.TabIndex = 32;
            this.lb_Mode.Text = StringResourceTable.ReadInternedString(34550);
            // 
            // pnl_TextGradientLabel
            // 
            this.pnl_TextGradientLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextGradientLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextGradientLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextGradientLabel.Controls.Add(this.lb_TextGradient);
            this.pnl_TextGradientLabel.Location = new System.Drawing.Point(0, 108);
            this.pnl_TextGradientLabel.Name = StringResourceTable.ReadInternedString(34573);
            this.pnl_TextGradientLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextGradientLabel.TabIndex = 7;
            // 
            // lb_TextGradient
            // 
            this.lb_TextGradient.Location = new System.Drawing.Point(3, 1);
            this.lb_TextGradient.Name = StringResourceTable.ReadInternedString(34588);
            this.lb_TextGradient.Size = new System.Drawing.Size(105, 18);
            this.lb_TextGradient.TabIndex = 32;
            this.lb_TextGradient.Text = StringResourceTable.ReadInternedString(34629);
            // 
            // pnl_TextTransparencyLabel
            // 
            this.pnl_TextTransparencyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextTransparencyLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextTransparencyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextTransparencyLabel.Controls.Add(this.lb_TextTransparency);
            this.pnl_TextTransparencyLabel.Location = new System.Drawing.Point(0, 150);
            this.pnl_TextTransparencyLabel.Name = StringResourceTable.ReadInternedString(34668);
            this.pnl_TextTransparencyLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextTransparencyLabel.TabIndex = 6;
            // 
            // lb_TextTransparency
            // 
            this.lb_TextTransparency.Location = new System.Drawing.Point(3, 1);
            this.lb_TextTransparency.Name = StringResourceTable.ReadInternedString(34683);
            this.lb_TextTransparency.Size = new System.Drawing.Size(105, 18);
            this.lb_TextTransparency.TabIndex = 32;
            this.lb_TextTransparency.Text = StringResourceTable.ReadInternedString(34722);
            // 
            // pnl_TextAreaLabel
            // 
            this.pnl_TextAreaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextAreaLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextAreaLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextAreaLabel.Controls.Add(this.lb_TextArea);
            this.pnl_TextAreaLabel.Location = new System.Drawing.Point(0, 129);
            this.pnl_TextAreaLabel.Name = StringResourceTable.ReadInternedString(34757);
            this.pnl_TextAreaLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextAreaLabel.TabIndex = 5;
            // 
            // pnl_TextColorLabel
            // 
            this.pnl_TextColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextColorLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextColorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextColorLabel.Controls.Add(this.lb_TextColor);
            this.pnl_TextColorLabel.Location = new System.Drawing.Point(0, 87);
            this.pnl_TextColorLabel.Name = StringResourceTable.ReadInternedString(34772);
            this.pnl_TextColorLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextColorLabel.TabIndex = 4;
            // 
            // lb_TextColor
            // 
            this.lb_TextColor.Location = new System.Drawing.Point(3, 1);
            this.lb_TextColor.Name = StringResourceTable.ReadInternedString(34787);
            this.lb_TextColor.Size = new System.Drawing.Size(95, 18);
            this.lb_TextColor.TabIndex = 32;
            this.lb_TextColor.Text = StringResourceTable.ReadInternedString(34822);
            // 
            // pnl_OrientationLabel
            // 
            this.pnl_OrientationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_OrientationLabel.BackColor = System.Drawing.Color.White;
            this.pnl_OrientationLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_OrientationLabel.Controls.Add(this.lb_Orientation);
            this.pnl_OrientationLabel.Location = new System.Drawing.Point(0, 45);
            this.pnl_OrientationLabel.Name = StringResourceTable.ReadInternedString(34855);
            this.pnl_OrientationLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_OrientationLabel.TabIndex = 3;
            // 
            // lb_Orientation
            // 
            this.lb_Orientation.Location = new System.Drawing.Point(3, 1);
            this.lb_Orientation.Name = StringResourceTable.ReadInternedString(34868);
            this.lb_Orientation.Size = new System.Drawing.Size(95, 18);
            this.lb_Orientation.TabIndex = 32;
            this.lb_Orientation.Text = StringResourceTable.ReadInternedString(34895);
            // 
            // pnl_TextAlignmentLabel
            // 
            this.pnl_TextAlignmentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextAlignmentLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextAlignmentLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextAlignmentLabel.Controls.Add(this.lb_TextAlignmentLayout);
            this.pnl_TextAlignmentLabel.Location = new System.Drawing.Point(0, 24);
            this.pnl_TextAlignmentLabel.Name = StringResourceTable.ReadInternedString(34932);
            this.pnl_TextAlignmentLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextAlignmentLabel.TabIndex = 2;
            // 
            // lb_TextAlignmentLayout
            // 
            this.lb_TextAlignmentLayout.Location = new System.Drawing.Point(3, 3);
            this.lb_TextAlignmentLayout.Name = StringResourceTable.ReadInternedString(34947);
            this.lb_TextAlignmentLayout.Size = new System.Drawing.Size(105, 18);
            this.lb_TextAlignmentLayout.TabIndex = 31;
            this.lb_TextAlignmentLayout.Text = StringResourceTable.ReadInternedString(34289);
            // 
            // pnl_TextLabel
            // 
            this.pnl_TextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextLabel.BackColor = System.Drawing.Color.White;
            this.pnl_TextLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextLabel.Controls.Add(this.lb_Text);
            this.pnl_TextLabel.Location = new System.Drawing.Point(0, 3);
            this.pnl_TextLabel.Name = StringResourceTable.ReadInternedString(34974);
            this.pnl_TextLabel.Size = new System.Drawing.Size(129, 22);
            this.pnl_TextLabel.TabIndex = 1;
            // 
            // lb_Text
            // 
            this.lb_Text.Location = new System.Drawing.Point(3, 4);
            this.lb_Text.Name = StringResourceTable.ReadInternedString(34989);
            this.lb_Text.Size = new System.Drawing.Size(75, 17);
            this.lb_Text.TabIndex = 0;
            this.lb_Text.Text = StringResourceTable.ReadInternedString(69);
            // 
            // pnl_Mode
            // 
            this.pnl_Mode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Mode.BackColor = System.Drawing.Color.White;
            this.pnl_Mode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Mode.Controls.Add(this.cmbTextGradientStyle);
            this.pnl_Mode.Location = new System.Drawing.Point(0, 66);
            this.pnl_Mode.Name = StringResourceTable.ReadInternedString(35004);
            this.pnl_Mode.Size = new System.Drawing.Size(165, 22);
            this.pnl_Mode.TabIndex = 44;
            // 
            // cmbTextGradientStyle
            // 
            this.cmbTextGradientStyle.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbTextGradientStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTextGradientStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTextGradientStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTextGradientStyle.FormattingEnabled = true;
            this.cmbTextGradientStyle.ItemHeight = 14;
            this.cmbTextGradientStyle.Items.AddRange(new object[] {
            this.cmbItemSolid,
            this.cmbItemGradient});
            this.cmbTextGradientStyle.Location = new System.Drawing.Point(0, 0);
            this.cmbTextGradientStyle.Name = StringResourceTable.ReadInternedString(35019);
            this.cmbTextGradientStyle.Size = new System.Drawing.Size(163, 20);
            this.cmbTextGradientStyle.TabIndex = 34;
            this.cmbTextGradientStyle.SelectedIndexChanged += new System.EventHandler(this.cmbTextGradientStyle_SelectedIndexChanged);
            // 
            // cmbItemSolid
            // 
            this.cmbItemSolid.Text = StringResourceTable.ReadInternedString(18555);
            // 
            // cmbItemGradient
            // 
            this.cmbItemGradient.Text = StringResourceTable.ReadInternedString(35046);
            // 
            // pnl_TextGradient
            // 
            this.pnl_TextGradient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextGradient.BackColor = System.Drawing.Color.White;
            this.pnl_TextGradient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextGradient.Controls.Add(this.txb_TextgradientAngle);
            this.pnl_TextGradient.Controls.Add(this.cbp_ColorGradientEnd);
            this.pnl_TextGradient.Controls.Add(this.cbp_ColorGradientStart);
            this.pnl_TextGradient.Location = new System.Drawing.Point(0, 108);
            this.pnl_TextGradient.Name = StringResourceTable.ReadInternedString(35075);
            this.pnl_TextGradient.Size = new System.Drawing.Size(165, 22);
            this.pnl_TextGradient.TabIndex = 43;
            // 
            // txb_TextgradientAngle
            // 
            this.txb_TextgradientAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txb_TextgradientAngle.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.txb_TextgradientAngle.Location = new System.Drawing.Point(122, 0);
            this.txb_TextgradientAngle.MaxValue = 360;
            this.txb_TextgradientAngle.MinValue = 0;
            this.txb_TextgradientAngle.Name = StringResourceTable.ReadInternedString(35090);
            this.txb_TextgradientAngle.ShowUpDown = true;
            this.txb_TextgradientAngle.Size = new System.Drawing.Size(41, 20);
            this.txb_TextgradientAngle.TabIndex = 23;
            this.txb_TextgradientAngle.Value = 45;
            this.txb_TextgradientAngle.ValueChanged += new System.EventHandler(this.cntlTextAngle_AngleChanged);
            // 
            // cbp_ColorGradientEnd
            // 
            this.cbp_ColorGradientEnd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbp_ColorGradientEnd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbp_ColorGradientEnd.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(35141))));
            this.cbp_ColorGradientEnd.Location = new System.Drawing.Point(38, 1);
            this.cbp_ColorGradientEnd.Name = StringResourceTable.ReadInternedString(35190);
            this.cbp_ColorGradientEnd.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbp_ColorGradientEnd.Size = new System.Drawing.Size(29, 18);
            this.cbp_ColorGradientEnd.TabIndex = 22;
            this.cbp_ColorGradientEnd.SelectedColorChanged += new System.EventHandler(this.cbp_textColorGradient_SelectedColorChanged2);
            // 
            // cbp_ColorGradientStart
            // 
            this.cbp_ColorGradientStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbp_ColorGradientStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbp_ColorGradientStart.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(35227))));
            this.cbp_ColorGradientStart.Location = new System.Drawing.Point(3, 1);
            this.cbp_ColorGradientStart.Name = StringResourceTable.ReadInternedString(35276);
            this.cbp_ColorGradientStart.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbp_ColorGradientStart.Size = new System.Drawing.Size(29, 18);
            this.cbp_ColorGradientStart.TabIndex = 21;
            this.cbp_ColorGradientStart.SelectedColorChanged += new System.EventHandler(this.cbp_textColorGradient_SelectedColorChanged);
            // 
            // pnl_TextTransparency
            // 
            this.pnl_TextTransparency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextTransparency.BackColor = System.Drawing.Color.White;
            this.pnl_TextTransparency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextTransparency.Controls.Add(this.txb_textTransparency);
            this.pnl_TextTransparency.Location = new System.Drawing.Point(0, 150);
            this.pnl_TextTransparency.Name = StringResourceTable.ReadInternedString(35313);
            this.pnl_TextTransparency.Size = new System.Drawing.Size(165, 22);
            this.pnl_TextTransparency.TabIndex = 42;
            // 
            // txb_textTransparency
            // 
            this.txb_textTransparency.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.txb_textTransparency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txb_textTransparency.DropDownControl = this.txb_textTransparency;
            this.txb_textTransparency.Location = new System.Drawing.Point(0, 0);
            this.txb_textTransparency.Margin = new System.Windows.Forms.Padding(0);
            this.txb_textTransparency.MaxValue = 255;
            this.txb_textTransparency.MinValue = 0;
            this.txb_textTransparency.Name = StringResourceTable.ReadInternedString(35328);
            this.txb_textTransparency.ShowUpDown = true;
            this.txb_textTransparency.Size = new System.Drawing.Size(163, 20);
            this.txb_textTransparency.TabIndex = 0;
            this.txb_textTransparency.Value = 1;
            this.txb_textTransparency.ValueChanged += new System.EventHandler(this.txb_textTransparency_ValueChanged);
            // 
            // pnl_TextArea
            // 
            this.pnl_TextArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextArea.BackColor = System.Drawing.Color.White;
            this.pnl_TextArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextArea.Controls.Add(this.chkUseAreaText);
            this.pnl_TextArea.Location = new System.Drawing.Point(0, 129);
            this.pnl_TextArea.Name = StringResourceTable.ReadInternedString(35365);
            this.pnl_TextArea.Size = new System.Drawing.Size(165, 22);
            this.pnl_TextArea.TabIndex = 4;
            // 
            // pnl_TextColor
            // 
            this.pnl_TextColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextColor.BackColor = System.Drawing.Color.White;
            this.pnl_TextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextColor.Controls.Add(this.cbp_textColor);
            this.pnl_TextColor.Controls.Add(this.btn_TextFont);
            this.pnl_TextColor.Location = new System.Drawing.Point(0, 87);
            this.pnl_TextColor.Name = StringResourceTable.ReadInternedString(35380);
            this.pnl_TextColor.Size = new System.Drawing.Size(165, 22);
            this.pnl_TextColor.TabIndex = 3;
            // 
            // pnl_Orientation
            // 
            this.pnl_Orientation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Orientation.BackColor = System.Drawing.Color.White;
            this.pnl_Orientation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Orientation.Controls.Add(this.cmbVerticalAlignLine);
            this.pnl_Orientation.Location = new System.Drawing.Point(0, 45);
            this.pnl_Orientation.Name = StringResourceTable.ReadInternedString(35395);
            this.pnl_Orientation.Size = new System.Drawing.Size(165, 22);
            this.pnl_Orientation.TabIndex = 2;
            // 
            // cmbVerticalAlignLine
            // 
            this.cmbVerticalAlignLine.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbVerticalAlignLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbVerticalAlignLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVerticalAlignLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVerticalAlignLine.FormattingEnabled = true;
            this.cmbVerticalAlignLine.ItemHeight = 14;
            this.cmbVerticalAlignLine.Items.AddRange(new object[] {
            this.cmbItemAlignTop,
            this.cmbItemAlignMiddle,
            this.cmbItemAlignBottom});
            this.cmbVerticalAlignLine.Location = new System.Drawing.Point(0, 0);
            this.cmbVerticalAlignLine.Name = StringResourceTable.ReadInternedString(35410);
            this.cmbVerticalAlignLine.Size = new System.Drawing.Size(163, 20);
            this.cmbVerticalAlignLine.TabIndex = 1;
            this.cmbVerticalAlignLine.SelectedIndexChanged += new System.EventHandler(this.cmbVertAlignLine_SelectedIndexChanged);
            // 
            // cmbItemAlignTop
            // 
            this.cmbItemAlignTop.Text = StringResourceTable.ReadInternedString(3509);
            // 
            // cmbItemAlignMiddle
            // 
            this.cmbItemAlignMiddle.Text = StringResourceTable.ReadInternedString(4921);
            // 
            // cmbItemAlignBottom
            // 
            this.cmbItemAlignBottom.Text = StringResourceTable.ReadInternedString(3516);
            // 
            // pnl_TextAlignment
            // 
            this.pnl_TextAlignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_TextAlignment.BackColor = System.Drawing.Color.White;
            this.pnl_TextAlignment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_TextAlignment.Controls.Add(this.cmbHorizontalAlignLine);
            this.pnl_TextAlignment.Location = new System.Drawing.Point(0, 24);
            this.pnl_TextAlignment.Name = StringResourceTable.ReadInternedString(35437);
            this.pnl_TextAlignment.Size = new System.Drawing.Size(165, 22);
            this.pnl_TextAlignment.TabIndex = 1;
            // 
            // cmbHorizontalAlignLine
            // 
            this.cmbHorizontalAlignLine.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbHorizontalAlignLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbHorizontalAlignLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHorizontalAlignLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHorizontalAlignLine.FormattingEnabled = true;
            this.cmbHorizontalAlignLine.ItemHeight = 14;
            this.cmbHorizontalAlignLine.Items.AddRange(new object[] {
            this.cmbItemAlignLeft,
            this.cmbItemAlignCenter,
            this.cmbItemAlignRight});
            this.cmbHorizontalAlignLine.Location = new System.Drawing.Point(0, 0);
            this.cmbHorizontalAlignLine.Name = StringResourceTable.ReadInternedString(35452);
            this.cmbHorizontalAlignLine.Size = new System.Drawing.Size(163, 20);
            this.cmbHorizontalAlignLine.TabIndex = 0;
            this.cmbHorizontalAlignLine.SelectedIndexChanged += new System.EventHandler(this.cmbHorizAlignLine_SelectedIndexChanged);
            // 
            // cmbItemAlignLeft
            // 
            this.cmbItemAlignLeft.Text = StringResourceTable.ReadInternedString(35479);
            // 
            // cmbItemAlignCenter
            // 
            this.cmbItemAlignCenter.Text = StringResourceTable.ReadInternedString(4921);
            // 
            // cmbItemAlignRight
            // 
            this.cmbItemAlignRight.Text = StringResourceTable.ReadInternedString(35488);
            // 
            // pnl_Text
            // 
            this.pnl_Text.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_Text.BackColor = System.Drawing.Color.White;
            this.pnl_Text.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Text.Controls.Add(this.txtText);
            this.pnl_Text.Location = new System.Drawing.Point(0, 3);
            this.pnl_Text.Name = StringResourceTable.ReadInternedString(35499);
            this.pnl_Text.Size = new System.Drawing.Size(165, 22);
            this.pnl_Text.TabIndex = 0;
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(35514))));
            this.colorPickerButton1.Location = new System.Drawing.Point(3, 1);
            this.colorPickerButton1.Name = StringResourceTable.ReadInternedString(35563);
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Size = new System.Drawing.Size(29, 18);
            this.colorPickerButton1.TabIndex = 21;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(39, 1);
            this.buttonX1.Name = StringResourceTable.ReadInternedString(35600);
            this.buttonX1.Size = new System.Drawing.Size(66, 18);
            this.buttonX1.TabIndex = 20;
            this.buttonX1.Text = StringResourceTable.ReadInternedString(35617);
            // 
            // lb_TextArea
            // 
            this.lb_TextArea.Location = new System.Drawing.Point(2, 0);
            this.lb_TextArea.Name = StringResourceTable.ReadInternedString(35626);
            this.lb_TextArea.Size = new System.Drawing.Size(124, 23);
            this.lb_TextArea.TabIndex = 0;
            this.lb_TextArea.Text = StringResourceTable.ReadInternedString(35641);
            // 
            // TextSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer);
            this.Name = StringResourceTable.ReadInternedString(35674);
            this.Size = new System.Drawing.Size(296, 174);
            this.Load += new System.EventHandler(this.TextSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.pnl_ModeLabel.ResumeLayout(false);
            this.pnl_TextGradientLabel.ResumeLayout(false);
            this.pnl_TextTransparencyLabel.ResumeLayout(false);
            this.pnl_TextAreaLabel.ResumeLayout(false);
            this.pnl_TextColorLabel.ResumeLayout(false);
            this.pnl_OrientationLabel.ResumeLayout(false);
            this.pnl_TextAlignmentLabel.ResumeLayout(false);
            this.pnl_TextLabel.ResumeLayout(false);
            this.pnl_Mode.ResumeLayout(false);
            this.pnl_TextGradient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txb_TextgradientAngle)).EndInit();
            this.pnl_TextTransparency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txb_textTransparency)).EndInit();
            this.pnl_TextArea.ResumeLayout(false);
            this.pnl_TextColor.ResumeLayout(false);
            this.pnl_Orientation.ResumeLayout(false);
            this.pnl_TextAlignment.ResumeLayout(false);
            this.pnl_Text.ResumeLayout(false);
            this.pnl_Text.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
