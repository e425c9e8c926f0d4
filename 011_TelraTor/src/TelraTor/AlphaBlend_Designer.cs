/*
 * Builds the control's layout: an Alpha Blend heading, an Apply row with a read-only path box and
 * Open button, an Opacity slider with a maximum of 255 and a starting value of 128, and the Alpha
 * Blend button, wiring the slider and both buttons to the AlphaBlend handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelraTor
{
    partial class AlphaBlend : System.Windows.Forms.UserControl
    {
        #region "declarations"
        private System.ComponentModel.IContainer components = null;
        #endregion
                #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblContrastEt = new System.Windows.Forms.Label();
            this.btnAlphaBlend = new DevComponents.DotNetBar.ButtonX();
            this.sldrAlphaBlend = new DevComponents.DotNetBar.Controls.Slider();
            this.btnOpenImage = new DevComponents.DotNetBar.ButtonX();
            this.txtImageLoc = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 57);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(43, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Opacity";
            // 
            // lblContrastEt
            // 
            this.lblContrastEt.AutoSize = true;
            this.lblContrastEt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContrastEt.Location = new System.Drawing.Point(5, 5);
            this.lblContrastEt.Name = "lblContrastEt";
            this.lblContrastEt.Size = new System.Drawing.Size(92, 16);
            this.lblContrastEt.TabIndex = 8;
            this.lblContrastEt.Text = "Alpha Blend";
            // 
            // btnAlphaBlend
            // 
            this.btnAlphaBlend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAlphaBlend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAlphaBlend.Location = new System.Drawing.Point(63, 94);
            this.btnAlphaBlend.Name = "btnAlphaBlend";
            this.btnAlphaBlend.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAlphaBlend.Size = new System.Drawing.Size(134, 23);
            this.btnAlphaBlend.TabIndex = 7;
            this.btnAlphaBlend.Text = "Alpha Blend";
            this.btnAlphaBlend.Click += new System.EventHandler(this.btnAlphaBlend_Click);
            // 
            // sldrAlphaBlend
            // 
            this.sldrAlphaBlend.BackColor = System.Drawing.Color.White;
            this.sldrAlphaBlend.FocusCuesEnabled = false;
            this.sldrAlphaBlend.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrAlphaBlend.LabelWidth = 25;
            this.sldrAlphaBlend.Location = new System.Drawing.Point(51, 52);
            this.sldrAlphaBlend.Maximum = 255;
            this.sldrAlphaBlend.Name = "sldrAlphaBlend";
            this.sldrAlphaBlend.Size = new System.Drawing.Size(145, 30);
            this.sldrAlphaBlend.TabIndex = 6;
            this.sldrAlphaBlend.Text = "sldrAlphaBlend";
            this.sldrAlphaBlend.TextColor = System.Drawing.Color.Black;
            this.sldrAlphaBlend.Value = 128;
            this.sldrAlphaBlend.ValueChanged += new System.EventHandler(this.sldrAlphaBlend_ValueChanged);
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpenImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOpenImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenImage.Location = new System.Drawing.Point(153, 27);
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(79, 23);
            this.btnOpenImage.TabIndex = 12;
            this.btnOpenImage.Text = "Open";
            this.btnOpenImage.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
            // 
            // txtImageLoc
            // 
            this.txtImageLoc.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtImageLoc.Border.Class = "TextBoxBorder";
            this.txtImageLoc.Location = new System.Drawing.Point(51, 29);
            this.txtImageLoc.Name = "txtImageLoc";
            this.txtImageLoc.ReadOnly = true;
            this.txtImageLoc.Size = new System.Drawing.Size(100, 20);
            this.txtImageLoc.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Apply:";
            // 
            // AlphaBlend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOpenImage);
            this.Controls.Add(this.txtImageLoc);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblContrastEt);
            this.Controls.Add(this.btnAlphaBlend);
            this.Controls.Add(this.sldrAlphaBlend);
            this.Name = "AlphaBlend";
            this.Size = new System.Drawing.Size(239, 124);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region "Public Variable"
        /// <summary>
        /// Public so the host can reach the Open button and path box directly.
        /// </summary>
        public DevComponents.DotNetBar.ButtonX  btnOpenImage;
        public DevComponents.DotNetBar.Controls.TextBoxX txtImageLoc;

        #endregion

        #region "Controls"

        
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblContrastEt;
        private DevComponents.DotNetBar.ButtonX btnAlphaBlend;
        private DevComponents.DotNetBar.Controls.Slider sldrAlphaBlend;
        #endregion
    }
}
