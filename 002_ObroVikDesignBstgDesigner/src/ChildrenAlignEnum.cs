/*
 * Only the column part of each name sets its value: left is zero, centre one and right two, so
 * TopLeft equals BottomLeft.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum ChildrenAlignEnum
  {
    TopLeft = 0,
    TopCenter = 1,
    TopRight = 2,
    MiddleLeft = 0,
    MiddleCenter = 1,
    MiddleRight = 2,
    BottomLeft = 0,
    BottomCenter = 1,
    BottomRight = 2,
    AlignBeginning = 0,
    AlignEnd = 2,
    /// <summary>The children stretch across the container.</summary>
    FillContainer = 3
  }
}
