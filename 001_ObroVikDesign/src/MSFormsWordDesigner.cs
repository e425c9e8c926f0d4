/*
 * Root designer for a Word document module component hosted in Visual Studio. It supplies designer
 * verbs and command dispatch, creates child components inside designer transactions, and embeds a
 * VisualDesigner view with a help panel when a registry setting allows it. Through EnvDTE it walks
 * the active project's items to resolve, list, add and remove documents. It drives Word by late
 * binding to list MSForms controls and custom properties, and it validates the Document,
 * PropertyId and PropertyValue properties as they change. Many methods read the DTE object that
 * GetDTE caches, and itemFullName as set by GetFullItemName.
 */
namespace ObroVik.Design {
#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging;
using System.Diagnostics;
using ObroVik.Projects.Common;
using EnvDTE;

#endregion

	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class MSFormsWordDesigner : ComponentDocumentDesigner, IMSFormsDesigner, IRootDesigner, IHelpPanel {
		/// <summary>
		/// The module being designed, taken in Initialize. The property-change handlers read and
		/// write Document, PropertyId and PropertyValue on it, and the scan methods take its
		/// document name. It is null when the designed component is not an ADXWordDocumentModule.
		/// </summary>
		private ObroVik.MSO.ADXWordDocumentModule instance;
		/// <summary>
		/// Kept from Initialize so Dispose can detach the same five handlers it attached. When the
		/// host offers no change service it is null, and neither side does anything.
		/// </summary>
		private IComponentChangeService iComponentChangeService;
		/// <summary>
		/// Built on the first read of Verbs and then returned unchanged, so the verb set chosen at
		/// that moment stays for the designer's lifetime.
		/// </summary>
		private DesignerVerbCollection verbCollection;
		/// <summary>
		/// Cached DTE object. GetDTE clears and refills it. DTEObj, GetFullItemName,
		/// GetProjectFullName, GetActiveDocument, AddDocument and ExcludeDocument only read it, so
		/// they see whatever the last GetDTE call left, possibly null.
		/// </summary>
		private object dteObj;
		private bool locked;
    /// <summary>
    /// Guard for ComponentPropertyChanging. Once that method has set it to true, every later call
    /// to it returns at once.
    /// </summary>
    protected bool changingHandled = false;
    /// <summary>
    /// Static, so the OLE service provider taken by the first designer to initialize is shared by
    /// every later instance. Initialize fills it only while it is null.
    /// </summary>
    private static IOleServiceProvider VSOLEServises = null;
    /// <summary>
    /// Embedded view and help panel host. It stays null when the registry setting turns the
    /// embedded designer off or when its constructor throws; GetView then falls back to Control.
    /// </summary>
    private VisualDesigner visualDesigner = null;
    /// <summary>
    /// Containing project of the designed item, also used as the marker that edition detection in
    /// Verbs has run. While it is null, that detection repeats on each read.
    /// </summary>
    private EnvDTE.Project project = null;
    /// <summary>
    /// CommandEvents objects for the edit commands. Keeping them referenced in fields keeps the
    /// EnvDTE event sources alive, so their BeforeExecute handlers keep firing.
    /// </summary>
    private EnvDTE.CommandEvents cutEvent = null;
    private EnvDTE.CommandEvents copyEvent = null;
    private EnvDTE.CommandEvents pasteEvent = null;
    private EnvDTE.CommandEvents deleteEvent = null;
    /// <summary>
    /// The same verb instance that sits in verbCollection, kept so its Checked mark can follow the
    /// help panel's visibility.
    /// </summary>
    private DesignerVerb helpPanelVerb = null;
    private bool trialPeriodExpired = false;
    /// <summary>
    /// Stays FullVersion unless Verbs finds one of three Express edition strings. Any other edition
    /// string keeps the three-verb set.
    /// </summary>
    private VSHostEdition hostEdition = VSHostEdition.FullVersion;
    /// <summary>
    /// Full path of the last project item that GetFullItemName matched. It is reset to empty at the
    /// start of each search, so empty after a call means no match.
    /// </summary>
    private string itemFullName = string.Empty;
    /// <summary>
    /// Help panel entries keyed 0 to 3. IHelpPanel.ExecuteVerb receives the same numbers as its
    /// index, so the keys and its switch cases must stay aligned.
    /// </summary>
    private SortedList helpVerbs = new SortedList();

		public MSFormsWordDesigner() {}

  	#region ProjectItems

		/// <summary>
		/// Depth-first walk over EnvDTE project items, which are 1-based, comparing each item's
		/// file name with itemName through Utilities.CompareADXStrings. A match stores the item's
		/// first file name and returns, but only from the current level. Callers higher up keep
		/// iterating, so when several items share the name, the last one matched in walk order
		/// wins. A matching item's own children are not searched.
		/// </summary>
		private void ProcessItems(EnvDTE.ProjectItems rootObj, string itemName)	{
      EnvDTE.ProjectItem projectItem = null;
      string projectItemName;
      EnvDTE.ProjectItems projectItems = null;
      projectItems = rootObj;
      for (int i = 1; i <= projectItems.Count; i++) {
        projectItem = projectItems.Item(i);
        projectItemName = projectItem.Name;
        if (Utilities.CompareADXStrings(Path.GetFileName(projectItemName), itemName)) {
          itemFullName = projectItem.get_FileNames(1);
          return;
        }
        ProcessItems(projectItem.ProjectItems, itemName);
      }
		}

    /// <summary>
    /// Resolves a bare file name to the full path of a matching item in the first active solution
    /// project and leaves the result in ItemFullName. It reads DTEObj without refreshing it, so
    /// GetDTE must have run first. With no active project, ItemFullName stays empty.
    /// </summary>
    public void GetFullItemName(string itemName) {
      EnvDTE.Project objActiveProject = null;
      itemFullName = string.Empty;
      // ActiveSolutionProjects is read by late binding and cast to Array. Only element 0 is
      // searched, even when several projects are selected.
      Array objActiveProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
      if (objActiveProjects.Length == 0) {
        return;
      }
      objActiveProject = objActiveProjects.GetValue(0) as EnvDTE.Project;
      ProcessItems(objActiveProject.ProjectItems, itemName);
    }

    /// <summary>
    /// Returns the full name of the first active solution project, or an empty string when none is
    /// active. Throws when GetDTE has not left a DTE object in the cache.
    /// </summary>
    public string GetProjectFullName() {
      EnvDTE.Project objActiveProject = null;
      if (DTEObj == null) {
        throw new ApplicationException("Error: The active process of Visual Studio is not found.");
      }
      Array objActiveProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
      if (objActiveProjects.Length == 0) {
        return string.Empty;
      }
      objActiveProject = objActiveProjects.GetValue(0) as EnvDTE.Project;
      return objActiveProject.FullName;
    }

    /// <summary>
    /// Returns the full path of the IDE's active document through a late-bound ActiveDocument read.
    /// Throws when no DTE object is cached.
    /// </summary>
    public string GetActiveDocument() {
      EnvDTE.Document objActiveDocument = null;
      if (DTEObj == null) {
        throw new ApplicationException("Error: The active process of Visual Studio is not found.");
      }
      objActiveDocument = DTEObj.GetType().InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, DTEObj, null) as EnvDTE.Document;
      return objActiveDocument.FullName;
    }

    public string ItemFullName {
      get { return itemFullName; }
    }

    public object DTEObj {
      get { return dteObj; }
    }

    /// <summary>
    /// Refreshes the DTE cache from the ProjectItem service of the designed item. The cache is
    /// cleared first, so when no project item is available both the result and DTEObj are null
    /// rather than a stale object.
    /// </summary>
    public EnvDTE.DTE GetDTE() {
      dteObj = null;
      EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
      if (projectItem != null) {
        dteObj = projectItem.DTE;
      }
      return dteObj as EnvDTE.DTE;
    }

    /// <summary>
    /// Returns the main IDE window handle as an int for MainWindow, which owns message boxes and
    /// dialogs. It refreshes the DTE cache as a side effect and returns 0 when no DTE object is
    /// found.
    /// </summary>
    protected int GetHWND() {
      GetDTE();
      if (dteObj  is EnvDTE.DTE) {
        return ((EnvDTE._DTE)(dteObj  as EnvDTE.DTE)).MainWindow.HWnd.ToInt32();
      }
      return 0;
    }

		#endregion

		#region Override

