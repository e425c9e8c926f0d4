/*
 * Modal dialog with a message label, a title and OK and Cancel buttons. InitializeComponent lays
 * out the form, and the Load handler fills the label and caption from versionNumber and tries to
 * load the button images. ShowModal shows the dialog and reports whether it closed with OK, with
 * Enter and Escape mapped through AcceptButton and CancelButton.
 */
namespace Support
{

    internal sealed class frmAboutBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read only when the form loads, so set Version before ShowModal for it to show.
        /// </summary>
        internal string versionNumber = "DEM02";
        public frmAboutBox()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(624, 158);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(133, 181);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(378, 43);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(133, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(378, 43);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            // 
            // MessageBoxEx
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(648, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxEx";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageBoxEx";
            this.Load += new System.EventHandler(this.MessageBoxEx_Load);
            this.ResumeLayout(false);

        }

        private void MessageBoxEx_Load(object sender, System.EventArgs e)
        {
            string sMessage = "StyleMessage3";
            lblMessage.Text = string.Format(sMessage, versionNumber);

            string sText = "StyleMessage2";
            this.Text = string.Format(sText, versionNumber);

            // An image load failure is swallowed and the dialog still opens.
            try
            {
                btnOk.Image = (System.Drawing.Image)ImageLoader.LoadImageFromXAMLString("OKSTile");
                btnCancel.Image = (System.Drawing.Image)ImageLoader.LoadImageFromXAMLString("CancelSTile");
            }
            catch { }
        }

        #region Property
        public string Version
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }
        #endregion

        #region "Public Method"
        /// <summary>
        /// Returns true only for OK; Cancel, Escape or the close box give false.
        /// </summary>
        public bool ShowModal(System.Windows.Forms.IWin32Window parent)
        {

            System.Windows.Forms.DialogResult r = this.ShowDialog();

            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            else
                return false;

        }
        #endregion
    }
}
