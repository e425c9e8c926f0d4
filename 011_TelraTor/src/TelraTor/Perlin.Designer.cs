namespace TelraTor
{
    partial class Perlin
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
            this.CapX1 = new DevComponents.DotNetBar.LabelX();
            this.Align = new DevComponents.DotNetBar.LabelX();
            this.Unit = new DevComponents.DotNetBar.LabelX();
            this.Units = new DevComponents.DotNetBar.LabelX();
            this.Unitcmbobx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.Alilng = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbobxsize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // CapX1
            // 
            this.CapX1.BackColor = System.Drawing.Color.LightGray;
            this.CapX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.CapX1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CapX1.Location = new System.Drawing.Point(0, 0);
            this.CapX1.Name = "CapX1";
            this.CapX1.Size = new System.Drawing.Size(708, 20);
            this.CapX1.TabIndex = 0;
            // 
            // Align
            // 
            this.Align.AutoSize = true;
            this.Align.Location = new System.Drawing.Point(15, 35);
            this.Align.Name = "Align";
            this.Align.Size = new System.Drawing.Size(90, 13);
            this.Align.TabIndex = 1;
            this.Align.Text = "Alignment";
            // 
            // Unit
            // 
            this.Unit.AutoSize = true;
            this.Unit.Location = new System.Drawing.Point(15, 60);
            this.Unit.Name = "Unit";
            this.Unit.Size = new System.Drawing.Size(89, 13);
            this.Unit.TabIndex = 1;
            this.Unit.Text = "Units";
            // 
            // Units
            // 
            this.Units.AutoSize = true;
            this.Units.Location = new System.Drawing.Point(15, 85);
            this.Units.Name = "Units";
            this.Units.Size = new System.Drawing.Size(65, 13);
            this.Units.TabIndex = 1;
            this.Units.Text = "Label4";
            // 
            // Unitcmbobx
            // 
            this.Unitcmbobx.DisplayMember = "Text";
            this.Unitcmbobx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Unitcmbobx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Unitcmbobx.FormattingEnabled = true;
            this.Unitcmbobx.ItemHeight = 12;
            this.Unitcmbobx.Location = new System.Drawing.Point(112, 32);
            this.Unitcmbobx.Name = "Unitcmbobx";
            this.Unitcmbobx.Size = new System.Drawing.Size(142, 18);
            this.Unitcmbobx.TabIndex = 2;
            // 
            // Alilng
            // 
            this.Alilng.DisplayMember = "Text";
            this.Alilng.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Alilng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Alilng.FormattingEnabled = true;
            this.Alilng.ItemHeight = 12;
            this.Alilng.Location = new System.Drawing.Point(112, 57);
            this.Alilng.Name = "Alilng";
            this.Alilng.Size = new System.Drawing.Size(142, 18);
            this.Alilng.TabIndex = 2;
            // 
            // cmbobxsize
            // 
            this.cmbobxsize.DisplayMember = "Text";
            this.cmbobxsize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbobxsize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbobxsize.FormattingEnabled = true;
            this.cmbobxsize.ItemHeight = 12;
            this.cmbobxsize.Location = new System.Drawing.Point(112, 82);
            this.cmbobxsize.Name = "cmbobxsize";
            this.cmbobxsize.Size = new System.Drawing.Size(142, 18);
            this.cmbobxsize.TabIndex = 2;
            // 
            // Perlin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbobxsize);
            this.Controls.Add(this.Alilng);
            this.Controls.Add(this.Unitcmbobx);
            this.Controls.Add(this.Units);
            this.Controls.Add(this.Unit);
            this.Controls.Add(this.Align);
            this.Controls.Add(this.CapX1);
            this.Name = "Dimension";
            this.Size = new System.Drawing.Size(708, 132);
            this.Load += new System.EventHandler(this.Perlin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevComponents.DotNetBar.LabelX CapX1;
        private DevComponents.DotNetBar.LabelX Align;
        private DevComponents.DotNetBar.LabelX Unit;
        private DevComponents.DotNetBar.LabelX Units;
        private DevComponents.DotNetBar.Controls.ComboBoxEx Unitcmbobx;
        private DevComponents.DotNetBar.Controls.ComboBoxEx Alilng;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbobxsize;


    }
}
