using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LogicNP.CryptoLogger;
using Xunit;

namespace CryptoLogger.Tests
{
    // A filter that matches an entry drops it; MatchMode.Invert drops what does not match.
    public class FilterTests
    {
        private static List<string> Run(LogFilter filter, Action<Logger> log)
        {
            var memory = new MemoryStream();
            using (Logger logger = Support.NewLogger(new List<Exception>(), Support.BinaryStream(memory)))
            {
                logger.Filters.Add(filter);
                log(logger);
            }
            return Support.Entries(memory);
        }

        [Fact]
        public void MatchDrops_InvertKeepsOnlyMatches()
        {
            Action<Logger> log = logger =>
            {
                logger.MainSession.LogDebug("debug");
                logger.MainSession.LogError("error");
            };
            Assert.Equal(new[] { "Error Message [Main] error" }, Run(new LevelFilter { To = LogEntryLevel.Warning }, log));
            Assert.Equal(new[] { "Debug Message [Main] debug" }, Run(new LevelFilter { To = LogEntryLevel.Warning, MatchMode = MatchMode.Invert }, log));
        }

        [Theory]
        [InlineData(PatternType.ExactMatch, true, "SECRET", "secret", true)]
        [InlineData(PatternType.ExactMatch, true, "secret", "a secret", false)]
        [InlineData(PatternType.Contains, true, "SECRET", "a secret one", true)]
        [InlineData(PatternType.Contains, false, "SECRET", "a secret one", false)]
        [InlineData(PatternType.Regex, false, "^a.c$", "abc", true)]
        [InlineData(PatternType.Regex, false, "^a.c$", "abcd", false)]
        public void TitleFilter_PatternTypes(PatternType type, bool ignoreCase, string pattern, string title, bool dropped)
        {
            var filter = new TitleFilter { PatternType = type, IgnoreCase = ignoreCase, Patterns = new[] { "other", pattern } };
            Assert.Equal(dropped ? 0 : 1, Run(filter, logger => logger.MainSession.LogMessage(title)).Count);
        }

        [Fact]
        public void TitleFilter_AnInvalidRegexThrowsAndLeavesTheFilterMatching()
        {
            var filter = new TitleFilter { Patterns = new[] { "a(b", "secret" } };
            Assert.Throws<ArgumentException>(() => filter.PatternType = PatternType.Regex);
            Assert.True(filter.IsMatch("a secret"));
        }

        [Fact]
        public void SessionAppAndHostFilters_MatchTheirField()
        {
            Action<Logger> log = logger =>
            {
                logger.MainSession.LogMessage("main");
                logger.GetSession("Other").LogMessage("other");
            };
            Assert.Equal(new[] { "Debug Message [Other] other" }, Run(new SessionFilter { PatternType = PatternType.ExactMatch, Patterns = new[] { "Main" } }, log));
            Assert.Empty(Run(new AppNameFilter { PatternType = PatternType.ExactMatch, Patterns = new[] { "Tests" } }, log));
            Assert.Empty(Run(new HostNameFilter { PatternType = PatternType.ExactMatch, Patterns = new[] { Environment.MachineName } }, log));
        }

        [Fact]
        public void AndOr_CombineTwoFilters()
        {
            Action<Logger> log = logger =>
            {
                logger.MainSession.LogError("error main");
                logger.GetSession("Other").LogError("error other");
                logger.GetSession("Other").LogDebug("debug other");
            };
            Func<LogFilter> error = () => new LevelFilter { From = LogEntryLevel.Error };
            Func<LogFilter> other = () => new SessionFilter { PatternType = PatternType.ExactMatch, Patterns = new[] { "Other" } };
            Assert.Equal(new[] { "Error Message [Main] error main", "Debug Message [Other] debug other" }, Run(new AndFilter { Filter1 = error(), Filter2 = other() }, log));
            Assert.Empty(Run(new OrFilter { Filter1 = error(), Filter2 = other() }, log));
            Assert.Equal(3, Run(new AndFilter { Filter1 = error() }, log).Count);
        }

        [Fact]
        public void TypeThreadProcessAndTimeFilters_MatchTheirField()
        {
            Action<Logger> log = logger =>
            {
                logger.MainSession.LogMessage("message");
                logger.MainSession.LogInt("value", 1);
            };
            Assert.Equal(new[] { "Debug Message [Main] message" }, Run(new TypeFilter { Types = new Dictionary<LogEntryType, object> { { LogEntryType.Int, null } } }, log));
            Assert.Empty(Run(new ThreadIDFilter { ThreadIDs = new[] { Thread.CurrentThread.ManagedThreadId } }, log));
            Assert.Empty(Run(new ProcessIDFilter { ProcessIDs = new[] { System.Diagnostics.Process.GetCurrentProcess().Id } }, log));
            Assert.Equal(2, Run(new ProcessIDFilter { ProcessIDs = new[] { -1 } }, log).Count);
            Assert.Equal(2, Run(new TimeStampFilter { From = DateTime.Now.AddDays(1) }, log).Count);
            Assert.Empty(Run(new TimeStampFilter { From = DateTime.Now.AddDays(-1), To = DateTime.Now.AddDays(1) }, log));
        }
    }
}
