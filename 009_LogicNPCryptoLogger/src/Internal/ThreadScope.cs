/*
 * Brackets a using block with thread trace entries. The constructor writes an EnterThread entry at
 * the given level, and Dispose asks the Session to log leaving the same thread.
 */
using System;
using LogicNP.CryptoLogger;

namespace LogicNP.CryptoLogger.Internal
{
	class ThreadScope: IDisposable
	{
		Session session;
		LogEntryLevel level;
		string threadName;

		internal ThreadScope(Session session, LogEntryLevel level, string threadName)
		{
			this.session = session;
			this.level = level;
			this.threadName = threadName;

			LogEntry entry = new LogEntry(threadName, level, LogEntryType.EnterThread, LogEntryData.Empty);
			session.WriteEntry(entry);
		}

		void IDisposable.Dispose()
		{
			session.LeaveThread(level, threadName);
		}
	}
}
