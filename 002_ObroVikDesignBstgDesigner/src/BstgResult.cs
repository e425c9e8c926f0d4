/*
 * Outcome codes where OK is zero and each value from one to six names another outcome.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum BstgResult {
    OK = 0,
    ControlNotFound = 1,
    ParentControlNotFound = 2,
    CanNotCreateControl = 3,
    CanNotSetControlPropery = 4,
    Cancelled = 5,
    IDNotSelected = 6,
  }
}
