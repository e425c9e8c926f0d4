using System;
using System.Collections.Generic;
using System.IO;
using CryptoLoggerExample;
using LogicNP.CryptoLogger;
using Xunit;

// Console, Trace listeners and the event log store are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CryptoLogger.Tests
{
    internal static class Support
    {
        // A logger with only the given targets (its default pipe target removed); errors are collected.
        internal static Logger NewLogger(List<Exception> errors, params LogTarget[] targets)
        {
            var logger = new Logger("Tests");
            logger.Error += errors.Add;
            logger.Targets.Clear();
            foreach (LogTarget target in targets)
                logger.Targets.Add(target);
            return logger;
        }

        internal static StreamLogTarget BinaryStream(MemoryStream memory)
        {
            return new StreamLogTarget { Stream = memory, OutputFormat = OutputFormat.Binary };
        }

        internal static List<string> Entries(MemoryStream memory)
        {
            return EntryReader.Read(memory.ToArray(), 0);
        }

        internal static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "CryptoLoggerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
