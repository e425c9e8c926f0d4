/*
 * Button display styles numbered zero to seven; ButtonAutomatic is zero, which is also the default
 * of an unset field of this type.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum CommandBarButtonStyles
  {
    ButtonAutomatic = 0,
    ButtonIcon = 0x1,
    ButtonCaption = 0x2,
    ButtonIconAndCaption = 0x3,
    ButtonIconAndWrapCaption = 0x4,
    ButtonIconAndCaptionBelow = 0x5,
    ButtonWrapCaption = 0x6,
    ButtonIconAndWrapCaptionBelow = 0x7,
  }
}
