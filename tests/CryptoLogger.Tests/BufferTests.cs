using System;
using System.Collections.Generic;
using System.IO;
using LogicNP.CryptoLogger;
using Xunit;

namespace CryptoLogger.Tests
{
    // Entry sizes as the buffer counts them (host "h", app "Tests", session "Main" counted twice,
    // two-character titles): 32 each, so a 70-byte buffer holds two.
    public class BufferTests
    {
        private readonly MemoryStream memory = new MemoryStream();

        private Logger BufferedLogger(BufferFlushMode mode, bool async = false)
        {
            var target = new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary, UseBuffer = true, MaxBufferSize = 70, BufferFlushMode = mode, BufferFlushLevel = LogEntryLevel.Error, Async = async };
            Logger logger = Support.NewLogger(new List<Exception>(), target);
            logger.HostName = "h";
            return logger;
        }

        [Fact]
        public void LevelFlush_WritesTheBufferAtTheFlushLevel_KeepingTheNewestBelowIt()
        {
            using (Logger logger = BufferedLogger(BufferFlushMode.OnLevelCrossed))
            {
                foreach (string title in new[] { "e1", "e2", "e3", "e4" })
                    logger.MainSession.LogMessage(title);
                Assert.Equal(0, memory.Length);
                logger.MainSession.LogError("er");
                Assert.Equal(new[] { "Debug Message [Main] e3", "Debug Message [Main] e4", "Error Message [Main] er" }, Support.Entries(memory));
            }
        }

        [Fact]
        public void SizeFlush_WritesTheBufferWhenItOverflows()
        {
            using (Logger logger = BufferedLogger(BufferFlushMode.OnBufferFull))
            {
                logger.MainSession.LogMessage("e1");
                logger.MainSession.LogError("e2");
                Assert.Equal(0, memory.Length);
                logger.MainSession.LogMessage("e3");
                Assert.Equal(3, Support.Entries(memory).Count);
            }
        }

        [Fact]
        public void Close_FlushesOnlyWithOnTargetClosed()
        {
            using (Logger logger = BufferedLogger(BufferFlushMode.OnTargetClosed))
                logger.MainSession.LogMessage("e1");
            Assert.Single(Support.Entries(memory));

            var dropped = new MemoryStream();
            var target = new StreamLogTarget { Stream = dropped, OutputFormat = OutputFormat.Binary, UseBuffer = true, BufferFlushMode = BufferFlushMode.OnLevelCrossed };
            using (Logger logger = Support.NewLogger(new List<Exception>(), target))
                logger.MainSession.LogMessage("e1");
            Assert.Equal(0, dropped.ToArray().Length);
        }

        [Fact]
        public void Async_WritesEveryEntryInOrderByShutdown()
        {
            var target = new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary, Async = true };
            using (Logger logger = Support.NewLogger(new List<Exception>(), target))
                for (int i = 1; i <= 20; i++)
                    logger.MainSession.LogMessage("async " + i);
            List<string> entries = Support.Entries(memory);
            Assert.Equal(20, entries.Count);
            Assert.Equal("Debug Message [Main] async 20", entries[19]);
        }
    }
}
