using System;
using System.Runtime.InteropServices;

namespace ObroVik.MSO
{
	/// <summary>
	/// One bit per host so several hosts can be combined in one value.
	/// </summary>
	[Flags]
	public enum ADXOfficeHostApp
	{
		ohaUnknown = 0x0000,
		ohaExcel = 0x0001,
		ohaWord = 0x0002,
		ohaOutlook = 0x0004,
		ohaPowerPoint = 0x0008,
		ohaAccess = 0x0010,
		ohaProject = 0x0020,
		ohaFrontPage = 0x0040,
		ohaMapPoint = 0x0080,
		ohaVisio = 0x0100,
		ohaPublisher = 0x0200,
		ohaInfoPath = 0x0400,
		ohaMsProject = ohaProject,
		ADXOHA_None = ohaUnknown,
		ADXOHA_Excel = ohaExcel,
		ADXOHA_Word = ohaWord,
		ADXOHA_Outlook = ohaOutlook,
		ADXOHA_PowerPoint = ohaPowerPoint,
		ADXOHA_Access = ohaAccess,
		ADXOHA_Project = ohaProject,
		ADXOHA_Visio = ohaVisio,
		ADXOHA_InfoPath = ohaInfoPath
	}

	/// <summary>
	/// The host ribbons a ribbon control appears on, one bit each (34 of them, so the values are
	/// long). The designers spell the same bits in several ways; each spelling is an alias.
	/// </summary>
	[Flags]
	public enum ADXRibbons : long
	{
		msrNone = 0,
		ADXRB_None = 0,
		msrExcelWorkbook = 0x0001,
		msrWordDocument = 0x0002,
		msrPowerPointPresentation = 0x0004,
		msrAccessDatabase = 0x0008,
		ExcelWorkbook = 0x1L,
		adxExcelWorkbook = ExcelWorkbook,
		ADXRB_Excel = ExcelWorkbook,
		adxrbExcel = ExcelWorkbook,
		WordDocument = 0x2L,
		adxWordDocument = WordDocument,
		ADXRB_Word = WordDocument,
		adxrbWord = WordDocument,
		PowerPointPresentation = 0x4L,
		adxPowerPointPresentation = PowerPointPresentation,
		ADXRB_PowerPoint = PowerPointPresentation,
		adxrbPowerPoint = PowerPointPresentation,
		AccessDatabase = 0x8L,
		adxAccessDatabase = AccessDatabase,
		ADXRB_Access = AccessDatabase,
		adxrbAccess = AccessDatabase,
		OutlookMailRead = 0x10L,
		adxOutlookMailRead = OutlookMailRead,
		ADXRB_Outlook_Mail_Read = OutlookMailRead,
		olRbMailRead = OutlookMailRead,
		OutlookMailCompose = 0x20L,
		adxOutlookMailCompose = OutlookMailCompose,
		ADXRB_Outlook_Mail_Compose = OutlookMailCompose,
		OutlookMeetingRequestRead = 0x40L,
		adxOutlookMeetingRequestRead = OutlookMeetingRequestRead,
		ADXRB_Outlook_MeetingRequest_Read = OutlookMeetingRequestRead,
		olRbMeetingRequest = OutlookMeetingRequestRead,
		OutlookMeetingRequestSend = 0x80L,
		adxOutlookMeetingRequestSend = OutlookMeetingRequestSend,
		OutlookAppointment = 0x100L,
		adxOutlookAppointment = OutlookAppointment,
		ADXRB_Outlook_Appointment = OutlookAppointment,
		olRbAppointment = OutlookAppointment,
		OutlookContact = 0x200L,
		adxOutlookContact = OutlookContact,
		ADXRB_Outlook_Contact = OutlookContact,
		olRbContact = OutlookContact,
		OutlookJournal = 0x400L,
		adxOutlookJournal = OutlookJournal,
		OutlookTask = 0x800L,
		adxOutlookTask = OutlookTask,
		ADXRB_Outlook_Task = OutlookTask,
		olRbTask = OutlookTask,
		OutlookDistributionList = 0x1000L,
		adxOutlookDistributionList = OutlookDistributionList,
		OutlookReport = 0x2000L,
		adxOutlookReport = OutlookReport,
		ADXRB_Outlook_Report = OutlookReport,
		olRbReport = OutlookReport,
		OutlookResend = 0x4000L,
		adxOutlookResend = OutlookResend,
		OutlookResponseRead = 0x8000L,
		adxOutlookResponseRead = OutlookResponseRead,
		ADXRB_Outlook_MeetingResponse_Read = OutlookResponseRead,
		olRbMeetingResponseRead = OutlookResponseRead,
		OutlookResponseCompose = 0x10000L,
		adxOutlookResponseCompose = OutlookResponseCompose,
		OutlookResponseCounterPropose = 0x20000L,
		adxOutlookResponseCounterPropose = OutlookResponseCounterPropose,
		ADXRB_Outlook_MeetingResponse_Propose = OutlookResponseCounterPropose,
		olRbMeetingResponsePropose = OutlookResponseCounterPropose,
		OutlookRSS = 0x40000L,
		adxOutlookRSS = OutlookRSS,
		ADXRB_Outlook_RSS = OutlookRSS,
		olRbRss = OutlookRSS,
		OutlookPostRead = 0x80000L,
		adxOutlookPostRead = OutlookPostRead,
		ADXRB_Outlook_Post_Read = OutlookPostRead,
		olRbPostRead = OutlookPostRead,
		OutlookPostCompose = 0x100000L,
		adxOutlookPostCompose = OutlookPostCompose,
		OutlookSharingRead = 0x200000L,
		adxOutlookSharingRead = OutlookSharingRead,
		OutlookSharingCompose = 0x400000L,
		adxOutlookSharingCompose = OutlookSharingCompose,
		OutlookExplorer = 0x800000L,
		adxOutlookExplorer = OutlookExplorer,
		ADXRB_Outlook_Explorer = OutlookExplorer,
		olRbExplorer = OutlookExplorer,
		OutlookSMSRead = 0x1000000L,
		adxOutlookSMSRead = OutlookSMSRead,
		OutlookSMSCompose = 0x2000000L,
		adxOutlookSMSCompose = OutlookSMSCompose,
		OutlookMMSRead = 0x4000000L,
		adxOutlookMMSRead = OutlookMMSRead,
		ADXRB_Outlook_MMessage_Read = OutlookMMSRead,
		olRbMultimediaMessageRead = OutlookMMSRead,
		OutlookMMSCompose = 0x8000000L,
		adxOutlookMMSCompose = OutlookMMSCompose,
		InfoPathDesigner = 0x10000000L,
		adxInfoPathDesigner = InfoPathDesigner,
		ADXRB_InfoPath_Designer = InfoPathDesigner,
		adxrbInfoPathDesigner = InfoPathDesigner,
		InfoPathFiller = 0x20000000L,
		adxInforPathFiller = InfoPathFiller,
		ADXRB_InfoPath_Filler = InfoPathFiller,
		adxrbInfoPathFiller = InfoPathFiller,
		InfoPathPrintPreview = 0x40000000L,
		adxInfoPathPrintPreview = InfoPathPrintPreview,
		ADXRB_InfoPath_EditorInspector = InfoPathPrintPreview,
		PublisherPublication = 0x80000000L,
		adxPublisherPublication = PublisherPublication,
		ADXRB_Publisher = PublisherPublication,
		adxrbPublisher = PublisherPublication,
		ProjectProject = 0x100000000L,
		adxProjectProject = ProjectProject,
		ADXRB_Project = ProjectProject,
		adxrbProject = ProjectProject,
		VisioDrawing = 0x200000000L,
		adxVisioDrawing = VisioDrawing,
		ADXRB_Visio = VisioDrawing,
		adxrbVisio = VisioDrawing
	}

