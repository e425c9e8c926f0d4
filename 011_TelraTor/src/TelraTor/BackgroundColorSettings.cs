/*
 * A user control for choosing the canvas background colour. On load it copies the colour of the
 * first object in the viewer's current designer into a DotNetBar colour picker. Each change in the
 * picker is stored in m_selectedColor and written back to that object, which is then updated. The
 * code assumes VObjects[0] is a SolidBackgroundVObject. Any exception, such as a failed cast or a
 * missing element, is logged and swallowed instead of propagated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using Support;

namespace TelraTor
{
    public sealed class BackgroundColorSettings : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Set only by the picker handler and read only by SetBackgroundColor, so it must be
        /// assigned before that method runs.
        /// </summary>
        private Color m_selectedColor;
        private MultiLayerViewer m_multiLayerViewer;

        public BackgroundColorSettings(MultiLayerViewer _multiLayerViewer)
        {
            try
            {
                InitializeComponent();

                // The viewer itself is kept rather than its designer, so Load and each colour
                // change use whichever designer is current at that moment.
                m_multiLayerViewer = _multiLayerViewer;
            }
            catch (Exception ex)
            {
                // If initialisation throws, the viewer reference stays null. Later handlers then
                // fail, and those failures are logged in turn.
                AppState.DebugLog2.LogError(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackgroundColorSettings));
            this.m_colorPickerBgSampleButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ColorLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_colorPickerBgSampleButton
            // 
            this.m_colorPickerBgSampleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_colorPickerBgSampleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.m_colorPickerBgSampleButton.Image = ((System.Drawing.Image)(resources.GetObject("m_colorPickerBgSampleButton.Image")));
            this.m_colorPickerBgSampleButton.Location = new System.Drawing.Point(107, 54);
            this.m_colorPickerBgSampleButton.Name = "m_colorPickerBgSampleButton";
            this.m_colorPickerBgSampleButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.m_colorPickerBgSampleButton.Size = new System.Drawing.Size(37, 23);
            this.m_colorPickerBgSampleButton.TabIndex = 30;
            this.m_colorPickerBgSampleButton.SelectedColorChanged += new System.EventHandler(this.m_colorPickerBgSampleButton_SelectedColorChanged);
            // 
            // ColorLabel
            // 
            this.ColorLabel.AutoSize = true;
            this.ColorLabel.Location = new System.Drawing.Point(37, 59);
            this.ColorLabel.Name = "label1";
            this.ColorLabel.Size = new System.Drawing.Size(46, 13);
            this.ColorLabel.TabIndex = 29;
            this.ColorLabel.Text = "Sample:";
            // 
            // BackgroundColorSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_colorPickerBgSampleButton);
            this.Controls.Add(this.ColorLabel);
            this.Name = "BackgroundColorSettings";
            this.Size = new System.Drawing.Size(212, 171);
            this.Load += new System.EventHandler(this.BackgroundColorSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevComponents.DotNetBar.ColorPickerButton m_colorPickerBgSampleButton;
        internal System.Windows.Forms.Label ColorLabel;

        private void SetBackgroundColor()
        {
            try
            {
                // Index 0 is treated as the background object. A non-background object there fails
                // the cast and ends in the catch.
                SolidBackgroundVObject solidBackgroundVObject = (SolidBackgroundVObject)m_multiLayerViewer.CurrentDesigner.VObjects[0];
                solidBackgroundVObject.Color = m_selectedColor;
                // Called after assigning Color so the object refreshes with the new colour.
                solidBackgroundVObject.Update();
            }
            catch (Exception ex)
            {
                AppState.DebugLog2.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the current background colour of the canvas in the picker
        /// </summary>
        private void BackgroundColorSettings_Load(object sender, EventArgs e)
        {
            try
            {
                SolidBackgroundVObject solidBackgroundVObject = (SolidBackgroundVObject)m_multiLayerViewer.CurrentDesigner.VObjects[0];

                m_colorPickerBgSampleButton.SelectedColor = solidBackgroundVObject.Color;
            }
            catch (Exception ex)
            {
                AppState.DebugLog2.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the newly picked colour to the canvas background
        /// </summary>
        private void m_colorPickerBgSampleButton_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored in the field first because SetBackgroundColor takes no argument and reads
                // m_selectedColor.
                m_selectedColor = m_colorPickerBgSampleButton.SelectedColor;
                SetBackgroundColor();
            }
            catch (Exception ex)
            {
                AppState.DebugLog2.LogError(ex.ToString());
            }
        }
    }
}
