/*
 * Sends each entry's formatted text to the Windows debugger output through the Kernel32
 * OutputDebugString function.
 */
using System.Runtime.InteropServices;

namespace LogicNP.CryptoLogger
{
	public class OutputDebugStringLogTarget : LogTarget
	{
		public OutputDebugStringLogTarget()
		{
		}

		public override void WriteLogEntry(LogEntry le)
		{
			OutputDebugString(FormatLogEntryAsText(le));
		}

		[DllImport("Kernel32.dll", EntryPoint = "OutputDebugString")]
		internal static extern void OutputDebugString(string message);
	}
}
