/*
 * Edits the set of supported host applications, a flags value, through a drop-down of check boxes
 * whose items depend on the edited instance's type. EditValue first replaces the CheckedListBox
 * with a new one listing 7 hosts for an ADXTaskPane, 3 for an ADXDocumentInspector and 11 for
 * anything else. It then checks the boxes from the current flags, shows the list through the
 * Windows Forms editor service and rebuilds the flags from the boxes. Building the list and
 * mapping the flags use the same type tests, so each branch's item order and its check indexes
 * must be changed together.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	/// <para>ADXSupportedAppsEditor Designer Editor</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
    public class ADXSupportedAppsEditor : UITypeEditor
    {
        /// <summary>
        /// Looked up again on every edit from the provider passed in.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// Recreated on each edit, so the item set matches the edited instance's type.
        /// </summary>
        private CheckedListBox listBox;

        public ADXSupportedAppsEditor()
            : base()
        { 
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Unlike GetEditStyle, this does not require context.Instance; a null instance fails
            // both type tests and gets the 11-item list.
            if (context != null && provider != null)
            {
                try
                {
                    // Items are rebuilt on each edit so they match the branch for this instance type.
                    if (listBox != null)
                    {
                        // Disposes the control from the previous edit before a fresh one replaces
                        // it.
                        listBox.Dispose();
                        listBox = null;
                    }
                    if (listBox == null)
                    {
                        listBox = new CheckedListBox();
                        // CheckOnClick lets a single click toggle a box instead of first selecting
                        // the item.
                        listBox.CheckOnClick = true;
                        listBox.BorderStyle = BorderStyle.None;
                        listBox.BeginUpdate();
                        // Excel and Word are indexes 0 and 1 in all three lists.
                        listBox.Items.Add("Excel");
                        listBox.Items.Add("Word");
                        // Task pane order is Excel, Word, Outlook, PowerPoint, Access, InfoPath,
                        // Project, so InfoPath is index 5 here but index 10 in the default list.
                        if (context.Instance is ADXTaskPane)
                        {
                            listBox.Items.Add("Outlook");
                            listBox.Items.Add("PowerPoint");
                            listBox.Items.Add("Access");
                            listBox.Items.Add("InfoPath");
                            listBox.Items.Add("Project");
                            listBox.EndUpdate();
                            // Heights are fixed per branch and rise with the item count: 150 for 7
                            // items, 90 for 3, 195 for 11.
                            listBox.Height = 150; 
                        }
                        else if (context.Instance is ADXDocumentInspector)
                        {
                            // Document inspector list: Excel, Word and PowerPoint at indexes 0 to
                            // 2.
                            listBox.Items.Add("PowerPoint");
                            listBox.EndUpdate();
                            listBox.Height = 90;
                        }
                        else
                        {
                            // Default order after Excel and Word: Outlook, PowerPoint, Access,
                            // Project, FrontPage, MapPoint, Visio, Publisher, InfoPath, at indexes
                            // 2 to 10.
                            listBox.Items.Add("Outlook");
                            listBox.Items.Add("PowerPoint");
                            listBox.Items.Add("Access");
                            listBox.Items.Add("Project");
                            listBox.Items.Add("FrontPage");
                            listBox.Items.Add("MapPoint");
                            listBox.Items.Add("Visio");
                            listBox.Items.Add("Publisher");
                            listBox.Items.Add("InfoPath");
                            listBox.EndUpdate();
                            listBox.Height = 195; 
                        }
                    }
                    // The service is fetched after the list is built, so without a service a new
                    // list still exists, nothing is shown and the value is returned as passed.
                    edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (edSvc != null)
                    {
                        // The cast throws unless value is an ADXOfficeHostApp; the catch reports
                        // it, and the original value is returned.
                        ADXOfficeHostApp currentValue = (ADXOfficeHostApp)value;
                        // Repeats the type tests used to build the list, so the indexes below line
                        // up with the items just added.
                        if (context.Instance is ADXTaskPane)
                        {                            
                            // Each box mirrors one flag: ohaExcel|ohaOutlook checks items 0 and 2,
                            // and if the user also checks item 6, the result below is
                            // ohaExcel|ohaOutlook|ohaProject.
                            listBox.SetItemCheckState(0, (currentValue & ADXOfficeHostApp.ohaExcel) == ADXOfficeHostApp.ohaExcel ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(1, (currentValue & ADXOfficeHostApp.ohaWord) == ADXOfficeHostApp.ohaWord ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(2, (currentValue & ADXOfficeHostApp.ohaOutlook) == ADXOfficeHostApp.ohaOutlook ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(3, (currentValue & ADXOfficeHostApp.ohaPowerPoint) == ADXOfficeHostApp.ohaPowerPoint ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(4, (currentValue & ADXOfficeHostApp.ohaAccess) == ADXOfficeHostApp.ohaAccess ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(5, (currentValue & ADXOfficeHostApp.ohaInfoPath) == ADXOfficeHostApp.ohaInfoPath ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(6, (currentValue & ADXOfficeHostApp.ohaProject) == ADXOfficeHostApp.ohaProject ? CheckState.Checked : CheckState.Unchecked);
                            // Blocks until the drop-down closes; the check states read afterwards
                            // are the final choices.
                            edSvc.DropDownControl(listBox);
                            // Rebuilt from zero, so flags this list does not show are dropped: a
                            // task pane value of ohaExcel|ohaVisio comes back as ohaExcel even if
                            // nothing is changed.
                            currentValue = 0;
                            if (listBox.GetItemCheckState(0) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaExcel;
                            if (listBox.GetItemCheckState(1) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaWord;
                            if (listBox.GetItemCheckState(2) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaOutlook;
                            if (listBox.GetItemCheckState(3) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaPowerPoint;
                            if (listBox.GetItemCheckState(4) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaAccess;
                            if (listBox.GetItemCheckState(5) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaInfoPath;
                            if (listBox.GetItemCheckState(6) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaProject;
                        }
                        else if (context.Instance is ADXDocumentInspector)
                        {
                            // Only Excel, Word and PowerPoint are mapped here; any other host flag
                            // in the value is lost on return.
                            listBox.SetItemCheckState(0, (currentValue & ADXOfficeHostApp.ohaExcel) == ADXOfficeHostApp.ohaExcel ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(1, (currentValue & ADXOfficeHostApp.ohaWord) == ADXOfficeHostApp.ohaWord ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(2, (currentValue & ADXOfficeHostApp.ohaPowerPoint) == ADXOfficeHostApp.ohaPowerPoint ? CheckState.Checked : CheckState.Unchecked);
                            edSvc.DropDownControl(listBox);
                            currentValue = 0;
                            if (listBox.GetItemCheckState(0) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaExcel;
                            if (listBox.GetItemCheckState(1) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaWord;
                            if (listBox.GetItemCheckState(2) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaPowerPoint;
                        }
                        else
                        {
                            // Eleven boxes map one flag each, in the order the default list was
                            // filled.
                            listBox.SetItemCheckState(0, (currentValue & ADXOfficeHostApp.ohaExcel) == ADXOfficeHostApp.ohaExcel ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(1, (currentValue & ADXOfficeHostApp.ohaWord) == ADXOfficeHostApp.ohaWord ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(2, (currentValue & ADXOfficeHostApp.ohaOutlook) == ADXOfficeHostApp.ohaOutlook ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(3, (currentValue & ADXOfficeHostApp.ohaPowerPoint) == ADXOfficeHostApp.ohaPowerPoint ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(4, (currentValue & ADXOfficeHostApp.ohaAccess) == ADXOfficeHostApp.ohaAccess ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(5, (currentValue & ADXOfficeHostApp.ohaProject) == ADXOfficeHostApp.ohaProject ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(6, (currentValue & ADXOfficeHostApp.ohaFrontPage) == ADXOfficeHostApp.ohaFrontPage ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(7, (currentValue & ADXOfficeHostApp.ohaMapPoint) == ADXOfficeHostApp.ohaMapPoint ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(8, (currentValue & ADXOfficeHostApp.ohaVisio) == ADXOfficeHostApp.ohaVisio ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(9, (currentValue & ADXOfficeHostApp.ohaPublisher) == ADXOfficeHostApp.ohaPublisher ? CheckState.Checked : CheckState.Unchecked);
                            listBox.SetItemCheckState(10, (currentValue & ADXOfficeHostApp.ohaInfoPath) == ADXOfficeHostApp.ohaInfoPath ? CheckState.Checked : CheckState.Unchecked);
                            edSvc.DropDownControl(listBox);
                            currentValue = 0;
                            if (listBox.GetItemCheckState(0) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaExcel;
                            if (listBox.GetItemCheckState(1) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaWord;
                            if (listBox.GetItemCheckState(2) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaOutlook;
                            if (listBox.GetItemCheckState(3) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaPowerPoint;
                            if (listBox.GetItemCheckState(4) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaAccess;
                            if (listBox.GetItemCheckState(5) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaProject;
                            if (listBox.GetItemCheckState(6) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaFrontPage;
                            if (listBox.GetItemCheckState(7) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaMapPoint;
                            if (listBox.GetItemCheckState(8) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaVisio;
                            if (listBox.GetItemCheckState(9) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaPublisher;
                            if (listBox.GetItemCheckState(10) == CheckState.Checked) currentValue |= ADXOfficeHostApp.ohaInfoPath;
                        }
                        // Reached only after a completed drop-down; an exception before this line
                        // leaves value as it was passed in.
                        value = currentValue;
                    }
                }
                catch (Exception e)
                {
                    // Errors are shown to the user instead of being thrown to the property grid.
                    MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Drop-down style only when an instance is present; otherwise the base editor's style
            // is returned.
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

    }
}
