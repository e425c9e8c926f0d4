/*
 * Builds a dialog that asks for a new layer name. The caller can preset or read the name through
 * the value property. When the form is shown with ShowDialog, either button or the Enter and
 * Escape keys in the text box set DialogResult, which closes the dialog.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace TelraTor
{
    /// <summary>
    /// Class that displays a form prompting the user for a new layer name.
    /// </summary>
    public sealed class Layername : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        public ButtonX btnCancel;
        public ButtonX btnOk;
        private LabelX label_TextBox;
        public TextBoxX txtBoxLayername;
        private LabelX labal_textbox;
        /// <summary>
        /// Constructor for the Layername class, a form prompting the user for a new layer name.
        /// </summary>
        public Layername()
        {
            // The controls must be built before value is used, because value reads and writes
            // txtBoxLayername.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Layername));
            label_TextBox = new LabelX();
            txtBoxLayername = new TextBoxX();
            btnOk = new ButtonX();
            btnCancel = new ButtonX();
            labal_textbox = new LabelX();
            SuspendLayout();
            // 
            // label_TextBox
            // 
            label_TextBox.Location = new System.Drawing.Point(13, 89);
            label_TextBox.Name = "label_TextBox";
            label_TextBox.Size = new System.Drawing.Size(75, 23);
            label_TextBox.TabIndex = 0;
            label_TextBox.Text = "Layer Name";
            // 
            // txtBoxLayername
            // 
            txtBoxLayername.Border.Class = "TextBoxBorder";
            txtBoxLayername.Location = new System.Drawing.Point(83, 89);
            txtBoxLayername.Name = "txtBoxLayername";
            txtBoxLayername.Size = new System.Drawing.Size(217, 20);
            txtBoxLayername.TabIndex = 2;
            txtBoxLayername.KeyDown += Layername_KeyDown;
            // 
            // btnOk
            // 
            btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(129, 128);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(225, 128);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            // 
            // labal_textbox
            // 
            labal_textbox.Location = new System.Drawing.Point(13, 12);
            labal_textbox.Name = "labal_textbox";
            labal_textbox.Size = new System.Drawing.Size(287, 67);
            labal_textbox.TabIndex = 3;
            labal_textbox.Text = "Enter a name for your new layer:";
            // 
            // Layername
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(312, 163);
            Controls.Add(labal_textbox);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(txtBoxLayername);
            Controls.Add(label_TextBox);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "Layername";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Layername";
            ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the text value of the layername textbox.
        /// </summary>
        public string value
        {
            get { return txtBoxLayername.Text; }
            set { txtBoxLayername.Text = value; }
        }

        private void Layername_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys other than Enter and Escape leave DialogResult unset, so the dialog stays
                // open.
                if (e.KeyCode == Keys.Enter) { DialogResult = DialogResult.OK; }
                else if (e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex) { Support.AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
    }
}
