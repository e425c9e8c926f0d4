/*
 * Read-only product, module and type names plus a parent window.
 */
using System.Windows.Forms;

namespace ObroVik.Projects.Common
{
    internal interface IApplicationContext
    {
        string ProductName { get; }
        string ModuleName { get;  }
        string TypeName { get; }
        IWin32Window ParentWindowHandle { get; }
    }
}