	public enum ADXRibbonXControlSize
	{
		RibbonXControlSizeRegular = 0,
		RibbonXControlSizeLarge = 1
	}

	/// <summary>Values as the host's own button styles.</summary>
	public enum ADXMsoButtonStyle
	{
		adxMsoButtonAutomatic = 0,
		adxMsoButtonIcon = 1,
		adxMsoButtonCaption = 2,
		adxMsoButtonIconAndCaption = 3,
		adxMsoButtonIconAndWrapCaption = 7,
		adxMsoButtonIconAndCaptionBelow = 11,
		adxMsoButtonWrapCaption = 14,
		adxMsoButtonIconAndWrapCaptionBelow = 15,
		adxButtonAutomatic = adxMsoButtonAutomatic,
		adxButtonIcon = adxMsoButtonIcon,
		adxButtonCaption = adxMsoButtonCaption,
		adxButtonIconAndCaption = adxMsoButtonIconAndCaption,
		adxButtonIconAndWrapCaption = adxMsoButtonIconAndWrapCaption,
		adxButtonIconAndCaptionBelow = adxMsoButtonIconAndCaptionBelow,
		adxButtonWrapCaption = adxMsoButtonWrapCaption,
		adxButtonIconAndWrapCaptionBelow = adxMsoButtonIconAndWrapCaptionBelow,
		msoButtonAutomatic = adxMsoButtonAutomatic,
		msoButtonIcon = adxMsoButtonIcon,
		msoButtonCaption = adxMsoButtonCaption,
		msoButtonIconAndCaption = adxMsoButtonIconAndCaption,
		msoButtonIconAndWrapCaption = adxMsoButtonIconAndWrapCaption,
		msoButtonIconAndCaptionBelow = adxMsoButtonIconAndCaptionBelow,
		msoButtonWrapCaption = adxMsoButtonWrapCaption,
		msoButtonIconAndWrapCaptionBelow = adxMsoButtonIconAndWrapCaptionBelow
	}

