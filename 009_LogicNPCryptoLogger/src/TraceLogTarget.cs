/*
 * Writes each entry's formatted text as a line to System.Diagnostics.Trace, using the logger's
 * resolved application name as the category. It can flush after every entry and persists that
 * flush option as an XML attribute.
 */
using System.Diagnostics;
using System.Xml;
using System.Web;
using System.Web.UI;

namespace LogicNP.CryptoLogger
{
	public class TraceLogTarget : LogTarget
	{
		const bool DefaultAlwaysFlush = false;
		bool alwaysFlush = DefaultAlwaysFlush;

		public TraceLogTarget()
		{
		}

		public bool AlwaysFlush
		{
			get { return alwaysFlush; }
			set { alwaysFlush = value; }
		}

		public override void WriteLogEntry(LogEntry le)
		{
			// Trace.WriteLine is conditional on the TRACE symbol, and unlike the debug target it
			// adds a line terminator after the text.
			Trace.WriteLine(FormatLogEntryAsText(le), logger.resolvedAppName);

			if (alwaysFlush)
			{
				// Flushing here pushes each entry to all trace listeners at once, at the cost of
				// one flush per write.
				Trace.Flush();
			}
		}

		public override void SaveSettings(System.Xml.XmlNode targetNode)
		{
			base.SaveSettings(targetNode);

			// This uses the same attribute offset as DebugLogTarget, so both targets save the
			// flush option under one attribute name.
			XmlAttribute attribute = Internal.XmlSettings.AddXmlAttribute(targetNode, Internal.StringTable.ReadString(5630), AlwaysFlush);
		}

		public override void LoadSettings(System.Xml.XmlNode targetNode)
		{
			base.LoadSettings(targetNode);

			alwaysFlush = Internal.XmlSettings.GetXmlAttribute(targetNode, Internal.StringTable.ReadString(5630), alwaysFlush);
		}
	}
}
