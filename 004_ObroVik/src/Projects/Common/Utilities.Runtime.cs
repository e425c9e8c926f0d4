using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;

namespace ObroVik.Projects.Common
{
	/// <summary>
	/// The framework's shared helpers: string comparison that ignores the culture, the registry
	/// views of the system, and COM registration of managed classes.
	/// </summary>
	internal class Utilities
	{
		private static readonly Utilities instance = new Utilities();

		public static Utilities Instance
		{
			get { return instance; }
		}

		#region Strings
		public static bool IsNullOrEmpty(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>Case-insensitive and culture-independent.</summary>
		public static bool CompareADXStrings(string str1, string str2)
		{
			return CompareADXStrings(str1, str2, true);
		}

		public static bool CompareADXStrings(string str1, string str2, bool ignoreCase)
		{
			return String.Compare(str1, str2, ignoreCase, CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>Ordinal search; -1 when not found.</summary>
		public static int IndexOfADXString(string source, string value)
		{
			return source.IndexOf(value, StringComparison.Ordinal);
		}

		public static int IndexOfADXString(string source, string value, int startIndex)
		{
			return source.IndexOf(value, startIndex, StringComparison.Ordinal);
		}

		/// <summary>The position of a host's bit in ADXOfficeHostApp: 1 (Excel) gives 0, 8 (PowerPoint) gives 3; -1 for no single bit.</summary>
		public static int IndexOfApp(int host)
		{
			for (int i = 0; i < ADXConstants.adxOfficeAppKeys.Length; i++)
				if (host == (1 << i))
					return i;
			return -1;
		}
		#endregion

		#region Platform
		/// <summary>
		/// True when the system keeps two registry views (a 64-bit Windows). isWow64Process is set
		/// to true when this process sees the 32-bit view, so callers start with that one.
		/// </summary>
		public static bool CheckSystemWow64Support(ref bool isWow64Process)
		{
			isWow64Process = !Environment.Is64BitProcess;
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.Is64BitOperatingSystem;
		}

		/// <summary>The log folder named by the loader manifest's logging element, or null.</summary>
		public static string GetLoaderLogPath(string manifestPath)
		{
			try
			{
				if (!System.IO.File.Exists(manifestPath))
					return null;
				XmlDocument doc = new XmlDocument();
				doc.Load(manifestPath);
				XmlElement logging = doc.SelectSingleNode("//logging") as XmlElement;
				if (logging == null)
					return null;
				string path = logging.GetAttribute("logPath");
				return IsNullOrEmpty(path) ? null : Environment.ExpandEnvironmentVariables(path);
			}
			catch (XmlException)
			{
				return null;
			}
		}
		#endregion

		#region COM registration
		/// <summary>
		/// Writes the InprocServer32 key under a CLSID key: the .NET runtime as server and the class,
		/// assembly, runtime version and code base that the runtime loads. The category GUID is
		/// recorded under Implemented Categories. An empty codeBase takes the assembly's own; null
		/// writes none.
		/// </summary>
		public static void SetInprocServer(ADXRegistryKey clsidKey, Type t, string implementedCategory, string codeBase, bool wow64Process)
		{
			using (ADXRegistryKey server = clsidKey.CreateSubKey("InprocServer32"))
			{
				server.SetValue("", "mscoree.dll");
				server.SetValue("ThreadingModel", "Both");
				server.SetValue("Class", t.FullName);
				server.SetValue("Assembly", t.Assembly.FullName);
				server.SetValue("RuntimeVersion", t.Assembly.ImageRuntimeVersion);
				if (codeBase != null)
					server.SetValue("CodeBase", codeBase.Length == 0 ? t.Assembly.CodeBase : codeBase);
			}
			if (!IsNullOrEmpty(implementedCategory))
				using (ADXRegistryKey cat = clsidKey.CreateSubKey(@"Implemented Categories\" + implementedCategory))
				{
				}
		}

		private static ADXRegistryKey OpenRoot(bool perMachine, ADXTargetRegistryHive hive)
		{
			if (perMachine)
				return hive == ADXTargetRegistryHive.trh64Bits ? ADXRegistry.LocalMachine64 : ADXRegistry.LocalMachine32;
			return hive == ADXTargetRegistryHive.trh64Bits ? ADXRegistry.CurrentUser64 : ADXRegistry.CurrentUser32;
		}

		private static string GetGuid(Type t)
		{
			GuidAttribute g = (GuidAttribute)Attribute.GetCustomAttribute(t, typeof(GuidAttribute), false);
			return "{" + (g != null ? new Guid(g.Value) : t.GUID).ToString().ToUpperInvariant() + "}";
		}

		public static string GetProgID(Type t)
		{
			ProgIdAttribute p = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute), false);
			return p != null ? p.Value : t.FullName;
		}

		/// <summary>
		/// Registers a class for COM under Software\Classes of the current user or of the machine:
		/// ProgID\CLSID, CLSID\{guid} with its ProgID and InprocServer32. With callRegisterFunctions
		/// the class's [ComRegisterFunction] methods run afterwards.
		/// </summary>
		public void RegisterType(Type type, bool setCodeBase, bool perMachine, ADXTargetRegistryHive hive, bool callRegisterFunctions)
		{
			string guid = GetGuid(type);
			string progId = GetProgID(type);
			using (ADXRegistryKey root = OpenRoot(perMachine, hive))
			using (ADXRegistryKey classes = root.CreateSubKey(@"Software\Classes"))
			{
				using (ADXRegistryKey k = classes.CreateSubKey(progId))
				{
					k.SetValue("", type.FullName);
					using (ADXRegistryKey c = k.CreateSubKey("CLSID"))
						c.SetValue("", guid);
				}
				using (ADXRegistryKey k = classes.CreateSubKey(@"CLSID\" + guid))
				{
					k.SetValue("", type.FullName);
					using (ADXRegistryKey p = k.CreateSubKey("ProgId"))
						p.SetValue("", progId);
					SetInprocServer(k, type, "{62C8FE65-4EBB-45E7-B440-6E39B2CDBF29}", setCodeBase ? String.Empty : null, hive == ADXTargetRegistryHive.trh32Bits);
				}
			}
			if (callRegisterFunctions)
				CallFunctions(type, typeof(ComRegisterFunctionAttribute));
		}

		/// <summary>Removes what RegisterType wrote, after the class's [ComUnregisterFunction] methods when asked.</summary>
		public void UnregisterType(Type type, bool perMachine, ADXTargetRegistryHive hive, bool callUnregisterFunctions, bool ignoreErrors)
		{
			try
			{
				if (callUnregisterFunctions)
					CallFunctions(type, typeof(ComUnregisterFunctionAttribute));
				using (ADXRegistryKey root = OpenRoot(perMachine, hive))
				using (ADXRegistryKey classes = root.OpenSubKey(@"Software\Classes", true))
				{
					if (classes == null)
						return;
					classes.DeleteSubKey(GetProgID(type), true);
					classes.DeleteSubKey(@"CLSID\" + GetGuid(type), true);
				}
			}
			catch (Exception)
			{
				if (!ignoreErrors)
					throw;
			}
		}

		/// <summary>Registers every public COM-visible class of the assembly that carries a GuidAttribute.</summary>
		public void RegisterAssembly(Assembly assembly, bool setCodeBase, bool perMachine, ADXTargetRegistryHive hive, bool callRegisterFunctions)
		{
			foreach (Type t in assembly.GetExportedTypes())
				if (IsRegistrable(t))
					RegisterType(t, setCodeBase, perMachine, hive, callRegisterFunctions);
		}

		public void UnregisterAssembly(Assembly assembly, bool perMachine, ADXTargetRegistryHive hive, bool callUnregisterFunctions, bool ignoreErrors)
		{
			foreach (Type t in assembly.GetExportedTypes())
				if (IsRegistrable(t))
					UnregisterType(t, perMachine, hive, callUnregisterFunctions, ignoreErrors);
		}

		private static bool IsRegistrable(Type t)
		{
			return t.IsClass && !t.IsAbstract && Marshal.IsTypeVisibleFromCom(t) &&
				Attribute.IsDefined(t, typeof(GuidAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		/// <summary>Runs the static methods of the type (and its bases) that carry the attribute, with the type as argument.</summary>
		private static void CallFunctions(Type type, Type attribute)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Attribute.IsDefined(m, attribute))
					{
						m.Invoke(null, new object[] { type });
						return;
					}
		}
		#endregion
	}

	/// <summary>Names of the Office hosts in bit order of ADXOfficeHostApp.</summary>
	internal static class ADXConstants
	{
		/// <summary>The registry key name of each host under Software\Microsoft\Office (MapPoint and Visio under Software\Microsoft).</summary>
		public static readonly string[] adxOfficeAppKeys = new string[]
		{
			"Excel", "Word", "Outlook", "PowerPoint", "Access", "MS Project", "FrontPage", "MapPoint", "Visio", "Publisher", "InfoPath"
		};

		public static readonly string[] adxOfficeProgIDs = new string[]
		{
			"Excel.Application", "Word.Application", "Outlook.Application", "PowerPoint.Application", "Access.Application",
			"MSProject.Application", "FrontPage.Application", "MapPoint.Application", "Visio.Application", "Publisher.Application", "InfoPath.Application"
		};
	}
}
