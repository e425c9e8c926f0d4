/*
 * Temporarily sets a Session's Level and puts back the earlier level on Dispose, so a using block
 * bounds the change; nested scopes must be disposed innermost first.
 */
using System;
using LogicNP.CryptoLogger;

namespace LogicNP.CryptoLogger.Internal
{
	class LevelScope: IDisposable
	{
		Session session;
		LogEntryLevel previousLevel;

		internal LevelScope(Session session, LogEntryLevel level)
		{
			this.session = session;
			previousLevel = session.Level;
			this.session.Level = level;
		}

		void IDisposable.Dispose()
		{
			session.Level = previousLevel;
		}
	}
}
