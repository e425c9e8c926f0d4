using System;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Specifies the conditions that should cause a flush operation on the Session buffer, thus causing entries to be passed to targets.
	/// </summary>
	/// <remarks>
	/// To specify more than one condition, you can use the Or operator. For example: <c>OnSizeCrossed | OnLevelCrossed</c>.
	/// </remarks>
	[Flags]
	public enum BufferFlushMode
	{
		/// <summary>
		/// Flush is triggered when the Session buffer reaches its maximum size.
		/// </summary>
		OnSizeCrossed = 1,
		/// <summary>
		/// Flush is triggered when a log entry is equal or greater than Session.BufferFlushLevel.
		/// </summary>
		OnLevelCrossed = 2,
		/// <summary>
		/// Flush is triggered when a LogTarget instance is closed.
		/// </summary>
		OnTargetClosed = 4,
		/// <summary>
		/// All: OnSizeCrossed | OnLevelCrossed | OnTargetClosed.
		/// </summary>
		All = 7,
		/// <summary>
		/// Flush is triggered when the buffer is full: the same as OnSizeCrossed.
		/// </summary>
		OnBufferFull = OnSizeCrossed,
	}
}
