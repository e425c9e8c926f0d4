// Stands in for the native screen-capture library's two options dialogs: the capture options dialog
// (hotkey, cancel key, delay, count, interval) and the area options dialog (shape, fill, line, zoom,
// colours, information window, flags). Each is a Windows Forms dialog that starts from the options it is
// given and hands back the edited ones on OK. Controls are named and tagged after the library's control
// ids; with context help asked for, F1 or the help button calls the help callback with the dialog and
// the control that has the focus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Leadtools.ScreenCapture.Internals
{
    internal unsafe class OptionsDialog : Form
    {
        private readonly CaptureHelpCallback help;
        private readonly void* userData;
        private readonly uint helpType;
        private readonly int[] rows = { 12, 12 };

        protected OptionsDialog(string name, string title, uint helpType, CaptureHelpCallback help, void* userData)
        {
            Name = name;
            this.help = help;
            this.userData = userData;
            this.helpType = helpType;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            HelpButton = help != null;
        }

        /// <summary>Adds a labelled control in the given column (0 or 1).</summary>
        protected T Add<T>(int column, string label, T control, string name, int id) where T : Control
        {
            int x = 12 + column * 340;
            if (label != null)
                Controls.Add(new Label { Text = label, Location = new Point(x, rows[column] + 3), AutoSize = true });
            control.Location = new Point(label != null ? x + 180 : x, rows[column]);
            control.Width = label != null ? 140 : 320;
            control.Name = name;
            control.Tag = id;
            Controls.Add(control);
            rows[column] += 28;
            return control;
        }

        protected void AddButtons()
        {
            int top = Math.Max(rows[0], rows[1]) + 8;
            Button ok = new Button { Text = "OK", Name = "Ok", Tag = 1, DialogResult = DialogResult.OK, Location = new Point(12, top) };
            Button cancel = new Button { Text = "Cancel", Name = "Cancel", Tag = 2, DialogResult = DialogResult.Cancel, Location = new Point(100, top) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(rows[1] > 12 ? 684 : 344, top + 36);
        }

        protected static ComboBox List(string[] items, int selected)
        {
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(items);
            combo.SelectedIndex = selected >= 0 && selected < items.Length ? selected : -1;
            return combo;
        }

        protected static NumericUpDown Number(int minimum, int value)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = int.MaxValue, Value = Math.Max(minimum, value) };
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            if (help != null)
            {
                help(helpType, ActiveControl != null && ActiveControl.Tag is int ? (int)ActiveControl.Tag : 0, userData);
                hevent.Handled = true;
            }
            base.OnHelpRequested(hevent);
        }

        /// <summary>Shows the dialog over the form holding the owner window (by its handle), or on its own.</summary>
        internal static DialogResult Show(Form dialog, IntPtr owner)
        {
            Control control = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
            Form form = control == null ? null : control.FindForm();
            return form != null && form.Visible ? dialog.ShowDialog(form) : dialog.ShowDialog();
        }
    }

    internal sealed unsafe class CaptureOptionsDialog : OptionsDialog
    {
        private readonly tagLEADCAPTUREOPTION start;
        private readonly TextBox hotkey, cancelKey;
        private readonly NumericUpDown delay, count, interval;
        private readonly CheckBox optimized;
        private Keys hotkeyValue, cancelKeyValue;

        internal CaptureOptionsDialog(tagLEADCAPTUREOPTION options, CaptureHelpCallback help, void* userData)
            : base("CaptureOptions", "Capture Options", 1, help, userData)
        {
            start = options;
            hotkeyValue = KeyOf(options.nHotKey, options.uHotKeyModifiers);
            cancelKeyValue = (Keys)options.nCancelKey;
            hotkey = Add(0, "Hotkey:", KeyBox(hotkeyValue, true), "Hotkey", 27079);
            cancelKey = Add(0, "Cancel key:", KeyBox(cancelKeyValue, false), "CancelKey", 27085);
            delay = Add(0, "Delay (ms):", Number(0, options.nDelay), "Delay", 27040);
            count = Add(0, "Count:", Number(1, (int)Math.Min(options.uCount, int.MaxValue)), "Count", 27061);
            interval = Add(0, "Interval (ms):", Number(0, options.nInterval), "Interval", 27048);
            optimized = Add(0, null, new CheckBox { Text = "Optimized hotkey", Checked = (options.uFlags & 1) != 0 }, "OptimizedHotkey", 27079);
            AddButtons();
        }

        private static Keys KeyOf(int key, uint modifiers)
        {
            return (Keys)key | ((modifiers & 1) != 0 ? Keys.Alt : 0) | ((modifiers & 2) != 0 ? Keys.Control : 0) | ((modifiers & 4) != 0 ? Keys.Shift : 0);
        }

        /// <summary>A box that takes the key pressed in it (with modifiers when asked); Delete or Backspace clears it.</summary>
        private TextBox KeyBox(Keys value, bool withModifiers)
        {
            TextBox box = new TextBox { ReadOnly = true, Text = value.ToString() };
            box.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                Keys key = e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back ? Keys.None : withModifiers ? e.KeyData : e.KeyCode;
                if (withModifiers)
                    hotkeyValue = key;
                else
                    cancelKeyValue = key;
                box.Text = key.ToString();
                e.Handled = true;
                e.SuppressKeyPress = true;
            };
            return box;
        }

        internal tagLEADCAPTUREOPTION Options
        {
            get
            {
                tagLEADCAPTUREOPTION options = start;
                options.nHotKey = (int)(hotkeyValue & Keys.KeyCode);
                options.uHotKeyModifiers = ((hotkeyValue & Keys.Alt) != 0 ? 1u : 0) | ((hotkeyValue & Keys.Control) != 0 ? 2u : 0) | ((hotkeyValue & Keys.Shift) != 0 ? 4u : 0);
                options.nCancelKey = (int)(cancelKeyValue & Keys.KeyCode);
                options.nDelay = (int)delay.Value;
                options.uCount = (uint)count.Value;
                options.nInterval = (int)interval.Value;
                options.uFlags = optimized.Checked ? options.uFlags | 1 : options.uFlags & ~1;
                return options;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            tagLEADCAPTUREOPTION options = Options;
            if (DialogResult == DialogResult.OK && API.CheckCaptureOption(&options) == API.ERROR_CAPTURE_HOTKEY_CONFILCTS_WITH_CANCELKEY)
            {
                MessageBox.Show(this, "The hotkey and the cancel key must differ.", Text);
                e.Cancel = true;
            }
        }
    }

    internal sealed unsafe class CaptureAreaOptionsDialog : OptionsDialog
    {
        private static readonly string[] flagNames = { "CheckShowDrawCursor", "CheckIncludeCursor", "CheckEnableKeyboard", "CheckOpaqueText",
            "CheckShowCursorPosition", "CheckShowAreaSize", "CheckShowInfoWindow", "CheckSensitiveInfoWindow", "CheckEnableRegion" };
        private static readonly string[] flagTexts = { "Show drawing cursor", "Include cursor", "Enable keyboard", "Opaque text",
            "Show cursor position", "Show area size", "Show info window", "Sensitive info window", "Image with region" };
        private static readonly int[] flagIds = { 27063, 27034, 27036, 27062, 27038, 27028, 27032, 27030, 27041 };
        private const int EditedFlags = 0x1FF;

        private readonly tagLEADCAPTUREAREAOPTION start;
        private readonly ComboBox areaType, fillPattern, lineStyle, zoom;
        private readonly Button fillFore, fillBack, lineColor, textFore, textBack;
        private readonly NumericUpDown ellipseWidth, ellipseHeight, infoLeft, infoTop, infoWidth, infoHeight;
        private readonly CheckBox[] flags = new CheckBox[9];

        internal CaptureAreaOptionsDialog(tagLEADCAPTUREAREAOPTION options, CaptureHelpCallback help, void* userData)
            : base("CaptureAreaOptions", "Capture Area Options", 2, help, userData)
        {
            start = options;
            areaType = Add(0, "Area type:", List(new[] { "Triangle", "Rectangle", "Rounded rectangle", "Ellipse", "Polygon", "Freehand" }, (int)options.uType - 1), "AreaTypeCombo", 27080);
            fillPattern = Add(0, "Fill pattern:", List(new[] { "Horizontal", "Vertical", "Forward diagonal", "Backward diagonal", "Cross", "Diagonal cross", "Solid" }, options.nFillPattern), "FillPatternCombo", 27073);
            fillFore = Add(0, "Fill foreground:", ColorButton(options.crFillForeColor), "FillForegroundColor", 27060);
            fillBack = Add(0, "Fill background:", ColorButton(options.crFillBackColor), "FillBackgroundColor", 27060);
            lineStyle = Add(0, "Line style:", List(new[] { "Solid", "Dash", "Dot", "Dash dot", "Dash dot dot" }, (int)options.uDrawLineStyle), "LineStyleCombo", 27071);
            lineColor = Add(0, "Line colour:", ColorButton(options.crDrawLineColor), "DrawLineColor", 27060);
            ellipseWidth = Add(0, "Corner width:", Number(0, (int)options.uEllipseWidth), "EditEllipseWidth", 27087);
            ellipseHeight = Add(0, "Corner height:", Number(0, (int)options.uEllipseHeight), "EditEllipseHeight", 27088);
            string[] zooms = new string[15];
            for (int i = 0; i < zooms.Length; i++)
                zooms[i] = (i + 1) + "x";
            zoom = Add(0, "Zoom:", List(zooms, ((options.uFlags >> 12) & 0xF) - 1), "ZoomCombo", 27026);
            textFore = Add(0, "Text foreground:", ColorButton(options.crTextForeColor), "TextForegroundColor", 27060);
            textBack = Add(0, "Text background:", ColorButton(options.crTextBackColor), "TextBackgroundColor", 27060);
            for (int i = 0; i < flags.Length; i++)
                flags[i] = Add(1, null, new CheckBox { Text = flagTexts[i], Checked = (options.uFlags & (1 << i)) != 0 }, flagNames[i], flagIds[i]);
            infoLeft = Add(1, "Info left (-1 left, -2 right):", Number(-2, options.nInfoLeft), "EditInfoWindowX", 27052);
            infoTop = Add(1, "Info top (-3 top, -4 bottom):", Number(-4, options.nInfoTop), "EditInfoWindowY", 27054);
            infoWidth = Add(1, "Info width (-1 to -5 preset):", Number(-5, options.nInfoWidth), "EditInfoWindowWidth", 27056);
            infoHeight = Add(1, "Info height (-1 to -5 preset):", Number(-5, options.nInfoHeight), "EditInfoWindowHeight", 27058);
            AddButtons();
        }

        private Button ColorButton(uint color)
        {
            Button button = new Button { BackColor = ColorTranslator.FromWin32(unchecked((int)color)), FlatStyle = FlatStyle.Flat };
            button.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog { Color = button.BackColor })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        button.BackColor = dialog.Color;
            };
            return button;
        }

        private static uint ColorRef(Button button)
        {
            return (uint)ColorTranslator.ToWin32(button.BackColor);
        }

        internal tagLEADCAPTUREAREAOPTION Options
        {
            get
            {
                tagLEADCAPTUREAREAOPTION options = start;
                options.uType = (tagLEADCAPTUREAREATYPE)(areaType.SelectedIndex + 1);
                options.nFillPattern = fillPattern.SelectedIndex;
                options.crFillForeColor = ColorRef(fillFore);
                options.crFillBackColor = ColorRef(fillBack);
                options.uDrawLineStyle = (uint)Math.Max(0, lineStyle.SelectedIndex);
                options.crDrawLineColor = ColorRef(lineColor);
                options.uEllipseWidth = (uint)ellipseWidth.Value;
                options.uEllipseHeight = (uint)ellipseHeight.Value;
                int bits = 0;
                for (int i = 0; i < flags.Length; i++)
                    if (flags[i].Checked)
                        bits |= 1 << i;
                options.uFlags = (start.uFlags & ~(0xF000 | EditedFlags)) | bits | (zoom.SelectedIndex + 1) << 12;
                options.crTextForeColor = ColorRef(textFore);
                options.crTextBackColor = ColorRef(textBack);
                options.nInfoLeft = (int)infoLeft.Value;
                options.nInfoTop = (int)infoTop.Value;
                options.nInfoWidth = (int)infoWidth.Value;
                options.nInfoHeight = (int)infoHeight.Value;
                return options;
            }
        }
    }
}
