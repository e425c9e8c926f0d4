/*
 * Lays out the color-balance panel: blue, green and red sliders (0 to 10) wired to their
 * ValueChanged handlers, with matching labels, a title and an Apply button wired to btnOK_Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Support;

namespace TelraTor
{
    partial class BalanceColors
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.ButtonX btnPerformOK;
        private DevComponents.DotNetBar.Controls.Slider slidRed;
        private DevComponents.DotNetBar.Controls.Slider slidGreen;
        private DevComponents.DotNetBar.Controls.Slider slidBlue;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor3;

        /// <summary>
        /// The sliders' Maximum of 10 bounds the factors, which the effect code divides by 10, so a
        /// value of 7 becomes 0.7.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPerformOK = new DevComponents.DotNetBar.ButtonX();
            this.slidRed = new DevComponents.DotNetBar.Controls.Slider();
            this.slidGreen = new DevComponents.DotNetBar.Controls.Slider();
            this.slidBlue = new DevComponents.DotNetBar.Controls.Slider();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblColor1= new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnPerformOK
            // 
            this.btnPerformOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPerformOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnPerformOK.Location = new System.Drawing.Point(88, 106);
            this.btnPerformOK.Name = "btnOK";
            this.btnPerformOK.Size = new System.Drawing.Size(134, 23);
            this.btnPerformOK.TabIndex = 2;
            this.btnPerformOK.Text = "Apply";
            this.btnPerformOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // slidRed
            // 
            this.slidRed.FocusCuesEnabled = false;
            this.slidRed.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.slidRed.LabelWidth = 25;
            this.slidRed.Location = new System.Drawing.Point(81, 73);
            this.slidRed.Maximum = 10;
            this.slidRed.Name = "slidRed";
            this.slidRed.Size = new System.Drawing.Size(145, 30);
            this.slidRed.TabIndex = 6;
            this.slidRed.Text = "--";
            this.slidRed.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slidRed.Value = 0;
            this.slidRed.ValueChanged += new System.EventHandler(this.slidRed_ValueChanged);
            // 
            // slidGreen
            // 
            this.slidGreen.FocusCuesEnabled = false;
            this.slidGreen.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.slidGreen.LabelWidth = 25;
            this.slidGreen.Location = new System.Drawing.Point(81, 49);
            this.slidGreen.Maximum = 10;
            this.slidGreen.Name = "slidGreen";
            this.slidGreen.Size = new System.Drawing.Size(145, 30);
            this.slidGreen.TabIndex = 5;
            this.slidGreen.Text = "--";
            this.slidGreen.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slidGreen.Value = 0;
            this.slidGreen.ValueChanged += new System.EventHandler(this.slidGreen_ValueChanged);
            // 
            // slidBlue
            // 
            this.slidBlue.FocusCuesEnabled = false;
            this.slidBlue.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.slidBlue.LabelWidth = 25;
            this.slidBlue.Location = new System.Drawing.Point(81, 25);
            this.slidBlue.Maximum = 10;
            this.slidBlue.Name = "slidBlue";
            this.slidBlue.Size = new System.Drawing.Size(145, 30);
            this.slidBlue.TabIndex = 4;
            this.slidBlue.Text = "--";
            this.slidBlue.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slidBlue.Value = 0;
            this.slidBlue.ValueChanged += new System.EventHandler(this.slidBlue_ValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 16);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "BalanceColors";
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(6, 33);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(61, 13);
            this.lblColor1.TabIndex = 9;
            this.lblColor1.Text = "Blue Shift:";
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(6, 57);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(69, 13);
            this.lblColor2.TabIndex = 10;
            this.lblColor2.Text = "Green Shift:";
            // 
            // lblColor3
            // 
            this.lblColor3.AutoSize = true;
            this.lblColor3.Location = new System.Drawing.Point(6, 81);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(60, 13);
            this.lblColor3.TabIndex = 11;
            this.lblColor3.Text = "Red Shift: ";
            // 
            // BalanceColors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblColor3);
            this.Controls.Add(this.lblColor2);
            this.Controls.Add(this.lblColor1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.slidRed);
            this.Controls.Add(this.slidGreen);
            this.Controls.Add(this.slidBlue);
            this.Controls.Add(this.btnPerformOK);
            this.Name = "BalanceColors";
            this.Size = new System.Drawing.Size(232, 137);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
