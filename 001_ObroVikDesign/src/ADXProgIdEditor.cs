/*
 * Offers a drop-down of choices for several properties of components on an add-in or XLL module
 * design surface. EditValue asks the root component's designer, not the edited component's, to
 * fill a sorted ListBox, and picks the scan by the name of the property being edited. It then
 * shows the list and waits until a mouse-up on it closes the drop-down. The picked text becomes
 * the returned value only if it differs from the current one; otherwise, and on any exception, the
 * original value is returned.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ObroVik.Projects.Common;

namespace ObroVik.Design
{
   /// <summary>
   ///  Summary description for ADXProgIdEditor.
   /// </summary>
   [ComVisible(false)]
   public class ADXProgIdEditor : UITypeEditor
   {
      private IWindowsFormsEditorService edSvc;
      private ListBox listBox;
      private string newValue = string.Empty;

      public ADXProgIdEditor()
      {
         this.listBox = new ListBox();
         this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);
         this.listBox.BorderStyle = BorderStyle.None;
         // Sorted, so items appear alphabetically whatever order the scans add them in; the
         // selected text, not its position, is what EditValue returns.
         this.listBox.Sorted = true;
         this.listBox.HorizontalScrollbar = true;
      }

      public string NewValue
      {
         get { return this.newValue; }
         set { this.newValue = value; }
      }

      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
      {
         // Reset for every edit so NewValue reports only a change made during this call.
         this.newValue = string.Empty; 	    
         try
         {
            this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (this.edSvc != null)
            {
               IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
               if (host != null) 
               {
                  // The root component's designer decides which scans are available; the edited
                  // component is only consulted through the name of its property descriptor.
                  IDesigner designer = host.GetDesigner(host.RootComponent);
                  if (designer is AddinModuleDesigner) 
                  {
                     this.listBox.Items.Clear();
                     // A property name that matches no branch leaves the cleared list empty, so
                     // the drop-down opens with nothing to pick, SelectedIndex stays -1 and the
                     // value is returned unchanged.
                     if(Utilities.CompareADXStrings(context.PropertyDescriptor.Name, "ModuleProgID"))
                     {
                         (designer as AddinModuleDesigner).ScanAdditionalModules(this.listBox);
                     }
                     else if(Utilities.CompareADXStrings(context.PropertyDescriptor.Name, "PageProgID"))
                     {
                         (designer as AddinModuleDesigner).ScanOlPropertyPages(this.listBox, true);
                     }
                     else if(Utilities.CompareADXStrings(context.PropertyDescriptor.Name, "PageType"))
                     {
                         (designer as AddinModuleDesigner).ScanOlPropertyPages(this.listBox, false);
                     }
                     else if(Utilities.CompareADXStrings(context.PropertyDescriptor.Name, "ControlProgID"))
                     {
                         (designer as AddinModuleDesigner).ScanTaskPanes(this.listBox, true);
                     }
                     // Lets show our popup-control
                     this.edSvc.DropDownControl(this.listBox);
						   
                     // Now - set the return value from the selection
                     if (this.listBox.SelectedIndex > -1) 
                     {
                        // The casts assume the edited property holds a string; a non-string value
                        // throws, and the catch block reports it and returns the value as it came
                        // in.
                        if ((string)value != (string)this.listBox.Items[this.listBox.SelectedIndex]) 
                        {
                           this.newValue = (string)this.listBox.Items[this.listBox.SelectedIndex];
                           value = this.newValue;
                        }
                     }
                  }
                  else if (designer is XLLModuleDesigner) 
                  {
                     // XLL modules only offer a list for ModuleProgID; any other property shows an
                     // empty drop-down and keeps its value.
                     this.listBox.Items.Clear();
                     if(Utilities.CompareADXStrings(context.PropertyDescriptor.Name, "ModuleProgID"))
                     {
                        (designer as XLLModuleDesigner).ScanXLLAdditionalModules(this.listBox);
                     }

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

      /// <summary>
      /// Closing the drop-down ends the blocking DropDownControl call in EditValue, which then
      /// reads the selection; a mouse-up anywhere on the list, including empty space below the
      /// items, closes it.
      /// </summary>
      private void listBox_MouseUp(object sender, MouseEventArgs e)
      {
         this.edSvc.CloseDropDown();
      }

      /// <summary>
      /// The drop-down style is offered only when there is a component instance to edit; otherwise
      /// the base editor's style is used.
      /// </summary>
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
