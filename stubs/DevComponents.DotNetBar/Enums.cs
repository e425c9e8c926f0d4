// Stand-in for the DevComponents DotNetBar control library: its enums, event arguments and
// delegates (DevComponents.DotNetBar, DevComponents.DotNetBar.Rendering), written from the values
// and signatures TelraTor uses.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { Blue, BlueOrb, BlueWithBackground, Flat, MagenataWithBackground, MagentaWithBackground, Office2007WithBackground, Orange, OrangeWithBackground }
    public enum eButtonTextAlignment { Left, Center, Right }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eSliderLabelPosition { Left, Right, Top, Bottom }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eItemAlignment { Near, Center, Far }
    public enum eOrientation { Horizontal, Vertical }
    public enum eDotNetBarStyle { Office2007, StyleManagerControlled }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eBorderType { None, SingleLine, Etched }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eStyleBorderType { None, Solid, Dash, Dot }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eCornerType { Square, Rounded }
    public enum eTooltipColor { Default, Yellow }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eAlertAnimation { None, BottomToTop }
    public enum eBallonStyle { Balloon, Office2007Alert }
    public enum eProgressItemType { Standard, Marquee }
    public enum eWatermarkBehavior { HideOnFocus, HideNonEmpty }
    public enum eGrabHandleStyle { None, Caption }
    public enum eLayoutType { Toolbar, DockContainer }
    public enum eTabLayoutType { FixedWithNavigationBox }
    public enum eTabStripStyle { Office2007Dock }
    public enum eEventSource { Code, Mouse, Keyboard }

    /// <summary>Keyboard shortcuts as key combinations.</summary>
    public enum eShortcut
    {
        None = 0,
        F1 = System.Windows.Forms.Keys.F1,
        Del = System.Windows.Forms.Keys.Delete,
        Ins = System.Windows.Forms.Keys.Insert,
        CtrlA = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A,
        CtrlC = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C,
        CtrlV = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V,
        CtrlX = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X,
        CtrlY = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y,
        CtrlZ = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z,
    }

    /// <summary>Named parts of the current colour scheme a style colour can follow.</summary>
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, ItemHotBorder, ItemHotText, ItemPressedBorder, ItemPressedText, ItemText, PanelBorder, PanelText }

    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(eEventSource source, bool newExpandedValue) { EventSource = source; NewExpandedValue = newExpandedValue; }
        public eEventSource EventSource { get; }
        public bool NewExpandedValue { get; }
    }
    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(eEventSource source) { EventSource = source; }
        public eEventSource EventSource { get; }
    }
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class ColorPreviewEventArgs : EventArgs
    {
        public ColorPreviewEventArgs(Color color) { Color = color; }
        public Color Color { get; }
    }
    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Blue, Black, Silver, VistaGlass }
}
