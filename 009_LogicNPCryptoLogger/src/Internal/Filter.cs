using System;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger.Internal
{
	/// <summary>
	/// Matches a string that equals the pattern
	/// </summary>
	internal class ExactMatcher : TargetBase
	{
		/// <summary>
		/// The base fields are reused here: enabled holds the ignore-case flag and name holds the
		/// pattern to compare against.
		/// </summary>
		internal ExactMatcher(bool ignoreCase, string pattern)
		{
			enabled = ignoreCase;
			name = pattern;
		}

		internal override bool Accepts(string str)
		{
			StringComparison comparison = enabled ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			// A null input is compared rather than rejected, so it matches only a null pattern.
			return string.Compare(name, str, comparison) == 0;
		}
	}

	/// <summary>
	/// Matches a string that contains the pattern
	/// </summary>
	internal class ContainsMatcher : TargetBase
	{
		internal ContainsMatcher(bool ignoreCase, string pattern)
		{
			enabled = ignoreCase;
			name = pattern;
		}

		internal override bool Accepts(string str)
		{
			// A null entry value never matches, so no IndexOf call is made on a null string.
			if(str == null)
				return false;

			if(enabled)
				return str.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;

			// Without a comparison argument this search is culture-sensitive and case-sensitive,
			// unlike the ordinal ignore-case branch above.
			return str.IndexOf(name) >= 0;
		}
	}

	/// <summary>
	/// Matches a string against a regular expression
	/// </summary>
	internal class RegexMatcher : TargetBase
	{
		internal Regex regex;

		internal RegexMatcher(bool ignoreCase, string pattern)
		{
			enabled = ignoreCase;
			name = pattern;

			// The regex is built once per pattern, so an invalid pattern throws here while the
			// patterns are being set or loaded, not during matching.
			RegexOptions options = RegexOptions.Compiled;
			if(ignoreCase)
				options |= RegexOptions.IgnoreCase;

			regex = new Regex(pattern, options);
		}

		internal override bool Accepts(string str)
		{
			if(str == null)
				return false;

			return regex.IsMatch(str);
		}
	}

	/// <summary>
	/// Matches a string against a wildcard pattern
	/// </summary>
	internal class WildcardMatcher : RegexMatcher
	{
		/// <summary>
		/// The wildcard pattern is turned into a regular expression before the base constructor
		/// runs, so name holds the converted expression, not the wildcard text.
		/// </summary>
		internal WildcardMatcher(bool ignoreCase, string pattern)
			: base(ignoreCase, XmlSettings.EscapeWildcards(pattern))
		{
		}
	}
}

namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Class that implements string based filter
	/// You can filter based on Session ID, App Name, or Host Name
	/// </summary>
	public class StringFilter : LogFilter
	{
		//Initialize string array to empty array so that
		//in case of XML load without Patterns, filter won't match to any items
		private string[] _patterns = new string[0];

		//Need this array to speed up search for a match
		private TargetBase[] _spatterns = new TargetBase[0];
		
		/// <summary>
		/// Changing any of these three settings rebuilds every matcher, so each one reflects the
		/// current type and case setting, unless a pattern fails to build.
		/// </summary>
		private PatternType _type = PatternType.Contains;
		private bool _ignoreCase = true;

		/// <summary>
		/// Initailzier
		/// </summary>
		public StringFilter()
			: base()
		{
		}

		/// <summary>
		/// Patterns are used to filter log entries
		/// </summary>
		public virtual string[] Patterns
		{
			get { return _patterns; }
			set
			{
				// A null value becomes an empty array, and with no patterns this filter matches
				// nothing.
				if(value == null)
					_patterns = new string[0];
				else
					_patterns = value;

				// Matchers are rebuilt here because IsMatch reads only _spatterns and never reads
				// _patterns.
				BuildStringPatterns();
			}
		}

		/// <summary>
		/// Builds one matcher per pattern. Any type other than ExactMatch, Contains or Regex falls
		/// through to wildcard matching. A pattern that throws leaves the previous matchers in place.
		/// </summary>
		private void BuildStringPatterns()
		{
			TargetBase[] spatterns = new TargetBase[_patterns.Length];
			for(int i=0; i<_patterns.Length; ++i)
			{
				if(_type == PatternType.ExactMatch)
				{
					spatterns[i] = new ExactMatcher(_ignoreCase, _patterns[i]);
				}
				else if(_type == PatternType.Contains)
				{
					spatterns[i] = new ContainsMatcher(_ignoreCase, _patterns[i]);
				}
				else if(_type == PatternType.Regex)
				{
					spatterns[i] = new RegexMatcher(_ignoreCase, _patterns[i]);
				}
				else
				{					
					spatterns[i] = new WildcardMatcher(_ignoreCase, _patterns[i]);
				}
			}
			_spatterns = spatterns;
		}

		/// <summary>
		/// Type of pattern to match
		/// </summary>
		public virtual PatternType PatternType
		{
			get { return _type; }
			set 
			{
				_type = value;
				BuildStringPatterns();
			}
		}

		/// <summary>
		/// Ignore/Respect case sensitivity in matching
		/// </summary>
		public virtual bool IgnoreCase
		{
			get { return _ignoreCase; }
			set 
			{
				_ignoreCase = value;
				BuildStringPatterns();
			}
		}

		/// <summary>
		/// Checks to see if source string matches to any of the patterns
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public virtual bool IsMatch(string str)
		{
			// The result is true as soon as any pattern accepts the value. An empty pattern list
			// always gives false.
			foreach(TargetBase spattern in _spatterns)
			{
				if(spattern.Accepts(str))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Save filter internal state to XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void SaveSettings(XmlNode filterNode)
		{
			//Save properties
			base.SaveSettings(filterNode);

			//save patterns type and ignore case
			XmlAttribute patternTypeAttribute = XmlSettings.AddXmlAttribute(filterNode, StringTable.ReadString(8370), _type);
			XmlAttribute ignoreCaseAttribute = XmlSettings.AddXmlAttribute(filterNode, StringTable.ReadString(8393), _ignoreCase);
			
			//Save Patterns			
			XmlAttribute patternsAttribute = XmlSettings.AddXmlAttribute(filterNode, StringTable.ReadString(8414), XmlSettings.JoinToString(_patterns));
		}

		/// <summary>
		/// Load filter internal state from XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void LoadSettings(XmlNode filterNode)
		{
			//Load properties
			base.LoadSettings(filterNode);
			
			// The type and case fields are set first so that the Patterns setter below builds
			// matchers with the loaded values and not the previous ones.
			string patterns = XmlSettings.GetXmlAttribute(filterNode, StringTable.ReadString(8414), string.Empty);
			_type = XmlSettings.GetXmlEnumAttribute<PatternType>(filterNode, StringTable.ReadString(8370), _type);
			_ignoreCase = XmlSettings.GetXmlAttribute(filterNode, StringTable.ReadString(8393), _ignoreCase);
			// Missing type or case attributes keep the current values, and a missing pattern
			// attribute loads as an empty list.
			Patterns = XmlSettings.SplitCsv(patterns);
		}

		internal override void CopyFrom(LogFilter logFilter)
		{
			base.CopyFrom(logFilter);

			// The source must be a StringFilter. A filter of any other type gives null here, and
			// the next line then throws.
			StringFilter stringFilter = logFilter as StringFilter;
			_type = stringFilter._type;
			_ignoreCase = stringFilter._ignoreCase;

			// The pattern array is copied, so later changes to the source array do not affect this
			// filter.
			string[] patterns = new string[stringFilter._patterns.Length];
			for(int i=0; i<stringFilter._patterns.Length; ++i)
			{
				patterns[i] = stringFilter._patterns[i];
			}

			// Going through the setter rebuilds the matchers with the type and case copied above.
			Patterns = patterns;				
		}
	}

	/// <summary>
	/// Class that implements Session filter
	/// </summary>
	public class SessionFilter : StringFilter
	{
		/// <summary>
		/// Initializer
		/// </summary>
		public SessionFilter()
			: base()
		{
		}

        /// <summary>
        /// Returns if the log entry has Session ID value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
		public override bool IsMatch(LogEntry le)
		{			
			// Each subclass only chooses which entry field is passed to the shared pattern match.
			return IsMatch(le.SessionName);
		}		
	}

	/// <summary>
	/// Class that implements AppName filter
	/// </summary>
	public class AppNameFilter : StringFilter
	{
		/// <summary>
		/// Initializer
		/// </summary>
		public AppNameFilter()
			: base()
		{
		}

        /// <summary>
        /// Returns if the log entry has application name value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
        public override bool IsMatch(LogEntry le)
		{			
			return IsMatch(le.AppName);
		}		
	}

	/// <summary>
	/// Class that implements HostName filter
	/// </summary>
	public class HostNameFilter : StringFilter
	{
		/// <summary>
		/// Initializer
		/// </summary>
		public HostNameFilter()
			: base()
		{
		}

        /// <summary>
        /// Returns if the log entry has Host Name value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
        public override bool IsMatch(LogEntry le)
		{			
			return IsMatch(le.HostName);
		}		
	}

	/// <summary>
	/// Class that implements Title filter
	/// </summary>
	public class TitleFilter : StringFilter
	{
		/// <summary>
		/// Initializer
		/// </summary>
		public TitleFilter()
			: base()
		{
		}

        /// <summary>
        /// Returns if the log entry has Title value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
        public override bool IsMatch(LogEntry le)
		{			
			return IsMatch(le.Title);
		}		
	}
	
	/// <summary>
	/// Class that implements Thread ID filter
	/// </summary>
	public class ThreadIDFilter : LogFilter
	{
		/// <summary>
		/// The array starts empty so that a filter with no IDs matches no entries.
		/// </summary>
		private int[] _threadIDs = new int[0];

		/// <summary>
		/// Initializer
		/// </summary>
		public ThreadIDFilter()
			: base()
		{
		}

		/// <summary>
		/// Thread IDs used for filtering
		/// </summary>
		public int[] ThreadIDs
		{
			get { return _threadIDs; }
			set 
			{ 
				// Unlike Patterns, the array passed in is stored as it is, without a copy, so
				// changes the caller makes later also change this filter.
				if(value == null)
					_threadIDs = new int[0];
				else
					_threadIDs = value;				
			}
		}

        /// <summary>
        /// Returns if the log entry has Thread ID value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
        public override bool IsMatch(LogEntry le)
		{
			foreach(int threadID in _threadIDs)
			{
				if(le.ThreadID == threadID)
					return true;
			}

			return false;
		}

		/// <summary>
		/// String representation of this filter
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return StringTable.ReadString(8431);
		}	
	
		/// <summary>
		/// Save filter internal state to XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void SaveSettings(XmlNode filterNode)
		{
			//Save properties
			base.SaveSettings(filterNode); 
       		
			//Save patterns
			XmlAttribute patternsAttribute = XmlSettings.AddXmlAttribute(filterNode, StringTable.ReadString(8468), XmlSettings.JoinToString(_threadIDs));
		}

		/// <summary>
		/// Load filter internal state from XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void LoadSettings(XmlNode filterNode)
		{
			//Load properties
			base.LoadSettings(filterNode);
			
			string patterns = XmlSettings.GetXmlAttribute(filterNode, StringTable.ReadString(8468), string.Empty);
			string[] sPatterns = XmlSettings.SplitCsv(patterns);
			List<int> iPatterns = new List<int>();
			foreach(string sPattern in sPatterns)
			{
				// An entry that does not parse as an integer is skipped, so a bad value drops only
				// that one ID and the rest still load.
				try
				{
					int iPattern = Int32.Parse(sPattern);
					iPatterns.Add(iPattern);
				}
				catch{}
			}

			ThreadIDs = iPatterns.ToArray();
		}

		internal override void CopyFrom(LogFilter logFilter)
		{
			base.CopyFrom(logFilter);

			// The source must be a ThreadIDFilter. A filter of another type gives null here, and
			// the next line then throws.
			ThreadIDFilter threadIDFilter = logFilter as ThreadIDFilter;
			_threadIDs = new int[threadIDFilter._threadIDs.Length];
			for(int i=0; i<threadIDFilter._threadIDs.Length; ++i)
			{
				_threadIDs[i] = threadIDFilter._threadIDs[i];
			}						
		}
	}

	/// <summary>
	/// Class that implements Process ID filter
	/// </summary>
	public class ProcessIDFilter : LogFilter
	{
		private int[] _processIDs = new int[0];

		/// <summary>
		/// Initializer
		/// </summary>
		public ProcessIDFilter()
			: base()
		{
		}

		/// <summary>
		/// Process IDs used for filtering
		/// </summary>
		public int[] ProcessIDs
		{
			get { return _processIDs; }
			set 
			{ 
				if(value == null)
					_processIDs = new int[0];
				else
					_processIDs = value;				
			}
		}

        /// <summary>
        /// Returns if the log entry has Process ID value that is on the Patterns list
        /// </summary>
        /// <param name="le"></param>
        /// <returns></returns>
        public override bool IsMatch(LogEntry le)
		{
			foreach(int processID in _processIDs)
			{
				if(le.ProcessID == processID)
					return true;
			}

			return false;
		}	

		/// <summary>
		/// String representation of this filter
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return StringTable.ReadString(8487);
		}
	
		/// <summary>
		/// Save filter internal state to XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void SaveSettings(XmlNode filterNode)
		{
			//Save properties
			base.SaveSettings(filterNode); 
       		
			//Save patterns
			XmlAttribute patternsAttribute = XmlSettings.AddXmlAttribute(filterNode, StringTable.ReadString(8526), XmlSettings.JoinToString(_processIDs));
		}

		/// <summary>
		/// Load filter internal state from XML attribute
		/// </summary>
		/// <param name="filterNode"></param>
		public override void LoadSettings(XmlNode filterNode)
		{
			//Load properties
			base.LoadSettings(filterNode);
			
			// A missing attribute leads to an empty ID list, so the loaded filter matches nothing.
			string patterns = XmlSettings.GetXmlAttribute(filterNode, StringTable.ReadString(8526), string.Empty);
			string[] sPatterns = XmlSettings.SplitCsv(patterns);
			List<int> iPatterns = new List<int>();
			foreach(string sPattern in sPatterns)
			{
				// An entry that fails to parse is dropped without notice. For example, "12,x,7"
				// loads as 12 and 7, assuming a comma separator.
				try
				{
					int iPattern = Int32.Parse(sPattern);
					iPatterns.Add(iPattern);
				}
				catch{}
			}

			ProcessIDs = iPatterns.ToArray();
		}

		internal override void CopyFrom(LogFilter logFilter)
		{
			base.CopyFrom(logFilter);

			// The source must be a ProcessIDFilter. The array is copied element by element, so the
			// two filters do not share storage.
			ProcessIDFilter processIDFilter = logFilter as ProcessIDFilter;
			_processIDs = new int[processIDFilter._processIDs.Length];
			for(int i=0; i<processIDFilter._processIDs.Length; ++i)
			{
				_processIDs[i] = processIDFilter._processIDs[i];
			}						
		}
	}
}
