/*
 * Routes System.Diagnostics trace output into a logger, with category writes going to a session of
 * that name and failures going to a default session as error entries. Every write and failure runs
 * under one private lock and is prefixed with spaces for the current indent.
 */
using System.Text;
using System.Diagnostics;

namespace LogicNP.CryptoLogger
{
	public class CryptoLoggerTraceListener : TraceListener
	{
		public CryptoLoggerTraceListener (Logger log) : this (log, log.MainSession)
		{
		}

		public CryptoLoggerTraceListener (Logger log, Session defaultSession)
		{
			_log = log;
			_defaultSession = defaultSession;
			_lock = new object ();
		}

		public override void Fail (string message)
		{
			Fail (message, null);
		}
		
		/// <summary>
		/// Builds IndentLevel times IndentSize spaces, so level 2 with size 4 gives eight spaces,
		/// and level 0 gives an empty prefix.
		/// </summary>
		string get_indent_string ()
		{
			StringBuilder sb = new StringBuilder (IndentLevel * IndentSize);
			sb.Append (' ', IndentLevel * IndentSize);
			return sb.ToString ();
		}

		public override void Fail (string message, string detailMessage)
		{
			lock (_lock)
			{
				_defaultSession.LogText(LogEntryLevel.Error, get_indent_string () + message, detailMessage);
			}
		}

		public override void Write (string message)
		{
			WriteLine (message);
		}

		public override void Write (string message, string category)
		{
			WriteLine (message, category);
		}

		public override void WriteLine (string message)
		{
			WriteLine (message, _defaultSession.Name);
		}

		/// <summary>
		/// The category is looked up as a session name, and when the logger returns no session for
		/// it the message is dropped.
		/// </summary>
		public override void WriteLine (string message, string category)
		{
			lock (_lock)
			{
				Session session = _log.GetSession (category);
				if (session != null)
				{
					session.LogMessage (get_indent_string () + message);
				}
			}
		}

		public Session DefaultSession
		{
			get
			{
				return _defaultSession;
			}
			set
			{
				_defaultSession = value;
			}
		}

		Session _defaultSession;
		object _lock;
		Logger _log;
	}
}
