using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObroVik.Design
{
	public delegate void OnCreateDelegate(string controlType, int parentId, object collection);
	public delegate void OnRemoveDelegate(int controlId);
	public delegate void OnChangeParentDelegate(int oldParentId, int controlId, string oldCollectionName, int newParentId, string newCollectionName, int index);
	public delegate void OnSelectDelegate(int controlId, string collectionName, int itemIndex, SelectionTypes mode);
	public delegate void OnShowPropertiesDelegate(int controlId);
	public delegate void OnDefaultActionDelegate(int controlId);
	public delegate void OnBeforeStateChangeDelegate(DesignerPaneManager.DPState newState);

	/// <summary>
	/// The base of the in-place designer panes the pane manager shows under Visual Studio's
	/// designer. A pane class registers itself for the component type names it designs; the
	/// manager asks for one by the selected component's type name and then keeps it told of the
	/// component's controls (ControlInfo), which the pane shows as a tree.
	/// </summary>
	internal class DesignerPaneBase : Control
	{
		private static readonly Dictionary<string, Type> panes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The panes of the components, by the components' type names.</summary>
		static DesignerPaneBase()
		{
			foreach (string bar in new[] { "ADXCommandBar", "ADXOlExplorerCommandBar", "ADXOlInspectorCommandBar" })
				RegisterDesigner(bar, typeof(CommandBarPane));
			foreach (string menu in new[] { "ADXMainMenu", "ADXOlExplorerMainMenu", "ADXOlInspectorMainMenu" })
				RegisterDesigner(menu, typeof(MainMenuPane));
			RegisterDesigner("ADXContextMenu", typeof(ContextMenuPane));
			RegisterDesigner("ADXRibbonTab", typeof(RibbonTabPane));
			RegisterDesigner("ADXExcelFunctionCategory", typeof(XLLFunctionPane));
			RegisterDesigner("ADXBackstageView", typeof(BackstagePane));
			RegisterDesigner("ADXRibbonContextMenu", typeof(RibbonContextMenuPane));
			RegisterDesigner("ADXRibbonOfficeMenu", typeof(RibbonOfficeMenuPane));
			RegisterDesigner("ADXRibbonQuickAccessToolbar", typeof(RibbonQATPane));
		}
		protected DesignerPaneManager designerPane;
		private PresentationLayer presentationLayer;

		/// <summary>Makes paneType the pane of the components whose type name is typeName.</summary>
		internal static void RegisterDesigner(string typeName, Type paneType)
		{
			panes[typeName] = paneType;
		}

		/// <summary>A new pane for the type name, or null when no pane designs it.</summary>
		internal static DesignerPaneBase GetDesignerByTypeName(string typeName)
		{
			Type t;
			if (typeName == null || !panes.TryGetValue(typeName, out t))
				return null;
			return (DesignerPaneBase)Activator.CreateInstance(t);
		}

		/// <summary>Tears the pane's preview down; a complete close disposes the pane too.</summary>
		internal static void DestroyDesignerView(DesignerPaneBase pane, bool complete)
		{
			DestroyPresentationLayer(pane);
			if (complete)
			{
				if (pane.Parent != null)
					pane.Parent.Controls.Remove(pane);
				pane.Dispose();
			}
		}

		internal static void DestroyPresentationLayer(DesignerPaneBase pane)
		{
			if (pane.presentationLayer != null)
			{
				pane.presentationLayer.DestroyView();
				pane.presentationLayer = null;
			}
		}

		public virtual string DesignerName
		{
			get { return GetType().Name; }
		}

		public DesignerPaneManager DesignerPane
		{
			get { return designerPane; }
		}

		/// <summary>The preview the pane draws its component in; null for none.</summary>
		protected virtual PresentationLayer DesignerImpl
		{
			get { return null; }
		}

		public virtual TreeView Tree
		{
			get { return null; }
		}

		protected virtual ImageList ImageList
		{
			get { return null; }
		}

		public virtual void InitializePane(DesignerPaneManager designerPane)
		{
			this.designerPane = designerPane;
			CreateUIElements();
			presentationLayer = DesignerImpl;
			try
			{
				if (presentationLayer != null)
					presentationLayer.CreateView();
			}
			catch (NotImplementedException)
			{
				// The previews are COM servers found by ProgID; where ProgIDs can't be looked up
				// at all (Mono), the pane is shown without a preview, as when none is registered.
				presentationLayer = null;
			}
		}

		#region Tree of the controls
		/// <summary>Set while the pane changes the tree itself, so that its own changes are not taken for the user's.</summary>
		protected bool lockUpdates;
		/// <summary>Set when a drag starts, so that the drop's selection goes through.</summary>
		protected bool firstStartDragDrop;
		/// <summary>The node being dragged, and where a drop or a move puts it.</summary>
		protected TreeNode srcNode;
		protected TreeNode destNode;
		protected int destIndex;
		/// <summary>Renderers in Visual Studio's colours for the tool strip and the context menu; null for the default ones.</summary>
		protected object vsToolRenderer;
		protected object vsCTXRenderer;

		internal Color ColorTitleText
		{
			get { return SystemColors.ControlText; }
		}

		private ControlInfo Info(int id)
		{
			return designerPane == null || designerPane.ControlList == null ? null : designerPane.ControlList[id] as ControlInfo;
		}

		/// <summary>The id of the control a node shows; 0 for none.</summary>
		protected int GetControlInfoKey(TreeNode node)
		{
			return node != null && node.Tag is int ? (int)node.Tag : 0;
		}

		internal string GetControlTypeName(int id)
		{
			ControlInfo info = Info(id);
			return info == null ? string.Empty : info.TypeName;
		}

		protected string GetControlTypeName(TreeNode node)
		{
			return GetControlTypeName(GetControlInfoKey(node));
		}

		/// <summary>The type name of a control given by its id or its node.</summary>
		protected string GetControlTypeName(object control)
		{
			if (control is TreeNode)
				return GetControlTypeName((TreeNode)control);
			return control is int ? GetControlTypeName((int)control) : string.Empty;
		}

		/// <summary>True when the control with id may hold a control of typeName.</summary>
		protected bool IsControlAllowed(int id, string typeName)
		{
			ControlInfo info = Info(id);
			return info != null && info.IsTypeSupported(typeName);
		}

		/// <summary>True when the control with id holds as many controls as it may.</summary>
		protected bool IsExceededControlsCount(int id)
		{
			ControlInfo info = Info(id);
			return info != null && info.ControlsRestricted > 0 && info.Controls.Count >= info.ControlsRestricted;
		}

		/// <summary>The key of a control in the manager's list: its id, or for a collection of its owner (which has no id) its hash code.</summary>
		private static int Key(ControlInfo control)
		{
			return control.IsCollectionItem ? control.GetHashCode() : control.Id;
		}

		/// <summary>A control the manager was told of: a node at the top of the tree until it gets a parent.</summary>
		internal virtual void AddControl(ControlInfo control)
		{
			TreeNode node = new TreeNode(control.TypeName) { Tag = Key(control) };
			node.ImageIndex = node.SelectedImageIndex = Math.Max(0, SetImage(control.TypeName));
			control.Node = node;
			if (Tree != null)
			{
				lockUpdates = true;
				try { Tree.Nodes.Add(node); }
				finally { lockUpdates = false; }
			}
			if (presentationLayer != null && !control.IsCollectionItem)
				presentationLayer.AddControlView(control.TypeName, control.Id);
		}

		internal virtual void DeleteControl(ControlInfo control)
		{
			lockUpdates = true;
			try
			{
				if (control.Node != null)
					control.Node.Remove();
			}
			finally { lockUpdates = false; }
			if (presentationLayer != null)
				presentationLayer.DeleteControlView(control.Id, control.ParentId);
		}

		internal virtual void SetParent(ControlInfo parent, ControlInfo control, int index, bool move)
		{
			TreeNode node = control.Node;
			if (node != null && Tree != null)
			{
				lockUpdates = true;
				try
				{
					node.Remove();
					TreeNodeCollection target = parent == null || parent.Node == null ? Tree.Nodes : parent.Node.Nodes;
					target.Insert(index < 0 || index > target.Count ? target.Count : index, node);
				}
				finally { lockUpdates = false; }
			}
			// The preview holds a collection's controls under the collection's owner, by the collection's name.
			if (presentationLayer != null && parent != null && !control.IsCollectionItem)
			{
				if (parent.IsCollectionItem)
					presentationLayer.SetParentControlView(parent.ParentId, control.Id, index, parent.TypeName);
				else
					presentationLayer.SetParentControlView(parent.Id, control.Id, index, parent.DefaultCollectionName);
			}
		}

		/// <summary>A control's property changed: Caption is the text of its node.</summary>
		internal virtual void UpdateControlProperty(ControlInfo control, string propName, object value, bool reset)
		{
			ControlInfo info = Info(control.Id) ?? control;
			if (info.Node != null && propName == "Caption")
				info.Node.Text = Convert.ToString(value);
			if (presentationLayer != null)
				presentationLayer.UpdateControlPropertyView(control.Id, propName, value);
		}

		internal virtual void BeginUpdate(ControlInfo control)
		{
			if (Tree != null)
				Tree.BeginUpdate();
			if (presentationLayer != null)
				presentationLayer.BeginUpdateView(control == null ? 0 : control.Id);
		}

		internal virtual void EndUpdate(ControlInfo control)
		{
			if (Tree != null)
			{
				Tree.EndUpdate();
				Tree.ExpandAll();
			}
			if (presentationLayer != null)
				presentationLayer.EndUpdateView(control == null ? 0 : control.Id);
		}

		internal virtual void SelectControl(ControlInfo control, string collectionName, int itemIndex)
		{
			if (Tree != null && control.Node != null)
			{
				lockUpdates = true;
				try { Tree.SelectedNode = control.Node; }
				finally { lockUpdates = false; }
				UpdateUI(control.TypeName, SelectionTypes.Replace);
			}
			if (presentationLayer != null)
				presentationLayer.SelectControlView(control.Id, collectionName, itemIndex);
		}

		/// <summary>The user selected a node: its component is selected and the commands follow its type.</summary>
		protected void SelectiontChanged(TreeNode node)
		{
			int id = GetControlInfoKey(node);
			UpdateUI(GetControlTypeName(id), SelectionTypes.Replace);
			if (designerPane != null && id != 0)
				designerPane.DoOnSelect(id, SelectionTypes.Replace);
			if (presentationLayer != null && id != 0)
				presentationLayer.SelectControlView(id, string.Empty, -1);
		}

		/// <summary>The preview selected a control (an item of its collection when index is not -1).</summary>
		protected void SelectiontChanged(int id, string collectionName, int index, SelectionTypes mode)
		{
			ControlInfo info = Info(id);
			if (info == null)
				return;
			if (Tree != null && info.Node != null)
			{
				lockUpdates = true;
				try { Tree.SelectedNode = info.Node; }
				finally { lockUpdates = false; }
			}
			UpdateUI(info.TypeName, mode);
			if (designerPane != null)
			{
				if (index >= 0)
					designerPane.DoOnItemSelect(id, collectionName, index, mode);
				else
					designerPane.DoOnSelect(id, mode);
			}
		}

		/// <summary>
		/// Runs a command of the tool strip or the context menu: the name of a control type adds
		/// one to the selected control (or to its parent), and Delete, Move Up, Move Down,
		/// Properties, DefaultAction and DragDrop (to destNode at destIndex) act on the selected one.
		/// </summary>
		internal void ProcessToolClick(string command)
		{
			if (designerPane == null || Tree == null)
				return;
			TreeNode selected = command == "DragDrop" ? srcNode : Tree.SelectedNode;
			int id = GetControlInfoKey(selected);
			switch (command)
			{
				case "Delete":
					if (id != 0)
						designerPane.DoOnRemove(id);
					break;
				case "Move Up":
					if (selected != null && selected.Parent != null && selected.Index > 0)
						designerPane.DoOnChangeParent(id, GetControlInfoKey(selected.Parent), selected.Index - 1);
					break;
				case "Move Down":
					if (selected != null && selected.Parent != null && selected.Index < selected.Parent.Nodes.Count - 1)
						designerPane.DoOnChangeParent(id, GetControlInfoKey(selected.Parent), selected.Index + 1);
					break;
				case "Properties":
					if (id != 0)
						designerPane.DoOnShowProperties(id);
					break;
				case "DefaultAction":
					if (id != 0)
						designerPane.DoOnDefaultAction(id);
					break;
				case "DragDrop":
					if (id != 0 && destNode != null)
						designerPane.DoOnChangeParent(id, GetControlInfoKey(destNode), destIndex);
					break;
				default:
					if (id != 0)
					{
						string type = GetControlTypeName(id);
						int parent = TakeParentWhenAdding() && selected.Parent != null && !IsControlAllowed(id, command) ? GetControlInfoKey(selected.Parent) : id;
						designerPane.DoOnCreate(GetTypeNamespace() + command, parent);
					}
					break;
			}
		}
		#endregion

		#region Keys, mouse and drag and drop
		protected void ArrowKeyDown(PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				ProcessToolClick("Delete");
			else if (e.KeyCode == Keys.Enter)
				ProcessToolClick("DefaultAction");
		}

		protected void DoMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && Tree != null && Tree.ContextMenuStrip != null && Tree.SelectedNode != null)
				Tree.ContextMenuStrip.Show(Tree, e.Location);
		}

		protected void DoItemDrag(object sender, ItemDragEventArgs e)
		{
			srcNode = e.Item as TreeNode;
			ControlInfo info = Info(GetControlInfoKey(srcNode));
			if (info == null || !info.IsMovable || srcNode.Parent == null)
				return;
			firstStartDragDrop = true;
			Tree.DoDragDrop(srcNode, DragDropEffects.Move);
		}

		protected void DoDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		/// <summary>Over a node that is not the dragged one or under it, the pane decides the effect.</summary>
		protected void DoDragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			TreeNode drop = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)));
			if (drop == null || srcNode == null)
				return;
			for (TreeNode n = drop; n != null; n = n.Parent)
				if (n == srcNode)
					return;
			DragOverCondition(drop, e);
		}

		protected void DoDragLeave(object sender, EventArgs e)
		{
		}

		protected void DoDragDrop(object sender, DragEventArgs e)
		{
			TreeNode drop = Tree.GetNodeAt(Tree.PointToClient(new Point(e.X, e.Y)));
			if (drop != null && srcNode != null)
				DragDropCondition(drop, e);
			srcNode = null;
		}

		protected void DoGiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			e.UseDefaultCursors = true;
		}

		/// <summary>The rows of the tree follow its font.</summary>
		protected void AdjustListBoxItemHeight()
		{
			if (Tree != null)
				Tree.ItemHeight = Math.Max(18, Tree.Font.Height + 4);
		}

		protected void SaveSplitterPosition()
		{
		}
		#endregion

		/// <summary>The preview was resized to width x height.</summary>
		internal virtual void DoBarResize(int width, int height)
		{
		}

		/// <summary>The preview selected the control with id controlID: the manager selects its component.</summary>
		internal virtual void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
		{
			int id;
			if (int.TryParse(controlID, out id))
				SelectiontChanged(id, collectionName, index, mode);
		}

		internal virtual void DoDefaultAction()
		{
		}

		protected virtual void CreateUIElements() { }
		protected virtual void UpdateUI(string typeName, SelectionTypes mode) { }
		/// <summary>The place of the picture of typeName in the pane's image list.</summary>
		protected virtual int SetImage(string typeName) { return 0; }
		protected virtual void DragOverCondition(TreeNode dropNode, DragEventArgs e) { }
		protected virtual void DragDropCondition(TreeNode dropNode, DragEventArgs e) { }
		protected virtual void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e) { }
		/// <summary>The namespace of the control types the pane adds.</summary>
		protected virtual string GetTypeNamespace() { return "ObroVik.MSO."; }
		/// <summary>True when an added control goes to the selected control's parent if the selected one can't hold it.</summary>
		protected virtual bool TakeParentWhenAdding() { return false; }
	}

	/// <summary>The button at the right of the pane manager's header: an arrow that collapses or expands the pane.</summary>
	internal class TopHeader : Label
	{
		private static Image Arrow(bool down, bool hot)
		{
			Bitmap b = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				if (hot)
					g.FillRectangle(SystemBrushes.ControlLight, 0, 0, 16, 16);
				Point[] p = down
					? new[] { new Point(4, 6), new Point(12, 6), new Point(8, 11) }
					: new[] { new Point(4, 10), new Point(12, 10), new Point(8, 5) };
				g.FillPolygon(SystemBrushes.ControlText, p);
			}
			return b;
		}

		public readonly Image NormalArrowDown = Arrow(true, false);
		public readonly Image NormalArrowDownHot = Arrow(true, true);
		public readonly Image NormalArrowUp = Arrow(false, false);
		public readonly Image NormalArrowUpHot = Arrow(false, true);
	}
}
