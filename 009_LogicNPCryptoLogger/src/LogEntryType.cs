namespace LogicNP.CryptoLogger
{
	///
	/// <summary>
	/// Represents the data type that can be logged to a log target.
	/// </summary>
	///
	public enum LogEntryType
	{
		///
		/// <summary>
		/// Message type.
		/// </summary>
		///
		Message,
		///
		/// <summary>
		/// Method enter trace.
		/// </summary>
		///
		EnterMethod,
		///
		/// <summary>
		/// Method leave trace.
		/// </summary>
		///
		LeaveMethod,
		///
		/// <summary>
		/// Empty entry.
		/// </summary>
		///
		ResetConsole,
		///
		/// <summary>
		/// Multiple message type.
		/// </summary>
		///
		Text,
		///
		/// <summary>
		/// String.
		/// </summary>
		///
		String,
		///
		/// <summary>
		/// Int.
		/// </summary>
		///
		Int,
		///
		/// <summary>
		/// Unsigned int.
		/// </summary>
		///
		UInt,
		///
		/// <summary>
		/// Short.
		/// </summary>
		///
		Short,
		///
		/// <summary>
		/// Unsigned short.
		/// </summary>
		///
		UShort,
		///
		/// <summary>
		/// Long.
		/// </summary>
		///
		Long,
		///
		/// <summary>
		/// Unsigned long.
		/// </summary>
		///
		ULong,
		///
		/// <summary>
		/// Bool.
		/// </summary>
		///
		Bool,
		///
		/// <summary>
		/// Char.
		/// </summary>
		///
		Char,
		///
		/// <summary>
		/// Byte.
		/// </summary>
		///
		Byte,
		///
		/// <summary>
		/// Float.
		/// </summary>
		///
		Float,
		///
		/// <summary>
		/// Double.
		/// </summary>
		///
		Double,
		///
		/// <summary>
		/// Datetime.
		/// </summary>
		///
		Datetime,
		///
		/// <summary>
		/// Buffer.
		/// </summary>
		///
		Buffer,
		///
		/// <summary>
		/// Process enter.
		/// </summary>
		///
		EnterProcess,
		///
		/// <summary>
		/// Process exit.
		/// </summary>
		///
		LeaveProcess,
		///
		/// <summary>
		/// Thread enter.
		/// </summary>
		///
		EnterThread,
		///
		/// <summary>
		/// Thread exit.
		/// </summary>
		///
		LeaveThread,
		///
		/// <summary>
		/// Properties.
		/// </summary>
		///
		Properties,
		///
		/// <summary>
		/// Assertion.
		/// </summary>
		///
		Assert,
		///
		/// <summary>
		/// Variable assignment trace.
		/// </summary>
		///
		Assigned,
		///
		/// <summary>
		/// Bitmap.
		/// </summary>
		///
		Bitmap,
		///
		/// <summary>
		/// Icon.
		/// </summary>
		///
		Icon,
		///
		/// <summary>
		/// Exception.
		/// </summary>
		///
		Exception,
		///
		/// <summary>
		/// Separator - blank line.
		/// </summary>
		///
		Separator,
		///
		/// <summary>
		/// List items.
		/// </summary>
		///
		List,
		///
		/// <summary>
		/// Table.
		/// </summary>
		///
		Table,
		///
		/// <summary>
		/// Log target error.
		/// </summary>
		///
		LoggerError,
		///
		/// <summary>
		/// Conditional breakpoint entry.
		/// </summary>
		Conditional,
		///
		/// <summary>
		/// Last log type.
		/// </summary>
		///
		Last = Conditional,
		/// <summary>
		/// Lies outside the consecutive range ending at Last, so range checks up to Last exclude
		/// it.
		/// </summary>
		Unused = 100
	}
}
