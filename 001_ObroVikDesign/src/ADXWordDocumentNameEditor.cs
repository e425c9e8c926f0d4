/*
 * Provides a drop-down for choosing a Word document or template name for a component handled by an
 * IMSFormsDesigner, with two fixed entries that either browse for an existing file or create a new
 * one. EditValue fills the list, shows it through the editor service, then branches on the picked
 * entry. Browsing and creating both pass the file's full path to the designer's AddDocument and
 * use the name it returns, while any other entry is taken as is. Created and NewValue tell callers
 * whether this edit created a document and which name it chose.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ObroVik.Projects.Common;

namespace ObroVik.Design
{
   /// <summary>
   ///  Summary description for ADXWordDocumentNameEditor.
   /// </summary>
   [ComVisible(false)]
   public class ADXWordDocumentNameEditor : UITypeEditor
   {
      private IWindowsFormsEditorService edSvc;
      private ListBox listBox;
      /// <summary>
      /// Set only when a created document was added through AddDocument; reset at the start of each
      /// edit and whenever NewValue is set to an empty string.
      /// </summary>
      private bool created;
      private string newValue = string.Empty;

      public ADXWordDocumentNameEditor()
      {
         this.listBox = new ListBox();
         this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);
         this.listBox.BorderStyle = BorderStyle.None;
         // Unsorted, so the two fixed entries stay at indexes 0 and 1; the name loops below start
         // at index 2 for that reason.
         this.listBox.Sorted = false;
         this.listBox.HorizontalScrollbar = true;
      }

      public string NewValue
      {
         get { return this.newValue; }
         set 
         { 
            this.newValue = value;
            if(this.newValue == string.Empty) this.created = false;
         }
      }
      public bool Created
      {
         get { return this.created; }
      }

      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
      {
         // Both fields are reset before the argument checks, so an edit that returns early reports
         // no creation and no new name.
         this.created = false;
         this.newValue = string.Empty; 	    
         if (context != null && context.Instance != null &&  provider != null) 
         {
            try
            {
               this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
               if (this.edSvc != null)
               {
                  IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
                  if (host != null) 
                  {
                     IDesigner designer = host.GetDesigner((System.ComponentModel.IComponent)context.Instance);
                     if (designer is IMSFormsDesigner)
                     {
                        this.listBox.Items.Clear();
                        this.listBox.Items.Add(" < Create... >");
                        this.listBox.Items.Add(" < Browse... >");
                        (designer as IMSFormsDesigner).ScanDocuments(this.listBox, ".DOC", ".DOT");

                        // Lets show our popup-control
                        this.edSvc.DropDownControl(this.listBox);

                        // The selection is matched against the fixed labels with FindString; if
                        // nothing is selected, SelectedIndex is -1 and none of the branches
                        // changes the value.
                        if (this.listBox.SelectedIndex == this.listBox.FindString(" < Browse... >"))
                        {
                           OpenFileDialog ofd = new OpenFileDialog();
                           try
                           {
                              ofd.AddExtension = false;
						      ofd.CheckFileExists = true;
						      ofd.CheckPathExists = true;
						      ofd.DefaultExt = "doc";
						      ofd.DereferenceLinks = false;
						      ofd.Filter =  "Microsoft Word Files (*.doc;*.dot)|*.doc;*.dot";
						      ofd.FilterIndex = 0;
						      ofd.Multiselect = false;
						      ofd.ReadOnlyChecked = false;
						      ofd.RestoreDirectory = true;
						      ofd.ShowReadOnly = false;
						      ofd.Title = "Add Word Document/Template";
						      if (ofd.ShowDialog() == DialogResult.OK) 
						      {
							      bool bFoundItem = false;
							      string strItem = Path.GetFileName(ofd.FileName);
							      // Looks for an entry with the same file name so the list does
							      // not gain a duplicate; the search skips the two fixed entries.
							      for (int i = 2; i < this.listBox.Items.Count; i++) 
							      {
								      if (Utilities.CompareADXStrings((string)this.listBox.Items[i], strItem)) 
								      {
									      bFoundItem = true;
									      break;
								      }
							      }
							      string sFileName = (designer as IMSFormsDesigner).AddDocument(ofd.FileName);
							      // An empty name from AddDocument ends the edit at once with the
							      // original value; the finally block still disposes the dialog.
							      if (sFileName != string.Empty)
							      {
								      if (!bFoundItem) listBox.Items.Add(sFileName);
							      }
							      else
							      {
								      return value;
							      }
							      if ((string)value != sFileName) 
							      {
								      this.newValue = sFileName;
								      value = this.newValue;
							      }
						      }
                           }
                           finally
                           {
                              ofd.Dispose();
                           }
                        }
                        else  if (this.listBox.SelectedIndex == this.listBox.FindString(" < Create... >"))
                        {
                           ADXCreateDocumentForm dlg = null;
                           try
                           {
                              dlg = new ADXCreateDocumentForm();
						      dlg.Designer = designer as IMSFormsDesigner;
						      dlg.ModuleType = "Word";
						      dlg.Text = "Create a new Word document/template.";
						      dlg.SwitchText = "Document";
						      dlg.DialogText = "Save Word Document/Template";

						      (designer as IMSFormsDesigner).GetDTE();
						      string sprojFile = (designer as IMSFormsDesigner).GetProjectFullName();
						      // Proposes a path in the project folder, named after the active
						      // document with a .doc extension; for example, project
						      // C:\Proj\Addin1.csproj and active document WordModule.cs give
						      // C:\Proj\WordModule.doc.
						      dlg.FullName = Path.Combine(Path.GetDirectoryName(sprojFile), Path.GetFileNameWithoutExtension((designer as IMSFormsDesigner).GetActiveDocument())) + ".doc";
						      // For that project the property name becomes "_ADX_Addin1" and the
						      // value "Created for the Addin1 project.".
						      dlg.PropertyName = "_ADX_" + Path.GetFileNameWithoutExtension(sprojFile);
						      dlg.PropertyValue = "Created for the " + Path.GetFileNameWithoutExtension(sprojFile) + " project.";
						      // Success needs both an OK result and a file that exists at the
						      // dialog's final FullName.
						      if (dlg.ShowDialog() == DialogResult.OK && File.Exists(dlg.FullName)) 
						      {
							      bool bFoundItem = false;
							      string strItem = Path.GetFileName(dlg.FullName);
							      for (int i = 2; i < this.listBox.Items.Count; i++) 
							      {
								      if (Utilities.CompareADXStrings((string)this.listBox.Items[i], strItem)) 
								      {
									      bFoundItem = true;
									      break;
								      }
							      }
							      string sFileName = (designer as IMSFormsDesigner).AddDocument(dlg.FullName);
							      if (sFileName != string.Empty)
							      {
								      // The dialog's property name and value are copied into the
								      // component's PropertyId and PropertyValue properties when
								      // the component has them.
								      this.created = true;
								      if (!bFoundItem) listBox.Items.Add(sFileName);
								      PropertyDescriptor idProperty = TypeDescriptor.GetProperties(context.Instance)["PropertyId"];
								      if (idProperty != null) 
								      {
									      idProperty.SetValue(context.Instance, dlg.PropertyName);
								      }
								      PropertyDescriptor valueProperty = TypeDescriptor.GetProperties(context.Instance)["PropertyValue"];
								      if (valueProperty != null) 
								      {
									      valueProperty.SetValue(context.Instance, dlg.PropertyValue);
								      }
							      }
							      else
							      {
								      return value;
							      }
							      if ((string)value != sFileName) 
							      {
								      this.newValue = sFileName;
								      value = this.newValue;
							      }
						      }
                           }
                           finally
                           {
                              if (dlg!= null) dlg.Dispose();
                           }
                        }
                        else  if (this.listBox.SelectedIndex > 0) // Change it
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
         }
         return value;
      }

      /// <summary>
      /// Closing the drop-down returns control to EditValue, which then inspects SelectedIndex.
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
