namespace ObroVik.Design
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Reflection;
	using ObroVik.Projects.Common;
	using ADXRibbons = ObroVik.MSO.ADXRibbons;

	/// <summary>
	/// ObroVik Add-in designer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class AddinContainerDesigner : System.Windows.Forms.Design.ComponentDocumentDesigner, System.ComponentModel.Design.IRootDesigner, System.ComponentModel.Design.IDesigner, System.IDisposable, IHelpPanel
	{
		protected class MainWindow : System.Windows.Forms.IWin32Window
		{
			private int handle;

			/// <summary>
			/// Wraps a raw window handle, for example the IDE main window, as a dialog owner.
			/// </summary>
			public MainWindow(int handle) { this.handle = handle; }

			public IntPtr Handle {
				get {
					return new IntPtr(this.handle);
				}
			}
		}

		private ObroVik.MSO.ADXAddinAdditionalModule instance;
		private IComponentChangeService iComponentChangeService = null;
		private DesignerVerbCollection verbCollection = null;
		private string itemFullName = string.Empty;
		private object dteObj = null;

		private bool locked = false;
		protected bool changingHandled = false;
		private static IOleServiceProvider VSOLEServises = null;

		private VisualDesigner visualDesigner;
		private EnvDTE.Project project = null;
		SortedList helpVerbs = new SortedList();
		private EnvDTE.CommandEvents cutEvent;
		private EnvDTE.CommandEvents copyEvent;
		private EnvDTE.CommandEvents pasteEvent;
		private EnvDTE.CommandEvents deleteEvent;
		private DesignerVerb helpPanelVerb = null;
		private bool trialPeriodExpired = false;
		/// <summary>
		/// It should be "protected" in order to be used in derived classes without enumerating of EnvDTE enumerations.
		/// </summary>
		protected VSHostEdition hostEdition = VSHostEdition.FullVersion;

		/// <summary>Constructor of the class <see cref="AddinContainerDesigner"/>.</summary>
		public AddinContainerDesigner() { }

		/// <summary>Returns the full name of the item.</summary>
		public string ItemFullName { get { return this.itemFullName; } }
		/// <summary>Returns the "DTE" object. Use "Cast" method in derived code.</summary>
		/// <example>object dte = instance.DTEObj;</example>
		public object DTEObj { get { return this.dteObj; } }

		internal void GetDTE()
		{
			// dteObj is cleared first, so it stays null when no ProjectItem service is present.
			this.dteObj = null;
			EnvDTE.ProjectItem pi  = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (pi != null) this.dteObj = pi.DTE;
		}

		#region Messagebox

		/// <summary>HWND</summary>
		protected int GetHWND()
		{																					
			GetDTE();																							
			if ((this.dteObj is EnvDTE.DTE)) {																	
				// The HWND is the owner for message boxes and dialogs. It is 0 when no DTE is
				// found.
				return ((EnvDTE.DTE)(this.dteObj as EnvDTE.DTE)).MainWindow.HWnd.ToInt32();	
			}																								
			return 0;																						
		}		

		#endregion Messagebox
		#region Navigate and Modify IDE

		private void ProcessItems(EnvDTE.ProjectItems rootObj, string itemName)
		{
			EnvDTE.ProjectItem pi = null;
			EnvDTE.ProjectItems pis = null;
			pis = rootObj;
			// EnvDTE collections start at 1, so the loop runs from 1 to Count inclusive. The
			// search descends into child items and stops at the first name match in each level; a
			// match deeper down does not end the search of the levels above it.
			for (int i=1; i<=pis.Count; i++)
			{
				pi = pis.Item(i);
				string fileName = pi.Name;
				if (Utilities.CompareADXStrings(System.IO.Path.GetFileName(fileName), itemName))
				{
					// Index 1 asks for the first file name of the item; EnvDTE file-name indexes
					// start at 1.
					this.itemFullName = pi.get_FileNames((short)1);
					break;
				}
				else
				{
					this.ProcessItems(pi.ProjectItems, itemName);
				}
			}
		}

		public void GetFullItemName(string itemName)
		{
			EnvDTE.Project project = null;
			this.itemFullName = string.Empty;
			// Only the first active solution project is searched. With no active project,
			// itemFullName stays empty.
			System.Array ap = dteObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, dteObj, null) as Array;
			if (ap.Length == 0) return;
			project = ap.GetValue(0) as EnvDTE.Project;
			this.ProcessItems(project.ProjectItems, itemName);
		}

		public string GetProjectFullName()
		{
			EnvDTE.Project project = null;
			if (dteObj == null) throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			System.Array ap = dteObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, dteObj, null) as Array;
			// Returns an empty string when there is no active project; a missing DTE throws
			// instead.
			if (ap.Length == 0) return string.Empty;
			project = ap.GetValue(0) as EnvDTE.Project;
			return project.FullName;
		}

		public string GetActiveDocument()
		{
			EnvDTE.Document doc = null;
			if (dteObj == null) throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			doc = dteObj.GetType().InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, dteObj, null) as EnvDTE.Document;
			return doc.FullName;
		}
		#endregion Navigate and Modify IDE
		#region DesignerVerbCollection
		/// <summary>
		/// Retrieves a list of verbs supported by the designer.
		/// </summary>
		public override DesignerVerbCollection Verbs 
		{
			get
			{
				// The host edition and the project are detected once, on first access. If no
				// ProjectItem service exists yet, detection is tried again on the next access.
				if (project == null)
				{
					EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
					if (pi != null)
					{
						if (((EnvDTE.DTE)pi.DTE).Edition == "C# Express")
							this.hostEdition = VSHostEdition.VCSharpExpress;
						else if (((EnvDTE.DTE)pi.DTE).Edition == "VB Express")
							this.hostEdition = VSHostEdition.VBExpress;
						else if (((EnvDTE.DTE)pi.DTE).Edition == "Desktop Express")
							this.hostEdition = VSHostEdition.DesktopExpress;
						this.project = pi.ContainingProject;
					}
				}
				// Only Express editions get the full set of Add verbs. Other editions show just
				// Help Panel and About.
				if ((this.hostEdition == VSHostEdition.VBExpress) || (this.hostEdition == VSHostEdition.VCSharpExpress) || (this.hostEdition == VSHostEdition.DesktopExpress))
				{
					// The collection is built once and cached, so the edition check above has no
					// effect on it after the first build.
					if (this.verbCollection == null) 
					{
						// 17 Add verbs plus Help Panel and About make 19 slots, from index 0 to
						// 18.
						DesignerVerb[] verbs = new DesignerVerb[18+1];
						verbs[0] = new DesignerVerb("Add CommandBar", new System.EventHandler(OnVerbAddCommandBar));
						verbs[1]= new DesignerVerb("Add Main Menu", new System.EventHandler(OnVerbAddMainMenu));
						verbs[2]= new DesignerVerb("Add Context Menu", new System.EventHandler(OnVerbAddContextMenu));
						verbs[3] = new DesignerVerb("Add Explorer CommandBar", new System.EventHandler(OnVerbAddOlExplorerCommandBar));
						verbs[4] = new DesignerVerb("Add Explorer Main Menu", new System.EventHandler(OnVerbAddOlExplorerMainMenu));
						verbs[5] = new DesignerVerb("Add Inspector CommandBar", new System.EventHandler(OnVerbAddOlInspectorCommandBar));
						verbs[6] = new DesignerVerb("Add Inspector Main Menu", new System.EventHandler(OnVerbAddOlInspectorMainMenu));
						verbs[7] = new DesignerVerb("Add Built-in Control Connector", new System.EventHandler(OnVerbAddBuiltInControl));
						verbs[8] = new DesignerVerb("Add Keyboard Shortcut", new System.EventHandler(OnVerbAddShortcut));
						verbs[9] = new DesignerVerb("Add Outlook Bar Shortcut Manager", new System.EventHandler(OnVerbAddOlShortcut));
						verbs[10] = new DesignerVerb("Add Ribbon Tab", new System.EventHandler(OnVerbAddRibbonTab));
						verbs[11] = new DesignerVerb("Add Ribbon Command", new System.EventHandler(OnVerbAddRibbonCommand));
						verbs[12] = new DesignerVerb("Add Ribbon Quick Access Toolbar", new System.EventHandler(OnVerbAddRibbonQAT));
						verbs[13] = new DesignerVerb("Add Ribbon Office Menu", new System.EventHandler(OnVerbAddRibbonOfficeMenu));
						verbs[14] = new DesignerVerb("Add Ribbon Context Menu", new System.EventHandler(OnVerbAddRibbonContextMenu));
						verbs[15] = new DesignerVerb("Add Backstage View", new System.EventHandler(OnVerbAddRibbonBackstageView));
						verbs[16] = new DesignerVerb("Add Outlook Solution Module", new System.EventHandler(OnVerbAddSolutionModule));
						// helpPanelVerb is kept so that its Checked state can follow the panel's
						// visibility.
						helpPanelVerb = new DesignerVerb("Help Panel", new System.EventHandler(OnVerbHelpPanel));
						verbs[17] = helpPanelVerb;
						verbs[18] = new DesignerVerb("About...", new System.EventHandler(OnVerbAbout));
						this.verbCollection = new DesignerVerbCollection(verbs);
					}
					return this.verbCollection;
				}
				if (this.verbCollection == null)
				{
					DesignerVerb[] verbs = new DesignerVerb[2];
					helpPanelVerb = new DesignerVerb("Help Panel", new System.EventHandler(OnVerbHelpPanel));
					verbs[0] = helpPanelVerb;
					verbs[1] = new DesignerVerb("About...", new System.EventHandler(OnVerbAbout));
					this.verbCollection = new DesignerVerbCollection(verbs);
				}
				return this.verbCollection;
			}
		}

		private bool IsModuleSelected()
		{
			EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (pi != null)
			{
				// Any COM failure while checking the active window counts as "not selected", so
				// the edit-command hooks fall back to the default handling.
				try
				{
					EnvDTE.DTE dte = pi.DTE;
					if (dte != null)
					{
						EnvDTE.Window window = null;
						try{window = dte.ActiveWindow;}catch{}
						if (window != null)
						{
							IDesignerHost ah = null;
							try{ah = window.Object as IDesignerHost;}catch{}
							if (ah != null)
							{
								IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
								// The module is active only when the active window hosts this same
								// root component. This stops cut, copy, paste and delete from
								// being taken over in other designers.
								if (host1.RootComponent.Equals(ah.RootComponent)) return true;
							}
						}
					}
				}
				catch
				{
				}
			}
			return false;
		}

		private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) 
		{
			// The command is intercepted only when this module's designer is active and the
			// embedded designer exists.
			if (this.IsModuleSelected() && (this.visualDesigner != null))
				this.visualDesigner.CutBeforeExecute(ref CancelDefault);
		}
		private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) 
		{
			if (this.IsModuleSelected() && (this.visualDesigner != null))
				this.visualDesigner.CopyBeforeExecute(ref CancelDefault);
		}
		private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) 
		{
			if (this.IsModuleSelected() && (this.visualDesigner != null))
				this.visualDesigner.PasteBeforeExecute(ref CancelDefault);
		}
		private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (this.IsModuleSelected() && (this.visualDesigner != null))
				this.visualDesigner.DeleteBeforeExecute(ref CancelDefault);
		}

		/// <summary>
		/// This is where you place code to perform initial initialization. 
		/// </summary>
		/// <param name="component">default is Parameter</param>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			// This is where you place code to perform initial initialization. 
			base.Initialize(component);

			// The service provider is static and captured only once, by the first designer to
			// initialize.
			if (VSOLEServises == null)
				VSOLEServises = this.GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;

			this.instance = component as ObroVik.MSO.ADXAddinAdditionalModule;

			this.iComponentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
			if (this.iComponentChangeService != null)
			{
				this.iComponentChangeService.ComponentAdding += new ComponentEventHandler(ComponentAdding);
				this.iComponentChangeService.ComponentAdded += new ComponentEventHandler(ComponentAdded);
				this.iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				this.iComponentChangeService.ComponentRemoving += new ComponentEventHandler(this.ComponentRemoving);
			}
			// The embedded designer can be turned off by a per-user registry value. If the
			// designer is off or fails to start, GetView falls back to the plain Control.
			if (this.IsEmbeddedDesignerEnabled())
			{
				try
				{
					// Keys 0 to 3 of helpVerbs match the indexes handled in
					// IHelpPanel.ExecuteVerb.
					this.helpVerbs[0] = "Getting Started";
					this.helpVerbs[1] = "Deployment";
					this.helpVerbs[2] = "Learning Center";
					this.helpVerbs[3] = "ObroVik Forums";
					this.visualDesigner = new VisualDesigner(AddinContainerDesigner.VSOLEServises);
					this.visualDesigner.Initialize(this, this.Control, this.GetService(typeof(IDesignerHost)) as IDesignerHost, this.GetDesignerName(), this.SupportBottomDesigner(), this.SupportTopPanel());
					// Edit commands are connected only after the visual designer exists, because
					// the handlers forward to it.
					this.ConnectToEditCommands();
				}
				catch (System.Exception ex)
				{
					// Errors are shown in a message box instead of being thrown, so the document
					// still opens.
					MessageBox.Show(new AddinContainerDesigner.MainWindow(this.GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		protected virtual string GetDesignerName()
		{
			return "AdditionalAddinModule";
		}

		protected virtual bool SupportBottomDesigner()
		{
			return true;
		}

		protected virtual bool SupportTopPanel()
		{
			return true;
		}

		System.ComponentModel.Design.ViewTechnology[] System.ComponentModel.Design.IRootDesigner.SupportedTechnologies
		{
			get 
			{
				ViewTechnology[] result = new ViewTechnology[1];
				result[0] = ViewTechnology.Default;
				return result;
			}
		}

		object System.ComponentModel.Design.IRootDesigner.GetView(System.ComponentModel.Design.ViewTechnology technology)
		{
			if (this.visualDesigner != null) 
			{
				return this.visualDesigner.View;
			}
			else
			{
				return this.Control;
			}
		}

		private bool IsEmbeddedDesignerEnabled()
		{
			using (ADXRegistry reg = ADXRegistry.CurrentUser.OpenKey(@"SOFTWARE\ObroVik\User Settings\ObroVik 7 for Microsoft Office and .NET\", false))
			{
				if (reg.CurrentKey != null)
				{
					// A missing value defaults to 1, meaning enabled. Any stored value other than
					// 1 turns the embedded designer off.
					int value = (int) reg.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
					return value == 1;
				}
			}
			// A missing key also means enabled.
			return true;
		}

		#endregion DesignerVerbCollection

		protected bool IsHelpPanelVisible()
		{
			return this.visualDesigner != null ? this.visualDesigner.IsHelpPanelVisible : false;
		}

		#region DesignerVerb

		public virtual bool QueryCommandStatus(uint commandId)
		{
			// helpPanelVerb is set only once Verbs has been read. The Checked mark is refreshed on
			// every status query before the switch runs.
			this.helpPanelVerb.Checked = this.IsHelpPanelVisible();
			switch(commandId)
			{
				case (uint)(VerbCommands.Designer_AddommandBar):
				case (uint)(VerbCommands.Designer_AddainMenu):
				case (uint)(VerbCommands.Designer_AddontextMenu):
				case (uint)(VerbCommands.Designer_AddOlExplorerCommandBar):
				case (uint)(VerbCommands.Designer_AddOlExplorerMainMenu):
				case (uint)(VerbCommands.Designer_AddOlInspectorCommandBar):
				case (uint)(VerbCommands.Designer_AddOlInspectorMainMenu):
				case (uint)(VerbCommands.Designer_AddBuiltiInControl):
				case (uint)(VerbCommands.Designer_AddShortcut):
				case (uint)(VerbCommands.Designer_AddOlShortcut):
				case (uint)(VerbCommands.Designer_AddRibbonTab):
				case (uint)(VerbCommands.Designer_AddRibbonCommand):
				case (uint)(VerbCommands.Designer_AddRibbonQAT):
				case (uint)(VerbCommands.Designer_AddRibbonOfficeMenu):
				case (uint)(VerbCommands.Designer_AddRibbonContextMenu):
				case (uint)(VerbCommands.Designer_AddRibbonBackstageView):
				case (uint)(VerbCommands.Designer_AddSolutionModule):
					return true;
				// Context help is explicitly not handled here.
				case (uint)(VerbCommands.Designer_ContextHelp):
					return false;
				default:
					return false;
			}
		}

		public virtual void VerbCommandExecute(uint commandId)
		{
			switch (commandId)
			{
				case (uint)(VerbCommands.Designer_AddommandBar): this.OnVerbAddCommandBar(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddainMenu): this.OnVerbAddMainMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddontextMenu): this.OnVerbAddContextMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddOlExplorerCommandBar): this.OnVerbAddOlExplorerCommandBar(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddOlExplorerMainMenu): this.OnVerbAddOlExplorerMainMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddOlInspectorCommandBar): this.OnVerbAddOlInspectorCommandBar(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddOlInspectorMainMenu): this.OnVerbAddOlInspectorMainMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddBuiltiInControl): this.OnVerbAddBuiltInControl(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddShortcut): this.OnVerbAddShortcut(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddOlShortcut): this.OnVerbAddOlShortcut(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonTab): this.OnVerbAddRibbonTab(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonCommand): this.OnVerbAddRibbonCommand(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonQAT): this.OnVerbAddRibbonQAT(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonOfficeMenu): this.OnVerbAddRibbonOfficeMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonContextMenu): this.OnVerbAddRibbonContextMenu(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddRibbonBackstageView): this.OnVerbAddRibbonBackstageView(this, EventArgs.Empty); break;
				case (uint)(VerbCommands.Designer_AddSolutionModule): this.OnVerbAddSolutionModule(this, EventArgs.Empty); break;
			}
		}

		/// <summary>OnVerbAddSolutionModule</summary>
		protected void OnVerbAddSolutionModule(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOLSolutionModule);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOLSolutionModule..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddCommandBar</summary>
		protected void OnVerbAddCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXCommandBar);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXCommandBar..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						// The new bar's CommandBarName starts out as the site name the host gave
						// it, for example "adxCommandBar1". This is set inside the transaction, so
						// one undo removes both.
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["CommandBarName"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(string)))
								prop.SetValue(obj1, obj1.Site.Name);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddOlExplorerCommandBar</summary>
		protected void OnVerbAddOlExplorerCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOlExplorerCommandBar);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerCommandBar..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["CommandBarName"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(string)))
								prop.SetValue(obj1, obj1.Site.Name);
						}
						// Explorer and inspector bars, context menus and Outlook main menus are
						// created with Temporary set to true.
						prop = TypeDescriptor.GetProperties(obj1)["Temporary"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(bool)))
								prop.SetValue(obj1, true);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddOlInspectorCommandBar</summary>
		protected void OnVerbAddOlInspectorCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOlInspectorCommandBar);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorCommandBar..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["CommandBarName"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(string)))
								prop.SetValue(obj1, obj1.Site.Name);
						}
						prop = TypeDescriptor.GetProperties(obj1)["Temporary"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(bool)))
								prop.SetValue(obj1, true);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddBuiltInControl</summary>
		protected void OnVerbAddBuiltInControl(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXBuiltInControl);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXBuiltInControl..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddShortcut</summary>
		protected void OnVerbAddShortcut(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXKeyboardShortcut);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXShortcut..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}		
		}

		/// <summary>OnVerbAddOlShortcut</summary>
		protected void OnVerbAddOlShortcut(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOlBarShortcutManager);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOlBarShortcutManager..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}		
		}

		private void SetRibbonDefault(ObroVik.MSO.IADXRibbonComponent ribbonControl, string name)
		{
			ribbonControl.Caption = name;
		}

		/// <summary>OnVerbAddRibbonTab</summary>
		protected void OnVerbAddRibbonTab(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXRibbonTab);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonTab..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
						// The caption is set after Commit, so this change falls outside the
						// creation transaction.
						this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
					}
				}
			}
		}

		/// <summary>OnVerbAddRibbonCommand</summary>
		protected void OnVerbAddRibbonCommand(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXRibbonCommand);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonCommand..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
						this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
					}
				}
			}
		}

		/// <summary>OnVerbAddRibbonQAT</summary>
		protected void OnVerbAddRibbonQAT(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				// The type is resolved by name through the host. If it cannot be resolved, nothing
				// is created.
				Type type = host1.GetType("ObroVik.MSO.ADXRibbonQuickAccessToolbar");
				if (type != null)
				{
					IComponent obj1 = null;
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonQuickAccessToolbar..."))
					{
						try
						{
							obj1 = host1.CreateComponent(type);
							ah.Commit();

							ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
							if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
							this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
						}
						catch(Exception ex)
						{
							// A failure cancels the transaction, for example when ComponentAdding
							// rejects a second toolbar, and the message is shown to the user.
							ah.Cancel();
							MessageBox.Show(new AddinContainerDesigner.MainWindow(this.GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
			}
		}

		/// <summary>OnVerbAddRibbonOfficeMenu</summary>
		protected void OnVerbAddRibbonOfficeMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXRibbonOfficeMenu);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonOfficeMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
						this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
					}
				}
			}
		}

		/// <summary>OnVerbAddRibbonContextMenu</summary>
		protected void OnVerbAddRibbonContextMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXRibbonContextMenu);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonContextMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
						this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
					}
				}
			}
		}

		/// <summary>OnVerbAddRibbonBackstageView</summary>
		protected void OnVerbAddRibbonBackstageView(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXBackstageView);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating a new ObroVik.MSO.ADXBackstageView..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
						this.SetRibbonDefault(obj1 as ObroVik.MSO.IADXRibbonComponent, obj1.Site.Name);
					}
				}
			}
		}

		/// <summary>OnVerbAddMainMenu</summary>
		protected void OnVerbAddMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type mainMenutype = typeof(ObroVik.MSO.ADXMainMenu);
				if (mainMenutype != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXMainMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(mainMenutype);
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddContextMenu</summary>
		protected void OnVerbAddContextMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXContextMenu);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXContextMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["Temporary"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(bool)))
								prop.SetValue(obj1, true);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>OnVerbAddOlExplorerMainMenu</summary>
		protected void OnVerbAddOlExplorerMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOlExplorerMainMenu);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerMainMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["Temporary"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(bool)))
								prop.SetValue(obj1, true);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}
		/// <summary>
		/// OnVerbAddOlInspectorMainMenu
		/// </summary>
		protected void OnVerbAddOlInspectorMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host1 = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host1 != null)
			{
				Type type = typeof(ObroVik.MSO.ADXOlInspectorMainMenu);
				if (type != null)
				{
					DesignerTransaction ah = null;
					using (ah = host1.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorMainMenu..."))
					{
						IComponent obj1 = host1.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(obj1)["Temporary"];
						if (prop != null)
						{
							if (prop.PropertyType.Equals(typeof(bool)))
								prop.SetValue(obj1, true);
						}
						ah.Commit();

						ISelectionService serv = this.GetService(typeof(ISelectionService)) as ISelectionService;
						if (serv != null) serv.SetSelectedComponents(new IComponent[] { obj1 });
					}
				}
			}
		}

		/// <summary>
		/// Toggles the visibility of the help panel.
		/// </summary>
		/// <param name="sender">default is parameter</param>
		/// <param name="e">default is parameter</param>
		protected void OnVerbHelpPanel(object sender, EventArgs e)
		{
			// Toggling visibility raises VisibleChanged, which updates the verb's Checked mark.
			if (this.visualDesigner != null) this.visualDesigner.IsHelpPanelVisible = !this.visualDesigner.IsHelpPanelVisible;
		}

		SortedList IHelpPanel.GetVerbs()
		{
			return this.helpVerbs;
		}

		void IHelpPanel.VisibleChanged(bool visible)
		{
			if (this.visualDesigner != null) this.helpPanelVerb.Checked = this.visualDesigner.IsHelpPanelVisible;
		}

		void IHelpPanel.ExecuteVerb(int index)
		{
			EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (pi != null)
			{
				switch (index)
				{
					case 0:
						// Versions 11.0 and 12.0 open help by topic id. Other versions use the
						// topic name.
						if (((EnvDTE.DTE)pi.DTE).Version == "11.0" || ((EnvDTE.DTE)pi.DTE).Version == "12.0")
						{
							Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "573e5146-2e23-4027-ba37-bcef465c6d44", "office");
						}
						else
						{
							Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "AdxNetOfficeAddinSample", "office");
						}
						break;
					case 1:
						if (((EnvDTE.DTE)pi.DTE).Version == "11.0" || ((EnvDTE.DTE)pi.DTE).Version == "12.0")
						{
							Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
						}
						else
						{
							Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "AdxNetDeployment", "office");
						}
						break;
					case 2:
						Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "http://www.add-in-express.example/learning-center/office-addin-net.php", "office");
						break;
					case 3:
						Utilities.StartHelpProcess(((EnvDTE.DTE)pi.DTE).Version, "http://www.add-in-express.example/in-place.php?product=adx-net&link=forum", "office");
						break;
				}
			}
		}

		/// <summary>OnVerbAbout</summary>
		public virtual void OnVerbAbout(object sender, EventArgs e)
		{
			About form = new About();
			if (form != null)
			{
				// The status text is always "Registered".
				form.Status = "Registered";
				form.ShowDialog(new AddinContainerDesigner.MainWindow(this.GetHWND()));
				form.Dispose();
			}
		}

		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			// The flag is reset on every change, so it is true only while a CommandBar member
			// other than Name is changing.
			this.changingHandled = false;
			if (e.Member != null)
			{
				if (e.Member.Name == "Name")
				{
					// Renaming is blocked while the tree view collection editor is open; the
					// exception cancels the change.
					if (ADXCustomTreeViewCollectionEditor.ActiveInstance != null)
						throw new ApplicationException("This property can only be changed in the Properties window of Visual Studio. Please close the designer window and choose the component in the Properties window.");
				} 
				else if (e.Component is ObroVik.MSO.ADXCommandBar)
				{
					this.changingHandled = true;
					Utilities.CompareADXStrings(e.Member.Name, "CommandBarName");
				}
			}
		}

		private string[] RibbonsToArray(ObroVik.MSO.ADXRibbons ribbons)
		{
			List<string> list = new List<string>();
			// Each set flag adds its ribbon name, in a fixed order. If no flags are set, the
			// method returns an empty array.
			if ((ribbons & ADXRibbons.adxrbAccess) != 0) list.Add("Access");
			if ((ribbons & ADXRibbons.adxrbExcel) != 0) list.Add("Excel");
			if ((ribbons & ADXRibbons.adxrbPowerPoint) != 0) list.Add("PowerPoint");
			if ((ribbons & ADXRibbons.adxrbWord) != 0) list.Add("Word");
			bool addIMLayerUI = false;
			// Every Outlook ribbon type that is present sets addIMLayerUI, so "Office.IMLayerUI"
			// is added once, after all Outlook entries, no matter how many are selected.
			if ((ribbons & ADXRibbons.olRbAppointment) != 0)
			{
				list.Add("Outlook.Appointment");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbContact) != 0)
			{
				list.Add("Outlook.Contact");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbMailRead) != 0)
			{
				list.Add("Outlook.Mail.Read");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbMeetingRequest) != 0)
			{
				list.Add("Outlook.MeetingRequest.Read");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbMeetingResponsePropose) != 0)
			{
				list.Add("Outlook.MeetingResponse.Propose");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbMeetingResponseRead) != 0)
			{
				list.Add("Outlook.MeetingResponse.Read");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbPostRead) != 0)
			{
				list.Add("Outlook.Post.Read");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbReport) != 0)
			{
				list.Add("Outlook.Report");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbRss) != 0)
			{
				list.Add("Outlook.RSS");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbTask) != 0)
			{
				list.Add("Outlook.Task");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbExplorer) != 0)
			{
				list.Add("Outlook.Explorer");
				addIMLayerUI = true;
			}
			if ((ribbons & ADXRibbons.olRbMultimediaMessageRead) != 0)
			{
				list.Add("Outlook.MultimediaMessage.Read");
				addIMLayerUI = true;
			}
			if (addIMLayerUI) list.Add("Office.IMLayerUI");
			if ((ribbons & ADXRibbons.adxrbInfoPathDesigner) != 0) list.Add("InfoPath.Designer");
			if ((ribbons & ADXRibbons.adxrbInfoPathFiller) != 0) list.Add("InfoPath.Filler");
			if ((ribbons & ADXRibbons.adxrbPublisher) != 0) list.Add("Publisher");
			if ((ribbons & ADXRibbons.adxrbProject) != 0) list.Add("Project");
			if ((ribbons & ADXRibbons.adxrbVisio) != 0) list.Add("Visio.Drawing");
			return list.ToArray();
		}

		private void UpdateRibbonsProperty(ObroVik.MSO.ADXRibbonControlCollection collection, ObroVik.MSO.ADXRibbons value)
		{
			for (int i = 0; i < collection.Count; i++)
			{
				TypeDescriptor.GetProperties(collection[i])["Ribbons"].SetValue(collection[i], value);
				// Nested controls get the same Ribbons value, going down recursively through every
				// level below.
				if (collection[i].AsRibbon.Controls != null) this.UpdateRibbonsProperty(collection[i].AsRibbon.Controls, value);
			}
		}

		protected virtual void ComponentRemoving(object sender, ComponentEventArgs e)
		{
			// When an ImageList is removed, every command bar button and ribbon component that
			// uses it has its ImageList cleared, so no reference to the removed component is left
			// behind.
			if (e.Component is System.Windows.Forms.ImageList)
			{
				foreach (IComponent component in this.instance.Container.Components)
				{
					if (component is ObroVik.MSO.ADXCommandBarButton)
					{
						ObroVik.MSO.ADXCommandBarButton item = component as ObroVik.MSO.ADXCommandBarButton;
						if ((item.ImageList != null) && (e.Component.Equals(item.ImageList)))
						{
							item.ImageList = null;
						}
					}
					else if (component is ObroVik.MSO.IADXRibbonComponent)
					{
						ObroVik.MSO.IADXRibbonComponent item = component as ObroVik.MSO.IADXRibbonComponent;
						if ((item.ImageList != null) && (e.Component.Equals(item.ImageList)))
						{
							item.ImageList = null;
						}
					}
				} 
			} 
		}

		/// <summary>ComponentAdding</summary>
		protected virtual void ComponentAdding(object sender, ComponentEventArgs e)
		{
			// Components based on ADXBaseAppEvents are rejected in this designer.
			if (e.Component is ObroVik.MSO.ADXBaseAppEvents)
				throw new System.Exception("It isn't possible to place the ObroVik.MSO.ADXBaseAppEvents based components here!");
			else if (e.Component is ObroVik.MSO.IADXRibbonComponent)
			{
				int qatCount = 0;
				string xmlType = (e.Component as ObroVik.MSO.IADXRibbonComponent).XmlType;
				// Only components whose XmlType is "qat" are counted. Any other ribbon component
				// gets a count of zero and is always allowed.
				if (Utilities.CompareADXStrings(xmlType, "qat"))
				{
					foreach(IComponent component in this.instance.Container.Components)
					{
						// The component being added is not in the container yet, so any match is
						// one already placed. This allows only one quick access toolbar per
						// module.
						if (component is ObroVik.MSO.IADXRibbonComponent 
							&& Utilities.CompareADXStrings(xmlType, (component as ObroVik.MSO.IADXRibbonComponent).XmlType))
							qatCount++;
					}
				}
				if (qatCount > 0)
				{
					// Throwing from ComponentAdding makes the designer host reject the new
					// component.
					throw new System.Exception("This component is already added.");
				}
			}
		}

		/// <summary>ComponentAdded</summary>
		protected virtual void ComponentAdded(object sender, ComponentEventArgs e)
		{
			if (e.Component is ObroVik.MSO.ADXCommandBar)
			{
				ObroVik.MSO.ADXCommandBar item = e.Component as ObroVik.MSO.ADXCommandBar;
				string s = item.CommandBarTag;
				foreach(IComponent component in this.instance.Container.Components)
				{
					if (component is ObroVik.MSO.ADXCommandBar 
						&& !component.Equals(item) 
						&& Utilities.CompareADXStrings(s, (component as ObroVik.MSO.ADXCommandBar).CommandBarTag))
					{
						// A duplicate CommandBarTag, for example after a paste, is replaced by a
						// fresh GUID, and the name is reset from the site name. The new bar then
						// no longer clashes with the one it was copied from.
						item.CommandBarTag = Guid.NewGuid().ToString();
						item.CommandBarName = item.Site.Name;
						break;
					}
				}
			}
			else if (e.Component is ObroVik.MSO.ADXCommandBarControl)
			{
				ObroVik.MSO.ADXCommandBarControl item = e.Component as ObroVik.MSO.ADXCommandBarControl;
				string s = item.ControlTag;
				foreach(IComponent component in this.instance.Container.Components)
				{
					if (component is ObroVik.MSO.ADXCommandBarControl 
						&& !component.Equals(item) 
						&& Utilities.CompareADXStrings(s, (component as ObroVik.MSO.ADXCommandBarControl).ControlTag))
					{
						// Controls with a duplicate ControlTag get a fresh GUID. Unlike command
						// bars, their other properties are left as they are.
						item.ControlTag = Guid.NewGuid().ToString();
						break;
					}
				}
			}
			else if (e.Component is ObroVik.MSO.IADXRibbonComponent)
			{
				ObroVik.MSO.IADXRibbonComponent item = e.Component as ObroVik.MSO.IADXRibbonComponent;
				// A ribbon component with no Id gets one built from its type name and a new GUID.
				// With all dashes and braces removed, an ADXRibbonTab gets an Id like
				// "adxRibbonTab_" followed by 32 hex digits.
				if (item.Id == string.Empty) // Assign an ID by default
				{
					// Guid format "B" writes braces and dashes, which the next three lines remove,
					// so that only letters, digits and the underscore stay in the Id.
					item.Id = item.GetType().Name.Replace("ADX", "adx") + "_" + Guid.NewGuid().ToString("B");
					item.Id = item.Id.Replace("-", string.Empty);
					item.Id = item.Id.Replace("{", string.Empty);
					item.Id = item.Id.Replace("}", string.Empty);
				}
			}
		}
		#endregion DesignerVerb
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Edit command hooks are removed first, because they forward to visualDesigner,
				// which is disposed next.
				this.DisconnectEditCommands();

				if (visualDesigner != null)
				{
					visualDesigner.Dispose();
					visualDesigner = null;
				}
				if (this.iComponentChangeService != null)
				{
					// Each handler added in Initialize is removed here, so the change service
					// keeps no references to a disposed designer.
					this.iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
					this.iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(this.ComponentPropertyChanging);
					this.iComponentChangeService.ComponentAdding -= new ComponentEventHandler(ComponentAdding);
					this.iComponentChangeService.ComponentRemoving -= new ComponentEventHandler(this.ComponentRemoving);
					this.iComponentChangeService.ComponentAdded -= new ComponentEventHandler(ComponentAdded);
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		protected enum VSHostEdition
		{
			FullVersion,
			VCSharpExpress,
			VBExpress,
			DesktopExpress
		}
	}
}
