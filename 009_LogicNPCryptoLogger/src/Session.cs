/*
 * Provides a named logging session that turns messages, scalar values, collections, objects,
 * files, streams, images and scope markers into log entries and hands them to the owning Logger.
 * Nearly every public member follows one pattern. Shorter overloads fill in DefaultLevelValue or a
 * default title and forward to the fullest overload. That overload checks IsLoggingEnabled, builds
 * a LogEntry from a type tag and a data payload, and passes it to WriteEntry, which stamps the
 * session name, local time and calling thread id before calling Owner.WriteEntry. Failures while
 * building or writing an entry are mostly caught and written as Error-level LoggerError entries
 * through LogInternalError, so most calls report problems in the log instead of throwing. The
 * enabled flag and the two levels are shared state read on every call, and they can be saved to
 * and restored from an XML node.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Web;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
    /// <summary>
    /// Its only constructor is internal, so code outside this assembly gets sessions from the
    /// owning Logger. Every public member then logs under this session's name and filters against
    /// this session's and the owner's thresholds.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Logger that every entry is forwarded to. Its enabled flag and level act as a second,
        /// logger-wide filter inside IsLoggingEnabled.
        /// </summary>
        internal Logger Owner;

        /// <summary>
        /// Session name that WriteEntry copies onto each entry at write time, so renaming through
        /// Name affects only entries written afterwards.
        /// </summary>
        internal string LoggerName;

        /// <summary>
        /// Level given to entries by every overload that takes no explicit LogEntryLevel. It is a
        /// tag, not a filter, and it holds the enum's default value until DefaultLevel is set or
        /// ReadSettings loads it.
        /// </summary>
        internal LogEntryLevel DefaultLevelValue;
        /// <summary>
        /// Session threshold: IsLoggingEnabled rejects any level that compares below it. Like
        /// DefaultLevelValue, it starts at the enum's default value.
        /// </summary>
        internal LogEntryLevel LevelValue;

        /// <summary>
        /// Session-only master switch, on by default. While it is false, IsLoggingEnabled returns
        /// false for every level, whatever the owner's settings are.
        /// </summary>
        internal bool EnabledFlag = true;

        /// <summary>
        /// Stores only the name and the owner. Both levels keep their default values and the
        /// session starts enabled until properties or ReadSettings change them.
        /// </summary>
        internal Session(Logger loggeer, string sessionName)
        {
            LoggerName = sessionName;
            Owner = loggeer;
        }

        public Logger Logger
        {
            get
            {
                return Owner;
            }
        }

        public LogEntryLevel DefaultLevel
        {
            get
            {
                return DefaultLevelValue;
            }
            set
            {
                DefaultLevelValue = value;
            }
        }

        /// <summary>
        /// A new threshold applies to every later call, including LeaveProcess and LeaveThread for
        /// scopes that are already open, because those two methods check the level again when they
        /// write.
        /// </summary>
        public LogEntryLevel Level
        {
            get
            {
                return LevelValue;
            }
            set
            {
                LevelValue = value;
            }
        }

        /// <summary>
        /// The new name is used for entries written from now on. WriteSettings records it, but
        /// ReadSettings does not restore it.
        /// </summary>
        public string Name
        {
            get
            {
                return LoggerName;
            }
            set
            {
                LoggerName = value;
            }
        }

        public void LogTableData(string title, TableData td)
        {
            this.LogTableData(DefaultLevelValue, title, td);
        }

        /// <summary>
        /// A null table is replaced by LogEntryData.Empty, so the title is still logged. Here the
        /// enabled check sits inside the try, unlike most methods, but a filtered call returns just
        /// the same.
        /// </summary>
        public void LogTableData(LogEntryLevel level, string title, TableData td)
        {
            try
            {
                if (!this.IsLoggingEnabled(level)) return;

                LogEntry entry = new LogEntry(title, level, LogEntryType.Table, td != null ? td : LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogTableData(): " + ex.Message);
            }
        }

        /// <summary>
        /// Writes straight through WriteEntry at Error level with the LoggerError type and skips
        /// IsLoggingEnabled, so internal failures are recorded even when the session or its
        /// thresholds would reject Error. It has no try of its own: if Owner.WriteEntry throws
        /// here, the exception leaves the catch block that called this method.
        /// </summary>
        internal void LogInternalError(string message)
        {
            LogEntry entry = new LogEntry(message, LogEntryLevel.Error, LogEntryType.LoggerError, LogEntryData.Empty);
            this.WriteEntry(entry);
        }        

        public void LogMessage(string message)
        {
            this.LogMessage(DefaultLevelValue, message);
        }

        /// <summary>
        /// A call with only a string binds to LogMessage(string), not to this params overload,
        /// because C# prefers the overload that applies in its normal form. So LogMessage("{x}")
        /// logs the braces literally, and formatting happens only when arguments follow.
        /// </summary>
        public void LogMessage(string messageFormat, params object[] args)
        {
            this.LogMessage(DefaultLevelValue, messageFormat, args);
        }


        /// <summary>
        /// The level is checked before formatting, so a filtered call never pays for string.Format.
        /// A bad format string or a placeholder with no matching argument throws FormatException,
        /// which is logged as an internal error in place of the message. The inner call repeats the
        /// cheap check.
        /// </summary>
        public void LogMessage(LogEntryLevel level, string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogMessage(level, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogMessage(): " + ex.Message);
            }
        }

        /// <summary>
        /// The message becomes the entry's first LogEntry argument and the payload is always
        /// LogEntryData.Empty. A null message is passed on unchanged, without the string.Empty
        /// substitution that the scalar loggers apply to names.
        /// </summary>
        public void LogMessage(LogEntryLevel level, string message)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(message, level, LogEntryType.Message, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogMessage(): " + ex.Message);
            }
        }

        /// <summary>
        /// Every array overload forwards to LogEnumerable, so elements become list items through
        /// ToString. A call with no extra arguments passes an empty, non-null array and therefore
        /// logs an empty list, not the shared null-case list.
        /// </summary>
        public void LogArray(string title, params object[] objects)
        {
            this.LogEnumerable(DefaultLevelValue, title, objects);
        }

        public void LogArray(LogEntryLevel level, string title, params object[] objects)
        {
            this.LogEnumerable(level, title, objects);
        }

        /// <summary>
        /// Accepts any array, including value-type arrays such as int[], which do not convert to
        /// object[]. Their elements are boxed one by one as LogEnumerable enumerates them.
        /// </summary>
        public void LogArray(string title, Array objects)
        {
            LogEnumerable(DefaultLevelValue, title, objects);
        }

        public void LogArray(LogEntryLevel level, string title, Array objects)
        {
            this.LogEnumerable(level, title, objects);
        }

        /// <summary>
        /// ICollection is only enumerated. Count is never read, so the logged items are whatever
        /// the enumerator yields.
        /// </summary>
        public void LogCollection(string title, ICollection collection)
        {
            this.LogEnumerable(DefaultLevelValue, title, collection);
        }

        public void LogCollection(LogEntryLevel level, string title, ICollection collection)
        {
            this.LogEnumerable(level, title, collection);
        }

        public void LogEnumerable(string title, IEnumerable e)
        {
            this.LogEnumerable(DefaultLevelValue, title, e);
        }

        /// <summary>
        /// Builds a fresh ListData from each element's ToString result and keeps null elements as
        /// null items. For example, {1, null, "a"} yields the items "1", null, "a" in enumeration
        /// order. A null sequence is logged with the shared ListData.Instance instead. If the
        /// enumerator or an element's ToString throws, the whole entry is dropped and the failure
        /// becomes an internal error.
        /// </summary>
        public void LogEnumerable(LogEntryLevel level, string title, IEnumerable e)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                ListData listData = null;

                if (e != null)
                {
                    listData = new ListData();

                    foreach (Object obj in e)
                    {
                        listData.AddItem(obj != null ? obj.ToString() : null);
                    }
                }
                else
                    listData = ListData.Instance;

                LogEntry entry = new LogEntry(title, level, LogEntryType.List, listData);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogEnumerable(): " + ex.Message);
            }
        }

        /// <summary>
        /// Returns null when the level is filtered out. A using statement accepts a null resource
        /// and skips Dispose, so callers can write using (session.EnterMethod(...)) without
        /// checking the result.
        /// </summary>
        public IDisposable EnterMethod(string methodName)
        {
            return EnterMethod(DefaultLevelValue, methodName);
        }

        /// <summary>
        /// If constructing the MethodScope throws, the failure is logged as an internal error and
        /// null is returned, the same result as a filtered call.
        /// </summary>
        public IDisposable EnterMethod(LogEntryLevel level, string methodName)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                return new MethodScope(this, level, methodName);
            }
            catch (Exception ex)
            {
                this.LogInternalError("EnterMethod(): " + ex.Message);
            }

            return null;
        }

        public IDisposable EnterMethod(string methodNameFormat, params object[] args)
        {
            return this.EnterMethod(DefaultLevelValue, methodNameFormat, args);
        }

        /// <summary>
        /// Unlike the plain-name overload, a formatting failure still returns a scope, named with
        /// the exception message, so the caller always gets a disposable object here. An exception
        /// from that second MethodScope constructor is not caught.
        /// </summary>
        public IDisposable EnterMethod(LogEntryLevel level, string methodNameFormat, params object[] args)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                return new MethodScope(this, level, string.Format(methodNameFormat, args));
            }
            catch (Exception ex)
            {
                return new MethodScope(this, level, "EnterMethod() : " + ex.Message);
            }
        }

        public IDisposable EnterMethod(object instance, string methodName)
        {
            return EnterMethod(DefaultLevelValue, instance, methodName);
        }

        /// <summary>
        /// Prefixes the method name with the full name of the instance's runtime type and "::". For
        /// example, a StringBuilder instance and "Append" give "System.Text.StringBuilder::Append",
        /// and a null instance gives "null::Append". Because GetType is used, an instance of a
        /// derived class reports the derived class.
        /// </summary>
        public IDisposable EnterMethod(LogEntryLevel level, object instance, string methodName)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                methodName = (instance != null ? instance.GetType().FullName : "null") + "::" + methodName;
                return new MethodScope(this, level, methodName);
            }
            catch (Exception ex)
            {
                return new MethodScope(this, level, "EnterMethod() : " + ex.Message);
            }
        }

        public IDisposable EnterMethod(Type type, string methodName)
        {
            return EnterMethod(DefaultLevelValue, type, methodName);
        }

        /// <summary>
        /// Same naming rule as the instance overload, but the Type is supplied directly, so no
        /// instance is needed. A null type gives the "null::" prefix.
        /// </summary>
        public IDisposable EnterMethod(LogEntryLevel level, Type type, string methodName)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                methodName = (type != null ? type.FullName : "null") + "::" + methodName;
                return new MethodScope(this, level, methodName);
            }
            catch (Exception ex)
            {
                return new MethodScope(this, level, "EnterMethod() : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the LeaveMethod entry without consulting IsLoggingEnabled, whereas LeaveProcess
        /// and LeaveThread check again. A method scope therefore records its exit even if the
        /// thresholds were raised after the method was entered. The WriteEntry overload called here
        /// already catches its own failures.
        /// </summary>
        internal void LeaveMethod(string methodName, LogEntryLevel level)
        {
            try
            {
                this.WriteEntry(methodName, level, LogEntryType.LeaveMethod, LogEntryData.Empty);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LeaveMethod() : " + ex.Message);
            }
        }

        /// <summary>
        /// Gated on Fatal, not on the default level, so it is suppressed only when the thresholds
        /// reject Fatal itself. The entry carries an empty name and no data; only the ResetConsole
        /// type gives it meaning.
        /// </summary>
        public void ResetConsole()
        {
            if (!IsLoggingEnabled(LogEntryLevel.Fatal)) return;

            try
            {
                LogEntry entry = new LogEntry(string.Empty, LogEntryLevel.Fatal, LogEntryType.ResetConsole, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("ResetConsole(): " + ex.Message);
            }
        }

        public void LogInt(string name, int value)
        {
            this.LogInt(DefaultLevelValue, name, value);
        }
        /// <summary>
        /// A null name is replaced with string.Empty before the entry is built. Every scalar logger
        /// below repeats this, while LogBuffer, LogText, the assigned and properties loggers, and
        /// the file and stream loggers pass the name through unchanged.
        /// </summary>
        public void LogInt(LogEntryLevel level, string name, int value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Int, new IntEntryData(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogInt(): " + ex.Message);
            }
        }

        public void LogUInt(string name, uint value)
        {
            this.LogUInt(DefaultLevelValue, name, value);
        }
        /// <summary>
        /// Same steps as LogInt with a UIntEntry payload and the UInt type, so the value keeps its
        /// unsigned type. The scalar loggers that follow differ only in payload class and
        /// LogEntryType.
        /// </summary>
        public void LogUInt(LogEntryLevel level, string name, uint value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null)
                    name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.UInt, new UIntEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogUInt(): " + ex.Message);
            }
        }

        public void LogUShort(string name, ushort value)
        {
            this.LogUShort(DefaultLevelValue, name, value);
        }
        public void LogUShort(LogEntryLevel level, string name, ushort value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null)
                    name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.UShort, new UShortEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogUShort(): " + ex.Message);
            }
        }

        public void LogShort(string name, short value)
        {
            this.LogShort(DefaultLevelValue, name, value);
        }
        public void LogShort(LogEntryLevel level, string name, short value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Short, new ShortEntryData(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogShort(): " + ex.Message);
            }
        }

        public void LogULong(string name, ulong value)
        {
            this.LogULong(DefaultLevelValue, name, value);
        }
        public void LogULong(LogEntryLevel level, string name, ulong value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.ULong, new ULongEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogULong(): " + ex.Message);
            }
        }

        public void LogLong(string name, long value)
        {
            this.LogLong(DefaultLevelValue, name, value);
        }
        public void LogLong(LogEntryLevel level, string name, long value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Long, new LongEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogLong(): " + ex.Message);
            }
        }

        public void LogBool(string name, bool value)
        {
            this.LogBool(DefaultLevelValue, name, value);
        }
        public void LogBool(LogEntryLevel level, string name, bool value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null)
                    name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Bool, new BoolEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBool(): " + ex.Message);
            }
        }

        public void LogChar(string name, char value)
        {
            this.LogChar(DefaultLevelValue, name, value);
        }
        public void LogChar(LogEntryLevel level, string name, char value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Char, new CharEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogChar(): " + ex.Message);
            }
        }

        public void LogByte(string name, byte value)
        {
            this.LogByte(DefaultLevelValue, name, value);
        }
        public void LogByte(LogEntryLevel level, string name, byte value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Byte, new ByteEntryData(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogByte(): " + ex.Message);
            }
        }

        public void LogFloat(string name, float value)
        {
            this.LogFloat(DefaultLevelValue, name, value);
        }
        public void LogFloat(LogEntryLevel level, string name, float value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Float, new FloatEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogFloat(): " + ex.Message);
            }
        }

        public void LogDouble(string name, double value)
        {
            this.LogDouble(DefaultLevelValue, name, value);
        }
        public void LogDouble(LogEntryLevel level, string name, double value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Double, new DoubleEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogDouble(): " + ex.Message);
            }
        }

        public void LogDateTime(string name, DateTime value)
        {
            this.LogDateTime(DefaultLevelValue, name, value);
        }
        /// <summary>
        /// The value goes to DateTimeEntry with no conversion here, so its Kind stays as the caller
        /// supplied it. The entry's own timestamp, set later by WriteEntry, is always DateTime.Now.
        /// </summary>
        public void LogDateTime(LogEntryLevel level, string name, DateTime value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.Datetime, new DateTimeEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogDateTime(): " + ex.Message);
            }
        }

        public void LogBuffer(string name, byte[] value)
        {
            this.LogBuffer(DefaultLevelValue, name, value);
        }
        /// <summary>
        /// The byte array goes to BytesEntry as given, and the name is not normalized. Any
        /// exception that BytesEntry throws for the array is logged as an internal error.
        /// </summary>
        public void LogBuffer(LogEntryLevel level, string name, byte[] value)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(name, level, LogEntryType.Buffer, new BytesEntry(value));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBuffer(): " + ex.Message);
            }
        }

        /// <summary>
        /// The file path serves both as the entry name and as the source to read.
        /// </summary>
        public void LogBufferFromFile(string fileName)
        {
            this.LogBufferFromFile(DefaultLevelValue, fileName, fileName);
        }

        public void LogBufferFromFile(LogEntryLevel level, string fileName)
        {
            this.LogBufferFromFile(level, fileName, fileName);
        }

        public void LogBufferFromFile(string name, string fileName)
        {
            this.LogBufferFromFile(DefaultLevelValue, name, fileName);
        }
        /// <summary>
        /// Delegates to LogFileEntry with the Buffer type. If the file cannot be opened, for
        /// example because it does not exist, the FileStream constructor throws, and that exception
        /// is logged here as an internal error instead of a buffer entry.
        /// </summary>
        public void LogBufferFromFile(LogEntryLevel level, string name, string fileName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogFileEntry(level, name, fileName, LogEntryType.Buffer);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBufferFromFile(): " + ex.Message);
            }
        }

        public void LogBufferFromStream(string name, Stream stream)
        {
            this.LogBufferFromStream(DefaultLevelValue, name, stream);
        }
        public void LogBufferFromStream(LogEntryLevel level, string name, Stream stream)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogStreamEntry(level, name, stream, LogEntryType.Buffer);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBufferFromStream(): " + ex.Message);
            }
        }

        /// <summary>
        /// Shared by the buffer, bitmap, icon and text file loggers, which differ only in
        /// entryType. A null or empty path writes an entry with no data. Otherwise the file is
        /// opened read-only with the constructor's default sharing, which lets others read but not
        /// write while it is open, and the BytesEntry is built from the open FileStream. The stream
        /// closes when the using block ends, after WriteEntry returns. There is no try here, so
        /// errors reach the caller's catch.
        /// </summary>
        internal void LogFileEntry(LogEntryLevel level, string name, string fileName, LogEntryType entryType)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    BytesEntry bufferData = new BytesEntry(file);
                    LogEntry entry = new LogEntry(name, level, entryType, bufferData);
                    this.WriteEntry(entry);
                }
            }
            else
            {
                LogEntry entry = new LogEntry(name, level, entryType, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
        }

        /// <summary>
        /// A null stream maps to BytesEntry.Empty. The stream is neither disposed nor repositioned
        /// here, so the caller keeps ownership of it and must close it.
        /// </summary>
        internal void LogStreamEntry(LogEntryLevel level, string name, Stream stream, LogEntryType entryType)
        {
            BytesEntry bufferData = stream != null ? new BytesEntry(stream) : BytesEntry.Empty;
            LogEntry entry = new LogEntry(name, level, entryType, bufferData);
            this.WriteEntry(entry);
        }

        public void LogString(string name, string str)
        {
            this.LogString(DefaultLevelValue, name, str);
        }
        /// <summary>
        /// Uses LabeledStringEntryData with the String type, whereas LogText uses StringEntryData
        /// with the Text type. The string content may be null and is passed on unchanged.
        /// </summary>
        public void LogString(LogEntryLevel level, string name, string str)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                if (name == null) name = string.Empty;
                LogEntry entry = new LogEntry(name, level, LogEntryType.String, new LabeledStringEntryData(str));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogString(): " + ex.Message);
            }
        }

        /// <summary>
        /// With no name given, the process scope is named after Owner.resolvedAppName.
        /// </summary>
        public IDisposable EnterProcess()
        {
            return EnterProcess(DefaultLevelValue, Owner.resolvedAppName);
        }
        public IDisposable EnterProcess(string processName)
        {
            return EnterProcess(DefaultLevelValue, processName);
        }

        public IDisposable EnterProcess(LogEntryLevel level)
        {
            return EnterProcess(level, Owner.resolvedAppName);
        }

        /// <summary>
        /// Returns null both when the level is filtered out and when the ProcessScope constructor
        /// throws. The latter case is also logged as an internal error.
        /// </summary>
        public IDisposable EnterProcess(LogEntryLevel level, string processName)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                return new ProcessScope(this, level, processName);
            }
            catch (Exception ex)
            {
                this.LogInternalError("EnterProcess(): " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Formatting has its own try, so a bad format yields a scope named with the error text.
        /// The ProcessScope is created outside any try, so an exception from its constructor
        /// reaches the caller, unlike in the plain-name overload, which returns null.
        /// </summary>
        public IDisposable EnterProcess(LogEntryLevel level, string processNameFormat, params object[] args)
        {
            if (!IsLoggingEnabled(level)) return null;

            string processName = null;

            try
            {
                processName = string.Format(processNameFormat, args);
            }
            catch (Exception ex)
            {
                processName = "EnterProcess(): " + ex.Message;
            }

            return new ProcessScope(this, level, processName);
        }

        /// <summary>
        /// A call with only a string binds to EnterProcess(string), because the normal form wins
        /// over the params form. In that case braces in the name are kept literally and nothing is
        /// formatted.
        /// </summary>
        public IDisposable EnterProcess(string processNameFormat, params object[] args)
        {
            return this.EnterProcess(DefaultLevelValue, processNameFormat, args);
        }

        /// <summary>
        /// Checks the level again, so a leave entry is dropped if the thresholds were raised after
        /// the process scope opened.
        /// </summary>
        internal void LeaveProcess(LogEntryLevel level, string processName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(processName, level, LogEntryType.LeaveProcess, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LeaveProcess() : " + ex.Message);
            }
        }

        public IDisposable EnterThread(string threadName)
        {
            return EnterThread(DefaultLevelValue, threadName);
        }

        /// <summary>
        /// Same contract as EnterProcess: null when filtered, and null plus an internal error when
        /// the ThreadScope constructor throws. The name is a label for the scope only; this method
        /// neither renames nor inspects the current thread.
        /// </summary>
        public IDisposable EnterThread(LogEntryLevel level, string threadName)
        {
            if (!IsLoggingEnabled(level)) return null;

            try
            {
                return new ThreadScope(this, level, threadName);
            }
            catch (Exception ex)
            {
                this.LogInternalError("EnterThread(): " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// A bad format yields a scope named "EnterThread(): " plus the exception message. The
        /// ThreadScope is built outside the try, so its constructor's exceptions are not caught
        /// here.
        /// </summary>
        public IDisposable EnterThread(LogEntryLevel level, string threadNameFormat, params object[] args)
        {
            if (!IsLoggingEnabled(level)) return null;

            string threadName = null;

            try
            {
                threadName = string.Format(threadNameFormat, args);
            }
            catch (Exception ex)
            {
                threadName = "EnterThread(): " + ex.Message;
            }

            return new ThreadScope(this, level, threadName);
        }

        public IDisposable EnterThread(string threadNameFormat, params object[] args)
        {
            return this.EnterThread(DefaultLevelValue, threadNameFormat, args);
        }

        /// <summary>
        /// Like LeaveProcess, it checks the level again when writing the leave entry, so a
        /// threshold raised inside the scope suppresses it.
        /// </summary>
        internal void LeaveThread(LogEntryLevel level, string threadName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(threadName, level, LogEntryType.LeaveThread, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LeaveThread() : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes only when the condition is false, always at Error level whatever DefaultLevel is.
        /// A true condition returns before any other check, so a passing assertion costs little
        /// beyond the call.
        /// </summary>
        public void LogAssert(bool condition, string message)
        {
            if (condition || !this.IsLoggingEnabled(LogEntryLevel.Error))
                return;

            try
            {
                LogEntry entry = new LogEntry(message, LogEntryLevel.Error, LogEntryType.Assert, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogAssert(): " + ex.Message);
            }
        }

        /// <summary>
        /// The condition is tested before string.Format, so the arguments are formatted only for a
        /// failing assertion.
        /// </summary>
        public void LogAssert(bool condition, string messageFormat, params object[] args)
        {
            if (condition || !this.IsLoggingEnabled(LogEntryLevel.Error))
                return;

            try
            {
                LogEntry entry = new LogEntry(string.Format(messageFormat, args), LogEntryLevel.Error, LogEntryType.Assert, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogAssert(): " + ex.Message);
            }
        }

        public void LogAssigned(object instance, string instanceName)
        {
            this.LogAssigned(this.DefaultLevelValue, instance, instanceName);
        }
        /// <summary>
        /// Records only whether instance is non-null, as a BoolEntry; the object itself is not
        /// inspected. For example, LogAssigned(null, "conn") writes an Assigned entry named "conn"
        /// carrying false.
        /// </summary>
        public void LogAssigned(LogEntryLevel level, object instance, string instanceName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(instanceName, level, LogEntryType.Assigned, new BoolEntry(instance != null ? true : false));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogAssigned(): " + ex.Message);
            }
        }

        public void LogAssigned(object instance, string instanceNameFormat, params object[] args)
        {
            this.LogAssigned(this.DefaultLevelValue, instance, instanceNameFormat, args);
        }

        public void LogAssigned(LogEntryLevel level, object instance, string instanceNameFormat, params object[] args)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(string.Format(instanceNameFormat, args), level, LogEntryType.Assigned, new BoolEntry(instance != null ? true : false));
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogAssigned(): " + ex.Message);
            }
        }

        public void LogConditional(bool condition, string message)
        {
            this.LogConditional(this.DefaultLevelValue, condition, message);
        }
        public void LogConditional(bool condition, string messageFormat, params object[] args)
        {
            this.LogConditional(this.DefaultLevelValue, condition, messageFormat, args);
        }
        /// <summary>
        /// The opposite gate to LogAssert: writes only when the condition is true, at the given
        /// level. Formatting happens after the gate, and then the string overload repeats both
        /// checks.
        /// </summary>
        public void LogConditional(LogEntryLevel level, bool condition, string messageFormat, params object[] args)
        {
            if (!condition || !IsLoggingEnabled(level)) return;

            try
            {
                this.LogConditional(level, condition, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogConditional(): " + ex.Message);
            }
        }

        public void LogConditional(LogEntryLevel level, bool condition, string message)
        {
            if (!condition || !IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(message, level, LogEntryType.Conditional, LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogConditional(): " + ex.Message);
            }
        }

        public void LogBitmap(string title, Bitmap img)
        {
            this.LogBitmap(DefaultLevelValue, title, img);
        }
        /// <summary>
        /// Re-encodes the bitmap into a MemoryStream and logs those bytes. A null bitmap logs
        /// BytesEntry.Empty instead. Any failure while encoding, such as a disposed image, is
        /// logged as an internal error.
        /// </summary>
        public void LogBitmap(LogEntryLevel level, string title, Bitmap img)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                BytesEntry bufferData = null;

                if (img != null)
                {
                    MemoryStream ms = new MemoryStream();
                    ImageFormat imageFormat = img.RawFormat;
                    // Despite its name, this flag starts true and is cleared when an installed
                    // encoder's FormatID matches the image's RawFormat Guid. It stays true only
                    // when no encoder matches. For example, a Bitmap loaded from a PNG file has
                    // RawFormat Png, finds the PNG encoder, and is saved as PNG.
                    bool isEncoderFound = true;
                    foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
                    {
                        if (info.FormatID.Equals(imageFormat.Guid))
                        {
                            isEncoderFound = false;
                            break;
                        }
                    }

                    // Without this switch to Bmp, Save would be asked for a format that has no
                    // encoder, and the bitmap would end as an internal error instead of an entry.
                    if (isEncoderFound)
                        imageFormat = ImageFormat.Bmp;
                    img.Save(ms, imageFormat);
                    bufferData = new BytesEntry(ms);
                }
                else
                    bufferData = BytesEntry.Empty;

                LogEntry entry = new LogEntry(title, level, LogEntryType.Bitmap, bufferData);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBitmap(): " + ex.Message);
            }
        }

        public void LogBitmapFromFile(string fileName)
        {
            this.LogBitmapFromFile(DefaultLevelValue, fileName, fileName);
        }

        public void LogBitmapFromFile(LogEntryLevel level, string fileName)
        {
            this.LogBitmapFromFile(level, fileName, fileName);
        }

        public void LogBitmapFromFile(string name, string fileName)
        {
            this.LogBitmapFromFile(DefaultLevelValue, name, fileName);
        }
        /// <summary>
        /// The file's bytes are logged as they are, without decoding, unlike LogBitmap, which
        /// re-encodes an in-memory image. Nothing here checks that the file holds an image.
        /// </summary>
        public void LogBitmapFromFile(LogEntryLevel level, string name, string fileName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogFileEntry(level, name, fileName, LogEntryType.Bitmap);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBitmapFromFile(): " + ex.Message);
            }
        }

        public void LogBitmapFromStream(string name, Stream stream)
        {
            this.LogBitmapFromStream(DefaultLevelValue, name, stream);
        }
        public void LogBitmapFromStream(LogEntryLevel level, string name, Stream stream)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogStreamEntry(level, name, stream, LogEntryType.Bitmap);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogBitmapFromStream(): " + ex.Message);
            }
        }

        public void LogIcon(string title, Icon icon)
        {
            this.LogIcon(DefaultLevelValue, title, icon);
        }
        /// <summary>
        /// Icon.Save writes the icon in .ico form into the MemoryStream, which BytesEntry then
        /// wraps. A null icon logs BytesEntry.Empty.
        /// </summary>
        public void LogIcon(LogEntryLevel level, string title, Icon icon)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                BytesEntry bufferData = null;
                if (icon != null)
                {
                    MemoryStream ms = new MemoryStream();
                    icon.Save(ms);
                    bufferData = new BytesEntry(ms);
                }
                else
                    bufferData = BytesEntry.Empty;

                LogEntry entry = new LogEntry(title, level, LogEntryType.Icon, bufferData);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogIcon(): " + ex.Message);
            }
        }

        public void LogIconFromFile(string fileName)
        {
            this.LogIconFromFile(DefaultLevelValue, fileName, fileName);
        }

        public void LogIconFromFile(LogEntryLevel level, string fileName)
        {
            this.LogIconFromFile(level, fileName, fileName);
        }

        public void LogIconFromFile(string name, string fileName)
        {
            this.LogIconFromFile(DefaultLevelValue, name, fileName);
        }

        /// <summary>
        /// Reads the file's raw bytes through LogFileEntry with the Icon type. Nothing checks that
        /// the file is really an icon.
        /// </summary>
        public void LogIconFromFile(LogEntryLevel level, string name, string fileName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogFileEntry(level, name, fileName, LogEntryType.Icon);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogIconFromFile(): " + ex.Message);
            }
        }

        public void LogIconFromStream(string name, Stream stream)
        {
            this.LogIconFromStream(DefaultLevelValue, name, stream);
        }

        public void LogIconFromStream(LogEntryLevel level, string name, Stream stream)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogStreamEntry(level, name, stream, LogEntryType.Icon);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogIconFromStream(): " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the exception's Message as the entry title; a null exception gives a null title. No
        /// level check is needed here because the two-argument overload applies its fixed Error
        /// gate.
        /// </summary>
        public void LogException(Exception ex)
        {
            try
            {
                this.LogException(ex != null ? ex.Message : null, ex);
            }
            catch (Exception ex2)
            {
                this.LogInternalError("LogException(): " + ex2.Message);
            }
        }

        /// <summary>
        /// Always logs at Error level and ignores DefaultLevel. The body is ex.ToString(), which
        /// includes the exception type, message, stack trace and inner exceptions. A null exception
        /// logs a fixed placeholder text instead.
        /// </summary>
        public void LogException(string title, Exception ex)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Error)) return;

            try
            {
                string exceptionText = (ex != null) ? ex.ToString() : "No exception object available.";
                StringEntryData stringData = new StringEntryData(exceptionText);
                LogEntry entry = new LogEntry(title, LogEntryLevel.Error, LogEntryType.Exception, stringData);
                this.WriteEntry(entry);
            }
            catch (Exception ex2)
            {
                this.LogInternalError("LogException(): " + ex2.Message);
            }
        }

        /// <summary>
        /// The single-argument level shortcuts rely on the check inside LogMessage. Their format
        /// variants check the level first, so a filtered call skips string.Format, and a format
        /// error is reported under the shortcut's own name.
        /// </summary>
        public void LogDebug(string message)
        {
            LogMessage(LogEntryLevel.Debug, message);
        }
        public void LogDebug(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Debug)) return;

            try
            {
                LogMessage(LogEntryLevel.Debug, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogDebug(): " + ex.Message);
            }
        }

        public void LogDetailed(string message)
        {
            LogMessage(LogEntryLevel.Detailed, message);
        }
        public void LogDetailed(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Detailed)) return;

            try
            {
                LogMessage(LogEntryLevel.Detailed, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogDetailed(): " + ex.Message);
            }
        }

        public void LogNormal(string message)
        {
            LogMessage(LogEntryLevel.Normal, message);
        }
        public void LogNormal(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Normal)) return;

            try
            {
                LogMessage(LogEntryLevel.Normal, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogNormal(): " + ex.Message);
            }
        }

        public void LogWarning(string message)
        {
            LogMessage(LogEntryLevel.Warning, message);
        }
        public void LogWarning(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Warning)) return;

            try
            {
                LogMessage(LogEntryLevel.Warning, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogWarning(): " + ex.Message);
            }
        }

        public void LogError(string message)
        {
            LogMessage(LogEntryLevel.Error, message);
        }
        public void LogError(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Error)) return;

            try
            {
                LogMessage(LogEntryLevel.Error, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogError(): " + ex.Message);
            }
        }

        public void LogFatal(string message)
        {
            LogMessage(LogEntryLevel.Fatal, message);
        }
        public void LogFatal(string messageFormat, params object[] args)
        {
            if (!IsLoggingEnabled(LogEntryLevel.Fatal)) return;

            try
            {
                LogMessage(LogEntryLevel.Fatal, string.Format(messageFormat, args));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogFatal(): " + ex.Message);
            }
        }

        public void LogSeparator()
        {
            this.LogSeparator(DefaultLevelValue);
        }

        /// <summary>
        /// Writes an entry with an empty name and EmptyEntryData.Instance as payload; only the
        /// Separator type carries meaning.
        /// </summary>
        public void LogSeparator(LogEntryLevel level)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(string.Empty, level, LogEntryType.Separator, EmptyEntryData.Instance);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogSeparator(): " + ex.Message);
            }
        }

        public void LogPropertiesData(string name, PropertiesData properties)
        {
            this.LogPropertiesData(DefaultLevelValue, name, properties);
        }
        /// <summary>
        /// A null PropertiesData is replaced by LogEntryData.Empty, so the name is still logged
        /// with no properties.
        /// </summary>
        public void LogPropertiesData(LogEntryLevel level, string name, PropertiesData properties)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(name, level, LogEntryType.Properties, properties != null ? properties : LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogPropertiesData(): " + ex.Message);
            }
        }

        public void LogCurrentAppDomain()
        {
            this.LogCurrentAppDomain(DefaultLevelValue);
        }

        public void LogCurrentAppDomain(string name)
        {
            this.LogAppDomain(DefaultLevelValue, name, AppDomain.CurrentDomain);
        }

        /// <summary>
        /// The try guards the reads of AppDomain.CurrentDomain and FriendlyName. The entry title is
        /// the domain's FriendlyName. LogAppDomain catches its own exceptions.
        /// </summary>
        public void LogCurrentAppDomain(LogEntryLevel level)
        {
            try
            {
                AppDomain appDomain = AppDomain.CurrentDomain;
                this.LogAppDomain(level, appDomain.FriendlyName, appDomain);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogCurrentAppDomain(): " + ex.Message);
            }
        }

        public void LogCurrentAppDomain(LogEntryLevel level, string name)
        {
            this.LogAppDomain(level, name, AppDomain.CurrentDomain);
        }

        public void LogAppDomain(string name, AppDomain domain)
        {
            this.LogAppDomain(DefaultLevelValue, name, domain);
        }


        /// <summary>
        /// Builds two categories in order, Application Domain and then Setup Information, from the
        /// domain and its SetupInformation. Setup values such as CachePath or PrivateBinPath may be
        /// null and are added as they are. A null domain logs the shared PropertiesData.Instance.
        /// </summary>
        public void LogAppDomain(LogEntryLevel level, string name, AppDomain domain)
        {
            if (!IsLoggingEnabled(level)) return;

            // Unlike the other methods, the bare catch below discards every exception with no
            // internal-error entry, so a failure here leaves nothing in the log.
            try
            {
                PropertiesData properties;

                if (domain != null)
                {

                    properties = new PropertiesData();
                    properties.StartCategory("Application Domain");
                    properties.AddProperty("Name", domain.FriendlyName);
                    properties.AddProperty("Base Directory", domain.BaseDirectory);
                    properties.AddProperty("Id", domain.Id.ToString());

                    properties.StartCategory("Setup Information");
                    AppDomainSetup setup = domain.SetupInformation;
                    properties.AddProperty("Application Name", setup.ApplicationName);
                    properties.AddProperty("Application Base", setup.ApplicationBase);
                    properties.AddProperty("Cache Path", setup.CachePath);
                    properties.AddProperty("Configuration File", setup.ConfigurationFile);
                    properties.AddProperty("Private Bin Path", setup.PrivateBinPath);
                }
                else
                    properties = PropertiesData.Instance;

                LogEntry entry = new LogEntry(name, level, LogEntryType.Properties, properties);
                this.WriteEntry(entry);
            }
            catch
            {
            }
        }

        public void LogListData(string name, ListData listData)
        {
            this.LogListData(DefaultLevelValue, name, listData);
        }

        /// <summary>
        /// A null ListData becomes LogEntryData.Empty. LogEnumerable instead uses ListData.Instance
        /// for a null sequence, so the two null cases produce different payload objects.
        /// </summary>
        public void LogListData(LogEntryLevel level, string name, ListData listData)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogEntry entry = new LogEntry(name, level, LogEntryType.List, (listData != null) ? listData : LogEntryData.Empty);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogListData(): " + ex.Message);
            }
        }

        public void LogList(string name, IEnumerable list)
        {
            this.LogEnumerable(DefaultLevelValue, name, list);
        }
        public void LogList(LogEntryLevel level, string name, IEnumerable list)
        {
            this.LogEnumerable(level, name, list);
        }

        /// <summary>
        /// Builds the LogEntry and writes it, catching any failure and logging it with the
        /// "PrivateLog() : " prefix. Callers that use this overload therefore see exceptions only
        /// if LogInternalError itself throws.
        /// </summary>
        internal void WriteEntry(string name, LogEntryLevel level, LogEntryType type, LogEntryData data)
        {
            try
            {
                LogEntry entry = new LogEntry(name, level, type, data);
                this.WriteEntry(entry);
            }
            catch (Exception ex)
            {
                this.LogInternalError("PrivateLog() : " + ex.Message);
            }
        }

        /// <summary>
        /// Every entry reaches the owner through here. It overwrites the session name, timestamp
        /// and thread id just before forwarding. The timestamp is therefore local DateTime.Now at
        /// write time, and the thread id is the calling thread's, even when the entry describes
        /// another thread, as in LogThread. No filtering happens here; LogInternalError and
        /// LeaveMethod call it without any level check.
        /// </summary>
        internal void WriteEntry(LogEntry entry)
        {
            entry.SessionNameValue = this.LoggerName;
            entry.TimeStampValue = DateTime.Now;
            entry.ThreadIdValue = Thread.CurrentThread.ManagedThreadId;
            Owner.WriteEntry(entry);
        }

        public bool Enabled
        {
            get
            {
                return EnabledFlag;
            }
            set
            {
                EnabledFlag = value;
            }
        }

        /// <summary>
        /// Reports whether a call at DefaultLevelValue would be written. Callers can use it to skip
        /// costly argument preparation before using the default-level overloads.
        /// </summary>
        public bool IsLoggingEnabled()
        {
            return this.IsLoggingEnabled(DefaultLevelValue);
        }

        /// <summary>
        /// An entry passes only when this session is enabled, Owner.enabled is true, and the level
        /// compares at or above both LevelValue and Owner.level. The higher of the two thresholds
        /// decides: a level that lies between them is rejected even though the lower threshold
        /// alone would accept it.
        /// </summary>
        public bool IsLoggingEnabled(LogEntryLevel level)
        {
            if (this.EnabledFlag)
            {
                return this.Owner.enabled ? level >= LevelValue && level >= Owner.level : false;
            }
            else
                return false;
        }


        public void LogStackTrace(string title, StackTrace stackTrace)
        {
            this.LogStackTrace(DefaultLevelValue, title, stackTrace);
        }
        /// <summary>
        /// The trace is logged as Text using the StackTrace's ToString output. A null trace logs a
        /// fixed placeholder text.
        /// </summary>
        public void LogStackTrace(LogEntryLevel level, string title, StackTrace stackTrace)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.WriteEntry(title, level, LogEntryType.Text, new StringEntryData(stackTrace != null ? stackTrace.ToString() : "StackTrace is not available."));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogStackTrace(): " + ex.Message);
            }
        }

        public void LogCurrentStackTrace()
        {
            LogCurrentStackTrace(DefaultLevelValue, "Current Stack Trace");
        }

        public void LogCurrentStackTrace(string title)
        {
            this.LogCurrentStackTrace(DefaultLevelValue, title);
        }

        public void LogCurrentStackTrace(LogEntryLevel level)
        {
            LogCurrentStackTrace(level, "Current Stack Trace");
        }
        public void LogCurrentStackTrace(LogEntryLevel level, string title)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                // Skipping one frame drops this method's own frame, and true requests file and
                // line information where debug symbols allow it. Frames of the shorter overloads
                // that forwarded here are not skipped and can appear at the top of the trace.
                StackTrace stackTrace = new StackTrace(1, true);
                LogStackTrace(level, title, stackTrace);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogCurrentStackTrace(): " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a readable label from the thread's name and ManagedThreadId. For example, a
        /// thread named "Worker" with id 7 gives "Worker , ID : 7", and an unnamed thread with id 7
        /// gives "Managed Thread ID : 7". A null thread, or an exception while reading, yields a
        /// fixed text.
        /// </summary>
        internal string GetThreadName(Thread thread)
        {
            if (thread == null) return "thread is not available";

            try
            {
                string info = thread.Name;
                string managedThreadId = thread.ManagedThreadId.ToString();
                if (string.IsNullOrEmpty(info))
                    info = "Managed Thread ID : " + managedThreadId;
                else
                    info = info + " , ID : " + managedThreadId;
                return info;
            }
            catch
            {
                return "thread is not available";
            }
        }

        public void LogThread(Thread thread)
        {
            this.LogThread(DefaultLevelValue, thread);
        }
        /// <summary>
        /// The entry title comes from GetThreadName, so a call without a title still identifies the
        /// thread.
        /// </summary>
        public void LogThread(LogEntryLevel level, Thread thread)
        {
            this.LogThread(level, GetThreadName(thread), thread);
        }

        public void LogThread(string title, Thread thread)
        {
            this.LogThread(DefaultLevelValue, title, thread);
        }
        /// <summary>
        /// Captures the thread's state as properties under a Thread Information category, read at
        /// the moment of the call. A null thread logs PropertiesData.Instance. Any exception from
        /// reading these properties is logged as an internal error instead of the entry.
        /// </summary>
        public void LogThread(LogEntryLevel level, string title, Thread thread)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                PropertiesData properties = null;

                if (thread != null)
                {
                    properties = new PropertiesData();

                    properties.StartCategory("Thread Information");
                    // Name is null for a thread that was never named and is added as null here,
                    // unlike GetThreadName, which substitutes the id.
                    properties.AddProperty("Name", thread.Name);
                    properties.AddProperty("Thread State", thread.ThreadState.ToString());
                    properties.AddProperty("Apartment State", thread.ApartmentState.ToString());
                    properties.AddProperty("Is Alive", thread.IsAlive.ToString());
                    if (thread.IsAlive)
                    {
                        // use thread.Priority property only if thread is 'alive', otherwise exception is thrown.
                        properties.AddProperty("Priority", thread.Priority.ToString());
                        // IsBackground also throws on a thread that is no longer alive, which is
                        // why it shares the alive check.
                        properties.AddProperty("Is Background", thread.IsBackground.ToString());
                    }
                    properties.AddProperty("Is ThreadPool Thread", thread.IsThreadPoolThread.ToString());
                }
                else
                    properties = PropertiesData.Instance;

                this.WriteEntry(title, level, LogEntryType.Properties, properties);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogThread(): " + ex.Message);
            }
        }

        public void LogCurrentThread()
        {
            this.LogCurrentThread(DefaultLevelValue);
        }

        public void LogCurrentThread(string title)
        {
            this.LogCurrentThread(DefaultLevelValue, title);
        }

        /// <summary>
        /// The title embeds GetThreadName. For example, an unnamed thread with id 1 gives "Current
        /// Thread : Managed Thread ID : 1".
        /// </summary>
        public void LogCurrentThread(LogEntryLevel level)
        {
            Thread currentThread = Thread.CurrentThread;
            this.LogThread(level, "Current Thread : " + GetThreadName(currentThread), currentThread);
        }

        public void LogCurrentThread(LogEntryLevel level, string title)
        {
            this.LogThread(level, title, Thread.CurrentThread);
        }

        public void LogHashTable(string title, Hashtable ht)
        {
            this.LogDictionary(DefaultLevelValue, title, ht);
        }
        /// <summary>
        /// Hashtable implements IDictionary, so this simply forwards to LogDictionary.
        /// </summary>
        public void LogHashTable(LogEntryLevel level, string title, Hashtable ht)
        {
            LogDictionary(level, title, ht);
        }

        public void LogDictionary(string title, IDictionary dictionary)
        {
            this.LogDictionary(DefaultLevelValue, title, dictionary);
        }
        /// <summary>
        /// Each key and value becomes one property under the Instance Members category, both
        /// converted with ToString, with a null value kept as null. For example, {"a": 1, "b":
        /// null} gives a = "1" and b = null. Properties follow the dictionary's enumeration order,
        /// which for a Hashtable is not insertion order. A throwing ToString drops the entry and is
        /// logged as an internal error.
        /// </summary>
        public void LogDictionary(LogEntryLevel level, string title, IDictionary dictionary)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                PropertiesData properties;

                if (dictionary != null)
                {
                    properties = new PropertiesData();
                    properties.StartCategory("Instance Members");

                    foreach (DictionaryEntry member in dictionary)
                    {
                        properties.AddProperty(member.Key.ToString(), member.Value != null ? member.Value.ToString() : null);
                    }
                }
                else
                    properties = PropertiesData.Instance;

                this.WriteEntry(title, level, LogEntryType.Properties, properties);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogDictionary(): " + ex.Message);
            }
        }

        public void LogObject(string title, object instance)
        {
            this.LogObject(DefaultLevelValue, title, instance, false);
        }
        public void LogObject(LogEntryLevel level, string title, object instance)
        {
            this.LogObject(level, title, instance, false);
        }

        public void LogObject(string title, object instance, bool includeNonPublicMembers)
        {
            this.LogObject(DefaultLevelValue, title, instance, includeNonPublicMembers);
        }
        /// <summary>
        /// Public instance members by default; passing true adds NonPublic. The Static flag is
        /// never set on this path, so static fields and properties are left out.
        /// </summary>
        public void LogObject(LogEntryLevel level, string title, object instance, bool includeNonPublicMembers)
        {
            BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Public;
            if (includeNonPublicMembers)
                bindFlags |= BindingFlags.NonPublic;
            this.LogObject(level, title, instance, bindFlags);
        }

        public void LogObject(string title, object instance, BindingFlags flags)
        {
            this.LogObject(DefaultLevelValue, title, instance, flags);
        }

        /// <summary>
        /// Orders members by name with String.CompareTo, a culture-sensitive comparison. For
        /// example, a field "Age" is listed before "Name".
        /// </summary>
        static int MemberInfoSortComparer(MemberInfo x, MemberInfo y)
        {
            return x.Name.CompareTo(y.Name);
        }

        /// <summary>
        /// Reflects over the instance's runtime type with the given flags and writes two
        /// categories, Fields and then Properties. Each value is shown through ToString only, one
        /// level deep, so a field that holds another object shows that object's ToString, not its
        /// members. A null instance logs PropertiesData.Instance.
        /// </summary>
        public void LogObject(LogEntryLevel level, string title, object instance, BindingFlags flags)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                PropertiesData properties;
                if (instance != null)
                {
                    properties = new PropertiesData();

                    // Each category has its own try, so a failure while listing fields still lets
                    // the properties be listed. Such failures are dropped without an
                    // internal-error entry.
                    try
                    {
                        properties.StartCategory("Fields");

                        FieldInfo[] fields = instance.GetType().GetFields(flags);

                        // Sorted so that the output is alphabetical and stable; the reflection
                        // calls do not promise any particular member order.
                        Array.Sort<FieldInfo>(fields, new Comparison<FieldInfo>(MemberInfoSortComparer));

                        foreach (FieldInfo field in fields)
                        {
                            object fieldObj;
                            try
                            {
                                fieldObj = field.GetValue(instance);
                            }
                            catch (Exception ex2)
                            {
                                // A value that cannot be read is shown as the exception's type
                                // name in braces, and the remaining members are still listed.
                                fieldObj = "{ " + ex2.GetType().Name + " }";
                            }
                            properties.AddProperty(field.Name, fieldObj != null ? fieldObj.ToString() : null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        properties.StartCategory("Properties");

                        PropertyInfo[] propInfos = instance.GetType().GetProperties(flags);

                        Array.Sort<PropertyInfo>(propInfos, new Comparison<PropertyInfo>(MemberInfoSortComparer));

                        foreach (PropertyInfo prop in propInfos)
                        {
                            object propObj;
                            try
                            {
                                propObj = prop.GetValue(instance, null);
                            }
                            catch (Exception ex)
                            {
                                // For example, an indexer read with a null index list fails with
                                // TargetParameterCountException and appears as "{
                                // TargetParameterCountException }". A getter that throws appears
                                // as "{ TargetInvocationException }", because reflection wraps the
                                // getter's exception.
                                propObj = "{ " + ex.GetType().Name + " }"; ;
                            }

                            properties.AddProperty(prop.Name, propObj != null ? propObj.ToString() : null);

                        }
                    }
                    catch
                    {
                    }
                }
                else
                    properties = PropertiesData.Instance;

                this.WriteEntry(title, level, LogEntryType.Properties, properties);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogObject(): " + ex.Message);
            }
        }

        public void LogSystemInformation()
        {
            this.LogSystemInformation(DefaultLevelValue);
        }

        public void LogSystemInformation(string title)
        {
            this.LogSystemInformation(DefaultLevelValue, title);
        }

        public void LogSystemInformation(LogEntryLevel level)
        {
            LogSystemInformation(level, "System Information");
        }

        /// <summary>
        /// Gathers a snapshot of the operating system, the current user and the runtime version
        /// into three categories. Everything is read fresh on each call, so Current Directory
        /// reflects the process state at that moment. A failure in any read drops the whole entry
        /// and is logged as an internal error.
        /// </summary>
        public void LogSystemInformation(LogEntryLevel level, string title)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                PropertiesData info = new PropertiesData();
                OperatingSystem osInfo = Environment.OSVersion;

                info.StartCategory("Operating System");
                info.AddProperty("Platform", osInfo.Platform.ToString());
                info.AddProperty("Version", osInfo.Version.ToString());
                // IntPtr.Size is the pointer size of the current process: 8 in a 64-bit process
                // and 4 in a 32-bit one. The answer is therefore YES exactly when this process
                // runs as 64-bit.
                info.AddProperty("Running 32 or 64 bit Operating System ?", IntPtr.Size == 8 ? "YES" : "NO");
                info.AddProperty("Current Directory", Environment.CurrentDirectory);
                info.AddProperty("Service Pack", osInfo.ServicePack.ToString());
                info.AddProperty("System Directory", Environment.SystemDirectory);

                info.StartCategory("User Information");
                info.AddProperty("Name", Environment.UserName);
                info.AddProperty("Domain Name", Environment.UserDomainName);

                info.StartCategory(".NET Framework");
                // Environment.Version gives the version of the common language runtime that is
                // running the process.
                info.AddProperty("Version", Environment.Version.ToString());

                this.WriteEntry(title, level, LogEntryType.Properties, info);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogSystemInformation(): " + ex.Message);
            }
        }

        public void LogText(string title, string text)
        {
            this.LogText(DefaultLevelValue, title, text);
        }
        /// <summary>
        /// Stores the text as StringEntryData with the Text type, the same form used for stack
        /// traces, whereas LogString uses a labeled payload. The title is not normalized when it is
        /// null.
        /// </summary>
        public void LogText(LogEntryLevel level, string title, string text)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.WriteEntry(title, level, LogEntryType.Text, new StringEntryData(text));
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogText(): " + ex.Message);
            }
        }

        public void LogTextFromFile(string fileName)
        {
            this.LogTextFromFile(DefaultLevelValue, fileName, fileName);
        }

        public void LogTextFromFile(LogEntryLevel level, string fileName)
        {
            this.LogTextFromFile(level, fileName, fileName);
        }

        public void LogTextFromFile(string title, string fileName)
        {
            this.LogTextFromFile(DefaultLevelValue, title, fileName);
        }
        /// <summary>
        /// The file's bytes go through LogFileEntry as a BytesEntry with the Text type. No text
        /// decoding or encoding detection happens here.
        /// </summary>
        public void LogTextFromFile(LogEntryLevel level, string title, string fileName)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                this.LogFileEntry(level, title, fileName, LogEntryType.Text);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogTextFromFile(): " + ex.Message);
            }
        }

        public void LogTextFromStream(string title, Stream stream)
        {
            this.LogTextFromStream(DefaultLevelValue, title, stream);
        }

        /// <summary>
        /// Reads the caller's stream through LogStreamEntry with the Text type. The stream stays
        /// open and is owned by the caller.
        /// </summary>
        public void LogTextFromStream(LogEntryLevel level, string title, Stream stream)
        {
            if (!IsLoggingEnabled(level)) return;

            try
            {
                LogStreamEntry(level, title, stream, LogEntryType.Text);
            }
            catch (Exception ex)
            {
                this.LogInternalError("LogTextFromStream(): " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a LevelScope without checking IsLoggingEnabled, so unlike the Enter methods it
        /// returns an object even while the session is disabled.
        /// </summary>
        public IDisposable ChangeLevel(LogEntryLevel level)
        {
            return new LevelScope(this, level);
        }

        /// <summary>
        /// Writes the name, enabled flag and both levels onto configNode as attributes through
        /// XmlSettings.AddXmlAttribute.
        /// </summary>
        internal void WriteSettings(XmlNode configNode)
        {
            XmlAttribute name = XmlSettings.AddXmlAttribute(configNode, "Name", LoggerName);
            XmlAttribute enabled = XmlSettings.AddXmlAttribute(configNode, "Enabled", EnabledFlag);
            XmlAttribute level = XmlSettings.AddXmlAttribute(configNode, "Level", LevelValue);
            XmlAttribute defLevel = XmlSettings.AddXmlAttribute(configNode, "DefaultLevel", DefaultLevelValue);
        }

        /// <summary>
        /// Each call gets the attribute name and the field's current value, and its result is
        /// assigned back to the field. The Name attribute written by WriteSettings is not read
        /// here, so the session keeps the name it was given at construction or through the Name
        /// setter.
        /// </summary>
        internal void ReadSettings(XmlNode configNode)
        {
            EnabledFlag = XmlSettings.GetXmlAttribute(configNode, "Enabled", EnabledFlag);
            LevelValue = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(configNode, "Level", LevelValue);
            DefaultLevelValue = XmlSettings.GetXmlEnumAttribute<LogEntryLevel>(configNode, "DefaultLevel", DefaultLevelValue);
        }
    }
}
