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
			presentationLayer = DesignerImpl;
			if (presentationLayer != null)
				presentationLayer.CreateView();
		}

		private TreeNode FindNode(TreeNodeCollection nodes, int id)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Tag is int && (int)n.Tag == id)
					return n;
				TreeNode found = FindNode(n.Nodes, id);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>A control the manager was told of: a node at the top of the tree until it gets a parent.</summary>
		internal virtual void AddControl(ControlInfo control)
		{
			if (Tree != null)
				Tree.Nodes.Add(new TreeNode(control.TypeName) { Tag = control.Id });
			if (presentationLayer != null)
				presentationLayer.AddControlView(control.TypeName, control.Id);
		}

		internal virtual void DeleteControl(ControlInfo control)
		{
			TreeNode node = Tree == null ? null : FindNode(Tree.Nodes, control.Id);
			if (node != null)
				node.Remove();
			if (presentationLayer != null)
				presentationLayer.DeleteControlView(control.Id, control.ParentId);
		}

		internal virtual void SetParent(ControlInfo parent, ControlInfo control, int index, bool move)
		{
			if (Tree != null)
			{
				TreeNode node = FindNode(Tree.Nodes, control.Id);
				TreeNode parentNode = parent == null ? null : FindNode(Tree.Nodes, parent.Id);
				if (node != null)
				{
					node.Remove();
					TreeNodeCollection target = parentNode == null ? Tree.Nodes : parentNode.Nodes;
					target.Insert(Math.Max(0, Math.Min(index, target.Count)), node);
				}
			}
			if (presentationLayer != null && parent != null)
				presentationLayer.SetParentControlView(parent.Id, control.Id, index, string.Empty);
		}

		/// <summary>A control's property changed: Caption is the text of its node.</summary>
		internal virtual void UpdateControlProperty(ControlInfo control, string propName, object value, bool reset)
		{
			if (Tree != null && propName == "Caption")
			{
				TreeNode node = FindNode(Tree.Nodes, control.Id);
				if (node != null)
					node.Text = Convert.ToString(value);
			}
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
			if (Tree != null)
			{
				TreeNode node = FindNode(Tree.Nodes, control.Id);
				if (node != null)
					Tree.SelectedNode = node;
			}
			if (presentationLayer != null)
				presentationLayer.SelectControlView(control.Id, collectionName, itemIndex);
		}

		/// <summary>The preview was resized to width x height.</summary>
		internal virtual void DoBarResize(int width, int height)
		{
		}

		/// <summary>The preview selected the control with id controlID: the manager selects its component.</summary>
		internal virtual void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
		{
			int id;
			if (designerPane != null && int.TryParse(controlID, out id))
				designerPane.DoOnSelect(id, mode);
		}

		internal virtual void DoDefaultAction()
		{
		}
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
