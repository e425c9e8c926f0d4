/*
 * Supplies the collection editor for the controls inside a popup, with a narrower set of item
 * types than the command bar editor. The base form is restyled the same way: Close instead of OK,
 * Cancel hidden, the list label set and a resizable tool window. CreateCollectionForm keeps the
 * form it builds in collectionForm, and EditValue reads that field. While this editor's form is
 * showing, a further edit is handed to a new editor of the same collection type instead of running
 * through this instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{

    /// <summary>
    /// <para>Designer class for the collection of ADXCommandBarPopup controls</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ADXCommandBarPopupControlCollectionEditor :
        System.ComponentModel.Design.CollectionEditor
    {
        /// <summary>
        /// Popups may hold only these item types, a narrower list than the top-level command bar
        /// editor. Set by the field initializer: Mono's CollectionEditor asks CreateNewItemTypes from
        /// its constructor, before this one's body runs.
        /// </summary>
        private System.Type[] types = new Type[] {
                typeof(ADXCommandBarButton),
                typeof(ADXCommandBarComboBox),
                typeof(ADXCommandBarEdit),
                typeof(ADXCommandBarPopup),
                typeof(ADXCommandBarControl)
            };
        private CollectionEditor.CollectionForm collectionForm;
        private Type collectionType;

        public ADXCommandBarPopupControlCollectionEditor(Type type)
            : base(type)
        {
            // Kept so EditValue can build a second editor for the same collection type.
            this.collectionType = type;
        }

        protected override System.Type[] CreateNewItemTypes()
        {
            return this.types;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // A visible form means this instance is already in an edit; the nested edit goes to a
            // fresh instance that has no form yet, so the open form is not reused.
            if (collectionForm != null && collectionForm.Visible)
            {
                ADXCommandBarPopupControlCollectionEditor currentCollectionEditor = new ADXCommandBarPopupControlCollectionEditor(collectionType);
                return currentCollectionEditor.EditValue(context, provider, value);
            }
            else
                return base.EditValue(context, provider, value);
        }

        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            // Stored before it is customized so EditValue can tell when this form is on screen.
            collectionForm = base.CreateCollectionForm();
            Form form = collectionForm;
            form.Text = "ADXCommandBarControl Collection Editor";
            foreach (Control c in form.Controls[0].Controls)
            {
                switch (c.Name)
                {
                    case "okCancelTableLayoutPanel":
                        TableLayoutControlCollection tableLayoutControlCollection = c.Controls as TableLayoutControlCollection;
                        int w = c.Width;
                        // Children 0 and 1 are taken to be OK and Cancel; removing and re-adding
                        // them puts Close in column 1 and the hidden Cancel in column 0, and the
                        // saved width is restored afterwards.
                        Control ok = c.Controls[0], cancel = c.Controls[1];
                        ok.Text = "Close";
                        cancel.Visible = false;
                        tableLayoutControlCollection.Remove(ok);
                        tableLayoutControlCollection.Remove(cancel);
                        tableLayoutControlCollection.Add(ok, 1, 0);
                        tableLayoutControlCollection.Add(cancel, 0, 0);
                        c.Width = w;
                        break;
                    case "membersLabel":
                        c.Text = "Controls";
                        break;
                }
            }
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            return collectionForm;
        }
    }
}
