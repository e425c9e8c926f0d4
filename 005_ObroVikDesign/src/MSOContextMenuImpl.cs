/*
 * Drives a COM context-menu designer, created from a registered ProgID, as the view for the pane's
 * command-bar controls. CreateView builds or reuses the designer and draws the menu into the
 * parent control's window, and DestroyView disconnects the event sink and releases the COM object.
 * The edit methods turn control ids into strings and forward them to the designer's Items
 * collection. Buttons, popups and plain controls wait in a pending list after AddControlView and
 * reach the designer only once SetParentControlView gives them a parent. Update calls are paired
 * through the id that BeginUpdateView stores.
 */
namespace ObroVik.Design {
    #region using
    using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
    #endregion

    /// <summary>
    /// Pending adds and the open update id belong to each instance, while the designer, its event
    /// sink and the failure flag are static and so shared by every instance.
    /// </summary>
    internal class MSOContextMenuImpl: PresentationLayer {

		#region Class variables & constants

		private DesignerPaneBase pane;
		private Control parent;
		/// <summary>
		/// Maps control ids (int keys) to their ADXControlType for controls announced by
		/// AddControlView but not yet added to the designer; SetParentControlView consumes and
		/// removes each entry.
		/// </summary>
		private SortedList newControlsList = new SortedList();
		/// <summary>
		/// Holds the id string sent to the designer's BeginUpdate so EndUpdateView can send the
		/// same one; empty stands for id 0.
		/// </summary>
		private string beginUpdateControlId = string.Empty;

		#endregion Class variables & constants

		#region Class constructors & var

		public MSOContextMenuImpl(DesignerPaneBase pane, Control parent)
		{
			this.pane = pane;
			this.parent = parent;
		}

		#endregion Class constructors & var

		#region ADXCommandBar Wrappers

		public override void CreateView() {
			// Once a create has thrown, the static flag stops every later CreateView in the
			// process from trying again.
			if (!designerFailed) {
				if (commandbarDesigner == null) {
					
					// With throwOnError false an unregistered ProgID yields null, and the 'as'
					// cast yields null if the COM object lacks the interface; either way the view
					// is left without a designer instead of throwing.
					Type commandbarDesignType = Type.GetTypeFromProgID(@"AdxNETDesign.AdxContextMenu", false);
					if (commandbarDesignType != null) {
						commandbarDesigner = Activator.CreateInstance(commandbarDesignType) as IADXContextMenu;
						// The event sink is hooked up only when the designer is first created, and
						// it gets its pane set after each successful CreateMenu.
						designerEvents = new DesignerEvents_SinkHelper();
						designerEvents.ConnectTo(commandbarDesigner);
					}
				}

				if (commandbarDesigner != null) {
					try {
						// The menu is hosted in the parent control's window, whose handle is
						// narrowed to int for the COM call.
						commandbarDesigner.CreateMenu((int) this.parent.Handle);
						if (designerEvents != null)
							designerEvents.Pane = pane;
					} catch {
						// On failure the designer is marked as failed, released through
						// DestroyView, and the original exception is rethrown to the caller.
						designerFailed = true;
                        DestroyView();
						throw;
					}
				}
			}			
		}

		public override void DestroyView() {
			if (commandbarDesigner != null)	{
				// The sink is disconnected and disposed before the menu is destroyed, and the
				// static is cleared so a later CreateView builds a new one.
				if(designerEvents != null) {
					designerEvents.RemoveConnection();
					designerEvents.Dispose();
					designerEvents = null;
				}	

				commandbarDesigner.DestroyMenu();
				// Releasing the runtime callable wrapper and clearing the static field lets the
				// next CreateView create a fresh designer.
				Marshal.ReleaseComObject(commandbarDesigner);
				commandbarDesigner = null;
			}
		}

		public override void UserPreferenceChanged() {
		}

		#endregion ADXCommandBar Wrappers

		#region UI rules

