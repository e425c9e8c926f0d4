/*
 * Writes formatted log entries to the Windows event log under a named event source. Open must run
 * before any write: it makes sure the source is registered against the configured log on the
 * machine named by serverName. When the source is already bound to a different log, Open deletes
 * that registration and creates it again. Source and log names round-trip through XML settings,
 * but the server name is not saved.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
	public class EventLogTarget : LogTarget
	{
		private const string DefaultLogName = "Application";
		private const string DefaultServerName = ".";
		private string sourceName;
		private string logName		= DefaultLogName;
		private string serverName	= DefaultServerName;

		public EventLogTarget()
		{
			// By default, entries are logged under the friendly name of the current application
			// domain.
			sourceName = Thread.GetDomain().FriendlyName;
		}

		public string LogName
		{
			get { return(logName);		}
			set	{ logName = value;		}
		}

		public string SourceName
		{
			get { return(sourceName);	}
			set { sourceName = value;	}
		}

		public override void SaveSettings(XmlNode targetNode)
		{
			base.SaveSettings(targetNode);
			XmlSettings.AddXmlAttribute(targetNode, "sourceName", sourceName);
			XmlSettings.AddXmlAttribute(targetNode, "logName", logName);
		}

		public override void LoadSettings(XmlNode targetNode)
		{
			base.LoadSettings(targetNode);
			sourceName = XmlSettings.GetXmlAttribute(targetNode, "sourceName", sourceName);
			logName = XmlSettings.GetXmlAttribute(targetNode, "logName", logName);
		}

		protected internal override bool Open()
		{
			bool exists					= false;
			String __logName			= null;

			exists = EventLog.SourceExists(sourceName);
			if(exists)
			{
				__logName = EventLog.LogNameFromSourceName(sourceName, serverName);
				// A source can belong to only one log, so a source found under another log is
				// moved by deleting it and registering it again.
				if(__logName != logName)
				{
					EventLog.DeleteEventSource(sourceName, serverName);
					CreateEventSource(sourceName, logName, serverName);
					EventLog.LogNameFromSourceName(sourceName, serverName);
				}
			}
			else
			{
				CreateEventSource(sourceName, logName, serverName);
				EventLog.LogNameFromSourceName(sourceName, serverName);
			}
			return(true);
		}


		private static void CreateEventSource(string source, string log, string machineName)
		{
			EventLog.CreateEventSource(source, log, machineName);
		}

		public override void WriteLogEntry(LogEntry le)
		{
			// Any exception from formatting or writing is caught and dropped, so a failed write
			// never reaches the caller.
			try
			{
				string text						= FormatLogEntryAsText(le);
				EventLogEntryType entryType		= EventLogEntryType.Information;
				if(text.Length > 32000)			// Max length for an EventLog message
					text = text.Substring(0, 32000);
				entryType						= ToEventLogEntryType(le.Level);
				EventLog.WriteEntry(sourceName, text, entryType);
			}
			catch(Exception)
			{
			}
		}

		private EventLogEntryType ToEventLogEntryType(LogEntryLevel level)
		{
			// This relies on the ordering of LogEntryLevel: Error and any higher level map to
			// Error, only Warning maps to Warning, and every other level becomes Information.
			if(level >= LogEntryLevel.Error)
			{
				return(EventLogEntryType.Error);
			}
			else if(level == LogEntryLevel.Warning)
			{
				return(EventLogEntryType.Warning);
			}
			else
			{
				return(EventLogEntryType.Information);
			}
		}
	}
}
