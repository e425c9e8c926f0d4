namespace Support
{
    /// <summary>
    /// The separator and escaping of the licence key store's text form: items are followed by a
    /// backquote, and a backquote inside an item is written as tilde-backquote.
    /// </summary>
    internal static class LicenseUtil
    {
        /// <summary>The item separator.</summary>
        internal static readonly string c0eafc5916f312714035b7606b0b6cfca = "`";

        /// <summary>Escapes the separator inside an item.</summary>
        internal static string cad3c3a9a9e763eefc4a39e5156d14828(string value)
        {
            return value.Replace("`", "~`");
        }

        /// <summary>Undoes cad3c3a9a9e763eefc4a39e5156d14828.</summary>
        internal static string ccdaebbfd5f9438c52bf8de1a9af7ee49(string value)
        {
            return value.Replace("~`", "`");
        }
    }
}
