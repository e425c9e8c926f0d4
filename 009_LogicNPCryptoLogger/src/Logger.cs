/*
 * Keeps a registry of named logging sessions and routes log entries from them to a collection of
 * targets. WriteEntry stamps each entry with the resolved app name, host name and process id.
 * Then, under syncRoot, it lets the FilterLogEntry handler and each LogFilter drop the entry,
 * hands it to every target and raises WriteLogEntry. Errors are reported through the Error event
 * rather than thrown. Targets, filters, sessions and defaults can be saved to and loaded from an
 * XML file, optionally with a watcher that reloads on change. Placeholders such as %HOSTNAME% are
 * expanded in the app name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using System.Runtime.CompilerServices;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
	public class Logger : IDisposable
	{
		/// <summary>
		/// Guards sessions, targets, filters and the write path. LoadSettings, SaveSettings,
		/// WriteEntry, GetSession and CloseTargets all lock it, and because Monitor locks are
		/// reentrant, GetSession can run while LoadSettings already holds it.
		/// </summary>
		internal object syncRoot = new object();
		
		/// <summary>
		/// Keyed by session name exactly as given, with null folded to the empty string; the entry
		/// named Main is also kept in mainSession.
		/// </summary>
		internal Dictionary<string, Session> sessions = new Dictionary<string,Session>();
		
		private TargetCollection targets;
		
		private LogFilterCollection filters;
		
		internal string appName;
		
		/// <summary>
		/// appName after placeholder expansion, cached here so WriteEntry stamps entries without
		/// expanding anything per entry.
		/// </summary>
		internal string resolvedAppName;
		
		internal string hostName;
		
		internal int processId;
		
		internal Session mainSession;
		
		internal LogEntryLevel level;
		
		/// <summary>
		/// This and the next two fields are copied into a Session only when GetSession first
		/// creates it; changing them later does not touch sessions already in the dictionary.
		/// </summary>
		internal LogEntryLevel defaultSessionLevel;
		
		internal bool defaultSessionEnabled;
		
		internal LogEntryLevel defaultSessionDefaultLevel;
		
		private const string DefaultSessionName = "Main";
		
		private WriteLogEntryHandler writeLogEntry;
		
		private FilterLogEntryHandler filterLogEntry;
		
		private ErrorHandler error;
		
		internal bool enabled = true;
		
		/// <summary>
		/// Set only by LoadSettings with a positive period; its callback reloads the same file.
		/// </summary>
		private FileChangeWatcher commandReceiver;
		
		private PlaceholderExpander placeHolders = new PlaceholderExpander();
		
		static Logger()
		{
		}
		
		public Logger() : this("LogicNP Cryptographic Logger") 
		{
		}
		
		public Logger(string appName)
		{
			// Resolvers must be registered before the AppName setter below runs, because that
			// setter expands placeholders.
			this.InitPlaceHolders();
			this.targets = new TargetCollection(this);
			this.filters = new LogFilterCollection(this);
			this.defaultSessionEnabled = true;
			this.defaultSessionLevel = LogEntryLevel.Debug;
			this.defaultSessionDefaultLevel = LogEntryLevel.Debug;
			this.AppName = appName;
			this.HostName = this.GetHostName(null);
			this.processId = this.GetProcessId();
			this.CreateMainSession();
            // LoadSettings clears the target collection, so this default target stays only until
            // settings are loaded.
            PipeLogTarget memoryTarget = new PipeLogTarget();
            this.targets.Add(memoryTarget);
		}
		
		public string AppName
		{
			get { return this.appName; }
			
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				
				this.appName = value;
				
				this.resolvedAppName = this.ResolvePlaceHolders(this.appName);
			}
		}
		
		public string HostName
		{
			get { return this.hostName; }
			
			set
			{
				this.hostName = value;
				
				if (this.hostName == null)
				{
					this.hostName = string.Empty;
				}
			}
		}
		
		public Session MainSession 
		{ 
			get { return this.mainSession; }
		}
			
		private string GetAppName(string name)
		{
			try
			{
				// GetEntryAssembly returns null in some hosts; the resulting exception is caught
				// and an empty string returned.
				string str = Assembly.GetEntryAssembly().ManifestModule.Name;
				return Path.GetFileNameWithoutExtension(str);
			}
			catch {}
			
			return string.Empty;
		}
		
		private int GetProcessId()
		{
			try
			{
				// If the id can't be read the method returns 0, and entries then carry 0 as their
				// process id.
				return Process.GetCurrentProcess().Id;
			}
			catch {}
			
			return 0;
		}
		
		private void CreateMainSession()
		{
			// Goes through GetSession, so an existing Main entry is reused and a missing one is
			// created with the default session settings.
			this.mainSession = this.GetSession(DefaultSessionName);
		}
		
		private void InitPlaceHolders()
		{
			this.placeHolders.SetValue("SPECIALFOLDER", new PlaceholderResolver(GetSpecialFolder));
			this.placeHolders.SetValue("APPNAME", new PlaceholderResolver(GetAppName));
			this.placeHolders.SetValue("HOSTNAME", new PlaceholderResolver(GetHostName));
		}
		
		private string GetHostName(string text)
		{
			try 
			{
				return Environment.MachineName;
			}
			catch {}
			
			return string.Empty;
		}
		
		private string GetSpecialFolder(string text)
		{
			Environment.SpecialFolder spec = System.Environment.SpecialFolder.CommonApplicationData;
			try
			{
				// Parses the placeholder argument case-insensitively, so desktop gives Desktop;
				// null or an unknown name keeps CommonApplicationData.
				spec = (Environment.SpecialFolder)System.Enum.Parse(typeof(Environment.SpecialFolder), text, true);
			}
			catch {}
			
			return Environment.GetFolderPath(spec);
		}
		
		public TargetCollection Targets
		{
			get { return this.targets;	}
		}
		
		public LogFilterCollection Filters
		{
			get { return this.filters;	}
		}
		
		public Session this[string sessionName]
		{
			get { return this.GetSession(sessionName); }
		}
		
		public Session this[Type sessionOwner]
		{
			get { return this.GetSession(sessionOwner); }
		}

		public Session GetSession(Type sessionOwner)
		{
			// A type's session is named by its full name, so this[typeof(A.B)] and this["A.B"]
			// return the same session; a null type throws here, outside GetSession's catch.
			return this.GetSession(sessionOwner.FullName);
		}

		public Session GetSession(string sessionName)
		{
			if (sessionName == null)
			{
				sessionName = string.Empty;
			}
			
			try
			{
				lock (this.syncRoot)
				{
					Session session;
					
					// A new session gets the logger's current default level, enabled flag and
					// default level; an existing one is returned unchanged. Any exception makes
					// the method return null.
					if (!this.sessions.TryGetValue(sessionName, out session))
					{
						session = new Session(this, sessionName);
						session.LevelValue = this.defaultSessionLevel;
						session.Enabled = this.defaultSessionEnabled;
						session.DefaultLevelValue = this.defaultSessionDefaultLevel;
						this.sessions[sessionName] = session;
					}
						
					return session;
				}
			}
			catch {}
			
			return null;
		}
		
		public void RemoveSession(Session session)
		{
			this.RemoveSession(session.LoggerName);
		}
		
		public void RemoveSession(string sessionName)
		{
			try
			{
				if (sessionName == null)
				{
					sessionName = string.Empty;
				}
				
				// Main can't be removed. This InvalidOperationException, like every exception
				// here, goes to the Error event instead of the caller. Removing an unknown name
				// does nothing.
				if (sessionName == DefaultSessionName)
				{
					throw new InvalidOperationException("Can not remove main session.");
				}
				
				lock (this.syncRoot)
				{
					this.sessions.Remove(sessionName);
				}
			}
			catch (Exception e)
			{
				this.RaiseError(e);
			}
		}
		
		internal void CloseTargets()
		{
			lock (this.syncRoot)
			{
				// The first pass only signals: every target gets stopRequested and its queue
				// signal before the second pass calls any Shutdown.
				foreach (LogTarget target in this.targets)
				{
					try
					{
						target.stopRequested = true;
						target.queueSignal.Set();
					}
					catch {}
				}
				
				foreach (LogTarget target in this.targets)
				{
					try
					{
						target.Shutdown();
						// started is reset only when Shutdown returns normally; a failing target
						// is reported through Error and the loop moves on to the next.
						target.started = false;
					}
					catch (Exception e)
					{
						this.RaiseError(e);
					}
				}
			}
		}
		
		private void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
				    lock (this.syncRoot)
				    {
						// The watcher is disposed and cleared before targets are closed; nothing
						// is done when disposing is false.
						if (this.commandReceiver != null)
						{
							this.commandReceiver.Dispose();
							this.commandReceiver = null;
						}
	
						this.CloseTargets();
				    }
				}
			}
			catch (Exception e)
			{
				this.RaiseError(e);
			}
		}
		
		public void Dispose()
		{
			try 
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
			catch {}
		}
		
		public bool Enabled 
		{ 
			get { return this.enabled; } 
			set { this.enabled = value;	} 
		}
		
		public LogEntryLevel Level 
		{ 
			get { return this.level; } 
			set { this.level = value; } 
		}

		internal void WriteEntry(LogEntry entry)
		{
			try
			{
				// These fields are stamped before the lock, so entries that are filtered out
				// afterwards carry them too.
				entry.AppNameValue = this.resolvedAppName;
				entry.HostNameValue = this.hostName;
				entry.ProcessIdValue = this.processId;
				entry.logger = this;

				bool filtered;
				LogFilter filter;
				LogTarget target;

				lock (this.syncRoot)
				{
					// Inside the lock, the FilterLogEntry handler runs first, then each LogFilter,
					// then every target, then WriteLogEntry. A true from the handler or from any
					// filter drops the entry and skips all later steps.
					if (this.ShouldFilterEntry(entry))
					{
						return;
					}
					
					if (this.filters.Count > 0)
					{
						filtered = false;

						foreach (LogFilter item in this.filters)
						{
							filter = item;
							// A filter that throws counts as not matching, and the next filter is
							// tried.
							try
							{
								filtered = filter.EvaluateMatch(entry);
		
								if (filtered)
								{
									return;
								}
							}
							catch {}
						}
					}

					foreach (LogTarget item in this.targets)
					{
						target = item;
						try
						{
							// A failing target is wrapped with LogTargetException and raised
							// through Error; the remaining targets still receive the entry.
							target.ProcessLogEntry(entry);
						}
						catch (Exception e)
						{
							this.RaiseError(LogTargetException.Create(target, e));
						}
					}
					
					// Handlers run while syncRoot is held and only for entries that reached the
					// targets; their exceptions are swallowed in OnWriteLogEntry.
					this.OnWriteLogEntry(entry);
				}
			}
			catch (Exception e)
			{
				this.RaiseError(e);
			}
		}
		
		public LogEntryLevel DefaultSessionLevel
		{ 
			get { return this.defaultSessionLevel; } 
			set { this.defaultSessionLevel = value;	} 
		}
		
		public bool DefaultSessionEnabled 
		{ 
			get { return this.defaultSessionEnabled; } 
			set { this.defaultSessionEnabled = value;	} 
		}
		
		public LogEntryLevel DefaultSessionDefaultLevel
		{ 
			get { return this.defaultSessionDefaultLevel; } 
			set { this.defaultSessionDefaultLevel = value; } 
		}
		
		public event WriteLogEntryHandler WriteLogEntry
		{
			// Synchronized locks this instance, not syncRoot, so subscribing doesn't wait for a
			// write in progress.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				this.writeLogEntry += value; 
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ 
				this.writeLogEntry -= value; 
			}
		}
		
		internal void OnWriteLogEntry(LogEntry entry)
		{
			try
			{
				if (this.writeLogEntry != null)
				{
					this.writeLogEntry(entry);
				}
			}
			catch {}
		}

		public event FilterLogEntryHandler FilterLogEntry
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				this.filterLogEntry += value; 
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ 
				this.filterLogEntry -= value; 
			}
		}
		
		internal bool ShouldFilterEntry(LogEntry entry)
		{
			try
			{
				FilterLogEntryHandler del = this.filterLogEntry;
				
				if(del != null)
				{
					// With several subscribers, only the last handler's return value decides; an
					// exception means the entry is kept.
					return this.filterLogEntry(entry);
				}
			}
			catch {}
			
			return false;
		}
		
		public event ErrorHandler Error
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				this.error += value; 
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ 
				this.error -= value; 
			}
		}
		
		internal void RaiseError(Exception e)
		{
			try
			{
				// Exceptions from Error handlers are swallowed, so reporting an error never throws
				// back into the caller.
				ErrorHandler del = this.error;
				
				if(del != null)
				{
					this.error(e);
				}
			}
			catch {}
		}

		internal static object CreateInstance(string typeName)
		{
			if (typeName != null)
			{
				Type type = null;
				
				// A name without a comma is short: N becomes LogicNP.CryptoLogger.N and is looked
				// up only in this assembly. A comma marks an assembly-qualified name resolved by
				// Type.GetType. Null or an unresolved type gives null, and Activator needs a
				// public parameterless constructor.
				if (typeName.IndexOf(',') == -1)
				{
					typeName = typeof(Logger).Namespace + "." + typeName;
					
					type = Assembly.GetExecutingAssembly().GetType(typeName, false);
				}
				else
				{
					type = Type.GetType(typeName, false);
				}
				
				if (type != null)
				{
					return Activator.CreateInstance(type);
				}
			}
			
			return null;
		}

		public void LoadSettings(string filename)
		{
			this.LoadSettings(filename, 0);
		}

		public void LoadSettings(string filename, int period)
		{
			try
			{
				lock (this.syncRoot)
				{
		        	// Parsing and applying happen while syncRoot is held, so WriteEntry waits
		        	// until loading ends. Any failure, such as a missing file or bad XML, is
		        	// wrapped in LoadSettingsException and raised through Error.
		        	XmlDocument doc = new XmlDocument();
	          		doc.Load(filename);

					this.LoadXmlSettings(doc);

					// Only a positive period starts watching; a period of 0 leaves any existing
					// watcher in place.
					if (period > 0) this.LoadPeriodSettings(filename, period);
				}
			}
			catch (Exception e)
			{
				this.RaiseError(LoadSettingsException.Create(filename, period, e));
			}
		}

		private void LoadPeriodSettings(string filename, int period)
		{
			// The previous watcher, if any, is disposed before the field is replaced.
			if (this.commandReceiver != null)
			{
				this.commandReceiver.Dispose();
			}

			this.commandReceiver = new FileChangeWatcher(new FileNameHandler(OnSettingsFileChanged), filename, period);
		}

		private void OnSettingsFileChanged(string filename)
		{
			// Reloads with period 0, so the reload doesn't replace the watcher that triggered it.
			this.LoadSettings(filename, 0);
		}

		private void LoadXmlSettings(XmlDocument doc)
		{
			XmlNode node = doc.DocumentElement;
	          
			// Each attribute falls back to the current value, so a missing attribute leaves that
			// setting unchanged. appName goes through the property so that resolvedAppName is
			// recomputed.
			this.AppName = XmlSettings.GetXmlAttribute(node, "appName", this.appName);
			this.defaultSessionDefaultLevel = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(node, "defaultSessionDefaultLevel", this.defaultSessionDefaultLevel);
			this.defaultSessionEnabled = XmlSettings.GetXmlAttribute(node, "defaultSessionEnabled", this.defaultSessionEnabled);
			this.defaultSessionLevel = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(node, "defaultSessionLevel", this.defaultSessionLevel);
			this.level = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(node, "level", this.level);
			this.enabled = XmlSettings.GetXmlAttribute(node, "enabled", this.enabled);
	
			// Targets, filters and sessions are each cleared and rebuilt from the document, in
			// that order.
			this.LoadXmlTargets(doc);
			this.LoadXmlFilters(doc);
			this.LoadXmlSessions(doc);
		}
		
		private void LoadXmlSessions(XmlDocument doc)
		{
			// Clearing drops every session. Session objects that callers already hold are left
			// detached, and a later GetSession with the same name creates a new one. Session
			// elements without a Name attribute are skipped.
			this.sessions.Clear();
			
			foreach (XmlNode node in doc.SelectNodes("logger/sessions/session"))
		  	{
				string name = XmlSettings.GetXmlAttribute(node, "Name", (string)null);
				if (name != null)
				{
					Session session = this.GetSession(name);
					session.ReadSettings(node);
				}
		   	}
			
			// Main is recreated after the clear whether or not the document lists it.
			this.CreateMainSession();
		}

		private void LoadXmlTargets(XmlDocument doc)
		{
  			this.Targets.Clear();
		   	foreach (XmlNode node in doc.SelectNodes("logger/targets/target"))
		   	{
				// Target elements without a type attribute, or whose type doesn't resolve to a
				// LogTarget, are skipped without any error.
				string type = XmlSettings.GetXmlAttribute(node, "type", (string)null);
				if (type != null)
				{
					// Target types go through CreateInstance like filters, so the short names
					// SaveSettings writes for this assembly's targets load back.
					LogTarget target = CreateInstance(type) as LogTarget;
					if (target != null)
					{
						target.LoadSettings(node);
						this.targets.Add(target);
					}
				}
			}
		}
		
		private void LoadXmlFilters(XmlDocument doc)
		{
			this.Filters.Clear();
		   	foreach (XmlNode node in doc.SelectNodes("logger/filters/filter"))
		   	{
		   		LogFilter filter = CreateFilter(node);
		   		if (filter != null)
		   		{
		   			this.Filters.Add(filter);
		   		}
			}
		}
		
		internal static LogFilter CreateFilter(XmlNode node)
	   	{
			string type = XmlSettings.GetXmlAttribute(node, "type", (string)null);
			// A missing type attribute makes CreateInstance return null, and the as cast gives
			// null for a type that isn't a LogFilter; in both cases the method returns null.
			LogFilter filter = CreateInstance(type) as LogFilter;
			if (filter != null)
			{
				filter.LoadSettings(node);
				return filter;
			}
			return null;
	   	}
	   	
	   	public void SaveSettings(string filename)
	   	{
			try
			{
				lock (this.syncRoot)
				{
					XmlDocument document = this.GenerateXmlSettings();
					// FileMode.Create overwrites an existing file.
					using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
					{
						document.Save(stream);
					}
				}
			}
			catch (Exception e)
			{
				this.RaiseError(e);
			}
	   	}

		private XmlDocument GenerateXmlSettings()
		{
			XmlDocument document = new XmlDocument();

			// Element names match the paths LoadSettings selects: logger/targets/target,
			// logger/filters/filter and logger/sessions/session.
			XmlNode node = document.CreateElement("logger");
			XmlNode loggerNode = document.AppendChild(node);

			XmlAttribute a1 = XmlSettings.AddXmlAttribute(node, "appName", this.appName);
			XmlAttribute a2 = XmlSettings.AddXmlAttribute(node, "defaultSessionDefaultLevel", (object)this.defaultSessionDefaultLevel);
			XmlAttribute a3 = XmlSettings.AddXmlAttribute(node, "defaultSessionEnabled", (object)this.defaultSessionEnabled);
			XmlAttribute a4 = XmlSettings.AddXmlAttribute(node, "defaultSessionLevel", (object)this.defaultSessionLevel);
			XmlAttribute a5 = XmlSettings.AddXmlAttribute(node, "level", (object)this.level);
			XmlAttribute a6 = XmlSettings.AddXmlAttribute(node, "enabled", (object)this.enabled);

			XmlNode targetsNode = XmlSettings.AddXmlElement(node, "targets");
			this.GenerateXmlTargets(targetsNode);
			
			XmlNode filtersNode = XmlSettings.AddXmlElement(node, "filters");
			this.GenerateXmlFilters(filtersNode);			
			
			XmlNode sessionsNode = XmlSettings.AddXmlElement(node, "sessions");
			this.GenerateXmlSessions(sessionsNode);

			return document;
		}
		
		private void GenerateXmlSessions(XmlNode node)
		{
			// Every session in the dictionary is written, Main included.
			foreach (Session session in this.sessions.Values)
			{
				XmlNode sessionNode = XmlSettings.AddXmlElement(node, "session");
				session.WriteSettings(sessionNode);
			}
		}
		
		private void GenerateXmlTargets(XmlNode node)
		{
			foreach (LogTarget target in this.targets)
			{
				XmlNode targetNode = XmlSettings.AddXmlElement(node, "target");
				target.SaveSettings(targetNode);
			}
		}
		
		private void GenerateXmlFilters(XmlNode node)
		{
			foreach (LogFilter filter in this.filters)
			{
				XmlNode filterNode = XmlSettings.AddXmlElement(node, "filter");
				filter.SaveSettings(filterNode);
			}
		}
		
		public void AddPlaceHolder(string name, string value)
		{
			try
			{
				if (string.IsNullOrEmpty(name))
				{
					throw new ArgumentException("Argument 'name' can't be null or string.empty.");
				}
				
				lock(this.placeHolders)
				{
					// Trimming leading and trailing percent signs makes %X% and X register the
					// same placeholder; ResolvePlaceHolders locks the same object.
					name = name.Trim('%');
					this.placeHolders.SetValue(name, value);
				}
			}
			catch (Exception e)
			{
				this.RaiseError(e);
			}
		}
		
		/// <summary>
		/// Gives the value of a placeholder added with AddPlaceHolder, for the custom column of a
		/// target's text pattern; an unknown name comes back as %name%.
		/// </summary>
		internal string ResolveCustomPlaceHolder(LogEntry entry, string name)
		{
			return this.ResolvePlaceHolders("%" + name + "%");
		}

		internal string ResolvePlaceHolders(string text)
		{
			string retValue;
			try
			{
				lock(this.placeHolders)
				{
					// If expansion throws, the text is returned unexpanded.
					retValue = this.placeHolders.Expand(text);
					return retValue;
				}
			}
			catch {}
			
			return text;
		}
	}
}
