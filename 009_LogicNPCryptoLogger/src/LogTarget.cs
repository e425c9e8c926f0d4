using System;
using System.Text;
using System.Xml;
using System.Threading;
using System.IO;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{

	/// <summary>
	/// A generic log target.
	/// 
	/// Derive from this class to create your log target.
	/// 
	/// Open: open resources needed for log messages sending, throw exceptions if something goes wrong.
	/// Close: close open resources
	/// WriteLogEntry: sends a LogEntry to the underlying media (writes to a file, sends email, etc.)
	///
	/// </summary>

	public class LogTarget
	{

		/// <summary>
		/// Gets a value indicating whether the target is open (accepting
		/// entries).
		/// </summary>
		/// <returns>
		/// true if the target is open; otherwise, false.
		/// </returns>
		///
		public virtual bool IsOpen
		{
			get
			{
				return true;
			}
		}

		internal virtual string GetTargetName()
		{
			return GetType().Name + ".";
		}

		/// <summary>
		/// Gets or sets the level of message that is passed to this target
		/// for logging.
		/// </summary>
		public LogEntryLevel Level
		{
			get
			{
				return level;
			}

			set
			{
				level = value;
			}
		}

		/// <summary>
		/// Gets the logger that this target is attached to.
		/// </summary>
		public Logger Logger
		{
			get
			{
				return logger;
			}
		}


		/// <summary>
		/// Opens the underlying media in preparation for logging.
		/// Derived log target implementations override this and provide
		/// the pertinent functionality.
		/// </summary>
		/// <returns>
		/// true if the underlying media was successfully opened for logging;
		/// otherwise, false.
		/// </returns>
		protected internal virtual bool Open()
		{
			return true;
		}


		/// <summary>
		/// Closes the underlying media. Invoked when the target is shut down,
		/// or after a buffer flush if the target is not kept open.
		/// </summary>
		protected internal virtual void Close()
		{
		}


		/// <summary>
		/// Gets or sets a value indicating whether this target uses a memory 
		/// buffer to store the log entries. Default value is FALSE.
		/// </summary>
		public bool UseBuffer
		{
			get
			{
				return useBuffer;
			}

			// can only set buffer value if log target not evaluated yet
			set
			{
				// Like the other configuration setters, this one only raises an error once the
				// first entry has been accepted. The value is then left unchanged.
				if (started)
					logger.RaiseError(new Exception("can't change the value of UseBuffer since log target has already been evaluated."));
				else
					useBuffer = value;
			}
		}


		/// <summary>
		/// Gets or sets value indicating the maximum size that the target can buffer when
		/// the UseBuffer value is true. If this limit is reached, the buffered entries
		/// may be flushed to the target (depending on the value of <see cref="BufferFlushMode"/>).
		/// </summary>
		public int MaxBufferSize
		{
			get
			{
				return syncBuffer.FlushThreshold;
			}

			// can only set max buffer value if log target not evaluated yet
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of MaxBufferSize since log target has already been evaluated."));
				}
				else
					syncBuffer.FlushThreshold = value;
			}
		}


		/// <summary>
		/// Gets or sets the level at which if there is a log entry of that level, the buffered
		/// log entries are dumped to the target
		/// (subject to value of <see cref="BufferFlushMode"/>).
		/// The default value is <see cref="LogEntryLevel.Error"/>.
		/// </summary>
		public LogEntryLevel BufferFlushLevel
		{
			get
			{
				return bufferFlushLevel;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of BufferFlushLevel since log target has already been evaluated."));
				}
				else
					bufferFlushLevel = value;
			}
		}


		/// <summary>
		/// Gets or sets the value indication when a log target should flush its buffered log
		/// entries to the target (if the <see cref="LogTarget.UseBuffer"/> property is set to true).
		/// Default value is <see cref="LogicNP.CryptoLogger.BufferFlushMode.All"/>.
		/// </summary>
		public BufferFlushMode BufferFlushMode
		{
			get
			{
				return bufferFlushMode;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of BufferFlushMode since log target has already been evaluated."));
				}
				else
					bufferFlushMode = value;
			}
		}


		internal bool ShouldFlushOnSize()
		{
			// BufferFlushMode is used as a bit set, so any combination of size, level and close
			// triggers can be enabled together.
			return ((bufferFlushMode & BufferFlushMode.OnSizeCrossed) != 0);
		}

		internal bool ShouldFlushOnLevel()
		{
			return ((bufferFlushMode & BufferFlushMode.OnLevelCrossed) != 0);
		}

		internal bool ShouldFlushOnClose()
		{
			return ((bufferFlushMode & BufferFlushMode.OnTargetClosed) != 0);
		}


		public virtual bool Async
		{
			get
			{
				return async;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of Async since log target has already been evaluated."));
				}
				else
					async = value;
			}
		}

		public int AsyncMaxBufferSize
		{
			get
			{
				return asyncBuffer.FlushThreshold;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of AsyncMaxBufferSize since log target has already been evaluated."));
				}					
				else
					asyncBuffer.FlushThreshold = value;
			}
		}


		/// <summary>
		/// Stops the async thread, flushes or discards the buffers and closes the target.
		/// </summary>
		internal void Shutdown()
		{
			// Set the stop flag before signalling so the worker sees it as soon as it wakes. The
			// worker is then joined before the sync buffer is flushed, because its final drain
			// calls CallTargetWrite and may still add entries to the sync buffer.
			stopRequested = true;
			queueSignal.Set();
			if (asyncThread != null)  // stop async thread
			{
				asyncThread.Join();
				asyncThread = null;
			}
			if (ShouldFlushOnClose())
			{
				LogTargetBufferProcessing();
			}
			else
			{
				syncBuffer.Reset();
			}
			// Anything left in the async queue after the worker has exited is dropped, never
			// written.
			asyncBuffer.Reset();

			Close();
			FinalClose();
			opened = false;
			// Clearing the last attempt time makes the next TryOpen due at once if the target is
			// used again.
			lastOpenAttempt = DateTime.MinValue;

		}

		public virtual void FinalClose()
		{ }


		public bool AsyncFlushOnClose
		{
			get
			{
				return asyncFlushOnClose;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of AsyncFlushOnClose since log target has already been evaluated."));
				}
				else
					asyncFlushOnClose = value;
			}
		}

	
		private void WriteAsyncEntry()
		{
			//loop
			while (true)
			{
				// queueSignal is a ManualResetEvent, so it stays signalled until Reset is called
				// and this wait does not block while entries keep arriving.
				queueSignal.WaitOne();
				if (stopRequested)   // stop async thread event
				{
					// The shutdown drain holds the queue lock for the whole loop, so producers
					// block until it finishes.
					lock (asyncBuffer)
					{
						if (asyncFlushOnClose)
						{
							LogEntry asynclogEntry = null;
							while ((asynclogEntry = asyncBuffer.Dequeue()) != null)
								CallTargetWrite(asynclogEntry);
						}
						else
						{
							asyncBuffer.Reset();
						}
					}
					return;
				}

				// Reset comes before the drain loop. A Set made by a producer during the drain
				// therefore leaves the event signalled and forces another pass, so no entry is
				// left waiting without a signal.
				queueSignal.Reset();
				// Leaving on stopRequested hands any remaining entries to the stop branch on the
				// next pass, which flushes or discards them according to asyncFlushOnClose.
				while (!stopRequested)
				{
					LogEntry asynclogEntry = null;
					lock (asyncBuffer)
					{
						// Only the dequeue is locked. The write runs outside the lock so producers
						// are not blocked by slow media.
						asynclogEntry = asyncBuffer.Dequeue();
					}
					if (asynclogEntry == null)
						break;
					CallTargetWrite(asynclogEntry);
				}
			}
		}



		/// <summary>
		/// Passes a log entry that reaches the target's level on to the target, asynchronously if <see cref="Async"/> is set.
		/// </summary>
		/// <param name="logEntry"></param>
		internal void ProcessLogEntry(LogEntry logEntry)
		{
			// Entries below the target level are ignored and do not set started. Only the first
			// accepted entry locks the configuration setters.
			if (logEntry.LevelValue >= level)
			{
				started = true;

				if (async)
				{
					CallTargetWriteAsync(logEntry);     // writes LogEntry to buffer
				}
				else
				{
					CallTargetWrite(logEntry);          // write log entry
				}
			}
		}


		public bool AsyncThrottle
		{
			get
			{
				return asyncThrottle;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of AsyncThrottle since log target has already been evaluated."));
				}
				else
					asyncThrottle = value;
			}
		}


		private void CallTargetWriteAsync(LogEntry logEntry)     // writes LogEntry to buffer
		{
			// The worker thread is created lazily by the first async entry and recreated after
			// Shutdown has cleared it.
			if (asyncThread == null)
			{
				stopRequested = false;
				queueSignal.Reset();
				asyncThread = new Thread(new ThreadStart(WriteAsyncEntry));
				asyncThread.Name = GetType().Name + StringTable.ReadString(3127) + System.Threading.Thread.CurrentThread.Name;
				asyncThread.Start();
			}

			if (asyncThrottle)
			{
				// Throttling makes the producing thread wait, checking every 50 ms, until the
				// worker has drained the queue below its threshold. Logging calls can block for as
				// long as the target is slow.
				bool full = false;
				lock (asyncBuffer)
				{
					asyncBuffer.Enqueue(logEntry);
					queueSignal.Set();    // allow async thread to run
					full = asyncBuffer.ShouldFlush();
				}
				while (full)
				{
					Thread.Sleep(50); // prevent queue from becoming too large
					lock (asyncBuffer)
					{
						full = asyncBuffer.ShouldFlush();
					}
				}
			}
			else // Allow async queue to overflow and discard the surplus
			{
				lock (asyncBuffer)
				{
					asyncBuffer.Enqueue(logEntry);
					// Without throttling the queue is cut back to its threshold right after the
					// enqueue, so surplus entries are lost instead of the caller waiting.
					asyncBuffer.TrimToThreshold();
					queueSignal.Set();    // allow async thread to run
				}
					
			}

		}
		


		private void CallTargetWrite(LogEntry logEntry)
		{
			if (useBuffer)
			{
				syncBuffer.Enqueue(logEntry);

				// The size check and the level check are independent. With both modes set, an
				// entry can trigger two flushes, and the second one finds the buffer empty and
				// writes nothing.
				if (ShouldFlushOnSize())
				{
					if (syncBuffer.ShouldFlush())
					{
						LogTargetBufferProcessing();
					}
				}
				if (ShouldFlushOnLevel())
				{
					if (logEntry.LevelValue >= bufferFlushLevel)
					{
						LogTargetBufferProcessing();
					}
					else
					{
						// When level flushing is on and the entry is below bufferFlushLevel, the
						// buffer is trimmed to its threshold. Older content may be discarded
						// before any flush happens.
						syncBuffer.TrimToThreshold();
					}
				}
			}
			else
				Write(logEntry);  // write without buffering

		}

		public bool KeepOpenAfterBufferFlush
		{
			get
			{
				return keepOpenAfterBufferFlush;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of KeepOpenAfterBufferFlush since log target has already been evaluated."));
				}
				else
					keepOpenAfterBufferFlush = value;
			}
		}

		private void LogTargetBufferProcessing()
		{
			LogEntry logEntry = null;

			while ((logEntry = syncBuffer.Dequeue()) != null)
			{
				Write(logEntry);
			}

			// When the target is not kept open, it is closed after every buffer flush. Because the
			// last attempt time is cleared, the next write reopens it immediately instead of
			// waiting for the reconnect interval.
			if (!keepOpenAfterBufferFlush)
			{
				Close();
				opened = false;

				lastOpenAttempt = DateTime.MinValue;
			}

		}

		/// <summary>
		/// Opens the target if needed and writes the log entry to it
		/// </summary>
		/// <param name="logEntry"></param>
		private void Write(LogEntry logEntry)
		{
			Exception e;
			// TryOpen returns false with no exception while the reconnect interval has not yet
			// elapsed. In that case the entry is dropped and no error is raised.
			if (TryOpen(out e))
			{
				try
				{
					WriteLogEntry(logEntry);
				}
				catch (Exception ex) // Something unexpected went wrong
				{
					// After a failed write, the open state is taken from IsOpen. The base IsOpen
					// always returns true, so the target stays marked open unless a derived class
					// reports otherwise.
					SetTargetOpened(IsOpen);
					logger.RaiseError(LogTargetException.Create(this, ex));
				}
			}
			else
			{
				if (e != null)
					logger.RaiseError(LogTargetException.Create(this, e)); 
			}
		}



		/// <summary>
		/// Sets the target opened state.
		/// </summary>
		/// <param name="opened"></param>
		private void SetTargetOpened(bool opened)
		{
			this.opened = opened;
		}

		/// <summary>
		/// Writes the log entry. Derived classes should fill out this function to
		/// write prepared log data / text to log target.
		/// </summary>
		/// <param name="le">LogEntry that contains the log data.</param>
		public virtual void WriteLogEntry(LogEntry le)
		{
		}



		/// <summary>
		/// Opens the target if it is not open and the reconnect interval has elapsed
		/// since the last attempt.
		/// </summary>
		/// <param name="exception">The exception thrown while opening, if any.</param>
		internal bool TryOpen(out Exception exception)
		{
			exception = null;
			if (!opened)  // If target not connected
			{
				if (IsReconnectDue())
				{
					try
					{
						// The binary and text writers are rebuilt on every successful open, both
						// over the same shared memoryStream. They pick up the TextEncoding and
						// TextPattern in effect at that moment.
						opened = Open();

						if (opened)
						{
							binaryWriter = new BinaryWriter(memoryStream);

							streamWriter
							= new StreamWriter(memoryStream, textEncoding == TextEncoding.Unicode ? Encoding.Unicode : Encoding.UTF8 );
							
							textFormatter.format = textPattern;
						}
							
					}
					catch (Exception e)
					{
						exception = e;
					}

					// The attempt time is recorded on both success and failure. A failed open is
					// therefore retried no sooner than the current reconnect interval.
					lastOpenAttempt = DateTime.Now;
				}
			}
			return (opened);
		}



		#region Reconnection

		/// <summary>
		/// When true, the target attempts to reopen after a failure of
		/// <see cref="Open()"/> or <see cref="WriteLogEntry(LogEntry)"/>.
		/// </summary>
		public bool Reconnect
		{
			get
			{
				return reconnect;
			}
			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of Reconnect since log target has already been evaluated."));
				}
				else
				{
					reconnect = value;
					// With Reconnect off, MaxReconnectTicks is used as the interval, so a failed
					// open is not retried for that long span. ReconnectInterval overwrites
					// currentReconnectInterval whether or not Reconnect is on, so setting it after
					// Reconnect = false undoes this.
					if (reconnect)
						currentReconnectInterval = reconnectInterval;
					else
						currentReconnectInterval = MaxReconnectTicks;
				}
			}
		}


		/// <summary>
		/// Checks whether the reconnect interval (in milliseconds) has elapsed since the last attempt to open the target.
		/// </summary>
		internal bool IsReconnectDue()
		{			
			// The interval is in milliseconds. For example, 5000 ms × 10,000 ticks per ms =
			// 50,000,000 ticks after the last attempt. MaxReconnectTicks × 10,000 still fits in a
			// long.
			return (DateTime.Now > lastOpenAttempt.AddTicks(currentReconnectInterval * TimeSpan.TicksPerMillisecond));
		}

		/// <summary>
		/// Gets or sets the reconnect interval in milliseconds. Only relevant if <see cref="LogTarget.Reconnect"/> is true.
		/// </summary>
		public long ReconnectInterval
		{
			get
			{
				return reconnectInterval;
			}

			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the value of ReconnectInterval since log target has already been evaluated."));
				}
				else
				{
					reconnectInterval = value;
					currentReconnectInterval = reconnectInterval;
				}
			}
		}
		#endregion


		/// <summary>
		/// Save the target settings to the given XmlNode.
		/// Override this method and call the base class if your target has custom properties not defined in LogTarget.
		/// </summary>
		/// <param name="targetNode">The node to save to.</param>
		public virtual void SaveSettings(XmlNode targetNode)
		{
			string typeName = null;
			Type type = GetType();
			// Types from this library's own assembly are saved by short name. Types from any other
			// assembly need the assembly-qualified name so they can be resolved on load.
			if (type.Assembly.Equals(typeof(LogFilter).Assembly))
				typeName = type.Name;
			else
				typeName = type.AssemblyQualifiedName;

			XmlSettings.AddXmlAttribute(targetNode, "type", typeName);
			XmlSettings.AddXmlAttribute(targetNode, "Async", async);
			XmlSettings.AddXmlAttribute(targetNode, "AsyncBufferMax", AsyncMaxBufferSize);
			XmlSettings.AddXmlAttribute(targetNode, "AsyncFlushOnClose", asyncFlushOnClose);
			XmlSettings.AddXmlAttribute(targetNode, "AsyncThrottle", asyncThrottle);

			XmlSettings.AddXmlAttribute(targetNode, "BufferFlushLevel", bufferFlushLevel);
			XmlSettings.AddXmlAttribute(targetNode, "BufferFlushMode", bufferFlushMode);
			XmlSettings.AddXmlAttribute(targetNode, "BufferMax", MaxBufferSize);
			XmlSettings.AddXmlAttribute(targetNode, "KeepOpenAfterBufferFlush", keepOpenAfterBufferFlush);
			XmlSettings.AddXmlAttribute(targetNode, "Level", level);

			XmlSettings.AddXmlAttribute(targetNode, "Reconnect", reconnect);		
			XmlSettings.AddXmlAttribute(targetNode, "ReconnectInterval", reconnectInterval);
			XmlSettings.AddXmlAttribute(targetNode, "UseBuffer", useBuffer);
			XmlSettings.AddXmlAttribute(targetNode, "Encoding", textEncoding); 
			XmlSettings.AddXmlAttribute(targetNode, "Pattern", textPattern);
		}

		/// <summary>
		/// Load the target settings from the given XmlNode.
		/// Override this method and call the base class if your target has custom properties not defined in LogTarget.
		/// </summary>
		/// <param name="targetNode">The node to load from.</param>
		public virtual void LoadSettings(XmlNode targetNode)
		{
			async = XmlSettings.GetXmlAttribute(targetNode, "Async", async);
			// The two buffer sizes are set through their properties, so loading after the target
			// has started raises an error for them. The other values are written straight to their
			// fields.
			AsyncMaxBufferSize = XmlSettings.GetXmlAttribute(targetNode, "AsyncBufferMax", AsyncMaxBufferSize);
			asyncFlushOnClose = XmlSettings.GetXmlAttribute(targetNode, "AsyncFlushOnClose", asyncFlushOnClose);
			asyncThrottle = XmlSettings.GetXmlAttribute(targetNode, "AsyncThrottle", asyncThrottle);

			bufferFlushLevel = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(targetNode, "BufferFlushLevel", bufferFlushLevel);
			bufferFlushMode = XmlSettings.GetXmlEnumAttribute<BufferFlushMode>(targetNode, "BufferFlushMode", bufferFlushMode);
			MaxBufferSize = XmlSettings.GetXmlAttribute(targetNode, "BufferMax", MaxBufferSize);
			keepOpenAfterBufferFlush = XmlSettings.GetXmlAttribute(targetNode, "KeepOpenAfterBufferFlush", keepOpenAfterBufferFlush);
			level = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(targetNode, "Level", level);

			reconnect = XmlSettings.GetXmlAttribute(targetNode, "Reconnect", reconnect);					
			reconnectInterval = XmlSettings.GetXmlAttribute(targetNode, "ReconnectInterval", reconnectInterval);
			currentReconnectInterval = reconnect ? reconnectInterval : MaxReconnectTicks;
			useBuffer = XmlSettings.GetXmlAttribute(targetNode, "UseBuffer", useBuffer);
			textEncoding = XmlSettings.GetXmlEnumAttribute<TextEncoding>(targetNode, "Encoding", textEncoding);
			textPattern = XmlSettings.GetXmlAttribute(targetNode, "Pattern", textPattern);
		}



		/// <summary>
		/// Constructor.
		/// </summary>
		public LogTarget()
		{
			InitBuffers();
		}


		private void InitBuffers()
		{
			syncBuffer.Label = GetType().Name + StringTable.ReadString(4683);
			asyncBuffer.Label = GetType().Name + StringTable.ReadString(4708);
		}


		/// <summary>
		/// Character encoding of text written to target.
		/// </summary>
		public TextEncoding TextEncoding
		{
			get
			{
				return textEncoding;
			}

			set
			{
				if (started)
				{
					logger.RaiseError(new Exception("can't change the encoding value since log target has already been evaluated."));
				}
				else
				{
						textEncoding = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the pattern used to format log entries as text.
		/// </summary>
		public string TextPattern
		{
			get
			{
				return textPattern;
			}

			set
			{
				textPattern = value;
			}
		}


		/// <summary>
		/// Writes the log entry in binary format onto the target's MemoryStream and returns that stream.
		/// </summary>
		/// <param name="le">The log entry to be formatted.</param>
		///
		public System.IO.MemoryStream FormatLogEntryAsBinary(LogEntry le)
		{
			// The shared stream is rewound, not cleared. Bytes from a longer earlier entry stay
			// beyond Position, so only Position marks the end of the current entry.
			memoryStream.Position = 0;
			le.WriteTo(binaryWriter);
			return memoryStream;
		}


		/// <summary>
		/// Formats the log entry in binary format, then writes it to the given stream.
		/// </summary>
		/// <param name="le"></param>
		/// <param name="s"></param>
		public void WriteLogEntryAsBinary(LogEntry le, Stream s)
		{
			FormatLogEntryAsBinary(le);
			// Writing Position bytes from GetBuffer excludes stale data left beyond the current
			// entry and avoids the copy that ToArray would make.
			s.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Position);

		}



		/// <summary>
		/// Formats the log entry as text using the target's text pattern.
		/// Used by targets that just need to send out the text.
		/// </summary>
		/// <param name="le">The log entry to be formatted.</param>
		public string FormatLogEntryAsText(LogEntry le)
		{
			return textFormatter.FormatEntry(le);
		}


		/// <summary>
		/// Log target writes the log entry in text format to the stream that was passed in.
		/// </summary>
		/// <param name="le"></param>
		/// <param name="s"></param>
		public void WriteLogEntryAsText(LogEntry le, Stream s)
		{
			memoryStream.Position = 0;

			String outputString = FormatLogEntryAsText(le);
			// The writer must be flushed so the encoded text actually reaches memoryStream before
			// Position is read.
			streamWriter.WriteLine(outputString);
			streamWriter.Flush();

			s.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Position);
		}




		// The options below are configured per-target
		internal const long MaxReconnectTicks = 3153600000000L;
		private const long DefaultReconnectInterval = 5000L;
		private const string DefaultTextPattern = "%level% %timestamp% %title%";

		internal LogEntryLevel level;
		internal Logger logger;

		internal bool useBuffer = false;
		internal bool async;
		internal bool stopRequested = false;
		internal bool started = false;
		private Thread asyncThread = null;
		internal bool opened = false; // if target already opened

		private TextEncoding textEncoding;
		private BinaryWriter binaryWriter;  // depends on memoryStream
		
		private StreamWriter streamWriter;

		internal LogEntryLevel bufferFlushLevel = LogEntryLevel.Error;

		internal LogBuffer syncBuffer = new LogBuffer();

		internal BufferFlushMode bufferFlushMode = BufferFlushMode.All;

		private LogBuffer asyncBuffer = new LogBuffer();

		internal ManualResetEvent queueSignal = new ManualResetEvent(false);       // controls when the async thread can extract from queue
		internal bool asyncFlushOnClose = true; ///< Flush asyncBuffer when target is shutdown

		internal bool asyncThrottle = true;

		internal bool keepOpenAfterBufferFlush = true;

		private bool reconnect = true;

		internal long currentReconnectInterval = DefaultReconnectInterval;

		/// <summary>
		/// keep track of last time an open was attempted.
		/// </summary>
		internal DateTime lastOpenAttempt = DateTime.MinValue;

		internal long reconnectInterval = DefaultReconnectInterval;

		private string textPattern = DefaultTextPattern;
		private MemoryStream memoryStream = new MemoryStream();

		internal LogEntryColumns textFormatter = new LogEntryColumns();
	}

}
