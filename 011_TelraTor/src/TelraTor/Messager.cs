using System;
using System.Windows.Forms;
using Support;

namespace TelraTor
{
    /// <summary>
    /// Message boxes with a shared caption, and exception logging for the effect panels.
    /// </summary>
    internal static class Messager
    {
        internal static string Caption = string.Empty;

        internal static void ShowError(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void ShowInformation(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Logs the exception with the method and control it came from; callers are catch blocks,
        /// so nothing is logged (and nothing thrown) before the loggers are set up.
        /// </summary>
        internal static void DoProcessException(Exception exception, string method, string name)
        {
            if (AppState.Logger != null)
            {
                AppState.Logger.LogError(name + "." + method + ": " + exception);
            }
        }
    }
}
