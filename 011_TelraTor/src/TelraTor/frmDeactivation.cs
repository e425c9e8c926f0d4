/*
 * Windows Forms dialog that deactivates the licence on this machine through
 * Support.LicenseChecker. On load it opens the confirmation tab, and the deactivate button is
 * enabled only while the exact confirmation phrase is typed. Clicking that button encrypts part of
 * the serial number plus the registration key with TripleDES and saves the Base64 result in the
 * licence store. It then posts the serial number to a server. If the reply is SUCCESS it shows the
 * result tab; otherwise it builds a manual deactivation code that the user can save to the desktop
 * or pass to a web page. mDLGResult records whether a deactivation was attempted and becomes the
 * dialog result when the form closes.
 */
namespace TelraTor
{
    /// <summary>
    /// Displays a form used to deactivate a machine.
    /// </summary>
    public sealed class frmDeactivation : System.Windows.Forms.Form
    {
        // Create IContainer to hold components
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tab order is fixed by the Controls.Add calls: manualPage is index 0, confirmPage 1 and
        /// resultPage 2, which the SelectedIndex values later in the form rely on.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage manualPage;
        private System.Windows.Forms.TabPage resultPage;
        private System.Windows.Forms.PictureBox pictureManual;
        private System.Windows.Forms.PictureBox pictureResult;
        private System.Windows.Forms.Button exitButton; // Exit button.
        private System.Windows.Forms.Label resultHintLabel;
        private System.Windows.Forms.TabPage confirmPage;
        private System.Windows.Forms.TextBox confirmTextBox;
        private System.Windows.Forms.Label confirmHintLabel;
        private System.Windows.Forms.PictureBox pictureConfirm;
        private System.Windows.Forms.Button deactivateButton;
        private System.Windows.Forms.Label confirmInstructionsLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Button saveFileButton;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Label manualInstructionsLabel;
        private System.Windows.Forms.Button manualButton;
        private System.Windows.Forms.Button openWebsiteButton;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Label resultTitleLabel;
        private System.Windows.Forms.Label manualHintLabel;
        private System.Windows.Forms.Label confirmTitleLabel;
        /// <summary>
        /// Stays No unless deactivateButton_Click runs, so closing without deactivating reports No
        /// to the caller.
        /// </summary>
        private System.Windows.Forms.DialogResult mDLGResult = System.Windows.Forms.DialogResult.No;

