namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies either the level of a log entry or the logging level of targets.
	/// </summary>
	/// <remarks>
	/// Only log entries with a level equal or greater than the logging level of a 
	/// target will be physically logged by that target. To add a log entry to the 
	/// session buffer, you can set its level using the parameter Flags.Level.
	/// </remarks>
	/// <example>
	/// Example: Using a custom level
	/// <code>using LogicNP.CryptoLogger;
	/// 
	/// namespace SampleApp
	/// {
	///		class Startup
	///		{
	///			[STAThread]
	///			static void Main(string[] args)
	///			{
	///				Session ses = new Session();
	///				ses.Level = LogEntryLevel.Warning;
	/// 
	///				ses.Log("!WARN: this log entry won't be logged");
	///				ses.LogWarning("this log entry will be logged");
	///				ses.Level = LogEntryLevel.Debug;
	/// 
	///				// All log entries will be logged                
	///				ses.Log("log entry #1");
	///				ses.Log("log entry #2");
	///				ses.Log("log entry #3");
	///			}
	///		}
	/// }</code>
	/// </example>
	public enum LogEntryLevel
	{
		/// <summary>
		/// Minimum logging level.
		/// </summary>
		Debug,
		/// <summary>
		/// Detailed logging type.
		/// </summary>
		Detailed,
		/// <summary>
		/// Normal logging type.
		/// </summary>
		Normal,
		/// <summary>
		/// Warning logging type.
		/// </summary>
		Warning,
		/// <summary>
		/// Error logging type.
		/// </summary>
		Error,
		/// <summary>
		/// Fatal logging type.
		/// </summary>
		Fatal
	}
}