		public override void BeginUpdateView(int controlId) {
			if (commandbarDesigner != null) {
				// Id 0 is sent as an empty string, while BeginUpdateView(7), for example, sends
				// "7".
				if (controlId == 0) {
					beginUpdateControlId = string.Empty;
				}
				else {
					beginUpdateControlId = controlId.ToString();
				}
				commandbarDesigner.Items.BeginUpdate(beginUpdateControlId);
			}
		}

		public override void EndUpdateView(int controlId) {
			if (commandbarDesigner != null) {
				// Uses the stored id rather than its own argument, so BeginUpdateView(7) followed
				// by EndUpdateView with any id closes update "7".
				commandbarDesigner.Items.EndUpdate(beginUpdateControlId);
			}
		}
	
		public override void AddControlView(string typeName, int controlId) {
			if (commandbarDesigner!= null)	{
				ADXControlType item = GetControlType(typeName);
				// Groups and main menus are added at once with an empty parent id. Any other type,
				// including an unknown name mapped to 0, is parked in newControlsList, and a
				// duplicate id overwrites the earlier entry.
				if (item == ADXControlType.tc_Group || item == ADXControlType.tc_MainMenu) {
					commandbarDesigner.Items.AddControl(item, string.Empty, controlId.ToString(), string.Empty);
				}
				else {
					newControlsList[controlId] = GetControlType(typeName);
				}
			}
		}

		public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
		{
			if (commandbarDesigner != null) {
				// A pending control gets its real AddControl here under the new parent; the index
				// is not passed on this first add.
				if (newControlsList.ContainsKey(controlId)) {
					try {
						commandbarDesigner.Items.AddControl(
							(ADXControlType)newControlsList[controlId], 
							newParentId.ToString(), 
							controlId.ToString(), 
							string.Empty);
					}
					finally {
						// The entry is removed even if AddControl throws, so a later call for the
						// same id goes to SetParent instead of adding again.
						newControlsList.Remove(controlId);
					}
				}
				else {
					// Controls already in the designer are moved to the new parent at the given
					// index.
					commandbarDesigner.Items.SetParent(
						newParentId.ToString(), 
						controlId.ToString(), index);
				}
			}
		}

		public override void DeleteControlView(int controlId, int parentId)
		{
			if (commandbarDesigner != null) {
				// Deletion is keyed by the control id alone.
				commandbarDesigner.Items.DeleteControl(controlId.ToString());
			}
		}

		public override void SelectControlView(int controlId, string collectionName, int itemIndex)
		{
			if (commandbarDesigner != null) {
				// Only the control itself is selected; collectionName and itemIndex are not
				// forwarded.
				commandbarDesigner.Items.SelectControl(controlId.ToString());
			}
		}

		/// <summary>
		/// These are the numeric codes sent to the designer as the tp_Style of a button.
		/// </summary>
		private enum InternalButtonStyle {
			baButtonAutomatic = 0, 
			baButtonIcon = 1, 
			baButtonCaption = 2, 
			baButtonIconAndCaption = 3, 
			baButtonIconAndWrapCaption = 4, 
			baButtonIconAndCaptionBellow = 5, 
			baButtonWrapCaption = 6, 
			baButtonIconAndWrapCaptionBellow = 7
		}

		/// <summary>
		/// Maps a style name, such as the ToString of a button's style value, to its numeric code.
		/// For example "adxMsoButtonIconAndCaptionBelow" gives 5, and any unlisted name falls back
		/// to automatic (0).
		/// </summary>
		private MSOContextMenuImpl.InternalButtonStyle TranslateButtonStyle(string style) {
			switch (style) {
				case "adxMsoButtonAutomatic":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonAutomatic;
				case "adxMsoButtonCaption":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonCaption;
				case "adxMsoButtonIcon":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonIcon;
				case "adxMsoButtonIconAndCaption":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonIconAndCaption;
				case "adxMsoButtonIconAndCaptionBelow":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonIconAndCaptionBellow;
				case "adxMsoButtonIconAndWrapCaption":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonIconAndWrapCaption;
				case "adxMsoButtonIconAndWrapCaptionBelow":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonIconAndWrapCaptionBellow;
				case "adxMsoButtonWrapCaption":
					return MSOContextMenuImpl.InternalButtonStyle.baButtonWrapCaption;
				default:
					return MSOContextMenuImpl.InternalButtonStyle.baButtonAutomatic;
			}
		}