	/// <summary>
	/// A property of a ribbon or command bar control: the one the host is asking for, or the one a
	/// designer's preview is told of. The designers spell the same property in several ways; each
	/// spelling is an alias of the first name.
	/// </summary>
	public enum ADXControlPropertyType
	{
		cpCaption,
		cpVisible,
		cpEnabled,
		cpImage,
		cpPressed,
		cpDescription,
		cpSize,
		cpShowCaption,
		cpSelectedItemIndex,
		cpItems,
		cpBeginGroup,
		cpHeight,
		cpWidth,
		cpTooltipText,
		cpStyle,
		cpText,
		cpDropDownLines,
		cpDropDownWidth,
		cpBoxStyle,
		cpColumns,
		cpRows,
		cpItemHeight,
		cpItemWidth,
		cpKeyTip,
		cpMaxLength,
		cpScreenTip,
		cpSuperTip,
		cpSelectedItemId,
		cpShowItemCaption,
		cpSizeString,
		cpTitle,
		cpToggleButton,
		cpId,
		cpDialogBoxLauncherCaption,
		cpOffice12StyleType,
		cpTransparentColor,
		adxCaption = cpCaption,
		ctADXCaption = cpCaption,
		ctrlCaption = cpCaption,
		tp_Caption = cpCaption,
		adxVisible = cpVisible,
		ctADXVisible = cpVisible,
		ctrlVisible = cpVisible,
		tp_Visible = cpVisible,
		adxEnabled = cpEnabled,
		ctADXEnabled = cpEnabled,
		ctrlEnabled = cpEnabled,
		tp_Enabled = cpEnabled,
		cpPicture = cpImage,
		adxPicture = cpImage,
		ctADXImage = cpImage,
		ctrlButtonImage = cpImage,
		tp_Glyph = cpImage,
		adxState = cpPressed,
		ctADXContainerState = cpPressed,
		ctrlButtonState = cpPressed,
		tp_Pressed = cpPressed,
		cpDesc = cpDescription,
		tp_Description = cpDescription,
		tp_Size = cpSize,
		tp_ShowCaption = cpShowCaption,
		adxSelectedItemIndex = cpSelectedItemIndex,
		ctADXListIndex = cpSelectedItemIndex,
		ctrlListIndex = cpSelectedItemIndex,
		tp_SelectedItemIndex = cpSelectedItemIndex,
		adxItems = cpItems,
		ctADXItems = cpItems,
		ctrlListItems = cpItems,
		tp_Items = cpItems,
		adxBeginGroup = cpBeginGroup,
		ctADXBeginGroup = cpBeginGroup,
		ctrlBeginGroup = cpBeginGroup,
		tp_BeginGroup = cpBeginGroup,
		adxHeight = cpHeight,
		ctADXControlHeight = cpHeight,
		ctrlHeight = cpHeight,
		tp_Height = cpHeight,
		adxWidth = cpWidth,
		ctADXControlWidth = cpWidth,
		ctrlWidth = cpWidth,
		tp_Width = cpWidth,
		adxTooltipText = cpTooltipText,
		ctADXTooltipText = cpTooltipText,
		ctrlTooltipText = cpTooltipText,
		tp_ToolTip = cpTooltipText,
		adxStyle = cpStyle,
		ctADXButtonStyle = cpStyle,
		ctrlButtonStyle = cpStyle,
		tp_Style = cpStyle,
		adxText = cpText,
		ctADXControlText = cpText,
		ctrlText = cpText,
		tp_Text = cpText,
		adxDropDownLines = cpDropDownLines,
		ctADXDropDownCount = cpDropDownLines,
		ctrlDropDownLines = cpDropDownLines,
		tp_DropDownLines = cpDropDownLines,
		adxDropDownWidth = cpDropDownWidth,
		ctADXDropDownWidth = cpDropDownWidth,
		ctrlDropDownWidth = cpDropDownWidth,
		tp_DropDownWidth = cpDropDownWidth,
		cpRibbonBoxStyle = cpBoxStyle,
		tp_BoxStyle = cpBoxStyle,
		tp_Columns = cpColumns,
		tp_Rows = cpRows,
		tp_ItemHeight = cpItemHeight,
		tp_ItemWidth = cpItemWidth,
		cpKeytip = cpKeyTip,
		tp_KeyTip = cpKeyTip,
		tp_MaxLength = cpMaxLength,
		tp_ScreenTip = cpScreenTip,
		cpSupertip = cpSuperTip,
		tp_SuperTip = cpSuperTip,
		tp_SelectedItemID = cpSelectedItemId,
		tp_ShowItemCaption = cpShowItemCaption,
		tp_SizeString = cpSizeString,
		tp_Title = cpTitle,
		tp_ToggleButton = cpToggleButton,
		tp_TransparentColor = cpTransparentColor
	}

