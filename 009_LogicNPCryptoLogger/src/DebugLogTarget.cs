/*
 * Sends each entry's formatted text to System.Diagnostics.Debug, can flush the listeners after
 * every entry, and persists that flush option as an XML attribute.
 */
using System.Diagnostics;
using System.Xml;

namespace LogicNP.CryptoLogger
{
	public class DebugLogTarget : LogTarget
	{
		const bool DefaultAlwaysFlush = false;
		bool alwaysFlush = DefaultAlwaysFlush;

		public bool AlwaysFlush
		{
			get { return alwaysFlush; }
			set { alwaysFlush = value; }
		}

		public override void WriteLogEntry(LogEntry le)
		{
			// Debug.Write is conditional on the DEBUG symbol, so a build of this assembly without
			// DEBUG writes nothing through this target.
			Debug.Write(FormatLogEntryAsText(le));

			if (alwaysFlush)
			{
				Debug.Flush();
			}
		}

		public override void SaveSettings(System.Xml.XmlNode targetNode)
		{
			base.SaveSettings(targetNode);

			// The same string-table offset is read back in LoadSettings, so the attribute name
			// round-trips.
			XmlAttribute attribute = Internal.XmlSettings.AddXmlAttribute(targetNode, Internal.StringTable.ReadString(5630), AlwaysFlush);
		}

		public override void LoadSettings(System.Xml.XmlNode targetNode)
		{
			base.LoadSettings(targetNode);

			alwaysFlush = Internal.XmlSettings.GetXmlAttribute(targetNode, Internal.StringTable.ReadString(5630), alwaysFlush);
		}
	}
}
