/*
 * Help panel contract, hidden from COM: list verbs, run one by index, react to visibility.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
    [ComVisible(false)]
    internal interface IHelpPanel
    {
        SortedList GetVerbs();
        void ExecuteVerb(int index);
        void VisibleChanged(bool visible);
    }
}
