namespace LogicNP.CryptoLogger
{
	using System;
	using System.Xml;
	using System.Diagnostics;
	using System.Collections.Generic;
	using LogicNP.CryptoLogger.Internal;
	
	/// <summary>
	/// Represents a Log Entry filter that can format or filter log entries. It is used to filter out and format
	/// Log entries for logging targets. It allows targets to log only certain type of messages, for example
	/// to only log only messages or only debug messages or only warning messages.
	/// </summary>
	public class LogFilter
	{
		private MatchMode matchMode;

		/// <summary>
		/// Constructor
		/// </summary>
		public LogFilter()
		{
		}

		/// <summary>
		/// property to get and set match mode
		/// </summary>
		[System.ComponentModel.Category("Match Mode")]
		public MatchMode MatchMode
		{
			get
			{
				return matchMode;
			}
			set
			{
				matchMode = value;
			}
		}
		
		/// <summary>
		/// Test whether log entry passes the filter, taking the match mode into account
		/// </summary>
		/// <param name="logEntry">log entry object</param>
		/// <returns>true if the message passes the filter</returns>
		internal bool EvaluateMatch(LogEntry logEntry)
		{
			bool res = IsMatch(logEntry);
			// Invert mode inverts the match result, so the same filter can either keep or drop
			// what it matches.
			if(matchMode == MatchMode.Invert)
				return !res;
			
			return res;
		}

		/// <summary>
		/// Test whether log entry matches filter
		/// </summary>
		/// <param name="le">log entry</param>
		/// <returns>true if the log entry matches</returns>
		public virtual bool IsMatch(LogEntry le)
		{
			// The base filter matches nothing; subclasses supply the test.
			return false;
		}

		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public virtual void SaveSettings(XmlNode filterNode)
		{	
			String filterType = null;
			
			Type type = this.GetType();
			// Filters from this assembly are saved by their short type name and others by their
			// assembly-qualified name, so a loader can find types from other assemblies.
			if (type.Assembly.Equals(typeof(CryptoLogger.LogFilter).Assembly))
			{
				filterType = type.Name;
			}
			else
			{
				filterType = type.AssemblyQualifiedName;
			}
	
			XmlAttribute attr1 = XmlSettings.AddXmlAttribute(filterNode, "type", filterType);
			XmlAttribute attr2 = XmlSettings.AddXmlAttribute(filterNode, "matchmode", matchMode);
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public virtual void LoadSettings(XmlNode filterNode)
		{
			matchMode = XmlSettings.GetXmlEnumAttribute<MatchMode>(filterNode, "matchmode", matchMode);
		}
		
		internal LogFilter Clone()
		{
			// Cloning needs a public parameterless constructor on the concrete filter type, and
			// CopyFrom then fills in its settings.
			LogFilter clone = Activator.CreateInstance(GetType()) as LogFilter;
			clone.CopyFrom(this);	
			
			return clone;
		}
		
		internal virtual void CopyFrom(LogFilter src)
		{
			this.matchMode = src.matchMode;
		}
	}
	
	/// <summary>
	/// Represents a filter that filters out log entries based upon their message types
	/// </summary>
	public class TypeFilter : LogFilter
	{
		private Dictionary<LogEntryType, Object> messageTypes = new Dictionary<LogEntryType, Object>();

		/// <summary>
		/// Constructor
		/// </summary>
		public TypeFilter() :
			base()
		{
			// initialize with all values 
			for (int i = 0; i <= 32; ++i)
				messageTypes[(LogEntryType)i] = null;
		}

