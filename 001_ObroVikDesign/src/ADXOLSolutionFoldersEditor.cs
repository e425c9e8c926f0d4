using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
    [ComVisible(false)]
	public class ADXOLSolutionFoldersEditor : CollectionEditor
	{
		private CollectionForm collectionForm;
		private Type collectionType;

		public ADXOLSolutionFoldersEditor(Type type) : base(type)
		{
            this.collectionType = type;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{			
			if (this.collectionForm != null && this.collectionForm.Visible)
			{
                ADXOLSolutionFoldersEditor editor = new ADXOLSolutionFoldersEditor(this.collectionType);
				return editor.EditValue (context, provider, value);	
			}
			return base.EditValue(context, provider, value);
		}

		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm collectionForm = base.CreateCollectionForm();
			Form form = collectionForm;

			form.Text = "ADXOLSolutionFolders Collection Editor";
			Control dialog = form.Controls[0];
			foreach (Control control in dialog.Controls)
			{
				switch (control.Name)
				{
					case "okCancelTableLayoutPanel":
						TableLayoutControlCollection controls = control.Controls as TableLayoutControlCollection;
						int _width = control.Width;
						Control btnOk = control.Controls[0];
						Control btnCancel = control.Controls[1];

						btnOk.Text = "Close";
						btnCancel.Visible = false;

						controls.Remove(btnOk);
						controls.Remove(btnCancel);
						
						controls.Add(btnOk, 1, 0);
						controls.Add(btnCancel, 0, 0);

						control.Width = _width;
						break;
					case "membersLabel":
						control.Text = "Folders";
						break;
				}
			}

			form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			return collectionForm;
		}
	}
}
