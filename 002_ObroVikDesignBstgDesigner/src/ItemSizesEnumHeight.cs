/*
 * Two sizes whose values are the numbers 22 and 44, so Large is twice Normal.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum ItemSizesEnumHeight {
    Normal = 22,
    Large = 44
  }
}
