/*
 * Provides a design-time editor that shows an Outlook solution module and its nested folders as a
 * tree, where folders can be added, deleted, reordered, indented, outdented and dragged.
 * OnEditValueChanged rebuilds the tree with the module as the root node, and tags each node with a
 * ListItem that wraps its component. Each edit then changes both the tree and the matching Folders
 * collection so that node order and collection order stay the same. Changes below the top level
 * are written back by setting the owner's Folders property to a copy through its property
 * descriptor. Top-level changes are written back by rebuilding Items from the root's child nodes.
 * The toolbar and the owner-drawn context menu share tags and are addressed by position, and a
 * private image list caches the folder icons.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using ObroVik.MSO;
using ObroVik.Projects.Common;

namespace ObroVik.Design
{
   /// <summary>
   /// Outlook Integration Solution Module Folders Collection Editor
   /// </summary>
   [ComVisible(false)]
   public class ADXOLSolutionModuleEditorForm : ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm
   {
      /// <summary>
      /// Item positions matter: UpdateEnabled, IsRemoveItemAllowed and menuItem_DrawItem address
      /// toolbar items by index (0 add, 1 separator, 2 delete, 3 separator, 4 up, 5 down), which
      /// matches the context menu's item order.
      /// </summary>
      private ToolStrip controlToolStrip;
      private ToolStripButton addFolderButton;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripButton deleteFolderButton;
      /// <summary>
      /// Icon cache for the tree, the toolbar and the menu. Positions 0 to 6 are the folder-type
      /// icons, 7 is the root icon and 8 to 11 are toolbar icons. SetImage and ComponentChanged
      /// append further images, keyed by their source key.
      /// </summary>
      private ImageList imageList1;
      /// <summary>
      /// Owner-drawn menu attached to the tree at load. Its items reuse the toolbar tags ("remove",
      /// "up", "down" or the folder Type) so that both menu and toolbar dispatch the same way.
      /// </summary>
      private ContextMenu contextMenu;
      private MenuItem addFolderMenuItem;
      private MenuItem deleteMenuItem;
      private MenuItem upMenuItem;
      private MenuItem downMenuItem;
      private MenuItem menuItem1;
      private MenuItem menuItem2;
      /// <summary>
      /// These two buttons are created hidden, but the context menu's Move Up and Move Down entries
      /// borrow their image indexes (10 and 11) by position when drawn.
      /// </summary>
      private ToolStripButton moveUpButton;
      private ToolStripButton moveDownButton;
      private ToolStripSeparator toolStripSeparator1;
      /// <summary>
      /// Owns imageList1 through the Container constructor, so disposing it in Dispose also
      /// releases the image list.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Parameterless form used by the Windows Forms designer; it skips the layout shift that the
      /// editor constructor applies.
      /// </summary>
      public ADXOLSolutionModuleEditorForm()
          : base()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Editor-hosted constructor; InitializeComponent must run first because the shift below
      /// reads the laid-out topPanel height.
      /// </summary>
      public ADXOLSolutionModuleEditorForm(ADXCustomTreeViewCollectionEditor editor)
          : base(editor)
      {
          InitializeComponent();
          // Moves the table up by the difference between 100 and the toolbar panel height and
          // grows it by the same amount, so its bottom edge stays put. For example, with topPanel
          // at 25 the table moves up 75 pixels and becomes 75 pixels taller.
          overArchingTableLayoutPanel.Top -= (100 - topPanel.Height);
          overArchingTableLayoutPanel.Height += (100 - topPanel.Height);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Managed components are released only on an explicit Dispose, not from the finalizer
         // path.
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
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADXOLSolutionModuleEditorForm));
         this.controlToolStrip = new System.Windows.Forms.ToolStrip();
         this.addFolderButton = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.deleteFolderButton = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.moveUpButton = new System.Windows.Forms.ToolStripButton();
         this.moveDownButton = new System.Windows.Forms.ToolStripButton();
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.contextMenu = new System.Windows.Forms.ContextMenu();
         this.addFolderMenuItem = new System.Windows.Forms.MenuItem();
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
         this.topPanel.Location = new System.Drawing.Point(200, 0);
         this.topPanel.Size = new System.Drawing.Size(477, 25);
         // 
         // leftPanel
         // 
         this.leftPanel.Size = new System.Drawing.Size(200, 454);
         // 
         // controlToolStrip
         // 
         this.controlToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.controlToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderButton,
            this.toolStripSeparator2,
            this.deleteFolderButton,
            this.toolStripSeparator1,
            this.moveUpButton,
            this.moveDownButton});
         this.controlToolStrip.Location = new System.Drawing.Point(0, 0);
         this.controlToolStrip.Name = "controlToolStrip";
         this.controlToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
         this.controlToolStrip.Size = new System.Drawing.Size(477, 25);
         this.controlToolStrip.TabIndex = 0;
         this.controlToolStrip.Text = "toolStrip1";
         this.controlToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.controlToolStrip_ItemClicked);
         // 
         // addFolderButton
         // 
         this.addFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.addFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.addFolderButton.Name = "addFolderButton";
         this.addFolderButton.Size = new System.Drawing.Size(23, 22);
         this.addFolderButton.Text = "Add Folder";
         // 
         // toolStripSeparator2
         // 
         this.toolStripSeparator2.Name = "toolStripSeparator2";
         this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
         // 
         // deleteFolderButton
         // 
         this.deleteFolderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.deleteFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.deleteFolderButton.Name = "deleteFolderButton";
         this.deleteFolderButton.Size = new System.Drawing.Size(23, 22);
         this.deleteFolderButton.Text = "Delete Folder";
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
         this.imageList1.Images.SetKeyName(0, "01.bmp");
         this.imageList1.Images.SetKeyName(1, "02.bmp");
         this.imageList1.Images.SetKeyName(2, "03.bmp");
         this.imageList1.Images.SetKeyName(3, "04.bmp");
         this.imageList1.Images.SetKeyName(4, "05.bmp");
         this.imageList1.Images.SetKeyName(5, "06.bmp");
         this.imageList1.Images.SetKeyName(6, "07.bmp");
         this.imageList1.Images.SetKeyName(7, "root.bmp");
         this.imageList1.Images.SetKeyName(8, "folders.bmp");
         this.imageList1.Images.SetKeyName(9, "delete.bmp");
         this.imageList1.Images.SetKeyName(10, "up.bmp");
         this.imageList1.Images.SetKeyName(11, "down.bmp");
         // 
         // contextMenu
         // 
         this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addFolderMenuItem,
            this.menuItem1,
            this.deleteMenuItem,
            this.menuItem2,
            this.upMenuItem,
            this.downMenuItem});
         // 
         // addFolderMenuItem
         // 
         this.addFolderMenuItem.Enabled = false;
         this.addFolderMenuItem.Index = 0;
         this.addFolderMenuItem.OwnerDraw = true;
         this.addFolderMenuItem.Text = "Add Folder";
         this.addFolderMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
         this.addFolderMenuItem.Click += new System.EventHandler(this.menuItem_Click);
         this.addFolderMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
         // 
         // menuItem1
         // 
         this.menuItem1.Index = 1;
         this.menuItem1.Text = "-";
         // 
         // deleteMenuItem
         // 
         this.deleteMenuItem.Enabled = false;
         this.deleteMenuItem.Index = 2;
         this.deleteMenuItem.OwnerDraw = true;
         this.deleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
         this.deleteMenuItem.Text = "Delete";
         this.deleteMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
         this.deleteMenuItem.Click += new System.EventHandler(this.menuItem_Click);
         this.deleteMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
         // 
         // menuItem2
         // 
         this.menuItem2.Index = 3;
         this.menuItem2.Text = "-";
         // 
         // upMenuItem
         // 
         this.upMenuItem.Enabled = false;
         this.upMenuItem.Index = 4;
         this.upMenuItem.OwnerDraw = true;
         this.upMenuItem.Text = "Move Up";
         this.upMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
         this.upMenuItem.Click += new System.EventHandler(this.menuItem_Click);
         this.upMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
         // 
         // downMenuItem
         // 
         this.downMenuItem.Enabled = false;
         this.downMenuItem.Index = 5;
         this.downMenuItem.OwnerDraw = true;
         this.downMenuItem.Text = "Move Down";
         this.downMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
         this.downMenuItem.Click += new System.EventHandler(this.menuItem_Click);
         this.downMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
         // 
         // ADXOLSolutionModuleEditorForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Name = "ADXOLSolutionModuleEditorForm";
         this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
         this.topPanel.ResumeLayout(false);
         this.topPanel.PerformLayout();
         this.controlToolStrip.ResumeLayout(false);
         this.controlToolStrip.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
      /// <summary>
      /// Makes the toolbar panel visible whenever the editor builds its designer view.
      /// </summary>
      internal override void CreateDesigner()
      {
          this.topPanel.Visible = true;
      }

      /// <summary>
      /// Has nothing to tear down, because CreateDesigner only toggles panel visibility.
      /// </summary>
      internal override void DestroyDesigner()
      {
      }

      /// <summary>
      /// Undoes the constructor's shift: the table goes back to sitting below topPanel plus
      /// originalTableShift, and its height shrinks by the same amount. For example, with Top 40,
      /// topPanel 25 and shift 5, restore is 10, so Top becomes 30 and Height grows by 10, which
      /// keeps the bottom edge fixed.
      /// </summary>
      protected override void RestoreSettings()
      {
          int restore = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
          overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
          overArchingTableLayoutPanel.Height += restore;
          this.RestoreSize();
      }
      
      /// <summary>
      /// Identifier string the editor uses for this designer.
      /// </summary>
      internal override string DesignerID()
      {
          return "SolutionsModuleDesigner";
      }

      /// <summary>
      /// Recursively adds a child node for each folder in the collection, depth first and in
      /// collection order. Every nested folder also goes into originalItems, so that
      /// ComponentChanged can mark the session dirty for edits at any depth.
      /// </summary>
      private void ProcessSubNodes(TreeNode parent, ADXOLSolutionFolders parameters)
      {
         ListItem listItem;
         TreeNode node;
         ADXOLSolutionFolder subFolder;
         for (int i = 0; i < parameters.Count; i++)
         {
            subFolder = parameters[i];
            node = new TreeNode();
            listItem = new ListItem(subFolder);
            node.Tag = listItem;
            node.ImageIndex = this.SetImage(subFolder);
            node.SelectedImageIndex = node.ImageIndex;
            // A node shows FolderName, or falls back to the component's site name when FolderName
            // is the empty string.
            if (subFolder.FolderName != string.Empty)
            {
               node.Text = subFolder.FolderName;
            }
            else
               node.Text = subFolder.Site.Name;
            parent.Nodes.Add(node);
            originalItems.Add(subFolder);

            if (subFolder.Folders != null && subFolder.Folders.Count > 0)
            {
               this.ProcessSubNodes(node, subFolder.Folders);
            }
         }
      }

      /// <summary>
      /// Rebuilds the whole tree whenever the edited value changes. Any earlier nodes and
      /// originalItems are discarded, so the tree always mirrors the current module.
      /// </summary>
      protected override void OnEditValueChanged()
      {
         collectionUpdated = false;
         // originalItems is created lazily and then cleared, so it holds only folders from this
         // build.
         if (originalItems == null)
         {
            originalItems = new ArrayList();
         }
         originalItems.Clear();
         this.listBox.Nodes.Clear();
         if (EditValue != null)
         {
            ListItem item;
            TreeNode rootNode, node;
            ADXOLSolutionModule rootFolder = null;
            ADXOLSolutionFolder subFolder = null;
            try
            {
               // BeginUpdate/EndUpdate sit in try/finally so that tree painting is resumed even if
               // building a node throws.
               this.listBox.BeginUpdate();
               this.Text = "ADXOLSolutionModule Folders Collection";
               // Gives the property grid a site built from the editor context, so that it can
               // reach designer services.
               this.propertyBrowser.Site = new PropertyGridSite(this.Context, this.propertyBrowser);
               rootNode = new TreeNode();
               // The root node stands for the component under edit (Context.Instance), not for
               // EditValue. Its text always comes from the component's site name.
               rootFolder = Context.Instance as ADXOLSolutionModule;
               item = new ListItem(rootFolder);
               rootNode.Tag = item;
               rootNode.ImageIndex = this.SetImage(rootFolder);
               rootNode.SelectedImageIndex = rootNode.ImageIndex;
               rootNode.Text = rootFolder.Site.Name;
               this.listBox.Nodes.Add(rootNode);

               // Items holds only the top-level folders; deeper folders are reached through each
               // folder's Folders collection in ProcessSubNodes.
               foreach (object component in Items)
               {
                  subFolder = component as ADXOLSolutionFolder;
                  node = new TreeNode();
                  item = new ListItem(subFolder);
                  node.Tag = item;
                  node.ImageIndex = this.SetImage(subFolder);
                  node.SelectedImageIndex = node.ImageIndex;
                  if (subFolder.FolderName != string.Empty)
                  {
                     node.Text = subFolder.FolderName;
                  }
                  else
                     node.Text = subFolder.Site.Name;
                  rootNode.Nodes.Add(node);
                  originalItems.Add(subFolder);

                  if (subFolder.Folders != null && subFolder.Folders.Count > 0)
                  {
                     this.ProcessSubNodes(node, subFolder.Folders);
                  }
               }
            }
            finally
            {
               listBox.EndUpdate();
            }
            // Selecting the root after EndUpdate starts the session with the module selected,
            // which makes UpdateEnabled offer only Add (and only when the module has no folders).
            listBox.SelectedNode = rootNode;
            this.listBox.ExpandAll();
            UpdateEnabled();
         }
         // Item height is adjusted even when EditValue is null and the tree was left empty.
         AdjustListBoxItemHeight();
      }

      /// <summary>
      /// Returns the imageList1 index for a tree node. A module always gets 7. A folder with a
      /// non-negative Image takes its picture from its own ImageList or, failing that, from the
      /// designer root's "Images" property, and the picture is copied into the cache. Otherwise the
      /// folder's type decides the icon, and anything else gets -1.
      /// </summary>
      private int SetImage(object component)
      {
         if (component is ADXOLSolutionFolder)
         {
            ADXOLSolutionFolder folder = component as ADXOLSolutionFolder;
            ImageList imageList = null;
            IDesignerHost host = this.Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
            // Looks up an "Images" property on the designer root component; the lookup yields null
            // when there is no host, no such property or the value is not an ImageList.
            if (host != null)
            {
               PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(host.RootComponent);
               PropertyDescriptor pd = properties.Find("Images", false);
               if (pd != null)
               {
                  imageList = pd.GetValue(host.RootComponent) as ImageList;
               }
            }
            // The root's image list is used only when the folder has no ImageList of its own; a
            // folder's own list takes precedence in the next branch.
            if (imageList != null && folder.ImageList == null && folder.Image > -1)
            {
               // folder.Image must be below the source list's image count, or the Keys indexer
               // throws.
               string Key = imageList.Images.Keys[folder.Image];
               // A non-empty key already in the cache reuses that entry. Any other image is
               // appended, so an empty key adds a new copy on each call. If the cache held only
               // its twelve named images, the first appended picture would get index 12.
               if (!Utilities.IsNullOrEmpty(Key) && imageList1.Images.ContainsKey(Key))
               {
                  return imageList1.Images.IndexOfKey(Key);
               }
               else
               {
                  imageList1.Images.Add(Key, imageList.Images[folder.Image]);
                  return imageList1.Images.Count - 1;
               }
            }
            else if (folder.ImageList != null && folder.Image > -1)
            {
               string Key = folder.ImageList.Images.Keys[folder.Image];
               if (!Utilities.IsNullOrEmpty(Key) && imageList1.Images.ContainsKey(Key))
               {
                  return imageList1.Images.IndexOfKey(Key);
               }
               else
               {
                  imageList1.Images.Add(Key, folder.ImageList.Images[folder.Image]);
                  return imageList1.Images.Count - 1;
               }
            }
            else if (imageList == null && folder.ImageList == null)
            {
               // With no image list anywhere, a stale Image index is reset to -1 so that the
               // folder-type icon stays in force.
               folder.Image = -1;
            }
            return GetImageIndexAccordingFolderType(folder.FolderType);
            }
         else if (component is ADXOLSolutionModule)
         {
            return 7;
         }
         return -1;
      }

      /// <summary>
      /// Maps a folder type to one of the first seven cache positions, so the order of images in
      /// imageList1 must not change. Drafts uses 6 even though it is listed before Journal (3); any
      /// other type returns -1.
      /// </summary>
      private int GetImageIndexAccordingFolderType(ADXOLSolutionFolderType folderType)
      {
          switch (folderType)
          {
              case ADXOLSolutionFolderType.olFolderInbox:
                  return 0; 
              case ADXOLSolutionFolderType.olFolderCalendar:
                  return 1;
              case ADXOLSolutionFolderType.olFolderContacts:
                  return 2;
          
              case ADXOLSolutionFolderType.olFolderDrafts:
                  return 6;
              case ADXOLSolutionFolderType.olFolderJournal:
                  return 3;
              case ADXOLSolutionFolderType.olFolderNotes:
                  return 4;
              case ADXOLSolutionFolderType.olFolderTasks:
                  return 5;
              default:
                  return -1;
          }
      }

      /// <summary>
      /// Reports the Enabled state that UpdateEnabled left on the toolbar item at position 3.
      /// </summary>
      protected override bool IsRemoveItemAllowed()
      {
         return controlToolStrip.Items[3].Enabled;
      }

      /// <summary>
      /// Recomputes every command's Enabled state from the current selection. All toolbar items,
      /// menu items and the base up/down buttons are switched off first, so only the cases below
      /// turn anything back on.
      /// </summary>
      protected override void UpdateEnabled()
      {
         bool bEnabled = (this.listBox.SelectedNode != null) && this.CollectionEditable;
         this.propertyBrowser.Enabled = bEnabled;
         for (int i = 0; i < controlToolStrip.Items.Count; i++)
         {
             controlToolStrip.Items[i].Enabled = false;
         }
         for (int i = 0; i < contextMenu.MenuItems.Count; i++)
         {
             contextMenu.MenuItems[i].Enabled = false;
         }
         upButton.Enabled = false;
         downButton.Enabled = false;
         if (bEnabled)
         {
            // Moving is offered only toward an existing sibling; the root has no siblings, so it
            // can never be moved.
            if (listBox.SelectedNode.PrevNode != null)
            {
               upButton.Enabled = true;
               contextMenu.MenuItems[4].Enabled = true;
            }
            if (listBox.SelectedNode.NextNode != null)
            {
               downButton.Enabled = true;
               contextMenu.MenuItems[5].Enabled = true;
            }
            object currentObject;
            currentObject = ((ADXCustomTreeViewCollectionEditor.ListItem)(listBox.SelectedNode.Tag)).Value;
            if (currentObject is ADXOLSolutionModule)
            {
                ADXOLSolutionModule module = currentObject as ADXOLSolutionModule;
                // On the module node, Add is enabled only while the module has no folders; once
                // folders exist, new ones are added by selecting a folder.
                if (module.Folders.Count == 0)
                {
                    controlToolStrip.Items[0].Enabled = this.CollectionEditable;
                    contextMenu.MenuItems[0].Enabled = this.CollectionEditable;
                }
                else
                {
                    controlToolStrip.Items[0].Enabled = false;
                    contextMenu.MenuItems[0].Enabled = false;
                }
            }
            else if (currentObject is ADXOLSolutionFolder)
            {
                // A selected folder allows Add (as a child) and Delete at positions 0 and 2. Both
                // follow CollectionEditable, so a read-only collection leaves them disabled.
                this.controlToolStrip.Items[0].Enabled = this.CollectionEditable;
                this.controlToolStrip.Items[2].Enabled = this.CollectionEditable;
                this.contextMenu.MenuItems[0].Enabled = this.CollectionEditable;
                this.contextMenu.MenuItems[2].Enabled = this.CollectionEditable;
            }
         }
         base.UpdateEnabled();
      }

      /// <summary>
      /// Attaches the cache and the context menu to the tree on load and gives the toolbar and the
      /// menu their icons and dispatch tags. The tags must match the strings and Type that
      /// menuItem_Click and controlToolStrip_ItemClicked test for.
      /// </summary>
      private void ADXTreeViewEditorForm_Load(object sender, System.EventArgs e)
      {
         this.listBox.ImageList = this.imageList1;
         this.listBox.ContextMenu = this.contextMenu;

         this.controlToolStrip.ImageList = imageList1;

         this.addFolderMenuItem.Tag = typeof(ADXOLSolutionFolder);
         this.deleteMenuItem.Tag = "remove";
         this.upMenuItem.Tag = "up";
         this.downMenuItem.Tag = "down";

         // Toolbar image indexes 8 to 11 point at the folders, delete, up and down entries of
         // imageList1.
         this.addFolderButton.ImageIndex = 8;               
         this.deleteFolderButton.ImageIndex = 9;
         this.moveUpButton.ImageIndex = 10;
         this.moveDownButton.ImageIndex = 11;
         this.addFolderButton.Tag = typeof(ADXOLSolutionFolder);
         this.deleteFolderButton.Tag = "remove";
         this.moveUpButton.Tag = "up";
         this.moveDownButton.Tag = "down";

      }

      /// <summary>
      /// Dispatches a context-menu click by tag. String tags select remove, up or down, and a Type
      /// tag creates a new instance of that type under the selected node.
      /// </summary>
      private void menuItem_Click(object sender, System.EventArgs e)
      {
         MenuItem item = (MenuItem)sender;
         if (item.Tag is string)
         {
            if (Utilities.CompareADXStrings((string)item.Tag,"remove"))
            {
               this.RemoveButtonClick(item, EventArgs.Empty);
            }
            if (Utilities.CompareADXStrings((string) item.Tag,"up"))
            {
               // Up and Down pass the base buttons as sender rather than the menu item, so the
               // base handlers see the same sender as a button click.
               this.UpButtonClick(upButton, EventArgs.Empty);
            }
            if (Utilities.CompareADXStrings((string) item.Tag,"down"))
            {
               this.DownButtonClick(downButton, EventArgs.Empty);
            }
         }
         else if (item.Tag is Type)
         {
             CreateAndAddInstance(item.Tag as Type);
         }
      }

      /// <summary>
      /// Owner-draws a context-menu entry. Separators get only their background and line. Other
      /// items borrow the icon of the toolbar item at the same position; for example, Delete (menu
      /// index 2) uses deleteFolderButton's ImageIndex 9.
      /// </summary>
      private void menuItem_DrawItem(object sender, DrawItemEventArgs e)
      {
         MenuItem item = (MenuItem)sender;
         MenuHelper helper = new MenuHelper(item, e.Graphics, imageList1);
         
         bool selected = (e.State & DrawItemState.Selected) > 0;
         helper.DrawBackground(e.Bounds, selected);

         if (helper.IsSeperator())
         {
            helper.DrawSeperator(e.Bounds);
            return;
         }
         int imageIndex = -1;
         // Menu items past the end of the toolbar fall back to -1, which is passed on as "no
         // icon".
         if (item.Index < controlToolStrip.Items.Count)
         {
             ToolStripItem toolStripItem = controlToolStrip.Items[item.Index];
             imageIndex = toolStripItem.ImageIndex;
         }
         helper.DrawMenu(e.Bounds, selected, imageIndex);
      }

      /// <summary>
      /// Sizes each owner-drawn entry with the same helper and image list as drawing, so measured
      /// and drawn sizes agree.
      /// </summary>
      private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e)
      {
         MenuItem item = (MenuItem)sender;
         MenuHelper helper = new MenuHelper(item, e.Graphics, imageList1);
         e.ItemHeight = helper.CalcHeight();
         e.ItemWidth = helper.CalcWidth();
      }


      /// <summary>
      /// Deletes the selected node after a Yes/No confirmation, removes its component and then
      /// reselects a nearby node. Answering No returns before anything changes, including the dirty
      /// flag.
      /// </summary>
      protected override void RemoveButtonClick(object sender, System.EventArgs e)
      {
         TreeNode parentNode = null;
         TreeNode prevNode = null;
         TreeNode nextNode = null;
         if (this.listBox.SelectedNode != null)
         {
           ListItem item = (ListItem)this.listBox.SelectedNode.Tag;
            if (System.Windows.Forms.MessageBox.Show(
                  "Would you like to delete the '" + GetDisplayShortText(item) + "' item?", "Office Toolkit .NET",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
               return;
            }
            dirty = true;          
            // Neighbours are captured before removal, because Remove detaches the node and its
            // links can no longer find them.
            parentNode = this.listBox.SelectedNode.Parent;
            prevNode = this.listBox.SelectedNode.PrevNode;
            nextNode = this.listBox.SelectedNode.NextVisibleNode;
            try
            {
               this.listBox.BeginUpdate();
               // Components created in this session are destroyed and dropped from createdItems.
               // Pre-existing ones must pass CanRemoveInstance, or an error is shown and the tree
               // is left untouched.
               if ((this.createdItems != null) && (this.createdItems.Contains(item.Value)))
               {
                  this.DestroyInstance(item.Value);
                  this.createdItems.Remove(item.Value);
                  this.listBox.SelectedNode.Remove();
                  this.listBox.SelectedNode = null;
                  // Items is rebuilt from the root's direct children, so only the top-level list
                  // is written back here.
                  object[] createdNewItems = new object[this.listBox.Nodes[0].Nodes.Count];
                  for (int i = 0; i < createdNewItems.Length; i++)
                  {
                     createdNewItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
                  }
                  Items = createdNewItems;
               }
               else
               {
                  try
                  {
                     if (CanRemoveInstance(item.Value))
                     {
                        DestroyInstance(item.Value);
                        this.listBox.SelectedNode.Remove();
                        this.listBox.SelectedNode = null;
                        object[] newItems = new object[this.listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < newItems.Length; i++)
                        {
                           newItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
                        }
                        Items = newItems;
                     }
                     else
                     {
                        // Thrown only to reach the catch below, which shows the message through
                        // DisplayError.
                        throw new Exception("The collection editor can't remove the '" +
                           GetDisplayText(item) + "' item.");
                     }
                  }
                  catch (Exception ex)
                  {
                     DisplayError(ex);
                  }
               }
            }
            finally
            {
               this.listBox.EndUpdate();
            }
         }
         // Selection falls back in order to the previous sibling, then the parent, then the next
         // visible node.
         if (prevNode != null)
         {
            this.listBox.SelectedNode = prevNode;
         }
         else if (parentNode != null)
         {
            this.listBox.SelectedNode = parentNode;
         }
         else if (nextNode != null)
         {
            this.listBox.SelectedNode = nextNode;
         }
         base.RemoveButtonClick(sender, e);
      }

      /// <summary>
      /// Moves the selected folder one place up among its siblings in both the tree and its owner's
      /// Folders collection. It expects a selected node that has a parent, so it is not meant for
      /// the root.
      /// </summary>
      protected override void UpButtonClick(object sender, System.EventArgs e)
      {
         TreeNode parentNode = this.listBox.SelectedNode.Parent;
         ListItem parentObject = (ListItem)parentNode.Tag;
         ADXOLSolutionFolders parentCollection = null;
         
         if (parentObject.Value is ADXOLSolutionModule)
         {
            parentCollection = (parentObject.Value as ADXOLSolutionModule).Folders;
         }
         else if (parentObject.Value is ADXOLSolutionFolder)
         {
            parentCollection = (parentObject.Value as ADXOLSolutionFolder).Folders;
         }

         if (parentCollection != null && this.listBox.SelectedNode.PrevNode != null)
         {
            TreeNode prevNode = this.listBox.SelectedNode.PrevNode;
            ListItem item = (ListItem)prevNode.Tag;
            // The folder is placed at the previous sibling's position in the collection. It is not
            // moved when that sibling is absent from the collection (collIndex -1).
            int collIndex = parentCollection.IndexOf(item.Value as ADXOLSolutionFolder);
            if (collIndex > -1)
            {
               ADXOLSolutionFolder currentFolder = null;

               dirty = true;
               bool expanded = this.listBox.SelectedNode.IsExpanded;
               // Clone copies the node's subtree and Tag, so the folder keeps its children. The
               // clone replaces the original node, and the expanded state is restored afterwards.
               TreeNode newNode = this.listBox.SelectedNode.Clone() as TreeNode;
               ListItem nodeListItem = (ListItem)newNode.Tag;
               currentFolder = nodeListItem.Value as ADXOLSolutionFolder;
               this.listBox.SelectedNode.Remove();
               this.listBox.SelectedNode = null;
               parentCollection.Remove(currentFolder);
                              
               // Example: siblings A, B, C with C selected. Removing C leaves A, B; inserting at
               // B's index 1 gives A, C, B, and the collection is updated the same way.
               parentNode.Nodes.Insert(prevNode.Index, newNode);
               (parentCollection as IList).Insert(collIndex, currentFolder);
               this.listBox.SelectedNode = newNode;
               if (expanded)
               {
                  this.listBox.SelectedNode.ExpandAll();
               }
            }
         }
         base.UpButtonClick(sender, e);
      }

      /// <summary>
      /// Moves the selected folder down by lifting the next sibling above it; the selected node
      /// object itself stays in the tree.
      /// </summary>
      protected override void DownButtonClick(object sender, System.EventArgs e)
      {
         TreeNode parentNode = this.listBox.SelectedNode.Parent;
         ListItem parentObject = (ListItem)parentNode.Tag;
         ADXOLSolutionFolders parentCollection = null;
         if (parentObject.Value is ADXOLSolutionModule)
         {
            parentCollection = (parentObject.Value as ADXOLSolutionModule).Folders;
         }
         else if (parentObject.Value is ADXOLSolutionFolder)
         {
            parentCollection = (parentObject.Value as ADXOLSolutionFolder).Folders;
         }

         if (parentCollection != null && this.listBox.SelectedNode.NextNode != null)
         {
            TreeNode selectedNode = this.listBox.SelectedNode;
            ListItem item = (ListItem)selectedNode.Tag;
            int collIndex = parentCollection.IndexOf(item.Value as ADXOLSolutionFolder);
            if (collIndex > -1)
            {
               object currentFolder = null;

               dirty = true;
               // Example: siblings A, B, C with A selected. B is removed and re-inserted at A's
               // index 0, which gives B, A, C; A stays selected because its node is never
               // replaced.
               bool expanded = this.listBox.SelectedNode.NextNode.IsExpanded;
               TreeNode newNode = this.listBox.SelectedNode.NextNode.Clone() as TreeNode;
               ListItem nodeListItem = (ListItem)newNode.Tag;
               currentFolder = nodeListItem.Value;
               this.listBox.SelectedNode.NextNode.Remove();
               this.listBox.SelectedNode = null;
               (parentCollection as IList).Remove(currentFolder);
               parentNode.Nodes.Insert(selectedNode.Index, newNode);
               (parentCollection as IList).Insert(collIndex, currentFolder);
               this.listBox.SelectedNode = selectedNode;
               if (expanded)
               {
                  newNode.ExpandAll();
               }
            }
         }
         base.DownButtonClick(sender, e);
      }

      /// <summary>
      /// Outdents the selected folder: it leaves its parent folder and is inserted into that
      /// folder's parent directly after it. Here grandPaNode holds the node's parent and parentNode
      /// that parent's parent.
      /// </summary>
      protected override void LeftButtonClick(object sender, EventArgs e)
      {
        if (this.listBox.SelectedNode != null)
        {
            
            TreeNode curNode = this.listBox.SelectedNode;
            object curObject = ((ADXCustomTreeViewCollectionEditor.ListItem)(curNode.Tag)).Value;
            if (!(curObject is ADXOLSolutionModule))
            {
                TreeNode parentNode = null;
                TreeNode grandPaNode = curNode.Parent;
                if (grandPaNode != null)
                {
                    parentNode = grandPaNode.Parent;
                }
                // Both ancestors must be folders, so folders directly under the module, or one
                // level below it, are left where they are.
                if (grandPaNode != null && parentNode != null)
                {
                    ADXOLSolutionFolder grandSon = ((ADXCustomTreeViewCollectionEditor.ListItem)(grandPaNode.Tag)).Value as ADXOLSolutionFolder;
                    ADXOLSolutionFolder parent = ((ADXCustomTreeViewCollectionEditor.ListItem)(parentNode.Tag)).Value as ADXOLSolutionFolder;
                    if ((grandSon != null) && (parent != null))
                    {
                        dirty = true;
                        // Example: module, A, then A's children P and Q, with X under P.
                        // Outdenting X removes it from P and inserts it at P's index plus 1 in A,
                        // which gives P, X, Q.
                        int grandSonNodeIndex = grandPaNode.Index + 1;
                        ADXOLSolutionFolders grandSonCollection = grandSon.Folders;
                        ADXOLSolutionFolders parentCollection = parent.Folders;
                        grandPaNode.Nodes.Remove(curNode);
                        grandSonCollection.Remove(curObject as ADXOLSolutionFolder);
                        // The shrunk collection is set back through the Folders property
                        // descriptor as a copy, and the original collection is then cleared and
                        // disposed. The same pattern is used for the receiving folder below.
                        TypeDescriptor.GetProperties(grandSon)["Folders"].SetValue(grandSon, grandSonCollection.Copy());
                        grandSonCollection.Clear();
                        grandSonCollection.Dispose();
                        grandSonCollection = grandSon.Folders;
                        parentNode.Nodes.Insert(grandSonNodeIndex, curNode);
                        (parentCollection as IList).Insert(grandSonNodeIndex, curObject as ADXOLSolutionFolder);
                        TypeDescriptor.GetProperties(parent)["Folders"].SetValue(parent, parentCollection.Copy());
                        parentCollection.Clear();
                        parentCollection.Dispose();
                        this.listBox.SelectedNode = curNode;
                    }
                }                    
            }
        }
      }

      /// <summary>
      /// Indents the selected folder: it becomes the last child of its previous sibling. Here
      /// grandPaNode is the current parent and parentNode the previous sibling.
      /// </summary>
      protected override void RightButtonClick(object sender, EventArgs e)
      {
         if (this.listBox.SelectedNode != null)
         {

            TreeNode curNode = this.listBox.SelectedNode;
            object curObject = ((ADXCustomTreeViewCollectionEditor.ListItem)(curNode.Tag)).Value;
            if (!(curObject is ADXOLSolutionModule))
            {
               TreeNode parentNode = null;
               TreeNode grandPaNode = curNode.Parent;
               if (grandPaNode != null)
               {
                  parentNode = curNode.PrevNode;
               }
               // Both the current parent and the previous sibling must be folders, so top-level
               // folders under the module are not indented here.
               if (grandPaNode != null && parentNode != null)
               {
                  ADXOLSolutionFolder grandSon = ((ADXCustomTreeViewCollectionEditor.ListItem)(grandPaNode.Tag)).Value as ADXOLSolutionFolder;
                  ADXOLSolutionFolder parent = ((ADXCustomTreeViewCollectionEditor.ListItem)(parentNode.Tag)).Value as ADXOLSolutionFolder;
                  if ((grandSon != null) && (parent != null))
                  {
                     dirty = true;
                     ADXOLSolutionFolders grandSonCollection = grandSon.Folders;
                     ADXOLSolutionFolders parentCollection = parent.Folders;
                     // The insert position is the sibling's current child count, which appends the
                     // folder. For example, a sibling with two subfolders receives it at index 2.
                     int parentNodeIndex = parentCollection.Count ;
                     grandPaNode.Nodes.Remove(curNode);
                     grandSonCollection.Remove(curObject as ADXOLSolutionFolder);
                     TypeDescriptor.GetProperties(grandSon)["Folders"].SetValue(grandSon, grandSonCollection.Copy());
                     grandSonCollection.Clear();
                     grandSonCollection.Dispose();
                     grandSonCollection = grandSon.Folders;
                     parentNode.Nodes.Insert(parentNodeIndex, curNode);
                     (parentCollection as IList).Insert(parentNodeIndex, curObject as ADXOLSolutionFolder);
                     TypeDescriptor.GetProperties(parent)["Folders"].SetValue(parent, parentCollection.Copy());
                     parentCollection.Clear();
                     parentCollection.Dispose();
                     this.listBox.SelectedNode = curNode;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Reacts to designer property changes. It marks the session dirty when the changed component
      /// was loaded into the tree, then updates the selected node's icon or text to match the
      /// changed folder property.
      /// </summary>
      protected override void ComponentChanged(ComponentChangedEventArgs e)
      {
         if (!dirty)
         {
            foreach (object component in originalItems)
            {
               if (component == e.Component)
               {
                  dirty = true;
                  break;
               }
            }
         }
         if (e.Component is ADXOLSolutionFolder)
         {
            ADXOLSolutionFolder folder = e.Component as ADXOLSolutionFolder;
            if (folder != null)
            {
               // Assigning a new ImageList applies the folder's transparent color to it, and
               // clears any set Image index so the icon reverts to the folder type.
               if (Utilities.CompareADXStrings(e.Member.Name, "ImageList"))
               {
                  if (folder.ImageList != null)
                  {
                     folder.ImageList.TransparentColor = folder.ImageTransparentColor;
                  }
                  if (folder.Image > -1)
                  {
                     folder.Image = -1;
                     SetImageAccordingFolderType(listBox.SelectedNode, folder);
                  }
               }

               if (Utilities.CompareADXStrings(e.Member.Name, "Image"))
               {

                  // Image values are ints. A change to a negative value from a non-negative one
                  // restores the type icon; a negative-to-negative change does nothing.
                  int iVal = (int)e.NewValue;
                  int iOldVal = (int)e.OldValue;
                  if (iVal < 0)
                  {
                     if (iOldVal > -1)
                     {
                        SetImageAccordingFolderType(listBox.SelectedNode, folder);
                     }
                  }
                  else
                  {
                     if (folder.ImageList != null)
                     {
                        // A folder's own ImageList wins over the designer root's list, and the
                        // picture is cached by key exactly as in SetImage.
                        string Key = folder.ImageList.Images.Keys[iVal];
                        if (!Utilities.IsNullOrEmpty(Key) && imageList1.Images.Keys.Contains(Key))
                        {
                           listBox.SelectedNode.ImageIndex = imageList1.Images.IndexOfKey(Key);
                           listBox.SelectedNode.SelectedImageIndex = imageList1.Images.IndexOfKey(Key);
                        }
                        else
                        {
                           imageList1.Images.Add(Key, folder.ImageList.Images[iVal]);
                           listBox.SelectedNode.ImageIndex = imageList1.Images.Count - 1;
                           listBox.SelectedNode.SelectedImageIndex = imageList1.Images.Count - 1;
                        }
                     }
                     else
                     {
                        // Without a folder ImageList, the index is resolved against the designer
                        // root's "Images" list; if neither list exists, the node icon is left
                        // unchanged.
                        ImageList imageListTopForm = null;
                        IDesignerHost host = this.Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
                        if (host != null)
                        {
                           PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(host.RootComponent);
                           PropertyDescriptor pd = properties.Find("Images", false);
                           if (pd != null)
                           {
                              imageListTopForm = pd.GetValue(host.RootComponent) as ImageList;
                              if (imageListTopForm != null)
                              {
                                 string Key = imageListTopForm.Images.Keys[iVal];
                                 if (!Utilities.IsNullOrEmpty(Key) && imageList1.Images.Keys.Contains(Key))
                                 {
                                    listBox.SelectedNode.ImageIndex = imageList1.Images.IndexOfKey(Key);
                                    listBox.SelectedNode.SelectedImageIndex = imageList1.Images.IndexOfKey(Key);
                                 }
                                 else
                                 {
                                    imageList1.Images.Add(Key, imageListTopForm.Images[iVal]);
                                    listBox.SelectedNode.ImageIndex = imageList1.Images.Count - 1;
                                    listBox.SelectedNode.SelectedImageIndex = imageList1.Images.Count - 1;
                                 }
                              }
                           }
                        }
                     }
                  }
               }
               // Keeps the folder's ImageList transparent color in step with the edited property.
               if (Utilities.CompareADXStrings(e.Member.Name, "ImageTransparentColor"))
               {
                  if (folder.ImageList != null)
                  {
                     folder.ImageList.TransparentColor = (Color)e.NewValue;
                  }
               }
               // The tree label follows FolderName as soon as it changes.
               if (Utilities.CompareADXStrings(e.Member.Name, "FolderName"))
               {
                  listBox.SelectedNode.Text = e.NewValue as string;
               }
               if (Utilities.CompareADXStrings(e.Member.Name, "FolderType"))
               {
                  ImageList imageListTopForm = null;
                  IDesignerHost host = this.Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
                  if (host != null)
                  {
                     PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(host.RootComponent);
                     PropertyDescriptor pd = properties.Find("Images", false);
                     if (pd != null)
                     {
                        imageListTopForm = pd.GetValue(host.RootComponent) as ImageList;
                     }
                  }
                  // Because && binds tighter than ||, the type icon is applied when no image list
                  // is available at all, or whenever the folder's Image is negative.
                  if (folder.ImageList == null && imageListTopForm == null || folder.Image < 0)
                  {
                     listBox.SelectedNode.ImageIndex = this.GetImageIndexAccordingFolderType((ADXOLSolutionFolderType)e.NewValue);
                     listBox.SelectedNode.SelectedImageIndex = this.GetImageIndexAccordingFolderType((ADXOLSolutionFolderType)e.NewValue);
                  }
               }
            }    
         }
      }

      /// <summary>
      /// Sets both the normal and the selected icon of the node from the folder's type.
      /// </summary>
      private void SetImageAccordingFolderType(TreeNode node, ADXOLSolutionFolder folder)
      {
          node.ImageIndex = this.GetImageIndexAccordingFolderType(folder.FolderType);
          node.SelectedImageIndex = this.GetImageIndexAccordingFolderType(folder.FolderType);
      }

      /// <summary>
      /// Toolbar clicks handle only the "remove" tag and Type tags; other string tags do nothing
      /// here.
      /// </summary>
      private void controlToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
      {
         if (e.ClickedItem.Tag is string)
         {
            if (Utilities.CompareADXStrings((string)e.ClickedItem.Tag,"remove"))
            {
               this.RemoveButtonClick(e.ClickedItem, EventArgs.Empty);
            }
         }
         else if (e.ClickedItem.Tag is Type)
         {
            this.CreateAndAddInstance(e.ClickedItem.Tag as Type);
         }
      }

      /// <summary>
      /// Builds and appends a tree node for a newly created component. A folder with an empty
      /// FolderName receives its site name, both as FolderName and as the node text.
      /// </summary>
      private TreeNode AddInstance(TreeNodeCollection nodes, Component control)
      {
         ListItem item =
             new ListItem(control);
         TreeNode node = new TreeNode();
         node.Tag = item;
         node.ImageIndex = this.SetImage(control);
         node.SelectedImageIndex = node.ImageIndex;
         if (control is ADXOLSolutionFolder)
         {
            string Name = (control as ADXOLSolutionFolder).FolderName;
            if (Name != string.Empty)
            {
                node.Text = Name;
            }
            else
            {
                (control as ADXOLSolutionFolder).FolderName = control.Site.Name;
                node.Text = control.Site.Name;
            }
         }
         nodes.Add(node);
         return node;
      }

      /// <summary>
      /// Creates a new component of the given type as a child of the selected node, adds it to that
      /// node's Folders collection, adds its tree node and refreshes the top-level Items. Any
      /// exception is shown through DisplayError instead of being propagated.
      /// </summary>
      private void CreateAndAddInstance(Type type)
      {
         Component control = null;
         ADXOLSolutionFolders parentCollection=null;
         object parent = null;
         object parentItem = null;
         TreeNode parentNode = null;
         TreeNode node = null;
         try
         {
            if (listBox.SelectedNode != null)
            {
                parentNode = listBox.SelectedNode.Parent;
                if (parentNode!=null)
                {
                    parent = ((ADXCustomTreeViewCollectionEditor.ListItem)(parentNode.Tag)).Value;
                }
                parentItem = ((ADXCustomTreeViewCollectionEditor.ListItem)(listBox.SelectedNode.Tag)).Value;
            }
            // Nothing is created when no node is selected.
            if (parentItem!=null)
            {
               control = CreateInstance(type) as Component;
               
               if (control != null)
               {
                   dirty = true;
                   if (createdItems == null)
                   {
                       createdItems = new ArrayList();
                   }

                   string PropertyName=string.Empty;
                   if (parentItem is ADXOLSolutionModule)
                   {
                       PropertyName = "Folders";
                       parentCollection = (parentItem as ADXOLSolutionModule).Folders;
                   }
                   else if (parentItem is ADXOLSolutionFolder)
                   {
                       PropertyName = "Folders";
                       parentCollection = (parentItem as ADXOLSolutionFolder).Folders;
                   }
                   
                   if (parentCollection != null)
                   {
                       parentCollection.Add(control as ADXOLSolutionFolder);
                       // parent is null only when the root module node is selected. In that case
                       // the module's collection is changed in place and written back through
                       // Items below; for a folder, the collection is replaced through its
                       // property descriptor.
                       if (parent != null)
                       {
                           TypeDescriptor.GetProperties(parentItem)[PropertyName].SetValue(parentItem, parentCollection.Copy());
                           parentCollection.Clear();
                           parentCollection.Dispose();
                       }

                       try
                       {
                           listBox.BeginUpdate();
                           node = AddInstance(listBox.SelectedNode.Nodes, control); 
                           // Only folders added directly under the edited module go into
                           // createdItems, which RemoveButtonClick uses to destroy them without
                           // the CanRemoveInstance check.
                           if (this.Context.Instance.Equals(parentItem))
                               this.createdItems.Add(control);
                       }
                       finally
                       {
                           listBox.EndUpdate();
                       }   
                   }

                 // Selection stays on the node under which the folder was added, and that node is
                 // expanded to show the new child.
                 node.Parent.Expand();
                 this.listBox.SelectedNode = node.Parent;
                 this.listBox.Invalidate();
                 // Items always mirrors the root's direct children after an add.
                 object[] newItems = new object[this.listBox.Nodes[0].Nodes.Count];
                 for (int i = 0; i < newItems.Length; i++)
                 {
                     newItems[i] = ((ADXCustomTreeViewCollectionEditor.ListItem)(listBox.Nodes[0].Nodes[i].Tag)).Value;
                 }
                 this.Items = newItems;
                 UpdateEnabled();
               }
            }
            
         }
         catch (Exception ex)
         {
            DisplayError(ex);
         }
      }

      /// <summary>
      /// Hands the base editor the same cache that the tree nodes index into.
      /// </summary>
      protected override ImageList GetImages()
      {
         return this.imageList1;
      }

      /// <summary>
      /// Allows a move only when the dragged item is a folder and the target node holds a folder,
      /// so nothing can be dropped onto the module root here.
      /// </summary>
      protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
      {
        object drag = ((ListItem)dragNode.Tag).Value;

        if (!(drag is ADXOLSolutionModule))
        {
            object dropVal = ((ListItem)dropNode.Tag).Value;
            if (dropVal is ADXOLSolutionFolder)
            {
                e.Effect = DragDropEffects.Move;
            }
        }
      }

      /// <summary>
      /// Moves the dragged folder from its current owner to the end of the drop folder's Folders
      /// collection, updating the tree nodes alongside.
      /// </summary>
      protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
      {
        dirty = true;
        object drag = ((ListItem)dragNode.Tag).Value;
        TreeNode dragParentNode = dragNode.Parent;
        ADXOLSolutionFolder dragFolder = ((ListItem)dragParentNode.Tag).Value as ADXOLSolutionFolder;
        ADXOLSolutionFolders dragCollection = null;

        if (drag is ADXOLSolutionFolder)
        {
            if (dragFolder != null)
                dragCollection = dragFolder.Folders;
            else if (((ListItem)dragParentNode.Tag).Value is ADXOLSolutionModule)
                dragCollection = (((ListItem)dragParentNode.Tag).Value as ADXOLSolutionModule).Folders;
        }

        // The node and the component are detached first. A folder dragged from the module's top
        // level is written back by rebuilding Items, and one dragged from a folder by replacing
        // that folder's Folders through its property descriptor.
        dragParentNode.Nodes.Remove(dragNode);
        dragCollection.Remove(drag as ADXOLSolutionFolder);
        if (dragFolder == null)
        {
            object[] newItems = new object[this.listBox.Nodes[0].Nodes.Count];
            for (int i = 0; i < newItems.Length; i++)
            {
                newItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
            }
            this.Items = newItems;
        }
        
        if (dragFolder != null)
        {
            TypeDescriptor.GetProperties(dragFolder)["Folders"].SetValue(dragFolder, dragCollection.Copy());
            dragCollection.Clear();
            dragCollection.Dispose();
            dragCollection = dragFolder.Folders;
        }

        // The folder is appended as the drop folder's last child, in both the tree and the
        // collection.
        ADXOLSolutionFolder dropFolder = ((ListItem)dropNode.Tag).Value as ADXOLSolutionFolder;
        if (dropFolder != null)
        {
            ADXOLSolutionFolders dropCollection = dropFolder.Folders;
            dropNode.Nodes.Add(dragNode);
            dropCollection.Add(drag as ADXOLSolutionFolder);
            ADXOLSolutionFolder dropParent = ((ListItem)dropNode.Tag).Value as ADXOLSolutionFolder;
            if (dropNode != null)
            {
                // The enlarged collection is written back as a copy through the Folders property
                // descriptor, and the original is then cleared and disposed.
                ADXOLSolutionFolders parentCollection = dropParent.Folders;
                TypeDescriptor.GetProperties(dropParent)["Folders"].SetValue(dropParent, parentCollection.Copy());
                parentCollection.Clear();
                parentCollection.Dispose();
            }

        }
      }

   }
}
