/*
 * Drives a COM ribbon designer, created from a registered ProgID, as the view for the pane's
 * ribbon controls. It keeps one static designer and event sink, a failure flag that stops later
 * creation, and releases the designer on DestroyView. Control ids are sent as strings to the
 * designer's Tabs collection. Tab-level controls are added at once, while every other control
 * waits in a pending list until SetParentControlView names its parent. Property values are unboxed
 * per property, and item lists are built as a child node whose id is the owner's id plus "_Items".
 */
namespace ObroVik.Design {
	#region using
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
    #endregion using

    /// <summary>
    /// Static designer state is shared by all instances, while pending adds and the open update id
    /// belong to each instance.
    /// </summary>
    internal class RibbonTabImpl : PresentationLayer {			
		#region Class variables & constants

		private DesignerPaneBase pane;
		private Control parent;

		private static bool firstStart = true;
		/// <summary>
		/// Created on the first successful CreateView and cleared by DestroyView.
		/// </summary>
		private static IADXRibbon ribbonDesigner = null;
		private static DesignerEvents_SinkHelper designerEvents = null;
		/// <summary>
		/// Once a failed CreateRibbon sets this flag, every later CreateView in the process does
		/// nothing.
		/// </summary>
		private static bool designerFailed = false;

		/// <summary>
		/// Maps int ids of pending controls to their ADXControlType; AddControlView fills it and
		/// SetParentControlView drains it.
		/// </summary>
		private SortedList newControlsList = new SortedList();
		/// <summary>
		/// Holds the id passed to BeginUpdate, which EndUpdateView reuses; empty stands for id 0.
		/// </summary>
		private string beginUpdateControlId = string.Empty;

		#endregion Class variables & constants

		#region Class constructors & var

		public RibbonTabImpl(DesignerPaneBase pane, Control parent)
		{
			this.pane = pane;
			this.parent = parent;
		}

		#endregion Class constructors & var
		#region ADXCommandBar Wrappers

		public override void CreateView() {
			if (!designerFailed) {
				if (ribbonDesigner == null) {
					// An unregistered ProgID gives null rather than an exception, leaving the view
					// without a designer.
					Type ribbonDesignType = Type.GetTypeFromProgID(@"AdxNETDesign.AdxRibbon", false);
					if (ribbonDesignType != null) {
						ribbonDesigner = Activator.CreateInstance(ribbonDesignType) as IADXRibbon;
						designerEvents = new DesignerEvents_SinkHelper();
						designerEvents.ConnectTo(ribbonDesigner);
					}
				}
				if (ribbonDesigner != null) {
					try {
						// Draws the ribbon into the parent control's window, with its handle
						// narrowed to int.
						ribbonDesigner.CreateRibbon((int) parent.Handle);
						if (designerEvents != null)
							designerEvents.Pane = pane;
					} catch {
						// On failure the designer is marked as failed and released, and the
						// exception is rethrown so the caller sees the original error.
						designerFailed = true;
                        DestroyView();
						throw;
					}
				}
			}			
		}

		public override void DestroyView() {

			if (ribbonDesigner != null)	{
				// The sink is disconnected and disposed before the ribbon is destroyed and the COM
				// object released; clearing both statics lets the next CreateView start again.
				if(designerEvents != null) {
					designerEvents.RemoveConnection();
					designerEvents.Dispose();
					designerEvents = null;
				}	

				ribbonDesigner.DestroyRibbon();
				Marshal.ReleaseComObject(ribbonDesigner);
				ribbonDesigner = null;
			}
		}

		public override void UserPreferenceChanged() {
		}

		#endregion ADXCommandBar Wrappers

		#region Ribbon Rules


		public override void BeginUpdateView(int controlId) {
			if (ribbonDesigner != null) {
				// For example, BeginUpdateView(0) sends an empty id and BeginUpdateView(15) sends
				// "15".
				if (controlId == 0) {
					beginUpdateControlId = string.Empty;
				}
				else {
					beginUpdateControlId = controlId.ToString();
				}
				ribbonDesigner.Tabs.BeginUpdate(beginUpdateControlId);
			}
		}

