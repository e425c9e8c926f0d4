using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ObroVik.Projects.Common
{
    #region Enums
    /// <summary>
    /// Kinds of host runtime, hidden from COM; Unknown is 0 and so the default.
    /// </summary>
    [ComVisible(false)]
    public enum ADXRuntimeType
    {
        Unknown,
        InternetExplorer,
        VSTOCompatible,
        Office
    }
    #endregion
}
