using System;
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// The task sizes a backstage task group may show, one bit each.
  /// </summary>
  [ComVisible(false), Flags]
  public enum AllowedTaskSizesEnum
  {
    None = 0,
    Large = 1,
    Medium = 2,
    Small = 4
  }
}
