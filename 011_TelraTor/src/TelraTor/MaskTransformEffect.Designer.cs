namespace TelraTor
{
    partial class MaskTransformEffect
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
            this.lblSource = new DevComponents.DotNetBar.LabelX();
            this.btnOpen = new DevComponents.DotNetBar.ButtonX();
            this.txtImage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblCapture = new System.Windows.Forms.Label();
            this.lblMask = new DevComponents.DotNetBar.LabelX();
            this.txtImage1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnMaskOpen = new DevComponents.DotNetBar.ButtonX();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.rectangleRubberband1 = new Aurigma.GraphicsMill.WinControls.RectangleRubberband();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(6, 33);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(62, 13);
            this.lblSource.TabIndex = 10;
            this.lblSource.Text = "";
            // 
            // btnOpen
            // 
            this.btnOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOpen.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpen.Location = new System.Drawing.Point(172, 30);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(85, 20);
            this.btnOpen.TabIndex = 9;
            this.btnOpen.Text = "";
            this.btnOpen.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnOpen.Click += new System.EventHandler(this.btnMaskOpen_Click);
            // 
            // txtImage
            // 
            this.txtImage.BackColor = System.Drawing.Color.White;
            this.txtImage.Border.Class = "";
            this.txtImage.Location = new System.Drawing.Point(69, 30);
            this.txtImage.Name = "txtImage";
            this.txtImage.ReadOnly = true;
            this.txtImage.Size = new System.Drawing.Size(100, 20);
            this.txtImage.TabIndex = 8;
            // 
            // lblCapture
            // 
            this.lblCapture.AutoSize = true;
            this.lblCapture.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCapture.Location = new System.Drawing.Point(5, 5);
            this.lblCapture.Name = "lblCapture";
            this.lblCapture.Size = new System.Drawing.Size(119, 16);
            this.lblCapture.TabIndex = 11;
            this.lblCapture.Text = "";
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(6, 57);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(33, 13);
            this.lblMask.TabIndex = 12;
            this.lblMask.Text = "";
            // 
            // txtImage1
            // 
            this.txtImage1.BackColor = System.Drawing.Color.White;
            this.txtImage1.Border.Class = "";
            this.txtImage1.Location = new System.Drawing.Point(69, 56);
            this.txtImage1.Name = "txtImage1";
            this.txtImage1.ReadOnly = true;
            this.txtImage1.Size = new System.Drawing.Size(100, 20);
            this.txtImage1.TabIndex = 14;
            // 
            // btnMaskOpen
            // 
            this.btnMaskOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnMaskOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnMaskOpen.Enabled = false;
            this.btnMaskOpen.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaskOpen.Location = new System.Drawing.Point(172, 57);
            this.btnMaskOpen.Name = "btnMaskOpen";
            this.btnMaskOpen.Size = new System.Drawing.Size(85, 20);
            this.btnMaskOpen.TabIndex = 16;
            this.btnMaskOpen.Text = "";
            this.btnMaskOpen.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnMaskOpen.Click += new System.EventHandler(this.btnMaskOpen_ClickOverride);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(87, 90);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(123, 23);
            this.btnApply.TabIndex = 18;
            this.btnApply.Text = "";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // rectangleRubberband1
            // 
            this.rectangleRubberband1.GripColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.rectangleRubberband1.MaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
            this.rectangleRubberband1.MaskOpacity = 127;
            this.rectangleRubberband1.OutlineColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(154)))), ((int)(((byte)(222)))));
            this.rectangleRubberband1.OutlineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.rectangleRubberband1.Rectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // MaskTransformEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnMaskOpen);
            this.Controls.Add(this.txtImage1);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.lblCapture);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtImage);
            this.Name = "MaskTransformEffect";
            this.Size = new System.Drawing.Size(263, 116);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX lblSource;
        private DevComponents.DotNetBar.ButtonX btnOpen;
        private DevComponents.DotNetBar.Controls.TextBoxX txtImage;
        private System.Windows.Forms.Label lblCapture;
        private DevComponents.DotNetBar.LabelX lblMask;
        private DevComponents.DotNetBar.Controls.TextBoxX txtImage1;
        private DevComponents.DotNetBar.ButtonX btnMaskOpen;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private Aurigma.GraphicsMill.WinControls.RectangleRubberband rectangleRubberband1;
    }
}
