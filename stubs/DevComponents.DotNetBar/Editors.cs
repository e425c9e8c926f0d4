// Stand-in for the DevComponents DotNetBar control library: DevComponents.Editors (ComboItem,
// IntegerInput, DoubleInput). The numeric inputs are NumericUpDown controls with the library's
// int/double Value, MinValue/MaxValue and ShowUpDown; a value outside the range is clamped.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An item of a ComboBoxEx: text, image and colour; the combo box shows its Text.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ComboItem : Component
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public object Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }

    /// <summary>The shared part of the numeric inputs.</summary>
    public class NumericInputBase : NumericUpDown
    {
        bool showUpDown = true;
        public NumericInputBase() { Minimum = decimal.MinValue; Maximum = decimal.MaxValue; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool AllowEmptyState { get; set; } = true;
        public Control DropDownControl { get; set; }
        /// <summary>Shows or hides the up/down buttons.</summary>
        public bool ShowUpDown
        {
            get { return showUpDown; }
            set { showUpDown = value; foreach (Control c in Controls) if (!(c is TextBoxBase)) c.Visible = value; }
        }
        internal void SetClamped(decimal v) { base.Value = Math.Max(Minimum, Math.Min(Maximum, v)); }
    }

    /// <summary>An integer input.</summary>
    public class IntegerInput : NumericInputBase
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public new int Value { get { return (int)base.Value; } set { SetClamped(value); } }
        public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
        public new int Increment { get { return (int)base.Increment; } set { base.Increment = value; } }
    }

    /// <summary>A floating-point input.</summary>
    public class DoubleInput : NumericInputBase
    {
        public DoubleInput() { Minimum = -1e15m; Maximum = 1e15m; DecimalPlaces = 2; }
        public new double Value { get { return (double)base.Value; } set { SetClamped((decimal)value); } }
        public double MinValue { get { return (double)Minimum; } set { Minimum = (decimal)value; } }
        public double MaxValue { get { return (double)Maximum; } set { Maximum = (decimal)value; } }
        public new double Increment { get { return (double)base.Increment; } set { base.Increment = (decimal)value; } }
    }
}
