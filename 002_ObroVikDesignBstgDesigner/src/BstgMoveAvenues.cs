/*
 * Names two directions with fixed values: Up is zero and Down is one.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum BstgMoveAvenues
  {
    Up = 0,
    Down = 1,
  }
}
