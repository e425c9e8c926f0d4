/*
 * Two edit box styles: ComboNormal is zero and ComboLabel is one.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum CommandBarEditBoxStyles {
    ComboNormal = 0,
    ComboLabel = 1,
  }
}
