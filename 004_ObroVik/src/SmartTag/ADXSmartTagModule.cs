using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;

namespace ObroVik.SmartTag
{
	/// <summary>Strings per locale ID; locale 0 is the fallback the recognizer and actions use.</summary>
	public class ADXLocalizedList
	{
		private readonly SortedList<int, string> items = new SortedList<int, string>();

		/// <summary>The string for the locale, or null when there is none.</summary>
		public string this[int localeID]
		{
			get
			{
				string s;
				return items.TryGetValue(localeID, out s) ? s : null;
			}
			set { items[localeID] = value; }
		}

		public IList<int> Keys
		{
			get { return items.Keys; }
		}

		public int GetKey(int index)
		{
			return items.Keys[index];
		}
	}

	/// <summary>Holds the one smart tag module of the process, shared by the recognizer and the action objects.</summary>
	public static class ADXSmartTagGlobal
	{
		public static ADXSmartTagModule SmartTagModule { get; set; }
	}

	/// <summary>
	/// The module of a smart tag library: its smart tags are the ADXSmartTag components of its
	/// container. Office creates the recognizer and the action objects, which share this module.
	/// </summary>
	public class ADXSmartTagModule : Component
	{
		private IContainer container;

		public ADXSmartTagModule()
		{
			Description = new ADXLocalizedList();
			LibraryName = new ADXLocalizedList();
			NamespaceURI = string.Empty;
		}

		/// <summary>The namespace of the smart tag names: a tag's full name is NamespaceURI#ADXTag.</summary>
		public string NamespaceURI { get; set; }
		public ADXLocalizedList Description { get; private set; }
		public ADXLocalizedList LibraryName { get; private set; }

		public event ADXSmartTagInitialize_EventHandler RecognizerInitialize;
		public event EventHandler RecognizerFinalize;
		public event ADXError_EventHandler OnError;

		/// <summary>The container of the module's components; a derived module returns its own.</summary>
		public virtual IContainer GetContainer()
		{
			return container ?? (container = new Container());
		}

		internal void DoRecognizerInitialize(object sender, string applicationName)
		{
			if (RecognizerInitialize != null)
				RecognizerInitialize(sender, applicationName);
		}

		internal void DoRecognizerFinalize(object sender)
		{
			if (RecognizerFinalize != null)
				RecognizerFinalize(sender, EventArgs.Empty);
		}

		/// <summary>Raises OnError; an error no handler marks as handled is traced.</summary>
		internal void DoError(object sender, Exception e)
		{
			ADXErrorEventArgs args = new ADXErrorEventArgs(e);
			if (OnError != null)
				OnError(args);
			if (!args.Handled)
				Trace.TraceError("{0}: {1}", GetType().FullName, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (ADXSmartTagGlobal.SmartTagModule == this)
					ADXSmartTagGlobal.SmartTagModule = null;
				if (container != null)
					container.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A smart tag: the words it recognizes (ktList) or its own Recognize handler (ktCustom), and
	/// the actions offered on recognized text.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class ADXSmartTag : Component
	{
		public ADXSmartTag()
		{
			ADXTag = string.Empty;
			DownloadURL = string.Empty;
			Caption = new ADXLocalizedList();
			RecognizedWords = new StringCollection();
			Actions = new ADXSmartTagActionCollection();
		}

		public ADXSmartTag(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>The tag's name within the module's NamespaceURI.</summary>
		public string ADXTag { get; set; }
		public ADXLocalizedList Caption { get; private set; }
		public ADXSmartTagKindType Kind { get; set; }
		public StringCollection RecognizedWords { get; private set; }
		public string DownloadURL { get; set; }
		public bool IsPropertyPage { get; set; }
		public ADXSmartTagActionCollection Actions { get; private set; }

		public event ADXSmartTagRecognize_EventHandler Recognize;
		public event ADXSmartTagRecognized_EventHandler Recognized;
		public event ADXSmartTagPropertyPage_EventHandler PropertyPage;
		/// <summary>Raised before Office counts the actions, so a handler can fill them.</summary>
		public event EventHandler ActionNeeded;

		internal void DoRecognize(object sender, ADXSmartTagRecognizeEventArgs e)
		{
			if (Recognize != null)
				Recognize(sender, e);
		}

		internal void DoRecognized(object sender, ISmartTagProperties properties)
		{
			if (Recognized != null)
				Recognized(sender, properties);
		}

		internal void DoPropertyPage(object sender, int localeID)
		{
			if (PropertyPage != null)
				PropertyPage(sender, localeID);
		}

		internal void DoActionNeeded(object sender, EventArgs e)
		{
			if (ActionNeeded != null)
				ActionNeeded(sender, e);
		}
	}

	/// <summary>A verb offered on a smart tag.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class ADXSmartTagAction : Component
	{
		public ADXSmartTagAction()
		{
			ADXTag = string.Empty;
			Caption = new ADXLocalizedList();
		}

		public ADXSmartTagAction(IContainer container) : this()
		{
			container.Add(this);
		}

		public string ADXTag { get; set; }
		public ADXLocalizedList Caption { get; private set; }
		/// <summary>The ID Office knows the verb by; given out when Office asks for it.</summary>
		public int VerbID { get; internal set; }

		public event ADXSmartTagAction_EventHandler Click;

		internal void DoClick(object sender, ADXSmartTagActionEventArgs e)
		{
			if (Click != null)
				Click(sender, e);
		}
	}

	public class ADXSmartTagActionCollection : Collection<ADXSmartTagAction>
	{
	}
}
