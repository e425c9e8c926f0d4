/*
 * Declares kernel32 entry points and constants for working with named pipes and raw handles:
 * creating, connecting, reading, writing, disconnecting and closing, with overlapped I/O through
 * NativeOverlapped pointers. GetErrorMessage turns a Win32 error code into system text.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;

namespace LogicNP.CryptoLogger.Internal
{
	class NativeMethods
	{
		internal const UInt32 DuplexAccess = 3;
		internal const UInt32 WriteAccess = 0x40000000;
		internal const int PipeModeFlag = 2;
		internal const int PipeReadModeFlag = 4;
		internal const UInt32 ReadAccess = 0x80000000;
		internal const UInt32 WriteAccessMask = 0x40000000;
		internal const UInt32 OpenExistingDisposition = 3;
		/// <summary>
		/// With overlapped connects, ConnectNamedPipe can return zero while a client is already
		/// attached (ErrorPipeConnected) or while the connect is still pending (ErrorIoPending), so
		/// these two codes are not failures.
		/// </summary>
		internal const uint ErrorPipeConnected = 535;
		internal const uint ErrorIoPending = 997;
		/// <summary>
		/// CreateFile and CreateNamedPipe return this value, not zero, when they fail.
		/// </summary>
		internal static readonly IntPtr InvalidHandleValue = new IntPtr(-1);
		internal const string PipePathPrefix = @"\\.\pipe\";
		internal const int BufferSize = 4096;


		/// <summary>
		/// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error after the
		/// call.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr CreateNamedPipe(string pipeName, uint openMode, uint pipeMode, uint maxInstances, uint outBufferSize, uint inBufferSize, uint defaultTimeout, IntPtr securityAttributes);

		/// <summary>
		/// The overlapped structure must stay valid and pinned until the pending connect completes,
		/// which GetOverlappedResult reports.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static unsafe extern int ConnectNamedPipe(IntPtr pipeHandle, NativeOverlapped* overlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool DisconnectNamedPipe(IntPtr pipeHandle);

		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		internal static unsafe extern int GetOverlappedResult(IntPtr handle, NativeOverlapped* overlapped, ref int bytesTransferred, bool wait);

		/// <summary>
		/// The byte pointer must point at fixed memory of at least bytesToWrite bytes for the whole
		/// call.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static unsafe extern int WriteFile(IntPtr handle, byte* buffer, int bytesToWrite, out int bytesWritten, IntPtr overlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static unsafe extern int ReadFile(IntPtr handle, byte* buffer, int bytesToRead, out int bytesRead, NativeOverlapped* overlapped);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool CloseHandle(IntPtr handle);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

		[DllImport("kernel32.dll")]
		internal static extern bool SetNamedPipeHandleState(IntPtr pipeHandle, ref int mode, IntPtr maxCollectionCount, IntPtr collectDataTimeout);

		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		internal static extern int FormatMessage(int flags, IntPtr source, int messageId, int languageId, StringBuilder buffer, int size, IntPtr arguments);


		/// <summary>
		/// FormatMessage returns the number of characters written into the 512-character buffer;
		/// zero means no text was produced, and then an empty string is returned.
		/// </summary>
		internal static string GetErrorMessage(int errorCode)
		{
			StringBuilder buffer = new StringBuilder(512);
			int length = FormatMessage(12800, IntPtr.Zero, errorCode, 0, buffer, buffer.Capacity, IntPtr.Zero);

			if (length != 0)
			{
				return buffer.ToString();
			}

			return string.Empty;
		}


		public delegate void LogMessageHandler(string message);
	}
}
