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
    Both = 3,
    None = Neither,
    ExpandNone = Neither,
    /// <summary>The three states of a backstage control's Expand setting, and the Office menu view's own.</summary>
    Collapse = 4,
    Expand = 5,
    Fill = 6,
    BeforeGroup = 7
  }
}
