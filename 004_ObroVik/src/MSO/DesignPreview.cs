using System;
using System.Runtime.InteropServices;

namespace ObroVik.MSO
{
	// The designers draw a preview of a command bar, context menu or ribbon through a COM server
	// they look up by ProgID; when none is registered they show no preview. These are the
	// interfaces they talk to it through.

	/// <summary>The controls of a preview, each addressed by its string id.</summary>
	[ComVisible(true), Guid("6C1B3E52-7A0D-4F4B-9E51-2D64B1C0A301"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IADXControls
	{
		void AddControl(ADXControlType controlType, string parentId, string id, string caption);
		void DeleteControl(string id);
		void SetParent(string parentId, string id, int index);
		void SelectControl(string id);
		void UpdateProp(string id, ADXControlPropertyType propertyType, object value);
		void UpdatePicture(string id, ADXControlPropertyType propertyType, object picture);
		void BeginUpdate(string id);
		void EndUpdate(string id);
	}

	/// <summary>A preview command bar shown in a window of the designer.</summary>
	[ComVisible(true), Guid("6C1B3E52-7A0D-4F4B-9E51-2D64B1C0A302"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IADXCommandBar
	{
		void CreateCommandBar(long parentWindow, ADXDockingStyle dockingStyle);
		void DestroyCommandBar();
		/// <summary>The bar's controls (read as the property ToolBar too).</summary>
		IADXControls get_ToolBar();
	}

	public static class IADXCommandBarExtensions
	{
		extension(IADXCommandBar commandBar)
		{
			/// <summary>The bar's controls.</summary>
			public IADXControls ToolBar
			{
				get { return commandBar.get_ToolBar(); }
			}
		}
	}

	/// <summary>A preview context menu shown in a window of the designer.</summary>
	[ComVisible(true), Guid("6C1B3E52-7A0D-4F4B-9E51-2D64B1C0A303"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IADXContextMenu
	{
		void CreateMenu(long parentWindow);
		void DestroyMenu();
		IADXControls Items { get; }
	}

	/// <summary>A preview ribbon shown in a window of the designer.</summary>
	[ComVisible(true), Guid("6C1B3E52-7A0D-4F4B-9E51-2D64B1C0A304"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IADXRibbon
	{
		void CreateRibbon(long parentWindow);
		void DestroyRibbon();
		IADXControls Tabs { get; }
	}

	/// <summary>The events a preview raises through its connection point.</summary>
	[ComVisible(true), Guid("6C1B3E52-7A0D-4F4B-9E51-2D64B1C0A305"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAldaLixEvents
	{
		void OnBarResize(int Width, int Height);
		void OnControlSelect(string ControlID);
	}
}
