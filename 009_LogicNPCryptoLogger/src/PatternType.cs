namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies the match type of a file pattern.
	/// </summary>
	public enum PatternType
	{
		/// <summary>
		/// Denotes that the designated pattern is an exact match.
		/// </summary>
		ExactMatch = 0,
		/// <summary>
		/// Denotes the designated pattern to be a set of words and/or characters separated by one or more '*' or '.' characters. 
		/// </summary>
		/// <remarks>
		/// A file name must contain every word and/or character and the words and characters must appear in the same order as the pattern.
		/// </remarks>
		Contains,
		/// <summary>
		/// Denotes the designated file name is a file pattern. This value enables the use of multiple wildcard characters.
		/// </summary>
		WildCard,
		/// <summary>
		///	Denotes the designated file name is a regular expression.
		///	The pattern string has to follow the rules documented in the System.Text.RegularExpressions.Regex constructor.
		/// </summary>
		Regex
	}
}
