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
		ohaInfoPath = 0x0400
	}

	/// <summary>The host ribbons a ribbon control appears on, one bit each.</summary>
	[Flags]
	public enum ADXRibbons
	{
		msrNone = 0,
		msrExcelWorkbook = 0x0001,
		msrWordDocument = 0x0002,
		msrPowerPointPresentation = 0x0004,
		msrAccessDatabase = 0x0008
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
		adxMsoButtonIconAndWrapCaptionBelow = 15
	}

	/// <summary>The property of a ribbon control that the host is asking for.</summary>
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
		cpItems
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
