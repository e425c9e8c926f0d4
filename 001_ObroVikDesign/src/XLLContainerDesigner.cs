using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.CodeDom;
using System.Reflection;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using ObroVik.Projects.Common;
using ObroVik.MSO;

using EnvDTE;

namespace ObroVik.Design {
	#region XLLContainerDesigner
	[ComVisible(false)]
    public partial class XLLContainerDesigner : ComponentDocumentDesigner, IRootDesigner, IHelpPanel {
        #region MainWindow
        private class MainWindow : IWin32Window {
            private int handle;
            public MainWindow(int handle) {
                this.handle = handle;
            }
            #region IWin32Window Members

            public IntPtr Handle {
                get {
                    return new IntPtr(handle);
                }
            }

            #endregion
        }
        #endregion
        #region vsCMElement
        private enum vsCMElement {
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
        #region vsCMFunction
        private enum vsCMFunction {
            vsCMFunctionComMethod = 65536,
            vsCMFunctionConstant = 8192,
            vsCMFunctionConstructor = 1,
            vsCMFunctionDestructor = 512,
            vsCMFunctionFunction = 128,
            vsCMFunctionInline = 32768,
            vsCMFunctionOperator = 1024,
            vsCMFunctionOther = 0,
            vsCMFunctionPropertyAssign = 32,
            vsCMFunctionPropertyGet = 2,
            vsCMFunctionPropertyLet = 4,
            vsCMFunctionPropertySet = 8,
            vsCMFunctionPure = 4096,
            vsCMFunctionPutRef = 16,
            vsCMFunctionShared = 16384,
            vsCMFunctionSub = 64,
            vsCMFunctionTopLevel = 256,
            vsCMFunctionVirtual = 2048
        }
        #endregion
        #region vsCMTypeRef
        private enum vsCMTypeRef {
            vsCMTypeRefOther = 0,
            vsCMTypeRefCodeType = 1,
            vsCMTypeRefArray = 2,
            vsCMTypeRefVoid = 3,
            vsCMTypeRefPointer = 4,
            vsCMTypeRefString = 5,
            vsCMTypeRefObject = 6,
            vsCMTypeRefByte = 7,
            vsCMTypeRefChar = 8,
            vsCMTypeRefShort = 9,
            vsCMTypeRefInt = 10,
            vsCMTypeRefLong = 11,
            vsCMTypeRefFloat = 12,
            vsCMTypeRefDouble = 13,
            vsCMTypeRefDecimal = 14,
            vsCMTypeRefBool = 15,
            vsCMTypeRefVariant = 16,
        }
        #endregion
        #region vsCMAccess
        private enum vsCMAccess {
            vsCMAccessAssemblyOrFamily = 64,
            vsCMAccessDefault = 32,
            vsCMAccessPrivate = 2,
            vsCMAccessProject = 4,
            vsCMAccessProjectOrProtected = 12,
            vsCMAccessProtected = 8,
            vsCMAccessPublic = 1,
            vsCMAccessWithEvents = 128,
        }
        #endregion
        private ADXXLLAdditionalModule instance;
        private IComponentChangeService iComponentChangeService;

        private Guid regMenuGroup;
        private DesignerVerbCollection verbCollection;
        private object dteObj;
        private static IOleServiceProvider VSOLEServises;
        private SortedList helpVerbs = new SortedList();
        private bool trialPeriodExpired = false;
        private VisualDesigner visualDesigner = null;
        private CommandEvents cutEvent;
        private CommandEvents copyEvent;
        private CommandEvents pasteEvent;
        private CommandEvents deleteEvent;
        private DesignerVerb helpPanelVerb;
        private enum VSHostEdition {
            FullVersion = 0,
            VCSharpExpress = 1,
            VBExpress = 2,
            DesktopExpress = 3
        }
        private VSHostEdition  hostEdition = VSHostEdition.FullVersion;
		#region .ctors
		public XLLContainerDesigner() : base() {
		    
		}
		#endregion
		#region Base Class Overrides

        public object DTEObj {
            get {
                return this.dteObj;
            }
        }
        private void GetDTE() {
            this.dteObj = null;
            ProjectItem projectItem = this.GetService(typeof(ProjectItem)) as ProjectItem;
            if (projectItem != null) {
                this.dteObj = projectItem.DTE;
            }
        }