    /// <summary>
    /// Builds the verb list on first request. Edition detection compares the exact Edition strings
    /// of the DTE. For example, "C# Express" sets VCSharpExpress, which selects the twenty-verb
    /// list with Help Panel at index 18 and About at 19. Any other edition, or a missing
    /// ProjectItem service, keeps FullVersion and yields three verbs: Add MSForms Control, Help
    /// Panel and About.
    /// </summary>
    public override DesignerVerbCollection Verbs {
			get {
        if (project == null) {
					EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
          if (projectItem != null) {
            if (((EnvDTE._DTE)projectItem.DTE).Edition == "C# Express") {
              hostEdition = VSHostEdition.VCSharpExpress;
            } else if (((EnvDTE._DTE)projectItem.DTE).Edition == "VB Express") {
              hostEdition = VSHostEdition.VBExpress;
            } else if (((EnvDTE._DTE)projectItem.DTE).Edition == "Desktop Express") {
              hostEdition = VSHostEdition.DesktopExpress;
            }
            project = projectItem.ContainingProject;
          }
        }
        // Express hosts get every add verb directly in the collection. The list is built only
        // while verbCollection is null, so a later change of hostEdition does not rebuild it.
        if (hostEdition == VSHostEdition.VBExpress || hostEdition == VSHostEdition.VCSharpExpress || hostEdition == VSHostEdition.DesktopExpress) {
          if (verbCollection == null) {
            // Indexes 0 to 19 are each filled below. Changing the number of verbs means changing
            // this size too.
            int collectionCount = 20;
            DesignerVerb [] verbs = new DesignerVerb[collectionCount];
            verbs[0] = new DesignerVerb("Add CommandBar", new EventHandler(OnVerbAddCommandBar));
            verbs[1] = new DesignerVerb("Add Main Menu", new EventHandler(OnVerbAddMainMenu));
            verbs[2] = new DesignerVerb("Add Context Menu", new EventHandler(OnVerbAddContextMenu));
            verbs[3] = new DesignerVerb("Add Explorer CommandBar", new EventHandler(OnVerbAddOlExplorerCommandBar));
            verbs[4] = new DesignerVerb("Add Explorer Main Menu", new EventHandler(OnVerbAddOlExplorerMainMenu));
            verbs[5] = new DesignerVerb("Add Inspector CommandBar", new EventHandler(OnVerbAddOlInspectorCommandBar));
            verbs[6] = new DesignerVerb("Add Inspector Main Menu", new EventHandler(OnVerbAddOlInspectorMainMenu));
            verbs[7] = new DesignerVerb("Add Built-in Control Connector", new EventHandler(OnVerbAddBuiltInControl));
            verbs[8] = new DesignerVerb("Add Keyboard Shortcut", new EventHandler(OnVerbAddShortcut));
            verbs[9] = new DesignerVerb("Add Outlook Bar Shortcut Manager", new EventHandler(OnVerbAddOlShortcut));
            verbs[10] = new DesignerVerb("Add Ribbon Tab", new EventHandler(OnVerbAddRibbonTab));
            verbs[11] = new DesignerVerb("Add Ribbon Command", new EventHandler(OnVerbAddRibbonCommand));
            verbs[12] = new DesignerVerb("Add Ribbon Quick Access Toolbar", new EventHandler(OnVerbAddRibbonQAT));
            verbs[13] = new DesignerVerb("Add Ribbon Office Menu", new EventHandler(OnVerbAddRibbonOfficeMenu));
            verbs[14] = new DesignerVerb("Add Ribbon Context Menu", new EventHandler(OnVerbAddRibbonContextMenu));
            verbs[15] = new DesignerVerb("Add Backstage View", new EventHandler(OnVerbAddRibbonBackstageView));
            verbs[16] = new DesignerVerb("Add Outlook Solution Module", new EventHandler(OnVerbAddSolutionModule));
            verbs[17] = new DesignerVerb("Add MSForms Control", new EventHandler(OnVerbAddMSFormsControl));
            // helpPanelVerb is assigned in both branches because QueryCommandStatus and
            // IHelpPanel.VisibleChanged set its Checked state.
            helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(OnVerbHelpPanel));
            verbs[18] = helpPanelVerb;
            verbs[19] = new DesignerVerb("About...", new EventHandler(OnVerbAbout));
            verbCollection = new DesignerVerbCollection(verbs);
          }
          return verbCollection;
        } else {
          if (verbCollection == null) {
            DesignerVerb [] verbs = new DesignerVerb[3];
            verbs[0] = new DesignerVerb("Add MSForms Control", new EventHandler(OnVerbAddMSFormsControl));
            helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(OnVerbHelpPanel));
            verbs[1] = helpPanelVerb;
            verbs[2] = new DesignerVerb("About...", new EventHandler(OnVerbAbout));
            verbCollection = new DesignerVerbCollection(verbs);
          }
          return verbCollection;
        }
			}
		}

		/// <summary>
		/// Calls the base first so GetService works. It then caches the shared OLE provider, binds
		/// to the designed module and subscribes to five component change events, which Dispose
		/// later removes. The embedded view is set up only when the registry allows it. Any
		/// exception from that setup is shown in a message box owned by the IDE window instead of
		/// failing initialization.
		/// </summary>
		public override void Initialize(IComponent component) {
			base.Initialize(component);
      if (VSOLEServises == null) {
        VSOLEServises = GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;
      }
			instance = component as ObroVik.MSO.ADXWordDocumentModule;
			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			if (iComponentChangeService != null) {
				iComponentChangeService.ComponentAdding += new ComponentEventHandler(this.ComponentAdding);
				iComponentChangeService.ComponentAdded += new ComponentEventHandler(this.ComponentAdded);
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				iComponentChangeService.ComponentRemoving += new ComponentEventHandler(this.ComponentRemoving);
			}
      if (IsEmbeddedDesignerEnabled()) {
        try {
          // Keys 0 to 3 are the indexes IHelpPanel.ExecuteVerb switches on; the text is what the
          // help panel lists.
          helpVerbs[0] = "Getting Started";
          helpVerbs[1] = "Deployment";
          helpVerbs[2] = "Learning Center";
          helpVerbs[3] = "ObroVik Forums";
          visualDesigner = new VisualDesigner(VSOLEServises);
          // The three virtual hooks below let a derived designer change the name and panel options
          // passed to VisualDesigner without overriding Initialize.
          visualDesigner.Initialize(this, Control, (IDesignerHost)GetService(typeof(IDesignerHost)), GetDesignerName(), SupportBottomDesigner(), SupportTopPanel());
          ConnectToEditCommands();
        } catch (Exception ex) {
          // visualDesigner is already assigned by this point, so a failure inside its Initialize
          // or in ConnectToEditCommands still leaves the embedded view in use by GetView.
          MessageBox.Show(new MainWindow(GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
		}

    /// <summary>
    /// Name handed to VisualDesigner.Initialize. Derived designers override this and the two flags
    /// below to reuse Initialize unchanged.
    /// </summary>
    protected virtual string GetDesignerName() {
      return "WordDocumentModule";
    }

    protected virtual bool SupportBottomDesigner() {
      return true;
    }

    protected virtual bool SupportTopPanel() {
      return true;
    }

		#endregion

    #region IRootDesignerView Members

    /// <summary>
    /// Only the default view technology is offered; GetView ignores the requested technology.
    /// </summary>
    ViewTechnology[] IRootDesigner.SupportedTechnologies {
      get {
        return new ViewTechnology[] {ViewTechnology.Default};
      }
    }

    /// <summary>
    /// Returns the embedded VisualDesigner view when one exists, otherwise the base component
    /// designer's Control.
    /// </summary>
    object IRootDesigner.GetView(ViewTechnology technology) {
      if (visualDesigner != null) {
        return visualDesigner.View;
      } else {
        return Control;
      }
    }

    #endregion

    #region Other

    /// <summary>
    /// Reads EmbeddedDesignerEnabled from the current user's settings key. A missing key or missing
    /// value counts as enabled, because the value defaults to 1. A stored 1 means enabled, and any
    /// other integer, such as 0, turns the embedded view off.
    /// </summary>
    private bool IsEmbeddedDesignerEnabled() {
      using (ADXRegistry rkHKCU = ADXRegistry.CurrentUser.OpenKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\", false)) {
        if (rkHKCU.CurrentKey != null) {
          int value = (int)rkHKCU.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
          return (value == 1 ? true : false);
        }
      }
      return true;
    }

    /// <summary>
    /// False whenever no embedded designer exists, so the help verb is never checked in that case.
    /// </summary>
    protected bool IsHelpPanelVisible() {
      return visualDesigner != null && visualDesigner.IsHelpPanelVisible; 
    }

    /// <summary>
    /// Answers command status for the hosting command UI and refreshes the Help Panel verb's check
    /// mark on every query. The seventeen add commands report true; HelpPanel and any unknown id
    /// report false.
    /// </summary>
    public virtual bool QueryCommandStatus(uint commandId) {
      helpPanelVerb.Checked = IsHelpPanelVisible();
      switch (commandId) {
        case DsgCommands.AddCommandBar:
        case DsgCommands.AddMainMenu:
        case DsgCommands.AddContextMenu:
        case DsgCommands.AddOlExplorerCommandBar:
        case DsgCommands.AddOlExplorerMainMenu:
        case DsgCommands.AddOlInspectorCommandBar:
        case DsgCommands.AddOlInspectorMainMenu:
        case DsgCommands.AddBuiltInControl:
        case DsgCommands.AddShortcut:
        case DsgCommands.AddOlShortcut:
        case DsgCommands.AddRibbonTab:
        case DsgCommands.AddRibbonCommand:
        case DsgCommands.AddRibbonQAT:
        case DsgCommands.AddRibbonOfficeMenu:
        case DsgCommands.AddRibbonContextMenu:
        case DsgCommands.AddRibbonBackstageView:
        case DsgCommands.AddSolutionModule:
          return true;
        case DsgCommands.HelpPanel:
          return false;
      }
			return false;
		}
		
		/// <summary>
		/// Maps the same seventeen command ids to their verb handlers, passing this as sender.
		/// HelpPanel and unknown ids fall through and do nothing.
		/// </summary>
		public virtual void VerbCommandExecute(uint commandId) {
      switch (commandId) {
        case DsgCommands.AddCommandBar:
          OnVerbAddCommandBar(this, EventArgs.Empty);
          break;
        case DsgCommands.AddMainMenu:
          OnVerbAddMainMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddContextMenu:
          OnVerbAddContextMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddOlExplorerCommandBar:
          OnVerbAddOlExplorerCommandBar(this, EventArgs.Empty);
          break;
        case DsgCommands.AddOlExplorerMainMenu:
          OnVerbAddOlExplorerMainMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddOlInspectorCommandBar:
          OnVerbAddOlInspectorCommandBar(this, EventArgs.Empty);
          break;
        case DsgCommands.AddOlInspectorMainMenu:
          OnVerbAddOlInspectorMainMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddBuiltInControl:
          OnVerbAddBuiltInControl(this, EventArgs.Empty);
          break;
        case DsgCommands.AddShortcut:
          OnVerbAddShortcut(this, EventArgs.Empty);
          break;
        case DsgCommands.AddOlShortcut:
          OnVerbAddOlShortcut(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonTab:
          OnVerbAddRibbonTab(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonCommand:
          OnVerbAddRibbonCommand(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonQAT:
          OnVerbAddRibbonQAT(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonOfficeMenu:
          OnVerbAddRibbonOfficeMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonContextMenu:
          OnVerbAddRibbonContextMenu(this, EventArgs.Empty);
          break;
        case DsgCommands.AddRibbonBackstageView:
          OnVerbAddRibbonBackstageView(this, EventArgs.Empty);
          break;
        case DsgCommands.AddSolutionModule:
          OnVerbAddSolutionModule(this, EventArgs.Empty);
          break;
			}
		}

    /// <summary>
    /// Toggles the embedded help panel. The verb's check mark follows through
    /// IHelpPanel.VisibleChanged and QueryCommandStatus. Does nothing without an embedded designer.
    /// </summary>
    protected void OnVerbHelpPanel(object sender, System.EventArgs e) {
      if (visualDesigner != null) {
        visualDesigner.IsHelpPanelVisible = !visualDesigner.IsHelpPanelVisible;
      }
    }

    /// <summary>
    /// Returns the live helpVerbs list itself, so any change the caller makes through it is seen by
    /// this designer.
    /// </summary>
    SortedList IHelpPanel.GetVerbs() {
      return helpVerbs;
    }

    /// <summary>
    /// The visible argument is not used; the check mark is taken from the embedded designer's own
    /// visibility state instead.
    /// </summary>
    void IHelpPanel.VisibleChanged(bool visible) {
      if (visualDesigner != null) {
        helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
      }
    }

    /// <summary>
    /// Runs a help panel entry by index. Entries 0 and 1 choose between two help topic identifiers,
    /// depending on whether the DTE Version string is exactly "11.0" or "12.0". Entries 2 and 3
    /// pass fixed web addresses. The version is passed along in every case. Unknown indexes, or a
    /// missing ProjectItem service, do nothing.
    /// </summary>
    void IHelpPanel.ExecuteVerb(int index) {
      EnvDTE.ProjectItem projectItem  = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
      if (projectItem == null) {
        return;
      }
      switch (index) {
        case 0:
          if (((EnvDTE._DTE)projectItem.DTE).Version == "11.0" || ((EnvDTE._DTE)projectItem.DTE).Version == "12.0") {
            Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "573e5146-2e23-4027-ba37-bcef465c6d44", "office");
          } else {
            Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "AdxNetOfficeAddinSample", "office");
          }
          break;
        case 1:
          if (((EnvDTE._DTE)projectItem.DTE).Version == "11.0" || ((EnvDTE._DTE)projectItem.DTE).Version == "12.0") {
            Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
          } else {
            Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "AdxNetDeployment", "office");
          }
          break;
        case 2:
          Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "http://www.add-in-express.com/learning-center/office-addin-net.php", "office");
          break;
        case 3:
          Utilities.StartHelpProcess(((EnvDTE._DTE)projectItem.DTE).Version, "http://www.add-in-express.com/in-place.php?product=adx-net&link=forum", "office");
          break;
      }
    }

    /// <summary>
    /// Searches a late-bound Office collection for an item whose FullName matches docFullName,
    /// walking indexes 1 to Count. Each non-matching item is released in the finally block. The
    /// matching one is returned unreleased, so the caller owns it and must release it. An item that
    /// throws while being read is skipped, and null means no match. The collection itself is not
    /// released here.
    /// </summary>
    public object FindDocument(object collection, string docFullName) {
      int count = 0;
      object document = null;
      bool IsTarget = false;
      string fullName = string.Empty;

      count = Convert.ToInt32(collection.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, collection, null));
      for (int i = 1; i <= count; i++) {
        document = null;
        try {
          document = collection.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, collection, new object[] {i});
          fullName = Convert.ToString(document.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, document, null));
          if (Utilities.CompareADXStrings(fullName, docFullName)) {
            // Set before the return so that the finally block, which still runs, does not release
            // the object being handed back.
            IsTarget = true;
            return document;
          }
        } catch {
        } finally {
          if (document != null && !IsTarget) {
            Marshal.ReleaseComObject(document);
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Fills listBox with the Name of each inline shape in the module's document whose OLE ProgID
    /// matches the control's version-independent ProgID. The document must be named, the DTE
    /// reachable, the document found in the active project and the checked application installed,
    /// or it throws. It reuses a running Word instance when one exists and opens the document only
    /// if it is not already open. Cleanup then undoes exactly what it did: it closes only a
    /// document it opened and quits only an application it started.
    /// </summary>
    public void ScanMSFormsControls(ListBox listBox, ObroVik.MSO.ADXMSFormsControl control) {
      if (((ObroVik.MSO.ADXDocumentModule)instance).GetDocumentName() == string.Empty) {
        return;
      }
      GetDTE();
      if (DTEObj == null) {
        throw new ApplicationException("Error: The active process of Visual Studio is not found.");
      }
      GetFullItemName(((ObroVik.MSO.ADXDocumentModule)instance).GetDocumentName());
      if (ItemFullName == string.Empty) {
        throw new ApplicationException("Error: The '" + ((ObroVik.MSO.ADXDocumentModule)instance).GetDocumentName() + "' document is not found.");
      }
      if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}")) {
        throw new ApplicationException("Error: Microsoft Excel application is not installed.");
      }
      int i, j;
      string type; 
      string name; 
      bool createAppFlag = true;
      bool createDocFlag = false;
      object application = null;
      object document = null;
      object documents = null;
      object inlineShapes = null;
      object inlineShape = null;
      object oleFormat = null;
      object objAsOLEObject = null;
      // The ProgID comes from adxOfficeProgIDs at the index that Utilities.IndexOfApp(2) returns;
      // every Word automation block in this class uses the same lookup.
      string mainProgID = ObroVik.Projects.Common.ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(2)];
      try {
        try {
          // GetActiveObject throws when no instance is registered. The exception is swallowed, so
          // application stays null and a new instance is created.
          application = Marshal.GetActiveObject(mainProgID);
        } catch {
        }
        if (application == null) {
          Type objectType = Type.GetTypeFromProgID(mainProgID, false);
          application = Activator.CreateInstance(objectType);
        } else {
          // createAppFlag false marks a borrowed instance that cleanup must release but not quit.
          createAppFlag = false;
        }
        try {
          documents = application.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, application, null);
          document = FindDocument(documents, ItemFullName);
          if (document == null) {
            // Set before Open so cleanup closes the document only when this method opened it; a
            // document the user already had open is left open.
            createDocFlag = true;
            document = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] {ItemFullName});
          }
        } catch {
        }
        // Any failure reading Documents or opening the file is swallowed above and surfaces here
        // as a not-found error.
        if (document == null) {
          throw new ApplicationException("Error: The '" + instance.Document + "' document is not found.");
        }
        j = 0;
        listBox.BeginUpdate();
        inlineShapes = document.GetType().InvokeMember("InlineShapes", BindingFlags.GetProperty, null, document, null);
        j = Convert.ToInt32(inlineShapes.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, inlineShapes, null));
        // Inline shapes are 1-based. Each pass clears inlineShape and oleFormat first, so the
        // finally block never releases an object from the previous pass.
        for (i = 1; i <= j; i++) {
          try {
            inlineShape = null;
            oleFormat = null;
            type = string.Empty;
            try {
              inlineShape = inlineShapes.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, inlineShapes, new object[] {i});
              oleFormat = inlineShape.GetType().InvokeMember("OLEFormat", BindingFlags.GetProperty, null, inlineShape, null);
              type = Convert.ToString(oleFormat.GetType().InvokeMember("ProgID", BindingFlags.GetProperty, null, oleFormat, null));
            } catch {
            }
            // Shapes without OLE data, or whose reads failed, leave type empty and are skipped.
            // continue still runs the finally block, so any objects obtained are released.
            if (type == null || type == string.Empty) {
              continue;
            }
            // A shape is listed when Utilities.IndexOfADXString finds the control's
            // version-independent ProgID in the shape's ProgID, that is, when it returns anything
            // other than -1.
            if (Utilities.IndexOfADXString(type, control.GetVersionIndependentProgID()) != -1) {
              objAsOLEObject = null;
              try {
                objAsOLEObject = oleFormat.GetType().InvokeMember("Object", BindingFlags.GetProperty, null, oleFormat, null);
                name = Convert.ToString(objAsOLEObject.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, objAsOLEObject, null));
                listBox.Items.Add(name);
              } finally {
                if (objAsOLEObject != null) {
                  Marshal.ReleaseComObject(objAsOLEObject);
                }
              }
            }
          } finally {
            if (oleFormat != null) {
              Marshal.ReleaseComObject(oleFormat);
            }
            if (inlineShape != null) {
              Marshal.ReleaseComObject(inlineShape);
            }
          }
        }
      } finally {
        // Cleanup releases in reverse order of acquisition: the shapes collection, the document,
        // Documents, then the application. EndUpdate runs here so the list repaints even after an
        // error.
        listBox.EndUpdate();
        if (inlineShapes != null) {
          Marshal.ReleaseComObject(inlineShapes);
        }
        if (document != null) {
          if (createDocFlag) {
            // Close receives three Type.Missing arguments, leaving every optional parameter at its
            // default.
            document.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, document, new object[] {Type.Missing, Type.Missing, Type.Missing});
          }
          Marshal.ReleaseComObject(document);
        }
        if (documents != null) {
          Marshal.ReleaseComObject(documents);
        }
        if (application != null) {
          if (createAppFlag) {
            // Quit gets false as its first argument; only an instance this method created is quit.
            application.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, application, new object[] {false});
          }
          Marshal.ReleaseComObject(application);
        }
      }
    }

    /// <summary>
    /// Lists the custom document properties of the module's document. Each non-empty name goes into
    /// listBox and its value into values in the same step, so the two stay index-aligned if both
    /// start empty. The documentName argument only guards the call and appears in the not-found
    /// message; the path is resolved from the module's own GetDocumentName. Every automation
    /// failure after the application is obtained is swallowed, so an error part way through leaves
    /// the lists holding the properties read so far.
    /// </summary>
    public void ScanProperties(ListBox listBox, string documentName, ArrayList values) {
      if (documentName == string.Empty) {
        return;
      }
      GetDTE();
      if (DTEObj == null) {
        throw new ApplicationException("Error: The active process of Visual Studio is not found.");
      }
      GetFullItemName(((ObroVik.MSO.ADXDocumentModule)instance).GetDocumentName());
      if (ItemFullName == string.Empty) {
        throw new ApplicationException("Error: The '" + documentName + "' document is not found.");
      }
      if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}")) {
        throw new ApplicationException("Error: Microsoft Word application is not installed.");
      }
      int i, j;
      string name;
      object objValue;
      bool createAppFlag = true;
      bool createDocFlag = false;
      object application = null;
      object document = null;
      object documents = null;
      object docProps = null;
      object docProp = null;
      // The application lookup, the createAppFlag and createDocFlag rules and the cleanup order
      // follow ScanMSFormsControls.
      string mainProgID = ObroVik.Projects.Common.ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(2)];
      try {
        try {
          application = Marshal.GetActiveObject(mainProgID);
        } catch {
        }
        if (application == null) {
          Type objectType = Type.GetTypeFromProgID(mainProgID);
          application = Activator.CreateInstance(objectType);
        } else {
          createAppFlag = false;
        }
        j = 0;
        try {
          documents = application.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, application, null);
          document = FindDocument(documents, ItemFullName);
          if (document == null) {
            createDocFlag = true;
            document = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] {ItemFullName});
          }
          docProps = document.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty, null, document, null);
          j = Convert.ToInt32(docProps.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, docProps, null));
          listBox.BeginUpdate();
          for (i = 1; i <= j; i++) {
            objValue = null;
            docProp = null;
            name = string.Empty;
            try {
              // Item is read as an indexed property with the 1-based position. Each property
              // object is released right after its name and value are read.
              docProp = docProps.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, docProps, new object[] {i});
              name = Convert.ToString(docProp.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, docProp, null));
              objValue = docProp.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, docProp, null);
              // Properties with an empty or null name are skipped for both lists, which keeps
              // listBox items and values paired.
              if (name != string.Empty && name != null) {
                listBox.Items.Add(name);
                values.Add(objValue);
              }
            } finally {
              if (docProp != null) {
                Marshal.ReleaseComObject(docProp);
              }
            }
          }
        } catch {
        }
      } finally {
        listBox.EndUpdate();
        if (docProps != null) {
          Marshal.ReleaseComObject(docProps);
        }
        if (document != null) {
          if (createDocFlag) {
            document.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, document, new object[] {Type.Missing, Type.Missing, Type.Missing});
          }
          Marshal.ReleaseComObject(document);
        }
        if (documents != null) {
          Marshal.ReleaseComObject(documents);
        }
        if (application != null) {
          if (createAppFlag) {
            // Here Quit is called with no arguments, unlike in ScanMSFormsControls.
            application.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, application, null);
          }
          Marshal.ReleaseComObject(application);
        }
      }
    }

    #endregion

    #region OnVerb

    /// <summary>
    /// Every Add verb handler follows this pattern: create the component inside a designer
    /// transaction so it forms one undo step, commit, then select the new component so the property
    /// grid shows it. Without an IDesignerHost service nothing happens.
    /// </summary>
    protected void OnVerbAddSolutionModule(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOLSolutionModule);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOLSolutionModule...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    protected void OnVerbAddCommandBar(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXCommandBar);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXCommandBar...")) {
            IComponent comp = host.CreateComponent(newType);
            // CommandBarName is looked up by name and set only when it exists and is a string, so
            // a type without it is still created. The new bar takes its site name.
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["CommandBarName"];
            if (property != null && property.PropertyType == typeof(System.String)) {
              property.SetValue(comp, comp.Site.Name);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Besides its site name as CommandBarName, the explorer bar gets Temporary set to true when
    /// such a Boolean property exists, before the transaction is committed.
    /// </summary>
    protected void OnVerbAddOlExplorerCommandBar(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOlExplorerCommandBar);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerCommandBar...")) {
            IComponent comp = host.CreateComponent(newType);
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["CommandBarName"];
            if (property != null && property.PropertyType == typeof(System.String)) {
              property.SetValue(comp, comp.Site.Name);
            }
            property = TypeDescriptor.GetProperties(comp)["Temporary"];
            if (property != null && property.PropertyType == typeof(System.Boolean)) {
              property.SetValue(comp, true);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Same steps as the explorer command bar handler, for ADXOlInspectorCommandBar.
    /// </summary>
    protected void OnVerbAddOlInspectorCommandBar(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOlInspectorCommandBar);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorCommandBar...")) {
            IComponent comp = host.CreateComponent(newType);
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["CommandBarName"];
            if (property != null && property.PropertyType == typeof(System.String)) {
              property.SetValue(comp, comp.Site.Name);
            }
            property = TypeDescriptor.GetProperties(comp)["Temporary"];
            if (property != null && property.PropertyType == typeof(System.Boolean)) {
              property.SetValue(comp, true);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXBuiltInControl with no property defaults.
    /// </summary>
    protected void OnVerbAddBuiltInControl(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXBuiltInControl);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXBuiltInControl...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXKeyboardShortcut; no properties are preset.
    /// </summary>
    protected void OnVerbAddShortcut(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXKeyboardShortcut);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXShortcut...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXOlBarShortcutManager with no property defaults.
    /// </summary>
    protected void OnVerbAddOlShortcut(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOlBarShortcutManager);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlBarShortcutManager...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets the ribbon component's Caption. Callers pass the site name, so a new ribbon item shows
    /// its designer name as its caption.
    /// </summary>
    private void SetRibbonDefault(ObroVik.MSO.IADXRibbonComponent ribbonControl, string name) {
      ribbonControl.Caption = name;
    }

    /// <summary>
    /// The Caption default is applied after Commit and after selection: still inside the using
    /// block, but outside the committed transaction.
    /// </summary>
    protected void OnVerbAddRibbonTab(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXRibbonTab);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonTab...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
            SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
          }
        }
      }
    }

    /// <summary>
    /// Same flow as the ribbon tab handler, for ADXRibbonCommand.
    /// </summary>
    protected void OnVerbAddRibbonCommand(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXRibbonCommand);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonCommand...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
            SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
          }
        }
      }
    }

    /// <summary>
    /// Resolves the toolbar type by name through the host, so nothing happens when the host cannot
    /// resolve it. Unlike the other add handlers, this one catches failures: it cancels the
    /// transaction and shows the message. That covers the exception ComponentAdding raises when a
    /// component with the qat XmlType already exists.
    /// </summary>
    protected void OnVerbAddRibbonQAT(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXRibbonQuickAccessToolbar");
        if (newType != null) {
          IComponent comp = null;
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonQuickAccessToolbar...")) {
            try {
              comp = host.CreateComponent(newType);
              transaction.Commit();
              ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
              if (selectionService != null) {
                selectionService.SetSelectedComponents(new IComponent[] {comp});
              }
              SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
            } catch (Exception ex) {
              transaction.Cancel();
              MessageBox.Show(new MainWindow(GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXRibbonOfficeMenu and captions it with its site name.
    /// </summary>
    protected void OnVerbAddRibbonOfficeMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXRibbonOfficeMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonOfficeMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
            SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXRibbonContextMenu and captions it with its site name.
    /// </summary>
    protected void OnVerbAddRibbonContextMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXRibbonContextMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonContextMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
            SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXBackstageView; its caption is set through the ribbon interface, like the other
    /// ribbon items.
    /// </summary>
    protected void OnVerbAddRibbonBackstageView(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXBackstageView);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXBackstageView...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
            SetRibbonDefault(comp as ObroVik.MSO.IADXRibbonComponent, comp.Site.Name);
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMainMenu with no property defaults.
    /// </summary>
    protected void OnVerbAddMainMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXMainMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMainMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// The context menu is marked Temporary when that Boolean property exists; CommandBarName is
    /// not set here.
    /// </summary>
    protected void OnVerbAddContextMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXContextMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXContextMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["Temporary"];
            if (property != null && property.PropertyType == typeof(System.Boolean)) {
              property.SetValue(comp, true);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// The explorer main menu gets the same Temporary default as the context menu.
    /// </summary>
    protected void OnVerbAddOlExplorerMainMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOlExplorerMainMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerMainMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["Temporary"];
            if (property != null && property.PropertyType == typeof(System.Boolean)) {
              property.SetValue(comp, true);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// The inspector main menu gets the same Temporary default.
    /// </summary>
    protected void OnVerbAddOlInspectorMainMenu(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = typeof(ObroVik.MSO.ADXOlInspectorMainMenu);
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorMainMenu...")) {
            IComponent comp = host.CreateComponent(newType);
            PropertyDescriptor property = TypeDescriptor.GetProperties(comp)["Temporary"];
            if (property != null && property.PropertyType == typeof(System.Boolean)) {
              property.SetValue(comp, true);
            }
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Shows the About dialog modally over the IDE window with its Status set to Registered, then
    /// disposes it.
    /// </summary>
    public void OnVerbAbout(object sender, EventArgs e) {
      About dlg = new About();
      if (dlg != null) {
        dlg.Status = "Registered";
        dlg.ShowDialog(new MainWindow(GetHWND()));
        dlg.Dispose();
      }
    }

		#endregion

    #region ProjectItems

    /// <summary>
    /// Lists the file names of project items whose extension matches documentExt or templateExt.
    /// Path.GetExtension keeps the dot, so callers pass values such as ".dot"; "Letter.dot" yields
    /// ".dot". Matching items are listed without descending into them, and non-matching ones are
    /// searched recursively. A name present in several folders appears once per occurrence.
    /// </summary>
    private void ProcessItems(EnvDTE.ProjectItems rootObj, System.Windows.Forms.ListBox listBox, string documentExt, string templateExt) {
      EnvDTE.ProjectItem projectItem = null;
      string projectItemName;
      EnvDTE.ProjectItems projectItems = null;
      projectItems = rootObj;
      for (int i = 1; i <= projectItems.Count; i++) {
        projectItem = projectItems.Item(i);
        projectItemName = projectItem.Name;
        if (Utilities.CompareADXStrings(System.IO.Path.GetExtension(projectItemName), templateExt) || Utilities.CompareADXStrings(System.IO.Path.GetExtension(projectItemName), documentExt)) {
          listBox.Items.Add(Path.GetFileName(projectItemName));
        } else {
          ProcessItems(projectItem.ProjectItems, listBox, documentExt, templateExt);
        }
      }
    }

    /// <summary>
    /// Fills listBox from the first active solution project after refreshing the DTE cache. Throws
    /// when there is no DTE object, and returns leaving the list unchanged when no project is
    /// active. BeginUpdate and EndUpdate bracket the walk so the list repaints once.
    /// </summary>
    public void ScanDocuments(System.Windows.Forms.ListBox listBox, string documentExt, string templateExt) {
      EnvDTE.Project objActiveProject = null;
      GetDTE();
      if (DTEObj == null) {
        throw new ApplicationException("Error: The active process of Visual Studio is not found.");
      }
      Array objActiveProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
      if (objActiveProjects.Length == 0) {
        return;
      }
      try {
        listBox.BeginUpdate();
        objActiveProject = objActiveProjects.GetValue(0) as EnvDTE.Project;
        ProcessItems(objActiveProject.ProjectItems, listBox, documentExt, templateExt);
      } finally {
        listBox.EndUpdate();
      }
    }

    /// <summary>
    /// Removes the first project item at the current level whose file name matches, then stops that
    /// level. Children are searched before the item's later siblings, and callers above keep
    /// iterating, so one call can remove a match in each branch it visits.
    /// </summary>
    private void RemoveItem(EnvDTE.ProjectItems rootObj, string itemName) {
      EnvDTE.ProjectItem projectItem = null;
      string projectItemName;
      EnvDTE.ProjectItems projectItems = null;
      projectItems = rootObj;
      for (int i = 1; i <= projectItems.Count; i++) {
        projectItem = projectItems.Item(i);
        projectItemName = projectItem.Name;
        if (Utilities.CompareADXStrings(System.IO.Path.GetFileName(projectItemName), itemName)) {
          projectItem.Remove();
          return;
        }
        RemoveItem(projectItem.ProjectItems, itemName);
      }
    }

    /// <summary>
    /// Puts a file into the first active project under its file name. Any existing item with that
    /// name is removed first, then the file is added at the project root; for example,
    /// "Templates\Doc1.dot" comes back as "Doc1.dot". It reads DTEObj without refreshing it, so
    /// GetDTE must have run. With no active project it returns an empty string and adds nothing.
    /// </summary>
    public string AddDocument(string fileName) {
      Array objActiveProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
      if (objActiveProjects.Length == 0) {
        return string.Empty;
      }
      EnvDTE.Project objActiveProject = objActiveProjects.GetValue(0) as EnvDTE.Project;
      RemoveItem(objActiveProject.ProjectItems, System.IO.Path.GetFileName(fileName));
      EnvDTE.ProjectItems projectItems = objActiveProject.ProjectItems;
      // AddFromFile references the file where it lies rather than copying it into the project
      // folder.
      projectItems.AddFromFile(fileName);
      return System.IO.Path.GetFileName(fileName);
    }

    /// <summary>
    /// Removes each matching item that RemoveItem reaches. ProjectItem.Remove takes an item out of
    /// the project without deleting the file. Requires an earlier GetDTE call.
    /// </summary>
    public void ExcludeDocument(string fileName) {
      Array objActiveProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
      if (objActiveProjects.Length == 0) {
        return;
      }
      EnvDTE.Project objActiveProject = objActiveProjects.GetValue(0) as EnvDTE.Project;
      RemoveItem(objActiveProject.ProjectItems, System.IO.Path.GetFileName(fileName));
    }

    /// <summary>
    /// Kills every running process with the given name. Processes that have already exited are
    /// skipped, and any failure for one process, such as access denied, is swallowed so the rest
    /// are still tried.
    /// </summary>
    public void KillProcess(string processName) {
      System.Diagnostics.Process[] processs = System.Diagnostics.Process.GetProcessesByName(processName);
      foreach (System.Diagnostics.Process p in processs) {
        try {
          if (!p.HasExited) {
            p.Kill();
            p.Close();
          }
        } catch {}
      }
    }

    #endregion

    #region OLE controls

    /// <summary>
    /// Shows the MSForms control picker over the IDE window. On OK, it creates the control for the
    /// first selected list index: 0 command button, 1 check box, 2 combo box, 3 image, 4 label, 5
    /// list box, 6 option button, 7 scroll bar, 8 spin button, 9 text box, 10 toggle button.
    /// Cancel, no selection or any other index creates nothing, and the dialog is disposed in every
    /// case.
    /// </summary>
    protected void OnVerbAddMSFormsControl(object sender, EventArgs e) {
      ADXMSFormsControlsForm dlg = null;
      try {
        dlg = new ADXMSFormsControlsForm();
        if (dlg.ShowDialog(new MainWindow(GetHWND())) == DialogResult.OK && dlg.ControlsView.SelectedIndices.Count > 0) {
          switch (dlg.ControlsView.SelectedIndices[0]) {
            case 0:
              OnVerbAddCommandButton(this, EventArgs.Empty);
              break;
            case 1:
              OnVerbAddCheckBox(this, EventArgs.Empty);
              break;
            case 2:
              OnVerbAddComboBox(this, EventArgs.Empty);
              break;
            case 3:
              OnVerbAddImage(this, EventArgs.Empty);
              break;
            case 4:
              OnVerbAddLabel(this, EventArgs.Empty);
              break;
            case 5:
              OnVerbAddListBox(this, EventArgs.Empty);
              break;
            case 6:
              OnVerbAddOptionButton(this, EventArgs.Empty);
              break;
            case 7:
              OnVerbAddScrollBar(this, EventArgs.Empty);
              break;
            case 8:
              OnVerbAddSpinButton(this, EventArgs.Empty);
              break;
            case 9:
              OnVerbAddTextBox(this, EventArgs.Empty);
              break;
            case 10:
              OnVerbAddToggleButton(this, EventArgs.Empty);
              break;
          }
        }
      } finally {
        if (dlg != null) {
          dlg.Dispose();
        }
      }
    }

    /// <summary>
    /// The MSForms handlers resolve their types by name through the host, so nothing is created
    /// when the host cannot resolve the name. Otherwise they follow the usual create, commit and
    /// select steps. This one serves picker index 1.
    /// </summary>
    protected void OnVerbAddCheckBox(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsCheckBox");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsCheckBox...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsComboBox, for picker index 2.
    /// </summary>
    protected void OnVerbAddComboBox(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsComboBox");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsComboBox...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsCommandButton, for picker index 0.
    /// </summary>
    protected void OnVerbAddCommandButton(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsCommandButton");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsCommandButton...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsImage, for picker index 3.
    /// </summary>
    protected void OnVerbAddImage(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsImage");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsImage...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsLabelControl, for picker index 4.
    /// </summary>
    protected void OnVerbAddLabel(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsLabelControl");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsLabelControl...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsListBox, for picker index 5.
    /// </summary>
    protected void OnVerbAddListBox(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsListBox");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsListBox...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsOptionButton, for picker index 6.
    /// </summary>
    protected void OnVerbAddOptionButton(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsOptionButton");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsOptionButton...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsScrollBar, for picker index 7.
    /// </summary>
    protected void OnVerbAddScrollBar(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsScrollBar");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsScrollBar...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsSpinButton, for picker index 8.
    /// </summary>
    protected void OnVerbAddSpinButton(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsSpinButton");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsSpinButton...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsTextBox, for picker index 9.
    /// </summary>
    protected void OnVerbAddTextBox(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsTextBox");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsTextBox...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates an ADXMSFormsToggleButton, for picker index 10.
    /// </summary>
    protected void OnVerbAddToggleButton(object sender, EventArgs e) {
      IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
      if (host != null) {
        Type newType = host.GetType("ObroVik.MSO.ADXMSFormsToggleButton");
        if (newType != null) {
          using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMSFormsToggleButton...")) {
            IComponent comp = host.CreateComponent(newType);
            transaction.Commit();
            ISelectionService selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            if (selectionService != null) {
              selectionService.SetSelectedComponents(new IComponent[] {comp});
            }
          }
        }
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Validates changes to Document, PropertyId and PropertyValue of a Word document module before
    /// they are applied. An ApplicationException thrown here propagates out of the change
    /// notification to the code setting the property. Pending values come from the property's
    /// editor and converter through NewValue. The finally blocks reset every NewValue they
    /// obtained, so those fields hold a value only for the length of one change.
    /// </summary>
    protected void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e) {
      if (!changingHandled) {
        if (e.Member != null && e.Component is ObroVik.MSO.ADXWordDocumentModule) {
          // Set before any check and never cleared in this method. Only the first qualifying
          // change passes through; later calls, for any member, return immediately.
          changingHandled = true;
          if (Utilities.CompareADXStrings(e.Member.Name, "Document")) {
            bool removeMode = true;
            ADXWordDocumentNameEditor editor = null;
            ADXForCheckingPurposesConverter converter = null;
            try {
              // The editor and converter are both found through the property descriptor; either
              // may be null when the property uses other types.
              editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXWordDocumentNameEditor;
              converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
              string docName = string.Empty;
              // A pending editor value means the editor handled the choice. The early return still
              // runs the finally block, which clears PropertyId and PropertyValue unless
              // editor.Created is true.
              if (editor != null && editor.NewValue != string.Empty) {
                removeMode = !editor.Created;
                return;
              }
              if (converter != null) {
                docName = converter.NewValue;
              }
              // Only the file name is kept, and its extension must match .DOT or .DOC through
              // Utilities.CompareADXStrings. For example, "Memo.dotx" has the extension ".dotx"
              // and is rejected.
              if (docName != string.Empty) {
                docName = System.IO.Path.GetFileName(docName);
                if (!Utilities.CompareADXStrings(System.IO.Path.GetExtension(docName), ".DOT") && !Utilities.CompareADXStrings(System.IO.Path.GetExtension(docName), ".DOC")) {
                  throw new ApplicationException("Error: The '" + docName + "' document doesn't match format of this property.");
                }
                // Presence in the active project is checked only when the name actually differs
                // from the current Document value.
                if (!Utilities.CompareADXStrings(((ObroVik.MSO.ADXWordDocumentModule)e.Component).Document, docName)) {
                  GetDTE();
                  if (DTEObj == null) {
                    throw new ApplicationException("Error: The active process of Visual Studio is not found.");
                  }
                  GetFullItemName(docName);
                  if (ItemFullName == string.Empty) {
                    throw new ApplicationException("Error: The '" + docName + "' document is not found.");
                  }
                }
              }
            } finally {
              // removeMode starts true, so every path except an editor that reports Created clears
              // PropertyId and PropertyValue on the module. That includes a rejected value whose
              // exception is propagating.
              if (removeMode) {
                PropertyDescriptor property = TypeDescriptor.GetProperties(e.Component)["PropertyId"];
                if (property != null) {
                  property.SetValue(instance, string.Empty);
                }
                property = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
                if (property != null) {
                  property.SetValue(instance, string.Empty);
                }
              }
              if (editor != null) {
                editor.NewValue = string.Empty;
              }
              if (converter != null) {
                converter.NewValue = string.Empty;
              }
            }
          } else if (Utilities.CompareADXStrings(e.Member.Name, "PropertyId")) {
            ADXDocumentPropertiesEditor editor = null;
            ADXForCheckingPurposesConverter converter = null;
            try {
              editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXDocumentPropertiesEditor;
              converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
              // The PropertyId check needs a document; when Document is empty, nothing is
              // validated.
              PropertyDescriptor p = TypeDescriptor.GetProperties(e.Component)["Document"];
              string docName = Convert.ToString(p.GetValue(instance));
              if (docName != string.Empty) {
                string propID = string.Empty;
                // An id supplied by the editor is accepted without opening the document.
                if (editor != null && editor.NewValue != string.Empty) {
                  return;
                }
                if (converter != null) {
                  propID = converter.NewValue;
                }
                // A non-empty id that differs from the current one is checked against the
                // document's custom properties. An empty id clears PropertyValue in the else
                // branch below.
                if (propID != string.Empty) {
                  if (!Utilities.CompareADXStrings(((ObroVik.MSO.ADXDocumentModule)e.Component).PropertyId, propID)) {

                    GetDTE();
                    if (DTEObj == null) {
                      throw new ApplicationException("Error: The active process of Visual Studio is not found.");
                    }
                    GetFullItemName(docName);
                    if (ItemFullName == string.Empty) {
                      throw new ApplicationException("Error: The '" + docName + "' document is not found.");
                    }
                    if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}")) {
                      throw new ApplicationException("Error: Microsoft Word application is not installed.");
                    }

                    bool createAppFlag = true;
                    bool createDocFlag = false;
                    object application = null;
                    object document = null;
                    object documents = null;
                    object docProps = null;
                    object docProp = null;
                    object objValue = null;
                    string name = string.Empty;
                    // Same borrow-or-create application logic as the scan methods; Close and Quit
                    // apply only to what this block opened.
                    string mainProgID = ObroVik.Projects.Common.ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(2)];
                    try {
                      try {
                        application = Marshal.GetActiveObject(mainProgID);
                      } catch {
                      }
                      if (application == null) {
                        Type objectType = Type.GetTypeFromProgID(mainProgID);
                        application = Activator.CreateInstance(objectType);
                      } else {
                        createAppFlag = false;
                      }
                      try {
                        documents = application.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, application, null);
                        document = FindDocument(documents, ItemFullName);
                        if (document == null) {
                          createDocFlag = true;
                          document = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] {ItemFullName});
                        }
                      } catch (Exception error) {
                        // A failure to open the document is reported in a message box and the
                        // change goes ahead. The outer finally still releases and closes what was
                        // obtained.
                        MessageBox.Show(error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                      }
                      objValue = null;
                      name = string.Empty;
                      try {
                        docProps = document.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty, null, document, null);
                        // CustomDocumentProperties.Item is looked up by the name in propID. A
                        // missing property throws; the exception is swallowed and leaves name
                        // empty.
                        docProp = docProps.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, docProps, new object[] {propID});
                        name = Convert.ToString(docProp.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, docProp, null));
                        objValue = docProp.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, docProp, null);
                      } catch {
                      } finally {
                        if (docProp != null) {
                          Marshal.ReleaseComObject(docProp);
                        }
                        if (docProps != null) {
                          Marshal.ReleaseComObject(docProps);
                        }
                      }
                      // For a found property, the string form of its value is copied into
                      // PropertyValue, so choosing an id also fills in the matching value.
                      // Otherwise the change is refused with an exception.
                      if (name != string.Empty) {
                        p = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
                        p.SetValue(instance, objValue.ToString());
                      } else {
                        throw new ApplicationException("Error: The '" + propID + "' property is not found.");
                      }
                    } finally {
                      if (document != null) {
                        if (createDocFlag) {
                          document.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, document, new object[] {Type.Missing, Type.Missing, Type.Missing});
                        }
                        Marshal.ReleaseComObject(document);
                      }
                      if (documents != null) {
                        Marshal.ReleaseComObject(documents);
                      }
                      if (application != null) {
                        if (createAppFlag) {
                          application.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, application, null);
                        }
                        Marshal.ReleaseComObject(application);
                      }
                    }
                  }
                } else {
                  // Clearing the id also clears the value.
                  p = TypeDescriptor.GetProperties(e.Component)["PropertyValue"];
                  p.SetValue(instance, string.Empty);
                }
              }
            } finally {
              if (editor != null) {
                editor.NewValue = string.Empty;
              }
              if (converter != null) {
                converter.NewValue = string.Empty;
              }
            }
          } else if (Utilities.CompareADXStrings(e.Member.Name, "PropertyValue")) {
            ADXForCheckingPurposesConverter converter = null;
            try {
              converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
              PropertyDescriptor p = TypeDescriptor.GetProperties(e.Component)["Document"];
              string docName = Convert.ToString(p.GetValue(instance));
              string propID = string.Empty;
              p = TypeDescriptor.GetProperties(e.Component)["PropertyId"];
              propID = Convert.ToString(p.GetValue(instance));
              // Validation runs only when Document and PropertyId are both set and the new value
              // is non-empty and differs from the current one.
              if (docName != string.Empty && propID != string.Empty) {
                string propValue = string.Empty;
                if (converter != null) {
                  propValue = converter.NewValue;
                }
                if (propValue != string.Empty && !Utilities.CompareADXStrings(((ObroVik.MSO.ADXDocumentModule)e.Component).PropertyValue, propValue)) {
                  GetDTE();
                  if (DTEObj == null) {
                    throw new ApplicationException("Error: The active process of Visual Studio is not found.");
                  }
                  GetFullItemName(docName);  if (ItemFullName == string.Empty) {
                    throw new ApplicationException("Error: The '" + docName + "' document is not found.");
                  }
                  if (!Utilities.IsMSAppInstalled("{00020813-0000-0000-C000-000000000046}")) {
                    throw new ApplicationException("Error: Microsoft Word application is not installed.");
                  }

                  bool createAppFlag = true;
                  bool createDocFlag = false;
                  object application = null;
                  object document = null;
                  object documents = null;
                  object docProps = null;
                  object docProp = null;
                  object objValue = null;
                  string mainProgID = ObroVik.Projects.Common.ADXConstants.adxOfficeProgIDs[Utilities.IndexOfApp(2)];
                  try {
                    try {
                      application = Marshal.GetActiveObject(mainProgID);
                    } catch {
                    }
                    if (application == null) {
                      Type objectType = Type.GetTypeFromProgID(mainProgID);
                      application = Activator.CreateInstance(objectType);
                    } else {
                      createAppFlag = false;
                    }
                    try {
                      documents = application.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, application, null);
                      document = FindDocument(documents, ItemFullName);
                      if (document == null) {
                        createDocFlag = true;
                        document = documents.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documents, new object[] {ItemFullName});
                      }
                    } catch (Exception error) {
                      MessageBox.Show(error.Message, error.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                      return;
                    }
                    objValue = null;
                    try {
                      docProps = document.GetType().InvokeMember("CustomDocumentProperties", BindingFlags.GetProperty, null, document, null);
                      docProp = docProps.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, docProps, new object[] {propID});
                      objValue = docProp.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, docProp, null);
                    } catch {
                    } finally {
                      if (docProp != null) {
                        Marshal.ReleaseComObject(docProp);
                      }
                      if (docProps != null) {
                        Marshal.ReleaseComObject(docProps);
                      }
                    }
                    // The new value must match the document's stored value. If the property holds
                    // 42, entering "42" passes and "43" is refused. A property that cannot be read
                    // is refused as not found.
                    if (objValue != null) {
                      if (!Utilities.CompareADXStrings(propValue, objValue.ToString())) {
                        throw new ApplicationException("Error: The '" + propValue + "' value is not correct value for the '" + propID + "' property.");
                      }
                    } else {
                      throw new ApplicationException("Error: The '" + propID + "' property is not found.");
                    }
                  } finally {
                    if (document != null) {
                      if (createDocFlag) {
                        document.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, document, new object[] {Type.Missing, Type.Missing, Type.Missing});
                      }
                      Marshal.ReleaseComObject(document);
                    }
                    if (documents != null) {
                      Marshal.ReleaseComObject(documents);
                    }
                    if (application != null) {
                      if (createAppFlag) {
                        application.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, application, null);
                      }
                      Marshal.ReleaseComObject(application);
                    }
                  }
                }
              }
            } finally {
              if (converter != null) {
                converter.NewValue = string.Empty;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Recursively assigns value to the Ribbons property of each control in the collection and of
    /// every nested control list, going through each control's property descriptor.
    /// </summary>
    private void UpdateRibbonsProperty(ObroVik.MSO.ADXRibbonControlCollection collection, ObroVik.MSO.ADXRibbons value) {
      for (int i = 0; i < collection.Count; i++) {
        TypeDescriptor.GetProperties(collection[i])["Ribbons"].SetValue(collection[i], value);
        if (collection[i].AsRibbon.Controls != null) {
          UpdateRibbonsProperty(collection[i].AsRibbon.Controls, value);
        }
      }
    }

    /// <summary>
    /// When an ImageList is removed, every command bar button and ribbon component in the container
    /// that points to it has its ImageList cleared, so no component keeps a reference to the
    /// removed list. A component that matches both checks is handled only as a command bar button.
    /// </summary>
    protected void ComponentRemoving(object sender, ComponentEventArgs e) {
      if (e.Component is System.Windows.Forms.ImageList) {
        int i = 0;
        IComponent comp;
        ObroVik.MSO.ADXCommandBarButton cbb;
        ObroVik.MSO.IADXRibbonComponent ribbonControl;
        for (; i < instance.Container.Components.Count; i++) {
          comp = instance.Container.Components[i];
          if (comp is ObroVik.MSO.ADXCommandBarButton) {
            cbb = comp as ObroVik.MSO.ADXCommandBarButton;
            if (cbb.ImageList != null && e.Component.Equals(cbb.ImageList)) {
              cbb.ImageList = null;
            }
          } else if (comp is ObroVik.MSO.IADXRibbonComponent) {
            ribbonControl = comp as ObroVik.MSO.IADXRibbonComponent;
            if (ribbonControl.ImageList != null && e.Component.Equals(ribbonControl.ImageList)) {
              ribbonControl.ImageList = null;
            }
          }
        }
      }
    }

		/// <summary>
		/// Vetoes additions by throwing. Components derived from ADXBaseAppEvents are refused
		/// outright. A ribbon component whose XmlType is qat is refused when a component of that
		/// XmlType is already in the container. Other ribbon XmlTypes leave the count at 0 and
		/// pass.
		/// </summary>
		protected void ComponentAdding(object sender, ComponentEventArgs e) {
      if (e.Component is ObroVik.MSO.ADXBaseAppEvents) {
        throw new Exception("It isn't possible to place the ObroVik.MSO.ADXBaseAppEvents based components here!");
      } else if (e.Component is ObroVik.MSO.IADXRibbonComponent) {
        IComponent existingComponent;
        int count = 0;
        string xmlType = (e.Component as ObroVik.MSO.IADXRibbonComponent).XmlType;
        if (Utilities.CompareADXStrings(xmlType, "qat")) {
          for (int i = 0; i < instance.Container.Components.Count; i++) {
            existingComponent = instance.Container.Components[i];
            if (existingComponent is ObroVik.MSO.IADXRibbonComponent && Utilities.CompareADXStrings(xmlType, (existingComponent as ObroVik.MSO.IADXRibbonComponent).XmlType)) {
              count++;
            }
          }
        }
        if (count > 0) {
          throw new Exception("This component is already added.");
        }
      }
    }

    /// <summary>
    /// Repairs identity after a component is added. A command bar whose CommandBarTag matches
    /// another bar's gets a fresh GUID tag and its site name as CommandBarName. A command bar
    /// control with a duplicate ControlTag gets a fresh GUID tag. Each check stops at the first
    /// duplicate found.
    /// </summary>
    protected void ComponentAdded(object sender, ComponentEventArgs e) {
      if (e.Component is ObroVik.MSO.ADXCommandBar) {
        IComponent existingComponent;
        ObroVik.MSO.ADXCommandBar commandBar = e.Component as ObroVik.MSO.ADXCommandBar;
        string commandBarTag = commandBar.CommandBarTag;
        for (int i = 0; i < instance.Container.Components.Count; i++) {
          existingComponent = instance.Container.Components[i];
          if (existingComponent is ObroVik.MSO.ADXCommandBar && !existingComponent.Equals(commandBar) && Utilities.CompareADXStrings(commandBarTag, (existingComponent as ObroVik.MSO.ADXCommandBar).CommandBarTag)) {
            commandBar.CommandBarTag = Guid.NewGuid().ToString();
            commandBar.CommandBarName = commandBar.Site.Name;
            return;
          }
        }
      } else if (e.Component is ObroVik.MSO.ADXCommandBarControl) {
        IComponent existingComponent;
        ObroVik.MSO.ADXCommandBarControl commandBarControl = e.Component as ObroVik.MSO.ADXCommandBarControl;
        string commandBarControlTag = commandBarControl.ControlTag;
        for (int i = 0; i < instance.Container.Components.Count; i++) {
          existingComponent = instance.Container.Components[i];
          if (existingComponent is ObroVik.MSO.ADXCommandBarControl && !existingComponent.Equals(commandBarControl) && Utilities.CompareADXStrings(commandBarControlTag, (existingComponent as ObroVik.MSO.ADXCommandBarControl).ControlTag)) {
            commandBarControl.ControlTag = Guid.NewGuid().ToString();
            return;
          }
        }
      } else if (e.Component is ObroVik.MSO.IADXRibbonComponent) {
        ObroVik.MSO.IADXRibbonComponent ribbonControl = e.Component as ObroVik.MSO.IADXRibbonComponent;
        // A ribbon component without an Id gets one built from its type name, with ADX lowercased,
        // plus a braced GUID stripped of braces and dashes. An ADXRibbonTab with GUID
        // {0f8fad5b-d9cb-469f-a165-70867728950e} becomes
        // adxRibbonTab_0f8fad5bd9cb469fa16570867728950e. An existing Id is kept.
        if (ribbonControl.Id == string.Empty) {
          ribbonControl.Id = ribbonControl.GetType().Name.Replace("ADX", "adx") + "_" + Guid.NewGuid().ToString("B");
          ribbonControl.Id = ribbonControl.Id.Replace("-", string.Empty);
          ribbonControl.Id = ribbonControl.Id.Replace("{", string.Empty);
          ribbonControl.Id = ribbonControl.Id.Replace("}", string.Empty);
        }
      }
		}

    #endregion

    #region Disposing

    /// <summary>
    /// Disconnects the edit command handlers and disposes the embedded designer, then unsubscribes
    /// the change handlers and lets the base class dispose last. Removing handlers with fresh
    /// delegate instances works because delegates compare equal by target and method.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        DisconnectEditCommands();
        if (visualDesigner != null) {
          visualDesigner.Dispose();
          visualDesigner = null;
        }
        if (iComponentChangeService != null) {
          iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
          iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(this.ComponentPropertyChanging);
          iComponentChangeService.ComponentAdding -= new ComponentEventHandler(this.ComponentAdding);
          iComponentChangeService.ComponentRemoving -= new ComponentEventHandler(this.ComponentRemoving);
          iComponentChangeService.ComponentAdded -= new ComponentEventHandler(this.ComponentAdded);
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Application Event Handlers

    /// <summary>
    /// Edit command handler attached through EnvDTE CommandEvents, which report these commands for
    /// the whole IDE. It forwards to the embedded designer only when this designer's window is
    /// active, and the designer may set CancelDefault to replace the IDE's own action.
    /// </summary>
    private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
      if (IsModuleSelected()) {
        if (visualDesigner != null) {
          visualDesigner.CutBeforeExecute(ref CancelDefault);
        }
      }
    }

    /// <summary>
    /// Copy counterpart, with the same active-window check.
    /// </summary>
    private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
      if (IsModuleSelected()) {
        if (visualDesigner != null) {
          visualDesigner.CopyBeforeExecute(ref CancelDefault);
        }
      }
    }

    /// <summary>
    /// Paste counterpart, with the same active-window check.
    /// </summary>
    private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
      if (IsModuleSelected()) {
        if (visualDesigner != null) {
          visualDesigner.PasteBeforeExecute(ref CancelDefault);
        }
      }
    }

    /// <summary>
    /// Delete counterpart, with the same active-window check.
    /// </summary>
    private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
      if (IsModuleSelected()) {
        if (visualDesigner != null) {
          visualDesigner.DeleteBeforeExecute(ref CancelDefault);
        }
      }
    }

    /// <summary>
    /// Decides whether the active IDE window hosts this designer by comparing that window's
    /// designer host root component with this designer's root component. Every failure, including a
    /// missing DTE, window or host, yields false, and the edit commands then keep their default
    /// behavior.
    /// </summary>
    private bool IsModuleSelected() {
      EnvDTE.ProjectItem projectItem  = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
      if (projectItem != null) {
        try {
          EnvDTE.DTE dte = projectItem.DTE;
          if (dte != null) {
            EnvDTE.Window current = null;
            try {
              current = ((EnvDTE._DTE)dte).ActiveWindow;
            } catch {}
            if (current != null) {
              IDesignerHost designerHost = null;
              try {
                designerHost = current.Object as IDesignerHost;
              } catch {}
              if (designerHost != null) {
                IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host.RootComponent.Equals(designerHost.RootComponent)) {
                  return true;
                }
              }
            }
          }
        } catch {}
      }
      return false;
    }

    #endregion

    #region The MainWindow class

    /// <summary>
    /// Wraps the int window handle from GetHWND as an IWin32Window, so message boxes and dialogs
    /// can be owned by the IDE main window.
    /// </summary>
    private class MainWindow : IWin32Window {
      private int handle;
      public MainWindow(int handle) {
        this.handle = handle;
      }

      public IntPtr Handle
      {
        get {
          return new IntPtr(handle);
        }
      }
    }

    #endregion

    #region VSHostEdition

    /// <summary>
    /// Host edition categories detected by Verbs; the three Express values select the full verb
    /// list.
    /// </summary>
    private enum VSHostEdition{FullVersion, VCSharpExpress, VBExpress, DesktopExpress}

    #endregion

	}
}
