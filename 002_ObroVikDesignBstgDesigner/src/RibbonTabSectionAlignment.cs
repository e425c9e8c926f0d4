/*
 * Two section alignments: Top is zero and Middle is one.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum RibbonTabSectionAlignment
  {
    Top = 0,
    Middle = 1,
  }
}
