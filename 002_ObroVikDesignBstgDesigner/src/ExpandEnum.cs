using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// Both equals Horizontal | Vertical (1 | 2 = 3), so bit tests work.
  /// </summary>
  [ComVisible(false)]
  public enum ExpandEnum
  {
    Neither = 0,
    Horizontal = 1,
    Vertical = 2,
    Both = 3
  }
}
