/*
 * Three styles numbered zero to two; Large aliases Warning and Small aliases Error.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum GroupStyles
  {
    Normal,
    Warning,
    Error,
    Large = Warning,
    Small = Error
  }
}
