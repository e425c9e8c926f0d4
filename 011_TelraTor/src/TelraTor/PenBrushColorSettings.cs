/*
 * A Windows Forms user control for editing the pen and the fill of the first visual object on the
 * current designer of a MultiLayerViewer. On load, LoadSelectedObjectSettings copies that object's
 * pen width, pen color and alpha, and brush kind (solid, linear gradient or none) into the input
 * controls. After that, each control's change handler calls ApplySettings, which rebuilds the pen
 * and brush from the control values and saves an undo state. The _allowUpdate flag is cleared
 * while loading, so the change events fired by filling the controls do not write back into the
 * object. Every handler catches exceptions, logs them and then dumps the current control values
 * through LogSettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Support;


namespace TelraTor
{
    public sealed class PenBrushColorSettings : System.Windows.Forms.UserControl
    {
        #region Variables
        /// <summary>
        /// RGB of the solid fill colour. ApplySettings combines these with PenBrush1Alpha, so the
        /// alpha is never cached here.
        /// </summary>
        private int _intpenRed;
        private int _intpenGreen;
        private int _intpenBlue;
        /// <summary>
        /// Holds the pen width, not an alpha value: it is read from Pen.Width when loading and from
        /// PenWidth when applying.
        /// </summary>
        private int _intpenAlpha;
        /// <summary>
        /// Only the RGB of this colour is used when applying; the pen alpha always comes from
        /// ColorPenAlpha.
        /// </summary>
        private Color _penColor;
        private Color _brushColor;
        /// <summary>
        /// Chooses between a solid and a gradient fill whenever the brush type is not None. The
        /// handlers set it before calling ApplySettings.
        /// </summary>
        private bool _boolLinear;
        /// <summary>
        /// Viewer whose CurrentDesigner.VObjects[0] is edited. Only the second constructor sets it;
        /// with the parameterless constructor it stays null, and the load and apply paths end in
        /// their catch blocks.
        /// </summary>
        private MultiLayerViewer _MultiLayerViewer;
        /// <summary>
        /// Cleared while LoadSelectedObjectSettings pushes object values into the controls, so
        /// their change events skip ApplySettings.
        /// </summary>
        private bool _allowUpdate = true;
        #endregion
        #region Controls
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose only disposes it when something else
        /// has set it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ColorPickerButton PenBrush1;
        private ColorPickerButton colorButtonPenColor1;
        private LabelX lblLinear1;
        private LabelX lblLinear2;
        private LabelX lblLinear4;
        private SplitContainer splitContainer1;
        private Panel pnlPenColorLabel;
        private Panel pnlWidthLabel;
        private Panel pnlPenColor;
        private Panel pnlWidth;
        private Panel pnlBrushColorLabel;
        private Panel pnlBrushColor;
        /// <summary>
        /// Range 0 to 100; a value of 0 means no visible outline.
        /// </summary>
        private IntegerInput PenWidth;
        private Panel pnlPenAlpha;
        private IntegerInput ColorPenAlpha;
        private Panel pnlBrushAlphaLabel;
        private LabelX lblLinear6;
        private Panel pnlPenAlphaLabel;
        private LabelX lblLinear5;
        private Panel pnlBrushAlpha;
        private IntegerInput PenBrush1Alpha;
        private Panel pnlGradientLabel;
        private LabelX lblLinear7;
        private Panel pnlGradient;
        private ColorPickerButton PenBrush3;
        private ColorPickerButton PenBrush2;
        /// <summary>
        /// Gradient angle in degrees, range 0 to 360, starting at 45.
        /// </summary>
        private IntegerInput LinearAngle;
        /// <summary>
        /// Index 0 is Solid, 1 is Linear and 2 is None, following the order the items are added in
        /// InitializeComponent.
        /// </summary>
        private ComboBoxEx cboBrushType;
        private ComboItem comboItemSolid;
        private ComboItem comboItemLinear;
        private ComboItem comboItemNone;
        private Panel pnlBrushTypeLabel;
        private LabelX lblLinear3;
        private Panel pnlBrushType;
        #endregion
        #region Constructor
        /// <summary>
        /// Builds the controls only; no viewer is attached.
        /// </summary>
        public PenBrushColorSettings()
        {
            InitializeComponent();
        }
        public PenBrushColorSettings(MultiLayerViewer _multiLayerViewer)
        {
            try
            {
                InitializeComponent();
                _MultiLayerViewer = _multiLayerViewer;
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Runs on the control's Load event, filling the inputs from the object once the control
        /// first loads.
        /// </summary>
        private void PenBrushColorSettings_Load(object d, System.EventArgs e)
        {
            try
            {
                LoadSelectedObjectSettings();
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Reads VObjects[0], which must be a PathVObject, and sets each control to match it. The
        /// brush's runtime type decides the combo index, and a null brush falls into the None
        /// branch because "is" is false for null.
        /// </summary>
        private void LoadSelectedObjectSettings()
        {
            try
            {
                _allowUpdate = false;
                var vobject = (PathVObject)_MultiLayerViewer.CurrentDesigner.VObjects[0];
                Color brColor = Color.FromArgb(255, _brushColor.R, _brushColor.G, _brushColor.B);
                // Convert.ToInt32 rounds to nearest, with ties going to even, so a width of 2.5
                // shows as 2 and 3.5 shows as 4.
                _intpenAlpha = Convert.ToInt32(vobject.Pen.Width);
                PenWidth.Value = _intpenAlpha;
                _penColor = vobject.Pen.Color;
                ColorPenAlpha.Value = (int)_penColor.A;
                // Checks SolidBrush first, then LinearGradientBrush; any other brush type is shown
                // as None.
                if (vobject.Brush is SolidBrush)
                {
                    var solidBrush= (SolidBrush)vobject.Brush;
                    if (solidBrush != null)
                    {
                        _brushColor = solidBrush.Color;
                        _boolLinear = false;
                        cboBrushType.SelectedIndex = 0;
                        PenBrush1.SelectedColor = _brushColor;
                        // These cached channels are what ApplySettings later rebuilds the solid
                        // colour from.
                        _intpenRed = _brushColor.R;
                        _intpenGreen = _brushColor.G;
                        _intpenBlue = _brushColor.B;
                        PenBrush1Alpha.Value = (int)_brushColor.A;
                    }
                }
                else if (vobject.Brush is LinearGradientBrush)
                {

                    var linearGradientBrush = (LinearGradientBrush)vobject.Brush;
                    if (linearGradientBrush != null)
                    {
                        // LinearColors holds the start and end colours, which go to the two
                        // gradient pickers.
                        PenBrush2.SelectedColor = linearGradientBrush.LinearColors[0];
                        PenBrush3.SelectedColor = linearGradientBrush.LinearColors[1];
                        // The angle is read back from the brush transform: the gradient runs
                        // perpendicular to the mapped vertical lines, in degrees from 0 to 360.
                        using (Matrix transform = linearGradientBrush.Transform)
                        {
                            float[] m = transform.Elements;
                            // For a pure rotation by θ the elements are cos θ, sin θ, −sin θ, cos
                            // θ, so this gives Atan2(sin θ, cos θ) = θ. Example: θ = −90 gives
                            // m[2] = 1 and m[3] = 0, so Atan2(−1, 0) = −90, and adding 360 gives
                            // 270.
                            double angle = Math.Atan2(-m[2], m[3]) * 180.0 / Math.PI;
                            if (angle < 0)
                                angle += 360;
                            LinearAngle.Value = Convert.ToInt32(angle);
                        }
                        _boolLinear = true;
                        // Shows only the start colour's alpha; ApplySettings later applies this
                        // one alpha to both gradient colours.
                        PenBrush1Alpha.Value = (int)PenBrush2.SelectedColor.A;
                        cboBrushType.SelectedIndex = 1;
                    }
                }
                else
                {
                    // With no brush there is no colour to read, so the alpha box is reset to fully
                    // opaque.
                    PenBrush1Alpha.Value = 255;
                    cboBrushType.SelectedIndex = 2;
                }
                // ApplySettings stores a transparent pen when the width is 0, so reading that
                // colour back would show it as transparent. Instead the button shows black with
                // alpha 255.
                if (PenWidth.Value == 0)
                {
                    colorButtonPenColor1.SelectedColor = Color.Black;
                    ColorPenAlpha.Value = 255;
                }
                else
                    colorButtonPenColor1.SelectedColor = _penColor;
                _allowUpdate = true;
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Rebuilds the pen and brush of VObjects[0] entirely from the current control values and
        /// cached fields, then refreshes the object and records an undo state. Every change handler
        /// funnels into this method.
        /// </summary>
        private void ApplySettings()
        {
            try
            {
                _intpenAlpha = PenWidth.Value;
                var vobject = (PathVObject)_MultiLayerViewer.CurrentDesigner.VObjects[0];
                vobject.Pen.Width = (float)_intpenAlpha;
                // Width 0 gives a transparent pen. A positive width takes the RGB of _penColor and
                // the alpha from ColorPenAlpha; for example red with alpha 128 gives ARGB(128,
                // 255, 0, 0).
                if (PenWidth.Value == 0)
                {
                    vobject.Pen.Color = Color.Transparent;
                }
                else if (PenWidth.Value > 0)
                {
                    vobject.Pen.Color = Color.FromArgb(ColorPenAlpha.Value, (int)_penColor.R, (int)_penColor.G, (int)_penColor.B);
                }
                // The solid colour is built from the cached RGB fields plus PenBrush1Alpha, not
                // from PenBrush1 directly.
                Color brBrushColor = Color.FromArgb(PenBrush1Alpha.Value, _intpenRed, _intpenGreen, _intpenBlue);
                if (cboBrushType.SelectedIndex != 2)
                {
                    if (!_boolLinear)
                    {
                        PenBrush1Alpha.Value = (int)brBrushColor.A;
                        vobject.Brush = (Brush)new SolidBrush(brBrushColor);
                        // If the combo already shows Solid, no event fires. Otherwise its handler
                        // runs ApplySettings once more, with _boolLinear still false.
                        cboBrushType.SelectedIndex = 0;
                    }
                    else if (_boolLinear)
                    {
                        // The gradient spans the object's bounds, rounded to integers, and its
                        // colours take RGB from PenBrush2 and PenBrush3 with a shared
                        // PenBrush1Alpha alpha. A zero width or height makes the
                        // LinearGradientBrush constructor throw ArgumentException, which the catch
                        // block logs.
                        vobject.Brush = (Brush)new LinearGradientBrush(new Rectangle(Convert.ToInt32(vobject.GetVObjectBounds().X),
                           Convert.ToInt32(vobject.GetVObjectBounds().Y),
                           Convert.ToInt32(vobject.GetVObjectBounds().Width),
                           Convert.ToInt32(vobject.GetVObjectBounds().Height)),
                           Color.FromArgb(PenBrush1Alpha.Value, (int)PenBrush2.SelectedColor.R, (int)PenBrush2.SelectedColor.G, (int)PenBrush2.SelectedColor.B),
                           Color.FromArgb(PenBrush1Alpha.Value, (int)PenBrush3.SelectedColor.R, (int)PenBrush3.SelectedColor.G, (int)PenBrush3.SelectedColor.B),
                           (float)LinearAngle.Value);
                        cboBrushType.SelectedIndex = 1;
                    }
                }
                else if (cboBrushType.SelectedIndex == 2)
                {
                    // Brush type None removes the fill entirely.
                    vobject.Brush = (System.Drawing.Brush)null;
                }
                vobject.Update();
                // Undo tracking is switched on before SaveState, so that the state just applied is
                // recorded.
                _MultiLayerViewer.UndoRedoEnabled = true;
                _MultiLayerViewer.UndoRedoTrackingEnabled = true;
                _MultiLayerViewer.SaveState();
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Stores the picked colour even while _allowUpdate is false. During loading this keeps
        /// _penColor in step with the button, which includes the black it is forced to when the
        /// width is 0.
        /// </summary>
        private void colorButtonPenColor1_SelectedColorChanged(object d, System.EventArgs e)
        {
            try
            {
                _penColor = colorButtonPenColor1.SelectedColor;
                if (_allowUpdate)
                {
                    ApplySettings();
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Always caches the RGB of the picked colour. It applies the change only when the fill is
        /// not None and updates are allowed, and it switches the fill back to solid mode.
        /// </summary>
        private void PenBrush1_SelectedColorChanged(object d, System.EventArgs e)
        {
            try
            {
                _intpenRed = PenBrush1.SelectedColor.R;
                _intpenGreen = PenBrush1.SelectedColor.G;
                _intpenBlue = PenBrush1.SelectedColor.B;
                if (cboBrushType.SelectedIndex != 2)
                {
                    if (_allowUpdate)
                    {
                        _boolLinear = false;
                        ApplySettings();
                    }
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }

        }
        /// <summary>
        /// Width changes go straight to ApplySettings, where 0 and positive widths are handled
        /// differently.
        /// </summary>
        private void PenWidth_ValueChanged(object d, System.EventArgs e)
        {
            try
            {
                if (_allowUpdate)
                {
                    ApplySettings();
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Pen alpha is read inside ApplySettings and only matters when the width is above 0.
        /// </summary>
        private void ColorPenAlpha_ValueChanged(object d, System.EventArgs e)
        {
            try
            {
                if (_allowUpdate)
                {
                    ApplySettings();
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Brush alpha is ignored while the type is None, because there is no fill to apply it to.
        /// </summary>
        private void PenBrush1Alpha_ValueChanged(object d, System.EventArgs e)
        {
            try
            {
                if (cboBrushType.SelectedIndex != 2)
                {
                    if (_allowUpdate)
                    {
                        ApplySettings();
                    }
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Picking a gradient start colour forces gradient mode, as long as the type is not None.
        /// </summary>
        private void PenBrush2_SelectedColorChanged(object d, System.EventArgs e)
        {
            try
            {
                if (cboBrushType.SelectedIndex != 2 && _allowUpdate)
                {
                    _boolLinear = true;
                    ApplySettings();
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Same as the start colour handler, but for the gradient's end colour.
        /// </summary>
        private void PenBrush3_SelectedColorChanged(object d, System.EventArgs e)
        {
            try
            {
                if (cboBrushType.SelectedIndex != 2)
                {
                    if (_allowUpdate)
                    {
                        _boolLinear = true;
                        ApplySettings();
                    }
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Applies even in solid mode, where the rebuilt SolidBrush simply has no use for the
        /// angle.
        /// </summary>
        private void LinearAngle_ValueChanged(object d, System.EventArgs e)
        {
            try
            {
                if (_allowUpdate)
                {
                    ApplySettings();
                }
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Maps the combo index to the fill mode. Case 2 leaves _boolLinear unchanged, and
        /// ApplySettings sets a null brush whatever its value.
        /// </summary>
        private void cboBrushType_SelectedIndexChanged(object d, System.EventArgs e)
        {
            try
            {
                if (_allowUpdate)
                {
                    switch (cboBrushType.SelectedIndex)
                    {

                        case 0:
                            _boolLinear = false; ApplySettings(); break;
                        case 1:
                            _boolLinear = true; ApplySettings(); break;
                        case 2:
                            ApplySettings(); break;
                    }
                }

            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
                LogSettings();
            }
        }
        /// <summary>
        /// Writes the current control values to the error log, each tagged with the layer name and
        /// label text, and picks the fields by fill mode. Its own errors are only logged, so it
        /// never calls itself.
        /// </summary>
        private void LogSettings()
        {
            try
            {
                using (AppState.DebugLog2.EnterMethod("Point Cropping: " + _MultiLayerViewer.CurrentLayer.Name + " START"))
                {

                    if (cboBrushType.SelectedIndex != 2)
                    {
                        if (!_boolLinear)
                        {
                            // Solid mode logs width, pen colour, type, fill colour and both alpha
                            // values.
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear1.Text + " ", PenWidth.Value);
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear2.Text + " ", colorButtonPenColor1.SelectedColor.ToString());
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear3.Text + " ", cboBrushType.SelectedItem.ToString());
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear4.Text + " ", PenBrush1.SelectedColor.ToString());
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear5.Text + " ", ColorPenAlpha.Value);
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear6.Text + " ", PenBrush1Alpha.Value);
                        }
                        else if (_boolLinear)
                        {
                            // Gradient mode logs both gradient colours and the angle in place of
                            // the single fill colour.
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear1.Text + " ", PenWidth.Value);
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear2.Text + " ", colorButtonPenColor1.SelectedColor.ToString());
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear3.Text + " ", cboBrushType.SelectedItem.ToString());
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear7.Text + StringResourceTable.ReadInternedString(35728), PenBrush2.SelectedColor.ToString());
                            AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear7.Text + "2 ", PenBrush3.SelectedColor.ToString());
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + StringResourceTable.ReadInternedString(162738), LinearAngle.Value);
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear5.Text + " ", ColorPenAlpha.Value);
                            AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear6.Text + " ", PenBrush1Alpha.Value);
                        }
                    }
                    else if (cboBrushType.SelectedIndex == 2)
                    {
                        // None mode leaves out every fill field and the fill alpha.
                        AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear1.Text + " ", PenWidth.Value);
                        AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear2.Text + " ", colorButtonPenColor1.SelectedColor.ToString());
                        AppState.AppErrorLog.LogString(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear3.Text + " ", cboBrushType.SelectedItem.ToString());
                        AppState.AppErrorLog.LogInt(_MultiLayerViewer.CurrentLayer.Name + " " + lblLinear5.Text + " ", ColorPenAlpha.Value);
                    }
                }
                // Closes each dump with a separator; an exception above skips it.
                AppState.AppErrorLog.LogSeparator();
            }
            catch (Exception Ex)
            {
                AppState.AppErrorLog.LogError(Ex.ToString());
            }
        }
        /// <summary>
        /// Disposes the components container when disposing managed resources, then lets the base
        /// class release the child controls.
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
        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: a split container with label panels on the left and matching input
        /// panels on the right, one row per setting. It also sets the input ranges (width 0–100,
        /// alpha 0–255, angle 0–360). The handlers are attached after the starting values PenWidth
        /// = 1 and LinearAngle = 45 are assigned, so those assignments do not call ApplySettings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenBrushColorSettings));
            this.PenBrush1 = new ColorPickerButton();
            this.colorButtonPenColor1 = new ColorPickerButton();
            this.lblLinear1 = new LabelX();
            this.lblLinear2 = new LabelX();
            this.lblLinear4 = new LabelX();
            this.splitContainer1 = new SplitContainer();
            this.pnlBrushTypeLabel = new Panel();
            this.lblLinear3 = new LabelX();
            this.pnlGradientLabel = new Panel();
            this.lblLinear7 = new LabelX();
            this.pnlBrushAlphaLabel = new Panel();
            this.lblLinear6 = new LabelX();
            this.pnlPenAlphaLabel = new Panel();
            this.lblLinear5 = new LabelX();
            this.pnlBrushColorLabel = new Panel();
            this.pnlPenColorLabel = new Panel();
            this.pnlWidthLabel = new Panel();
            this.pnlBrushType = new Panel();
            this.cboBrushType = new ComboBoxEx();
            this.comboItemSolid = new ComboItem();
            this.comboItemLinear = new ComboItem();
            this.comboItemNone = new ComboItem();
            this.pnlGradient = new Panel();
            this.LinearAngle = new IntegerInput();
            this.PenBrush3 = new ColorPickerButton();
            this.PenBrush2 = new ColorPickerButton();
            this.pnlBrushAlpha = new Panel();
            this.PenBrush1Alpha = new IntegerInput();
            this.pnlPenAlpha = new Panel();
            this.ColorPenAlpha = new IntegerInput();
            this.pnlBrushColor = new Panel();
            this.pnlPenColor = new Panel();
            this.pnlWidth = new Panel();
            this.PenWidth = new IntegerInput();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlBrushTypeLabel.SuspendLayout();
            this.pnlGradientLabel.SuspendLayout();
            this.pnlBrushAlphaLabel.SuspendLayout();
            this.pnlPenAlphaLabel.SuspendLayout();
            this.pnlBrushColorLabel.SuspendLayout();
            this.pnlPenColorLabel.SuspendLayout();
            this.pnlWidthLabel.SuspendLayout();
            this.pnlBrushType.SuspendLayout();
            this.pnlGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinearAngle)).BeginInit();
            this.pnlBrushAlpha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenBrush1Alpha)).BeginInit();
            this.pnlPenAlpha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorPenAlpha)).BeginInit();
            this.pnlBrushColor.SuspendLayout();
            this.pnlPenColor.SuspendLayout();
            this.pnlWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PenWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // PenBrush1
            // 
            this.PenBrush1.AccessibleRole = AccessibleRole.PushButton;
            this.PenBrush1.ColorTable = (eButtonColor)3;
            this.PenBrush1.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(22019));
            this.PenBrush1.Location = new Point(3, 0);
            this.PenBrush1.Name = StringResourceTable.ReadInternedString(22068);
            this.PenBrush1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.PenBrush1.Size = new Size(37, 18);
            this.PenBrush1.TabIndex = 32;
            this.PenBrush1.SelectedColorChanged += new EventHandler(this.PenBrush1_SelectedColorChanged);
            // 
            // colorButtonPenColor1
            // 
            this.colorButtonPenColor1.AccessibleRole = AccessibleRole.PushButton;
            this.colorButtonPenColor1.ColorTable = (eButtonColor)3;
            this.colorButtonPenColor1.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(162771));
            this.colorButtonPenColor1.Location = new Point(3, 1);
            this.colorButtonPenColor1.Name = StringResourceTable.ReadInternedString(162824);
            this.colorButtonPenColor1.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorButtonPenColor1.Size = new Size(37, 18);
            this.colorButtonPenColor1.TabIndex = 31;
            this.colorButtonPenColor1.SelectedColorChanged += new EventHandler(this.colorButtonPenColor1_SelectedColorChanged);
            // 
            // lblLinear1
            // 
            this.lblLinear1.Location = new Point(3, 3);
            this.lblLinear1.Name = StringResourceTable.ReadInternedString(162865);
            this.lblLinear1.Size = new Size(75, 17);
            this.lblLinear1.TabIndex = 0;
            this.lblLinear1.Text = StringResourceTable.ReadInternedString(39328);
            // 
            // lblLinear2
            // 
            this.lblLinear2.Location = new Point(3, 3);
            this.lblLinear2.Name = StringResourceTable.ReadInternedString(162884);
            this.lblLinear2.Size = new Size(75, 18);
            this.lblLinear2.TabIndex = 31;
            this.lblLinear2.Text = StringResourceTable.ReadInternedString(162913);
            // 
            // lblLinear4
            // 
            this.lblLinear4.Location = new Point(3, 3);
            this.lblLinear4.Name = StringResourceTable.ReadInternedString(162938);
            this.lblLinear4.Size = new Size(75, 18);
            this.lblLinear4.TabIndex = 32;
            this.lblLinear4.Text = StringResourceTable.ReadInternedString(162965);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Top;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = StringResourceTable.ReadInternedString(34477);
            this.splitContainer1.Panel1.Controls.Add(this.pnlBrushTypeLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlGradientLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlBrushAlphaLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlPenAlphaLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlBrushColorLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlPenColorLabel);
            this.splitContainer1.Panel1.Controls.Add(this.pnlWidthLabel);
            this.splitContainer1.Panel2.Controls.Add(this.pnlBrushType);
            this.splitContainer1.Panel2.Controls.Add(this.pnlGradient);
            this.splitContainer1.Panel2.Controls.Add(this.pnlBrushAlpha);
            this.splitContainer1.Panel2.Controls.Add(this.pnlPenAlpha);
            this.splitContainer1.Panel2.Controls.Add(this.pnlBrushColor);
            this.splitContainer1.Panel2.Controls.Add(this.pnlPenColor);
            this.splitContainer1.Panel2.Controls.Add(this.pnlWidth);
            this.splitContainer1.Size = new Size(269, 153);
            this.splitContainer1.SplitterDistance = 120;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 40;
            // 
            // pnlBrushTypeLabel
            // 
            this.pnlBrushTypeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushTypeLabel.BackColor = Color.White;
            this.pnlBrushTypeLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushTypeLabel.Controls.Add(this.lblLinear3);
            this.pnlBrushTypeLabel.Location = new Point(0, 45);
            this.pnlBrushTypeLabel.Name = StringResourceTable.ReadInternedString(34772);
            this.pnlBrushTypeLabel.Size = new Size(121, 23);
            this.pnlBrushTypeLabel.TabIndex = 33;
            // 
            // lblLinear3
            // 
            this.lblLinear3.Location = new Point(3, 3);
            this.lblLinear3.Name = StringResourceTable.ReadInternedString(34523);
            this.lblLinear3.Size = new Size(75, 18);
            this.lblLinear3.TabIndex = 32;
            this.lblLinear3.Text = StringResourceTable.ReadInternedString(34550);
            // 
            // pnlGradientLabel
            // 
            this.pnlGradientLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlGradientLabel.BackColor = Color.White;
            this.pnlGradientLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlGradientLabel.Controls.Add(this.lblLinear7);
            this.pnlGradientLabel.Location = new Point(0, 88);
            this.pnlGradientLabel.Name = StringResourceTable.ReadInternedString(34974);
            this.pnlGradientLabel.Size = new Size(121, 22);
            this.pnlGradientLabel.TabIndex = 6;
            // 
            // lblLinear7
            // 
            this.lblLinear7.Location = new Point(3, 3);
            this.lblLinear7.Name = StringResourceTable.ReadInternedString(162988);
            this.lblLinear7.Size = new Size(100, 18);
            this.lblLinear7.TabIndex = 32;
            this.lblLinear7.Text = StringResourceTable.ReadInternedString(35046);
            // 
            // pnlBrushAlphaLabel
            // 
            this.pnlBrushAlphaLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushAlphaLabel.BackColor = Color.White;
            this.pnlBrushAlphaLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushAlphaLabel.Controls.Add(this.lblLinear6);
            this.pnlBrushAlphaLabel.Location = new Point(0, 129);
            this.pnlBrushAlphaLabel.Name = StringResourceTable.ReadInternedString(34932);
            this.pnlBrushAlphaLabel.Size = new Size(121, 22);
            this.pnlBrushAlphaLabel.TabIndex = 5;
            // 
            // lblLinear6
            // 
            this.lblLinear6.Location = new Point(3, 3);
            this.lblLinear6.Name = StringResourceTable.ReadInternedString(163021);
            this.lblLinear6.Size = new Size(100, 18);
            this.lblLinear6.TabIndex = 32;
            this.lblLinear6.Text = StringResourceTable.ReadInternedString(163060);
            // 
            // pnlPenAlphaLabel
            // 
            this.pnlPenAlphaLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPenAlphaLabel.BackColor = Color.White;
            this.pnlPenAlphaLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPenAlphaLabel.Controls.Add(this.lblLinear5);
            this.pnlPenAlphaLabel.Location = new Point(0, 109);
            this.pnlPenAlphaLabel.Name = StringResourceTable.ReadInternedString(34855);
            this.pnlPenAlphaLabel.Size = new Size(121, 22);
            this.pnlPenAlphaLabel.TabIndex = 4;
            // 
            // lblLinear5
            // 
            this.lblLinear5.Location = new Point(3, 0);
            this.lblLinear5.Name = StringResourceTable.ReadInternedString(163095);
            this.lblLinear5.Size = new Size(115, 18);
            this.lblLinear5.TabIndex = 32;
            this.lblLinear5.Text = StringResourceTable.ReadInternedString(163138);
            // 
            // pnlBrushColorLabel
            // 
            this.pnlBrushColorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushColorLabel.BackColor = Color.White;
            this.pnlBrushColorLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushColorLabel.Controls.Add(this.lblLinear4);
            this.pnlBrushColorLabel.Location = new Point(0, 67);
            this.pnlBrushColorLabel.Name = StringResourceTable.ReadInternedString(34369);
            this.pnlBrushColorLabel.Size = new Size(121, 22);
            this.pnlBrushColorLabel.TabIndex = 3;
            // 
            // pnlPenColorLabel
            // 
            this.pnlPenColorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPenColorLabel.BackColor = Color.White;
            this.pnlPenColorLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPenColorLabel.Controls.Add(this.lblLinear2);
            this.pnlPenColorLabel.Location = new Point(0, 24);
            this.pnlPenColorLabel.Name = StringResourceTable.ReadInternedString(34276);
            this.pnlPenColorLabel.Size = new Size(121, 22);
            this.pnlPenColorLabel.TabIndex = 2;
            // 
            // pnlWidthLabel
            // 
            this.pnlWidthLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlWidthLabel.BackColor = Color.White;
            this.pnlWidthLabel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlWidthLabel.Controls.Add(this.lblLinear1);
            this.pnlWidthLabel.Location = new Point(0, 0);
            this.pnlWidthLabel.Name = StringResourceTable.ReadInternedString(34330);
            this.pnlWidthLabel.Size = new Size(121, 25);
            this.pnlWidthLabel.TabIndex = 1;
            // 
            // pnlBrushType
            // 
            this.pnlBrushType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushType.BackColor = Color.White;
            this.pnlBrushType.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushType.Controls.Add(this.cboBrushType);
            this.pnlBrushType.Location = new Point(0, 46);
            this.pnlBrushType.Name = StringResourceTable.ReadInternedString(35437);
            this.pnlBrushType.Size = new Size(146, 22);
            this.pnlBrushType.TabIndex = 6;
            // 
            // cboBrushType
            // 
            this.cboBrushType.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cboBrushType.Dock = DockStyle.Fill;
            this.cboBrushType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboBrushType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBrushType.FormattingEnabled = true;
            this.cboBrushType.ItemHeight = 14;
            this.cboBrushType.Items.AddRange(new object[] {
            this.comboItemSolid,
            this.comboItemLinear,
            this.comboItemNone});
            this.cboBrushType.Location = new Point(0, 0);
            this.cboBrushType.Name = StringResourceTable.ReadInternedString(163177);
            this.cboBrushType.Size = new Size(144, 20);
            this.cboBrushType.TabIndex = 33;
            this.cboBrushType.SelectedIndexChanged += new EventHandler(this.cboBrushType_SelectedIndexChanged);
            // 
            // comboItemSolid
            // 
            this.comboItemSolid.Text = StringResourceTable.ReadInternedString(18555);
            // 
            // comboItemLinear
            // 
            this.comboItemLinear.Text = StringResourceTable.ReadInternedString(163214);
            // 
            // comboItemNone
            // 
            this.comboItemNone.Text = StringResourceTable.ReadInternedString(90149);
            // 
            // pnlGradient
            // 
            this.pnlGradient.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlGradient.BackColor = Color.White;
            this.pnlGradient.BorderStyle = BorderStyle.FixedSingle;
            this.pnlGradient.Controls.Add(this.LinearAngle);
            this.pnlGradient.Controls.Add(this.PenBrush3);
            this.pnlGradient.Controls.Add(this.PenBrush2);
            this.pnlGradient.Location = new Point(0, 88);
            this.pnlGradient.Name = StringResourceTable.ReadInternedString(35395);
            this.pnlGradient.Size = new Size(146, 22);
            this.pnlGradient.TabIndex = 5;
            // 
            // LinearAngle
            // 
            this.LinearAngle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.LinearAngle.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.LinearAngle.Location = new Point(103, 0);
            this.LinearAngle.MaxValue = 360;
            this.LinearAngle.MinValue = 0;
            this.LinearAngle.Name = StringResourceTable.ReadInternedString(163253);
            this.LinearAngle.ShowUpDown = true;
            this.LinearAngle.Size = new Size(41, 20);
            this.LinearAngle.TabIndex = 35;
            this.LinearAngle.Value = 45;
            this.LinearAngle.ValueChanged += new EventHandler(this.LinearAngle_ValueChanged);
            // 
            // PenBrush3
            // 
            this.PenBrush3.AccessibleRole = AccessibleRole.PushButton;
            this.PenBrush3.ColorTable = (eButtonColor)3;
            this.PenBrush3.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(163282));
            this.PenBrush3.Location = new Point(46, 1);
            this.PenBrush3.Name = StringResourceTable.ReadInternedString(163331);
            this.PenBrush3.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.PenBrush3.Size = new Size(37, 18);
            this.PenBrush3.TabIndex = 34;
            this.PenBrush3.SelectedColorChanged += new EventHandler(this.PenBrush3_SelectedColorChanged);
            // 
            // PenBrush2
            // 
            this.PenBrush2.AccessibleRole = AccessibleRole.PushButton;
            this.PenBrush2.ColorTable = (eButtonColor)3;
            this.PenBrush2.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(163368));
            this.PenBrush2.Location = new Point(3, 1);
            this.PenBrush2.Name = StringResourceTable.ReadInternedString(163417);
            this.PenBrush2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.PenBrush2.Size = new Size(37, 18);
            this.PenBrush2.TabIndex = 32;
            this.PenBrush2.SelectedColorChanged += new EventHandler(this.PenBrush2_SelectedColorChanged);
            // 
            // pnlBrushAlpha
            // 
            this.pnlBrushAlpha.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushAlpha.BackColor = Color.White;
            this.pnlBrushAlpha.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushAlpha.Controls.Add(this.PenBrush1Alpha);
            this.pnlBrushAlpha.Location = new Point(0, 129);
            this.pnlBrushAlpha.Name = StringResourceTable.ReadInternedString(34464);
            this.pnlBrushAlpha.Size = new Size(146, 22);
            this.pnlBrushAlpha.TabIndex = 4;
            // 
            // PenBrush1Alpha
            // 
            this.PenBrush1Alpha.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.PenBrush1Alpha.DropDownControl = this.PenBrush1Alpha;
            this.PenBrush1Alpha.Location = new Point(0, 0);
            this.PenBrush1Alpha.Margin = new Padding(0);
            this.PenBrush1Alpha.MaxValue = 255;
            this.PenBrush1Alpha.MinValue = 0;
            this.PenBrush1Alpha.Name = StringResourceTable.ReadInternedString(163454);
            this.PenBrush1Alpha.ShowUpDown = true;
            this.PenBrush1Alpha.Size = new Size(144, 20);
            this.PenBrush1Alpha.TabIndex = 1;
            this.PenBrush1Alpha.ValueChanged += new EventHandler(this.PenBrush1Alpha_ValueChanged);
            // 
            // pnlPenAlpha
            // 
            this.pnlPenAlpha.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPenAlpha.BackColor = Color.White;
            this.pnlPenAlpha.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPenAlpha.Controls.Add(this.ColorPenAlpha);
            this.pnlPenAlpha.Location = new Point(0, 109);
            this.pnlPenAlpha.Name = StringResourceTable.ReadInternedString(34451);
            this.pnlPenAlpha.Size = new Size(146, 22);
            this.pnlPenAlpha.TabIndex = 3;
            // 
            // ColorPenAlpha
            // 
            this.ColorPenAlpha.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.ColorPenAlpha.Dock = DockStyle.Fill;
            this.ColorPenAlpha.DropDownControl = this.ColorPenAlpha;
            this.ColorPenAlpha.Location = new Point(0, 0);
            this.ColorPenAlpha.Margin = new Padding(0);
            this.ColorPenAlpha.MaxValue = 255;
            this.ColorPenAlpha.MinValue = 0;
            this.ColorPenAlpha.Name = StringResourceTable.ReadInternedString(163491);
            this.ColorPenAlpha.ShowUpDown = true;
            this.ColorPenAlpha.Size = new Size(144, 20);
            this.ColorPenAlpha.TabIndex = 1;
            this.ColorPenAlpha.ValueChanged += new EventHandler(this.ColorPenAlpha_ValueChanged);
            // 
            // pnlBrushColor
            // 
            this.pnlBrushColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlBrushColor.BackColor = Color.White;
            this.pnlBrushColor.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBrushColor.Controls.Add(this.PenBrush1);
            this.pnlBrushColor.Location = new Point(0, 67);
            this.pnlBrushColor.Name = StringResourceTable.ReadInternedString(34417);
            this.pnlBrushColor.Size = new Size(146, 22);
            this.pnlBrushColor.TabIndex = 2;
            // 
            // pnlPenColor
            // 
            this.pnlPenColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPenColor.BackColor = Color.White;
            this.pnlPenColor.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPenColor.Controls.Add(this.colorButtonPenColor1);
            this.pnlPenColor.Location = new Point(0, 24);
            this.pnlPenColor.Name = StringResourceTable.ReadInternedString(34343);
            this.pnlPenColor.Size = new Size(146, 24);
            this.pnlPenColor.TabIndex = 1;
            // 
            // pnlWidth
            // 
            this.pnlWidth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlWidth.BackColor = Color.White;
            this.pnlWidth.BorderStyle = BorderStyle.FixedSingle;
            this.pnlWidth.Controls.Add(this.PenWidth);
            this.pnlWidth.Location = new Point(0, 3);
            this.pnlWidth.Name = StringResourceTable.ReadInternedString(34356);
            this.pnlWidth.Size = new Size(146, 22);
            this.pnlWidth.TabIndex = 0;
            // 
            // PenWidth
            // 
            this.PenWidth.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
            this.PenWidth.Dock = DockStyle.Fill;
            this.PenWidth.DropDownControl = this.PenWidth;
            this.PenWidth.Location = new Point(0, 0);
            this.PenWidth.Margin = new Padding(0);
            this.PenWidth.MaxValue = 100;
            this.PenWidth.MinValue = 0;
            this.PenWidth.Name = StringResourceTable.ReadInternedString(163532);
            this.PenWidth.ShowUpDown = true;
            this.PenWidth.Size = new Size(144, 20);
            this.PenWidth.TabIndex = 1;
            this.PenWidth.Value = 1;
            this.PenWidth.ValueChanged += new EventHandler(this.PenWidth_ValueChanged);
            // 
            // PenBrushColorSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Name = StringResourceTable.ReadInternedString(163563);
            this.Size = new Size(269, 152);
            this.Load += new EventHandler(this.PenBrushColorSettings_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlBrushTypeLabel.ResumeLayout(false);
            this.pnlGradientLabel.ResumeLayout(false);
            this.pnlBrushAlphaLabel.ResumeLayout(false);
            this.pnlPenAlphaLabel.ResumeLayout(false);
            this.pnlBrushColorLabel.ResumeLayout(false);
            this.pnlPenColorLabel.ResumeLayout(false);
            this.pnlWidthLabel.ResumeLayout(false);
            this.pnlBrushType.ResumeLayout(false);
            this.pnlGradient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LinearAngle)).EndInit();
            this.pnlBrushAlpha.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenBrush1Alpha)).EndInit();
            this.pnlPenAlpha.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColorPenAlpha)).EndInit();
            this.pnlBrushColor.ResumeLayout(false);
            this.pnlPenColor.ResumeLayout(false);
            this.pnlWidth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PenWidth)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
