namespace TelraTor {
	public sealed partial class _3dTextAnimateElevation : System.Windows.Forms.UserControl {
		private System.ComponentModel.IContainer components;

		DevComponents.DotNetBar.ButtonX btnAnimate;
		DevComponents.DotNetBar.LabelX lblTitle;

		protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }

private void InitializeComponent() {
this.btnAnimate = new DevComponents.DotNetBar.ButtonX();
this.lblTitle = new DevComponents.DotNetBar.LabelX();
this.SuspendLayout();

this.btnAnimate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
this.btnAnimate.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
this.btnAnimate.Location = new System.Drawing.Point(15, 55);
this.btnAnimate.Name = "c843a0cd8cfed24fa7cf0a0eeb7474cb8";
this.btnAnimate.Size = new System.Drawing.Size(143, 26);
this.btnAnimate.TabIndex = 10;
this.btnAnimate.Text = "Animate object";
this.btnAnimate.Click += new System.EventHandler(this.btnAnimate_Click);

this.lblTitle.BackColor = System.Drawing.Color.LightGray;
this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.lblTitle.Location = new System.Drawing.Point(0, 0);
this.lblTitle.Name = "c33b27d18fe0ee397244b4510cc95b934";
this.lblTitle.Size = new System.Drawing.Size(602, 20);
this.lblTitle.TabIndex = 9;
this.lblTitle.Text = "3-D Animations / Elevation";

this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.SystemColors.ControlLightLight;
this.Controls.Add(this.btnAnimate);
this.Controls.Add(this.lblTitle);
this.Name = "3dTextAnimateElevation";
this.Size = new System.Drawing.Size(602, 143);
this.Load += new System.EventHandler(this._3dTextAnimateElevation_Load);
this.ResumeLayout(false);
}}}
