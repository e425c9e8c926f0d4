/*
 * Two layout directions; Flow shares Horizontal's value, one, so the two compare equal.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum ChildrenLayoutEnum
  {
    Vertical = 0,
    Horizontal = 1,
    Flow = Horizontal,
  }
}
