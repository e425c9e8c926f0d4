/*
 * A white settings panel for the gradient background of a 3D text ActiveX control. Two drop-down
 * lists pick a gradient style and variant, and two color pickers pick the two end colors. Each
 * change handler stores its choice in a field. Once GetCntrls has handed over the text control,
 * the handler calls SetGradient, which pushes all four stored values to the control's background
 * fill effect in one call. Every handler catches its own exceptions, logs them, then calls
 * clsMonitoring to log the current selections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using N3DTEXTLib;
using Support;
namespace TelraTor
{
    public sealed class _3dTextgradientBackgrounds : System.Windows.Forms.UserControl
    {
        
        private Panel pnlBackgrounds;
        private AxN3DTEXTLib.AxN3dText axN3dText1;
        /// <summary>
        /// These four values hold the current gradient settings. SetGradient always sends all four
        /// together, so a change to one re-applies the others as they were last stored.
        /// </summary>
        private N3DTEXTLib.FEGradientVariant gradientVariant;
        private N3DTEXTLib.FEGradientStyle gradientStyle;
        private Color gradientColor1;
        private Color gradientColor2;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblStyle;
        private DevComponents.DotNetBar.LabelX lblVariation;
        private ComboBoxEx cmbStyle;
        private ComboBoxEx cmbVariation;
        private DevComponents.DotNetBar.LabelX lblLeft;
        private DevComponents.DotNetBar.LabelX lblRight;
        private DevComponents.DotNetBar.LabelX lblSpacer;
        private DevComponents.DotNetBar.ColorPickerButton clrLeft;
        private DevComponents.DotNetBar.ColorPickerButton clrRight;
        
        public _3dTextgradientBackgrounds()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Fills the lists only while they are empty, so a repeated Load does not add the items
        /// twice, then selects the first entries. Moving SelectedIndex from -1 to 0 raises
        /// SelectedIndexChanged, so the style and variant fields are set through the handlers below
        /// rather than here.
        /// </summary>
        private void _3dTextgradientBackgrounds_Load(object sender, EventArgs e)
        {
            try
            {
                if (cmbStyle.Items.Count == 0)
                {
                    
                    cmbStyle.Items.Add("Linear");
                    cmbStyle.Items.Add("Corner Right");
                    cmbStyle.Items.Add("Corner Left");
                    cmbStyle.Items.Add("Ellptic In-out");
                    cmbStyle.Items.Add("Linear Across");
                    cmbStyle.Items.Add("Radial In-Out");
                    cmbStyle.Items.Add("Radial Out-In");
                }
                if (cmbVariation.Items.Count == 0)
                {
                    
                    cmbVariation.Items.Add("Linear");
                    cmbVariation.Items.Add("Horizontal");
                    cmbVariation.Items.Add("Vertical");
                    cmbVariation.Items.Add("Diagonal");
                    // A second Diagonal entry sits at position 4. The variation handler maps it to
                    // variant 3, while position 3 gives variant 2.
                    cmbVariation.Items.Add("Diagonal");
                }
                
                cmbStyle.SelectedIndex = 0;
                cmbVariation.SelectedIndex = 0;
                // These are the starting end colors. gradientColor1 and gradientColor2 only
                // receive them through the color handlers below.
                clrLeft.SelectedColor = System.Drawing.Color.ForestGreen;
                clrRight.SelectedColor = System.Drawing.Color.Honeydew;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }

        /// <summary>
        /// Hands in the panel and the text control to drive. Until this is called, axN3dText1 stays
        /// null and every handler skips SetGradient, so selections made before it are stored but
        /// not shown until the next change.
        /// </summary>
        public void GetCntrls(System.Windows.Forms.Panel pNew, AxN3DTEXTLib.AxN3dText textNew)
        {
            try
            {
                pnlBackgrounds = pNew;
                axN3dText1 = textNew;
             }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }
        private void cmbStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list positions must stay in step with the order the items are added in
                // Load; index 0 is the linear style, the enum default the panel starts with.
                if (cmbStyle.SelectedIndex == 0)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_Linear;
                }
                else if (cmbStyle.SelectedIndex == 1)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_Radial;
                }
                else if (cmbStyle.SelectedIndex == 2)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_RectCorner;
                }
                else if (cmbStyle.SelectedIndex == 3)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_RectInOut;
                }
                else if (cmbStyle.SelectedIndex == 4)
                {
                    // Position 4 maps to the same linear style as position 0.
                    gradientStyle = FEGradientStyle.FEGradientStyle_Linear;
                }
                else if (cmbStyle.SelectedIndex == 5)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_RadialInOut;
                }
                else if (cmbStyle.SelectedIndex == 6)
                {
                    gradientStyle = FEGradientStyle.FEGradientStyle_RadialOutIn;
                }
                if (axN3dText1 != null)
                {
                    SetGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }
           
        /// <summary>
        /// Reaches the fill effect through the control's background, casting both to the dual
        /// interfaces, and passes the colors as OLE values. ColorTranslator.ToOle packs red, green
        /// and blue with red in the low byte, so ForestGreen (34, 139, 34) becomes 0x228B22, which
        /// is 2263842, before conversion to uint. A failed cast or COM call is logged along with
        /// the current selections.
        /// </summary>
        private void SetGradient()
        {
            try
            {
                IDualFillEffect eff = (IDualFillEffect)((IDualBackground)axN3dText1.Background()).FillEffect();
                eff.SetGradient(gradientStyle, gradientVariant, Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(gradientColor1)), Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(gradientColor2)));
                // This line runs only when the call above succeeds; a throw leaves
                // AppState.IsPaintNeeded unchanged.
                AppState.IsPaintNeeded = false;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }
        private void cmbVariation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 gives variant 0, the enum default the panel starts with; positions 1
                // to 4 map in order to variants 0 to 3.
                if (cmbVariation.SelectedIndex == 0 || cmbVariation.SelectedIndex == 1)
                {
                    gradientVariant = FEGradientVariant.FEGradientVariant_0;
                }
                else if (cmbVariation.SelectedIndex == 2)
                {
                   gradientVariant = FEGradientVariant.FEGradientVariant_1;
                }
                else if (cmbVariation.SelectedIndex == 3)
                {
                    gradientVariant = FEGradientVariant.FEGradientVariant_2;
                }
                else if (cmbVariation.SelectedIndex == 4)
                {
                    gradientVariant = FEGradientVariant.FEGradientVariant_3;
                }
                if (axN3dText1 != null)
                {
                    SetGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }

        /// <summary>
        /// Copies the picked color into gradientColor1, the first color passed to SetGradient. The
        /// right picker feeds gradientColor2 the same way.
        /// </summary>
        private void clrLeft_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                gradientColor1 = clrLeft.SelectedColor;
                if (axN3dText1 != null)
                {
                    SetGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }

        }

        private void clrRight_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                gradientColor2 = clrRight.SelectedColor;
                if (axN3dText1 != null)
                {
                    SetGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                clsMonitoring();
            }
        }
       
        /// <summary>
        /// Logs each label text with its current value inside an EnterMethod scope, then writes a
        /// separator. If a list has no selection, SelectedItem is null and the ToString call
        /// throws. This method's own catch only logs, so it never calls itself again.
        /// </summary>
        private void clsMonitoring()
        {
            try
            {
                using (AppState.Log.EnterMethod("clsMonitoring"))
                {
                    AppState.Log.LogString(lblStyle.Text, cmbStyle.SelectedItem.ToString());
                    AppState.Log.LogString(lblVariation.Text, cmbVariation.SelectedItem.ToString());
                    AppState.Log.LogString(lblLeft.Text, clrLeft.SelectedColor.ToString());
                    AppState.Log.LogString(lblRight.Text, clrRight.SelectedColor.ToString());
                }
                AppState.Log.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// control's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout puts the labels at x 4 and the inputs at x 87, in rows about 25 pixels
        /// apart from y 8, and docks the spacer to the bottom of the 214 by 112 panel. The event
        /// wiring here is what connects the Load and change handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_3dTextgradientBackgrounds));
            this.lblStyle = new DevComponents.DotNetBar.LabelX();
            this.cmbStyle = new ComboBoxEx();
            this.lblVariation = new DevComponents.DotNetBar.LabelX();
            this.cmbVariation = new ComboBoxEx();
            this.lblLeft = new DevComponents.DotNetBar.LabelX();
            this.lblRight = new DevComponents.DotNetBar.LabelX();
            this.lblSpacer = new DevComponents.DotNetBar.LabelX();
            this.clrLeft = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrRight = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStyle.Location = new System.Drawing.Point(4, 10);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(79, 14);
            this.lblStyle.TabIndex = 0;
            this.lblStyle.Text = "Gradient Style";
            // 
            // cmbStyle
            // 
            this.cmbStyle.DisplayMember = "Text";
            this.cmbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyle.FormattingEnabled = true;
            this.cmbStyle.ItemHeight = 14;
            this.cmbStyle.Location = new System.Drawing.Point(87, 8);
            this.cmbStyle.Name = "cmbStyle";
            this.cmbStyle.Size = new System.Drawing.Size(120, 20);
            this.cmbStyle.TabIndex = 1;
            this.cmbStyle.SelectedIndexChanged += new System.EventHandler(this.cmbStyle_SelectedIndexChanged);
            // 
            // lblVariation
            // 
            this.lblVariation.AutoSize = true;
            this.lblVariation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVariation.Location = new System.Drawing.Point(4, 35);
            this.lblVariation.Name = "lblVariation";
            this.lblVariation.Size = new System.Drawing.Size(41, 14);
            this.lblVariation.TabIndex = 0;
            this.lblVariation.Text = "Variation";
            // 
            // cmbVariation
            // 
            this.cmbVariation.DisplayMember = "Text";
            this.cmbVariation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVariation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariation.FormattingEnabled = true;
            this.cmbVariation.ItemHeight = 14;
            this.cmbVariation.Location = new System.Drawing.Point(87, 33);
            this.cmbVariation.Name = "cmbVariation";
            this.cmbVariation.Size = new System.Drawing.Size(120, 20);
            this.cmbVariation.TabIndex = 1;
            this.cmbVariation.SelectedIndexChanged += new System.EventHandler(this.cmbVariation_SelectedIndexChanged);
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft.Location = new System.Drawing.Point(4, 60);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(38, 14);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "Left";
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRight.Location = new System.Drawing.Point(4, 85);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(38, 14);
            this.lblRight.TabIndex = 0;
            this.lblRight.Text = "Right";
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSpacer.Location = new System.Drawing.Point(0, 102);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(214, 10);
            this.lblSpacer.TabIndex = 3;
            // 
            // clrLeft
            // 
            this.clrLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.clrLeft.Image = ((System.Drawing.Image)(resources.GetObject("clrLeft.Image")));
            this.clrLeft.Location = new System.Drawing.Point(87, 58);
            this.clrLeft.Name = "clrLeft";
            this.clrLeft.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrLeft.Size = new System.Drawing.Size(37, 23);
            this.clrLeft.TabIndex = 4;
            this.clrLeft.SelectedColorChanged += new System.EventHandler(this.clrLeft_SelectedColorChanged);
            // 
            // clrRight
            // 
            this.clrRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.clrRight.Image = ((System.Drawing.Image)(resources.GetObject("clrRight.Image")));
            this.clrRight.Location = new System.Drawing.Point(87, 85);
            this.clrRight.Name = "clrRight";
            this.clrRight.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrRight.Size = new System.Drawing.Size(37, 23);
            this.clrRight.TabIndex = 5;
            this.clrRight.SelectedColorChanged += new System.EventHandler(this.clrRight_SelectedColorChanged);
            // 
            // _3dTextgradientBackgrounds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.clrRight);
            this.Controls.Add(this.clrLeft);
            this.Controls.Add(this.lblSpacer);
            this.Controls.Add(this.cmbVariation);
            this.Controls.Add(this.cmbStyle);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.lblVariation);
            this.Controls.Add(this.lblStyle);
            this.Name = "_3dTextgradientBackgrounds";
            this.Size = new System.Drawing.Size(214, 112);
            this.Load += new System.EventHandler(this._3dTextgradientBackgrounds_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
