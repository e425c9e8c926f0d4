/*
 * Wraps a Win32 semaphore, created through CreateSemaphore, as a WaitHandle so it can be waited
 * on; Acquire raises its count through ReleaseSemaphore and returns the count before the raise.
 */
using System;
using System.Threading;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Support {
	internal sealed class SingleInstanceMutex : WaitHandle {
        /// <summary>
        /// Win32 code for a named object that already exists.
        /// </summary>
        private const int ERROR_ALREADY_EXISTS = 183;

        internal SingleInstanceMutex(int initialCount, int maximumCount)
            : this(initialCount, maximumCount, null)
        {
        }

        internal SingleInstanceMutex(int initialCount, int maximumCount, string name)
        {
            IntPtr semaphore = NativeMethods.CreateSemaphore(IntPtr.Zero, initialCount, maximumCount, name);
            this.Handle = semaphore;
        }

        internal SingleInstanceMutex(int initialCount, int maximumCount, String name, out Boolean createdNew)
        {
            createdNew = false;
            IntPtr semaphore = NativeMethods.CreateSemaphore(IntPtr.Zero, initialCount, maximumCount, name);

            // Read right after creation; any code other than 183 counts as a new semaphore.
            int errorCode = Marshal.GetLastWin32Error();
            createdNew = (errorCode != ERROR_ALREADY_EXISTS);
            this.Handle = semaphore;
        }

        internal int Acquire() {
            return Acquire(1);
        }

        /// <summary>
        /// For example, count 0 and releaseCount 1 returns 0 and leaves the count at 1; going past
        /// maximumCount makes the call fail and throws.
        /// </summary>
        internal int Acquire(int releaseCount) {
            int previousCount = 0;
            if (!NativeMethods.ReleaseSemaphore(this.Handle, releaseCount, out previousCount)) {
                throw new Exception();
            }

            return previousCount;
        }
    }
}
