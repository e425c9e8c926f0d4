/*
 * Lists four group button styles, numbered zero to three in declaration order.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum BstgGroupButtonStyles {
    Normal,
    Borderless,
    Large,
    DateOnly,
  }
}
