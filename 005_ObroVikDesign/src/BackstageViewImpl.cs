/*
 * Hosts a BstgView inside a parent control and keeps it in step with a designer pane that
 * addresses elements by integer id. CreateView builds the view once, hidden and filling the
 * parent, and hooks its events. DestroyView removes and disposes it. Between those calls,
 * AddControlView, SetParentControlView, DeleteControlView, SelectControlView and
 * UpdateControlPropertyView push designer changes into the view, turning type names and integer
 * property values into the view's enums. Selections made in the view flow back to the pane through
 * DoControlSelect. BeginUpdateView and EndUpdateView have no null check, so they need CreateView
 * to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ObroVik.Design.BstgDesigner;

namespace ObroVik.Design
{
  /// <summary>
  /// Presentation layer for the backstage designer; it holds no element state of its own beyond the
  /// root id stored on the view.
  /// </summary>
  internal class BackstageViewImpl : PresentationLayer
  {
    /// <summary>
    /// Receives selections and double-click actions from the view; may be null, in which case
    /// selection changes are not forwarded.
    /// </summary>
    private DesignerPaneBase pane;
    /// <summary>
    /// Container the view is added to on creation and removed from on destruction.
    /// </summary>
    private Control parent;
    /// <summary>
    /// Null before CreateView and after DestroyView; most methods check it and do nothing while it
    /// is null.
    /// </summary>
    private BstgView bstgView;
    /// <summary>
    /// True only while SelectControlView is calling into the view; a nested SelectControlView call
    /// made meanwhile returns without selecting.
    /// </summary>
    private bool inSelection;

    public BackstageViewImpl(DesignerPaneBase pane, Control parent)
    {
      this.pane = pane;
      this.parent = parent;
    }

    public override void CreateView()
    {
      // A second CreateView call keeps the existing view and subscribes no handlers twice.
      if (this.bstgView == null)
      {
        this.bstgView = new BstgView();

        this.bstgView.AllowDrop = true;
        this.bstgView.Anchor = AnchorStyles.Left | AnchorStyles.Right |
                                          AnchorStyles.Top | AnchorStyles.Bottom;
        this.bstgView.AutoScroll = true;
        this.bstgView.Caption = null;
        this.bstgView.Checked = false;
        this.bstgView.EnabledState = true;
        this.bstgView.Expand = BstgDesigner.ExpandEnum.None;
        this.bstgView.HelperText = null;
        // Stays -1 until AddControlView receives the root "ADXBackstageView" type and stores its
        // id here.
        this.bstgView.ID = -1;
        this.bstgView.image = null;
        this.bstgView.Location = new Point(0, 0);
        this.bstgView.Name = "bstgView";
        this.bstgView.OfficeApplication = BstgOfficeApplicationStyleEnum.Default;
        this.bstgView.OfficeStyle = BstgOfficeThemeStyleEnum.Default;
        this.bstgView.SelectedControl = null;
        this.bstgView.Dock = DockStyle.Fill;
        // Starts hidden; EndUpdateView shows it only when the update batch belongs to the root id.
        this.bstgView.Visible = false;

        // The handler named for a selection change is attached to the view's
        // before-selection-changed event.
        this.bstgView.BstgBeforeSelectedChanged += new BstgBeforeSelectedChanged_EventHandler(this.bstgView_BstgSelectedChanged);
        this.bstgView.BstgBeforeControlAdded += new BstgBeforeControlAdded_EventHandler(this.bstgView_BstgBeforeControlAdded);
        this.bstgView.BstgAfterControlAdded += new BstgAfterControlAdded_EventHandler(this.bstgView_BstgAfterControlAdded);
        this.bstgView.BstgBeforeControlRemoved += new BstgBeforeControlRemoved_EventHandler(this.bstgView_BstgBeforeControlRemoved);
        this.bstgView.BstgBeforeControlMoved += new BstgBeforeControlMoved_EventHandler(this.bstgView_BstgBeforeControlMoved);
        this.bstgView.BstgBeforeControlChangedPosition += new BstgBeforeControlChangedPosition_EventHandler(this.bstgView_BstgBeforeControlChangedPosition);
        this.bstgView.BstgControlDoubleClicked += new BstgControlDoubleClicked_EventHandler(this.bstgView_BstgControlDoubleClicked);
        this.bstgView.Load += new EventHandler(this.bstgView_Load);

        // Added only after setup, so Dock Fill sizes it to the parent from the start.
        this.parent.Controls.Add(bstgView);
      }
    }

    void bstgView_Load(object sender, EventArgs e)
    {
    }

    void bstgView_BstgAfterControlAdded(object sender, BstgControlAddedEventArgs e)
    {
    }

    void bstgView_BstgBeforeControlAdded(object sender, BstgControlAddedEventArgs e)
    {
    }

    void bstgView_BstgBeforeControlChangedPosition(object sender, BstgBeforeControlChangedPositionEventArgs e)
    {
    }

    void bstgView_BstgBeforeControlMoved(object sender, BstgBeforeControlMovedEventArgs e)
    {
    }

    void bstgView_BstgBeforeControlRemoved(object sender, BstgBeforeControlRemovedEventArgs e)
    {
    }

    /// <summary>
    /// Forwards the view's id as a string, with collection name and item index, using Replace so
    /// the pane's selection becomes exactly this element.
    /// </summary>
    void bstgView_BstgSelectedChanged(object sender, BstgBeforeSelectedChangedEventArgs e)
    {
      if (this.pane != null)
        this.pane.DoControlSelect(e.ControlID.ToString(), e.CollectionName, e.ItemIndex, SelectionTypes.Replace);
    }

    /// <summary>
    /// Double clicks trigger the default action only for a TreeViewUIPane; other pane types ignore
    /// them.
    /// </summary>
    void bstgView_BstgControlDoubleClicked(object sender, BstgControlDoubleClickedEventArgs e)
    {
      if (this.pane is TreeViewUIPane)
        this.pane.DoDefaultAction();
    }
    
    public override void DestroyView()
    {
    if (this.bstgView != null)
      {
        // Detached from the parent before disposal, then nulled so a later CreateView builds a
        // fresh view and the guarded methods become no-ops.
        this.parent.Controls.Remove(this.bstgView);

        this.bstgView.Dispose();
        this.bstgView = null;
      }
    }

    public override void UserPreferenceChanged()
    {
    }

    public override void BeginUpdateView(int controlId)
    {
      // Dereferences the view without a check; calls must fall between CreateView and DestroyView.
      this.bstgView.BeginUpdate();
    }

    public override void EndUpdateView(int controlId)
    {
      this.bstgView.EndUpdate();
      // For example, if the root was added with id 5, EndUpdateView(5) makes the view visible
      // while EndUpdateView(7) leaves visibility unchanged.
      if (controlId == this.bstgView.ID)
        this.bstgView.Visible = true;
    }

    public override void AddControlView(string typeName, int controlId)
    {
    if (this.bstgView != null)
    {
      // The root type is not added as a child; its id is recorded on the view itself, which is
      // what lets EndUpdateView recognise it later.
      if (typeName == "ADXBackstageView")
      {
        this.bstgView.ID = controlId;
        return;
      }
      BstgControlsTypes bct = this.GetBstgControlByTypeName(typeName);
      // -1 marks a type name with no view counterpart; such controls are silently skipped.
      if ((int) bct != -1)
        this.bstgView.AddControl(bct, controlId);
    }
    }

    public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
    {
      // Id 0 is never passed to the view here, nor in deleting, selecting or updating properties.
      if (this.bstgView != null && controlId != 0)
        this.bstgView.SetParentControl(newParentId, controlId, index, collectionName);
    }

    public override void DeleteControlView(int controlId, int parentId)
    {
      // Only the control id reaches the view; parentId is not used.
      if (this.bstgView != null && controlId != 0)
        this.bstgView.DeleteControl(controlId);
    }
  
    public override void SelectControlView(int controlId, string collectionName, int itemIndex)
    {
      if (this.bstgView != null)
      {
        // Ignores the call while another selection is being applied, and for id 0.
        if (!this.inSelection && controlId != 0)
        {
          this.inSelection = true;
          try
          {
            // No collection selects the control itself; a collection with index 0 or more selects
            // that item; a negative index selects the collection as a whole.
            if (string.IsNullOrEmpty(collectionName))
              this.bstgView.SelectControl(controlId);
            else if (itemIndex >= 0)
              this.bstgView.SelectControl(controlId, collectionName, itemIndex);
            else
              this.bstgView.SelectControl(controlId, collectionName);
          }
          finally
          {
            // Reset in finally so an exception from the view cannot leave later selections
            // blocked.
            this.inSelection = false;
          }
        }
      }
    }

    public override void UpdateControlPropertyView(int controlId, string propName, object value)
    {
    if (this.bstgView != null && controlId != 0)
    {
      // Names in the first group pass their value unchanged; enum-like ones are unboxed as int and
      // converted; any name not listed is ignored.
      switch (propName)
      {
          case "Text":
          case "Caption":
          case "ColumnWidthPercent":
          case "Enabled":
          case "Title":
          case "HelperText":
          case "ShowCaption":
          case "Description":
          case "Pressed":
          case "SizeString":
          this.bstgView.UpdateControlProperty(controlId, propName, value);
                break;
            case "Image":
          this.bstgView.UpdateControlProperty(controlId, propName, value);
                  break;
            case "AllowedTaskSizes":
          // The (int) cast unboxes value, so it must hold a boxed integer-compatible value for
          // these enum-valued properties.
          this.bstgView.UpdateControlProperty(controlId, propName, this.GetAllowedTaskSizes((int)value));
                break;
            case "Expand":
          this.bstgView.UpdateControlProperty(controlId, propName, this.GetExpand((int)value));
                break;
            case "Style":
                  // Style is shared by two element kinds, so the runtime type name of value picks
                  // the mapping; null or any other type sends nothing.
                  if (value == null) break;
                  string typeStyle = value.GetType().Name;
                  // Substring checks are unambiguous because "ADXBackstageGroupStyle" does not
                  // occur inside "ADXBackstageGroupButtonStyle".
                  if (typeStyle.IndexOf("ADXBackstageGroupStyle") >= 0)
                  {
            this.bstgView.UpdateControlProperty(controlId, propName, this.GetGroupStyle((int)value));
                  }
                  else if (typeStyle.IndexOf("ADXBackstageGroupButtonStyle") >= 0)
                  {
            this.bstgView.UpdateControlProperty(controlId, propName, this.GetGroupButtonStyle((int)value));
                  }
                  break;
            case "ChildrenAlign":
          this.bstgView.UpdateControlProperty(controlId, propName, this.GetChildrenAlign((int)value));
                  break;
            case "ChildrenLayout":
          this.bstgView.UpdateControlProperty(controlId, propName, this.GetChildrenLayout((int)value));
                  break;
            case "ItemSize":
          this.bstgView.UpdateControlProperty(controlId, propName, this.GetMenuItemSize((int)value));
                  break;
              case "DeleteItems":
          // The incoming value is discarded; the view receives null for DeleteItems.
          this.bstgView.UpdateControlProperty(controlId, "DeleteItems", null);
                  break;
              case "CreateItems":
                  // Recognised but sends nothing to the view.
                  break;
              case "AddItem":
          // Passed on as an unboxed int rather than the original object.
          this.bstgView.UpdateControlProperty(controlId, "AddItem", (int)value);
                  break;
          }
        }
    }

    /// <summary>
    /// Each known name maps to the enum member of the same name; the root type and any unknown name
    /// yield the -1 sentinel that AddControlView skips.
    /// </summary>
    private BstgControlsTypes GetBstgControlByTypeName(string typeName)
    {
      switch (typeName)
      {
        case "ADXBackstageView":
          return (BstgControlsTypes) (-1);
        case "ADXBackstageTab":
          return BstgControlsTypes.ADXBackstageTab;
        case "ADXBackstageFastCommandButton":
          return BstgControlsTypes.ADXBackstageFastCommandButton;
        case "ADXBackstageTaskFormGroup":
          return BstgControlsTypes.ADXBackstageTaskFormGroup;
        case "ADXBackstageTaskFormGroupCategory":
          return BstgControlsTypes.ADXBackstageTaskFormGroupCategory;
        case "ADXBackstageTaskFormGroupTask":
          return BstgControlsTypes.ADXBackstageTaskFormGroupTask;
        case "ADXBackstageGroup":
          return BstgControlsTypes.ADXBackstageGroup;
        case "ADXBackstageTaskGroup":
          return BstgControlsTypes.ADXBackstageTaskGroup;
        case "ADXBackstageTaskGroupCategory":
          return BstgControlsTypes.ADXBackstageTaskGroupCategory;
        case "ADXBackstageTaskGroupTask":
          return BstgControlsTypes.ADXBackstageTaskGroupTask;
        case "ADXBackstagePrimaryMenu":
          return BstgControlsTypes.ADXBackstagePrimaryMenu;
        case "ADXBackstageSubMenu":
          return BstgControlsTypes.ADXBackstageSubMenu;
        case "ADXBackstageMenuGroup":
          return BstgControlsTypes.ADXBackstageMenuGroup;
        case "ADXBackstageMenuButton":
          return BstgControlsTypes.ADXBackstageMenuButton;
        case "ADXBackstageMenuCheckBox":
          return BstgControlsTypes.ADXBackstageMenuCheckBox;
        case "ADXBackstageMenuToggleButton":
          return BstgControlsTypes.ADXBackstageMenuToggleButton;
        case "ADXBackstageRegularButton":
          return BstgControlsTypes.ADXBackstageRegularButton;
        case "ADXBackstageCheckBox":
          return BstgControlsTypes.ADXBackstageCheckBox;
        case "ADXBackstageGroupButton":
          return BstgControlsTypes.ADXBackstageGroupButton;
        case "ADXBackstageEditBox":
          return BstgControlsTypes.ADXBackstageEditBox;
        case "ADXBackstageComboBox":
          return BstgControlsTypes.ADXBackstageComboBox;
        case "ADXBackstageDropDown":
          return BstgControlsTypes.ADXBackstageDropDown;
        case "ADXBackstageRadioGroup":
          return BstgControlsTypes.ADXBackstageRadioGroup;
        case "ADXBackstageHyperlink":
          return BstgControlsTypes.ADXBackstageHyperlink;
        case "ADXBackstageLabelControl":
          return BstgControlsTypes.ADXBackstageLabelControl;
        case "ADXBackstageImageControl":
          return BstgControlsTypes.ADXBackstageImageControl;
        case "ADXBackstageGroupBox":
          return BstgControlsTypes.ADXBackstageGroupBox;
        case "ADXBackstageLayoutContainer":
          return BstgControlsTypes.ADXBackstageLayoutContainer;
        case "ADXBackstageItem":
          return BstgControlsTypes.ADXBackstageItem;
      }
      return (BstgControlsTypes) (-1);
    }

    /// <summary>
    /// Reads a bit mask: 1 adds Large, 2 adds Medium, 4 adds Small, other bits are ignored; for
    /// example 5 gives Large and Small, and 0 gives None.
    /// </summary>
    private AllowedTaskSizesEnum GetAllowedTaskSizes(int sizes)
    {
      AllowedTaskSizesEnum ats = BstgDesigner.AllowedTaskSizesEnum.None;
      if ((sizes & 1) == 1)
        ats |= BstgDesigner.AllowedTaskSizesEnum.Large;
      if ((sizes & 2) == 2)
        ats |= BstgDesigner.AllowedTaskSizesEnum.Medium;
      if ((sizes & 4) == 4)
        ats |= BstgDesigner.AllowedTaskSizesEnum.Small;
      return ats;
    }

    /// <summary>
    /// 0, 1 and 2 map to Collapse, Expand and Fill; every other value gives None.
    /// </summary>
    private ExpandEnum GetExpand(int state)
    {
      switch (state)
      {
        case 0:
          return ExpandEnum.Collapse;
        case 1:
          return ExpandEnum.Expand;
        case 2:
          return ExpandEnum.Fill;
      }
      return ExpandEnum.None;
    }

    /// <summary>
    /// 1 gives Large, 2 gives Small, and any other value, 0 included, gives Normal.
    /// </summary>
    private GroupStyles GetGroupStyle(int style)
    {
      switch (style)
      {
        case 1:
          return GroupStyles.Large;
        case 2:
          return GroupStyles.Small;
      }
      return GroupStyles.Normal;
    }

    /// <summary>
    /// 1 gives Large, 2 gives DateOnly, and any other value gives Normal.
    /// </summary>
    private BstgGroupButtonStyles GetGroupButtonStyle(int style)
    {
      switch (style)
      {
        case 1:
          return BstgGroupButtonStyles.Large;
        case 2:
          return BstgGroupButtonStyles.DateOnly;
      }
      return BstgGroupButtonStyles.Normal;
    }

    /// <summary>
    /// Folds eight input values onto three alignments: 1, 4 and 7 align to the beginning, 2, 5 and
    /// 8 to the end, and 3, 6 or any other value fill the container; for example 5 gives AlignEnd
    /// and 0 gives FillContainer.
    /// </summary>
    private ChildrenAlignEnum GetChildrenAlign(int align)
    {
      switch (align)
      {
        case 1:
          return BstgDesigner.ChildrenAlignEnum.AlignBeginning;
        case 2:
          return BstgDesigner.ChildrenAlignEnum.AlignEnd;
        case 3:
          return BstgDesigner.ChildrenAlignEnum.FillContainer;
        case 4:
          return BstgDesigner.ChildrenAlignEnum.AlignBeginning;
        case 5:
          return BstgDesigner.ChildrenAlignEnum.AlignEnd;
        case 6:
          return BstgDesigner.ChildrenAlignEnum.FillContainer;
        case 7:
          return BstgDesigner.ChildrenAlignEnum.AlignBeginning;
        case 8:
          return BstgDesigner.ChildrenAlignEnum.AlignEnd;
      }
      return BstgDesigner.ChildrenAlignEnum.FillContainer;
    }

    /// <summary>
    /// Only 1 gives Flow; every other value gives Vertical.
    /// </summary>
    private ChildrenLayoutEnum GetChildrenLayout(int layout)
    {
      switch (layout)
      {
        case 1:
          return BstgDesigner.ChildrenLayoutEnum.Flow;
      }
      return BstgDesigner.ChildrenLayoutEnum.Vertical;
    }

    /// <summary>
    /// Only 1 gives Small; every other value, 0 included, gives Large.
    /// </summary>
    private ItemSizesEnum GetMenuItemSize(int size)
    {
      switch (size)
      {
        case 1:
          return BstgDesigner.ItemSizesEnum.Small;
      }
      return BstgDesigner.ItemSizesEnum.Large;
    }
  }
}
