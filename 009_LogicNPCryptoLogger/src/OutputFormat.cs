namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies the output format of log target.
	/// </summary>
	public enum OutputFormat
	{
		/// <summary>
		/// Logs content in binary format. Only readable by the Viewer application in CryptoLogger.NET.
		/// </summary>
		Binary = 0,
		/// <summary>
		/// Logs content in text format.
		/// </summary>
		Text,
		/// <summary>
		/// Logs content in text format: the same as Text.
		/// </summary>
		Normal = Text
	}
}
