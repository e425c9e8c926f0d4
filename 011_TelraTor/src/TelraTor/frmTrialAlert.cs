/*
 * Shows a fixed-size, centred trial notice with three choices. Entering a licence key hides this
 * form and opens frmNewReg as a modal dialog. Buying online passes a purchase web address to
 * Process.Start. Asking later closes the form. Exceptions from the first two actions are logged
 * through the main session and not shown to the user. lblRemainingDays and btnAskLater are public,
 * so callers can set the remaining-days text or adjust that button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
namespace TelraTor
{
	public sealed class frmTrialAlert : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Button btnEnterLicenceKey;
		private Label lblMessage;
		private PictureBox picBanner;
		public Label lblRemainingDays;
		public Button btnAskLater;
		private Button btnBuyOnline;
		private Label lblSeparator;
		private PictureBox picLicence;
		private Label lblInfo;

		#region Constructor
		public frmTrialAlert()
		{
			InitializeComponent();
		}
		#endregion


		#region Events
		private void frmTrialAlert_Load(object sender, EventArgs e)
		{

		}

		private void btnEnterLicenceKey_Click(object sender, EventArgs e)
		{
			try
			{
				frmNewReg onReg = new frmNewReg();
				// The form is hidden first so it stays out of view while the dialog runs. The
				// dialog's result is not used, and this form is not shown again here.
				this.Hide();
				DialogResult Chose = onReg.ShowDialog();
			}
			catch (Exception ex) { Support.AppState.SessionHost.MainSession.LogError(ex.ToString()); }

		}

		private void btnAskLater_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnBuyOnline_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
				myProcess.StartInfo.FileName = "http://www.vendor.example/purchase";
				bool success = myProcess.Start();
			}
			catch (Exception ex) { Support.AppState.SessionHost.MainSession.LogError(ex.ToString()); }
		}
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrialAlert));
			this.btnEnterLicenceKey = new Button();
			this.btnAskLater = new Button();
			this.lblMessage = new Label();
			this.lblRemainingDays = new Label();
			this.btnBuyOnline = new Button();
			this.lblSeparator = new Label();
			this.lblInfo = new Label();
			this.picLicence = new PictureBox();
			this.picBanner = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picLicence)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEnterLicenceKey
			// 
			this.btnEnterLicenceKey.Location = new Point(384, 344);
			this.btnEnterLicenceKey.Name = Support.StringResourceTable.ReadInternedString(196875);
			this.btnEnterLicenceKey.Size = new Size(80, 26);
			this.btnEnterLicenceKey.TabIndex = 0;
			this.btnEnterLicenceKey.Text = Support.StringResourceTable.ReadInternedString(196904);
			this.btnEnterLicenceKey.UseVisualStyleBackColor = true;
			this.btnEnterLicenceKey.Click += new EventHandler(this.btnEnterLicenceKey_Click);
			// 
			// btnAskLater
			// 
			this.btnAskLater.Location = new Point(470, 344);
			this.btnAskLater.Name = Support.StringResourceTable.ReadInternedString(196931);
			this.btnAskLater.Size = new Size(93, 25);
			this.btnAskLater.TabIndex = 1;
			this.btnAskLater.Text = Support.StringResourceTable.ReadInternedString(196954);
			this.btnAskLater.UseVisualStyleBackColor = true;
			this.btnAskLater.Click += new EventHandler(this.btnAskLater_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new Font(Support.StringResourceTable.ReadInternedString(561), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblMessage.Location = new Point(12, 95);
			this.lblMessage.Name = Support.StringResourceTable.ReadInternedString(4609);
			this.lblMessage.Size = new Size(389, 145);
			this.lblMessage.TabIndex = 2;
			this.lblMessage.Text = resources.GetString(Support.StringResourceTable.ReadInternedString(196985));
			// 
			// lblRemainingDays
			// 
			this.lblRemainingDays.AutoSize = true;
			this.lblRemainingDays.Font = new Font(Support.StringResourceTable.ReadInternedString(561), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblRemainingDays.Location = new Point(31, 302);
			this.lblRemainingDays.Name = Support.StringResourceTable.ReadInternedString(197008);
			this.lblRemainingDays.Size = new Size(232, 16);
			this.lblRemainingDays.TabIndex = 2;
			this.lblRemainingDays.Text = Support.StringResourceTable.ReadInternedString(197041);
			// 
			// btnBuyOnline
			// 
			this.btnBuyOnline.Location = new Point(33, 341);
			this.btnBuyOnline.Name = Support.StringResourceTable.ReadInternedString(6084);
			this.btnBuyOnline.Size = new Size(80, 26);
			this.btnBuyOnline.TabIndex = 4;
			this.btnBuyOnline.Text = Support.StringResourceTable.ReadInternedString(197120);
			this.btnBuyOnline.UseVisualStyleBackColor = true;
			this.btnBuyOnline.Click += new EventHandler(this.btnBuyOnline_Click);
			// 
			// lblSeparator
			// 
			this.lblSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblSeparator.AutoSize = true;
			this.lblSeparator.ForeColor = SystemColors.ButtonShadow;
			this.lblSeparator.ImeMode = ImeMode.NoControl;
			this.lblSeparator.Location = new Point(-3, 319);
			this.lblSeparator.Name = Support.StringResourceTable.ReadInternedString(6022);
			this.lblSeparator.Size = new Size(583, 13);
			this.lblSeparator.TabIndex = 111;
			this.lblSeparator.Text = Support.StringResourceTable.ReadInternedString(31454);
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new Font(Support.StringResourceTable.ReadInternedString(561), 9.75F);
			this.lblInfo.Location = new Point(12, 240);
			this.lblInfo.Name = Support.StringResourceTable.ReadInternedString(5979);
			this.lblInfo.Size = new Size(531, 32);
			this.lblInfo.TabIndex = 113;
			this.lblInfo.Text = Support.StringResourceTable.ReadInternedString(197137);
			// 
			// picLicence
			// 
			this.picLicence.Image = Support.ImageResources.LicenceUtiltiy128;
			this.picLicence.Location = new Point(433, 104);
			this.picLicence.Name = Support.StringResourceTable.ReadInternedString(6548);
			this.picLicence.Size = new Size(118, 104);
			this.picLicence.SizeMode = PictureBoxSizeMode.CenterImage;
			this.picLicence.TabIndex = 112;
			this.picLicence.TabStop = false;
			// 
			// picBanner
			// 
			this.picBanner.BackColor = Color.White;
			this.picBanner.BackgroundImage = Support.ImageResources.ActivationBanner2;
			this.picBanner.BackgroundImageLayout = ImageLayout.None;
			this.picBanner.Location = new Point(0, 0);
			this.picBanner.Name = Support.StringResourceTable.ReadInternedString(6525);
			this.picBanner.Size = new Size(577, 75);
			this.picBanner.TabIndex = 3;
			this.picBanner.TabStop = false;
			// 
			// frmTrialAlert
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(575, 379);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.picLicence);
			this.Controls.Add(this.lblSeparator);
			this.Controls.Add(this.btnBuyOnline);
			this.Controls.Add(this.picBanner);
			this.Controls.Add(this.lblRemainingDays);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnAskLater);
			this.Controls.Add(this.btnEnterLicenceKey);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject(Support.StringResourceTable.ReadInternedString(31140));
			this.MaximizeBox = false;
			this.MaximumSize = new Size(581, 411);
			this.Name = Support.StringResourceTable.ReadInternedString(197441);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Support.StringResourceTable.ReadInternedString(6746);
			this.Load += new EventHandler(this.frmTrialAlert_Load);
			((System.ComponentModel.ISupportInitialize)(this.picLicence)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
