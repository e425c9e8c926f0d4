using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LogicNP.CryptoLogger;

namespace CryptoLoggerExample
{
    // Runs one job of LogicNP.CryptoLogger (or all of them) and prints what reached the targets.
    // Binary output (files, streams, TCP, pipes) is read back with EntryReader; text output is
    // printed as written (the text pattern's column names come from the library's string table,
    // which ships without strings, so each text line is the pattern as written).
    internal static class Program
    {
        private static readonly string[] Jobs =
        {
            "logger", "file", "rotate", "encrypt", "settings", "console", "stream", "debug", "trace",
            "listener", "tcp", "pipe", "eventlog", "ods", "aspnet", "filters", "buffer", "async"
        };

        private static string folder;

        private static int Main(string[] args)
        {
            if (args.Length < 1 || (args[0] != "all" && Array.IndexOf(Jobs, args[0]) < 0))
            {
                Console.Error.WriteLine("usage: CryptoLoggerExample.exe <job|all> [work folder]");
                Console.Error.WriteLine("jobs: " + string.Join(" ", Jobs));
                return 2;
            }
            folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "CryptoLoggerExample");
            Directory.CreateDirectory(folder);
            foreach (string job in args[0] == "all" ? Jobs : new[] { args[0] })
            {
                Console.WriteLine("== " + job);
                typeof(Program).GetMethod("Run" + char.ToUpper(job[0]) + job.Substring(1),
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
            }
            return 0;
        }

        // A logger without its default pipe target (which looks for a log viewer's pipe), errors printed.
        private static Logger NewLogger(params LogTarget[] targets)
        {
            var logger = new Logger("CryptoLoggerExample");
            logger.Error += e => Console.WriteLine("  error: " + e.GetType().Name + ": " + (e.InnerException ?? e).Message);
            logger.Targets.Clear();
            foreach (LogTarget target in targets)
                logger.Targets.Add(target);
            return logger;
        }

        private static void Print(IEnumerable<string> lines)
        {
            foreach (string line in lines)
                Console.WriteLine("  " + line);
        }

        private static string Fresh(string name)
        {
            string path = Path.Combine(folder, name);
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return path;
        }

        private static void RunLogger()
        {
            var memory = new MemoryStream();
            using (Logger logger = NewLogger(new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary }))
            {
                Session session = logger.MainSession;
                session.LogMessage("plain message");
                session.LogWarning("a warning");
                session.LogInt("count", 42);
                session.LogString("name", "value");
                session.LogDouble("ratio", 0.5);
                session.LogBool("ready", true);
                session.LogException(new InvalidOperationException("broken"));
                session.LogObject("point", new System.Drawing.Point(3, 4));
                session.LogCollection("list", new ArrayList { "a", "b" });
                session.LogDictionary("table", new Hashtable { { "k", "v" } });
                using (session.EnterMethod("DoWork"))
                    logger.GetSession("Worker").LogMessage("inside DoWork");
                using (session.EnterThread("worker thread"))
                    session.LogSeparator();
                session.LogAssert(false, "assert failed");
                logger.Level = LogEntryLevel.Error;
                session.LogWarning("held back by Logger.Level");
                logger.Level = LogEntryLevel.Debug;
                logger.Enabled = false;
                session.LogError("held back by Logger.Enabled");
                logger.Enabled = true;
                session.Enabled = false;
                session.LogError("held back by Session.Enabled");
            }
            Print(EntryReader.Read(memory.ToArray(), 0));
        }

        private static void RunFile()
        {
            string dir = Fresh("file");
            var binary = new FileLogTarget { BaseFileName = Path.Combine(dir, "app.log"), OutputFormat = OutputFormat.Binary };
            var text = new FileLogTarget { BaseFileName = Path.Combine(dir, "app.txt"), OutputFormat = OutputFormat.Text };
            using (Logger logger = NewLogger(binary, text))
            {
                logger.MainSession.LogMessage("first entry");
                logger.GetSession("Other").LogInt("second entry", 2);
            }
            Console.WriteLine("  " + binary.GetCurrentFileName() + ":");
            Print(EntryReader.ReadFile(binary.GetCurrentFileName()));
            Console.WriteLine("  " + text.GetCurrentFileName() + ":");
            Print(File.ReadAllLines(text.GetCurrentFileName()));
        }

        private static void RunRotate()
        {
            string dir = Fresh("rotate");
            var bySize = new FileLogTarget { BaseFileName = Path.Combine(dir, "size.log"), OutputFormat = OutputFormat.Binary, MaxFileSize = 150 };
            var byTime = new FileLogTarget { BaseFileName = Path.Combine(dir, "time.log"), LogFileRotation = LogFileRotation.EveryMinute };
            var telraTor = new FileLogTarget { BaseFileName = Path.Combine(dir, "logs3DTEXT.txt"), LogFileRotation = LogFileRotation.MaxFileSize15000KB, BufferFlushMode = BufferFlushMode.OnBufferFull, OutputFormat = OutputFormat.Normal };
            using (Logger logger = NewLogger(bySize, byTime, telraTor))
            {
                for (int i = 1; i <= 5; i++)
                    logger.MainSession.LogMessage("rotating entry number " + i);
            }
            foreach (string file in Directory.GetFiles(dir))
                Console.WriteLine("  {0} ({1} bytes)", Path.GetFileName(file), new FileInfo(file).Length);
        }

