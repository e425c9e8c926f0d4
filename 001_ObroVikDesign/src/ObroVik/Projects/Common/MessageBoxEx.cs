/*
 * Declares a delegate, hidden from COM, that reports a busy flag.
 */
using System.Threading;
using System.Windows.Forms;

namespace ObroVik.Projects.Common
{
    #region Delegates
  
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void RegistratorCallback_Delegate(bool busy);

    #endregion
}
