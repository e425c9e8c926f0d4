/*
 * Presents the Office-menu design surface as a managed RibbonOfficeMenuView docked in the parent
 * control. CreateView builds the hidden view and wires its selection and double-click events back
 * to the pane, and DestroyView removes and disposes it. AddControlView records the menu's own id
 * and adds its children by mapped type. The view becomes visible only when EndUpdateView ends the
 * update for that id. Selection, parenting, deletion and property updates are forwarded to the
 * view, and control id 0 is skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ObroVik.Design.BstgDesigner;

namespace ObroVik.Design
{
    internal class RibbonOfficeMenuImpl : PresentationLayer
    {
		private RibbonOfficeMenuView ribbonOfficeMenu = null;
		private DesignerPaneBase pane = null;
		private Control parent = null;
		/// <summary>
		/// Set while SelectControlView is running, so a nested call made during that selection
		/// returns at once.
		/// </summary>
		private bool inSelection = false;
		
		public RibbonOfficeMenuImpl(DesignerPaneBase pane, Control parent) {
			this.pane = pane;
			this.parent = parent;
		}

		public override void CreateView()  {
			// The view is built only once; a second CreateView keeps the existing one.
			if(ribbonOfficeMenu == null) {
				this.ribbonOfficeMenu = new RibbonOfficeMenuView();
				// 
				// ribbonOfficeMenu
				// 
				this.ribbonOfficeMenu.AllowDrop = true;
				this.ribbonOfficeMenu.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right;
				this.ribbonOfficeMenu.AutoScroll = true;
				this.ribbonOfficeMenu.Caption = null;
				this.ribbonOfficeMenu.Checked = false;
				this.ribbonOfficeMenu.EnabledState = true;
				this.ribbonOfficeMenu.Expand = ExpandEnum.BeforeGroup;
				this.ribbonOfficeMenu.HelperText = null;
				// Stays -1 until AddControlView receives the ADXRibbonOfficeMenu id; EndUpdateView
				// compares against it.
				this.ribbonOfficeMenu.ID = -1;
				this.ribbonOfficeMenu.image = null;
				this.ribbonOfficeMenu.Location = new System.Drawing.Point(0, 0);
				this.ribbonOfficeMenu.Name = "ribbonOfficeMenu";
				this.ribbonOfficeMenu.OfficeApplication = BstgOfficeApplicationStyleEnum.Office2007;
				this.ribbonOfficeMenu.OfficeStyle = BstgOfficeThemeStyleEnum.Blue;
				this.ribbonOfficeMenu.SelectedControl = null;
				this.ribbonOfficeMenu.Dock = DockStyle.Fill;
				// The view stays hidden until EndUpdateView finishes the update for the menu's own
				// id.
				this.ribbonOfficeMenu.Visible = false;
				this.ribbonOfficeMenu.BstgBeforeSelectedChanged += new BstgDesigner.BstgBeforeSelectedChanged_EventHandler(ribbonMenuView_SelectedChanged);
				this.ribbonOfficeMenu.BstgControlDoubleClicked += new BstgDesigner.BstgControlDoubleClicked_EventHandler(ribbonMenuView_ControlDoubleClicked);
				this.ribbonOfficeMenu.Load += new System.EventHandler(this.ribbonMenuView_Load);
				
				this.parent.Controls.Add(this.ribbonOfficeMenu);
			}
		}

		private void ribbonMenuView_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// A selection made in the view replaces the pane's selection, passing the id as a string
		/// along with the collection and item index.
		/// </summary>
		private void ribbonMenuView_SelectedChanged(Object sender, BstgBeforeSelectedChangedEventArgs e) {
			if(pane != null)  {
				this.pane.DoControlSelect(e.ControlID.ToString(), e.CollectionName, e.ItemIndex, 
					System.ComponentModel.Design.SelectionTypes.Replace);
			}
		}
		private void ribbonMenuView_ControlDoubleClicked(Object sender, BstgControlDoubleClickedEventArgs e) {
			// A double-click runs the pane's default action only for a TreeViewUIPane.
			if(pane is ObroVik.Design.TreeViewUIPane) {
				this.pane.DoDefaultAction();
			}
		}

		public override void DestroyView() {
			if(this.ribbonOfficeMenu != null) {
				this.parent.Controls.Remove(this.ribbonOfficeMenu);
				this.ribbonOfficeMenu.Dispose();
				this.ribbonOfficeMenu = null;
			}
		}

		public override void UserPreferenceChanged() {
		}

		public override void BeginUpdateView(int controlId) {
			this.ribbonOfficeMenu.BeginUpdate();	
		}

		public override void EndUpdateView(int controlId) {
			this.ribbonOfficeMenu.EndUpdate();
			// For example, after AddControlView has set ID to 12, EndUpdateView(12) shows the
			// view, while ending an update for a child id leaves visibility unchanged.
			if(controlId == this.ribbonOfficeMenu.ID)
				this.ribbonOfficeMenu.Visible = true;
		}

		public override void AddControlView(string typeName, int controlId) {
			if(this.ribbonOfficeMenu != null)  {
				// The menu itself is not added as a child; its id becomes the view's ID.
				if(typeName == "ADXRibbonOfficeMenu") {
					this.ribbonOfficeMenu.ID = controlId;
					return;
				}
				BstgControlsTypes controlType = this.GetBstgControlByTypeName(typeName);
				// A value of -1 marks a type name the view has no control for, and such controls
				// are skipped.
				if(controlType != (BstgControlsTypes)(-1)) {
					this.ribbonOfficeMenu.AddControl((BstgControlsTypes)controlType, controlId);
				}
			}
		}

		public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName) {
			if(this.ribbonOfficeMenu != null && controlId != 0) {
				this.ribbonOfficeMenu.SetParentControl(newParentId, controlId, index, collectionName);
			}
		}

		public override void DeleteControlView(int controlId, int parentId) {
			if(this.ribbonOfficeMenu != null && controlId != 0) {
				this.ribbonOfficeMenu.DeleteControl(controlId);
			}
		}

		public override void SelectControlView(int controlId, string collectionName, int itemIndex) {
			if(this.ribbonOfficeMenu != null && !this.inSelection && controlId != 0) {
				this.inSelection = true;
				try {
					// With no collection the control itself is selected. With a collection and an
					// itemIndex of 0 or more that item is selected, and with a negative index the
					// collection is selected.
					if(string.IsNullOrEmpty(collectionName)) {
						this.ribbonOfficeMenu.SelectControl(controlId);
					}
					else if(itemIndex >= 0) {
						this.ribbonOfficeMenu.SelectControl(controlId, collectionName, itemIndex);
					}
					else {
						this.ribbonOfficeMenu.SelectControl(controlId, collectionName);
					}
				}
				finally {
					this.inSelection = false;
				}
			}
		}

		public override void UpdateControlPropertyView(int controlId, string propName, object value) {
			if(this.ribbonOfficeMenu != null && controlId != 0) {
				switch(propName) {
					case "Caption":
					case "Enabled":
					case "Description":
					case "Pressed":
					case "ToggleButton":
					case "Columns":
					case "Rows":
					case "ItemWidth":
					case "ItemHeight":
					case "ShowItemCaption":
						this.ribbonOfficeMenu.UpdateControlProperty(controlId, propName, value);
						break;
					case "Image":
						this.ribbonOfficeMenu.UpdateControlProperty(controlId, propName, value);
						break;
					// ItemSize 1 maps to Large and any other int to Normal.
					case "ItemSize":
						this.ribbonOfficeMenu.UpdateControlProperty(controlId, propName, 
							this.GetMenuItemSize((int)value));
						break;
					case "DeleteItems":
						this.ribbonOfficeMenu.UpdateControlProperty(controlId, "DeleteItems", null);
						break;
					// CreateItems is accepted and ignored.
					case "CreateItems":
						break;
					case "AddItem":
						// AddItem unboxes value to int, so value must be a boxed int.
						this.ribbonOfficeMenu.UpdateControlProperty(controlId, "AddItem", (int)value);
						break;
				}               
			}
		}

		private BstgControlsTypes GetBstgControlByTypeName(string typeName) {
			switch(typeName) {
				case "ADXRibbonButton":
					return BstgControlsTypes.OfficeMenuButton;
				case "ADXRibbonSplitButton":
					return BstgControlsTypes.OfficeMenuSplitButton;
				case "ADXRibbonCheckBox":
					return BstgControlsTypes.OfficeMenuCheckBox;
				case "ADXRibbonGallery":
					return BstgControlsTypes.OfficeMenuGallery;
				case "ADXRibbonMenu":
					return BstgControlsTypes.OfficeMenuMenu;
				case "ADXRibbonMenuSeparator":
					return BstgControlsTypes.OfficeMenuMenuSeparator;
				case "ADXRibbonOfficeMenu":
					return (BstgControlsTypes)(-1);
				default:
					return (BstgControlsTypes)(-1);
			}
		}

		private ItemSizesEnum GetMenuItemSize(int size) {
			if(size == 1) {
				return ItemSizesEnum.Large;
			}
			return ItemSizesEnum.Normal;
		}
    }
}
