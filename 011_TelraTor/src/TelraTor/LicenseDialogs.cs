using System.Drawing;
using System.Windows.Forms;

namespace TelraTor
{
    /// <summary>
    /// A fixed dialog with a message and OK and Cancel buttons, the frame of the licence and trial
    /// dialogs. The dialogs' texts are among the hidden strings, so they read empty.
    /// </summary>
    public class MessageDialog : Form
    {
        protected readonly Label messageLabel = new Label();
        protected readonly Button okButton = new Button();
        protected readonly Button cancelButton = new Button();

        public MessageDialog()
        {
            SuspendLayout();
            messageLabel.Location = new Point(12, 12);
            messageLabel.Size = new Size(396, 80);
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(252, 132);
            okButton.Name = "okButton";
            okButton.Text = "OK";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(333, 132);
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(420, 167);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
    }

    /// <summary>Tells a trial user that designs must be bought; OK opens the download page.</summary>
    public sealed class frmTriaDownloadInfo : MessageDialog
    {
        public frmTriaDownloadInfo()
        {
            Name = "frmTriaDownloadInfo";
        }
    }

    /// <summary>Asks the user to register the add-in.</summary>
    public sealed class frmNewReg : MessageDialog
    {
        public frmNewReg()
        {
            Name = "frmNewReg";
        }
    }

    /// <summary>Shows the machine code and serial a licence extension is asked for with.</summary>
    public sealed class frmExtendLicense : MessageDialog
    {
        public readonly Label lblMachinCode = new Label();
        public readonly Label lblSerialCod = new Label();

        public frmExtendLicense()
        {
            Name = "frmExtendLicense";
            lblMachinCode.Name = "lblMachinCode";
            lblMachinCode.Location = new Point(12, 96);
            lblMachinCode.Size = new Size(396, 15);
            lblSerialCod.Name = "lblSerialCod";
            lblSerialCod.Location = new Point(12, 112);
            lblSerialCod.Size = new Size(396, 15);
            Controls.Add(lblMachinCode);
            Controls.Add(lblSerialCod);
        }
    }

    /// <summary>Chooses what a new document starts from; value is the chosen option (0 to 3).</summary>
    public sealed class NewImage : MessageDialog
    {
        public int value;
        private readonly RadioButton[] options = new RadioButton[4];

        public NewImage()
        {
            Name = "NewImage";
            for (int i = 0; i < options.Length; i++)
            {
                int index = i;
                options[i] = new RadioButton();
                options[i].Location = new Point(24, 16 + i * 26);
                options[i].Size = new Size(360, 22);
                options[i].CheckedChanged += delegate { if (options[index].Checked) value = index; };
                Controls.Add(options[i]);
            }
            options[0].Checked = true;
        }
    }

    /// <summary>Edits the text of a text object.</summary>
    public sealed class AddText : MessageDialog
    {
        public readonly TextBox InputBox = new TextBox();

        public AddText()
        {
            Name = "AddText";
            InputBox.Location = new Point(12, 100);
            InputBox.Size = new Size(396, 20);
            Controls.Add(InputBox);
        }
    }
}
