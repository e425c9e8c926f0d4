/*
 * Static helpers that compare, search and change the case of strings under the invariant culture,
 * so results do not depend on the machine's locale, plus a wrapper that releases COM objects and
 * two shared static flags.
 */
using System;
using System.Globalization;

namespace ObroVik.Design
{
	internal class Globals
	{
		/// <summary>
		/// Every helper reads this field on each call, so reassigning it changes all later
		/// comparisons and case conversions.
		/// </summary>
		public static CultureInfo OBDELIXCultureInfo = CultureInfo.InvariantCulture;
		public Globals()
		{
		}
		public static void ReleaseComObject(object obj)
		{
			// Any exception is swallowed, for example when obj is not a COM object, so callers
			// never see a failed release.
			try
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
			}
			catch
			{
			}
		}
		public static bool CompareOBDELIXStrings(string str1, string str2)
		{
			// Two nulls compare as equal, while null against any string does not.
			if (String.Compare(str1, str2, true, Globals.OBDELIXCultureInfo) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public static bool CompareOBDELIXStrings(string str1, string str2, bool ignorCase)
		{
			if (String.Compare(str1, str2, ignorCase, Globals.OBDELIXCultureInfo) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public static int IndexOfOBDELIXString(string source, string str)
		{
			// Returns -1 when str is not found and 0 when str is empty.
			return Globals.OBDELIXCultureInfo.CompareInfo.IndexOf(source, str, CompareOptions.IgnoreCase);
		}
		public static string ToUpperOBDELIXString(string source)
		{
			return source.ToUpper(Globals.OBDELIXCultureInfo);
		}
		public static char ToUpperOBDELIXChar(char ch)
		{
			return Char.ToUpper(ch, Globals.OBDELIXCultureInfo);
		}
		public static string ToLowerOBDELIXString(string source)
		{
			return source.ToLower(Globals.OBDELIXCultureInfo);
		}
		public static char ToLowerOBDELIXChar(char ch)
		{
			return Char.ToLower(ch, Globals.OBDELIXCultureInfo);
		}
		public static bool AddinInstallationCanceled = false;
		public static MarshalByRefObject CurrentProxy = null;
	}
}
