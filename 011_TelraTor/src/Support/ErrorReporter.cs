using System.Windows.Forms;

namespace Support
{
    /// <summary>
    /// Reports errors caught by the studio's panels: Report logs them, ShowError also tells the
    /// user.
    /// </summary>
    internal sealed class ErrorReporter
    {
        /// <summary>
        /// Logs the message with where it came from; nothing is logged before the loggers are set
        /// up.
        /// </summary>
        internal void Report(string message, string source, string name)
        {
            if (AppState.Logger != null)
            {
                AppState.Logger.LogError(name + " - " + source + ": " + message);
            }
        }

        internal void ShowError(string message, string source, string name)
        {
            Report(message, source, name);
            MessageBox.Show(message, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
