/*
 * Shows a message label above a progress bar in a small user control. The three-argument
 * constructor first builds the layout through the parameterless one, then clamps the current
 * progress into the range zero to the maximum before applying it.
 */
namespace Support
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class ProgressDialog : System.Windows.Forms.UserControl
    {
        private Label messageLabel;
        private ProgressBar progressBar;
        private IContainer components = null;

        internal ProgressDialog()
        {
            InitializeComponent();
        }

        internal ProgressDialog(string message, int currentProgress, int maximumProgress) : this()
        {
            // The clamp keeps the value in range, so a current progress of 120 with a maximum of
            // 100 becomes 100, and -5 becomes 0.
            if (currentProgress>maximumProgress)
            {
                currentProgress = maximumProgress;
            }
            if (currentProgress<0)
            {
                currentProgress = 0;
            }
            messageLabel.Text = message; 
            progressBar.Minimum=0;
            progressBar.Maximum=maximumProgress;
            progressBar.Value=currentProgress;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor =
  ((System.Windows.Forms.AnchorStyles)
  ((System.Windows.Forms.AnchorStyles.Top |
  System.Windows.Forms.AnchorStyles.Left) |
  System.Windows.Forms.AnchorStyles.Right));
            this.progressBar.Anchor =
  ((System.Windows.Forms.AnchorStyles)
  ((System.Windows.Forms.AnchorStyles.Bottom |
  System.Windows.Forms.AnchorStyles.Left) |
  System.Windows.Forms.AnchorStyles.Right));
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.messageLabel.Location = new System.Drawing.Point(9, 10);
            this.messageLabel.Name = "label1";
            this.messageLabel.Size = new System.Drawing.Size(179, 34);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Task in progress. Please, wait for a while…";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.progressBar.Location = new System.Drawing.Point(9, 45);
            this.progressBar.Name = "progressBar1";
            this.progressBar.Size = new System.Drawing.Size(179, 20);
            this.progressBar.TabIndex = 1;
            // 
            // Form2
            // 
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.messageLabel);
            this.Name = "Form2";
            this.Size = new System.Drawing.Size(201, 78);
            this.ResumeLayout(false);
        }
    }
}
