// Stand-in for the DevComponents DotNetBar control library: its Windows Forms controls in the
// DevComponents.DotNetBar namespace (ButtonX, LabelX, ColorPickerButton, MessageBoxEx, the Office
// 2007 forms, Balloon, PanelEx, PanelDockContainer, ExpandablePanel, TabControl with TabItem and
// TabControlPanel, SuperTooltip) and RibbonClientPanel. Each derives from the Windows Forms control
// it resembles, keeps what callers set and paints it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A push button painted in one of the Office 2007 button colours.</summary>
    public class ButtonX : Button
    {
        bool hot, down, isChecked;
        public ButtonX()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }
        public eButtonColor ColorTable { get; set; } = eButtonColor.Office2007WithBackground;
        public bool Checked { get { return isChecked; } set { isChecked = value; Invalidate(); } }
        public eButtonTextAlignment TextAlignment { get; set; } = eButtonTextAlignment.Center;
        public bool FocusCuesEnabled { get; set; } = true;

        protected override void OnMouseEnter(EventArgs e) { hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hot = false; down = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { down = true; Invalidate(); } base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { down = false; Invalidate(); base.OnMouseUp(e); }

        void Colors(out Color c1, out Color c2, out Color border, out Color text)
        {
            text = Color.Black;
            switch (ColorTable)
            {
                case eButtonColor.Orange: case eButtonColor.OrangeWithBackground: c1 = Color.FromArgb(255, 231, 162); c2 = Color.FromArgb(255, 190, 80); border = Color.FromArgb(210, 150, 60); break;
                case eButtonColor.Blue: case eButtonColor.BlueWithBackground: c1 = Color.FromArgb(225, 237, 252); c2 = Color.FromArgb(160, 195, 240); border = Color.FromArgb(110, 150, 200); break;
                case eButtonColor.BlueOrb: c1 = Color.FromArgb(120, 170, 235); c2 = Color.FromArgb(40, 90, 170); border = Color.FromArgb(30, 60, 120); text = Color.White; break;
                case eButtonColor.MagentaWithBackground: case eButtonColor.MagenataWithBackground: c1 = Color.FromArgb(250, 220, 245); c2 = Color.FromArgb(225, 150, 215); border = Color.FromArgb(170, 90, 160); break;
                case eButtonColor.Flat: c1 = c2 = BackColor; border = Color.FromArgb(150, 150, 150); break;
                default: c1 = Color.White; c2 = Theme.PanelBack2; border = Theme.Border; break;
            }
            if (!Enabled) { c1 = c2 = SystemColors.Control; border = SystemColors.ControlDark; text = SystemColors.GrayText; }
            else if (down || isChecked) { c1 = Theme.PressedBack2; c2 = Theme.PressedBack; border = Theme.PressedBorder; text = Color.Black; }
            else if (hot) { c1 = Theme.HotBack; c2 = Theme.HotBack2; border = Theme.HotBorder; text = Color.Black; }
            if (ForeColor != DefaultForeColor && Enabled) text = ForeColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (Parent != null) using (var br = new SolidBrush(Parent.BackColor)) g.FillRectangle(br, ClientRectangle);
            Color c1, c2, border, text;
            Colors(out c1, out c2, out border, out text);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (r.Width > 0 && r.Height > 0)
            {
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath p = ElementStyle.RoundRect(r, 4))
                using (var br = new LinearGradientBrush(ClientRectangle, c1, c2, 90f))
                using (var pen = new Pen(border))
                {
                    g.FillPath(br, p);
                    g.DrawPath(pen, p);
                }
                g.SmoothingMode = old;
            }
            Rectangle content = Rectangle.Inflate(ClientRectangle, -4, -2);
            PaintContent(g, content, text);
            if (Focused && FocusCuesEnabled && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3));
        }

        internal virtual void PaintContent(Graphics g, Rectangle content, Color text)
        {
            if (Image != null)
            {
                Rectangle ir = new Rectangle(content.X, content.Y + (content.Height - Image.Height) / 2, Image.Width, Image.Height);
                if (string.IsNullOrEmpty(Text)) ir.X = content.X + (content.Width - Image.Width) / 2;
                g.DrawImage(Image, ir);
                content = new Rectangle(ir.Right + 3, content.Y, Math.Max(0, content.Right - ir.Right - 3), content.Height);
            }
            using (var br = new SolidBrush(text))
            using (var sf = new StringFormat { Alignment = TextAlignment == eButtonTextAlignment.Left ? StringAlignment.Near : TextAlignment == eButtonTextAlignment.Right ? StringAlignment.Far : StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                g.DrawString(Text, Font, br, content, sf);
        }
    }

    /// <summary>A button that lets the user choose a colour in a colour dialog; the colour shows in SelectedColorImageRectangle of its image.</summary>
    public class ColorPickerButton : ButtonX
    {
        Color selected = Color.Empty;
        public Color SelectedColor
        {
            get { return selected; }
            set { if (selected == value) return; selected = value; Invalidate(); OnSelectedColorChanged(EventArgs.Empty); }
        }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public event EventHandler SelectedColorChanged;
        protected virtual void OnSelectedColorChanged(EventArgs e) { SelectedColorChanged?.Invoke(this, e); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dlg = new ColorDialog { Color = selected, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) SelectedColor = dlg.Color;
        }

        internal override void PaintContent(Graphics g, Rectangle content, Color text)
        {
            Rectangle arrow = new Rectangle(content.Right - 9, content.Y, 9, content.Height);
            Rectangle swatchArea = new Rectangle(content.X, content.Y, Math.Max(0, content.Width - 11), content.Height);
            Rectangle sw;
            if (Image != null)
            {
                Rectangle ir = new Rectangle(swatchArea.X + (swatchArea.Width - Image.Width) / 2, swatchArea.Y + (swatchArea.Height - Image.Height) / 2, Image.Width, Image.Height);
                g.DrawImage(Image, ir);
                Rectangle sr = SelectedColorImageRectangle;
                sw = sr.IsEmpty ? new Rectangle(ir.X, ir.Bottom - 4, ir.Width, 4) : new Rectangle(ir.X + sr.X, ir.Y + sr.Y, sr.Width, sr.Height);
            }
            else sw = Rectangle.Inflate(swatchArea, -1, -2);
            using (var br = new SolidBrush(selected)) g.FillRectangle(br, sw);
            g.DrawRectangle(Pens.Gray, sw);
            int cx = arrow.X + arrow.Width / 2, cy = arrow.Y + arrow.Height / 2;
            using (var br = new SolidBrush(text)) g.FillPolygon(br, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
        }
    }

    /// <summary>A label that paints its background style and aligns its text like the other stand-in controls.</summary>
    public class LabelX : Label
    {
        public LabelX() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }
        public bool WordWrap { get; set; }
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        protected override void OnPaint(PaintEventArgs e)
        {
            BackgroundStyle.Paint(e.Graphics, ClientRectangle);
            Rectangle r = BackgroundStyle.Content(ClientRectangle);
            using (var br = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            using (var sf = new StringFormat { Alignment = TextAlignment, LineAlignment = TextLineAlignment })
            {
                if (!WordWrap) { sf.FormatFlags = StringFormatFlags.NoWrap; sf.Trimming = StringTrimming.EllipsisCharacter; }
                e.Graphics.DrawString(Text, Font, br, r, sf);
            }
        }
    }

    /// <summary>The message box of the library: the same as MessageBox.Show.</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    /// <summary>A form in the Office 2007 look: its background follows the colour scheme.</summary>
    public class Office2007Form : Form
    {
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackColor == DefaultBackColor && BackgroundImage == null) Theme.FillGradient(e.Graphics, ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 90);
            else base.OnPaintBackground(e);
        }
        public bool EnableGlass { get; set; }
        public string TitleText { get { return Text; } set { Text = value; } }
    }

    /// <summary>The form that holds a ribbon.</summary>
    public class Office2007RibbonForm : Office2007Form { }

    /// <summary>A small borderless alert window with a gradient background; BottomToTop slides it up into place when shown.</summary>
    public class Balloon : Form
    {
        Timer anim;
        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }
        public eAlertAnimation AlertAnimation { get; set; }
        public int AlertAnimationDuration { get; set; } = 200;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Gray;
        public bool ShowCloseButton { get; set; } = true;
        public eBallonStyle Style { get; set; }
        protected override bool ShowWithoutActivation => true;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AlertAnimation != eAlertAnimation.BottomToTop || AlertAnimationDuration <= 0) return;
            int finalTop = Top, start = Environment.TickCount;
            Top = finalTop + Height;
            anim = new Timer { Interval = 15 };
            anim.Tick += (s, a) =>
            {
                int t = Environment.TickCount - start;
                if (t >= AlertAnimationDuration) { Top = finalTop; anim.Stop(); anim.Dispose(); anim = null; }
                else Top = finalTop + Height - Height * t / AlertAnimationDuration;
            };
            anim.Start();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Theme.FillGradient(e.Graphics, ClientRectangle, BackColor, BackColor2.IsEmpty ? BackColor : BackColor2, 90);
            using (var pen = new Pen(BorderColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            if (ShowCloseButton) e.Graphics.DrawString("x", Font, Brushes.Black, Width - 14, 2);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ShowCloseButton && e.X > Width - 16 && e.Y < 16) Close();
        }
    }

    /// <summary>A panel painted with an item style; StyleMouseOver and StyleMouseDown apply while the mouse is over it or pressed.</summary>
    public class PanelEx : Panel
    {
        bool over, down;
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true); }
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; } = Color.Empty;
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        internal ItemStyle CurrentStyle => down && !StyleMouseDown.IsEmpty ? StyleMouseDown : over && !StyleMouseOver.IsEmpty ? StyleMouseOver : Style;
        internal virtual Rectangle StyleRect => ClientRectangle;
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!CanvasColor.IsEmpty) using (var br = new SolidBrush(CanvasColor)) e.Graphics.FillRectangle(br, ClientRectangle);
            else base.OnPaintBackground(e);
            CurrentStyle.Paint(e.Graphics, StyleRect, PaintsText ? Text : null, Font, BackColor);
        }
        internal virtual bool PaintsText => true;
        protected override void OnMouseEnter(EventArgs e) { over = true; if (!StyleMouseOver.IsEmpty) Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { over = down = false; if (!StyleMouseOver.IsEmpty || !StyleMouseDown.IsEmpty) Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { down = true; if (!StyleMouseDown.IsEmpty) Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { down = false; if (!StyleMouseDown.IsEmpty) Invalidate(); base.OnMouseUp(e); }
    }

    /// <summary>The panel a docking bar page shows.</summary>
    public class PanelDockContainer : PanelEx { }

    public enum eCollapseDirection { BottomToTop, TopToBottom, LeftToRight, RightToLeft }

    /// <summary>A panel with a title bar; a click on the title collapses it to the title or expands it again.</summary>
    public class ExpandablePanel : PanelEx
    {
        bool expanded = true;
        Rectangle expandedBounds;
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public ItemStyle TitleStyleMouseOver { get; } = new ItemStyle();
        public ItemStyle TitleStyleMouseDown { get; } = new ItemStyle();
        public string TitleText { get; set; } = "";
        public int TitleHeight { get; set; } = 26;
        public bool ExpandOnTitleClick { get; set; } = true;
        public bool ExpandButtonVisible { get; set; } = true;
        public bool HideControlsWhenCollapsed { get; set; }
        public eCollapseDirection CollapseDirection { get; set; }
        public Rectangle ExpandedBounds { get { return expandedBounds; } set { expandedBounds = value; } }
        public event ExpandChangeEventHandler ExpandedChanging;
        public event ExpandChangeEventHandler ExpandedChanged;

        public bool Expanded { get { return expanded; } set { SetExpanded(value, eEventSource.Code); } }

        void SetExpanded(bool value, eEventSource source)
        {
            if (expanded == value) return;
            ExpandedChanging?.Invoke(this, new ExpandedChangeEventArgs(source, value));
            expanded = value;
            bool horizontal = CollapseDirection == eCollapseDirection.LeftToRight || CollapseDirection == eCollapseDirection.RightToLeft;
            if (!value)
            {
                expandedBounds = Bounds;
                if (horizontal) Width = TitleHeight; else Height = TitleHeight;
            }
            else if (!expandedBounds.IsEmpty)
            {
                if (horizontal) Width = expandedBounds.Width; else Height = expandedBounds.Height;
            }
            if (HideControlsWhenCollapsed) foreach (Control c in Controls) c.Visible = value;
            Invalidate();
            ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(source, value));
        }

        Rectangle TitleRect => new Rectangle(0, 0, Width, Math.Min(Height, TitleHeight));
        internal override Rectangle StyleRect => new Rectangle(0, TitleHeight, Width, Math.Max(0, Height - TitleHeight));
        internal override bool PaintsText => false;
        public override Rectangle DisplayRectangle
        {
            get { Rectangle r = base.DisplayRectangle; return new Rectangle(r.X, r.Y + TitleHeight, r.Width, Math.Max(0, r.Height - TitleHeight)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle t = TitleRect;
            ItemStyle s = TitleStyle.IsEmpty ? null : TitleStyle;
            if (s == null) Theme.FillGradient(e.Graphics, t, Theme.Blend(Theme.Caption, Color.White, 0.4f), Theme.Caption, 90);
            s?.Paint(e.Graphics, t, null, Font, Theme.Caption);
            Color fc = s == null || s.ForeColor.IsEmpty ? Theme.Text : s.ForeColor.GetColor();
            using (var br = new SolidBrush(fc))
            using (var sf = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = s == null ? StringAlignment.Near : s.Alignment, Trimming = StringTrimming.EllipsisCharacter })
                e.Graphics.DrawString(TitleText, Font, br, new Rectangle(4, 0, Math.Max(0, Width - 24), t.Height), sf);
            if (ExpandButtonVisible)
            {
                int cx = Width - 12, cy = t.Height / 2;
                Point[] tri = expanded ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) } : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
                using (var br = new SolidBrush(fc)) e.Graphics.FillPolygon(br, tri);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || !TitleRect.Contains(e.Location)) return;
            if (ExpandOnTitleClick || (ExpandButtonVisible && e.X >= Width - 22)) SetExpanded(!expanded, eEventSource.Mouse);
        }
    }

    /// <summary>A tab of a TabControl; AttachedControl is the page it shows.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class TabItem : Component
    {
        Control attached;
        public TabItem() { }
        public TabItem(IContainer container) { if (container != null) container.Add(this); }
        public string Name { get; set; } = "";
        public string Text { get { return text; } set { text = value ?? ""; Parent?.Invalidate(); } }
        string text = "";
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Control AttachedControl
        {
            get { return attached; }
            set { attached = value; if (value is TabControlPanel p && p.TabItem != this) p.TabItem = this; Parent?.ShowSelected(); }
        }
        public TabControl Parent { get; internal set; }
        internal Rectangle bounds;
    }

    /// <summary>The tabs of a TabControl.</summary>
    public class TabsCollection : CollectionBase
    {
        readonly TabControl owner;
        internal TabsCollection(TabControl owner) { this.owner = owner; }
        public TabItem this[int index] => (TabItem)List[index];
        public int Add(TabItem tab) { return List.Add(tab); }
        public void Remove(TabItem tab) { if (List.Contains(tab)) List.Remove(tab); }
        public bool Contains(TabItem tab) { return List.Contains(tab); }
        public int IndexOf(TabItem tab) { return List.IndexOf(tab); }
        protected override void OnInsertComplete(int index, object value) { ((TabItem)value).Parent = owner; owner.ShowSelected(); }
        protected override void OnRemoveComplete(int index, object value) { ((TabItem)value).Parent = null; owner.ShowSelected(); }
    }

    /// <summary>A page of a TabControl.</summary>
    public class TabControlPanel : PanelEx
    {
        TabItem tab;
        public TabItem TabItem { get { return tab; } set { tab = value; if (value != null && value.AttachedControl != this) value.AttachedControl = this; } }
        internal override bool PaintsText => false;
    }

    /// <summary>Tabs along the top; a click on a tab shows its page and hides the others.</summary>
    public class TabControl : Control, ISupportInitialize
    {
        const int StripHeight = 22;
        int selectedIndex = -1, hotIndex = -1;
        public TabControl()
        {
            Tabs = new TabsCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }
        public TabsCollection Tabs { get; }
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool TabsVisible { get; set; } = true;
        public event EventHandler SelectedTabChanged;

        public int SelectedTabIndex
        {
            get { return selectedIndex; }
            set { if (selectedIndex == value) return; selectedIndex = value; ShowSelected(); if (value >= 0 && value < Tabs.Count) SelectedTabChanged?.Invoke(this, EventArgs.Empty); }
        }
        public TabItem SelectedTab
        {
            get { return selectedIndex >= 0 && selectedIndex < Tabs.Count ? Tabs[selectedIndex] : null; }
            set { SelectedTabIndex = Tabs.IndexOf(value); }
        }

        public override Rectangle DisplayRectangle => new Rectangle(0, TabsVisible ? StripHeight : 0, Width, Math.Max(0, Height - (TabsVisible ? StripHeight : 0)));

        internal void ShowSelected()
        {
            TabItem sel = SelectedTab;
            foreach (TabItem t in Tabs)
                if (t.AttachedControl != null)
                {
                    t.AttachedControl.Visible = t == sel;
                    if (t == sel) t.AttachedControl.BringToFront();
                }
            Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); ShowSelected(); }

        void LayoutTabs(Graphics g)
        {
            int x = 2;
            foreach (TabItem t in Tabs)
            {
                if (!t.Visible) { t.bounds = Rectangle.Empty; continue; }
                Font f = t == SelectedTab && SelectedTabFont != null ? SelectedTabFont : Font;
                int w = (int)g.MeasureString(t.Text, f).Width + 18;
                t.bounds = new Rectangle(x, 2, w, StripHeight - 2);
                x += w;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (var br = new SolidBrush(BackColor)) g.FillRectangle(br, ClientRectangle);
            if (!TabsVisible) return;
            LayoutTabs(g);
            Theme.FillGradient(g, new Rectangle(0, 0, Width, StripHeight), Theme.Blend(Theme.Strip, Color.White, 0.3f), Theme.Strip, 90);
            for (int i = 0; i < Tabs.Count; i++)
            {
                TabItem t = Tabs[i];
                if (t.bounds.IsEmpty) continue;
                bool sel = i == selectedIndex;
                Color c1 = sel ? Color.White : i == hotIndex ? Theme.HotBack : Theme.PanelBack;
                Color c2 = sel ? Theme.PanelBack : i == hotIndex ? Theme.HotBack2 : Theme.PanelBack2;
                Theme.FillGradient(g, t.bounds, c1, c2, 90);
                using (var pen = new Pen(Theme.Border)) g.DrawRectangle(pen, t.bounds.X, t.bounds.Y, t.bounds.Width - 1, t.bounds.Height);
                Font f = sel && SelectedTabFont != null ? SelectedTabFont : Font;
                using (var br = new SolidBrush(Theme.Text))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(t.Text, f, br, t.bounds, sf);
            }
        }

        int TabAt(Point p) { for (int i = 0; i < Tabs.Count; i++) if (Tabs[i].bounds.Contains(p)) return i; return -1; }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); int h = TabAt(e.Location); if (h != hotIndex) { hotIndex = h; Invalidate(); } }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hotIndex = -1; Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); int i = TabAt(e.Location); if (i >= 0 && e.Button == MouseButtons.Left) SelectedTabIndex = i; }
    }

    /// <summary>The text of a super tooltip: header, body and footer.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText; BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }
        public string HeaderText { get; set; } = "";
        public string BodyText { get; set; } = "";
        public string FooterText { get; set; } = "";
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        internal string ToText()
        {
            var parts = new List<string>();
            foreach (string s in new[] { HeaderText, BodyText, FooterText }) if (!string.IsNullOrEmpty(s)) parts.Add(s);
            return string.Join(Environment.NewLine, parts);
        }
    }

    /// <summary>Shows a SuperTooltipInfo for a control or an item, through a Windows Forms ToolTip.</summary>
    public class SuperTooltip : Component
    {
        readonly ToolTip tip = new ToolTip();
        readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        bool enabled = true;
        public SuperTooltip() { }
        public SuperTooltip(IContainer container) { if (container != null) container.Add(this); }
        public bool Enabled { get { return enabled; } set { enabled = value; tip.Active = value; } }
        public string LicenseKey { get; set; } = "";
        public bool PositionBelowControl { get; set; } = true;
        public int DelayTooltipHideDuration { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }

        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            if (component == null) return;
            if (info == null) infos.Remove(component); else infos[component] = info;
            if (component is BaseItem item) { item.superTooltip = info; item.superTooltipOwner = this; }
            else if (component is Control c) tip.SetToolTip(c, info?.ToText());
        }
        public SuperTooltipInfo GetSuperTooltip(object component) { SuperTooltipInfo i; return infos.TryGetValue(component, out i) ? i : null; }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevComponents.DotNetBar.Ribbon
{
    /// <summary>The client area below a ribbon, painted in the colour scheme.</summary>
    public class RibbonClientPanel : Panel
    {
        public RibbonClientPanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true); }
        public ElementStyle Style { get; } = new ElementStyle();
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Style.BackColor.IsEmpty) Style.Paint(e.Graphics, ClientRectangle);
            else Theme.FillGradient(e.Graphics, ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 90);
        }
    }
}
