using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using ObroVik.RTD;
using ObroVik.Projects.Common;

namespace ObroVik.Design
{
    [ComVisible(false)]
    public partial class ADXRTDServerModuleDesigner : System.Windows.Forms.Design.ComponentDocumentDesigner, 
        IRootDesigner, IHelpPanel
    {
        private ADXRTDServerModule instance;
        private IComponentChangeService iComponentChangeService = null;
        private DesignerVerbCollection verbCollection = null;
        private object dteObj = null;
        [DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetForegroundWindow();

        static IOleServiceProvider VSOLEServises = null;
        private VisualDesigner visualDesigner = null;

        private ObroVik.Projects.Common.Registrator regHelper;
        private bool validProject = false;

        private EnvDTE.Project project = null;
        private EnvDTE.CommandEvents cutEvent;
        private EnvDTE.CommandEvents copyEvent;
        private EnvDTE.CommandEvents pasteEvent;
        private EnvDTE.CommandEvents deleteEvent;

        private SortedList helpVerbs = new SortedList();
        private DesignerVerb helpPanelVerb;

        private bool trialPeriodExpired = false;
        private VSHostEdition hostEdition = VSHostEdition.FullVersion;
        private bool wizardBusy = false;

        private enum VSHostEdition
        {
            FullVersion,
            VCSharpExpress,
            VBExpress,
            DesktopExpress
        }

        public ADXRTDServerModuleDesigner()
        {
        }

        public object DTEObj
        {
            get { return dteObj; }
        }

        private void GetDTE()
        {
            this.dteObj = null;
            EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
            if (pi != null)
            {
                this.dteObj = pi.DTE;
            }
        }

        private int GetHWND()
        {
            this.GetDTE();
            if (this.dteObj is EnvDTE.DTE)
            {
                return (this.dteObj as EnvDTE.DTE).MainWindow.HWnd.ToInt32();
            }
            return 0;
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                if (project == null)
                {
                    EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
                    if (pi != null)
                    {
                        if (pi.DTE.Edition == "C# Express")
                            hostEdition = VSHostEdition.VCSharpExpress;
                        else if (pi.DTE.Edition == "VB Express")
                            hostEdition = VSHostEdition.VBExpress;
                        else if (pi.DTE.Edition == "Desktop Express")
                            hostEdition = VSHostEdition.DesktopExpress;

                        project = pi.ContainingProject;
                        string projFolder = Path.GetDirectoryName(project.FullName);
                        if (Directory.Exists(Path.Combine(projFolder, "Loader")))
                        {
                            validProject = true;
                        }
                    }
                }
                if (verbCollection == null)
                {
                    int reg_count = 4;
                    int unreg_count = 0;
                    if (hostEdition == VSHostEdition.VBExpress || hostEdition == VSHostEdition.VCSharpExpress || hostEdition == VSHostEdition.DesktopExpress)
                    {
                        unreg_count = 3;
                    }
                    DesignerVerb[] verbs = new DesignerVerb[reg_count + unreg_count];
                    if (unreg_count > 0)
                    {
                        verbs[0] = new DesignerVerb("Register ADX Project", new EventHandler(this.OnVerbRegister));
                        verbs[0].Enabled = (validProject && !trialPeriodExpired);
                        verbs[1] = new DesignerVerb("Unregister ADX Project", new EventHandler(this.OnVerbUnregister));
                        verbs[1].Enabled = validProject;
                        verbs[2] = new DesignerVerb("Publish ADX Project", new EventHandler(this.OnVerbPublish));
                        verbs[2].Enabled = (validProject && !trialPeriodExpired);
                    }
                    verbs[unreg_count] = new DesignerVerb("Add RTD Topic", new EventHandler(this.OnVerbAddTopic));
                    helpPanelVerb = new DesignerVerb("Help Panel", new EventHandler(this.OnVerbHelpPanel));
                    verbs[unreg_count + 1] = helpPanelVerb;
                    verbs[unreg_count + 2] = new DesignerVerb("Host Configuration", new EventHandler(this.OnVerbHostConfig));
                    verbs[unreg_count + 3] = new DesignerVerb("About...", new EventHandler(this.OnVerbAbout));
                    verbCollection = new DesignerVerbCollection(verbs);
                }
                return verbCollection;
            }
        }

        private bool IsModuleSelected()
        {
            EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
            if (pi != null)
            {
                try
                {
                    EnvDTE.DTE dte = pi.DTE;
                    if (dte != null)
                    {
                        EnvDTE.Window window = null;
                        try
                        {
                            window = dte.ActiveWindow;
                        }
                        catch
                        {
                        }
                        if (window != null)
                        {
                            IDesignerHost activeView = null;
                            try
                            {
                                activeView = window.Object as IDesignerHost;
                            }
                            catch { }
                            if (activeView != null)
                            {
                                IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                                if (host.RootComponent.Equals(activeView.RootComponent))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch {}
            }
            return false;
        }

        private void CutBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut,
            ref bool CancelDefault)
        {
            if (IsModuleSelected() && (visualDesigner != null))
            {
                visualDesigner.CutBeforeExecute(ref CancelDefault);
            }
        }

        private void CopyBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut,
            ref bool CancelDefault)
        {
            if (IsModuleSelected() && (visualDesigner != null))
            {
                visualDesigner.CopyBeforeExecute(ref CancelDefault);
            }
        }

        private void PasteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut,
            ref bool CancelDefault)
        {
            if (IsModuleSelected() && (visualDesigner != null))
            {
                visualDesigner.PasteBeforeExecute(ref CancelDefault);
            }
        }

        private void DeleteBeforeExecute(string Guid, int ID, object CustomIn, object CustomOut,
            ref bool CancelDefault)
        {
            if (IsModuleSelected() && (visualDesigner != null))
            {
                visualDesigner.DeleteBeforeExecute(ref CancelDefault);
            }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            if (hostEdition == VSHostEdition.VBExpress || hostEdition == VSHostEdition.VCSharpExpress || hostEdition == VSHostEdition.DesktopExpress)
            {
                regHelper = new ObroVik.Projects.Common.Registrator(true);
                regHelper.BusyCallback = new ObroVik.Projects.Common.RegistratorCallback_Delegate(RegistratorCallback);
            }
            if (VSOLEServises == null)
                VSOLEServises = this.GetService(typeof(IOleServiceProvider)) as IOleServiceProvider;
            instance = component as ADXRTDServerModule;
            iComponentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            if (iComponentChangeService != null)
            {
                iComponentChangeService.ComponentAdding += new ComponentEventHandler(ComponentAdding);
            }
            if (IsEmbeddedDesignerEnabled() && VSOLEServises != null)
            {
                try
                {
                    helpVerbs[0] = "Getting Started";
                    helpVerbs[1] = "Deployment";
                    helpVerbs[2] = "Learning Center";
                    helpVerbs[3] = "ObroVik Forums";
                    visualDesigner = new VisualDesigner(VSOLEServises);
                    visualDesigner.Initialize(this, this.Control, (IDesignerHost)this.GetService(typeof(IDesignerHost)), "RTDModule", false, false);
                    ConnectToEditCommands();
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(new MainWindow(this.GetHWND()), ex.Message, "ObroVik for Microsoft Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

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
                get { return new IntPtr(this.handle); }
            }

            #endregion
        }

        ViewTechnology[] IRootDesigner.SupportedTechnologies
        {
            get
            {
                ViewTechnology[] vt = new ViewTechnology[1];
                vt[0] = ViewTechnology.Default;
                return vt;
            }
        }

        object IRootDesigner.GetView(ViewTechnology technology)
        {
            if(visualDesigner != null)
                return visualDesigner.View;
            else
                return this.Control;
        }

        private bool IsEmbeddedDesignerEnabled()
        {
            using (ObroVik.Projects.Common.ADXRegistry regulator = ObroVik.Projects.Common.ADXRegistry.CurrentUser.OpenKey(
              "SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\", false))
            {
                if (regulator.CurrentKey != null)
                {
                    return ((int)regulator.CurrentKey.GetValue("EmbeddedDesignerEnabled", 1) == 1);
                }
            }
            return true;
        }

        public bool QueryCommandStatus(uint commandId)
        {
            if (visualDesigner != null)
            {
                helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
            }
            return false;
        }

        public void VerbCommandExecute(uint commandId)
        {
        }

        private void OnVerbAddTopic(object sender, EventArgs e)
        {
            IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host != null)
            {
                Type type = host.GetType("ObroVik.RTD.ADXRTDTopic");
                if (type != null)
                {
                    using (DesignerTransaction designerTransaction = host.CreateTransaction("Creating new ObroVik.RTD.ADXRTDTopic..."))
                    {
                        IComponent component = host.CreateComponent(type);
                        designerTransaction.Commit();
                        ISelectionService selSvc = this.GetService(typeof(ISelectionService)) as ISelectionService;
                        if (selSvc != null) selSvc.SetSelectedComponents(new IComponent[] { component });
                    }
                }
            }
        }

        public void OnVerbAbout(object sender, EventArgs e)
        {
            About frmAbout = new About();
            if (frmAbout != null)
            {
                frmAbout.Status = "Registered";

                frmAbout.ShowDialog(new MainWindow(this.GetHWND()));
                frmAbout.Dispose();
            }
        }

        public string GetProjectFolder()
        {
            try
            {
                this.GetDTE();
                if (this.DTEObj == null)
                {
                    throw new ApplicationException("Error: The active process of Visual Studio is not found.");
                }

                EnvDTE.Project project = null;
                Array projects = this.DTEObj.GetType().InvokeMember("ActiveSolutionProjects",
                    BindingFlags.GetProperty, null, this.DTEObj, null) as Array;
                if (projects.Length == 0) return string.Empty;

                project = projects.GetValue(0) as EnvDTE.Project;
                string fileName = project.FileName;
                string dir = Path.GetDirectoryName(fileName);

                return dir;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return string.Empty;
        }

        private void OnVerbHostConfig(object sender, EventArgs e)
        {
            HostConfig.RunHostConfig((IDesignerHost)this.GetService(typeof(IDesignerHost)), new MainWindow(this.GetHWND()));
        }
    
        private void OnVerbHelpPanel(object sender, EventArgs e)
        {
            if (visualDesigner != null)
            {
                visualDesigner.IsHelpPanelVisible = !visualDesigner.IsHelpPanelVisible;
            }
        }
#region IHelpPanel Member
        SortedList IHelpPanel.GetVerbs()
        {
            return this.helpVerbs;
        }

        void IHelpPanel.VisibleChanged(bool visible)
        {
            if (visualDesigner != null)
            {
                helpPanelVerb.Checked = visualDesigner.IsHelpPanelVisible;
            }
        }

        void IHelpPanel.ExecuteVerb(int index)
        {
            EnvDTE.ProjectItem pi = this.GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem;
            if (pi != null)
            {
                switch (index)
                {
                    case 0:
                        if (pi.DTE.Version == "11.0" || pi.DTE.Version == "12.0")
                        {
                            ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                                "cbaf4a52-daa1-4e2b-acc6-e04dc562ee49", "office");
                        }
                        else
                        {
                            ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                                  "AdxNetRtdServerSample", "office");
                        }
                        break;
                    case 1:
                        if (pi.DTE.Version == "11.0" || pi.DTE.Version == "12.0")
                        {
                            ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                                "4b033ade-a33b-4fd3-b0ab-f139a0b79973", "office");
                        }
                        else
                        {
                            ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                                  "AdxNetDeployment", "office");
                        }
                        break;
                    case 2:
                        ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                            "http://www.vendor.example/learning-center/office-net.php", "office");
                        break;
                    case 3:
                        ObroVik.Projects.Common.Utilities.StartHelpProcess(pi.DTE.Version,
                            "http://www.vendor.example/in-place.php?product=net&link=forum", "office");
                        break;
                }
            }
        }
#endregion
        private void RegistratorCallback(bool busy)
        {
            wizardBusy = busy;
        }
        
        private void OnVerbRegister(object sender, EventArgs e)
        {
            if (wizardBusy) return;
            if (regHelper != null)
            {
                regHelper.DisconnectProject();
                if (!regHelper.Connected)
                {
                    regHelper.ConnectToProject(project,
                        ObroVik.Projects.Common.ADXRuntimeType.Office);
                }
                if (regHelper.Connected)
                {
                    regHelper.RegisterADXProject();
                }
            }
        }

        private void OnVerbUnregister(object sender, EventArgs e)
        {
            if (wizardBusy) return;
            if (regHelper != null)
            {
                regHelper.DisconnectProject();
                if (!regHelper.Connected)
                {
                    regHelper.ConnectToProject(project,
                        ObroVik.Projects.Common.ADXRuntimeType.Office);
                }
                if (regHelper.Connected)
                {
                    regHelper.UnregisterADXProject();
                }
            }
        }

        private string GetVSVersion(EnvDTE.DTE dte)
        {
            string registryRoot = dte.RegistryRoot;
            return Path.GetFileName(registryRoot);
        }

        private int GetMajorVSVersion(EnvDTE.DTE dte)
        {
            try
            {
                string ver = GetVSVersion(dte);
                string[] mayorVersion = ver.Split('.');
                if (mayorVersion.Length > 0)
                {
                    return Convert.ToInt32(mayorVersion[0]);
                }
            }
            catch (System.Exception)
            {
            	//Do nothing
            }
            return 10;
        }       

        private void OnVerbPublish(object sender, EventArgs e)
        {
                ObroVik.Projects.Common.Utilities.ToUpperADXString(this.project.Kind);
                EnvDTE.SolutionBuild build = this.project.DTE.Solution.SolutionBuild;

                string primaryOutput = ObroVik.Projects.Common.Registrator.GetPrimaryOutput(project);
                if (File.Exists(primaryOutput))
                {
                  
                    System.Windows.Forms.Form theForm = null;
                    try
                    {
                        int supportedApps = 0;
                        string version = string.Empty;
                        string webPath = string.Empty;
                        string imageRuntimeVersion = string.Empty;
                        string publicToken = string.Empty;
                        string culture = string.Empty;
                        string dependencies = string.Empty;
                        string appTitle = string.Empty;
                        string pub = string.Empty;
                        ObroVik.Projects.Common.Utilities.ExamineAssembly(false, primaryOutput, this.project.DTE.MainWindow.HWnd, 
                            ref webPath, ref version, ref publicToken, ref culture,
                            ref dependencies, ref appTitle, ref pub, ref supportedApps, ref imageRuntimeVersion);

                        Type type = Type.GetTypeFromProgID("ObroVik.Projects.Common.WebPublicationForm", true);
                        theForm = Activator.CreateInstance(type, new object[] { new System.IntPtr(this.project.DTE.MainWindow.HWnd.ToInt32()) }) as System.Windows.Forms.Form;
                        if (theForm != null)
                        {
                            uint framework = 0;
                            if (this.GetMajorVSVersion(this.project.DTE) >= 10)
                            {
                                try
                                {
                                    EnvDTE.Property p = this.project.Properties.Item("TargetFramework");
                                    framework = Convert.ToUInt32(p.Value);
                                }
                                catch
                                {
                                    //do nothing
                                }
                            }

                            this.SetProperty("Package", theForm, null);
                            this.SetProperty("VSOLEServises", theForm, VSOLEServises);
                            this.SetProperty("TargetFramework", theForm, framework);
                            this.SetProperty("ImageRuntimeVersion", theForm, imageRuntimeVersion);
                            this.SetProperty("Processor", theForm, "x86");
                            this.SetProperty("Culture", theForm, culture);
                            this.SetProperty("PublicToken", theForm, string.Empty);
                            this.SetProperty("ClickOnceVersion", theForm, version);
                            this.SetProperty("SupportedApps", theForm, supportedApps);
                            this.SetProperty("ApplicationManifest", theForm, Path.GetFileNameWithoutExtension(primaryOutput));
                            this.SetProperty("DeploymentManifest", theForm, Path.GetFileNameWithoutExtension(primaryOutput).ToLower());
                            this.SetProperty("Dependencies", theForm, dependencies);
                            this.SetProperty("ApplicationName", theForm, appTitle);
                            this.SetProperty("Publisher", theForm, pub);
                            this.SetProperty("DTEVersion", theForm, this.project.DTE.Version);
                            this.InvokeMethod("LoadData", theForm, this.project, primaryOutput);
                            theForm.ShowDialog(new MainWindow(this.project.DTE.MainWindow.HWnd.ToInt32()));
                        }
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(new MainWindow(this.project.DTE.MainWindow.HWnd.ToInt32()), ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (theForm != null)
                        {
                            theForm.Dispose();
                        }
                    }   
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(new MainWindow(this.project.DTE.MainWindow.HWnd.ToInt32()), "The project is not built.", "ObroVik for Office and .NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
        }
        
        private void SetProperty(string name, object obj, object value)
        {
            PropertyInfo pinfo = (PropertyInfo)obj.GetType().GetProperty(name);
            if (pinfo != null)
            {
                pinfo.SetValue(obj, value, null);
            }
        }

        private void InvokeMethod(string name, object obj, object value1, object value2)
        {
            MethodInfo minfo = (MethodInfo)obj.GetType().GetMethod(name);
            if (minfo != null)
            {
                minfo.Invoke(obj, new System.Object[] { value1, value2 });
            }
        }

        private void ComponentAdding(object sender, ComponentEventArgs e)
        {
            if (e.Component is System.Windows.Forms.Control)
            {
                throw new System.Exception("Non ADX components cannot be added.");

            }
        }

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
                    iComponentChangeService.ComponentAdding -= new ComponentEventHandler(ComponentAdding);
                }
                if (regHelper != null)
                {
                    regHelper.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
