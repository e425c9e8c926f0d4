namespace AppResources
{
    /// <summary>
    /// The pool that hides the form's strings. Its data is not in the code, so it decodes nothing:
    /// every lookup gives an empty string.
    /// </summary>
    internal static class StringPool
    {
        /// <summary>Gives the string kept at the offset: always empty, as the pool holds no data.</summary>
        /// <param name="offset">Offset of the string in the pool.</param>
        public static string DecodeString(int offset)
        {
            return string.Empty;
        }
    }
}
