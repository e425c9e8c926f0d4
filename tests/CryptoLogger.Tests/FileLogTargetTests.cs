using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CryptoLoggerExample;
using LogicNP.CryptoLogger;
using Xunit;

namespace CryptoLogger.Tests
{
    public class FileLogTargetTests
    {
        private readonly string folder = Support.NewFolder();
        private readonly List<Exception> errors = new List<Exception>();

        [Fact]
        public void Entries_LandInTheFile()
        {
            var binary = new FileLogTarget { BaseFileName = Path.Combine(folder, "app"), OutputFormat = OutputFormat.Binary };
            var text = new FileLogTarget { BaseFileName = Path.Combine(folder, "app.txt"), OutputFormat = OutputFormat.Text };
            using (Logger logger = Support.NewLogger(errors, binary, text))
            {
                logger.MainSession.LogMessage("first");
                logger.MainSession.LogInt("second", 2);
            }

            Assert.Equal(Path.Combine(folder, "app.log"), binary.GetCurrentFileName());
            Assert.Equal(new[] { "Debug Message [Main] first", "Debug Int [Main] second = 2" }, EntryReader.ReadFile(binary.GetCurrentFileName()));
            Assert.Equal(2, File.ReadAllLines(text.GetCurrentFileName()).Length);
            Assert.Empty(errors);
        }