        /// <summary>
        /// Construct the deactivation form.
        /// </summary>
        public frmDeactivation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeactivation));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.manualPage = new System.Windows.Forms.TabPage();
            this.openWebsiteButton = new System.Windows.Forms.Button();
            this.manualButton = new System.Windows.Forms.Button();
            this.saveFileButton = new System.Windows.Forms.Button();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.codeLabel = new System.Windows.Forms.Label();
            this.manualInstructionsLabel = new System.Windows.Forms.Label();
            this.manualHintLabel = new System.Windows.Forms.Label();
            this.confirmPage = new System.Windows.Forms.TabPage();
            this.confirmTitleLabel = new System.Windows.Forms.Label();
            this.confirmHintLabel = new System.Windows.Forms.Label();
            this.confirmInstructionsLabel = new System.Windows.Forms.Label();
            this.confirmTextBox = new System.Windows.Forms.TextBox();
            this.deactivateButton = new System.Windows.Forms.Button();
            this.resultPage = new System.Windows.Forms.TabPage();
            this.resultTitleLabel = new System.Windows.Forms.Label();
            this.resultLabel = new System.Windows.Forms.Label();
            this.resultHintLabel = new System.Windows.Forms.Label();
            this.exitButton = new System.Windows.Forms.Button();
            this.pictureManual = new System.Windows.Forms.PictureBox();
            this.pictureConfirm = new System.Windows.Forms.PictureBox();
            this.pictureResult = new System.Windows.Forms.PictureBox();
            this.tabControl.SuspendLayout();
            this.manualPage.SuspendLayout();
            this.confirmPage.SuspendLayout();
            this.resultPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.manualPage);
            this.tabControl.Controls.Add(this.confirmPage);
            this.tabControl.Controls.Add(this.resultPage);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // manualPage
            // 
            this.manualPage.Controls.Add(this.openWebsiteButton);
            this.manualPage.Controls.Add(this.manualButton);
            this.manualPage.Controls.Add(this.saveFileButton);
            this.manualPage.Controls.Add(this.codeTextBox);
            this.manualPage.Controls.Add(this.codeLabel);
            this.manualPage.Controls.Add(this.manualInstructionsLabel);
            this.manualPage.Controls.Add(this.manualHintLabel);
            this.manualPage.Controls.Add(this.pictureManual);
            resources.ApplyResources(this.manualPage, "manualPage");
            this.manualPage.Name = "manualPage";
            this.manualPage.Tag = "3";
            this.manualPage.UseVisualStyleBackColor = true;
            // 
            // openWebsiteButton
            // 
            resources.ApplyResources(this.openWebsiteButton, "openWebsiteButton");
            this.openWebsiteButton.Name = "openWebsiteButton";
            this.openWebsiteButton.UseVisualStyleBackColor = true;
            this.openWebsiteButton.Click += new System.EventHandler(this.openWebsiteButton_Click);
            // 
            // manualButton
            // 
            resources.ApplyResources(this.manualButton, "manualButton");
            this.manualButton.Name = "manualButton";
            this.manualButton.UseVisualStyleBackColor = true;
            // 
            // saveFileButton
            // 
            resources.ApplyResources(this.saveFileButton, "saveFileButton");
            this.saveFileButton.Name = "saveFileButton";
            this.saveFileButton.UseVisualStyleBackColor = true;
            this.saveFileButton.Click += new System.EventHandler(this.saveFileButton_Click);
            // 
            // codeTextBox
            // 
            resources.ApplyResources(this.codeTextBox, "codeTextBox");
            this.codeTextBox.Name = "codeTextBox";
            // 
            // codeLabel
            // 
            resources.ApplyResources(this.codeLabel, "codeLabel");
            this.codeLabel.Name = "codeLabel";
            // 
            // manualInstructionsLabel
            // 
            resources.ApplyResources(this.manualInstructionsLabel, "manualInstructionsLabel");
            this.manualInstructionsLabel.Name = "manualInstructionsLabel";
            // 
            // manualHintLabel
            // 
            resources.ApplyResources(this.manualHintLabel, "manualHintLabel");
            this.manualHintLabel.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.manualHintLabel.Name = "manualHintLabel";
            // 
            // confirmPage
            // 
            this.confirmPage.Controls.Add(this.confirmTitleLabel);
            this.confirmPage.Controls.Add(this.confirmHintLabel);
            this.confirmPage.Controls.Add(this.confirmInstructionsLabel);
            this.confirmPage.Controls.Add(this.confirmTextBox);
            this.confirmPage.Controls.Add(this.deactivateButton);
            this.confirmPage.Controls.Add(this.pictureConfirm);
            resources.ApplyResources(this.confirmPage, "confirmPage");
            this.confirmPage.Name = "confirmPage";
            this.confirmPage.Tag = "4";
            this.confirmPage.UseVisualStyleBackColor = true;
            // 
            // confirmTitleLabel
            // 
            resources.ApplyResources(this.confirmTitleLabel, "confirmTitleLabel");
            this.confirmTitleLabel.Name = "confirmTitleLabel";
            // 
            // confirmHintLabel
            // 
            resources.ApplyResources(this.confirmHintLabel, "confirmHintLabel");
            this.confirmHintLabel.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.confirmHintLabel.Name = "confirmHintLabel";
            // 
            // confirmInstructionsLabel
            // 
            resources.ApplyResources(this.confirmInstructionsLabel, "confirmInstructionsLabel");
            this.confirmInstructionsLabel.Name = "confirmInstructionsLabel";
            // 
            // confirmTextBox
            // 
            resources.ApplyResources(this.confirmTextBox, "confirmTextBox");
            this.confirmTextBox.Name = "confirmTextBox";
            this.confirmTextBox.TextChanged += new System.EventHandler(this.confirmTextBox_TextChanged);
            // 
            // deactivateButton
            // 
            resources.ApplyResources(this.deactivateButton, "deactivateButton");
            this.deactivateButton.Name = "deactivateButton";
            this.deactivateButton.UseVisualStyleBackColor = true;
            this.deactivateButton.Click += new System.EventHandler(this.deactivateButton_Click);
            // 
            // resultPage
            // 
            this.resultPage.Controls.Add(this.resultTitleLabel);
            this.resultPage.Controls.Add(this.resultLabel);
            this.resultPage.Controls.Add(this.resultHintLabel);
            this.resultPage.Controls.Add(this.exitButton);
            this.resultPage.Controls.Add(this.pictureResult);
            resources.ApplyResources(this.resultPage, "resultPage");
            this.resultPage.Name = "resultPage";
            this.resultPage.Tag = "5";
            this.resultPage.UseVisualStyleBackColor = true;
            // 
            // resultTitleLabel
            // 
            resources.ApplyResources(this.resultTitleLabel, "resultTitleLabel");
            this.resultTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.resultTitleLabel.Name = "resultTitleLabel";
            // 
            // resultLabel
            // 
            resources.ApplyResources(this.resultLabel, "resultLabel");
            this.resultLabel.BackColor = System.Drawing.Color.Transparent;
            this.resultLabel.Name = "resultLabel";
            // 
            // resultHintLabel
            // 
            resources.ApplyResources(this.resultHintLabel, "resultHintLabel");
            this.resultHintLabel.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.resultHintLabel.Name = "resultHintLabel";
            // 
            // exitButton
            // 
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // pictureManual
            // 
            this.pictureManual.BackColor = System.Drawing.Color.White;
            this.pictureManual.BackgroundImage = global::Support.ImageResources.DeactivationBanner2;
            resources.ApplyResources(this.pictureManual, "pictureManual");
            this.pictureManual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureManual.InitialImage = null;
            this.pictureManual.Name = "pictureManual";
            this.pictureManual.TabStop = false;
            this.pictureManual.Click += new System.EventHandler(this.pictureManual_Click);
            // 
            // pictureConfirm
            // 
            this.pictureConfirm.BackColor = System.Drawing.Color.White;
            this.pictureConfirm.BackgroundImage = global::Support.ImageResources.PodiumActivationBanner;
            resources.ApplyResources(this.pictureConfirm, "pictureConfirm");
            this.pictureConfirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureConfirm.Name = "pictureConfirm";
            this.pictureConfirm.TabStop = false;
            // 
            // pictureResult
            // 
            this.pictureResult.BackColor = System.Drawing.Color.White;
            this.pictureResult.BackgroundImage = global::Support.ImageResources.PodiumActivationBanner;
            resources.ApplyResources(this.pictureResult, "pictureResult");
            this.pictureResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureResult.Name = "pictureResult";
            this.pictureResult.TabStop = false;
            // 
            // frmDeactivation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDeactivatedStringModder";
            this.Load += new System.EventHandler(this.frmDeactivation_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeactivation_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.manualPage.ResumeLayout(false);
            this.manualPage.PerformLayout();
            this.confirmPage.ResumeLayout(false);
            this.confirmPage.PerformLayout();
            this.resultPage.ResumeLayout(false);
            this.resultPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureResult)).EndInit();
            this.ResumeLayout(false);

        }

        private void confirmTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // The comparison is exact and case-sensitive, so extra spaces or a different case keep
            // the button disabled.
            if (confirmTextBox.Text == "MashActivate")
            {
                deactivateButton.Enabled = true;
            }
            else
            {
                deactivateButton.Enabled = false;
            }
        }

        private void frmDeactivation_Load(object sender, System.EventArgs e)
        {
            // Skips the manual tab at index 0 and opens on confirmPage.
            tabControl.SelectedIndex = 1;
        }

        private void deactivateButton_Click(object sender, System.EventArgs e)
        {
            global::Support.LicenseChecker licenseChecker = new global::Support.LicenseChecker();
            licenseChecker.SetLicenseId("LICENSE-ID-PLACEHOLDER");
            licenseChecker.SetProduct(global::Support.LicenseProduct.ProductId);
            licenseChecker.IsTrialVersion();
            string serverResult = "";
            string deactivationCode = "";
            // The serial number must be at least 18 characters long, because only its first 18 are
            // used below.
            string serialNumber = licenseChecker.GetSerialNumber();
            licenseChecker.SetMode("6");
            // The plaintext is the first 18 characters of the serial number followed by the
            // registration key in text form.
            byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(serialNumber.Substring(0, 18) + licenseChecker.GetRegistrationKey().ToString());
            System.Security.Cryptography.TripleDESCryptoServiceProvider tripleDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            tripleDes.Key = System.Text.Encoding.UTF8.GetBytes("KEY-PLACEHOLDER-24-CHARS");
            tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform encryptor = tripleDes.CreateEncryptor();
            // With PKCS7 padding on 8-byte blocks, 18 or more plaintext bytes give at least 24
            // ciphertext bytes. That is at least 32 Base64 characters, enough for the 30
            // characters the code loop reads below.
            byte[] encryptedBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
            tripleDes.Clear();
            // The ciphertext is stored under a fixed value name and written out with Save before
            // the server is contacted, so it is kept even if the request fails.
            licenseChecker.SetValue("DC56CC8E-0114-4985-B738-209CEB77724F", System.Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length));
            licenseChecker.Save();
            // Only the first of the six slots is filled; the serial number is the one field sent.
            string[] fieldNames = new string[6];
            string[] fieldValues = new string[6];
            fieldNames[0] = "SerialNumber";
            fieldValues[0] = serialNumber;
            try
            {
                serverResult = licenseChecker.PostRequest(@"http://activation.example/deact.aspx", fieldNames, fieldValues);
            }
            catch (System.Exception) { }
            string encoded = System.Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
            for (int index = 0; index < 6; index++)
            {
                // Takes six 5-character slices from positions 0, 5, 10, 15, 20 and 25, each
                // followed by an underscore.
                deactivationCode = deactivationCode + encoded.Substring(index * 5, 5) + "_";
            }
            // Example: for a 32-character Base64 string the code is six 5-character groups with
            // underscores, then characters 30 and 31, a hyphen and the full serial number.
            deactivationCode = deactivationCode + encoded.Substring(encoded.Length - 2) + "-" + serialNumber;
            // Set after any attempt, whether the server reply was SUCCESS or not.
            mDLGResult = System.Windows.Forms.DialogResult.OK;
            if (serverResult == "SUCCESS")
            {
                resultLabel.Text = "Success!";
                tabControl.SelectedIndex = 2;
            }
            else
            {
                // The code is shown on the manual tab so the user can save it or open the
                // deactivation page with it.
                codeTextBox.Text = deactivationCode;
                tabControl.SelectedIndex = 0;
            }
        }

        private void saveFileButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // File.CreateText overwrites any earlier file of the same name on the desktop.
                using (System.IO.StreamWriter writer = System.IO.File.CreateText(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + @"\Deactivation file.txt"))
                {
                    writer.WriteLine("**************************************************");
                    writer.WriteLine("*      PODIUM APPLICATION DEACTIVATION FILE      *");
                    writer.WriteLine("**************************************************");
                    writer.WriteLine("");
                    writer.WriteLine("Attached is the deactivation entry that was typed");
                    writer.WriteLine("into the deactivation text box.  Simply forward");
                    writer.WriteLine("this text file to support AT vendor DOT example.");
                    writer.WriteLine("");
                    writer.WriteLine("Your license will then be deactivated.  You");
                    writer.WriteLine("can reactive the license by using the deactivation");
                    writer.WriteLine("code on any other machine.");
                    writer.WriteLine("");
                    writer.WriteLine("**************************************************");
                    writer.WriteLine("");
                    writer.WriteLine("THE DEACTIVATION CODE: ");
                    // Writes whatever codeTextBox holds at the moment of the click, which is
                    // normally the code set by deactivateButton_Click.
                    writer.WriteLine("    " + codeTextBox.Text);
                }
            }
            catch (System.Exception) 
            {
                // Any failure to create or write the file ends here with a single message.
                System.Windows.Forms.MessageBox.Show("Error: Unable to write 'Deactivation file.txt'.");
            }
        }

        /// <summary>
        /// Excutes when user presses the exit button.
        /// </summary>
        private void exitButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sends the user to the registration website to complete the 
        /// product deactivation.
        /// </summary>
        private void openWebsiteButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The code text is appended unencoded as the query string of the deactivation page
                // address.
                string deactivationUrl = @"http://www.activation.example/DeactivatePage.aspx?" + codeTextBox.Text;
                // That full address is then appended as the query of a second page. Process.Start
                // opens the result with the system's default handler.
                System.Diagnostics.Process.Start(@"http://vendor.example/faq.html?" + deactivationUrl);

            }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.ToString()); }
        }

        /// <summary>
        /// Sets the dialog result when the form closes.
        /// </summary>
        private void frmDeactivation_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on every kind of close, including the title bar button, so the caller always
            // receives mDLGResult.
            DialogResult = mDLGResult;
        }

        private void pictureManual_Click(object sender, System.EventArgs e)
        {
        }
    }
}
