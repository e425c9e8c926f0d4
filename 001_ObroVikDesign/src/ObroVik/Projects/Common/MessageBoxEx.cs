using System.Threading;
using System.Windows.Forms;

namespace ObroVik.Projects.Common
{
    #region Enums
    
    /// <summary>
    /// Single buttons are bit flags, so sets combine with OR; Ok is 0, so OkCancel equals Cancel
    /// (1) and the Ok flag can't be tested with AND.
    /// </summary>
    internal enum MessageBoxExButtons
    {
        Ok = 0,
        Cancel = 1,
        Yes = 2,
        No = 4,
        Abort = 8,
        Retry = 16,
        Ignore = 32,
        /// <summary>
        /// 8 | 16 | 32 = 56.
        /// </summary>
        AbortRetryIgnore = Abort | Retry | Ignore, // = 56
        OkCancel = Ok | Cancel, // = 1
        RetryCancel = Retry | Cancel, // = 17
        YesNo = Yes | No, // = 6
        YesNoCancel = Yes | No | Cancel, // = 7
    }

    /// <summary>
    /// Plain sequential values, not flags, so icons cannot be combined.
    /// </summary>
    internal enum MessageBoxExIcon
    {
        None = 0,
        Asterisk = 1,
        Error = 2,
        Exclamation = 3,
        Hand = 4,
        Information = 5,
        Question = 6,
        Stop = 7,
        Warning = 8,
        
    }

    internal enum TimeoutResult
    {
        Default = 0,
        Cancel = 1,
        Timeout = 2,
    } 
    
    #endregion

    #region Strutures

    /// <summary>
    /// Results are strings, so a caller compares the returned text with these constants.
    /// </summary>
    internal struct MessageBoxExResult
    {
        public const string Ok = "OK";
        public const string Cancel = "Cancel";
        public const string Yes = "Yes";
        public const string No = "No";
        public const string Abort = "Abort";
        public const string Retry = "Retry";
        public const string Ignore = "Ignore";
        public const string Timeout = "Timeout";
    }

    #endregion

    #region Delegates
  
    /// <summary>
    /// The flag is true while registration is busy and false when it ends.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void RegistratorCallback_Delegate(bool busy);

    #endregion
}
