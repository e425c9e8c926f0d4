/*
 * Exposes the OBDELIXSmartTag components of one shared module to a Smart Tag host through
 * ISmartTagAction and ISmartTagAction2. The constructor creates or reuses a process-wide module
 * and indexes its smart tags by 1-based key. The host's name, verb and caption queries are
 * answered by scanning those tags. get_VerbID stamps each action's VerbID, and the caption, name
 * and invoke methods find actions by that stamped ID, so they match only actions whose ID has been
 * assigned. Register adds InprocServer entries under the class's CLSID in one registry view and,
 * when WOW64 support is reported, the other view as well.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.Projects.Common;
using OBDELIXSmartTagModule = ObroVik.SmartTag.ADXSmartTagModule;
using OBDELIXSmartTagGlobal = ObroVik.SmartTag.ADXSmartTagGlobal;
using OBDELIXSmartTag = ObroVik.SmartTag.ADXSmartTag;
using OBDELIXSmartTagAction = ObroVik.SmartTag.ADXSmartTagAction;
using OBDELIXSmartTagActionEventArgs = ObroVik.SmartTag.ADXSmartTagActionEventArgs;
using OBDELIXExternalException = ObroVik.SmartTag.ADXExternalException;
using OBDELIXRegistry = ObroVik.Projects.Common.ADXRegistry;
using OBDELIXRegistryKey = ObroVik.Projects.Common.ADXRegistryKey;

namespace ObroVik.SmartTag
{
	#region OBDELIXSmartTagActionImpl
	[Guid("C8EEF694-E009-49ec-ADCD-A47EBDF1803F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ADXSmartTagActionImpl: 
				ISmartTagAction, ISmartTagAction2, 
				IDisposable
	{
		private bool    disposed;
		/// <summary>
		/// Maps a 1-based int key to an OBDELIXSmartTag. It is filled only in the constructor.
		/// </summary>
		private SortedList smartTags;
		/// <summary>
		/// Number of tags indexed. After construction it equals smartTags.Count, and SmartTagCount
		/// reports it.
		/// </summary>
		private int tagCount;
		private OBDELIXSmartTagModule module;
		/// <summary>
		/// Static count of live instances that share the module. Dispose disposes the module when
		/// this count returns to zero.
		/// </summary>
		private static int moduleUsers;
	
		/// <summary>
		/// The module is created once per process and kept in OBDELIXSmartTagGlobal; later
		/// instances reuse it. If creation fails, the error is shown, module stays null and
		/// smartTags is never created.
		/// </summary>
		public ADXSmartTagActionImpl(Type moduleType)
		{
			if (OBDELIXSmartTagGlobal.SmartTagModule == null)
			{
				try
				{
					OBDELIXSmartTagGlobal.SmartTagModule = Activator.CreateInstance(moduleType) as OBDELIXSmartTagModule;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			module = OBDELIXSmartTagGlobal.SmartTagModule;
			if (module != null)
			{
				smartTags = new SortedList();
				// The increment is atomic, so instances created on different threads keep the
				// count accurate.
				Interlocked.Increment(ref moduleUsers);
				if (module.GetContainer() != null)
				{
					for (int i = 0; i < module.GetContainer().Components.Count; i++)
					{
						if (module.GetContainer().Components[i] is OBDELIXSmartTag)
						{
							// Keys are 1-based and dense because tagCount is incremented before
							// the store: the first OBDELIXSmartTag found gets key 1, the Nth gets
							// key N. The indexer and every 1..Count loop depend on this.
							tagCount++;
							smartTags[tagCount] = module.GetContainer().Components[i] as OBDELIXSmartTag;
						}
					}
				}
			}
		}

		/// <summary>
		/// The finalizer runs the same Dispose, so an instance the host never disposes still lowers
		/// moduleUsers.
		/// </summary>
		~ADXSmartTagActionImpl() { Dispose(); }

		public void Dispose()
		{
			// The disposed flag makes repeat calls, including the finalizer after an explicit
			// Dispose, leave the count alone.
			if (!disposed)
			{
				disposed = true;
				if (module != null)
				{
					smartTags.Clear();
					// Only the last user disposes the shared module. Earlier users just drop their
					// index.
					if (Interlocked.Decrement(ref moduleUsers) == 0)
						module.Dispose();
				}
			}
			GC.SuppressFinalize(this);
		}

		#region Helpers
		private OBDELIXSmartTag this[int key]
		{
			get
			{
				// Keys outside 1..Count give null, so a bad smartTagID from the host yields a null
				// caption or name.
				if ((key > 0) && (key <= smartTags.Count))
				{
					return smartTags[key] as OBDELIXSmartTag;
				}
				return null;
			}
		}

		private int SmartTagsCount
		{
			get
			{
				return smartTags.Count;
			}
		}
	
		public OBDELIXSmartTagModule SmartTagModule
		{
			get
			{
				return module;
			}
		}

		#endregion

		/// <summary>
		/// Called during COM registration with the type being registered. It does nothing if the
		/// type has no GuidAttribute.
		/// </summary>
		[ComRegisterFunction()]
		public static void Register(Type t)
		{
			bool isSystemWow64Supported=false;
			string gType = String.Empty;
			OBDELIXRegistryKey local_CU32 = null,local_CR32 = null,local_LM32 = null; 
			try{
				foreach (Attribute atr in t.GetCustomAttributes(false))
				{
					if (Utilities.CompareADXStrings(atr.GetType().FullName, "System.Runtime.InteropServices.GuidAttribute"))
					{
						gType = (atr as System.Runtime.InteropServices.GuidAttribute).Value;
						break;
					}
				}
				if (gType != String.Empty)
				{
					bool isClassesRootDirChanged = true;
					bool needToPerformRegistrationForUser = false;
					OBDELIXRegistry adxreg;
					isSystemWow64Supported = Utilities.CheckSystemWow64Support(ref isClassesRootDirChanged);
						
					// The existence of the per-user CLSID key decides where writes go. If it is
					// absent, the ClassesRoot view is used. If it is present, the user's
					// Software\Classes is used.
					using( adxreg = OBDELIXRegistry.CurrentUser.OpenKey("Software\\Classes\\CLSID\\{" + gType + "}", true))
					{
						if(adxreg.CurrentKey == null)
						{
							needToPerformRegistrationForUser = true;
						}
					}

					if (needToPerformRegistrationForUser)
					{
						// isClassesRootDirChanged, as set by CheckSystemWow64Support, chooses
						// between the 32-bit and 64-bit view objects.
						if (isClassesRootDirChanged)
						{
							local_CU32 = OBDELIXRegistry.CurrentUser32;
							local_CR32 = OBDELIXRegistry.ClassesRoot32;
							local_LM32 = OBDELIXRegistry.LocalMachine32;
						}
						else
						{
							local_CU32 = OBDELIXRegistry.CurrentUser64;
							local_CR32 = OBDELIXRegistry.ClassesRoot64;
							local_LM32 = OBDELIXRegistry.LocalMachine64;
						}
					}
					else
					{
						if (isClassesRootDirChanged)
						{
							local_CU32 = OBDELIXRegistry.CurrentUser32;
							local_LM32 = OBDELIXRegistry.LocalMachine32;
							local_CR32 = OBDELIXRegistry.CurrentUser32.OpenSubKey("Software\\Classes", true);
						}
						else
						{
							local_CU32 = OBDELIXRegistry.CurrentUser64;
							local_LM32 = OBDELIXRegistry.LocalMachine64;
							local_CR32 = OBDELIXRegistry.CurrentUser64.OpenSubKey("Software\\Classes", true);
						}
					}

					bool flag = false;
					// The first pass writes in the chosen view. If WOW64 is supported, all three
					// keys swap platform and one more pass runs. flag then returns to false, which
					// ends the loop.
					do
					{
						using (OBDELIXRegistryKey rk3 = local_CR32.OpenSubKey("CLSID\\{" + gType + "}",true))
						{
							if(rk3 != null)
							{
                                // The InprocServer entry is set only when the CLSID key already
                                // exists in that view. A missing key is skipped, not created.
                                Utilities.SetInprocServer(rk3, t, "{28BC6F38-ECB1-4B54-B3F3-BFC87E75CAC2}", String.Empty, isClassesRootDirChanged);
							}
						}
							
						if(isSystemWow64Supported && !flag)
						{
							flag = true;
							if (local_CR32 != null)
								local_CR32.SwapPlatform();
							if (local_LM32 != null)
								local_LM32.SwapPlatform();
							if (local_CU32 != null)
								local_CU32.SwapPlatform();
						}
						else
						{
							flag = false;
						}
					}while(flag);
				}
			}
			finally
			{
				// Disposes whichever key objects were obtained, including when an exception is
				// thrown.
				if(local_CR32 != null)
					local_CR32.Dispose();
				if(local_LM32 != null)
					local_LM32.Dispose();
				if(local_CU32 != null)
					local_CU32.Dispose();
			}
		}

		/// <summary>
		/// Reads the default value of Excel's CurVer key, then Word's, and takes the text after the
		/// last dot. For example, "Excel.Application.12" gives 12. If neither key exists, or an
		/// error is reported through module.DoError, it returns 9.
		/// </summary>
		private int GetOfficeVersion()
		{
			try
			{
				using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("Excel.Application\\CurVer", false))
				{
					if (key.CurrentKey != null)
					{
						string s = key.CurrentKey.GetValue("", "Excel.Application.9").ToString();
						int ind = s.LastIndexOf(".");
						if (ind >= 0)
						{
							s = s.Remove(0, ind + 1);
							return Convert.ToInt32(s);
						}
					}
				}
				using (OBDELIXRegistry key = OBDELIXRegistry.ClassesRoot.OpenKey("Word.Application\\CurVer", false))
				{
					if (key.CurrentKey != null)
					{
						string s = key.CurrentKey.GetValue("", "Word.Application.9").ToString();
						int ind = s.LastIndexOf(".");
						if (ind >= 0)
						{
							s = s.Remove(0, ind + 1);
							return Convert.ToInt32(s);
						}
					}
				}
			}
			catch (Exception e)
			{
				module.DoError(this, e);
			}
			return 9;
		}

		#region ISmartTagAction Members

		string ISmartTagAction.get_SmartTagCaption(int smartTagID, int localeID)
		{
			if (module != null)
			{
				OBDELIXSmartTag tag = this[smartTagID];
				if (tag != null)
				{
					// An empty or missing caption for the locale falls back to Caption[0]. The
					// same rule is used for descriptions, library names and verb captions.
					string s = tag.Caption[localeID];
					if ((s != null) && (s != String.Empty))
					{
						return s;
					}
					else
					{
						return tag.Caption[0];
					}
				}
			}
			return null;
		}

		string ISmartTagAction.get_SmartTagName(int smartTagID)
		{
			if (module != null)
			{
				OBDELIXSmartTag tag = this[smartTagID];
				if (tag != null)
				{
					// Full tag name is NamespaceURI + "#" + OBDELIXTag. The verb methods match
					// smartTagName against exactly this form.
					return module.NamespaceURI + "#" + tag.ADXTag;
				}
			}
			return null;
		}

		/// <summary>
		/// DoActionNeeded runs before counting so its handlers can fill Actions. An error there is
		/// reported, and the count is still returned.
		/// </summary>
		int ISmartTagAction.get_VerbCount(string smartTagName)
		{
			for (int i = 1; i <= smartTags.Count; i++)
			{
				OBDELIXSmartTag tag = smartTags[i] as OBDELIXSmartTag;
				if (smartTagName == module.NamespaceURI + "#" + tag.ADXTag)
				{
					try
					{
						tag.DoActionNeeded(tag, EventArgs.Empty);
					}
					catch (Exception ex)
					{
						module.DoError(this, OBDELIXExternalException.Wrap(ex));
					}
					return tag.Actions.Count;
				}
			}
			return 0;
		}

		string ISmartTagAction.get_Desc(int localeID)
		{
			if (module != null)
			{
				string s = module.Description[localeID];
				if ((s != null) && (s != String.Empty))
				{
					return s;
				}
				else
				{
					return module.Description[0];
				}
			}
			return null;
		}

		/// <summary>
		/// verbIndex is 1-based, while Actions is 0-based. For the tag with key 2 and verbIndex 3,
		/// the ID is 2*100+3 = 203. IDs stay distinct only while no tag has more than 99 actions,
		/// since 1*100+101 equals 2*100+1.
		/// </summary>
		int ISmartTagAction.get_VerbID(string smartTagName, int verbIndex)
		{
			for (int i = 1; i <= smartTags.Count; i++)
			{
				OBDELIXSmartTag tag = smartTags[i] as OBDELIXSmartTag;
				if (smartTagName == module.NamespaceURI + "#" + tag.ADXTag)
				{
					tag.Actions[verbIndex - 1].VerbID = i * 100 + verbIndex;
					return tag.Actions[verbIndex - 1].VerbID;
				}
			}
			return 0;
		}

		string ISmartTagAction.get_Name(int localeID)
		{
			if (module != null)
			{
				string s = module.LibraryName[localeID];
				if ((s != null) && (s != String.Empty))
				{
					return s;
				}
				else
				{
					return module.LibraryName[0];
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the caption of the first action, in key order, whose stamped VerbID matches. It
		/// returns null when none matches.
		/// </summary>
		string ISmartTagAction.get_VerbCaptionFromID(int verbID, string applicationName, int localeID)
		{
			for (int i = 1; i <= smartTags.Count; i++)
			{
				OBDELIXSmartTag tag = smartTags[i] as OBDELIXSmartTag;
				for (int j = 0; j < tag.Actions.Count; j++)
				{
					if (tag.Actions[j].VerbID == verbID)
					{
						string s = tag.Actions[j].Caption[localeID];
						if ((s != null) && (s != String.Empty))
						{
							return s;
						}
						else
						{
							return tag.Actions[j].Caption[0];
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the first action with the matching ID and raises its click with locale 0. An
		/// unknown ID does nothing, and handler exceptions are wrapped and reported, not thrown to
		/// the host.
		/// </summary>
		void ISmartTagAction.InvokeVerb(int verbID, string applicationName, object target,
								ISmartTagProperties properties, string text, string xml)
		{
			OBDELIXSmartTag tag = null;
			OBDELIXSmartTagAction action = null;
			for (int i = 1; i <= smartTags.Count; i++)
			{
				tag = smartTags[i] as OBDELIXSmartTag;
				for (int j = 0; j < tag.Actions.Count; j++)
				{
					if (tag.Actions[j].VerbID == verbID)
					{
						action = tag.Actions[j];
						break;
					}
				}
				if (action != null)
				{
					break;
				}
			}
			if (action != null)
			{
				try
				{
					action.DoClick(action, new OBDELIXSmartTagActionEventArgs(applicationName, target, text, xml, 0, properties));
				}
				catch (Exception ex)
				{
					module.DoError(this, OBDELIXExternalException.Wrap(ex));
				}
			}
		}

		/// <summary>
		/// The verb name is the action's ADXTag, found by the same VerbID search.
		/// </summary>
		string ISmartTagAction.get_VerbNameFromID(int verbID)
		{
			for (int i = 1; i <= smartTags.Count; i++)
			{
				OBDELIXSmartTag tag = smartTags[i] as OBDELIXSmartTag;
				for (int j = 0; j < tag.Actions.Count; j++)
				{
					if (tag.Actions[j].VerbID == verbID)
					{
						return tag.Actions[j].ADXTag;
					}
				}
			}
			return null;
		}

		int ISmartTagAction.SmartTagCount
		{
			get
			{
				return tagCount;
			}
		}

		string ISmartTagAction.ProgId
		{
			get
			{
				return this.GetType().FullName;
			}
		}

		#endregion

		#region ISmartTagAction2 Members

		/// <summary>
		/// Always true, whatever the verb, application or locale.
		/// </summary>
		bool ISmartTagAction2.get_ShowSmartTagIndicator(int VerbID, string ApplicationName, int LocaleID)
		{
			return true;
		}

		bool ISmartTagAction2.get_IsCaptionDynamic(int VerbID, string ApplicationName, int LocaleID)
		{
			return true;
		}

		/// <summary>
		/// Uses the same lookup and locale fallback as get_VerbCaptionFromID. The properties, text,
		/// xml and target arguments are not used.
		/// </summary>
		string ISmartTagAction2.get_VerbCaptionFromID2(int verbID, string applicationName, int localeID, 
				ISmartTagProperties properties, string text, string xml, object target)
		{
			for (int i = 1; i <= smartTags.Count; i++)
			{
				OBDELIXSmartTag tag = smartTags[i] as OBDELIXSmartTag;
				for (int j = 0; j < tag.Actions.Count; j++)
				{
					if (tag.Actions[j].VerbID == verbID)
					{
						string s = tag.Actions[j].Caption[localeID];
						if ((s != null) && (s != String.Empty))
						{
							return s;
						}
						else
						{
							return tag.Actions[j].Caption[0];
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The same search as InvokeVerb, except that the host's localeID is passed to the click
		/// event args.
		/// </summary>
		void ISmartTagAction2.InvokeVerb2(int verbID, string applicationName, object target, 
						ISmartTagProperties properties, string text, string xml, int localeID)
		{
			OBDELIXSmartTag tag = null;
			OBDELIXSmartTagAction action = null;
			for (int i = 1; i <= smartTags.Count; i++)
			{
				tag = smartTags[i] as OBDELIXSmartTag;
				for (int j = 0; j < tag.Actions.Count; j++)
				{
					if (tag.Actions[j].VerbID == verbID)
					{
						action = tag.Actions[j];
						break;
					}
				}
				if (action != null)
				{
					break;
				}
			}
			if (action != null)
			{
				try
				{
					action.DoClick(action, new OBDELIXSmartTagActionEventArgs(applicationName, target, text, xml, localeID, properties));
				}
				catch (Exception ex)
				{
					module.DoError(this, OBDELIXExternalException.Wrap(ex));
				}
			}
		}

		/// <summary>
		/// Does nothing for any application name.
		/// </summary>
		void ISmartTagAction2.SmartTagInitialize(string applicationName)
		{
		}

		#endregion
	}
	#endregion 
}