	public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
	public delegate void ADXClick_EventHandler(object sender);
	public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
	public delegate void ADXRibbonLoaded_EventHandler(object sender, IRibbonUI ribbon);
	public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
	public delegate void ADXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl control, string selectedId, int selectedIndex);
	public delegate void ADXRibbonPropertyChanging_EventHandler(object sender, ADXRibbonPropertyChangingEventArgs e);

	/// <summary>The ribbon control a callback is about, as the add-in's handlers see it.</summary>
	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}

	/// <summary>The host's ribbon, as the add-in's handlers see it.</summary>
	public interface IRibbonUI
	{
		void Invalidate();
		void InvalidateControl(string controlID);
	}

	/// <summary>
	/// Raised when the host asks a ribbon control for a property: Value holds the control's own
	/// value, and the host is answered with Value as the handler leaves it.
	/// </summary>
	public class ADXRibbonPropertyChangingEventArgs : EventArgs
	{
		public ADXRibbonPropertyChangingEventArgs(IRibbonControl control, ADXControlPropertyType propertyType, object value)
		{
			Control = control;
			PropertyType = propertyType;
			Value = value;
		}

		public IRibbonControl Control { get; private set; }
		public ADXControlPropertyType PropertyType { get; private set; }
		public object Value { get; set; }
	}
}
