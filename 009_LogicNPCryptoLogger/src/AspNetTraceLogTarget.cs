/*
 * Sends each log entry as formatted text to the ASP.NET trace of the current request, using the
 * entry's session name as the category; it drops the entry outside a request or when tracing is
 * off.
 */
using System.Web;
using System.Web.UI;
using System.ComponentModel;

namespace LogicNP.CryptoLogger
{
	public class AspNetTraceLogTarget : LogTarget
	{
		public AspNetTraceLogTarget()
		{
		}

		public override void WriteLogEntry(LogEntry le)
		{
			HttpContext context = HttpContext.Current;

			if (context != null)
			{
				if (HttpContext.Current.Trace.IsEnabled)
				{
					// Warning and any higher level go through Warn, and lower levels go through
					// Write.
					if (le.Level >= LogEntryLevel.Warning)
					{
						HttpContext.Current.Trace.Warn(le.SessionName, FormatLogEntryAsText(le));
					}
					else
					{
						HttpContext.Current.Trace.Write(le.SessionName, FormatLogEntryAsText(le));
					}
				}
			}
		}
	}
}
