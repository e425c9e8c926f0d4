/*
 * Holds fixed error message texts as internal compile-time constants, so code elsewhere in the
 * assembly can reuse the same wording.
 */
namespace LogicNP.CryptoLogger.Internal
{
	using LogicNP.CryptoLogger;
	
	internal class Messages
	{
		/// <summary>
		/// Tells callers the order to follow: remove the target, change its settings, then add it
		/// back through Logger.Targets.Add.
		/// </summary>
		internal const string ChangeSettingsAfterUseError =
			"Cannot change settings once the target has been used. Remove target from logger, change settings as desired and then re-insert the target using Logger.Targets.Add method.";
		internal const string RemoveMainSessionError =
			"Cannot remove the main session.";
		internal const string VariableNameEmptyError =
			"The variable name cannot be null or empty string.";
		internal const string PipeNameEmptyError =
			"Pipe name cannot be null or empty.";
		internal const string TcpAsyncModeError =
			"The TcpLogTarget can only be used in Async mode.";
	}
}
