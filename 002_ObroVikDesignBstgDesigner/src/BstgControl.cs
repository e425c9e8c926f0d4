using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// A control of the designers' previews (the backstage view, the ribbon menus, the Office menu,
  /// the Quick Access Toolbar and the ribbon tab), standing for one control of the designer by its
  /// ID. It draws its caption as its kind shows it; its children (LeftControls) stack under that
  /// caption, or side by side for the tab's columns and a flow layout. A click selects it in the
  /// view, which tells the designer.
  /// </summary>
  public class BstgControl : UserControl
  {
    private static float dpi;
    private readonly List<BstgControl> leftControls = new List<BstgControl>();
    private string caption;
    private bool hot;

    /// <summary>The kinds of control a dragged one may change places with, and the kinds it may be dropped into.</summary>
    protected readonly List<Type> DragAndDropShuffles = new List<Type>();
    protected readonly List<Type> DragAndDropParents = new List<Type>();

    public BstgControl() : this(BstgControlsTypes.Unknown)
    {
    }

    public BstgControl(BstgControlsTypes kind)
    {
      Kind = kind;
      ID = 0;
      EnabledState = true;
      EnabledStateAllowed = true;
      HelperTextAllowed = true;
      IsMouseOverInvalidate = true;
      CaptionLeftInterspace = 6;
      TopControlsInterspace = 2;
      ColumnWidthPercent = 50;
      SelectedItemIndex = -1;
      Items = new List<int>();
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
      FillDragAndDropDefaultsLists();
    }

    protected virtual void FillDragAndDropDefaultsLists()
    {
    }

    #region Properties
    public BstgControlsTypes Kind { get; set; }
    /// <summary>The designer's ID of the control.</summary>
    public int ID { get; set; }
    public BstgView ParentBstgView { get; set; }
    public RibbonMenuView ParentRibbonView { get; set; }
    public RibbonTabView ParentRibbonTabView { get; set; }

    /// <summary>The view the control is shown in.</summary>
    internal BstgView View
    {
      get { return ParentRibbonView ?? ParentBstgView ?? this as BstgView; }
    }

    /// <summary>The children, in their order.</summary>
    public List<BstgControl> LeftControls
    {
      get { return leftControls; }
    }

    public string Caption
    {
      get { return caption; }
      set { caption = value; Invalidate(); }
    }

    public string HelperText { get; set; }
    public bool Checked { get; set; }
    public bool EnabledState { get; set; }
    public bool EnabledStateAllowed { get; set; }
    public bool HelperTextAllowed { get; set; }
    public bool ShowCaption { get; set; } = true;
    public Image image { get; set; }
    public ExpandEnum Expand { get; set; }
    public ItemSizesEnum ItemSize { get; set; }
    public object Style { get; set; }
    public ChildrenLayoutEnum ChildrenLayout { get; set; }
    public ChildrenAlignEnum ChildrenAlign { get; set; }
    public AllowedTaskSizesEnum AllowedTaskSizes { get; set; }
    /// <summary>The share of a tab's width its first column takes.</summary>
    public int ColumnWidthPercent { get; set; }
    /// <summary>The items of a list control (a gallery, a drop-down), and the one selected (-1 for none).</summary>
    public List<int> Items { get; private set; }
    public int SelectedItemIndex { get; set; }
    public int Columns { get; set; }
    public int Rows { get; set; }

    public Font ControlFont
    {
      get { return controlFont ?? Font; }
      set { controlFont = value; }
    }
    private Font controlFont;

    /// <summary>Where the caption starts, and the space between the children.</summary>
    public int CaptionLeftInterspace { get; set; }
    public int TopControlsInterspace { get; set; }
    public bool IsMouseOverInvalidate { get; set; }
    public bool IsDragAndDropAllowed { get; set; }
    public bool AllowedCloseMenuIfSelected { get; set; }

    /// <summary>The width of the widest visible child.</summary>
    public int MinimumChildControlsWidth
    {
      get
      {
        int w = 0;
        foreach (BstgControl c in leftControls)
          if (c.Visible)
            w = Math.Max(w, c.MinimumSize.Width);
        return w;
      }
    }

    /// <summary>True for the kinds that hold a collection of the designer's control rather than stand for one.</summary>
    internal bool IsCollection
    {
      get { return Kind >= BstgControlsTypes.FirstColumn && Kind <= BstgControlsTypes.BottomItems; }
    }

    internal bool IsLarge
    {
      get
      {
        BstgControl p = Parent as BstgControl;
        return ItemSize == ItemSizesEnum.Large || (p is RibbonMenuItems && p.ItemSize == ItemSizesEnum.Large) || Equals(Style, BstgGroupButtonStyles.Large);
      }
    }

    /// <summary>The height of the caption row; 0 for a control that draws no caption.</summary>
    protected virtual int HeaderHeight
    {
      get
      {
        if (IsCollection)
          return 0;
        if (Kind == BstgControlsTypes.Tab)
          return GetSizeFromDpiInt(44);
        int h = GetSizeFromDpiInt((int)(IsLarge ? ItemSizesEnumHeight.Large : ItemSizesEnumHeight.Normal));
        if (Kind == BstgControlsTypes.Group && HelperTextAllowed && !string.IsNullOrEmpty(HelperText))
          h += ControlFont.Height;
        return h;
      }
    }

    /// <summary>How far the children are set in from the left.</summary>
    protected virtual int ChildIndent
    {
      get { return IsCollection || Kind == BstgControlsTypes.Tab ? 0 : GetSizeFromDpiInt(12); }
    }

    /// <summary>The tab's columns stand side by side, as do the children of a flow layout.</summary>
    protected virtual bool ChildrenSideBySide
    {
      get { return Kind == BstgControlsTypes.Tab || ChildrenLayout == ChildrenLayoutEnum.Flow; }
    }
    #endregion

    /// <summary>A value at 96 dots per inch scaled to the screen's resolution.</summary>
    public static int GetSizeFromDpiInt(int value)
    {
      if (dpi == 0)
        using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
          dpi = g.DpiX;
      return (int)Math.Round(value * dpi / 96f);
    }

    /// <summary>The child holding the collection collectionName (the tab's columns, the group's items); this control for its own Controls.</summary>
    internal BstgControl CollectionControl(string collectionName)
    {
      BstgControlsTypes kind;
      if (string.IsNullOrEmpty(collectionName) || !Enum.TryParse(collectionName, out kind) || kind < BstgControlsTypes.FirstColumn || kind > BstgControlsTypes.BottomItems)
        return this;
      int at = 0;
      foreach (BstgControl c in leftControls)
      {
        if (c.Kind == kind)
          return c;
        if (c.IsCollection && c.Kind < kind)
          at++;
      }
      BstgControl collection = new BstgControl(kind) { ParentBstgView = ParentBstgView, ParentRibbonView = ParentRibbonView };
      leftControls.Insert(at, collection);
      collection.Parent = this;
      return collection;
    }

    #region Sizes and layout
    /// <summary>The size the caption (and the children's minimum sizes) need.</summary>
    internal virtual void SetControlMinimumSize()
    {
      int w = CaptionLeftInterspace + GetSizeFromDpiInt(16) + (ShowCaption ? TextRenderer.MeasureText(Caption ?? string.Empty, ControlFont).Width : 0);
      if (Kind == BstgControlsTypes.Tab)
        w = 0;
      else if (Kind == BstgControlsTypes.RibbonQATSeparator)
        w = GetSizeFromDpiInt(7);
      else if (Kind == BstgControlsTypes.RibbonQATButton && !IsLarge)
        w = GetSizeFromDpiInt(22);
      int h = HeaderHeight;
      int inner = 0, tall = 0, sum = 0;
      foreach (BstgControl c in leftControls)
        if (c.Visible)
        {
          inner += c.MinimumSize.Width + TopControlsInterspace;
          tall = Math.Max(tall, c.MinimumSize.Height);
          sum += c.MinimumSize.Height + TopControlsInterspace;
        }
      if (ChildrenSideBySide)
        w = Math.Max(w, ChildIndent + inner);
      else
        w = Math.Max(w, ChildIndent + MinimumChildControlsWidth);
      h += ChildrenSideBySide ? tall : sum;
      if (leftControls.Count > 0 && !IsCollection)
        h += GetSizeFromDpiInt(4);
      MinimumSize = new Size(w, Math.Max(h, Kind == BstgControlsTypes.FirstColumn || Kind == BstgControlsTypes.SecondColumn ? GetSizeFromDpiInt(24) : 0));
      SetControlSize();
    }

    /// <summary>As wide as the widest of its siblings, as tall as it needs.</summary>
    internal virtual void SetControlSize()
    {
      BstgControl p = Parent as BstgControl;
      int w = p == null ? 0 : p.MinimumChildControlsWidth;
      Size = new Size(Math.Max(MinimumSize.Width, w), MinimumSize.Height);
      Invalidate();
    }

    /// <summary>Places the visible children in the control's width under the caption.</summary>
    internal virtual void BstgRecalcControls()
    {
      int x = ChildIndent;
      int y = HeaderHeight;
      int room = Math.Max(0, Width - ChildIndent);
      foreach (BstgControl c in leftControls)
      {
        if (!c.Visible)
          continue;
        if (ChildrenSideBySide)
        {
          int w = c.MinimumSize.Width;
          if (Kind == BstgControlsTypes.Tab)
            w = c.Kind == BstgControlsTypes.FirstColumn ? room * ColumnWidthPercent / 100 : room - x;
          c.Bounds = new Rectangle(x, y, Math.Max(w, c.MinimumSize.Width), Math.Max(c.MinimumSize.Height, Height - y));
          x += c.Width + TopControlsInterspace;
        }
        else
        {
          c.Bounds = new Rectangle(x, y, Math.Max(room, c.MinimumSize.Width), c.MinimumSize.Height);
          y += c.Height + TopControlsInterspace;
        }
        c.BstgRecalcControls();
      }
    }

    /// <summary>Minimum sizes from the innermost controls out.</summary>
    internal void RecalcMinimumSizes()
    {
      foreach (BstgControl c in leftControls)
        c.RecalcMinimumSizes();
      SetControlMinimumSize();
    }
    #endregion

    #region Drawing
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      int row = HeaderHeight > 0 ? HeaderHeight : Height;
      if (hot && IsMouseOverInvalidate && !IsCollection)
        using (SolidBrush b = new SolidBrush(Color.FromArgb(253, 244, 191)))
          e.Graphics.FillRectangle(b, 0, 0, Width, row);
      DrawControl(e.Graphics, new Rectangle(0, 0, Width, row));
    }

    /// <summary>The caption row as the control's kind shows it.</summary>
    protected virtual void DrawControl(Graphics g, Rectangle row)
    {
      Color text = EnabledState ? Color.FromArgb(59, 59, 59) : BstgService.NotEnabledColor;
      Font font = ControlFont;
      Rectangle textRect = new Rectangle(row.X + GetSizeFromDpiInt(CaptionLeftInterspace), row.Y, Math.Max(0, row.Width - GetSizeFromDpiInt(CaptionLeftInterspace)), row.Height);
      int mid = row.Y + row.Height / 2;
      switch (Kind)
      {
        case BstgControlsTypes.FirstColumn:
        case BstgControlsTypes.SecondColumn:
          if (Kind == BstgControlsTypes.SecondColumn)
            using (Pen p = new Pen(Color.FromArgb(225, 225, 225)))
              g.DrawLine(p, 0, GetSizeFromDpiInt(8), 0, Height - GetSizeFromDpiInt(8));
          return;
        case BstgControlsTypes.PrimaryItem:
        case BstgControlsTypes.TopItems:
        case BstgControlsTypes.BottomItems:
          return;
        case BstgControlsTypes.Tab:
          using (Font big = new Font(font.FontFamily, font.Size * 1.8f))
            TextRenderer.DrawText(g, Caption, big, new Rectangle(GetSizeFromDpiInt(12), 0, Width, row.Height), text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
          return;
        case BstgControlsTypes.Group:
        case BstgControlsTypes.TaskGroup:
        case BstgControlsTypes.TaskFormGroup:
        case BstgControlsTypes.MenuGroup:
        case BstgControlsTypes.GroupBox:
          using (Font bold = new Font(font, FontStyle.Bold))
            TextRenderer.DrawText(g, Caption, bold, new Rectangle(textRect.X, row.Y, textRect.Width, ItemHeight), text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
          if (HelperTextAllowed && !string.IsNullOrEmpty(HelperText))
            TextRenderer.DrawText(g, HelperText, font, new Rectangle(textRect.X, row.Y + ItemHeight, textRect.Width, font.Height), Color.Gray, TextFormatFlags.EndEllipsis);
          if (Kind == BstgControlsTypes.Group && Style != null && !Equals(Style, GroupStyles.Normal))
            using (SolidBrush b = new SolidBrush(Equals(Style, GroupStyles.Error) ? Color.FromArgb(230, 80, 80) : Color.FromArgb(250, 200, 60)))
              g.FillRectangle(b, 0, 0, GetSizeFromDpiInt(3), Height);
          using (Pen p = new Pen(Color.FromArgb(225, 225, 225)))
            if (Kind == BstgControlsTypes.GroupBox)
              g.DrawRectangle(p, 1, mid, Width - 3, Height - mid - 2);
            else
              g.DrawLine(p, textRect.X, row.Bottom - 2, Width - 4, row.Bottom - 2);
          return;
        case BstgControlsTypes.RibbonQATSeparator:
          using (Pen p = new Pen(Color.FromArgb(140, 160, 190)))
            g.DrawLine(p, Width / 2, 3, Width / 2, Height - 4);
          return;
        case BstgControlsTypes.LabelControl:
        case BstgControlsTypes.TaskGroupCategory:
        case BstgControlsTypes.TaskFormGroupCategory:
          break;
        case BstgControlsTypes.Hyperlink:
          using (Font link = new Font(font, FontStyle.Underline))
            TextRenderer.DrawText(g, Caption, link, textRect, EnabledState ? Color.FromArgb(0, 102, 204) : text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
          return;
        case BstgControlsTypes.CheckBox:
        case BstgControlsTypes.MenuCheckBox:
        case BstgControlsTypes.MenuToggleButon:
        case BstgControlsTypes.RadioGroup:
          Rectangle box = new Rectangle(row.X + 2, mid - GetSizeFromDpiInt(6), GetSizeFromDpiInt(12), GetSizeFromDpiInt(12));
          g.FillRectangle(Brushes.White, box);
          g.DrawRectangle(Pens.Gray, box);
          if (Checked)
            TextRenderer.DrawText(g, "\u2713", font, box, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
          textRect.X = box.Right + 4;
          break;
        case BstgControlsTypes.EditBox:
        case BstgControlsTypes.ComboBox:
        case BstgControlsTypes.DropDown:
          int capW = ShowCaption ? TextRenderer.MeasureText(Caption ?? string.Empty, font).Width + 8 : 0;
          Rectangle field = new Rectangle(textRect.X + capW, row.Y + 3, Math.Max(GetSizeFromDpiInt(60), textRect.Width - capW - 4), row.Height - 7);
          g.FillRectangle(Brushes.White, field);
          g.DrawRectangle(Pens.DarkGray, field);
          if (Kind != BstgControlsTypes.EditBox)
            TextRenderer.DrawText(g, "\u25BE", font, new Rectangle(field.Right - 14, field.Y, 14, field.Height), text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
          break;
        case BstgControlsTypes.ImageControl:
          Rectangle frame = new Rectangle(textRect.X, row.Y + 2, GetSizeFromDpiInt(40), row.Height - 5);
          if (image != null)
            g.DrawImage(image, frame);
          else
            g.DrawRectangle(Pens.Silver, frame);
          textRect.X = frame.Right + 4;
          break;
        case BstgControlsTypes.RibbonQATButton:
          DrawIcon(g, new Rectangle(3, (Height - GetSizeFromDpiInt(16)) / 2, GetSizeFromDpiInt(16), GetSizeFromDpiInt(16)));
          if (!IsLarge)
            return;
          textRect.X = GetSizeFromDpiInt(22);
          break;
        default:
          // Buttons (and the tasks, the menus) have a frame; in the navigation bar a fast
          // command is a plain line of text.
          if (Kind != BstgControlsTypes.FastCommandButton && Kind != BstgControlsTypes.Item)
            using (Pen p = new Pen(Color.FromArgb(200, 200, 200)))
              g.DrawRectangle(p, row.X + 1, row.Y + 1, Math.Min(row.Width - 3, MinimumSize.Width), row.Height - 3);
          if (Kind == BstgControlsTypes.TaskGroupTask || Kind == BstgControlsTypes.TaskFormGroupTask || IsLarge)
          {
            int s = Math.Min(row.Height - 8, GetSizeFromDpiInt(32));
            DrawIcon(g, new Rectangle(textRect.X, row.Y + (row.Height - s) / 2, s, s));
            textRect.X += s + 4;
          }
          if (Kind == BstgControlsTypes.PrimaryMenu || Kind == BstgControlsTypes.SubMenu)
            TextRenderer.DrawText(g, "\u25BE", font, new Rectangle(Math.Min(row.Width, MinimumSize.Width) - 16, row.Y, 14, row.Height), text, TextFormatFlags.VerticalCenter);
          break;
      }
      if (ShowCaption)
        TextRenderer.DrawText(g, Caption, font, textRect, Kind == BstgControlsTypes.FastCommandButton ? Color.White : text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }

    /// <summary>The control's picture; with none, a square with the caption's first letter.</summary>
    protected void DrawIcon(Graphics g, Rectangle r)
    {
      if (image != null)
      {
        g.DrawImage(image, r);
        return;
      }
      g.SmoothingMode = SmoothingMode.AntiAlias;
      using (SolidBrush b = new SolidBrush(EnabledState ? Color.FromArgb(90, 130, 190) : BstgService.NotEnabledColor))
        g.FillRectangle(b, r);
      string letter = string.IsNullOrEmpty(Caption) ? string.Empty : Caption.Substring(0, 1).ToUpperInvariant();
      TextRenderer.DrawText(g, letter, ControlFont, r, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
    }

    internal int ItemHeight
    {
      get { return GetSizeFromDpiInt((int)ItemSizesEnumHeight.Normal); }
    }

    /// <summary>The selected control has a frame.</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      BstgView view = View;
      if (view != null && view != this && view.SelectedControl == this)
        using (Pen p = new Pen(Color.FromArgb(242, 149, 54), 2))
          e.Graphics.DrawRectangle(p, 1, 1, Width - 2, Height - 2);
      base.OnPaint(e);
    }
    #endregion

    #region Mouse
    protected override void OnMouseEnter(EventArgs e)
    {
      hot = true;
      if (IsMouseOverInvalidate)
        Invalidate();
      base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      hot = false;
      if (IsMouseOverInvalidate)
        Invalidate();
      base.OnMouseLeave(e);
    }

    /// <summary>A click picks the control (a column picks its tab, a collection its owner) in the view.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      BstgControl picked = this;
      while (picked != null && picked.IsCollection)
        picked = picked.Parent as BstgControl;
      BstgView view = View;
      if (view != null && picked != null && e.Button == MouseButtons.Left)
        view.UserSelect(picked, string.Empty, ItemAt(e.Location));
      base.OnMouseDown(e);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      BstgView view = View;
      if (view != null && !IsCollection)
        view.UserDoubleClick(this);
      base.OnMouseDoubleClick(e);
    }

    /// <summary>The item of the control's list at a point; -1 for none.</summary>
    protected virtual int ItemAt(Point p)
    {
      return -1;
    }
    #endregion
  }

  /// <summary>What the preview controls share.</summary>
  public static class BstgService
  {
    public static readonly Color NotEnabledColor = Color.FromArgb(165, 165, 165);

    /// <summary>The colour of the backstage's navigation bar in each application.</summary>
    public static Color ApplicationColor(BstgOfficeApplicationStyleEnum application)
    {
      switch (application)
      {
        case BstgOfficeApplicationStyleEnum.Excel:
          return Color.FromArgb(33, 115, 70);
        case BstgOfficeApplicationStyleEnum.PowerPoint:
          return Color.FromArgb(183, 71, 42);
        case BstgOfficeApplicationStyleEnum.Outlook:
          return Color.FromArgb(0, 114, 198);
        case BstgOfficeApplicationStyleEnum.Access:
          return Color.FromArgb(164, 55, 58);
        case BstgOfficeApplicationStyleEnum.OneNote:
          return Color.FromArgb(128, 57, 123);
        default:
          return Color.FromArgb(43, 87, 154);
      }
    }
  }
}
