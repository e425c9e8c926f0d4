/*
 * Brackets a using block with process trace entries. The constructor writes an EnterProcess entry
 * at the given level, and Dispose asks the Session to log leaving the same process.
 */
using System;
using LogicNP.CryptoLogger;

namespace LogicNP.CryptoLogger.Internal
{
	class ProcessScope: IDisposable
	{
		Session session;
		LogEntryLevel level;
		string processName;

		internal ProcessScope(Session session, LogEntryLevel level, string processName)
		{
			this.session = session;
			this.level = level;
			this.processName = processName;

			LogEntry entry = new LogEntry(processName, level, LogEntryType.EnterProcess, LogEntryData.Empty);
			session.WriteEntry(entry);
		}

		void IDisposable.Dispose()
		{
			session.LeaveProcess(level, processName);
		}
	}
}
