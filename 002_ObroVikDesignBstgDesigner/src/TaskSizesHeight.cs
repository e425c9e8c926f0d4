/*
 * Four sizes with the values 30, 44, 60 and 76, rising in declaration order.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum TaskSizesHeight
  {
    Small = 30,
    Medium = 44,
    Medium2 = 60,
    Large = 76
  }
}
