using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LogicNP.CryptoLogger.Internal
{
	internal partial class NamedPipeStream
	{
		/// <summary>
		/// Writes the bytes to the pipe opened by Open, synchronously, through WriteFile.
		/// </summary>
		public override unsafe void Write(byte[] buffer, int offset, int count)
		{
			int bytesWritten;
			fixed(byte* data = buffer)
			{
				if(NativeMethods.WriteFile(handle, data + offset, count, out bytesWritten, IntPtr.Zero) == 0)
				{
					throw new IOException(NativeMethods.GetErrorMessage(Marshal.GetLastWin32Error()));
				}
			}
		}
	}
}
