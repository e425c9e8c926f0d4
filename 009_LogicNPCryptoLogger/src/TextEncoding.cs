namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies the character encoding of the log file or stream when
	/// log targets are logging to text format.
	/// </summary>
	/// <remarks>
	/// The default encoding is Unicode Little Endian.
	/// </remarks>
	public enum TextEncoding
	{
		/// <summary>
		/// UTF8 character encoding without the encoding preamble.
		/// </summary> 
		UTF8 = 0,
		/// <summary>
		/// UTF Unicode little endian character encoding without the encoding preamble.
		/// </summary> 
		Unicode = 1
	}
}
