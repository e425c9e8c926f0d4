using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// The preview of a ribbon context menu: its items one under another in a white menu with an
  /// icon column; a menu or split button shows its own items set in under its line.
  /// </summary>
  public class RibbonMenuView : BstgView
  {
    public RibbonMenuView()
    {
      BackColor = Color.FromArgb(240, 240, 240);
    }

    /// <summary>Where the menu is drawn.</summary>
    protected Rectangle MenuBounds { get; set; }

    protected override BstgControl CreateBstgControl(BstgControlsTypes kind)
    {
      switch (kind)
      {
        case BstgControlsTypes.RibbonMenuSeparator:
        case BstgControlsTypes.RibbonOfficeMenuSeparator:
          return new RibbonMenuSeparator(this) { Kind = kind };
        case BstgControlsTypes.RibbonMenuCheckBox:
        case BstgControlsTypes.RibbonOfficeMenuCheckBox:
          return new RibbonMenuCheckBox(this) { Kind = kind };
        case BstgControlsTypes.RibbonMenu:
        case BstgControlsTypes.RibbonOfficeMenu:
          return new RibbonMenuItems(this) { Kind = kind };
        case BstgControlsTypes.RibbonGallery:
        case BstgControlsTypes.RibbonOfficeMenuGallery:
          return new RibbonMenuGallery(this) { Kind = kind };
        default:
          return new RibbonMenuButton(this) { Kind = kind };
      }
    }

    /// <summary>The items one under another, as wide as the widest, in the menu's frame at left and top.</summary>
    internal override void BstgRecalcControls()
    {
      int m = GetSizeFromDpiInt(12);
      MenuBounds = PlaceItems(new Point(m, m), GetSizeFromDpiInt(180));
    }

    /// <summary>Places the items from a point down; the rectangle they take, with the frame's border.</summary>
    protected Rectangle PlaceItems(Point at, int minimumWidth)
    {
      int w = Math.Max(MinimumChildControlsWidth, minimumWidth);
      int y = at.Y + 2;
      foreach (BstgControl c in LeftControls)
      {
        if (!c.Visible)
          continue;
        c.Bounds = new Rectangle(at.X + 2, y, w, c.MinimumSize.Height);
        c.BstgRecalcControls();
        y += c.Height;
      }
      return new Rectangle(at.X, at.Y, w + 4, Math.Max(y - at.Y + 2, GetSizeFromDpiInt(24)));
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      Rectangle r = MenuBounds;
      using (SolidBrush shadow = new SolidBrush(Color.FromArgb(200, 200, 200)))
        g.FillRectangle(shadow, r.X + 3, r.Y + 3, r.Width, r.Height);
      g.FillRectangle(Brushes.White, r);
      using (Pen p = new Pen(Color.FromArgb(198, 198, 198)))
        g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
    }
  }

  /// <summary>
  /// The preview of the Office 2007 application menu: its items, drawn large, in the left pane
  /// under the band with the Office button, the recent documents at the right and the options
  /// and exit buttons at the bottom.
  /// </summary>
  public class RibbonOfficeMenuView : RibbonMenuView
  {
    private Rectangle recent;

    protected override BstgControl CreateBstgControl(BstgControlsTypes kind)
    {
      BstgControl c = base.CreateBstgControl(kind);
      c.ItemSize = ItemSizesEnum.Large;
      return c;
    }

    internal override void BstgRecalcControls()
    {
      int m = GetSizeFromDpiInt(12);
      int band = GetSizeFromDpiInt(30);
      Rectangle items = PlaceItems(new Point(m + 6, m + band), GetSizeFromDpiInt(220));
      recent = new Rectangle(items.Right + 2, items.Y, GetSizeFromDpiInt(240), Math.Max(items.Height, GetSizeFromDpiInt(120)));
      MenuBounds = new Rectangle(m, m, recent.Right + 6 - m, recent.Bottom + GetSizeFromDpiInt(34) - m);
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      Rectangle r = MenuBounds;
      int band = GetSizeFromDpiInt(30);
      using (SolidBrush frame = new SolidBrush(Color.FromArgb(191, 219, 255)))
        g.FillRectangle(frame, r);
      using (Pen p = new Pen(Color.FromArgb(101, 147, 207)))
        g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
      // The Office button on the band.
      int d = GetSizeFromDpiInt(38);
      using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 170, 60)))
        g.FillEllipse(b, r.X + 4, r.Y - d / 4, d, d);
      g.FillRectangle(Brushes.White, new Rectangle(r.X + 6, r.Y + band - 2, recent.X - r.X - 8, recent.Height + 4));
      using (SolidBrush b = new SolidBrush(Color.FromArgb(250, 250, 250)))
        g.FillRectangle(b, recent);
      using (Font bold = new Font(Font, FontStyle.Bold))
        TextRenderer.DrawText(g, "Recent Documents", bold, new Rectangle(recent.X + 6, recent.Y + 4, recent.Width - 12, GetSizeFromDpiInt(20)), Color.FromArgb(21, 66, 139));
      using (Pen p = new Pen(Color.FromArgb(200, 200, 200)))
        g.DrawLine(p, recent.X + 6, recent.Y + GetSizeFromDpiInt(26), recent.Right - 6, recent.Y + GetSizeFromDpiInt(26));
      int y = recent.Bottom + GetSizeFromDpiInt(6);
      int x = r.Right - GetSizeFromDpiInt(6);
      foreach (string button in new[] { "Exit", "Options" })
      {
        int w = TextRenderer.MeasureText(button, Font).Width + GetSizeFromDpiInt(16);
        x -= w + GetSizeFromDpiInt(6);
        Rectangle b = new Rectangle(x, y, w, GetSizeFromDpiInt(22));
        g.FillRectangle(Brushes.WhiteSmoke, b);
        g.DrawRectangle(Pens.Gray, b);
        TextRenderer.DrawText(g, button, Font, b, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      }
    }
  }

  /// <summary>A button of a ribbon menu (a split button too): its picture in the icon column, its caption and, large, its description.</summary>
  public class RibbonMenuButton : BstgControl
  {
    public RibbonMenuButton(RibbonMenuView parentView)
    {
      ParentRibbonView = parentView;
      CaptionLeftInterspace = 35;
      TopControlsInterspace = 0;
      BackColor = Color.White;
    }

    protected override int ChildIndent
    {
      get { return GetSizeFromDpiInt(24); }
    }

    internal override void SetControlMinimumSize()
    {
      base.SetControlMinimumSize();
      int w = MinimumSize.Width + GetSizeFromDpiInt(20) + (IsLarge ? GetSizeFromDpiInt(10) : 0);
      if (IsLarge && HelperTextAllowed && !string.IsNullOrEmpty(HelperText))
        w = Math.Max(w, CaptionLeftInterspace + GetSizeFromDpiInt(10) + TextRenderer.MeasureText(HelperText, ControlFont).Width + GetSizeFromDpiInt(8));
      MinimumSize = new Size(w, MinimumSize.Height);
      SetControlSize();
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      int left = GetSizeFromDpiInt(CaptionLeftInterspace) + (IsLarge ? GetSizeFromDpiInt(10) : 0);
      Color text = EnabledState ? Color.FromArgb(59, 59, 59) : BstgService.NotEnabledColor;
      using (Pen line = new Pen(Color.FromArgb(226, 228, 231)))
        g.DrawLine(line, left - GetSizeFromDpiInt(12), row.Y, left - GetSizeFromDpiInt(12), row.Bottom);
      int s = GetSizeFromDpiInt(IsLarge ? 32 : 16);
      Rectangle icon = new Rectangle((left - GetSizeFromDpiInt(12) - s) / 2, row.Y + (row.Height - s) / 2, s, s);
      DrawGlyph(g, icon);
      Rectangle textRect = new Rectangle(left, row.Y, Math.Max(0, row.Width - left - GetSizeFromDpiInt(20)), row.Height);
      if (IsLarge && HelperTextAllowed && !string.IsNullOrEmpty(HelperText))
      {
        using (Font bold = new Font(ControlFont, FontStyle.Bold))
          TextRenderer.DrawText(g, Caption, bold, new Rectangle(textRect.X, row.Y + 4, textRect.Width, row.Height / 2 - 4), text, TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis);
        TextRenderer.DrawText(g, HelperText, ControlFont, new Rectangle(textRect.X, row.Y + row.Height / 2, textRect.Width, row.Height / 2 - 2), text, TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
      }
      else if (ShowCaption)
        TextRenderer.DrawText(g, Caption, ControlFont, textRect, text, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
      bool split = Kind == BstgControlsTypes.RibbonMenuSplitButton || Kind == BstgControlsTypes.RibbonOfficeMenuSplitButton;
      if (split)
        using (Pen line = new Pen(Color.FromArgb(226, 228, 231)))
          g.DrawLine(line, row.Right - GetSizeFromDpiInt(20), row.Y + 3, row.Right - GetSizeFromDpiInt(20), row.Bottom - 3);
      if (split || this is RibbonMenuItems)
        TextRenderer.DrawText(g, "\u25B8", ControlFont, new Rectangle(row.Right - GetSizeFromDpiInt(18), row.Y, GetSizeFromDpiInt(16), row.Height), text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      // Items set in under a menu are its submenu: a line marks them.
      if (LeftControls.Count > 0)
        using (Pen line = new Pen(Color.FromArgb(198, 198, 198)))
          g.DrawLine(line, ChildIndent - 2, row.Bottom, ChildIndent - 2, Height - 2);
    }

    /// <summary>The picture in the icon column: the control's image, or a large item's letter square.</summary>
    protected virtual void DrawGlyph(Graphics g, Rectangle icon)
    {
      if (image != null || IsLarge)
        DrawIcon(g, icon);
    }
  }

  /// <summary>A check box of a ribbon menu: a tick in the icon column when pressed.</summary>
  public class RibbonMenuCheckBox : RibbonMenuButton
  {
    public RibbonMenuCheckBox(RibbonMenuView parentView) : base(parentView)
    {
    }

    protected override void DrawGlyph(Graphics g, Rectangle icon)
    {
      Rectangle box = new Rectangle(icon.X + (icon.Width - GetSizeFromDpiInt(14)) / 2, icon.Y + (icon.Height - GetSizeFromDpiInt(14)) / 2, GetSizeFromDpiInt(14), GetSizeFromDpiInt(14));
      using (Pen p = new Pen(Color.FromArgb(140, 140, 140)))
        g.DrawRectangle(p, box);
      if (Checked)
        TextRenderer.DrawText(g, "\u2713", ControlFont, box, Color.FromArgb(59, 59, 59), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
    }
  }

  /// <summary>A menu in a ribbon menu: its items (its submenu) are set in under it.</summary>
  public class RibbonMenuItems : RibbonMenuButton
  {
    public RibbonMenuItems(RibbonMenuView parentView) : base(parentView)
    {
    }

    /// <summary>The menu this one is in; null at the top of the view.</summary>
    public BstgControl ParentMenu
    {
      get { return Parent as RibbonMenuItems; }
    }
  }

  /// <summary>A gallery in a ribbon menu: its caption over a grid of its items.</summary>
  public class RibbonMenuGallery : RibbonMenuButton
  {
    public RibbonMenuGallery(RibbonMenuView parentView) : base(parentView)
    {
    }

    private int ColumnCount
    {
      get { return Columns > 0 ? Columns : 4; }
    }

    private int CellCount
    {
      get { return Items.Count > 0 ? Items.Count : ColumnCount * (Rows > 0 ? Rows : 1); }
    }

    private int Cell
    {
      get { return GetSizeFromDpiInt(32); }
    }

    protected override int HeaderHeight
    {
      get { return base.HeaderHeight + (CellCount + ColumnCount - 1) / ColumnCount * (Cell + 2) + 4; }
    }

    internal override void SetControlMinimumSize()
    {
      base.SetControlMinimumSize();
      MinimumSize = new Size(Math.Max(MinimumSize.Width, CaptionLeftInterspace + ColumnCount * (Cell + 2) + 8), MinimumSize.Height);
      SetControlSize();
    }

    private Rectangle CellBounds(int i)
    {
      int top = base.HeaderHeight;
      return new Rectangle(GetSizeFromDpiInt(CaptionLeftInterspace) + i % ColumnCount * (Cell + 2), top + i / ColumnCount * (Cell + 2), Cell, Cell);
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      base.DrawControl(g, new Rectangle(row.X, row.Y, row.Width, base.HeaderHeight));
      for (int i = 0; i < CellCount; i++)
      {
        Rectangle c = CellBounds(i);
        using (SolidBrush b = new SolidBrush(i == SelectedItemIndex ? Color.FromArgb(252, 228, 171) : Color.FromArgb(235, 240, 247)))
          g.FillRectangle(b, c);
        g.DrawRectangle(Pens.Silver, c);
      }
    }

    protected override int ItemAt(Point p)
    {
      for (int i = 0; i < CellCount; i++)
        if (CellBounds(i).Contains(p))
          return i;
      return -1;
    }
  }
}
