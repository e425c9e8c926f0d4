/*
 * Edits a load behavior flags value through a drop-down of four check boxes. The constructor
 * builds one CheckedListBox that every EditValue call reuses. EditValue checks the boxes from the
 * current flags, shows the list through the Windows Forms editor service and then rebuilds the
 * flags from the boxes. GetEditStyle asks for the drop-down style whenever the context has an
 * instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	/// <para>ADXLoadBehaviorEditor Designer Editor</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
    public class ADXLoadBehaviorEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;
        private CheckedListBox listBox;

        public ADXLoadBehaviorEditor():
            base()
        {
            // Item order fixes the index each flag uses in EditValue: 0 Connected, 1
            // LoadAtStartup, 2 LoadOnDemand, 3 ConnectFirstTime.
            listBox = new CheckedListBox();
            // CheckOnClick lets a single click toggle a box instead of first selecting the item.
            listBox.CheckOnClick = true;
            listBox.BorderStyle = BorderStyle.None;
            listBox.BeginUpdate();
            listBox.Items.Add("Connected");
            listBox.Items.Add("LoadAtStartup");
            listBox.Items.Add("LoadOnDemand");
            listBox.Items.Add("ConnectFirstTime");
            listBox.EndUpdate();
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context, instance or provider, the value is returned unchanged, as it also
            // is when no editor service is found.
            if (context != null && context.Instance != null && provider != null)
            {
                try
                {
                    edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (edSvc != null)
                    {
                        // The cast throws unless value is an ADXLoadBehavior; the catch below then
                        // reports it, and the original value is returned.
                        ADXLoadBehavior currentBehavior = (ADXLoadBehavior)value;
                        listBox.SetItemCheckState(0, (currentBehavior & ADXLoadBehavior.Connected) == ADXLoadBehavior.Connected ? CheckState.Checked : CheckState.Unchecked);
                        listBox.SetItemCheckState(1, (currentBehavior & ADXLoadBehavior.LoadAtStartup) == ADXLoadBehavior.LoadAtStartup ? CheckState.Checked : CheckState.Unchecked);
                        listBox.SetItemCheckState(2, (currentBehavior & ADXLoadBehavior.LoadOnDemand) == ADXLoadBehavior.LoadOnDemand ? CheckState.Checked : CheckState.Unchecked);
                        listBox.SetItemCheckState(3, (currentBehavior & ADXLoadBehavior.ConnectFirstTime) == ADXLoadBehavior.ConnectFirstTime ? CheckState.Checked : CheckState.Unchecked);
                        // Blocks until the drop-down closes, so the check states read below are
                        // the user's final choices.
                        edSvc.DropDownControl(listBox);
                        // Flags are rebuilt from zero, so bits other than the four shown are
                        // dropped; for example, Connected|LoadAtStartup with item 0 unchecked
                        // comes back as LoadAtStartup alone.
                        currentBehavior = 0;
                        if (listBox.GetItemCheckState(0) == CheckState.Checked) currentBehavior |= ADXLoadBehavior.Connected;
                        if (listBox.GetItemCheckState(1) == CheckState.Checked) currentBehavior |= ADXLoadBehavior.LoadAtStartup;
                        if (listBox.GetItemCheckState(2) == CheckState.Checked) currentBehavior |= ADXLoadBehavior.LoadOnDemand;
                        if (listBox.GetItemCheckState(3) == CheckState.Checked) currentBehavior |= ADXLoadBehavior.ConnectFirstTime;
                        value = currentBehavior;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }
    }
}
