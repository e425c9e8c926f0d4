/*
 * Provides a drop-down property editor that lists entries gathered by an IMSFormsDesigner for the
 * edited component's document. On selection it returns the chosen list text as the new value and
 * also writes a parallel entry into the component's "PropertyValue" property. EditValue fills the
 * ListBox, shows it through the Windows Forms editor service, and blocks until listBox_MouseUp
 * closes the drop-down. Any exception raised during the edit is shown in a message box, and the
 * value is returned as it stood at that point.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;

namespace ObroVik.Design
{
	/// <summary>
	///  Summary description for ADXDocumentPropertiesEditor.
	/// </summary>
	[ComVisible(false)]
	public class ADXDocumentPropertiesEditor : UITypeEditor
	{
		/// <summary>
		/// Editor service from the current EditValue call; listBox_MouseUp uses it to close the
		/// drop-down, so it must be set before the list is shown.
		/// </summary>
		private IWindowsFormsEditorService edSvc;
		private ListBox listBox;
		private string newValue = string.Empty;

		public ADXDocumentPropertiesEditor()
		{
			this.listBox = new ListBox();
			this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);
			this.listBox.BorderStyle = BorderStyle.None;
			this.listBox.Sorted = false;
			this.listBox.HorizontalScrollbar = true;
		}

		public string NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Cleared at the start of every edit and filled only when the user picks an item whose
			// text differs from the current value, so an empty NewValue after the call means no
			// change.
			this.newValue = string.Empty; 	    
			try
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (this.edSvc != null)
				{
               IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
               if (host != null) 
               {
                  // The designer is looked up for the edited component itself, and the same
                  // component is cast to ADXDocumentModule to obtain the document name passed to
                  // the scan.
                  IDesigner designer = host.GetDesigner((System.ComponentModel.IComponent)context.Instance);
                  if (designer is IMSFormsDesigner)
                  {
                     this.listBox.Items.Clear();
                     // Passed to ScanProperties alongside the list and later indexed by the list's
                     // selected index, so the code expects one entry per list item in the same
                     // order; the list is unsorted, which keeps the positions aligned.
                     ArrayList contexts = new ArrayList();
                     (designer as IMSFormsDesigner).ScanProperties(this.listBox, (context.Instance as ObroVik.MSO.ADXDocumentModule).GetDocumentName(), contexts);
						   
                     // Lets show our popup-control
                     this.edSvc.DropDownControl(this.listBox);
						 
                     // Now - set the return value from the selection
                     if (this.listBox.SelectedIndex > -1) 
                     {
                        if ((string)value != (string)this.listBox.Items[this.listBox.SelectedIndex]) 
                        {
                           this.newValue = (string)this.listBox.Items[this.listBox.SelectedIndex];
                           value = this.newValue;
                        }
                        // set PropertyValue
                        PropertyDescriptor property = TypeDescriptor.GetProperties(context.Instance)["PropertyValue"];
                        // PropertyValue is written whenever an item is selected, even if the
                        // displayed text did not change; components without that property are
                        // skipped.
                        if (property != null) 
                        {
                           property.SetValue(context.Instance, contexts[this.listBox.SelectedIndex].ToString());
                        }
                     }
                  }
               }
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return value;
		}

		private void listBox_MouseUp(object sender, MouseEventArgs e)
		{
			this.edSvc.CloseDropDown();
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null) 
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle (context);
		}
	}
}
