/*
 * A fixed-size dialog that collects a width and a height, each an integer from 1 to 3000, through
 * two spin editors. Callers read or set both values as text via valueWidth and valueHeight. The
 * buttons, or Return and Escape, set DialogResult to OK or Cancel.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace TelraTor
{
    public sealed class ResizeImageDialog : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        #region Windows Forms Designer

        private ButtonX buttonCancel;
        private ButtonX buttonOk;
        private LabelX labelHeight;
        private LabelX labelWidth;
        public DevComponents.Editors.IntegerInput intgImgHeight;
        public DevComponents.Editors.IntegerInput intgImgWidth;

        public ResizeImageDialog()
        {
            InitializeComponent();
        }
        #region Methods

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TelraTor.ResizeImageDialog));
            this.intgImgHeight = new DevComponents.Editors.IntegerInput();
            this.intgImgWidth = new DevComponents.Editors.IntegerInput();
            this.labelHeight = new DevComponents.DotNetBar.LabelX();
            this.labelWidth = new DevComponents.DotNetBar.LabelX();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.intgImgHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intgImgWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // intgImgHeight
            // 
            this.intgImgHeight.AllowEmptyState = false;
            this.intgImgHeight.BackgroundStyle.Class = Support.StringResourceTable.ReadInternedString(5668);
            this.intgImgHeight.Location = new System.Drawing.Point(55, 47);
            this.intgImgHeight.MaxValue = 3000;
            this.intgImgHeight.MinValue = 1;
            this.intgImgHeight.Name = Support.StringResourceTable.ReadInternedString(158668);
            this.intgImgHeight.ShowUpDown = true;
            this.intgImgHeight.Size = new System.Drawing.Size(115, 20);
            this.intgImgHeight.TabIndex = 1;
            this.intgImgHeight.Value = 1;
            this.intgImgHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // intgImgWidth
            // 
            this.intgImgWidth.AllowEmptyState = false;
            this.intgImgWidth.BackgroundStyle.Class = Support.StringResourceTable.ReadInternedString(5668);
            this.intgImgWidth.Location = new System.Drawing.Point(56, 16);
            this.intgImgWidth.MaxValue = 3000;
            this.intgImgWidth.MinValue = 1;
            this.intgImgWidth.Name = Support.StringResourceTable.ReadInternedString(158695);
            this.intgImgWidth.ShowUpDown = true;
            this.intgImgWidth.Size = new System.Drawing.Size(114, 20);
            this.intgImgWidth.TabIndex = 0;
            this.intgImgWidth.Value = 1;
            this.intgImgWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.BackColor = System.Drawing.Color.Transparent;
            this.labelHeight.ForeColor = System.Drawing.Color.Black;
            this.labelHeight.Location = new System.Drawing.Point(15, 51);
            this.labelHeight.Name = Support.StringResourceTable.ReadInternedString(1753);
            this.labelHeight.Size = new System.Drawing.Size(34, 13);
            this.labelHeight.TabIndex = 5;
            this.labelHeight.Text = Support.StringResourceTable.ReadInternedString(2382);
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.BackColor = System.Drawing.Color.Transparent;
            this.labelWidth.ForeColor = System.Drawing.Color.Black;
            this.labelWidth.Location = new System.Drawing.Point(15, 20);
            this.labelWidth.Name = Support.StringResourceTable.ReadInternedString(1779);
            this.labelWidth.Size = new System.Drawing.Size(31, 13);
            this.labelWidth.TabIndex = 4;
            this.labelWidth.Text = Support.StringResourceTable.ReadInternedString(1794);
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(60, 101);
            this.buttonOk.Name = Support.StringResourceTable.ReadInternedString(30835);
            this.buttonOk.Size = new System.Drawing.Size(52, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = Support.StringResourceTable.ReadInternedString(28561);
            this.buttonOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(118, 101);
            this.buttonCancel.Name = Support.StringResourceTable.ReadInternedString(28566);
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = Support.StringResourceTable.ReadInternedString(28585);
            this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // ResizeImageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(186, 136);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.intgImgHeight);
            this.Controls.Add(this.intgImgWidth);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.labelWidth);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Support.StringResourceTable.ReadInternedString(31140))));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(194, 163);
            this.MinimumSize = new System.Drawing.Size(194, 163);
            this.Name = Support.StringResourceTable.ReadInternedString(158720);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Support.StringResourceTable.ReadInternedString(53848);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.intgImgHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intgImgWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Releases the designer container only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #endregion


        #region Properties
        /// <summary>
        /// Returns the editor's Text rather than its integer Value, so callers must parse the
        /// string.
        /// </summary>
        public string valueWidth
        {
            get { return intgImgWidth.Text; }
            set { intgImgWidth.Text = value; }
        }


        public string valueHeight
        {
            get { return intgImgHeight.Text; }
            set { intgImgHeight.Text = value; }
        }
        #endregion
        #region Event Handler Methods

        /// <summary>
        /// Wired to both editors, both buttons and the form, so Return and Escape work wherever
        /// focus is; other keys are ignored and exceptions are logged, not raised.
        /// </summary>
        private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion


    }
}
