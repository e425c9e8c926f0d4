/*
 * Three button states numbered zero to two in declaration order.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum CommandBarButtonStates
  {
    ButtonDown,
    ButtonUp,
    ButtonMixed,
  }
}