		public override void EndUpdateView(int controlId) {
			if (ribbonDesigner != null) {
				// Closes with the id stored by BeginUpdateView, whatever controlId is passed here.
				ribbonDesigner.Tabs.EndUpdate(beginUpdateControlId); 
			}
		}

	
		public override void AddControlView(string typeName, int controlId) {
			if (ribbonDesigner!= null)	{
				ADXControlType item = GetControlType(typeName);
				// Tabs, the office menu, context menus and the quick access toolbar all map to
				// tc_Tab and go in at root level with an empty parent. All other types, unknown
				// ones as 0, are parked until a parent is known.
				if (item == ADXControlType.tc_Tab) {
					ribbonDesigner.Tabs.AddControl(item, string.Empty, controlId.ToString(), string.Empty);
				}
				else {
					newControlsList[controlId] = GetControlType(typeName);					
				}                
			}
		}


		public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
		{
			if (ribbonDesigner != null) {
				// The first parenting of a pending control performs the actual add under the new
				// parent, without the index.
				if (newControlsList.ContainsKey(controlId)) {
					try {
						ribbonDesigner.Tabs.AddControl(
							(ADXControlType)newControlsList[controlId], 
							newParentId.ToString(), 
							controlId.ToString(), 
							string.Empty);
					}
					finally {
						// The entry is dropped from the pending list even when the add throws, so
						// the id is not added twice.
						newControlsList.Remove(controlId);
					}
				}
				else {
					// Controls already in the designer are moved to the new parent at the given
					// index.
					ribbonDesigner.Tabs.SetParent(
						newParentId.ToString(), 
						controlId.ToString(), index);
				}
			}
		}

		public override void DeleteControlView(int controlId, int parentId)
		{
			if (ribbonDesigner != null) {
				ribbonDesigner.Tabs.DeleteControl(controlId.ToString());
			}
		}

		public override void SelectControlView(int controlId, string collectionName, int itemIndex)
		{
			if (ribbonDesigner != null) {
				// Only the control id is forwarded; the collection and item index are not.
				ribbonDesigner.Tabs.SelectControl(controlId.ToString());
			}
		}

