/*
 * Edits lists of MSO.ADXRibbonItem with the standard collection dialog reshaped into a close-only
 * window. EditValue resets the per-edit flags before the base class shows the form built by
 * CreateCollectionForm. In that form the members label is renamed, OK becomes Close, Cancel is
 * hidden and the two buttons swap cells. SetItems marks the edit as changed, and any way of
 * closing the form is routed through the OK button so edits are applied. While the form is shown,
 * the static ActiveInstance points at this editor. On close, a changed edit posts a message to the
 * designer surface found through the root component's designer.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
#endregion

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXRibbonItemCollectionEditor : CollectionEditor
	{
		[DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// dirty records that SetItems ran during this edit, and form_Closed checks it.
		/// applyClicked records that OK was clicked, so form_Closing does not click it again.
		/// </summary>
		private bool dirty, applyClicked;
		/// <summary>
		/// The only type offered by the Add button; set by the field initializer, as Mono's
		/// CollectionEditor asks CreateNewItemTypes from its constructor.
		/// </summary>
		private Type[] types = new Type[]{typeof(MSO.ADXRibbonItem)};
		/// <summary>
		/// The designer host, fetched from GetService only when form_Closed needs to locate the
		/// designer surface.
		/// </summary>
		private IDesignerHost host;
		/// <summary>
		/// Holds the editor whose form is on screen. form_Shown sets it and form_Closed clears it,
		/// and the single static slot holds at most one editor at a time.
		/// </summary>
		internal static ADXRibbonItemCollectionEditor ActiveInstance;
		/// <summary>
		/// Both are looked up by name in CreateCollectionForm. okButton stays null when the
		/// okCancelTableLayoutPanel is not found, and form_Closing checks for that.
		/// </summary>
		private Button okButton, cancelButton;
		/// <summary>
		/// Cached after the first successful lookup, so later closes with changes post to it
		/// without querying the host again.
		/// </summary>
		private DesignerSurface designerSurface;

		public ADXRibbonItemCollectionEditor(Type type) : base(type)
		{
		}

		protected override Type[] CreateNewItemTypes()
		{
			return this.types;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The same editor instance can serve several edits, so the flags and button references
			// from an earlier form are cleared before the base class builds a new one.
			this.dirty = false;
			this.applyClicked = false;
			this.okButton = this.cancelButton = null;
			return base.EditValue(context, provider, value);
		}

		protected override object SetItems(object editValue, object[] value)
		{
			// Any call marks the edit as changed, whether or not the items differ, and this
			// triggers the post in form_Closed.
			this.dirty = true;
			return base.SetItems(editValue, value);
		}

		protected override void CancelChanges()
		{
		}

		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm form = base.CreateCollectionForm();
			form.Text = "ADXRibbonItem Collection Editor";
			form.Shown += new EventHandler(form_Shown);
			form.Closed += new EventHandler(form_Closed);
			form.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);
			// Controls[0] is taken as the form's main container, and the switch below finds its
			// children by their Name strings.
			Control mainControl = form.Controls[0];
			foreach(Control ctrl in mainControl.Controls)
			{
				switch(ctrl.Name)
				{
					// The list box and the add/remove panel are kept as the base class built them.
					case "listbox":
					case "addRemoveTableLayoutPanel":
						break;
					case "membersLabel":
						ctrl.Text = "Controls";
						break;
					case "okCancelTableLayoutPanel":
						System.Windows.Forms.TableLayoutControlCollection panelControls = (ctrl.Controls as System.Windows.Forms.TableLayoutControlCollection);
						int ctrlWidth = ctrl.Width;
						// Index 0 is taken as OK and index 1 as Cancel. The as cast yields null if
						// the control at that index is not a Button.
						this.okButton = ctrl.Controls[0] as Button;
                        okButton.Click += new EventHandler(okButton_Click);
						this.cancelButton = ctrl.Controls[1] as Button;

                        okButton.Text = "Close";
						cancelButton.Visible = false;

						// Both buttons are removed and re-added at explicit cells. The renamed
						// Close button goes to column 1 and the hidden Cancel button to column 0
						// of row 0.
						panelControls.Remove(this.okButton);
						panelControls.Remove(this.cancelButton);
						panelControls.Add(this.okButton, 1, 0);
						panelControls.Add(this.cancelButton, 0, 0);
						// This restores the width read before the buttons were moved, so re-adding
						// them leaves the panel at its earlier width.
						ctrl.Width = ctrlWidth;
						break;
				}
			}
			form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			return form;
		}

        /// <summary>
        /// Closing the form in any way, such as with the caption button, is routed through the OK
        /// button, so the base class applies edits the same way it does on OK. Mono's form names no
        /// okCancelTableLayoutPanel, so there the OK button is not found and the form closes as it is.
        /// </summary>
        private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When OK itself closes the form, okButton_Click has already set applyClicked, so this
            // check keeps OK from being clicked a second time. Any other close clicks it once.
            if (!this.applyClicked && okButton != null)
            {
                okButton.PerformClick();
            }
        }

        void okButton_Click(object sender, EventArgs e)
        {
            this.applyClicked = true;
        }

		private void form_Shown(object sender, EventArgs e)
		{
			// Other code in the assembly can reach the open editor through this field until
			// form_Closed clears it.
			ADXRibbonItemCollectionEditor.ActiveInstance = this;
		}

		private void form_Closed(object sender, EventArgs e)
		{
			ADXRibbonItemCollectionEditor.ActiveInstance = null;
			// If SetItems was never called during this edit, nothing is posted.
			if(this.dirty)
			{
				// The surface is found as the parent control of the root component's
				// ComponentDocumentDesigner. If the host, the designer type or the parent type
				// does not match, the field stays null and nothing is posted.
				if(this.designerSurface == null)
				{
					this.host = (IDesignerHost) GetService(typeof(IDesignerHost));
					if (this.host != null && this.host.GetDesigner(this.host.RootComponent) is System.Windows.Forms.Design.ComponentDocumentDesigner)
					{
						System.Windows.Forms.Design.ComponentDocumentDesigner cDesigner = (this.host.GetDesigner(this.host.RootComponent) as System.Windows.Forms.Design.ComponentDocumentDesigner);
						if (cDesigner.Control != null && cDesigner.Control.Parent is DesignerSurface)
							this.designerSurface = cDesigner.Control.Parent as DesignerSurface;
					}
				}
				// PostMessage queues message 1154 with both parameters zero to the surface's
				// window and returns without waiting for the message to be handled.
				if(this.designerSurface != null)
					ADXRibbonItemCollectionEditor.PostMessage(this.designerSurface.Handle, 1154, IntPtr.Zero, IntPtr.Zero);
			}
		}
	}
}
