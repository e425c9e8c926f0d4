using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObroVik.Projects.Common
{
	/// <summary>
	/// What the designers use of the framework's shared helpers beyond the run time's copy of
	/// them (ObroVik's Utilities, ADXRegistry and ADXExceptionManager), as static extension members
	/// of those classes.
	/// </summary>
	internal static class DesignUtilities
	{
		extension(Utilities)
		{
			public static string ToUpperADXString(string s)
			{
				return s == null ? null : s.ToUpperInvariant();
			}

			public static char ToUpperADXChar(char c)
			{
				return char.ToUpperInvariant(c);
			}

			/// <summary>The folder of the framework's run time.</summary>
			public static string GetADXProductBinDirectory()
			{
				return Path.GetDirectoryName(typeof(Utilities).Assembly.Location);
			}

			public static Assembly LoadFrom(string path)
			{
				return Assembly.LoadFrom(path);
			}

			/// <summary>The bytes of a resource of the designers' assembly, or null when there is none.</summary>
			public static byte[] GetEmbeddedStream(string resource)
			{
				using (Stream s = typeof(DesignUtilities).Assembly.GetManifestResourceStream(resource))
				{
					if (s == null)
						return null;
					byte[] data = new byte[s.Length];
					int read = 0;
					while (read < data.Length)
						read += s.Read(data, read, data.Length - read);
					return data;
				}
			}

			/// <summary>True when the COM class clsid (an Office application's) is registered.</summary>
			public static bool IsMSAppInstalled(string clsid)
			{
				using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid))
					return k != null;
			}

			/// <summary>
			/// The major versions of the Excel installations; withBitness packs the bitness of each
			/// installation into the high 16 bits ((64 &lt;&lt; 16) | 16 for a 64-bit Excel 2016).
			/// </summary>
			public static ArrayList GetInstalledExcelVersions(bool withBitness)
			{
				ArrayList result = new ArrayList();
				foreach (RegistryView view in new[] { RegistryView.Registry32, RegistryView.Registry64 })
				{
					using (RegistryKey office = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(@"Software\Microsoft\Office"))
					{
						if (office == null)
							continue;
						foreach (string name in office.GetSubKeyNames())
						{
							double version;
							if (!double.TryParse(name, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out version))
								continue;
							using (RegistryKey root = office.OpenSubKey(name + @"\Excel\InstallRoot"))
							{
								if (root == null || root.GetValue("Path") == null)
									continue;
								int major = (int)version;
								object entry = withBitness ? (object)(((view == RegistryView.Registry64 ? 64 : 32) << 16) | major) : major;
								if (!result.Contains(entry))
									result.Add(entry);
							}
						}
					}
				}
				return result;
			}

			/// <summary>
			/// Reads what the registrator needs of a built add-in assembly without running it:
			/// its version, culture, title, company, the assemblies it references (separated by
			/// ';') and the runtime it was built for. The other values are left as they are.
			/// </summary>
			public static void ExamineAssembly(bool throwErrors, string path, IntPtr owner, ref string version, ref string clickOnceVersion,
				ref string manifest, ref string culture, ref string dependencies, ref string title, ref string company,
				ref int supportedApps, ref string imageRuntimeVersion)
			{
				try
				{
					Assembly asm = Assembly.ReflectionOnlyLoadFrom(path);
					AssemblyName name = asm.GetName();
					version = name.Version.ToString();
					culture = name.CultureInfo == null ? string.Empty : name.CultureInfo.Name;
					imageRuntimeVersion = asm.ImageRuntimeVersion;
					ArrayList refs = new ArrayList();
					foreach (AssemblyName r in asm.GetReferencedAssemblies())
						refs.Add(r.FullName);
					dependencies = string.Join(";", (string[])refs.ToArray(typeof(string)));
					foreach (CustomAttributeData a in CustomAttributeData.GetCustomAttributes(asm))
					{
						if (a.ConstructorArguments.Count != 1)
							continue;
						if (a.Constructor.DeclaringType.FullName == typeof(AssemblyTitleAttribute).FullName)
							title = Convert.ToString(a.ConstructorArguments[0].Value);
						else if (a.Constructor.DeclaringType.FullName == typeof(AssemblyCompanyAttribute).FullName)
							company = Convert.ToString(a.ConstructorArguments[0].Value);
					}
				}
				catch (Exception)
				{
					if (throwErrors)
						throw;
				}
			}

			/// <summary>Opens a help topic: a web address in the browser, any other topic as a page of the product's help folder.</summary>
			public static void StartHelpProcess(string dteVersion, string topic, string keyword)
			{
				string target = topic;
				if (!topic.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !topic.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
				{
					target = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(Utilities).Assembly.Location), "Help"), topic + ".htm");
					if (!File.Exists(target))
						return;
				}
				Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
			}

			public static string MessageBox(IWin32Window owner, string text, string caption, MessageBoxExButtons buttons, MessageBoxExIcon icon)
			{
				return Utilities.MessageBox(owner, FormStartPosition.CenterParent, text, caption, buttons, icon);
			}

			/// <summary>Shows a message box with the buttons of buttons; returns MessageBoxExResult's text of the one pressed.</summary>
			public static string MessageBox(IWin32Window owner, FormStartPosition position, string text, string caption, MessageBoxExButtons buttons, MessageBoxExIcon icon)
			{
				MessageBoxEx box = new MessageBoxEx();
				try
				{
					box.Caption = caption;
					box.Text = text;
					box.Icon = icon;
					box.NativeForm.StartPosition = position;
					foreach (MessageBoxExButtons b in new[] { MessageBoxExButtons.Abort, MessageBoxExButtons.Retry, MessageBoxExButtons.Ignore,
						MessageBoxExButtons.Yes, MessageBoxExButtons.No })
						if ((buttons & b) == b)
							box.AddButton(b, false);
					if (buttons == MessageBoxExButtons.Ok || (buttons & MessageBoxExButtons.Cancel) != 0 && (buttons & (MessageBoxExButtons.Yes | MessageBoxExButtons.Retry)) == MessageBoxExButtons.Cancel)
						box.AddButton(MessageBoxExButtons.Ok, buttons == MessageBoxExButtons.Ok);
					if ((buttons & MessageBoxExButtons.Cancel) != 0)
						box.AddButton(MessageBoxExButtons.Cancel, true);
					return box.Show(owner);
				}
				finally
				{
					box.NativeForm.Dispose();
				}
			}
		}

		extension(ADXExceptionManager)
		{
			/// <summary>Shows the exception in a message box over owner.</summary>
			public static void ShowError(IWin32Window owner, Exception e)
			{
				string text = e.Message;
				if (e.InnerException != null)
					text += Environment.NewLine + e.InnerException.Message;
				System.Windows.Forms.MessageBox.Show(owner, text, "ObroVik", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		extension(ADXRegistry)
		{
			/// <summary>A subkey of parent; a missing key gives an ADXRegistry whose CurrentKey is null.</summary>
			public static ADXRegistry OpenSubKey(ADXRegistry parent, string name, bool writable)
			{
				return parent.OpenKey(name, writable);
			}
		}
	}
}
