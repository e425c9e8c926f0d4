#pragma warning disable 1591

namespace TelraTor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;
    using DevComponents.Editors;
   
    /// <summary> 
    /// Antialiasing settings for 3d text
    /// </summary>
    /// 
    public sealed class _3dTextAntialias : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.LabelX labelX9;

        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx4;

        private DevComponents.Editors.ComboItem comboItem3;

        private DevComponents.Editors.ComboItem comboItem4;

        private DevComponents.Editors.ComboItem comboItem5;

        private DevComponents.DotNetBar.ButtonX buttonX17;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX5;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;

        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
   
        private AxN3DTEXTLib.AxN3dText myControl1;

        private System.Windows.Forms.Panel panelUp2;  
        /// <summary>
        /// Formation of 3d text antialiasing 
        /// </summary>
        public _3dTextAntialias(AxN3DTEXTLib.AxN3dText _my3dText, Panel _panelnew)
        {
            this.InitializeComponent();
            this.myControl1 = _my3dText;
            this.panelUp2 = _panelnew;
             
        }

        /// <summary> 
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx4 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.buttonX17 = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(33, 68);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(125, 23);
            this.labelX9.TabIndex = 1;
            this.labelX9.Text = "Antialising Setting";
            // 
            // comboBoxEx4
            // 
            this.comboBoxEx4.DisplayMember = "Text";
            this.comboBoxEx4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx4.FormattingEnabled = true;
            this.comboBoxEx4.ItemHeight = 14;
            this.comboBoxEx4.Items.AddRange(new object[] {
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.comboBoxEx4.Location = new System.Drawing.Point(174, 68);
            this.comboBoxEx4.Name = "comboBoxEx4";
            this.comboBoxEx4.Size = new System.Drawing.Size(121, 20);
            this.comboBoxEx4.TabIndex = 2;
            this.comboBoxEx4.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx4_SelectedIndexChanged);
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "Nearest Neighbor";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "Linear Interpolation";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "Bilinear Interpolation";
            // 
            // buttonX17
            // 
            this.buttonX17.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX17.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX17.Location = new System.Drawing.Point(347, 65);
            this.buttonX17.Name = "buttonX17";
            this.buttonX17.Size = new System.Drawing.Size(109, 23);
            this.buttonX17.TabIndex = 3;
            this.buttonX17.Text = "Advanced Settings";
            this.buttonX17.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // checkBoxX5
            // 
            this.checkBoxX5.Location = new System.Drawing.Point(347, 17);
            this.checkBoxX5.Name = "checkBoxX5";
            this.checkBoxX5.Size = new System.Drawing.Size(116, 23);
            this.checkBoxX5.TabIndex = 8;
            this.checkBoxX5.Text = "Antialias Points";
            this.checkBoxX5.CheckedChanged += new System.EventHandler(this.checkBoxX5_CheckedChanged);
            // 
            // checkBoxX3
            // 
            this.checkBoxX3.Location = new System.Drawing.Point(179, 17);
            this.checkBoxX3.Name = "checkBoxX3";
            this.checkBoxX3.Size = new System.Drawing.Size(116, 23);
            this.checkBoxX3.TabIndex = 7;
            this.checkBoxX3.Text = "Anitalias Lines";
            this.checkBoxX3.CheckedChanged += new System.EventHandler(this.checkBoxX3_CheckedChanged);
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.Location = new System.Drawing.Point(34, 17);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(116, 23);
            this.checkBoxX1.TabIndex = 6;
            this.checkBoxX1.Text = "Antialising Polygons";
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // _3dTextAntialias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxX5);
            this.Controls.Add(this.checkBoxX3);
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.buttonX17);
            this.Controls.Add(this.comboBoxEx4);
            this.Controls.Add(this.labelX9);
            this.Name = "_3dTextAntialias";
            this.Size = new System.Drawing.Size(630, 121);
            this.ResumeLayout(false);

        }

        #endregion

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                myControl1.ShowPropertySheet();
            }
            catch (Exception ee)
            {
                Support.AppState.Log.LogError(ee.ToString());
            }
           
        }

        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxX1.Checked == true)
                {

                    myControl1.Settings().AntialiasPolygons = true;
                }
                else if (checkBoxX1.Checked == false)
                {
                    myControl1.Settings().AntialiasPolygons = false;
                }
                 
            }
           catch (Exception ee)
           {
               Support.AppState.Log.LogError(ee.ToString());
           }

        }

        private void checkBoxX3_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                if (checkBoxX3.Checked == true)
                {
                    myControl1.Settings().AntialiasLines = true;
                }
                else
                {
                    myControl1.Settings().AntialiasLines = false;
                }
                
            }
            catch (Exception ee)
            {
                Support.AppState.Log.LogError(ee.ToString());
            }
        }

        private void checkBoxX5_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxX5.Checked == true)
                {
                    myControl1.Settings().AntialiasPoints = true;
                }
                else
                {
                    myControl1.Settings().AntialiasPoints = false;
                }
              
            }
            catch (Exception ee)
            {
                Support.AppState.Log.LogError(ee.ToString());
            }
        }

        private void comboBoxEx4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                myControl1.FillEffect().AntialiasingType = (N3DTEXTLib.AntialiasingType)comboBoxEx4.SelectedIndex;
            }
            catch (Exception ee)
            {
                Support.AppState.Log.LogError(ee.ToString());
            }
        }

  
    }
}
