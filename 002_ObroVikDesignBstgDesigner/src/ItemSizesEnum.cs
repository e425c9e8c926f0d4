/*
 * Two size codes over int; Small and itmSmall equal Normal, and itmLarge equals Large.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum ItemSizesEnum : int
  {
    Normal = 0,
    Large = 1,
    Small = Normal,
    itmSmall = Normal,
    itmLarge = Large
  }
}
