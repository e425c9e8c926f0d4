/*
 * Supplies a drop-down that lets the user pick one of the shim project entries listed by the root
 * add-in module designer; the chosen item's text replaces the property value. EditValue fills a
 * sorted ListBox through ScanShimProjects, shows it through the editor service and waits until a
 * mouse-up on the list closes it. If no item is picked, the root designer is not an
 * AddinModuleDesigner, or an exception occurs, the original value is returned.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.Design
{
   /// <summary>
   ///  Summary description for ADXShimProgIdEditor.
   /// </summary>
   [ComVisible(false)]
   public class ADXShimProgIdEditor : UITypeEditor
   {
      private IWindowsFormsEditorService edSvc;
      private ListBox listBox;
      private string newValue = string.Empty;

      public ADXShimProgIdEditor()
      {
         this.listBox = new ListBox();
         this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);
         this.listBox.BorderStyle = BorderStyle.None;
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
         // NewValue stays empty unless this call picks an item whose text differs from the current
         // value.
         this.newValue = string.Empty; 	    
         try
         {
            this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (this.edSvc != null)
            {
               IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
               if (host != null) 
               {
                  IDesigner designer = host.GetDesigner(host.RootComponent);
                  if (designer is AddinModuleDesigner) 
                  {
                     // Cleared first because the same ListBox instance is reused by every edit
                     // made with this editor object.
                     this.listBox.Items.Clear();
                     (designer as AddinModuleDesigner).ScanShimProjects(this.listBox);
						   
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
      /// Ends the blocking DropDownControl call so EditValue can read SelectedIndex.
      /// </summary>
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
