/*
 * Holds two internal helpers: a string table decoded once from an embedded resource, and a watcher
 * that polls a file and calls a handler when its last write time moves forward. StringTable is
 * filled in its static constructor and only read afterwards. FileChangeWatcher checks the file on
 * a thread-pool timer and shares one lock between those checks and Dispose.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.UI;

namespace LogicNP.CryptoLogger.Internal
{
    internal class StringTable
    {
        internal static readonly byte[] ResourceBytes;
        static StringTable()
        {
            if (ResourceBytes == null)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The resource name is the assembly name written twice, so an assembly named Abc
                // loads resource AbcAbc. If the resource is missing, decoding fails and every
                // later use of StringTable throws a TypeInitializationException.
                Stream resourceStream = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
                ResourceBytes = ResourceDecoder.DecodeResource(resourceStream);
            }
        }

        /// <summary>
        /// index is a byte offset into the decoded table where a length prefix starts, and the
        /// prefix gives a byte count of the UTF-16 little-endian text that follows.
        /// </summary>
        internal static string ReadString(int index)
        {
            int length = 0;
            // A clear top bit means a 1-byte length from 0 to 127, bits 10 mean a 2-byte 15-bit
            // length, and bits 11 mean a 4-byte 30-bit length. For example, 0x81 0x2C gives
            // (0x01<<8)|0x2C = 300 bytes, which is 150 characters.
            if ((ResourceBytes[index] & 0x80) == 0)
            {
                length = ResourceBytes[index++];
            }
            else if ((ResourceBytes[index] & 0x40) == 0)
            {
                length = (ResourceBytes[index++] & 0x7f) << 8;
                length |= ResourceBytes[index++];
            }
            else
            {
                length = (ResourceBytes[index++] & 0x3f) << 24;
                length |= ResourceBytes[index++] << 16;
                length |= ResourceBytes[index++] << 8;
                length |= ResourceBytes[index++];
            }

            if (length <= 0)
            {
                return string.Empty;
            }
            string value = System.Text.Encoding.Unicode.GetString(ResourceBytes, index, length);
            // Interning makes repeated reads of the same offset return the same string instance.
            return string.Intern(value);
        }
    }

    internal class FileChangeWatcher : IDisposable
    {
        string filePath;
        DateTime lastWriteTime;
        object syncRoot;
        Timer timer;
        FileNameHandler handler;

        public FileChangeWatcher(FileNameHandler handler, string filePath, int interval)
        {
            this.handler = handler;
            syncRoot = new object();
            this.filePath = filePath;
            // The starting timestamp is taken here, so only writes after construction can trigger
            // the handler.
            lastWriteTime = GetLastWriteTime(filePath);

            // The first check runs after one interval and then every interval milliseconds.
            timer = new Timer(new TimerCallback(OnTimer), null, interval, interval);
        }

        void OnTimer(object state)
        {
            // All exceptions, including those from the handler, are swallowed so the timer keeps
            // firing.
            try
            {
                DateTime currentWriteTime = GetLastWriteTime(filePath);

                // The lock makes the compare, update and handler call one step, so overlapping
                // callbacks cannot report one change twice, and Dispose waits for a running
                // handler.
                lock (syncRoot)
                {
                    // Only a strictly newer time counts, and a path whose time cannot be read
                    // yields DateTime.MinValue, which never counts as newer.
                    if (currentWriteTime > lastWriteTime)
                    {
                        lastWriteTime = currentWriteTime;
                        handler(filePath);
                    }
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            try
            {
                lock (syncRoot)
                {
                    if (timer != null)
                    {
                        timer.Dispose();
                        // Clearing the field turns a second Dispose into a no-op.
                        timer = null;
                    }
                }
            }
            catch
            {
            }
        }

        DateTime GetLastWriteTime(string path)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(path);
                return fileInfo.LastWriteTime;
            }
            catch
            {
            }
            return DateTime.MinValue;
        }
    }
}
