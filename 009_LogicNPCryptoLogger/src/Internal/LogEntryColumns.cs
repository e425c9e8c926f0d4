/*
 * Turns a log entry into text by expanding a format string whose placeholders are bound to
 * resolver methods. The constructor registers each placeholder name, read from a string table,
 * with its resolver. FormatEntry then stores the entry in a field and expands the format, and
 * every resolver reads that field, so the entry must be set before expansion. Each resolver
 * receives a string argument from the expander, which only the time and custom resolvers use.
 */
using LogicNP.CryptoLogger;
using System;

namespace LogicNP.CryptoLogger.Internal
{
	class LogEntryColumns
	{
		public LogEntryColumns()
		{
		    RegisterColumns ();
		}

		void RegisterColumns()
		{ 
			columns.SetValue(StringTable.ReadString(1), new PlaceholderResolver(GetAppName));
			columns.SetValue(StringTable.ReadString(16), new PlaceholderResolver(GetHostName));
			columns.SetValue(StringTable.ReadString(33), new PlaceholderResolver(GetTime));
			columns.SetValue(StringTable.ReadString(52), new PlaceholderResolver(GetSessionName));
			columns.SetValue(StringTable.ReadString(63), new PlaceholderResolver(GetLevel));
			columns.SetValue(StringTable.ReadString(74), new PlaceholderResolver(GetLevelUpper));
			columns.SetValue(StringTable.ReadString(85), new PlaceholderResolver(GetMessage));
			columns.SetValue(StringTable.ReadString(100), new PlaceholderResolver(GetThreadId));
			columns.SetValue(StringTable.ReadString(113), new PlaceholderResolver(GetProcessId));
			columns.SetValue(StringTable.ReadString(128), new PlaceholderResolver(GetEntryType));
			columns.SetValue(StringTable.ReadString(137), new PlaceholderResolver(GetCustomValue));
		}

	    string GetCustomValue(string a)
	    {
	        return entry.logger.ResolveCustomPlaceHolder(entry, a);
	    }
		string GetAppName(string a)
		{
			return entry.AppNameValue;
		}
		string GetHostName(string a)
		{
			return entry.HostNameValue;
		}
		/// <summary>
		/// A null or empty argument gives the timestamp's default text, and any other argument is
		/// passed as the format string.
		/// </summary>
		string GetTime(string a)
		{
			if(string.IsNullOrEmpty(a)) 
			{
				return entry.TimeStampValue.ToString();
			}
			return entry.TimeStampValue.ToString(a);
		}
		string GetSessionName(string a)
		{
			return entry.SessionNameValue;
		}
		string GetLevel(string a)
		{
			return entry.LevelValue.ToString();
		}
		string GetLevelUpper(string a)
		{
			return entry.LevelValue.ToString().ToUpper();
		}
		string GetMessage(string a)
		{
			return entry.ToString();
		}
		string GetThreadId(string a)
		{
			return entry.ThreadIdValue.ToString ();
		}
		string GetProcessId(string a)
		{
			return entry.ProcessIdValue.ToString();
		}
		string GetEntryType(string a)
		{
			return entry.TypeValue.ToString ();
		}

	    /// <summary>
	    /// Any exception thrown during expansion, including one from a resolver, is swallowed and
	    /// an empty string is returned instead.
	    /// </summary>
	    internal string FormatEntry(LogicNP.CryptoLogger.LogEntry a)
	    {
	        try
	        {
				entry = a;
	            return columns.Expand(format);
	        }
	        catch { }
	        return string.Empty;
	    }

	    internal string format;
	    LogicNP.CryptoLogger.LogEntry entry;
	    internal PlaceholderExpander columns = new PlaceholderExpander ();
	}
}
