using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	/// The view of a module's root designer: the designer surface (the tool bar of "add" commands,
	/// Visual Studio's own component view, the help panel) with the in-place designer pane manager
	/// at its bottom. When a component is selected whose type has a pane, the pane is opened and
	/// told of the component's controls; the pane's edits come back through the manager's events.
	/// </summary>
	public class VisualDesigner : IDisposable
	{
		private readonly IOleServiceProvider services;
		private DesignerSurface view;
		private DesignerPaneManager paneManager;
		private IDesignerHost host;
		private ISelectionService selection;
		private IComponent designed;
		private readonly Dictionary<int, IComponent> ids = new Dictionary<int, IComponent>();
		private int nextId = 1;
		private IComponentChangeService changes;
		private static readonly string[] shownProperties = { "Caption", "Description", "Enabled", "Pressed" };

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
				paneManager.OnCreate += PaneCreate;
				paneManager.OnChangeParent += PaneChangeParent;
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
			changes = host == null ? null : host.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changes != null)
				changes.ComponentChanged += ComponentChanged;
		}

		/// <summary>A property of a control in the pane changed (in the property grid): the pane shows the ones it draws.</summary>
		private void ComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if (paneManager == null || e.Member == null || Array.IndexOf(shownProperties, e.Member.Name) < 0)
				return;
			foreach (KeyValuePair<int, IComponent> p in ids)
				if (p.Value == e.Component)
				{
					object value = e.NewValue;
					if (e.Member.Name == "Caption" && string.IsNullOrEmpty(value as string) && p.Value.Site != null)
						value = p.Value.Site.Name;
					paneManager.UpdateProp(p.Key, e.Member.Name, value, false);
					return;
				}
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
			Open(component, null);
		}

		/// <summary>Shows component in its pane and selects selected there (the component when null).</summary>
		private void Open(IComponent component, IComponent selected)
		{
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
			// The update ends on the component's own control, which shows the pane and its preview.
			int rootId = nextId;
			paneManager.BeginUpdate(0);
			try
			{
				AddTree(component, 0, string.Empty);
			}
			finally
			{
				paneManager.EndUpdate(rootId);
			}
			foreach (KeyValuePair<int, IComponent> p in ids)
				if (p.Value == (selected ?? component))
					paneManager.SelectControl(p.Key, string.Empty, -1);
		}

		/// <summary>The names of the control types a component's collection takes, separated by ';'.</summary>
		private static string SupportedTypes(object component, string collectionName)
		{
			Type[] types = Type.EmptyTypes;
			if (component is ADXRibbonCustomControl)
				types = ((ADXRibbonCustomControl)component).AllowedChildren(collectionName);
			else if (component is ADXCommandBar || component is ADXCommandBarPopup)
				types = new[] { typeof(ADXCommandBarButton), typeof(ADXCommandBarComboBox), typeof(ADXCommandBarDropDownList),
					typeof(ADXCommandBarEdit), typeof(ADXCommandBarPopup), typeof(ADXCommandBarControl), typeof(ADXCommandBarAdvancedControl) };
			string[] names = new string[types.Length];
			for (int i = 0; i < types.Length; i++)
				names[i] = types[i].Name;
			return string.Join(";", names);
		}

		/// <summary>Tells the manager of component and, under it, of every control of its collections.</summary>
		private void AddTree(object component, int parentId, string collectionName)
		{
			int id = nextId++;
			ids[id] = component as IComponent;
			IADXRibbonComponent ribbon = component as IADXRibbonComponent;
			paneManager.AddControl(component.GetType().Name, id, ribbon == null ? 0 : ribbon.ControlsRestricted, SupportedTypes(component, "Controls"), "Controls", parentId != 0);
			if (parentId != 0)
				paneManager.SetParent(parentId, collectionName, id, paneManager.GetChildCount(parentId, collectionName), string.Empty);
			// A control without a caption is shown by its name, as in the collection editors.
			PropertyDescriptor caption = TypeDescriptor.GetProperties(component)["Caption"];
			string text = caption == null ? null : caption.GetValue(component) as string;
			if (string.IsNullOrEmpty(text) && ((IComponent)component).Site != null)
				text = ((IComponent)component).Site.Name;
			paneManager.UpdateProp(id, "Caption", text, false);
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(component))
			{
				// The child collections are the settable ones (the collection a control is in is not).
				if (!typeof(IEnumerable).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string) || p.IsReadOnly)
					continue;
				IEnumerable children = p.GetValue(component) as IEnumerable;
				if (children == null)
					continue;
				// A backstage control's named collections (a tab's columns, a group's items) are nodes of their own.
				if (p.PropertyType == typeof(ADXRibbonControlCollection) && p.Name != "Controls" && p.Name != "Items")
					paneManager.SetParent(id, p.Name, -1, -1, SupportedTypes(component, p.Name));
				foreach (object child in children)
					if (child is IComponent)
						AddTree(child, id, p.Name);
			}
		}

		/// <summary>A collection of a component, changed with the notifications that record the change.</summary>
		private void ChangeCollection(IComponent owner, string collection, Action<IList> change)
		{
			PropertyDescriptor p = TypeDescriptor.GetProperties(owner)[string.IsNullOrEmpty(collection) ? "Controls" : collection];
			IComponentChangeService changes = (IComponentChangeService)host.GetService(typeof(IComponentChangeService));
			if (changes != null)
				changes.OnComponentChanging(owner, p);
			change((IList)p.GetValue(owner));
			if (changes != null)
				changes.OnComponentChanged(owner, p, null, null);
		}

		/// <summary>The pane added a control of controlType to the control parentId's collection.</summary>
		private void PaneCreate(string controlType, int parentId, object collection)
		{
			IComponent parent;
			Type type = typeof(ADXAddinModule).Assembly.GetType(controlType);
			if (host == null || type == null || !ids.TryGetValue(parentId, out parent) || parent == null)
				return;
			IComponent created;
			using (DesignerTransaction t = host.CreateTransaction("Creating new " + controlType + "..."))
			{
				created = host.CreateComponent(type);
				if (created is ADXRibbonCustomControl && parent is ADXRibbonCustomControl)
					((ADXRibbonCustomControl)created).Ribbons = ((ADXRibbonCustomControl)parent).Ribbons;
				ChangeCollection(parent, collection as string, list => list.Add(created));
				t.Commit();
			}
			Open(designed, created);
		}

		/// <summary>The pane moved the control controlId into newParentId's collection at index.</summary>
		private void PaneChangeParent(int oldParentId, int controlId, string oldCollectionName, int newParentId, string newCollectionName, int index)
		{
			IComponent oldParent, control, newParent;
			if (host == null || !ids.TryGetValue(oldParentId, out oldParent) || !ids.TryGetValue(controlId, out control) || !ids.TryGetValue(newParentId, out newParent))
				return;
			using (DesignerTransaction t = host.CreateTransaction("Moving " + (control.Site == null ? string.Empty : control.Site.Name) + "..."))
			{
				ChangeCollection(oldParent, oldCollectionName, list => list.Remove(control));
				ChangeCollection(newParent, newCollectionName, list => list.Insert(Math.Min(index, list.Count), control));
				t.Commit();
			}
			Open(designed, control);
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
			IComponent paneComponent = designed;
			if (host != null && ids.TryGetValue(controlId, out c) && c != null)
			{
				ids.Remove(controlId);
				using (DesignerTransaction t = host.CreateTransaction("Removing " + (c.Site == null ? string.Empty : c.Site.Name) + "..."))
				{
					// The control leaves the collection it is in before it is destroyed.
					foreach (IComponent owner in new List<IComponent>(ids.Values))
						foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(owner))
						{
							IList list = typeof(IList).IsAssignableFrom(p.PropertyType) ? p.GetValue(owner) as IList : null;
							if (list != null && list.Contains(c))
								ChangeCollection(owner, p.Name, l => l.Remove(c));
						}
					host.DestroyComponent(c);
					t.Commit();
				}
				// The pane stays on its component, which takes the selection of the removed control.
				Open(paneComponent, null);
				if (selection != null && paneComponent != null)
					selection.SetSelectedComponents(new object[] { paneComponent }, SelectionTypes.Replace);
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
			if (changes != null)
				changes.ComponentChanged -= ComponentChanged;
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
