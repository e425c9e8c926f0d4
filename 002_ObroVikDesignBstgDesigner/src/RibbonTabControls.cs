using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>The preview of a ribbon tab: its groups (and their sections) side by side.</summary>
  public class RibbonTabView : BstgControl
  {
    protected override bool ChildrenSideBySide
    {
      get { return true; }
    }
  }

  /// <summary>A group of a ribbon tab: its sections side by side over its caption.</summary>
  public class RibbonTabGroup : BstgControl
  {
    protected override bool ChildrenSideBySide
    {
      get { return true; }
    }

    /// <summary>Puts the visible children back at the corner before they are laid out again.</summary>
    internal void SetControlsLocationsToNull()
    {
      SuspendLayout();
      foreach (BstgControl ctrl in LeftControls)
        if (ctrl.Visible)
          ctrl.Location = new Point(0, 0);
      ResumeLayout();
    }
  }

  /// <summary>A row of controls that a group section lays out with its own rows, or shows as one row.</summary>
  public class RibbonTabStrip : BstgControl
  {
    private readonly List<BstgControl> stripControls = new List<BstgControl>();

    /// <summary>The controls of the row, wherever they are shown.</summary>
    public List<BstgControl> StripControls
    {
      get { return stripControls; }
    }

    protected override bool ChildrenSideBySide
    {
      get { return true; }
    }
  }

  /// <summary>A button of a ribbon tab; in a section's column it takes the column's width.</summary>
  public class RibbonTabButton : BstgControl
  {
    public int MinimumSizeInColumn { get; set; }

    internal override void SetControlSize()
    {
      Size = new Size(Math.Max(MinimumSize.Width, MinimumSizeInColumn), MinimumSize.Height);
      Invalidate();
    }
  }

  /// <summary>A control of a ribbon tab that opens a menu of its children under it.</summary>
  public class RibbonTabMenuControl : BstgControl
  {
    private ContextMenuStrip menu;

    public bool IsMenuShown
    {
      get { return menu != null && menu.Visible; }
    }

    public void CloseMenu()
    {
      if (menu != null)
        menu.Close();
    }

    /// <summary>Shows the menu under the control where it is now.</summary>
    public void ReOpenMenu()
    {
      CloseMenu();
      if (menu == null)
        menu = new ContextMenuStrip();
      menu.Items.Clear();
      foreach (BstgControl c in LeftControls)
        menu.Items.Add(c.Caption ?? string.Empty);
      menu.Show(this, new Point(0, Height));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && menu != null)
        menu.Dispose();
      base.Dispose(disposing);
    }
  }

  public class RibbonTabToggleButton : RibbonTabButton { }
  public class RibbonTabGalleryButton : RibbonTabButton { }
  public class RibbonTabCheckBox : BstgControl { }
  public class RibbonTabLabel : BstgControl { }
  public class RibbonTabTextBox : BstgControl { }
  public class RibbonTabSpinner : BstgControl { }
  public class RibbonTabColorPicker : BstgControl { }
  public class RibbonTabInsertTable : BstgControl { }
  public class RibbonTabGallery : BstgControl { }
  public class RibbonTabSplitButton : RibbonTabMenuControl { }
  public class RibbonTabMRUSplitButton : RibbonTabMenuControl { }
  public class RibbonTabFlyoutAnchor : RibbonTabMenuControl { }
  public class RibbonTabDropDown : RibbonTabMenuControl { }
  public class RibbonTabComboBox : RibbonTabMenuControl { }
}
