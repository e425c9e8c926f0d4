namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Represents different log file rotation types for file rotation.
	/// </summary>
	public enum LogFileRotation
	{
		/// <summary>
		/// Disable log file rotation.
		/// </summary>
		None = 0,
		/// <summary>
		/// Every minute rotation type.
		/// </summary>
		EveryMinute = 1,
		/// <summary>
		/// Every hour rotation type.
		/// </summary>
		EveryHour = 2,
		/// <summary>
		/// Every day rotation type.
		/// </summary>
		EveryDay = 3,
		/// <summary>
		/// Every month rotation type.
		/// </summary>
		EveryMonth = 4,
		/// <summary>
		/// Size rotation with no size limit (0000 KB): one file without a date part.
		/// </summary>
		MaxFileSize0000KB = 5,
		/// <summary>
		/// Size rotation: a new numbered file once the file passes 15000 KB, unless MaxFileSize
		/// sets another limit.
		/// </summary>
		MaxFileSize15000KB = 6
	}
}
