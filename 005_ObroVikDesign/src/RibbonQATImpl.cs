/*
 * Mirrors a designer's control tree into a RibbonQATView hosted in a parent WinForms control, in
 * the same way as the context-menu layer but for a quick access toolbar. CreateView builds the
 * hidden view once and routes its selection and double-click events to the pane; the designer then
 * adds, reparents, deletes, updates and selects controls by id until DestroyView disposes it. The
 * toolbar type supplies the root id, only separators and buttons become children, and the view
 * appears when an update for the root id ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.Design.BstgDesigner;

namespace ObroVik.Design
{
    internal class RibbonQATImpl : PresentationLayer
    {
        /// <summary>
        /// Gets selection and default-action requests from the view; when null, selections made in
        /// the view are not passed on.
        /// </summary>
        DesignerPaneBase pane;
        Control parent;
        /// <summary>
        /// Null before CreateView and after DestroyView; methods that check it do nothing while it
        /// is null.
        /// </summary>
        RibbonQATView ribbonQAT;

        public RibbonQATImpl(DesignerPaneBase pane, Control parent)
            : base()
        {
            this.pane = pane;
            this.parent = parent;
        }

        public override void CreateView()
        {
            // Calling again keeps the existing view, so it is never added twice or subscribed
            // twice.
            if (this.ribbonQAT == null)
            {
                this.ribbonQAT = new RibbonQATView();
                this.ribbonQAT.AllowDrop = true;
                this.ribbonQAT.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                this.ribbonQAT.AutoScroll = true;
                this.ribbonQAT.Caption = null;
                this.ribbonQAT.Checked = false;
                this.ribbonQAT.EnabledState = true;
                this.ribbonQAT.Expand = ExpandEnum.ExpandNone;
                this.ribbonQAT.HelperText = null;
                // -1 stays until AddControlView sees the toolbar type, and EndUpdateView compares
                // against it.
                this.ribbonQAT.ID = -1;
                this.ribbonQAT.image = null;
                this.ribbonQAT.Location = new System.Drawing.Point(0, 0);
                this.ribbonQAT.Name = "ribbonMenuView";
                this.ribbonQAT.OfficeApplication = BstgOfficeApplicationStyleEnum.OfficeApp2007;
                this.ribbonQAT.OfficeStyle = BstgOfficeThemeStyleEnum.Off2007Blue;
                this.ribbonQAT.SelectedControl = null;
                this.ribbonQAT.Dock = DockStyle.Fill;
                this.ribbonQAT.Visible = false;

                this.ribbonQAT.BstgBeforeSelectedChanged += new BstgBeforeSelectedChanged_EventHandler(ribbonQAT_SelectedChanged);
                this.ribbonQAT.BstgControlDoubleClicked += new BstgControlDoubleClicked_EventHandler(ribbonQAT_ControlDoubleClicked);
                this.ribbonQAT.Load += new EventHandler(ribbonQAT_Load);

                this.parent.Controls.Add(this.ribbonQAT);
            }
        }

        private void ribbonQAT_Load(object sender, EventArgs e)
        {

        }

        private void ribbonQAT_SelectedChanged(object sender, BstgBeforeSelectedChangedEventArgs e)
        {
            // The int id becomes a string for the pane, and the selection always replaces the
            // current one.
            if (pane != null)
                pane.DoControlSelect(e.ControlID.ToString(), e.CollectionName, e.ItemIndex, SelectionTypes.Replace);
        }

        private void ribbonQAT_ControlDoubleClicked(object sender, BstgControlDoubleClickedEventArgs e)
        {
            // Double-click runs the default action only for a TreeViewUIPane.
            if (pane is TreeViewUIPane)
                pane.DoDefaultAction();
        }

        public override void DestroyView()
        {
            if (this.ribbonQAT != null)
            {
                // Clearing the field after Dispose lets CreateView build a new view and makes the
                // guarded methods skip their work.
                this.parent.Controls.Remove(this.ribbonQAT);
                this.ribbonQAT.Dispose();
                this.ribbonQAT = null;
            }
        }

        public override void UserPreferenceChanged()
        {

        }


        public override void BeginUpdateView(int controlId)
        {
            // There is no null check here, so this needs a live view from CreateView.
            this.ribbonQAT.BeginUpdate();
        }

        public override void EndUpdateView(int controlId)
        {
            this.ribbonQAT.EndUpdate();

            // For example, with root id 3 an EndUpdateView(3) shows the toolbar, while the end of
            // a child's update leaves it as it is.
            if (controlId == this.ribbonQAT.ID)
                this.ribbonQAT.Visible = true;
        }

        public override void AddControlView(string typeName, int controlId)
        {
            if (this.ribbonQAT != null)
            {
                // The toolbar itself is not a child; its id becomes the view's id.
                if (typeName == "ADXRibbonQuickAccessToolbar")
                    this.ribbonQAT.ID = controlId;
                else
                {
                    BstgControlsTypes bstgType = this.GetBstgControlByTypeName(typeName);
                    // Unmapped names give -1 and are skipped.
                    if (bstgType != (BstgControlsTypes)(-1))
                        this.ribbonQAT.AddControl(bstgType, controlId);
                }
            }
        }

        public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
        {
            if ((this.ribbonQAT != null) && (controlId != 0))
                this.ribbonQAT.SetParentControl(newParentId, controlId, index, collectionName);
        }

        public override void DeleteControlView(int controlId, int parentId)
        {
            if ((this.ribbonQAT != null) && (controlId != 0))
                this.ribbonQAT.DeleteControl(controlId);
        }

        /// <summary>
        /// A nested SelectControlView call made while this is set is dropped.
        /// </summary>
        bool inSelection;
        public override void SelectControlView(int controlId, string collectionName, int itemIndex)
        {
            if ((this.ribbonQAT != null) && !this.inSelection && (controlId != 0))
            {
                this.inSelection = true;
                try
                {
                    // With no collection the control is selected; with a collection, a
                    // non-negative index selects that item and a negative one selects the
                    // collection itself.
                    if (String.IsNullOrEmpty(collectionName))
                        this.ribbonQAT.SelectControl(controlId);
                    else if( itemIndex >= 0 )  
                        this.ribbonQAT.SelectControl(controlId, collectionName, itemIndex);
                    else  
                        this.ribbonQAT.SelectControl(controlId, collectionName);
                }
                finally
                {
                    // The flag is cleared even when selection throws.
                    this.inSelection = false;
                }
            }
        }

        public override void UpdateControlPropertyView(int controlId, string propName, object value)
        {
            if (this.ribbonQAT != null && controlId != 0)
            {
                // Property names not listed here are not passed to the view.
                switch (propName)
                {
                    case "Caption":
                    case "ShowCaption":
                    case "Enabled":
                    case "Description":
                    case "ToggleButton":
                    case "Pressed":
                        this.ribbonQAT.UpdateControlProperty(controlId, propName, value);
                        break;
                    case "Image":
                        this.ribbonQAT.UpdateControlProperty(controlId, propName, value);
                        break;
                    case "Size":
                        // Size must arrive as a boxed int; 1 becomes itmLarge and anything else
                        // itmSmall.
                        this.ribbonQAT.UpdateControlProperty(controlId, propName, GetSize((int)value));
                        break;
                }
            }
        }

        BstgControlsTypes GetBstgControlByTypeName(string typeName)
        {
            switch (typeName)
            {
                // The root maps to -1 as well; AddControlView handles it before this is called.
                case "ADXRibbonQuickAccessToolbar":
                    return (BstgControlsTypes)(-1);
                case "ADXRibbonSeparator":
                    return BstgControlsTypes.quickAccessSeparator;
                case "ADXRibbonButton":
                    return BstgControlsTypes.quickAccessButton;
                default:
                    return (BstgControlsTypes)(-1);
            }
        }

        ItemSizesEnum GetSize(int size)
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
