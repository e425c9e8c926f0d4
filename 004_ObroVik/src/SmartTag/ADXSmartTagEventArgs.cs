using System;

namespace ObroVik.SmartTag
{
	/// <summary>Passed to a ktCustom smart tag's Recognize event: the text to search and the way to commit a match.</summary>
	public class ADXSmartTagRecognizeEventArgs : EventArgs
	{
		private readonly ADXSmartTagCommitProc_EventHandler commitProc;

		public ADXSmartTagRecognizeEventArgs(string text, IF_TYPE dataType, int localeID, string applicationName,
			ISmartTagTokenList tokenList, ADXSmartTagCommitProc_EventHandler commitProc)
		{
			Text = text;
			DataType = dataType;
			LocaleID = localeID;
			ApplicationName = applicationName;
			TokenList = tokenList;
			this.commitProc = commitProc;
		}

		public string Text { get; private set; }
		public IF_TYPE DataType { get; private set; }
		public int LocaleID { get; private set; }
		public string ApplicationName { get; private set; }
		public ISmartTagTokenList TokenList { get; private set; }

		/// <summary>Marks the text at a 1-based index and length as this smart tag.</summary>
		public void CommitSmartTag(int index, int length)
		{
			if (commitProc != null)
				commitProc(index, length);
		}
	}

	/// <summary>Passed to a smart tag action's Click event.</summary>
	public class ADXSmartTagActionEventArgs : EventArgs
	{
		public ADXSmartTagActionEventArgs(string applicationName, object target, string text, string xml, int localeID, ISmartTagProperties properties)
		{
			ApplicationName = applicationName;
			Target = target;
			Text = text;
			Xml = xml;
			LocaleID = localeID;
			Properties = properties;
		}

		public string ApplicationName { get; private set; }
		/// <summary>The host's object the tag sits on (a Word range, an Excel cell).</summary>
		public object Target { get; private set; }
		public string Text { get; private set; }
		public string Xml { get; private set; }
		public int LocaleID { get; private set; }
		public ISmartTagProperties Properties { get; private set; }
	}

	public class ADXErrorEventArgs : EventArgs
	{
		public ADXErrorEventArgs(Exception exception)
		{
			ADXError = exception;
		}

		public Exception ADXError { get; private set; }
		/// <summary>Set by a handler that dealt with the error.</summary>
		public bool Handled { get; set; }
	}

	public class ADXBeforeDisplayEventArgs : EventArgs
	{
	}

	public class ADXClickOnceUIEventArgs : EventArgs
	{
	}

	/// <summary>An exception thrown by the add-in's own event handlers, kept as the inner exception.</summary>
	[Serializable]
	public class ADXExternalException : Exception
	{
		public ADXExternalException(Exception inner) : base(inner.Message, inner)
		{
		}

		public static Exception Wrap(Exception e)
		{
			if (e is ADXExternalException)
				return e;
			return new ADXExternalException(e);
		}
	}
}
