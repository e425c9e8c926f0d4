/*
 * Drives registration and unregistration of an add-in project from inside the IDE. A public
 * Register or Unregister call checks registry write access, then records the COM-registration
 * setting in the active configuration and starts a rebuild. It records the setting directly,
 * through late-bound tool settings, or as a post-build marker. Build-event handlers then do the
 * work: DoBeforeBuild finds the primary output, refreshes the loader files and manifest data and
 * shows progress. After a successful build, DoAfterBuild creates a second Registrator in a
 * temporary AppDomain and calls RegisterAssembly there, which updates the loader manifests and
 * writes the add-in, smart tag, task pane and Excel registry entries for each recognised module
 * type. The fields buildMode, primaryOutput, prismBugMode and the manifest values carry state from
 * the rebuild request to the after-build step, and most are reset when the after-build handler
 * finishes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml;
using System.Reflection;
using System.Security;
using System.Security.Policy;
using System.Drawing;
using System.Collections;

namespace ObroVik.Projects.Common
{
	[ComVisible(false)]
	public partial class Registrator : MarshalByRefObject, IWin32Window, IDisposable
	{
		//http://msdn.microsoft.com/en-us/library/hb23x7fh.aspx
		public const string CSharpProjectKind = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
		/// <summary>
		/// Each *ProjectKind value is matched against the EnvDTE Project.Kind. RebuildProject,
		/// GetPrimaryOutput and GetProjectFolder switch on the upper-cased Kind, so these literals
		/// have to stay in upper case for their case labels to match.
		/// </summary>
		public const string VBProjectKind = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
    	public const string VCProjectKind = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}"; 
		public const string JSharpProjectKind = "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}";
		public const string ChromeProjectKind = "{656346D9-4656-40DA-A068-22D5425D4639}";
        public const string DeploymentProjectKind = "{54435603-DBB4-11D2-8724-00A0C9A8B90C}";
		
		//http://msdn.microsoft.com/en-us/library/bb966782.aspx
		public const string CSharpProjectType = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
		/// <summary>
		/// These repeat the matching *ProjectKind values character for character.
		/// </summary>
		public const string VBProjectType = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
		public const string VCProjectType = "{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}";
		public const string JSharpProjectType = "{E6FDF86B-F3D1-11D4-8576-0002A516ECE8}";
		public const string ChromeProjectType = "{656346D9-4656-40DA-A068-22D5425D4639}";
        
		private bool disposed = false;
		/// <summary>
		/// The IDE project every method here works on. Handle, RebuildProject and both build
		/// handlers dereference it, so it has to be set before any of them run.
		/// </summary>
		private EnvDTE.Project project = null;
		/// <summary>
		/// Non-null only while build events are hooked, which is exactly what Connected reports.
		/// </summary>
		private EnvDTE.BuildEvents dteBuildEvents;

		/// <summary>
		/// Set by RegisterADXProject and UnregisterADXProject so that DoBeforeBuild opens the
		/// progress form only for builds this class started. DoAfterBuild clears it again.
		/// </summary>
		private bool showProgress = false;
		/// <summary>
		/// Created in DoBeforeBuild and stepped once there. It is stepped twice more in
		/// DoAfterBuild and disposed at the end of that handler.
		/// </summary>
		private ProgressForm progressForm = null;

		/// <summary>
		/// Holds Register or Unregister from RebuildProject until DoAfterBuild's finally block
		/// resets it to Unknown. An ordinary user build therefore runs the handlers in Unknown
		/// mode, which refreshes loaders and manifests but skips the per-module registry work and
		/// the success message.
		/// </summary>
		private BuildMode buildMode = BuildMode.Unknown;
		/// <summary>
		/// True when ChromeRebuild had to fall back to the post-build marker.
		/// GetRegisterOutputState then reads the marker, and DoAfterBuild and RegisterAssembly take
		/// the manual regasm and Temp-folder path for such projects.
		/// </summary>
		private bool prismBugMode = false;
		/// <summary>
		/// Called with true at the start of DoBeforeBuild and with false when DoAfterBuild ends.
		/// Both handlers call it without a null check, so it must be assigned before builds fire.
		/// </summary>
		private RegistratorCallback_Delegate busyCallback = null;
    	private bool expressEdition;

    	/// <summary>
    	/// When this equals VSTOCompatible, both build handlers and RegisterAssembly skip all
    	/// loader and registration work.
    	/// </summary>
    	private ADXRuntimeType runtimePrjType;

		/// <summary>
		/// Full path of the built file, computed in DoBeforeBuild and consumed in DoAfterBuild. In
		/// the remote instance, RegisterAssembly copies it in because RegisterXLLModule reads this
		/// field.
		/// </summary>
		private string primaryOutput = string.Empty;
		/// <summary>
		/// Token, assembly name and XLL class last read from the project's loader manifest in
		/// DoBeforeBuild. RegisterAssembly rewrites the manifests only when the built assembly
		/// disagrees with these values.
		/// </summary>
		private string manifestPublicToken = string.Empty;
		private string manifestAssemblyName = string.Empty;
		private string manifestXllClass = string.Empty;
		/// <summary>
		/// Version string such as "8.0". It selects which VC tool property is used and which
		/// assembly loading strategy applies, and it reaches the remote instance through the
		/// Version setter.
		/// </summary>
		private string vsVersion = string.Empty;
		private int GWL_HWNDPARENT = -8;
	
		/// <summary>
		/// Single-bit host flags. RegisterAddinModule walks the eleven values 1, 2, 4 up to 1024
		/// and tests each against the module's SupportedApps mask, so every member has to stay a
		/// power of two within that range.
		/// </summary>
		private enum ADXOfficeHostApp
		{
			ohaUnknown = 0x0000,
			ohaExcel = 0x0001,
			ohaWord = 0x0002,
			ohaOutlook = 0x0004,
			ohaPowerPoint = 0x0008,
			ohaAccess = 0x0010,
			ohaProject = 0x0020,
			ohaFrontPage = 0x0040,
			ohaMapPoint = 0x0080,
			ohaVisio = 0x0100,
			ohaPublisher = 0x0200,
			ohaInfoPath = 0x0400
		}

		[ComVisible(false)]
		public enum BuildMode
		{
			Unknown = 0,
			Register = 1,
			Unregister = 2
		}

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// Win32 version-resource functions used only by GetLoaderVersion. The file-name arguments
		/// are marshalled as ANSI strings, while VerQueryValue's sub-block path is marshalled as a
		/// wide string.
		/// </summary>
		[DllImport("version.dll", CharSet = CharSet.Ansi)]
		private static extern uint GetFileVersionInfoSize([MarshalAs(UnmanagedType.LPStr)] string lptstrFilename, out uint lpdwHandle);
		[DllImport("version.dll", CharSet = CharSet.Ansi)]
		private static extern bool GetFileVersionInfo([MarshalAs(UnmanagedType.LPStr)] string lptstrFilename, uint dwHandle, uint dwLen, IntPtr lpData);
		[DllImport("version.dll", CharSet = CharSet.Auto)]
		private static extern bool VerQueryValue(IntPtr pBlock, [MarshalAs(UnmanagedType.LPWStr)] string lpSubBlock, out IntPtr lplpBuffer, out uint puLen);

		/// <summary>
		/// Keeps only the first three parts of a four-part version. IsOldLoader compares them in
		/// the order Major, Minor, Build.
		/// </summary>
		private struct LoaderVersionInfo
		{
			public int Major;
			public int Minor;
			public int Build;
		}

		/// <summary>
		/// Wraps the IDE main window handle so it can be passed where an IWin32Window owner is
		/// required. The handle is rebuilt from the integer HWnd on each request.
		/// </summary>
		private class DTEWindow : IWin32Window
		{
			private IntPtr handle = IntPtr.Zero;

			private DTEWindow(EnvDTE.DTE dte)
			{
				handle = new IntPtr(dte.MainWindow.HWnd.ToInt32());
			}

			public IntPtr Handle
			{
				get
				{
					return handle;
				}
			}

			public static IWin32Window GetHandle(EnvDTE.DTE dte)
			{
				return new DTEWindow(dte);
			}

			public static IntPtr GetHandlePtr(EnvDTE.DTE dte)
			{
				return new IntPtr(dte.MainWindow.HWnd.ToInt32());
			}
		}

        public Registrator()
		{
		}
	
        /// <summary>
        /// ExpressEdition switches which embedded regasm resource set is extracted. It also forces
        /// the manual Temp and regasm registration path in DoAfterBuild and RegisterAssembly.
        /// </summary>
        public Registrator(bool expressEdition)
        {
            this.expressEdition = expressEdition;
        }

        /// <summary>
        /// Lets this object act as the owner window for the message boxes and progress form it
        /// shows, parenting them to the IDE main window. Without a project the handle is zero.
        /// </summary>
        public IntPtr Handle
		{
			get
			{
				if (project != null)
					return DTEWindow.GetHandlePtr(project.DTE);
				return IntPtr.Zero;
			}
		}

		public bool Connected
		{
			get
			{
				return (dteBuildEvents != null);
			}
		}

		public ADXRuntimeType RuntimePrjType
		{
			get
			{
				return runtimePrjType;
			}
		}

        public bool ExpressEdition
        {
            get
            {
                return expressEdition;
            }
        }

        public EnvDTE.Project Project
		{
			get
			{
				return project;
			}
		}

		public RegistratorCallback_Delegate BusyCallback
		{
			get
			{
				return busyCallback;
			}
			set
			{
				busyCallback = value;
			}
		}

		public string Version
		{
			get
			{
				return vsVersion;
			}
			set
			{
				vsVersion = value;
			}
        }

		/// <summary>
		/// Probes write access by creating and deleting a throw-away CheckForPermissions subkey,
		/// first under HKCR\CLSID and then under HKLM\Software\Classes\CLSID. Here result starts
		/// true and means denied, and the second probe runs only if the first succeeded. Access is
		/// therefore granted only when both probes succeed. Any exception leaves result true, which
		/// shows the administrator warning and returns false.
		/// </summary>
		private bool CheckForPermissions()
		{
			bool result = true;
			try
			{
				using (RegistryKey rkWow = Registry.ClassesRoot.OpenSubKey("CLSID", true))
				{
					if (rkWow != null)
					{
						using (RegistryKey rk = rkWow.CreateSubKey("CheckForPermissions"))
						{
							if (rk != null)
							{
								result = false;
							}
						}
						// The probe key is removed at once, so a successful check leaves the
						// registry as it was.
						if (!result)
						{
							rkWow.DeleteSubKey("CheckForPermissions", false);
						}
					}
				}
			}
			catch
			{
			}
			if (!result)
			{
				result = true;
				try
				{
					using (RegistryKey rkWow = Registry.LocalMachine.OpenSubKey(@"Software\Classes\CLSID", true))
					{
						if (rkWow != null)
						{
							using (RegistryKey rk = rkWow.CreateSubKey("CheckForPermissions"))
							{
								if (rk != null)
								{
									result = false;
								}
							}
							if (!result)
							{
								rkWow.DeleteSubKey("CheckForPermissions", false);
							}
						}
					}
				}
				catch
				{
				}
			}
			if (result)
			{
				Utilities.MessageBox(
					this,
					"Requested registry access is not allowed." + "\n" + 
					"Please make sure you're running Visual Studio as administrator.",
					"ObroVik for Microsoft Office and .NET",
					MessageBoxExButtons.Ok,
					MessageBoxExIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false only for a C# or VB project whose active platform is set and is not Any
		/// CPU, warning the user first when asked. Any other kind, a missing configuration or an
		/// exception yields true. The build handlers' catch blocks rely on this: true means no
		/// platform message has been shown, so the original error is reported instead.
		/// </summary>
		private bool CheckForPlatform(bool showWarning)
		{
			try
			{
                if (project != null && project.ConfigurationManager != null && project.ConfigurationManager.ActiveConfiguration != null)
                {
                    if (Utilities.CompareADXStrings(project.Kind, Registrator.CSharpProjectKind) ||
                        Utilities.CompareADXStrings(project.Kind, Registrator.VBProjectKind))
                    {
                        string platform = project.ConfigurationManager.ActiveConfiguration.PlatformName;
                        if (!string.IsNullOrEmpty(platform) && !platform.Equals("Any CPU", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (showWarning)
                            {
                                MessageBox.Show(
                                    this,
                                    "You've chosen to register this project for the " + platform + " platform. Please note that ObroVik provides special means to register and load add-ins built for the Any CPU platform. Such add-ins are bit-insensitive and they can be loaded by all Office versions including 32bit and 64bit.",
                                    "ObroVik for Microsoft Office and .NET",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                            }
                            return false;
                        }
                    }
                }
            }
            catch(Exception)
			{
			}
			return true;
		}

		/// <summary>
		/// Only starts the work: the permission check, then a rebuild in Register mode. The
		/// registration itself happens in the build event handlers once that rebuild finishes. If
		/// permission is denied, the project is left unchanged.
		/// </summary>
		public void RegisterADXProject()
		{
			try
			{
                if (!CheckForPermissions()) // nothing was saved
                    return;

				showProgress = true;
				RebuildProject(true);
			}
			catch (Exception ex)
			{
				ADXExceptionManager.ShowError(this, ex);
			}
		}

		public void UnregisterADXProject()
		{
			try
			{
                if (!CheckForPermissions()) // nothing was saved
                    return;

				showProgress = true;
				RebuildProject(false);
			}
			catch (Exception ex)
			{
				ADXExceptionManager.ShowError(this, ex);
			}
		}

		/// <summary>
		/// buildMode is set before dispatch so the build handlers triggered by the rebuild know
		/// which operation is running. A project kind not listed here sets the mode but starts no
		/// build.
		/// </summary>
		private void RebuildProject(bool register)
		{
			buildMode = register ? BuildMode.Register : BuildMode.Unregister;
			switch (Utilities.ToUpperADXString(project.Kind))
			{
				case CSharpProjectKind:
				case JSharpProjectKind:
				case VBProjectKind:
					VSLangRebuild(register);
					break;
				case VCProjectKind:
					VCRebuild(register);
					break;
				case ChromeProjectKind:
					ChromeRebuild(register);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Builds the configuration key used by BuildProject and by the VC Configurations lookup.
		/// "Debug" with platform "x86" gives "Debug|x86", and an empty platform gives just "Debug".
		/// </summary>
		private static string GetProjectConfigurationName(EnvDTE.Project proj)
		{
			if (string.IsNullOrEmpty(proj.ConfigurationManager.ActiveConfiguration.PlatformName))
			{
				return proj.ConfigurationManager.ActiveConfiguration.ConfigurationName;
			}
			return proj.ConfigurationManager.ActiveConfiguration.ConfigurationName + "|" + proj.ConfigurationManager.ActiveConfiguration.PlatformName;
		}

		/// <summary>
		/// Stores the flag in RegisterForComInterop for the active configuration and platform, then
		/// saves the project file so the rebuild picks it up.
		/// </summary>
		private void VSLangRebuild(bool register)
		{
			EnvDTE.Command build = null;
			EnvDTE.Configuration config = null;

			// sure that 'RegisterForComInterop' property exists in project file
			EnvDTE.SolutionBuild sb = project.DTE.Solution.SolutionBuild;
			config = project.ConfigurationManager.Item(
				project.ConfigurationManager.ActiveConfiguration.ConfigurationName,
				project.ConfigurationManager.ActiveConfiguration.PlatformName);
			config.Properties.Item("RegisterForComInterop").Value = register;

			project.Save(project.FullName);
			try
			{
				// If the rebuild command cannot be looked up, the catch builds through
				// SolutionBuild instead and build stays null. Exactly one build is started on
				// every path.
				build = project.DTE.Commands.Item("Build.RebuildSelection", -1);
			}
			catch
			{
				sb.BuildProject(GetProjectConfigurationName(project), project.UniqueName, false);
			}
			if (build != null)
			{
				if (build.IsAvailable)
				{
					// RebuildSelection is used when the IDE reports it available. Otherwise the
					// project is built directly by its unique name in the current configuration
					// key.
					project.DTE.ExecuteCommand("Build.RebuildSelection", "");
				}
				else
				{
					sb.BuildProject(GetProjectConfigurationName(project), project.UniqueName, false);
				}
			}
		}

		/// <summary>
		/// Records the requested state as a trailing rem line in the PostBuildEvent property, for
		/// projects whose configuration cannot hold RegisterForComInterop. GetRegisterOutputState
		/// reads the marker back. Only the first property named PostBuildEvent is changed, and
		/// nothing happens if there is none.
		/// </summary>
		private void EmulateRegisterForComInterop(bool register)
		{
			EnvDTE.Property prop = null;
			string postBuildValue;
			// VB.Net project hase no the 'RegisterForComInterop' property inside project.Properties
			for (int ii = 1; ii <= project.Properties.Count; ii++)
			{
				prop = project.Properties.Item(ii);
				if (Utilities.CompareADXStrings(prop.Name, "PostBuildEvent"))
				{
					postBuildValue = (string)prop.Value;
					if (!string.IsNullOrEmpty(postBuildValue))
					{
						// remove previous strings
						postBuildValue = postBuildValue.Replace("\r\nrem Registering project...", string.Empty);
						// Both markers are stripped, with or without the leading line break,
						// before the new one is appended, so repeated calls never stack markers.
						// For example, "copy a b\r\nrem Registering project..." with register
						// false becomes "copy a b\r\nrem Unregistering project...".
						postBuildValue = postBuildValue.Replace("\r\nrem Unregistering project...", string.Empty);
						postBuildValue = postBuildValue.Replace("rem Registering project...", string.Empty);
						postBuildValue = postBuildValue.Replace("rem Unregistering project...", string.Empty);
						postBuildValue = postBuildValue.Trim();
						if (!string.IsNullOrEmpty(postBuildValue))
						{
							prop.Value = postBuildValue + (register ? "\r\nrem Registering project..." : "\r\nrem Unregistering project...");
						}
						else
						{
							// set empty value next "rem..." string
						    prop.Value = register ? "rem Registering project..." : "rem Unregistering project...";
						}
					}
					else
					{
						// An empty event becomes just the marker line, with no leading line break.
						prop.Value = register ? "rem Registering project..." : "rem Unregistering project...";
					}
					break;
				}
			}
		}

		/// <summary>
		/// Tries to set RegisterForComInterop on the active configuration. If the configuration or
		/// its properties are unavailable, or the assignment throws, prismBugMode is set and the
		/// post-build marker is used instead. The mode chosen here decides how the state is read
		/// back and which registration path runs after the build.
		/// </summary>
		private void ChromeRebuild(bool register)
		{
			EnvDTE.Command build = null;
			EnvDTE.Configuration config = null;
			EnvDTE.Properties props = null;

			EnvDTE.Configuration actConf = null;
			EnvDTE.SolutionBuild sb = project.DTE.Solution.SolutionBuild;
			try
			{
				actConf = project.ConfigurationManager.ActiveConfiguration;
			}
			catch
			{
			}
			if (actConf != null)
			{
				config = project.ConfigurationManager.Item(actConf.ConfigurationName, actConf.PlatformName);
				props = config.Properties;
			}
			// for PRIZM we need to emulate the "RegisterForComInterop" at the project level
			if (props == null)
			{
				prismBugMode = true;
				EmulateRegisterForComInterop(register);
			}
			else
			{
				prismBugMode = false;
				try
				{
					config.Properties.Item("RegisterForComInterop").Value = register;
				}
				catch
				{
					prismBugMode = true;
				}
				if (prismBugMode)
				{
					EmulateRegisterForComInterop(register);
				}
			}
			// Saves all open documents through File.SaveAll, whereas VSLangRebuild saves only the
			// project file. A missing or unavailable command skips the save without an error.
			SaveSolution(project);
			try
			{
				build = project.DTE.Commands.Item("Build.RebuildSelection", -1);
			}
			catch
			{
				sb.BuildProject(GetProjectConfigurationName(project), project.UniqueName, false);
			}
			if (build != null)
			{
				if (build.IsAvailable)
				{
					project.DTE.ExecuteCommand("Build.RebuildSelection", "");
				}
				else
				{
					sb.BuildProject(GetProjectConfigurationName(project), project.UniqueName, false);
				}
			}
		}

		/// <summary>
		/// Works on the VC project model late-bound through reflection. For version "7.1" it sets
		/// the Web Deployment tool's RegisterOutput, for "8.0" the Linker's RegisterOutput, and for
		/// any other version the Linker's PerUserRedirection. The project is then saved and the
		/// matching configuration rebuilt directly, not through an IDE command.
		/// </summary>
		private void VCRebuild(bool register)
		{
			object prjObj = project.Object;
			object configs = prjObj.GetType().InvokeMember("Configurations", BindingFlags.GetProperty, null, prjObj, null);

			object conf = configs.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, configs, new object[] { GetProjectConfigurationName(project) });
			object conf_tools = conf.GetType().InvokeMember("Tools", BindingFlags.GetProperty, null, conf, null);
			object conf_linker = null;
			object conf_wd = null;
			if (Utilities.CompareADXStrings(vsVersion, "7.1"))
			{
				conf_wd = conf_tools.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, conf_tools, new object[] { "Web Deployment" });
				conf_wd.GetType().InvokeMember("RegisterOutput", BindingFlags.SetProperty, null, conf_wd, new object[] { register });
			}
			else
			{
				conf_linker = conf_tools.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, conf_tools, new object[] { "Linker" });
				if (Utilities.CompareADXStrings(vsVersion, "8.0"))
				{
					conf_linker.GetType().InvokeMember("RegisterOutput", BindingFlags.SetProperty, null, conf_linker, new object[] { register });
				}
				else
				{
					conf_linker.GetType().InvokeMember("PerUserRedirection", BindingFlags.SetProperty, null, conf_linker, new object[] { register });
				}
			}
			prjObj.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, prjObj, null);
			conf.GetType().InvokeMember("Rebuild", BindingFlags.InvokeMethod, null, conf, null);
		}		

		/// <summary>
		/// Reads back the state that the matching *Rebuild method stored, through the same property
		/// or tool setting. For Chrome projects it is true only in prismBugMode with a
		/// PostBuildEvent containing "rem Registering project". The unregistering marker does not
		/// contain that text, so it reads as false, and outside prismBugMode Chrome projects always
		/// read false.
		/// </summary>
		private bool GetRegisterOutputState()
		{
			if (Utilities.CompareADXStrings(project.Kind, ChromeProjectKind))
			{
				if (prismBugMode)
				{
					string postBuildValue;
					EnvDTE.Property prop = null;
					// VB.Net project has no the 'RegisterForComInterop' property inside project.Properties
					for (int ii = 1; ii <= project.Properties.Count; ii++)
					{
						prop = project.Properties.Item(ii);
						if (Utilities.CompareADXStrings(prop.Name, "PostBuildEvent"))
						{
							postBuildValue = prop.Value.ToString();
							if (!string.IsNullOrEmpty(postBuildValue) &&
								Utilities.IndexOfADXString(postBuildValue, "rem Registering project") != -1)
							{
								return true;
							}
							break;
						}
					}
				}
				return false;
			}
			else if (Utilities.CompareADXStrings(project.Kind, VCProjectKind))
			{
				object prjObj = project.Object;
				object configs = prjObj.GetType().InvokeMember("Configurations", BindingFlags.GetProperty, null, prjObj, null);
				object conf = configs.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, configs, new object[] { GetProjectConfigurationName(project) });
				object conf_tools = conf.GetType().InvokeMember("Tools", BindingFlags.GetProperty, null, conf, null);
				if (Utilities.CompareADXStrings(vsVersion, "7.1"))
				{
					object conf_wd = conf_tools.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, conf_tools, new object[] { "Web Deployment" });
					return Convert.ToBoolean(conf_wd.GetType().InvokeMember("RegisterOutput", BindingFlags.GetProperty, null, conf_wd, null));
				}
				else
				{
					object conf_linker = conf_tools.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, conf_tools, new object[] { "Linker" });
					if (Utilities.CompareADXStrings(vsVersion, "8.0"))
					{
						return Convert.ToBoolean(conf_linker.GetType().InvokeMember("RegisterOutput", BindingFlags.GetProperty, null, conf_linker, null));
					}
					else
					{
						return Convert.ToBoolean(conf_linker.GetType().InvokeMember("PerUserRedirection", BindingFlags.GetProperty, null, conf_linker, null));
					}
				}
			}
			else
			{
				EnvDTE.SolutionBuild sb = project.DTE.Solution.SolutionBuild;
				EnvDTE.Configuration config = project.ConfigurationManager.Item(
					project.ConfigurationManager.ActiveConfiguration.ConfigurationName,
					project.ConfigurationManager.ActiveConfiguration.PlatformName);
				return Convert.ToBoolean(config.Properties.Item("RegisterForComInterop").Value);
			}
		}
		
		/// <summary>
		/// Reads the assemblyIdentity element of a loader manifest. A name attribute "MyAddin,
		/// PublicKeyToken=abc123" stores "MyAddin" in storedAssemblyName and returns "abc123",
		/// while a name without a comma stores the name and returns empty. An xllClass attribute,
		/// if present, goes to storedXllClass. Load or parse errors are swallowed and the method
		/// returns an empty string.
		/// </summary>
		private static string GetPublicTokenFromManifest(string loaderManifest, string assemblyName, ref string storedAssemblyName, ref string storedXllClass)
		{
			string result = string.Empty;
			XmlTextReader xReader = null;
			XmlDocument xDoc = new XmlDocument();
			try
			{
				try
				{
					xReader = new XmlTextReader(loaderManifest);
					// With no resolver, the reader does not fetch external DTDs or entities while
					// the document loads.
					xReader.XmlResolver = null;
					xDoc.Load(xReader);
				}
				finally
				{
					if (xReader != null)
						xReader.Close();
				}
				XmlElement rootElem = xDoc.DocumentElement;
				if (rootElem != null)
				{
					XmlElement asmElem = rootElem["assemblyIdentity"];
					if (asmElem != null)
					{
						XmlAttribute asmAttr = asmElem.Attributes["name"];
						if (asmAttr != null)
						{
							string[] vals = asmAttr.Value.Split(new char[] { ',' });
							if (vals.Length == 1)
							{
								storedAssemblyName = vals[0].Trim();
							}
							else if (vals.Length > 1)
							{
								storedAssemblyName = vals[0].Trim();
								vals = vals[1].Split(new char[] { '=' });
								if (vals.Length > 1)
								{
									result = vals[1].Trim();
								}
							}
						}
						asmAttr = asmElem.Attributes["xllClass"];
						if (asmAttr != null)
						{
							storedXllClass = asmAttr.Value;
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Streams the project file and returns the text of the first non-empty OutputPath inside a
		/// PropertyGroup whose Condition contains the configuration name after position zero. For
		/// example, "Debug" inside "'$(Configuration)' == 'Debug'" matches. Each new PropertyGroup
		/// resets the match, and a read error or no match yields an empty string.
		/// </summary>
		private static string GetChromeOutputPath(string fullPath, string configuration)
		{
			bool right = false;
			string result = string.Empty;
			XmlTextReader xReader = null;
			try
			{
				xReader = new XmlTextReader(fullPath);
				xReader.XmlResolver = null;
				xReader.MoveToContent();
				xReader.Read();
				while (!xReader.EOF)
				{
					xReader.Read();
					xReader.MoveToContent();
					if (xReader.NodeType == System.Xml.XmlNodeType.Element)
					{
						if (Utilities.CompareADXStrings(xReader.Name, "PropertyGroup"))
						{
							right = false;
							if (xReader.HasAttributes)
							{
								string val = xReader.GetAttribute("Condition");
								if (Utilities.IndexOfADXString(val, configuration) > 0)
								{
									right = true;
								}
							}
						}
						else if (right &&
							Utilities.CompareADXStrings(xReader.Name, "OutputPath"))
						{
							if (!xReader.IsEmptyElement)
								return xReader.ReadElementString();
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (xReader != null) 
					xReader.Close();
			}
			return string.Empty;
		}

		private static void SaveSolution(EnvDTE.Project project)
		{
			EnvDTE.Command build = null;
			try
			{
				build = project.DTE.Commands.Item("File.SaveAll", -1);
			}
			catch
			{
			}
			if (build != null)
			{
				if (build.IsAvailable)
				{
					project.DTE.ExecuteCommand("File.SaveAll", "");
				}
			}
		}

		/// <summary>
		/// Computes the full output path for the active configuration without building. For C#, J#
		/// and VB it joins FULLPATH, the configuration's OutputPath and OUTPUTFILENAME: "C:\P\",
		/// "bin\Debug\" and "A.dll" give "C:\P\bin\Debug\A.dll", while a rooted OutputPath is used
		/// as is. VC projects take PrimaryOutput from the matching configuration. Unsupported kinds
		/// throw.
		/// </summary>
		public static string GetPrimaryOutput(EnvDTE.Project project)
		{
			string outFile = string.Empty;
			EnvDTE.SolutionBuild sb = project.DTE.Solution.SolutionBuild;
			switch (Utilities.ToUpperADXString(project.Kind))
			{
				case VBProjectKind:
				case CSharpProjectKind:
				case JSharpProjectKind:
					EnvDTE.Property prop = null;
					string path = string.Empty;
					string fileName = string.Empty;

					// A missing property leaves its part empty, and if a name occurs twice the
					// later value wins.
					for (int ii = 1; ii <= project.Properties.Count; ii++)
					{
						prop = project.Properties.Item(ii);
						if (Utilities.CompareADXStrings(prop.Name, "FULLPATH"))
						{
							path = (string)prop.Value;
						}
						else if (Utilities.CompareADXStrings(prop.Name, "OUTPUTFILENAME"))
						{
							fileName = (string)prop.Value;
						}
					}

					EnvDTE.Configuration conf = project.ConfigurationManager.ActiveConfiguration;
					string outputPath = Convert.ToString(conf.Properties.Item("OutputPath").Value);
					if (outputPath != string.Empty)
					{
						if (Path.IsPathRooted(outputPath)) // D:\Temp\temp\temp2\TestProject\bin\x86\Debug\TestProject.dll
						{
							outFile = Path.Combine(outputPath, fileName);
						}
						else // bin\Debug\TestProject.dll
						{
							outFile = Path.GetFullPath(Path.Combine(path, outputPath));
							outFile = Path.Combine(outFile, fileName);
						}
					}
					else
					{
						outFile = Path.Combine(path, fileName);
					}
					break;
				case VCProjectKind:
					object prjObj = project.Object;
					object configs = prjObj.GetType().InvokeMember("Configurations", BindingFlags.GetProperty, null, prjObj, null);
					int count = Convert.ToInt32(configs.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, configs, null));
					// Indexes run from 1 to Count, as in the EnvDTE Properties loops above.
					for (int ii = 1; ii <= count; ii++)
					{
						object vcConf = configs.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, configs, new object[] { ii });
						string confName = Convert.ToString(vcConf.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, vcConf, null));
						// This is a contains-match rather than equality. The first configuration
						// whose Name contains the key is taken, and no match leaves the result
						// empty.
						if (Utilities.IndexOfADXString(confName, GetProjectConfigurationName(project)) >= 0)
						{
							outFile = Convert.ToString(vcConf.GetType().InvokeMember("PrimaryOutput", BindingFlags.GetProperty, null, vcConf, null));
							break;
						}
					}
					break;
				case ChromeProjectKind:
					// GetChromeOutputPath parses the project file on disk, so saving first makes
					// the file reflect unsaved settings.
					SaveSolution(project);
					prop = null;
					path = string.Empty;
					fileName = string.Empty;
					for (int ii = 1; ii <= project.Properties.Count; ii++)
					{
						prop = project.Properties.Item(ii);
						if (Utilities.CompareADXStrings(prop.Name, "FULLPATH"))
						{
							path = (string)prop.Value;
						}
						else if (Utilities.CompareADXStrings(prop.Name, "ASSEMBLYNAME"))
						{
							fileName = (string)prop.Value;
						}
					}
					EnvDTE.Configuration actConf = null;
					try
					{
						actConf = project.ConfigurationManager.ActiveConfiguration;
					}
					catch
					{
					}
					outputPath = string.Empty;
					// Without an active project configuration, the solution's active configuration
					// name is used as the search key.
					if (actConf == null)
						outputPath = GetChromeOutputPath(project.FullName, project.DTE.Solution.SolutionBuild.ActiveConfiguration.Name);
					else
						outputPath = GetChromeOutputPath(project.FullName, actConf.ConfigurationName);

					if (outputPath != string.Empty)
					{
						if (Path.IsPathRooted(outputPath))
						{
							// The assembly name's extension is replaced with .dll, so ASSEMBLYNAME
							// "Mocha" gives "Mocha.dll" under the output folder.
							outFile = Path.Combine(outputPath, Path.GetFileNameWithoutExtension(fileName) + ".dll");
						}
						else
						{
							outFile = Path.GetFullPath(Path.Combine(path, outputPath));
							outFile = Path.Combine(outFile, Path.GetFileNameWithoutExtension(fileName) + ".dll");
						}
					}
					else // Debug\Mocha.dll
					{
						outFile = Path.Combine(path, fileName);
					}
					break;
				default:
					throw new Exception("Unsupported project type.");
			}
			return outFile;
		}

		/// <summary>
		/// Returns the folder of the project file for managed and Chrome projects, and the
		/// ProjectDirectory property for VC projects. The Loader and Temp subfolders used during
		/// registration are resolved against this folder.
		/// </summary>
		private string GetProjectFolder()
		{
			string retVal = string.Empty;
			switch (Utilities.ToUpperADXString(project.Kind))
			{
				case CSharpProjectKind:
				case JSharpProjectKind:
				case VBProjectKind:
					retVal = Path.GetDirectoryName(project.FullName);
					break;
				case VCProjectKind:
					object prjObj = project.Object;
					retVal = Convert.ToString(prjObj.GetType().InvokeMember("ProjectDirectory", BindingFlags.GetProperty, null, prjObj, null));
					break;
				case ChromeProjectKind:
					retVal = Path.GetDirectoryName(project.FullName);
					break;
				default:
					throw new Exception("Unsupported project type.");
			}
			return retVal;
		}

		/// <summary>
		/// Rewrites the manifest's assemblyIdentity in place. The name becomes assemblyName alone
		/// when publicToken is empty, otherwise "assemblyName, PublicKeyToken=token", and an
		/// existing xllClass attribute is set to xllClass. The document is saved back, indented and
		/// in UTF-8, over the same file. All exceptions are swallowed, and a manifest that fails to
		/// load is left untouched.
		/// </summary>
		private static string SetPublicTokenInManifest(string loaderManifest, string assemblyName, string publicToken, string xllClass)
		{
			string result = string.Empty;
			XmlTextReader xReader = null;
			XmlDocument xDoc = new XmlDocument();
			try
			{
				try
				{
					xReader = new XmlTextReader(loaderManifest);
					xReader.XmlResolver = null;
					xDoc.Load(xReader);
				}
				finally
				{
					if (xReader != null)
						xReader.Close();
				}
				XmlElement rootElem = xDoc.DocumentElement;
				if (rootElem != null)
				{
					XmlElement asmElem = rootElem["assemblyIdentity"];
					if (asmElem != null)
					{
						XmlAttribute asmAttr = asmElem.Attributes["name"];
						if (asmAttr != null)
						{
							string[] vals = asmAttr.Value.Split(new char[] { ',' });
							if (vals.Length >= 1)
							{
								if (publicToken == string.Empty)
									asmAttr.Value = assemblyName;
								else
									asmAttr.Value = assemblyName + ", PublicKeyToken=" + publicToken;
							}
						}
						asmAttr = asmElem.Attributes["xllClass"];
						if (asmAttr != null)
						{
							asmAttr.Value = xllClass;
						}
					}
				}
				XmlTextWriter xWriter = null;
				try
				{
					xWriter = new XmlTextWriter(loaderManifest, System.Text.Encoding.UTF8);
					xWriter.Formatting = Formatting.Indented;
					xDoc.WriteTo(xWriter);
					xWriter.Flush();
				}
				finally
				{
					if (xWriter != null)
						xWriter.Close();
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Appends the public key token as lowercase hex, two digits per byte, so bytes 0x0A and
		/// 0xB7 add "0ab7". If the assembly has no token bytes, publicToken keeps the value passed
		/// in. With searchForXll, the first exported class whose base type name contains
		/// "ADXXLLModule" supplies xllClass.
		/// </summary>
		private static void GetPublicToken(Assembly assembly, bool searchForXll, 
			ref string publicToken, ref string xllClass)
		{
			byte[] tokenBytes = assembly.GetName().GetPublicKeyToken();
			if (tokenBytes != null)
			{
				for (int ii = 0; ii < tokenBytes.Length; ii++)
				{
					// ToString("x") drops the leading zero for values up to 15, hence the explicit
					// padding.
					if (tokenBytes[ii] > 15)
					{
						publicToken += tokenBytes[ii].ToString("x");
					}
					else
					{
						publicToken += "0" + tokenBytes[ii].ToString("x");
					}
				}
			}
			if (searchForXll)
			{
				Type[] types = assembly.GetExportedTypes();
				foreach (Type t in types)
				{
					if (t.IsClass && t.BaseType != null)
					{
						string typeName = t.BaseType.Name;
						if (Utilities.IndexOfADXString(typeName, "ADXXLLModule") >= 0)
						{
							xllClass = t.FullName;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Ensures the Loader folder has a 64-bit loader beside the 32-bit one, copying it from the
		/// Redistributables folder next to the product bin directory when missing. The shared name
		/// adxloader.dll is checked first, and only if it is absent is the per-assembly name
		/// adxloader.&lt;assembly&gt;.dll checked. Existing 64-bit files are never overwritten
		/// here.
		/// </summary>
		private void CheckX64Support(string loaderFolder, string assemblyName)
		{
			string redistrPath = Path.GetFullPath(Path.Combine(Utilities.GetADXProductBinDirectory(), @"..\Redistributables"));

			string dll32 = Path.Combine(loaderFolder, "adxloader.dll");
			if (File.Exists(dll32))
			{
				string dll64 = Path.Combine(loaderFolder, "adxloader64.dll");
				if (!File.Exists(dll64))
				{
					File.Copy(Path.Combine(redistrPath, "adxloader64.dll"), dll64);
				}
			}
			else
			{
				dll32 = Path.Combine(loaderFolder, "adxloader." + assemblyName + ".dll");
				if (File.Exists(dll32))
				{
					string dll64 = Path.Combine(loaderFolder, "adxloader64." + assemblyName + ".dll");
					if (!File.Exists(dll64))
					{
						File.Copy(Path.Combine(redistrPath, "adxloader64.dll"), dll64);
					}
				}
			}
		}

		/// <summary>
		/// Renames per-assembly loaders left over from an earlier assembly name. For assembly
		/// NewName, "adxloader.OldName.dll" splits into three parts with a different middle part,
		/// so it is copied to "adxloader.NewName.dll" and the old file deleted. If the copy throws,
		/// for example because the target exists, the old file is kept.
		/// </summary>
		private void CheckRenamedXllAssembly(string projectFolder, string loaderName, string assemblyName)
		{
			string[] files = Directory.GetFiles(Path.Combine(projectFolder, "Loader"), loaderName + ".*.dll");
			string fileName;
			string[] parts;
			foreach (string file in files)
			{
				fileName = Path.GetFileName(file);
				parts = fileName.Split('.');
				if (parts.Length > 2)
				{
					if (!Utilities.CompareADXStrings(parts[1], assemblyName))
					{
						try
						{
							File.Copy(file, Path.Combine(Path.GetDirectoryName(file), loaderName + "." + assemblyName + ".dll"));
							File.Delete(file);
						}
						catch
						{
						}
					}
				}
			}
		}
		
		private bool GetLoaderVersion(string filePath, ref LoaderVersionInfo versionInfo)
		{
			uint trioDummyHandle = 0;
			uint fileVersionInfoSize;
			fileVersionInfoSize = GetFileVersionInfoSize(filePath, out trioDummyHandle);
			if (fileVersionInfoSize != 0)
			{
				IntPtr pFileVersionInfo = IntPtr.Zero;
				try
				{
					pFileVersionInfo = Marshal.AllocHGlobal((int)fileVersionInfoSize);
					if (GetFileVersionInfo(filePath, 0, fileVersionInfoSize, pFileVersionInfo))
					{
						uint uLen = 0;
						IntPtr pFileVersion = IntPtr.Zero;
						if (VerQueryValue(pFileVersionInfo, "\\StringFileInfo\\040904b0\\FileVersion", out pFileVersion, out uLen))
						{
							string[] vers = Marshal.PtrToStringAuto(pFileVersion).Split(',');
							if (vers.Length != 4)
							{
								vers = Marshal.PtrToStringAuto(pFileVersion).Split('.');
							}
							if (vers.Length == 4)
							{
								versionInfo.Major = Convert.ToInt32(vers[0].Trim());
								versionInfo.Minor = Convert.ToInt32(vers[1].Trim());
								versionInfo.Build = Convert.ToInt32(vers[2].Trim());
								return true;
							}
						}
					}
				}
				catch
				{
				}
				finally
				{
					if (pFileVersionInfo != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(pFileVersionInfo);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True when the redistributable loaderName.dll is newer than either loaderName.dll or
		/// loaderName.&lt;assembly&gt;.dll in the loader folder. Versions are compared by Major,
		/// then Minor, then Build: 2.5.1 against 2.6.0 is old, while 2.6.0 against 2.6.0 is not.
		/// Missing files and unreadable versions on either side count as not old.
		/// </summary>
		private bool IsOldLoader(string loaderFolder, string loaderName, string redistrPath, string assemblyName)
		{
			LoaderVersionInfo loaderInfo = new LoaderVersionInfo();
			LoaderVersionInfo redistrInfo = new LoaderVersionInfo();
			if (GetLoaderVersion(Path.Combine(redistrPath, loaderName + ".dll"), ref redistrInfo))
			{
				string dllPath = Path.Combine(loaderFolder, loaderName + ".dll");
				if (File.Exists(dllPath))
				{
					if (GetLoaderVersion(dllPath, ref loaderInfo))
					{
						if (loaderInfo.Major < redistrInfo.Major)
						{
							return true;
						}
						else if (loaderInfo.Major == redistrInfo.Major)
						{
							if (loaderInfo.Minor < redistrInfo.Minor)
							{
								return true;
							}
							else if (loaderInfo.Minor == redistrInfo.Minor)
							{
								if (loaderInfo.Build < redistrInfo.Build)
								{
									return true;
								}
							}
						}
					}
				}
				dllPath = Path.Combine(loaderFolder, loaderName + "." + assemblyName + ".dll");
				if (File.Exists(dllPath))
				{
					if (GetLoaderVersion(dllPath, ref loaderInfo))
					{
						if (loaderInfo.Major < redistrInfo.Major)
						{
							return true;
						}
						else if (loaderInfo.Major == redistrInfo.Major)
						{
							if (loaderInfo.Minor < redistrInfo.Minor)
							{
								return true;
							}
							else if (loaderInfo.Minor == redistrInfo.Minor)
							{
								if (loaderInfo.Build < redistrInfo.Build)
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Asks the user with a two-button box and returns true only when "Update loader" is
		/// chosen. The named box is deleted in every case.
		/// </summary>
		private bool CheckForUpdateLoader()
		{
			MessageBoxEx msgBox = null;
			try
			{
				msgBox = MessageBoxExManager.CreateMessageBox("ObroVik for Microsoft Office and .NET");
				msgBox.Caption = "ObroVik for Microsoft Office and .NET";
				msgBox.Font = SystemFonts.MessageBoxFont;
				msgBox.AddButton("Update loader", "update", false);
				msgBox.NativeForm.CustomCancelButton = msgBox.AddButton(MessageBoxExButtons.Ok, true);
				msgBox.Icon = MessageBoxExIcon.Exclamation;
				msgBox.Text="You are using an outdated version of the ObroVik loader." +
					"We" + "\n" + "strongly recommend that you update the loader. You can find the latest" + "\n" +
					"version in the Redistributables folder of the ObroVik installation" + "\n" +
					"directory.";
				string result = msgBox.Show(this);
				if (result == "update")
				{
					return true;
				}
			}
			finally
			{
				if (msgBox != null)
				{
					MessageBoxExManager.DeleteMessageBox("ObroVik for Microsoft Office and .NET");
				}
			}
			return false;
		}

		/// <summary>
		/// Tells the user that the loader files are still old after a copy attempt. It always
		/// returns false.
		/// </summary>
		private bool ShowLoaderUpdateWarning()
		{
			MessageBoxEx msgBox = null;
			try
			{
				msgBox = MessageBoxExManager.CreateMessageBox("ObroVik for Microsoft Office and .NET");
				msgBox.Caption = "ObroVik for Microsoft Office and .NET";
				msgBox.Font = SystemFonts.MessageBoxFont;
				msgBox.NativeForm.CustomCancelButton = msgBox.AddButton(MessageBoxExButtons.Ok, true);
				msgBox.Icon = MessageBoxExIcon.Warning;
				msgBox.Text = "Unable to update the loader. The process cannot access the loader because" + "\n" +
					"it is being used by another process or just marked as 'read-only'.";
				msgBox.Show(this);
			}
			finally
			{
				if (msgBox != null)
				{
					MessageBoxExManager.DeleteMessageBox("ObroVik for Microsoft Office and .NET");
				}
			}
			return false;
		}

		/// <summary>
		/// Overwrites only loader files that already exist in the folder: shared and per-assembly
		/// names, 32-bit and 64-bit alike. Each copy failure is ignored here and shows up in the
		/// version recheck in CheckLoaderVersion.
		/// </summary>
		private void ReplaceLoader(string redistrPath, string currentLoaderFolder, string assemblyName)
		{
			string srcFileName = Path.Combine(redistrPath, "adxloader.dll");
			if (File.Exists(srcFileName))
			{
				if (File.Exists(Path.Combine(currentLoaderFolder, "adxloader.dll")))
				{
					try
					{
						File.Copy(srcFileName, Path.Combine(currentLoaderFolder, "adxloader.dll"), true);
					}
					catch
					{
					}
				}
				if (File.Exists(Path.Combine(currentLoaderFolder, "adxloader." + assemblyName + ".dll")))
				{
					try
					{
						File.Copy(srcFileName, Path.Combine(currentLoaderFolder, "adxloader." + assemblyName + ".dll"), true);
					}
					catch
					{
					}
				}
			}
			srcFileName = Path.Combine(redistrPath, "adxloader64.dll");
			if (File.Exists(srcFileName))
			{
				if (File.Exists(Path.Combine(currentLoaderFolder, "adxloader64.dll")))
				{
					try
					{
						File.Copy(srcFileName, Path.Combine(currentLoaderFolder, "adxloader64.dll"), true);
					}
					catch
					{
					}
				}
				if (File.Exists(Path.Combine(currentLoaderFolder, "adxloader64." + assemblyName + ".dll")))
				{
					try
					{
						File.Copy(srcFileName, Path.Combine(currentLoaderFolder, "adxloader64." + assemblyName + ".dll"), true);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Compares the project's loaders with the redistributable copies and offers one update. If
		/// the 32-bit loader is old, the 64-bit check is skipped, because ReplaceLoader handles
		/// both. After an accepted update, both are rechecked and a warning is shown when either is
		/// still old. Declining leaves the files as they are.
		/// </summary>
		private void CheckLoaderVersion(string currentLoaderFolder, string assemblyName)
		{
			string redistrPath = Path.GetFullPath(Path.Combine(Utilities.GetADXProductBinDirectory(), @"..\Redistributables"));
			if (File.Exists(Path.Combine(redistrPath, "adxloader.dll")) &&
				IsOldLoader(currentLoaderFolder, "adxloader", redistrPath, assemblyName))
			{
				// ask
				if (CheckForUpdateLoader())
				{
					// Copy file
					ReplaceLoader(redistrPath, currentLoaderFolder, assemblyName);
					// Check
					if (IsOldLoader(currentLoaderFolder, "adxloader", redistrPath, assemblyName) ||
						IsOldLoader(currentLoaderFolder, "adxloader64", redistrPath, assemblyName))
					{
						ShowLoaderUpdateWarning();
					}
				}
				return;
			}
			if (File.Exists(Path.Combine(redistrPath, "adxloader64.dll")) &&
				IsOldLoader(currentLoaderFolder, "adxloader64", redistrPath, assemblyName))
			{
				// ask
				if (CheckForUpdateLoader())
				{
					// Copy file
					ReplaceLoader(redistrPath, currentLoaderFolder, assemblyName);
					// Check
					if (IsOldLoader(currentLoaderFolder, "adxloader", redistrPath, assemblyName) ||
						IsOldLoader(currentLoaderFolder, "adxloader64", redistrPath, assemblyName))
					{
						ShowLoaderUpdateWarning();
					}
				}
			}
		}

		/// <summary>
		/// Build-start handler with the EnvDTE build event signature; it acts only on project-scope
		/// builds. It recomputes primaryOutput and prepares the output folder so its loader files
		/// come fresh from the project's Loader folder. Errors are reported, not thrown. Any error
		/// clears primaryOutput, which makes DoAfterBuild skip registration because its File.Exists
		/// check on an empty path fails.
		/// </summary>
		private void DoBeforeBuild(EnvDTE.vsBuildScope scope, EnvDTE.vsBuildAction action)
		{
			busyCallback(true);
			primaryOutput = string.Empty;

			if (scope == EnvDTE.vsBuildScope.vsBuildScopeProject)
			{
				try
				{
					if (runtimePrjType != ADXRuntimeType.VSTOCompatible)
					{					
						string adxLoaderPath = string.Empty;
						string[] files;
						string loaderFolder;
					
						primaryOutput = GetPrimaryOutput(project);
						adxLoaderPath = Path.GetDirectoryName(primaryOutput);			

						// removing loaders from the primaryOutput...
						if (Directory.Exists(adxLoaderPath))
						{
							// Every adxloader* file in the output folder is deleted first so the
							// copy loop below can place the Loader versions. A file that cannot be
							// deleted survives and is not replaced by that copy.
							files = Directory.GetFiles(adxLoaderPath, "adxloader*");
							foreach (string file in files)
							{
								try
								{
									File.Delete(file);
								}
								catch
								{
								}
							}
						}

						string projectFolder = GetProjectFolder();
				
						// removing *.tlog files
						if (!Utilities.CompareADXStrings(project.Kind, Registrator.ChromeProjectKind))
						{
							// Only VC projects have their .tlog files removed, recursively under
							// the project folder. Chrome and managed projects are left alone.
							if (Utilities.CompareADXStrings(project.Kind, Registrator.VCProjectKind))
							{
								files = Directory.GetFiles(projectFolder, "*.tlog", SearchOption.AllDirectories);
								if (files.Length > 0)
								{
									for (int ii = 0; ii < files.Length; ii++)
									{
										try
										{
											File.Delete(files[ii]);
										}
										catch
										{
										}
									}
								}
							}
						}

						// searching for AssemblyName of the primary output
						string assemblyToLoad = Path.GetFileNameWithoutExtension(primaryOutput);

						// building new loader(s)
						if (Directory.Exists(Path.Combine(projectFolder, "Loader")))
						{
							// Order matters here. Stale per-assembly loaders are renamed first,
							// then missing 64-bit loaders are added, then versions are checked in
							// Register mode. The copy loop below therefore works on the completed
							// set.
							CheckRenamedXllAssembly(projectFolder, "adxloader", assemblyToLoad);
							CheckRenamedXllAssembly(projectFolder, "adxloader64", assemblyToLoad);

							CheckX64Support(Path.Combine(projectFolder, "Loader"), assemblyToLoad);
							if (buildMode == BuildMode.Register)
							{
								CheckLoaderVersion(Path.Combine(projectFolder, "Loader"), assemblyToLoad);
							}

							loaderFolder = Path.GetDirectoryName(primaryOutput);
				
							files = Directory.GetFiles(Path.Combine(projectFolder, "Loader"), "adxloader*"); 
							foreach (string file in files)
							{
								adxLoaderPath = Path.Combine(loaderFolder, Path.GetFileName(file));
								// While copying, the loader manifest is parsed into the manifest
								// fields, which RegisterAssembly later compares with the built
								// assembly.
								if (Utilities.CompareADXStrings(Path.GetFileName(file), "adxloader.dll.manifest"))
								{
									manifestPublicToken = GetPublicTokenFromManifest(file, assemblyToLoad, 
										ref manifestAssemblyName, ref manifestXllClass);
								}
								// Existing files are not overwritten. The output copies were
								// cleared above, so normally each one is copied.
								if (!File.Exists(adxLoaderPath))
								{
									if (!Directory.Exists(loaderFolder))
										Directory.CreateDirectory(loaderFolder);
									File.Copy(file, adxLoaderPath);
								}
							}
						}	

						// The progress form is centred on the IDE main window. A window spanning x
						// 0 to 1200 with a form 400 wide puts the form at x = 600 - 200 = 400.
						if (showProgress && buildMode != BuildMode.Unknown)
						{						
							progressForm = new ProgressForm();
							progressForm.Text = "ObroVik for Microsoft Office and .NET";
							progressForm.ProgressLabel.Text = "The '" + project.Name + 
								"' project is being " + (buildMode == BuildMode.Register ? "registered" : "unregistered") + "...";

							WinAPI.RECT rect;
							WinAPI.GetWindowRect((IntPtr) project.DTE.MainWindow.HWnd, out rect);
							progressForm.Location = new Point(
								rect.Left + ((rect.Right - rect.Left)/2) - progressForm.Width/2,
								rect.Top + ((rect.Bottom - rect.Top)/2) - progressForm.Height/2);

							progressForm.Show(this);

							progressForm.Progress.Value += 1;
							progressForm.Update();
						}
					}
					else
					{
						// nothing to do with VSTO-style project
					}
				}
				catch (BadImageFormatException bifEx)
				{
					// In Unknown mode nothing is shown. Otherwise CheckForPlatform(true) shows the
					// platform warning and returns false for a non-Any CPU C# or VB project, and
					// only when it returns true is the original exception shown.
					primaryOutput = string.Empty;
					if (buildMode != BuildMode.Unknown)
					{
						if (CheckForPlatform(true))
							ADXExceptionManager.ShowError(this, bifEx);
					}
				}
				catch (Exception ex)
				{
					primaryOutput = string.Empty;
					// The same rule applies when the bad image format is wrapped as an inner
					// exception, except that in Unknown mode such errors are dropped. Every other
					// exception is always shown.
					if (ex.InnerException != null && ex.InnerException is BadImageFormatException)
					{					
						if (buildMode != BuildMode.Unknown)
						{
							if (!CheckForPlatform(true))
								return;
						}
						else
							return;
					}
					ADXExceptionManager.ShowError(this, ex);
				}
			}
		}
	
		/// <summary>
		/// Takes the last segment of the IDE registry root, so a root ending in \8.0 yields "8.0".
		/// </summary>
		private string GetVSVersion()
		{
			string vsRootKey = project.DTE.RegistryRoot;
			//\Software\Microsoft\VisualStudio\8.0
			return Path.GetFileName(vsRootKey);
		}

		/// <summary>
		/// Parses the part before the first dot, so "9.0" gives 9. A missing or non-numeric value
		/// falls back to 8.
		/// </summary>
		private int GetMajorVSVersion()
		{
			try
			{
				string verStr = GetVSVersion();
				string[] vers = verStr.Split('.');
				if (vers.Length > 0)
				{
					return Convert.ToInt32(vers[0]);
				}
			}
			catch (Exception)
			{
			}
			return 8;
		}

		/// <summary>
		/// Build-done handler. Non-project scopes only release the busy callback. After a build
		/// with no failed projects (LastBuildInfo 0) and an existing primary output, it runs
		/// RegisterAssembly in a fresh AppDomain and, for the manual registration path, copies the
		/// output DLLs to the project's Temp folder. It reports success when Register or Unregister
		/// was requested. The finally block always resets the per-run state.
		/// </summary>
		private void DoAfterBuild(EnvDTE.vsBuildScope scope, EnvDTE.vsBuildAction action)
		{
			if (scope != EnvDTE.vsBuildScope.vsBuildScopeProject)
			{
				busyCallback(false);
				return;
			}
			try
			{
				if (project.DTE.Solution.SolutionBuild.LastBuildInfo == 0)
				{
					if (runtimePrjType != ADXRuntimeType.VSTOCompatible)
					{				
						if (File.Exists(primaryOutput))
						{
							if (progressForm != null)
							{
								progressForm.Progress.Value += 1;
								progressForm.Update();
							}

							Evidence ev = null;
							AppDomain appDomain = null;
							AppDomain currDomain = null;
							AppDomainSetup appDomSetup = new AppDomainSetup();
							string appDomName = "adxregistrator";
							string projectFolder = GetProjectFolder();

							try
							{
								string config = project.DTE.Solution.SolutionBuild.ActiveConfiguration.Name;
								string assemblyToLoad = Path.GetFileNameWithoutExtension(primaryOutput);

								currDomain = AppDomain.CurrentDomain;
								// While the proxy is created and used, any assembly this domain
								// fails to resolve is answered with the Registrator assembly, so
								// the proxy's type resolves to the assembly already loaded here.
								// The handler is removed in the finally block.
								currDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveEventHandler);

								// The new domain's base is the output folder, so the built
								// assembly's dependencies are looked for there. For "10.0", "11.0"
								// and "12.0", base probing is switched off, and
								// DependencyResolveEventHandler in the remote domain loads
								// dependencies from that folder instead.
								appDomSetup.ApplicationBase = Path.GetDirectoryName(primaryOutput);
								if (Utilities.CompareADXStrings(vsVersion, "10.0") || 
									Utilities.CompareADXStrings(vsVersion, "11.0") || Utilities.CompareADXStrings(vsVersion, "12.0"))
								{
									appDomSetup.DisallowApplicationBaseProbing = true; 
								}

								appDomain = AppDomain.CreateDomain(appDomName, ev, appDomSetup);
								if (appDomain == null)
									throw new ApplicationException("Unable to create AppDomain for the Primary Output.");

								// Builds a second Registrator inside the new domain and returns a
								// proxy to it, since Registrator derives from MarshalByRefObject.
								// The remote instance's fields start at their defaults, so
								// everything it needs is passed as arguments or set through
								// Version.
								Registrator prx = appDomain.CreateInstanceFromAndUnwrap(Assembly.GetAssembly(typeof(Registrator)).Location, typeof(Registrator).FullName) as Registrator;
								if (prx != null)
								{
									prx.Version = vsVersion;
									// The enums cross the domain boundary as ints.
									// GetRegisterOutputState is evaluated here, in this domain,
									// where the project object is available. A returned exception
									// is rethrown so the catch blocks below report it.
									Exception ex = prx.RegisterAssembly((int) runtimePrjType, (int) buildMode, projectFolder, config, primaryOutput, project.Kind, project.FullName,
										manifestXllClass, manifestPublicToken, manifestAssemblyName, GetRegisterOutputState(), prismBugMode, expressEdition);
									if (ex != null)
										throw ex;
								}
								else
									throw new ApplicationException("Unable to create proxy for the Registrator class.");
							}
							finally
							{
								if (currDomain != null)
								{
									currDomain.AssemblyResolve -= new ResolveEventHandler(AssemblyResolveEventHandler);
								}

								if (appDomain != null)
								{
									// Unloading the domain releases the assemblies loaded into it,
									// including the built output.
									AppDomain.Unload(appDomain);
								}
								if (progressForm != null)
								{
									progressForm.Progress.Value += 1;
									progressForm.Update();
								}

								// Projects on the manual registration path get the output folder's
								// DLLs copied into projectFolder\Temp, overwriting earlier copies.
								// The next PreRegisterAssembly or RegisterAssembly unregisters
								// that copy before registering the new build.
								if ((Utilities.CompareADXStrings(project.Kind, Registrator.ChromeProjectKind) && prismBugMode) ||
									Utilities.CompareADXStrings(project.Kind, Registrator.VCProjectKind) || expressEdition)
								{
									// working on copying dependencies 
									string workFolder = Path.Combine(projectFolder, "Temp");

									if (!Directory.Exists(workFolder))
									{
										Directory.CreateDirectory(workFolder);
									}
									if (Directory.Exists(workFolder))
									{
										string currFolder = Path.GetDirectoryName(primaryOutput);
										string[] files = Directory.GetFiles(currFolder, "*.dll");
										for (int ii = 0; ii < files.Length; ii++)
										{
											try
											{
												File.Copy(files[ii], Path.Combine(workFolder, Path.GetFileName(files[ii])), true);
											}
											catch
											{
											}
										}
									}
								}

								if (progressForm != null)
								{
									progressForm.Dispose();
									progressForm = null;
								}
							}

							if (buildMode != BuildMode.Unknown)
							{
								Utilities.MessageBox(
									this,
									FormStartPosition.CenterParent,
									"The ADX project " + (buildMode == BuildMode.Register ? "registration" : "unregistration") + " succeeded.",
									"ObroVik for Microsoft Office and .NET",
									MessageBoxExButtons.Ok,
									MessageBoxExIcon.Information);
							}
						}
					}
					else
					{
						// nothing to do with VSTO-style project
					}
				}
			}
			catch (BadImageFormatException bifEx)
			{
				if (buildMode != BuildMode.Unknown)
				{
					if (CheckForPlatform(true))
						ADXExceptionManager.ShowError(this, bifEx);
				}
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null && ex.InnerException is BadImageFormatException)
				{					
					if (buildMode != BuildMode.Unknown)
					{
						if (!CheckForPlatform(true))
							return;
					}
					else
						return;
				}
				ADXExceptionManager.ShowError(this, ex);
			}
			finally
			{
				// Per-run state is reset whatever happened, so a later ordinary build runs in
				// Unknown mode without the progress form. The manifest token and name fields are
				// not reset here; they are reread whenever DoBeforeBuild finds a loader manifest.
				busyCallback(false);
				showProgress = false;
				primaryOutput = string.Empty;
				buildMode = BuildMode.Unknown;
				manifestXllClass = string.Empty;

				if (progressForm != null)
				{
					progressForm.Dispose();
					progressForm = null;
				}
			}
		}

		/// <summary>
		/// Returns the Registrator assembly for any request, regardless of the name asked for.
		/// </summary>
		public static Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
		{
			return Assembly.GetAssembly(typeof(Registrator));
		}

		/// <summary>
		/// Writes an embedded resource's bytes to fileName, creating or truncating it. The stream
		/// is closed even if the write fails.
		/// </summary>
		private void ExtractResource(string resource, string fileName)
		{
			FileStream fsPrimaryOutput = null;
			byte [] stream = Utilities.GetEmbeddedStream(resource);
			try
			{
				fsPrimaryOutput = new FileStream(fileName, FileMode.Create);
				fsPrimaryOutput.Write(stream, 0, stream.Length);
			}
			finally
			{
				if (fsPrimaryOutput!=null)
				{
					fsPrimaryOutput.Close();
				}
			}
		}

		/// <summary>
		/// Runs a regasm executable extracted from embedded resources into a _regasm folder beside
		/// the project. It first runs /u with /codebase on the previous copy in the Temp folder, if
		/// there is one, then, when registerOutputState is true, runs /codebase on the new output.
		/// Versions "8.0" and "9.0" use the RegAsm2 resources and others the plain ones, with
		/// expressEdition choosing the Design or Wizard set. Each process is waited for, and the
		/// extracted files and folder are deleted afterwards, ignoring delete failures.
		/// </summary>
		private void PreRegisterAssembly(string projectFullName, string primaryOutput, bool registerOutputState, bool expressEdition, string vsVersion)
		{
			// first, get list of resources...
			// second, extract them to tmp folder...
			string tmpFolder = Path.Combine(Path.GetDirectoryName(projectFullName), "_regasm");
			try
			{
				if (!Directory.Exists(tmpFolder))
				{
					Directory.CreateDirectory(tmpFolder);
				}
				if (Directory.Exists(tmpFolder))
				{
					string regasmExe = Path.Combine(tmpFolder, "regasm.exe");
					string regasmXml = Path.Combine(tmpFolder, "regasm.exe.config");
					try
					{
						if (!File.Exists(regasmExe))
						{
							if (Utilities.CompareADXStrings(vsVersion, "8.0") || Utilities.CompareADXStrings(vsVersion, "9.0"))
							{
								if (expressEdition)
								{
									ExtractResource("ObroVik.Design.RegAsm2.exe", regasmExe);
									ExtractResource("ObroVik.Design.regasm2.exe.config", regasmXml);
								}
								else
								{
									ExtractResource("ObroVik.Wizard.Regasm.RegAsm2.exe", regasmExe);
									ExtractResource("ObroVik.Wizard.Regasm.regasm2.exe.config", regasmXml);
								}
							}
							else
							{
								if (expressEdition)
								{
									ExtractResource("ObroVik.Design.RegAsm.exe", regasmExe);
									ExtractResource("ObroVik.Design.regasm.exe.config", regasmXml);
								}
								else
								{
									ExtractResource("ObroVik.Wizard.Regasm.RegAsm.exe", regasmExe);
									ExtractResource("ObroVik.Wizard.Regasm.regasm.exe.config", regasmXml);
								}
							}
						}

						// An existing regasm.exe is reused without extraction. Either way, nothing
						// runs unless the file is present.
						if (File.Exists(regasmExe))
						{
							// unregister existing dll in the 'Temp' folder
							string srcFolder = Path.Combine(Path.GetDirectoryName(projectFullName), "Temp");
							if (Directory.Exists(srcFolder))
							{
								string srcFile = Path.Combine(srcFolder, Path.GetFileName(primaryOutput));
								if (File.Exists(srcFile))
								{
									Process regasmP = new Process();
									regasmP.StartInfo.FileName = regasmExe;
									regasmP.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
									regasmP.StartInfo.UseShellExecute = true;
									// Unregistering the Temp copy, which DoAfterBuild made after
									// the previous build, clears the registration that build left
									// before the new output is registered.
									regasmP.StartInfo.Arguments = "/u \"" + srcFile + "\" /codebase";
									regasmP.Start();
									regasmP.WaitForExit();
								}
							}
							if (registerOutputState)
							{
								Process regasmP = new Process();
								regasmP.StartInfo.FileName = regasmExe;
								regasmP.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
								regasmP.StartInfo.UseShellExecute = true;
								regasmP.StartInfo.Arguments = "\"" + primaryOutput + "\" /codebase";
								regasmP.Start();
								regasmP.WaitForExit();
							}
						}
					}
					finally
					{
						if (File.Exists(regasmExe))
						{
							try
							{
								File.Delete(regasmExe);
							}
							catch
							{
							}
						}
						if (File.Exists(regasmXml))
						{
							try
							{
								File.Delete(regasmXml);
							}
							catch
							{
							}
						}
					}
				}
			}
			finally
			{
				if (Directory.Exists(tmpFolder))
				{
					try
					{
						Directory.Delete(tmpFolder, true);
					}
					catch
					{
					}
				}
			}
		}

		public static Assembly DependencyResolveEventHandler(object sender, ResolveEventArgs args)
		{
			Assembly result = null;
			try
			{
				string[] findDll = args.Name.Split(new char[] { ',' });
				string dllname = findDll[0] + ".dll";
				result = Utilities.LoadFrom(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, dllname));
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Runs inside the temporary AppDomain. It loads the built assembly and brings the loader
		/// manifests in line with its token, name and XLL class. For VC, express and marker-mode
		/// Chrome projects it also does the COM registration itself, and in Register or Unregister
		/// mode it handles each public class by its base type. Any exception is returned wrapped
		/// instead of thrown, and null means success.
		/// </summary>
		public Exception RegisterAssembly(int rtmType, int bMode, string projectFolder, string configurationName, 
			string primaryOutput, string projectKind, string projectFullName, 
			string manifestXllClass, string manifestPublicToken, string manifestAssemblyName, 
			bool registerOutputState, bool prismBugMode, bool expressEdition)
		{
			try
			{
				BuildMode mode = (BuildMode ) bMode;
				// Both values are copied into this remote instance because RegisterXLLModule reads
				// them from fields rather than parameters.
				this.primaryOutput = primaryOutput;
				this.manifestAssemblyName = manifestAssemblyName;

				ADXRuntimeType adxRuntimePrjType = (ADXRuntimeType) rtmType;
				if (adxRuntimePrjType != ADXRuntimeType.VSTOCompatible)
				{					
					string xllClass = string.Empty;
					string publicToken = string.Empty;
					string assemblyToLoad = Path.GetFileNameWithoutExtension(primaryOutput);
					Assembly assembly = null;
					try
					{
						// For "10.0" to "12.0", dependencies come from the output folder through
						// DependencyResolveEventHandler, the optional regasm pre-registration
						// runs, and the assembly is loaded with Utilities.LoadFrom. Other versions
						// load it with Assembly.LoadFile and do the COM registration below through
						// RegistrationServices.
						if (Utilities.CompareADXStrings(vsVersion, "10.0") ||
							Utilities.CompareADXStrings(vsVersion, "11.0") || Utilities.CompareADXStrings(vsVersion, "12.0"))
						{
							AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(DependencyResolveEventHandler);
							if ((Utilities.CompareADXStrings(projectKind, Registrator.ChromeProjectKind) && prismBugMode) ||
								Utilities.CompareADXStrings(projectKind, Registrator.VCProjectKind) || expressEdition)
							{
								// preregistering (not really necessary)...
								PreRegisterAssembly(projectFullName, primaryOutput, registerOutputState, expressEdition, vsVersion);
							}
							assembly = Utilities.LoadFrom(primaryOutput);
						}
						else
						{
							assembly = Assembly.LoadFile(primaryOutput);
						}
						// The XLL class search runs only when the manifest already names one. If
						// the class, token or assembly name differs from the manifest values, both
						// the output copy and the project Loader copy of adxloader.dll.manifest
						// are rewritten, keeping the two in step.
						GetPublicToken(assembly, (manifestXllClass == string.Empty ? false : true), ref publicToken, ref xllClass);
						if (!Utilities.CompareADXStrings(xllClass, manifestXllClass) ||
							!Utilities.CompareADXStrings(publicToken, manifestPublicToken) ||
							!Utilities.CompareADXStrings(assemblyToLoad, manifestAssemblyName))
						{
							// update file - primary output
							SetPublicTokenInManifest(Path.Combine(Path.GetDirectoryName(primaryOutput), 
								"adxloader.dll.manifest"), assemblyToLoad, publicToken, xllClass);
							// update file - loader project
							SetPublicTokenInManifest(Path.Combine(projectFolder, @"Loader\adxloader.dll.manifest"), 
								assemblyToLoad, publicToken, xllClass);
						}
						// For the other versions, the unregister-then-register sequence of
						// PreRegisterAssembly runs in-process. The Temp copy from the previous
						// build is unregistered first, and the new output is registered with its
						// code base only when registerOutputState is true.
						if (!Utilities.CompareADXStrings(vsVersion, "10.0") && !Utilities.CompareADXStrings(vsVersion, "11.0") &&
							!Utilities.CompareADXStrings(vsVersion, "12.0"))
						{
							if ((Utilities.CompareADXStrings(projectKind, Registrator.ChromeProjectKind) && prismBugMode) ||
								Utilities.CompareADXStrings(projectKind, Registrator.VCProjectKind) || expressEdition)
							{
								// first, unregistering...
								RegistrationServices regAsm = new RegistrationServices();
								// working on 'Temp' folder
								string workFolder = Path.Combine(Path.GetDirectoryName(projectFullName), "Temp");
								if (Directory.Exists(workFolder))
								{
									string workFile = Path.Combine(workFolder, Path.GetFileName(primaryOutput));
									if (File.Exists(workFile))
									{
										Assembly workAssembly = Assembly.LoadFile(workFile);
										regAsm.UnregisterAssembly(workAssembly);
									}
								}

								// second, registering...
								if (registerOutputState)
								{
									regAsm.RegisterAssembly(assembly, AssemblyRegistrationFlags.SetCodeBase);
								}
							}
						}
						// Classes are dispatched on the exact full name of their direct base type,
						// so a class that derives from one of these bases indirectly is not
						// handled here. Non-public types and non-classes are skipped.
						if (mode != BuildMode.Unknown)
						{
							foreach (Module module in assembly.GetModules())
							{
								foreach (Type typ in module.GetTypes())
								{
									if (typ.IsPublic && typ.IsClass)
									{
										if (Utilities.CompareADXStrings(typ.BaseType.FullName, "ObroVik.MSO.ADXAddinModule"))
										{
											RegisterAddinModule(typ, mode);
										}
										else if (Utilities.CompareADXStrings(typ.BaseType.FullName, "ObroVik.RTD.ADXRTDServerModule"))
										{
										}
										else if (Utilities.CompareADXStrings(typ.BaseType.FullName, "ObroVik.SmartTag.ADXSmartTagActionImpl"))
										{
											RegisterSTAction(typ, mode);
										}
										else if (Utilities.CompareADXStrings(typ.BaseType.FullName, "ObroVik.SmartTag.ADXSmartTagRecognizerImpl"))
										{
											RegisterSTRecognizer(typ, mode);
										}
										else if (Utilities.CompareADXStrings(typ.BaseType.FullName, "ObroVik.MSO.ADXXLLModule"))
										{
											RegisterXLLModule(typ, mode);
										}
									}
								}
							}
						}
					}
					finally
					{
						assembly = null;
					}
				}
				else
				{
					// nothing to do with VSTO-style project					
				}
			}
			catch (Exception ex)
			{
				return new Exception("The 'RegisterAssembly' function failed.", ex);
			}
			return null;
		}
		/// <summary>
		/// Maps one host flag to its AddIns key path for the ProgID. MapPoint and Visio use
		/// Software\Microsoft\&lt;key&gt;\AddIns\&lt;ProgID&gt;, and every other host sits under
		/// Software\Microsoft\Office\&lt;key&gt;\AddIns\&lt;ProgID&gt;. Here &lt;key&gt; is the
		/// adxOfficeAppKeys entry at IndexOfApp's position for the flag. An empty ProgID gives the
		/// parent AddIns path, which the delete pass opens to remove the child key.
		/// </summary>
		private string GetRegKey(ADXOfficeHostApp host, string pID)
		{
			int i = Utilities.IndexOfApp((int)host);
			if (host == ADXOfficeHostApp.ohaMapPoint ||
				host == ADXOfficeHostApp.ohaVisio )
				return string.Format(@"Software\Microsoft\{0}\AddIns\{1}", ADXConstants.adxOfficeAppKeys[i], pID);
			return string.Format(@"Software\Microsoft\Office\{0}\AddIns\{1}", ADXConstants.adxOfficeAppKeys[i], pID);
		}
		
		/// <summary>
		/// Creates the add-in module and reads its ProgID, name, SupportedApps and
		/// RegisterForAllUsers through reflection. Existing AddIns keys for the ProgID are deleted
		/// for all eleven hosts, per user and, with RegisterForAllUsers, machine-wide. Register
		/// mode then writes fresh keys and registers task panes; Unregister mode unregisters task
		/// panes and calls UninstallControls. An empty ProgID throws, and the module is disposed at
		/// the end if it is IDisposable.
		/// </summary>
		private void RegisterAddinModule(Type t, Registrator.BuildMode buildMode)
		{
			// load addin module, load new controls (controls port), register/unregister them
			object addinModule = null;
			try
			{
				addinModule = Activator.CreateInstance(t);
				if (addinModule != null)
				{
					string progId = Convert.ToString(addinModule.GetType().InvokeMember(
						"GetProgID", BindingFlags.InvokeMethod, null, addinModule, null));
					string addinName = Convert.ToString(addinModule.GetType().InvokeMember(
						"AddinName", BindingFlags.GetProperty, null, addinModule, null));
					if (progId != string.Empty)
					{

						bool registerForAllUsers = Convert.ToBoolean(addinModule.GetType().InvokeMember(
							"RegisterForAllUsers", BindingFlags.GetProperty, null, addinModule, null));
						int supportedApps = Convert.ToInt32(addinModule.GetType().InvokeMember(
							"SupportedApps", BindingFlags.GetProperty, null, addinModule, null));
						RegistrationServices regAsm = new RegistrationServices();
						bool isWoW64 = true;
						bool dllIs64 = false;
						ADXRegistryKey rk32 = null;
						ADXRegistryKey rk64 = null;
						// CheckSystemWow64Support chooses between the 32-bit and 64-bit registry
						// views. Despite their names, rk32 holds the current-user hive and rk64
						// the local-machine hive.
						dllIs64 = Utilities.CheckSystemWow64Support(ref isWoW64);
						try
						{
							if (isWoW64)
							{
								rk32 = ADXRegistry.CurrentUser32;
								rk64 = ADXRegistry.LocalMachine32;
							}
							else
							{
								rk32 = ADXRegistry.CurrentUser64;
								rk64 = ADXRegistry.LocalMachine64;
							}
							bool unregOnly64 = false;
							// The loop runs once, or twice when dllIs64 is true. After the first
							// pass, both keys are switched to the other platform view with
							// SwapPlatform and the flag is set; the second pass clears the flag
							// and ends the loop.
							do
							{
								for (int i = 1; i <= 1024; i *= 2)
								{
									bool keyExists = false;
									using (ADXRegistryKey rk = rk32.OpenSubKey(GetRegKey((ADXOfficeHostApp)i, progId), false))
									{
										if (rk != null)
											keyExists = true;
									}
									if (keyExists)
									{
										using(ADXRegistryKey parentKey = rk32.OpenSubKey(GetRegKey((ADXOfficeHostApp)i, ""), true))
										{
											if (parentKey != null) 
												parentKey.DeleteSubKey(progId, true);
										}
									}
									// Machine-wide keys are removed only when the module registers
									// for all users.
									if (registerForAllUsers)
									{
										keyExists = false;
										using (ADXRegistryKey rk = rk64.OpenSubKey(GetRegKey((ADXOfficeHostApp)i, progId), false))
										{
											if (rk != null)
												keyExists = true;
										}
										if (keyExists)
										{
											using(ADXRegistryKey parentKey = rk64.OpenSubKey(GetRegKey((ADXOfficeHostApp)i, ""), true))
											{
												if (parentKey != null) 
													parentKey.DeleteSubKey(progId, true);
											}
										}
									}
								}
								if (dllIs64 && !unregOnly64)
								{
									unregOnly64 = true;
									if (rk64 != null) 
										rk64.SwapPlatform();
									if (rk32 != null) 
										rk32.SwapPlatform();
								}
								else
									unregOnly64 = false;
							} while (unregOnly64);
						}
						finally
						{
							if (rk64 != null) 
								rk64.Dispose();
							if (rk32 != null) 
								rk32.Dispose();
						}
					
						if (buildMode == BuildMode.Register)
						{
							string desc = Convert.ToString(addinModule.GetType().InvokeMember(
								"Description", BindingFlags.GetProperty, null, addinModule, null));
							int loadBehavior = Convert.ToInt32(addinModule.GetType().InvokeMember(
								"LoadBehavior", BindingFlags.GetProperty, null, addinModule, null));
						
							try
							{
								// The keys were disposed after the delete pass, so fresh hive
								// objects are fetched for writing.
								if (isWoW64)
								{
									rk32 = ADXRegistry.CurrentUser32;
									rk64 = ADXRegistry.LocalMachine32;
								}
								else
								{
									rk32 = ADXRegistry.CurrentUser64;
									rk64 = ADXRegistry.LocalMachine64;
								}
								bool regOnly64 = false;
								do
								{
									ADXRegistryKey parentKey = rk32;
									if (registerForAllUsers)
										parentKey = rk64;
						
									for (int i = 1; i <= 1024; i *= 2)
									{
										// Only hosts whose bit is set in SupportedApps are
										// written, so a mask of 0x0003 writes the ohaExcel and
										// ohaWord keys and nothing else.
										if ((supportedApps & i) == i)
										{
											// first time...
											using (ADXRegistryKey rk = rk32.CreateSubKey(GetRegKey((ADXOfficeHostApp)i, progId)))
											{
												if (rk != null)
												{
													// The per-user key always gets ADXStartMode =
													// FIRSTSTART, even when the other values go to the
													// machine hive because RegisterForAllUsers is set.
													rk.SetValue("ADXStartMode", "FIRSTSTART");
												}
											}

											using (ADXRegistryKey rk = parentKey.CreateSubKey(GetRegKey((ADXOfficeHostApp)i, progId)))
											{
												if (rk != null)
												{
													// FriendlyName and Description fall back to the
													// module's type name when empty, and CommandLineSafe
													// is always 0.
													rk.SetValue("FriendlyName", string.IsNullOrEmpty(addinName) ? addinModule.GetType().Name : addinName);
													rk.SetValue("Description", string.IsNullOrEmpty(desc) ? addinModule.GetType().Name : desc);

													rk.SetValue("LoadBehavior", loadBehavior);
													rk.SetValue("CommandLineSafe", 0);
												}
											}
										}
									}
									if (dllIs64 && !regOnly64)
									{
										regOnly64 = true;
										if (rk64 != null) 
											rk64.SwapPlatform();
										if (rk32 != null) 
											rk32.SwapPlatform();
									}
									else
										regOnly64 = false;
								} while (regOnly64);
							}
							finally
							{
								if (rk64 != null) 
									rk64.Dispose();
								if (rk32 != null) 
									rk32.Dispose();
							}
							CheckCustomTaskPanes(addinModule, true);
						}
						else // unregister...
						{
							CheckCustomTaskPanes(addinModule, false);
							addinModule.GetType().InvokeMember("UninstallControls", 
								BindingFlags.InvokeMethod, null, addinModule, null);
						}
					}
					else
						throw new ApplicationException("The '" + addinName + "' add-in doesn't have the ProgId.");
				}
			}
			finally
			{
				if (addinModule is IDisposable)
					(addinModule as IDisposable).Dispose();
			}
		}

		/// <summary>
		/// Registers or unregisters each task pane control that has a non-empty ControlProgID. This
		/// happens only when CheckSystemWow64Support returns true, and in the 64-bit or 32-bit hive
		/// it reports through dll64. The name is first looked up as a type in the module's
		/// assembly, ignoring case. Otherwise it is resolved as a COM ProgID, which throws if none
		/// is registered.
		/// </summary>
		private void CheckCustomTaskPanes(object adxModule, bool register)
		{
			bool dll64 = true;
			if (Utilities.CheckSystemWow64Support(ref dll64))
			{				
				Type controlType;
				string controlProgID;
				Assembly asm = null;
				object adxControl = null;
				object tPanes = adxModule.GetType().InvokeMember("TaskPanes",
					BindingFlags.GetProperty, null, adxModule, null);
				int count = Convert.ToInt32(tPanes.GetType().InvokeMember("Count",
					BindingFlags.GetProperty, null, tPanes, null));
				for (int ii = 0; ii < count; ii++)
				{
					// InvokeMember with an empty name calls the collection's default member, here
					// with a zero-based index.
					adxControl = tPanes.GetType().InvokeMember("", BindingFlags.GetProperty, null, tPanes, new object[] { ii });
					controlProgID = Convert.ToString(adxControl.GetType().InvokeMember("ControlProgID", 
						BindingFlags.GetProperty, null, adxControl, null));
					if (!Utilities.IsNullOrEmpty(controlProgID))
					{
						asm = adxModule.GetType().Assembly;
						controlType = asm.GetType(controlProgID, false, true);
						if (controlType == null)
						{
							controlType = Type.GetTypeFromProgID(controlProgID, true);
						}
						if (controlType != null)
						{
							if (register)
							{
								if (dll64)
								{
									Utilities.Instance.RegisterType(controlType, true, true, ADXTargetRegistryHive.trh64Bits, false);
								}
								else
								{
									Utilities.Instance.RegisterType(controlType, true, true, ADXTargetRegistryHive.trh32Bits, false);
								}
							}
							else
							{
								if (dll64)
								{
									Utilities.Instance.UnregisterType(controlType, true, ADXTargetRegistryHive.trh64Bits, false, false);
								}
								else
								{
									Utilities.Instance.UnregisterType(controlType, true, ADXTargetRegistryHive.trh32Bits, false, false);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The action's key, named by its GUID in braces, is first removed from the per-user Smart
		/// Tag Actions list. In Register mode it is recreated in upper case unless the type's
		/// SmartTagModule reports UseShim; the empty using body only creates the key.
		/// </summary>
		private void RegisterSTAction(Type actionType, Registrator.BuildMode buildMode)
		{
			object adxModule = null;
			try
			{
				adxModule = Activator.CreateInstance(actionType);
				if (adxModule != null)
				{
					RegistrationServices regAsm = new RegistrationServices();
					using (ADXRegistry rk1 = ADXRegistry.CurrentUser.OpenKey(@"Software\Microsoft\Office\Common\Smart Tag\Actions", true))
					{
						if (rk1.CurrentKey != null)
						{
							rk1.CurrentKey.DeleteSubKey(actionType.GUID.ToString("B"), false);
						}
					}
					if (buildMode == BuildMode.Register)
					{
						bool stModuleUseShim = false;
						object adxSTModuleImpl = adxModule.GetType().InvokeMember("SmartTagModule",
							BindingFlags.GetProperty, null, adxModule, null);

						if (adxSTModuleImpl != null)
						{
							stModuleUseShim = Convert.ToBoolean(
								adxSTModuleImpl.GetType().InvokeMember("UseShim", BindingFlags.GetProperty, null, adxSTModuleImpl, null));
						}
						if (!stModuleUseShim)
						{
							using (ADXRegistry rk = ADXRegistry.CurrentUser.CreateKey(@"Software\Microsoft\Office\Common\Smart Tag\Actions" + @"\" + Utilities.ToUpperADXString(actionType.GUID.ToString("B"))))
							{
							}
						}
					}
				}
			}
			finally
			{
				if (adxModule is IDisposable)
					(adxModule as IDisposable).Dispose();
			}
		}

		/// <summary>
		/// Same steps as RegisterSTAction, applied to the per-user Smart Tag Recognizers key.
		/// </summary>
		private void RegisterSTRecognizer(Type recognizerType, Registrator.BuildMode buildMode)
		{
			object adxModule = null;
			try
			{
				adxModule = Activator.CreateInstance(recognizerType);
				if (adxModule != null)
				{
					using (ADXRegistry rk1 = ADXRegistry.CurrentUser.OpenKey(@"Software\Microsoft\Office\Common\Smart Tag\Recognizers", true))
					{
						if (rk1.CurrentKey != null)
						{
							rk1.CurrentKey.DeleteSubKey(recognizerType.GUID.ToString("B"), false);
						}
					}
					if (buildMode == BuildMode.Register)
					{
						bool stModuleUseShim = false;
						object adxSTModuleImpl = adxModule.GetType().InvokeMember("SmartTagModule",
							BindingFlags.GetProperty, null, adxModule, null);
						if (adxSTModuleImpl != null)
						{
							stModuleUseShim = Convert.ToBoolean(
								adxSTModuleImpl.GetType().InvokeMember("UseShim", BindingFlags.GetProperty, null, adxSTModuleImpl, null));
						}
						if (!stModuleUseShim)
						{
							using (ADXRegistry rk = ADXRegistry.CurrentUser.CreateKey(@"Software\Microsoft\Office\Common\Smart Tag\Recognizers" + @"\" + Utilities.ToUpperADXString(recognizerType.GUID.ToString("B"))))
							{
							}
						}
					}
				}
			}
			finally
			{
				if (adxModule is IDisposable)
					(adxModule as IDisposable).Dispose();
			}
		}

		/// <summary>
		/// Register mode clears any previous Excel entries for the manifest's assembly name, then
		/// adds new ones: startup entries when LoadAtStartup is true, Add-in Manager entries
		/// otherwise. Unregister mode first calls the base class's non-public UninstallXLL and then
		/// removes the entries.
		/// </summary>
		private void RegisterXLLModule(Type t, Registrator.BuildMode buildMode)
		{
			object addinModule = null;
			try
			{
				addinModule = Activator.CreateInstance(t);
				if (addinModule != null)
				{
					if (buildMode == BuildMode.Register)
					{
						bool autoLoad = Convert.ToBoolean(
							addinModule.GetType().InvokeMember("LoadAtStartup", BindingFlags.GetProperty, null, addinModule, null));

						UnregisterXLL(primaryOutput, manifestAssemblyName);
						RegisterXLL(primaryOutput, autoLoad);
					}
					else
					{
						addinModule.GetType().BaseType.InvokeMember("UninstallXLL", 
							BindingFlags.NonPublic | BindingFlags.Instance |  BindingFlags.InvokeMethod, 
							null, addinModule, null);
						UnregisterXLL(primaryOutput, manifestAssemblyName);
					}
				}
			}
			finally
			{
				if (addinModule is IDisposable)
					(addinModule as IDisposable).Dispose();
			}
		}

		/// <summary>
		/// Adds the per-assembly loader adxloader.&lt;assembly&gt;.dll, or
		/// adxloader64.&lt;assembly&gt;.dll, from the output folder to each installed Excel
		/// version's per-user settings. Each list entry packs the bitness in the high 16 bits and
		/// the major version in the low 16, so 0x0040000E gives version 14 with the 64-bit loader.
		/// Versions whose Options or Add-in Manager key is absent are skipped.
		/// </summary>
		private void RegisterXLL(string primaryOutput, bool autoLoad)
		{
			// search for adxloader.### or adxloader64.### (searching is really necessary)
			string loaderFolder = Path.GetDirectoryName(primaryOutput);
			string assembly = Path.GetFileNameWithoutExtension(primaryOutput);
			int excelMajorVersion; 
			int loaderBits; 
			string loaderPrefix = "adxloader";
			ArrayList excelVersions = Utilities.GetInstalledExcelVersions(true);
			for (int ii = 0; ii < excelVersions.Count; ii++)
			{
				excelMajorVersion = ((int) excelVersions[ii] & 0x0000ffff);
				loaderBits = ((int) excelVersions[ii] >> 16);
				if (loaderBits == 64)
				{
					loaderPrefix = "adxloader64";
				}
				if (autoLoad) // Excel Options - Advanced section - "At startup, open all files in:"
				{
					using(ADXRegistry rk = ADXRegistry.CurrentUser.OpenKey(string.Format(@"Software\Microsoft\Office\{0}.0\Excel\Options", excelMajorVersion), true))
					{
						if (rk.CurrentKey != null)
						{
							// The new entry takes the next OPENn name after the last one in sorted
							// order. No OPEN values gives OPEN and only OPEN gives OPEN1. OPEN
							// plus OPEN1 gives OPEN2, because Remove(0, 4) leaves "1" and one is
							// added.
							string[] valNames = rk.CurrentKey.GetValueNames();
							Array.Sort(valNames);
							int pos = -1;
							for (int jj = 0; jj < valNames.Length; jj++)
							{
								if (Utilities.IndexOfADXString(valNames[jj], "OPEN") == 0)
								{
									pos = jj;
								}					
							}
							if (pos == -1)
							{
								rk.CurrentKey.SetValue("OPEN", "/R \"" + Path.Combine(loaderFolder, loaderPrefix + "." + assembly + ".dll") + "\"");
							}
							else 
							{
								if (Utilities.CompareADXStrings(valNames[pos], "OPEN"))
								{
									rk.CurrentKey.SetValue("OPEN1", "/R \"" + Path.Combine(loaderFolder, loaderPrefix + "." + assembly + ".dll") + "\"");
								}
								else
								{
									string val = valNames[pos].Remove(0, 4);
									int iVal = Convert.ToInt32(val);
									rk.CurrentKey.SetValue("OPEN" + (iVal + 1).ToString(), "/R \"" + Path.Combine(loaderFolder, loaderPrefix + "." + assembly + ".dll") + "\"");
								}
							}
						}
					}
				}
				else // Excel Tools Menu - Add-Ins...
				{
					using(ADXRegistry rk = ADXRegistry.CurrentUser.OpenKey(string.Format(@"Software\Microsoft\Office\{0}.0\Excel\Add-in Manager", excelMajorVersion), true))
					{
						if (rk.CurrentKey != null)
						{
							// In the Add-in Manager key, the loader path itself is the value name,
							// with an empty value.
							rk.CurrentKey.SetValue(Path.Combine(loaderFolder, loaderPrefix + "." + assembly + ".dll"), string.Empty);
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes both loader names for the assembly from every installed Excel version's Options
		/// and Add-in Manager keys, using the output file name when the manifest name is empty.
		/// Here the version list holds plain major versions.
		/// </summary>
		private void UnregisterXLL(string primaryOutput, string manifestAssemblyName)
		{
			string loaderFolder = Path.GetDirectoryName(primaryOutput);
			string assembly = manifestAssemblyName;
			if (assembly == string.Empty)
				assembly = Path.GetFileNameWithoutExtension(primaryOutput);

			int excelMajorVersion; 
			ArrayList excelVersions = Utilities.GetInstalledExcelVersions(false); 
			for (int ii = 0; ii < excelVersions.Count; ii++)
			{
				excelMajorVersion = (int) excelVersions[ii];
				using(ADXRegistry rk = ADXRegistry.CurrentUser.OpenKey(string.Format(@"Software\Microsoft\Office\{0}.0\Excel\Options", excelMajorVersion), true))
				{
					if (rk.CurrentKey != null)
					{
						// Every OPENn value is deleted. Those not pointing at this add-in's
						// loaders are kept in sorted order and rewritten as a gap-free sequence:
						// with OPEN = other, OPEN1 = this loader and OPEN2 = another, the result
						// is OPEN = other and OPEN1 = another.
						string[] valNames = rk.CurrentKey.GetValueNames();
						Array.Sort(valNames);
						ArrayList openFromRegistry = new ArrayList();
						for (int jj = 0; jj < valNames.Length; jj++)
						{
							string dllPath = Path.Combine(loaderFolder, "adxloader." + assembly + ".dll");
							string dllPath64 = Path.Combine(loaderFolder, "adxloader64." + assembly + ".dll");
							if (Utilities.IndexOfADXString(valNames[jj], "OPEN") == 0)
							{
								// The match position has to be above zero because the stored value
								// starts with /R and a quote before the path.
								if (Utilities.IndexOfADXString(rk.CurrentKey.GetValue(valNames[jj]).ToString(), dllPath) > 0)
								{
									rk.CurrentKey.DeleteValue(valNames[jj]);
								}
								else if (Utilities.IndexOfADXString(rk.CurrentKey.GetValue(valNames[jj]).ToString(), dllPath64) > 0)
								{
									rk.CurrentKey.DeleteValue(valNames[jj]);
								}
								else
								{
									// save 
									openFromRegistry.Add(rk.CurrentKey.GetValue(valNames[jj]).ToString());
									rk.CurrentKey.DeleteValue(valNames[jj]);
								}
							}
						}
						if (openFromRegistry.Count > 0)
						{
							string valName;
							for (int jj = 0; jj < openFromRegistry.Count; jj++)
							{
								if (jj == 0)
									valName = "OPEN";
								else
									valName = "OPEN" + jj.ToString();
								rk.CurrentKey.SetValue(valName, openFromRegistry[jj].ToString());
							}
						}
					}
				}

				using(ADXRegistry rk = ADXRegistry.CurrentUser.OpenKey(string.Format(@"Software\Microsoft\Office\{0}.0\Excel\Add-in Manager", excelMajorVersion), true))
				{
					if (rk.CurrentKey != null)
					{
						string[] valNames = rk.CurrentKey.GetValueNames();
						Array.Sort(valNames);
						for (int jj = 0; jj < valNames.Length; jj++)
						{
							if (Utilities.CompareADXStrings(valNames[jj], Path.Combine(loaderFolder, "adxloader." + assembly + ".dll")))
							{
								rk.CurrentKey.DeleteValue(valNames[jj]);
							}
							else if (Utilities.CompareADXStrings(valNames[jj], Path.Combine(loaderFolder, "adxloader64." + assembly + ".dll")))
							{
								rk.CurrentKey.DeleteValue(valNames[jj]);
							}
						}
					}
				}
			}
		}
	}
}
