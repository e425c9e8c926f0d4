namespace TelraTor
{
    partial class frmTamperedInfo
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnPurchaseProduct;
        private System.Windows.Forms.Button btnSaveToDesktop;
        private System.Windows.Forms.Label lblUserCode;
        private System.Windows.Forms.Label lblTamperedWarning;
        private System.Windows.Forms.PictureBox picBanner;
        public System.Windows.Forms.TextBox txtUserCode;
        private System.Windows.Forms.Label lblTamperedMessage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTamperedInfo));
            this.btnPurchaseProduct = new System.Windows.Forms.Button();
            this.btnSaveToDesktop = new System.Windows.Forms.Button();
            this.txtUserCode = new System.Windows.Forms.TextBox();
            this.lblUserCode = new System.Windows.Forms.Label();
            this.lblTamperedWarning = new System.Windows.Forms.Label();
            this.lblTamperedMessage = new System.Windows.Forms.Label();
            this.picBanner = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPurchaseProduct
            // 
            this.btnPurchaseProduct.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnPurchaseProduct.Location = new System.Drawing.Point(324, 294);
            this.btnPurchaseProduct.Name = "btnPurchaseProduct";
            this.btnPurchaseProduct.Size = new System.Drawing.Size(99, 24);
            this.btnPurchaseProduct.TabIndex = 121;
            this.btnPurchaseProduct.Text = "Purchase";
            this.btnPurchaseProduct.UseVisualStyleBackColor = true;
            this.btnPurchaseProduct.Click += new System.EventHandler(this.btnPurchaseProduct_Click);
            // 
            // btnSaveToDesktop
            // 
            this.btnSaveToDesktop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSaveToDesktop.Location = new System.Drawing.Point(429, 294);
            this.btnSaveToDesktop.Name = "btnSaveToDesktop";
            this.btnSaveToDesktop.Size = new System.Drawing.Size(99, 24);
            this.btnSaveToDesktop.TabIndex = 120;
            this.btnSaveToDesktop.Text = "Save to Desktop";
            this.btnSaveToDesktop.UseVisualStyleBackColor = true;
            this.btnSaveToDesktop.Click += new System.EventHandler(this.btnSaveToDesktop_Click);
            // 
            // txtUserCode
            // 
            this.txtUserCode.Font = new System.Drawing.Font("Arial", 9F);
            this.txtUserCode.Location = new System.Drawing.Point(41, 196);
            this.txtUserCode.Multiline = true;
            this.txtUserCode.Name = "txtUserCode";
            this.txtUserCode.Size = new System.Drawing.Size(489, 86);
            this.txtUserCode.TabIndex = 119;
            // 
            // lblUserCode
            // 
            this.lblUserCode.AutoSize = true;
            this.lblUserCode.Font = new System.Drawing.Font("Arial", 9F);
            this.lblUserCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblUserCode.Location = new System.Drawing.Point(38, 174);
            this.lblUserCode.Name = "lblUserCode";
            this.lblUserCode.Size = new System.Drawing.Size(106, 15);
            this.lblUserCode.TabIndex = 117;
            this.lblUserCode.Text = "Renewal Code:";
            // 
            // lblTamperedWarning
            // 
            this.lblTamperedWarning.AutoSize = true;
            this.lblTamperedWarning.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTamperedWarning.ForeColor = System.Drawing.Color.Red;
            this.lblTamperedWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTamperedWarning.Location = new System.Drawing.Point(38, 87);
            this.lblTamperedWarning.Name = "lblTamperedWarning";
            this.lblTamperedWarning.Size = new System.Drawing.Size(128, 15);
            this.lblTamperedWarning.TabIndex = 118;
            this.lblTamperedWarning.Text = "License tampered";
            // 
            // lblTamperedMessage
            // 
            this.lblTamperedMessage.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTamperedMessage.ForeColor = System.Drawing.Color.Black;
            this.lblTamperedMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTamperedMessage.Location = new System.Drawing.Point(38, 112);
            this.lblTamperedMessage.Name = "lblTamperedMessage";
            this.lblTamperedMessage.Size = new System.Drawing.Size(502, 50);
            this.lblTamperedMessage.TabIndex = 122;
            this.lblTamperedMessage.Text = "Your license is no longer valid. Use the renewal code below to renew it.";
            // 
            // picBanner
            // 
            this.picBanner.BackColor = System.Drawing.Color.White;
            this.picBanner.BackgroundImage = Support.ImageResources.ActivationBanner1;
            this.picBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBanner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBanner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picBanner.InitialImage = null;
            this.picBanner.Location = new System.Drawing.Point(-1, 0);
            this.picBanner.Name = "picBanner";
            this.picBanner.Size = new System.Drawing.Size(576, 72);
            this.picBanner.TabIndex = 116;
            this.picBanner.TabStop = false;
            // 
            // frmTamperedInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 342);
            this.Controls.Add(this.lblTamperedMessage);
            this.Controls.Add(this.btnPurchaseProduct);
            this.Controls.Add(this.btnSaveToDesktop);
            this.Controls.Add(this.txtUserCode);
            this.Controls.Add(this.lblUserCode);
            this.Controls.Add(this.lblTamperedWarning);
            this.Controls.Add(this.picBanner);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(580, 369);
            this.MinimumSize = new System.Drawing.Size(580, 369);
            this.Name = "frmTamperedInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Information";
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
