/*
 * Numbers nine application styles from zero to eight and adds Office2007 as nine, with some names
 * sharing one value.
 */
using System.Runtime.InteropServices;

namespace ObroVik.Design.BstgDesigner
{
  [ComVisible(false)]
  public enum BstgOfficeApplicationStyleEnum {
    Word = 0,
    Outlook = 1,
    Excel = 2,
    Access = 3,
    PowerPoint = 4,
    Publisher = 5,
    InfoPath = 6,
    OneNote = 7,
    Project = 8,
    /// <summary>
    /// Default is an alias that holds Word's value, zero.
    /// </summary>
    Default = Word,
    /// <summary>The Office 2007 application menu and Quick Access Toolbar.</summary>
    Office2007 = 9,
    /// <summary>
    /// Alias of Office2007, so both names hold nine.
    /// </summary>
    OfficeApp2007 = Office2007,
  }
}
