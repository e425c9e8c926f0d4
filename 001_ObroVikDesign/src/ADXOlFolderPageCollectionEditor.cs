/*
 * Restyles the standard collection editor form for ADXOlFolderPage items. It sets the title, turns
 * OK into a lone Close button, hides Cancel, renames the members label to Pages and makes the
 * window a resizable tool window. Which item types can be added is decided by the base editor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{

    /// <summary>
    /// <para>Designer class for the collection of ADXOlFolderPages</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXOlFolderPageCollectionEditor :
        System.ComponentModel.Design.CollectionEditor
    {
        private CollectionEditor.CollectionForm collectionForm;
        private Type collectionType;

        public ADXOlFolderPageCollectionEditor(Type type)
            :
            base(type)
        {
            // Held for EditValue, which uses it to construct another editor of the same collection
            // type.
            this.collectionType = type;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            if (collectionForm != null && collectionForm.Visible)
            {
                ADXOlFolderPageCollectionEditor currentCollectionEditor = new ADXOlFolderPageCollectionEditor(collectionType);
                return currentCollectionEditor.EditValue(context, provider, value);
            }
            else
                return base.EditValue(context, provider, value);
        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm();
            form.Text = "ADXOlFolderPage Collection Editor";
            // Looks only at the direct children of form.Controls[0]; children with names not
            // listed are skipped.
            foreach (Control c in form.Controls[0].Controls)
            {
                switch (c.Name)
                {
                    case "okCancelTableLayoutPanel":
                        // Child 0 of the panel is treated as OK and child 1 as Cancel, inside a
                        // TableLayoutControlCollection so Add can take column and row.
                        TableLayoutControlCollection tableLayoutControlCollection = c.Controls as TableLayoutControlCollection;
                        int w = c.Width;
                        Control ok = c.Controls[0], cancel = c.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        tableLayoutControlCollection.Remove(ok);
                        tableLayoutControlCollection.Remove(cancel);
                        // Close lands in column 1 and the hidden Cancel in column 0, both in row
                        // 0, and the panel's earlier width is set back below.
                        tableLayoutControlCollection.Add(ok, 1, 0);
                        tableLayoutControlCollection.Add(cancel, 0, 0);
                        c.Width = w;
                        break;
                    case "membersLabel":
                        c.Text = "Pages";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return form;
        }

    }
}