		public override void UpdateControlPropertyView(int controlId, string propName, object value)
		{
			if (ribbonDesigner != null) {
				// Each case unboxes value to the type its UpdateProp overload takes, so a
				// mismatched type throws InvalidCastException; unknown names are ignored.
				switch (propName) {
					case "Caption":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Caption, (string) value);
						break;
					case "Description":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Description, (string) value);
						break;
					case "Enabled":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Enabled, (bool) value);
						break;
					case "ToggleButton":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_ToggleButton, (bool) value);
						break;
					case "Pressed":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Pressed, (bool) value);
						break;
					case "Image":
						IPicture p = null;
						try {
							// A value that is not an Image sends a null picture, and a converted
							// COM picture is released in the finally block after the call.
							if (value is System.Drawing.Image) {
								p = PictureConverter.ImageToIPicture(value as System.Drawing.Image);
							}
							ribbonDesigner.Tabs.UpdatePicture(controlId.ToString(), 
								ADXControlPropertyType.tp_Glyph, p);
						}
						finally {
							if (p != null) {
								Marshal.ReleaseComObject(p);
							}
						}
						break;
					case "ImageTransparentColor":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_TransparentColor, (int) value);
						break;
					case "ScreenTip":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_ScreenTip, (string) value);
						break;
					case "SuperTip":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SuperTip, (string) value);
						break;
					case "KeyTip":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_KeyTip, (string) value);
						break;
					case "Size":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Size, (int) value);
						break;
					case "Title":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Title, (string) value);
						break;
					case "ShowCaption":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_ShowCaption, (bool) value);
						break;
					case "ShowItemCaption":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_ShowItemCaption, (bool) value);
						break;
					case "SizeString":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SizeString, (string) value);
						break;
					case "MaxLength":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_MaxLength, (int) value);
						break;
					case "Text":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Text, (string) value);
						break;
					case "Rows":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Rows, (int) value);
						break;
					case "Columns":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Columns, (int) value);
						break;
					case "SelectedItemId":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SelectedItemID, (string) value);
						break;
					case "SelectedItemIndex":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SelectedItemIndex, (int) value);
						break;
					case "ItemHeight":
                        ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
                            ADXControlPropertyType.tp_ItemHeight, (int) ((int) value == -1  ? 0 : (int) value));
                        break;
					case "ItemWidth":
                        ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
                            ADXControlPropertyType.tp_ItemWidth, (int) ((int) value == -1 ? 0 : (int) value));
                        break;
					case "DeleteItems":
						// Deletes the items node whose id is the owner id plus "_Items", the same
						// id CreateItems uses.
						ribbonDesigner.Tabs.DeleteControl(controlId.ToString()+"_Items");
						break;
					case "CreateItems":
						// For control 42 this adds an items node "42_Items" under "42".
						ribbonDesigner.Tabs.AddControl(ADXControlType.tc_Items, controlId.ToString(), 
							controlId.ToString()+"_Items", string.Empty);
						break;
					case "AddItem":
						// Adds an item whose id is the int value itself, under the node
						// CreateItems names; AddItem 7 on control 42 adds "7" under "42_Items".
						ribbonDesigner.Tabs.AddControl(ADXControlType.tc_Item, controlId.ToString()+"_Items", 
							((int) value).ToString(), string.Empty);
						break;
					case "Visible":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Visible, (bool) value);
						break;
					case "BoxStyle":
						ribbonDesigner.Tabs.UpdateProp(controlId.ToString(),
							ADXControlPropertyType.tp_BoxStyle, (int)value);
						break;
						
				}

			}
		}
		#endregion Ribbon Rules

		#region Helpers

		/// <summary>
		/// Unlisted type names return 0, the zero value of ADXControlType.
		/// </summary>
		private ADXControlType GetControlType(string typeName) {
			switch(typeName) {
				case "ADXRibbonTab":
				case "ADXRibbonOfficeMenu":
				case "ADXRibbonContextMenu":
				case "ADXRibbonQuickAccessToolbar":
					return ADXControlType.tc_Tab;
				case "ADXRibbonGroup":
					return ADXControlType.tc_Group;
				case "ADXRibbonButton":
					return ADXControlType.tc_Button;
				case "ADXRibbonCheckBox":
					return ADXControlType.tc_CheckBox;
				case "ADXRibbonLabel":
					return ADXControlType.tc_Label;
				case "ADXRibbonSeparator":
					return ADXControlType.tc_Separator;
				case "ADXRibbonEditBox":
					return ADXControlType.tc_EditBox;
				case "ADXRibbonItem":
					return ADXControlType.tc_Item;
				case "ADXRibbonComboBox":
					return ADXControlType.tc_ComboBox;
				case "ADXRibbonDropDown":
					return ADXControlType.tc_DropDown;
				case "ADXRibbonGallery":
					return ADXControlType.tc_Galery;
				case "ADXRibbonDialogBoxLauncher":
					return ADXControlType.tc_DialogBox;
				case "ADXRibbonMenu":
					return ADXControlType.tc_Menu;
				case "ADXRibbonMenuSeparator":
					return ADXControlType.tc_MenuSeparator;
				case "ADXRibbonSplitButton":
					return ADXControlType.tc_SplitButton;
				case "ADXRibbonButtonGroup":
					return ADXControlType.tc_ButtonGroup;
				case "ADXRibbonBox":
					return ADXControlType.tc_Box;
				default:
					return 0;
			}			
		}

		#endregion Helpers

	} 
}
