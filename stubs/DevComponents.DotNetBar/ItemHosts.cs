// Stand-in for the DevComponents DotNetBar control library: the controls that show items
// (BaseItemControl, ItemPanel, RibbonBar, RibbonControl with its tabs and quick access toolbar,
// RibbonPanel, Bar as toolbar or docking bar, DockSite, the document dock containers) and
// DotNetBarManager. Each lays its items out with ItemContainer, paints them with ItemPainter and
// turns mouse clicks on an item into the item's click (Click, Checked/CheckedChanged, menus).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    /// <summary>A control that hosts items: it lays them out, paints them and passes the mouse to them.</summary>
    public class BaseItemControl : ScrollableControl
    {
        readonly List<BaseItem> roots = new List<BaseItem>();
        bool dirty = true, inLayout, queued;
        ToolTip tip;
        Timer tipTimer;

        public BaseItemControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool FocusCuesEnabled { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        internal BaseItem Hot { get; private set; }
        internal BaseItem Pressed { get; private set; }
        internal virtual Color ItemTextColor => ForeColor == DefaultForeColor ? Theme.Text : ForeColor;
        internal virtual Color StripTextColor => Theme.StripText;

        internal void AddRoot(BaseItem root) { root.host = this; roots.Add(root); }

        /// <summary>Items changed: lay out again once the current work is done.</summary>
        internal void ItemsChanged()
        {
            dirty = true;
            Invalidate();
            if (queued || inLayout || !IsHandleCreated || IsDisposed) return;
            queued = true;
            try { BeginInvoke((MethodInvoker)(() => { queued = false; if (!IsDisposed) EnsureLayout(); })); }
            catch (InvalidOperationException) { queued = false; }
        }

        public void RecalcLayout() { dirty = true; EnsureLayout(); Invalidate(); }

        internal void EnsureLayout()
        {
            if (!dirty || inLayout || IsDisposed) return;
            inLayout = true;
            try
            {
                dirty = false;
                foreach (BaseItem r in roots) r.SetDisplayed(false);
                LayoutItems(ItemPainter.Measuring);
                foreach (BaseItem r in roots) r.AfterLayout(this);
            }
            finally { inLayout = false; }
        }

        internal virtual Rectangle ItemsRect => BackgroundStyle.Content(ClientRectangle);

        internal virtual void LayoutItems(Graphics g)
        {
            Rectangle c = ItemsRect;
            foreach (BaseItem r in roots)
            {
                if (!r.Visible) continue;
                r.measured = r.Measure(g, c.Width);
                r.Arrange(g, c);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (!inLayout) { dirty = true; EnsureLayout(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();
            PaintBackground(e.Graphics);
            foreach (BaseItem r in roots) if (r.Visible && r.displayed) r.Paint(e.Graphics, this);
            base.OnPaint(e);
        }

        internal virtual void PaintBackground(Graphics g) { BackgroundStyle.Paint(g, ClientRectangle); }

        internal BaseItem HitTest(Point p)
        {
            EnsureLayout();
            for (int i = roots.Count - 1; i >= 0; i--) { BaseItem h = roots[i].HitTest(p); if (h != null) return h; }
            return null;
        }

        void SetHot(BaseItem h)
        {
            if (h == Hot) return;
            BaseItem old = Hot;
            Hot = h;
            old?.RaiseMouseLeave();
            h?.RaiseMouseEnter();
            Invalidate();
            if (tip == null)
            {
                tip = new ToolTip();
                tipTimer = new Timer { Interval = 600 };
                tipTimer.Tick += (s, e) =>
                {
                    tipTimer.Stop();
                    string t = Hot == null ? null : TipText(Hot);
                    if (!string.IsNullOrEmpty(t)) tip.Show(t, this, Hot.bounds.Left, Hot.bounds.Bottom + 2, 6000);
                };
            }
            tipTimer.Stop();
            tip.Hide(this);
            if (h != null && !string.IsNullOrEmpty(TipText(h))) tipTimer.Start();
        }

        static string TipText(BaseItem i)
        {
            if (i.superTooltip != null && i.superTooltipOwner != null && i.superTooltipOwner.Enabled) return i.superTooltip.ToText();
            return i.Tooltip;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Pressed != null && e.Button == MouseButtons.Left) { Pressed.OnMouseMoveItem(e, true); return; }
            BaseItem h = HitTest(e.Location);
            SetHot(h);
            h?.OnMouseMoveItem(e, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            BaseItem h = HitTest(e.Location);
            SetHot(h);
            if (h == null) return;
            if (e.Button == MouseButtons.Left && h.Enabled) Pressed = h;
            h.OnMouseDownItem(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            BaseItem p = Pressed;
            Pressed = null;
            BaseItem h = HitTest(e.Location);
            p?.OnMouseUpItem(e);
            Invalidate();
            if (e.Button == MouseButtons.Left && p != null && p == h) { p.ClickItem(this); OnItemClick(p); }
            else if (e.Button == MouseButtons.Right && h != null) OnItemRightClick(h, e);
        }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SetHot(null); }

        internal virtual void OnItemClick(BaseItem item) { }

        /// <summary>A right click on a ribbon button offers to add it to (or remove it from) the quick access toolbar.</summary>
        internal virtual void OnItemRightClick(BaseItem item, MouseEventArgs e)
        {
            Control c = this;
            while (c != null && !(c is RibbonControl)) c = c.Parent;
            (c as RibbonControl)?.ShowQatMenu(item, this, e.Location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { tip?.Dispose(); tipTimer?.Dispose(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>A panel of items laid out in a row or a column; it can scroll.</summary>
    public class ItemPanel : BaseItemControl
    {
        readonly ItemContainer root = new ItemContainer();
        public ItemPanel() { AddRoot(root); BackColor = Color.White; }
        public SubItemsCollection Items => root.SubItems;
        public eOrientation LayoutOrientation { get { return root.LayoutOrientation; } set { root.LayoutOrientation = value; RecalcLayout(); } }
        public int ItemSpacing { get { return root.ItemSpacing; } set { root.ItemSpacing = value; RecalcLayout(); } }
        public bool MultiLine { get { return root.MultiLine; } set { root.MultiLine = value; RecalcLayout(); } }
        public string LicenseKey { get; set; } = "";
        /// <summary>Raised after an item was clicked; the sender is the item.</summary>
        public event EventHandler ItemClick;
        internal override void OnItemClick(BaseItem item) { ItemClick?.Invoke(item, EventArgs.Empty); }

        internal override void LayoutItems(Graphics g)
        {
            Rectangle c = ItemsRect;
            Size s = root.Measure(g, c.Width);
            root.measured = s;
            if (AutoScroll && AutoScrollMinSize.Height != s.Height) AutoScrollMinSize = new Size(0, s.Height);
            root.Arrange(g, new Rectangle(c.X, c.Y + AutoScrollPosition.Y, c.Width, Math.Max(c.Height, s.Height)));
        }

        /// <summary>Scrolls so the item is in view.</summary>
        public void EnsureVisible(BaseItem item)
        {
            EnsureLayout();
            if (item == null || !AutoScroll || !item.displayed) return;
            int top = item.bounds.Top - AutoScrollPosition.Y;
            if (item.bounds.Top < 0) AutoScrollPosition = new Point(0, top);
            else if (item.bounds.Bottom > ClientSize.Height) AutoScrollPosition = new Point(0, top + item.bounds.Height - ClientSize.Height);
            RecalcLayout();
        }
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); RecalcLayout(); }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); RecalcLayout(); }
    }

    /// <summary>A group of a ribbon panel: its items in a row above its title.</summary>
    public class RibbonBar : BaseItemControl
    {
        const int TitleHeight = 17;
        readonly ItemContainer root = new ItemContainer { ItemSpacing = 1 };
        public RibbonBar() { AddRoot(root); BackColor = Color.Transparent; }
        public SubItemsCollection Items => root.SubItems;
        public eOrientation LayoutOrientation { get { return root.LayoutOrientation; } set { root.LayoutOrientation = value; RecalcLayout(); } }
        public int ItemSpacing { get { return root.ItemSpacing; } set { root.ItemSpacing = value; RecalcLayout(); } }
        public bool ResizeItemsToFit { get { return root.ResizeItemsToFit; } set { root.ResizeItemsToFit = value; RecalcLayout(); } }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public bool TitleVisible { get; set; } = true;
        public bool AutoOverflowEnabled { get; set; } = true;
        public bool ContainerControlProcessDialogKey { get; set; }
        public override string Text { get { return base.Text; } set { base.Text = value; RecalcLayout(); } }

        Rectangle TitleRect => TitleVisible ? new Rectangle(1, Height - TitleHeight - 1, Width - 2, TitleHeight) : Rectangle.Empty;
        internal override Rectangle ItemsRect => new Rectangle(3, 3, Math.Max(0, Width - 6), Math.Max(0, Height - 6 - (TitleVisible ? TitleHeight : 0)));

        internal override void LayoutItems(Graphics g)
        {
            Rectangle c = ItemsRect;
            root.measured = root.Measure(g, c.Width);
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                int w = Math.Max(root.measured.Width + 6, ItemPainter.MeasureText(g, Text, Font, 12, 0).Width);
                if (w != Width) { Width = w; c = ItemsRect; }
            }
            root.Arrange(g, c);
        }

        internal override void PaintBackground(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (r.Width <= 0 || r.Height <= 0) return;
            if (!BackgroundStyle.BackColor.IsEmpty) BackgroundStyle.Paint(g, ClientRectangle);
            else
                using (var p = ElementStyle.RoundRect(r, 5))
                using (var br = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 90f))
                using (var pen = new Pen(Theme.Border))
                {
                    g.FillPath(br, p);
                    g.DrawPath(pen, p);
                }
            Rectangle t = TitleRect;
            if (t.IsEmpty) return;
            if (!TitleStyle.BackColor.IsEmpty) TitleStyle.Paint(g, t);
            else using (var br = new SolidBrush(Theme.Caption)) g.FillRectangle(br, t.X + 1, t.Y, t.Width - 2, t.Height - 1);
            using (var br = new SolidBrush(TitleStyle.TextColor.IsEmpty ? Theme.Text : TitleStyle.TextColor))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                g.DrawString(Text, Font, br, t, sf);
        }
    }

    /// <summary>The content page of a ribbon tab; it holds the tab's ribbon bars.</summary>
    public class RibbonPanel : Panel
    {
        public RibbonPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Dock = DockStyle.Fill;
            Padding = new Padding(3, 0, 3, 3);
        }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Style.BackColor.IsEmpty) Style.Paint(e.Graphics, ClientRectangle);
            else Theme.FillGradient(e.Graphics, ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 90);
        }
    }

    /// <summary>The ribbon: a quick access toolbar with the window caption, a row of tabs, and the checked tab's panel below.</summary>
    public class RibbonControl : BaseItemControl
    {
        const int QatHeight = 26, TabHeight = 24;
        readonly ItemContainer qat = new ItemContainer { ItemSpacing = 1, ResizeItemsToFit = false };
        readonly ItemContainer tabs = new ItemContainer { ItemSpacing = 2 };

        public RibbonControl()
        {
            AddRoot(qat);
            AddRoot(tabs);
            Dock = DockStyle.Top;
            Size = new Size(600, 150);
        }

        public SubItemsCollection Items => tabs.SubItems;
        public SubItemsCollection QuickToolbarItems => qat.SubItems;
        public bool CaptionVisible { get; set; } = true;
        public string LicenseKey { get; set; } = "";
        public eDotNetBarStyle Style { get; set; }
        public eOffice2007ColorScheme Office2007ColorTable
        {
            get { return Theme.Scheme; }
            set { Theme.Scheme = value; Theme.Tint = Color.Empty; Theme.Changed(this); }
        }
        public RibbonTabItem SelectedRibbonTabItem
        {
            get { foreach (BaseItem i in Items) if (i is RibbonTabItem t && t.Checked) return t; return null; }
            set { if (value != null) value.Checked = true; }
        }
        public event EventHandler SelectedRibbonTabChanged;
        /// <summary>Raised after the user changed the quick access toolbar.</summary>
        public event EventHandler AfterQatDialogChangesApplied;

        internal void OnTabChanged(RibbonTabItem t) { if (t.Checked) SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty); Invalidate(); }
        internal void OnAfterQatDialogChangesApplied() { AfterQatDialogChangesApplied?.Invoke(this, EventArgs.Empty); }

        bool QatShown { get { if (CaptionVisible) return true; foreach (BaseItem i in qat.SubItems) if (i.Visible) return true; return false; } }
        int StripsHeight => (QatShown ? QatHeight : 0) + TabHeight;

        public override Rectangle DisplayRectangle
        {
            get
            {
                int top = StripsHeight;
                return new Rectangle(Padding.Left, top + Padding.Top, Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - top - Padding.Vertical));
            }
        }

        internal override void LayoutItems(Graphics g)
        {
            int y = 0;
            if (QatShown)
            {
                qat.measured = qat.Measure(g, Width);
                qat.Arrange(g, new Rectangle(2, 1, Math.Min(Width - 4, qat.measured.Width), QatHeight - 2));
                y = QatHeight;
            }
            tabs.measured = tabs.Measure(g, Width);
            tabs.Arrange(g, new Rectangle(4, y, Math.Max(0, Width - 8), TabHeight));
        }

        internal override void PaintBackground(Graphics g)
        {
            int h = StripsHeight;
            Theme.FillGradient(g, new Rectangle(0, 0, Width, h), Theme.Blend(Theme.Strip, Color.White, 0.25f), Theme.Strip, 90);
            Theme.FillGradient(g, new Rectangle(0, h, Width, Math.Max(0, Height - h)), Theme.PanelBack, Theme.PanelBack2, 90);
            if (QatShown && CaptionVisible)
            {
                Form f = FindForm();
                string caption = f == null ? Text : f.Text;
                using (var br = new SolidBrush(Theme.StripText))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(caption, Font, br, new Rectangle(qat.bounds.Right, 0, Math.Max(0, Width - 2 * qat.bounds.Right), QatHeight), sf);
            }
            using (var pen = new Pen(Theme.Border)) g.DrawLine(pen, 0, h, Width, h);
        }

        /// <summary>A copy of a ribbon button on the quick access toolbar; a click runs the original.</summary>
        sealed class QatButton : ButtonItem
        {
            internal BaseItem Original;
            internal override void ClickItem(Control host)
            {
                if (!Original.Enabled) return;
                if (Original.HasPopup) Original.ShowSubItems(host, new Point(bounds.Left, bounds.Bottom));
                else Original.ClickItem(host);
            }
        }

        BaseItem CopyOf(BaseItem item)
        {
            foreach (BaseItem i in qat.SubItems) if (i == item || (i is QatButton q && q.Original == item)) return i;
            return null;
        }

        public void AddItemToQuickAccessToolbar(BaseItem item)
        {
            if (item == null || CopyOf(item) != null) return;
            var copy = new QatButton { Original = item, Name = item.Name, Text = item.Text, Tooltip = item.Tooltip, Tag = item.Tag, Enabled = item.Enabled };
            if (item is ButtonItem b) { copy.Image = b.Image; copy.ImageFixedSize = b.Image != null && (b.Image.Width > 16 || b.Image.Height > 16) ? new Size(16, 16) : Size.Empty; }
            copy.superTooltip = item.superTooltip;
            copy.superTooltipOwner = item.superTooltipOwner;
            int at = qat.SubItems.Count;
            for (int i = 0; i < qat.SubItems.Count; i++) if (qat.SubItems[i] is QatCustomizeItem) { at = i; break; }
            qat.SubItems.Insert(at, copy);
        }

        public void RemoveItemFromQuickAccessToolbar(BaseItem item)
        {
            BaseItem i = CopyOf(item);
            if (i != null) qat.SubItems.Remove(i);
        }

        internal void ShowQatMenu(BaseItem item, Control host, Point at)
        {
            BaseItem target = item is QatButton q ? q.Original : item;
            if (!(target is ButtonItem) || target is RibbonTabItem || target is Office2007StartButton || !target.CanCustomize) return;
            bool onQat = CopyOf(target) != null;
            var menu = new ContextMenuStrip();
            var mi = new ToolStripMenuItem(onQat ? "Remove from Quick Access Toolbar" : "Add to Quick Access Toolbar");
            mi.Click += (s, e) =>
            {
                if (onQat) RemoveItemFromQuickAccessToolbar(target); else AddItemToQuickAccessToolbar(target);
                OnAfterQatDialogChangesApplied();
            };
            menu.Items.Add(mi);
            menu.Closed += (s, e) => { if (IsHandleCreated) BeginInvoke((MethodInvoker)menu.Dispose); };
            menu.Show(host, at);
        }
    }

    /// <summary>A tool bar of items, or (LayoutType DockContainer) a docking bar: a caption with a close button, the selected page's control, and page tabs.</summary>
    public class Bar : BaseItemControl, ISupportInitialize
    {
        const int CaptionHeight = 20, TabsHeight = 22;
        readonly ItemContainer root = new ItemContainer();
        readonly ItemContainer caption = new ItemContainer();
        readonly ButtonItem close = new ButtonItem { Text = "x", ButtonStyle = eButtonStyle.TextOnlyAlways, ItemAlignment = eItemAlignment.Far };
        DockContainerItem selected;
        internal bool wantVisible = true;

        public Bar()
        {
            AddRoot(root);
            AddRoot(caption);
            caption.SubItems.Add(close);
            close.Click += (s, e) => { if (SelectedDockContainerItem != null) CloseDockTab(SelectedDockContainerItem); };
        }
        public Bar(string text) : this() { Text = text; }

        public SubItemsCollection Items => root.SubItems;
        public eLayoutType LayoutType { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eDockSide DockSide { get; set; }
        public bool Stretch { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool CloseSingleTab { get; set; }
        public bool SaveLayoutChanges { get; set; } = true;
        public int ItemSpacing { get { return root.ItemSpacing; } set { root.ItemSpacing = value; RecalcLayout(); } }
        /// <summary>The control that shows the page tabs (the bar paints them itself).</summary>
        public Control DockTabControl => this;

        public DockContainerItem SelectedDockContainerItem
        {
            get { if (selected == null || !selected.Visible || selected.Parent != root) selected = FirstPage(); return selected; }
            set { selected = value; RecalcLayout(); }
        }
        public int SelectedDockTab
        {
            get { return Items.IndexOf(SelectedDockContainerItem); }
            set { if (value >= 0 && value < Items.Count) SelectedDockContainerItem = Items[value] as DockContainerItem; }
        }
        DockContainerItem FirstPage() { foreach (BaseItem i in Items) if (i is DockContainerItem d && d.Visible) return d; return null; }

        /// <summary>Closes a page; the bar hides when no page is left.</summary>
        public void CloseDockTab(DockContainerItem item)
        {
            if (item == null) return;
            item.Visible = false;
            if (FirstPage() == null) Visible = false;
            RecalcLayout();
        }

        public void BeginInit() { }
        public void EndInit() { RecalcLayout(); }

        protected override void SetVisibleCore(bool value)
        {
            wantVisible = value;
            base.SetVisibleCore(value);
            (Parent as DockSite)?.BarVisibilityChanged();
        }

        bool Docking => LayoutType == eLayoutType.DockContainer;
        int CaptionH => Docking && GrabHandleStyle == eGrabHandleStyle.Caption ? CaptionHeight : 0;
        int PageCount { get { int n = 0; foreach (BaseItem i in Items) if (i is DockContainerItem && i.Visible) n++; return n; } }

        internal override void LayoutItems(Graphics g)
        {
            if (!Docking)
            {
                Rectangle c = ItemsRect;
                root.measured = root.Measure(g, c.Width);
                root.Arrange(g, c);
                return;
            }
            int ch = CaptionH, th = PageCount > 1 ? TabsHeight : 0;
            if (ch > 0)
            {
                caption.measured = caption.Measure(g, Width);
                caption.Arrange(g, new Rectangle(2, 1, Math.Max(0, Width - 4), ch - 2));
            }
            if (th > 0)
            {
                root.measured = root.Measure(g, Width);
                root.Arrange(g, new Rectangle(3, Height - th, Math.Max(0, Width - 6), th - 2));
            }
            Rectangle content = new Rectangle(3, ch + 3, Math.Max(0, Width - 6), Math.Max(0, Height - ch - th - 6));
            DockContainerItem sel = SelectedDockContainerItem;
            foreach (BaseItem i in Items)
                if (i is DockContainerItem d) ControlContainerItem.HostControl(d.Control, this, content, d == sel);
        }

        internal override void PaintBackground(Graphics g)
        {
            Theme.FillGradient(g, ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 90);
            if (!Docking || CaptionH == 0) return;
            Rectangle cr = new Rectangle(0, 0, Width, CaptionH);
            Theme.FillGradient(g, cr, Theme.Blend(Theme.Caption, Color.White, 0.3f), Theme.Caption, 90);
            DockContainerItem sel = SelectedDockContainerItem;
            string text = AutoSyncBarCaption && sel != null ? sel.Text : Text;
            using (var br = new SolidBrush(Theme.Text))
            using (var sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                g.DrawString(text, Font, br, new Rectangle(4, 0, Math.Max(0, Width - 30), CaptionH), sf);
            using (var pen = new Pen(Theme.Border)) g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>Where docking bars sit along one side of a form; it lays its visible bars out and hides when none is shown.</summary>
    public class DockSite : Control
    {
        DocumentDockContainer documents;
        public DockSite() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public DocumentDockContainer DocumentDockContainer { get { return documents; } set { documents = value; PerformLayout(); } }

        List<Bar> Bars(out List<Size> sizes)
        {
            var bars = new List<Bar>();
            sizes = new List<Size>();
            if (documents != null)
                foreach (DocumentBarContainer d in documents.BarContainers())
                    if (d.Bar != null && d.Bar.Parent == this && !bars.Contains(d.Bar)) { bars.Add(d.Bar); sizes.Add(d.LayoutSize); }
            foreach (Control c in Controls)
                if (c is Bar b && !bars.Contains(b)) { bars.Add(b); sizes.Add(b.Size); }
            return bars;
        }

        internal void BarVisibilityChanged()
        {
            List<Bar> bars = Bars(out _);
            if (bars.Count == 0) return;
            bool any = false;
            foreach (Bar b in bars) any |= b.wantVisible;
            if (Visible != any) Visible = any;
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is Bar) BarVisibilityChanged(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<Size> sizes;
            List<Bar> all = Bars(out sizes);
            var bars = new List<Bar>();
            var sz = new List<Size>();
            for (int i = 0; i < all.Count; i++) if (all[i].wantVisible) { bars.Add(all[i]); sz.Add(sizes[i]); }
            if (bars.Count == 0) return;
            Rectangle r = ClientRectangle;
            const int splitter = 3;
            if (Dock == DockStyle.Right) r = new Rectangle(r.X + splitter, r.Y, r.Width - splitter, r.Height);
            else if (Dock == DockStyle.Left) r.Width -= splitter;
            else if (Dock == DockStyle.Bottom) r = new Rectangle(r.X, r.Y + splitter, r.Width, r.Height - splitter);
            else if (Dock == DockStyle.Top) r.Height -= splitter;
            bool vertical = documents != null && documents.Orientation == eOrientation.Vertical;
            int pos = vertical ? r.Y : r.X;
            for (int i = 0; i < bars.Count; i++)
            {
                bool last = i == bars.Count - 1;
                Rectangle b = vertical
                    ? new Rectangle(r.X, pos, r.Width, last ? r.Bottom - pos : Math.Min(sz[i].Height, r.Bottom - pos))
                    : new Rectangle(pos, r.Y, last ? r.Right - pos : Math.Min(sz[i].Width, r.Right - pos), r.Height);
                bars[i].Bounds = b;
                pos = vertical ? b.Bottom : b.Right;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) { Theme.FillGradient(e.Graphics, ClientRectangle, Theme.PanelBack, Theme.PanelBack2, 0); }
    }

    /// <summary>A part of a dock site's layout.</summary>
    public abstract class DocumentBaseContainer
    {
        public Size LayoutSize { get; set; }
    }

    /// <summary>One bar in a dock site's layout, with its size.</summary>
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer() { }
        public DocumentBarContainer(Bar bar) { Bar = bar; LayoutSize = bar == null ? Size.Empty : bar.Size; }
        public DocumentBarContainer(Bar bar, int layoutWidth, int layoutHeight) { Bar = bar; LayoutSize = new Size(layoutWidth, layoutHeight); }
        public Bar Bar { get; set; }
    }

    /// <summary>The layout of a dock site: documents side by side (Horizontal) or stacked (Vertical).</summary>
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer() { }
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation) { Documents.AddRange(documents); Orientation = orientation; }
        public List<DocumentBaseContainer> Documents { get; } = new List<DocumentBaseContainer>();
        public eOrientation Orientation { get; set; }
        internal IEnumerable<DocumentBarContainer> BarContainers()
        {
            foreach (DocumentBaseContainer d in Documents)
            {
                if (d is DocumentBarContainer b) yield return b;
                else if (d is DocumentDockContainer c) foreach (DocumentBarContainer x in c.BarContainers()) yield return x;
            }
        }
    }

    /// <summary>A list of shortcuts.</summary>
    public class ShortcutsCollection : List<eShortcut> { }

    /// <summary>Keeps a form's dock sites and bar settings together.</summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager() { }
        public DotNetBarManager(IContainer container) { if (container != null) container.Add(this); }
        public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection();
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public string DefinitionName { get; set; } = "";
        public bool EnableFullSizeDock { get; set; } = true;
        public string LicenseKey { get; set; } = "";
        public Form ParentForm { get; set; }
        public UserControl ParentUserControl { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
