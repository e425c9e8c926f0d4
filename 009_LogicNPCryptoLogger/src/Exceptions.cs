using System;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	///	Represents an error occurring in a LogTarget.
	///	LogTargetException instances are passed to your code through the ErrorHandler delegate.
	/// </summary>
	public class LogTargetException: Exception
	{
		/// <summary>
		/// Kept so handlers can tell which target failed.
		/// </summary>
		internal LogTarget target;

		internal LogTargetException(LogTarget target, string message, Exception innerException): base(message, innerException)
		{
			this.target = target;
		}

		/// <summary>
		/// Gets the LogTarget instance that generated the error.
		/// </summary>
		public LogTarget LogTarget
		{
			get
			{
				return target;
			}
		}

		/// <summary>
		/// Builds the message from the target name and, when present, the inner exception's text.
		/// </summary>
		internal static LogTargetException Create(LogTarget target, Exception innerException)
		{
			string message = string.Empty;

			// Any failure while composing the message is swallowed so that reporting an error
			// never throws; the exception is still returned, possibly with an empty message.
			try
			{
				message = target.GetTargetName()+StringTable.ReadString(146);

				if (innerException != null)
				{
					// The inner exception's message is appended only when it is non-null.
					message += StringTable.ReadString(8694)+innerException.Message;
				}
			}
			catch
			{
			}

			return(new LogTargetException(target, message, innerException));
		}
	}

	/// <summary>
	///	Represents an error occurring when the Session object cannot load its configuration file.
	///	LoadSettingsException instances are passed to your code through the ErrorHandler delegate.
	/// </summary>
	public class LoadSettingsException: Exception
	{
		internal string settingsFile;
		internal int settingsFileWatchPeriod;

		internal LoadSettingsException(string settingsFile, int settingsFileWatchPeriod, string message, Exception innerException): base(message, innerException)
		{
			this.settingsFile = settingsFile;
			this.settingsFileWatchPeriod = settingsFileWatchPeriod;
		}

		/// <summary>
		/// Gets the path name of the settings (configuration) file.
		/// </summary>
		public string SettingsFile
		{
			get
			{
				return settingsFile;
			}
		}

		/// <summary>
		/// Gets the value of Session.SettingsFileWatchPeriod.
		/// </summary>
		public int SettingsFileWatchPeriod
		{
			get
			{
				return settingsFileWatchPeriod;
			}
		}

		/// <summary>
		/// Builds the message from the settings file path and the inner exception's message.
		/// </summary>
		internal static LoadSettingsException Create(string settingsFile, int settingsFileWatchPeriod, Exception innerException)
		{
			string message = string.Empty;

			// A null innerException throws here and is caught, leaving the message empty instead
			// of failing the report.
			try
			{
				message = StringTable.ReadString(15004)+settingsFile+StringTable.ReadString(15075)+innerException.Message;
			}
			catch
			{
			}

			return(new LoadSettingsException(settingsFile, settingsFileWatchPeriod, message, innerException));
		}
	}
}
