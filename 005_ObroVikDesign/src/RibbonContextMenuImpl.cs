/*
 * Mirrors a designer's control tree into a RibbonMenuView hosted in a parent WinForms control,
 * acting as one presentation layer for a designer pane. CreateView builds the view once, hidden
 * and filling its parent, and sends the view's selection and double-click events back to the pane;
 * DestroyView removes and disposes it. Between the two, the designer drives the view by control
 * id: AddControlView records the root id or adds mapped children, other calls forward reparenting,
 * deletion, property changes and selection, and the view is shown only when an update for the root
 * id ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.Design.BstgDesigner;

namespace ObroVik.Design
{
    internal class RibbonContextMenuImpl: PresentationLayer
    {
        /// <summary>
        /// Receives selection and default-action requests raised in the view; when null, selections
        /// made in the view are not reported anywhere.
        /// </summary>
        DesignerPaneBase pane;
        /// <summary>
        /// Host control: CreateView adds the view to its Controls collection and DestroyView
        /// removes it again.
        /// </summary>
        Control parent;
        /// <summary>
        /// Null before CreateView and after DestroyView; most methods check it and do nothing while
        /// it is null.
        /// </summary>
        RibbonMenuView ribbonMenuView;

        public RibbonContextMenuImpl(DesignerPaneBase pane, Control parent)
            : base()
        {
            this.pane = pane;
            this.parent = parent;
        }

        public override void CreateView()
        {
            // The guard makes repeated CreateView calls keep the existing view rather than adding
            // a second child or subscribing the handlers twice.
            if (this.ribbonMenuView == null)
            {
                this.ribbonMenuView = new RibbonMenuView();
                this.ribbonMenuView.AllowDrop = true;
                this.ribbonMenuView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                this.ribbonMenuView.AutoScroll = true;
                this.ribbonMenuView.Caption = null;
                this.ribbonMenuView.Checked = false;
                this.ribbonMenuView.EnabledState = true;
                this.ribbonMenuView.Expand = ExpandEnum.ExpandNone;
                this.ribbonMenuView.HelperText = null;
                // -1 means no root id is known yet; AddControlView replaces it when the
                // context-menu type arrives, and EndUpdateView compares against it.
                this.ribbonMenuView.ID = -1;
                this.ribbonMenuView.image = null;
                this.ribbonMenuView.Location = new System.Drawing.Point(0, 0);
                this.ribbonMenuView.Name = "ribbonMenuView";
                this.ribbonMenuView.OfficeApplication = BstgOfficeApplicationStyleEnum.OfficeApp2007;
                this.ribbonMenuView.OfficeStyle = BstgOfficeThemeStyleEnum.Off2007Blue;
                this.ribbonMenuView.SelectedControl = null;
                this.ribbonMenuView.Dock = DockStyle.Fill;
                // Kept hidden while it is being filled; EndUpdateView makes it visible.
                this.ribbonMenuView.Visible = false;

                this.ribbonMenuView.BstgBeforeSelectedChanged += new BstgBeforeSelectedChanged_EventHandler(ribbonMenuView_SelectedChanged);
                this.ribbonMenuView.BstgControlDoubleClicked += new BstgControlDoubleClicked_EventHandler(ribbonMenuView_ControlDoubleClicked);
                this.ribbonMenuView.Load += new EventHandler(ribbonMenuView_Load);

                this.parent.Controls.Add(this.ribbonMenuView);
            }
        }

        private void ribbonMenuView_Load(object sender, EventArgs e)
        {

        }

        private void ribbonMenuView_SelectedChanged(object sender, BstgBeforeSelectedChangedEventArgs e)
        {
            // The view reports ids as ints while the pane takes a string, and the selection always
            // replaces the current one instead of extending it.
            if (pane != null)
                pane.DoControlSelect(e.ControlID.ToString(), e.CollectionName, e.ItemIndex, SelectionTypes.Replace);
        }

        private void ribbonMenuView_ControlDoubleClicked(object sender, BstgControlDoubleClickedEventArgs e)
        {
            // Only a TreeViewUIPane gets the default action on double-click; other pane types
            // ignore it.
            if (pane is TreeViewUIPane)
                pane.DoDefaultAction();
        }

        public override void DestroyView()
        {
            if (this.ribbonMenuView != null)
            {
                // Detaching before Dispose takes it out of the parent, and clearing the field lets
                // a later CreateView build a new view while other methods skip their work.
                this.parent.Controls.Remove(this.ribbonMenuView);
                this.ribbonMenuView.Dispose();
                this.ribbonMenuView = null;
            }
        }

        public override void UserPreferenceChanged()
        {

        }


        public override void BeginUpdateView(int controlId)
        {
            // There is no null check here, so this must only be called between CreateView and
            // DestroyView.
            this.ribbonMenuView.BeginUpdate();
        }

        public override void EndUpdateView(int controlId)
        {
            this.ribbonMenuView.EndUpdate();

            // Only the end of an update for the root reveals the view: after
            // AddControlView("ADXRibbonContextMenu", 5), EndUpdateView(5) shows it, while
            // EndUpdateView(7) leaves visibility unchanged.
            if (controlId == this.ribbonMenuView.ID)
                this.ribbonMenuView.Visible = true;
        }

        public override void AddControlView(string typeName, int controlId)
        {
            if (this.ribbonMenuView != null)
            {
                // The root type is never added as a child; its id becomes the view's own id.
                if (typeName == "ADXRibbonContextMenu")
                    this.ribbonMenuView.ID = controlId;
                else
                {
                    BstgControlsTypes bstgType = this.GetBstgControlByTypeName(typeName);
                    // Type names without a mapping come back as -1 and are skipped, so they get no
                    // visual in the view.
                    if (bstgType != (BstgControlsTypes)(-1))
                        this.ribbonMenuView.AddControl(bstgType, controlId);
                }
            }
        }

        public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
        {
            // Id 0 is ignored here and in the other per-control methods.
            if ((this.ribbonMenuView != null) && (controlId != 0))
                this.ribbonMenuView.SetParentControl(newParentId, controlId, index, collectionName);
        }

        public override void DeleteControlView(int controlId, int parentId)
        {
            if ((this.ribbonMenuView != null) && (controlId != 0))
                this.ribbonMenuView.DeleteControl(controlId);
        }

        /// <summary>
        /// Set only while SelectControlView runs, so a nested call that arrives during that time is
        /// dropped instead of recursing.
        /// </summary>
        bool inSelection;
        public override void SelectControlView(int controlId, string collectionName, int itemIndex)
        {
            if ((this.ribbonMenuView != null) && !this.inSelection && (controlId != 0))
            {
                this.inSelection = true;
                try
                {
                    // The overload depends on the inputs: with no collection the control itself is
                    // selected, with a collection and index 2 item 2 is selected, and with a
                    // collection and a negative index the collection as a whole is selected.
                    if (String.IsNullOrEmpty(collectionName))
                        this.ribbonMenuView.SelectControl(controlId);
                    else if (itemIndex >= 0)
                        this.ribbonMenuView.SelectControl(controlId, collectionName, itemIndex);
                    else
                        this.ribbonMenuView.SelectControl(controlId, collectionName);
                }
                finally
                {
                    // The finally block clears the flag even if SelectControl throws, so later
                    // selections are not blocked.
                    this.inSelection = false;
                }
            }
        }

        public override void UpdateControlPropertyView(int controlId, string propName, object value)
        {
            if (this.ribbonMenuView != null && controlId != 0)
            {
                // Only the names listed here reach the view; any other property name is ignored.
                switch (propName)
                {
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
                        this.ribbonMenuView.UpdateControlProperty(controlId, propName, value);
                        break;
                    case "Image":
                        this.ribbonMenuView.UpdateControlProperty(controlId, propName, value);
                        break;
                    case "ItemSize":
                        // The int size is mapped to the view's enum first; a value that is not a
                        // boxed int makes the cast throw InvalidCastException.
                        this.ribbonMenuView.UpdateControlProperty(controlId, propName, GetMenuItemSize((int)value));
                        break;
                    case "DeleteItems":
                        // The incoming value plays no part; the view gets null.
                        this.ribbonMenuView.UpdateControlProperty(controlId, "DeleteItems", null);
                        break;
                    case "CreateItems":
                        break;
                    case "AddItem":
                        this.ribbonMenuView.UpdateControlProperty(controlId, "AddItem", (int)value);
                        break;
                }
            }
        }

        BstgControlsTypes GetBstgControlByTypeName(string typeName)
        {
            switch (typeName)
            {
                case "ADXRibbonContextMenu":
                    // The root also maps to -1, so AddControlView handles it before calling this.
                    return (BstgControlsTypes)(-1);
                case "ADXRibbonMenuSeparator":
                    return BstgControlsTypes.menuSeparator;
                case "ADXRibbonButton":
                    return BstgControlsTypes.menuButton;
                case "ADXRibbonCheckBox":
                    return BstgControlsTypes.menuCheckBox;
                case "ADXRibbonSplitButton":
                    return BstgControlsTypes.menuSplitButton;
                case "ADXRibbonMenu":
                    return BstgControlsTypes.menuItem;
                case "ADXRibbonGallery":
                    return BstgControlsTypes.menuGallery;
                default:
                    return (BstgControlsTypes)(-1);
            }
        }

        /// <summary>
        /// 1 maps to itmLarge, and 0, 2 or any other value maps to itmSmall.
        /// </summary>
        ItemSizesEnum GetMenuItemSize(int size)
        {
            switch (size)
            {
                case 1:
                    return ItemSizesEnum.itmLarge;
                default:
                    return ItemSizesEnum.itmSmall;
            }
        }
    }
}
