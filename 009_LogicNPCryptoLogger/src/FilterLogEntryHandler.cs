using System;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	///	Represents a callback method to be invoked when log entries are submitted to the
	///	Session instance but before they are passed to log targets.
	/// </summary>
	/// <param name="le">
	/// An instance of the LogEntry class containing the log entry's data.
	/// </param>
	/// <remarks>
	/// If the method returns false the log entry will not be logged. Otherwise, it will be passed to log targets.
	/// </remarks>
	/// <example>
	/// Example: Disabling all log entries of type Buffer
	/// <code>
	/// using LogicNP.CryptoLogger;
	///
	/// namespace SampleApp
	/// {
	///		class Startup
	///		{
	///			static bool FilterLogEntry(LogEntry le)
	///			{
	///				if(le.Type == LogEntryType.Buffer)
	///				{
	///					return false;
	///				}
	///				else
	///				{
	///					return true;
	///				}
	///			}
	///		
	///			[STAThread]
	///			static void Main(string[] args)
	///			{
	///				Session ses = new Session();
	///				ses.FilterLogEntry += new FilterLogEntryHandler(FilterLogEntry);
	///	
	///				// The next log entry won't be passed to log targets  
	///				ses.LogBuffer(new byte[100000]);
	///			}
	///		}
	/// }
	///</code>
	///</example>
	public delegate bool FilterLogEntryHandler(LogEntry le);
}
