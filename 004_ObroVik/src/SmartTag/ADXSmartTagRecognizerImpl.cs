/*
 * Serves as the COM recognizer that an Office host calls to find smart-tag text. The constructor
 * gets the shared module from ADXSmartTagGlobal, creating it on first use, and collects its
 * ADXSmartTag components into a list keyed from 1. Recognize and Recognize2 scan text for each
 * tag. List tags are matched against their word lists here, and custom tags raise an event whose
 * commit callback uses a site and tag name saved in fields for the length of that call. The
 * remaining interface members look up a tag by its 1-based ID and forward to it or to the module.
 * Register writes the COM class entries, repeating them for the other registry view when the
 * system supports both.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ObroVik.Projects.Common;

namespace ObroVik.SmartTag
{
	/// <summary>
	/// Smart tag recognizer
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[GuidAttribute("608F0D86-E228-4a5e-BBE2-481E243FA7C0")]
	public class ADXSmartTagRecognizerImpl : ISmartTagRecognizer, ISmartTagRecognizer2, IDisposable
	{
		/// <summary>
		/// Set on the first Dispose so that later calls, including the finalizer, skip the
		/// teardown.
		/// </summary>
		private bool disposed;
		/// <summary>
		/// Holds tags under int keys 1..tagCount in the order they appear in the container; it is
		/// created only when a module is present.
		/// </summary>
		private SortedList smartTags;
		private int tagCount;
		private ADXSmartTagModule module;
		/// <summary>
		/// Site, tag name and tag of the custom tag currently being recognized, saved so that
		/// CommitProc and CommitProc2 can commit through them.
		/// </summary>
		private object currentRecognizerSite;
		private string currentADXTag;
		private ADXSmartTag activeST;

		public ADXSmartTagRecognizerImpl(Type moduleType)
		{
			// The module is shared through a static, so only the first recognizer instance creates
			// it. A creation failure is shown in a message box and leaves the module null, as does
			// a type that is not an ADXSmartTagModule.
			if(ADXSmartTagGlobal.SmartTagModule == null)
			{
				try
				{
					ADXSmartTagGlobal.SmartTagModule = Activator.CreateInstance(moduleType) as ADXSmartTagModule;
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
			module = ADXSmartTagGlobal.SmartTagModule;
			if(module != null)
			{
				smartTags = new SortedList();
				if(module.GetContainer() != null)
				{
					for(int i = 0; i < module.GetContainer().Components.Count; i++)
					{
						if(module.GetContainer().Components[i] is ADXSmartTag)
						{
							// Incrementing before storing makes the first key 1, matching the
							// 1-based IDs the host passes to the indexer.
							++tagCount;
							smartTags[tagCount] = module.GetContainer().Components[i];
						}
					}
				}
				// Only version 10 initializes here, with an empty application name; otherwise the
				// module is initialized through ISmartTagRecognizer2.SmartTagInitialize.
				if(this.GetOfficeVersion() == 10)
				{
					try
					{
						module.DoRecognizerInitialize(this, "");
					}
					catch(Exception ex)
					{
						module.DoError(this, ADXExternalException.Wrap(ex));
					}
				}
			}
		}

		~ADXSmartTagRecognizerImpl()
		{
			Dispose();
		}

		/// <summary>
		/// Finalizes and disposes the module stored in ADXSmartTagGlobal.SmartTagModule. A finalize
		/// failure is reported through DoError, and the list is still cleared and the module
		/// disposed afterwards.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;
				if (module != null)
				{
					try
					{
						module.DoRecognizerFinalize(this);
					}
					catch(Exception ex)
					{
						module.DoError(this, ADXExternalException.Wrap(ex));
					}
					smartTags.Clear();
					module.Dispose();
				}
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Maps a 1-based ID to its tag and returns null for any ID outside 1..Count.
		/// </summary>
		private ADXSmartTag this[int key]
		{
			get
			{
				if(key > 0 && key <= smartTags.Count)
					return smartTags[key] as ADXSmartTag;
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

		public ADXSmartTagModule SmartTagModule
		{
			get
			{
				return module;
			}
		}

		/// <summary>
		/// Reads the CurVer value of Excel and then of Word, and takes the number after the last
		/// dot. For example, "Excel.Application.11" has its last dot at index 17, Remove(0, 18)
		/// leaves "11", and the method returns 11. A missing key falls through to the next product,
		/// and any exception, such as a non-numeric suffix, is reported and the method returns 9.
		/// </summary>
		private int GetOfficeVersion()
		{
			try
			{
				using(ADXRegistry reg = ADXRegistry.ClassesRoot.OpenKey(@"Excel.Application\CurVer", false))
				{
					if(reg.CurrentKey != null)
					{
						string s = reg.CurrentKey.GetValue("", "Excel.Application.9").ToString();
						int iCount = s.LastIndexOf(".");
						if(iCount >= 0)
						{
							s = s.Remove(0, iCount+1);
							return Convert.ToInt32(s);
						}
					}
				}
				using(ADXRegistry reg = ADXRegistry.ClassesRoot.OpenKey(@"Word.Application\CurVer", false))
				{
					if(reg.CurrentKey != null)
					{
						string s = reg.CurrentKey.GetValue("", "Word.Application.9").ToString();
						int iCount = s.LastIndexOf(".");
						if(iCount >= 0)
						{
							s = s.Remove(0, iCount+1);
							return Convert.ToInt32(s);
						}
					}
				}
			}
			catch(Exception ex)
			{
				module.DoError(this, ex);
			}
			return 9;
		}

		#region ISmartTagRecognizer Members
        /// <summary>
        /// Builds the tag type name as NamespaceURI + "#" + ADXTag, e.g. "urn:x" and "city" give
        /// "urn:x#city"; the same format is used when committing matches.
        /// </summary>
        string ISmartTagRecognizer.get_SmartTagName(int smartTagID)
        {
            if (module != null)
            {
                ADXSmartTag tag = this[smartTagID];
                if (tag != null)
                {
                    return module.NamespaceURI + "#" + tag.ADXTag;
                }
            }
            return null;
        }
        /// <summary>
        /// Falls back to the entry for locale 0 when the entry for the requested locale is null or
        /// empty.
        /// </summary>
        string ISmartTagRecognizer.get_Desc(int localeID)
        {
            if (module != null)
            {
                string val = module.Description[localeID];
                if (val != null && val != String.Empty)
                    return val;
                return module.Description[0];
            }
            return null;
        }
        string ISmartTagRecognizer.get_SmartTagDownloadURL(int smartTagID)
        {
            ADXSmartTag tag = this[smartTagID];
            if(tag != null)
            {
                return tag.DownloadURL;
            }
            return null;
        }
        string ISmartTagRecognizer.get_Name(int localeID)
        {
            if(module != null)
            {
                string val = module.LibraryName[localeID];
                if(val != null && val != String.Empty)
                    return val;
                return module.LibraryName[0];
            }
            return null;
        }
		
		/// <summary>
		/// Commit callback for tags recognized through the first interface. The Recognized event
		/// fires only while activeST is set, that is during DoRecognize, but the commit itself
		/// still goes through the saved site and tag name.
		/// </summary>
		private void CommitProc(int index, int length)
		{
			if(length > 0 && index > 0)
			{
				ISmartTagRecognizerSite iSite = currentRecognizerSite as ISmartTagRecognizerSite;
				ISmartTagProperties propBag = iSite.GetNewPropertyBag();
				if(activeST != null)
				{
					try
					{
						activeST.DoRecognized(activeST, propBag);
					}
					catch(Exception ex)
					{
						module.DoError(this, ex);
					}
				}
				iSite.CommitSmartTag(module.NamespaceURI + "#" + currentADXTag, index, length, propBag);
			}
		}

		/// <summary>
		/// A localeID of 0 lowercases with the invariant culture, and any other value with that
		/// locale's culture, so that the text and the words compare without regard to case. Tags
		/// are visited in key order 1..Count.
		/// </summary>
		void ISmartTagRecognizer.Recognize(string text, IF_TYPE dataType, int localeID, ISmartTagRecognizerSite recognizerSite)
		{
			System.Globalization.CultureInfo globInfo = System.Globalization.CultureInfo.InvariantCulture;
			if(localeID != 0)
				globInfo = new System.Globalization.CultureInfo(localeID);
			string lowerText = text.ToLower(globInfo);
			for(int i = 1; i <= smartTags.Count; i++)
			{
				ADXSmartTag tag = smartTags[i] as ADXSmartTag;
				switch(tag.Kind)
				{
					case ADXSmartTagKindType.ktList:
						for(int j = 0; j < tag.RecognizedWords.Count; j++)
						{
							string subString = tag.RecognizedWords[j].ToLower(globInfo);
							// Adding 1 converts the search result to the 1-based position the host
							// expects, so a result of -1 becomes 0 and the loop below does not
							// run.
							int index = Utilities.IndexOfADXString(lowerText, subString) + 1;
							int length = subString.Length;
							// Each match gets a fresh property bag, raises Recognized and is
							// committed; an exception is reported and the search goes on.
							while(index > 0)
							{
								try
								{
									ISmartTagProperties propBag = recognizerSite.GetNewPropertyBag();
									tag.DoRecognized(tag, propBag);
									recognizerSite.CommitSmartTag(module.NamespaceURI + "#" + tag.ADXTag, index, length, propBag);
								}
								catch (Exception ex)
								{
									module.DoError(this, ex);
								}
								// The next search starts at index + length, one character past the
								// end of the match. For "ab ab" and "ab": the first match gives
								// index 1 and length 2, the search restarts at 3, finds index 4,
								// and then 4 + 2 = 6 is not below 5, so the loop stops.
								if(index + length < lowerText.Length)
								{
									index = Utilities.IndexOfADXString(lowerText, subString, index + length) + 1;
								}
								else
								{
									index = 0;
								}
							}
						}
						break;
					case ADXSmartTagKindType.ktCustom:
						// The site and tag name are saved before the event because the commit
						// callback only receives an index and a length. The original, not
						// lowercased, text is passed on, with an empty application name and no
						// token list.
						try
						{
							currentRecognizerSite = recognizerSite;
							currentADXTag = tag.ADXTag;
							ADXSmartTagRecognizeEventArgs args = new ADXSmartTagRecognizeEventArgs(text, dataType, localeID, "", null, 
								new ADXSmartTagCommitProc_EventHandler(CommitProc));
							activeST = tag;
							tag.DoRecognize(tag, args);
						}
						catch(Exception ex)
						{
							module.DoError(this, ADXExternalException.Wrap(ex));
						}
						finally
						{
							// Cleared in finally so that a commit made after the event returns
							// does not raise Recognized for a tag that is no longer active.
							activeST = null;
						}
						break;
				}
			}
		}
        int ISmartTagRecognizer.SmartTagCount
        {
            get
            {
                // Equals the number of tags collected in the constructor, so the valid IDs are
                // 1..tagCount.
                return tagCount;
            }
        }
        string ISmartTagRecognizer.ProgId
        {
            get
            {
                // Uses the runtime type, so a derived recognizer reports its own full name.
                return this.GetType().FullName;
            }
        }

		#endregion

		#region ISmartTagRecognizer2 Members
		
		/// <summary>
		/// Same as CommitProc, except that the saved site is cast to ISmartTagRecognizerSite2.
		/// </summary>
		private void CommitProc2(int index, int length)
		{
			if(length > 0 && index > 0)
			{
				ISmartTagRecognizerSite iSite = currentRecognizerSite as ISmartTagRecognizerSite2;
				ISmartTagProperties propBag = iSite.GetNewPropertyBag();
				if(activeST != null)
				{
					try
					{
						activeST.DoRecognized(activeST, propBag);
					}
					catch(Exception ex)
					{
						module.DoError(this, ex);
					}
				}
				iSite.CommitSmartTag(module.NamespaceURI + "#" + currentADXTag, index, length, propBag);
			}
		}

		/// <summary>
		/// Follows the same matching as Recognize, but commits through the version 2 site and
		/// passes the application name and token list on to custom tags.
		/// </summary>
		void ISmartTagRecognizer2.Recognize2(string text, IF_TYPE dataType, int localeID, 
			ISmartTagRecognizerSite2 recognizerSite2, string applicationName, ISmartTagTokenList tokenList)
		{
			System.Globalization.CultureInfo globInfo = System.Globalization.CultureInfo.InvariantCulture;
			if(localeID != 0)
				globInfo = new System.Globalization.CultureInfo(localeID);
			string lowerText = text.ToLower(globInfo);
			for(int i = 1; i <= smartTags.Count; i++)
			{
				ADXSmartTag tag = smartTags[i] as ADXSmartTag;
				switch(tag.Kind)
				{
					case ADXSmartTagKindType.ktList:
						for(int j = 0; j < tag.RecognizedWords.Count; j++)
						{
							string subString = tag.RecognizedWords[j].ToLower(globInfo);
							int index = Utilities.IndexOfADXString(lowerText, subString) + 1;
							int length = subString.Length;
							while(index > 0)
							{
								try
								{
									ISmartTagProperties propBag = recognizerSite2.GetNewPropertyBag();
									tag.DoRecognized(tag, propBag);
									recognizerSite2.CommitSmartTag(module.NamespaceURI + "#" + tag.ADXTag, index, length, propBag);
								}
								catch (Exception ex)
								{
									module.DoError(this, ex);
								}
								if(index + length < lowerText.Length)
								{
									index = Utilities.IndexOfADXString(lowerText, subString, index + length) + 1;
								}
								else
								{
									index = 0;
								}
							}
						}
						break;
					case ADXSmartTagKindType.ktCustom:
						try
						{
							currentRecognizerSite = recognizerSite2;
							currentADXTag = tag.ADXTag;
							ADXSmartTagRecognizeEventArgs args = new ADXSmartTagRecognizeEventArgs(text, dataType, localeID,
								applicationName, tokenList, new ADXSmartTagCommitProc_EventHandler(CommitProc2));
							activeST = tag;
							tag.DoRecognize(tag, args);
						}
						catch(Exception ex)
						{
							module.DoError(this, ADXExternalException.Wrap(ex));
						}
						finally
						{
							activeST = null;
						}
						break;
				}
			}
		}
        void ISmartTagRecognizer2.DisplayPropertyPage(int smartTagID, int localeID)
        {
            if (module != null)
            {
                ADXSmartTag tag = this[smartTagID];
                if (tag != null)
                {
                    try
                    {
                        tag.DoPropertyPage(tag, localeID);
                    }
                    catch (Exception ex)
                    {
                        module.DoError(this, ADXExternalException.Wrap(ex));
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when there is no module or the ID is out of range, and otherwise the tag's
        /// own IsPropertyPage setting.
        /// </summary>
        bool ISmartTagRecognizer2.get_PropertyPage(int smartTagID, int LocaleID)
        {
            if (module != null)
            {
                ADXSmartTag tag = this[smartTagID];
                if (tag != null)
                {
                    return tag.IsPropertyPage;
                }
            }
            return true;
        }
        void ISmartTagRecognizer2.SmartTagInitialize(string applicationName)
        {
            if (module != null)
            {
                try
                {
                    module.DoRecognizerInitialize(this, applicationName);
                }
                catch (Exception ex)
                {
                    module.DoError(this, ADXExternalException.Wrap(ex));
                }
            }
        }
        
		#endregion

        #region Registration

        /// <summary>
        /// Register the class as a COM object.
        /// </summary>
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            // bHasParent decides whether a second pass runs against the other registry view.
            bool bHasParent = false;
            string guid = String.Empty;
            ADXRegistryKey progIdRoot = null;
            ADXRegistryKey classesRootRoot = null;
            ADXRegistryKey rootRoot = null;
            try
            {
                //get the guid
                foreach (Attribute attr in t.GetCustomAttributes(false))
                {
                    Type type = attr.GetType();
                    if (Utilities.CompareADXStrings(type.FullName, "System.Runtime.InteropServices.GuidAttribute"))
                    {
                        guid = ((GuidAttribute)attr).Value;
                        break;
                    }
                }

                if (guid != String.Empty)
                {
                    bool bSetParentKeyInprocServer = true;
                    bool bFirstMode = false;
                    // Sets the ref flag that picks the 32-bit or 64-bit views used on the first
                    // pass, and returns whether a second pass is needed.
                    bHasParent = Utilities.CheckSystemWow64Support(ref bSetParentKeyInprocServer);
                    using(ADXRegistry clsid = ADXRegistry.CurrentUser.OpenKey(@"Software\Classes\CLSID\{" + guid + "}", true))
                    {
                        // With no per-user CLSID key, the ClassesRoot view is used; otherwise the
                        // per-user Software\Classes key is opened under the chosen view.
                        if(clsid.CurrentKey == null)
                            bFirstMode = true;
                    }
                    if(bFirstMode)
                    {
                        if(bSetParentKeyInprocServer)
                        {
                            rootRoot = ADXRegistry.CurrentUser32;
                            classesRootRoot = ADXRegistry.ClassesRoot32;
                            progIdRoot = ADXRegistry.LocalMachine32;
                        }
                        else
                        {
                            rootRoot = ADXRegistry.CurrentUser64;
                            classesRootRoot = ADXRegistry.ClassesRoot64;
                            progIdRoot = ADXRegistry.LocalMachine64;
                        }
                    }
                    else
                    {
                        if(bSetParentKeyInprocServer)
                        {
                            rootRoot = ADXRegistry.CurrentUser32;
                            progIdRoot = ADXRegistry.LocalMachine32;
                            classesRootRoot = ADXRegistry.CurrentUser32.OpenSubKey(@"Software\Classes", true);
                        }
                        else
                        {
                            rootRoot = ADXRegistry.CurrentUser64;
                            progIdRoot = ADXRegistry.LocalMachine64;
                            classesRootRoot = ADXRegistry.CurrentUser64.OpenSubKey(@"Software\Classes", true);
                        }
                    }
                    bool bSecondMode = false;
                    // Runs at most twice: after the first pass, if bHasParent, all three roots
                    // switch to the other platform and the loop repeats, and the second pass
                    // clears bSecondMode, which ends it.
                    do
                    {
                        using(ADXRegistryKey regKey = classesRootRoot.OpenSubKey(@"CLSID\{" + guid + "}", true))
                        {
                            // A missing CLSID key under the current root means nothing is written
                            // on that pass.
                            if(regKey != null)
                            {
                                Utilities.SetInprocServer(regKey, t, "{42DF579F-66E2-476E-B25E-D321E582F4C2}", String.Empty, bSetParentKeyInprocServer);
                            }
                        }
                        if(bHasParent && !bSecondMode)
                        {
                            bSecondMode = true;
                            if(classesRootRoot != null)
                                classesRootRoot.SwapPlatform();
                            if(progIdRoot != null)
                                progIdRoot.SwapPlatform();
                            if(rootRoot != null)
                                rootRoot.SwapPlatform();
                        }
                        else
                        {
                            bSecondMode = false;
                        }
                    }while(bSecondMode);
                }
            }
            finally
            {
                // Disposes each root that was assigned, even when registration throws partway
                // through.
                if(classesRootRoot != null)
                    classesRootRoot.Dispose();
                if(progIdRoot != null)
                    progIdRoot.Dispose();
                if(rootRoot != null)
                    rootRoot.Dispose();
            }
        }
		#endregion
	}
}
