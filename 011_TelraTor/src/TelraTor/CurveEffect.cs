/*
 * Provides a curves editor for adjusting image tones: a 256-entry lookup table held in _detext is
 * edited either by dragging spline control points or by freehand drawing, and is shown as a plot
 * with colour ramps along both axes. Mouse handlers on the plot update the table and repaint. On
 * mouse up, the table is expanded into 256 points for a Curves transform, which is applied to a
 * one-sixth-size copy of the source image and shown in the after viewer. SetControls must run
 * first, since it supplies the source image and the viewers that the preview, the channel choice
 * and the apply button read. The apply button runs the same transform on the full before bitmap,
 * saves it and reloads it into the raster viewers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FloatType = System.Double;
using Leadtools;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;
using Leadtools.Codecs;
using TelraTor.Class;
using LogicNP.CryptoLogger;
using Support;
namespace TelraTor
{
    /// <summary>
    /// Serves as a property page. The Bitmap, Transform and Title members back the page interfaces,
    /// while SetControls and the button handlers work with the viewers passed in from outside.
    /// </summary>
    public sealed class CurveEffect : System.Windows.Forms.UserControl, IBitmapPropertyPage, ITransformPropertyPage
    {
        /// <summary>
        /// Selects how mouse input on the plot edits the table: Curve moves spline control points,
        /// and Pen writes table entries directly.
        /// </summary>
        private enum EditMode : int { Curve, Pen };
        /// <summary>
        /// Mouse interaction state; the handlers in this class set Idle, DraggingPoint and
        /// DrawingPen.
        /// </summary>
        private enum DragState : int { Idle, Hovering, Selecting, DraggingPoint, DrawingPen };

        #region Global Veriable
        /// <summary>
        /// Static, so the source image and the latest preview are shared by every instance.
        /// SetControls stores the caller's bitmap here, and UpdatePaintValues clones it for each
        /// preview.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;
        /// <summary>
        /// Current preview bitmap; UpdatePaintValues disposes the previous one before replacing it.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap afterimage;
        /// <summary>
        /// Viewer of the working image. Its bitmap sets the preview size, decides the default
        /// channel flags and receives the transform when the curve is applied.
        /// </summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer before;
        /// <summary>
        /// Viewer that shows the reduced preview; SetControls brings it to the front.
        /// </summary>
        private Aurigma.GraphicsMill.WinControls.BitmapViewer after;
        /// <summary>
        /// Raster viewer that is reloaded from the saved background file when the curve is applied;
        /// its scale factor is kept across the reload.
        /// </summary>
        private Leadtools.WinForms.RasterImageViewer Oriviwer;
        private Leadtools.WinForms.RasterImageViewer ImageThumb;
        public bool bActiveEffect = false;
        public bool bEffectsApply;
        /// <summary>
        /// Created on the first apply and reused afterwards.
        /// </summary>
        private Leadtools.Codecs.RasterCodecs _codecs;
        /// <summary>
        /// Saves the applied bitmap; created on the first apply.
        /// </summary>
        private BackgroundImageManager backgroundManager;
        private ErrorReporter errorReporter;
        private TelraTor.Class.clsGeneral objclsGeneral;
        private int _paintCurveLeft;
        private int _paintCurveRight;
        private int _paintCurveBottom;
        private int _paintCurveTop;
        private Aurigma.GraphicsMill.Transforms.FadeType transf;
        private Aurigma.GraphicsMill.Transforms.Texturize texturizetransform;
		public Aurigma.GraphicsMill.Bitmap _bitmap;
        #endregion

        /// <summary>
        /// Per-channel on/off flags passed to the Curves transform, chosen from the channel combo;
        /// null until a selection change sets them.
        /// </summary>
        private bool[] mChannelsOnFlag;
        /// <summary>
        /// Toggled by clicking the horizontal ramp. It flips which axis is mirrored in the
        /// conversions below, so plotting and mouse reading change together.
        /// </summary>
        private bool mValuesSwapped = false;
        /// <summary>
        /// Set to DraggingPoint or DrawingPen on mouse down, and back to Idle on mouse up or when a
        /// dragged point is dropped.
        /// </summary>
        private DragState _paintCurvesMode;
        private EditMode _paintCurvesDotType;
        /// <summary>
        /// Spline control points in normalized 0..1 coordinates, kept ordered by X by the insert
        /// and drag code; the default pair gives the straight identity line.
        /// </summary>
        private System.Drawing.PointF[] _paintCurvesDots = new PointF[] { new PointF(0, 0), new PointF(1, 1) };
        /// <summary>
        /// The 256-entry table that every edit writes and every paint and transform reads; here
        /// both indexes and values are used on 0..255.
        /// </summary>
        private Aurigma.GraphicsMill.Transforms.Lut _detext = new Aurigma.GraphicsMill.Transforms.Lut();
        /// <summary>
        /// Index into _paintCurvesDots of the selected point, or -1 when none is selected.
        /// </summary>
        private int _paintCurvesSelectedDot = -1;
        /// <summary>
        /// Last pen sample on the 0..255 axes, used to fill the gap when the mouse skips more than
        /// one column.
        /// </summary>
        private int _paintCurvesDrawLastX = -1;
        private int _paintCurvesDrawLastY = -1;
        /// <summary>
        /// Smoothing radius for the Reset button. The value -1 means start over, and the next click
        /// clamps it up to 20.
        /// </summary>
        private int _paintPickH = -1;
        /// <summary>
        /// Hit-test tolerance in normalized units: 0.02 of 255 is about 5 table steps on each axis.
        /// </summary>
        private const float _epsilon = 0.02f;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ImageList toolImages;
        public System.Windows.Forms.Label Label3;
        public System.Windows.Forms.Label Label2;
        public System.Windows.Forms.ComboBox ComboBoxChannel;
        public System.Windows.Forms.Label LabelChannel;
        public System.Windows.Forms.RadioButton RadioButtonPen;
        public System.Windows.Forms.RadioButton RadioButtonCurve;
        public System.Windows.Forms.PictureBox PictureBoxVerticalGradient;
        public System.Windows.Forms.PictureBox PictureBoxHorizontalGradient;
        public System.Windows.Forms.TextBox TextBoxOutput;
        public System.Windows.Forms.TextBox TextBoxInput;
        public System.Windows.Forms.PictureBox PictureBox1;
        private DevComponents.DotNetBar.ButtonX ButtonReset;
        private DevComponents.DotNetBar.ButtonX ButtonSmooth;
        #region Constructor
        /// <summary>
        /// Starts from an identity table and centres the smooth button horizontally. With the
        /// designer width of 241 and a button width of 153, the button lands at x = 44.
        /// </summary>
        public CurveEffect()
        {
            this.InitializeComponent();
 
            try
            {
                _detext.BuildIdentical(false);
                ButtonSmooth.Location = new Point((this.Width - ButtonSmooth.Width) / 2, ButtonSmooth.Location.Y);
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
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
        #endregion

        #region Curve Effect

        /// <summary>
        /// Creates the child controls, sets their layout and subscribes the paint, mouse, click and
        /// selection handlers below. The combo's item texts are the exact strings that the channel
        /// switch statements compare against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelraTor.CurveEffect));
            this.toolImages = new System.Windows.Forms.ImageList(this.components);
            this.TextBoxOutput = new System.Windows.Forms.TextBox();
            this.TextBoxInput = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.ComboBoxChannel = new System.Windows.Forms.ComboBox();
            this.LabelChannel = new System.Windows.Forms.Label();
            this.RadioButtonPen = new System.Windows.Forms.RadioButton();
            this.RadioButtonCurve = new System.Windows.Forms.RadioButton();
            this.PictureBoxVerticalGradient = new System.Windows.Forms.PictureBox();
            this.PictureBoxHorizontalGradient = new System.Windows.Forms.PictureBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.ButtonReset = new DevComponents.DotNetBar.ButtonX();
            this.ButtonSmooth = new DevComponents.DotNetBar.ButtonX();
        	((System.ComponentModel.ISupportInitialize)(this.PictureBoxVerticalGradient)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.PictureBoxHorizontalGradient)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// toolImages
        	// 
        	this.toolImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
        	this.toolImages.TransparentColor = System.Drawing.Color.Transparent;
        	this.toolImages.Images.SetKeyName(0, "");
        	this.toolImages.Images.SetKeyName(1, "");
        	// 
        	// TextBoxOutput
        	// 
        	this.TextBoxOutput.BackColor = System.Drawing.Color.LightGray;
        	this.TextBoxOutput.Location = new System.Drawing.Point(114, 286);
        	this.TextBoxOutput.Name = "TextBoxOutput";
        	this.TextBoxOutput.ReadOnly = true;
        	this.TextBoxOutput.Size = new System.Drawing.Size(32, 20);
        	this.TextBoxOutput.TabIndex = 50;
        	this.TextBoxOutput.Visible = false;
        	// 
        	// TextBoxInput
        	// 
        	this.TextBoxInput.BackColor = System.Drawing.Color.LightGray;
        	this.TextBoxInput.Location = new System.Drawing.Point(37, 285);
        	this.TextBoxInput.Name = "TextBoxInput";
        	this.TextBoxInput.ReadOnly = true;
        	this.TextBoxInput.Size = new System.Drawing.Size(32, 20);
        	this.TextBoxInput.TabIndex = 49;
        	this.TextBoxInput.Visible = false;
        	// 
        	// Label3
        	// 
        	this.Label3.AutoSize = true;
        	this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.Label3.Location = new System.Drawing.Point(70, 289);
        	this.Label3.Name = "Label3";
        	this.Label3.Size = new System.Drawing.Size(42, 13);
        	this.Label3.TabIndex = 48;
        	this.Label3.Text = "Output:";
        	this.Label3.Visible = false;
        	// 
        	// Label2
        	// 
        	this.Label2.AutoSize = true;
        	this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.Label2.Location = new System.Drawing.Point(3, 288);
        	this.Label2.Name = "Label2";
        	this.Label2.Size = new System.Drawing.Size(34, 13);
        	this.Label2.TabIndex = 47;
        	this.Label2.Text = "Input:";
        	this.Label2.Visible = false;
        	// 
        	// ComboBoxChannel
        	// 
        	this.ComboBoxChannel.BackColor = System.Drawing.SystemColors.Window;
        	this.ComboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.ComboBoxChannel.Enabled = false;
        	this.ComboBoxChannel.ItemHeight = 13;
        	this.ComboBoxChannel.Items.AddRange(new object[] {
			"All",
			"Red",
			"Green",
			"Blue"});
        	this.ComboBoxChannel.Location = new System.Drawing.Point(97, 10);
        	this.ComboBoxChannel.Name = "ComboBoxChannel";
        	this.ComboBoxChannel.RightToLeft = System.Windows.Forms.RightToLeft.No;
        	this.ComboBoxChannel.Size = new System.Drawing.Size(89, 21);
        	this.ComboBoxChannel.TabIndex = 45;
        	this.ComboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.ComboBoxChannel_SelectedIndexChanged);
        	// 
        	// LabelChannel
        	// 
        	this.LabelChannel.AutoSize = true;
        	this.LabelChannel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.LabelChannel.Location = new System.Drawing.Point(41, 12);
        	this.LabelChannel.Name = "LabelChannel";
        	this.LabelChannel.Size = new System.Drawing.Size(49, 13);
        	this.LabelChannel.TabIndex = 46;
        	this.LabelChannel.Text = "Channel:";
        	// 
        	// RadioButtonPen
        	// 
        	this.RadioButtonPen.Appearance = System.Windows.Forms.Appearance.Button;
        	this.RadioButtonPen.BackColor = System.Drawing.Color.LightGray;
        	this.RadioButtonPen.ImageIndex = 1;
        	this.RadioButtonPen.ImageList = this.toolImages;
        	this.RadioButtonPen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.RadioButtonPen.Location = new System.Drawing.Point(140, 285);
        	this.RadioButtonPen.Name = "RadioButtonPen";
        	this.RadioButtonPen.Size = new System.Drawing.Size(24, 24);
        	this.RadioButtonPen.TabIndex = 55;
        	this.RadioButtonPen.UseVisualStyleBackColor = false;
        	this.RadioButtonPen.CheckedChanged += new System.EventHandler(this.RadioButtonPen_CheckedChanged);
        	// 
        	// RadioButtonCurve
        	// 
        	this.RadioButtonCurve.Appearance = System.Windows.Forms.Appearance.Button;
        	this.RadioButtonCurve.BackColor = System.Drawing.Color.LightGray;
        	this.RadioButtonCurve.Checked = true;
        	this.RadioButtonCurve.ImageIndex = 0;
        	this.RadioButtonCurve.ImageList = this.toolImages;
        	this.RadioButtonCurve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.RadioButtonCurve.Location = new System.Drawing.Point(110, 285);
        	this.RadioButtonCurve.Name = "RadioButtonCurve";
        	this.RadioButtonCurve.Size = new System.Drawing.Size(24, 23);
        	this.RadioButtonCurve.TabIndex = 54;
        	this.RadioButtonCurve.TabStop = true;
        	this.RadioButtonCurve.UseVisualStyleBackColor = false;
        	this.RadioButtonCurve.CheckedChanged += new System.EventHandler(this.RadioButtonCurve_CheckedChanged);
        	// 
        	// PictureBoxVerticalGradient
        	// 
        	this.PictureBoxVerticalGradient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.PictureBoxVerticalGradient.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PictureBoxVerticalGradient.Location = new System.Drawing.Point(10, 41);
        	this.PictureBoxVerticalGradient.Name = "PictureBoxVerticalGradient";
        	this.PictureBoxVerticalGradient.Size = new System.Drawing.Size(16, 210);
        	this.PictureBoxVerticalGradient.TabIndex = 52;
        	this.PictureBoxVerticalGradient.TabStop = false;
        	this.PictureBoxVerticalGradient.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxVerticalGradient_Paint);
        	// 
        	// PictureBoxHorizontalGradient
        	// 
        	this.PictureBoxHorizontalGradient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.PictureBoxHorizontalGradient.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PictureBoxHorizontalGradient.Location = new System.Drawing.Point(30, 257);
        	this.PictureBoxHorizontalGradient.Name = "PictureBoxHorizontalGradient";
        	this.PictureBoxHorizontalGradient.Size = new System.Drawing.Size(199, 20);
        	this.PictureBoxHorizontalGradient.TabIndex = 51;
        	this.PictureBoxHorizontalGradient.TabStop = false;
        	this.PictureBoxHorizontalGradient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBoxHorizontalGradient_MouseDown);
        	this.PictureBoxHorizontalGradient.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxHorizontalGradient_Paint);
        	// 
        	// PictureBox1
        	// 
        	this.PictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.PictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PictureBox1.Location = new System.Drawing.Point(29, 41);
        	this.PictureBox1.Name = "PictureBox1";
        	this.PictureBox1.Size = new System.Drawing.Size(200, 210);
        	this.PictureBox1.TabIndex = 44;
        	this.PictureBox1.TabStop = false;
        	this.PictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseMove);
        	this.PictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseDown);
        	this.PictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox1_Paint);
        	this.PictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseUp);
        	// 
        	// ButtonReset
        	// 
        	this.ButtonReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.ButtonReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
        	this.ButtonReset.Enabled = false;
        	this.ButtonReset.Location = new System.Drawing.Point(170, 286);
        	this.ButtonReset.Name = "ButtonReset";
        	this.ButtonReset.Size = new System.Drawing.Size(55, 23);
        	this.ButtonReset.TabIndex = 56;
        	this.ButtonReset.Text = "Reset";
        	this.ButtonReset.Click += new System.EventHandler(this.ButtonReset_Click);
        	// 
        	// ButtonSmooth
        	// 
        	this.ButtonSmooth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.ButtonSmooth.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
        	this.ButtonSmooth.Location = new System.Drawing.Point(55, 318);
        	this.ButtonSmooth.Name = "ButtonSmooth";
        	this.ButtonSmooth.Size = new System.Drawing.Size(153, 26);
        	this.ButtonSmooth.TabIndex = 57;
        	this.ButtonSmooth.Text = "Smooth the Curves";
        	this.ButtonSmooth.Click += new System.EventHandler(this.ButtonSmooth_Click);
        	// 
        	// CurveEffect
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.BackColor = System.Drawing.Color.White;
        	this.Controls.Add(this.ButtonSmooth);
        	this.Controls.Add(this.ButtonReset);
        	this.Controls.Add(this.RadioButtonPen);
        	this.Controls.Add(this.RadioButtonCurve);
        	this.Controls.Add(this.PictureBoxVerticalGradient);
        	this.Controls.Add(this.PictureBoxHorizontalGradient);
        	this.Controls.Add(this.TextBoxOutput);
        	this.Controls.Add(this.TextBoxInput);
        	this.Controls.Add(this.Label3);
        	this.Controls.Add(this.Label2);
        	this.Controls.Add(this.ComboBoxChannel);
        	this.Controls.Add(this.LabelChannel);
        	this.Controls.Add(this.PictureBox1);
        	this.Name = "CurveEffect";
        	this.Size = new System.Drawing.Size(241, 354);
        	((System.ComponentModel.ISupportInitialize)(this.PictureBoxVerticalGradient)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.PictureBoxHorizontalGradient)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #region Properties and methods of IBitmapPropertyPage and ITransformPropertyPage

        /// <summary>
        /// Setting the bitmap re-runs InitializeUI, which resets the channel choice to the first
        /// entry.
        /// </summary>
        public Aurigma.GraphicsMill.Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }

            set
            {
                _bitmap = value;
                InitializeUI();
            }
        }

        /// <summary>
        /// Each read wraps the current table in a new ApplyLut, so it reflects all edits made up to
        /// that moment.
        /// </summary>
        public Aurigma.GraphicsMill.Transforms.BitmapTransform Transform
        {
            get
            {
                return new Aurigma.GraphicsMill.Transforms.ApplyLut(this._detext);
            }
        }

        public string Title
        {
            get
            {
                return "Curves";
            }
        }
        #endregion Curve Effet

        #region Private Functions
        /// <summary>
        /// Mirrors the combo's enabled state on its label and selects index 0, "All". A change of
        /// index raises the selection handler, which reads the before viewer.
        /// </summary>
        private void InitializeUI()
        {
            try
            {
                this.LabelChannel.Enabled = ComboBoxChannel.Enabled;
                ComboBoxChannel.SelectedIndex = 0;
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Maps between a plot column and a table index in either direction, since the mapping is
        /// its own inverse. Unswapped, 40 stays 40; swapped, 40 becomes 215.
        /// </summary>
        private int ConvertAxisXAddition(int value)
        {
            try
            {
                if (this.mValuesSwapped)
                {
                    return (255 - value);
                }
                else
                {
                    return value;
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
                return 0;
            }
        }
        /// <summary>
        /// Maps between a plot row and a table value. Unswapped, the axis is flipped so that value
        /// 0 sits on the bottom row: value 40 draws at row 215, and a click on row 215 reads back
        /// 40. Swapped, the value passes through unchanged.
        /// </summary>
        private int ConvertAxisYAddition(int value)
        {
            try
            {
                if (this.mValuesSwapped)
                {
                    return (value);
                }
                else
                {
                    return (255 - value);
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
                return 0;
            }
        }
        /// <summary>
        /// Works like the Addition pair but on a 0..204 scale. Unswapped, X passes through and
        /// ConvertAxisYSubtraction draws value 100 at row 104.
        /// </summary>
        private int ConvertAxisXSubtraction(int value)
        {
            try
            {
                if (this.mValuesSwapped)
                {
                    // Swapped, value 4 maps to 200 and 200 maps back to 4, so this is also its own
                    // inverse.
                    return (204 - value);
                }
                else
                {
                    return (value);
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
                return 0;
            }
        }
        /// <summary>
        /// Applying this twice returns the input, so the same call serves for drawing and for
        /// reading a position back.
        /// </summary>
        private int ConvertAxisYSubtraction(int value)
        {
            try
            {
                if (this.mValuesSwapped)
                {
                    return (value);
                }
                else
                {
                    return (204 - value);
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
                return 0;
            }
        }
        #endregion
        #region PictureBox1
        /// <summary>
        /// Redraws the whole plot: a dashed grid, one dot per table entry, and then, in Curve mode,
        /// the control points with the selected one filled.
        /// </summary>
        private void PictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                e.Graphics.Clear(Color.WhiteSmoke);

                //draw dotted lines
                Pen dashedpen = new Pen(Color.FromArgb(255, 51, 51, 51), 1);
                dashedpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Grid lines at 50, 101 and 152 on each axis split the 0..255 range into roughly
                // equal quarters.
                e.Graphics.DrawLine(dashedpen, 0, 50, 255, 50);
                e.Graphics.DrawLine(dashedpen, 0, 101, 255, 101);
                e.Graphics.DrawLine(dashedpen, 0, 152, 255, 152);
                e.Graphics.DrawLine(dashedpen, 50, 0, 50, 255);
                e.Graphics.DrawLine(dashedpen, 101, 0, 101, 255);
                e.Graphics.DrawLine(dashedpen, 152, 0, 152, 255);

                //draw curve function
                int i;
                Pen blackPen = new Pen(System.Drawing.Color.Black, 1);
                var brush = new System.Drawing.SolidBrush(Color.Black);
                // All LUT indexes 0..255 are plotted, one pixel each, through the 0..255 mapping.
                for (i = 0; i <= 255; i++)
                {
                    // Example, unswapped: entry 64 holding 128 is drawn at column 64, row 127.
                    e.Graphics.FillRectangle(brush, ConvertAxisXAddition(i), ConvertAxisYAddition(_detext[i]), 1, 1);
                }

                #region MyRegion
                // Control points are drawn only in Curve mode; in Pen mode only the table is
                // shown.
                if (this._paintCurvesDotType == EditMode.Curve)
                {
                    for (i = 0; i <= this._paintCurvesDots.Length - 1; i++)
                    {
                        // Points are scaled from 0..1 back to 0..255 and then passed through the
                        // same mapping as the table, so they sit on the plotted line. A point at
                        // (0.5, 0.25) lands at column 128, row 191 unswapped.
                        int x = ConvertAxisXAddition(Convert.ToInt32(_paintCurvesDots[i].X * 255));
                        int y = ConvertAxisYAddition(Convert.ToInt32(_paintCurvesDots[i].Y * 255));
                        if (i == this._paintCurvesSelectedDot)
                        {
                            // The selected point is a filled 2x2 block and the others are 1x1
                            // outlines, both offset two pixels up and left of the point.
                            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.BlueViolet), new Rectangle(x - 2, y - 2, 2, 2));
                        }
                        else
                        {
                            e.Graphics.DrawRectangle(blackPen, new Rectangle(x - 2, y - 2, 1, 1));
                        }
                    }
                }
                #endregion
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        #endregion
        #region PictureBoxHorizontalGradient
        /// <summary>
        /// Paints the input ramp under the plot in the colour of the selected channel, then a white
        /// box with two triangles whose fill shows the current axis direction.
        /// </summary>
        private void PictureBoxHorizontalGradient_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                int value;
                Pen grayPen;
            
                
                #region  Gradient At Base
                // Cases match the combo's item text; any text not listed, including "All", gets a
                // grey ramp.
                switch (this.ComboBoxChannel.Text)
                {
                    case "Red":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                // The ramp follows the X mapping, so it runs from dark to light
                                // left to right when unswapped and reverses when swapped.
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, 0, 0));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    case "Green":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, value, 0));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    case "Blue":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, 0, value));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    case "Magenta":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, value, value));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    case "Yellow":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, 0, value));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    case "Cyan":
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, value, 0));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                    default:
                        {
                            for (int x = 0; x <= 255; x++)
                            {
                                value = ConvertAxisXAddition(x);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, value, value));
                                e.Graphics.DrawLine(grayPen, x, 0, x, 11);
                            }
                        }
                        break;
                }

                #endregion

            // Smoothing is turned off so that the box and the marker triangles draw with hard
            // edges.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            var brush = new System.Drawing.SolidBrush(Color.White);
            // The white box covers columns 93 to 113 and hides that part of the ramp. A click
            // anywhere on this ramp, not only on the box, toggles the direction in
            // PictureBoxHorizontalGradient_MouseDown.
            e.Graphics.FillRectangle(brush, new Rectangle(93, 0, 21, 12));

            //Base Border Line
            Pen borderPen = new Pen(System.Drawing.Color.Black);
            e.Graphics.DrawLine(borderPen, 93, 0, 93, 11);
            e.Graphics.DrawLine(borderPen, 103, 0, 103, 11);
            e.Graphics.DrawLine(borderPen, 113, 0, 113, 11);

            //Base Alignment Line
            var blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            // When swapped, the left-pointing triangle is filled; when unswapped, the
            // right-pointing one is filled.
            if (this.mValuesSwapped)
            {
                e.Graphics.FillPolygon(blackBrush, new Point[] { new Point(100, 1), new Point(100, 11), new Point(95, 6) });
                e.Graphics.DrawPolygon(borderPen, new Point[] { new Point(106, 2), new Point(106, 10), new Point(110, 6) });
            }
            else
            {
                e.Graphics.DrawPolygon(borderPen, new Point[] { new Point(100, 2), new Point(100, 10), new Point(96, 6) });
                e.Graphics.FillPolygon(blackBrush, new Point[] { new Point(106, 1), new Point(106, 11), new Point(111, 6) });
            }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        #endregion
        #region PictureBoxVerticalGradient
        /// <summary>
        /// Paints the output ramp beside the plot using the Y mapping. Unswapped, it is light at
        /// the top and dark at the bottom, matching how table values are plotted.
        /// </summary>
        private void PictureBoxVerticalGradient_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                int value;
                Pen grayPen;
                switch (this.ComboBoxChannel.Text)
                {
                    case "Red":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, 0, 0));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    case "Green":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, value, 0));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    case "Blue":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, 0, value));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    case "Magenta":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(0, value, value));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    case "Yellow":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, 0, value));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    case "Cyan":
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, value, 0));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                    default:
                        {
                            for (int y = 0; y <= 255; y++)
                            {
                                value = ConvertAxisYAddition(y);
                                grayPen = new Pen(System.Drawing.Color.FromArgb(value, value, value));
                                e.Graphics.DrawLine(grayPen, 0, y, 11, y);
                            }
                        }
                        break;
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        #endregion

        #region Mouse Methods
        /// <summary>
        /// Starts an edit. In Curve mode it selects the point under the cursor, or inserts a new
        /// one in the segment containing the click, and begins dragging. In Pen mode it writes the
        /// clicked table entry and starts a stroke.
        /// </summary>
        private void PictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                PictureBox1.Focus();
                if (this._paintCurvesDotType == EditMode.Curve)
                {
                    // select a point of the curve
                    _paintCurvesSelectedDot = GetPointOfCurve(e.X, e.Y);

                    // No hit, so the code looks for the pair of neighbours whose X values bracket
                    // the click strictly. A click exactly on a point's X, or outside 0..1, inserts
                    // nothing and starts no drag.
                    if (_paintCurvesSelectedDot == -1) 	// no point is selected, search for another position
                    {
                        int x = this.ConvertAxisXAddition(e.X);
                        int y = this.ConvertAxisYAddition(e.Y);

                        int i;
                        float xf = Convert.ToSingle(x) / 255;
                        float yf = Convert.ToSingle(y) / 255;
                        for (i = 0; i <= this._paintCurvesDots.Length - 2; i++)
                        {
                            if (xf > this._paintCurvesDots[i].X)
                            {
                                if (xf < _paintCurvesDots[i + 1].X)
                                {
                                    this._paintCurvesSelectedDot = i + 1;
                                    break;
                                }
                            }
                        }
                        if (this._paintCurvesSelectedDot != -1) 	// dot found
                        {
                            // Example: with points (0,0),(1,1), a click at column 128, row 64
                            // unswapped gives (0.502, 0.749) and selects index 1. The array grows
                            // to three and (1,1) shifts to index 2, giving
                            // (0,0),(0.502,0.749),(1,1).
                            PointF[] newdots = new PointF[_paintCurvesDots.Length + 1];
                            _paintCurvesDots.CopyTo(newdots, 0);
                            _paintCurvesDots = newdots;
                            // The shift walks from the end down to the selected index, so no point
                            // is overwritten before it has been moved.
                            for (i = 1; i <= this._paintCurvesDots.Length - this._paintCurvesSelectedDot; i++)
                            {
                                _paintCurvesDots[_paintCurvesDots.Length - i] = _paintCurvesDots[_paintCurvesDots.Length - i - 1];
                            }
                            _paintCurvesDots[_paintCurvesSelectedDot] = new PointF(xf, yf);
                            // The table is rebuilt at once so the new point shows on the plot and
                            // the drag continues from it.
                            _detext.BuildFromSpline(_paintCurvesDots, false);
                            this._paintCurvesMode = DragState.DraggingPoint;
                            this.PictureBox1.Cursor = Cursors.SizeAll;
                            this.PictureBox1.Refresh();
                        }
                    }
                    else
                    {
                        // Hit on an existing point: it is selected and dragged without changing
                        // the table yet.
                        this._paintCurvesMode = DragState.DraggingPoint;
                        this.PictureBox1.Refresh();
                    }
                }
                else // draw a curve
                {
                    this._paintCurvesMode = DragState.DrawingPen;
                    // The first pen sample sets one table entry and is remembered for gap filling
                    // in MouseMove. _paintPickH is reset so the next Reset click restarts at
                    // radius 20.
                    int x = ConvertAxisXAddition(e.X);
                    int y = ConvertAxisYAddition(e.Y);
                    this._paintCurvesDrawLastX = x;
                    this._paintCurvesDrawLastY = y;
                    this._detext[x] = y;
                    this._paintPickH = -1;
                    this.PictureBox1.Refresh();
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Tracks the cursor. It updates the input and output percentage boxes, then moves or drops
        /// the dragged control point, draws with the pen, or sets the hover cursor, depending on
        /// mode and state.
        /// </summary>
        private void PictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                NumberFormatInfo nfi = new NumberFormatInfo();
                // Percentages come from the raw pixel position rather than the swapped mapping:
                // column 128 gives round(50.2) = 50%. Values are clamped to 0..100.
                this.TextBoxInput.Text = Convert.ToString(Math.Max(0, Math.Min(100, Math.Round(Convert.ToSingle(e.X) / 255 * 100))), nfi) + "%";
                this.TextBoxOutput.Text = Convert.ToString(Math.Max(0, Math.Min(100, Math.Round(Convert.ToSingle(255 - e.Y) / 255 * 100))), nfi) + "%";
                if (this._paintCurvesDotType == EditMode.Curve)
                {
                    if (this._paintCurvesMode == DragState.DraggingPoint)
                    {
                        // Both coordinates are clamped to 0..255 before being normalized, so
                        // dragging past the plot edge pins the point to that edge.
                        int x = Math.Max(0, Math.Min(255, this.ConvertAxisXAddition(e.X)));
                        int y = Math.Max(0, Math.Min(255, ConvertAxisYAddition(e.Y)));
                        float xf = Convert.ToSingle(Math.Max(0, x)) / 255;
                        // Despite its name, newy holds the normalized X, and yff holds the
                        // normalized Y.
                        float newy = Convert.ToSingle(Math.Min(1, xf));
                        xf = Convert.ToSingle(Math.Max(0, y)) / 255;
                        float yff = Convert.ToSingle(Math.Min(1, xf));
                        // The first and last points keep their X at 0 and 1 and move only
                        // vertically, so they stay on the left and right edges of the curve.
                        if (this._paintCurvesSelectedDot == 0)
                        {
                            this._paintCurvesDots[0].Y = yff;
                        }
                        else if (this._paintCurvesSelectedDot == this._paintCurvesDots.Length - 1)
                        {
                            _paintCurvesDots[_paintCurvesDots.Length - 1].Y = yff;
                        }
                        else
                        {
                            // An inner point moves only while its new X stays strictly between its
                            // neighbours' X values, which keeps the points ordered for
                            // BuildFromSpline.
                            if (newy > _paintCurvesDots[_paintCurvesSelectedDot - 1].X)
                            {
                                if (newy < _paintCurvesDots[_paintCurvesSelectedDot + 1].X)
                                {
                                    _paintCurvesDots[_paintCurvesSelectedDot].X = newy;
                                    _paintCurvesDots[_paintCurvesSelectedDot].Y = yff;
                                    _detext.BuildFromSpline(_paintCurvesDots, false);
                                    this.PictureBox1.Refresh();
                                    return;
                                }
                            }
                            // Dragging past a neighbour removes the point: later points shift down
                            // one place, the array shrinks by one, the selection is cleared and
                            // dragging stops. For example, dragging index 1 of three points past
                            // index 2 leaves only the two end points.
                            int i;
                            for (i = _paintCurvesSelectedDot; i <= this._paintCurvesDots.Length - 2; i++)
                            {
                                _paintCurvesDots[i] = this._paintCurvesDots[i + 1];
                            }
                            PointF[] newdots = new PointF[this._paintCurvesDots.Length - 2 + 1];
                            Array.Copy(this._paintCurvesDots, 0, newdots, 0, newdots.Length);
                            _paintCurvesDots = newdots;
                            this._paintCurvesSelectedDot = -1;
                            this._paintCurvesMode = DragState.Idle;
                        }
                        // Reached for end points and after a removal; the table is rebuilt from
                        // the current points.
                        _detext.BuildFromSpline(_paintCurvesDots, false);
                        this.PictureBox1.Refresh();
                    }
                    else
                    {
                        // When not dragging, the cursor shows whether a mouse down here would grab
                        // an existing point.
                        if (this.GetPointOfCurve(e.X, e.Y) != -1)
                        {
                            this.PictureBox1.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        }
                        else
                        {
                            this.PictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
                        }
                    }
                }
                else
                {
                    this.PictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
                    if (_paintCurvesMode == DragState.DrawingPen)
                    {
                        int x = Math.Max(0, Math.Min(255, this.ConvertAxisXAddition(e.X)));
                        int y = Math.Max(0, Math.Min(255, this.ConvertAxisYAddition(e.Y)));
                        // Each pen sample sets one table entry. When the mouse has skipped
                        // columns, the entries between this sample and the previous one are filled
                        // along a straight line.
                        _detext[x] = y;
                        int tmp;
                        if ((Math.Abs(x - this._paintCurvesDrawLastX) > 1))
                        {
                            int xmin;
                            int ymin;
                            int xmax;
                            int ymax;
                            if (x < _paintCurvesDrawLastX)
                            {
                                xmin = x;
                                ymin = y;
                                xmax = _paintCurvesDrawLastX;
                                ymax = _paintCurvesDrawLastY;
                            }
                            else
                            {
                                xmax = x;
                                ymax = y;
                                xmin = _paintCurvesDrawLastX;
                                ymin = _paintCurvesDrawLastY;
                            }
                            // Example: a previous sample of (10, 100) and a current one of (14,
                            // 120) fill entries 11, 12 and 13 with 105, 110 and 115.
                            for (tmp = xmin + 1; tmp <= xmax - 1; tmp++)
                            {
                                _detext[tmp] = Convert.ToInt32(Math.Round((Convert.ToSingle(tmp - xmin) / Convert.ToSingle(xmax - xmin) * Convert.ToSingle(ymax - ymin) + Convert.ToSingle(ymin))));
                            }
                        }
                        // Stored after filling so the next move interpolates from this sample.
                        this._paintCurvesDrawLastX = x;
                        this._paintCurvesDrawLastY = y;
                        this.PictureBox1.Refresh();
                    }
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Ends any drag or pen stroke and rebuilds the preview image from the current table.
        /// </summary>
        private void PictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                _paintCurvesMode = DragState.Idle;
                this.UpdatePaintValues();
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Delete removes the selected control point when no drag is in progress, shifting later
        /// points down one place and rebuilding the table.
        /// </summary>
        private void PictureBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (_paintCurvesSelectedDot != -1)
                    {
                        int i;
                        if (this._paintCurvesMode != DragState.DraggingPoint)
                        {
                            for (i = _paintCurvesSelectedDot; i <= this._paintCurvesDots.Length - 2; i++)
                            {
                                this._paintCurvesDots[i] = this._paintCurvesDots[i + 1];
                            }
                            PointF[] newdots = new PointF[this._paintCurvesDots.Length - 2 + 1];
                            Array.Copy(this._paintCurvesDots, 0, newdots, 0, newdots.Length);
                            _paintCurvesDots = newdots;
                            _detext.BuildFromSpline(_paintCurvesDots, false);
                            PictureBox1.Refresh();
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Hit-tests a plot pixel against the control points. The pixel is mapped and normalized,
        /// and the first point within _epsilon on both axes wins. Unswapped, pixel (128, 128)
        /// becomes (0.502, 0.498), which hits a point at (0.5, 0.5). A logged exception also yields
        /// -1.
        /// </summary>
        private int GetPointOfCurve(int x, int y)
        {
            try
            {
                // returns -1 if no point is selected
                int i;
                float newXAxis = Convert.ToSingle(this.ConvertAxisXAddition(x)) / 255;
                float newYAxis = Convert.ToSingle(this.ConvertAxisYAddition(y)) / 255;
                for (i = 0; i <= this._paintCurvesDots.Length - 1; i++)
                {
                    if ((Math.Abs(this._paintCurvesDots[i].X - newXAxis) < _epsilon))
                    {
                        if (Math.Abs(this._paintCurvesDots[i].Y - newYAxis) < _epsilon)
                        {
                            return i;
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
            return -1;
        }
        /// <summary>
        /// Any click on the horizontal ramp flips the axis direction and repaints both ramps and
        /// the plot. The table itself is unchanged; only how it is drawn and how clicks map into it
        /// changes.
        /// </summary>
        private void PictureBoxHorizontalGradient_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                this.mValuesSwapped = !this.mValuesSwapped;
                this.PictureBoxHorizontalGradient.Refresh();
                this.PictureBoxVerticalGradient.Refresh();
                PictureBox1.Refresh();
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Switching to Curve mode disables the Reset button and turns the freehand table back into
        /// spline points, so later point edits start from a smoothed approximation of what was
        /// drawn.
        /// </summary>
        private void RadioButtonCurve_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_paintCurvesDotType != EditMode.Curve)
                {
                    this._paintCurvesDotType = EditMode.Curve;
                    this.ButtonReset.Enabled = false;
                    this.FreeHandToSplines();
                    PictureBox1.Refresh();
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Switching to Pen mode enables the Reset button, which smooths the drawn table, and
        /// restarts its radius sequence.
        /// </summary>
        private void RadioButtonPen_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_paintCurvesDotType != EditMode.Pen)
                {
                    this._paintCurvesDotType = EditMode.Pen;
                    this.ButtonReset.Enabled = true;
                    this._paintPickH = -1;
                    PictureBox1.Refresh();
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Smooths the table with a growing radius. Starting from -1, the radius becomes 20 (-1 +
        /// round(-1.25) = -2, clamped up). It then becomes 45 (20 + 25), then 70, and stays at 70
        /// because anything larger is clamped.
        /// </summary>
        private void ButtonReset_Click(object sender, EventArgs e)
        {
            try
            {
                _paintPickH += Convert.ToInt32(Math.Round(_paintPickH * 1.25));
                this._paintPickH = Math.Min(70, Math.Max(20, this._paintPickH));
                this.Soft(this._paintPickH);
                PictureBox1.Refresh();
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Gaussian-smooths the whole table with a kernel of 2*ray+1 taps and a spread of ray/3
        /// rounded to an integer; ray 30 gives 61 taps and a spread of 10. Values past either end
        /// are extrapolated along the slope of the first or last ray entries. Callers here pass 30
        /// or a radius from 20 to 70.
        /// </summary>
        private void Soft(long ray)
        {
            try
            {
                float[] Noyau = new float[Convert.ToInt32(ray * 2L) + 1];
                float E = Convert.ToInt32(ray / 3.0);
                float S = 0f;
                int i = 0;
                while (i <= Convert.ToInt32(ray * 2L))
                {
                    // The constant factor has no effect on the result, because each output is
                    // divided by the kernel sum S.
                    Noyau[i] = Convert.ToSingle(((1.0 / (2.0 * ((double)Math.PI) * (E * E))) * Math.Exp(-System.Convert.ToDouble(((i - ray) * (i - ray))) / (2.0 * E * E))));
                    S += Noyau[i];
                    i += 1;
                }
                //Process borders
                float oleft = Convert.ToSingle((_detext[Convert.ToInt32(ray)] - _detext[0])) / ray;
                // These are slopes over the first and last ray entries. With ray 30, entry 0 at 0
                // and entry 30 at 60 give a left slope of 2, so position -5 is taken as -10.
                float oright = Convert.ToSingle((_detext[255] - _detext[Convert.ToInt32(255L - ray)])) / ray;
                // Results go into a separate array, so every output is computed from the
                // unsmoothed table.
                int[] tmp = new int[256];
                float ponder;
                int position;
                {
                    for (int i1 = 0; i1 <= 255; i1++)
                    {
                        ponder = 0f;
                        position = 0;
                        while (position <= Convert.ToInt32(ray * 2L))
                        {
                            // The tap position maps to table index i1 + position - ray, which
                            // centres the kernel on i1; at i1 = 0 with ray 30, it spans -30 to 30.
                            int tmpcoord = Convert.ToInt32(i1 + position - ray);
                            if (tmpcoord < 0)
                            {
                                // Left of the table: extend from entry 0 along the left slope.
                                ponder += Noyau[position] * (_detext[0] + tmpcoord * oleft);
                            }
                            else if (tmpcoord > 255)
                            {
                                // Right of the table: extend from entry 255 along the right slope.
                                ponder += Noyau[position] * (_detext[255] + (tmpcoord - 255) * oright);
                            }
                            else
                            {
                                ponder += Noyau[position] * _detext[tmpcoord];
                            }
                            position += 1;
                        }
                        // Each result is rounded and clamped to 0..255, and the whole array is
                        // written back only after every entry is done.
                        tmp[i1] = Convert.ToInt32(Math.Min(Math.Max(Math.Round((ponder / S)), 0), 255));
                    }
                }
                _detext.BuildFromArray(tmp);
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Smooths the table with radius 30, then samples it at 0, 31, 63, 95, 127, 159, 191, 223
        /// and 255 to make nine evenly spread spline points, and rebuilds the table from them.
        /// </summary>
        private void FreeHandToSplines()
        {
            try
            {
                Soft(30);
                var newDotsCollection = new ArrayList();
                int i = newDotsCollection.Add(new PointF(0, Convert.ToSingle(_detext[0]) / 255));
                for (i = 31; i <= 223; i += 32)
                    newDotsCollection.Add(new PointF(Convert.ToSingle(i) / 255, (Convert.ToSingle(_detext[i]) / 255)));
                // The last point is fixed at X = 1 and the first at X = 0, so the spline covers
                // the full input range.
                newDotsCollection.Add(new PointF(1, Convert.ToSingle(_detext[255]) / 255));

                this._paintCurvesDots = new PointF[newDotsCollection.Count - 1 + 1];
                for (i = 0; i <= this._paintCurvesDots.Length - 1; i++)
                {
                    this._paintCurvesDots[i] = (PointF)newDotsCollection[i];
                }

                _detext.BuildFromSpline(_paintCurvesDots, false);
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Sets the channel flags used by both Curves transforms. Named channels turn on one flag:
        /// Red sets the third of three and Blue the first. The default case, which covers All,
        /// reads before.Bitmap, so SetControls must already have set that viewer: RGB gets three
        /// flags, CMYK four and anything else one.
        /// </summary>
        private void ComboBoxChannel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (this.ComboBoxChannel.Text)
                {
                    case "Red":
                        this.mChannelsOnFlag = new[] { false, false, true };
                        break;
                    case "Green":
                        this.mChannelsOnFlag = new[] { false, true, false };
                        break;
                    case "Blue":
                        this.mChannelsOnFlag = new[] { true, false, false };
                        break;
                    case "Magenta":
                        this.mChannelsOnFlag = new[] { false, true, false, false };
                        break;
                    case "Cyan":
                        this.mChannelsOnFlag = new[] { false, false, true, false };
                        break;
                    case "Yellow":
                        this.mChannelsOnFlag = new[] { false, false, false, true };
                        break;
                    case "Black":
                        this.mChannelsOnFlag = new[] { true, false, false, false };
                        break;
                    default:
                        if (this.before.Bitmap.IsRgb) this.mChannelsOnFlag = new[] { true, true, true };
                        else if (this.before.Bitmap.IsCmyk) this.mChannelsOnFlag = new[] {true, true, true, true};
                        else this.mChannelsOnFlag = new[] {true};
                        break;
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Rebuilds the preview. It clones the stored source, shrinks the clone to a sixth of the
        /// before bitmap's size (1200 x 900 becomes 200 x 150 by integer division), applies the
        /// current curve and swaps the result into the after viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap paintCurveBackImage;
                Aurigma.GraphicsMill.Bitmap paintCurveBackImageLOC = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                paintCurveBackImage = paintCurveBackImageLOC;

                paintCurveBackImage.Transforms.Resize(before.Bitmap.Width / 6, before.Bitmap.Height / 6);
                if (this.Doeffect(ref paintCurveBackImage))
                {
                    // The previous preview is disposed before the new one takes its place, so
                    // afterimage holds one preview at a time.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    // The resized and transformed clone becomes the new preview and is handed to
                    // the after viewer.
                    afterimage = paintCurveBackImage;
                    if (afterimage != null)
                        after.Bitmap = afterimage;
                    after.Invalidate();
                }
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
        /// <summary>
        /// Applies the curve to the bitmap passed in, changing it in place without reassigning the
        /// reference. The points come from LutToDots, one per table entry, so the transform follows
        /// the table exactly rather than the sparse control points.
        /// </summary>
        protected bool Doeffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                //Apply effects
                var curvesTransf = new Aurigma.GraphicsMill.Transforms.Curves(mChannelsOnFlag, this.LutToDots());

                // The Curves transform is built from every _detext entry and mChannelsOnFlag.
                // Errors are logged and true is still returned, so UpdatePaintValues
                // swaps in the bitmap either way.
                curvesTransf.ApplyTransform(effectedImage);
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
            return true;
        }
        /// <summary>
        /// Connects the editor to an image and its viewers, and must run before the preview, the
        /// channel choice or the apply button can work. The given bitmap is stored as the source
        /// and a clone as the first preview. Selecting the first channel sets the flags, and
        /// UpdatePaintValues shows the initial preview.
        /// </summary>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap afterImage = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                originalimage = newImage;
                afterimage = afterImage;
                before = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                before = beforeViewer;
                after = new Aurigma.GraphicsMill.WinControls.BitmapViewer();

                after = afterViewer;
                after.BringToFront();
                bActiveEffect = true;
                Oriviwer = rstrOriginal;
              
                ImageThumb = rstrThumb;

                ComboBoxChannel.Visible = true;
                ComboBoxChannel.Enabled = true;
                // Must follow the before assignment, because a change of index runs the selection
                // handler, whose default case reads before.Bitmap.
                ComboBoxChannel.SelectedIndex = 0;
                UpdatePaintValues();

            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Applies the current curve to the full-size before bitmap, saves it as the background
        /// image and reloads that file into the raster viewer and its thumbnail.
        /// </summary>
        private void ButtonSmooth_Click(object sender, EventArgs e)
        {
            try
            {
                //Apply effects
                var curvesTransf = new Aurigma.GraphicsMill.Transforms.Curves(mChannelsOnFlag, this.LutToDots());
                // The same 256-point curve as the preview is used here, so the applied result
                // matches what the after viewer showed, at full size.
                curvesTransf.ApplyTransform(before.Bitmap);

                bEffectsApply = true;
                // The background manager and the codecs are created on first use and kept for
                // later applies.
                if (backgroundManager == null) backgroundManager = new BackgroundImageManager();

                string sPath = backgroundManager.EnsureWorkingFolder();

                backgroundManager.SaveBackgroundBitmap(before.Bitmap);
                AppState.IsProcessing = false;
                PictureBox1.Refresh();
                if (_codecs == null)
                {
                    RasterCodecs.Startup();

                    _codecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // The viewer's zoom is saved and restored so that reloading the image does not
                // change it.
                double scale = Oriviwer.ScaleFactor;
                Oriviwer.Image = _codecs.Load(PowerStudio.sBackImageFile);
                Oriviwer.ScaleFactor = scale;

                // The thumbnail receives a clone of the reloaded image; ResizeImage and
                // SetTransparent are then called with the thumbnail and the main viewer.
                ImageThumb.Image = Oriviwer.Image.Clone();
                if (Oriviwer.FloaterVisible) Oriviwer.FloaterImage = null;
                Oriviwer.Image.MakeRegionEmpty();
                if (objclsGeneral == null) objclsGeneral = new TelraTor.Class.clsGeneral();
                objclsGeneral.ResizeImage(this.ImageThumb.Image, Oriviwer.Image);
                objclsGeneral.SetTransparent(Oriviwer, ImageThumb);
                before.Focus();

                // Writes an entry marker and a separator to the second logger after the apply
                // finishes.
                values();
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }

        /// <summary>
        /// Expands the table into 256 normalized points, one per entry; entry 255 holding 128
        /// becomes (1, 0.502). Both Curves transforms use these instead of the control points, so
        /// Pen edits are applied as well.
        /// </summary>
        private PointF[] LutToDots()
        {
            PointF[] dots = new PointF[256];
            for (int i = 0; i <= 255; i++)
            {
                dots[i] = new PointF(Convert.ToSingle(i) / 255, Convert.ToSingle(_detext[i]) / 255);
            }
            return dots;
        }

        /// <summary>
        /// Writes an Enter message inside an EnterMethod scope named Value, then a separator, to
        /// the second logger.
        /// </summary>
        private void values()
        {
            try
            {
                using (AppState.Logger2.EnterMethod("Value"))
                {
                    AppState.Logger2.LogMessage("Enter");
                }
                AppState.Logger2.LogSeparator();
            }
            catch (Exception _ex)
            {
                AppState.Logger.LogError(_ex.ToString());
            }
        }
    }
}
