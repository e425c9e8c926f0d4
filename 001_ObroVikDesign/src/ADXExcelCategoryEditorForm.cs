/*
 * This form edits an Excel function category in a tree with three levels: the category itself, its
 * function descriptors, and each function's parameter descriptors. A property grid shows whichever
 * node is selected. OnEditValueChanged builds the tree and records the loaded components in
 * originalItems. UpdateEnabled turns toolbar and menu commands on according to the selected node's
 * type. Commands reach CreateAndAddInstance, RemoveButtonClick, UpButtonClick, DownButtonClick or
 * the drag handlers through Tag values assigned at Load. Each edit changes the tree nodes and the
 * underlying collection together, marks the form dirty, and writes the category's top-level
 * functions back into Items after an add or a remove.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Reflection;
using ObroVik.MSO;
using static ObroVik.Design.ADXCustomTreeViewCollectionEditor;
using ObroVik.Projects.Common;
namespace ObroVik.Design
{
	/// <summary>
	/// A collection-editor form specialised for function categories; every tree node's Tag is a
	/// ListItem whose Value is the category, a function descriptor or a parameter descriptor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ADXExcelCategoryEditorForm : ADXCustomCollectionForm
	{
		/// <summary>
		/// Items in this toolbar are addressed by position elsewhere (0 add function, 1 add
		/// parameter, 3 delete, 5 and 6 move up and down), so UpdateEnabled, IsRemoveItemAllowed
		/// and menuItem_DrawItem depend on the order set in InitializeComponent.
		/// </summary>
		private ToolStrip controlToolStrip;
		private ToolStripButton addFunctionButton;
		private ToolStripButton addParameterButton;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton deleteItemButton;
		/// <summary>
		/// Images 0 to 2 are node icons picked by SetImage for category, function and parameter;
		/// images 3 to 5 are the delete and move icons used by the toolbar.
		/// </summary>
		private ImageList imageList1;
		/// <summary>
		/// The menu items occupy the same positions as the toolbar items, separators included, so
		/// menuItem_DrawItem can take the icon of the toolbar item with the same index.
		/// </summary>
		private ContextMenu contextMenu;
		private MenuItem addFuncMenuItem;
		private MenuItem addParamMenuItem;
		private MenuItem deleteMenuItem;
		private MenuItem upMenuItem;
		private MenuItem downMenuItem;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private ToolStripButton moveUpButton;
		private ToolStripButton moveDownButton;
		private ToolStripSeparator toolStripSeparator1;

		private System.ComponentModel.IContainer components;

		public ADXExcelCategoryEditorForm()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Builds the form for a given collection editor, then widens the main layout into the
		/// space that topPanel does not need.
		/// </summary>
		public ADXExcelCategoryEditorForm(ADXCustomTreeViewCollectionEditor editor): base(editor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With topPanel at 25 pixels the panel moves up by 75 and grows by 75, so its bottom
			// edge stays where it was.
			this.overArchingTableLayoutPanel.Top -= 100 - topPanel.Height;
			this.overArchingTableLayoutPanel.Height += 100 - topPanel.Height;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Every owner-drawn menu item starts disabled; UpdateEnabled switches items on later based
		/// on the selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADXExcelCategoryEditorForm));
			this.controlToolStrip = new System.Windows.Forms.ToolStrip();
            this.addFunctionButton = new System.Windows.Forms.ToolStripButton();
            this.addParameterButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteItemButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownButton = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.addFuncMenuItem = new System.Windows.Forms.MenuItem();
            this.addParamMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.upMenuItem = new System.Windows.Forms.MenuItem();
            this.downMenuItem = new System.Windows.Forms.MenuItem();
            this.topPanel.SuspendLayout();
            this.controlToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Controls.Add(this.controlToolStrip);
            this.topPanel.Size = new System.Drawing.Size(677, 25);
            // 
            // controlToolStrip
            // 
            this.controlToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.controlToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFunctionButton,
            this.addParameterButton,
            this.toolStripSeparator2,
            this.deleteItemButton,
            this.toolStripSeparator1,
            this.moveUpButton,
            this.moveDownButton});
            this.controlToolStrip.Location = new System.Drawing.Point(0, 0);
            this.controlToolStrip.Name = "controlToolStrip";
            this.controlToolStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            this.controlToolStrip.Size = new System.Drawing.Size(677, 25);
            this.controlToolStrip.TabIndex = 0;
			this.controlToolStrip.Text = "toolStrip1";
            this.controlToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.controlToolStrip_ItemClicked);
            // 
            // addFunctionButton
            // 
            this.addFunctionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addFunctionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addFunctionButton.Name = "addFunctionButton";
            this.addFunctionButton.Size = new System.Drawing.Size(23, 22);
            this.addFunctionButton.Text = "Add Function";
            // 
            // addParameterButton
            // 
            this.addParameterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addParameterButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addParameterButton.Name = "addParameterButton";
            this.addParameterButton.Size = new System.Drawing.Size(23, 22);
            this.addParameterButton.Text = "Add Parameter";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // deleteItemButton
            // 
            this.deleteItemButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteItemButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteItemButton.Name = "deleteItemButton";
            this.deleteItemButton.Size = new System.Drawing.Size(23, 22);
            this.deleteItemButton.Text = "Delete Item";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // moveUpButton
            // 
            this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpButton.Image")));
            this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(23, 22);
            this.moveUpButton.Text = "toolStripButton1";
            this.moveUpButton.Visible = false;
            // 
            // moveDownButton
            // 
            this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownButton.Image")));
            this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(23, 22);
            this.moveDownButton.Text = "toolStripButton2";
            this.moveDownButton.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "5.ico");
            this.imageList1.Images.SetKeyName(1, "3.ico");
            this.imageList1.Images.SetKeyName(2, "4.ico");
            this.imageList1.Images.SetKeyName(3, "delete.bmp");
            this.imageList1.Images.SetKeyName(4, "moveUP.bmp");
            this.imageList1.Images.SetKeyName(5, "moveDOWN.bmp");
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addFuncMenuItem,
            this.addParamMenuItem,
            this.menuItem1,
            this.deleteMenuItem,
            this.menuItem2,
            this.upMenuItem,
            this.downMenuItem});
            // 
            // addFuncMenuItem
            // 
            this.addFuncMenuItem.Enabled = false;
            this.addFuncMenuItem.Index = 0;
            this.addFuncMenuItem.OwnerDraw = true;
            this.addFuncMenuItem.Text = "Add Excel Function";
            this.addFuncMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.addFuncMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.addFuncMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // addParamMenuItem
            // 
            this.addParamMenuItem.Enabled = false;
            this.addParamMenuItem.Index = 1;
            this.addParamMenuItem.OwnerDraw = true;
            this.addParamMenuItem.Text = "Add Function Parameter";
            this.addParamMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.addParamMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.addParamMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Enabled = false;
            this.deleteMenuItem.Index = 3;
            this.deleteMenuItem.OwnerDraw = true;
            this.deleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.deleteMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.deleteMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            // 
            // upMenuItem
            // 
            this.upMenuItem.Enabled = false;
            this.upMenuItem.Index = 5;
            this.upMenuItem.OwnerDraw = true;
            this.upMenuItem.Text = "Move Up";
            this.upMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.upMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.upMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // downMenuItem
            // 
            this.downMenuItem.Enabled = false;
            this.downMenuItem.Index = 6;
            this.downMenuItem.OwnerDraw = true;
            this.downMenuItem.Text = "Move Down";
            this.downMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.downMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.downMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // ADXExcelCategoryEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ADXExcelCategoryEditorForm";
            this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.controlToolStrip.ResumeLayout(false);
            this.controlToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Overriden methods

		/// <summary>
		/// Only shows the panel holding the toolbar; nothing has to be torn down, so
		/// DestroyDesigner is empty.
		/// </summary>
		internal override void CreateDesigner()
		{
			this.topPanel.Visible = true;
		}

		internal override void DestroyDesigner()
		{
		}

		/// <summary>
		/// Only the window size is restored for this editor.
		/// </summary>
		protected override void RestoreSettings()
		{
			RestoreSize();
		}

		internal override string DesignerID()
		{
			return "ExcelCategoryDesigner";
		}

        /// <summary>
        /// Adds one child node per parameter under the given function node, in collection order,
        /// and records each parameter as an original item.
        /// </summary>
        private void ProcessSubNodes(TreeNode parent, ADXExcelParameterDescriptors parameters)
        {
            ListItem item;
            TreeNode node;
            ADXExcelParameterDescriptor parameter;
            for (int j = 0; j < parameters.Count; j++)
            {
                parameter = parameters[j];
                node = new TreeNode();
                item = new ListItem(parameter);
                node.Tag = item;
                node.ImageIndex = SetImage(parameter);
                node.SelectedImageIndex = node.ImageIndex;
                // A parameter without a name is labelled with its site name, and a site is
                // therefore expected.
                if (parameter.ParameterName != string.Empty)
                    node.Text = parameter.ParameterName;
                else
                    node.Text = parameter.Site.Name;
                parent.Nodes.Add(node);
                // Registering the parameter here lets ComponentChanged mark the form dirty when it
                // is edited.
                originalItems.Add(parameter);
            }
        }

		/// <summary>
		/// Rebuilds the whole tree from the edit context: the category becomes the single root
		/// node, Items supplies its functions, and each function's parameters come from
		/// ProcessSubNodes.
		/// </summary>
		protected override void OnEditValueChanged()
		{
			collectionUpdated = false;

            if (originalItems == null)
                originalItems = new System.Collections.ArrayList();
            // The list is cleared on each rebuild so that only components of the current value
            // count as original.
            originalItems.Clear();
			this.listBox.Nodes.Clear();
			if(this.EditValue != null)
			{
                ListItem item;
                TreeNode function;
                TreeNode node;
                ADXExcelFunctionCategory category = null;
                ADXExcelFunctionDescriptor descriptor = null;
				try
				{
					listBox.BeginUpdate();
                    this.Text = "ADXExcelFunctionCategory Controls Collection";
					this.propertyBrowser.Site = new PropertyGridSite(this.Context, this.propertyBrowser);

                    node = new TreeNode();
                    // The root comes from Context.Instance rather than from Items, which holds
                    // only the function descriptors.
                    category = Context.Instance as ADXExcelFunctionCategory;
                    item = new ListItem(category);
                    node.Tag = item;
                    node.ImageIndex = SetImage(category);
                    node.SelectedImageIndex = node.ImageIndex;
                    if (category.CategoryName != string.Empty)
                        node.Text = category.CategoryName;
                    else
                        node.Text = category.Site.Name;
                    this.listBox.Nodes.Add(node);

					// Each entry of Items is treated as a function descriptor and placed directly
					// under the root.
					foreach (object comp in this.Items)
					{
                        descriptor = comp as ADXExcelFunctionDescriptor;
						function = new TreeNode();
						item = new ListItem(descriptor);
						function.Tag = item;
						function.ImageIndex = SetImage(descriptor);
						function.SelectedImageIndex = function.ImageIndex;
						if(descriptor.FunctionName != string.Empty)
							function.Text = descriptor.FunctionName;
						else
							function.Text = descriptor.Site.Name;
						node.Nodes.Add(function);
						originalItems.Add(descriptor);
                        if (descriptor.ParameterDescriptors.Count > 0)
                            ProcessSubNodes(function, descriptor.ParameterDescriptors);
					}
				}
				finally
				{
					this.listBox.EndUpdate();
				}
				// After a rebuild the root category is selected and every level is expanded, so
				// the starting state shows every function and parameter.
				this.listBox.SelectedNode = node;
                this.listBox.ExpandAll();
				this.UpdateEnabled();
			}
            // Item heights are adjusted even when EditValue is null and the tree stays empty.
            AdjustListBoxItemHeight();
		}

        /// <summary>
        /// Sets the correct image of for the TreeView node by the component type
        /// </summary>
        /// <param name="component">Component corresponding to the node</param>
        /// <returns>Index of the figure</returns>
        private int SetImage(object component)
        {
            // Returns 0, 1 or 2 for category, function or parameter, and -1 for any other type.
            if (component is ADXExcelFunctionCategory)
                return 0;
            else if (component is ADXExcelFunctionDescriptor)
                return 1;
            else if (component is ADXExcelParameterDescriptor)
                return 2;
            else
                return -1;
        }

		protected override bool IsRemoveItemAllowed()
		{
			// Removal is allowed exactly when the delete button (toolbar position 3) is enabled,
			// so this follows UpdateEnabled.
			return this.controlToolStrip.Items[3].Enabled;
		}

		protected override void UpdateEnabled()
		{
            // With no selection, or when the collection cannot be edited, every command stays
            // disabled.
            bool enabled = this.listBox.SelectedNode != null && CollectionEditable;
            this.propertyBrowser.Enabled = enabled;
			// Everything is disabled first and then re-enabled selectively, so state left over
			// from the previous selection cannot remain.
			for(int i = 0; i < this.controlToolStrip.Items.Count; i++)
				this.controlToolStrip.Items[i].Enabled = false;
			for(int i = 0; i < contextMenu.MenuItems.Count; i++)
				this.contextMenu.MenuItems[i].Enabled = false;
			this.upButton.Enabled    = false;
			this.downButton.Enabled  = false;
			if(enabled)
			{
				// Move up and down depend only on siblings. For example, the first parameter of a
				// function can move down but not up, and the root has no siblings, so it can move
				// neither way.
				if (listBox.SelectedNode.PrevNode  != null){
					upButton.Enabled    = true;
                    contextMenu.MenuItems[5].Enabled = true;
                }
                if (listBox.SelectedNode.NextNode != null)
                {
					downButton.Enabled  = true;
                    contextMenu.MenuItems[6].Enabled = true;
                }

                // A category node allows adding functions; a function node allows adding
                // parameters and deleting; a parameter node allows only deleting.
                object value = ((ListItem)listBox.SelectedNode.Tag).Value;
                if (value is ADXExcelFunctionCategory)
                {
                    this.controlToolStrip.Items[0].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[0].Enabled = CollectionEditable;
                }
                else if (value is ADXExcelFunctionDescriptor)
                {
                    this.controlToolStrip.Items[1].Enabled = CollectionEditable;
                    this.controlToolStrip.Items[3].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[1].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[3].Enabled = CollectionEditable;
                }
                else if (value is ADXExcelParameterDescriptor)
                {
                    this.controlToolStrip.Items[3].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[3].Enabled = CollectionEditable;
                }
			}
			base.UpdateEnabled();
		}
		#endregion

		/// <summary>
		/// Assigns the image list to the tree and toolbar and sets the Tags. A Type tag means
		/// create an instance of that type; a string tag names the remove, up or down command.
		/// </summary>
		private void ADXTreeViewEditorForm_Load(object sender, System.EventArgs e)
		{
			this.listBox.ImageList = this.imageList1;
            this.listBox.ContextMenu = this.contextMenu;
            controlToolStrip.ImageList = imageList1;
            addFuncMenuItem.Tag = typeof(ADXExcelFunctionDescriptor);
			addParamMenuItem.Tag = typeof(ADXExcelParameterDescriptor);
			deleteMenuItem.Tag = "remove";
			upMenuItem.Tag = "up";
			downMenuItem.Tag = "down";
			addFunctionButton.ImageIndex = 1;
			addParameterButton.ImageIndex = 2;
			deleteItemButton.ImageIndex = 3;
			moveUpButton.ImageIndex = 4;
			moveDownButton.ImageIndex = 5;
			addFunctionButton.Tag = typeof(ADXExcelFunctionDescriptor);
			addParameterButton.Tag = typeof(ADXExcelParameterDescriptor);
			deleteItemButton.Tag = "remove";
			moveUpButton.Tag = "up";
			moveDownButton.Tag = "down";
		}

		/// <summary>
		/// Dispatches a menu command by its Tag: string tags go to the base remove, up or down
		/// handlers, and Type tags create a new child of that type.
		/// </summary>
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			if(mi.Tag is string)
			{
				if (Utilities.CompareADXStrings((string) mi.Tag, "remove"))
				{
					this.RemoveButtonClick(mi, System.EventArgs.Empty);
				}
				else if (Utilities.CompareADXStrings((string) mi.Tag, "up"))
				{
					// The base upButton is passed as sender, so the base handler sees the same
					// sender as a click on that button.
					this.UpButtonClick(upButton, System.EventArgs.Empty);
				}
				else if (Utilities.CompareADXStrings((string) mi.Tag, "down"))
				{
					this.DownButtonClick(downButton, System.EventArgs.Empty);
				}
			}
			else if(mi.Tag is Type)
			{
				CreateAndAddInstance((Type) mi.Tag);
			}
		}

		/// <summary>
		/// Draws an owner-drawn menu item with MenuHelper and uses the icon of the toolbar item at
		/// the same position.
		/// </summary>
		private void menuItem_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			MenuHelper mh = new MenuHelper(mi, e.Graphics, this.imageList1);
			bool Selected = (e.State & DrawItemState.Selected) > 0;
			mh.DrawBackground(e.Bounds, Selected);
			if(mh.IsSeperator())
			{
				mh.DrawSeperator(e.Bounds);
				return;
			}
			int ImageIndex = -1;
			// Example: "Delete" has menu index 3, which maps to deleteItemButton with image 3;
			// "Move Up" at index 5 maps to moveUpButton with image 4.
			if(mi.Index < this.controlToolStrip.Items.Count)
			{
				ToolStripItem item = this.controlToolStrip.Items[mi.Index];
				ImageIndex = item.ImageIndex;
			}
			mh.DrawMenu(e.Bounds, Selected, ImageIndex);		
		}

		/// <summary>
		/// Item height and width both come from MenuHelper, using the same image list as drawing so
		/// that size and drawing match.
		/// </summary>
		private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			MenuHelper mh = new MenuHelper(mi, e.Graphics, this.imageList1);
			e.ItemHeight = mh.CalcHeight();
			e.ItemWidth = mh.CalcWidth();
		}

		/// <summary>
		/// Deletes the selected node after confirmation, then selects a neighbour and calls the
		/// base handler.
		/// </summary>
		protected override void RemoveButtonClick(object sender, System.EventArgs e)
		{
			TreeNode node = null;
			TreeNode prevNode = null, nextNode = null;
			if(this.listBox.SelectedNode != null)
			{
                object o = null;
				ListItem li = (ListItem) listBox.SelectedNode.Tag; 
				// Answering No returns before the base handler runs.
				if(MessageBox.Show("Would you like to delete the '" + this.GetDisplayShortText(li) + "' item?", 
                    "ObroVik .NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
				dirty = true;
                node = listBox.SelectedNode.Parent;
                if (node != null)
                    o = ((ListItem)node.Tag).Value;
				// The neighbours are captured before removal because the node's links are lost
				// once it leaves the tree.
				prevNode = listBox.SelectedNode.PrevNode;
				nextNode = listBox.SelectedNode.NextVisibleNode;
                try
                {
                    this.listBox.BeginUpdate();
                    // Components created during this session under the root are destroyed and
                    // dropped directly, without the CanRemoveInstance check.
                    if (createdItems != null && createdItems.Contains(li.Value))
                    {
						this.DestroyInstance(li.Value);
						this.createdItems.Remove(li.Value);
                        this.listBox.SelectedNode.Remove();
                        this.listBox.SelectedNode = null;
                    }
                    else
                    {
                        try
                        {
                            // A refusal is thrown and then reported through DisplayError in the
                            // catch below, so the node stays in the tree.
                            if (!CanRemoveInstance(li.Value))
                                throw new Exception("The collection editor can't remove the '" + GetDisplayText(li) + "' item.");
                            DestroyInstance(li.Value);
                                        
                            // When a parameter was removed, its function receives a copy of its
                            // parameter collection through the property descriptor; the old
                            // collection is then emptied and disposed.
                            if ( o is ADXExcelFunctionDescriptor)
                            {
                                ADXExcelParameterDescriptors parameters = (o as ADXExcelFunctionDescriptor).ParameterDescriptors;
                                TypeDescriptor.GetProperties(o)["ParameterDescriptors"].SetValue( o, parameters.Copy());
                                parameters.Clear();
                                parameters.Dispose();
                            }

                            this.listBox.SelectedNode.Remove();
                            this.listBox.SelectedNode = null;
                            // Items is rebuilt from the root's child nodes, so it again lists the
                            // category's functions in tree order.
                            object[] items = new object[this.listBox.Nodes[0].Nodes.Count];
                            for (int k = 0; k < items.Length; k++)
                            {
                                items[k] = ((ListItem)listBox.Nodes[0].Nodes[k].Tag).Value;
                            }
                            this.Items = items;
                        }
                        catch (Exception ex)
                        {
                            this.DisplayError(ex);
                        }
                    }
                }
                finally
                {
                    listBox.EndUpdate();
                }				
			}
			// The new selection prefers the previous sibling, then the parent, then the next
			// visible node. Deleting a function's only parameter therefore selects the function.
			if(prevNode != null){
				listBox.SelectedNode = prevNode;
            }
			else if (node != null)
            {
				listBox.SelectedNode = node;
            }
			else if (nextNode != null){
				listBox.SelectedNode = nextNode;
            }
			base.RemoveButtonClick(sender, e);
		}

		/// <summary>
		/// Moves the selected node one place up among its siblings in both the tree and the owning
		/// collection. It expects a selected node that has a parent, which UpdateEnabled ensures by
		/// enabling this only when a previous sibling exists.
		/// </summary>
		protected override void UpButtonClick(object sender, System.EventArgs e)
        {
            TreeNode parent = listBox.SelectedNode.Parent;            
            ListItem parentItem = (ListItem)parent.Tag;            
            System.Collections.IList children = null;
            if (parentItem.Value is ADXExcelFunctionCategory)
                children = (parentItem.Value as ADXExcelFunctionCategory).FunctionDescriptors;
            else if (parentItem.Value is ADXExcelFunctionDescriptor)
                children = (parentItem.Value as ADXExcelFunctionDescriptor).ParameterDescriptors;

            if ( children != null){
                if (listBox.SelectedNode.PrevNode != null)
                {
                    TreeNode prev = listBox.SelectedNode.PrevNode;                
                    ListItem prevItem = (ListItem)prev.Tag;
                    // The target position is the previous sibling's index in the collection. If
                    // that item is not found, nothing moves.
                    int index = children.IndexOf(prevItem.Value);
                    if (index > -1)
                    {
						object value = null;
						this.dirty = true;
                        bool expanded = listBox.SelectedNode.IsExpanded;
                        // The node is cloned before removal so it can be re-inserted together with
                        // its subtree.
                        TreeNode itemNode = listBox.SelectedNode.Clone() as TreeNode;                        
                        ListItem item = (ListItem)itemNode.Tag;
                        value = item.Value;
                        listBox.SelectedNode.Remove();
                        listBox.SelectedNode = null;
                      
                        // Remove is invoked by reflection on the collection's concrete type.
                        // Example: with [A,B,C] and C selected, the index is 1; removing C leaves
                        // [A,B], and inserting at 1 gives [A,C,B].
                        children.GetType().InvokeMember("Remove", BindingFlags.InvokeMethod, null, children, new object[] { value });
                        // prev.Index still points to the previous sibling after the removal,
                        // because that sibling came before the removed node.
                        parent.Nodes.Insert(prev.Index, itemNode);
                        children.Insert(index, value);
                        // A function or parameter collection owned by something other than the
                        // edited instance is replaced with a copy through its property descriptor,
                        // and the old collection is cleared and disposed.
                        if (!this.Context.Instance.Equals(parentItem.Value))
                        {
                            if (parentItem.Value is ADXExcelFunctionCategory)
                            {
                                TypeDescriptor.GetProperties(parentItem.Value)["FunctionDescriptors"].SetValue(parentItem.Value, 
                                    (children as ADXExcelFunctionDescriptors).Copy());
                                children.Clear();
                                (children as ADXExcelFunctionDescriptors).Dispose();
                            }
                            else if (parentItem.Value is ADXExcelFunctionDescriptor)
                            {
                                TypeDescriptor.GetProperties(parentItem.Value)["ParameterDescriptors"].SetValue(parentItem.Value, 
                                    (children as ADXExcelParameterDescriptors).Copy());
                                children.Clear();
                                (children as ADXExcelParameterDescriptors).Dispose();
                            }
                        }                        
                        // The clone is selected and re-expanded if the original node was expanded.
                        listBox.SelectedNode = itemNode;
                        if (expanded)
                            listBox.SelectedNode.ExpandAll();
                    }
                }
            }
            base.UpButtonClick(sender, e);
        }

        /// <summary>
        /// Moves the selected node one place down by lifting its next sibling out and re-inserting
        /// that sibling in front of it; the preconditions match UpButtonClick.
        /// </summary>
        protected override void DownButtonClick(object sender, System.EventArgs e)
        {
            TreeNode parent = listBox.SelectedNode.Parent;
            ListItem parentItem = (ListItem)parent.Tag;
            System.Collections.IList children = null;
            if (parentItem.Value is ADXExcelFunctionCategory)
                children = (parentItem.Value as ADXExcelFunctionCategory).FunctionDescriptors;
            else if (parentItem.Value is ADXExcelFunctionDescriptor)
                children = (parentItem.Value as ADXExcelFunctionDescriptor).ParameterDescriptors;

            if (children != null){
                if (listBox.SelectedNode.NextNode != null)
                {
                    TreeNode node = listBox.SelectedNode;
                    ListItem item = (ListItem)node.Tag;
                    // Example: with [A,B,C] and A selected, the index is 0; B is removed, leaving
                    // [A,C], then inserted at 0, giving [B,A,C]. The tree node goes to A's index
                    // in the same way.
                    int index = children.IndexOf(item.Value);
                    if (index > -1)
                    {
						object value = null;
						this.dirty = true;
                        bool expanded = listBox.SelectedNode.NextNode.IsExpanded;
                        TreeNode nextNode = listBox.SelectedNode.NextNode.Clone() as TreeNode;
                        ListItem nextItem = (ListItem)nextNode.Tag;
                        value = nextItem.Value;
                        listBox.SelectedNode.NextNode.Remove();
                        listBox.SelectedNode = null;

                        children.GetType().InvokeMember("Remove", BindingFlags.InvokeMethod, null, children, new object[] { value });
                        parent.Nodes.Insert(node.Index, nextNode);
                        children.Insert(index, value);
                        if (!this.Context.Instance.Equals(parentItem.Value))
                        {
                            if (parentItem.Value is ADXExcelFunctionCategory)
                            {
                                TypeDescriptor.GetProperties(parentItem.Value)["FunctionDescriptors"].SetValue(parentItem.Value,
                                    (children as ADXExcelFunctionDescriptors).Copy());
                                children.Clear();
                                (children as ADXExcelFunctionDescriptors).Dispose();
                            }
                            else if (parentItem.Value is ADXExcelFunctionDescriptor)
                            {
                                TypeDescriptor.GetProperties(parentItem.Value)["ParameterDescriptors"].SetValue(parentItem.Value,
                                    (children as ADXExcelParameterDescriptors).Copy());
                                children.Clear();
                                (children as ADXExcelParameterDescriptors).Dispose();
                            }
                        }                        
                        // The selection returns to the original node, which now sits one place
                        // lower.
                        listBox.SelectedNode = node;
                        if (expanded)
                            nextNode.ExpandAll();
                    }
                }
            }
            base.DownButtonClick(sender, e); 
        }         

		/// <summary>
		/// Marks the form dirty when an original component changes, and refreshes a node's label
		/// when a function or parameter name changes.
		/// </summary>
		protected override void ComponentChanged(ComponentChangedEventArgs e)
		{
			
			if(!this.dirty)
			{
				foreach(object comp in this.originalItems)
				{
					if(comp == e.Component)
					{
						this.dirty = true;
						break;
					}
				}
			}
			
            // The label is taken from the selected node's own value, not from e.Component, so it
            // assumes the renamed component is the one being shown in the property grid.
            if (e.Component is ADXExcelFunctionDescriptor && Utilities.CompareADXStrings(e.Member.Name,"FunctionName") && this.listBox.SelectedNode != null)
            {
                ADXExcelFunctionDescriptor function = ((ListItem)this.listBox.SelectedNode.Tag).Value as ADXExcelFunctionDescriptor;
                // An empty name falls back to the site name, as when the tree is built.
                if (function.FunctionName != string.Empty)   
                    this.listBox.SelectedNode.Text = function.FunctionName;
                else
                    this.listBox.SelectedNode.Text = function.Site.Name;
            }
            else if (e.Component is ADXExcelParameterDescriptor && Utilities.CompareADXStrings(e.Member.Name,"ParameterName") && this.listBox.SelectedNode != null)
            {
                ADXExcelParameterDescriptor parameter = ((ListItem)this.listBox.SelectedNode.Tag).Value as ADXExcelParameterDescriptor;
                if (parameter.ParameterName != string.Empty)   
                    this.listBox.SelectedNode.Text = parameter.ParameterName;
                else
                    this.listBox.SelectedNode.Text = parameter.Site.Name; 
            }                    	
		}

        
		/// <summary>
		/// Handles toolbar clicks: the remove tag deletes, Type tags create instances, and other
		/// string tags fall through with no action.
		/// </summary>
		private void controlToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if(e.ClickedItem.Tag is string)
			{
				if (Utilities.CompareADXStrings((string) e.ClickedItem.Tag, "remove"))
					this.RemoveButtonClick(e.ClickedItem, System.EventArgs.Empty);
			}
			else if(e.ClickedItem.Tag is Type)
			{
                CreateAndAddInstance((Type)e.ClickedItem.Tag);
			}
		}
		
		/// <summary>
		/// Wraps a component in a ListItem node and appends it to the given collection. Only
		/// functions and parameters get label text, which matches what CreateAndAddInstance adds.
		/// </summary>
		private TreeNode AddInstance(TreeNodeCollection nodes, Component control)
		{
			ListItem item = new ListItem(control);
			TreeNode node = new TreeNode();
			node.Tag = item;
			node.ImageIndex = SetImage(control);
			node.SelectedImageIndex = node.ImageIndex;
            if (control is ADXExcelFunctionDescriptor)
            {
                string text = ((ADXExcelFunctionDescriptor)control).FunctionName;
                if (text != string.Empty)
                    node.Text = text;
                else
                    node.Text = control.Site.Name;
            }
            else if (control is ADXExcelParameterDescriptor)
            {
                string text = ((ADXExcelParameterDescriptor)control).ParameterName;
                if (text != string.Empty)
                    node.Text = text;
                else
                    node.Text = control.Site.Name;
            }
			nodes.Add(node);
			return node;
		}


		/// <summary>
		/// Creates a component of the given type under the selected node and adds it to the
		/// matching collection and the tree, then rebuilds Items and refreshes the commands. Any
		/// exception is shown through DisplayError.
		/// </summary>
		private void CreateAndAddInstance(Type type)
		{
			Component component = null;
            System.Collections.IList children = null;
			object parent = null;
			object target = null;
			TreeNode parentNode = null;
			TreeNode newNode = null;
			try
			{
				if(this.listBox.SelectedNode != null)
				{
					// parent stays null when the root category is selected; that null is what
					// decides whether the collection is replaced below.
					parentNode = this.listBox.SelectedNode.Parent;
					if(parentNode != null)
						parent = ((ListItem)parentNode.Tag).Value;
					target = ((ListItem)this.listBox.SelectedNode.Tag).Value;
				}
				if(target != null)
				{
					component = CreateInstance(type) as Component;
					if (component != null)
					{
						this.dirty = true;
						if(this.createdItems == null)
							createdItems = new System.Collections.ArrayList();
                        string propName = string.Empty;
                        // A category target receives a function and a function target receives a
                        // parameter; UpdateEnabled enables only those combinations.
                        if (target is ADXExcelFunctionCategory)
                        {
                            propName = "FunctionDescriptors";                            
                            children = (target as ADXExcelFunctionCategory).FunctionDescriptors;
                        }
                        else if (target is ADXExcelFunctionDescriptor)
                        {
                            propName = "ParameterDescriptors";
                            children = (target as ADXExcelFunctionDescriptor).ParameterDescriptors;
                        }
                        if (children != null)
                        {
                            children.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, children, new object[] { component });
                            // Only a target below the root, that is a function, has its collection
                            // replaced by a copy; the root category's list is handled through
                            // Items instead.
                            if (parent != null)
                            {
                                TypeDescriptor.GetProperties(target)[propName].SetValue(target, children.GetType().InvokeMember("Copy",
                                   BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null,
                                       children, null));
                                children.Clear();
                                children.GetType().InvokeMember("Dispose", BindingFlags.InvokeMethod, null,
                                       children, null);
                            }

                            try
                            {
                                this.listBox.BeginUpdate();
                                newNode = AddInstance(this.listBox.SelectedNode.Nodes, component);
                                // Only components added directly under the edited instance go into
                                // createdItems, so RemoveButtonClick can later destroy them
                                // without the usual checks.
                                if (this.Context.Instance.Equals(target))
                                    this.createdItems.Add(component);
                            }
                            finally
                            {
                                this.listBox.EndUpdate();
                            }
                        }

						// The parent of the new node is expanded and selected, so the new child
						// becomes visible while the selection stays on its owner.
						newNode.Parent.Expand();
						this.listBox.SelectedNode = newNode.Parent;
						this.listBox.Invalidate();
						object[] items = new object[this.listBox.Nodes[0].Nodes.Count];
						for (int k = 0; k < items.Length; k++)
						{
							items[k] = ((ListItem)this.listBox.Nodes[0].Nodes[k].Tag).Value;
						}
						this.Items = items;
						this.UpdateEnabled();
					}
				}
			}
			catch(Exception ex)
			{
				this.DisplayError(ex);
			}
		}
		protected override System.Windows.Forms.ImageList GetImages()
		{
			return this.imageList1;
		}

		/// <summary>
		/// Allows a move when a function is dropped on the category or on another function, or when
		/// a parameter is dropped on a function or another parameter. The category itself can never
		/// be dragged.
		/// </summary>
		protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
		{
			object dragItem = ((ListItem) this.dragNode.Tag).Value;

			if ((dragItem is ADXExcelFunctionCategory))
				return;

			object dropItem = (((ListItem) dropNode.Tag).Value);

			if (dropItem is ADXExcelFunctionCategory)
			{
				if (dragItem is ADXExcelFunctionDescriptor)
					e.Effect = DragDropEffects.Move;
			}
			else if (dropItem is ADXExcelFunctionDescriptor)
			{
				if ((dragItem is ADXExcelFunctionDescriptor) || 
                    (dragItem is ADXExcelParameterDescriptor))                    
					e.Effect = DragDropEffects.Move;
			}
			else if (dropItem is ADXExcelParameterDescriptor)
				if (dragItem is ADXExcelParameterDescriptor)
					e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Detaches the dragged item from its old parent in the tree and the collection, then
		/// attaches it according to what it was dropped on.
		/// </summary>
		protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
		{
			this.dirty = true;

			object dragItem = ((ListItem) this.dragNode.Tag).Value;
			TreeNode parent = this.dragNode.Parent;
			object parentItem = ((ListItem) parent.Tag).Value;
            System.Collections.IList parentChildren = null;

			if(dragItem is ADXExcelFunctionDescriptor)
            {
				parentChildren = (((ListItem) parent.Tag).Value as ADXExcelFunctionCategory).FunctionDescriptors;
            }
            else if(dragItem is ADXExcelParameterDescriptor)
            {
                parentChildren = (((ListItem)parent.Tag).Value as ADXExcelFunctionDescriptor).ParameterDescriptors;
            }
			
			// The old collection is chosen by the dragged item's type, so a function is assumed to
			// sit under the category and a parameter under a function.
			parent.Nodes.Remove(this.dragNode);
			parentChildren.GetType().InvokeMember("Remove", BindingFlags.InvokeMethod, null,  parentChildren, new object[] { dragItem });
			// When a parameter leaves a function, that function receives a copy of the shortened
			// parameter list and the old list is disposed.
			if (parentItem is ADXExcelFunctionDescriptor)
			{
				TypeDescriptor.GetProperties(parentItem)["ParameterDescriptors"].SetValue(parentItem, parentChildren.GetType().InvokeMember("Copy", 
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, 
					parentChildren, null));
				parentChildren.Clear();
				parentChildren.GetType().InvokeMember("Dispose", BindingFlags.InvokeMethod, null, 
					parentChildren, null);
				parentChildren = (parentItem as ADXExcelFunctionDescriptor).ParameterDescriptors;
			}
			object dropItem = ((ListItem) dropNode.Tag).Value;
			if (dropItem is ADXExcelFunctionCategory)
			{
				ADXExcelFunctionDescriptors children = (dropItem as ADXExcelFunctionCategory).FunctionDescriptors;
				// Dropping on the category appends the function at the end of its list.
				dropNode.Nodes.Add(this.dragNode);
				children.Add(dragItem as ADXExcelFunctionDescriptor);
			}
			else if (dropItem is ADXExcelFunctionDescriptor)
			{
				if (dragItem is ADXExcelFunctionDescriptor)
				{
					TreeNode dropParent = dropNode.Parent;
					ADXExcelFunctionCategory dropParentItem = ((ListItem) dropParent.Tag).Value as ADXExcelFunctionCategory;
					ADXExcelFunctionDescriptors dropSiblings = dropParentItem.FunctionDescriptors;
					// A function dropped on another function goes in front of it. Because the
					// index is looked up after the detach, it is correct even when both items came
					// from the same list.
					int dropIndex = dropSiblings.IndexOf(dropItem as ADXExcelFunctionDescriptor);
					if (dropIndex > -1)
					{
						dropParent.Nodes.Insert(dropNode.Index, this.dragNode);
						((System.Collections.IList)dropSiblings).Insert(dropIndex, dragItem);
					}
				}
				else if (dragItem is ADXExcelParameterDescriptor)
				{
					ADXExcelParameterDescriptors children = (dropItem as ADXExcelFunctionDescriptor).ParameterDescriptors;
					dropNode.Nodes.Add(this.dragNode);
					children.Add(dragItem as ADXExcelParameterDescriptor);
					// A parameter dropped on a function is appended, and that function receives a
					// copy of the enlarged list.
					TypeDescriptor.GetProperties(dropItem)["ParameterDescriptors"].SetValue(dropItem, children.Copy());
					children.Clear();
					children.Dispose();
				}
			}
			else
			{
				TreeNode dropParent = dropNode.Parent;
				ADXExcelFunctionDescriptor dropParentItem = ((ListItem) dropParent.Tag).Value as ADXExcelFunctionDescriptor;
				ADXExcelParameterDescriptors dropSiblings = dropParentItem.ParameterDescriptors;
				// A parameter dropped on another parameter goes in front of it within that
				// parameter's function. Example: dropping P3 on P1 in [P1,P2,P3] gives [P3,P1,P2].
				int dropIndex = dropSiblings.IndexOf(dropItem as ADXExcelParameterDescriptor);
				if (dropIndex > -1)
				{
					dropParent.Nodes.Insert(dropNode.Index, this.dragNode);
					((System.Collections.IList)dropSiblings).Insert(dropIndex, dragItem);
                    TypeDescriptor.GetProperties(dropParentItem)["ParameterDescriptors"].SetValue(dropParentItem, dropSiblings.Copy());
                    dropSiblings.Clear();
                    dropSiblings.Dispose();
				}
			}
		}


	}
}
