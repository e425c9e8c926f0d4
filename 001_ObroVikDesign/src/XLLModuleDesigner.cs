using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

using EnvDTE;
using ObroVik.MSO;


using ObroVik.Projects.Common;

namespace ObroVik.Design{
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class XLLModuleDesigner : System.Windows.Forms.Design.ComponentDocumentDesigner, IRootDesigner, IHelpPanel{
		private ObroVik.MSO.ADXXLLModule instance;
		
		private IComponentChangeService iComponentChangeService = null;
		private Guid regMenuGroup;
	
		//Designer verbs
		private DesignerVerbCollection verbCollection = null;
		private object dteObj = null;
		private static IOleServiceProvider VSOLEServises = null;

		private VisualDesigner visualDesigner = null;
		
		private ObroVik.Projects.Common.Registrator regHelper = null;
		private bool validProject = false;
		private Project project = null;
		private bool trialPeriodExpired = false;
		private VSHostEdition hostEdition = VSHostEdition.FullVersion;
		private bool wizardBusy = false;
		
		private enum VSHostEdition
		{
			FullVersion = 0,
			VCSharpExpress,
			VBExpress,
			DesktopExpress,
		}

		private CommandEvents cutEvent = null;
		private CommandEvents copyEvent = null;
		private CommandEvents pasteEvent = null;
		private CommandEvents deleteEvent = null;

        #region Help Panel
        SortedList helpVerbs = new SortedList();

        DesignerVerb helpPanelVerb = null;

		SortedList IHelpPanel.GetVerbs(){
			return this.helpVerbs;
		}
		void IHelpPanel.VisibleChanged(bool visible){
			if (this.visualDesigner != null)
				this.helpPanelVerb.Checked = this.visualDesigner.IsHelpPanelVisible;
		}
		void IHelpPanel.ExecuteVerb(int index){
			ProjectItem projectItem;
			if ((projectItem = (ProjectItem) GetService(typeof(ProjectItem))) != null){
                switch (index)
                {
                    case 0:
                        if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
                        {
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "bc357554-3b8c-4e8c-acea-9dc14b20380e", "office");
                        }
                        else
                        {
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "AdxNetXLLAddinSample", "office");
                        }
                        break;
                    case 1:
                        if (projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
                        {
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
                        }
                        else
                        {
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "AdxNetDeployment", "office");
                        }
                        break;
                    case 2:
                        Utilities.StartHelpProcess(projectItem.DTE.Version, "http://www.vendor.example/learning-center/office-addin-net.php", "office");
                        break;
                    case 3:
                        Utilities.StartHelpProcess(projectItem.DTE.Version, @"http://www.vendor.example/in-place.php?product=net&link=forum", "office");
                        break;
                }
			}
		}
		#endregion
		
		#region Get DTE
		[DllImport("ole32.dll")]
        public static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable prot);
        
        [DllImport("ole32.dll")]
        public static extern int CreateBindCtx(int reserved, out IBindCtx ppbc);

        public object DTEObj{
            get{
                return this.dteObj;
            }
		}

        private void GetDTE(){
            this.dteObj = null;

			ProjectItem projectItem = (ProjectItem) GetService(typeof(ProjectItem));
			if (projectItem != null){
				this.dteObj = projectItem.DTE;
			}
		}

		private class MainWindow : IWin32Window{
			private int handle;
			
			public MainWindow(int handle){
				this.handle = handle;
			}

			#region IWin32Window Members

			public IntPtr Handle{
				get {return new IntPtr(handle);}
			}
			#endregion
		}

		
		private int GetHWND(){
			GetDTE();
			if (this.dteObj is DTE){
				EnvDTE._DTE dte = ((DTE)dteObj) as EnvDTE._DTE;
						
				return dte.MainWindow.HWnd.ToInt32();			
			}
			return 0;
		}
        #endregion
		
		#region Get Designer Verbs
		public override DesignerVerbCollection Verbs{
			get{
				if (project == null){
					ProjectItem projectItem = (ProjectItem) GetService(typeof(ProjectItem));
					if (projectItem != null){
						EnvDTE._DTE dte = (EnvDTE._DTE)projectItem.DTE;
						if (dte.Edition == "C# Express")
						{
							this.hostEdition = VSHostEdition.VCSharpExpress;
						}
						else if (dte.Edition == "VB Express")
						{
							this.hostEdition = VSHostEdition.VBExpress;
						}
						else if (dte.Edition == "Desktop Express")
						{
							this.hostEdition = VSHostEdition.DesktopExpress;
						}
						
						project = projectItem.ContainingProject;
						string directory = Path.GetDirectoryName(project.FullName);
						if (Directory.Exists(Path.Combine(directory, "Loader")))
						{
							this.validProject = true;
						}
						
					}
				}
				if (verbCollection == null){
                    int nExpr = 0;
					if (this.hostEdition == VSHostEdition.VBExpress ||
						this.hostEdition == VSHostEdition.VCSharpExpress ||
                        this.hostEdition == VSHostEdition.DesktopExpress)
					{
                        nExpr = 3;
					}

					DesignerVerb[] verbs = new DesignerVerb[4+nExpr];

                    if (nExpr > 0)
                    {
                        verbs[0] = new DesignerVerb("Register ADX Project", new EventHandler(this.OnVerbRegister));
						verbs[0].Enabled = (this.validProject && !this.trialPeriodExpired);
						verbs[1] = new DesignerVerb("Unregister ADX Project", new EventHandler(this.OnVerbUnregister));
						verbs[1].Enabled = this.validProject;
						verbs[2] = new DesignerVerb("Publish ADX Project", new EventHandler(this.OnVerbPublish));
						verbs[2].Enabled = (this.validProject && !this.trialPeriodExpired);
					}
					verbs[nExpr] = new DesignerVerb("Add Excel Function Category", new EventHandler(this.OnVerbExcelFunctionCategory));
                    this.helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(this.OnVerbHelpPanel));
					verbs[nExpr+1] = this.helpPanelVerb;
					verbs[nExpr+2] = new DesignerVerb("Host Configuration", new EventHandler(this.OnVerbHostConfig));
					verbs[nExpr+3] = new DesignerVerb("About...", new EventHandler(this.OnVerbAbout));

                    verbCollection = new DesignerVerbCollection(verbs);
				}
				return verbCollection;
			}
		}
		#endregion

		#region Editing commands

		private bool IsModuleSelected()
		{
			ProjectItem projectItem;
			if ((projectItem = (ProjectItem) GetService(typeof(ProjectItem))) != null)
			{
				try
				{
					DTE dte;
					if ((dte = projectItem.DTE) != null)
					{
						Window compilerWindow = null;
						// VB Express doesn't implement the IDesignerHost for compiler windows.
						try
						{
							compilerWindow = dte.ActiveWindow;
						}
						catch
						{
						}
						if (compilerWindow != null)
						{
							IDesignerHost _host = null;
							// C# doesn't implement the IDesignerHost for compiler windows.
							try
							{
								_host = (IDesignerHost)compilerWindow.Object;
							}
							catch
							{
							}
							if (_host != null)
							{
								IDesignerHost currentHost = (IDesignerHost) GetService(typeof(IDesignerHost));
								if (currentHost.RootComponent.Equals(_host.RootComponent))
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

		private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (this.IsModuleSelected())
			{
				if (this.visualDesigner != null)
					this.visualDesigner.CutBeforeExecute(ref CancelDefault);
			}
		}

		private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (this.IsModuleSelected())
			{
				if (this.visualDesigner != null)
					this.visualDesigner.CopyBeforeExecute(ref CancelDefault);
			}
		}

		private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (this.IsModuleSelected())
			{
				if (this.visualDesigner != null)
					this.visualDesigner.PasteBeforeExecute(ref CancelDefault);
			}
		}

		private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault)
		{
			if (this.IsModuleSelected())
			{
				if (this.visualDesigner != null)
					this.visualDesigner.DeleteBeforeExecute(ref CancelDefault);
			}
		}

		#endregion

		#region Open Designer Verbs
		public override void Initialize(IComponent component){
            base.Initialize(component);

			if (hostEdition == VSHostEdition.VBExpress ||
                hostEdition == VSHostEdition.VCSharpExpress ||
                hostEdition == VSHostEdition.DesktopExpress){
				regHelper = new Registrator(true);
				regHelper.BusyCallback = new RegistratorCallback_Delegate(RegistratorCallback);
			}
			if (XLLModuleDesigner.VSOLEServises == null)
				XLLModuleDesigner.VSOLEServises = GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;

			regMenuGroup = Guid.NewGuid();
			instance = component as ObroVik.MSO.ADXXLLModule;

			iComponentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));

			if (iComponentChangeService != null){
				iComponentChangeService.ComponentAdding += new ComponentEventHandler(this.ComponentAdding);
				iComponentChangeService.ComponentAdded += new ComponentEventHandler(this.ComponentAdded);
				iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.ComponentPropertyChanged);
				iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.ComponentPropertyChanging);
				iComponentChangeService.ComponentRemoving += new ComponentEventHandler(this.ComponentRemoving);
			}

            if (IsEmbeddedDesignerEnabled() &&
                XLLModuleDesigner.VSOLEServises != null)
			{
                try
                {
                    this.helpVerbs[0] = "Getting Started";
                    this.helpVerbs[1] = "Deployment";
                    this.helpVerbs[2] = "Learning Center";
                    this.helpVerbs[3] = "ObroVik Forums";
                    this.visualDesigner = new VisualDesigner(XLLModuleDesigner.VSOLEServises);
                    this.visualDesigner.Initialize(this, this.Control, GetService(typeof(IDesignerHost)) as IDesignerHost,
                        "XLLModule", true, false);
                    ConnectToEditCommands();
                }
                catch (Exception e)
                {
                    MessageBox.Show(new MainWindow(GetHWND()), e.Message, "ObroVik for Microsoft Office and .NET",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
		}
		#endregion

		#region IRootDesigner implementation
		// This method returns the design-time view technology(s)
		// that this designer supports.
		ViewTechnology[] IRootDesigner.SupportedTechnologies{
			get {
				// Define a static array to hold our technologies
				ViewTechnology[] techs = new ViewTechnology[1];

				// We only support the Default design view
				techs[0] = ViewTechnology.Default;
				return techs;
			}
		}
		// This method returns a view object for the specified type.
		object IRootDesigner.GetView(ViewTechnology technology){
			if (this.visualDesigner != null){
				return this.visualDesigner.View;
			}else{
				return this.Control;
			}
		}
		#endregion

		#region Embedded designer setting
		private bool IsEmbeddedDesignerEnabled(){
			using (ADXRegistry registry = ADXRegistry.CurrentUser.OpenKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\", false)){
				if (registry.CurrentKey != null){
					int enabled = (int)registry.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
					return enabled == 1;
				}
			}
			return true;
		}
		#endregion

		#region Command status
		public bool QueryCommandStatus(uint commandId){
			if (this.visualDesigner != null)
				this.helpPanelVerb.Checked = this.visualDesigner.IsHelpPanelVisible;
			return false;
		}

		public void VerbCommandExecute(uint commandId){
		}
		#endregion

		#region Scan XLL modules for functions
		private void ProcessParameters(CodeFunction memberObj, ArrayList list)
		{
			CodeParameter param = null;
			CodeElements infos = memberObj.Parameters;
			if (infos != null)
			{
				for (int j = 1; j <= infos.Count; j ++)
				{
					param = infos.Item(j) as CodeParameter;
					bool found = false;
					for (int i = 0; i < list.Count; i ++)
					{
						if (Utilities.CompareADXStrings((string)list[i], param.Name))
						{
							found = true;
							break;
						}
					}
					if (!found)
						list.Add(param.Name);
				}
			}
		}

        private bool ProcessBases(CodeClass classObj, Type baseType)
        {
            CodeElements bases = null;
            CodeElement baseInf = null;
            Type type = null;
            string t = string.Empty;

            try
            {
                bases = classObj.Bases;

                for (int i = 1; i <= bases.Count; i++)
                {
                    baseInf = bases.Item(i);
                    if (baseInf.Kind == vsCMElement.vsCMElementClass ||
                        baseInf.Kind == vsCMElement.vsCMElementVCBase)
                    {
                        t = baseInf.FullName;
                        t = t.Replace("::",".");
                        if (t.IndexOf(".") == -1)
                        {
                            t = "ObroVik.MSO." + t;
                        }
                        type = Type.GetType(t, false, true);
                        if (type != null)
                        {
                            if (type.IsSubclassOf(baseType) || type.Equals(baseType))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (ProcessBases(baseInf as CodeClass, baseType))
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
        private void ProcessClass(CodeClass _class, string functionName, ArrayList fxList, Type baseType)
        {
            if (ProcessBases(_class, baseType))
            {
				#region Process XLLContainer
				CodeElements klassMembers = _class.Children;
				CodeElement klassMemberObj;
				CodeElements members;
				CodeElement memberObj;
				if (klassMembers != null)
				{
					for (int k = 1; k <= klassMembers.Count; k ++)
					{
						klassMemberObj = klassMembers.Item(k);
						if (Utilities.CompareADXStrings(klassMemberObj.Name, "XLLContainer"))
						{
							members = (klassMemberObj as CodeClass).Members;
							for (int i = 1; i <= members.Count; i ++)
							{
								memberObj = members.Item(i);
								#region Process methods
								if (memberObj.Kind == vsCMElement.vsCMElementFunction)
								{
									CodeFunction codeFunction = memberObj as CodeFunction;
									if ((codeFunction.Access == vsCMAccess.vsCMAccessPublic) &&
										(codeFunction.IsShared) &&
										((((int)(codeFunction.FunctionKind)) & (int)(vsCMFunction.vsCMFunctionSub | vsCMFunction.vsCMFunctionFunction)) > 0))
									{
										string strFunction = memberObj.Name;
										if (functionName == string.Empty)
										{
											bool found = false;
											for (int j = 0; j < fxList.Count; j++)
											{
												if (Utilities.CompareADXStrings((string)fxList[j], strFunction))
												{
													found = true;
													break;
												}
											}
											if (!found)
												fxList.Add(strFunction);
										}
										else if (Utilities.CompareADXStrings(functionName, strFunction, false))
										{
											ProcessParameters(memberObj as CodeFunction, fxList);
											return;
										}
									}
								}
								#endregion
							}
							break;
						}
					}
					return;
				}
				#endregion
            }
        }

        private void ProcessNamespace(CodeNamespace _namespace, string functionName, ArrayList fxList, Type baseType)
        {
            CodeElements klassMembers = null;
            CodeElement klassMemberObj = null;

            klassMembers = _namespace.Members;
            for (int k = 1; k <= klassMembers.Count; k++)
            {
                klassMemberObj = klassMembers.Item(k);
                switch (klassMemberObj.Kind)
                {
                    case vsCMElement.vsCMElementClass:
                        ProcessClass(klassMemberObj as CodeClass,
                            functionName, fxList, baseType);
                        break;
                    case vsCMElement.vsCMElementNamespace:
                        ProcessNamespace(klassMemberObj as CodeNamespace,
                            functionName, fxList, baseType);
                        break;
                    default:
                        break;
                }
            }
        }

		private void GetExcelFunctionNames(ProjectItems rootObj, Type baseType, string functionName, ArrayList fxList)
		{
			#region Browse for a container class with Excel function methods
            FileCodeModel model = null;
			ProjectItem projectItem = null;

			CodeElement codeElement = null;
			CodeElements elements = null;

            ProjectItems projectItems = rootObj;

            for (int i = 1; i <= projectItems.Count; i++)
            {
                projectItem = projectItems.Item(i);

                model = projectItem.FileCodeModel;
                if (model != null)
                {
                    elements = model.CodeElements;
                    for (int j = 1; j <= elements.Count; j++)
                    {
                        codeElement = elements.Item(j);
                        switch (codeElement.Kind)
                        {
                            case vsCMElement.vsCMElementClass:
                                ProcessClass(codeElement as CodeClass, 
                                    functionName, fxList, baseType);
								break;
                            case vsCMElement.vsCMElementNamespace:
								ProcessNamespace(codeElement as CodeNamespace, 
                                    functionName, fxList, baseType);
								break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    GetExcelFunctionNames(projectItem.ProjectItems, baseType, functionName, fxList);
                }
            }
            #endregion
        }

        public ArrayList ScanFunctions(ListBox listBox)
		{
			Project dteObj = null;

			ArrayList list = new ArrayList();

			GetDTE();

			if (DTEObj == null)
				throw (new System.ApplicationException("Error: The active process of Visual Studio is not found."));

			Array activeSolutionProjects = null;

			#region IDE related
			activeSolutionProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects",
				BindingFlags.GetProperty, null, DTEObj, null) as Array;
			#endregion

			if(activeSolutionProjects.Length == 0)
				return list;

			try
			{
				dteObj = activeSolutionProjects.GetValue(0) as Project;

				listBox.BeginUpdate();
				GetExcelFunctionNames(dteObj.ProjectItems, typeof(ADXXLLModule), string.Empty, list);
			}
			finally
			{
				listBox.EndUpdate();
			}
			return list;
		}
		public ArrayList ScanParameters(ListBox listBox, string functionName)
		{
			Project dteObj = null;

			ArrayList list = new ArrayList();

			GetDTE();

			if (DTEObj == null)
				throw (new System.ApplicationException("Error: The active process of Visual Studio is not found."));

			Array activeSolutionProjects = null;

			#region IDE related
			activeSolutionProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects",
				BindingFlags.GetProperty, null, DTEObj, null) as Array;
			#endregion

			if(activeSolutionProjects.Length == 0)
				return list;

			try
			{
				dteObj = activeSolutionProjects.GetValue(0) as Project;

				listBox.BeginUpdate();
				GetExcelFunctionNames(dteObj.ProjectItems, typeof(ADXXLLModule), functionName, list);
			}
			finally
			{
				listBox.EndUpdate();
			}
			return list;
		}
        #endregion

		#region Process XLLAdditional Modules

        private bool ProcessBases2(CodeClass classObj, Type baseType)
        {
            CodeElements bases = null;
            CodeElement baseInf = null;
            Type type = null;
            string t = string.Empty;

            try
            {
                bases = classObj.Bases;

                for (int i = 1; i <= bases.Count; i++)
                {
                    baseInf = bases.Item(i);
                    if (baseInf.Kind == vsCMElement.vsCMElementClass ||
                        baseInf.Kind == vsCMElement.vsCMElementVCBase)
                    {
                        t = baseInf.FullName;
						t = t.Replace("::", ".");
                        if (t.IndexOf(".") == -1)
                        {
                            t = "ObroVik.MSO." + t;
                        }
                        type = Type.GetType(t, false, true);
                        if (type != null)
                        {
                            if (type.IsSubclassOf(baseType) || type.Equals(baseType))
                            {
                                return true;
                            }
                        }
                        if (ProcessBases(baseInf as CodeClass, baseType))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        private void ProcessClass2(CodeClass _class,ListBox listBox, Type baseType, bool asProgId)
        {
            string value;
            CodeAttribute codeAttribute = null;
            CodeElements childObjs = null;
            CodeElement childObj = null;
            if (ProcessBases2(_class, baseType))
            {
                if (asProgId)
                {
                    bool foundAttribute = false;
                    childObjs = _class.Attributes;
                    for (int j = 1; j <= childObjs.Count; j++)
                    {
                        childObj = childObjs.Item(j);
                        codeAttribute = childObj as CodeAttribute;
                        if (Utilities.CompareADXStrings(codeAttribute.FullName.Replace("::", "."), "System.Runtime.InteropServices.ProgIdAttribute"))
                        {
                            foundAttribute = true;
                            value = codeAttribute.Value;
                            value = value.Replace("\"", String.Empty);
                            listBox.Items.Add(value);
                            break;
                        }
                    }
                    if (!foundAttribute)
                    {
                        string s = _class.FullName;

                        listBox.Items.Add(s.Replace("::", "."));
                    }
                }
                else
                {
                    string s = _class.FullName;

                    listBox.Items.Add(s.Replace("::", "."));
                }
            }
        }
        private void ProcessNamespace2(CodeNamespace _namespace, ListBox listBox, Type baseType, bool asProgId)
        {
            CodeElements klassMembers = null;
            CodeElement klassMemberObj = null;

            klassMembers = _namespace.Members;
            for (int k = 1; k <= klassMembers.Count; k++)
            {
                klassMemberObj = klassMembers.Item(k);
                switch (klassMemberObj.Kind)
                {
                    case vsCMElement.vsCMElementClass:
                        ProcessClass2(klassMemberObj as CodeClass,
                            listBox, baseType, asProgId);
                        break;
                    case vsCMElement.vsCMElementNamespace:
                        ProcessNamespace2(klassMemberObj as CodeNamespace,
                            listBox, baseType, asProgId);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ProcessItems(ProjectItems rootObj, ListBox listBox, Type baseType, bool asProgId)
        {
			#region Browse for a container class with Excel function methods
            FileCodeModel model = null;
			ProjectItem projectItem = null;

            CodeElement codeElement = null;
            CodeElements elements = null;

            ProjectItems projectItems = rootObj;

            for (int i = 1; i <= projectItems.Count; i++)
            {
                projectItem = projectItems.Item(i);

                model = projectItem.FileCodeModel;
                if (model != null)
                {
                    elements = model.CodeElements;
                    for (int j = 1; j <= elements.Count; j++)
                    {
                        codeElement = elements.Item(j);
                        switch (codeElement.Kind)
                        {
                            case vsCMElement.vsCMElementClass:
                                ProcessClass2(codeElement as CodeClass,
                                    listBox, baseType, asProgId);
                                break;
                            case vsCMElement.vsCMElementNamespace:
                                ProcessNamespace2(codeElement as CodeNamespace,
                                    listBox, baseType, asProgId);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    ProcessItems(projectItem.ProjectItems, listBox, baseType, asProgId);
                }
            }
            #endregion
        }
        public void ScanXLLAdditionalModules(ListBox listBox)
		{
			Project dteObj = null;

			GetDTE();

			if (DTEObj == null)
				throw (new System.ApplicationException("Error: The active process of Visual Studio is not found."));

			Array activeSolutionProjects = null;

			#region IDE related
			activeSolutionProjects = this.dteObj.GetType().InvokeMember("ActiveSolutionProjects",
				BindingFlags.GetProperty, null, this.dteObj, null) as Array;
			#endregion

			if(activeSolutionProjects.Length == 0)
				return;

			try
			{
				dteObj = activeSolutionProjects.GetValue(0) as Project;

				listBox.BeginUpdate();
				ProcessItems(dteObj.ProjectItems, listBox, typeof(ADXXLLAdditionalModule), false);
			}
			finally
			{
				listBox.EndUpdate();
			}
		}
		#endregion

		#region The ComponentChanging event handler for the designer class
        protected virtual void ComponentPropertyChanging(
            object sender, ComponentChangingEventArgs e){
            if (e.Member == null)
				return;
			if (e.Member.Name == "Name")
			{
                if (ADXCustomTreeViewCollectionEditor.ActiveInstance != null)
                    throw(new System.ApplicationException("This property can only be changed in the Properties window of Visual Studio. Please close the designer window and choose the component in the Properties window."));
			}
			else if (e.Component is ADXExcelFunctionDescriptor)
			{
				if (Utilities.CompareADXStrings(e.Member.Name, "FunctionName"))
				{
					ADXExcelFunctionDescriptorEditor editor = null;
					ADXForCheckingPurposesConverter converter = null;
					try
					{
						string functionName = string.Empty;
						editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as ADXExcelFunctionDescriptorEditor;
						converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
						if (editor != null)
						{
							if (editor.NewValue != string.Empty)
								functionName = editor.NewValue;
						}
						if (functionName == string.Empty && converter != null)
						{
							functionName = converter.NewValue;
						}
						if (functionName != string.Empty)
						{
							GetDTE();
							
							if (DTEObj == null)
								throw (new System.ApplicationException("Error: The active process of Visual Studio is not found."));

							Project dteObj = null;
							
							Array activeSolutionProjects = null;

							#region IDE related
							activeSolutionProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects",
								BindingFlags.GetProperty, null, DTEObj, null) as Array;
							#endregion
							if(activeSolutionProjects.Length == 0)
								return;
							
							dteObj = activeSolutionProjects.GetValue(0) as Project;

							bool functionFound = false;

							ArrayList list = new ArrayList();

							try
							{
								GetExcelFunctionNames(dteObj.ProjectItems, typeof(ADXXLLModule), string.Empty, list);
							}
							catch
							{
							}

							for (int i = 0; i < list.Count; i++)
							{
								if (Utilities.CompareADXStrings((string)list[i], functionName, false))
								{
									functionFound = true;
									break;
								}
							}

							if (!functionFound)
								throw (new System.ApplicationException("A function with the '" + functionName + "' name doesn't exist in the 'XLLContainer' class."));

							for (int i = 0; i < this.instance.Container.Components.Count; i++)
							{
								if (this.instance.Container.Components[i] is ADXExcelFunctionDescriptor)
								{
                                    ADXExcelFunctionDescriptor fx = this.instance.Container.Components[i] as ADXExcelFunctionDescriptor;
                                    if (!fx.Equals(e.Component))
                                        if (Utilities.CompareADXStrings(fx.FunctionName, functionName, false))
                                            throw (new System.ApplicationException("A function with the '" + functionName + "' name was already added to the XLLModule."));
								}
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
			else if (e.Component is ADXExcelParameterDescriptor)
			{
				if (Utilities.CompareADXStrings(e.Member.Name, "ParameterName"))
				{
					ADXExcelParameterDescriptorEditor editor = null;
					ADXForCheckingPurposesConverter converter = null;
					try
					{
						string paramName = string.Empty;
						editor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as ADXExcelParameterDescriptorEditor;
						converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
						if (editor != null)
						{
							if (editor.NewValue != string.Empty)
								paramName = editor.NewValue;
						}
						if (paramName == string.Empty && converter != null)
						{
							paramName = converter.NewValue;
						}
						if (paramName != string.Empty)
						{
							GetDTE();
							
							if (DTEObj == null)
								throw (new System.ApplicationException("Error: The active process of Visual Studio is not found."));

							Project dteObj = null;
							
							Array activeSolutionProjects = null;

							#region IDE related
							activeSolutionProjects = DTEObj.GetType().InvokeMember("ActiveSolutionProjects",
								BindingFlags.GetProperty, null, DTEObj, null) as Array;
							#endregion
							if(activeSolutionProjects.Length == 0)
								return;
							
							dteObj = activeSolutionProjects.GetValue(0) as Project;

							bool functionFound = false;

							ArrayList list = new ArrayList();
							string functionName = (e.Component as ADXExcelParameterDescriptor).Collection.Owner.FunctionName;
							GetExcelFunctionNames(dteObj.ProjectItems, typeof(ADXXLLModule), functionName, list);

							for (int i = 0; i < list.Count; i++)
							{
								if (Utilities.CompareADXStrings((string)list[i], paramName, false))
								{
									functionFound = true;
									break;
								}
							}

							if (!functionFound)
								throw (new System.ApplicationException("A parameter with the '" + paramName + "' name doesn't exist in the '" + functionName + "' function."));

							{
								ADXExcelParameterDescriptor par;
								ADXExcelFunctionDescriptor fx = (e.Component as ADXExcelParameterDescriptor).Collection.Owner;
								for (int j = 0; j < fx.ParameterDescriptors.Count; j++)
								{
									par = fx.ParameterDescriptors[j];
									if (Utilities.CompareADXStrings(par.ParameterName, paramName, false))
										throw (new System.ApplicationException("A parameter with the '" + paramName + "' name was already added to the collection."));
								}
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
        #endregion

        #region Open the Excel Function Category Wizard
        protected void OnVerbExcelFunctionCategory(object sender, System.EventArgs e){
            IDesignerHost host;
            if((host = (IDesignerHost) this.GetService(typeof(IDesignerHost))) != null){
                Type classType;
                if((classType = host.GetType("ObroVik.MSO.ADXExcelFunctionCategory")) != null){
                    using( DesignerTransaction transaction = 
                        host.CreateTransaction("Creating a new ObroVik.MSO.ADXExcelFunctionCategory...")){
                        IComponent comp = host.CreateComponent(classType);
                        transaction.Commit();

                        ISelectionService selectionService;
                        if((selectionService = (ISelectionService) this.GetService(typeof(ISelectionService))) != null){
                            selectionService.SetSelectedComponents(new IComponent[]{comp});
                        }
						(comp as ObroVik.MSO.ADXExcelFunctionCategory).CategoryName = comp.Site.Name;
                    }
                }   
            }
        }
        #endregion
		
		#region Open the Host Config Wizard
		private void OnVerbHostConfig(object sender, System.EventArgs e){
			HostConfig.RunHostConfig(GetService(typeof(IDesignerHost)) as IDesignerHost,
				new MainWindow(GetHWND()));
		}
		#endregion

		#region Toggle Help Panel visibility
		private void OnVerbHelpPanel(object sender, System.EventArgs e){
			if (this.visualDesigner != null)
				this.visualDesigner.IsHelpPanelVisible = !this.visualDesigner.IsHelpPanelVisible;
		}
		#endregion

		#region Open the About Wizard
		public void OnVerbAbout(object sender, System.EventArgs e){
			About about = new About();
			if (about != null){
				about.Status = "Registered";
				about.ShowDialog(new MainWindow(GetHWND()));
				about.Dispose();
			}
		}
		private void RegistratorCallback(bool busy){
			this.wizardBusy = busy;
		}
		#endregion

		#region Register/Unregister
		private void OnVerbRegister(object sender, System.EventArgs e){
			if (this.wizardBusy){
				return;
			}
			if (regHelper != null){
				regHelper.DisconnectProject();
				if (!regHelper.Connected)
					regHelper.ConnectToProject(project, ADXRuntimeType.Office);
				if (regHelper.Connected){
					regHelper.RegisterADXProject();
				}
			}
		}
		private void OnVerbUnregister(object sender, System.EventArgs e){
			if (this.wizardBusy){
				return;
			}
			if (regHelper != null){
				regHelper.DisconnectProject();
				if (!regHelper.Connected)
					regHelper.ConnectToProject(project, ADXRuntimeType.Office);
				if (regHelper.Connected){
					regHelper.UnregisterADXProject();
				}
			}
		}
		#endregion

		#region Publish
		private string GetVSVersion(EnvDTE.DTE dte)
		{
			string registryRoot = dte.RegistryRoot;
			return Path.GetFileName(registryRoot);
		}
		private int GetMajorVSVersion(EnvDTE.DTE dte){
			try{
				string registryVersion = this.GetVSVersion(dte);
				string[] versions = registryVersion.Split('.');
				if (versions.Length > 0){
					return Convert.ToInt32(versions[0]);
				}
			}catch (Exception){
			}
			//VS2010
			return 10;
		}
		private void OnVerbPublish(object sender, System.EventArgs e){
			string projectKind = Utilities.ToUpperADXString(project.Kind);
			
			SolutionBuild sb = project.DTE.Solution.SolutionBuild;

			string path = Registrator.GetPrimaryOutput(project);
			if (File.Exists(path)){
				Form publicationForm = null;
				try{
					#region Examine the Primary output Assembly
					int supportedTargets = 0;
					string runtimeInfo = string.Empty, publisher = string.Empty;
					string clickOnceVersion = string.Empty;
					string productVersion = string.Empty, culture = string.Empty;
					string entryClass = string.Empty;
					string imageRuntimeVersion = string.Empty;
					string manifestsUsed = string.Empty;
					Utilities.ExamineAssembly(false, path, 
						project.DTE.MainWindow.HWnd,
						ref runtimeInfo,
						ref clickOnceVersion, ref entryClass,
						ref culture, ref manifestsUsed,
						ref productVersion, ref publisher,
						ref supportedTargets, ref imageRuntimeVersion);
					#endregion

					Type t = System.Type.GetTypeFromProgID("ObroVik.Projects.Common.WebPublicationForm", true);
					if ((publicationForm = Activator.CreateInstance(t, 
						new object[] { new IntPtr(project.DTE.MainWindow.HWnd.ToInt32())}) as Form) != null){
						uint targetFramework = 0;
						if (this.GetMajorVSVersion(project.DTE) >= 10){
							try{
								Property p = project.Properties.Item("TargetFramework");
								targetFramework = Convert.ToUInt32(p.Value);
							}catch{
							}
						}

						this.SetProperty("Package", publicationForm, null);
						this.SetProperty("VSOLEServises", publicationForm, XLLModuleDesigner.VSOLEServises);
						this.SetProperty("TargetFramework", publicationForm, targetFramework);
						this.SetProperty("ImageRuntimeVersion", publicationForm, imageRuntimeVersion);
						this.SetProperty("Processor", publicationForm, "x86");
						this.SetProperty("Culture", publicationForm, culture);
						this.SetProperty("PublicToken", publicationForm, string.Empty);
						this.SetProperty("ClickOnceVersion", publicationForm, clickOnceVersion);
						this.SetProperty("SupportedApps", publicationForm, supportedTargets);
						this.SetProperty("ApplicationManifest", publicationForm, Path.GetFileNameWithoutExtension(path));
						this.SetProperty("DeploymentManifest", publicationForm, Path.GetFileNameWithoutExtension(path).ToLower());
						this.SetProperty("Dependencies", publicationForm, manifestsUsed);
						this.SetProperty("ApplicationName", publicationForm, productVersion);
						this.SetProperty("Publisher", publicationForm, publisher);
						this.SetProperty("DTEVersion", publicationForm, project.DTE.Version);
						this.InvokeMethod("LoadData", publicationForm, project, path);

						publicationForm.ShowDialog(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()));
					}
				}catch(Exception exception){
					MessageBox.Show(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()), exception.Message, exception.Source,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally{
					if (publicationForm != null){
						publicationForm.Dispose();
					}
				}
			}else{
				MessageBox.Show(new MainWindow(project.DTE.MainWindow.HWnd.ToInt32()), "The project is not built.", "ObroVik for Office and .NET", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void SetProperty(string name, object obj, object value){
			PropertyInfo property = obj.GetType().GetProperty(name);
			if (property != null)
				property.SetValue(obj, value, null);
		}
		private void InvokeMethod(string name, object obj, object value1, object value2){
			MethodInfo m = obj.GetType().GetMethod(name);
			if (m != null){
				m.Invoke(obj, new object[]{value1, value2});
			}
		}
		#endregion

		#region Handlers for ComponentRemoving, ComponentAdding, ComponentAdded, ComponentPropertyChanged
		protected virtual void ComponentPropertyChanged(
			object sender, System.ComponentModel.Design.ComponentChangedEventArgs e){
		}		
		protected virtual void ComponentRemoving(
			object sender, System.ComponentModel.Design.ComponentEventArgs e){
		}		
		protected virtual void ComponentAdding(
			object sender, System.ComponentModel.Design.ComponentEventArgs e){
		}		
		protected virtual void ComponentAdded(
			object sender, System.ComponentModel.Design.ComponentEventArgs e){
		}		
		#endregion

		#region Disposes instances created for the designer class	
		protected override void Dispose(bool disposing)
		{
			if(disposing){
				DisconnectEditCommands();
				if (this.visualDesigner != null){
					this.visualDesigner.Dispose();
					this.visualDesigner = null;
				}

				if (iComponentChangeService != null){
					iComponentChangeService.ComponentChanged -=
						new ComponentChangedEventHandler(this.ComponentPropertyChanged);						
					iComponentChangeService.ComponentChanging -= 
						new ComponentChangingEventHandler(this.ComponentPropertyChanging);
					iComponentChangeService.ComponentAdding -= 
						new ComponentEventHandler(this.ComponentAdding);
					iComponentChangeService.ComponentAdded -= 
						new ComponentEventHandler(this.ComponentAdded);
					iComponentChangeService.ComponentRemoving -= 
						new ComponentEventHandler(this.ComponentRemoving);
				}
				if (regHelper != null)
					regHelper.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
