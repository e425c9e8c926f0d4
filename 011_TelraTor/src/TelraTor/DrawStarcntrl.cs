/*
 * Provides a panel of sliders, colour pickers and a centre-point selector that drive a LEADTOOLS
 * DrawStarCommand over images held by two RasterImageViewer controls supplied by the host.
 * SetControls, or the six-argument constructor, must run first. It stores the viewers and the
 * static originalimage, and only after that do its slider and combo assignments fire handlers that
 * reach UpdatePaintValues. Every setting change copies originalimage, resizes the copy, draws the
 * star on it through DoEffect and shows it in the after viewer. The apply button instead draws on
 * the before viewer's own image, logs the settings, resets the controls and refreshes the after
 * viewer and bitmap viewers from that result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using LogicNP.CryptoLogger;
// LEADTOOLS assemblies references
using Leadtools;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.SpecialEffects;
using TelraTor.Class;

using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill;
using System.ComponentModel;

namespace TelraTor
{
    /// <summary>
    /// Sealed WinForms user control; the two RasterImage fields below are static, so every instance
    /// of this control shares them.
    /// </summary>
    public sealed class DrawStarcntrl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Range -360 to 360; DoEffect and the apply handler multiply the value by 100 before
        /// passing it as the star angle, so 45 becomes 4500.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider slAngle;
        private DevComponents.DotNetBar.Controls.Slider slAngleOpacity;
        private DevComponents.DotNetBar.Controls.Slider slBorderOpacity;
        private DevComponents.DotNetBar.Controls.Slider slDistanceOpacity;
        private DevComponents.DotNetBar.Controls.Slider slOpacity;
        private DevComponents.DotNetBar.Controls.Slider slHoleSize;
        /// <summary>
        /// Minimum 1; SetControls reads this minimum into iSliderVal, which the apply handler uses
        /// as the reset base for every slider.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider slSpoke;
        private DevComponents.DotNetBar.Controls.Slider slSpokeDivision;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private DevComponents.DotNetBar.ColorPickerButton cbColorPickerUpperColorFill;
        private DevComponents.DotNetBar.ColorPickerButton cbColorPickerLowerColorFill;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckCustom;
        /// <summary>
        /// Item order matters: DoEffect and the apply handler map index 0 to 4 to the top-left,
        /// top-right, bottom-left, bottom-right and centre of the region bounds.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxCenterpoint;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private System.Windows.Forms.Label lblCenterPoint;

        /// <summary>
        /// UpdatePaintValues clones this image on each refresh, and the apply handler replaces it
        /// with the before viewer's image so later previews start from the applied result.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Holds the current preview; UpdatePaintValues disposes the previous value before storing
        /// the new one.
        /// </summary>
        public static RasterImage afterimage;
        /// <summary>
        /// Reset base after apply: most sliders get iSliderVal - 1 and the spoke slider gets
        /// iSliderVal. SetControls sets it to 1, so the resets become 0 and 1.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// These fields mirror the slider values; the ValueChanged handlers write them and the
        /// star-building code reads them.
        /// </summary>
        public int iAngle;
        public int iAngleOpacity;
        public int iBorderOpacity;
        public int iDistanceOpacity;
        public int iHoleSize;
        public int iOpacity;
        /// <summary>
        /// DoEffect and the apply handler raise a 0 here to 1 before using it, and they store the 1
        /// back into this field.
        /// </summary>
        public int iSpoke;
        public int ISpokeDivision;
        /// <summary>
        /// Copied from the two colour pickers in their SelectedColorChanged handlers and wrapped in
        /// a RasterColor when the star is built.
        /// </summary>
        private System.Drawing.Color iLowerColorFill;
        private System.Drawing.Color iUpperColorFill;
        /// <summary>
        /// Host viewers assigned in SetControls or the six-argument constructor; the before
        /// viewer's image receives the applied star and the after viewer shows the preview.
        /// </summary>
        private RasterImageViewer imgbeforeconvertEmbos;
        private RasterImageViewer imgafterconvertEmbos;
        /// <summary>
        /// Set only by SetControls; the apply handler reloads bmpbefore from
        /// PowerStudio.sBackImageFile and hands the same Bitmap object to bmpafter.
        /// </summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpbefore;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bmpafter;
        public bool bEffectsApply;
        /// <summary>
        /// Created on first use by the apply handler.
        /// </summary>
        private Support.BackgroundImageManager objClsApp;
        /// <summary>
        /// Created on first use by UpdatePaintValues or the apply handler and reused afterwards.
        /// </summary>
        private clsGeneral g;
        /// <summary>
        /// Custom centre from getpoint. The preview uses these coordinates as given, while the
        /// apply handler and the settings log multiply them by 6.
        /// </summary>
        public int _x1;
        public int _y1;
        /// <summary>
        /// Custom-centre flag used when building the star. It follows the checkbox, but
        /// ClearControls and CheckCustom force it off when the before image has a region, even if
        /// the box stays checked.
        /// </summary>
        private bool chkCustom;

        /// <summary>
        /// Creates the control and centers the apply button.
        /// </summary>
        public DrawStarcntrl()
        {
            this.InitializeComponent();
            try
            {
                // Centres the button horizontally: with the designer width 245 and button width
                // 134, X = (245 - 134) / 2 = 55.
                buttonX1.Location = new System.Drawing.Point((this.Width - buttonX1.Width) / 2, buttonX1.Location.Y);
            }
            catch (Exception exc)
            {
                // Errors are logged and then followed by a dump of the current settings;
                // MethodEntry catches its own exceptions, so this step raises nothing further.
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        /// <summary>
        /// Sets the controls General Settings Values
        /// </summary>
        /// <param name="newImage"></param>
        /// <param name="beforeViewer"></param>
        /// <param name="afterViewer"></param>
        /// <param name="imgSingleView"></param>
        /// <param name="panl1"></param>
        /// <param name="panl2"></param>
        public DrawStarcntrl(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer,
                                RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                // InitializeComponent runs inside the try here, so a failure while building the
                // controls is logged rather than thrown to the caller.
                this.InitializeComponent();
                CloneCommand cloner = new CloneCommand();
                // originalimage refers to the caller's image itself, while afterimage receives the
                // copy produced by CloneCommand.
                RasterImageChangedFlags flags = cloner.Run(newImage);
                originalimage = newImage;
                afterimage = cloner.DestinationImage;

                imgbeforeconvertEmbos = new RasterImageViewer();
                imgbeforeconvertEmbos = beforeViewer;
                imgafterconvertEmbos = new RasterImageViewer();
                imgafterconvertEmbos = afterViewer;
                // Both viewers are raised above sibling controls; the after viewer is raised last,
                // so it ends up on top.
                imgbeforeconvertEmbos.BringToFront();
                imgafterconvertEmbos.BringToFront();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawStarcntrl));
            this.slAngle = new DevComponents.DotNetBar.Controls.Slider();
            this.slAngleOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.slBorderOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.slDistanceOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.slHoleSize = new DevComponents.DotNetBar.Controls.Slider();
            this.slSpoke = new DevComponents.DotNetBar.Controls.Slider();
            this.slOpacity = new DevComponents.DotNetBar.Controls.Slider();
            this.slSpokeDivision = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblCenterPoint = new System.Windows.Forms.Label();
            this.cbColorPickerUpperColorFill = new DevComponents.DotNetBar.ColorPickerButton();
            this.cbColorPickerLowerColorFill = new DevComponents.DotNetBar.ColorPickerButton();
            this.ckCustom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBoxCenterpoint = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.SuspendLayout();
            // 
            // slAngle
            // 
            this.slAngle.FocusCuesEnabled = false;
            this.slAngle.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slAngle.LabelWidth = 25;
            this.slAngle.Location = new System.Drawing.Point(95, 25);
            this.slAngle.Maximum = 360;
            this.slAngle.Minimum = -360;
            this.slAngle.Name = "slAngle";
            this.slAngle.Size = new System.Drawing.Size(145, 30);
            this.slAngle.TabIndex = 3;
            this.slAngle.Text = "slider1";
            this.slAngle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slAngle.Value = 0;
            this.slAngle.ValueChanged += new System.EventHandler(this.slAngle_ValueChanged);
            // 
            // slAngleOpacity
            // 
            this.slAngleOpacity.FocusCuesEnabled = false;
            this.slAngleOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slAngleOpacity.LabelWidth = 25;
            this.slAngleOpacity.Location = new System.Drawing.Point(95, 49);
            this.slAngleOpacity.Minimum = -100;
            this.slAngleOpacity.Name = "slAngleOpacity";
            this.slAngleOpacity.Size = new System.Drawing.Size(145, 30);
            this.slAngleOpacity.TabIndex = 3;
            this.slAngleOpacity.Text = "slider1";
            this.slAngleOpacity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slAngleOpacity.Value = 0;
            this.slAngleOpacity.ValueChanged += new System.EventHandler(this.slAngleOpacity_ValueChanged);
            // 
            // slBorderOpacity
            // 
            this.slBorderOpacity.FocusCuesEnabled = false;
            this.slBorderOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slBorderOpacity.LabelWidth = 25;
            this.slBorderOpacity.Location = new System.Drawing.Point(95, 73);
            this.slBorderOpacity.Minimum = -100;
            this.slBorderOpacity.Name = "slBorderOpacity";
            this.slBorderOpacity.Size = new System.Drawing.Size(145, 30);
            this.slBorderOpacity.TabIndex = 3;
            this.slBorderOpacity.Text = "slider1";
            this.slBorderOpacity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slBorderOpacity.Value = 0;
            this.slBorderOpacity.ValueChanged += new System.EventHandler(this.slBorderOpacity_ValueChanged);
            // 
            // slDistanceOpacity
            // 
            this.slDistanceOpacity.FocusCuesEnabled = false;
            this.slDistanceOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slDistanceOpacity.LabelWidth = 25;
            this.slDistanceOpacity.Location = new System.Drawing.Point(95, 97);
            this.slDistanceOpacity.Minimum = -100;
            this.slDistanceOpacity.Name = "slDistanceOpacity";
            this.slDistanceOpacity.Size = new System.Drawing.Size(145, 30);
            this.slDistanceOpacity.TabIndex = 3;
            this.slDistanceOpacity.Text = "slider1";
            this.slDistanceOpacity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slDistanceOpacity.Value = 0;
            this.slDistanceOpacity.ValueChanged += new System.EventHandler(this.slDistanceOpacity_ValueChanged);
            // 
            // slHoleSize
            // 
            this.slHoleSize.FocusCuesEnabled = false;
            this.slHoleSize.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slHoleSize.LabelWidth = 25;
            this.slHoleSize.Location = new System.Drawing.Point(95, 121);
            this.slHoleSize.Name = "slHoleSize";
            this.slHoleSize.Size = new System.Drawing.Size(145, 30);
            this.slHoleSize.TabIndex = 3;
            this.slHoleSize.Text = "slider1";
            this.slHoleSize.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slHoleSize.Value = 0;
            this.slHoleSize.ValueChanged += new System.EventHandler(this.slHoleSize_ValueChanged);
            // 
            // slSpoke
            // 
            this.slSpoke.FocusCuesEnabled = false;
            this.slSpoke.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slSpoke.LabelWidth = 25;
            this.slSpoke.Location = new System.Drawing.Point(95, 169);
            this.slSpoke.Minimum = 1;
            this.slSpoke.Name = "slSpoke";
            this.slSpoke.Size = new System.Drawing.Size(145, 30);
            this.slSpoke.TabIndex = 3;
            this.slSpoke.Text = "slider1";
            this.slSpoke.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slSpoke.Value = 1;
            this.slSpoke.ValueChanged += new System.EventHandler(this.slSpoke_ValueChanged);
            // 
            // slOpacity
            // 
            this.slOpacity.FocusCuesEnabled = false;
            this.slOpacity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slOpacity.LabelWidth = 25;
            this.slOpacity.Location = new System.Drawing.Point(95, 145);
            this.slOpacity.Name = "slOpacity";
            this.slOpacity.Size = new System.Drawing.Size(145, 30);
            this.slOpacity.TabIndex = 3;
            this.slOpacity.Text = "slider1";
            this.slOpacity.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slOpacity.Value = 0;
            this.slOpacity.ValueChanged += new System.EventHandler(this.slOpacity_ValueChanged);
            // 
            // slSpokeDivision
            // 
            this.slSpokeDivision.FocusCuesEnabled = false;
            this.slSpokeDivision.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slSpokeDivision.LabelWidth = 25;
            this.slSpokeDivision.Location = new System.Drawing.Point(95, 193);
            this.slSpokeDivision.Minimum = -100;
            this.slSpokeDivision.Name = "slSpokeDivision";
            this.slSpokeDivision.Size = new System.Drawing.Size(145, 30);
            this.slSpokeDivision.TabIndex = 3;
            this.slSpokeDivision.Text = "slider1";
            this.slSpokeDivision.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slSpokeDivision.Value = 0;
            this.slSpokeDivision.ValueChanged += new System.EventHandler(this.slSpokeDivision_ValueChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(77, 333);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(134, 23);
            this.buttonX1.TabIndex = 5;
            this.buttonX1.Text = "Apply Effects";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Star";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Angles";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "AngleOpacity";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "BorderOpacity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "DistanceOpacity";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "HoleSize";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 153);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Opacity";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Spoke";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 201);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "SpokeDivision";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 225);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "UpperFillUp";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 249);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(63, 13);
            this.label11.TabIndex = 16;
            this.label11.Text = "LowerFillUp";
            // 
            // cbColorPickerUpperColorFill
            // 
            this.cbColorPickerUpperColorFill.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbColorPickerUpperColorFill.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbColorPickerUpperColorFill.Image = ((System.Drawing.Image)(resources.GetObject("cbColorPickerUpperColorFill.Image")));
            this.cbColorPickerUpperColorFill.Location = new System.Drawing.Point(95, 221);
            this.cbColorPickerUpperColorFill.Name = "cbColorPickerUpperColorFill";
            this.cbColorPickerUpperColorFill.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbColorPickerUpperColorFill.Size = new System.Drawing.Size(37, 23);
            this.cbColorPickerUpperColorFill.TabIndex = 17;
            this.cbColorPickerUpperColorFill.SelectedColorChanged += new System.EventHandler(this.cbColorPickerUpperColorFill_SelectedColorChanged);
            // 
            // cbColorPickerLowerColorFill
            // 
            this.cbColorPickerLowerColorFill.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbColorPickerLowerColorFill.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cbColorPickerLowerColorFill.Image = ((System.Drawing.Image)(resources.GetObject("cbColorPickerLowerColorFill.Image")));
            this.cbColorPickerLowerColorFill.Location = new System.Drawing.Point(95, 248);
            this.cbColorPickerLowerColorFill.Name = "cbColorPickerLowerColorFill";
            this.cbColorPickerLowerColorFill.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbColorPickerLowerColorFill.Size = new System.Drawing.Size(37, 23);
            this.cbColorPickerLowerColorFill.TabIndex = 18;
            this.cbColorPickerLowerColorFill.SelectedColorChanged += new System.EventHandler(this.cbColorPickerLowerColorFill_SelectedColorChanged);
            // 
            // ckCustom
            // 
            this.ckCustom.BackColor = System.Drawing.Color.White;
            this.ckCustom.FocusCuesEnabled = false;
            this.ckCustom.Location = new System.Drawing.Point(95, 299);
            this.ckCustom.Name = "ckCustom";
            this.ckCustom.Size = new System.Drawing.Size(116, 23);
            this.ckCustom.TabIndex = 21;
            this.ckCustom.Text = "Custom Centerpoint";
            this.ckCustom.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // comboBoxCenterpoint
            // 
            this.comboBoxCenterpoint.DisplayMember = "Text";
            this.comboBoxCenterpoint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxCenterpoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCenterpoint.FormattingEnabled = true;
            this.comboBoxCenterpoint.ItemHeight = 12;
            this.comboBoxCenterpoint.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.comboBoxCenterpoint.Location = new System.Drawing.Point(95, 277);
            this.comboBoxCenterpoint.Name = "comboBoxCenterpoint";
            this.comboBoxCenterpoint.Size = new System.Drawing.Size(116, 18);
            this.comboBoxCenterpoint.TabIndex = 20;
            this.comboBoxCenterpoint.SelectedIndexChanged += new System.EventHandler(this.comboBoxCenterpoint_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "TopLeft";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "TopRight";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "BottomLeft";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "BottomRight";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "Center";
            // 
            // lblCenterPoint
            // 
            this.lblCenterPoint.AutoSize = true;
            this.lblCenterPoint.Location = new System.Drawing.Point(6, 278);
            this.lblCenterPoint.Name = "lblCenterPoint";
            this.lblCenterPoint.Size = new System.Drawing.Size(44, 13);
            this.lblCenterPoint.TabIndex = 19;
            this.lblCenterPoint.Text = "CenterPoint";
            // 
            // DrawStarcntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ckCustom);
            this.Controls.Add(this.comboBoxCenterpoint);
            this.Controls.Add(this.lblCenterPoint);
            this.Controls.Add(this.cbColorPickerLowerColorFill);
            this.Controls.Add(this.cbColorPickerUpperColorFill);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.slSpokeDivision);
            this.Controls.Add(this.slSpoke);
            this.Controls.Add(this.slOpacity);
            this.Controls.Add(this.slHoleSize);
            this.Controls.Add(this.slDistanceOpacity);
            this.Controls.Add(this.slBorderOpacity);
            this.Controls.Add(this.slAngleOpacity);
            this.Controls.Add(this.slAngle);
            this.Name = "DrawStarcntrl";
            this.Size = new System.Drawing.Size(245, 363);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region image_controls

        /// <summary>
        /// Called whenever the paint settings are changed.
        /// The first thing we do here is make a copy of the original image.
        /// We then resize the copy to match the viewer and apply the effect to it.
        /// Lastly the effected copy is shown in the preview viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            // Each refresh starts from a fresh CloneCommand copy of originalimage, so successive
            // slider changes never build on an earlier preview.
            try
            {
                RasterImage newImage;
                CloneCommand cloner = new CloneCommand();

                RasterImageChangedFlags flags = cloner.Run(originalimage);
                newImage = cloner.DestinationImage;

                // clsGeneral is created lazily on the first refresh and then reused.
                if (g == null)
                {
                    g = new clsGeneral();
                }
                //sets the image to the "target" viewers size
                g.ResizeImage(newImage, imgbeforeconvertEmbos.Image);
                // DoEffect returns true whenever it returns normally, even after catching an
                // error, so the copy replaces the preview even when no star was drawn on it.
                if (DoEffect(ref newImage))
                {
                    if (afterimage != null)
                    {
                        // The previous preview is disposed before the new copy is stored, so
                        // repeated slider moves keep only one preview image in this field.
                        afterimage.Dispose();
                        afterimage = null;
                    } //if

                    afterimage = newImage;

                    if (afterimage != null)
                        imgafterconvertEmbos.Image = afterimage;
                    imgafterconvertEmbos.Invalidate();
                }


            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        /// <summary>
        /// Applies the star effect with the current settings to the given image.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // Nothing is drawn until the after viewer holds an image, and the method still
                // returns true in that case.
                if (imgafterconvertEmbos.Image != null)
                {
                    // Turns custom-centre mode off when the before image has a region, so a region
                    // always sends the code down the preset centre path below.
                    ClearControls();

                    switch (iSpoke)
                    {
                        case 0: iSpoke = 1; break;
                        default: break;
                    }

                    DrawStarCommand drwstar = new DrawStarCommand();
                    // The slider range of -360 to 360 is scaled by 100, so 45 gives 4500.
                    drwstar.Angle = iAngle * 100;
                    drwstar.AngleOpacity = iAngleOpacity;

                    drwstar.BorderOpacity = iBorderOpacity;


                    // Preset centres come from the working copy's region bounds. With Left 10, Top
                    // 20, Width 100 and Height 50, index 1 gives (109, 20), index 3 gives (109,
                    // 69) and index 4 gives (60, 45). The -1 keeps right and bottom points on the
                    // last column or row inside the bounds. With no selection (index -1), no
                    // centre is set.
                    if (!chkCustom)
                    {
                        switch (comboBoxCenterpoint.SelectedIndex)
                        {
                            case 0:
                                drwstar.CenterPoint = new System.Drawing.Point(effectedImage.GetRegionBounds(null).Left,
                                                                        effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                drwstar.CenterPoint = new System.Drawing.Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width,
                                                                        effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                drwstar.CenterPoint = new System.Drawing.Point(effectedImage.GetRegionBounds(null).Left,
                                                                        effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                drwstar.CenterPoint = new System.Drawing.Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1,
                                                                        effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                drwstar.CenterPoint = new System.Drawing.Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left,
                                                                        effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                            default: break;
                        }
                    }

                    // The custom point is used unscaled here, unlike the apply handler, which
                    // multiplies it by 6.
                    if (chkCustom)
                    {
                        drwstar.CenterPoint = new System.Drawing.Point(_x1, _y1);
                    }


                    drwstar.DistanceOpacity = iDistanceOpacity;
                    drwstar.Flags = DrawStarCommandFlags.CenterValues | DrawStarCommandFlags.Using32BitValues;
                    drwstar.HoleSize = iHoleSize;
                    drwstar.LowerColorFill = new RasterColor(iLowerColorFill);
                    drwstar.Opacity = iOpacity;
                    drwstar.Phase = 0;
                    drwstar.Spoke = iSpoke;
                    drwstar.SpokeDivision = ISpokeDivision;
                    // Star size follows the region bounds using integer division: Height 50 gives
                    // StarHeight 25, and Width 100 gives StarWidth 100 * 3 / 4 = 75.
                    drwstar.StarHeight = effectedImage.GetRegionBounds(null).Height / 2;
                    drwstar.StarWidth = effectedImage.GetRegionBounds(null).Width * 3 / 4;
                    drwstar.UpperColorFill = new RasterColor(iUpperColorFill);

                    // Draws on the working copy passed by reference; UpdatePaintValues then shows
                    // that same copy.
                    drwstar.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                // An empty image is recognised by the exact text of its exception message. The
                // user is told, any region and floater on the before viewer are cleared, and
                // interactive mode is switched off. Other errors are only logged, without the
                // settings dump used elsewhere.
                if (ex.Message == "RasterImage is empty.")
                {
                    DialogResult ds = DevComponents.DotNetBar.MessageBoxEx.Show(this, "No PropPaint effects has been applied.", "Star", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (imgbeforeconvertEmbos.Image.HasRegion == true)
                    {
                        imgbeforeconvertEmbos.Image.MakeRegionEmpty();
                    }
                    if (imgbeforeconvertEmbos.FloaterVisible == true)
                    {
                        imgbeforeconvertEmbos.FloaterImage = null;
                    }
                    imgbeforeconvertEmbos.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    Support.AppState.Logger.LogError(ex.ToString());
                }
            }
            return true;
        }

        /// <summary>
        /// Every slider handler follows the same pattern: it copies the value to its field, shows
        /// it as the slider text and rebuilds the preview. Slider values assigned from code in
        /// SetControls and the apply handler can reach these handlers too, each causing a full
        /// rebuild.
        /// </summary>
        private void slAngle_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iAngle = slAngle.Value;
                slAngle.Text = iAngle.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slAngleOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iAngleOpacity = slAngleOpacity.Value;
                slAngleOpacity.Text = iAngleOpacity.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slBorderOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iBorderOpacity = slBorderOpacity.Value;
                slBorderOpacity.Text = iBorderOpacity.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slDistanceOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iDistanceOpacity = slDistanceOpacity.Value;
                slDistanceOpacity.Text = iDistanceOpacity.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slHoleSize_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iHoleSize = slHoleSize.Value;
                slHoleSize.Text = iHoleSize.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slOpacity_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iOpacity = slOpacity.Value;
                slOpacity.Text = iOpacity.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slSpoke_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                iSpoke = slSpoke.Value;
                slSpoke.Text = iSpoke.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void slSpokeDivision_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                ISpokeDivision = slSpokeDivision.Value;
                slSpokeDivision.Text = ISpokeDivision.ToString();


                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        /// <summary>
        /// Logs the current settings of the effect.
        /// </summary>
        /// <param name="newSession"></param>
        /// <param name="methodName"></param>
        private void MethodEntry(Session newSession, string methodName)
        {
            // Writes one entry per setting, each named by the heading label text plus that
            // setting's own label, inside an EnterMethod block named after the heading label.
            // methodName goes into the closing message. The catch below keeps a logging failure
            // from escaping into the error handlers that call this method.
            try
            {
                using (newSession.EnterMethod(label1.Text))
                {
                    newSession.LogInt(label1.Text + " " + label2.Text, this.slAngle.Value);
                    newSession.LogInt(label1.Text + " " + label3.Text, this.slAngleOpacity.Value);
                    newSession.LogInt(label1.Text + " " + label4.Text, this.slBorderOpacity.Value);
                    newSession.LogInt(label1.Text + " " + label5.Text, this.slDistanceOpacity.Value);
                    newSession.LogInt(label1.Text + " " + label6.Text, this.slHoleSize.Value);
                    newSession.LogInt(label1.Text + " " + label7.Text, this.slOpacity.Value);
                    newSession.LogInt(label1.Text + " " + label8.Text, this.slSpoke.Value);
                    newSession.LogInt(label1.Text + " " + label9.Text, this.slSpokeDivision.Value);
                    newSession.LogString(label1.Text + " " + label10.Text, this.cbColorPickerUpperColorFill.SelectedColor.ToString());
                    newSession.LogString(label1.Text + " " + label11.Text, this.cbColorPickerLowerColorFill.SelectedColor.ToString());
                    if (ckCustom.Checked)
                    {
                        // Custom coordinates are logged multiplied by 6, the same scale the apply
                        // handler uses, so the logged point matches the one drawn on the applied
                        // image.
                        newSession.LogString(label1.Text + " " + lblCenterPoint.Text, "X:"+(_x1 * 6).ToString() + ", " + "Y:"+(_y1 * 6).ToString());
                    }
                    else if (ckCustom.Checked == false)
                    {
                        
                        // SelectedItem is null when no preset is selected; ToString then throws,
                        // and the catch below logs that error.
                        newSession.LogString(label1.Text + " " + lblCenterPoint.Text, this.comboBoxCenterpoint.SelectedItem.ToString());
                    }
                    newSession.LogMessage(label1.Text + methodName);
                }
                newSession.LogSeparator();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
            }
        }

        private void buttonX1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Draws directly onto the before viewer's image, not a copy, so the star becomes
                // part of the working image. Preset centres and star size here come from that
                // image's region bounds rather than from the resized preview copy.
                if (imgafterconvertEmbos.Image != null)
                {
                    switch (iSpoke)
                    {
                        case 0: iSpoke = 1; break;
                        default: break;
                    }

                    DrawStarCommand drwstar = new DrawStarCommand();
                    drwstar.Angle = iAngle * 100;
                    drwstar.AngleOpacity = iAngleOpacity;

                    drwstar.BorderOpacity = iBorderOpacity; if (!chkCustom)
                    {
                        switch (comboBoxCenterpoint.SelectedIndex)
                        {
                            case 0:
                                drwstar.CenterPoint = new System.Drawing.Point(imgbeforeconvertEmbos.Image.GetRegionBounds(null).Left,
                                                                        imgbeforeconvertEmbos.Image.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                drwstar.CenterPoint = new System.Drawing.Point(imgbeforeconvertEmbos.Image.GetRegionBounds(null).Left - 1 + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Width,
                                                                        imgbeforeconvertEmbos.Image.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                drwstar.CenterPoint = new System.Drawing.Point(imgbeforeconvertEmbos.Image.GetRegionBounds(null).Left,
                                                                        imgbeforeconvertEmbos.Image.GetRegionBounds(null).Top + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                drwstar.CenterPoint = new System.Drawing.Point(imgbeforeconvertEmbos.Image.GetRegionBounds(null).Left + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Width - 1,
                                                                        imgbeforeconvertEmbos.Image.GetRegionBounds(null).Top + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                drwstar.CenterPoint = new System.Drawing.Point(imgbeforeconvertEmbos.Image.GetRegionBounds(null).Width / 2 + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Left,
                                                                        imgbeforeconvertEmbos.Image.GetRegionBounds(null).Height / 2 + imgbeforeconvertEmbos.Image.GetRegionBounds(null).Top);
                                break;
                            default: break;
                        }
                    }

                    if (chkCustom)
                    {
                        // The custom point is scaled by 6 only here: a point of (20, 15) is drawn
                        // at (120, 90).
                        drwstar.CenterPoint = new System.Drawing.Point(_x1 * 6, _y1 * 6);
                    }



                    drwstar.DistanceOpacity = iDistanceOpacity;
                    drwstar.Flags = DrawStarCommandFlags.CenterValues | DrawStarCommandFlags.Using32BitValues;
                    drwstar.HoleSize = iHoleSize;
                    drwstar.LowerColorFill = new RasterColor(iLowerColorFill);
                    drwstar.Opacity = iOpacity;
                    drwstar.Phase = 0;
                    drwstar.Spoke = iSpoke;
                    drwstar.SpokeDivision = ISpokeDivision;
                    drwstar.StarHeight = imgbeforeconvertEmbos.Image.GetRegionBounds(null).Height / 2;
                    drwstar.StarWidth = imgbeforeconvertEmbos.Image.GetRegionBounds(null).Width * 3 / 4;
                    drwstar.UpperColorFill = new RasterColor(iUpperColorFill);
                    drwstar.Run(imgbeforeconvertEmbos.Image);
                    // The applied settings are logged to Logger2, separately from the error
                    // logger.
                    MethodEntry(Support.AppState.Logger2, buttonX1.Text);



                }
                // The steps from here run whether or not a star was drawn. They clear the floater
                // and both regions, then make the before image the new originalimage, so later
                // previews start from the applied result.
                imgbeforeconvertEmbos.FloaterImage = null;
                imgbeforeconvertEmbos.Image.MakeRegionEmpty();
                imgafterconvertEmbos.Image.MakeRegionEmpty();
                originalimage = imgbeforeconvertEmbos.Image;
                bEffectsApply = true;

                // Resetting the pickers and sliders can fire their changed handlers, each
                // rebuilding the preview from the new originalimage. With iSliderVal 1 from
                // SetControls, the sliders go to 0 and the spoke slider to 1.
                cbColorPickerUpperColorFill.SelectedColor = System.Drawing.Color.Black;
                cbColorPickerLowerColorFill.SelectedColor = System.Drawing.Color.Black;
                slAngle.Value = iSliderVal - 1;
                slAngleOpacity.Value = iSliderVal - 1;
                slBorderOpacity.Value = iSliderVal - 1;
                slDistanceOpacity.Value = iSliderVal - 1;
                slHoleSize.Value = iSliderVal - 1;
                slOpacity.Value = iSliderVal - 1;
                slSpoke.Value = iSliderVal;
                slSpokeDivision.Value = iSliderVal - 1;


                // The after viewer gets a clone of the applied image, which clsGeneral resizes
                // against the before image.
                imgafterconvertEmbos.Image = imgbeforeconvertEmbos.Image.Clone();

                if (g == null)
                {
                    g = new clsGeneral();
                }
                //sets the image to the "target" viewers size (resize factor considered)
                g.ResizeImage(imgafterconvertEmbos.Image, imgbeforeconvertEmbos.Image);

                string sOldPath = String.Empty;
                if (objClsApp == null)
                {
                    objClsApp = new Support.BackgroundImageManager();
                }
                // EnsureWorkingFolder is called before the two viewers' backgrounds are saved.
                sOldPath = objClsApp.EnsureWorkingFolder();

                objClsApp.SaveViewerBackground(imgbeforeconvertEmbos, imgafterconvertEmbos);

                // bmpbefore is loaded from PowerStudio.sBackImageFile, and bmpafter receives the
                // same Bitmap object, so both bitmap viewers show one shared bitmap.
                bmpbefore.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpafter.Bitmap = bmpbefore.Bitmap;


                // After the background save, the after viewer is given another clone of the
                // applied image, resized the same way.
                imgafterconvertEmbos.Image = imgbeforeconvertEmbos.Image.Clone();

                if (g == null)
                {
                    g = new clsGeneral();
                }
                //sets the image to the "target" viewers size 
                g.ResizeImage(imgafterconvertEmbos.Image, imgbeforeconvertEmbos.Image);
                // Clears the shared processing flag and returns focus to the before viewer.
                Support.AppState.IsProcessing = false;
                imgbeforeconvertEmbos.Focus();

            }
            catch (Exception ex)
            {
                // Handles an empty image the same way DoEffect does; any other error is logged
                // together with the settings dump.
                if (ex.Message == "RasterImage is empty.")
                {
                    DialogResult ds = DevComponents.DotNetBar.MessageBoxEx.Show(this, "No PropPaint effects has been applied.", "Star", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (imgbeforeconvertEmbos.Image.HasRegion == true)
                    {
                        imgbeforeconvertEmbos.Image.MakeRegionEmpty();
                    }
                    if (imgbeforeconvertEmbos.FloaterVisible == true)
                    {
                        imgbeforeconvertEmbos.FloaterImage = null;
                    }
                    imgbeforeconvertEmbos.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else
                {
                    Support.AppState.Logger.LogError(ex.ToString());
                    this.MethodEntry(Support.AppState.Logger, this.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the controls
        /// </summary>
        /// <param name="newImage"></param>
        /// <param name="beforeViewer"></param>
        /// <param name="afterViewer"></param>
        /// <param name="bmpOriginal"></param>
        /// <param name="bmpThumb"></param>
        #region warp_controls

        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer,
                                    Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            // Viewers, originalimage and the bitmap viewers are stored before any value assignment
            // below. Those assignments fire handlers that call UpdatePaintValues, which needs
            // these references already in place.
            try
            {
                //get a clone of the original and set it as image before apply button
                //click. After applying the image is set from imgbeforeconvertEmbos.image
                CloneCommand cloner = new CloneCommand();
                RasterImageChangedFlags flags = cloner.Run(newImage);
                originalimage = newImage;
                afterimage = cloner.DestinationImage;

                imgbeforeconvertEmbos = new RasterImageViewer();
                imgbeforeconvertEmbos = beforeViewer;
                imgafterconvertEmbos = new RasterImageViewer();
                imgafterconvertEmbos = afterViewer;
                imgbeforeconvertEmbos.BringToFront();
                imgafterconvertEmbos.BringToFront();

                bEffectsApply = true;

                bmpbefore = bmpOriginal;
                bmpafter = bmpThumb;


                // Sets the defaults to 50 for hole size, opacity and spoke; each assignment can
                // trigger a preview rebuild.
                slHoleSize.Value = 50;
                slOpacity.Value = 50;
                slSpoke.Value = 50;

                cbColorPickerUpperColorFill.SelectedColor = System.Drawing.Color.Black;
                cbColorPickerLowerColorFill.SelectedColor = System.Drawing.Color.Black;

                // Selecting index 0 picks the top-left preset; without a selection, the preset
                // switch in DoEffect sets no centre.
                comboBoxCenterpoint.SelectedIndex = 0;

                // Stored as the reset base that the apply handler uses.
                iSliderVal = slSpoke.Minimum;
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        private void cbColorPickerUpperColorFill_SelectedColorChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Stores the chosen colour for DoEffect, which wraps it in a RasterColor, then
                // rebuilds the preview.
                iUpperColorFill = cbColorPickerUpperColorFill.SelectedColor;

                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void cbColorPickerLowerColorFill_SelectedColorChanged(object sender, System.EventArgs e)
        {
            try
            {
                iLowerColorFill = cbColorPickerLowerColorFill.SelectedColor;

                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void comboBoxCenterpoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only rebuilds the preview, because DoEffect reads SelectedIndex directly rather
                // than from a field.
                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        public void getpoint(int x1, int y1)
        {
            try
            {
                // Stores a custom centre and switches to custom mode. If the box was unchecked,
                // checking it fires checkBoxX1_CheckedChanged, which already rebuilds the preview,
                // so the explicit call below can make the rebuild run twice.
                this._x1 = x1;
                this._y1 = y1;

                chkCustom = true;
                ckCustom.Checked = true;
                ckCustom.Enabled = true;
                UpdatePaintValues();
            }
            catch (System.Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }
        }

        private void ClearControls()
        {
            try
            {
                // A selection region overrides the custom point: custom mode is turned off and the
                // checkbox disabled, while its Checked state is left as it is. Without a region,
                // nothing changes.
                if (imgbeforeconvertEmbos.Image.HasRegion == true)
                {
                    chkCustom = false;
                    ckCustom.Enabled = false;
                    comboBoxCenterpoint.Enabled = true;
                }
            }
            catch (System.Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        private void checkBoxX1_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps the flag and the preset combo in step with the box: checked disables the
                // combo, and unchecked enables it.
                if (ckCustom.Checked == true)
                {
                    chkCustom = true;
                    comboBoxCenterpoint.Enabled = false;
                }
                else if (ckCustom.Checked == false)
                {
                    chkCustom = false;
                    comboBoxCenterpoint.Enabled = true;
                }

                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }

        }

        public void CheckCustom()
        {
            try
            {
                // Like ClearControls, but it also handles the no-region case, where the checkbox
                // is re-enabled and its state decides the mode. With a region, custom mode is
                // forced off. It always ends with a preview rebuild.
                if (imgbeforeconvertEmbos.Image.HasRegion == true)
                {
                    ckCustom.Enabled = false;
                    comboBoxCenterpoint.Enabled = true;
                    chkCustom = false;
                }
                else
                {
                    if (ckCustom.Checked == true)
                    {
                        comboBoxCenterpoint.Enabled = false;
                        chkCustom = true;
                    }
                    else if (ckCustom.Checked == false)
                    {
                        comboBoxCenterpoint.Enabled = true;
                        chkCustom = false;
                    }
                    ckCustom.Enabled = true;
                }

                UpdatePaintValues();
            }
            catch (Exception exc)
            {
                Support.AppState.Logger.LogError(exc.ToString());
                this.MethodEntry(Support.AppState.Logger, this.ToString());
            }


        }
        #endregion
    }
}
