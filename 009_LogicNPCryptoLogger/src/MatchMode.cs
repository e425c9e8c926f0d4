namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies the match mode of a file pattern.
	/// </summary>
	public enum MatchMode
	{
		/// <summary>
		/// Files matching the pattern passed as argument use a specified target's settings.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Files that do not match the pattern use a speficied target's settings.
		/// </summary>
		/// <remarks>
		/// Example: any file that is not .log should be logged to stdout as XML.
		/// </remarks>
		Invert = 1
	}
}
