using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ObroVik.Projects.Common
{
	#region Interfaces
	internal interface IApplicationContext
	{
		string ProductName { get; }
		string ModuleName { get; }
		string TypeName { get; }
		IWin32Window ParentWindowHandle { get; }
	}
	#endregion

	#region Enums
	internal enum ADXTargetRegistryHive
	{
		trh32Bits,
		trh64Bits
	}

	#region Registry
	/// <summary>
	/// These are the Win32 predefined root key handles; unchecked is needed because they exceed
	/// int.MaxValue.
	/// </summary>
	[ComVisible(false)]
	internal enum ADXRegistryRootKeys : int
	{
		rrkClassesRoot = unchecked((int)0x80000000),
		rrkCurrentUser = unchecked((int)0x80000001),
		rrkLocalMachine = unchecked((int)0x80000002),
		rrkUsers = unchecked((int)0x80000003),
		rrkCurrentConfig = unchecked((int)0x80000005),
		rrkDynData = unchecked((int)0x80000006),
		rrkPerformanceData = unchecked((int)0x80000004)
	}
	#endregion

	#region MessageBox
	internal enum TimeoutResult
	{
		Default,
		Cancel,
		Timeout
	}
	/// <summary>
	/// Combined values are ORs of single buttons: YesNo is 0x2|0x4 = 6 and RetryCancel is 0x10|0x1
	/// = 0x11. OkCancel equals Cancel because Ok is 0.
	/// </summary>
	internal enum MessageBoxExButtons
	{
		Ok = 0x0000,				/*!< The message box contains one push button: OK */
		Cancel = 0x0001,
		Yes = 0x0002,
		No = 0x0004,
		Abort = 0x0008,
		Retry = 0x10,
		Ignore = 0x20,
		AbortRetryIgnore = Abort | Retry | Ignore, /*!< The message box contains three push buttons: Abort, Retry, and Ignore. */
		OkCancel = 0x00000001,		/*!< The message box contains two push buttons: OK and Cancel */
		RetryCancel = 0x00000011,	/*!< The message box contains two push buttons: Retry and Cancel */
		YesNo = 0x00000006,			/*!< The message box contains two push buttons: Yes and No */
		YesNoCancel = 0x00000007	/*!< The message box contains three push buttons: Yes, No, and Cancel */
	};

	internal enum MessageBoxExIcon
	{
		None        = 0x0000,
		Asterisk    = 0x00000001,
		Error       = 0x00000002,
		Exclamation = 0x00000003,
		Hand        = 0x00000004,
		Information = 0x00000005,
		Question    = 0x00000006,
		Stop        = 0x00000007,
		Warning     = 0x00000008
	};

	// Result = "OK" or "Cancel" or "Yes" "No" "Abort" "Retry" "Ignore" "Timeout"
	internal struct MessageBoxExResult
	{
		/// <summary>
		/// Results are compared as these strings, so the text must not change.
		/// </summary>
		public const string Ok = "OK";
		public const string Cancel = "Cancel";
		public const string Yes = "Yes";
		public const string No = "No";
		public const string Abort = "Abort";
		public const string Retry = "Retry";
		public const string Ignore = "Ignore";
		public const string Timeout = "Timeout";
	};
	#endregion

	#endregion
}
