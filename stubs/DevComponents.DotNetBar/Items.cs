// Stand-in for the DevComponents DotNetBar control library: its items (BaseItem and SubItems,
// ButtonItem, LabelItem, ItemContainer, GalleryContainer, GalleryGroup, ControlContainerItem,
// SliderItem, ProgressBarItem, CheckBoxItem, ComboBoxItem, TextBoxItem, ColorPickerDropDown,
// DockContainerItem, RibbonTabItem, Office2007StartButton, QatCustomizeItem) and Command.
// BaseItem carries the shared behaviour: it measures, arranges, paints and takes clicks inside the
// control that hosts it (see ItemHosts.cs); an item with sub items opens them as a menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar
{
    /// <summary>An object that runs a Command with a parameter.</summary>
    public interface ICommandSource
    {
        Command Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>A command several items share: a click on any of them raises Executed with that item as sender.</summary>
    public class Command : Component
    {
        public Command() { }
        public Command(IContainer container) { if (container != null) container.Add(this); }
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public event EventHandler Executed;
        public void Execute(ICommandSource source) { Executed?.Invoke(source, EventArgs.Empty); }
    }

    /// <summary>The sub items of an item; adding an item makes this collection's owner its parent.</summary>
    public class SubItemsCollection : CollectionBase, IEnumerable<BaseItem>
    {
        readonly BaseItem owner;
        internal SubItemsCollection(BaseItem owner) { this.owner = owner; }
        public BaseItem this[int index] => (BaseItem)List[index];
        public BaseItem this[string name] { get { foreach (BaseItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(BaseItem item) { return List.Add(item); }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) List.Add(i); }
        public void Insert(int index, BaseItem item) { List.Insert(index, item); }
        public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }
        public bool Contains(BaseItem item) { return List.Contains(item); }
        public bool Contains(string name) { return this[name] != null; }
        public int IndexOf(BaseItem item) { return List.IndexOf(item); }
        IEnumerator<BaseItem> IEnumerable<BaseItem>.GetEnumerator() { foreach (BaseItem i in List) yield return i; }
        protected override void OnInsertComplete(int index, object value) { ((BaseItem)value).Parent = owner; owner.Refresh(); }
        protected override void OnRemoveComplete(int index, object value) { Detach((BaseItem)value); owner.Refresh(); }
        protected override void OnClear() { foreach (BaseItem i in List) Detach(i); }
        protected override void OnClearComplete() { owner.Refresh(); }
        void Detach(BaseItem i) { if (i.Parent == owner) { i.Parent = null; i.SetDisplayed(false); } }
    }

    /// <summary>The common base of all items.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component
    {
        string text = "";
        bool visible = true, enabled = true;
        internal Rectangle bounds;
        internal bool displayed;
        internal Size measured;
        internal BaseItemControl host;
        internal SuperTooltipInfo superTooltip;
        internal SuperTooltip superTooltipOwner;

        public BaseItem() { SubItems = new SubItemsCollection(this); }

        public string Name { get; set; } = "";
        public virtual string Text { get { return text; } set { text = value ?? ""; Refresh(); } }
        public object Tag { get; set; }
        public string Tooltip { get; set; } = "";
        public string Description { get; set; } = "";
        public bool CanCustomize { get; set; } = true;
        public bool BeginGroup { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public virtual bool Visible { get { return visible; } set { if (visible == value) return; visible = value; if (!value) SetDisplayed(false); Refresh(); } }
        public virtual bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; }
        public virtual bool IsContainer => false;
        /// <summary>True while the item's sub items are open as a menu.</summary>
        public bool Expanded { get; internal set; }
        public Rectangle Bounds => bounds;
        public Rectangle DisplayRectangle => bounds;
        public bool Displayed => displayed;

        /// <summary>The control the item is shown in.</summary>
        public Control ContainerControl { get { BaseItem i = this; while (i.Parent != null) i = i.Parent; return i.host; } }

        public event EventHandler Click;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler MouseHover;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;

        /// <summary>Lays the host out again and repaints it.</summary>
        public virtual void Refresh() { (ContainerControl as BaseItemControl)?.ItemsChanged(); }

        /// <summary>Raises Click as a mouse click on the item would.</summary>
        public void RaiseClick() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs e) { Click?.Invoke(this, e); }

        internal void RaiseMouseEnter() { MouseEnter?.Invoke(this, EventArgs.Empty); MouseHover?.Invoke(this, EventArgs.Empty); }
        internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }
        internal virtual void OnMouseDownItem(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal virtual void OnMouseUpItem(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal virtual void OnMouseMoveItem(MouseEventArgs e, bool dragging) { MouseMove?.Invoke(this, e); }

        /// <summary>A click of the user: opens the sub items as a menu, or raises Click.</summary>
        internal virtual void ClickItem(Control host)
        {
            if (!Enabled) return;
            if (HasPopup) { ShowSubItems(host, new Point(bounds.Left, bounds.Bottom)); return; }
            OnClick(EventArgs.Empty);
        }

        internal bool HasPopup { get { if (IsContainer) return false; foreach (BaseItem i in SubItems) if (i.Visible) return true; return false; } }

        internal virtual void ShowSubItems(Control host, Point at)
        {
            if (host == null) return;
            ContextMenuStrip menu = ItemPainter.BuildMenu(this, host);
            Expanded = true;
            menu.Closed += (s, e) => { Expanded = false; Refresh(); };
            Point p = this is ButtonItem b && !b.PopupLocation.IsEmpty ? b.PopupLocation : at;
            menu.Show(host, p);
        }

        // Layout and painting inside the host; coordinates are the host's client coordinates.
        internal virtual Size Measure(Graphics g, int availableWidth) { return new Size(22, 22); }
        internal virtual void Arrange(Graphics g, Rectangle r) { bounds = r; displayed = true; }
        internal virtual void Paint(Graphics g, BaseItemControl host) { }
        internal virtual BaseItem HitTest(Point p) { return Visible && displayed && bounds.Contains(p) ? this : null; }
        internal virtual void SetDisplayed(bool value) { displayed = value; if (!value) foreach (BaseItem i in SubItems) i.SetDisplayed(false); }
        /// <summary>Called after each layout of the host (controls hosted by items follow it).</summary>
        internal virtual void AfterLayout(Control host) { if (IsContainer) foreach (BaseItem i in SubItems) i.AfterLayout(host); }

        internal IEnumerable<BaseItem> AllItems()
        {
            foreach (BaseItem i in SubItems) { yield return i; foreach (BaseItem j in i.AllItems()) yield return j; }
        }
        internal BaseItem Root { get { BaseItem i = this; while (i.Parent != null) i = i.Parent; return i; } }
    }

    /// <summary>A button with image and text; it can be checked, belong to an option group, run a command and open its sub items.</summary>
    public class ButtonItem : BaseItem, ICommandSource
    {
        bool isChecked;
        Image image;
        public ButtonItem() { }
        public ButtonItem(string name) { Name = name; }
        public ButtonItem(string name, string text) { Name = name; Text = text; }

        public virtual bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; if (value) UncheckOthers(); OnCheckedChanged(EventArgs.Empty); Refresh(); }
        }
        public event EventHandler CheckedChanged;
        protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }

        public Image Image { get { return image; } set { image = value; Refresh(); } }
        public eImagePosition ImagePosition { get; set; }
        public int ImagePaddingHorizontal { get; set; } = 10;
        public int ImagePaddingVertical { get; set; } = 6;
        public Size ImageFixedSize { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        /// <summary>Items of one option group are checked one at a time; a click checks the item.</summary>
        public string OptionGroup { get; set; } = "";
        public bool AutoCheckOnClick { get; set; }
        public Size Size { get; set; }
        public Point PopupLocation { get; set; }
        public Color ForeColor { get; set; } = Color.Empty;
        public Command Command { get; set; }
        public object CommandParameter { get; set; }

        internal virtual void UncheckOthers()
        {
            if (string.IsNullOrEmpty(OptionGroup)) return;
            foreach (BaseItem i in Root.AllItems())
                if (i != this && i is ButtonItem b && b.OptionGroup == OptionGroup) b.Checked = false;
        }

        internal override void ClickItem(Control host)
        {
            if (!Enabled) return;
            if (HasPopup) { ShowSubItems(host, new Point(bounds.Left, bounds.Bottom)); return; }
            if (!string.IsNullOrEmpty(OptionGroup)) Checked = true;
            else if (AutoCheckOnClick) Checked = !Checked;
            OnClick(EventArgs.Empty);
        }
        protected override void OnClick(EventArgs e) { base.OnClick(e); Command?.Execute(this); }

        internal Size ImageSize => image == null ? Size.Empty : (ImageFixedSize.Width > 0 && ImageFixedSize.Height > 0 ? ImageFixedSize : image.Size);
        internal bool ShowsText => ButtonStyle != eButtonStyle.Default || image == null || ImagePosition == eImagePosition.Top || ImagePosition == eImagePosition.Bottom;
        internal override Size Measure(Graphics g, int availableWidth) { return ItemPainter.MeasureButton(g, this); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintButton(g, this, host); }
    }

    /// <summary>The tab of a ribbon; checking it shows its panel and unchecks the other tabs.</summary>
    public class RibbonTabItem : ButtonItem
    {
        RibbonPanel panel;
        public RibbonPanel Panel { get { return panel; } set { panel = value; if (panel != null) panel.Visible = Checked; } }
        internal override void UncheckOthers()
        {
            if (Parent == null) return;
            foreach (BaseItem i in Parent.SubItems) if (i != this && i is RibbonTabItem t) t.Checked = false;
        }
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (panel != null) { panel.Visible = Checked; if (Checked) panel.BringToFront(); }
            base.OnCheckedChanged(e);
            (ContainerControl as RibbonControl)?.OnTabChanged(this);
        }
        internal override void ClickItem(Control host) { if (Enabled) { Checked = true; OnClick(EventArgs.Empty); } }
        internal override Size Measure(Graphics g, int availableWidth) { return new Size(ItemPainter.MeasureText(g, Text, null, 18, 0).Width, 22); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintTab(g, this, host, Checked); }
    }

    /// <summary>The application button at the start of the quick access toolbar; it opens its sub items as the application menu.</summary>
    public class Office2007StartButton : ButtonItem
    {
        internal override Size Measure(Graphics g, int availableWidth) { return new Size(30, 24); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintOrb(g, this, host); }
    }

    /// <summary>The customise button at the end of the quick access toolbar: lists the toolbar's buttons to remove.</summary>
    public class QatCustomizeItem : BaseItem
    {
        internal override Size Measure(Graphics g, int availableWidth) { return new Size(14, 22); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintArrow(g, bounds, host.Hot == this, Enabled); }
        internal override void ClickItem(Control host)
        {
            RibbonControl ribbon = host as RibbonControl;
            if (ribbon == null || !Enabled) return;
            var menu = new ContextMenuStrip();
            foreach (BaseItem i in ribbon.QuickToolbarItems)
            {
                if (!(i is ButtonItem) || i is Office2007StartButton || !i.CanCustomize) continue;
                BaseItem item = i;
                var mi = new ToolStripMenuItem(string.IsNullOrEmpty(i.Text) ? i.Name : i.Text) { Checked = true };
                mi.Click += (s, e) => { ribbon.RemoveItemFromQuickAccessToolbar(item); ribbon.OnAfterQatDialogChangesApplied(); };
                menu.Items.Add(mi);
            }
            if (menu.Items.Count == 0) menu.Items.Add(new ToolStripMenuItem("") { Enabled = false });
            menu.Closed += (s, e) => menu.Dispose();
            menu.Show(host, new Point(bounds.Left, bounds.Bottom));
        }
    }

    /// <summary>A piece of text with its own colours and font.</summary>
    public class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name, string text) { Name = name; Text = text; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;
        public int Width { get; set; }
        public int Height { get; set; }
        internal override Size Measure(Graphics g, int availableWidth)
        {
            Size s = ItemPainter.MeasureText(g, Text, Font, 6, 6);
            return new Size(Width > 0 ? Width : s.Width, Height > 0 ? Height : s.Height);
        }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintLabel(g, this, host); }
    }

    /// <summary>Lays its sub items out in a row (wrapping when MultiLine) or a column, with a background style.</summary>
    public class ItemContainer : BaseItem
    {
        public override bool IsContainer => true;
        public eOrientation LayoutOrientation { get; set; }
        public bool MultiLine { get; set; }
        public bool ResizeItemsToFit { get; set; } = true;
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        internal int scrollOffset;

        List<List<BaseItem>> Lines(int width)
        {
            var lines = new List<List<BaseItem>> { new List<BaseItem>() };
            int x = 0;
            foreach (BaseItem i in SubItems)
            {
                if (!i.Visible) continue;
                var line = lines[lines.Count - 1];
                bool wrap = LayoutOrientation == eOrientation.Horizontal && MultiLine && line.Count > 0 && x + i.measured.Width > width;
                if (LayoutOrientation == eOrientation.Vertical && line.Count > 0) wrap = true;
                if (wrap) { line = new List<BaseItem>(); lines.Add(line); x = 0; }
                line.Add(i);
                x += i.measured.Width + ItemSpacing;
            }
            return lines;
        }

        Padding Pad { get { Padding b = BackgroundStyle.Borders; return new Padding(b.Left + BackgroundStyle.PaddingLeft, b.Top + BackgroundStyle.PaddingTop, b.Right + BackgroundStyle.PaddingRight, b.Bottom + BackgroundStyle.PaddingBottom); } }

        internal Size MeasureContent(Graphics g, int availableWidth)
        {
            Padding pad = Pad;
            int inner = Math.Max(1, availableWidth - pad.Horizontal);
            foreach (BaseItem i in SubItems) if (i.Visible) i.measured = i.Measure(g, inner);
            int w = 0, h = 0;
            var lines = Lines(inner);
            foreach (var line in lines)
            {
                int lw = 0, lh = 0;
                foreach (BaseItem i in line) { lw += i.measured.Width + ItemSpacing; lh = Math.Max(lh, i.measured.Height); }
                if (line.Count > 0) lw -= ItemSpacing;
                w = Math.Max(w, lw); h += lh + ItemSpacing;
            }
            if (lines.Count > 0 && h > 0) h -= ItemSpacing;
            return new Size(w + pad.Horizontal, h + pad.Vertical);
        }

        internal override Size Measure(Graphics g, int availableWidth)
        {
            Size s = MeasureContent(g, availableWidth);
            return new Size(Math.Max(s.Width, MinimumSize.Width), Math.Max(s.Height, MinimumSize.Height));
        }

        internal override void Arrange(Graphics g, Rectangle r)
        {
            base.Arrange(g, r);
            Padding pad = Pad;
            Rectangle c = new Rectangle(r.X + pad.Left, r.Y + pad.Top, Math.Max(0, r.Width - pad.Horizontal), Math.Max(0, r.Height - pad.Vertical));
            var lines = Lines(c.Width);
            int y = c.Y - scrollOffset;
            foreach (var line in lines)
            {
                int lh = 0;
                foreach (BaseItem i in line) lh = Math.Max(lh, i.measured.Height);
                int x = c.X, right = c.Right;
                var far = new HashSet<BaseItem>();
                for (int k = line.Count - 1; k >= 0 && LayoutOrientation == eOrientation.Horizontal; k--)
                {
                    BaseItem i = line[k];
                    if (i.ItemAlignment != eItemAlignment.Far) break;
                    right -= i.measured.Width;
                    i.Arrange(g, new Rectangle(right, y, i.measured.Width, ResizeItemsToFit ? lh : i.measured.Height));
                    right -= ItemSpacing;
                    far.Add(i);
                }
                foreach (BaseItem i in line)
                {
                    if (far.Contains(i)) continue;
                    int w = LayoutOrientation == eOrientation.Vertical && ResizeItemsToFit ? c.Width : i.measured.Width;
                    int h = LayoutOrientation == eOrientation.Horizontal && ResizeItemsToFit && !MultiLine ? lh : i.measured.Height;
                    i.Arrange(g, new Rectangle(x, y, w, h));
                    x += w + ItemSpacing;
                }
                y += lh + ItemSpacing;
            }
            ClipChildren(c);
        }

        internal virtual void ClipChildren(Rectangle c) { }

        internal override void Paint(Graphics g, BaseItemControl host)
        {
            BackgroundStyle.Paint(g, bounds);
            foreach (BaseItem i in SubItems) if (i.Visible && i.displayed) i.Paint(g, host);
        }

        internal override BaseItem HitTest(Point p)
        {
            if (!Visible || !displayed || !bounds.Contains(p)) return null;
            foreach (BaseItem i in SubItems) { BaseItem h = i.HitTest(p); if (h != null) return h; }
            return null;
        }
    }

    /// <summary>A gallery: a wrapping, fixed-size container that scrolls its items with the arrow buttons at its right.</summary>
    public class GalleryContainer : ItemContainer
    {
        const int ArrowWidth = 13;
        int contentHeight;
        public GalleryContainer() { MultiLine = true; ResizeItemsToFit = false; }
        public Size DefaultSize { get; set; }
        public bool EnableGalleryPopup { get; set; } = true;
        public List<GalleryGroup> GalleryGroups { get; } = new List<GalleryGroup>();

        Size Fixed => DefaultSize.Width > 0 && DefaultSize.Height > 0 ? DefaultSize : MinimumSize;
        internal override Size Measure(Graphics g, int availableWidth)
        {
            Size f = Fixed;
            Size s = MeasureContent(g, f.Width > 0 ? f.Width - ArrowWidth : availableWidth);
            contentHeight = s.Height;
            return new Size(f.Width > 0 ? f.Width : s.Width + ArrowWidth, f.Height > 0 ? f.Height : s.Height);
        }
        internal override void Arrange(Graphics g, Rectangle r)
        {
            scrollOffset = Math.Max(0, Math.Min(scrollOffset, contentHeight - r.Height));
            base.Arrange(g, new Rectangle(r.X, r.Y, r.Width - ArrowWidth, r.Height));
            bounds = r;
        }
        internal override void ClipChildren(Rectangle c)
        {
            foreach (BaseItem i in SubItems) if (i.displayed && (i.bounds.Bottom > bounds.Bottom || i.bounds.Top < bounds.Top)) i.SetDisplayed(false);
        }
        Rectangle Arrows => new Rectangle(bounds.Right - ArrowWidth, bounds.Top, ArrowWidth, bounds.Height);
        internal override BaseItem HitTest(Point p) { return Visible && displayed && Arrows.Contains(p) ? this : base.HitTest(p); }
        internal override void ClickItem(Control host)
        {
            Point p = host.PointToClient(Control.MousePosition);
            int row = 0;
            foreach (BaseItem i in SubItems) if (i.Visible) { row = Math.Max(row, i.measured.Height); }
            scrollOffset += (p.Y < Arrows.Top + Arrows.Height / 2 ? -1 : 1) * Math.Max(1, row + ItemSpacing);
            scrollOffset = Math.Max(0, scrollOffset);
            Refresh();
        }
        internal override void Paint(Graphics g, BaseItemControl host)
        {
            base.Paint(g, host);
            Rectangle a = Arrows;
            ItemPainter.PaintScrollArrows(g, a, scrollOffset > 0, scrollOffset + bounds.Height < contentHeight);
        }
    }

    /// <summary>A named group of gallery items; its Items only list the items, they keep their parent.</summary>
    public class GalleryGroup : Component
    {
        public GalleryGroup() { }
        public GalleryGroup(string name, string text) { Name = name; Text = text; }
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public int DisplayOrder { get; set; }
        public GalleryGroupItems Items { get; } = new GalleryGroupItems();
    }

    public class GalleryGroupItems : CollectionBase
    {
        public BaseItem this[int index] => (BaseItem)List[index];
        public int Add(BaseItem item) { return List.Add(item); }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) List.Add(i); }
        public void Remove(BaseItem item) { if (List.Contains(item)) List.Remove(item); }
        public bool Contains(BaseItem item) { return List.Contains(item); }
    }

    /// <summary>An item that shows a Windows Forms control in its place.</summary>
    public class ControlContainerItem : BaseItem
    {
        Control control;
        public ControlContainerItem() { }
        public ControlContainerItem(string name) { Name = name; }
        public Control Control { get { return control; } set { control = value; Refresh(); } }
        public bool AllowItemResize { get; set; } = true;
        internal override Size Measure(Graphics g, int availableWidth) { return control == null ? new Size(16, 16) : control.Size; }
        internal override void Arrange(Graphics g, Rectangle r)
        {
            base.Arrange(g, r);
            if (control != null && !AllowItemResize) bounds = new Rectangle(r.Location, control.Size);
        }
        internal override void AfterLayout(Control host) { HostControl(control, host, bounds, Visible && displayed); }

        internal static void HostControl(Control c, Control host, Rectangle r, bool show)
        {
            if (c == null) return;
            if (show)
            {
                if (c.Parent != host) host.Controls.Add(c);
                if (c.Bounds != r) c.Bounds = r;
            }
            if (c.Parent == host && c.Visible != show) c.Visible = show;
        }
    }

    /// <summary>A text box as an item; TextBox is the control shown.</summary>
    public class TextBoxItem : BaseItem
    {
        public TextBoxItem() { TextBox.BorderStyle = BorderStyle.FixedSingle; }
        public TextBoxItem(string name) : this() { Name = name; }
        public TextBoxX TextBox { get; } = new TextBoxX();
        public int TextBoxWidth { get; set; } = 64;
        public string ControlText { get { return TextBox.Text; } set { TextBox.Text = value; } }
        public override bool Enabled { get { return base.Enabled; } set { TextBox.Enabled = value; base.Enabled = value; } }
        internal override Size Measure(Graphics g, int availableWidth)
        {
            int cap = Text.Length > 0 ? ItemPainter.MeasureText(g, Text, null, 6, 0).Width : 0;
            return new Size(cap + TextBoxWidth, TextBox.PreferredHeight + 2);
        }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintCaption(g, this, host); }
        internal override void AfterLayout(Control host)
        {
            int cap = bounds.Width - TextBoxWidth;
            ControlContainerItem.HostControl(TextBox, host, new Rectangle(bounds.X + cap, bounds.Y + 1, TextBoxWidth, TextBox.PreferredHeight), Visible && displayed);
        }
    }

    /// <summary>A drop-down list as an item; ComboBoxEx is the control shown.</summary>
    public class ComboBoxItem : BaseItem
    {
        public ComboBoxItem() { ComboBoxEx.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e); }
        public ComboBoxItem(string name) : this() { Name = name; }
        public ComboBoxEx ComboBoxEx { get; } = new ComboBoxEx();
        public ComboBox.ObjectCollection Items => ComboBoxEx.Items;
        public int SelectedIndex { get { return ComboBoxEx.SelectedIndex; } set { ComboBoxEx.SelectedIndex = value; } }
        public object SelectedItem { get { return ComboBoxEx.SelectedItem; } set { ComboBoxEx.SelectedItem = value; } }
        public ComboBoxStyle DropDownStyle { get { return ComboBoxEx.DropDownStyle; } set { ComboBoxEx.DropDownStyle = value; } }
        public int ComboWidth { get; set; } = 64;
        public event EventHandler SelectedIndexChanged;
        public override bool Enabled { get { return base.Enabled; } set { ComboBoxEx.Enabled = value; base.Enabled = value; } }
        internal override Size Measure(Graphics g, int availableWidth)
        {
            int cap = Text.Length > 0 ? ItemPainter.MeasureText(g, Text, null, 6, 0).Width : 0;
            return new Size(cap + ComboWidth, ComboBoxEx.Height + 2);
        }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintCaption(g, this, host); }
        internal override void AfterLayout(Control host)
        {
            int cap = bounds.Width - ComboWidth;
            ControlContainerItem.HostControl(ComboBoxEx, host, new Rectangle(bounds.X + cap, bounds.Y + 1, ComboWidth, ComboBoxEx.Height), Visible && displayed);
        }
    }

    /// <summary>A check box (or radio button) as an item; a click toggles it.</summary>
    public class CheckBoxItem : BaseItem
    {
        bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set { SetChecked(value, eEventSource.Code); }
        }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public event CheckBoxChangeEventHandler CheckedChanged;
        void SetChecked(bool value, eEventSource source)
        {
            if (isChecked == value) return;
            isChecked = value;
            if (value && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (BaseItem i in Parent.SubItems) if (i != this && i is CheckBoxItem c && c.CheckBoxStyle == eCheckBoxStyle.RadioButton) c.Checked = false;
            CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(source));
            Refresh();
        }
        internal override void ClickItem(Control host)
        {
            if (!Enabled) return;
            SetChecked(CheckBoxStyle == eCheckBoxStyle.RadioButton || !isChecked, eEventSource.Mouse);
            OnClick(EventArgs.Empty);
        }
        internal override Size Measure(Graphics g, int availableWidth) { Size s = ItemPainter.MeasureText(g, Text, null, 24, 6); return new Size(s.Width, Math.Max(s.Height, 20)); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintCheck(g, bounds, Text, isChecked, CheckBoxStyle == eCheckBoxStyle.RadioButton, Enabled, host, Color.Empty); }
    }

    /// <summary>A slider with a label, a track and - / + buttons; dragging or clicking changes Value and raises ValueChanged.</summary>
    public class SliderItem : BaseItem
    {
        int min, max = 100, value;
        public int Minimum { get { return min; } set { min = value; if (max < min) max = min; Value = this.value; Refresh(); } }
        public int Maximum { get { return max; } set { max = value; if (min > max) min = max; Value = this.value; Refresh(); } }
        public int Value
        {
            get { return value; }
            set { int v = Math.Max(min, Math.Min(max, value)); if (v == this.value) return; this.value = v; Refresh(); ValueChanged?.Invoke(ValueSender ?? this, EventArgs.Empty); }
        }
        public int Step { get; set; } = 1;
        public int Width { get; set; } = 136;
        public int LabelWidth { get; set; } = 38;
        public bool LabelVisible { get; set; } = true;
        public eSliderLabelPosition LabelPosition { get; set; }
        public Color TextColor { get; set; } = Color.Empty;
        public event EventHandler ValueChanged;
        internal object ValueSender;

        internal Rectangle LabelRect
        {
            get
            {
                if (!LabelVisible || LabelWidth <= 0) return Rectangle.Empty;
                int w = Math.Min(LabelWidth, bounds.Width / 2);
                return LabelPosition == eSliderLabelPosition.Right ? new Rectangle(bounds.Right - w, bounds.Y, w, bounds.Height) : new Rectangle(bounds.X, bounds.Y, w, bounds.Height);
            }
        }
        internal Rectangle TrackArea
        {
            get
            {
                Rectangle l = LabelRect, r = bounds;
                if (!l.IsEmpty) r = LabelPosition == eSliderLabelPosition.Right ? new Rectangle(r.X, r.Y, r.Width - l.Width, r.Height) : new Rectangle(l.Right, r.Y, r.Width - l.Width, r.Height);
                return r;
            }
        }
        internal Rectangle DecreaseRect { get { Rectangle t = TrackArea; return new Rectangle(t.X + 1, t.Y + t.Height / 2 - 6, 12, 12); } }
        internal Rectangle IncreaseRect { get { Rectangle t = TrackArea; return new Rectangle(t.Right - 13, t.Y + t.Height / 2 - 6, 12, 12); } }
        internal Rectangle Track { get { Rectangle t = TrackArea; return new Rectangle(t.X + 19, t.Y + t.Height / 2 - 2, Math.Max(1, t.Width - 38), 4); } }
        internal int ThumbX => Track.X + (max == min ? 0 : (int)((long)(value - min) * Track.Width / (max - min)));

        void SetFromPoint(Point p)
        {
            Rectangle t = Track;
            Value = min + (int)Math.Round((double)(p.X - t.X) * (max - min) / Math.Max(1, t.Width));
        }
        internal override void OnMouseDownItem(MouseEventArgs e)
        {
            base.OnMouseDownItem(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            if (DecreaseRect.Contains(e.Location)) Value -= Step;
            else if (IncreaseRect.Contains(e.Location)) Value += Step;
            else if (TrackArea.Contains(e.Location)) SetFromPoint(e.Location);
        }
        internal override void OnMouseMoveItem(MouseEventArgs e, bool dragging)
        {
            base.OnMouseMoveItem(e, dragging);
            if (dragging && Enabled && !DecreaseRect.Contains(e.Location) && !IncreaseRect.Contains(e.Location)) SetFromPoint(e.Location);
        }
        internal override void ClickItem(Control host) { if (Enabled) OnClick(EventArgs.Empty); }
        internal override Size Measure(Graphics g, int availableWidth) { return new Size(Width, 22); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintSlider(g, this, host); }
    }

    /// <summary>A progress bar as an item.</summary>
    public class ProgressBarItem : BaseItem
    {
        int value, max = 100;
        public int Minimum { get; set; }
        public int Maximum { get { return max; } set { max = value; Refresh(); } }
        public int Value { get { return value; } set { this.value = value; Refresh(); } }
        public int Step { get; set; } = 1;
        public int Width { get; set; } = 100;
        public int Height { get; set; } = 16;
        public bool TextVisible { get; set; }
        public eProgressItemType ProgressType { get; set; }
        public void PerformStep() { Value = Math.Min(max, value + Step); }
        internal override Size Measure(Graphics g, int availableWidth) { return new Size(Width, Height + 4); }
        internal override void Paint(Graphics g, BaseItemControl host)
        {
            Rectangle r = new Rectangle(bounds.X + 1, bounds.Y + (bounds.Height - Height) / 2, bounds.Width - 2, Height);
            ItemPainter.PaintProgress(g, r, Minimum, max, value, ProgressType == eProgressItemType.Marquee, TextVisible ? Text : null, host.Font);
        }
    }

    /// <summary>A colour button item: a click opens a colour dialog; the chosen colour becomes SelectedColor and runs the command.</summary>
    public class ColorPickerDropDown : ButtonItem
    {
        Color selected = Color.Black;
        public Color SelectedColor
        {
            get { return selected; }
            set { if (selected == value) return; selected = value; Refresh(); SelectedColorChanged?.Invoke(this, EventArgs.Empty); }
        }
        public Rectangle SelectedColorImageRectangle { get; set; }
        public bool DisplayThemeColors { get; set; } = true;
        public bool DisplayStandardColors { get; set; } = true;
        public event EventHandler SelectedColorChanged;
        /// <summary>Raised with a colour about to be chosen, before SelectedColorChanged.</summary>
        public event ColorPreviewEventHandler ColorPreview;
        internal override void ClickItem(Control host)
        {
            if (!Enabled) return;
            if (HasPopup) { ShowSubItems(host, new Point(bounds.Left, bounds.Bottom)); return; }
            using (var dlg = new ColorDialog { Color = selected, FullOpen = true })
            {
                if (dlg.ShowDialog(host?.FindForm()) != DialogResult.OK) return;
                ColorPreview?.Invoke(this, new ColorPreviewEventArgs(dlg.Color));
                SelectedColor = dlg.Color;
            }
            OnClick(EventArgs.Empty);
        }
        internal override void Paint(Graphics g, BaseItemControl host)
        {
            base.Paint(g, host);
            Rectangle r = SelectedColorImageRectangle;
            Rectangle sw = ItemPainter.ImageRect(this);
            sw = r.IsEmpty || sw.IsEmpty ? new Rectangle(bounds.X + 4, bounds.Bottom - 6, bounds.Width - 8, 4) : new Rectangle(sw.X + r.X, sw.Y + r.Y, r.Width, r.Height);
            using (var b = new SolidBrush(selected)) g.FillRectangle(b, sw);
        }
    }

    /// <summary>A page of a docking bar: its Control fills the bar while the page is selected.</summary>
    public class DockContainerItem : BaseItem
    {
        Control control;
        public DockContainerItem() { }
        public DockContainerItem(string name, string text) { Name = name; Text = text; }
        public Control Control { get { return control; } set { control = value; Refresh(); } }
        public int Height { get { return control != null ? control.Height : 0; } }
        public Size DefaultFloatingSize { get; set; }
        public Image Image { get; set; }
        internal override Size Measure(Graphics g, int availableWidth) { return ItemPainter.MeasureText(g, Text, null, 16, 8); }
        internal override void Paint(Graphics g, BaseItemControl host) { ItemPainter.PaintTab(g, this, host, (host as Bar)?.SelectedDockContainerItem == this); }
        internal override void ClickItem(Control host) { if (host is Bar bar && Enabled) { bar.SelectedDockContainerItem = this; OnClick(EventArgs.Empty); } }
        /// <summary>A page shown again brings back its bar, which closing its last page (Bar.CloseDockTab) hid.</summary>
        public override bool Visible { get { return base.Visible; } set { base.Visible = value; if (value && ContainerControl is Bar bar && !bar.wantVisible) bar.Visible = true; } }
    }
}