		/// <summary>
		/// Check if the log entry has one of the specified message types
		/// </summary>
		/// <param name="le">message string</param>
		/// <returns>true if the logEntry passes the string</returns>
		public override bool IsMatch(LogEntry le)
		{
			// Only the keys count; the stored values are always null and serve as a set.
			return messageTypes.ContainsKey(le.Type);
		}

		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public override void SaveSettings(XmlNode filterNode)
		{
			base.SaveSettings (filterNode);
			
			XmlAttribute attr = XmlSettings.AddXmlAttribute(filterNode, "types", XmlSettings.JoinToString(messageTypes.Keys));
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public override void LoadSettings(XmlNode filterNode)
		{
			base.LoadSettings (filterNode);
			
			string s = XmlSettings.GetXmlAttribute(filterNode, "types", String.Empty);

			string[] values = XmlSettings.SplitCsv(s);
			
			// Loading replaces the whole set. Names that fail to parse are skipped, so an empty or
			// missing attribute leaves a filter that matches no type.
			messageTypes.Clear();
			
			LogEntryType type;
			foreach(string val in values)
			{
				try
				{
					type = (LogEntryType)Enum.Parse(typeof(LogEntryType), val);
					messageTypes[type] = null;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Get or set message types
		/// </summary>
		public Dictionary<LogEntryType, Object> Types
		{
			get
			{
				return messageTypes;
			}
			set
			{
				// The setter keeps the given dictionary itself, so later changes to it affect this
				// filter.
				messageTypes = value;
			}
		}
		
		/// <summary>
		/// Get a string representing the filter
		/// </summary>
		/// <returns>string representing filter</returns>
		public override string ToString()	
		{
			return "TypeFilter";	
		}
		
		internal override void CopyFrom(LogFilter src)
		{
			base.CopyFrom(src);
			
			TypeFilter my = src as TypeFilter;
			// Only the keys are copied, into this filter's own dictionary, so the clone does not
			// share the source's set.
			messageTypes.Clear();
			foreach (LogEntryType type in my.messageTypes.Keys)
				messageTypes[type] = null;
		}
	}
	
	/// <summary>
	/// Represents a filter that filters out log entries based upon their level
	/// </summary>
	public class LevelFilter : LogFilter
	{
		private LogEntryLevel minLevel;
		private LogEntryLevel maxLevel;

		/// <summary>
		/// Constructor
		/// </summary>
		public LevelFilter() :
			base()
		{ 
			minLevel = LogEntryLevel.Debug;
			maxLevel = LogEntryLevel.Fatal;
		}

		/// <summary>
		/// Get or set maximum level to match
		/// </summary>
		[System.ComponentModel.Category("Matched Levels")]
		public LogEntryLevel To
		{
			get	{ return maxLevel; }
			set	{ maxLevel = value; }
		}

		/// <summary>
		/// Get or set minimum level to match
		/// </summary>
		[System.ComponentModel.Category("Matched Levels")]
		public LogEntryLevel From
		{
			get	{ return minLevel; }
			set	{ minLevel = value; }
		}

		/// <summary>
		/// Check if the log entry has a level within the specified range
		/// </summary>
		/// <param name="le">message string</param>
		/// <returns>true if the logEntry passes the string</returns>
		public override bool IsMatch(LogEntry le)
		{
			// Both bounds are inclusive; if From is set above To, nothing matches.
			return le.Level >= minLevel && 
				le.Level <= maxLevel;
		}
		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public override void SaveSettings(XmlNode filterNode)
		{
			base.SaveSettings (filterNode);
			
			XmlAttribute attr1 = XmlSettings.AddXmlAttribute(filterNode, "minlevel", minLevel);
			XmlAttribute attr2 = XmlSettings.AddXmlAttribute(filterNode, "maxlevel", maxLevel);
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public override void LoadSettings(XmlNode filterNode)
		{
			base.LoadSettings (filterNode);
			minLevel = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(filterNode, "minlevel", minLevel);
			maxLevel = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(filterNode, "maxlevel", maxLevel);
		}

		/// <summary>
		/// Get a string representing the filter
		/// </summary>
		/// <returns>string representing filter</returns>
		public override string ToString()
		{
			return "LevelFilter";
		}
		
		internal override void CopyFrom(LogFilter src)
		{
			base.CopyFrom(src);
			
			// The source is assumed to be the same concrete type; any other type gives a null
			// reference here.
			LevelFilter my = src as LevelFilter;
			minLevel = my.minLevel;
			maxLevel = my.maxLevel;
		}
	}
	
	/// <summary>
	/// Represents a filter that filters log entries based upon their time stamps
	/// </summary>
    public class TimeStampFilter : LogFilter
    {
		private DateTime startTime;
		private DateTime endTime;
		/// <summary>
		/// The default range runs from 2000-01-01 to 2050-01-01, so entries outside these years do
		/// not match until the bounds are changed.
		/// </summary>
		private static DateTime MIN_TIME = new DateTime(2000, 1, 1);
		private static DateTime MAX_TIME = new DateTime(2050, 1, 1);
	
		/// <summary>
		/// Constructor
		/// </summary>
		public TimeStampFilter() :
			base()
		{
			startTime = MIN_TIME;
			endTime = MAX_TIME;
		}
		
		/// <summary>
		/// End time to use for match
		/// </summary>
		[System.ComponentModel.Category("Matched Timestamps")]
		public DateTime To
		{
			get { return endTime; }
			set { endTime = value; }
		}

		/// <summary>
		/// Start time to use for match
		/// </summary>
		[System.ComponentModel.Category("Matched Timestamps")]
		public DateTime From
		{
			get { return startTime; }
			set { startTime = value; }
		}

		/// <summary>
		/// Check if a log entry matches
		/// </summary>
		/// <param name="le">log entry</param>
		/// <returns>true if the log entry matches</returns>
		public override bool IsMatch(LogEntry le)
		{
			return (le.TimeStamp >= startTime && le.TimeStamp <= endTime);
		}
		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public override void SaveSettings(XmlNode filterNode)
		{
			base.SaveSettings (filterNode);

			// Times are stored as tick counts under the "minlevel" and "maxlevel" attribute names,
			// and loading reads the same names, so both sides have to change together.
			XmlAttribute attr1 = XmlSettings.AddXmlAttribute(filterNode, "minlevel", startTime.Ticks.ToString());
			XmlAttribute attr2 = XmlSettings.AddXmlAttribute(filterNode, "maxlevel", endTime.Ticks.ToString());
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public override void LoadSettings(XmlNode filterNode)
		{
			base.LoadSettings (filterNode);
			// A missing attribute falls back to the default bound, not to the value held before
			// loading.
			startTime = new DateTime(XmlSettings.GetXmlAttribute(filterNode, "minlevel", MIN_TIME.Ticks));
			endTime = new DateTime(XmlSettings.GetXmlAttribute(filterNode, "maxlevel", MAX_TIME.Ticks));
		}

		/// <summary>
		/// Get a string representing the filter
		/// </summary>
		/// <returns>string representing filter</returns>
		public override string ToString()
		{
			return "TimeStampFilter";
		}
		
		internal override void CopyFrom(LogFilter src)
		{
			base.CopyFrom(src);
			
			TimeStampFilter my = src as TimeStampFilter;
			startTime = my.startTime;
			endTime = my.endTime;
		}
    }
	
	/// <summary>
	/// Represents a filter that filters log entries based upon another two filters (AND)
	/// </summary>
    public class AndFilter : LogFilter
    {
		private LogFilter filter1;
		private LogFilter filter2;

		/// <summary>
		/// Constructor
		/// </summary>
		public AndFilter() :
			base()
		{
		}
		
		/// <summary>
		/// Get and set filter2
		/// </summary>
		public LogFilter Filter2
		{
			get { return filter2; }
			set { filter2 = value; }
		}
		
		/// <summary>
		/// Get and set filter1.
		/// </summary>
		public LogFilter Filter1
		{
			get { return filter1; }
			set { filter1 = value; }
		}

		/// <summary>
		/// Check if a log entry matches
		/// </summary>
		/// <param name="le">log entry</param>
		/// <returns>true if the log entry matches</returns>
		public override bool IsMatch(LogEntry le)
		{
			// If either child filter is unset, the result is false in both And and Or filters.
			if (filter1 == null || filter2 == null)
				return false;
			
			// The second filter is evaluated only when the first one matches.
			if (filter1.IsMatch(le))
			{
				return filter2.IsMatch(le);
			}
			return false;			
		}

		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public override void SaveSettings(XmlNode filterNode)
		{
			base.SaveSettings (filterNode);
			XmlNode child1 = XmlSettings.AddXmlElement(filterNode, "filter1");
			// Both children have to be set before saving; a null child throws here.
			filter1.SaveSettings(child1);
			XmlNode child2 = XmlSettings.AddXmlElement(filterNode, "filter2");
			filter2.SaveSettings(child2);
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public override void LoadSettings(XmlNode filterNode)
		{
			base.LoadSettings (filterNode);
			// Children are read by position: the first child is filter1 and the last is filter2.
			// With a single child, both are built from that node.
			XmlNode child1 = filterNode.FirstChild;
			if (child1 != null)
				filter1 = Logger.CreateFilter(child1);
			XmlNode child2 = filterNode.LastChild;
			if (child2 != null)
				filter2 = Logger.CreateFilter(child2);
		}
		
		internal override void CopyFrom(LogFilter src)
		{
			base.CopyFrom(src);	
			
			AndFilter my = src as AndFilter;
			// The children are deep-cloned so the copy shares no filter objects with the source.
			filter1 = my.filter1.Clone();
			filter2 = my.filter2.Clone();
		}
	}
	
	/// <summary>
	/// Represents a filter that filters log entries based upon another two filters (OR)
	/// </summary>
    public class OrFilter : LogFilter
    {
		private LogFilter filter1;
		private LogFilter filter2;
	
		/// <summary>
		/// Constructor
		/// </summary>
		public OrFilter() :
			base()
		{
		}
		
		/// <summary>
		/// Get and set filter2
		/// </summary>
		public LogFilter Filter2
		{
			get { return filter2; }
			set { filter2 = value; }
		}
		
		/// <summary>
		/// Get and set filter1.
		/// </summary>
		public LogFilter Filter1
		{
			get { return filter1; }
			set { filter1 = value; }
		}

		/// <summary>
		/// Check if a log entry matches
		/// </summary>
		/// <param name="le">log entry</param>
		/// <returns>true if the log entry matches</returns>
		public override bool IsMatch(LogEntry le)
		{
			if (filter1 == null || filter2 == null)
				return false;
			
			// The second filter is evaluated only when the first one does not match.
			if (!filter1.IsMatch(le))
				return filter2.IsMatch(le);
			
			return true;
		}
		/// <summary>
		/// Save filter settings to xml node
		/// </summary>
		/// <param name="filterNode">node to save to</param>
		public override void SaveSettings(XmlNode filterNode)
		{
			base.SaveSettings (filterNode);
			XmlNode child1 = XmlSettings.AddXmlElement(filterNode, "filter1");
			filter1.SaveSettings(child1);
			XmlNode child2 = XmlSettings.AddXmlElement(filterNode, "filter2");
			filter2.SaveSettings(child2);
		}
		
		/// <summary>
		/// Load filter settings from xml node
		/// </summary>
		/// <param name="filterNode">node to read from</param>
		public override void LoadSettings(XmlNode filterNode)
		{
			base.LoadSettings (filterNode);
			XmlNode child1 = filterNode.FirstChild;
			if (child1 != null)
				filter1 = Logger.CreateFilter(child1);	
			XmlNode child2 = filterNode.LastChild;
			if (child2 != null)
				filter2 = Logger.CreateFilter(child2);	
		}
		
		internal override void CopyFrom(LogFilter src)
		{
			base.CopyFrom(src);
			
			OrFilter my = src as OrFilter;
			filter1 = my.filter1.Clone();
			filter2 = my.filter2.Clone();
		}
    }
}
