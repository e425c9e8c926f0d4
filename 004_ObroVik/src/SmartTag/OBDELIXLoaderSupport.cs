/*
 * Registers or unregisters a managed assembly in the registry for a loader, with an optional
 * timestamped log, and offers per-user variants that can also run actions in module classes. Each
 * entry point adds AssemblyResolve handling that answers with this class's own assembly, loads the
 * target assembly, and passes it to Utilities for registration. That call runs once for the 32-bit
 * hive and, when CheckSystemWow64Support returns true, once more for the 64-bit hive. The handler
 * is removed in finally. The assembly field is shared: once a load sets it, ProductName reads that
 * assembly's product attribute. DoError passes this object as the IApplicationContext for error
 * dialogs.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using ObroVik.Projects.Common;
using OBDELIXTargetRegistryHive = ObroVik.Projects.Common.ADXTargetRegistryHive;
using OBDELIXExceptionManager = ObroVik.Projects.Common.ADXExceptionManager;

namespace ObroVik.SmartTag
{
	[ToolboxItem(false)]
    public class OBDELIXLoaderSupport : Component, IApplicationContext
    {
        /// <summary>
        /// S_OK is the success result. ERROR_FILE_NOT_FOUND is the starting result, so any
        /// exception before the end of registration leaves it as the returned value.
        /// </summary>
        private const int S_OK = 0x00000000;
        private const int ERROR_FILE_NOT_FOUND = 0x00000002;
		
		/// <summary>
		/// File name joined to the log directory when the caller gives no explicit log path.
		/// </summary>
		private string logFileName = "adxloader.log";
		/// <summary>
		/// Set by each registration method once its load succeeds. ProductName reads this class's
		/// own assembly while it is still null.
		/// </summary>
		private Assembly assembly = null;
        /// <summary>
        /// Opened only when the log file already exists. WriteToLog does nothing while it is null.
        /// </summary>
        private FileStream logFile = null;
        /// <summary>
        /// Each constructor call overwrites this static, so it refers to the most recently created
        /// instance.
        /// </summary>
        private static OBDELIXLoaderSupport loaderSupportInst;

        public OBDELIXLoaderSupport()
        {
            OBDELIXLoaderSupport.loaderSupportInst = this;
        }

        #region IApplicationContext Members
        /// <summary>
        /// Scans the custom attributes and uses the first AssemblyProductAttribute. A null or empty
        /// Product ends the scan and gives String.Empty, as does having no such attribute.
        /// </summary>
        string IApplicationContext.ProductName
        {
            get
            {
                string s = String.Empty;
                object[] attributes = null;
                if (assembly != null)
                {
                    attributes = assembly.GetCustomAttributes(true);
                }
                else
                {
                    attributes = this.GetType().Assembly.GetCustomAttributes(true);
                }
                if (attributes.Length > 0)
                {
                    string product;
                    foreach (Attribute attr in attributes)
                    {
                        if (attr is AssemblyProductAttribute)
                        {
                            product = (attr as AssemblyProductAttribute).Product;
                            if (String.IsNullOrEmpty(product))
                            {
                                break;
                            }
                            s = product;
                            break;
                        }
                    }
                }
                return s;
            }
        }

        string IApplicationContext.ModuleName
        {
            get
            {
                return String.Empty;
            }
        }

        string IApplicationContext.TypeName
        {
            get
            {
                return this.GetType().FullName;
            }
        }

        System.Windows.Forms.IWin32Window IApplicationContext.ParentWindowHandle
        {
            get
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// lock(this) keeps log lines from concurrent callers from interleaving inside one write.
        /// </summary>
        private void WriteToLog(string text)
        {
            lock (this)
            {
                try
                {
                    if (logFile != null)
                    {
                        // Each field is padded to width 2 with spaces, and the Replace turns those
                        // spaces into zeros, so 9:5:3 becomes " 9: 5: 3" and then "09:05:03".
                        string s = "{0,2:d}:{1,2:d}:{2,2:d}";
                        s = String.Format(s, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                        s = s.Replace(' ', '0');
                        // The log file's handle value and the current thread id follow the time,
                        // each formatted with at least four digits.
                        s += " " + logFile.SafeFileHandle.DangerousGetHandle().ToInt64().ToString("d4") + " " +
                              AppDomain.GetCurrentThreadId().ToString("d4") + " ";
                        // The line is written as UTF-8 at the stream position, which the opening
                        // code moved to the end. Any exception here is swallowed, so a logging
                        // failure never stops the registration.
                        byte[] buffer = Encoding.UTF8.GetBytes(s + text + Environment.NewLine);
                        logFile.Write(buffer, 0, buffer.Length);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Defaults to administrator registration and the default log location.
        /// </summary>
        public int RegistrationService(bool register, [MarshalAs(UnmanagedType.LPWStr)] String assemblyIdentity, bool generateLogFile)
        {
            return this.RegistrationService_2(register, assemblyIdentity, generateLogFile, true);
        }

        /// <summary>
        /// A null log path makes RegistrationService_3 look up the log directory from the loader
        /// manifest.
        /// </summary>
        public int RegistrationService_2(bool register, [MarshalAs(UnmanagedType.LPWStr)] String assemblyIdentity, bool generateLogFile, bool adminRegistration)
        {
            return this.RegistrationService_3(register, assemblyIdentity, generateLogFile, adminRegistration, null); 
        }

        /// <summary>
        /// Returns S_OK only when loading and every registry pass succeed. Otherwise it returns
        /// ERROR_FILE_NOT_FOUND, and the exception message is written to the log instead of being
        /// thrown.
        /// </summary>
        public int RegistrationService_3(bool register, [MarshalAs(UnmanagedType.LPWStr)] String assemblyIdentity, bool generateLogFile, 
                                                bool adminRegistration, [MarshalAs(UnmanagedType.LPWStr)] String logFilePath)
        {
            AppDomain domain = null;
            int hr = ERROR_FILE_NOT_FOUND;
            try
            {
                if (generateLogFile)
                {
	                // An explicit log path is used only if the file exists. It is opened for
	                // appending. A missing file means no log, not a new file.
	                if (!(String.IsNullOrEmpty(logFilePath)))
	                {
		                if (File.Exists(logFilePath))
		                {
			                logFile = new FileStream(logFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			                logFile.Seek(0, SeekOrigin.End);
		                }
	                }
	                else
	                {
		                // The directory comes from the loader manifest in the app domain's base
		                // directory. If none is found, the log goes to the user's Personal folder
		                // under ObroVik.
		                string logFnTmp = Utilities.GetLoaderLogPath(
				                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adxloader.dll.manifest"));
		                if (String.IsNullOrEmpty(logFnTmp))
		                {
			                logFnTmp = Path.Combine(
					                Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ObroVik\\" + logFileName);
		                }
		                else
		                {
			                logFnTmp = Path.Combine(logFnTmp, logFileName);
		                }
		                if (File.Exists(logFnTmp))
		                {
			                logFile = new FileStream(logFnTmp, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			                logFile.Seek(0, SeekOrigin.End);
		                }
	                }
                }
				WriteToLog("Connecting to the application domain of the ObroVik loader.");
				domain = AppDomain.CurrentDomain;
                // The handler answers every failed resolve in this domain with this class's
                // assembly, whatever name was requested.
                domain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveEventHandler);
				WriteToLog("Success.");

                WriteToLog("Loading the '" + assemblyIdentity + "' assembly.");
                // Loads by display name. A failure jumps to catch with hr still set to
                // ERROR_FILE_NOT_FOUND.
                assembly = domain.Load(assemblyIdentity);
                WriteToLog("Success.");

				bool needSwapPlatformTry = false;
				bool isClassesRootDirChanged = true;

				// The first pass always targets the 32-bit hive.
				OBDELIXTargetRegistryHive targetRegistryHive = OBDELIXTargetRegistryHive.trh32Bits;
				do
				{
					if(register)
					{
						// Progress messages are logged only on the first pass, so a 64-bit pass
						// adds no duplicate lines.
						if (!needSwapPlatformTry)
						{
							if (adminRegistration)
							{
								WriteToLog("Registering the '" + assemblyIdentity + "' assembly (administrator).");
							}
							else
							{
								WriteToLog("Registering the '" + assemblyIdentity + "' assembly (user).");
							}
						}
						Utilities.Instance.RegisterAssembly(assembly, true, adminRegistration, targetRegistryHive, true);
						if (!needSwapPlatformTry)
						{
							WriteToLog("The ' " + assemblyIdentity + "' assembly has been registered successfully.");
						}
					}
					else
					{
						if (!needSwapPlatformTry)
						{
							if (adminRegistration)
							{
								WriteToLog("Unregistering the '" + assemblyIdentity + "' assembly (administrator).");
							}
							else
							{
								WriteToLog("Unregistering the '" + assemblyIdentity + "' assembly (user).");
							}
						}
						Utilities.Instance.UnregisterAssembly(assembly, adminRegistration, targetRegistryHive, true, true);
						if (!needSwapPlatformTry)
						{
							WriteToLog("The ' " + assemblyIdentity + "' assembly has been unregistered successfully.");
						}
					}

					// First pass: the flag is false. If WOW64 support is reported, the flag
					// becomes true and the hive becomes 64-bit, so the loop runs again. On the
					// second pass the flag is reset, so there are at most two passes.
					if(!needSwapPlatformTry)
					{
						if(Utilities.CheckSystemWow64Support(ref isClassesRootDirChanged))
						{
							needSwapPlatformTry = true;							
							targetRegistryHive = OBDELIXTargetRegistryHive.trh64Bits;
						}
					}
					else 
					{
						needSwapPlatformTry = false;
					}
				}while(needSwapPlatformTry);
                hr = S_OK;
            }
            catch (Exception e)
            {
                // Only the message and one level of inner exception are logged. The caller sees
                // just the HRESULT.
                WriteToLog("Error: " + e.Message);
                if (e.InnerException != null)
                {
                    WriteToLog("       Inner Exception: " + e.InnerException.Message);
                }
            }
            finally
            {
                // The final status is logged before the log stream is closed in the lines below.
                if (register)
                {
                    WriteToLog("The managed registration process is complete with HRESULT = " + hr.ToString() + ".");
                }
                else
                {
                    WriteToLog("The managed unregistration process is complete with HRESULT = " + hr.ToString() + ".");
                }
                if (domain != null)
                {
					// A new delegate built from the same static method compares equal to the one
					// added, so this removes the earlier subscription.
					domain.AssemblyResolve -= new ResolveEventHandler(AssemblyResolveEventHandler);
                }
                if (logFile != null)
                {
                    logFile.Close();
                }
            }
            return hr;
        }

        /// <summary>
        /// Passes flags 0, so no module's DoClickOnceAction is called.
        /// </summary>
        public bool ClickOnceRegistrationService(bool register, String assemblyIdentity, bool showExceptions, EventHandler closeProgress)
        {
            return this.ClickOnceRegistrationService_2(register, assemblyIdentity, showExceptions, closeProgress, 0);
        }

        /// <summary>
        /// Per-user registration in both views. When flags is positive, each class whose base type
        /// name contains OBDELIXClickOnceModule is created, and the base type's non-public
        /// DoClickOnceAction is called with flags.
        /// </summary>
        public bool ClickOnceRegistrationService_2(bool register, String assemblyIdentity, bool showExceptions, EventHandler closeProgress, int flags)
        {
            AppDomain domain = null;
            try
            {
                domain = AppDomain.CurrentDomain;
                domain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveEventHandler);

                assembly = domain.Load(assemblyIdentity);

				bool needSwapPlatformTry = false;
				bool isClassesRootDirChanged = true;
				OBDELIXTargetRegistryHive targetRegistryHive = OBDELIXTargetRegistryHive.trh32Bits;
				do
				{
					if (register)
					{
						// Always per-user: adminRegistration is passed as false.
						Utilities.Instance.RegisterAssembly(assembly, true, false, targetRegistryHive, true);
					}
					else
					{
						Utilities.Instance.UnregisterAssembly(assembly, false, targetRegistryHive, true, true);
					}
					if (!needSwapPlatformTry)
					{
						if (Utilities.CheckSystemWow64Support(ref isClassesRootDirChanged))
						{
							needSwapPlatformTry = true;
							targetRegistryHive = OBDELIXTargetRegistryHive.trh64Bits;
						}
					}
					else
					{
						needSwapPlatformTry = false;
					}
				} while (needSwapPlatformTry);
				
				if (flags > 0)
				{
					object newObj = null;
					object[] args = new Object[1];
					args[0] = flags;

					Type i = null;
					string typeName = String.Empty;
					MethodInfo mi = null;
					Type[] types = assembly.GetTypes();
					for (int j = 0; j < types.Length; j++)
					{
						i = types[j];
						if (i.IsClass)
						{
							if (i.BaseType != null)
							{
								typeName = i.BaseType.Name;
								// Only the direct base type's simple name is checked, and any
								// occurrence of the text counts as a match.
								if (Utilities.IndexOfADXString(typeName, "OBDELIXClickOnceModule") >= 0)
								{
									// With only NonPublic in the binding flags, a public
									// DoClickOnceAction on the base type is not found, and that
									// class is skipped.
									mi = types[j].BaseType.GetMethod("DoClickOnceAction",
										BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.IgnoreCase | BindingFlags.NonPublic);
									if (mi != null)
									{
										try
										{
											// An exception from creation or from the invoked
											// method reaches the outer catch, and the remaining
											// types are not visited.
											newObj = Activator.CreateInstance(types[j]);
											if (newObj != null)
											{
												mi.Invoke(newObj, args);
											}
										}
										finally
										{
											// The instance is disposed even when the invoke
											// throws.
											if (newObj is IDisposable)
											{
												(newObj as IDisposable).Dispose();
											}
										}
									}
								}
							}
						}
					}
				}
			}
            catch (Exception ex)
            {
                // closeProgress is raised first, so the caller can close its progress display
                // before the dialog is shown or the exception is rethrown.
                if (closeProgress != null)
                {
                    closeProgress(this, EventArgs.Empty);
                }
                if (showExceptions)
                {
                    this.DoError(this, ex);
                }
                else
                {
                    // When showExceptions is false the exception is rethrown wrapped, so false is
                    // returned only after a dialog has been shown.
                    throw new ApplicationException(ex.Message, ex);
                }
                return false;
            }
            finally
            {
				if (domain != null)
				{
					domain.AssemblyResolve -= new ResolveEventHandler(AssemblyResolveEventHandler);
				}
			}
            return true;
        }

		/// <summary>
		/// Only a dllType of "assembly" does any work: it loads from the file path and registers
		/// per-user in both views. "dll" and any other value return true without changes.
		/// </summary>
		public bool ClickOnceRegisterForComInterop(bool register, String dllType, String dllPath, bool showExceptions, EventHandler closeProgress)
		{
			AppDomain domain = null;
			try
			{
				if (Utilities.CompareADXStrings(dllType, "assembly"))
				{
					domain = AppDomain.CurrentDomain;
					domain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveEventHandler);

					// Loads from a file path instead of a display name. The resolve handler is
					// already attached, so dependencies that cannot be found resolve to this
					// class's assembly.
					assembly = Assembly.LoadFrom(dllPath);

					bool needSwapPlatformTry = false;
					bool isClassesRootDirChanged = true;
					OBDELIXTargetRegistryHive targetRegistryHive = OBDELIXTargetRegistryHive.trh32Bits;
					do
					{
						if (register)
						{
							Utilities.Instance.RegisterAssembly(assembly, true, false, targetRegistryHive, true);
						}
						else
						{
							Utilities.Instance.UnregisterAssembly(assembly, false, targetRegistryHive, true, true);
						}
						if (!needSwapPlatformTry)
						{
							if (Utilities.CheckSystemWow64Support(ref isClassesRootDirChanged))
							{
								needSwapPlatformTry = true;
								targetRegistryHive = OBDELIXTargetRegistryHive.trh64Bits;
							}
						}
						else
						{
							needSwapPlatformTry = false;
						}
					} while (needSwapPlatformTry);
				}
				else if (Utilities.CompareADXStrings(dllType, "dll"))
				{
				}
			}
			catch (Exception ex)
			{
				if (closeProgress != null)
				{
					closeProgress(this, EventArgs.Empty);
				}
				if (showExceptions)
				{
					this.DoError(this, ex);
				}
				else
				{
					throw new ApplicationException(ex.Message, ex);
				}
				return false;
			}
			finally
			{
				if (domain != null)
				{
					domain.AssemblyResolve -= new ResolveEventHandler(AssemblyResolveEventHandler);
				}
			}
			return true;
		}

        private void DoError(object sender, Exception e)
        {
            // Passes this object as the IApplicationContext, so the dialog can use ProductName
            // from the loaded assembly.
            OBDELIXExceptionManager.ShowDialog(this, sender, e,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand,
                    OBDELIXExceptionManager.UserErrorDefaultButton.Default);
        }

        /// <summary>
        /// Ignores the requested name and always returns the assembly that contains this class.
        /// </summary>
        public static Assembly AssemblyResolveEventHandler(Object sender, ResolveEventArgs args)
        {
            return typeof(OBDELIXLoaderSupport).Assembly; 
        }
    }
}
