using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using ObroVik.Projects.Common;
using ObroVik.SmartTag;
using Office = Microsoft.Office.Core;

namespace ObroVik.MSO
{
	/// <summary>
	/// The module of a COM add-in. The host connects it through IDTExtensibility2; the module then
	/// builds its ribbon, command bars and task panes from the components of its container and
	/// raises its lifecycle events: AddinInitialize on connection, AddinStartupComplete when the
	/// host has started, AddinBeginShutdown and AddinFinalize when it is unloaded.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), Designer("ObroVik.Design.AddinModuleDesigner, ObroVik.Design.2005", typeof(IRootDesigner))]
	public partial class ADXAddinModule : Component, IDTExtensibility2, Office.ICustomTaskPaneConsumer
	{
		private static ADXAddinModule currentInstance;
		private IContainer container;
		private object hostApplication;
		private Office.ICTPFactory taskPaneFactory;
		private bool startupDone;
		private readonly List<Office.CommandBar> createdBars = new List<Office.CommandBar>();
		private readonly List<Office.CommandBarControl> createdControls = new List<Office.CommandBarControl>();
		private ShortcutFilter shortcutFilter;

		public ADXAddinModule()
		{
			currentInstance = this;
			AddinName = string.Empty;
			Description = string.Empty;
			LoadBehavior = 3;
			TaskPanes = new ADXTaskPanesCollection();
		}

		/// <summary>The module created or connected last.</summary>
		public static ADXAddinModule CurrentInstance
		{
			get { return currentInstance; }
		}

		/// <summary>The host's application object, from connection to disconnection.</summary>
		public object HostApplication
		{
			get { return hostApplication; }
		}

		/// <summary>The connected host, found from its application's Name.</summary>
		public ADXOfficeHostApp HostType
		{
			get
			{
				string name = Convert.ToString(GetProperty(hostApplication, "Name"));
				for (int i = 0; i < ADXConstants.adxOfficeAppKeys.Length; i++)
				{
					string key = ADXConstants.adxOfficeAppKeys[i].Replace("MS ", "");
					if (name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)
						return (ADXOfficeHostApp)(1 << i);
				}
				return ADXOfficeHostApp.ohaUnknown;
			}
		}

		/// <summary>Hosts from version 12 on have a ribbon; older ones show command bars.</summary>
		public bool HostHasRibbon
		{
			get
			{
				string version = Convert.ToString(GetProperty(hostApplication, "Version"));
				double major;
				return double.TryParse(version.Split('.')[0], System.Globalization.NumberStyles.Integer,
					System.Globalization.CultureInfo.InvariantCulture, out major) && major >= 12;
			}
		}

