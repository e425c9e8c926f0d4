/*
 * Acts as the Visual Studio root designer for an ADXExcelSheetModule component. It offers designer
 * verbs, adds add-in components to the design surface, and checks edits to the module's Document,
 * PropertyId, PropertyValue and Worksheet properties by opening the linked workbook through
 * late-bound Excel COM automation. Several members share state. GetDTE refreshes dteObj, and
 * GetFullItemName then searches the first active project and leaves the workbook's disk path in
 * itemFullName, so callers run GetDTE, then GetFullItemName, then read ItemFullName. Initialize
 * subscribes to component change events and builds the embedded VisualDesigner, and Dispose
 * detaches both. Every Excel routine reuses a running Excel or starts one, and it closes or quits
 * only what it opened itself.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Collections;
using ObroVik.MSO;
using ObroVik.Projects.Common;
using AddinDesignerObjects = ObroVik.MSO; 

namespace ObroVik.Design 
{
	[ComVisible(false)]
	public partial class MSFormsExcelDesigner : ComponentDocumentDesigner, IMSFormsDesigner, IRootDesigner, IHelpPanel
	{
		/// <summary>
		/// Kept after Initialize so that Dispose can detach the same handlers from the same service
		/// instance.
		/// </summary>
		private IComponentChangeService iComponentChangeService = null;
		/// <summary>
		/// The component being designed, cast in Initialize; null if the root component is another
		/// type. The scan methods and the property-changing checks read its document, worksheet and
		/// container through this field.
		/// </summary>
		private ADXExcelSheetModule instance;
		/// <summary>
		/// Built once, on the first read of Verbs, and reused after that. The host edition seen on
		/// that first read therefore fixes which verb list the designer shows for its whole life.
		/// </summary>
		private DesignerVerbCollection verbCollection = null;
		/// <summary>
		/// Empty string means "not found". GetFullItemName clears it before each search, and
		/// callers test it against string.Empty before they use the path.
		/// </summary>
		private string itemFullName = string.Empty;
		/// <summary>
		/// Holds the automation object from the last GetDTE call. GetDTE resets it to null first,
		/// so a failed lookup leaves null rather than an older value.
		/// </summary>
		private object dteObj = null;
		private bool locked = false;
		protected bool changingHandled = false;
		/// <summary>
		/// Static, so it is shared by every instance of this designer. Initialize fills it only
		/// while it is still null, so the first designer that finds the service provides it to all
		/// later ones.
		/// </summary>
		private static IOleServiceProvider VSOLEServises = null;
		/// <summary>
		/// Created in Initialize only when the embedded designer is enabled in the registry. It
		/// stays null otherwise, which is why every use below checks it first and GetView falls
		/// back to this.Control.
		/// </summary>
		private VisualDesigner visualDesigner = null;
		private EnvDTE.Project project = null; 
		private EnvDTE.CommandEvents cutEvent = null;
		private EnvDTE.CommandEvents copyEvent = null;
		private EnvDTE.CommandEvents pasteEvent = null;
		private EnvDTE.CommandEvents deleteEvent = null;
		/// <summary>
		/// Kept apart from the verb array so that QueryCommandStatus and IHelpPanel.VisibleChanged
		/// can sync its Checked mark with the help panel's visibility.
		/// </summary>
		private DesignerVerb helpPanelVerb = null;
		/// <summary>
		/// Keys 0 to 3 are set in Initialize; IHelpPanel.ExecuteVerb switches on the same integer
		/// keys, so the two must stay in step.
		/// </summary>
		private SortedList helpVerbs = new SortedList();
		private bool trialPeriodExpired = false;
		
		/// <summary>
		/// FullVersion is the first member, so it is the field's default value and any edition that
		/// is not matched in Verbs falls into the short, full-version verb list.
		/// </summary>
		private enum VSHostEdition
		{
			FullVersion,
			VCSharpExpress,
			VBExpress,
			DesktopExpress
		}
		/// <summary>
		/// Assigned only when the Edition string matches one of the three Express names; otherwise
		/// it keeps its default, FullVersion.
		/// </summary>
		private VSHostEdition hostEdition;

		public MSFormsExcelDesigner()
		{
		}

		/// <summary>
		/// Depth-first search of a project item tree for a file whose name matches itemName. On a
		/// match it stores the item's disk path in itemFullName and returns from the current level.
		/// Items with no match are searched through their child ProjectItems recursively.
		/// </summary>
		private void ProcessItems(EnvDTE.ProjectItems rootObj, string itemName)
		{
			int index = 0;
			string name = string.Empty;
			EnvDTE.ProjectItem item = null;
			EnvDTE.ProjectItems items = null;

			items = rootObj;

			// EnvDTE collections are 1-based, so the index runs from 1 up to and including Count.
			for(index = 1; index <= items.Count; index++)
			{
				item = items.Item(index);
				name = item.Name;
				// Path.GetFileName removes any folder part of the item name before the comparison,
				// so "Sheets\Book.xls" and "Book.xls" compare on "Book.xls".
				if (Utilities.CompareADXStrings(Path.GetFileName(name), itemName))
				{
					// get_FileNames takes a 1-based file index; index 1 gives the item's first,
					// and usually only, full path on disk.
					itemFullName = item.get_FileNames(1);
					return;	
				}
				// Recursing here lets items inside project folders be found; an item with no
				// children yields an empty collection and the recursive loop does not run.
				ProcessItems(item.ProjectItems, itemName);
			}
		}
		/// <summary>
		/// Resolves a bare file name to a disk path inside the first active solution project. It
		/// reads DTEObj without checking it, so GetDTE must have filled dteObj beforehand, as every
		/// caller in this class does.
		/// </summary>
		public void GetFullItemName(string itemName)
		{
			EnvDTE.Project proj = null;

			// Cleared first so that an empty project list or a failed search leaves ItemFullName
			// empty instead of holding the result of an earlier call.
			itemFullName = string.Empty;
			// ActiveSolutionProjects is read by late binding and returned as an Array; only
			// element 0 is used below.
			Array projects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;

			// With no active project the search is skipped and itemFullName stays empty, which
			// callers report as "not found".
			if (projects.Length == 0)
				return;

			proj = projects.GetValue(0) as EnvDTE.Project;

			ProcessItems(proj.ProjectItems, itemName);
		}
		/// <summary>
		/// Returns the full path of the first active solution project. It returns an empty string
		/// when there is none and throws ApplicationException when no DTE object has been obtained.
		/// </summary>
		public string GetProjectFullName()
		{
			EnvDTE.Project proj = null;

			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 

			Array projects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			
			if (projects.Length == 0)
				return string.Empty;

			proj = projects.GetValue(0) as EnvDTE.Project;
			return proj.FullName;			
		}
		/// <summary>
		/// Returns the full path of the IDE's active document, read through late binding. It throws
		/// when dteObj has not been set by GetDTE.
		/// </summary>
		public string GetActiveDocument()
		{
			EnvDTE.Document doc = null;

			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 

			doc = DTEObj.GetType().InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, DTEObj, null) as EnvDTE.Document;
			return doc.FullName;			
		}
		/// <summary>
		/// Read-only view of the path that the last GetFullItemName call found; empty string when
		/// that call found nothing.
		/// </summary>
		public string ItemFullName
		{
			get
			{
				return itemFullName; 
			}
		}
		/// <summary>
		/// Exposes the object cached by the last GetDTE call, which may be null.
		/// </summary>
		public object DTEObj
		{
			get
			{
				return dteObj; 
			}
		}
		/// <summary>
		/// Gets the EnvDTE.ProjectItem service from this designer's site and stores its DTE in
		/// dteObj. Without that service, dteObj stays null and the method returns null.
		/// </summary>
		public EnvDTE.DTE GetDTE()
		{
			dteObj = null;			
			EnvDTE.ProjectItem item = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (item != null)
				dteObj = item.DTE;		
			return dteObj as EnvDTE.DTE;
		}
		/// <summary>
		/// Returns the IDE main window handle as an int for use as a dialog owner, or 0 when no DTE
		/// object is available. It calls GetDTE each time, so dteObj is refreshed as a side effect.
		/// </summary>
		protected int GetHWND()
		{
			GetDTE();
			if (dteObj is EnvDTE.DTE) 
				return (dteObj as EnvDTE.DTE).MainWindow.HWnd.ToInt32();
			return 0;
		}

		/// <summary>
		/// Builds the designer verb list. On the first read that finds a ProjectItem service it
		/// records the IDE edition and the containing project. Express editions get every "Add ..."
		/// verb, while other editions get only the MSForms control, Help Panel and About verbs.
		/// </summary>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				// project serves as a "detected already" flag, so the Edition checks run only
				// until a ProjectItem service has been found once.
				if (project == null)
				{
					EnvDTE.ProjectItem item = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
					if (item != null)
					{
						// The Edition string is compared exactly against three fixed Express
						// names; any other value leaves hostEdition unchanged.
						if ((item.DTE as EnvDTE._DTE).Edition == "C# Express")
							hostEdition = VSHostEdition.VCSharpExpress;
						else if ((item.DTE as EnvDTE._DTE).Edition == "VB Express")
							hostEdition = VSHostEdition.VBExpress;
						else if ((item.DTE as EnvDTE._DTE).Edition == "Desktop Express")
							hostEdition = VSHostEdition.DesktopExpress;
						project = item.ContainingProject;
					}
				}

				// The three Express editions share one long list; the else branch handles every
				// other edition with the short list.
				if (hostEdition == VSHostEdition.VBExpress || hostEdition == VSHostEdition.VCSharpExpress || hostEdition == VSHostEdition.DesktopExpress)
				{
					if (verbCollection  == null)
					{
						// The array has exactly 20 slots and indices 0 through 19 are all filled
						// below, so changing the verbs means changing this count as well.
						int VerbsCount = 20;
						DesignerVerb[] dv = new DesignerVerb[VerbsCount];
						dv[0] =  new DesignerVerb("Add CommandBar", new EventHandler(OnVerbAddCommandBar));
						dv[1] =  new DesignerVerb("Add Main Menu", new EventHandler(OnVerbAddMainMenu));
						dv[2] =  new DesignerVerb("Add Context Menu", new EventHandler(OnVerbAddContextMenu));
						dv[3] =  new DesignerVerb("Add Explorer CommandBar", new EventHandler(OnVerbAddOlExplorerCommandBar));
						dv[4] =  new DesignerVerb("Add Explorer Main Menu", new EventHandler(OnVerbAddOlExplorerMainMenu));
						dv[5] =  new DesignerVerb("Add Inspector CommandBar", new EventHandler(OnVerbAddOlInspectorCommandBar));
						dv[6] =  new DesignerVerb("Add Inspector Main Menu", new EventHandler(OnVerbAddOlInspectorMainMenu));
						dv[7] =  new DesignerVerb("Add Built-in Control Connector", new EventHandler(OnVerbAddBuiltInControl));
						dv[8] =  new DesignerVerb("Add Keyboard Shortcut", new EventHandler(OnVerbAddShortcut));
						dv[9] =  new DesignerVerb("Add Outlook Bar Shortcut Manager", new EventHandler(OnVerbAddOlShortcut));
						dv[10] =  new DesignerVerb("Add Ribbon Tab", new EventHandler(OnVerbAddRibbonTab));
						dv[11] =  new DesignerVerb("Add Ribbon Command", new EventHandler(OnVerbAddRibbonCommand));
						dv[12] =  new DesignerVerb("Add Ribbon Quick Access Toolbar", new EventHandler(OnVerbAddRibbonQAT));
						dv[13] =  new DesignerVerb("Add Ribbon Office Menu", new EventHandler(OnVerbAddRibbonOfficeMenu));
						dv[14] =  new DesignerVerb("Add Ribbon Context Menu", new EventHandler(OnVerbAddRibbonContextMenu)); 	
						dv[15] =  new DesignerVerb("Add Backstage View", new EventHandler(OnVerbAddRibbonBackstageView)); 	
						dv[16] =  new DesignerVerb("Add Outlook Solution Module", new EventHandler(OnVerbAddSolutionModule));
						dv[17] =  new DesignerVerb("Add MSForms Control", new EventHandler(OnVerbAddMSFormsControl));
						// The Help Panel verb is kept in helpPanelVerb as well as in the array so
						// its check mark can be updated later.
						helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(OnVerbHelpPanel));
						dv[18] = helpPanelVerb;
						dv[19] =  new DesignerVerb("About...", new EventHandler(OnVerbAbout));
						verbCollection = new DesignerVerbCollection(dv);
					}
					return verbCollection;
				}
				else
				{
					if (verbCollection == null)
					{
						// Three verbs; helpPanelVerb is assigned here too, so QueryCommandStatus
						// has a verb to update in either edition branch.
						DesignerVerb[] dv = new DesignerVerb[3];
						dv[0] =  new DesignerVerb("Add MSForms Control", new EventHandler(OnVerbAddMSFormsControl));
						helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(OnVerbHelpPanel));
						dv[1] = helpPanelVerb;
						dv[2] =  new DesignerVerb("About...", new EventHandler(OnVerbAbout));
						verbCollection = new DesignerVerbCollection(dv);
					}
					return verbCollection;
				}
			}
		}

		/// <summary>
		/// Reports whether the IDE's active window shows this same design surface. It compares the
		/// root component of the active window's IDesignerHost with the root component of this
		/// designer's host. Any failure along the chain, including a missing window or host, gives
		/// false.
		/// </summary>
		private bool IsModuleSelected()
		{
			EnvDTE.ProjectItem item = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (item != null)
			{
				try
				{
					EnvDTE.DTE dte = item.DTE;
					if (dte != null)
					{
						EnvDTE.Window window = null;
						try
						{
							// Reading ActiveWindow can throw; the empty catch leaves window null
							// so the method falls through to false.
							window = dte.ActiveWindow;
						}
						catch{}
						if (window != null)
						{
							IDesignerHost host = null;
							try
							{
								host = window.Object as IDesignerHost;
							}
							catch{}
							if(host != null)
							{
								IDesignerHost ViewHost = GetService(typeof(IDesignerHost)) as IDesignerHost;
								// RootComponent equality is the test: two designers over different
								// documents have different root components.
								if (ViewHost.RootComponent.Equals(host.RootComponent))
									return true;
							}
						}
					}
				}
				catch{}
			}
			return false;
		}
		/// <summary>
		/// Handler for the IDE Cut command's BeforeExecute event, with the EnvDTE signature. The
		/// command is forwarded only when this designer's window is active, so Cut in other windows
		/// is left alone. VisualDesigner may set CancelDefault to stop the IDE's own handling.
		/// </summary>
		private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected())
				if (visualDesigner != null) 
					visualDesigner.CutBeforeExecute(ref CancelDefault);
		}
		/// <summary>
		/// Same gating as CutBeforeExecute, applied to Copy: only the active design surface of this
		/// module forwards the command to VisualDesigner.
		/// </summary>
		private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected())
				if (visualDesigner != null) 
					visualDesigner.CopyBeforeExecute(ref CancelDefault);
		}
		/// <summary>
		/// Same gating as CutBeforeExecute, applied to Paste; CancelDefault is passed by reference
		/// so VisualDesigner can take over the paste.
		/// </summary>
		private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected())
				if (visualDesigner != null) 
					visualDesigner.PasteBeforeExecute(ref CancelDefault);
		}
		/// <summary>
		/// Same gating as CutBeforeExecute, applied to Delete; without IsModuleSelected, deleting
		/// in any other designer window would also reach this module.
		/// </summary>
		private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected())
				if (visualDesigner != null) 
					visualDesigner.DeleteBeforeExecute(ref CancelDefault);
		}

		/// <summary>
		/// Runs base initialization first so GetService works. It then caches the OLE service
		/// provider, subscribes five component change handlers and, when the registry allows it,
		/// builds the embedded VisualDesigner with the help verbs and hooks the edit commands.
		/// Failures in that last step show an error box owned by the IDE window instead of failing
		/// Initialize.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			if (VSOLEServises == null)
				VSOLEServises = GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;

			// The "as" cast leaves instance null when the root component is another type.
			instance = component as ADXExcelSheetModule; 

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null)
			{
				// ComponentAdding can throw to refuse a component, ComponentAdded repairs
				// duplicate tags and empty IDs, and ComponentRemoving clears ImageList references.
				// Dispose removes these same handlers.
				iComponentChangeService.ComponentAdding += new ComponentEventHandler(ComponentAdding);
				iComponentChangeService.ComponentAdded += new ComponentEventHandler(ComponentAdded);
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentPropertyChanged); 
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(ComponentPropertyChanging);
				iComponentChangeService.ComponentRemoving += new ComponentEventHandler(ComponentRemoving);
			}
			if (IsEmbeddedDesignerEnabled())
			{
				try
				{
					// Keys 0 to 3 must match the cases in IHelpPanel.ExecuteVerb.
					helpVerbs[0] = "Getting Started";
					helpVerbs[1] = "Deployment";
					helpVerbs[2] = "Learning Center";
					helpVerbs[3] = "ObroVik Forums";
				
					this.visualDesigner = new VisualDesigner(VSOLEServises);
					// GetDesignerName, SupportBottomDesigner and SupportTopPanel are virtual, so a
					// derived designer can change the name and panel layout that VisualDesigner is
					// built with.
					this.visualDesigner.Initialize(this, this.Control, GetService(typeof(IDesignerHost)) as IDesignerHost, GetDesignerName(), SupportBottomDesigner(), SupportTopPanel());
					// Edit commands are hooked only after visualDesigner exists; the
					// Cut/Copy/Paste/Delete handlers forward to it.
					ConnectToEditCommands();
				}
				catch(Exception ex)
				{
					// The IDE main window is the owner, through MainWindow wrapping GetHWND, so
					// the message box appears in front of Visual Studio.
					MessageBox.Show(new MainWindow(GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);	
				}
			}
		}
		/// <summary>
		/// Name passed to VisualDesigner.Initialize; derived designers may return another one.
		/// </summary>
		protected virtual string GetDesignerName()
		{
			return "ExcelWorksheetModule";
		}
		/// <summary>
		/// Passed to VisualDesigner.Initialize; true here, and derived designers may switch the
		/// bottom designer off.
		/// </summary>
		protected virtual bool SupportBottomDesigner()
		{
			return true;   
		}
		/// <summary>
		/// Passed to VisualDesigner.Initialize; true here, and derived designers may hide the top
		/// panel.
		/// </summary>
		protected virtual bool SupportTopPanel()
		{
			return true;   
		}
		/// <summary>
		/// Only ViewTechnology.Default is advertised, and GetView returns a Control for it.
		/// </summary>
		ViewTechnology[] IRootDesigner.SupportedTechnologies
		{
			get
			{
				return new ViewTechnology[] {
					ViewTechnology.Default,
				};
			}
		}
		/// <summary>
		/// Returns the embedded VisualDesigner view when one was built; otherwise the base
		/// designer's Control is the view.
		/// </summary>
		object IRootDesigner.GetView(ViewTechnology technology)
		{
			if (visualDesigner != null)
				return visualDesigner.View;
			return this.Control;
		}

		/// <summary>
		/// Reads the current user's "EmbeddedDesignerEnabled" value. A missing key or a missing
		/// value counts as enabled: GetValue defaults to 1 and a missing key reaches the final
		/// return true. Any stored number other than 1 disables the embedded designer.
		/// </summary>
		private bool IsEmbeddedDesignerEnabled()
		{
			using(ADXRegistry regKey = ADXRegistry.CurrentUser.OpenKey(@"SOFTWARE\ObroVik\User Settings\ObroVik 7 for Microsoft Office and .NET\", false))
			{
				if (regKey.CurrentKey != null)
				{
					int enableEmbeddedDesigner = (int)regKey.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
					return enableEmbeddedDesigner == 1;
				}
			}
			return true;
		}
		/// <summary>
		/// False whenever no VisualDesigner exists, so callers need no null check.
		/// </summary>
		protected bool IsHelpPanelVisible()
		{
			return ((visualDesigner != null) && (visualDesigner.IsHelpPanelVisible));
		}

		// IMSFormsDesigner implementation
		public virtual bool QueryCommandStatus(uint commandId)
		{
			// Syncs the Help Panel check mark on every status query. helpPanelVerb is assigned
			// only in the Verbs getter, so Verbs must have been read before this method runs.
			helpPanelVerb.Checked = IsHelpPanelVisible();
			// The ids listed with comments enable their "Add ..." commands; every other id,
			// including 819, is reported as not supported.
			switch (commandId)
			{
				case 264: // Add CommandBar
				case 265: // Add Main Menu
				case 272: // Add Context Menu
				case 273: // Add Explorer CommandBar
				case 274:	// Add Explorer Main Menu
				case 275: // Add Inspector CommandBar
				case 276: // Add Inspector Main Menu
				case 277: // Add Built-in Control Connector
				case 278: // Add Keyboard Shortcut
				case 279: // Add Outlook Bar Shortcut Manager
				case 280: // Add Ribbon Tab
				case 281: // Add Ribbon Command
				case 288: // Add Ribbon Quick Access Toolbar 
				case 289: // Add Ribbon Office Menu 
				case 290: // Add Ribbon Context Menu
				case 291: // Add Backstage View
				case 292: // Add Outlook Solution Module
					return true;
				case 819:
					return false; 	
				default:
					return false;
			}
		}
		// IMSFormsDesigner implementation
		public virtual void VerbCommandExecute(uint commandId)
		{
			// Maps the same command ids used in QueryCommandStatus to the matching verb handlers,
			// passing this and EventArgs.Empty; an id with no case does nothing.
			switch (commandId)
			{
				case 264: // Add CommandBar
					OnVerbAddCommandBar(this, EventArgs.Empty);
					break;
				case 265: // Add Main Menu
					OnVerbAddMainMenu(this, EventArgs.Empty);
					break;
				case 272: // Add Context Menu
					OnVerbAddContextMenu(this, EventArgs.Empty);
					break;
				case 273: // Add Explorer CommandBar
					OnVerbAddOlExplorerCommandBar(this, EventArgs.Empty);
					break;
				case 274: // Add Explorer Main Menu	
					OnVerbAddOlExplorerMainMenu(this, EventArgs.Empty);
					break;
				case 275: // Add Inspector CommandBar
					OnVerbAddOlInspectorCommandBar(this, EventArgs.Empty);
					break;
				case 276: // Add Inspector Main Menu
					OnVerbAddOlInspectorMainMenu(this, EventArgs.Empty);
					break;
				case 277: // Add Built-in Control Connector
					OnVerbAddBuiltInControl(this, EventArgs.Empty);
					break;
				case 278: // Add Keyboard Shortcut
					OnVerbAddShortcut(this, EventArgs.Empty);
					break;
				case 279: // Add Outlook Bar Shortcut Manager
					OnVerbAddOlShortcut(this, EventArgs.Empty);
					break;				
				case 280: // Add Ribbon Tab
					OnVerbAddRibbonTab(this, EventArgs.Empty);
					break;
				case 281: // Add Ribbon Command
					OnVerbAddRibbonCommand(this, EventArgs.Empty);
					break;
				case 288: // Add Ribbon Quick Access Toolbar
					OnVerbAddRibbonQAT(this, EventArgs.Empty);
					break;
				case 289: // Add Ribbon Office Menu
					OnVerbAddRibbonOfficeMenu(this, EventArgs.Empty);
					break;	
				case 290: // Add Ribbon Context Menu
					OnVerbAddRibbonContextMenu(this, EventArgs.Empty);
					break;
				case 291: // Add Backstage View
					OnVerbAddRibbonBackstageView(this, EventArgs.Empty);
					break;	
				case 292: // Add Outlook Solution Module
					OnVerbAddSolutionModule(this, EventArgs.Empty); 
					break;
			}
		}

		/// <summary>
		/// Flips help panel visibility; the check mark is updated later through
		/// IHelpPanel.VisibleChanged or QueryCommandStatus.
		/// </summary>
		protected void OnVerbHelpPanel(object sender, EventArgs e)
		{
			if (visualDesigner != null)
			{
				visualDesigner.IsHelpPanelVisible = !visualDesigner.IsHelpPanelVisible;	
			}
		}
		// IHelpPanel
		SortedList IHelpPanel.GetVerbs()
		{
			// Returns the same SortedList instance filled in Initialize; it is empty when the
			// embedded designer is disabled.
			return helpVerbs;
		}
		/// <summary>
		/// The visible argument is not used; the check mark is read back from VisualDesigner so the
		/// two cannot disagree.
		/// </summary>
		void IHelpPanel.VisibleChanged(bool visible)
		{
			if (visualDesigner != null)
			{
				helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
			}
		}
		/// <summary>
		/// Opens a help target chosen by the verb index through Utilities.StartHelpProcess, passing
		/// the IDE version string. For indices 0 and 1, IDE versions "11.0" and "12.0" get an
		/// identifier-style topic and other versions get a named topic. Indices 2 and 3 pass fixed
		/// web addresses. Without a ProjectItem service nothing happens.
		/// </summary>
		void IHelpPanel.ExecuteVerb(int index)
		{
			EnvDTE.ProjectItem item = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem; 
			if (item != null)
			{
				switch (index)
				{
					case 0: // Getting Started
						if ((item.DTE as EnvDTE._DTE).Version == "11.0" || (item.DTE as EnvDTE._DTE).Version == "12.0")
							Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, @"573e5146-2e23-4027-ba37-bcef465c6d44", @"office");
						else
							Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, "AdxNetOfficeAddinSample", "office");
						break;
					case 1: // Deployment
						if ((item.DTE as EnvDTE._DTE).Version == "11.0" || (item.DTE as EnvDTE._DTE).Version == "12.0")
							Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, @"4b033ade-a33b-4fd3-b0ab-f139a0b79973", @"office");
						else
							Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, "AdxNetDeployment", "office");
						break;    
					case 2: // Learning Center
						Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, "http://www.vendor.example/learning-center/office-addin-net.php", "office");
						break;    
					case 3: // Forums
						Utilities.StartHelpProcess((item.DTE as EnvDTE._DTE).Version, @"http://www.vendor.example/in-place.php?product=adx-net&link=forum", "office");
						break;    
				}
			} 
		}

		/// <summary>
		/// Searches a late-bound COM collection, such as Excel's Workbooks, for the item whose
		/// FullName matches docFullName. It returns that item still referenced, so the caller must
		/// release it, or null when none match. Non-matching items are released at once, and an
		/// item that fails to load or compare is skipped.
		/// </summary>
		public object FindDocument(object collection, string docFullName)
		{
			int count = 0;
			object doc = null;
			bool bFound = false;
			string fullName = string.Empty;

			// Count is read through reflection and converted, so any numeric COM type works; the
			// loop below runs from 1 to count because COM collections are 1-based.
			count = Convert.ToInt32(collection.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, collection, null));
			for (int i=1; i<=count; i++)
			{
				doc = null;
				try
				{
					doc = collection.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, collection, new object[]{i});
					fullName = Convert.ToString(doc.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, doc, null));
					if (Utilities.CompareADXStrings(fullName, docFullName))
					{
						// bFound is set before returning so the finally block does not release the
						// object being handed back.
						bFound = true;
						return doc;	
					}
				}
				catch{}
				finally
				{
					// Runs for every item, including one whose access threw, so each non-returned
					// reference is released before the next iteration.
					if (doc != null && !bFound)
						Marshal.ReleaseComObject(doc);
				}
			}
			return null;
		}

		/// <summary>
		/// Lists, in listBox, the names of the embedded controls on the module's worksheet whose
		/// ProgId matches the given control type. It returns quietly when the module has no
		/// document or worksheet. It throws ApplicationException when the IDE, the workbook item or
		/// Excel cannot be found. Excel is attached to or started, and afterwards everything is
		/// closed or released in reverse order.
		/// </summary>
		public void ScanMSFormsControls(System.Windows.Forms.ListBox listBox,
			ObroVik.MSO.ADXMSFormsControl control)
		{
			// Both checks happen before any COM work, so an unconfigured module costs nothing.
			if (instance.GetDocumentName() == string.Empty)
				return;
			if	(instance.Worksheet == string.Empty)
				return; 

			GetDTE();
			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
			// GetDTE above has filled dteObj, which GetFullItemName needs; afterwards ItemFullName
			// holds the workbook's disk path or is empty.
			GetFullItemName(instance.GetDocumentName());
			if (ItemFullName == string.Empty)
				throw new System.ApplicationException("Error: The '" + instance.GetDocumentName() + "' document is not found."); 

			// A fixed class identifier is passed to Utilities.IsMSAppInstalled; a false result
			// aborts before any Excel object is created.
			if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
				throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

			int index = 0, count = 0;
			bool bAppNew = true;
			bool bOpen = false;
			object excelApp = null;
			object workbooks = null;
			object workbook = null;
			object worksheets = null;
			object worksheet = null;
			object shapes = null;
			object shape = null;
			object oleFormat = null;
			object vOCX = null;
			string controlName = null;


			// The Excel ProgID is taken from ADXConstants.adxOfficeProgIDs at the index that
			// Utilities.IndexOfApp(1) returns; the same lookup recurs in every Excel routine
			// below.
			string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
			try
			{
				try
				{
					// GetActiveObject throws when no instance is running; the empty catch turns
					// that into a null excelApp, which selects the start-new branch.
					excelApp = Marshal.GetActiveObject(progID);	 			
				}
				catch
				{
				}
				if (excelApp != null)
				{
					// bAppNew stays true only when this method starts Excel itself, so the finally
					// block quits only an instance it created and leaves the user's running Excel
					// open.
					bAppNew = false;
				}
				else
				{
					// The false argument makes GetTypeFromProgID return null instead of throwing
					// when the ProgID is not registered.
					Type appGUID = Type.GetTypeFromProgID(progID, false);
					excelApp = Activator.CreateInstance(appGUID);
				}

				try
				{
					workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
					// An already-open workbook is reused; otherwise it is opened and bOpen is set,
					// so the finally block closes only a workbook this method opened.
					workbook = FindDocument(workbooks, ItemFullName);
					if (workbook == null)
					{
						bOpen = true;
						workbook = workbooks.GetType().InvokeMember("Open",
							BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
					}

					worksheets = workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty,
						null, workbook, null);
					// Worksheets.Item is indexed by the sheet name stored on the module.
					worksheet = worksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty,
						null, worksheets, new object[]{instance.Worksheet});
				}
				catch
				{
				}
				// Any failure in the block above is swallowed and leaves worksheet null, so every
				// such failure surfaces as this single "worksheet is not found" error.
				if (worksheet == null)
					throw new System.ApplicationException("Error: The '" + instance.Worksheet + "' worksheet is not found.");

				count = 0;
				// Paired with EndUpdate in the outer finally, so the list box redraws once after
				// all names are added, or after a failure.
				listBox.BeginUpdate();

				shapes = worksheet.GetType().InvokeMember("Shapes", BindingFlags.GetProperty, null,
					worksheet, null);
				count = Convert.ToInt32(shapes.GetType().InvokeMember("Count", BindingFlags.GetProperty, null,
					shapes, null));

				// Shapes are indexed from 1 to Count, like other COM collections.
				for (index=1; index<=count; index++)
				{
					try
					{
						shape = null; 
						oleFormat = null; 
						string progIDControl = string.Empty;

						// Shapes whose OLEFormat or ProgId cannot be read throw here; the empty
						// catch leaves progIDControl empty and the check below skips the shape.
						try
						{
							shape = shapes.GetType().InvokeMember("Item", BindingFlags.InvokeMethod,
								null, shapes, new object[]{index});

							oleFormat = shape.GetType().InvokeMember("OLEFormat", BindingFlags.GetProperty,
								null, shape, null);

							progIDControl = Convert.ToString(oleFormat.GetType().InvokeMember("ProgId", BindingFlags.GetProperty, 
								null, oleFormat, null));
						}
						catch
						{
						}

						// continue still runs the finally block below, so references for skipped
						// shapes are released too.
						if (progIDControl == null || progIDControl == string.Empty)
							continue;  

						// A shape counts as a match when Utilities.IndexOfADXString finds the
						// control's version-independent ProgID in the shape's ProgId, that is,
						// when it returns anything other than -1.
						if (Utilities.IndexOfADXString(progIDControl, control.GetVersionIndependentProgID()) != -1)
						{
							vOCX = null;
							try
							{
								// Two Object levels are read: first the shape's OLE object, then
								// the object it hosts, whose Name is what appears in the list.
								vOCX = oleFormat.GetType().InvokeMember("Object", BindingFlags.GetProperty, 
									null, oleFormat, null);
								if (vOCX != null)
								{
									object vObject = null;
									try
									{
										vObject = vOCX.GetType().InvokeMember("Object", BindingFlags.GetProperty, 
											null, vOCX, null); 
										controlName = Convert.ToString(vObject.GetType().InvokeMember("Name", BindingFlags.GetProperty, 
											null, vObject, null));
										listBox.Items.Add(controlName); 	
									}
									finally
									{
										// The inner object is released before the outer OLE object
										// in the finally blocks that follow, the reverse of the
										// order in which they were obtained.
										if (vObject != null)
											Marshal.ReleaseComObject(vObject);
									}
								}
							}
							finally
							{
								if (vOCX != null)
									Marshal.ReleaseComObject(vOCX);
							}
						}
					}
					finally
					{
						if (oleFormat != null)
							Marshal.ReleaseComObject(oleFormat);
						if (shape != null)
							Marshal.ReleaseComObject(shape);
					}
				}
			}
			finally
			{
				// Cleanup runs on success, early return or exception. It releases from the
				// innermost object outward, closes the workbook only if this method opened it, and
				// quits Excel only if this method started it.
				listBox.EndUpdate();
				if (shapes != null)
					Marshal.ReleaseComObject(shapes);
				if (worksheet != null)
					Marshal.ReleaseComObject(worksheet);
				if (workbook != null)
				{
					if (bOpen)
						workbook.GetType().InvokeMember("Close",
							BindingFlags.InvokeMethod, null, workbook, 
							new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
					Marshal.ReleaseComObject(workbook);
				}
				if (worksheets != null)
					Marshal.ReleaseComObject(worksheets);
				if (workbooks != null)
					Marshal.ReleaseComObject(workbooks);
				if (excelApp != null)
				{
					if (bAppNew)
						excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
					Marshal.ReleaseComObject(excelApp);
				}
			}
		}
		/// <summary>
		/// Fills listBox with the names of the workbook's custom document properties and appends
		/// each matching value to values, so entry i of the list box and element i of values belong
		/// together. It returns quietly for an empty documentName and throws for a missing IDE,
		/// workbook or Excel. Errors while reading the workbook are swallowed, so whatever was
		/// collected before them stays.
		/// </summary>
		public void ScanProperties(System.Windows.Forms.ListBox listBox, string documentName, ArrayList values)
		{
			if (documentName == string.Empty)
				return;

			GetDTE();
			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 

			GetFullItemName(instance.GetDocumentName());
			if (ItemFullName == string.Empty)
				throw new System.ApplicationException("Error: The '" + documentName + "' workbook is not found."); 


			if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
				throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

			int index = 0, count = 0;
			string propName = null;
			object val = null;

			bool bAppNew = true;
			bool bOpen = false;
			object excelApp = null;
			object workbooks = null;
			object workbook = null;
			object docProperties = null;
			object property = null;

			string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
			try
			{
				try
				{
					excelApp = Marshal.GetActiveObject(progID);	 			
				}
				catch
				{
				}
				if (excelApp != null)
				{
					bAppNew = false;
				}
				else
				{
					// Unlike ScanMSFormsControls, GetTypeFromProgID is called without the false
					// argument here.
					Type appGUID = Type.GetTypeFromProgID(progID);
					excelApp = Activator.CreateInstance(appGUID);
				}

				// count stays 0 if opening the workbook fails, and the loop below then does not
				// run.
				count = 0;
				try
				{
					workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
					workbook = FindDocument(workbooks, ItemFullName); 
					if (workbook == null)
					{
						bOpen = true;
						workbook = workbooks.GetType().InvokeMember("Open",
							BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
					}

					docProperties = workbook.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty,
						null, workbook, null);
					count = Convert.ToInt32(docProperties.GetType().InvokeMember("Count", BindingFlags.GetProperty,
						null, docProperties, null));

					listBox.BeginUpdate();

					// Each property is released in its own finally after Name and Value are read.
					// A property whose read throws skips the add below and ends the loop through
					// the outer catch.
					for (index = 1; index <= count; index++)
					{
						property = null;
						val = null;
						propName = string.Empty;
						try
						{
							property = docProperties.GetType().InvokeMember("Item", BindingFlags.GetProperty,
								null, docProperties, new object[]{index});
							propName = Convert.ToString(property.GetType().InvokeMember("Name", BindingFlags.GetProperty,
								null, property, null));
							val = property.GetType().InvokeMember("Value", BindingFlags.GetProperty,
								null, property, null);						
						}
						finally
						{
							if (property != null)
								Marshal.ReleaseComObject(property);
						}
						// A property with an empty or null name is skipped in both lists together,
						// so the two stay aligned.
						if ((propName != string.Empty) && (propName != null))
						{
							listBox.Items.Add(propName); 
							values.Add(val);
						}
					}
				}
				catch
				{
				}
			}
			finally
			{
				listBox.EndUpdate();
				if (docProperties != null)
					Marshal.ReleaseComObject(docProperties);
				if (workbook != null)
				{
					if (bOpen)
						workbook.GetType().InvokeMember("Close",
							BindingFlags.InvokeMethod, null, workbook,
							new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
					Marshal.ReleaseComObject(workbook);
				}
				if (workbooks != null)
					Marshal.ReleaseComObject(workbooks);
				if (excelApp != null)
				{
					if (bAppNew)
						excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
					Marshal.ReleaseComObject(excelApp);
				}
			}
		}
		/// <summary>
		/// Fills listBox with the names of the worksheets in the project workbook named
		/// documentName, using the same attach-or-start and close-or-quit handling as the other
		/// Excel routines. A sheet whose name equals documentName itself is left out. It throws
		/// ApplicationException for a missing IDE, workbook item or Excel.
		/// </summary>
		public void ScanWorksheets(System.Windows.Forms.ListBox listBox, string documentName)
		{
			if	(documentName == string.Empty)
				return; 

			GetDTE();
			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
			GetFullItemName(documentName);
			if (ItemFullName == string.Empty)
				throw new System.ApplicationException("Error: The '" + documentName + "' workbook is not found."); 


			if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
				throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

			string name = null;
			int index = 0, count = 0;
			bool bAppNew = true;
			bool bOpen = false;
			object excelApp = null;
			object workbooks = null;
			object workbook = null;
			object worksheet = null;
			object worksheets = null;

			string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
			try
			{
				try
				{
					excelApp = Marshal.GetActiveObject(progID);	 			
				}
				catch
				{
				}
				if (excelApp != null)
				{
					bAppNew = false;
				}
				else
				{
					Type appGUID = Type.GetTypeFromProgID(progID);
					excelApp = Activator.CreateInstance(appGUID);
				}

				// count stays 0 when the workbook cannot be opened or has no worksheets, and that
				// leads to the early return below.
				count = 0;
				try
				{
					workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
					workbook = FindDocument(workbooks, ItemFullName);
					if (workbook == null)
					{
						bOpen = true;
						workbook = workbooks.GetType().InvokeMember("Open",
							BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
					}
					worksheets = workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, workbook, null);
					count = Convert.ToInt32(worksheets.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, worksheets, null));
				}
				catch
				{
				}

				// The return runs through the finally block, so any workbook opened and Excel
				// started above are still closed, quit and released.
				if (count == 0)
					return;

				listBox.BeginUpdate();
				
				for (index = 1; index <= count; index++)
				{
					try
					{
						worksheet = null;
						name = string.Empty;
						try
						{
							worksheet = worksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty,
								null, worksheets, new object[]{index});
							name = Convert.ToString(worksheet.GetType().InvokeMember("Name", BindingFlags.GetProperty,
								null, worksheet, null));
							// CompareADXStrings decides the match; a sheet whose name compares
							// equal to documentName is blanked so the check below does not list
							// it.
							if (Utilities.CompareADXStrings(name, documentName))
								name = string.Empty;
						}
						catch
						{
						}
						// Sheets whose access failed keep an empty name and are skipped rather
						// than ending the scan.
						if ((name != null) && (name != string.Empty))
							listBox.Items.Add(name); 
					}
					finally
					{
						if (worksheet != null)
							Marshal.ReleaseComObject(worksheet);
					}
				}
			}
			finally
			{
				listBox.EndUpdate();
				if (workbook != null)
				{
					if (bOpen)
						workbook.GetType().InvokeMember("Close",
							BindingFlags.InvokeMethod, null, workbook,
							new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
					Marshal.ReleaseComObject(workbook);
				}
				if (worksheets != null)
					Marshal.ReleaseComObject(worksheets);
				if (workbooks != null)
					Marshal.ReleaseComObject(workbooks);
				if (excelApp != null)
				{
					if (bAppNew)
						excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
					Marshal.ReleaseComObject(excelApp);
				}
			}
		}


		/// <summary>
		/// Adds an ADXOLSolutionModule to the design surface. Creating the component inside a
		/// DesignerTransaction makes it one undo unit. The new component is then selected so the
		/// property grid shows it. The other Add verb handlers follow the same create, commit and
		/// select pattern.
		/// </summary>
		protected void OnVerbAddSolutionModule(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXOLSolutionModule);
				if (o1 != null)
				{
					// Disposing the transaction at the end of the using block without Commit would
					// roll it back; Commit is called right after creation.
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOLSolutionModule..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}		
		/// <summary>
		/// Adds an ADXCommandBar and, inside the same transaction, sets its CommandBarName to the
		/// site name the host gave it, so the undo unit covers both the creation and the naming.
		/// </summary>
		protected void OnVerbAddCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXCommandBar);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXCommandBar..."))
					{
						IComponent comp = host.CreateComponent(o1);
						// The property is looked up by name and set only when it exists and is a
						// string, so a component type without it is left untouched.
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["CommandBarName"];
						if ((propComp != null) && (propComp.PropertyType == typeof(string)))
							propComp.SetValue(comp, comp.Site.Name); 

						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Like OnVerbAddCommandBar for ADXOlExplorerCommandBar, and in the same transaction it
		/// also sets a Boolean "Temporary" property to true when the type has one.
		/// </summary>
		protected void OnVerbAddOlExplorerCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXOlExplorerCommandBar);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOlExplorerCommandBar..."))
					{
						IComponent comp = host.CreateComponent(o1);
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["CommandBarName"];
						if ((propComp != null) && (propComp.PropertyType == typeof(string)))
							propComp.SetValue(comp, comp.Site.Name);
						// The same descriptor variable is reused for "Temporary"; the type check
						// guards against a property of that name with another type.
						propComp = TypeDescriptor.GetProperties(comp)["Temporary"];
						if ((propComp != null) && (propComp.PropertyType == typeof(Boolean)))
							propComp.SetValue(comp, true);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Same steps as OnVerbAddOlExplorerCommandBar, for ADXOlInspectorCommandBar: name from the
		/// site, Temporary set to true, commit, then select.
		/// </summary>
		protected void OnVerbAddOlInspectorCommandBar(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXOlInspectorCommandBar);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOlInspectorCommandBar..."))
					{
						IComponent comp = host.CreateComponent(o1);
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["CommandBarName"];
						if ((propComp != null) && (propComp.PropertyType == typeof(string)))
							propComp.SetValue(comp, comp.Site.Name);
						propComp = TypeDescriptor.GetProperties(comp)["Temporary"];
						if ((propComp != null) && (propComp.PropertyType == typeof(Boolean)))
							propComp.SetValue(comp, true);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXBuiltInControl with no property defaults, then selects it.
		/// </summary>
		protected void OnVerbAddBuiltInControl(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXBuiltInControl);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXBuiltInControl..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXKeyboardShortcut with no property defaults, then selects it.
		/// </summary>
		protected void OnVerbAddShortcut(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(ADXKeyboardShortcut);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXShortcut..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXOlBarShortcutManager with no property defaults, then selects it.
		/// </summary>
		protected void OnVerbAddOlShortcut(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(ADXOlBarShortcutManager);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOlBarShortcutManager..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Gives a new ribbon component its default caption; the callers pass the component's site
		/// name.
		/// </summary>
		private void SetRibbonDefault(ObroVik.MSO.IADXRibbonComponent ribbonControl, string name)
		{
			ribbonControl.Caption = name;
		}
		/// <summary>
		/// Adds an ADXRibbonTab. Unlike the command bar verbs, the caption is set after Commit and
		/// selection, so it lies outside the creation transaction. ComponentAdded has already
		/// assigned the tab a unique Id by then.
		/// </summary>
		protected void OnVerbAddRibbonTab(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXRibbonTab);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonTab..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
						SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
					}
				}
			}
		}
		/// <summary>
		/// Same steps as OnVerbAddRibbonTab, for ADXRibbonCommand: create, commit, select, then set
		/// the caption from the site name.
		/// </summary>
		protected void OnVerbAddRibbonCommand(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXRibbonCommand);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonCommand..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
						SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
					}
				}
			}
		}
		/// <summary>
		/// Adds the ribbon Quick Access Toolbar. The type is resolved by name through the host, and
		/// the verb does nothing when it cannot be found. Creation is guarded because
		/// ComponentAdding throws when a ribbon component of XmlType "qat" already exists.
		/// </summary>
		protected void OnVerbAddRibbonQAT(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXRibbonQuickAccessToolbar");
				if (o1 != null)
				{
					IComponent comp = null;
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonQuickAccessToolbar..."))
					{
						try 
						{
							comp = host.CreateComponent(o1);
							transaction.Commit();

							ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
							if (selectionService != null)
								selectionService.SetSelectedComponents(new IComponent[] {comp});
							SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
						}
						catch (Exception ex)
						{
							// On failure the transaction is cancelled to roll back any partial
							// creation, and the exception message is shown instead of propagating
							// to the IDE.
							transaction.Cancel();
							MessageBox.Show(new MainWindow(GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", 
								MessageBoxButtons.OK, MessageBoxIcon.Error);	
						}						
					}
				}
			}
		}
		/// <summary>
		/// Same steps as OnVerbAddRibbonTab, for ADXRibbonOfficeMenu.
		/// </summary>
		protected void OnVerbAddRibbonOfficeMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXRibbonOfficeMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonOfficeMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
						SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
					}
				}
			}
		}
		/// <summary>
		/// Same steps as OnVerbAddRibbonTab, for ADXRibbonContextMenu.
		/// </summary>
		protected void OnVerbAddRibbonContextMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXRibbonContextMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonContextMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
						SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
					}
				}
			}
		}
		/// <summary>
		/// Same steps as OnVerbAddRibbonTab, for ADXBackstageView.
		/// </summary>
		protected void OnVerbAddRibbonBackstageView(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXBackstageView);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXBackstageView..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
						SetRibbonDefault(comp as AddinDesignerObjects.IADXRibbonComponent, comp.Site.Name);
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXMainMenu with no property defaults, then selects it.
		/// </summary>
		protected void OnVerbAddMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXMainMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMainMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXContextMenu and sets its Boolean "Temporary" property to true inside the
		/// creation transaction.
		/// </summary>
		protected void OnVerbAddContextMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXContextMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXContextMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["Temporary"];
						if ((propComp != null) && (propComp.PropertyType == typeof(Boolean)))
							propComp.SetValue(comp, true);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXOlExplorerMainMenu with Temporary set to true inside the creation
		/// transaction.
		/// </summary>
		protected void OnVerbAddOlExplorerMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXOlExplorerMainMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOlExplorerMainMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["Temporary"];
						if ((propComp != null) && (propComp.PropertyType == typeof(Boolean)))
							propComp.SetValue(comp, true);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an ADXOlInspectorMainMenu with Temporary set to true inside the creation
		/// transaction.
		/// </summary>
		protected void OnVerbAddOlInspectorMainMenu(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = typeof(AddinDesignerObjects.ADXOlInspectorMainMenu);
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXOlInspectorMainMenu..."))
					{
						IComponent comp = host.CreateComponent(o1);
						PropertyDescriptor propComp = TypeDescriptor.GetProperties(comp)["Temporary"];
						if ((propComp != null) && (propComp.PropertyType == typeof(Boolean)))
							propComp.SetValue(comp, true);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Shows the About dialog modally, owned by the IDE main window, with a fixed status text,
		/// and disposes it once the dialog closes.
		/// </summary>
		public void OnVerbAbout(object sender, EventArgs e)
		{
			About form = new About();
			if (form != null)
			{
				form.Status = "Registered"; 
				form.ShowDialog(new MainWindow(GetHWND()));	
				form.Dispose();
			}
		}

		/// <summary>
		/// Recursively adds to listBox the file names of project items whose extension matches
		/// documentExt or templateExt. Only non-matching items are searched for children, so
		/// nothing beneath a matching item is visited.
		/// </summary>
		private void ProcessItems(EnvDTE.ProjectItems rootObj, ListBox listBox, string documentExt, string templateExt)
		{
			int index = 0;
			string name = string.Empty;
			EnvDTE.ProjectItem item = null;
			EnvDTE.ProjectItems items = null;

			items = rootObj;

			for(index = 1; index <= items.Count; index++)
			{
				item = items.Item(index);
				name = item.Name;
			
				// Both extensions go through the same CompareADXStrings test; an item matches if
				// either comparison succeeds.
				if ((Utilities.CompareADXStrings(Path.GetExtension(name), templateExt)) || 
					Utilities.CompareADXStrings(Path.GetExtension(name), documentExt))
					listBox.Items.Add(Path.GetFileName(name));
				else
					ProcessItems(item.ProjectItems, listBox, documentExt, templateExt);
			}
		}
		/// <summary>
		/// Lists the matching document and template files of the first active solution project. It
		/// throws when no IDE object is found and returns without touching the list when there is
		/// no active project.
		/// </summary>
		public void ScanDocuments(ListBox listBox, string documentExt, string templateExt)
		{   
			EnvDTE.Project proj = null;

			GetDTE();
			if (DTEObj == null)
				throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
			Array projects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;				
			
			if (projects.Length == 0)
				return;

			try
			{
				// BeginUpdate is paired with EndUpdate in finally, so the list box redraws once
				// even if the project walk throws.
				listBox.BeginUpdate();

				proj = projects.GetValue(0) as EnvDTE.Project;
				ProcessItems(proj.ProjectItems, listBox, documentExt, templateExt);
			}
			finally
			{
				listBox.EndUpdate();
			}
		}

		/// <summary>
		/// Removes the first item at a given level whose file name matches itemName from the
		/// project and returns. Items that do not match are searched recursively through their
		/// child items.
		/// </summary>
		private void RemoveItem(EnvDTE.ProjectItems rootObj, string itemName)
		{
			int index = 0;
			string name = string.Empty;
			EnvDTE.ProjectItem item = null;
			EnvDTE.ProjectItems items = null;

			items = rootObj;

			for(index = 1; index <= items.Count; index++)
			{
				item = items.Item(index);
				name = item.Name;
				// The comparison uses the bare file name on both sides, so the item's folder in
				// the project does not matter.
				if (Utilities.CompareADXStrings(Path.GetFileName(name), itemName))
				{
					item.Remove();
					return;	
				}
				RemoveItem(item.ProjectItems, itemName);
			}
		}
		/// <summary>
		/// Adds a file on disk to the root of the first active project and returns its bare file
		/// name, or an empty string when there is no active project. Any existing item with the
		/// same file name is removed first, so adding a file twice leaves one entry. dteObj must
		/// already be set.
		/// </summary>
		public string AddDocument(string fileName)
		{
			Array projects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;				
			if (projects.Length == 0)
				return string.Empty;
			EnvDTE.Project proj = projects.GetValue(0) as EnvDTE.Project;
			RemoveItem(proj.ProjectItems, Path.GetFileName(fileName));
			EnvDTE.ProjectItems projItems = proj.ProjectItems;
			projItems.AddFromFile(fileName);
			return Path.GetFileName(fileName);
		}
		/// <summary>
		/// Removes the project item with the given file name from the first active project; nothing
		/// happens when there is no active project. It needs dteObj already set, like AddDocument.
		/// </summary>
		public void ExcludeDocument(string fileName)
		{
			Array projects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;				
			if (projects.Length == 0)
				return;
			EnvDTE.Project proj = projects.GetValue(0) as EnvDTE.Project;
			RemoveItem(proj.ProjectItems, Path.GetFileName(fileName));		
		}

		/// <summary>
		/// Kills every process with the given name; Process.GetProcessesByName takes the name
		/// without its extension. Processes that have exited or cannot be killed are skipped
		/// through the empty catch.
		/// </summary>
		public void KillProcess(string processName)
		{
			Process[] processes = Process.GetProcessesByName(processName);
			for (int i=0; i<processes.Length; i++)
			{
				try
				{
					if (!processes[i].HasExited)
					{
						processes[i].Kill();
						processes[i].Close();
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Shows the MSForms control picker owned by the IDE window. After OK it maps the first
		/// selected index (0 to 10) to the matching Add handler. With no selection or a cancelled
		/// dialog nothing is added, and the form is disposed in every case.
		/// </summary>
		protected void OnVerbAddMSFormsControl(object sender, EventArgs e)
		{
			ADXMSFormsControlsForm form = null;
			try
			{
				form = new ADXMSFormsControlsForm();	
				if (form.ShowDialog(new MainWindow(GetHWND())) == DialogResult.OK)
				{
					// Only the first selected index is used; an index outside 0 to 10 has no case
					// and adds nothing.
					if (form.ControlsView.SelectedIndices.Count > 0)
						switch (form.ControlsView.SelectedIndices[0])
						{
							case 0: // CommandButton
								OnVerbAddCommandButton(this, EventArgs.Empty);
								break;
							case 1: // CheckBox
								OnVerbAddCheckBox(this, EventArgs.Empty);
								break;
							case 2: // ComboBox
								OnVerbAddComboBox(this, EventArgs.Empty);
								break;
							case 3: //  Image
								OnVerbAddImage(this, EventArgs.Empty);
								break;
							case 4: // Label
								OnVerbAddLabel(this, EventArgs.Empty);
								break;
							case 5: // ListBox
								OnVerbAddListBox(this, EventArgs.Empty);
								break;
							case 6: // OptionButton
								OnVerbAddOptionButton(this, EventArgs.Empty);
								break;
							case 7: // ScrollBar
								OnVerbAddScrollBar(this, EventArgs.Empty);
								break;
							case 8: // SpinButton
								OnVerbAddSpinButton(this, EventArgs.Empty);
								break;
							case 9: // TextBox
								OnVerbAddTextBox(this, EventArgs.Empty);
								break;
							case 10: // ToggleButton
								OnVerbAddToggleButton(this, EventArgs.Empty);
								break;
						}
				}
			}
			finally
			{
				if (form != null) 
					form.Dispose();
			}
		}
		/// <summary>
		/// Adds an MSForms check box. The type is resolved by name through the host, and when it
		/// cannot be found nothing happens.
		/// </summary>
		protected void OnVerbAddCheckBox(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsCheckBox");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsCheckBox..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms combo box, resolved by name through the host; nothing happens when the
		/// type is not found.
		/// </summary>
		protected void OnVerbAddComboBox(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsComboBox");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsComboBox..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms command button, resolved by name through the host; nothing happens when
		/// the type is not found.
		/// </summary>
		protected void OnVerbAddCommandButton(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsCommandButton");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsCommandButton..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms image, resolved by name through the host; nothing happens when the type
		/// is not found.
		/// </summary>
		protected void OnVerbAddImage(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsImage");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsImage..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms label control, resolved by name through the host; nothing happens when
		/// the type is not found.
		/// </summary>
		protected void OnVerbAddLabel(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsLabelControl");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsLabelControl..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms list box, resolved by name through the host; nothing happens when the
		/// type is not found.
		/// </summary>
		protected void OnVerbAddListBox(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsListBox");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsListBox..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms option button, resolved by name through the host; nothing happens when
		/// the type is not found.
		/// </summary>
		protected void OnVerbAddOptionButton(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsOptionButton");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsOptionButton..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms scroll bar, resolved by name through the host; nothing happens when the
		/// type is not found.
		/// </summary>
		protected void OnVerbAddScrollBar(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsScrollBar");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsScrollBar..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms spin button, resolved by name through the host; nothing happens when the
		/// type is not found.
		/// </summary>
		protected void OnVerbAddSpinButton(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsSpinButton");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsSpinButton..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms text box, resolved by name through the host; nothing happens when the
		/// type is not found.
		/// </summary>
		protected void OnVerbAddTextBox(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsTextBox");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsTextBox..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Adds an MSForms toggle button, resolved by name through the host; nothing happens when
		/// the type is not found.
		/// </summary>
		protected void OnVerbAddToggleButton(object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type  o1 = host.GetType("ObroVik.MSO.ADXMSFormsToggleButton");
				if (o1 != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + "ObroVik.MSO.ADXMSFormsToggleButton..."))
					{
						IComponent comp = host.CreateComponent(o1);
						transaction.Commit();

						ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selectionService != null)
							selectionService.SetSelectedComponents(new IComponent[] {comp});
					}
				}
			}
		}
		/// <summary>
		/// Checks a pending change to one of four sheet-module properties before it is applied;
		/// throwing an ApplicationException refuses the change. The proposed value is read from the
		/// property's ADXForCheckingPurposesConverter, while a pending value in the property's
		/// editor ends the check early. Every branch clears those pending values in finally so a
		/// stale value is not checked on the next change.
		/// </summary>
		protected void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if ((!changingHandled) && e.Member != null)
			{
				if (e.Component is ADXExcelSheetModule)
				{
					// Set before any SetValue call below. Those calls can raise further changing
					// events on the same component, and with the flag set they are not handled
					// again.
					changingHandled = true;
					if (Utilities.CompareADXStrings(e.Member.Name, "Document"))
					{
						bool cancelChanging = true;
						ADXExcelWorkbookNameEditor editor = null;
						ADXForCheckingPurposesConverter converter = null;
						try
						{
							// The editor and converter come from the property's own descriptor;
							// either may be null when the property uses other types.
							editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXExcelWorkbookNameEditor;
							converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
							string newValue = string.Empty;
							if (editor != null)
							{
								// When the editor holds a pending value, the check ends here.
								// cancelChanging becomes true only if the editor did not create
								// the value, so the dependent properties are kept after a value
								// the editor created.
								if (editor.NewValue != string.Empty)
								{
									cancelChanging = !editor.Created;
									return; 
								}
							}
							if (converter != null)
								newValue = converter.NewValue;
							if (newValue != string.Empty)
							{
								newValue = Path.GetFileName(newValue);
								// Only the .XLT and .XLS extensions are accepted; for example
								// "Book1.xlsx" has the extension ".xlsx" and is refused.
								if (!Utilities.CompareADXStrings(Path.GetExtension(newValue), ".XLT") &&
									!Utilities.CompareADXStrings(Path.GetExtension(newValue), ".XLS"))
									throw new System.ApplicationException("Error: The '" + newValue + "' document doesn't match format of this property."); 
								// When the new name equals the current Document no lookup is done;
								// otherwise the file must exist in the active project or the
								// change is refused.
								if (!Utilities.CompareADXStrings((e.Component as ADXExcelSheetModule).Document, newValue))
								{
									GetDTE();
									if (DTEObj == null)
										throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
									GetFullItemName(newValue);
									if (ItemFullName == string.Empty)
										throw new System.ApplicationException("Error: The '" + newValue +  "' workbook is not found."); 
								}
							}
						}
						finally
						{
							// cancelChanging stays true on the converter path and on any
							// exception, so a Document change other than one the editor created
							// clears PropertyId, PropertyValue and Worksheet, which all depend on
							// the old workbook.
							if (cancelChanging)
							{
								PropertyDescriptor propPropertyId = TypeDescriptor.GetProperties(e.Component)["PropertyId"];
								if (propPropertyId != null)
									propPropertyId.SetValue(instance, string.Empty);  
								propPropertyId = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
								if (propPropertyId != null)
									propPropertyId.SetValue(instance, string.Empty);  
								propPropertyId = TypeDescriptor.GetProperties(e.Component)["Worksheet"];
								if (propPropertyId != null)
									propPropertyId.SetValue(instance, string.Empty);  
							}
							if (editor != null)
								editor.NewValue = string.Empty;
							if (converter != null)
								converter.NewValue = string.Empty;
						}
					}
					else if (Utilities.CompareADXStrings(e.Member.Name, "PropertyId"))
					{
						ADXDocumentPropertiesEditor editor = null;
						ADXForCheckingPurposesConverter converter = null;
						try
						{
							// Changing PropertyId requires a Document. A converter value that
							// differs from the current id is looked up among the workbook's custom
							// properties, and when found PropertyValue is set to that property's
							// value as a string. An empty converter value clears PropertyValue
							// instead.
							editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXDocumentPropertiesEditor;
							converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
							PropertyDescriptor prop = TypeDescriptor.GetProperties(e.Component)["Document"];
							string strDocument = Convert.ToString(prop.GetValue(instance));
							if (strDocument != string.Empty)
							{
								string newValue = string.Empty;
								if (editor != null)
								{
									if (editor.NewValue != string.Empty)
										return; 
								}
								if (converter != null)
								{
									newValue = converter.NewValue;
								}

								if (newValue != string.Empty)
								{
									if (!Utilities.CompareADXStrings((e.Component as ADXExcelSheetModule).PropertyId, newValue))
									{
										GetDTE();
										if (DTEObj == null)
											throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
										GetFullItemName(strDocument);
										if (ItemFullName == string.Empty)
											throw new System.ApplicationException("Error: The '" + strDocument +  "' workbook is not found."); 
										if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
											throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

										bool bAppNew = true;
										bool bOpen = false;
										object excelApp = null;
										object workbook = null;
										object workbooks = null;
										object docProperties = null;
										object property = null;

										string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
										try
										{
											try
											{
												excelApp = Marshal.GetActiveObject(progID);	 			
											}
											catch
											{
											}
											if (excelApp != null)
											{
												bAppNew = false;
											}
											else
											{
												Type appGUID = Type.GetTypeFromProgID(progID);
												excelApp = Activator.CreateInstance(appGUID);
											}

											try
											{
												workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
												workbook = FindDocument(workbooks, ItemFullName);
												if (workbook == null)
												{
													bOpen = true;
													workbook = workbooks.GetType().InvokeMember("Open",
														BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
												}
											}
											catch(Exception ex)
											{
												// If the workbook cannot be opened, the error is
												// shown and the method returns without refusing the
												// change; the finally below still releases Excel.
												System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, 
													System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
												return;
											}

											object vValue = null;
											string documentValue = string.Empty;
											try
											{
												docProperties = workbook.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty,
													null, workbook, null);
												// CustomDocumentProperties.Item is indexed by the
												// proposed property name; a failed lookup leaves
												// documentValue empty, which leads to the "not
												// found" error.
												property = docProperties.GetType().InvokeMember("Item", BindingFlags.GetProperty,
													null, docProperties, new object[]{newValue});
												documentValue = Convert.ToString(property.GetType().InvokeMember("Name", BindingFlags.GetProperty,
													null, property, null));
												vValue = property.GetType().InvokeMember("Value", BindingFlags.GetProperty,
													null, property, null);
											}
											catch
											{
											}
											finally
											{
												if (property != null)
													Marshal.ReleaseComObject(property);
												if (docProperties != null)
													Marshal.ReleaseComObject(docProperties);
											}

											if (documentValue != string.Empty)
											{
												prop = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
												// The stored value is always the string form, for
												// example a numeric property value of 42 becomes
												// "42".
												prop.SetValue(instance, vValue.ToString());
											}
											else
												throw new System.ApplicationException("Error: The '" + newValue + "' property is not found.");  
										}
										finally
										{
											if (workbook != null)
											{
												if (bOpen)
													workbook.GetType().InvokeMember("Close",
														BindingFlags.InvokeMethod, null, workbook,
														new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
												Marshal.ReleaseComObject(workbook);
											}
											if (workbooks != null)
												Marshal.ReleaseComObject(workbooks);
											if (excelApp != null)
											{
												if (bAppNew)
													excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
												Marshal.ReleaseComObject(excelApp);
											}
										}
									}
								}
								else
								{
									// An empty proposed id clears PropertyValue so it cannot refer
									// to a property that is no longer selected.
									prop = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
									prop.SetValue(instance, string.Empty);
								}
							}
						}
						finally
						{
							if (editor != null)
								editor.NewValue = string.Empty;
							if (converter != null)
								converter.NewValue = string.Empty;
						}
					}
					else if (Utilities.CompareADXStrings(e.Member.Name, "PropertyValue"))
					{
						ADXForCheckingPurposesConverter converter = null;
						try
						{
							// Changing PropertyValue requires both Document and PropertyId. The
							// proposed value is compared as a string with the workbook's actual
							// value for that property and refused when they differ.
							converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
							PropertyDescriptor prop = TypeDescriptor.GetProperties(e.Component)["Document"];
							string strDocument = Convert.ToString(prop.GetValue(instance));

							prop = TypeDescriptor.GetProperties(e.Component)["PropertyId"];
							string strPropertyId = Convert.ToString(prop.GetValue(instance));
							if ((strDocument != string.Empty) && (strPropertyId != string.Empty))
							{
								string newValue = string.Empty;
								if (converter != null)
								{
									newValue = converter.NewValue;
								}
								if (newValue != string.Empty)
								{
									if (!Utilities.CompareADXStrings((e.Component as ADXExcelSheetModule).PropertyValue, newValue))
									{
										GetDTE();
										if (DTEObj == null)
											throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
										GetFullItemName(strDocument);
										if (ItemFullName == string.Empty)
											throw new System.ApplicationException("Error: The '" + strDocument +  "' workbook is not found."); 
										if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
											throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

										bool bAppNew = true;
										bool bOpen = false;
										object excelApp = null;
										object workbook = null;
										object workbooks = null;
										object docProperties = null;
										object property = null;


										string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
										try
										{
											try
											{
												excelApp = Marshal.GetActiveObject(progID);	 			
											}
											catch
											{
											}
											if (excelApp != null)
											{
												bAppNew = false;
											}
											else
											{
												Type appGUID = Type.GetTypeFromProgID(progID);
												excelApp = Activator.CreateInstance(appGUID);
											}

											try
											{
												workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
												workbook = FindDocument(workbooks, ItemFullName);
												if (workbook == null)
												{
													bOpen = true;
													workbook = workbooks.GetType().InvokeMember("Open",
														BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
												}
											}
											catch(Exception ex)
											{
												System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, 
													System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
												return;
											}

											object vValue = null;
											try
											{
												docProperties = workbook.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty,
													null, workbook, null);
												property = docProperties.GetType().InvokeMember("Item", BindingFlags.GetProperty,
													null, docProperties, new object[]{strPropertyId});
												vValue = property.GetType().InvokeMember("Value", BindingFlags.GetProperty,
													null, property, null);
											}
											catch
											{
											}
											finally
											{
												if (property != null)
													Marshal.ReleaseComObject(property);
												if (docProperties != null)
													Marshal.ReleaseComObject(docProperties);
											}

											if (vValue != null)
											{
												// For example, a property whose value is 5 gives
												// vValue.ToString() "5", so entering "6" throws
												// while "5" passes; a property that cannot be read
												// throws "property is not found".
												if (!Utilities.CompareADXStrings(newValue, vValue.ToString()))
													throw new System.ApplicationException("Error: The '" + newValue + "' value is not correct value for " + 
														"the '" + strPropertyId + "' property.");  
											}
											else
												throw new System.ApplicationException("Error: The '" + strPropertyId + "' property is not found.");  
										}
										finally
										{
											if (workbook != null)
											{
												if (bOpen)
													workbook.GetType().InvokeMember("Close",
														BindingFlags.InvokeMethod, null, workbook,
														new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
												Marshal.ReleaseComObject(workbook);
											}
											if (workbooks != null)
												Marshal.ReleaseComObject(workbooks);
											if (excelApp != null)
											{
												if (bAppNew)
													excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
												Marshal.ReleaseComObject(excelApp);
											}
										}
									}
								}
							}
						}
						finally
						{
							if (converter != null)
								converter.NewValue = string.Empty;
						}
					}
					else if (Utilities.CompareADXStrings(e.Member.Name, "Worksheet"))
					{
						ADXExcelWorksheetNameEditor editor = null;
						ADXForCheckingPurposesConverter converter = null;
						try
						{
							// Changing Worksheet requires a Document. A proposed name that differs
							// from the current one must name an existing sheet in the workbook,
							// and an empty proposed name clears PropertyValue.
							editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXExcelWorksheetNameEditor;
							converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;

							PropertyDescriptor prop = TypeDescriptor.GetProperties(e.Component)["Document"];
							string strDocument = Convert.ToString(prop.GetValue(instance));
							if (strDocument != string.Empty)
							{
								string newValue = string.Empty;
								if (editor != null)
								{
									if (editor.NewValue != string.Empty)
										return; 
								}
								if (converter != null)
								{
									newValue = converter.NewValue;
								}

								if (newValue != string.Empty)
								{
									if (!Utilities.CompareADXStrings((e.Component as ADXExcelSheetModule).Worksheet, newValue))
									{
										GetDTE();
										if (DTEObj == null)
											throw new System.ApplicationException("Error: The active process of Visual Studio is not found."); 
										GetFullItemName(strDocument);
										if (ItemFullName == string.Empty)
											throw new System.ApplicationException("Error: The '" + strDocument +  "' workbook is not found."); 
										if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}"))
											throw new System.ApplicationException("Error: Microsoft Excel application is not installed.");

										bool bAppNew = true;
										bool bOpen = false;
										object excelApp = null;
										object workbook = null;
										object workbooks = null;
										object worksheet = null;
										object worksheets = null;

										string progID = ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(1)];
										try
										{
											try
											{
												excelApp = Marshal.GetActiveObject(progID);	 			
											}
											catch
											{
											}
											if (excelApp != null)
											{
												bAppNew = false;
											}
											else
											{
												Type appGUID = Type.GetTypeFromProgID(progID);
												excelApp = Activator.CreateInstance(appGUID);
											}
											try
											{
												workbooks = excelApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
												workbook = FindDocument(workbooks, ItemFullName);
												if (workbook == null)
												{
													bOpen = true;
													workbook = workbooks.GetType().InvokeMember("Open",
														BindingFlags.InvokeMethod, null, workbooks, new object[]{ItemFullName});
												}

												worksheets = workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty,
													null, workbook, null);

											}
											catch(Exception ex)
											{
												System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, 
													System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
												return;
											}

											string name = string.Empty;
											try
											{
												// Worksheets.Item is indexed by the proposed name; a
												// failure leaves name empty, so the comparison below
												// refuses the change.
												worksheet = worksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty,
													null, worksheets, new object[]{newValue});
												name = Convert.ToString(worksheet.GetType().InvokeMember("Name", BindingFlags.GetProperty,
													null, worksheet, null));
											}
											catch
											{
											}
											finally
											{
												if (worksheet != null)
													Marshal.ReleaseComObject(worksheet);
											}

											if (!Utilities.CompareADXStrings(name, newValue))
												throw new System.ApplicationException("Error: The '" + newValue + "' worksheet is not found.");  
										}
										finally
										{
											if (worksheets != null)
												Marshal.ReleaseComObject(worksheets);
											if (workbook != null)
											{
												if (bOpen)
													workbook.GetType().InvokeMember("Close",
														BindingFlags.InvokeMethod, null, workbook,
														new object[]{System.Type.Missing, System.Type.Missing, System.Type.Missing});
												Marshal.ReleaseComObject(workbook);
											}
											if (workbooks != null)
												Marshal.ReleaseComObject(workbooks);
											if (excelApp != null)
											{
												if (bAppNew)
													excelApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, excelApp, null);
												Marshal.ReleaseComObject(excelApp);
											}
										}
									}
								}
								else
								{
									prop = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
									prop.SetValue(instance, string.Empty);
								}
							}
						}
						finally
						{
							if (editor != null)
								editor.NewValue = string.Empty;
							if (converter != null)
								converter.NewValue = string.Empty;
						}
					}
				}
			}
		}
		/// <summary>
		/// Sets the "Ribbons" property, through its descriptor, on every control in collection and,
		/// recursively, on each control's child Controls, so a whole ribbon subtree gets the same
		/// value.
		/// </summary>
		private void UpdateRibbonsProperty(ADXRibbonControlCollection collection, ADXRibbons value)
		{
			for (int i = 0; i < collection.Count; i++)
			{
				TypeDescriptor.GetProperties(collection[i])["Ribbons"].SetValue(collection[i], value);
				if (collection[i].AsRibbon.Controls != null)
					UpdateRibbonsProperty(collection[i].AsRibbon.Controls, value);
			}
		}
		/// <summary>
		/// When an ImageList is removed, every command bar button and ribbon component in the
		/// module's container that points at it has that reference cleared, so no component keeps a
		/// reference to the deleted list.
		/// </summary>
		protected void ComponentRemoving(object sender, ComponentEventArgs e)
		{
			if (e.Component is ImageList)
			{
				IComponent comp;
				for (int i = 0; i < instance.Container.Components.Count; i++)
				{
					comp = instance.Container.Components[i];
					if (comp is ADXCommandBarButton)
					{
						ADXCommandBarButton button = comp as ADXCommandBarButton;
						if (button.ImageList != null && e.Component.Equals(button.ImageList))
							button.ImageList = null;
					}
					else if (comp is AddinDesignerObjects.IADXRibbonComponent)
					{
						AddinDesignerObjects.IADXRibbonComponent ribbonControl = comp as AddinDesignerObjects.IADXRibbonComponent;
						if (ribbonControl.ImageList != null && e.Component.Equals(ribbonControl.ImageList))
							ribbonControl.ImageList = null;
					}
				}
			}
		}
		/// <summary>
		/// Refuses components that cannot live on this module by throwing, which makes the host
		/// cancel the add. ADXBaseAppEvents-based components are always refused. A ribbon component
		/// of XmlType "qat" is refused when one is already in the container, so only one Quick
		/// Access Toolbar can exist.
		/// </summary>
		protected void ComponentAdding(object sender, ComponentEventArgs e)
		{
			if (e.Component is ADXBaseAppEvents)
				throw new System.Exception("It isn't possible to place the ObroVik.MSO.ADXBaseAppEvents based components here!");
			if (e.Component is AddinDesignerObjects.IADXRibbonComponent)
			{
				IComponent comp;
				int counter = 0;
				string xmlType = (e.Component as AddinDesignerObjects.IADXRibbonComponent).XmlType;

				// Only XmlType "qat" is counted; for other ribbon components counter stays 0 and
				// they are accepted.
				if (Utilities.CompareADXStrings(xmlType, "qat"))
				{
					for (int i = 0; i < instance.Container.Components.Count; i++)
					{
						comp = instance.Container.Components[i];
						if (comp is AddinDesignerObjects.IADXRibbonComponent)
						{
							if (Utilities.CompareADXStrings(xmlType, (comp as AddinDesignerObjects.IADXRibbonComponent).XmlType))
								counter++;
						}
					}
				}
				if (counter > 0)
					throw new System.Exception("This component is already added.");
			}

		}
		/// <summary>
		/// Repairs identifiers after a component has been added, for example by paste. A command
		/// bar whose CommandBarTag equals another bar's gets a new GUID tag and its site name as
		/// CommandBarName. A command bar control with a duplicate ControlTag gets a new GUID tag. A
		/// ribbon component with an empty Id gets a generated one.
		/// </summary>
		protected void ComponentAdded(object sender, ComponentEventArgs e)
		{
			if (e.Component is ADXCommandBar)
			{
				IComponent comp;
				ADXCommandBar cmdBar = e.Component as ADXCommandBar; 
				string guidComm = cmdBar.CommandBarTag;
				for (int i = 0; i < instance.Container.Components.Count; i++)
				{
					comp = instance.Container.Components[i];
					if ((comp is ADXCommandBar) && (!comp.Equals(cmdBar)))
					{
						if (Utilities.CompareADXStrings(guidComm, (comp as ADXCommandBar).CommandBarTag))
						{
							// Only the new component is changed, and the loop stops at the first
							// duplicate found because one new GUID is enough to make the tag
							// unique.
							cmdBar.CommandBarTag = System.Guid.NewGuid().ToString();
							cmdBar.CommandBarName = cmdBar.Site.Name; 
							return;
						}
					}
				}
			}
			else if (e.Component is ADXCommandBarControl)
			{
				IComponent comp;
				ADXCommandBarControl cmdBarControl = e.Component as ADXCommandBarControl; 
				string guidComm = cmdBarControl.ControlTag;
				for (int i = 0; i < instance.Container.Components.Count; i++)
				{
					comp = instance.Container.Components[i];
					if ((comp is ADXCommandBarControl) && (!comp.Equals(cmdBarControl)))
					{
						if (Utilities.CompareADXStrings(guidComm, (comp as ADXCommandBarControl).ControlTag))
						{
							cmdBarControl.ControlTag = System.Guid.NewGuid().ToString();
							return;
						}
					}
				}
			}
			else if (e.Component is AddinDesignerObjects.IADXRibbonComponent)
			{
				AddinDesignerObjects.IADXRibbonComponent ribbonControl = e.Component as AddinDesignerObjects.IADXRibbonComponent;

				if (ribbonControl.Id == string.Empty)
				{
					// For example, type ADXRibbonTab gives "adxRibbonTab_" plus a GUID in "B"
					// format, "{xxxxxxxx-xxxx-...}"; the three Replace calls then remove dashes
					// and braces, leaving "adxRibbonTab_" followed by 32 hex digits.
					ribbonControl.Id = ribbonControl.GetType().Name.Replace("ADX", "adx") + "_" + System.Guid.NewGuid().ToString("B");
					ribbonControl.Id = ribbonControl.Id.Replace("-", string.Empty);
					ribbonControl.Id = ribbonControl.Id.Replace("{", string.Empty);
					ribbonControl.Id = ribbonControl.Id.Replace("}", string.Empty);
				}
			}

		}
	
		/// <summary>
		/// Detaches the edit commands before disposing VisualDesigner, then removes the change
		/// handlers added in Initialize. Removing with new delegate instances works because
		/// delegates compare equal when target and method match.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisconnectEditCommands();
 
				if (visualDesigner != null)
				{
					visualDesigner.Dispose();
					visualDesigner = null;
				}

				if (iComponentChangeService != null)
				{
					iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentPropertyChanged); 
					iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(ComponentPropertyChanging);
					iComponentChangeService.ComponentAdding -= new ComponentEventHandler(ComponentAdding);
					iComponentChangeService.ComponentRemoving -= new ComponentEventHandler(ComponentRemoving);
					iComponentChangeService.ComponentAdded -= new ComponentEventHandler(ComponentAdded);
				}
			}
			base.Dispose(disposing);
		}	

		//Implementing the IWin32Window interface.
		private class MainWindow : IWin32Window
		{
			/// <summary>
			/// Window handle held as an int, as GetHWND returns it; 0 when no IDE window was found.
			/// </summary>
			private int handle;
			/// <summary>
			/// Wraps the IDE main window handle so it can be passed wherever WinForms expects an
			/// IWin32Window owner, such as MessageBox.Show and ShowDialog.
			/// </summary>
			public MainWindow(int handle)
			{
				this.handle = handle;
			}
			public IntPtr Handle 
			{
				get
				{
					// The stored int is widened to IntPtr on each read.
					return new IntPtr(handle);
				}
			}
		}

	}
}
