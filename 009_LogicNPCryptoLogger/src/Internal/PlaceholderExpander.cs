namespace LogicNP.CryptoLogger.Internal
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	
	/// <summary>
	/// This class parses strings and evaluates the values of all
	/// reserved variables and substitutes them with their current reserved values
	/// </summary>
	internal class PlaceholderExpander
	{
		/// <summary>
		/// Dictionary to keep track of all reserved variables and their values
		/// </summary>
		private Dictionary<object, object> dictionary = new Dictionary<object, object>();

		/// <summary>
		/// Constructor
		/// </summary>
		public PlaceholderExpander()
		{
		}
		
		/// <summary>
		/// Replace all reserved variables with their current value
		/// </summary>
		/// <param name="msg">The string that contains the reserved variables</param>
		/// <returns>The string with substituted values</returns>
		internal string Expand(string msg)
		{
			// Null or empty input is returned as it is, with nothing allocated.
			if (String.IsNullOrEmpty(msg))
				return msg;
			
			// initial capacity
			StringBuilder sb = new StringBuilder(msg.Length * 2);
			// Any failure while expanding returns the original message unchanged rather than a
			// partly expanded one.
			try
			{
				int index = 0;
				// Search for all the percentage signs
				while (index < msg.Length)
				{
					// Find the first one
					int endIndex;
					int startIndex = msg.IndexOf('%', index);
					
					// Do we have any? If not append the rest of the string and exit
					if (startIndex == -1)
					{
						sb.Append(msg.Substring(index));
						break;
					}
					// Search for the closing one
					endIndex = msg.IndexOf('%', startIndex + 1);
					// If we don't have a closing one, then this is just a random percentage
					// sign that should not be parsed and is not a reserved variable name.
					// just append all the remaining characters.
					if (endIndex == -1)
					{
						// An unmatched percent sign is copied literally along with the rest of the
						// message.
						sb.Append(msg.Substring(index));
						break;						
					}
					
					// Okay we have a reserved variable name as our string will be as follows:
					// sb = XXX%VARIABLE,padding:format%
					// append the stuff before the first '%' sign					
					if(startIndex > index)
						sb.Append(msg.Substring(index, startIndex - index));

					// The text between the two percent signs is passed as a whole, so
					// "%DATE,-10:yyyy%" gives "DATE,-10:yyyy".
					string varName = msg.Substring(startIndex + 1, endIndex - startIndex - 1);
					string varValue;
					int padding = 0;
					if (_TryGetValue(varName, out varValue, out padding))
					{
						_AppendValue(sb, varValue, padding);
						index = endIndex + 1;
					}
					else
					{
						// Not a variable, just a string we should not parse
						sb.Append(msg.Substring(startIndex, endIndex - startIndex));
						// The closing percent sign is not consumed, so it can open the next
						// placeholder. For "50%%USER%" the text "50%" is copied and "%USER%" is
						// then expanded.
						index = endIndex;
					}
				}
			}
			catch
			{
				return msg;
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// Appends a string value to a stringbuilder
		/// </summary>
		/// <param name="sb">the stringbuilder</param>
		/// <param name="str">the string to append</param>
		/// <param name="padding">the field width; positive aligns right, negative aligns left</param>
		private void _AppendValue(StringBuilder sb, string str, int padding)
		{
			// nothing to do, just append it like all the other append variables
			if (padding == 0)
				sb.Append(str);
			else
			{
				// Append padding spaces before the string
				bool moveRight = padding >= 0;
				// The sign only picks the alignment; the field width is its absolute value.
				if (!moveRight)
					padding = -padding;

				// A null value still takes the full field width as spaces.
				if (str == null)
				{
					sb.Append(' ', padding);
					return;
				}
				
				// check if the string fills the whole field
				int paddingCount = padding - str.Length;
				// A value longer than the field is cut to the field width. With width 3, "ERROR"
				// gives "ERR".
				if (paddingCount <= 0)
				{
					// it does so we need to only append the needed part
					// of the string
					sb.Append(str, 0, padding);
					return;
				}
				else 
				{
					// The string is shorter than the field, check if we need to
					// pad spaces to the left or right of the string and add appropriately
					if (moveRight)
					{
						// Width 6 with "abc" gives "   abc" for a positive width and "abc   " for
						// a negative one.
						sb.Append(' ', paddingCount);
						sb.Append(str);
					}
					else
					{
						sb.Append(str);
						sb.Append(' ', paddingCount);
					}	
				}
			}
		}

		/// <summary>
		/// Sets a variable to a value
		/// value can either be delegate type PlaceholderResolver or a string
		/// string is used and its value set to what is given
		/// delegate is used and its return value is called whenever the variable is accessed
		/// </summary>
		/// <param name="name">The variable name</param>
		/// <param name="value">The variable value</param>
		internal void SetValue(string name, object value)
		{
			// A later call with the same name replaces the earlier value.
			dictionary[name] = value;
		}

		/// <summary>
		/// Try to get a variable name from the dictionary. the var name
		/// can be in the form of VARNAME, VARNAME,padding or VARNAME,padding:format
		/// </summary>
		/// <param name="varIn">Input variable name with possible padding</param>
		/// <param name="varOut">Output variable value</param>
		/// <param name="padding">Output padding</param>
		private bool _TryGetValue(String varIn, out String varOut, out int padding)
		{
			try
			{
				String varName;
				String formatStr;
				String paddingStr;
				
				// The format part is split off first, so a comma inside the format stays in it.
				// "X,5:a,b" gives name "X", padding "5" and format "a,b".
				_Split(varIn, ':', out varName, out formatStr);
				_Split(varName, ',', out varName, out paddingStr);
				
				// Padding that is missing or not a number counts as zero, which means no padding.
				if (paddingStr.Length == 0 || !int.TryParse(paddingStr, out padding))
				{
					padding = 0;
				}

				object retVal;
				if (dictionary.TryGetValue(varName, out retVal))
				{
					PlaceholderResolver gen = retVal as PlaceholderResolver;
					if (gen != null)
					{
						varOut = gen(formatStr);
						return true;
					}
					else
					{
						// A stored value that is neither a resolver nor a string gives null, yet
						// still counts as found, so it expands to an empty field.
						varOut = retVal as string;
						return true;
					}
				}
			}
			catch
			{
				// parsing incorrect variable name
			}
			
			varOut = null;
			padding = 0;
			
			return false;
		}
		
		/// <summary>
		/// Splits a string using a character
		/// </summary>
		/// <param name="s">The string to split</param>
		/// <param name="ch">The char to split at</param>
		/// <param name="outStr">first part of string</param>
		/// <param name="remStr">seond part of string after removing char</param>
		private static void _Split(string s, char ch, out string outStr, out string remStr)
		{
			// Only the first occurrence splits the string; with no separator the second part is
			// empty.
			int index = s.IndexOf(ch);
			
			if (index >= 0)
			{
				outStr = s.Substring(0, index);
				remStr = s.Substring(index + 1);
			}
			else
			{
				outStr = s;
				remStr = String.Empty;	
			}
		}
	}
}
