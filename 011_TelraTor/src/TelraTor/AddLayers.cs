/*
 * Small panel that asks for a name. The constructor fixes which kind of naming it serves, and Load
 * sets the two labels for that kind and focuses the text box. OK or Enter raises AddLayer_btnClick
 * and then the control disposes itself, so the host must read txtAddLayers inside that handler.
 * Cancel disposes without raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TelraTor
{
    public sealed class AddLayers : UserControl
    {
        #region Variables
        public enum TypeConstants
        {
            AddLayer,
            RenameLayer,
            RenameObject
        }
        /// <summary>
        /// Set once in the constructor and read only in Load to choose the label texts; if
        /// InitializeComponent throws, it keeps its default, AddLayer.
        /// </summary>
        private TypeConstants Type;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ButtonX btnAddOK;
        private DevComponents.DotNetBar.ButtonX btnAddCancel;
        /// <summary>
        /// Public so the event handler can read the entered name before the control disposes.
        /// </summary>
        public DevComponents.DotNetBar.Controls.TextBoxX txtAddLayers;
        #endregion Variables

        #region Events
        /// <summary>
        /// Raised when the OK button is clicked or Enter is pressed in the name box.
        /// </summary>
        public event EventHandler AddLayer_btnClick;
        #endregion Events

        #region Event Methods
        /// <summary>
        /// Creates the control for the given kind of naming
        /// </summary>
        /// <param name="_type">Kind of naming</param>
        public AddLayers(TypeConstants _type)
        {
            // initial startup
            try
            {
                InitializeComponent();
                this.Type = _type;

            }
            catch (Exception _Exception)
            {
                // Failures are logged and not rethrown, so a caller still gets a control even when
                // setup failed.
                Support.AppState.DebugLog2.LogError(_Exception.ToString());
            }

        }
        /// <summary>
        /// Called when a key is pressed in the name box
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Key event</param>
        private void txtAddLayers_KeyDown(object sender, KeyEventArgs e)
        {
            //validate
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Handlers run synchronously, so the text is still readable; on this path the
                    // sender is the text box, not the OK button. With no subscriber the call
                    // throws, the catch logs it and the control stays open.
                    AddLayer_btnClick(sender, (EventArgs)e);
                    this.Dispose();
                }
            }
            catch (Exception _Exception)
            {
                Support.AppState.DebugLog2.LogError(_Exception.ToString());
            }
        }
        /// <summary>
        /// Called when the OK button is clicked
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Click event</param>
        private void btnAddOK_Click(object sender, EventArgs e)
        {
            // validate
            try
            {
                // add layers
                AddLayer_btnClick(sender, e);
                // Runs only after every handler returns; if a handler throws, the catch logs it
                // and the control is left in place.
                this.Dispose();

            }
            catch (Exception _Exception)
            {
                Support.AppState.DebugLog2.LogError(_Exception.ToString());
            }
        }
        /// <summary>
        /// Called when Recieved Cancel Event
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Cancel event's arguments</param>
        private void btnAddCancel_Click(object sender, EventArgs e)
        {
            // Closes without raising AddLayer_btnClick, so the host receives no name.
            this.Dispose();
        }
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        ///  On load
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">On load event</param>
        private void AddLayers_Load(object sender, EventArgs e)
        {
            // validate
            try
            {
                // Focus first so typing goes straight into the name box.
                this.txtAddLayers.Focus();

                // change title and description
                switch (Type)
                {

                    case TypeConstants.AddLayer:
                        labelX1.Text = "Layer Name:";
                        label1.Text = "Add Layers";
                        break;
                    case TypeConstants.RenameLayer:
                        labelX1.Text = "New Name:";
                        label1.Text = "Add Layers";
                        break;
                    case TypeConstants.RenameObject:
                        labelX1.Text = "New Name:";
                        label1.Text = "Re-Name Objects";
                        break;
                }
            }
            catch (Exception _Exception)
            {
                Support.AppState.DebugLog2.LogError(_Exception.ToString());
            }
        }
        #endregion Event Methods

        #region Main
        /// <summary>
        ///  Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddLayers = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnAddOK = new DevComponents.DotNetBar.ButtonX();
            this.btnAddCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.LightGray;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(0, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(231, 20);
            this.labelX1.TabIndex = 11;
            this.labelX1.Text = "Add Layers:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Layer Name:";
            // 
            // txtAddLayers
            // 
            this.txtAddLayers.Border.Class = "TextBoxBorder";
            this.txtAddLayers.Location = new System.Drawing.Point(82, 45);
            this.txtAddLayers.Name = "txtAddLayers";
            this.txtAddLayers.Size = new System.Drawing.Size(134, 20);
            this.txtAddLayers.TabIndex = 13;
            this.txtAddLayers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddLayers_KeyDown);
            // 
            // btnAddOK
            // 
            this.btnAddOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddOK.Location = new System.Drawing.Point(82, 106);
            this.btnAddOK.Name = "btnAddOK";
            this.btnAddOK.Size = new System.Drawing.Size(63, 23);
            this.btnAddOK.TabIndex = 14;
            this.btnAddOK.Text = "OK";
            this.btnAddOK.Click += new System.EventHandler(this.btnAddOK_Click);
            // 
            // btnAddCancel
            // 
            this.btnAddCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddCancel.Location = new System.Drawing.Point(156, 106);
            this.btnAddCancel.Name = "btnAddCancel";
            this.btnAddCancel.Size = new System.Drawing.Size(60, 23);
            this.btnAddCancel.TabIndex = 15;
            this.btnAddCancel.Text = "Cancel";
            this.btnAddCancel.Click += new System.EventHandler(this.btnAddCancel_Click);
            // 
            // AddLayers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAddCancel);
            this.Controls.Add(this.btnAddOK);
            this.Controls.Add(this.txtAddLayers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelX1);
            this.Name = "AddLayers";
            this.Size = new System.Drawing.Size(231, 154);
            this.Load += new System.EventHandler(this.AddLayers_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
