namespace LogicNP.CryptoLogger
{
	/// <summary>
	///	Represents a callback method to be invoked after log entries are passed to log targets.
	/// </summary>
	/// <param name="le">
	///	An instance of the <see cref="LogEntry"/> class containing the log
	///	entry's data.
	///</param>
	public delegate void WriteLogEntryHandler(LogEntry le);
}
