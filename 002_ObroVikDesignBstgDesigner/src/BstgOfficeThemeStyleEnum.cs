/*
 * Three theme colours numbered zero to two; Default and Off2007Blue both equal Blue.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum BstgOfficeThemeStyleEnum {
    Blue = 0,
    Black = 1,
    Silver = 2,
    Default = Blue,
    Off2007Blue = Blue,
  }
}
