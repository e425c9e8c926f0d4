using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// Each value equals its row count, and Divider has zero rows.
  /// </summary>
  [ComVisible(false)]
  public enum RibbonTabSectionType
  {
    Divider = 0,
    OneRow = 1,
    TwoRows = 2,
    ThreeRows = 3,
    /// <summary>A section that lays nothing out and shows only its divider.</summary>
    Automatic = Divider
  }
}