        private int GetHWND() {
            GetDTE();
            if (this.dteObj is DTE) {
                return ((DTE)(this.dteObj as DTE)).MainWindow.HWnd.ToInt32();
            }
            return 0;
        }

        public override DesignerVerbCollection Verbs {
            get {
                if (this.verbCollection == null) {
                    ProjectItem projectItem = 
                        this.GetService(typeof(ProjectItem)) as ProjectItem;
                    if (projectItem != null) {
                        if (projectItem.DTE.Edition == "C# Express")
                        {
                            hostEdition = VSHostEdition.VCSharpExpress;
                        }
                        else if (projectItem.DTE.Edition == "VB Express")
                        {
                            hostEdition = VSHostEdition.VBExpress;
                        }
                        else if (projectItem.DTE.Edition == "Desktop Express")
                        {
                            hostEdition = VSHostEdition.DesktopExpress;
                        }
                    }
                    DesignerVerb[] verbList = new DesignerVerb[] {
						new DesignerVerb("Add Excel Function Category", new EventHandler(OnVerbExcelFunctionCategory)),
                        helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(OnVerbHelpPanel)),
						new DesignerVerb("About...", new EventHandler(OnVerbAbout))
                    };
                    this.verbCollection = new DesignerVerbCollection(verbList);
				}
                return this.verbCollection;
            }
		}
        
        private bool IsModuleSelected() {
            ProjectItem projectItem = 
                this.GetService(typeof(ProjectItem)) as ProjectItem;
            if (projectItem != null) {
                try {
                    DTE dte = projectItem.DTE;
                    if (dte != null) {
                        Window win = null;
                        try {
                            win = dte.ActiveWindow;
                        } catch {}
                        if (win != null) {
                            IDesignerHost host = null;
                            try {
                                host = win.Object as IDesignerHost;
                            } catch {}
                            if (host != null) {
                                IDesignerHost currHost = 
                                    this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                                if (currHost.RootComponent.Equals(host.RootComponent)) {
                                    return true;
                                }
                            }
                        }
                    }
                } catch {}
            }
            return false;
        }

        private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
            if (IsModuleSelected() && this.visualDesigner != null) {
                this.visualDesigner.CutBeforeExecute(ref CancelDefault);
            }
        }