        private static void RunEncrypt()
        {
            string dir = Fresh("encrypt");
            var target = new FileLogTarget { BaseFileName = Path.Combine(dir, "secret.log"), OutputFormat = OutputFormat.Binary, Password = "pa55word" };
            using (Logger logger = NewLogger(target))
                logger.MainSession.LogMessage("encrypted entry");
            byte[] raw = File.ReadAllBytes(target.GetCurrentFileName());
            Console.WriteLine("  file holds the text in plain: " + (Encoding.UTF8.GetString(raw).IndexOf("encrypted entry") >= 0));
            Print(EntryReader.Read(EntryReader.Decrypt(raw, 36, "pa55word"), 0));
        }

        private static void RunSettings()
        {
            string dir = Fresh("settings");
            string settings = Path.Combine(dir, "logger.xml");
            var file = new FileLogTarget { BaseFileName = Path.Combine(dir, "saved.log"), Level = LogEntryLevel.Warning, MaxFileSize = 4096 };
            using (Logger logger = NewLogger(file))
            {
                logger.AppName = "Saved";
                logger.Filters.Add(new LevelFilter { From = LogEntryLevel.Debug, To = LogEntryLevel.Debug });
                logger.GetSession("Extra").Level = LogEntryLevel.Error;
                logger.SaveSettings(settings);
            }
            Print(File.ReadAllLines(settings));
            using (Logger loaded = NewLogger())
            {
                loaded.LoadSettings(settings, 100);
                Console.WriteLine("  loaded: app {0}, targets {1}, filters {2}, Extra level {3}", loaded.AppName, loaded.Targets.Count, loaded.Filters.Count, loaded["Extra"].Level);
                File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"Saved\"", "\"Reloaded\""));
                File.SetLastWriteTime(settings, DateTime.Now.AddSeconds(5));
                for (int i = 0; i < 50 && loaded.AppName != "Reloaded"; i++)
                    Thread.Sleep(100);
                Console.WriteLine("  after the file changed: app " + loaded.AppName);
            }
        }

        private static void RunConsole()
        {
            using (Logger logger = NewLogger(new ConsoleLogTarget(), new ConsoleLogTarget { WriteToError = true }))
                logger.MainSession.LogMessage("to the console");
            Console.WriteLine();
        }

        private static void RunStream()
        {
            var memory = new MemoryStream();
            using (Logger logger = NewLogger(new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Text }))
            {
                logger.MainSession.LogMessage("one");
                logger.MainSession.LogMessage("two");
            }
            Print(Encoding.UTF8.GetString(memory.ToArray()).Trim('\uFEFF').Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static void RunDebug()
        {
            var listener = new TextWriterTraceListener(Console.Out);
            Debug.Listeners.Add(listener);
            using (Logger logger = NewLogger(new DebugLogTarget { AlwaysFlush = true }))
                logger.MainSession.LogMessage("to System.Diagnostics.Debug");
            Debug.Listeners.Remove(listener);
            Console.WriteLine();
        }

        private static void RunTrace()
        {
            var listener = new TextWriterTraceListener(Console.Out);
            Trace.Listeners.Add(listener);
            using (Logger logger = NewLogger(new TraceLogTarget { AlwaysFlush = true }))
                logger.MainSession.LogMessage("to System.Diagnostics.Trace");
            Trace.Listeners.Remove(listener);
        }

        private static void RunListener()
        {
            var memory = new MemoryStream();
            using (Logger logger = NewLogger(new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary }))
            {
                var listener = new CryptoLoggerTraceListener(logger);
                Trace.Listeners.Add(listener);
                Trace.WriteLine("Trace output into the main session");
                Trace.WriteLine("Trace output with a category", "Traced");
                Trace.Listeners.Remove(listener);
            }
            Print(EntryReader.Read(memory.ToArray(), 0));
        }

        private static void RunTcp()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            var target = new TcpLogTarget { HostName = "127.0.0.1", Port = port, ReconnectInterval = 100 };
            using (Logger logger = NewLogger(target))
            {
                var received = EntryReader.Receive(server);
                logger.MainSession.LogMessage("over TCP");
                Print(received.Take(1));
                Console.WriteLine("  listener stops");
                received.Stop();
                server.Stop();
                for (int i = 0; i < 5 && target.IsOpen; i++)
                {
                    logger.MainSession.LogMessage("while the listener is down");
                    Thread.Sleep(50);
                }
                Console.WriteLine("  listener comes back");
                server = new TcpListener(IPAddress.Loopback, port);
                server.Start();
                received = EntryReader.Receive(server);
                Thread.Sleep(150);
                logger.MainSession.LogMessage("after reconnecting");
                Print(received.Take(1));
                received.Stop();
            }
            server.Stop();
        }

        private static void RunPipe()
        {
            const string pipeName = "CryptoLoggerExample";
            var server = new NamedPipeServerStream(pipeName, PipeDirection.In);
            var bytes = new MemoryStream();
            var reader = new Thread(() => { server.WaitForConnection(); server.CopyTo(bytes); });
            reader.Start();
            using (Logger logger = NewLogger(new PipeLogTarget { PipeName = pipeName }))
                logger.MainSession.LogMessage("through the named pipe");
            if (!reader.Join(5000))
                Console.WriteLine("  nothing connected to the pipe");
            server.Dispose();
            Print(EntryReader.Read(bytes.ToArray(), 0));
        }

        private static void RunEventlog()
        {
            // Mono keeps event logs in a local folder when MONO_EVENTLOG_TYPE says so.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Fresh("eventlog"));
            var target = new EventLogTarget { SourceName = "CryptoLoggerExample", LogName = "ExampleLog" };
            using (Logger logger = NewLogger(target))
            {
                logger.MainSession.LogMessage("information entry");
                logger.MainSession.LogWarning("warning entry");
                logger.MainSession.LogError("error entry");
            }
            foreach (EventLogEntry entry in new EventLog("ExampleLog").Entries)
                Console.WriteLine("  {0} {1}: {2}", entry.Source, entry.EntryType, entry.Message);
        }

        private static void RunOds()
        {
            using (Logger logger = NewLogger(new OutputDebugStringLogTarget()))
                logger.MainSession.LogMessage("to the debugger");
        }

        private static void RunAspnet()
        {
            System.Web.HttpContext request = AspNetRequest.Begin("http://localhost/default.aspx");
            using (Logger logger = NewLogger(new AspNetTraceLogTarget()))
            {
                logger.MainSession.LogMessage("to the ASP.NET trace");
                logger.MainSession.LogWarning("a warning to the ASP.NET trace");
            }
            System.Web.HttpContext.Current = null;
            Print(AspNetRequest.Records(request));
        }

        private static void RunFilters()
        {
            var memory = new MemoryStream();
            using (Logger logger = NewLogger(new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary }))
            {
                // A matching filter drops the entry; MatchMode.Invert drops what does not match.
                logger.Filters.Add(new LevelFilter { From = LogEntryLevel.Debug, To = LogEntryLevel.Debug });
                logger.Filters.Add(new TitleFilter { PatternType = PatternType.Contains, Patterns = new[] { "secret" } });
                logger.Filters.Add(new SessionFilter { MatchMode = MatchMode.Invert, PatternType = PatternType.Regex, Patterns = new[] { "^(Main|Kept)$" } });
                logger.Filters.Add(new TypeFilter { Types = new Dictionary<LogEntryType, object> { { LogEntryType.Separator, null } } });
                logger.Filters.Add(new OrFilter { Filter1 = new AppNameFilter { Patterns = new[] { "nobody" } }, Filter2 = new ThreadIDFilter { ThreadIDs = new[] { -1 } } });
                Session main = logger.MainSession;
                main.LogMessage(LogEntryLevel.Normal, "kept");
                main.LogMessage(LogEntryLevel.Debug, "dropped by LevelFilter");
                main.LogMessage(LogEntryLevel.Normal, "dropped: secret title");
                logger.GetSession("Other").LogMessage(LogEntryLevel.Normal, "dropped by SessionFilter");
                logger.GetSession("Kept").LogMessage(LogEntryLevel.Normal, "kept in session Kept");
                main.LogSeparator(LogEntryLevel.Normal);
            }
            Print(EntryReader.Read(memory.ToArray(), 0));
        }

        private static void RunBuffer()
        {
            var memory = new MemoryStream();
            var target = new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary, UseBuffer = true, BufferFlushMode = BufferFlushMode.OnLevelCrossed, BufferFlushLevel = LogEntryLevel.Error };
            using (Logger logger = NewLogger(target))
            {
                logger.MainSession.LogMessage("buffered 1");
                logger.MainSession.LogMessage("buffered 2");
                Console.WriteLine("  before the error entry: {0} bytes written", memory.Length);
                logger.MainSession.LogError("the error that flushes");
                Console.WriteLine("  after it:");
                Print(EntryReader.Read(memory.ToArray(), 0));
            }
        }

        private static void RunAsync()
        {
            var memory = new MemoryStream();
            var target = new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary, Async = true };
            using (Logger logger = NewLogger(target))
            {
                for (int i = 1; i <= 3; i++)
                    logger.MainSession.LogMessage("async entry " + i);
            }
            Print(EntryReader.Read(memory.ToArray(), 0));
        }
    }
}
