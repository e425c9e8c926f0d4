/*
 * Shows an always-on-top DotNetBar balloon alert with an image beside two labels and a bottom bar
 * of three buttons. All three buttons start hidden. labelX2 is public so callers can set its
 * message text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using Aurigma.GraphicsMill.Transforms;
namespace TelraTor
{
	public sealed class ScreenCaptureAlert : DevComponents.DotNetBar.Balloon
	{
		private System.ComponentModel.IContainer components;
		private ButtonItem buttonItem5;
		private ButtonItem buttonItem4;
		private LabelX labelX1;
		private ReflectionImage reflectionImage1;
		private ButtonItem buttonItem6;
		private Bar bar1;
		public LabelX labelX2;

		#region Constructor
		public ScreenCaptureAlert()
		{
			InitializeComponent();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenCaptureAlert));
			this.labelX2 = new LabelX();
			this.labelX1 = new LabelX();
			this.buttonItem6 = new ButtonItem();
			this.bar1 = new Bar();
			this.buttonItem4 = new ButtonItem();
			this.buttonItem5 = new ButtonItem();
			this.reflectionImage1 = new ReflectionImage();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelX2
			// 
			this.labelX2.BackColor = Color.Transparent;
			this.labelX2.Location = new Point(60, 52);
			this.labelX2.Name = Support.StringResourceTable.ReadInternedString(1779);
			this.labelX2.Size = new Size(184, 40);
			this.labelX2.TabIndex = 7;
			this.labelX2.Text = Support.StringResourceTable.ReadInternedString(196453);
			this.labelX2.TextLineAlignment = StringAlignment.Near;
			this.labelX2.WordWrap = true;
			// 
			// labelX1
			// 
			this.labelX1.BackColor = Color.Transparent;
			this.labelX1.Location = new Point(60, 28);
			this.labelX1.Name = Support.StringResourceTable.ReadInternedString(1);
			this.labelX1.Size = new Size(184, 16);
			this.labelX1.TabIndex = 6;
			this.labelX1.Text = Support.StringResourceTable.ReadInternedString(196655);
			// 
			// buttonItem6
			// 
			this.buttonItem6.ImagePaddingHorizontal = 8;
			this.buttonItem6.ItemAlignment = eItemAlignment.Far;
			this.buttonItem6.Name = Support.StringResourceTable.ReadInternedString(196724);
			this.buttonItem6.Text = Support.StringResourceTable.ReadInternedString(196747);
			this.buttonItem6.Visible = false;
			// 
			// bar1
			// 
			this.bar1.BackColor = Color.Transparent;
			this.bar1.Dock = DockStyle.Bottom;
			this.bar1.Items.AddRange(new BaseItem[] {
				this.buttonItem4,
				this.buttonItem5,
				this.buttonItem6});
			this.bar1.Location = new Point(0, 110);
			this.bar1.Name = Support.StringResourceTable.ReadInternedString(103062);
			this.bar1.Size = new Size(263, 25);
			this.bar1.Stretch = true;
			this.bar1.Style = eDotNetBarStyle.Office2007;
			this.bar1.TabIndex = 5;
			this.bar1.TabStop = false;
			this.bar1.Text = Support.StringResourceTable.ReadInternedString(103062);
			// 
			// buttonItem4
			// 
			this.buttonItem4.Image = (Image)resources.GetObject(Support.StringResourceTable.ReadInternedString(196768));
			this.buttonItem4.ImagePaddingHorizontal = 8;
			this.buttonItem4.Name = Support.StringResourceTable.ReadInternedString(103655);
			this.buttonItem4.Text = Support.StringResourceTable.ReadInternedString(103655);
			this.buttonItem4.Visible = false;
			// 
			// buttonItem5
			// 
			this.buttonItem5.Image = (Image)resources.GetObject(Support.StringResourceTable.ReadInternedString(196803));
			this.buttonItem5.ImagePaddingHorizontal = 8;
			this.buttonItem5.Name = Support.StringResourceTable.ReadInternedString(62774);
			this.buttonItem5.Text = Support.StringResourceTable.ReadInternedString(62774);
			this.buttonItem5.Visible = false;
			this.buttonItem5.Click += new EventHandler(this.buttonItem5_Click);
			// 
			// reflectionImage1
			// 
			this.reflectionImage1.BackColor = Color.Transparent;
			this.reflectionImage1.Image = (Image)resources.GetObject(Support.StringResourceTable.ReadInternedString(134694));
			this.reflectionImage1.Location = new Point(8, 22);
			this.reflectionImage1.Name = Support.StringResourceTable.ReadInternedString(134739);
			this.reflectionImage1.Size = new Size(40, 58);
			this.reflectionImage1.TabIndex = 4;
			// 
			// ScreenCaptureAlert
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor2 = Color.FromArgb(189, 194, 201);
			this.BorderColor = Color.FromArgb(167, 173, 182);
			this.ClientSize = new Size(263, 135);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.reflectionImage1);
			this.Controls.Add(this.bar1);
			this.ForeColor = Color.Black;
			this.Location = new Point(0, 0);
			this.Name = Support.StringResourceTable.ReadInternedString(196838);
			this.ShowCloseButton = false;
			this.Style = eBallonStyle.Office2007Alert;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.ResumeLayout(false);
		}

		#region Code

		/// <summary>
		/// Closes the balloon. This is the only click handler here, and the button it is wired to
		/// starts hidden.
		/// </summary>
		private void buttonItem5_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion


	}
}
