using System;
using System.Runtime.InteropServices;

namespace ObroVik.SmartTag
{
	// The smart tag interfaces through which Office (Word, Excel) drives a recognizer and its
	// actions. Parameterised properties are spelled as get_ methods, as in the type library.

	public interface ISmartTagProperties
	{
		void Write(string key, string value);
		string get_Read(string key);
		int Count { get; }
	}

	public interface ISmartTagTokenList
	{
		int Count { get; }
	}

	public interface ISmartTagRecognizerSite
	{
		void CommitSmartTag(string smartTagName, int start, int length, ISmartTagProperties properties);
		ISmartTagProperties GetNewPropertyBag();
	}

	public interface ISmartTagRecognizerSite2 : ISmartTagRecognizerSite
	{
	}

	public interface ISmartTagRecognizer
	{
		string ProgId { get; }
		string get_Name(int localeID);
		string get_Desc(int localeID);
		int SmartTagCount { get; }
		string get_SmartTagName(int smartTagID);
		string get_SmartTagDownloadURL(int smartTagID);
		void Recognize(string text, IF_TYPE dataType, int localeID, ISmartTagRecognizerSite recognizerSite);
	}

	public interface ISmartTagRecognizer2
	{
		void Recognize2(string text, IF_TYPE dataType, int localeID, ISmartTagRecognizerSite2 recognizerSite2, string applicationName, ISmartTagTokenList tokenList);
		bool get_PropertyPage(int smartTagID, int LocaleID);
		void DisplayPropertyPage(int smartTagID, int localeID);
		void SmartTagInitialize(string applicationName);
	}

	public interface ISmartTagAction
	{
		string ProgId { get; }
		string get_Name(int localeID);
		string get_Desc(int localeID);
		int SmartTagCount { get; }
		string get_SmartTagName(int smartTagID);
		string get_SmartTagCaption(int smartTagID, int localeID);
		int get_VerbCount(string smartTagName);
		int get_VerbID(string smartTagName, int verbIndex);
		string get_VerbCaptionFromID(int verbID, string applicationName, int localeID);
		string get_VerbNameFromID(int verbID);
		void InvokeVerb(int verbID, string applicationName, object target, ISmartTagProperties properties, string text, string xml);
	}

	public interface ISmartTagAction2
	{
		void SmartTagInitialize(string applicationName);
		string get_VerbCaptionFromID2(int verbID, string applicationName, int localeID, ISmartTagProperties properties, string text, string xml, object target);
		void InvokeVerb2(int verbID, string applicationName, object target, ISmartTagProperties properties, string text, string xml, int localeID);
		bool get_ShowSmartTagIndicator(int VerbID, string ApplicationName, int LocaleID);
		bool get_IsCaptionDynamic(int VerbID, string ApplicationName, int LocaleID);
	}
}
