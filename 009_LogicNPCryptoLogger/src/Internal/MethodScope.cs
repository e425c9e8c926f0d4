/*
 * Brackets a using block with method trace entries. The constructor writes an EnterMethod entry at
 * the given level, and Dispose asks the Session to log leaving the same method at that level.
 */
using System;
using LogicNP.CryptoLogger;

namespace LogicNP.CryptoLogger.Internal
{
	class MethodScope: IDisposable
	{
		Session session;
		LogEntryLevel level;
		string methodName;

		internal MethodScope(Session session, LogEntryLevel level, string methodName)
		{
			this.session = session;
			this.level = level;
			this.methodName = methodName;

			LogEntry entry = new LogEntry(methodName, level, LogEntryType.EnterMethod, LogEntryData.Empty);
			session.WriteEntry(entry);
		}

		void IDisposable.Dispose()
		{
			session.LeaveMethod(methodName, level);
		}
	}
}
