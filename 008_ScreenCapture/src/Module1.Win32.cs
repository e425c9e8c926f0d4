internal partial class Module1
{
	/// <summary>
	/// The Windows entry points the wrappers above forward to (user32, gdi32 and the C runtime).
	/// </summary>
	internal static unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return User32.SendMessageW(hWnd, Msg, wParam, lParam);
	}
	internal static unsafe int GetClassNameW(HWND__* hWnd, char* lpClassName, int nMaxCount)
	{
		return User32.GetClassNameW(hWnd, lpClassName, nMaxCount);
	}
	internal static unsafe int GetObjectW(void* h, int c, void* pv)
	{
		return Gdi32.GetObjectW(h, c, pv);
	}
	internal static unsafe int DispatchMessageW(tagMSG* lpMsg)
	{
		return User32.DispatchMessageW(lpMsg);
	}
	internal static unsafe int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
	{
		return User32.MessageBoxW(hWnd, lpText, lpCaption, uType);
	}
	internal static unsafe char* ms(char* _Str, char _Ch)
	{
		return Crt.wcschr(_Str, _Ch);
	}
}
