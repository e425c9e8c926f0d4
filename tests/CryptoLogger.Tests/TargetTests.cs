using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using CryptoLoggerExample;
using LogicNP.CryptoLogger;
using Xunit;

namespace CryptoLogger.Tests
{
    // Text output: the text pattern's column names come from the string table, which ships without
    // strings, so each entry is written as the pattern itself.
    public class TargetTests
    {
        private const string Pattern = "%level% %timestamp% %title%";
        private readonly List<Exception> errors = new List<Exception>();

        [Fact]
        public void Console_WritesToOutputOrError()
        {
            TextWriter oldOut = Console.Out, oldError = Console.Error;
            var output = new StringWriter();
            var error = new StringWriter();
            try
            {
                Console.SetOut(output);
                Console.SetError(error);
                using (Logger logger = Support.NewLogger(errors, new ConsoleLogTarget(), new ConsoleLogTarget { WriteToError = true }))
                {
                    logger.MainSession.LogMessage("one");
                    logger.MainSession.LogMessage("two");
                }
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetError(oldError);
            }
            Assert.Equal(Pattern + Pattern, output.ToString());
            Assert.Equal(Pattern + Pattern, error.ToString());
        }

        [Fact]
        public void StreamText_WritesALinePerEntry()
        {
            var memory = new MemoryStream();
            using (Logger logger = Support.NewLogger(errors, new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Text }))
            {
                logger.MainSession.LogMessage("one");
                logger.MainSession.LogMessage("two");
            }
            Assert.Equal(Pattern + Environment.NewLine + Pattern + Environment.NewLine, new StreamReader(new MemoryStream(memory.ToArray())).ReadToEnd());
        }

        [Fact]
        public void DebugAndTrace_WriteToTheirListeners()
        {
            var output = new StringWriter();
            var listener = new TextWriterTraceListener(output);
            Trace.Listeners.Add(listener);
            try
            {
                using (Logger logger = Support.NewLogger(errors, new DebugLogTarget(), new TraceLogTarget { AlwaysFlush = true }))
                    logger.MainSession.LogMessage("one");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Equal(Pattern + "Tests: " + Pattern + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void TraceListener_PutsTraceOutputIntoSessions()
        {
            var memory = new MemoryStream();
            using (Logger logger = Support.NewLogger(errors, Support.BinaryStream(memory)))
            {
                var listener = new CryptoLoggerTraceListener(logger);
                Trace.Listeners.Add(listener);
                try
                {
                    Trace.WriteLine("traced");
                    Trace.Write("with category", "Category");
                }
                finally
                {
                    Trace.Listeners.Remove(listener);
                }
            }
            Assert.Equal(new[] { "Debug Message [Main] traced", "Debug Message [Category] with category" }, Support.Entries(memory));
        }

        [Fact]
        public void Tcp_SendsEntriesAndReconnectsWhenTheListenerComesBack()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            var target = new TcpLogTarget { HostName = "127.0.0.1", Port = port, ReconnectInterval = 100 };
            using (Logger logger = Support.NewLogger(errors, target))
            {
                EntryReader.Receiver received = EntryReader.Receive(server);
                logger.MainSession.LogMessage("first");
                Assert.Equal(new[] { "Debug Message [Main] first" }, received.Take(1));

                received.Stop();
                server.Stop();
                for (int i = 0; i < 20 && target.IsOpen; i++)
                {
                    logger.MainSession.LogMessage("lost");
                    Thread.Sleep(20);
                }
                Assert.False(target.IsOpen);
                Assert.IsType<LogTargetException>(errors.Last());

                server = new TcpListener(IPAddress.Loopback, port);
                server.Start();
                received = EntryReader.Receive(server);
                Thread.Sleep(200);
                logger.MainSession.LogMessage("again");
                Assert.Equal(new[] { "Debug Message [Main] again" }, received.Take(1));
            }
            server.Stop();
        }

        [Fact]
        public void Pipe_SendsEntriesThroughTheNamedPipe()
        {
            string pipeName = "CryptoLoggerTests" + Guid.NewGuid().ToString("N");
            var bytes = new MemoryStream();
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.In))
            {
                var reader = new Thread(() => { server.WaitForConnection(); server.CopyTo(bytes); });
                reader.Start();
                using (Logger logger = Support.NewLogger(errors, new PipeLogTarget { PipeName = pipeName }))
                    logger.MainSession.LogMessage("piped");
                Assert.Empty(errors);
                Assert.True(reader.Join(5000));
            }
            Assert.Equal(new[] { "Debug Message [Main] piped" }, EntryReader.Read(bytes.ToArray(), 0));
        }

        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int fd2);

        [Fact]
        public void OutputDebugString_WritesALinePerEntryToStandardError()
        {
            string path = Path.Combine(Support.NewFolder(), "stderr.txt");
            int standardError = dup(2);
            using (var file = new FileStream(path, FileMode.Create))
            {
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 2);
                try
                {
                    using (Logger logger = Support.NewLogger(errors, new OutputDebugStringLogTarget()))
                    {
                        logger.MainSession.LogMessage("one");
                        logger.MainSession.LogMessage("two");
                    }
                }
                finally
                {
                    dup2(standardError, 2);
                }
            }
            Assert.Empty(errors);
            Assert.Equal(Pattern + "\n" + Pattern + "\n", File.ReadAllText(path));
        }

        [Fact]
        public void AspNetTrace_WritesToTheRequestsTraceAndWarnsFromWarningUp()
        {
            HttpContext request = AspNetRequest.Begin("http://localhost/default.aspx");
            try
            {
                using (Logger logger = Support.NewLogger(errors, new AspNetTraceLogTarget()))
                {
                    logger.MainSession.LogMessage("one");
                    logger.MainSession.LogWarning("two");
                }
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Empty(errors);
            Assert.Equal(new[] { "Main: " + Pattern, "Main: " + Pattern + " (warning)" }, AspNetRequest.Records(request));
        }

        [Fact]
        public void EventLog_WritesEachEntryWithTheTypeOfItsLevel()
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Support.NewFolder());
            using (Logger logger = Support.NewLogger(errors, new EventLogTarget { SourceName = "CryptoLoggerTests", LogName = "TestLog" }))
            {
                logger.MainSession.LogNormal("info");
                logger.MainSession.LogWarning("warning");
                logger.MainSession.LogFatal("fatal");
            }
            EventLogEntry[] entries = new EventLog("TestLog").Entries.Cast<EventLogEntry>().ToArray();
            Assert.Equal(new[] { EventLogEntryType.Information, EventLogEntryType.Warning, EventLogEntryType.Error }, entries.Select(e => e.EntryType).ToArray());
            Assert.All(entries, e => Assert.Equal("CryptoLoggerTests", e.Source));
            Assert.Empty(errors);
        }
    }
}
