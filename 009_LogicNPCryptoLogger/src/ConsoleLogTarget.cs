/*
 * Writes each entry's formatted text to standard output, or to standard error when WriteToError is
 * set, and stores that choice as an XML attribute next to the base target settings.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.UI;

namespace LogicNP.CryptoLogger
{
	public class ConsoleLogTarget : LogTarget
	{
		const bool DefaultWriteToError = false;
		bool writeToError = DefaultWriteToError;

		public ConsoleLogTarget()
		{
		}

		public bool WriteToError
		{
			get { return writeToError; }
			set { writeToError = value; }
		}

		public override void WriteLogEntry(LogEntry le)
		{
			// No newline is appended here, so the text goes out exactly as FormatLogEntryAsText
			// returns it.
			if (writeToError)
			{
				Console.Error.Write(FormatLogEntryAsText(le));
			}
			else
			{
				Console.Write(FormatLogEntryAsText(le));
			}
		}

		public override void SaveSettings(System.Xml.XmlNode targetNode)
		{
			base.SaveSettings(targetNode);

			// SaveSettings and LoadSettings must use the same string-table offset, or a saved
			// choice is not found again on reload.
			XmlAttribute attribute = Internal.XmlSettings.AddXmlAttribute(targetNode, Internal.StringTable.ReadString(5653), writeToError);
		}

		public override void LoadSettings(System.Xml.XmlNode targetNode)
		{
			base.LoadSettings(targetNode);

			writeToError = Internal.XmlSettings.GetXmlAttribute(targetNode, Internal.StringTable.ReadString(5653), writeToError);
		}
	}
}
