// Stand-in for the DevComponents DotNetBar control library: its style objects (ElementStyle as
// BackgroundStyle/Border/Style, ItemStyle, ColorEx), the Office 2007 colour schemes and
// RibbonPredefinedColorSchemes. Styles keep what callers set and paint it; the scheme colours are
// a small table that the controls read when they paint.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    /// <summary>The current colour scheme all stand-in controls paint with.</summary>
    internal static class Theme
    {
        internal static eOffice2007ColorScheme Scheme = eOffice2007ColorScheme.Blue;
        internal static Color Tint = Color.Empty;

        static Color T(Color c) { return Tint.IsEmpty ? c : Blend(c, Tint, 0.35f); }
        internal static Color Blend(Color a, Color b, float f)
        {
            return Color.FromArgb(a.A, (int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }
        static Color Pick(int blue, int black, int silver, int glass)
        {
            int v = Scheme == eOffice2007ColorScheme.Black ? black : Scheme == eOffice2007ColorScheme.Silver ? silver : Scheme == eOffice2007ColorScheme.VistaGlass ? glass : blue;
            return T(Color.FromArgb(255, Color.FromArgb(v)));
        }
        internal static Color PanelBack => Pick(0xDBE8F9, 0xE3E3E3, 0xF0F1F5, 0xE6EAF0);
        internal static Color PanelBack2 => Pick(0xC1D8F5, 0xC9C9C9, 0xD8DBE3, 0xC9D0DA);
        internal static Color Border => Pick(0x8DB2E3, 0x919191, 0xA5ACB5, 0x7B8899);
        internal static Color Text => Color.FromArgb(255, Color.FromArgb(Scheme == eOffice2007ColorScheme.Blue ? 0x15428B : Scheme == eOffice2007ColorScheme.Silver ? 0x4C535C : 0x1E1E1E));
        internal static Color Strip => Pick(0xBFDBFF, 0x535353, 0xD0D4DD, 0x3A4A60);
        internal static Color StripText => Scheme == eOffice2007ColorScheme.Black || Scheme == eOffice2007ColorScheme.VistaGlass ? Color.White : Text;
        internal static Color Caption => Pick(0xC2D9F7, 0xA9A9A9, 0xC8CCD5, 0xA7B3C3);
        internal static readonly Color HotBack = Color.FromArgb(0xFF, 0xF4, 0xCC), HotBack2 = Color.FromArgb(0xFF, 0xD6, 0x73), HotBorder = Color.FromArgb(0xDB, 0xCE, 0x99);
        internal static readonly Color PressedBack = Color.FromArgb(0xFB, 0x8C, 0x3C), PressedBack2 = Color.FromArgb(0xFF, 0xD0, 0x86), PressedBorder = Color.FromArgb(0xC2, 0x76, 0x2B);
        internal static readonly Color CheckedBack = Color.FromArgb(0xFF, 0xD5, 0x8C), CheckedBack2 = Color.FromArgb(0xFF, 0xBD, 0x69);

        internal static Color Get(eColorSchemePart part)
        {
            switch (part)
            {
                case eColorSchemePart.BarBackground: return PanelBack;
                case eColorSchemePart.BarBackground2: return PanelBack2;
                case eColorSchemePart.BarDockedBorder: case eColorSchemePart.PanelBorder: return Border;
                case eColorSchemePart.ItemHotBorder: return HotBorder;
                case eColorSchemePart.ItemPressedBorder: return PressedBorder;
                case eColorSchemePart.ItemText: case eColorSchemePart.ItemHotText: case eColorSchemePart.ItemPressedText: case eColorSchemePart.PanelText: return Text;
                default: return Color.Empty;
            }
        }

        /// <summary>Repaints a window and everything in it after the scheme changed.</summary>
        internal static void Changed(Control c)
        {
            Control top = c == null ? null : (c.TopLevelControl ?? c);
            if (top != null) top.Invalidate(true);
        }

        internal static void FillGradient(Graphics g, Rectangle r, Color c1, Color c2, int angle)
        {
            if (r.Width <= 0 || r.Height <= 0 || c1.IsEmpty) return;
            if (c2.IsEmpty || c2 == c1) { using (var b = new SolidBrush(c1)) g.FillRectangle(b, r); return; }
            using (var b = new LinearGradientBrush(r, c1, c2, angle)) g.FillRectangle(b, r);
        }
    }

    /// <summary>A colour that is either set directly or follows a part of the colour scheme.</summary>
    public class ColorEx
    {
        Color color = Color.Empty;
        eColorSchemePart part;
        public Color Color { get { return color; } set { color = value; part = eColorSchemePart.None; } }
        public eColorSchemePart ColorSchemePart { get { return part; } set { part = value; } }
        public bool IsEmpty => color.IsEmpty && part == eColorSchemePart.None;
        public Color GetColor() { return part != eColorSchemePart.None ? Theme.Get(part) : color; }
    }

    /// <summary>Panel style: two back colours with a gradient angle, a border on chosen sides, text colour and alignment.</summary>
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; } = 90;
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public StringAlignment LineAlignment { get; set; } = StringAlignment.Center;
        internal bool IsEmpty => BackColor1.IsEmpty && BackColor2.IsEmpty && BorderColor.IsEmpty && ForeColor.IsEmpty && Border == eBorderType.None;

        internal void Paint(Graphics g, Rectangle r, string text, Font font, Color defaultBack)
        {
            Color c1 = BackColor1.IsEmpty ? defaultBack : BackColor1.GetColor();
            Theme.FillGradient(g, r, c1, BackColor2.GetColor(), GradientAngle);
            if (Border != eBorderType.None)
            {
                Color bc = BorderColor.IsEmpty ? Theme.Border : BorderColor.GetColor();
                using (var p = new Pen(bc))
                {
                    if ((BorderSide & eBorderSide.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                    if ((BorderSide & eBorderSide.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                    if ((BorderSide & eBorderSide.Right) != 0) g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                    if ((BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                }
                if (Border == eBorderType.Etched) ControlPaint.DrawBorder3D(g, Rectangle.Inflate(r, -1, -1), Border3DStyle.Etched, (Border3DSide)(int)BorderSide);
            }
            if (!string.IsNullOrEmpty(text) && font != null)
                using (var b = new SolidBrush(ForeColor.IsEmpty ? Theme.Text : ForeColor.GetColor()))
                using (var sf = new StringFormat { Alignment = Alignment, LineAlignment = LineAlignment })
                    g.DrawString(text, font, b, Rectangle.Inflate(r, -3, -2), sf);
        }
    }

    /// <summary>Element style (BackgroundStyle, Border, Style): back colours, borders per side, padding, corners and text.</summary>
    public class ElementStyle
    {
        public string Class { get; set; } = "";
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public int BackColorGradientAngle { get; set; } = 90;
        public Color BorderColor { get; set; } = Color.Empty;
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int CornerDiameter { get; set; } = 4;
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; } = eStyleTextAlignment.Center;

        /// <summary>The border widths in use; the "TextBoxBorder" style class draws a one-pixel border all round.</summary>
        int W(eStyleBorderType t, int w) { return t != eStyleBorderType.None ? Math.Max(1, w) : (Class == "TextBoxBorder" ? 1 : 0); }
        internal Padding Borders => new Padding(W(BorderLeft, BorderLeftWidth), W(BorderTop, BorderTopWidth), W(BorderRight, BorderRightWidth), W(BorderBottom, BorderBottomWidth));

        /// <summary>The rectangle left for content inside borders and padding.</summary>
        internal Rectangle Content(Rectangle r)
        {
            Padding b = Borders;
            return new Rectangle(r.X + b.Left + PaddingLeft, r.Y + b.Top + PaddingTop,
                Math.Max(0, r.Width - b.Horizontal - PaddingLeft - PaddingRight), Math.Max(0, r.Height - b.Vertical - PaddingTop - PaddingBottom));
        }

        internal void Paint(Graphics g, Rectangle r) { Paint(g, r, Color.Empty); }
        internal void Paint(Graphics g, Rectangle r, Color defaultBack)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            Color c1 = BackColor.IsEmpty ? defaultBack : BackColor;
            Padding b = Borders;
            Color bc = BorderColor.IsEmpty ? Color.FromArgb(127, 157, 185) : BorderColor;
            if (CornerType == eCornerType.Rounded && CornerDiameter > 0)
            {
                using (GraphicsPath path = RoundRect(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), CornerDiameter))
                {
                    SmoothingMode old = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    if (!c1.IsEmpty)
                        using (Brush br = BackColor2.IsEmpty ? (Brush)new SolidBrush(c1) : new LinearGradientBrush(r, c1, BackColor2, BackColorGradientAngle))
                            g.FillPath(br, path);
                    if (b.All != 0 || b.Horizontal + b.Vertical > 0) using (var p = new Pen(bc, Math.Max(1, b.Left))) g.DrawPath(p, path);
                    g.SmoothingMode = old;
                }
                return;
            }
            Theme.FillGradient(g, r, c1, BackColor2, BackColorGradientAngle);
            using (var br = new SolidBrush(bc))
            {
                if (b.Left > 0) g.FillRectangle(br, r.Left, r.Top, b.Left, r.Height);
                if (b.Right > 0) g.FillRectangle(br, r.Right - b.Right, r.Top, b.Right, r.Height);
                if (b.Top > 0) g.FillRectangle(br, r.Left, r.Top, r.Width, b.Top);
                if (b.Bottom > 0) g.FillRectangle(br, r.Left, r.Bottom - b.Bottom, r.Width, b.Bottom);
            }
        }

        internal StringFormat Format()
        {
            return new StringFormat { Alignment = (StringAlignment)(int)TextAlignment, LineAlignment = (StringAlignment)(int)TextLineAlignment };
        }

        internal static GraphicsPath RoundRect(Rectangle r, int d)
        {
            var p = new GraphicsPath();
            d = Math.Max(1, Math.Min(d, Math.Min(r.Width, r.Height)));
            p.AddArc(r.X, r.Y, d, d, 180, 90);
            p.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            p.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            p.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            p.CloseFigure();
            return p;
        }
    }

    /// <summary>Switches the Office 2007 colour scheme of a window, optionally tinted towards a base colour.</summary>
    public static class RibbonPredefinedColorSchemes
    {
        public static void ChangeOffice2007ColorTable(Control form, eOffice2007ColorScheme scheme)
        {
            ChangeOffice2007ColorTable(form, scheme, Color.Empty);
        }
        public static void ChangeOffice2007ColorTable(Control form, eOffice2007ColorScheme scheme, Color baseSchemeColor)
        {
            Theme.Scheme = scheme;
            Theme.Tint = baseSchemeColor;
            Theme.Changed(form);
        }
    }
}
