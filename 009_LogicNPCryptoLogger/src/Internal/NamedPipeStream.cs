/*
 * Wraps a client handle to an existing named pipe as a write-only stream for a PipeLogTarget,
 * which owns this object and reads its handle to report whether it is open. Open builds the pipe
 * path from the target's server and pipe names after resolving placeholders, then connects. Close
 * releases the handle and restores the invalid sentinel, so Open can connect again later. Reading,
 * seeking, length and position do nothing or return zero.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LogicNP.CryptoLogger.Internal
{
	// Provides write access to a named pipe as a .Net System.IO.Stream object
	internal partial class NamedPipeStream : Stream
	{
		private const uint GenericRead			= 0x80000000;
		private const uint GenericWrite			= 0x40000000;
		private const uint OpenExisting			= 3;
		private const uint FileFlagOverlapped	= 0x40000000;

		private string innerFileName;
		private PipeLogTarget logTarget;
		internal IntPtr handle = NativeMethods.InvalidHandleValue;
		
		internal NamedPipeStream(PipeLogTarget stream)
		{
			logTarget = stream;
		}

		internal bool Open()
		{
			// Open does nothing when a handle is already held.
			if(handle != NativeMethods.InvalidHandleValue)
				return(true);

			if((logTarget.pipeName == null)
				|| (logTarget.pipeName.Length == 0))
			{
				throw new Exception("Invalid name");
			}

			// For server "." and pipe name "P", this yields \\.\pipe\P.
			innerFileName = @"\\" + logTarget.logger.ResolvePlaceHolders(logTarget.serverName)
				+ @"\pipe\" + logTarget.logger.ResolvePlaceHolders(logTarget.pipeName);

			// OpenExisting fails rather than creating a pipe, so a server must already be
			// listening. On failure, the Win32 error text becomes the exception message.
			handle = NativeMethods.CreateFile(
				innerFileName,
				GenericRead | GenericWrite,
				0,		// Do not share the resource
				IntPtr.Zero,
				OpenExisting,
				FileFlagOverlapped,
				IntPtr.Zero);
			if(handle == NativeMethods.InvalidHandleValue)
			{
				int error = Marshal.GetLastWin32Error();
				string errorText = NativeMethods.GetErrorMessage(error);
				throw new Exception(errorText);
			}
			return(true);
		}

		public override void Close()
		{
			if(handle != NativeMethods.InvalidHandleValue)
			{
				NativeMethods.CloseHandle(handle);
				handle = NativeMethods.InvalidHandleValue;
			}
		}

		public override bool CanRead
		{
			get
			{
				return false;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		public override void Flush()
		{
		}

		public override long Length
		{
			get
			{
				return(0);
			}
		}

		public override long Position
		{
			get
			{
				return(0);
			}
			set
			{
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return(0);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return(0);
		}

		public override void SetLength(long value)
		{
		}
	}
}
