/*
 * Public contract of a forms designer built on the Visual Studio automation object. It covers
 * locating the project and documents, filling list boxes with documents, controls and properties,
 * adding or excluding documents, and ending a process by name.
 */
using System.Collections;
using System.Windows.Forms;

namespace ObroVik.Design
{
    public interface IMSFormsDesigner
    {
        EnvDTE.DTE GetDTE();
        void GetFullItemName(string itemName);
        string GetProjectFullName();
        string GetActiveDocument();
        object FindDocument(object collection, string docFullName);
        void ScanDocuments(ListBox listBox, string documentExt, string templateExt);
        void ScanMSFormsControls(ListBox listBox, ObroVik.MSO.ADXMSFormsControl control);
        void ScanProperties(ListBox listBox, string documentName, ArrayList values);
        string AddDocument(string fileName);
        void ExcludeDocument(string fileName);
        void KillProcess(string processName);
    }
}
