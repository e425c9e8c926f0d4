using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner {
  [ComVisible(false)]
  public enum BstgControlsTypes {
    /// <summary>
    /// Unknown is -1 and zero is unused, so default(BstgControlsTypes) matches no named kind.
    /// </summary>
    Unknown = -1,
    /// <summary>
    /// Values are explicit and contiguous from 1 to 77; keep existing numbers when adding kinds,
    /// since stored or compared values depend on them.
    /// </summary>
    Tab = 1,
    FastCommandButton = 2,
    TaskFormGroup = 3,
    TaskFormGroupCategory = 4,
    TaskFormGroupTask = 5,
    Group = 6,
    TaskGroup = 7,
    TaskGroupCategory = 8,
    TaskGroupTask = 9,
    PrimaryMenu = 10,
    SubMenu = 11,
    MenuGroup = 12,
    MenuButton = 13,
    MenuCheckBox = 14,
    /// <summary>
    /// Member names are kept as spelled; renaming changes the text that ToString and Enum.Parse
    /// use.
    /// </summary>
    MenuToggleButon = 15,
    RegularButton = 16,
    CheckBox = 17,
    GroupButton = 18,
    EditBox = 19,
    ComboBox = 20,
    DropDown = 21,
    RadioGroup = 22,
    RadioGroupItem = 23,
    Item = 24,
    Hyperlink = 25,
    LabelControl = 26,
    ImageControl = 27,
    GroupBox = 28,
    LayoutContainer = 29,
    FirstColumn = 30,
    SecondColumn = 31,
    PrimaryItem = 32,
    TopItems = 33,
    BottomItems = 34,
    RibbonMenuSeparator = 35,
    RibbonMenuButton = 36,
    RibbonMenuCheckBox = 37,
    RibbonMenuSplitButton = 38,
    RibbonMenu = 39,
    RibbonGallery = 40,
    RibbonQATButton = 41,
    RibbonQATSeparator = 42,
    RibbonOfficeMenuSeparator = 43,
    RibbonOfficeMenuButton = 44,
    RibbonOfficeMenuCheckBox = 45,
    RibbonOfficeMenuSplitButton = 46,
    RibbonOfficeMenu = 47,
    RibbonOfficeMenuGallery = 48,
    /// <summary>
    /// Command bar kinds run from 49 to 55, ribbon tab kinds from 56 to 77.
    /// </summary>
    CommandBarButton = 49,
    CommandBarControl = 50,
    CommandBarAdvancedControl = 51,
    CommandBarEditBox = 52,
    CommandBarComboBox = 53,
    CommandBarDropDown = 54,
    CommandBarPopup = 55,
    RibbonTabGroup = 56,
    RibbonTabButton = 57,
    RibbonTabToggleButton = 58,
    RibbonTabCheckBox = 59,
    RibbonTabLabel = 60,
    RibbonTabTextBox = 61,
    RibbonTabSplitButton = 62,
    RibbonTabMenuSection = 63,
    RibbonTabFlyoutAnchor = 64,
    RibbonTabGallery = 65,
    RibbonTabGalleryButton = 66,
    RibbonTabColorPicker = 67,
    RibbonTabColor = 68,
    RibbonTabInsertTable = 69,
    RibbonTabSpinner = 70,
    RibbonTabSpinnerUnit = 71,
    RibbonTabMRUSplitButton = 72,
    RibbonTabDropDown = 73,
    RibbonTabComboBox = 74,
    RibbonTabGroupSection = 75,
    RibbonTabStrip = 76,
    RibbonTabGroupSeparator = 77,
  }
}
