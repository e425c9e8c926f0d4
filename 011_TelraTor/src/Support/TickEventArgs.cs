/*
 * Holds one validation tick's outcome: status, failure exception and timestamps, written by
 * RunTickLoop, which reuses one instance across ticks.
 */
using System;
using System.Runtime.CompilerServices;
namespace Support
{
	internal sealed class TickEventArgs : EventArgs
	{
		internal Exception FailureCause;
		internal TickStatus StatusCode;
		internal DateTime EventTime;
		internal DateTime AttemptedAt;
		internal TickEventArgs()
		{
		}
		[SpecialName]
		public TickStatus GetStatusCode()
		{
			return this.StatusCode;
		}
		[SpecialName]
		public Exception GetFailureCause()
		{
			return this.FailureCause;
		}
	}
}
