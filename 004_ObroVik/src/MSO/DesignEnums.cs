using System;

namespace ObroVik.MSO
{
	/// <summary>
	/// The kind of control a designer's preview is told to add. Each designer spells the kinds in
	/// its own way (adx*/ctADX*/ctrl* for command bar controls, ct* and tc_* for ribbon controls);
	/// each spelling is an alias of the first name of its kind.
	/// </summary>
	public enum ADXControlType
	{
		adxNoControl,
		adxCommandBarButton,
		adxCommandBarComboBox,
		adxCommandBarDropDownList,
		adxCommandBarEdit,
		adxPopupMenu,
		adxActiveX,
		adxToolBar,
		ctADXCommandBarMainControl,
		ctADXCommandBarMainMenu,
		ctTab,
		ctGroup,
		ctButton,
		ctCheckBox,
		ctLabel,
		ctSeparator,
		ctEditBox,
		ctItem,
		ctItemList,
		ctComboBox,
		ctDropDown,
		ctGallery,
		ctDialogBoxLauncher,
		ctMenu,
		ctMenuSeparator,
		ctSplitButton,
		ctButtonGroup,
		ctBox,
		ctNone = adxNoControl,
		ctNoValue = adxNoControl,
		ctrlNone = adxNoControl,
		adxControlTypeComboBox = adxCommandBarComboBox,
		ctADXCommandBarButton = adxCommandBarButton,
		ctADXCommandBarComboBox = adxCommandBarComboBox,
		ctADXCommandBarDropDownList = adxCommandBarDropDownList,
		ctADXCommandBarEdit = adxCommandBarEdit,
		ctADXCommandBarPopup = adxPopupMenu,
		ctADXCommandBarAdvancedControl = adxActiveX,
		ctrlButton = adxCommandBarButton,
		ctrlComboBox = adxCommandBarComboBox,
		ctrlDropDown = adxCommandBarDropDownList,
		ctrlEdit = adxCommandBarEdit,
		ctrlPopup = adxPopupMenu,
		ctrlControl = adxActiveX,
		ctrlContextMenu = adxToolBar,
		ctLabelControl = ctLabel,
		ctCollection = ctItemList,
		tc_MainMenu = adxToolBar,
		tc_Control = adxActiveX,
		tc_Tab = ctTab,
		tc_Group = ctGroup,
		tc_Button = ctButton,
		tc_CheckBox = ctCheckBox,
		tc_Label = ctLabel,
		tc_Separator = ctSeparator,
		tc_EditBox = ctEditBox,
		tc_Item = ctItem,
		tc_Items = ctItemList,
		tc_ComboBox = ctComboBox,
		tc_DropDown = ctDropDown,
		tc_Galery = ctGallery,
		tc_DialogBox = ctDialogBoxLauncher,
		tc_Menu = ctMenu,
		tc_MenuSeparator = ctMenuSeparator,
		tc_SplitButton = ctSplitButton,
		tc_ButtonGroup = ctButtonGroup,
		tc_Box = ctBox
	}

	/// <summary>Where a preview command bar is docked in its window; spelt three ways by the designers.</summary>
	public enum ADXDockingStyle
	{
		adxDockingStyleNone = 0,
		adxNoDocking = adxDockingStyleNone,
		ds_None = adxDockingStyleNone
	}

	/// <summary>The sizes a backstage task group may show its tasks in, one bit each.</summary>
	[Flags]
	public enum ADXBackstageAllowedTaskSizes
	{
		None = 0,
		Small = 1,
		Medium = 2,
		Large = 4,
		adxBackstageAllowedTaskNoSize = None,
		adxBackstageAllowedTaskSmallSize = Small,
		adxBackstageAllowedTaskMediumSize = Medium,
		adxBackstageAllowedTaskLargeSize = Large,
		adxBackstageAllowedTaskAllSizes = Small | Medium | Large
	}

	/// <summary>The Outlook windows a task pane is shown in.</summary>
	[Flags]
	public enum ADXCTPOutlookWindow
	{
		adxCTPOutlookWindowExplorer = 1,
		adxCTPOutlookWindowInspector = 2
	}

	/// <summary>The bits of the host's LoadBehavior registry value.</summary>
	[Flags]
	public enum ADXLoadBehavior
	{
		Connected = 0x01,
		LoadAtStartup = 0x02,
		LoadOnDemand = 0x08,
		ConnectFirstTime = 0x10
	}

	/// <summary>Outlook's default folder kinds, numbered as Outlook numbers them.</summary>
	public enum ADXOLSolutionFolderType
	{
		olFolderCalendar = 9,
		olFolderContacts = 10,
		olFolderDrafts = 16,
		olFolderInbox = 6,
		olFolderJournal = 11,
		olFolderNotes = 12,
		olFolderTasks = 13
	}

	[Flags]
	public enum ADXOlExplorerItemTypes
	{
		Mail = 0x01,
		Appointment = 0x02,
		Contact = 0x04,
		Task = 0x08,
		Journal = 0x10,
		Note = 0x20,
		Post = 0x40,
		DistributionList = 0x80
	}

	[Flags]
	public enum ADXOlInspectorItemTypes
	{
		Mail = 0x01,
		Appointment = 0x02,
		Contact = 0x04,
		Task = 0x08,
		Journal = 0x10,
		Post = 0x40,
		DistributionList = 0x80,
		Report = 0x100,
		Recipient = 0x200,
		MeetingRequest = 0x400,
		MeetingCancellation = 0x800,
		MeetingResponseNegative = 0x1000,
		MeetingResponsePositive = 0x2000,
		MeetingResponseTentative = 0x4000,
		TaskRequest = 0x8000,
		TaskRequestAccept = 0x10000,
		TaskRequestDecline = 0x20000,
		TaskRequestUpdate = 0x40000
	}

	/// <summary>The places of the backstage designer's pictures in its image list.</summary>
	public enum ADXImageListIndex
	{
		ADXBackstageView,
		ADXBackstageTab,
		ADXBackstageFastCommandButton,
		ADXBackstageColumn,
		FirstColumn,
		SecondColumn,
		ADXBackstageGroup,
		ADXBackstageColumnGroup,
		ADXBackstageColumnGroupCategory,
		ADXBackstageColumnGroupTask,
		ADXBackstageColumnTask,
		ADXBackstageColumnAction,
		ADXBackstagePrimaryItem,
		ADXBackstagePrimaryMenu,
		ADXBackstageTopItems,
		ADXBackstageBottomItems,
		ADXBackstageRegularButton,
		ADXBackstageCheckBox,
		ADXBackstageComboBox,
		ADXBackstageDropDown,
		ADXBackstageEditBox,
		ADXBackstageGroupBox,
		ADXBackstageGroupButton,
		ADXBackstageHyperlink,
		ADXBackstageImageControl,
		ADXBackstageLabelControl,
		ADXBackstageLayoutContainer,
		ADXBackstageMenuButton,
		ADXBackstageMenuCheckBox,
		ADXBackstageMenuGroup,
		ADXBackstageMenuToggleButton,
		ADXBackstageRadioGroup,
		ADXBackstageSubMenu,
		MoveUp,
		MoveDown,
		Delete,
		Properties
	}
}
