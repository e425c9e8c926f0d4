using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using System.Reflection;
using ObroVik.MSO;
using ObroVik.Projects.Common;

using EnvDTE;
namespace ObroVik.Design
{
	#region AddinModuleDesigner
	[ComVisible(false)]
	public partial class AddinModuleDesigner: System.Windows.Forms.Design.ComponentDocumentDesigner, 
										System.ComponentModel.Design.IRootDesigner, IHelpPanel
	{
		#region Internal class MainWindow
		/// <summary>
		/// Wraps a raw window handle as an owner for dialogs. Zero is passed on unchanged when no
		/// IDE main window is found.
		/// </summary>
		private class MainWindow : IWin32Window
		{
			private int handle;
			public MainWindow(int handle)
			{
				this.handle = handle;
			}
			#region IWin32Window Members
			public IntPtr Handle
			{
				get
				{
					return new IntPtr(handle);
				}
			}
			#endregion		
		}
		#endregion		
		
		#region Private variables

		#region Fields

		private ADXAddinModule instance = null;
		private System.ComponentModel.Design.IComponentChangeService iComponentChangeService;

		private Guid regMenuGroup;
		private DesignerVerbCollection verbCollection;

		private object dteObj = null;

		private int editRibbonControls = 0;
		private bool locked = false;

		private static IOleServiceProvider VSOLEServises = null;
		
		private VisualDesigner visualDesigner = null;

		private ObroVik.Projects.Common.Registrator regHelper = null;
		
		private bool validProject = false;
		private EnvDTE.Project project = null;		
		private CommandEvents cutEvent = null;
		private CommandEvents copyEvent = null;
		private CommandEvents pasteEvent = null;
		private CommandEvents deleteEvent = null;
		private DesignerVerb helpPanelVerb = null;
		private bool trialPeriodExpired = false;

		private VSHostEdition hostEdition = VSHostEdition.FullVersion;

		private SortedList commands = null;
		private SortedList helpVerbs = new SortedList();
		#endregion

		private bool wizardBusy = false;

		[DllImport("user32", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		private static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		#endregion
		
		#region enums

		enum VSHostEdition
		{
			FullVersion = 0,
			VCSharpExpress = 1,
			VBExpress = 2,
			DesktopExpress = 3
		}

		enum vsCMAccess
		{
			vsCMAccessAssemblyOrFamily = 64,
			vsCMAccessDefault = 32,
			vsCMAccessPrivate = 2,
			vsCMAccessProject = 4,
			vsCMAccessProjectOrProtected = 12,
			vsCMAccessProtected = 8,
			vsCMAccessPublic = 1,
			vsCMAccessWithEvents = 128
		}


		enum vsCMElement
		{
			vsCMElementAssignmentStmt = 16,
			vsCMElementAttribute = 7,
			vsCMElementClass = 1,
			vsCMElementDeclareDecl = 24,
			vsCMElementDefineStmt = 25,
			vsCMElementDelegate = 9,
			vsCMElementEnum = 10,
			vsCMElementEvent = 38,
			vsCMElementEventsDeclaration = 22,
			vsCMElementFunction = 2,
			vsCMElementFunctionInvokeStmt = 14,
			vsCMElementIDLCoClass = 33,
			vsCMElementIDLImport = 31,
			vsCMElementIDLImportLib = 32,
			vsCMElementIDLLibrary = 34,
			vsCMElementImplementsStmt = 18,
			vsCMElementImportStmt = 35,
			vsCMElementIncludeStmt = 27,
			vsCMElementInheritsStmt = 17,
			vsCMElementInterface = 8,
			vsCMElementLocalDeclStmt = 13,
			vsCMElementMacro = 29,
			vsCMElementMap = 30,
			vsCMElementMapEntry = 36,
			vsCMElementModule = 39,
			vsCMElementNamespace = 5,
			vsCMElementOptionStmt = 19,
			vsCMElementOther = 0,
			vsCMElementParameter = 6,
			vsCMElementProperty = 4,
			vsCMElementPropertySetStmt = 15,
			vsCMElementStruct = 11,
			vsCMElementTypeDef = 26,
			vsCMElementUDTDecl = 23,
			vsCMElementUnion = 12,
			vsCMElementUsingStmt = 28,
			vsCMElementVariable = 3,
			vsCMElementVBAttributeGroup = 21,
			vsCMElementVBAttributeStmt = 20,
			vsCMElementVCBase = 37
		}

		#endregion

		#region DTE

		public Object DTEObj
		{
			get
			{
				return dteObj;
			}
		}

		/// <summary>
		/// The DTE is looked up again on every call and comes from the project item service; it
		/// stays null when that service is missing.
		/// </summary>
		private void GetDTE()
		{
			dteObj = null;
			EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (projectItem != null)
			{
				dteObj = projectItem.DTE;
			}
		}

		/// <summary>
		/// Returns 0 when the IDE object is not a DTE.
		/// </summary>
		private int GetHWND()
		{
			GetDTE();
			if (dteObj is EnvDTE.DTE)
			{
				EnvDTE.Window window = (dteObj as EnvDTE.DTE).MainWindow;
				return window.HWnd.ToInt32();
			}
			return 0;
		}

		/// <summary>
		/// Walks the base classes in the code model and returns true as soon as one resolves to
		/// baseType or a subclass of it. A name without a dot is looked up in ObroVik.MSO, and C++
		/// "::" separators are turned into dots. Bases that cannot be resolved as runtime types are
		/// searched recursively. Any code model error ends the search with false.
		/// </summary>
		private bool ProcessBases(CodeClass classObj, Type baseType)
		{
			Type type;
			string full_name;

			CodeElement codeElem = null;
			CodeElements bases = null;

			try
			{				
				bases = classObj.Bases;	
			
				// Code model collections are 1-based.
				for (int i = 1; i <= bases.Count; i++)
				{
					// Get a code element
					codeElem = bases.Item(i);			
											
					// If the code element is a class
					if (codeElem.Kind == EnvDTE.vsCMElement.vsCMElementClass || 
						codeElem.Kind == EnvDTE.vsCMElement.vsCMElementVCBase)
					{
						full_name = codeElem.FullName;
						full_name = full_name.Replace("::", ".");
						if (full_name.IndexOf(".") == -1)
						{
							full_name = "ObroVik.MSO." + full_name;
						}
						type = Type.GetType(full_name, false, true);
						if (type != null)
						{
							if (type.IsSubclassOf(baseType) || type.Equals(baseType))
							{
								return true;
							}
							else
							{										
								if (!ProcessBases(codeElem as EnvDTE.CodeClass, baseType))
								{
									continue;
								}
								else
								{
									return true;
								}
							}	
						}
						else
						{										
							if (ProcessBases(codeElem as EnvDTE.CodeClass, baseType))
							{
								return true;
							}
						}	
					}
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Adds a matching class to the list by its ProgId attribute value, with the quotes
		/// stripped, when asProgId is set. Otherwise, or when no ProgId attribute exists, the
		/// dotted full name is added.
		/// </summary>
		private void ProcessClass(CodeClass _class, ListBox listBox, Type baseType, bool asProgId)
		{
			string progid;
			CodeAttribute codeAttr = null;
			CodeElements attributes = null;

			if (ProcessBases(_class, baseType))
			{
				if (asProgId)
				{
					bool progIdFound = false;
			
					attributes = _class.Attributes;			

                    for (int j = 1; j <= attributes.Count; j++)
                    {
                        codeAttr = attributes.Item(j) as CodeAttribute;
                        if (Utilities.CompareADXStrings(codeAttr.FullName.Replace("::", "."), "System.Runtime.InteropServices.ProgIdAttribute"))
                        {
                            progIdFound = true;
                            progid = codeAttr.Value;
                            progid = progid.Replace("\"", string.Empty);
                            listBox.Items.Add(progid);
                            break;
                        }
                    }

					if (!progIdFound)
					{
						string full_name = _class.FullName;
						listBox.Items.Add(full_name.Replace("::", "."));
					}
				}
				else
				{
					string full_name = _class.FullName;
					listBox.Items.Add(full_name.Replace("::", "."));
				}
			}
		}

        private void ProcessNamespace(CodeNamespace _namespace, ListBox listBox, Type baseType, bool asProgId)
        {
            CodeElements members = null;
            CodeElement codeElem = null;

            members = _namespace.Members;
            for (int i = 1; i <= members.Count; i++)
            {
                codeElem = members.Item(i);
                switch (codeElem.Kind)
                {
                    case EnvDTE.vsCMElement.vsCMElementClass:
                        ProcessClass(codeElem as CodeClass, listBox, baseType, asProgId);
                        break;
                    case EnvDTE.vsCMElement.vsCMElementNamespace:
                        ProcessNamespace(codeElem as CodeNamespace, listBox, baseType, asProgId);
                        break;
                }
            }
        }

		/// <summary>
		/// Scans every project item. Items without a code model, such as folders, are searched
		/// recursively through their child items. Only top-level classes and classes inside
		/// namespaces are visited, not nested types.
		/// </summary>
		private void ProcessItems(ProjectItems rootObj, ListBox listBox, Type baseType, bool asProgId)
        {
			FileCodeModel fileCodeModel = null;
			ProjectItem projectItem = null;

			CodeElement codeElem = null;
			CodeElements members = null;
			ProjectItems items = null;

			items = rootObj;
			for (int i = 1; i <= items.Count; i++)
			{
				projectItem = items.Item(i);
                fileCodeModel = projectItem.FileCodeModel;

				if (fileCodeModel != null)
				{
					members = fileCodeModel.CodeElements;
					for (int j = 1; j <= members.Count; j++)
					{
						codeElem = members.Item(j);
						switch (codeElem.Kind)
						{
							case EnvDTE.vsCMElement.vsCMElementClass:
								ProcessClass(codeElem as CodeClass, listBox, baseType, asProgId);
								break;
							case EnvDTE.vsCMElement.vsCMElementNamespace:
								ProcessNamespace(codeElem as CodeNamespace, listBox, baseType, asProgId);
								break;
					    }
				    }
			    }
			    else
			    {
				    ProcessItems(projectItem.ProjectItems, listBox, baseType, asProgId);
			    }
            }
        }

        private void FindRGSFiles(EnvDTE.Project rootObj, ListBox listBox)
        {
            ProjectItems items = null;

            items = rootObj.ProjectItems;
            for (int i = 1; i <= items.Count; i++)
            {
                items.Item(i);
            }
        }

		// Exposed
		public void ScanShimProjects(System.Windows.Forms.ListBox listBox)
		{
			string projectFullName;
			EnvDTE.Project aProject = null;
			EnvDTE.Project main_project = null;			
			EnvDTE.Projects projects = null;
			EnvDTE.Solution solution = null;
            Array array = null;
            string mainProjectName;

			GetDTE();
			if (DTEObj == null)
			{
				throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			}
			// ActiveSolutionProjects is read through late binding, and the first entry is taken as
			// the active project.
			array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;

			if (array.Length == 0)
			{
				return;
			}

			try
            {
				listBox.BeginUpdate();

				main_project = array.GetValue(0) as EnvDTE.Project;
                mainProjectName = main_project.Name;

                solution = DTEObj.GetType().InvokeMember("Solution", BindingFlags.GetProperty, null, DTEObj, null) as Solution;
				projects = solution.Projects;

				for (int i = 1; i <= projects.Count; i++)
				{
					aProject = projects.Item(i);
					projectFullName = aProject.Name;
                    // A project is picked when its name contains the main project's name and also
                    // contains "Shim" at a position after the start.
                    if ((Utilities.IndexOfADXString(projectFullName, mainProjectName) >= 0) && 
                        (Utilities.IndexOfADXString(projectFullName, "Shim") > 0))
					{
						FindRGSFiles(aProject, listBox);
					}
				}
			}
			finally
            {
				listBox.EndUpdate();
			}
		}

		// Exposed
		public void ScanAdditionalModules(System.Windows.Forms.ListBox listBox)
		{
			EnvDTE.Project project = null;
			GetDTE();
			if (DTEObj == null)
			{
				throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			}
			
			Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			if (array.Length == 0)
			{
				return;
			}

			try
            {
				project = array.GetValue(0) as EnvDTE.Project;
				listBox.BeginUpdate();
				ProcessItems(project.ProjectItems, listBox, typeof(ADXAddinAdditionalModule), false);
			}
			finally
            {
				listBox.EndUpdate();
			}
		}

		// Exposed
		public void ScanOlPropertyPages(System.Windows.Forms.ListBox listBox, bool asProgId)
		{
			EnvDTE.Project project = null;
			GetDTE();
			if (DTEObj == null)
			{
				throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			}
			Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			if (array.Length == 0)
			{
				return;
			}

			try
            {
				project = array.GetValue(0) as EnvDTE.Project;
				listBox.BeginUpdate();
				ProcessItems(project.ProjectItems, listBox, typeof(ADXOlPropertyPage), asProgId);
			}
			finally
            {
				listBox.EndUpdate();
			}
		}

		// Exposed
		public void ScanTaskPanes(System.Windows.Forms.ListBox listBox, bool asProgId)
		{
			EnvDTE.Project project = null;
			GetDTE();
			if (DTEObj == null)
			{
				throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			}			
			Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			if (array.Length == 0)
			{
				return;
			}

			try
            {
				project = array.GetValue(0) as EnvDTE.Project;
				listBox.BeginUpdate();
				ProcessItems(project.ProjectItems, listBox, typeof(UserControl), asProgId);
			}
			finally
            {
				listBox.EndUpdate();
			}
		}
		
		// Exposed
		public Object GetActiveProject()
		{
			GetDTE();
			if (DTEObj == null)
			{
				throw new ApplicationException("Error: The active process of Visual Studio is not found.");
			}
			Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			
			if (array.Length == 0)
			{
				return null;
			}
		
			return array.GetValue(0);
		}


        #endregion

        public AddinModuleDesigner()
		{
		}

		#region Verbs
		/// <summary>
		/// In Express editions all commands are exposed as designer verbs, because there the
		/// context menu commands are not available. Other editions get only four verbs. The
		/// collection is built once and cached; in Express it is built only after commands has been
		/// loaded, and until then the getter returns null.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				#region VBExpress, VCSharpExpress
				// The edition and project are found on first access only, once this.project is
				// set. A project counts as valid when a "Loader" folder sits next to the project
				// file, and only valid projects enable register, unregister and publish.
				if (this.project == null)
				{
					EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
					if (projectItem != null)
					{
						if (projectItem.DTE.Edition == "C# Express")
						{
							this.hostEdition = VSHostEdition.VCSharpExpress;
						}
						else if (projectItem.DTE.Edition == "VB Express")
						{
							this.hostEdition = VSHostEdition.VBExpress;
						}
						else if (projectItem.DTE.Edition == "Desktop Express")
						{
							this.hostEdition = VSHostEdition.DesktopExpress;
						}
						this.project = projectItem.ContainingProject;
						{
							string folder = Path.GetDirectoryName(this.project.FullName);
							if (Directory.Exists(Path.Combine(folder, "Loader")))
								this.validProject = true;
						}
					}
				}

				if ((this.hostEdition == VSHostEdition.VBExpress) || 
					(this.hostEdition == VSHostEdition.VCSharpExpress) ||
					(this.hostEdition == VSHostEdition.DesktopExpress))
				{
					if (verbCollection == null && commands != null)
					{						
						// The layout is 20 fixed verbs (indices 0 to 19), then one verb per
						// extension command, then 4 trailing verbs, which gives 24 plus the number
						// of commands. For example, 3 commands give 27 verbs, with "Add Events" at
						// index 23.
						int count = 24 + this.commands.Count;						
						DesignerVerb[] verbs = new DesignerVerb[count];

						verbs[0] = new DesignerVerb("Register ADX Project", new System.EventHandler(this.OnVerbRegister));
						verbs[0].Enabled = this.validProject && !this.trialPeriodExpired;						
						verbs[1] = new DesignerVerb("Unregister ADX Project", new System.EventHandler(this.OnVerbUnregister));
						verbs[1].Enabled = this.validProject;
						verbs[2] = new DesignerVerb("Publish ADX Project", new System.EventHandler(this.OnVerbPublish));
						verbs[2].Enabled = this.validProject && !this.trialPeriodExpired;

						verbs[3] = new DesignerVerb("Add CommandBar", new System.EventHandler(this.OnVerbAddCommandBar));
						verbs[4] = new DesignerVerb("Add Main Menu", new System.EventHandler(this.OnVerbAddMainMenu));
						verbs[5] = new DesignerVerb("Add Context Menu", new System.EventHandler(this.OnVerbAddContextMenu));
						verbs[6] = new DesignerVerb("Add Explorer CommandBar", new System.EventHandler(this.OnVerbAddOlExplorerCommandBar));
						verbs[7] = new DesignerVerb("Add Explorer Main Menu", new System.EventHandler(this.OnVerbAddOlExplorerMainMenu));
						verbs[8] = new DesignerVerb("Add Inspector CommandBar", new System.EventHandler(this.OnVerbAddOlInspectorCommandBar));
						verbs[9] = new DesignerVerb("Add Inspector Main Menu", new System.EventHandler(this.OnVerbAddOlInspectorMainMenu));
						verbs[10] = new DesignerVerb("Add Built-in Control Connector", new System.EventHandler(this.OnVerbAddBuiltInControl));
						verbs[11] = new DesignerVerb("Add Keyboard Shortcut", new System.EventHandler(this.OnVerbAddShortcut));
						verbs[12] = new DesignerVerb("Add Outlook Bar Shortcut Manager", new System.EventHandler(this.OnVerbAddOlShortcut));
						verbs[13] = new DesignerVerb("Add Ribbon Tab", new System.EventHandler(this.OnVerbAddRibbonTab));
						verbs[14] = new DesignerVerb("Add Ribbon Command", new System.EventHandler(this.OnVerbAddRibbonCommand));
						verbs[15] = new DesignerVerb("Add Ribbon Quick Access Toolbar", new System.EventHandler(this.OnVerbAddRibbonQAT));
						verbs[16] = new DesignerVerb("Add Ribbon Office Menu", new System.EventHandler(this.OnVerbAddRibbonOfficeMenu));
						verbs[17] = new DesignerVerb("Add Ribbon Context Menu", new System.EventHandler(this.OnVerbAddRibbonContextMenu));
                        verbs[18] = new DesignerVerb("Add Backstage View", new System.EventHandler(this.OnVerbAddRibbonBackstageView));
                        verbs[19] = new DesignerVerb("Add Outlook Solution Module", new System.EventHandler(this.OnVerbAddSOlutionModule));

						// Verb captions are the keys of the sorted commands list, and
						// OnVerbCommandsEx looks the command up again by the caption it was given.
						for (int i = 0; i < commands.GetKeyList().Count; i++)
						{
							verbs[20 + i] = new DesignerVerb((string)commands.GetKeyList()[i], new System.EventHandler(this.OnVerbCommandsEx));
						}

						verbs[20 + commands.Count] = new DesignerVerb("Add Events", new System.EventHandler(this.OnVerbAddEvents));
						
						helpPanelVerb = new DesignerVerb("Help Panel", new System.EventHandler(this.OnVerbHelpPanel));
						verbs[21 + commands.Count] = helpPanelVerb;
						verbs[22 + commands.Count] = new DesignerVerb("Host Configuration", new System.EventHandler(this.OnVerbHostConfig));
						verbs[23 + commands.Count] = new DesignerVerb("About...", new System.EventHandler(this.OnVerbAbout));
						verbCollection = new DesignerVerbCollection(verbs);
					}
					return verbCollection;
				}
				#endregion
				#region Other editions
				if (verbCollection == null)
				{
				
					DesignerVerb[] verbs = new DesignerVerb[4];
					verbs[0] = new DesignerVerb("Add Events", new System.EventHandler(this.OnVerbAddEvents));
					helpPanelVerb = new DesignerVerb("Help Panel", new System.EventHandler(this.OnVerbHelpPanel));
					verbs[1] = helpPanelVerb;
					verbs[2] = new DesignerVerb("Host Configuration", new System.EventHandler(this.OnVerbHostConfig));
					verbs[3] = new DesignerVerb("About...", new System.EventHandler(this.OnVerbAbout));
					verbCollection = new DesignerVerbCollection(verbs);
				}
				return verbCollection;
				#endregion
			}
		}

		#region Keywords
		private void addKeyword(Object sender, System.EventArgs e)
		{
			IHelpService h = (IHelpService)this.Component.Site.GetService(typeof(IHelpService));
			h.AddContextAttribute("keyword", "IHelpService interface", HelpKeywordType.F1Keyword);
			h.ShowHelpFromKeyword("IHelpService interface");   
		}

		private void removeKeyword(Object sender, System.EventArgs e)
		{
			IHelpService h = (IHelpService)this.Component.Site.GetService(typeof(IHelpService));
			h.RemoveContextAttribute("keyword", "IHelpService interface");
		}
		#endregion

		#region Edit commands
		/// <summary>
		/// True only when the designer in the active IDE window has the same root component as this
		/// designer. This keeps cut, copy, paste and delete hooks from acting on other open
		/// designers. Any failure while asking the IDE counts as "not selected".
		/// </summary>
		private bool IsModuleSelected()
		{
			EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (projectItem != null)
			{
				try
				{
					EnvDTE.DTE dte = projectItem.DTE;
					if (dte != null)
					{
						EnvDTE.Window activeWindow = null;
						try
						{
							activeWindow = dte.ActiveWindow;
						}
						catch
						{
						}
						if (activeWindow != null)
						{
							IDesignerHost activeHost = null;
							try
							{
								activeHost = activeWindow.Object as IDesignerHost;
							}
							catch
							{
							}
							if (activeHost != null)
							{
								IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
								if (host.RootComponent.Equals(activeHost.RootComponent))
								{
									return true;
								}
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

		/// <summary>
		/// Hooked to the IDE's Cut command. The visual designer may set CancelDefault to replace
		/// the default action, but only when this module's designer is the active one.
		/// </summary>
		private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected() && visualDesigner != null)
			{
				visualDesigner.CutBeforeExecute(ref CancelDefault);
			}
		}

		private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected() && visualDesigner != null)
			{
				visualDesigner.CopyBeforeExecute(ref CancelDefault);
			}
		}

		private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected() && visualDesigner != null)
			{
				visualDesigner.PasteBeforeExecute(ref CancelDefault);
			}
		}

		private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (IsModuleSelected() && visualDesigner != null)
			{
				visualDesigner.DeleteBeforeExecute(ref CancelDefault);
			}
		}
		#endregion
		
		// Exposed
		public bool QueryCommandStatus(uint commandId)
		{		
			if (visualDesigner != null)
			{
				helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
			}

			switch(commandId)
			{
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDCOMMANDBAR:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDMAINMENU:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDCONTEXTMENU:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERCOMMANDBAR:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERMENU:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLINSPECTORCOMMANDBAR:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLINSPECTORMENU:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDBUILTINCONTROL:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDSHORTCUT:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLSHORTCUT:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONTAB:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONCOMMAND:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONQAT:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONOFFICEMENU:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONCONTEXTMENU:
                case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONBACKSTAGEVIEW:
                case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERSOLUTION:
					return true;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_EX:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_OL:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_PW:
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_WD:
					return (commands != null && commands.Count > 0);
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_EVENTS:
					return true;
				default:
					return false;
			}
			
		}

		// Exposed
		public void VerbCommandExecute(uint commandId)
		{
			switch(commandId)
			{
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDCOMMANDBAR:
					OnVerbAddCommandBar(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDMAINMENU:
					OnVerbAddMainMenu(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDCONTEXTMENU:
					OnVerbAddContextMenu(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERCOMMANDBAR:
					OnVerbAddOlExplorerCommandBar(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERMENU:
					OnVerbAddOlExplorerMainMenu(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLINSPECTORCOMMANDBAR:
					OnVerbAddOlInspectorCommandBar(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLINSPECTORMENU:
					OnVerbAddOlInspectorMainMenu(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDBUILTINCONTROL:
					OnVerbAddBuiltInControl(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDSHORTCUT:
					OnVerbAddShortcut(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLSHORTCUT:
					OnVerbAddOlShortcut(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONTAB:
					OnVerbAddRibbonTab(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONCOMMAND:
					OnVerbAddRibbonCommand(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONQAT:
					OnVerbAddRibbonQAT(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONOFFICEMENU:
					OnVerbAddRibbonOfficeMenu(this, EventArgs.Empty);
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONCONTEXTMENU:
					OnVerbAddRibbonContextMenu(this, EventArgs.Empty);
					break;
                case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDRIBBONBACKSTAGEVIEW:
                    OnVerbAddRibbonBackstageView(this, EventArgs.Empty);
                    break;
                case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDOLEXPLORERSOLUTION:
                    OnVerbAddSOlutionModule(this, EventArgs.Empty);
                    break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_EX:
					CreateADXExtensionsType("Add Excel Task Panes Manager");
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_OL:
					CreateADXExtensionsType("Add Outlook Forms Manager");
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_PW:
					CreateADXExtensionsType("Add PowerPoint Task Panes Manager");
					break;
				case (uint)ObroVik.Projects.Common.AEContextMenuID.ADX_ID_ADDTASKPANEDESIGNER_WD:
					CreateADXExtensionsType("Add Word Task Panes Manager");
					break;
				default:
					break;				
			}
		}
		#endregion	
		
		#region ADX_ID_ADDSOLUTIONMODULE AE00E685-8138-4f1d-A8C1-C443F21E3F7D
        protected void OnVerbAddSOlutionModule(Object sender, EventArgs e)
        {
            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host != null)
            {
                Type type = typeof(ADXOLSolutionModule);

                if (type != null)
                {
                    using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOLSolutionModule..."))
                    {
                        IComponent newComponent = host.CreateComponent(type);
                        transaction.Commit();

                        ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
                        if (selSvc != null)
                        {
                            selSvc.SetSelectedComponents(new IComponent[] { newComponent });
                        }
                    }
                }
            }
        }
		#endregion

		#region ADX_ID_ADDCOMMANDBAR 8D78BA46-CC92-443e-B35B-5BABBB3744C3
		protected void OnVerbAddCommandBar(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXCommandBar);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXCommandBar..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["CommandBarName"];
						if (prop != null && prop.PropertyType == typeof(string))
						{
							// The bar's CommandBarName starts out equal to its generated site
							// name, for example "adxCommandBar1".
							prop.SetValue(newComponent, newComponent.Site.Name);
						}

						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDMAINMENU BC85C904-57A4-40b2-9899-151B0CF47349
		protected void OnVerbAddMainMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXMainMenu);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXMainMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDCONTEXTMENU C0AB122C-324E-442f-A121-9B0B5F495A61
		protected void OnVerbAddContextMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXContextMenu);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXContextMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						
						// New context menus are marked Temporary.
						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["Temporary"];
						if (prop != null && prop.PropertyType == typeof(bool))
						{
							prop.SetValue(newComponent, true);
						}
						
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDOLEXPLORERCOMMANDBAR D5AC35AA-0B5F-42dd-8155-08B9E3E440BC
		protected void OnVerbAddOlExplorerCommandBar(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXOlExplorerCommandBar);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerCommandBar..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["CommandBarName"];
						if (prop != null && prop.PropertyType == typeof(string))
						{
							prop.SetValue(newComponent, newComponent.Site.Name);
						}
						prop = TypeDescriptor.GetProperties(newComponent)["Temporary"];
						if (prop != null && prop.PropertyType == typeof(bool))
						{
							prop.SetValue(newComponent, true);
						}
						
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDOLEXPLORERMENU 6376876A-D663-4699-8C9C-2D7CB38FF844
		protected void OnVerbAddOlExplorerMainMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXOlExplorerMainMenu);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlExplorerMainMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);

						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["Temporary"];
						if (prop != null && prop.PropertyType == typeof(bool))
						{
							prop.SetValue(newComponent, true);
						}

						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDOLINSPECTORCOMMANDBAR B2665FA8-85AA-4e19-A51F-04689F2145AE
		protected void OnVerbAddOlInspectorCommandBar(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXOlInspectorCommandBar);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorCommandBar..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["CommandBarName"];
						if (prop != null && prop.PropertyType == typeof(string))
						{
							prop.SetValue(newComponent, newComponent.Site.Name);
						}
						prop = TypeDescriptor.GetProperties(newComponent)["Temporary"];
						if (prop != null && prop.PropertyType == typeof(bool))
						{
							prop.SetValue(newComponent, true);
						}

						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDOLINSPECTORMENU 6592EC2F-79B8-4812-A4B9-0AE72554DB47
		protected void OnVerbAddOlInspectorMainMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXOlInspectorMainMenu);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlInspectorMainMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						
						PropertyDescriptor prop = TypeDescriptor.GetProperties(newComponent)["Temporary"];
						if (prop != null && prop.PropertyType == typeof(bool))
						{
							prop.SetValue(newComponent, true);
						}

						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDBUILTINCONTROL 69295FE4-5EF8-4322-A223-2BF82AF50871
		protected void OnVerbAddBuiltInControl(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXBuiltInControl);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXBuiltInControl..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion
		
		#region ADX_ID_ADDSHORTCUT A73CFE4C-AA50-4934-B2F7-DDA49EC0C57B
		protected void OnVerbAddShortcut(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXKeyboardShortcut);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXKeyboardShortcut..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						// HandleShortcuts is switched on for the module whenever a shortcut is
						// added. This happens outside the creation transaction.
						PropertyDescriptor prop = TypeDescriptor.GetProperties(host.RootComponent)["HandleShortcuts"];
						if (prop != null)
						{
							prop.SetValue(host.RootComponent, true);
						}

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}	
		}
		#endregion
			
		#region ADX_ID_ADDOLSHORTCUT F31CEA16-C603-4813-8E1B-3C550ED6974C
		protected void OnVerbAddOlShortcut(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  typeof(ADXOlBarShortcutManager);
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating new ObroVik.MSO.ADXOlBarShortcutManager..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();
						
						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}	
		}
		#endregion
		
		#region ADX_ID_ADDRIBBONTAB F51E1AE5-EFF1-4638-AFA6-761B8219DE66

		/// <summary>
		/// Sets the starting Ribbons flags and Caption of a new ribbon component. With no supported
		/// host apps the flags become ADXRB_None. Otherwise the component's current flags are kept,
		/// minus the flags of every host app the module does not support. For example, a module
		/// that supports only Excel keeps ADXRB_Excel and loses the Word, PowerPoint, Access,
		/// Outlook mail, Visio, InfoPath and Project flags.
		/// </summary>
		private void SetRibbonDefault(IADXRibbonComponent ribbonControl, String name)
		{
			ADXOfficeHostApp supportedApps = this.instance.SupportedApps;
			PropertyDescriptor prop = TypeDescriptor.GetProperties(ribbonControl)["Ribbons"];
			if (prop != null)
			{
				if (supportedApps == ADXOfficeHostApp.ADXOHA_None)
				{
					prop.SetValue(ribbonControl, ADXRibbons.ADXRB_None);
				}
				else
				{
					ADXRibbons ribbons = ribbonControl.Ribbons;
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Excel) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_Excel;
					}
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Access) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_Access;
					}
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_PowerPoint) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_PowerPoint;
					}	
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Word) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_Word;
					}
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Outlook) == ADXOfficeHostApp.ADXOHA_None)
					{
						// For Outlook only the mail read and compose flags are cleared; any other
						// Outlook ribbon flags stay as they were.
						ribbons &= ~(ADXRibbons.ADXRB_Outlook_Mail_Read | ADXRibbons.ADXRB_Outlook_Mail_Compose);
					}
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Visio) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_Visio;
					}
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_InfoPath) == ADXOfficeHostApp.ADXOHA_None)
					{
                        ribbons &= ~(ADXRibbons.ADXRB_InfoPath_Designer | ADXRibbons.ADXRB_InfoPath_Filler | ADXRibbons.ADXRB_InfoPath_EditorInspector);
                    }
					if ((supportedApps & ADXOfficeHostApp.ADXOHA_Project) == ADXOfficeHostApp.ADXOHA_None)
					{
						ribbons &= ~ADXRibbons.ADXRB_Project;
					}
					prop.SetValue(ribbonControl, ribbons);
				}
			}
			prop = TypeDescriptor.GetProperties(ribbonControl)["Caption"];
			if (prop != null)
			{
				prop.SetValue(ribbonControl, name);
			}
		}

		protected void OnVerbAddRibbonTab(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXRibbonTab");
				if (type != null)
				{
                    IComponent newComponent = null;
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonTab..."))
                    {
                        try
                        {
                            newComponent = host.CreateComponent(type);
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // The transaction is cancelled before the exception is rethrown, so a
                            // failed creation leaves nothing half-added in the designer.
                            transaction.Cancel();
                            throw ex;
                        }
                    }
                    {
                        ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
                        if (selSvc != null)
                        {
                            selSvc.SetSelectedComponents(new IComponent[] { newComponent });
                        }
                        // Defaults are applied after the transaction has committed, so the
                        // component already has its site name to use as the caption.
                        SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
                    }
                }
			}
		}
		#endregion
		
		#region ADX_ID_ADDRIBBONCOMMAND F1299BF1-E817-42ad-A1CF-66DA702EEC60
		protected void OnVerbAddRibbonCommand(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXRibbonCommand");
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonCommand..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
						SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDRIBBONQAT 3B560985-AA36-4e24-8014-516E9DBEBFF1
		protected void OnVerbAddRibbonQAT(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXRibbonQuickAccessToolbar");
				if (type != null)
				{
					IComponent newComponent = null;
                    using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonQuickAccessToolbar..."))
                    {
                        try
                        {
                            newComponent = host.CreateComponent(type);
                            transaction.Commit();

                            ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
                            if (selSvc != null)
                            {
                                selSvc.SetSelectedComponents(new IComponent[] { newComponent });
                            }
                            SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
                        }
                        catch (Exception ex)
                        {
                            transaction.Cancel();
                            MessageBox.Show(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
				    }
				}
			}
		}
		#endregion

		#region ADX_ID_ADDRIBBONOFFICEMENU AB3B08C4-63A3-425e-B613-7A9B3C22341B
		protected void OnVerbAddRibbonOfficeMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXRibbonOfficeMenu");
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonOfficeMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
						SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDRIBBONCONTEXTMENU B68C1BF4-2D39-4589-B002-52E1A37ECE58
		protected void OnVerbAddRibbonContextMenu(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXRibbonContextMenu");
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXRibbonContextMenu..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
						SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
					}
				}
			}
		}
		#endregion
		
		#region ADX_ID_ADDRIBBONBACKSTAGEVIEW BD81A97C-CAC1-4e57-B2B7-E61F8D7B981B
		protected void OnVerbAddRibbonBackstageView(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXBackstageView");
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXBackstageView..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
						SetRibbonDefault(newComponent as IADXRibbonComponent, newComponent.Site.Name);
					}
				}
			}
		}
		#endregion

		#region ADX_ID_ADDMAPIMANAGER 40C3FF1B-1CFE-49c8-9CE4-69ED7E2DA927
		protected void OnVerbAddMAPIManager(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				Type type =  host.GetType("ObroVik.MSO.ADXMAPIManager");
				if (type != null)
				{
					using (DesignerTransaction transaction = host.CreateTransaction("Creating a new ObroVik.MSO.ADXMAPIManager..."))
					{	
						IComponent newComponent = host.CreateComponent(type);
						transaction.Commit();

						ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
						if (selSvc != null)
						{
							selSvc.SetSelectedComponents(new IComponent[] { newComponent });
						}
					}
				}
			}
		}
		#endregion

		#region ADX_ID_EVENTS ED2EFF71-3015-4C5F-B591-03741E12B3BA
		/// <summary>
		/// The dialog lists one entry per host application. Unchecking removes the existing events
		/// component and checking creates a missing one. Entries whose state did not change are
		/// left alone. Existing components are matched by ClassName, which must equal the caption
		/// text for the box to start checked.
		/// </summary>
		private void OnVerbAddEvents(Object sender, EventArgs e)
		{
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null)
			{
				ADXEventsForm eventsForm = new ADXEventsForm();
				eventsForm.ChkBox.Items.Add("Microsoft Outlook Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Word Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Excel Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Project Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft PowerPoint Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Visio Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft MapPoint Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Publisher Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft FrontPage Events", false);
				eventsForm.ChkBox.Items.Add("Microsoft Access Events", false);
                eventsForm.ChkBox.Items.Add("Microsoft InfoPath Events", false);
				SortedList list = new SortedList();
				int ind;
	
				foreach (IComponent comp in this.instance.Container.Components)
				{
					if (comp is ADXBaseAppEvents)
					{
						list[(comp as ADXBaseAppEvents).ClassName] = comp;
						ind = eventsForm.ChkBox.Items.IndexOf((comp as ADXBaseAppEvents).ClassName);
						if (ind != -1)
						{
							eventsForm.ChkBox.SetItemChecked(ind, true);
						}
					}
				}

				if (eventsForm.ShowDialog(new MainWindow(this.GetHWND())) == DialogResult.OK)
				{								
					for (int i = 0; i < eventsForm.ChkBox.Items.Count; i++)
					{										
						if (eventsForm.ChkBox.GetItemChecked(i) == false)
						{
							if (list[eventsForm.ChkBox.Items[i].ToString()] != null)
							{													
								using (DesignerTransaction transaction = host.CreateTransaction("Removing " + eventsForm.ChkBox.Items[i].ToString() + "..."))
								{
									// Each removal runs in its own transaction, so each one can be
									// undone separately.
									host.DestroyComponent(list[eventsForm.ChkBox.Items[i].ToString()] as Component);
									transaction.Commit();
								}
							}
						}
						else
						{									
							if (list[eventsForm.ChkBox.Items[i].ToString()] == null)
							{	
								this.CreateEventsByClassName(eventsForm.ChkBox.Items[i].ToString(), host);
							}						
						}
					}
				}
				eventsForm.Dispose();
			}
		}

        /// <summary>
        /// Creates the application-events component for a dialog caption under a fixed site name,
        /// such as "adxWordEvents". The caption must be one of the listed ones; otherwise type
        /// stays null.
        /// </summary>
        public void CreateEventsByClassName(string className, IDesignerHost host)
        {
            Type type = null;
            string adxComponentName = string.Empty;

            switch (className)
            {
                case "Microsoft Outlook Events":
                    type = typeof(ADXOutlookAppEvents);
                    adxComponentName = "adxOutlookEvents";
                    break;
                case "Microsoft Word Events":
                    type = typeof(ADXWordAppEvents);
                    adxComponentName = "adxWordEvents";
                    break;
                case "Microsoft Excel Events":
                    type = typeof(ADXExcelAppEvents);
                    adxComponentName = "adxExcelEvents";
                    break;
                case "Microsoft Project Events":
                    type = typeof(ADXProjectAppEvents);
                    adxComponentName = "adxProjectEvents";
                    break;
                case "Microsoft PowerPoint Events":
                    type = typeof(ADXPowerPointAppEvents);
                    adxComponentName = "adxPowerPointEvents";
                    break;
                case "Microsoft Visio Events":
                    type = typeof(ADXVisioAppEvents);
                    adxComponentName = "adxVisioEvents";
                    break;
                case "Microsoft MapPoint Events":
                    type = typeof(ADXMapPointAppEvents);
                    adxComponentName = "adxMapPointEvents";
                    break;
                case "Microsoft Publisher Events":
                    type = typeof(ADXPublisherAppEvents);
                    adxComponentName = "adxPublisherEvents";
                    break;
                case "Microsoft FrontPage Events":
                    type = typeof(ADXFrontPageAppEvents);
                    adxComponentName = "adxFrontPageEvents";
                    break;
                case "Microsoft Access Events":
                    type = typeof(ADXAccessAppEvents);
                    adxComponentName = "adxAccessEvents";
                    break;
                case "Microsoft InfoPath Events":
                    type = typeof(ADXInfoPathAppEvents);
                    adxComponentName = "adxInfoPathEvents";
                    break;
            }
            using (DesignerTransaction transaction = host.CreateTransaction("Creating new " + className + "..."))
            {
                host.CreateComponent(type, adxComponentName);
                transaction.Commit();
            }
        }
		#endregion

		#region ADX_ID_REGISTER 56ECBAD6-47FE-4dbc-BFF1-5F16C369EB5B
		/// <summary>
		/// The registrator calls back with its busy state, and register and unregister are ignored
		/// while it is busy.
		/// </summary>
		private void RegistratorCallback(bool busy)
		{
			this.wizardBusy = busy;
		}
		/// <summary>
		/// Registration always drops the current connection and reconnects to this project before
		/// registering, so it acts on the current project state. It does nothing while the
		/// registrator reports busy or when no registrator exists, which is the case outside the
		/// Express editions.
		/// </summary>
		private void OnVerbRegister(object sender, System.EventArgs e)
		{
			if (!this.wizardBusy && this.regHelper != null)
			{
				this.regHelper.DisconnectProject();
				if (!this.regHelper.Connected)
				{
					this.regHelper.ConnectToProject(this.project, ADXRuntimeType.Office);
				}
				if (this.regHelper.Connected)
				{
					this.regHelper.RegisterADXProject();
				}
			}
		}
		#endregion
		
		#region ADX_ID_UNREGISTER 55828F91-56A8-4873-8A9A-99CF40212B87
		private void OnVerbUnregister(object sender, System.EventArgs e)
		{
			if (!this.wizardBusy && this.regHelper != null)
			{
				this.regHelper.DisconnectProject();
				if (!this.regHelper.Connected)
				{
					this.regHelper.ConnectToProject(this.project, ADXRuntimeType.Office);
				}
				if (this.regHelper.Connected)
				{
					this.regHelper.UnregisterADXProject();
				}
			}
		}
		#endregion
		
		#region ADX_ID_PUBLISH 5DF4C4F1-7FFD-4290-8109-0A4817EA8E1D	
		private string GetVSVersion(EnvDTE.DTE dte)
		{
			string regRoot = dte.RegistryRoot;
			return Path.GetFileName(regRoot);
		}

		/// <summary>
		/// The major version is the leading number of the last segment of the registry root. For
		/// example, a root ending in "10.0" gives 10. It falls back to 10 when the value cannot be
		/// parsed.
		/// </summary>
		private int GetMajorVSVersion(EnvDTE.DTE dte)
		{
			try
			{
				string version = this.GetVSVersion(dte);
				string[] arr  = version.Split(new char[] {'.'});
				if (arr.Length > 0)
				{
					return Convert.ToInt32(arr[0]);
				}
			}
			catch (Exception)
			{
			}
			return 10;
		}

		/// <summary>
		/// Publishing needs the project to be built. If the primary output file is missing, only a
		/// warning is shown. The publication form is created by ProgID and configured purely
		/// through reflection, so each property or method is set or called only if the form exposes
		/// it.
		/// </summary>
		private void OnVerbPublish(object sender, EventArgs e)
		{				
			string outputAssembly = "";
			EnvDTE.SolutionBuild solutionBuild = project.DTE.Solution.SolutionBuild;
			outputAssembly = Registrator.GetPrimaryOutput(project);				

			if (File.Exists(outputAssembly))
			{
				System.Windows.Forms.Form frm = null;
				try
				{
					int supportedApps = 0;
					string assemblyVersion = string.Empty;
					string clickOnceVersion = string.Empty;
					string asmTitle = string.Empty;
					string imageRuntimeVersion = string.Empty;
					string manifestProcessor = string.Empty;
					string culture = string.Empty;
					string dependencies = string.Empty;
					string asmCompany = string.Empty;
				
					Utilities.ExamineAssembly(false, outputAssembly, project.DTE.MainWindow.HWnd, ref assemblyVersion, ref clickOnceVersion, ref manifestProcessor, ref culture, ref dependencies, ref asmTitle, ref asmCompany, ref supportedApps, ref imageRuntimeVersion);
				
					Type type = System.Type.GetTypeFromProgID("ObroVik.Projects.Common.WebPublicationForm", true);
					frm = Activator.CreateInstance(type, new object[]{new IntPtr(project.DTE.MainWindow.HWnd.ToInt32())}) as System.Windows.Forms.Form;
					if (frm != null)
					{
						uint targetFramework = 0;
						// TargetFramework is read only from version 10 on; for earlier versions it
						// stays 0. If reading it fails, it also stays 0.
						if (this.GetMajorVSVersion(project.DTE) >= 10)
						{
							try
							{
								EnvDTE.Property enumPropertyTF = project.Properties.Item("TargetFramework");
								targetFramework = Convert.ToUInt32(enumPropertyTF.Value);
							}
							catch
							{
							}
						}

						this.SetProperty("Package", frm, null);
						this.SetProperty("VSOLEServises", frm, VSOLEServises);
						this.SetProperty("TargetFramework", frm, targetFramework);
						this.SetProperty("ImageRuntimeVersion", frm, imageRuntimeVersion);
						this.SetProperty("Processor", frm, "x86");
						this.SetProperty("Culture", frm, culture);
						this.SetProperty("PublicToken", frm, string.Empty);
						this.SetProperty("ClickOnceVersion", frm, clickOnceVersion);
						this.SetProperty("SupportedApps", frm, supportedApps);
						this.SetProperty("ApplicationManifest", frm, Path.GetFileNameWithoutExtension(outputAssembly));
						// The deployment manifest name is the assembly file name in lower case,
						// while the application manifest keeps the original casing.
						this.SetProperty("DeploymentManifest", frm, Path.GetFileNameWithoutExtension(outputAssembly).ToLower());
						this.SetProperty("Dependencies", frm, dependencies);
						this.SetProperty("ApplicationName", frm, asmTitle);
						this.SetProperty("Publisher", frm, asmCompany);
						this.SetProperty("DTEVersion", frm, project.DTE.Version);
				
						this.InvokeMethod("LoadData", frm, project, outputAssembly);
					
						frm.ShowDialog(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()));
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()), ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// The form is disposed in finally, so it is released even when configuring or
					// showing it throws.
					if (frm != null)
					{
						frm.Dispose();
					}
				}
			}
			else
			{
				MessageBox.Show(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()), "The project is not built.", "ObroVik for Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Missing properties are skipped silently. This lets the form be of any version that
		/// exposes a subset of these names.
		/// </summary>
		private void SetProperty(string name, object obj, object value)
		{
			PropertyInfo pinfo = obj.GetType().GetProperty(name);
			if (pinfo != null)
			{
				pinfo.SetValue(obj, value, null);
			}
		}
		
		private void InvokeMethod(string name, object obj, object value1, object value2)
		{
			MethodInfo minfo = obj.GetType().GetMethod(name);
			if (minfo != null)
			{
				minfo.Invoke(obj, new object[] {value1, value2});
			}
		}

		private string BuildFullPath(string fullName)
		{
			string result = string.Empty;
			fullName = fullName.Replace(" ", string.Empty);
			string[] arr = fullName.Split(new char[]{','});
			result = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "..\\assembly\\GAC_32"));
			result = Path.Combine(result, arr[0]);
			result = Path.Combine(result, arr[1].Split(new char[]{'='})[1] + "__" + arr[3].Split(new char[]{'='})[1]);
			result = Path.Combine(result, arr[0] + ".dll");
			return result;
		}

		// Exposed
		public string GetProjectFolder()
		{
			try
			{
				GetDTE();
				if (DTEObj == null)
				{
					throw new ApplicationException("Error: The active process of Visual Studio is not found.");
				}
				EnvDTE.Project prj = null;			
				Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			
				if (array.Length == 0)
				{
					return string.Empty;
				}
				prj = array.GetValue(0) as EnvDTE.Project;

				string fullName = prj.FileName;
				return Path.GetDirectoryName(fullName);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return string.Empty;
		}

		// Exposed
		public string GetOutputAssembly()
		{
			string tempStr = string.Empty;
			try
			{
				GetDTE();
				if (DTEObj == null)
				{
					throw new ApplicationException("Error: The active process of Visual Studio is not found.");
				}
				Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
				if (array.Length == 0)
				{
					return tempStr;
				}
				IVSProject prj = array.GetValue(0) as IVSProject;
				IVSSolution sln = DTEObj.GetType().InvokeMember("Solution", BindingFlags.GetProperty, null, DTEObj, null) as IVSSolution;
				IVSSolutionBuild sb = sln.SolutionBuild;
				switch (Utilities.ToUpperADXString(prj.Kind))
				{
					case "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}":
					case "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}":
					case "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}":
					{
						IVSProperty prop = null;
						string projFolder = string.Empty;
						string outputFileName = string.Empty;
						for (int i = 1; i <= prj.Properties.Count; i++)
						{
							prop = prj.Properties.Item(i);
							if (Utilities.CompareADXStrings(prop.Name, "FULLPATH"))
							{
								projFolder = (string)prop.Value;
							}
							else if (Utilities.CompareADXStrings(prop.Name, "OUTPUTFILENAME"))
							{
								outputFileName = (string)prop.Value;
							}
						}
						tempStr = Path.Combine(projFolder, outputFileName);

						IVSConfiguration config = prj.ConfigurationManager.ActiveConfiguration;
						string outPath = Convert.ToString(config.Properties.Item("OutputPath").Value);
						// An empty OutputPath means the output sits in the project folder. A
						// rooted path is used as is, and a relative path is resolved against the
						// project folder. For example, "bin\Debug\" under C:\P becomes
						// C:\P\bin\Debug\ followed by the file name.
						if (outPath != string.Empty)
						{
							if (Path.IsPathRooted(outPath))
							{
								tempStr = Path.Combine(outPath, outputFileName);
							}
							else
							{
								tempStr = Path.GetFullPath(Path.Combine(projFolder, outPath));
								tempStr = Path.Combine(tempStr, outputFileName);
							}
						}
						else
						{
							tempStr = Path.Combine(projFolder, outputFileName);
						}
					}
						break;
					case "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}":
					{
						Object objProject = prj.Object;						
						Object colConfig = objProject.GetType().InvokeMember("Configurations", BindingFlags.GetProperty, null, objProject, null);
						int configCount = Convert.ToInt32(colConfig.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, colConfig, null));

						for (int i = 1; i <= configCount; i++)
						{
							Object vcConfig = colConfig.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, colConfig, new object[] {(object)i});
							string cfgName = Convert.ToString(vcConfig.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, vcConfig, null));
							// The build configuration is matched by substring, so a configuration
							// name that contains the active configuration name is treated as the
							// same configuration. The first match wins.
							if (Utilities.IndexOfADXString(cfgName, sb.ActiveConfiguration.Name) >= 0)
							{
								tempStr = Convert.ToString(vcConfig.GetType().InvokeMember("PrimaryOutput", BindingFlags.GetProperty, null, vcConfig, null));
								break;
							}
						}
					}
						break;
					case "{656346D9-4656-40DA-A068-22D5425D4639}":
					{
                        try
                        {
                            // The project is saved first because the output path is read from the
                            // project file on disk, and unsaved changes would otherwise be missed.
                            // A failed save is ignored.
                            prj.Save(prj.FullName);
                        }
                        catch
                        {
                        }

						IVSProperty prop1 = null;
						string projFolder1 = string.Empty;
						string assemblyFileName = string.Empty;
						for (int i = 1; i <= prj.Properties.Count; i++)
						{
							prop1 = prj.Properties.Item(i);
							if (Utilities.CompareADXStrings(prop1.Name, "FULLPATH"))
							{
								projFolder1 = (string)prop1.Value;
							}
							else if (Utilities.CompareADXStrings(prop1.Name, "ASSEMBLYNAME"))
							{
								assemblyFileName = (string)prop1.Value;
							}
						}

                        string outPath = GetChromeOutputPath(prj.FullName, prj.ConfigurationManager.ActiveConfiguration.ConfigurationName);
                        if (outPath != string.Empty)
                        {
                            if (Path.IsPathRooted(outPath))
                            {
                                // The output name is forced to ".dll" whatever extension
                                // AssemblyName carries.
                                tempStr = Path.Combine(outPath, Path.GetFileNameWithoutExtension(assemblyFileName) + ".dll");
                            }
                            else
                            {
                                tempStr = Path.GetFullPath(Path.Combine(projFolder1, outPath));
                                tempStr = Path.Combine(tempStr, Path.GetFileNameWithoutExtension(assemblyFileName) + ".dll");
                            }
                        }
                        else
                        {
                            tempStr = Path.Combine(projFolder1, assemblyFileName);
                        }
					}
						break;
				}
			}
			catch
			{
			}
			return tempStr;
		}

        /// <summary>
        /// Scans the project XML for the first non-empty OutputPath inside a PropertyGroup whose
        /// Condition contains the configuration name. The match must be at an index above 0, so the
        /// name cannot start the condition. It returns an empty string when nothing matches or the
        /// file cannot be read.
        /// </summary>
        private string GetChromeOutputPath(string fullPath, string configuration)
        {
            bool isLookingUp = false;
            XmlTextReader textReader = null;
            string result;

            result = string.Empty;
            try
            {
                textReader = new XmlTextReader(fullPath);
                // Turning off the resolver stops the reader from fetching external DTDs or
                // entities named in the project file.
                textReader.XmlResolver = null;
                textReader.MoveToContent();
                textReader.Read();
                while (!textReader.EOF)
                {
                    // move to the next element
                    textReader.Read();
                    textReader.MoveToContent();
                    if (textReader.NodeType == XmlNodeType.Element)
                    {
                        if (Utilities.CompareADXStrings(textReader.Name, "PropertyGroup"))
                        {
                            // Each new PropertyGroup resets the search, so OutputPath is taken
                            // only from a group whose own condition matched.
                            isLookingUp = false;
                            if (textReader.HasAttributes)
                            {
                                string condition = textReader.GetAttribute("Condition");
                                if (Utilities.IndexOfADXString(condition, configuration) > 0)
                                {
                                    isLookingUp = true;
                                }
                            }
                        }
                        else if (isLookingUp)
                        {
                            if (Utilities.CompareADXStrings(textReader.Name, "OutputPath"))
                            {
                                if (!textReader.IsEmptyElement)
                                {
                                    return textReader.ReadElementString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (textReader != null) 
                {
                    textReader.Close();
                }
            }
            return result;

        }
        #endregion	
		
		#region CUSTOM_EXTENSIONS_ID AD59EBC6-7F9E-44c7-B334-6A10B94470CF
		/// <summary>
		/// The verb's caption is the key into commands.
		/// </summary>
		protected void OnVerbCommandsEx(Object sender, EventArgs e)
		{
			DesignerVerb designerVerb = sender as DesignerVerb;
			this.CreateADXExtensionsType(designerVerb.Text);
		}

		/// <summary>
		/// Adds the type registered for a command caption as a new component. The assembly named in
		/// the command is referenced from the active project, added from the product bin directory
		/// if no reference is there, and set to CopyLocal=false. SpecificVersion=false is set only
		/// for the two project kinds listed. Only then is the component created. An empty or
		/// missing command value does nothing.
		/// </summary>
		private void CreateADXExtensionsType(string cmdName)
		{
            System.Reflection.Assembly assembly = null;
            Exception except = null;
            bool copyLocalIsSet = false;
            string assemblyName = string.Empty;
            string cmdValue = (string)this.commands[cmdName];
           
            if (cmdValue != null && cmdValue != string.Empty)
			{
                IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null)
                {
                    Object prjReference = null, prjRef = null;
                    EnvDTE.Project prj = null;
                    
                    try
                    {
						GetDTE();
						if (DTEObj == null)
						{
							throw new ApplicationException("Error: The active process of Visual Studio is not found.");
						}
                        prj = null;
						assembly = System.Reflection.Assembly.Load(cmdValue.Split(new char[] {':'})[0]);
                        assemblyName = assembly.FullName;
						Array array = DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, DTEObj, null) as Array;
			
						if (array.Length == 0)
						{
							return;
						}
						prj = array.GetValue(0) as EnvDTE.Project;
                        string prjKind = prj.Kind;
						Object project = prj.Object;
						Object colReference = project.GetType().InvokeMember("References", BindingFlags.GetProperty, null, project, null);

						string lname;
						int refCount = Convert.ToInt32(colReference.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, colReference, null));
						for (int i = 1; i <= refCount; i++)
						{
							prjReference = colReference.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, colReference, new object[] { i });
							lname = Convert.ToString(prjReference.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, prjReference, null));
							// Matching is by simple assembly name. If several references match,
							// the last one found is used.
							if (Utilities.CompareADXStrings(lname, assembly.GetName().Name))
							{
								prjRef = prjReference;
							}
						}

						if (prjRef == null)
                        {
							string adxBinDirectory = Utilities.GetADXProductBinDirectory();
							prjRef = colReference.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, colReference, new object[] { Path.Combine(adxBinDirectory, assembly.GetName().Name + ".dll") });
                        }

						prjRef.GetType().InvokeMember("CopyLocal", BindingFlags.PutDispProperty, null, prjRef, new object[] { (object)false });
                        if (
							Utilities.CompareADXStrings(prjKind, "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}")
							||
							Utilities.CompareADXStrings(prjKind, "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}")
							)
                        {
                            prjRef.GetType().InvokeMember("SpecificVersion", BindingFlags.PutDispProperty, null, prjRef, new object[] { (object)false });
                        }
                        // copyLocalIsSet tells the error handler below whether the reference step
                        // finished, so it can choose which message to show.
                        copyLocalIsSet = true;
                    }
                    catch (Exception ex)
                    {
                        except = new Exception(ex.Message);
                    }

                    try
                    {
                        // If the assembly loaded but referencing failed, the user is warned and
                        // creation is still attempted. If the assembly itself failed to load, the
                        // original error is rethrown.
                        if (except != null)
                        {
                            if (!string.IsNullOrEmpty(assemblyName))
                            {
                                MessageBox.Show(string.Format("The '{0}' type requires '{1}' assembly to be added to the References section of the project.",
                                    cmdValue.Split(new char[] { ':' })[1], assemblyName), "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                throw except;
                            }
                        }

                        using (DesignerTransaction transaction = host.CreateTransaction("Creating a new external component..."))
                        {
                            // An instance is created only to obtain the runtime type. The designer
                            // host then creates and sites its own component of that type.
                            object obj = assembly.CreateInstance(cmdValue.Split(new char[] {':'})[1], true);
                            IComponent newComponent = host.CreateComponent(obj.GetType());
                            transaction.Commit();

                            ISelectionService selSvc = GetService(typeof(ISelectionService)) as ISelectionService;
                            if (selSvc != null)
                            {
                                selSvc.SetSelectedComponents(new IComponent[] { newComponent });
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        if ((!string.IsNullOrEmpty(assemblyName)) && (copyLocalIsSet == false))
                        {
                            MessageBox.Show("Please check if the '" + assemblyName + "' assembly is added to the References section of the project.",
                                "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (except != null)
                        {
                            MessageBox.Show(except.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show(exc.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
			}
		}
		#endregion

		#region ADX_ID_HELPPANEL 0B13F78D-5AE5-4108-A222-4B667F7A3A1B
		private void OnVerbHelpPanel(Object sender, System.EventArgs e)
		{
			if (visualDesigner != null)
			{
				visualDesigner.IsHelpPanelVisible = !visualDesigner.IsHelpPanelVisible;
			}
		}
		
		SortedList IHelpPanel.GetVerbs()
		{
			return helpVerbs;
		}

		void IHelpPanel.VisibleChanged(bool visible)
		{
			if (visualDesigner != null)
			{
				this.helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
			}
		}

		/// <summary>
		/// Help verb indices follow the order set in Initialize: 0 Getting Started, 1 Deployment, 2
		/// Learning Center, 3 Forums. Versions 11.0 and 12.0 take a different topic identifier from
		/// later versions.
		/// </summary>
		void IHelpPanel.ExecuteVerb(int index)
		{
			EnvDTE.ProjectItem projectItem = GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
			if (projectItem != null)
			{
				switch(index)
				{
					case 0:						
						if (this.instance != null)
						{							
							// Outlook-capable modules get the Outlook getting-started topic; all
							// others, including a missing module instance, get the general one.
							if ((this.instance.SupportedApps & ADXOfficeHostApp.ADXOHA_Outlook) == ADXOfficeHostApp.ADXOHA_Outlook)
							{
								if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
								{
									Utilities.StartHelpProcess(projectItem.DTE.Version, "11a2d14e-b0bb-47d5-8ebe-c28a895865b0", "office");
								}
								else
								{
									Utilities.StartHelpProcess(projectItem.DTE.Version, @"AdxNetOutlookAddinSample", "office");
								}
							}
							else
							{
								if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
								{
									Utilities.StartHelpProcess(projectItem.DTE.Version, "573e5146-2e23-4027-ba37-bcef465c6d44", "office");
								}
								else
								{
									Utilities.StartHelpProcess(projectItem.DTE.Version, @"AdxNetOfficeAddinSample", "office");
								}
							}
						}
						else
						{
							if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
							{
								Utilities.StartHelpProcess(projectItem.DTE.Version, "573e5146-2e23-4027-ba37-bcef465c6d44", "office");
							}
							else
							{
								Utilities.StartHelpProcess(projectItem.DTE.Version, @"AdxNetOfficeAddinSample", "office");
							}
						}
						break;
					case 1:
						if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
						{
							Utilities.StartHelpProcess(projectItem.DTE.Version, "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
						}
						else
						{
							Utilities.StartHelpProcess(projectItem.DTE.Version, @"AdxNetDeployment", "office");
						}
						break;
					case 2:
						Utilities.StartHelpProcess(projectItem.DTE.Version, @"http://www.vendor.example/learning-center/office-addin-net.php", "office");
						break;
					case 3:
						Utilities.StartHelpProcess(projectItem.DTE.Version, @"http://www.vendor.example/in-place.php?product=adx-net&link=forum", "office");
						break;
					default:
						break;
				}
			}
		}
		#endregion

		#region ADX_ID_HOSTCONFIG EAE3E50E-FE17-4fdb-A134-4B009168B320
		private void OnVerbHostConfig(object sender, EventArgs e)
		{
			HostConfig.RunHostConfig(this.GetService(typeof(IDesignerHost)) as IDesignerHost, new MainWindow(this.GetHWND()));
		}
		#endregion

		#region ADX_ID_ABOUT BE532ED5-CDE0-4a97-8A3D-FBF78FD52602
		public void OnVerbAbout(Object sender, EventArgs e)
		{
			About form = new About();
			if (form != null)
			{
				form.Status = "Registered";
				DialogResult dr = form.ShowDialog(new MainWindow(this.GetHWND()));
				form.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Returns InstallRoot followed by the running CLR's version as "vMajor.Minor.Build", or an
		/// empty string if the key cannot be read.
		/// </summary>
		private string GetFrameworkPath()
		{
			string result =  string.Empty;
			try
			{
				using(ADXRegistry Reg = ADXRegistry.LocalMachine.OpenKey(@"Software\Microsoft\.NETFramework", false))
				{
					if(Reg.CurrentKey != null)
					{
						string path = (string)Reg.CurrentKey.GetValue("InstallRoot", "");
						string version = "v" + 
												System.Environment.Version.Major.ToString() +
												"." + 
												System.Environment.Version.Minor.ToString() +
												"." + 
												System.Environment.Version.Build.ToString();  

						result = Path.Combine(path, version);
					}
				}
			}
			catch
			{
			}

			return result;
		}

		/// <summary>
		/// Runs before a property change and can veto it by throwing. Renaming is blocked while the
		/// custom tree-view collection editor is open. Setting ModuleProgID or PageType to a value
		/// already used elsewhere in the module's collection is also refused.
		/// </summary>
		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e)
		{
			if (e.Member != null)
			{
				switch (e.Member.Name)
				{
					case "Name":
						if (ADXCustomTreeViewCollectionEditor.ActiveInstance != null)
						{
							throw new ApplicationException("This property can only be changed in the Properties window of Visual Studio. Please close the designer window and choose the component in the Properties window.");
						}
						break;
					default:						
						if (e.Component is ADXAddinAdditionalModuleItem)
						{
							#region ADXAddinAdditionalModuleItem
							if (Utilities.CompareADXStrings(e.Member.Name, "ModuleProgID"))
							{
								ADXProgIdEditor editor = null;
								ADXForCheckingPurposesConverter converter = null;
								try
								{
									editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as ADXProgIdEditor;
									converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
									string progId = string.Empty;
									if (editor != null)
									{
										progId = editor.NewValue;
									}
									// The pending value comes from whichever UI produced it: the
									// drop-down editor first, then the type converter. Both hold
									// it in NewValue because ComponentChangingEventArgs does not
									// carry the new value.
									if (progId == string.Empty && converter != null)
									{
										progId = converter.NewValue;
									}

									// The duplicate check is skipped when the value is empty or
									// equals the item's current value (compared with
									// CompareADXStrings). Without this, re-selecting the current
									// ProgID would collide with the item itself.
									if (progId != string.Empty && !Utilities.CompareADXStrings((e.Component as ADXAddinAdditionalModuleItem).ModuleProgID, progId))
									{
										ADXAddinAdditionalModuleItem module;
										for (int i = 0; i < this.instance.Modules.Count; i++)
										{
											module = this.instance.Modules[i];
											if (Utilities.CompareADXStrings(module.ModuleProgID, progId))
											{
												throw new ApplicationException("An item with the '" + progId + "' ProgID was already added to the collection.");
											}
										}
									}
								}
								finally
								{
									// NewValue is cleared in finally, even when a duplicate
									// throws, so a stale value cannot leak into the next change
									// check.
									if (editor != null)
									{
										editor.NewValue = String.Empty;
									}
									if (converter != null)
									{
										converter.NewValue = String.Empty;
									}
								}
							}
							#endregion
						}
						else if (e.Component is ADXOlFolderPage)
						{
							#region ADXOlFolderPage
							// Changes to PageProgID are let through here without a duplicate
							// check; only PageType is checked for uniqueness.
							if (Utilities.CompareADXStrings(e.Member.Name, "PageProgID"))
							{
								return;
							}

							if (Utilities.CompareADXStrings(e.Member.Name, "PageType"))
							{
								ADXProgIdEditor editor = null;
								ADXForCheckingPurposesConverter converter = null;
								try
								{
									editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as ADXProgIdEditor;
									converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
									string pageType = string.Empty;
									if (editor != null)
									{
										pageType = editor.NewValue;
									}
									if (pageType == string.Empty && converter != null)
									{
										pageType = converter.NewValue;
									}

									if (pageType != string.Empty && !Utilities.CompareADXStrings((e.Component as ADXOlFolderPage).PageType, pageType))
									{
										ADXOlFolderPage page;
										for (int i = 0; i < this.instance.FolderPages.Count; i++)
										{
											page = this.instance.FolderPages[i];
											if (Utilities.CompareADXStrings(page.PageType, pageType))
											{
												throw new ApplicationException("An item with the '" + pageType + "' type name was already added to the collection.");
											}
										}
									}
								}
								finally
								{
									if (editor != null)
									{
										editor.NewValue = String.Empty;
									}
									if (converter != null)
									{
										converter.NewValue = String.Empty;
									}
								}
							}
							#endregion
						}
						break;
				}
			}

        }

        /// <summary>
        /// Maps Ribbons flags to ribbon id strings, in a fixed order. If any Outlook flag is set,
        /// "Office.IMLayerUI" is added once after the Outlook entries. For example, ADXRB_Excel
        /// together with ADXRB_Outlook_Task gives { "Excel", "Outlook.Task", "Office.IMLayerUI" }.
        /// </summary>
        private string[] RibbonsToArray(ADXRibbons ribbons)
        {
            List<String> values = new List<String>();

            if ((ribbons & ADXRibbons.ADXRB_Access) == ADXRibbons.ADXRB_Access)
            {
                values.Add("Access");
            }
            if ((ribbons & ADXRibbons.ADXRB_Excel) == ADXRibbons.ADXRB_Excel)
            {
                values.Add("Excel");
            }
            if ((ribbons & ADXRibbons.ADXRB_PowerPoint) == ADXRibbons.ADXRB_PowerPoint)
            {
                values.Add("PowerPoint");
            }
            if ((ribbons & ADXRibbons.ADXRB_Word) == ADXRibbons.ADXRB_Word)
            {
                values.Add("Word");
            }
            bool vaIsSet = false;
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Appointment) == ADXRibbons.ADXRB_Outlook_Appointment)
            {
                values.Add("Outlook.Appointment");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Contact) == ADXRibbons.ADXRB_Outlook_Contact)
            {
                values.Add("Outlook.Contact");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Mail_Read) == ADXRibbons.ADXRB_Outlook_Mail_Read)
            {
                values.Add("Outlook.Mail.Read");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_MeetingRequest_Read) == ADXRibbons.ADXRB_Outlook_MeetingRequest_Read)
            {
                values.Add("Outlook.MeetingRequest.Read");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_MeetingResponse_Propose) == ADXRibbons.ADXRB_Outlook_MeetingResponse_Propose)
            {
                values.Add("Outlook.MeetingResponse.Propose");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_MeetingResponse_Read) == ADXRibbons.ADXRB_Outlook_MeetingResponse_Read)
            {
                values.Add("Outlook.MeetingResponse.Read");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Post_Read) == ADXRibbons.ADXRB_Outlook_Post_Read)
            {
                values.Add("Outlook.Post.Read");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Report) == ADXRibbons.ADXRB_Outlook_Report)
            {
                values.Add("Outlook.Report");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_RSS) == ADXRibbons.ADXRB_Outlook_RSS)
            {
                values.Add("Outlook.RSS");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Task) == ADXRibbons.ADXRB_Outlook_Task)
            {
                values.Add("Outlook.Task");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_Explorer) == ADXRibbons.ADXRB_Outlook_Explorer)
            {
                values.Add("Outlook.Explorer");
                vaIsSet = true;
            }
            if ((ribbons & ADXRibbons.ADXRB_Outlook_MMessage_Read) == ADXRibbons.ADXRB_Outlook_MMessage_Read)
            {
                values.Add("Outlook.MultimediaMessage.Read");
                vaIsSet = true;
            }
            if (vaIsSet)
            {
                values.Add("Office.IMLayerUI");
            }

            if ((ribbons & ADXRibbons.ADXRB_InfoPath_Designer) == ADXRibbons.ADXRB_InfoPath_Designer)
            {
                values.Add("InfoPath.Designer");
            }
            if ((ribbons & ADXRibbons.ADXRB_InfoPath_Filler) == ADXRibbons.ADXRB_InfoPath_Filler)
            {
                values.Add("InfoPath.Filler");
            }
            if ((ribbons & ADXRibbons.ADXRB_Publisher) == ADXRibbons.ADXRB_Publisher)
            {
                values.Add("Publisher");
            }
            if ((ribbons & ADXRibbons.ADXRB_Project) == ADXRibbons.ADXRB_Project)
            {
                values.Add("Project");
            }
            if ((ribbons & ADXRibbons.ADXRB_Visio) == ADXRibbons.ADXRB_Visio)
            {
                values.Add("Visio.Drawing");
            }

            return values.ToArray();
        }

		/// <summary>
		/// The designer's UI service is preferred. If there is none, a message box is used, falling
		/// back to the full exception text when the message is empty.
		/// </summary>
		private void DisplayError(Exception e)
		{
			IUIService uiService = (IUIService)this.GetService(typeof(IUIService));
			if (uiService != null)
			{
				uiService.ShowError(e);
				return;
			}
			string message = e.Message;
			if (((message == null) || (message.Length == 0)))
			{
				message = e.ToString();
			}
			MessageBox.Show(message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Recursively pushes one Ribbons value down every nested child collection: Controls,
		/// TopItems, BottomItems, PrimaryItem, FirstColumn and SecondColumn. Each collection that
		/// is null is skipped.
		/// </summary>
		private void UpdateRibbonsProperty(ADXRibbonControlCollection collection, ADXRibbons value)
		{
			for (int i = 0; i < collection.Count; i++)
			{
				TypeDescriptor.GetProperties(collection[i])["Ribbons"].SetValue(collection[i], value);
				if (collection[i].AsRibbon.Controls != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.Controls, value);
				}
				if (collection[i].AsRibbon.TopItems != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.TopItems, value);
				}
				if (collection[i].AsRibbon.BottomItems != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.BottomItems, value);
				}
				if (collection[i].AsRibbon.PrimaryItem != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.PrimaryItem, value);
				}
				if (collection[i].AsRibbon.FirstColumn != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.FirstColumn, value);
				}
				if (collection[i].AsRibbon.SecondColumn != null)
				{
					this.UpdateRibbonsProperty(collection[i].AsRibbon.SecondColumn, value);
				}
			}
		}

		#region ComponentRemoving
		/// <summary>
		/// When an ImageList is removed, controls that point at it explicitly have their ImageList
		/// reference dropped. Controls with no ImageList of their own use the module's Images list,
		/// so if that list is the one being removed, their Image index is reset to -1 and the
		/// module's Images is cleared after the loop.
		/// </summary>
		protected virtual void ComponentRemoving(object sender, ComponentEventArgs e)
		{
			bool changed = false;
			if (e.Component is ImageList)
			{
				for (int i = 0; i < this.instance.Container.Components.Count; i++)
				{
					IComponent comp = this.instance.Container.Components[i];
					if (comp is ADXCommandBarButton)
					{
						ADXCommandBarButton control = comp as ADXCommandBarButton;
						if (control.ImageList == null)
						{
							if (e.Component.Equals(this.instance.Images))
							{
								changed = true;
								control.Image = -1;
							}
						}
						else if (e.Component.Equals(control.ImageList))
						{
							control.ImageList = null;
						}
					}
					else if (comp is ADXCommandBarAdvancedControl)
					{
						ADXCommandBarAdvancedControl control = comp as ADXCommandBarAdvancedControl;
						if (control.Control != null)
						{
							if (e.Component.Equals(control.Control))
							{
								control.Control = null;
							}
						}
					}
					if (comp is IADXRibbonComponent)
					{
						IADXRibbonComponent control = comp as IADXRibbonComponent;
						if (control.ImageList == null)
						{
							if (e.Component.Equals(this.instance.Images))
							{
								changed = true;
								control.Image = -1;
							}
						}
						else if (e.Component.Equals(control.ImageList))
						{
							control.ImageList = null;
						}
					}
				}
			}
			// The module's Images is cleared only after every control has been visited, because
			// the loop compares each control against this.instance.Images.
			if (changed)
			{
				this.instance.Images = null;
			}
		}
		#endregion
		#region ComponentRemoved
		protected virtual void ComponentRemoved(object sender, ComponentEventArgs e)
		{
			// Raises a change on AddinName with the old and new values equal. This marks the
			// module as modified after a removal so the designer reserialises it.
			this.RaiseComponentChanged(TypeDescriptor.GetProperties(this.instance)["AddinName"], this.instance.AddinName, this.instance.AddinName);
        }
       #endregion
        #region EditRibbonControls
        public int EditRibbonControls
        {
            get
            {
                return this.editRibbonControls;
            }
            set
            {
                this.editRibbonControls = value;
            }
        }
        #endregion
        #region ComponentAdding
        /// <summary>
        /// Runs before a component enters the container and throws to veto it. Three kinds are
        /// limited to one each: one application-events component per ClassName, one control adapter
        /// per HostType, and one ribbon component whose XmlType is "qat". Any other component is
        /// always allowed.
        /// </summary>
        protected virtual void ComponentAdding(object sender, ComponentEventArgs e)
		{
			if (e.Component is ADXBaseAppEvents)
			{
				int count = 0;
				string className = (e.Component as ADXBaseAppEvents).ClassName;
				IComponent comp;
				for (int i = 0; i < this.instance.Container.Components.Count; i++)
				{
					comp = this.instance.Container.Components[i];
					if (comp is ADXBaseAppEvents)
					{
						if (Utilities.CompareADXStrings(className, (comp as ADXBaseAppEvents).ClassName))
						{
							count++;
						}
					}
				}
				// The component being added is not yet in the container, so any match means a
				// second copy and the add is refused.
				if (count > 0)
				{
					throw new Exception("This component is already added.");
				}
			}
			else if (Utilities.IndexOfADXString(e.Component.ToString(), "ADXControlAdapter") >= 0)
			{
				int count = 0;
				ADXOfficeHostApp hostType = (ADXOfficeHostApp)Convert.ToInt32(e.Component.GetType().InvokeMember("HostType", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty, null, e.Component, null));
				IComponent comp;
				for (int i = 0; i < this.instance.Container.Components.Count; i++)
				{
					comp = this.instance.Container.Components[i];
					if (Utilities.IndexOfADXString(comp.ToString(), "ADXControlAdapter") >= 0)
					{
						if ((int)hostType == Convert.ToInt32(comp.GetType().InvokeMember("HostType", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty, null, comp, null)))
						{
							count++;
						}
					}
				}
				if (count > 0)
				{
					throw new Exception("This type of the host adapters is already added.");
				}
			}
			else if (e.Component is IADXRibbonComponent)
			{
				int count = 0;
				string xmlType = (e.Component as IADXRibbonComponent).XmlType;
				IComponent comp;

				// Only the "qat" XmlType is limited to one. For every other ribbon type the count
				// stays at zero and the add goes through.
				if (Utilities.CompareADXStrings(xmlType, "qat"))
				{
					for (int i = 0; i < this.instance.Container.Components.Count; i++)
					{
						comp = this.instance.Container.Components[i];
						if (comp is IADXRibbonComponent)
						{
							if (Utilities.CompareADXStrings(xmlType, (comp as IADXRibbonComponent).XmlType))
							{
								count++;
							}
						}
					}
				}

				if (count > 0)
				{
					throw new Exception("This component is already added.");
				}
			}
		}
		#endregion
		
		#region ComponentAdded
		protected virtual void ComponentAdded(object sender, ComponentEventArgs e)
		{
			IComponent comp;
			
			if (e.Component is ADXCommandBar)
			{
				ADXCommandBar cb = e.Component as ADXCommandBar;
				string guidStr = cb.CommandBarTag;

				for (int i = 0; i < this.instance.Container.Components.Count; i++)
				{
					comp = this.instance.Container.Components[i];
					if ((comp is ADXCommandBar) && (comp.Equals(cb) == false))
					{						
						if (Utilities.CompareADXStrings(guidStr, (comp as ADXCommandBar).CommandBarTag))
						{
							// A command bar whose tag matches another bar's tag (for example,
							// after a copy and paste) gets a fresh GUID tag and is renamed after
							// its site, so that no two bars share an identity. The loop stops at
							// the first clash, because one new tag is enough.
							cb.CommandBarTag = Guid.NewGuid().ToString();
							cb.CommandBarName = cb.Site.Name;
							return;
						}
					}
				}
			}
			else if (e.Component is ADXCommandBarControl)
			{
				ADXCommandBarControl cbc = e.Component as ADXCommandBarControl;
				string guidStr = cbc.ControlTag;

				for (int i = 0; i < this.instance.Container.Components.Count; i++)
				{
					comp = this.instance.Container.Components[i];
					if ((comp is ADXCommandBarControl) && (comp.Equals(cbc) == false))
					{						
						if (Utilities.CompareADXStrings(guidStr, (comp as ADXCommandBarControl).ControlTag))
						{
							// The same duplicate-tag rule applies to command bar controls. Only
							// the tag is replaced here; the control name stays as it is.
							cbc.ControlTag = Guid.NewGuid().ToString();
							return;
						}
					}
				}
			}
			else if (e.Component is IADXRibbonComponent)
			{
				IADXRibbonComponent control = e.Component as IADXRibbonComponent;
                if (control.Id == string.Empty)
                {
                    // Ribbon ids are built from the type name with its "ADX" prefix lowered and a
                    // braced GUID appended, after which dashes and braces are stripped, so a tab
                    // gets an id like "adxRibbonTab_" followed by 32 hex digits. An id is
                    // generated only when the control arrives with an empty one, so ids already
                    // set by the user or by deserialization are kept.
                    control.Id = control.GetType().Name.Replace("ADX", "adx") + "_" + Guid.NewGuid().ToString("B");
                    control.Id = control.Id.Replace("-", string.Empty);
                    control.Id = control.Id.Replace("{", string.Empty);
                    control.Id = control.Id.Replace("}", string.Empty);
                }
            }
		}	
		#endregion
		
		#region Dispose
		/// <summary>
		/// Undoes everything Initialize hooked up: edit command hooks, the visual designer, change
		/// service handlers and the registrator. Do this before base.Dispose so no handler fires on
		/// a disposed designer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisconnectEditCommands();
				if (visualDesigner != null)
				{
					visualDesigner.Dispose();
					visualDesigner = null;
				}
				if (this.iComponentChangeService != null)
				{
					this.iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(this.ComponentPropertyChanged);
					this.iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(this.ComponentPropertyChanging);
					this.iComponentChangeService.ComponentAdding -= new ComponentEventHandler(this.ComponentAdding);
					this.iComponentChangeService.ComponentAdded -= new ComponentEventHandler(this.ComponentAdded);
					this.iComponentChangeService.ComponentRemoving -= new ComponentEventHandler(this.ComponentRemoving);
					this.iComponentChangeService.ComponentRemoved -= new ComponentEventHandler(this.ComponentRemoved);
				}
				if (this.regHelper != null)
				{
					this.regHelper.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion  

		#region IDesigner

		#region Initialize
		/// <summary>
		/// The extension commands are loaded before base.Initialize, so the commands list exists
		/// when the verbs are first built. Component change handlers are hooked here and removed
		/// again in Dispose. The embedded visual designer is created only when the registry setting
		/// allows it and the OLE service provider is available.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			this.LoadADXExtensionsTypes();

			base.Initialize(component);
			// hostEdition is still FullVersion at this point unless the Verbs getter has already
			// run, because only that getter sets it. The registrator is created only for the
			// Express editions.
			if ((this.hostEdition == VSHostEdition.VCSharpExpress) ||
				(this.hostEdition == VSHostEdition.VBExpress) ||
				(this.hostEdition == VSHostEdition.DesktopExpress))
			{
				this.regHelper = new ObroVik.Projects.Common.Registrator(true);
				this.regHelper.BusyCallback = new RegistratorCallback_Delegate(this.RegistratorCallback);
			}
			// The OLE service provider is kept in a static field, so the first designer instance
			// to initialise supplies it to every later instance and to the publish form.
			if (VSOLEServises == null)
			{
				VSOLEServises = GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;
			}
			// A new menu group GUID is made for every designer instance.
			regMenuGroup = Guid.NewGuid();
			
			instance = component as ADXAddinModule;
			iComponentChangeService = (IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));

			if (iComponentChangeService != null)
			{
				this.iComponentChangeService.ComponentAdding += new ComponentEventHandler(this.ComponentAdding);
				this.iComponentChangeService.ComponentAdded += new ComponentEventHandler(this.ComponentAdded);
				this.iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				this.iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				this.iComponentChangeService.ComponentRemoving += new ComponentEventHandler(this.ComponentRemoving);
				this.iComponentChangeService.ComponentRemoved += new ComponentEventHandler(this.ComponentRemoved);
			}

			if (this.IsEmbeddedDesignerEnabled())
			{
				if (AddinModuleDesigner.VSOLEServises != null)
				{
					try
					{
						helpVerbs[0] = "Getting Started";
						helpVerbs[1] = "Deployment";
						helpVerbs[2] = "Learning Center";
						helpVerbs[3] = "ObroVik Forums";
						
						visualDesigner = new VisualDesigner(AddinModuleDesigner.VSOLEServises);
						visualDesigner.Initialize(this, this.Control, this.GetService(typeof(IDesignerHost)) as IDesignerHost, "AddinModule", true, true);
						this.ConnectToEditCommands();
					}
					catch(System.Exception ex)
					{
						MessageBox.Show(new MainWindow(this.GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		#endregion

		ViewTechnology[] IRootDesigner.SupportedTechnologies
		{
			get
			{	
				ViewTechnology[] devs = new ViewTechnology[1];
				devs[0] = ViewTechnology.Default;
				return devs;
			}
		}

		/// <summary>
		/// Shows the embedded visual designer when it was created; otherwise the default component
		/// tray control is shown.
		/// </summary>
		Object IRootDesigner.GetView(ViewTechnology technology)
		{
			if (this.visualDesigner != null)
			{
				return this.visualDesigner.View;
			}

			return this.Control;
		}
		#endregion
		
		#region Misc
		
		/// <summary>
		/// The embedded designer is on by default: a missing key or a missing value counts as
		/// enabled, and only the exact value 1 counts as on when the value is present.
		/// </summary>
		private bool IsEmbeddedDesignerEnabled()
		{
			using (ADXRegistry Reg = ADXRegistry.CurrentUser.OpenKey(@"SOFTWARE\ObroVik\User Settings\ObroVik 7 for Microsoft Office and .NET\", false))
			{
				if (Reg.CurrentKey != null)
				{
					int result = (int)Reg.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
					return (result == 1) ? true : false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads extension commands from the registry into commands. Each key is a command caption,
		/// and each value is "productName:typeName", where productName is the default value of the
		/// plugin's "VS2005 Commands" key. Commands with an empty default value are skipped. A
		/// caption that appears again under a later plugin overwrites the earlier one, because the
		/// list is keyed by caption.
		/// </summary>
		private void LoadADXExtensionsTypes()
		{
			if (commands == null)
			{
				commands = new SortedList();
			}

			string keyPath = @"SOFTWARE\ObroVik\InstalledProducts\ObroVik 7 for Microsoft Office and .NET\Plugins";
			ADXRegistry RegExt = ADXRegistry.LocalMachine.OpenKey(keyPath, false);
			try
			{
				if (RegExt.CurrentKey != null)
				{
					string productName;
					string[] regKeys = RegExt.CurrentKey.GetSubKeyNames();

					for (int i = 0; i < regKeys.Length; i++)
					{
						ADXRegistry Reg = ADXRegistry.OpenSubKey(RegExt, regKeys[i], false);
						try
						{
							if (Reg.CurrentKey != null)
							{
								ADXRegistry RegSub = ADXRegistry.OpenSubKey(Reg, "VS2005 Commands", false);
								try
								{
									if (RegSub.CurrentKey != null)
									{
										productName = (string)RegSub.CurrentKey.GetValue(string.Empty, string.Empty);
										string[] regSubKeys = RegSub.CurrentKey.GetSubKeyNames();
										string value;
										for (int j = 0; j < regSubKeys.Length; j++)
										{
											ADXRegistry RegCmd = ADXRegistry.OpenSubKey(RegSub, regSubKeys[j], false);
											try
											{
												if (RegCmd.CurrentKey != null)
												{
													value = (string)RegCmd.CurrentKey.GetValue(String.Empty, String.Empty);
													if (value != String.Empty)
													{
														// The value is later split on ':'. The part before
														// it is loaded as an assembly name, and the part
														// after it is created as a type.
														commands[regSubKeys[j]] = productName + ":" + value;
													}
												}
											}
											finally
											{
												if (RegCmd != null)
												{
													((IDisposable)RegCmd).Dispose();
												}
											}
										}
									}
								}
								finally
								{
									if (RegSub != null)
									{
										((IDisposable)RegSub).Dispose();
									}
								}
							}
						}
						finally
						{
							if (Reg != null)
							{
								((IDisposable)Reg).Dispose();
							}
						}
					}
				}
			}
			finally
			{
				if (RegExt != null)
				{
					((IDisposable)RegExt).Dispose();
				}
			}
		}	
		#endregion	
	}
	#endregion
}
