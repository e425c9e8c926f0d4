/*
 * Provides a drop-down list of keyboard shortcut strings, built once in the constructor, from
 * which the user picks a value for a string property. EditValue preselects the entry matching the
 * current value, shows the list through the editor service, and returns the picked text. Choosing
 * the entry at index 0, treated as "(none)", returns an empty string instead. A mouse-up on the
 * list closes the drop-down, which lets EditValue continue.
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
   ///  Summary description for ADXShortcutEditor.
   /// </summary>
   [ComVisible(false)]
   public class ADXShortcutEditor : UITypeEditor
   {
      private IWindowsFormsEditorService edSvc;
      private ListBox listBox;
	  /// <summary>
	  /// Builds 247 entries: "(none)", three modifier variants for each of 26 letters, 10 digits
	  /// and 12 function keys, and 34 extra keys for each of the three modifier prefixes through
	  /// AddAdditionalShortcuts; BeginUpdate and EndUpdate suspend redrawing while they are added.
	  /// </summary>
	  public ADXShortcutEditor()
      {
         char ch = (char)0;
         this.listBox = new ListBox();
         this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);
         this.listBox.BorderStyle = BorderStyle.None;
         this.listBox.HorizontalScrollbar = true;
         // With sorting on, items are kept in alphabetical order as they are added; EditValue
         // treats index 0 as the "(none)" entry.
         this.listBox.Sorted = true;
         this.listBox.BeginUpdate();
         this.listBox.Items.Add("(none)");
         // Codes 58 to 64 lie between the digits and the letters and are neither, so both branches
         // skip them; digit keys get a "D" prefix, so code 53 yields "Ctrl+D5", "Shift+D5" and
         // "Ctrl+Shift+D5".
         for(int i=48;i<=90;i++)// 0..9 A..Z
         {
            ch = Convert.ToChar(i);
            if(Char.IsLetter(ch)) 
            {
               this.listBox.Items.Add("Ctrl+" + Utilities.ToUpperADXChar(ch));
               this.listBox.Items.Add("Shift+" + Utilities.ToUpperADXChar(ch));
               this.listBox.Items.Add("Ctrl+Shift+" + Utilities.ToUpperADXChar(ch));
            }
            else if(Char.IsDigit(ch))
            {
               this.listBox.Items.Add("Ctrl+D" + Utilities.ToUpperADXChar(ch));
               this.listBox.Items.Add("Shift+D" + Utilities.ToUpperADXChar(ch));
               this.listBox.Items.Add("Ctrl+Shift+D" + Utilities.ToUpperADXChar(ch));
            }
         }
         for(int i=1;i<=12;i++) // F1..F12
         {
            this.listBox.Items.Add("Ctrl+F" + i.ToString());
            this.listBox.Items.Add("Shift+F" + i.ToString());
            this.listBox.Items.Add("Ctrl+Shift+F" + i.ToString());
         }
         this.AddAdditionalShortcuts("Ctrl");
         this.AddAdditionalShortcuts("Shift");
         this.AddAdditionalShortcuts("Ctrl+Shift");

         this.listBox.EndUpdate();
         this.listBox.Height = 180;
         this.listBox.Width = 150;
      }

      /// <summary>
      /// Adds one entry per named key, 34 in all, each made of the given modifier text, a plus sign
      /// and the key name; for example, "Ctrl+Shift" gives "Ctrl+Shift+Home".
      /// </summary>
      private void AddAdditionalShortcuts(string @extension)
      {
         this.listBox.Items.Add(@extension + "+Insert");
         this.listBox.Items.Add(@extension + "+Delete");
         this.listBox.Items.Add(@extension + "+Back");
         this.listBox.Items.Add(@extension + "+Divide");
         this.listBox.Items.Add(@extension + "+Multiply");
         this.listBox.Items.Add(@extension + "+Subtract");
         this.listBox.Items.Add(@extension + "+Clear");
         this.listBox.Items.Add(@extension + "+Add");
         this.listBox.Items.Add(@extension + "+Escape");
         this.listBox.Items.Add(@extension + "+Space");
         this.listBox.Items.Add(@extension + "+LWin");
         this.listBox.Items.Add(@extension + "+RWin");
         this.listBox.Items.Add(@extension + "+Apps");
         this.listBox.Items.Add(@extension + "+NumLock");
         this.listBox.Items.Add(@extension + "+Up");
         this.listBox.Items.Add(@extension + "+Down");
         this.listBox.Items.Add(@extension + "+Right");
         this.listBox.Items.Add(@extension + "+Left");
         this.listBox.Items.Add(@extension + "+Home");
         this.listBox.Items.Add(@extension + "+End");
         this.listBox.Items.Add(@extension + "+Pause");
         this.listBox.Items.Add(@extension + "+Cancel");
         this.listBox.Items.Add(@extension + "+Prior");
         this.listBox.Items.Add(@extension + "+Next");
         this.listBox.Items.Add(@extension + "+Oemtilde");
         this.listBox.Items.Add(@extension + "+OemMinus");
         this.listBox.Items.Add(@extension + "+OemPlus");
         this.listBox.Items.Add(@extension + "+Oemcomma");
         this.listBox.Items.Add(@extension + "+OemPeriod");
         this.listBox.Items.Add(@extension + "+OemQuestion");
         this.listBox.Items.Add(@extension + "+OemPipe");
         this.listBox.Items.Add(@extension + "+Enter");
         this.listBox.Items.Add(@extension + "+OemSemicolon");
         this.listBox.Items.Add(@extension + "+OemQuotes");
      }

      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
      {
         // Without a context, instance or provider, the list is not shown and the value is
         // returned as passed.
         if (context != null && context.Instance != null &&  provider != null) 
         {
            try
            {
               this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
               if (this.edSvc != null) 
               {
                  // Empty text selects index 0. Otherwise FindString matches by prefix, ignoring
                  // case, and returns the first hit; no match (-1) or a hit at index 0 also
                  // selects index 0. A null value leaves the selection from the previous edit in
                  // place.
                  if(value != null)
                  {
                     string IDString = (string)value;
                     if(IDString == string.Empty) listBox.SelectedIndex = 0;
                     else
                     {
                        int nIndex = this.listBox.FindString(IDString);
                        if(nIndex > 0) listBox.SelectedIndex = nIndex;
                        else listBox.SelectedIndex = 0;
                     }
                  }

                  // Lets show our popup-control
                  this.edSvc.DropDownControl(this.listBox);

                  // Index 0 maps to an empty string rather than its list text; if nothing is
                  // selected, the value is returned unchanged.
                  if(this.listBox.SelectedIndex > 0)
                  {
                     value = this.listBox.Items[this.listBox.SelectedIndex];
                  }
                  else if(this.listBox.SelectedIndex == 0)
                  {
                     value = string.Empty; 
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
   }//ADXShortcutEditor
}