        private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
            if (IsModuleSelected() && this.visualDesigner != null) {
                this.visualDesigner.CopyBeforeExecute(ref CancelDefault);
            }
        }

        private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
            if (IsModuleSelected() && this.visualDesigner != null) {
                this.visualDesigner.PasteBeforeExecute(ref CancelDefault);
            }
        }

        private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut, ref bool CancelDefault) {
            if (IsModuleSelected() && this.visualDesigner != null) {
                this.visualDesigner.DeleteBeforeExecute(ref CancelDefault);
            }
        }

		public override void Initialize(IComponent component) {
			base.Initialize(component);
            if (VSOLEServises == null) {
                VSOLEServises = this.GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;
            }
            this.regMenuGroup = System.Guid.NewGuid();

            this.instance = component as ADXXLLAdditionalModule;
            this.iComponentChangeService = 
                (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            if (this.iComponentChangeService != null) {
                this.iComponentChangeService.ComponentAdding += new ComponentEventHandler(ComponentAdding);
                this.iComponentChangeService.ComponentAdded += new ComponentEventHandler(ComponentAdded);
                this.iComponentChangeService.ComponentChanged += new ComponentChangedEventHandler(ComponentPropertyChanged);
                this.iComponentChangeService.ComponentChanging += new ComponentChangingEventHandler(ComponentPropertyChanging);
                this.iComponentChangeService.ComponentRemoving += new ComponentEventHandler(ComponentRemoving);
            }
            if (this.IsEmbeddedDesignerEnabled() && VSOLEServises != null) {
                try {
                    helpVerbs[0] = "Getting Started";
                    helpVerbs[1] = "Deployment";
                    helpVerbs[2] = "Learning Center";
                    helpVerbs[3] = "ObroVik Forums";
                    this.visualDesigner = new VisualDesigner(VSOLEServises);
                    this.visualDesigner.Initialize(this, this.Control, this.GetService(typeof(IDesignerHost)) as IDesignerHost, "AdditionalXLLModule", true, false);
                    this.ConnectToEditCommands();
                } catch (Exception exc) {
                    MessageBox.Show(new MainWindow(this.GetHWND()), exc.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region IRootDesigner Members
        ViewTechnology[] IRootDesigner.SupportedTechnologies {
            get {
                return new ViewTechnology[] {ViewTechnology.Default};
            }
        }

        object IRootDesigner.GetView(ViewTechnology technology) {
            if (this.visualDesigner != null) {
                return this.visualDesigner.View;
            }
            return this.Control;
        }
        #endregion
        private bool IsEmbeddedDesignerEnabled() {
            using (ADXRegistry ar = ADXRegistry.CurrentUser.OpenKey(@"SOFTWARE\ObroVik\User Settings\" + @"ObroVik 7 for Microsoft Office and .NET\", false)) {
                if (ar.CurrentKey != null) {
                    int result = (int)ar.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1);
                    return result == 1 ? true : false;
                }
            }
            return true;
        }

        public bool QueryCommandStatus(uint commandId) {
            if (this.visualDesigner != null) {
                this.helpPanelVerb.Checked = this.visualDesigner.IsHelpPanelVisible;
            }
            return false;
        }

        public void VerbCommandExecute(uint commandId) {
        }
        #endregion
        private void ProcessParameters(CodeFunction memberObj, ArrayList list) {
            CodeParameter prm = null;
            CodeElements paramList = null;
            paramList = memberObj.Parameters;
            for(int j = 1; j <= paramList.Count; j++) {
                prm = paramList.Item(j) as CodeParameter;
                bool exists = false;
                for(int k = 0; k < list.Count; k++) {
                    if (Utilities.CompareADXStrings((string)list[k], prm.Name)) {
                        exists = true;
                        break;
                    }
                }
                if (!exists) {
                    list.Add(prm.Name);
                }
            }
        }
        private bool ProcessBases(CodeClass classObj, Type baseType) {
            Type tp = null;
            string baseFullName = string.Empty;
            CodeElement elem = null;
            CodeElements bases = null;

            try {
                bases = classObj.Bases;
                for (int i = 1; i <= bases.Count; i++) {
                    elem = bases.Item(i);
                    if (elem.Kind == EnvDTE.vsCMElement.vsCMElementClass
                        || elem.Kind == EnvDTE.vsCMElement.vsCMElementVCBase) {
                        baseFullName = elem.FullName;
                        baseFullName = baseFullName.Replace("::", ".");
                        if (baseFullName.IndexOf(".") == -1) {
                            baseFullName = "ObroVik.MSO." + baseFullName;
                        }
                        tp = Type.GetType(baseFullName, false, true);
                        if (tp != null) {
                            if (tp.IsSubclassOf(baseType) || tp.Equals(baseType)){
                                return true;
                            }
                        } else {
                            if (this.ProcessBases(elem as CodeClass, baseType)) {
                                return true;
                            }
                        }
                    }
                }
            } catch {}
            return false;
        }
        private void ProcessClass(CodeClass _class, string functionName, ArrayList fxList, Type baseType) {
            if (!this.ProcessBases(_class, baseType))
                return;
            string fxName;
            CodeElements children = _class.Children;
            CodeElements members;
            CodeElement child, member;
            for(int i = 1; i <= children.Count; i++) {
                child = children.Item(i);
                fxName = child.Name;
                if (Utilities.CompareADXStrings(fxName, "XLLContainer")) {
                    members = (child as CodeClass).Members;
                    for(int j = 1; j <= members.Count; j++) {
                        member = members.Item(j);
                        if (member.Kind == EnvDTE.vsCMElement.vsCMElementFunction
                            && (member as CodeFunction).Access == EnvDTE.vsCMAccess.vsCMAccessPublic
                            && (member as CodeFunction).IsShared
                            && (member as CodeFunction).FunctionKind == EnvDTE.vsCMFunction.vsCMFunctionFunction) {
                            fxName = member.Name;
                            if (functionName == string.Empty) {
                                bool exists = false;
                                for(int k = 0; k < fxList.Count; k++) {
                                    if (Utilities.CompareADXStrings((string)fxList[k], fxName)) {
                                        exists = true;
                                        break;
                                    }
                                }
                                if (!exists) {
                                    fxList.Add(fxName);
                                }
                            } else if (Utilities.CompareADXStrings(functionName, fxName, false)) {
                                ProcessParameters(member as CodeFunction, fxList);
                                return;
                            }
                        }
                    }
                    return;
                }
            }
        }
        private void ProcessNamespace(EnvDTE.CodeNamespace _namespace, string functionName, ArrayList fxList, Type baseType) {
            CodeElements members = null;
            CodeElement child = null;

            members = _namespace.Members;
            for(int i = 1; i <= members.Count; i++) {
                child = members.Item(i);
                switch (child.Kind) {
                    case EnvDTE.vsCMElement.vsCMElementClass:
                        ProcessClass(child as CodeClass, functionName, fxList, baseType);
                    break;
                    case EnvDTE.vsCMElement.vsCMElementNamespace:
                        ProcessNamespace(child as EnvDTE.CodeNamespace, functionName, fxList, baseType);
                    break;
                }
            }
        }
        private void GetExcelFunctionNames(ProjectItems rootObj, Type baseType, string functionName, ArrayList fxList) {
            int i, j;

            FileCodeModel fModel = null;
            ProjectItem prItem = null;
            CodeElement child = null;
            CodeElements codeElements = null;
            ProjectItems childItems = null;

            childItems = rootObj;
            for (i = 1; i <= childItems.Count; i++) {
                prItem = childItems.Item(i);
                fModel = prItem.FileCodeModel;
                if (fModel != null) {
                    codeElements = fModel.CodeElements;
                    for (j = 1; j <= codeElements.Count; j++) {
                        child = codeElements.Item(j);
                        switch (child.Kind) {
                            case EnvDTE.vsCMElement.vsCMElementClass:
					            ProcessClass(child as CodeClass, functionName, fxList, baseType);
					        break;
                            case EnvDTE.vsCMElement.vsCMElementNamespace:
                                ProcessNamespace(child as EnvDTE.CodeNamespace, functionName, fxList, baseType);
                            break;
                        }
                    }
                    continue;
                }
                GetExcelFunctionNames(prItem.ProjectItems, baseType, functionName, fxList);
            }
        }
        public ArrayList ScanFunctions(ListBox listBox) {
            Project project = null;
            ArrayList list = new ArrayList();
            this.GetDTE();
            if (this.DTEObj == null) {
                throw new ApplicationException("Error: The active process of Visual Studio is not found.");
            }
            Array projects = this.DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, this.DTEObj, null) as Array;
            if (projects.Length != 0) {
                try {
                    project = projects.GetValue(0) as Project;
                    listBox.BeginUpdate();
                    GetExcelFunctionNames(project.ProjectItems, typeof(ADXXLLAdditionalModule), string.Empty, list);
                } finally {
                    listBox.EndUpdate();
                }
            }
            return list;
        }
        public ArrayList ScanParameters(ListBox listBox, string functionName) {
            Project project = null;
            ArrayList list = new ArrayList();
            this.GetDTE();
            if (this.DTEObj == null) {
                throw new ApplicationException("Error: The active process of Visual Studio is not found.");
            }
            Array projects = this.DTEObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, this.DTEObj, null) as Array;
            if (projects.Length != 0) {
                try {
                    project = projects.GetValue(0) as Project;
                    listBox.BeginUpdate();
                    GetExcelFunctionNames(project.ProjectItems, typeof(ADXXLLAdditionalModule), functionName, list);
                } finally {
                    listBox.EndUpdate();
                }
            }
            return list;
        }

		protected virtual void ComponentPropertyChanging(object sender, ComponentChangingEventArgs e) {
            if (e.Member == null)
                return;
            if (e.Member.Name == "Name") {
                if (ADXCustomTreeViewCollectionEditor.ActiveInstance != null) {
                    throw new ApplicationException("This property can only be changed in the Properties window "
                        + "of Visual Studio. Please close the designer window and choose the component "
                        + "in the Properties window.");
                }
            } else if (e.Component is ADXExcelFunctionDescriptor) {
                if (Utilities.CompareADXStrings(e.Member.Name, "FunctionName")) {
                    ADXExcelFunctionDescriptorEditor uiEditor = null;
                    ADXForCheckingPurposesConverter converter = null;
                    try {
                        string functionName = string.Empty;
                        uiEditor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXExcelFunctionDescriptorEditor;
                        converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
                        if (uiEditor != null && uiEditor.NewValue != string.Empty) {
                            functionName = uiEditor.NewValue;
                        }
                        if (functionName == string.Empty && converter != null) {
                            functionName = converter.NewValue;
                        }
                        if (functionName != string.Empty) {
        		            this.GetDTE();
		                    if (this.DTEObj == null) {
			                    throw new ApplicationException("Error: The active process of Visual Studio is not found.");
		                    }
                    		
		                    Project project = null;
		                    Array projects = this.dteObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, this.dteObj, null) as Array;
		                    if (projects.Length == 0) {
			                    return;
		                    }
		                    project = projects.GetValue(0) as Project;
                    		
                            bool found = false;
                            ArrayList list = new ArrayList();
                            try {
                                GetExcelFunctionNames(project.ProjectItems, typeof(ADXXLLAdditionalModule), string.Empty, list);
                            } catch {}
                            for (int i = 0; i < list.Count; i++) {
                                if (Utilities.CompareADXStrings((string)list[i], functionName, false)) {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found) {
                                throw new ApplicationException("A function with the '" + 
                                    functionName + "' name doesn't exist "
                                    + "in the 'XLLContainer' class.");
                            }
                            ADXExcelFunctionDescriptor functionDescriptor;
                            for (int i = 0; i < this.instance.Container.Components.Count; i++) {
                                if (this.instance.Container.Components[i] is ADXExcelFunctionDescriptor) {
                                    functionDescriptor = this.instance.Container.Components[i] as ADXExcelFunctionDescriptor;
                                    if (!functionDescriptor.Equals(e.Component)
                                        && Utilities.CompareADXStrings(functionDescriptor.FunctionName, functionName, false)) {
                                        throw new ApplicationException("A function with the '" +
                                            functionName + "' name was "
                                            + "already added to the XLLModule.");
                                    }
                                }
                            }
                        }
                    } finally {
                        if (uiEditor != null) {
                            uiEditor.NewValue = string.Empty;
                        }
                        if (converter != null) {
                            converter.NewValue = string.Empty;
                        }
                    }
                }
            } else if (e.Component is ADXExcelParameterDescriptor) {
                if (Utilities.CompareADXStrings(e.Member.Name, "ParameterName")) {
                    ADXExcelParameterDescriptorEditor uiEditor = null;
                    ADXForCheckingPurposesConverter converter = null;
                    try {
                        string parameterName = string.Empty;
                        uiEditor = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].GetEditor(typeof(UITypeEditor)) as ADXExcelParameterDescriptorEditor;
                        converter = TypeDescriptor.GetProperties(e.Component)[e.Member.Name].Converter as ADXForCheckingPurposesConverter;
                        if (uiEditor != null && uiEditor.NewValue != string.Empty) {
                            parameterName = uiEditor.NewValue;
                        }
                        if (parameterName == string.Empty && converter != null) {
                            parameterName = converter.NewValue;
                        }
                        if (parameterName != string.Empty) {
        		            this.GetDTE();
		                    if (this.DTEObj == null) {
			                    throw new ApplicationException("Error: The active process of Visual Studio is not found.");
		                    }
                    		
		                    Project project = null;
		                    Array projects = this.dteObj.GetType().InvokeMember("ActiveSolutionProjects", BindingFlags.GetProperty, null, this.dteObj, null) as Array;
		                    if (projects.Length == 0) {
			                    return;
		                    }
		                    project = projects.GetValue(0) as Project;
                    		
                            bool found = false;
                            ArrayList list = new ArrayList();
                            string parentName = (e.Component as ADXExcelParameterDescriptor).Collection.Owner.FunctionName;
                            GetExcelFunctionNames(project.ProjectItems, typeof(ADXXLLAdditionalModule), parentName, list);
                            for (int i = 0; i < list.Count; i++) {
                                if (Utilities.CompareADXStrings((string)list[i], parameterName, false)) {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found) {
                                throw new ApplicationException("A parameter with the '" + 
                                    parameterName + "' name doesn't exist "
                                    + "in the '" + parentName + "' function.");
                            }
                            ADXExcelFunctionDescriptor functionDescriptor = (e.Component as ADXExcelParameterDescriptor).Collection.Owner;
                            ADXExcelParameterDescriptor parameterDescriptor;
                            for (int i = 0; i < functionDescriptor.ParameterDescriptors.Count; i++) {
                                parameterDescriptor = functionDescriptor.ParameterDescriptors[i];
                                if (Utilities.CompareADXStrings(parameterDescriptor.ParameterName, parameterName, false)) {
                                    throw new ApplicationException("A parameter with the '" +
                                        parameterName + "' name was "
                                        + "already added to the collection.");
                                }
                            }
                        }
                    } finally {
                        if (uiEditor != null) {
                            uiEditor.NewValue = string.Empty;
                        }
                        if (converter != null) {
                            converter.NewValue = string.Empty;
                        }
                    }
                }
            }
		}
        protected void OnVerbExcelFunctionCategory(object sender, EventArgs e) {
            IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host != null) {
                Type tp = host.GetType("ObroVik.MSO.ADXExcelFunctionCategory");
                if (tp != null) {
                    using (DesignerTransaction transaction = 
                        host.CreateTransaction("Creating a new "
                        + "ObroVik.MSO.ADXExcelFunctionCategory...")) {
                        IComponent component = host.CreateComponent(tp);
                        transaction.Commit();
                        ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
                        if (selectionService != null) {
                            selectionService.SetSelectedComponents(new IComponent[] {component});
                        }
                        (component as ADXExcelFunctionCategory).CategoryName = component.Site.Name;
                    }
                }
            }
		}
		private void OnVerbHelpPanel(object sender, EventArgs e) {
			if (this.visualDesigner != null) {
				this.visualDesigner.IsHelpPanelVisible = !this.visualDesigner.IsHelpPanelVisible;
			}
		}
		SortedList IHelpPanel.GetVerbs() {
			return this.helpVerbs;
		}
		void IHelpPanel.VisibleChanged(bool visible) {
			if (this.visualDesigner != null) {
				this.helpPanelVerb.Checked = this.visualDesigner.IsHelpPanelVisible;
			}
		}
		void IHelpPanel.ExecuteVerb(int index) {
            ProjectItem projectItem = 
                this.GetService(typeof(ProjectItem)) as ProjectItem;
            if (projectItem != null) {
                switch(index) {
                    case 0:
                        if(projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "bc357554-3b8c-4e8c-acea-9dc14b20380e", "office");
                        else
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "AdxNetXLLAddinSample", "office");
                        break;
                    case 1:
                        if(projectItem.DTE.Version == "11.0" || projectItem.DTE.Version == "12.0")
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
                        else
                            Utilities.StartHelpProcess(projectItem.DTE.Version, "AdxNetDeployment", "office");
                        break;
                    case 2:
                        Utilities.StartHelpProcess(projectItem.DTE.Version, "http://www.vendor.example/learning-center/office-net.php", "office");
                        break;
                    case 3:
                        Utilities.StartHelpProcess(projectItem.DTE.Version, "http://www.vendor.example/in-place.php?product=adx-net&link=forum", "office");
                        break;
                }
            }
		}
        public void OnVerbAbout(object sender, EventArgs e) {
            About about = new About();
            if (about != null) {
                about.Status = "Registered";
                about.ShowDialog(new MainWindow(this.GetHWND()));
                about.Dispose();
            }
        }
		protected virtual void ComponentPropertyChanged(object sender, ComponentChangedEventArgs e) {
		}
		protected virtual void ComponentRemoving(object sender, ComponentEventArgs e) {
		}
		protected virtual void ComponentAdding(object sender, ComponentEventArgs e) {
		}
		protected virtual void ComponentAdded(object sender, ComponentEventArgs e) {
		}
		protected override void Dispose(bool disposing) {
			if (disposing) {
                this.DisconnectEditCommands();
                if (this.visualDesigner != null) {
                    this.visualDesigner.Dispose();
                    this.visualDesigner = null;
                }
                if (this.iComponentChangeService != null) {
                    this.iComponentChangeService.ComponentChanged -= new ComponentChangedEventHandler(ComponentPropertyChanged);
                    this.iComponentChangeService.ComponentChanging -= new ComponentChangingEventHandler(ComponentPropertyChanging);
                    this.iComponentChangeService.ComponentAdding -= new ComponentEventHandler(ComponentAdding);
                    this.iComponentChangeService.ComponentAdded -= new ComponentEventHandler(ComponentAdded);
                    this.iComponentChangeService.ComponentRemoving -= new ComponentEventHandler(ComponentRemoving);
                }
            }
            base.Dispose(disposing);
		}
	}
	#endregion
}
