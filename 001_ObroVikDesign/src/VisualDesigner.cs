using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design
{
	/// <summary>
	/// The view of a module's root designer: the designer surface (the tool bar of "add" commands,
	/// Visual Studio's own component view, the help panel) with the in-place designer pane manager
	/// at its bottom. When a component is selected whose type has a pane, the pane is opened and
	/// told of the component's controls; the pane's edits come back through the manager's events.
	/// </summary>
	internal class VisualDesigner : IDisposable
	{
		private readonly IOleServiceProvider services;
		private DesignerSurface view;
		private DesignerPaneManager paneManager;
		private IDesignerHost host;
		private ISelectionService selection;
		private IComponent designed;
		private readonly Dictionary<int, IComponent> ids = new Dictionary<int, IComponent>();
		private int nextId = 1;

		public VisualDesigner(IOleServiceProvider services)
		{
			this.services = services;
		}

		/// <summary>The root designer the view belongs to.</summary>
		public object RootDesigner { get; private set; }

		public Control View
		{
			get { return view; }
		}

		public bool IsHelpPanelVisible
		{
			get { return view != null && view.IsHelpPanelVisible; }
			set { if (view != null) view.IsHelpPanelVisible = value; }
		}

		/// <summary>Builds the view around vsDesigner, Visual Studio's view of the root component.</summary>
		public void Initialize(object rootDesigner, Control vsDesigner, IDesignerHost host, string windowName, bool bottomDesigner, bool topPanel)
		{
			RootDesigner = rootDesigner;
			this.host = host;
			string dteVersion = "8.0";
			EnvDTE.DTE dte = host == null ? null : host.GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
			if (dte != null)
				dteVersion = dte.Version;
			view = new DesignerSurface(this, services, host, vsDesigner, windowName, dteVersion);
			selection = host == null ? null : host.GetService(typeof(ISelectionService)) as ISelectionService;
			if (bottomDesigner)
			{
				paneManager = new DesignerPaneManager(dteVersion, vsDesigner, services, selection, view.BottomUISplitter, vsDesigner.BackColor);
				paneManager.OnSelect += PaneSelect;
				paneManager.OnRemove += PaneRemove;
				paneManager.OnShowProperties += PaneSelectOne;
				paneManager.OnDefaultAction += PaneSelectOne;
				view.AddBottomInplaceManager(paneManager);
			}
			view.BottomDesignerVisibility = bottomDesigner;
			view.TopPanelVisibility = topPanel;
			if (selection != null)
				selection.SelectionChanged += SelectionChanged;
		}

		private void SelectionChanged(object sender, EventArgs e)
		{
			RefreshActiveDesigner();
		}

		/// <summary>Opens the pane of the selected component, or closes the pane when it has none.</summary>
		public void RefreshActiveDesigner()
		{
			if (paneManager == null || selection == null)
				return;
			IComponent component = selection.PrimarySelection as IComponent;
			if (component == designed && component != null)
				return;
			if (component != null && ids.ContainsValue(component))
				return;
			paneManager.CloseDesigner(true);
			ids.Clear();
			designed = null;
			if (component == null || DesignerPaneBase.GetDesignerByTypeName(component.GetType().Name) == null)
			{
				paneManager.SetHeaderText(component == null || component.Site == null ? string.Empty : component.Site.Name, false);
				return;
			}
			designed = component;
			paneManager.SetHeaderText(component.Site == null ? string.Empty : component.Site.Name, true);
			paneManager.OpenDesigner(component.GetType().Name);
			paneManager.BeginUpdate(0);
			try
			{
				AddTree(component, 0, string.Empty);
			}
			finally
			{
				paneManager.EndUpdate(0);
			}
		}

		/// <summary>Tells the manager of component and, under it, of every control of its collections.</summary>
		private void AddTree(object component, int parentId, string collectionName)
		{
			int id = nextId++;
			ids[id] = component as IComponent;
			paneManager.AddControl(component.GetType().Name, id, 0, string.Empty, "Controls", parentId != 0);
			if (parentId != 0)
				paneManager.SetParent(parentId, collectionName, id, paneManager.GetChildCount(parentId, collectionName), string.Empty);
			PropertyDescriptor caption = TypeDescriptor.GetProperties(component)["Caption"];
			if (caption != null)
				paneManager.UpdateProp(id, "Caption", caption.GetValue(component), false);
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(component))
			{
				if (!typeof(IEnumerable).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string))
					continue;
				IEnumerable children = p.GetValue(component) as IEnumerable;
				if (children == null)
					continue;
				foreach (object child in children)
					if (child is IComponent)
						AddTree(child, id, p.Name);
			}
		}

		private void PaneSelect(int controlId, string collectionName, int itemIndex, SelectionTypes mode)
		{
			IComponent c;
			if (selection != null && ids.TryGetValue(controlId, out c) && c != null)
				selection.SetSelectedComponents(new object[] { c }, mode);
		}

		private void PaneSelectOne(int controlId)
		{
			PaneSelect(controlId, string.Empty, -1, SelectionTypes.Replace);
		}

		/// <summary>The pane removed a control: its component is destroyed.</summary>
		private void PaneRemove(int controlId)
		{
			IComponent c;
			if (host != null && ids.TryGetValue(controlId, out c) && c != null)
			{
				ids.Remove(controlId);
				host.DestroyComponent(c);
			}
		}

		public void SelectComponent(IComponent component)
		{
			if (selection != null)
				selection.SetSelectedComponents(new object[] { component }, SelectionTypes.Replace);
		}

		/// <summary>Closes the pane; a complete close forgets its component too.</summary>
		public void CloseDesigner(bool complete, bool clearSelection)
		{
			if (paneManager != null)
				paneManager.CloseDesigner(complete);
			ids.Clear();
			designed = null;
			if (clearSelection && selection != null)
				selection.SetSelectedComponents(null);
		}

		// While the pane has the focus the edit commands are the pane's: Visual Studio's own are cancelled.
		private bool PaneHasFocus
		{
			get { return paneManager != null && paneManager.ContainsFocus; }
		}

		public void CutBeforeExecute(ref bool cancelDefault) { cancelDefault = PaneHasFocus; }
		public void CopyBeforeExecute(ref bool cancelDefault) { cancelDefault = PaneHasFocus; }
		public void PasteBeforeExecute(ref bool cancelDefault) { cancelDefault = PaneHasFocus; }
		public void DeleteBeforeExecute(ref bool cancelDefault) { cancelDefault = PaneHasFocus; }

		public void Dispose()
		{
			if (selection != null)
				selection.SelectionChanged -= SelectionChanged;
			if (paneManager != null)
				paneManager.CloseDesigner(true);
			if (view != null)
			{
				view.BeforeDestroy();
				view.Dispose();
				view = null;
			}
		}
	}
}
