/*
 * Four tab display modes, numbered zero to three in declaration order.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum RibbonTabDisplayMode
  {
    Image16Only = 0,
    Image16AndCaption = 1,
    Image32AndCaption = 2,
    CaptionOnly = 3
  }
}
