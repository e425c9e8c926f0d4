using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LogicNP.CryptoLogger;
using Xunit;

namespace CryptoLogger.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogCalls_ReachTheTargetsWithTheirSessionLevelAndValue()
        {
            var errors = new List<Exception>();
            var memory = new MemoryStream();
            using (Logger logger = Support.NewLogger(errors, Support.BinaryStream(memory)))
            {
                Session main = logger.MainSession;
                main.LogMessage("hello");
                main.LogWarning("careful");
                main.LogInt("count", 7);
                main.LogString("name", "value");
                main.LogException(new InvalidOperationException("broken"));
                main.LogCollection("items", new ArrayList { "a", "b" });
                using (main.EnterMethod("Work"))
                using (main.EnterThread("worker"))
                    logger.GetSession("Other").LogBool("flag", true);
            }

            Assert.Equal(new[]
            {
                "Debug Message [Main] hello",
                "Warning Message [Main] careful",
                "Debug Int [Main] count = 7",
                "Debug String [Main] name = value",
                "Error Exception [Main] broken = System.InvalidOperationException: broken",
                "Debug List [Main] items = ab",
                "Debug EnterMethod [Main] Work",
                "Debug EnterThread [Main] worker",
                "Debug Bool [Other] flag = True",
                "Debug LeaveThread [Main] worker",
                "Debug LeaveMethod [Main] Work",
            }, Support.Entries(memory));
            Assert.Empty(errors);
        }

        [Fact]
        public void EnabledAndLevels_HoldEntriesBack()
        {
            var errors = new List<Exception>();
            var memory = new MemoryStream();
            var target = Support.BinaryStream(memory);
            target.Level = LogEntryLevel.Normal;
            using (Logger logger = Support.NewLogger(errors, target))
            {
                Session main = logger.MainSession;
                main.LogDebug("below the target level");
                logger.Level = LogEntryLevel.Error;
                main.LogWarning("below the logger level");
                logger.Level = LogEntryLevel.Debug;
                logger.Enabled = false;
                main.LogFatal("logger disabled");
                logger.Enabled = true;
                main.Enabled = false;
                main.LogFatal("session disabled");
                main.Enabled = true;
                using (main.ChangeLevel(LogEntryLevel.Fatal))
                    main.LogError("below the changed level");
                main.Level = LogEntryLevel.Error;
                main.LogWarning("below the session level");
                main.LogError("passes");
            }

            Assert.Equal(new[] { "Error Message [Main] passes" }, Support.Entries(memory));
        }

        [Fact]
        public void FailingTarget_IsReportedAndTheOtherTargetsStillGetTheEntry()
        {
            // A read-only stream can't be written, so that target's error path reports it. Without
            // an HttpContext the ASP.NET target writes nothing.
            var errors = new List<Exception>();
            var memory = new MemoryStream();
            var readOnly = Support.BinaryStream(new MemoryStream(new byte[0], false));
            using (Logger logger = Support.NewLogger(errors, readOnly, new AspNetTraceLogTarget(), Support.BinaryStream(memory)))
                logger.MainSession.LogMessage("still written");

            var error = Assert.IsType<LogTargetException>(Assert.Single(errors));
            Assert.Same(readOnly, error.LogTarget);
            Assert.Equal(new[] { "Debug Message [Main] still written" }, Support.Entries(memory));
        }
    }
}
