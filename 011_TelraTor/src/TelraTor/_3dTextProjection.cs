/*
 * Drives the projection of a hosted 3D text control from a small settings panel. One drop-down
 * applies a preset projection, a second switches between perspective, depth and two-axis depth
 * modes, and two sliders feed the matching angle or percentage. Each change is sent at once to the
 * control's view, which is read through Get3DView and cast to IDual3DView, and
 * AppState.IsPaintNeeded is cleared after each drop-down change. The load handler fills both
 * drop-downs and selects their first entries, which can raise the selection handlers. When a
 * handler throws, the exception is logged and ErrMessage then writes the panel's current settings
 * to the log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Support;

namespace TelraTor
{
    public sealed class _3dTextProjection : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private DevComponents.DotNetBar.Controls.Slider slider2;
        private DevComponents.DotNetBar.LabelX labelX3;

        private DevComponents.DotNetBar.Controls.ReflectionLabel labelX7;

        /// <summary>
        /// The hosted 3D text control; every handler reads its view through Get3DView, so it must
        /// be set before any of them runs.
        /// </summary>
        private AxN3DTEXTLib.AxN3dText my3dText;
        /// <summary>
        /// Builds the child controls first and then keeps the passed control; both drop-downs stay
        /// empty until the Load event fills them.
        /// </summary>
        public _3dTextProjection(AxN3DTEXTLib.AxN3dText _my3dTextNew)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            try
            {
                my3dText = _my3dTextNew;
            }
            catch (Exception e)
            {
                AppState.Log.LogError(e.ToString());
                ErrMessage();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit dispose; base.Dispose
            // then disposes the child controls added to Controls in InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Both sliders and their two labels start hidden with a 0 to 360 range;
        /// comboBoxEx1_SelectedIndexChanged shows them and sets the range for each depth mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxProjectionType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelProjectionType = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxExType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX7 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.slider2 = new DevComponents.DotNetBar.Controls.Slider();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // comboBoxProjectionType
            // 
            this.comboBoxProjectionType.DisplayMember = "Text";
            this.comboBoxProjectionType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxProjectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProjectionType.DropDownWidth = 175;
            this.comboBoxProjectionType.FormattingEnabled = true;
            this.comboBoxProjectionType.ItemHeight = 14;
            this.comboBoxProjectionType.Location = new System.Drawing.Point(89, 11);
            this.comboBoxProjectionType.Name = "comboBoxProjectionType";
            this.comboBoxProjectionType.Size = new System.Drawing.Size(151, 20);
            this.comboBoxProjectionType.TabIndex = 0;
            this.comboBoxProjectionType.SelectedIndexChanged += new System.EventHandler(this.comboBoxProjectionType_SelectedIndexChanged);
            // 
            // labelProjectionType
            // 
            this.labelProjectionType.Location = new System.Drawing.Point(5, 10);
            this.labelProjectionType.Name = "labelProjectionType";
            this.labelProjectionType.Size = new System.Drawing.Size(77, 23);
            this.labelProjectionType.TabIndex = 1;
            this.labelProjectionType.Text = "Preset:";
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(5, 35);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(77, 23);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Projection:";
            // 
            // comboBoxExType
            // 
            this.comboBoxExType.DisplayMember = "Text";
            this.comboBoxExType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExType.FormattingEnabled = true;
            this.comboBoxExType.ItemHeight = 14;
            this.comboBoxExType.Location = new System.Drawing.Point(89, 37);
            this.comboBoxExType.Name = "comboBoxExType";
            this.comboBoxExType.Size = new System.Drawing.Size(151, 20);
            this.comboBoxExType.TabIndex = 9;
            this.comboBoxExType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(5, 139);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(175, 29);
            this.labelX7.TabIndex = 18;
            this.labelX7.Text = "X/Y Depth Angles:";
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(5, 60);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(77, 23);
            this.labelX2.TabIndex = 11;
            this.labelX2.Text = "Horizontal Depth:";
            this.labelX2.Visible = false;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(5, 85);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(77, 23);
            this.labelX3.TabIndex = 12;
            this.labelX3.Text = "Vertical Depth:";
            this.labelX3.Visible = false;
            // 
            // slider1
            // 
            this.slider1.FocusCuesEnabled = false;
            this.slider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slider1.LabelWidth = 23;
            this.slider1.Location = new System.Drawing.Point(89, 62);
            this.slider1.Maximum = 360;
            this.slider1.Name = "slider1";
            this.slider1.Size = new System.Drawing.Size(140, 23);
            this.slider1.TabIndex = 13;
            this.slider1.TextColor = System.Drawing.Color.Black;
            this.slider1.Value = 0;
            this.slider1.Visible = false;
            this.slider1.ValueChanged += new System.EventHandler(this.Slider1ValueChanged);
            // 
            // slider2
            // 
            this.slider2.FocusCuesEnabled = false;
            this.slider2.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slider2.LabelWidth = 23;
            this.slider2.Location = new System.Drawing.Point(89, 87);
            this.slider2.Maximum = 360;
            this.slider2.Name = "slider2";
            this.slider2.Size = new System.Drawing.Size(140, 23);
            this.slider2.TabIndex = 14;
            this.slider2.TextColor = System.Drawing.Color.Black;
            this.slider2.Value = 0;
            this.slider2.Visible = false;
            this.slider2.ValueChanged += new System.EventHandler(this.Slider2ValueChanged);
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.Location = new System.Drawing.Point(5, 169);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(215, 38);
            this.labelX5.TabIndex = 16;
            this.labelX5.Text = "The 3D text will take the shape of the letter or word";
            // 
            // _3dTextProjection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.slider2);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.comboBoxExType);
            this.Controls.Add(this.labelProjectionType);
            this.Controls.Add(this.comboBoxProjectionType);
            this.Name = "_3dTextProjection";
            this.Size = new System.Drawing.Size(240, 223);
            this.Load += new System.EventHandler(this._3dTextProjectionLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Form Load Event
        /// <summary>
        /// Declared apart from the other fields, but InitializeComponent still creates, places and
        /// wires these controls.
        /// </summary>
        ComboBoxEx comboBoxProjectionType;
        ComboBoxEx comboBoxExType;

        LabelX labelProjectionType;

        private void _3dTextProjectionLoad(object sender, EventArgs e)
        {
            try
            {
                // The Count checks keep a repeated Load from adding the entries twice. Item
                // positions must match the case numbers in
                // comboBoxProjectionType_SelectedIndexChanged; for example, the seventh entry,
                // index 6, is Flag.
                if (comboBoxProjectionType.Items.Count == 0)
                {
                    var itm = (int)comboBoxProjectionType.Items.Add("None");
                    itm = (int)comboBoxProjectionType.Items.Add("Perspective");
                    itm = (int)comboBoxProjectionType.Items.Add("Arch Top");
                    itm = (int)comboBoxProjectionType.Items.Add("Arch Top with Plane");
                    itm = (int)comboBoxProjectionType.Items.Add("Arch Bottom");
                    itm = (int)comboBoxProjectionType.Items.Add("Animate Color");
                    itm = (int)comboBoxProjectionType.Items.Add("Flag");
                    itm = (int)comboBoxProjectionType.Items.Add("Multi-Direction");
                    itm = (int)comboBoxProjectionType.Items.Add("Twirl Cylinder");
                    itm = (int)comboBoxProjectionType.Items.Add("Twirl Cone");
                    itm = (int)comboBoxProjectionType.Items.Add("Twist");
                }
                // Set on every load, outside the Count check. Index 0 is None, which matches no
                // case in the preset handler, so no preset is applied to the view at that point.
                comboBoxProjectionType.SelectedIndex = 0; // Default

                if (comboBoxExType.Items.Count == 0)
                {
                    var itm = (int)comboBoxExType.Items.Add("Perspective");
                    itm = (int)comboBoxExType.Items.Add("Depth");
                    itm = (int)comboBoxExType.Items.Add("Depth+");
                    comboBoxExType.SelectedIndex = 0; // Perspective is default
                }
            }
            catch (Exception err)
            {
                AppState.Log.LogError(err.ToString());
                ErrMessage();
            }
        }
        #endregion

        #region ComboBox Item Selected
        private void comboBoxProjectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Indexes 1 to 10 map one to one onto the load order; index 0 (None) and -1
                // (nothing selected) fall through without touching the view.
                switch (comboBoxProjectionType.SelectedIndex)
                {
                    case 1: // Perspective
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_Perspective);
                        break;
                    case 2: // Arch Top
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_ArchTop);
                        break;
                    case 3: // Arch Top with Plane
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_ArchTopBack);
                        break;
                    case 4: // Arch Bottom
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_ArchDown);
                        break;
                    case 5: // Animate Color
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_AnimateColor);
                        break;
                    case 6: // Flag
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_Flag);
                        break;
                    case 7: // Multi-Direction
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_MultiDirection);
                        break;
                    case 8: // Twirl Cylinder
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_TwirlCylinder);
                        break;
                    case 9: // Twirl Cone
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_TwirlCone);
                        break;
                    case 10: // Twist
                        ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).SetPredefinedProjection(N3DTEXTLib.PredefinedProjection.PredefinedProjection_Twist);
                        break;
                }
                // Cleared whether or not a preset was applied.
                AppState.IsPaintNeeded = false;
            }
            catch (Exception err)
            {
                AppState.Log.LogError(err.ToString());
                ErrMessage();
            }
        }
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index order is fixed by the load handler: 0 Perspective, 1 Depth, 2 Depth+.
                if (comboBoxExType.SelectedIndex == 2) // Depth+
                {
                    // Depth+ uses the full 0 to 360 range on both axes and starts both sliders at
                    // their minimum. Because the index is already 2 here, any ValueChanged raised
                    // by these resets goes to XDepthAngle and YDepthAngle.
                    slider1.Maximum = 360;
                    slider1.Value = slider1.Minimum;
                    slider2.Value = slider2.Minimum;

                    labelX2.Text = "Horizontal Depth:";
                    labelX3.Text = "Vertical Depth:";

                    labelX2.Visible = true;
                    labelX3.Visible = true;

                    // The slider text is the value shown beside the bar, so it is refreshed after
                    // the reset.
                    slider1.Text = slider1.Value.ToString();
                    slider2.Text = slider2.Value.ToString();

                    slider1.Visible = true;
                    labelX2.Width = 77;

                    slider2.Visible = true;

                    ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).ProjectionType = N3DTEXTLib.PTProjectionType.PTProjectionType_XYDepth;
                }
                else if (comboBoxExType.SelectedIndex == 1) // Depth
                {
                    // Depth narrows slider1 to 0 to 100 and hides slider2 and its label; slider2
                    // keeps whatever value it had.
                    slider1.Maximum = 100;
                    slider1.Value = slider1.Minimum;

                    // The wider label fits the longer "Depth Angle:" caption; the Depth+ branch
                    // sets the width back to 77.
                    labelX2.Width = 108;

                    labelX2.Text = "Depth Angle:";
                    labelX3.Text = "Vertical Depth:";

                    labelX2.Visible = true;
                    labelX3.Visible = false;

                    slider1.Visible = true;
                    slider2.Visible = false;

                    slider1.Text = slider1.Value.ToString();

                    ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).ProjectionType = N3DTEXTLib.PTProjectionType.PTProjectionType_Depth;
                }
                else if (comboBoxExType.SelectedIndex == 0 && slider1.Visible) // Perspective, back from Depth or Depth+
                {
                    // Load's first pick finds the sliders hidden and leaves the view's projection
                    // as it is; coming back from a depth mode hides them and restores perspective.
                    labelX2.Visible = false;
                    labelX3.Visible = false;
                    slider1.Visible = false;
                    slider2.Visible = false;

                    ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).ProjectionType = N3DTEXTLib.PTProjectionType.ptPerspective;
                }
                // Cleared on every path, including index 0 when the sliders were already hidden
                // and nothing was sent to the view.
                AppState.IsPaintNeeded = false;
            }
            catch (Exception err)
            {
                AppState.Log.LogError(err.ToString());
                ErrMessage();
            }
        }
        #endregion

        #region Sider Value Change
        /// <summary>
        /// Runs for user drags and for any ValueChanged raised by the resets in
        /// comboBoxEx1_SelectedIndexChanged. The value is cast to float for the view, ranging 0 to
        /// 100 in Depth and 0 to 360 in Depth+.
        /// </summary>
        private void Slider1ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is Perspective, so slider1 feeds PerspectivePercent; at index 1 (Depth)
                // and 2 (Depth+, its horizontal depth beside slider2's vertical) it feeds
                // XDepthAngle instead.
                if (comboBoxExType.SelectedIndex >= 1)
                {
                    ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).XDepthAngle = (float)slider1.Value;
                }
                else if (comboBoxExType.SelectedIndex == 0)
                {
                    ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).PerspectivePercent = (float)slider1.Value;
                }
                // The text is rewritten only after the view call succeeds, so a failed call leaves
                // the old value shown.
                slider1.Text = slider1.Value.ToString();
            }
            catch (Exception err)
            {
                AppState.Log.LogError(err.ToString());
                ErrMessage();
            }
        }

        /// <summary>
        /// slider2 is shown only in Depth+, where it feeds the vertical angle; unlike slider1, it
        /// does not check the selected mode.
        /// </summary>
        private void Slider2ValueChanged(object sender, EventArgs e)
        {
            try
            {
                ((N3DTEXTLib.IDual3DView)my3dText.Get3DView()).YDepthAngle = (float)slider2.Value;
                slider2.Text = slider2.Value.ToString();
            }
            catch (Exception err)
            {
                AppState.Log.LogError(err.ToString());
                ErrMessage();
            }
        }
        #endregion
        #region help message
        /// <summary>
        /// Writes the panel's settings inside a UI-events log scope, each keyed by its label's
        /// current caption. For example, in Depth mode slider1's value is logged under "Depth
        /// Angle:", and slider2's value is logged even while it is hidden.
        /// </summary>
        private void ErrMessage()
        {
            // A failure here, including one in the logging calls, is logged rather than leaving
            // the handler that called this.
            try
            {
                IDisposable localLog = AppState.Log.EnterMethod(LogCryptoLite.LogEvents.UIEvents);
                try
                {

                    AppState.Log.LogString(labelProjectionType.Text, comboBoxProjectionType.SelectedItem.ToString());
                    AppState.Log.LogString(labelX1.Text, comboBoxExType.SelectedItem.ToString());
                    AppState.Log.LogInt(labelX2.Text, slider1.Value);
                    AppState.Log.LogInt(labelX3.Text, slider2.Value);
                }
                finally
                {
                    // The scope is closed before the separator is written, so the separator falls
                    // outside it.
                    localLog?.Dispose();
                }
                AppState.Log.LogSeparator();
            }
            catch (Exception exlog)
            { AppState.Log.LogError(exlog.ToString()); }
        }
        #endregion
    }
}
