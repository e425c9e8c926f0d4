using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// The preview of a backstage view, and the base of the other previews: it holds the preview
  /// controls of the designer's controls by their IDs, builds, moves, removes, selects and
  /// updates them as the designer pane tells it, and raises the events the pane listens to. The
  /// backstage draws its tabs and fast commands in the navigation bar at its left and the tab
  /// in front (the selected one, or the one holding the selection) at its right.
  /// </summary>
  public class BstgView : BstgControl
  {
    private readonly Dictionary<int, BstgControl> controls = new Dictionary<int, BstgControl>();
    private readonly Dictionary<BstgControl, Rectangle> navigation = new Dictionary<BstgControl, Rectangle>();
    private BstgControl selectedControl;
    private BstgControl frontTab;
    private int updates;

    public BstgView()
    {
      ID = -1;
      BackColor = Color.White;
      IsMouseOverInvalidate = false;
    }

    protected override int HeaderHeight
    {
      get { return 0; }
    }

    public event BstgBeforeSelectedChanged_EventHandler BstgBeforeSelectedChanged;
    public event BstgControlDoubleClicked_EventHandler BstgControlDoubleClicked;
    public event BstgBeforeControlAdded_EventHandler BstgBeforeControlAdded;
    public event BstgAfterControlAdded_EventHandler BstgAfterControlAdded;
    public event BstgBeforeControlRemoved_EventHandler BstgBeforeControlRemoved;
    public event BstgBeforeControlMoved_EventHandler BstgBeforeControlMoved;
    public event BstgBeforeControlChangedPosition_EventHandler BstgBeforeControlChangedPosition;

    public BstgOfficeApplicationStyleEnum OfficeApplication { get; set; }
    public BstgOfficeThemeStyleEnum OfficeStyle { get; set; }

    public BstgControl SelectedControl
    {
      get { return selectedControl; }
      set
      {
        BstgControl old = selectedControl;
        selectedControl = value;
        if (old != null)
          old.Invalidate();
        if (value != null)
          value.Invalidate();
      }
    }

    /// <summary>The preview control of the designer's control id (the view for its own ID); null for none.</summary>
    public BstgControl FindControl(int id)
    {
      BstgControl c;
      if (id == ID)
        return this;
      return controls.TryGetValue(id, out c) ? c : null;
    }

    #region What the pane asks
    public void BeginUpdate()
    {
      updates++;
    }

    public void EndUpdate()
    {
      if (updates > 0)
        updates--;
      Recalc();
    }

    /// <summary>A new control of a kind, not shown until it gets its parent.</summary>
    public void AddControl(BstgControlsTypes kind, int id)
    {
      if (BstgBeforeControlAdded != null)
        BstgBeforeControlAdded(this, new BstgControlAddedEventArgs(id));
      BstgControl c = CreateBstgControl(kind);
      c.ID = id;
      if (c.ParentRibbonView == null)
        c.ParentBstgView = this;
      controls[id] = c;
      if (BstgAfterControlAdded != null)
        BstgAfterControlAdded(this, new BstgControlAddedEventArgs(id));
    }

    /// <summary>Puts control id at index (-1 for the end) of its new parent's collection collectionName.</summary>
    public void SetParentControl(int newParentId, int id, int index, string collectionName)
    {
      BstgControl c = FindControl(id);
      BstgControl parent = FindControl(newParentId);
      if (c == null || c == this || parent == null)
        return;
      BstgControl target = parent.CollectionControl(collectionName);
      BstgControl old = c.Parent as BstgControl;
      if (old == target && BstgBeforeControlChangedPosition != null)
        BstgBeforeControlChangedPosition(this, new BstgBeforeControlChangedPositionEventArgs(id));
      else if (old != null && old != target && BstgBeforeControlMoved != null)
        BstgBeforeControlMoved(this, new BstgBeforeControlMovedEventArgs(id));
      if (old != null)
        old.LeftControls.Remove(c);
      if (index < 0 || index > target.LeftControls.Count)
        index = target.LeftControls.Count;
      target.LeftControls.Insert(index, c);
      c.Parent = target;
      Recalc();
    }

    public void DeleteControl(int id)
    {
      BstgControl c = FindControl(id);
      if (c == null || c == this)
        return;
      if (BstgBeforeControlRemoved != null)
        BstgBeforeControlRemoved(this, new BstgBeforeControlRemovedEventArgs(id));
      BstgControl old = c.Parent as BstgControl;
      if (old != null)
        old.LeftControls.Remove(c);
      Forget(c);
      c.Dispose();
      Recalc();
    }

    private void Forget(BstgControl c)
    {
      controls.Remove(c.ID);
      navigation.Remove(c);
      if (c == selectedControl)
        selectedControl = null;
      if (c == frontTab)
        frontTab = null;
      foreach (BstgControl child in c.LeftControls)
        Forget(child);
    }

    public void SelectControl(int id)
    {
      SelectControl(id, string.Empty, -1);
    }

    public void SelectControl(int id, string collectionName)
    {
      SelectControl(id, collectionName, -1);
    }

    public void SelectControl(int id, string collectionName, int itemIndex)
    {
      BstgControl c = FindControl(id);
      if (c == null)
        return;
      c.SelectedItemIndex = itemIndex;
      SelectedControl = c;
      Recalc();
    }

    /// <summary>A property of the designer's control changed: the preview follows the ones it shows.</summary>
    public void UpdateControlProperty(int id, string propName, object value)
    {
      BstgControl c = FindControl(id);
      if (c == null)
        return;
      switch (propName)
      {
        case "Caption":
        case "Text":
        case "Title":
          c.Caption = value as string;
          break;
        case "Description":
        case "HelperText":
          c.HelperText = value as string;
          break;
        case "Enabled":
          if (c.EnabledStateAllowed)
            c.EnabledState = Convert.ToBoolean(value);
          break;
        case "Pressed":
          c.Checked = Convert.ToBoolean(value);
          break;
        case "ShowCaption":
          c.ShowCaption = Convert.ToBoolean(value);
          break;
        case "Image":
          c.image = value as Image;
          break;
        case "ItemSize":
        case "Size":
          if (value is ItemSizesEnum)
            c.ItemSize = (ItemSizesEnum)value;
          break;
        case "Style":
          c.Style = value;
          break;
        case "Expand":
          c.Expand = (ExpandEnum)value;
          break;
        case "ChildrenLayout":
          c.ChildrenLayout = (ChildrenLayoutEnum)value;
          break;
        case "ChildrenAlign":
          c.ChildrenAlign = (ChildrenAlignEnum)value;
          break;
        case "AllowedTaskSizes":
          c.AllowedTaskSizes = (AllowedTaskSizesEnum)value;
          break;
        case "ColumnWidthPercent":
          c.ColumnWidthPercent = Convert.ToInt32(value);
          break;
        case "Columns":
          c.Columns = Convert.ToInt32(value);
          break;
        case "Rows":
          c.Rows = Convert.ToInt32(value);
          break;
        case "AddItem":
          c.Items.Add(Convert.ToInt32(value));
          break;
        case "DeleteItems":
          c.Items.Clear();
          break;
        default:
          return;
      }
      Recalc();
    }
    #endregion

    #region What the user does
    /// <summary>The user picked a control (an item of its collection when itemIndex is not -1): the pane is told.</summary>
    internal void UserSelect(BstgControl c, string collectionName, int itemIndex)
    {
      if (c == this)
        return;
      c.SelectedItemIndex = itemIndex;
      SelectedControl = c;
      if (BstgBeforeSelectedChanged != null)
        BstgBeforeSelectedChanged(this, new BstgBeforeSelectedChangedEventArgs(c.ID, itemIndex >= 0 ? "Items" : collectionName, itemIndex));
      Recalc();
    }

    internal void UserDoubleClick(BstgControl c)
    {
      if (BstgControlDoubleClicked != null)
        BstgControlDoubleClicked(this, new BstgControlDoubleClickedEventArgs(c.ID));
    }

    /// <summary>A click in the navigation bar picks the tab there.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      foreach (KeyValuePair<BstgControl, Rectangle> n in navigation)
        if (n.Value.Contains(e.Location) && !n.Key.Bounds.Contains(e.Location))
        {
          UserSelect(n.Key, string.Empty, -1);
          return;
        }
      base.OnMouseDown(e);
    }
    #endregion

    #region Layout and drawing
    /// <summary>The preview control of a kind.</summary>
    protected virtual BstgControl CreateBstgControl(BstgControlsTypes kind)
    {
      BstgControl c = new BstgControl(kind);
      c.ParentBstgView = this;
      if (kind == BstgControlsTypes.Tab)
      {
        c.CollectionControl("FirstColumn");
        c.CollectionControl("SecondColumn");
      }
      else if (kind == BstgControlsTypes.Group)
      {
        c.CollectionControl("PrimaryItem");
        c.CollectionControl("TopItems");
        c.CollectionControl("BottomItems");
      }
      return c;
    }

    /// <summary>Sizes and places every control again, unless the pane is in the middle of an update.</summary>
    protected void Recalc()
    {
      if (updates > 0 || IsDisposed)
        return;
      SuspendLayout();
      RecalcMinimumSizes();
      BstgRecalcControls();
      ResumeLayout();
      Invalidate(true);
    }

    internal override void SetControlMinimumSize()
    {
      MinimumSize = Size.Empty;
    }

    internal override void SetControlSize()
    {
    }

    private int NavigationWidth
    {
      get { return GetSizeFromDpiInt(132); }
    }

    internal override void BstgRecalcControls()
    {
      // The tab in front: the one selected or holding the selection, else the one in front
      // before, else the first.
      BstgControl front = null;
      for (BstgControl c = selectedControl; c != null && c != this; c = c.Parent as BstgControl)
        if (c.Kind == BstgControlsTypes.Tab && c.Parent == this)
          front = c;
      if (front == null && frontTab != null && LeftControls.Contains(frontTab))
        front = frontTab;
      if (front == null)
        front = LeftControls.Find(c => c.Kind == BstgControlsTypes.Tab);
      frontTab = front;

      navigation.Clear();
      int y = GetSizeFromDpiInt(48);
      int nav = NavigationWidth;
      foreach (BstgControl c in LeftControls)
      {
        if (c.Kind == BstgControlsTypes.Tab)
        {
          navigation[c] = new Rectangle(0, y, nav, GetSizeFromDpiInt(34));
          y += GetSizeFromDpiInt(34);
          c.Visible = c == front;
          c.Bounds = new Rectangle(nav + 1, 0, Math.Max(c.MinimumSize.Width, ClientSize.Width - nav - 1), Math.Max(c.MinimumSize.Height, ClientSize.Height));
          c.BstgRecalcControls();
        }
        else
        {
          c.BackColor = BstgService.ApplicationColor(OfficeApplication);
          c.Bounds = new Rectangle(GetSizeFromDpiInt(8), y, nav - GetSizeFromDpiInt(16), GetSizeFromDpiInt(26));
          navigation[c] = new Rectangle(0, y, nav, GetSizeFromDpiInt(26));
          y += GetSizeFromDpiInt(26);
          c.BstgRecalcControls();
        }
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      Recalc();
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      Color app = BstgService.ApplicationColor(OfficeApplication);
      int nav = NavigationWidth;
      using (SolidBrush b = new SolidBrush(app))
        g.FillRectangle(b, 0, 0, nav, Height);
      // The round "back" button at the top of the bar.
      int d = GetSizeFromDpiInt(24);
      using (Pen p = new Pen(Color.White, 2))
        g.DrawEllipse(p, GetSizeFromDpiInt(12), GetSizeFromDpiInt(12), d, d);
      TextRenderer.DrawText(g, "\u2190", Font, new Rectangle(GetSizeFromDpiInt(12), GetSizeFromDpiInt(12), d, d), Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      foreach (KeyValuePair<BstgControl, Rectangle> n in navigation)
      {
        if (n.Key.Kind != BstgControlsTypes.Tab)
          continue;
        Rectangle r = n.Value;
        bool front = n.Key == frontTab;
        if (front)
          using (SolidBrush b = new SolidBrush(ControlPaint.Dark(app, 0.1f)))
            g.FillRectangle(b, r);
        if (n.Key == SelectedControl)
          using (Pen p = new Pen(Color.FromArgb(242, 149, 54), 2))
            g.DrawRectangle(p, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
        TextRenderer.DrawText(g, n.Key.Caption, Font, new Rectangle(r.X + GetSizeFromDpiInt(16), r.Y, r.Width - GetSizeFromDpiInt(20), r.Height),
          n.Key.EnabledState ? Color.White : BstgService.NotEnabledColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
      }
    }
    #endregion
  }
}
