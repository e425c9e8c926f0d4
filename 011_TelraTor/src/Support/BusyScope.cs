using System;
using System.Windows.Forms;

namespace Support
{
    /// <summary>
    /// Shows the wait cursor while a busy block runs and restores the previous cursor when the
    /// scope is disposed.
    /// </summary>
    internal sealed class BusyScope : IDisposable
    {
        private readonly Cursor previous;

        internal BusyScope(bool busy)
        {
            previous = Cursor.Current;
            if (busy)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
