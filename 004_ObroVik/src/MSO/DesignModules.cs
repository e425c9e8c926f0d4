using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	// The other modules and components the designers edit: additional modules, Outlook folder
	// pages and solution folders, document modules, XLL modules with their function categories,
	// and the events components of each host.

	/// <summary>
	/// Components owned by another: each knows the collection it is in, and the owner can be
	/// given a copy (the designers assign a copy back through the property to record a change).
	/// </summary>
	public class ADXOwnedCollection<TOwner, TItem> : Collection<TItem>, IDisposable
		where TItem : ADXOwnedComponent<TOwner, TItem>
		where TOwner : class
	{
		public ADXOwnedCollection() { }
		public ADXOwnedCollection(TOwner owner) { Owner = owner; }

		public TOwner Owner { get; private set; }

		protected TCopy CopyTo<TCopy>(TCopy copy) where TCopy : ADXOwnedCollection<TOwner, TItem>
		{
			copy.Owner = Owner;
			foreach (TItem item in this)
				copy.Add(item);
			return copy;
		}

		protected override void InsertItem(int index, TItem item)
		{
			base.InsertItem(index, item);
			item.Collection = this;
		}

		protected override void SetItem(int index, TItem item)
		{
			if (this[index].Collection == this)
				this[index].Collection = null;
			base.SetItem(index, item);
			item.Collection = this;
		}

		protected override void RemoveItem(int index)
		{
			if (this[index].Collection == this)
				this[index].Collection = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (TItem item in this)
				if (item.Collection == this)
					item.Collection = null;
			base.ClearItems();
		}

		public void Dispose()
		{
		}
	}

	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class ADXOwnedComponent<TOwner, TItem> : Component
		where TItem : ADXOwnedComponent<TOwner, TItem>
		where TOwner : class
	{
		protected ADXOwnedComponent() { }
		protected ADXOwnedComponent(IContainer container) { container.Add(this); }

		[Browsable(false)]
		public ADXOwnedCollection<TOwner, TItem> Collection { get; internal set; }
	}

	#region Additional modules and Outlook pages
	public class ADXAddinAdditionalModuleItem : ADXOwnedComponent<ADXAddinModule, ADXAddinAdditionalModuleItem>
	{
		public ADXAddinAdditionalModuleItem() { }
		public ADXAddinAdditionalModuleItem(IContainer container) : base(container) { }

		[DefaultValue(""), Editor("ObroVik.Design.ADXProgIdEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string ModuleProgID { get; set; } = string.Empty;
	}

	public class ADXAddinAdditionalModuleItems : ADXOwnedCollection<ADXAddinModule, ADXAddinAdditionalModuleItem>
	{
		public ADXAddinAdditionalModuleItems() { }
		public ADXAddinAdditionalModuleItems(ADXAddinModule owner) : base(owner) { }
	}

	/// <summary>A page the module adds to the properties dialog of Outlook folders of PageType.</summary>
	public class ADXOlFolderPage : ADXOwnedComponent<ADXAddinModule, ADXOlFolderPage>
	{
		public ADXOlFolderPage() { }
		public ADXOlFolderPage(IContainer container) : base(container) { }

		[DefaultValue(""), Editor("ObroVik.Design.ADXProgIdEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string PageType { get; set; } = string.Empty;
	}

	public class ADXOlFolderPages : ADXOwnedCollection<ADXAddinModule, ADXOlFolderPage>
	{
		public ADXOlFolderPages() { }
		public ADXOlFolderPages(ADXAddinModule owner) : base(owner) { }
	}

	public partial class ADXAddinModule
	{
		private ADXAddinAdditionalModuleItems modules;
		private ADXOlFolderPages folderPages;

		/// <summary>The additional modules the module loads with it.</summary>
		[Editor("ObroVik.Design.ADXAddinAdditionalModuleCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXAddinAdditionalModuleItems Modules
		{
			get { return modules ?? (modules = new ADXAddinAdditionalModuleItems(this)); }
			set { modules = value; }
		}

		[Editor("ObroVik.Design.ADXOlFolderPageCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXOlFolderPages FolderPages
		{
			get { return folderPages ?? (folderPages = new ADXOlFolderPages(this)); }
			set { folderPages = value; }
		}

		/// <summary>The pictures the module's controls show when they have no image list of their own.</summary>
		public ImageList Images { get; set; }
	}

	/// <summary>A module of another assembly that the add-in module loads with it.</summary>
	[Designer("ObroVik.Design.AddinContainerDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public class ADXAddinAdditionalModule : Component
	{
		public ADXAddinAdditionalModule() { }
		public ADXAddinAdditionalModule(IContainer container) { container.Add(this); }
	}

	public class ADXOlPropertyPage : UserControl
	{
	}

	public class ADXOlBarShortcutManager : Component
	{
		public ADXOlBarShortcutManager() { }
		public ADXOlBarShortcutManager(IContainer container) { container.Add(this); }
	}
	#endregion

	#region Outlook solution module
	public class ADXOLSolutionFolder : ADXOwnedComponent<object, ADXOLSolutionFolder>
	{
		private ADXOLSolutionFolders folders;

		public ADXOLSolutionFolder() { }
		public ADXOLSolutionFolder(IContainer container) : base(container) { }

		[DefaultValue("")]
		public string FolderName { get; set; } = string.Empty;
		public ADXOLSolutionFolderType FolderType { get; set; } = ADXOLSolutionFolderType.olFolderInbox;
		[DefaultValue(-1), Editor("ObroVik.Design.ADXImageIndexEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public int Image { get; set; } = -1;
		public ImageList ImageList { get; set; }
		public Color ImageTransparentColor { get; set; }

		public ADXOLSolutionFolders Folders
		{
			get { return folders ?? (folders = new ADXOLSolutionFolders(this)); }
			set { folders = value; }
		}
	}

	[Editor("ObroVik.Design.ADXOLSolutionFoldersEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXOLSolutionFoldersConverter, ObroVik.Design.2005")]
	public class ADXOLSolutionFolders : ADXOwnedCollection<object, ADXOLSolutionFolder>
	{
		public ADXOLSolutionFolders() { }
		public ADXOLSolutionFolders(object owner) : base(owner) { }

		public ADXOLSolutionFolders Copy() { return CopyTo(new ADXOLSolutionFolders()); }
	}

	/// <summary>An Outlook solution: a tree of folders the module creates in the navigation pane.</summary>
	public class ADXOLSolutionModule : Component
	{
		private ADXOLSolutionFolders folders;

		public ADXOLSolutionModule() { }
		public ADXOLSolutionModule(IContainer container) { container.Add(this); }

		[TypeConverter("ObroVik.Design.ADXOLSolutionsModuleFolderCollectionConverter, ObroVik.Design.2005")]
		public ADXOLSolutionFolders Folders
		{
			get { return folders ?? (folders = new ADXOLSolutionFolders(this)); }
			set { folders = value; }
		}
	}
	#endregion

	#region Document modules
	/// <summary>A module bound to one Word document.</summary>
	[Designer("ObroVik.Design.MSFormsWordDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public class ADXWordDocumentModule : Component
	{
		public ADXWordDocumentModule() { }
		public ADXWordDocumentModule(IContainer container) { container.Add(this); }

		/// <summary>The path of the document.</summary>
		[DefaultValue(""), Editor("ObroVik.Design.ADXWordDocumentNameEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string Document { get; set; } = string.Empty;
		/// <summary>The custom document property that tells the module's documents apart.</summary>
		[DefaultValue(""), Editor("ObroVik.Design.ADXDocumentPropertiesEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string PropertyId { get; set; } = string.Empty;
		[DefaultValue(""), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string PropertyValue { get; set; } = string.Empty;

		/// <summary>The document's file name.</summary>
		public string GetDocumentName()
		{
			return System.IO.Path.GetFileName(Document ?? string.Empty);
		}
	}

	public class ADXDocumentModule : ADXWordDocumentModule
	{
		public ADXDocumentModule() { }
		public ADXDocumentModule(IContainer container) : base(container) { }
	}

	/// <summary>A module bound to one worksheet of a workbook.</summary>
	[Designer("ObroVik.Design.MSFormsExcelDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public class ADXExcelSheetModule : ADXWordDocumentModule
	{
		public ADXExcelSheetModule() { }
		public ADXExcelSheetModule(IContainer container) : base(container) { }

		/// <summary>The path of the workbook: the document's property again, for the workbook's editor.</summary>
		[DefaultValue(""), Editor("ObroVik.Design.ADXExcelWorkbookNameEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public new string Document { get { return base.Document; } set { base.Document = value; } }
		[DefaultValue(""), Editor("ObroVik.Design.ADXExcelWorksheetNameEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string Worksheet { get; set; } = string.Empty;
	}

	/// <summary>Raises the document inspector's events of the host.</summary>
	public class ADXDocumentInspector : Component
	{
	}
	#endregion

	#region XLL modules
	[Designer("ObroVik.Design.ADXExcelParameterDesigner, ObroVik.Design.2005")]
	public class ADXExcelParameterDescriptor : ADXOwnedComponent<ADXExcelFunctionDescriptor, ADXExcelParameterDescriptor>
	{
		public ADXExcelParameterDescriptor() { }
		public ADXExcelParameterDescriptor(IContainer container) : base(container) { }

		[DefaultValue(""), Editor("ObroVik.Design.ADXExcelParameterDescriptorEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string ParameterName { get; set; } = string.Empty;
	}

	public class ADXExcelParameterDescriptors : ADXOwnedCollection<ADXExcelFunctionDescriptor, ADXExcelParameterDescriptor>
	{
		public ADXExcelParameterDescriptors() { }
		public ADXExcelParameterDescriptors(ADXExcelFunctionDescriptor owner) : base(owner) { }

		public ADXExcelParameterDescriptors Copy() { return CopyTo(new ADXExcelParameterDescriptors()); }
	}

	[Designer("ObroVik.Design.ADXExcelFunctionDesigner, ObroVik.Design.2005")]
	public class ADXExcelFunctionDescriptor : ADXOwnedComponent<ADXExcelFunctionCategory, ADXExcelFunctionDescriptor>
	{
		private ADXExcelParameterDescriptors parameters;

		public ADXExcelFunctionDescriptor() { }
		public ADXExcelFunctionDescriptor(IContainer container) : base(container) { }

		[DefaultValue(""), Editor("ObroVik.Design.ADXExcelFunctionDescriptorEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXForCheckingPurposesConverter, ObroVik.Design.2005")]
		public string FunctionName { get; set; } = string.Empty;

		[TypeConverter("ObroVik.Design.ADXExcelParameterCollectionConverter, ObroVik.Design.2005")]
		public ADXExcelParameterDescriptors ParameterDescriptors
		{
			get { return parameters ?? (parameters = new ADXExcelParameterDescriptors(this)); }
			set { parameters = value; }
		}
	}

	public class ADXExcelFunctionDescriptors : ADXOwnedCollection<ADXExcelFunctionCategory, ADXExcelFunctionDescriptor>
	{
		public ADXExcelFunctionDescriptors() { }
		public ADXExcelFunctionDescriptors(ADXExcelFunctionCategory owner) : base(owner) { }

		public ADXExcelFunctionDescriptors Copy() { return CopyTo(new ADXExcelFunctionDescriptors()); }
	}

	/// <summary>A category of Excel's function wizard holding the module's functions.</summary>
	[Designer("ObroVik.Design.ADXExcelFunctionCategoryDesigner, ObroVik.Design.2005")]
	public class ADXExcelFunctionCategory : Component
	{
		private ADXExcelFunctionDescriptors functions;

		public ADXExcelFunctionCategory() { }
		public ADXExcelFunctionCategory(IContainer container) { container.Add(this); }

		[DefaultValue("")]
		public string CategoryName { get; set; } = string.Empty;

		[TypeConverter("ObroVik.Design.ADXExcelFunctionCollectionConverter, ObroVik.Design.2005")]
		public ADXExcelFunctionDescriptors FunctionDescriptors
		{
			get { return functions ?? (functions = new ADXExcelFunctionDescriptors(this)); }
			set { functions = value; }
		}
	}

	/// <summary>A module of Excel's XLL add-ins.</summary>
	[Designer("ObroVik.Design.XLLModuleDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public class ADXXLLModule : Component
	{
		public ADXXLLModule() { }
		public ADXXLLModule(IContainer container) { container.Add(this); }
	}

	[Designer("ObroVik.Design.XLLContainerDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public class ADXXLLAdditionalModule : Component
	{
		public ADXXLLAdditionalModule() { }
		public ADXXLLAdditionalModule(IContainer container) { container.Add(this); }
	}
	#endregion

	#region MS Forms controls
	/// <summary>An MS Forms control on a document, created by its ProgID.</summary>
	[Designer("ObroVik.Design.ADXMSFormsControlDesigner, ObroVik.Design.2005")]
	public class ADXMSFormsControl : Component
	{
		private readonly string progId;

		public ADXMSFormsControl() : this(string.Empty) { }

		protected ADXMSFormsControl(string progId)
		{
			this.progId = progId;
		}

		/// <summary>The ProgID of the control without its version number.</summary>
		public string GetVersionIndependentProgID()
		{
			string[] parts = progId.Split('.');
			int version;
			if (parts.Length > 2 && int.TryParse(parts[parts.Length - 1], out version))
				return string.Join(".", parts, 0, parts.Length - 1);
			return progId;
		}
	}
	#endregion

	#region Events components
	public partial class ADXBaseAppEvents
	{
		/// <summary>The name the designers list the component under.</summary>
		public string ClassName
		{
			get { return GetType().Name; }
		}
	}

	/// <summary>The events of a host the module does not connect to: their handlers are never called.</summary>
	public abstract class ADXHostAppEvents : ADXBaseAppEvents
	{
		protected ADXHostAppEvents() { }
		protected ADXHostAppEvents(IContainer container) : base(container) { }

		internal override void ConnectTo(ADXAddinModule module, object application) { }
		internal override void Disconnect() { }
	}

	public class ADXAccessAppEvents : ADXHostAppEvents { }
	public class ADXExcelAppEvents : ADXHostAppEvents { }
	public class ADXFrontPageAppEvents : ADXHostAppEvents { }
	public class ADXInfoPathAppEvents : ADXHostAppEvents { }
	public class ADXMapPointAppEvents : ADXHostAppEvents { }
	public class ADXOutlookAppEvents : ADXHostAppEvents { }
	public class ADXProjectAppEvents : ADXHostAppEvents { }
	public class ADXPublisherAppEvents : ADXHostAppEvents { }
	public class ADXVisioAppEvents : ADXHostAppEvents { }
	public class ADXWordAppEvents : ADXHostAppEvents { }
	#endregion
}
