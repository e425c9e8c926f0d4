// Stand-in for Office's COM add-in list (Microsoft.Office.Core.COMAddIns / COMAddIn) and for the part
// COM plays when Office creates an add-in or a task-pane control by its ProgID (ComActivator). The list
// is read from the registry keys through which Office finds add-ins
// (Software\Microsoft\Office\<App>\AddIns\<ProgID>); connecting an add-in makes the calls Office makes:
// IDTExtensibility2.OnConnection, ICustomTaskPaneConsumer.CTPFactoryAvailable,
// IRibbonExtensibility.GetCustomUI, OnAddInsUpdate, OnStartupComplete and the ribbon's onLoad callback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Extensibility;
using Microsoft.Win32;

namespace Microsoft.Office.Core
{
	/// <summary>Creates an object from its ProgID as COM would: a loaded type carrying that ProgID, or the
	/// managed class registered for it under Software\Classes (ProgID\CLSID, then CLSID\{..}\InprocServer32).</summary>
	public static class ComActivator
	{
		public static object CreateObject(string progId)
		{
			Type t = FindType(progId);
			if (t == null)
				throw new COMException("Invalid class string: " + progId, unchecked((int)0x800401F3));
			return Activator.CreateInstance(t);
		}

		public static Type FindType(string progId)
		{
			if (string.IsNullOrEmpty(progId))
				return null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t == null || !t.IsClass || t.IsAbstract)
						continue;
					ProgIdAttribute p = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute), false);
					if ((p != null && string.Equals(p.Value, progId, StringComparison.OrdinalIgnoreCase)) ||
						(p == null && string.Equals(t.FullName, progId, StringComparison.OrdinalIgnoreCase)))
						return t;
				}
			}
			return FindRegisteredType(progId);
		}

		private static Type FindRegisteredType(string progId)
		{
			foreach (RegistryKey root in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
			{
				using (RegistryKey classes = root.OpenSubKey(@"Software\Classes"))
				{
					if (classes == null)
						continue;
					string clsid = null;
					using (RegistryKey k = classes.OpenSubKey(progId + @"\CLSID"))
						if (k != null)
							clsid = k.GetValue("") as string;
					if (string.IsNullOrEmpty(clsid))
						continue;
					using (RegistryKey server = classes.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
					{
						if (server == null)
							continue;
						string className = server.GetValue("Class") as string;
						string assemblyName = server.GetValue("Assembly") as string;
						string codeBase = server.GetValue("CodeBase") as string;
						if (string.IsNullOrEmpty(className) || string.IsNullOrEmpty(assemblyName))
							continue;
						Assembly asm;
						try { asm = Assembly.Load(assemblyName); }
						catch (Exception)
						{
							if (string.IsNullOrEmpty(codeBase))
								throw;
							asm = Assembly.LoadFrom(new Uri(codeBase).LocalPath);
						}
						Type t = asm.GetType(className, false);
						if (t != null)
							return t;
					}
				}
			}
			return null;
		}
	}

	/// <summary>A ribbon control as the host passes it to an add-in's callbacks.</summary>
	public class RibbonControl : IRibbonControl
	{
		public RibbonControl(string id, object context = null, string tag = null)
		{
			Id = id;
			Context = context;
			Tag = tag ?? string.Empty;
		}

		public string Id { get; private set; }
		public object Context { get; private set; }
		public string Tag { get; private set; }
	}

	/// <summary>The host's ribbon as an add-in sees it: it keeps the invalidations it was asked for and tells
	/// the host's window (Invalidated: a control's id, or null for the whole ribbon), which reads them again.</summary>
	public class RibbonUI : IRibbonUI
	{
		private readonly List<string> invalidated = new List<string>();

		public int InvalidateCount { get; private set; }
		public IList<string> InvalidatedControls { get { return invalidated.AsReadOnly(); } }
		public event Action<string> Invalidated;

		public void Invalidate()
		{
			InvalidateCount++;
			if (Invalidated != null) Invalidated(null);
		}

		public void InvalidateControl(string ControlID)
		{
			invalidated.Add(ControlID);
			if (Invalidated != null) Invalidated(ControlID);
		}
	}

	public class COMAddIn
	{
		private readonly COMAddIns owner;
		private bool connected;
		private Array custom = new object[0];

		internal COMAddIn(COMAddIns owner, string progId, string description, int loadBehavior)
		{
			this.owner = owner;
			ProgId = progId;
			Description = description;
			LoadBehavior = loadBehavior;
		}

		public string ProgId { get; private set; }
		public string Description { get; private set; }
		/// <summary>The LoadBehavior value found in the registry (3 = load at startup).</summary>
		public int LoadBehavior { get; private set; }
		public object Object { get; set; }
		/// <summary>The ribbon XML the add-in returned from GetCustomUI, or null.</summary>
		public string RibbonXml { get; private set; }
		/// <summary>The ribbon object passed to the add-in's onLoad callback, or null.</summary>
		public RibbonUI Ribbon { get; private set; }

		public bool Connect
		{
			get { return connected; }
			set
			{
				if (value == connected)
					return;
				if (value)
					DoConnect(ext_ConnectMode.ext_cm_AfterStartup);
				else
					DoDisconnect(ext_DisconnectMode.ext_dm_UserClosed);
			}
		}

		internal void DoConnect(ext_ConnectMode mode)
		{
			object addin = ComActivator.CreateObject(ProgId);
			Object = addin;
			IDTExtensibility2 ext = addin as IDTExtensibility2;
			if (ext == null)
				throw new COMException("The add-in '" + ProgId + "' does not implement IDTExtensibility2.");
			ext.OnConnection(owner.Application, mode, this, ref custom);
			connected = true;
			ICustomTaskPaneConsumer consumer = addin as ICustomTaskPaneConsumer;
			if (consumer != null && owner.TaskPaneFactory != null)
				consumer.CTPFactoryAvailable(owner.TaskPaneFactory);
			IRibbonExtensibility ribbon = addin as IRibbonExtensibility;
			if (ribbon != null && owner.HasRibbon)
				RibbonXml = ribbon.GetCustomUI(owner.RibbonId);
			ext.OnAddInsUpdate(ref custom);
			// Office calls OnStartupComplete only on add-ins it connects while it starts.
			if (mode == ext_ConnectMode.ext_cm_Startup)
				ext.OnStartupComplete(ref custom);
			if (!string.IsNullOrEmpty(RibbonXml))
				LoadRibbon(addin);
		}

		/// <summary>Office calls the customUI element's onLoad callback, by name, when the ribbon is built.</summary>
		private void LoadRibbon(object addin)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(RibbonXml);
			string onLoad = doc.DocumentElement.GetAttribute("onLoad");
			Ribbon = new RibbonUI();
			if (!string.IsNullOrEmpty(onLoad))
				addin.GetType().InvokeMember(onLoad, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
					null, addin, new object[] { Ribbon });
		}

		internal void DoDisconnect(ext_DisconnectMode mode)
		{
			IDTExtensibility2 ext = Object as IDTExtensibility2;
			if (ext != null)
			{
				if (mode == ext_DisconnectMode.ext_dm_HostShutdown)
					ext.OnBeginShutdown(ref custom);
				ext.OnDisconnection(mode, ref custom);
			}
			connected = false;
			Object = null;
		}
	}

	/// <summary>The add-ins registered for one host application.</summary>
	public class COMAddIns : IEnumerable
	{
		private readonly List<COMAddIn> items = new List<COMAddIn>();
		private readonly string appKey;

		public COMAddIns(object application, string appKey, ICTPFactory taskPaneFactory, bool hasRibbon, string ribbonId)
		{
			Application = application;
			this.appKey = appKey;
			TaskPaneFactory = taskPaneFactory;
			HasRibbon = hasRibbon;
			RibbonId = ribbonId;
		}

		public object Application { get; private set; }
		internal ICTPFactory TaskPaneFactory { get; private set; }
		internal bool HasRibbon { get; set; }
		internal string RibbonId { get; private set; }

		public int Count { get { return items.Count; } }

		public COMAddIn Item(object Index)
		{
			if (Index is string)
			{
				foreach (COMAddIn a in items)
					if (string.Equals(a.ProgId, (string)Index, StringComparison.OrdinalIgnoreCase))
						return a;
				throw new COMException("No add-in with the ProgID '" + Index + "' is registered.");
			}
			return items[Convert.ToInt32(Index) - 1];
		}

		/// <summary>Reads the add-ins listed under Software\Microsoft\Office\&lt;App&gt;\AddIns of the current
		/// user and of the machine; add-ins already in the list keep their state.</summary>
		public void Update()
		{
			foreach (RegistryKey root in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
			{
				using (RegistryKey addins = root.OpenSubKey(@"Software\Microsoft\Office\" + appKey + @"\AddIns"))
				{
					if (addins == null)
						continue;
					foreach (string progId in addins.GetSubKeyNames())
					{
						bool known = false;
						foreach (COMAddIn a in items)
							known |= string.Equals(a.ProgId, progId, StringComparison.OrdinalIgnoreCase);
						if (known)
							continue;
						using (RegistryKey k = addins.OpenSubKey(progId))
						{
							string desc = (k.GetValue("FriendlyName") ?? k.GetValue("Description") ?? progId).ToString();
							int load = Convert.ToInt32(k.GetValue("LoadBehavior") ?? 0);
							items.Add(new COMAddIn(this, progId, desc, load));
						}
					}
				}
			}
		}

		/// <summary>What Office does at startup: every add-in whose LoadBehavior asks for loading is connected.</summary>
		public void ConnectStartupAddIns()
		{
			foreach (COMAddIn a in items)
				if ((a.LoadBehavior & 1) == 1 && !a.Connect)
					a.DoConnect(ext_ConnectMode.ext_cm_Startup);
		}

		/// <summary>What Office does when it closes: every connected add-in is told and disconnected.</summary>
		public void ShutdownAll()
		{
			foreach (COMAddIn a in items)
				if (a.Connect)
					a.DoDisconnect(ext_DisconnectMode.ext_dm_HostShutdown);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