		private static bool firstStart = true;
		/// <summary>
		/// Because this field is static, one designer is shared by all instances of this class;
		/// CreateView creates it only when it is null.
		/// </summary>
		private static IADXContextMenu commandbarDesigner = null;
		private static DesignerEvents_SinkHelper designerEvents = null;
		/// <summary>
		/// Set when CreateMenu throws; nothing in this class clears it.
		/// </summary>
		private static bool designerFailed = false;

		public override void UpdateControlPropertyView(int controlId, string propName, object value)
		{
			// Each known property is unboxed to the type its designer call takes, so a value of
			// another type throws InvalidCastException; unknown property names are ignored.
			if (commandbarDesigner != null) {
				switch (propName) {
					case "BeginGroup":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_BeginGroup, (bool) value);
						break;
					case "Caption":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Caption, (string) value);
						break;
					case "Enabled":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Enabled, (bool) value);
						break;
					case "Height":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Height, (int) value);
						break;
					case "Width":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Width, (int) value);
						break;
					case "TooltipText":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_ToolTip, (string) value);
						break;
					case "Visible":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Visible, (bool) value);
						break;
					case "Style":
						// Buttons carry their style as a name, which is translated to
						// InternalButtonStyle; other controls send the value as a plain int.
						if (pane.GetControlTypeName(controlId).Equals("ADXCommandBarButton")) {
							commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
								ADXControlPropertyType.tp_Style, TranslateButtonStyle(value.ToString()));
						}
						else {
							commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
								ADXControlPropertyType.tp_Style, (int) value);
						}
						break;
					case "State":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Pressed, (int) value);
						break;
					case "Image":
						IPicture p = null;
						try {
							// A value that is not an Image, such as null, sends a null picture.
							if (value is System.Drawing.Image) {
								p = PictureConverter.ImageToIPicture(value as System.Drawing.Image);
							}
							commandbarDesigner.Items.UpdatePicture(controlId.ToString(), 
								ADXControlPropertyType.tp_Glyph, p);
						}
						finally {
							// The converted COM picture is released after the call, even when
							// UpdatePicture throws.
							if (p != null) {
								Marshal.ReleaseComObject(p);
							}
						}
						break;
				
					// additional properties
					case "Text":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Text, (string) value);
						break;
					case "SelectedItemIndex":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SelectedItemIndex, (int) value);
						break;
					case "Items":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_Items, (string) value);
						break;
					// ListIndex is sent as the same designer property as SelectedItemIndex.
					case "ListIndex":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_SelectedItemIndex, (int) value);
						break;
					case "DropDownLines":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_DropDownLines, (int) value);
						break;
					case "DropDownWidth":
						commandbarDesigner.Items.UpdateProp(controlId.ToString(), 
							ADXControlPropertyType.tp_DropDownWidth, (int) value);
						break;
				}
			}
		}
		#endregion UI rules

		#region Helpers

		/// <summary>
		/// Unlisted type names return 0, the zero value of ADXControlType.
		/// </summary>
		private ADXControlType GetControlType(string typeName) {
			switch(typeName) {
				case "ADXContextMenu":
					return ADXControlType.tc_Group;
				case "ADXCommandBarButton":
					return ADXControlType.tc_Button;
				case "ADXCommandBarPopup":
					return ADXControlType.tc_Menu;
				case "ADXCommandBarControl":
					return ADXControlType.tc_Control;
				default:
					return 0;
			}			
		}

		#endregion Helpers

	} 
}
