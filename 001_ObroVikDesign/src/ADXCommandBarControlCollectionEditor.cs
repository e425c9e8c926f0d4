/*
 * Supplies a collection editor for command bar controls. CreateNewItemTypes gives the base editor
 * the fixed list of control types it may create, and CreateCollectionForm takes the base form and
 * restyles it. The restyling walks the children of the form's first control by name: OK becomes a
 * single Close button, Cancel is hidden and the members label is renamed. The window also becomes
 * a resizable tool window.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{

    /// <summary>
    /// <para>Designer class for the collection of command bar controls</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXCommandBarControlCollectionEditor :
        System.ComponentModel.Design.CollectionEditor
    {
        /// <summary>
        /// Item types offered by the Add button's drop-down, set by the field initializer: Mono's
        /// CollectionEditor asks CreateNewItemTypes from its constructor, before this one's body runs.
        /// </summary>
        private System.Type[] types = new Type[] {
                typeof(ADXCommandBarButton),
                typeof(ADXCommandBarComboBox),                
                typeof(ADXCommandBarEdit),  
                typeof(ADXCommandBarPopup),
                typeof(ADXCommandBarDropDownList),
                typeof(ADXCommandBarControl),
                typeof(ADXCommandBarAdvancedControl)
            };
        public ADXCommandBarControlCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override System.Type[] CreateNewItemTypes()
        {
            return this.types;
        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            CollectionEditor.CollectionForm form = base.CreateCollectionForm();
            form.Text = "ADXCommandBarControl Collection Editor";
            // Only direct children of form.Controls[0] are matched by name; controls nested
            // deeper, and names not listed below, are left as they are.
            foreach (Control c in form.Controls[0].Controls)
            {
                switch (c.Name)
                {
                    case "okCancelTableLayoutPanel":
                        // The panel's collection must be a TableLayoutControlCollection, whose Add
                        // takes a column and a row; children 0 and 1 are taken to be OK and
                        // Cancel.
                        TableLayoutControlCollection tableLayoutControlCollection = c.Controls as TableLayoutControlCollection;
                        int w = c.Width;
                        Control ok = c.Controls[0], cancel = c.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        // Both buttons are removed first so each can be re-added to an explicit
                        // cell, Close in column 1 and the hidden Cancel in column 0, both in row
                        // 0.
                        tableLayoutControlCollection.Remove(ok);
                        tableLayoutControlCollection.Remove(cancel);
                        tableLayoutControlCollection.Add(ok, 1, 0);
                        tableLayoutControlCollection.Add(cancel, 0, 0);
                        // Puts back the width captured before the buttons moved, so the
                        // rearrangement leaves the panel's width as it was.
                        c.Width = w;
                        break;
                    case "membersLabel":
                        c.Text = "Controls";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return form;
        }
    }
}
