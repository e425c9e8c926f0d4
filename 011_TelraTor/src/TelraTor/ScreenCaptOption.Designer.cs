namespace TelraTor
{
    public sealed class screenCaptOption : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


		DevComponents.DotNetBar.LabelX lblWidthPixel;
		DevComponents.DotNetBar.Controls.TextBoxX txtWidthPixel;
		DevComponents.DotNetBar.LabelX lblWidthCm;
		DevComponents.DotNetBar.Controls.TextBoxX txtWidthCm;
		DevComponents.DotNetBar.LabelX lblHeightCm;
		DevComponents.DotNetBar.Controls.TextBoxX txtHeightCm;
		DevComponents.DotNetBar.Controls.CheckBoxX chkUnlockRatio;
	    public screenCaptOption() { InitializeComponent();}
		 
		 private void screenCaptOption_Load(object d, System.EventArgs e) { if (chkUnlockRatio.Checked) { txtHeightCm.Enabled = true; } else { txtHeightCm.Enabled = false; } }
		 protected override void Dispose( bool disposing ){ if( disposing && (components != null) ){ components.Dispose(); } base.Dispose( disposing );}
		private void InitializeComponent(){
this.lblWidthPixel = new DevComponents.DotNetBar.LabelX();
this.txtWidthPixel = new DevComponents.DotNetBar.Controls.TextBoxX();
this.lblWidthCm = new DevComponents.DotNetBar.LabelX();
this.txtWidthCm = new DevComponents.DotNetBar.Controls.TextBoxX();
this.lblHeightCm = new DevComponents.DotNetBar.LabelX();
this.txtHeightCm = new DevComponents.DotNetBar.Controls.TextBoxX();
this.chkUnlockRatio = new DevComponents.DotNetBar.Controls.CheckBoxX();
  this.SuspendLayout();

this.lblWidthPixel.Location = new System.Drawing.Point(147, 24);
this.lblWidthPixel.Name = "c482a3973568bcc83cf46e2244b77fd63";
this.lblWidthPixel.Size = new System.Drawing.Size(98, 14);
this.lblWidthPixel.TabIndex = 0;
this.lblWidthPixel.Text = "Enter Width(Pixel):";

this.txtWidthPixel.Border.Class = "TextBoxBorder";
this.txtWidthPixel.Location = new System.Drawing.Point(251, 22);
this.txtWidthPixel.Name = "c2f0e6c82e36851ec4907a62e46c0b368";
this.txtWidthPixel.Size = new System.Drawing.Size(149, 20);
this.txtWidthPixel.TabIndex = 1;

this.lblWidthCm.Location = new System.Drawing.Point(147, 57);
this.lblWidthCm.Name = "cdb785c0d5a2541107a36f493941d5287";
this.lblWidthCm.Size = new System.Drawing.Size(98, 14);
this.lblWidthCm.TabIndex = 0;
this.lblWidthCm.Text = "Enter Width(cm):";

this.txtWidthCm.Border.Class = "TextBoxBorder";
this.txtWidthCm.Location = new System.Drawing.Point(251, 55);
this.txtWidthCm.Name = "c743bc01992e9c0c3ccfdf1178f4ea67a";
this.txtWidthCm.Size = new System.Drawing.Size(78, 20);
this.txtWidthCm.TabIndex = 1;

this.lblHeightCm.Location = new System.Drawing.Point(147, 97);
this.lblHeightCm.Name = "ccb6f89c4ef5953b324d60a0c51265c89";
this.lblHeightCm.Size = new System.Drawing.Size(98, 14);
this.lblHeightCm.TabIndex = 0;
this.lblHeightCm.Text = "Enter Height(cm):";

this.txtHeightCm.Border.Class = "TextBoxBorder";
this.txtHeightCm.Location = new System.Drawing.Point(251, 95);
this.txtHeightCm.Name = "c43b2ba112ec975a622a691940687f362";
this.txtHeightCm.Size = new System.Drawing.Size(149, 20);
this.txtHeightCm.TabIndex = 1;

this.chkUnlockRatio.Checked = true;
this.chkUnlockRatio.CheckState = System.Windows.Forms.CheckState.Checked;
this.chkUnlockRatio.CheckValue = "Y";
this.chkUnlockRatio.Location = new System.Drawing.Point(415, 97);
this.chkUnlockRatio.Name = "ce6d6b580c38a130dff0cb9000c9e6b11";
this.chkUnlockRatio.Size = new System.Drawing.Size(90, 17);
this.chkUnlockRatio.TabIndex = 2;
this.chkUnlockRatio.Text = "Unlock Ratio";

this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.chkUnlockRatio);
this.Controls.Add(this.txtHeightCm);
this.Controls.Add(this.txtWidthCm);
this.Controls.Add(this.txtWidthPixel);
this.Controls.Add(this.lblHeightCm);
this.Controls.Add(this.lblWidthCm);
this.Controls.Add(this.lblWidthPixel);
this.Name = "screenCaptOption";
this.Size = new System.Drawing.Size(710, 123);
this.Load += new System.EventHandler(this.screenCaptOption_Load);
this.ResumeLayout(false);
}}}
