/*
 * Sends each log entry in binary form over a named pipe, through a NamedPipeStream that reads this
 * target's pipe and server names. Open reads those names to build the pipe path, so they can
 * change only while the target is not started. Both names are saved to and loaded from XML
 * settings.
 */
using System;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
	public class PipeLogTarget : LogTarget
	{
		internal NamedPipeStream		pipeStream;
		/// <summary>
		/// Used as the pipe name until another one is assigned or loaded.
		/// </summary>
		internal	static string	defaultPipeName	= "VxdLogTarget_A862CDC8-D2E9-4aae-ADDC-2259559A3D3C";
		internal	string			pipeName		= defaultPipeName;
		internal	string			serverName		= ".";

		public PipeLogTarget()
		{
			pipeStream = new NamedPipeStream(this);
		}

		internal override string GetTargetName()
		{
			return @"\""\\\pipe\" + pipeName + @"""";
		}

		public string PipeName
		{
			get
			{
				return(pipeName);
			}

			set
			{
				// A change made while started is reported through the logger and ignored, so the
				// old value stays in force.
				if(started)
				{
					logger.RaiseError(new Exception("Cannot assign while target is open"));
					return;
				}
				pipeName = value;
			}
		}

		public string Server
		{
			get
			{
				return(serverName);
			}

			set
			{
				if(started)
				{
					logger.RaiseError(new Exception("Cannot assign while target is open"));
					return;
				}
				serverName = value;
			}
		}

		protected internal override bool Open()
		{
			return(pipeStream.Open());
		}

		protected internal override void Close()
		{
			pipeStream.Close();
		}

		public override void WriteLogEntry(LogEntry le)
		{
			WriteLogEntryAsBinary(le, pipeStream);
		}

		public override bool IsOpen
		{
			get
			{
				// Both the invalid-handle sentinel and zero count as having no handle.
				return((pipeStream.handle != NativeMethods.InvalidHandleValue)
					&& (pipeStream.handle != System.IntPtr.Zero));
			}
		}

		public override void SaveSettings(System.Xml.XmlNode targetNode)
		{
			base.SaveSettings(targetNode);
			XmlSettings.AddXmlAttribute(targetNode, "pipeName", pipeName);
			XmlSettings.AddXmlAttribute(targetNode, "server", serverName);
		}

		public override void LoadSettings(System.Xml.XmlNode targetNode)
		{
			base.LoadSettings(targetNode);
			pipeName = XmlSettings.GetXmlAttribute(targetNode, "pipeName", pipeName);
			serverName = XmlSettings.GetXmlAttribute(targetNode, "server", serverName);
		}
	}
}
