/*
 * Restyles the standard collection editor form for ADXOlBar shortcuts. The form gets its own
 * title, a single Close button in place of OK and Cancel, a members label reading Shortcuts and a
 * sizable tool window border. The item types offered come from the base editor, since
 * CreateNewItemTypes is not overridden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
    /// <summary>
    /// <para>Designer class for the collection of ADXOlBar shortcuts</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXOlBarShortcutCollectionEditor :
        System.ComponentModel.Design.CollectionEditor
    {
        private CollectionEditor.CollectionForm collectionForm;
        private Type collectionType;

        public ADXOlBarShortcutCollectionEditor(Type type):
            base(type)
        {
            // Stored so EditValue can construct another editor of this kind for the same
            // collection type.
            this.collectionType = type;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            if (collectionForm != null && collectionForm.Visible)
            {
                ADXOlBarShortcutCollectionEditor currentADXOlBarShortcutCollectionEditor = new ADXOlBarShortcutCollectionEditor(collectionType);
                return currentADXOlBarShortcutCollectionEditor.EditValue(context, provider, value);
            }
            else
                return base.EditValue(context, provider, value);
        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm(); 
            form.Text = "ADXOlBarShortcut Collection Editor";
            // Scans only the direct children of the form's first control; children with other
            // names pass through unchanged.
            foreach (Control c in form.Controls[0].Controls)
            {
                switch (c.Name)
                {
                    case "okCancelTableLayoutPanel":
                        // Assumes the panel's children are held in a TableLayoutControlCollection
                        // and that child 0 is OK and child 1 is Cancel.
                        TableLayoutControlCollection tableLayoutControlCollection = c.Controls as TableLayoutControlCollection;
                        int w = c.Width;
                        Control ok = c.Controls[0], cancel = c.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        tableLayoutControlCollection.Remove(ok);
                        tableLayoutControlCollection.Remove(cancel);
                        // After both are removed, Close goes to column 1 and the hidden Cancel to
                        // column 0 of row 0; the width taken before the move is then reapplied.
                        tableLayoutControlCollection.Add(ok, 1, 0);
                        tableLayoutControlCollection.Add(cancel, 0, 0);
                        c.Width = w;
                        break;
                    case "membersLabel":
                        c.Text = "Shortcuts";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return form;
        }
    }
}
