using System;
using System.Runtime.InteropServices;

namespace Support
{
    /// <summary>Windows API calls of the licence code (stand-ins under stubs/Win32 on Mono).</summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateSemaphore(IntPtr attributes, int initialCount, int maximumCount, string name);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ReleaseSemaphore(IntPtr handle, int releaseCount, out int previousCount);

        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U1)]
        internal static extern bool StrongNameSignatureVerificationEx(string filePath, [MarshalAs(UnmanagedType.U1)] bool forceVerification, [MarshalAs(UnmanagedType.U1)] ref bool wasVerified);
    }
}
