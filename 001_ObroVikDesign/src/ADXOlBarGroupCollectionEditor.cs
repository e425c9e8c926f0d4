/*
 * Restyles the standard collection editor form for ADXOlBar groups. The title is set, OK becomes a
 * single Close button with Cancel hidden, the members label reads Groups and the window becomes a
 * resizable tool window. Creating and removing items is left to the base editor.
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
    /// <para>Designer class for the collection of ADXOlBar groups</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXOlBarGroupCollectionEditor :
        System.ComponentModel.Design.CollectionEditor
    {
        private CollectionEditor.CollectionForm collectionForm;
        private Type collectionType;

        public ADXOlBarGroupCollectionEditor(Type type) : 
            base(type)
        {
            // Kept so EditValue can build another editor for the same collection type.
            this.collectionType = type;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            if (collectionForm != null && collectionForm.Visible)
            {
                ADXOlBarGroupCollectionEditor currentCollectionEditor = new ADXOlBarGroupCollectionEditor(collectionType);
                return currentCollectionEditor.EditValue(context, provider, value);
            }
            else
                return base.EditValue(context, provider, value);
        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm(); 
            form.Text = "ADXOlBarGroup Collection Editor";
            // Only direct children of form.Controls[0] are matched by name; any other name is left
            // untouched.
            foreach (Control c in form.Controls[0].Controls)
            {
                switch (c.Name)
                {
                    case "okCancelTableLayoutPanel":
                        // The panel's children 0 and 1 are taken to be OK and Cancel and must sit
                        // in a TableLayoutControlCollection, whose Add places them by column and
                        // row.
                        TableLayoutControlCollection tableLayoutControlCollection = c.Controls as TableLayoutControlCollection;
                        int w = c.Width;
                        Control ok = c.Controls[0], cancel = c.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        tableLayoutControlCollection.Remove(ok);
                        tableLayoutControlCollection.Remove(cancel);
                        // Re-added into explicit cells, Close in column 1 and the hidden Cancel in
                        // column 0; the next line restores the width saved beforehand.
                        tableLayoutControlCollection.Add(ok, 1, 0);
                        tableLayoutControlCollection.Add(cancel, 0, 0);
                        c.Width = w;
                        break;
                    case "membersLabel":
                        c.Text = "Groups";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return form;
        }
    }
}