        [Fact]
        public void SizeLimit_StartsNumberedFilesAfterTheEntryThatCrossesIt()
        {
            var target = new FileLogTarget { BaseFileName = Path.Combine(folder, "size.log"), OutputFormat = OutputFormat.Binary, MaxFileSize = 100 };
            using (Logger logger = Support.NewLogger(errors, target))
            {
                logger.HostName = "h";
                for (int i = 1; i <= 5; i++)
                    logger.MainSession.LogMessage("entry number " + i);
            }

            string[] files = Directory.GetFiles(folder).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "size.0001.log", "size.0002.log", "size.0003.log" }, files.Select(Path.GetFileName));
            Assert.Equal(Enumerable.Range(1, 5).Select(i => "Debug Message [Main] entry number " + i), files.SelectMany(EntryReader.ReadFile));
            Assert.All(files.Take(2), f => Assert.InRange(new FileInfo(f).Length, 101, 150));
        }

        [Fact]
        public void TimeRotation_PutsThePeriodInTheFileName()
        {
            string before = DateTime.UtcNow.ToString("_yyyy-MM-dd_HH");
            var target = new FileLogTarget { BaseFileName = Path.Combine(folder, "time.log"), LogFileRotation = LogFileRotation.EveryHour };
            using (Logger logger = Support.NewLogger(errors, target))
                logger.MainSession.LogMessage("hourly");
            string after = DateTime.UtcNow.ToString("_yyyy-MM-dd_HH");

            Assert.Contains(Path.GetFileName(target.GetCurrentFileName()), new[] { "time_" + before + ".log", "time_" + after + ".log" });
            Assert.True(File.Exists(target.GetCurrentFileName()));
        }

        [Fact]
        public void TelraTorSettings_AppendTextToOneFile()
        {
            // AddinModule's two file targets: size rotation by the enum (15000 KB, or none), buffer
            // flushed when full, Normal (text) output, appending to the file already there.
            for (int run = 0; run < 2; run++)
            {
                using (Logger logger = Support.NewLogger(errors,
                    new FileLogTarget { BaseFileName = Path.Combine(folder, "logs.txt"), LogFileRotation = LogFileRotation.MaxFileSize0000KB, BufferFlushMode = BufferFlushMode.OnBufferFull, BufferFlushLevel = LogEntryLevel.Fatal, OutputFormat = OutputFormat.Normal, Append = true, MaxFileSize = 0 },
                    new FileLogTarget { BaseFileName = Path.Combine(folder, "logs3DTEXT.txt"), LogFileRotation = LogFileRotation.MaxFileSize15000KB, BufferFlushMode = BufferFlushMode.OnBufferFull, BufferFlushLevel = LogEntryLevel.Fatal, OutputFormat = OutputFormat.Normal, MaxFileSize = 0, Reconnect = true }))
                    logger.MainSession.LogMessage("Session Started");
            }

            Assert.Equal(new[] { "logs.txt", "logs3DTEXT.0001.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "logs.txt")).Length);
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "logs3DTEXT.0001.txt")).Length);
            Assert.Empty(errors);
        }

        [Fact]
        public void Password_WritesTheEntriesEncrypted()
        {
            var target = new FileLogTarget { BaseFileName = Path.Combine(folder, "secret.log"), OutputFormat = OutputFormat.Binary, Password = "pa55word" };
            using (Logger logger = Support.NewLogger(errors, target))
                logger.MainSession.LogMessage("hidden entry");

            byte[] raw = File.ReadAllBytes(target.GetCurrentFileName());
            byte[] keyHash = MD5.Create().ComputeHash(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("pa55word")));
            Assert.Equal(new Guid("7CBAED79-FF9F-4765-B27E-40AEC168C9F7").ToByteArray(), raw.Take(16));
            Assert.Equal(keyHash, raw.Skip(16).Take(16));
            Assert.DoesNotContain("hidden entry", Encoding.UTF8.GetString(raw));
            Assert.Equal(new[] { "Debug Message [Main] hidden entry" }, EntryReader.Read(EntryReader.Decrypt(raw, 36, "pa55word"), 0));
        }

        [Fact]
        public void Settings_SavedAsXml_LoadBackTargetsFiltersAndSessions()
        {
            string settings = Path.Combine(folder, "logger.xml");
            // The console target's and title filter's own setting names come from the string table,
            // which ships without strings: those settings are left out, the rest still saves.
            using (Logger logger = Support.NewLogger(errors, new FileLogTarget { BaseFileName = Path.Combine(folder, "saved.log"), Level = LogEntryLevel.Warning, MaxFileSize = 4096 }, new ConsoleLogTarget()))
            {
                logger.AppName = "Saved";
                logger.Filters.Add(new LevelFilter { From = LogEntryLevel.Debug, To = LogEntryLevel.Detailed });
                logger.Filters.Add(new TitleFilter { Patterns = new[] { "x" } });
                logger.GetSession("Extra").Level = LogEntryLevel.Error;
                logger.SaveSettings(settings);
            }

            using (Logger loaded = Support.NewLogger(errors))
            {
                loaded.LoadSettings(settings);
                Assert.IsType<ConsoleLogTarget>(loaded.Targets[1]);
                Assert.IsType<TitleFilter>(loaded.Filters[1]);
                var file = Assert.IsType<FileLogTarget>(loaded.Targets[0]);
                Assert.Equal(Path.Combine(folder, "saved.log"), file.BaseFileName);
                Assert.Equal(LogEntryLevel.Warning, file.Level);
                Assert.Equal(4096L, file.MaxFileSize);
                var filter = Assert.IsType<LevelFilter>(loaded.Filters[0]);
                Assert.Equal(LogEntryLevel.Detailed, filter.To);
                Assert.Equal("Saved", loaded.AppName);
                Assert.Equal(LogEntryLevel.Error, loaded["Extra"].Level);
            }
            Assert.Empty(errors);
        }

        [Fact]
        public void Settings_LoadedReconnectIntervalGovernsTheRetry()
        {
            string settings = Path.Combine(folder, "reconnect.xml");
            string missing = Path.Combine(folder, "later");
            using (Logger logger = Support.NewLogger(errors, new FileLogTarget { BaseFileName = Path.Combine(missing, "app"), OutputFormat = OutputFormat.Binary, ReconnectInterval = 100 }))
                logger.SaveSettings(settings);

            using (Logger loaded = Support.NewLogger(errors))
            {
                loaded.LoadSettings(settings);
                loaded.MainSession.LogMessage("lost");
                Directory.CreateDirectory(missing);
                Thread.Sleep(300);
                loaded.MainSession.LogMessage("again");
            }
            Assert.Equal(new[] { "Debug Message [Main] again" }, EntryReader.ReadFile(Directory.GetFiles(missing).Single()));
        }

        [Fact]
        public void Settings_ReloadWhenTheFileChanges()
        {
            string settings = Path.Combine(folder, "watched.xml");
            File.WriteAllText(settings, "<logger appName=\"First\" />");
            using (Logger logger = Support.NewLogger(errors))
            {
                logger.LoadSettings(settings, 50);
                Assert.Equal("First", logger.AppName);
                File.WriteAllText(settings, "<logger appName=\"Second\" />");
                File.SetLastWriteTime(settings, DateTime.Now.AddSeconds(5));
                for (int i = 0; i < 100 && logger.AppName != "Second"; i++)
                    Thread.Sleep(50);
                Assert.Equal("Second", logger.AppName);
            }
        }
    }
}