		/// <summary>The name the host lists the add-in under.</summary>
		public string AddinName { get; set; }
		public string Description { get; set; }
		/// <summary>Written to the registry: 3 loads the add-in when the host starts.</summary>
		[Editor("ObroVik.Design.ADXLoadBehaviorEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public int LoadBehavior { get; set; }
		/// <summary>Registers under the machine's keys instead of the current user's.</summary>
		public bool RegisterForAllUsers { get; set; }
		/// <summary>Lets the module's ADXKeyboardShortcut components catch their keys.</summary>
		public bool HandleShortcuts { get; set; }
		/// <summary>The hosts the add-in registers for.</summary>
		[Editor("ObroVik.Design.ADXSupportedAppsEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXOfficeHostApp SupportedApps { get; set; }
		[Editor("ObroVik.Design.ADXTaskPaneCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXTaskPanesCollection TaskPanes { get; private set; }

		public event ADXEvents_EventHandler AddinInitialize;
		public event ADXEvents_EventHandler AddinStartupComplete;
		public event ADXEvents_EventHandler AddinBeginShutdown;
		public event ADXEvents_EventHandler AddinFinalize;
		public event ADXRibbonLoaded_EventHandler OnRibbonLoaded;
		public event ADXError_EventHandler OnError;

		/// <summary>The container of the module's components; a derived module returns its own.</summary>
		public virtual IContainer GetContainer()
		{
			return container ?? (container = new Container());
		}

		public string GetProgID()
		{
			return Utilities.GetProgID(GetType());
		}

		internal IEnumerable<IComponent> Components()
		{
			IContainer c = GetContainer();
			if (c == null)
				yield break;
			foreach (IComponent component in c.Components)
				yield return component;
		}

		private bool Supports(ADXOfficeHostApp apps)
		{
			return apps == ADXOfficeHostApp.ohaUnknown || (apps & HostType) != 0;
		}

		internal static object GetProperty(object target, string name)
		{
			if (target == null)
				return null;
			PropertyInfo p = target.GetType().GetProperty(name);
			return p == null ? null : p.GetValue(target, null);
		}

		/// <summary>Raises OnError; an error no handler marks as handled is traced.</summary>
		internal void DoError(Exception e)
		{
			ADXErrorEventArgs args = new ADXErrorEventArgs(e);
			if (OnError != null)
				OnError(args);
			if (!args.Handled)
				Trace.TraceError("{0}: {1}", GetType().FullName, e);
		}

		#region IDTExtensibility2
		public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
		{
			hostApplication = Application;
			currentInstance = this;
			foreach (IComponent c in Components())
				if (c is ADXBaseAppEvents)
					((ADXBaseAppEvents)c).ConnectTo(this, Application);
			if (AddinInitialize != null)
				AddinInitialize(this, EventArgs.Empty);
			// A host that connects the add-in after its own start never calls OnStartupComplete.
			if (ConnectMode != ext_ConnectMode.ext_cm_Startup)
				DoStartupComplete();
		}

		public void OnAddInsUpdate(ref Array custom)
		{
		}

		public void OnStartupComplete(ref Array custom)
		{
			DoStartupComplete();
		}

		private void DoStartupComplete()
		{
			if (startupDone)
				return;
			startupDone = true;
			if (!HostHasRibbon)
				CreateCommandBars();
			CreateTaskPanes();
			if (HandleShortcuts)
			{
				shortcutFilter = new ShortcutFilter(this);
				System.Windows.Forms.Application.AddMessageFilter(shortcutFilter);
			}
			if (AddinStartupComplete != null)
				AddinStartupComplete(this, EventArgs.Empty);
		}

		public void OnBeginShutdown(ref Array custom)
		{
			if (AddinBeginShutdown != null)
				AddinBeginShutdown(this, EventArgs.Empty);
		}

		public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
		{
			if (AddinFinalize != null)
				AddinFinalize(this, EventArgs.Empty);
			if (shortcutFilter != null)
			{
				System.Windows.Forms.Application.RemoveMessageFilter(shortcutFilter);
				shortcutFilter = null;
			}
			UninstallControls();
			foreach (ADXTaskPane pane in TaskPanes)
				pane.Delete();
			foreach (IComponent c in Components())
				if (c is ADXBaseAppEvents)
					((ADXBaseAppEvents)c).Disconnect();
			hostRibbon = null;
			hostApplication = null;
			startupDone = false;
		}
		#endregion

		#region Task panes
		public void CTPFactoryAvailable(Office.ICTPFactory CTPFactoryInst)
		{
			taskPaneFactory = CTPFactoryInst;
		}

		/// <summary>Asks the host's factory for each task pane of this host; a pane that can't be made is reported through OnError.</summary>
		private void CreateTaskPanes()
		{
			if (taskPaneFactory == null)
				return;
			object window = null;
			try
			{
				window = GetProperty(hostApplication, "ActiveWindow");
			}
			catch (TargetInvocationException)
			{
			}
			foreach (ADXTaskPane pane in TaskPanes)
			{
				if (!Supports(pane.SupportedApps))
					continue;
				try
				{
					pane.Create(taskPaneFactory, window);
				}
				catch (Exception ex)
				{
					DoError(ex);
				}
			}
		}
		#endregion

		#region Command bars
		/// <summary>Builds the module's command bars and menus in the host's CommandBars.</summary>
		private void CreateCommandBars()
		{
			Office.CommandBars bars = GetProperty(hostApplication, "CommandBars") as Office.CommandBars;
			if (bars == null)
				return;
			foreach (IComponent c in Components())
			{
				ADXCommandBar bar = c as ADXCommandBar;
				if (bar == null || !Supports(bar.SupportedApps))
					continue;
				if (bar is ADXOlInspectorCommandBar && HostType != ADXOfficeHostApp.ohaOutlook)
					continue;
				try
				{
					Office.CommandBar target;
					if (bar is ADXMainMenu)
						target = bars.ActiveMenuBar;
					else
					{
						target = bars.Add(bar.CommandBarName, Office.MsoBarPosition.msoBarTop, false, bar.Temporary);
						target.Visible = bar.Visible;
						createdBars.Add(target);
					}
					bar.HostBar = target;
					AddControls(target.Controls, bar.Controls);
				}
				catch (Exception ex)
				{
					DoError(ex);
				}
			}
		}

		private void AddControls(Office.CommandBarControls hostControls, ADXBaseControlCollection controls)
		{
			foreach (ADXCommandBarControl control in controls)
			{
				ADXCommandBarPopup popup = control as ADXCommandBarPopup;
				Office.MsoControlType type = popup != null ? Office.MsoControlType.msoControlPopup : Office.MsoControlType.msoControlButton;
				Office.CommandBarControl host = hostControls.Add(type, Missing.Value, Missing.Value, Missing.Value, control.Temporary);
				createdControls.Add(host);
				control.Attach(host);
				if (popup != null)
					AddControls(((Office.CommandBarPopup)host).Controls, popup.Controls);
			}
		}

		/// <summary>Removes the command bars and controls the module added to the host.</summary>
		public virtual void UninstallControls()
		{
			foreach (IComponent c in Components())
				if (c is ADXCommandBar)
					((ADXCommandBar)c).Detach();
			for (int i = createdControls.Count - 1; i >= 0; i--)
			{
				try { createdControls[i].Delete(); }
				catch (Exception ex) { DoError(ex); }
			}
			createdControls.Clear();
			foreach (Office.CommandBar bar in createdBars)
			{
				try { bar.Delete(); }
				catch (Exception ex) { DoError(ex); }
			}
			createdBars.Clear();
		}
		#endregion

		#region Keyboard shortcuts
		/// <summary>Runs the action of the enabled shortcut for these keys; true when one was found.</summary>
		internal bool ProcessShortcut(Keys keyData)
		{
			foreach (IComponent c in Components())
			{
				ADXKeyboardShortcut s = c as ADXKeyboardShortcut;
				if (s != null && s.Enabled && s.ShortcutKeys == keyData && keyData != Keys.None)
				{
					s.DoAction();
					return true;
				}
			}
			return false;
		}

		private sealed class ShortcutFilter : IMessageFilter
		{
			private const int WM_KEYDOWN = 0x0100;
			private const int WM_SYSKEYDOWN = 0x0104;
			private readonly ADXAddinModule module;

			internal ShortcutFilter(ADXAddinModule module)
			{
				this.module = module;
			}

			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
					return false;
				Keys key = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
				return module.ProcessShortcut(key);
			}
		}
		#endregion

		#region Registration
		/// <summary>MapPoint and Visio keys live directly under Software\Microsoft, all other hosts under Software\Microsoft\Office.</summary>
		private static string GetRegKey(int host, string progId)
		{
			int i = Utilities.IndexOfApp(host);
			if (host == (int)ADXOfficeHostApp.ohaMapPoint || host == (int)ADXOfficeHostApp.ohaVisio)
				return string.Format(@"Software\Microsoft\{0}\AddIns\{1}", ADXConstants.adxOfficeAppKeys[i], progId);
			return string.Format(@"Software\Microsoft\Office\{0}\AddIns\{1}", ADXConstants.adxOfficeAppKeys[i], progId);
		}

		/// <summary>
		/// Registers the module class t so that its hosts find it: the COM class (ProgID, CLSID and
		/// InprocServer32 under Software\Classes) and, for each host in SupportedApps, the key
		/// Software\Microsoft\Office\&lt;Host&gt;\AddIns\&lt;ProgID&gt; with FriendlyName, Description
		/// and LoadBehavior. Keys go to the current user, or to the machine with RegisterForAllUsers.
		/// </summary>
		public static void ADXRegister(Type t)
		{
			ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t);
			try
			{
				string progId = Utilities.GetProgID(t);
				bool wow64 = true;
				bool twoViews = Utilities.CheckSystemWow64Support(ref wow64);
				ADXTargetRegistryHive hive = wow64 ? ADXTargetRegistryHive.trh32Bits : ADXTargetRegistryHive.trh64Bits;
				for (int pass = twoViews ? 2 : 1; pass > 0; pass--)
				{
					Utilities.Instance.RegisterType(t, true, module.RegisterForAllUsers, hive, false);
					using (ADXRegistryKey root = OpenRoot(module.RegisterForAllUsers, hive))
					{
						for (int i = 1; i <= 1024; i *= 2)
						{
							if (((int)module.SupportedApps & i) != i)
								continue;
							using (ADXRegistryKey k = root.CreateSubKey(GetRegKey(i, progId)))
							{
								k.SetValue("FriendlyName", string.IsNullOrEmpty(module.AddinName) ? t.Name : module.AddinName);
								k.SetValue("Description", string.IsNullOrEmpty(module.Description) ? t.Name : module.Description);
								k.SetValue("LoadBehavior", module.LoadBehavior);
								k.SetValue("CommandLineSafe", 0);
							}
						}
					}
					hive = hive == ADXTargetRegistryHive.trh32Bits ? ADXTargetRegistryHive.trh64Bits : ADXTargetRegistryHive.trh32Bits;
				}
			}
			finally
			{
				module.Dispose();
			}
		}

		/// <summary>Removes what ADXRegister wrote, for every host, and the module's controls.</summary>
		public static void ADXUnregister(Type t)
		{
			ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t);
			try
			{
				string progId = Utilities.GetProgID(t);
				bool wow64 = true;
				bool twoViews = Utilities.CheckSystemWow64Support(ref wow64);
				ADXTargetRegistryHive hive = wow64 ? ADXTargetRegistryHive.trh32Bits : ADXTargetRegistryHive.trh64Bits;
				for (int pass = twoViews ? 2 : 1; pass > 0; pass--)
				{
					foreach (bool perMachine in module.RegisterForAllUsers ? new[] { false, true } : new[] { false })
					{
						using (ADXRegistryKey root = OpenRoot(perMachine, hive))
							for (int i = 1; i <= 1024; i *= 2)
								using (ADXRegistryKey parent = root.OpenSubKey(GetRegKey(i, string.Empty).TrimEnd('\\'), true))
									if (parent != null)
										parent.DeleteSubKey(progId, true);
						Utilities.Instance.UnregisterType(t, perMachine, hive, false, true);
					}
					hive = hive == ADXTargetRegistryHive.trh32Bits ? ADXTargetRegistryHive.trh64Bits : ADXTargetRegistryHive.trh32Bits;
				}
				module.UninstallControls();
			}
			finally
			{
				module.Dispose();
			}
		}

		private static ADXRegistryKey OpenRoot(bool perMachine, ADXTargetRegistryHive hive)
		{
			if (perMachine)
				return hive == ADXTargetRegistryHive.trh64Bits ? ADXRegistry.LocalMachine64 : ADXRegistry.LocalMachine32;
			return hive == ADXTargetRegistryHive.trh64Bits ? ADXRegistry.CurrentUser64 : ADXRegistry.CurrentUser32;
		}

		public static void AddinRegister(Type t)
		{
			ADXRegister(t);
		}

		public static void AddinUnregister(Type t)
		{
			ADXUnregister(t);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (currentInstance == this)
					currentInstance = null;
				IContainer components = GetContainer();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
