/*
 * Customizes the standard collection editor form for task pane collections. It retitles the form,
 * renames OK to Close, hides Cancel and swaps the two buttons' columns, relabels the members list,
 * and makes the window a sizable tool window. Controls are found by the base form's control names,
 * so any control whose name does not match is left as it is.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObroVik.Design
{
	/// <summary>
	///  Summary description for ADXTaskPaneCollectionEditor.
	/// </summary>
	[ComVisible(false)]
	public class ADXTaskPaneCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		private CollectionForm collectionForm;
        private Type collectionType;
		/// <summary>
		/// The collection type is kept so EditValue can build another editor for the same type.
		/// </summary>
		public ADXTaskPaneCollectionEditor(Type type) : base (type)
		{
            collectionType = type;
		}
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(collectionForm != null && collectionForm.Visible)
			{
				// user opened and closed another editor without closing this one
				ADXTaskPaneCollectionEditor editor = new ADXTaskPaneCollectionEditor(collectionType);
				return editor.EditValue(context, provider, value);
			}
			else
			{
				return base.EditValue(context, provider, value);
			}
		}
        protected override CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm fm = base.CreateCollectionForm();
            Form form = fm;
            form.Text = "ADXTaskPane Collection Editor";
            // Expects the form's first control to be the layout that holds the buttons panel and
            // the members label.
            Control mainControl = form.Controls[0];
            foreach (Control ctrl in mainControl.Controls) 
            {
                switch(ctrl.Name)
                {
                    case "okCancelTableLayoutPanel":
                        TableLayoutControlCollection collection = ctrl.Controls as TableLayoutControlCollection;
                        // The panel width is read before the buttons move and restored afterwards;
                        // Close is re-added at column 1, row 0 and the hidden Cancel at column 0,
                        // row 0, leaving Close as the only visible button.
                        int width = ctrl.Width;
                        Control ok = ctrl.Controls[0];
                        Control cancel = ctrl.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        collection.Remove(ok);
                        collection.Remove(cancel);
                        collection.Add(ok, 1, 0);
                        collection.Add(cancel, 0, 0);
                        ctrl.Width = width;
                        break;
                    case "membersLabel":
                        ctrl.Text = "Panes";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return fm;
        }
    } //ADXTaskPaneCollectionEditor
}
