/*
 * Shows a drop-down checklist of Small, Medium and Large in the property grid and converts it to
 * and from an MSO.ADXBackstageAllowedTaskSizes flags value. EditValue sets the marks from the
 * incoming value, opens the list through the designer's editor service, and after it closes
 * rebuilds the flags. A None result becomes all three sizes, and any result containing both Small
 * and Large loses Large. GetEditStyle offers the drop-down only when a context with an instance is
 * present.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms.Design;
#endregion

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXBackstageAllowedTaskGroupSizesEditor : System.Drawing.Design.UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;
		/// <summary>
		/// One checklist is reused by every EditValue call on this editor. The index-based calls
		/// depend on items 0, 1 and 2 being Small, Medium and Large.
		/// </summary>
		private CheckedListBox listBox;

		public ADXBackstageAllowedTaskGroupSizesEditor()
		{
			this.listBox = new CheckedListBox();
			this.listBox.CheckOnClick = true;
			this.listBox.BorderStyle = BorderStyle.None;
			this.listBox.BeginUpdate();
			this.listBox.Items.Add("Small");
			this.listBox.Items.Add("Medium");
			this.listBox.Items.Add("Large");
			this.listBox.EndUpdate();
			this.listBox.Height = 100;
			this.listBox.Width = 50;
		}

		public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				try
				{
					this.edSvc = (IWindowsFormsEditorService) provider.GetService(
						typeof(IWindowsFormsEditorService));

					if (edSvc != null)
					{
						// If value is null or not this enum, the unboxing throws. The catch
						// reports the error and the value is returned as it came in.
						MSO.ADXBackstageAllowedTaskSizes wkTypes = (MSO.ADXBackstageAllowedTaskSizes)value;

						// Each mark is overwritten from the incoming value, so no state from a
						// previous edit on the shared list survives.
						this.listBox.SetItemCheckState(0, (wkTypes & MSO.ADXBackstageAllowedTaskSizes.Small) == MSO.ADXBackstageAllowedTaskSizes.Small ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(1, (wkTypes & MSO.ADXBackstageAllowedTaskSizes.Medium) == MSO.ADXBackstageAllowedTaskSizes.Medium ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(2, (wkTypes & MSO.ADXBackstageAllowedTaskSizes.Large) == MSO.ADXBackstageAllowedTaskSizes.Large ? CheckState.Checked : CheckState.Unchecked);

						this.edSvc.DropDownControl(this.listBox);

						// Starting from zero drops any bits of the old value other than the three
						// sizes.
						wkTypes = (MSO.ADXBackstageAllowedTaskSizes)0;

						if (this.listBox.GetItemCheckState(0) == CheckState.Checked) wkTypes |= MSO.ADXBackstageAllowedTaskSizes.Small;
						if (this.listBox.GetItemCheckState(1) == CheckState.Checked) wkTypes |= MSO.ADXBackstageAllowedTaskSizes.Medium;
						if (this.listBox.GetItemCheckState(2) == CheckState.Checked) wkTypes |= MSO.ADXBackstageAllowedTaskSizes.Large;

						// The else branch uses XOR, which clears Large because both checks have
						// just shown it is set. Example: Small | Medium | Large becomes Small |
						// Medium, and Small | Large becomes Small.
						if (wkTypes == MSO.ADXBackstageAllowedTaskSizes.None) wkTypes = MSO.ADXBackstageAllowedTaskSizes.Small | MSO.ADXBackstageAllowedTaskSizes.Medium | MSO.ADXBackstageAllowedTaskSizes.Large;
						else if (((wkTypes & MSO.ADXBackstageAllowedTaskSizes.Large) == MSO.ADXBackstageAllowedTaskSizes.Large) && ((wkTypes & MSO.ADXBackstageAllowedTaskSizes.Small) == MSO.ADXBackstageAllowedTaskSizes.Small)) wkTypes = wkTypes ^ MSO.ADXBackstageAllowedTaskSizes.Large;

						value = wkTypes;
					}
				}
				catch(Exception ex)
				{
					// Failures are reported in a message box, and the original value is returned.
					MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a context and instance, the base UITypeEditor answer applies, which gives no
			// drop-down button.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle(context);
		}
	}
}
