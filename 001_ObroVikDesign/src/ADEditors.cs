/*
 * Design-time property editors that a Windows Forms property grid calls to change properties of
 * add-in components. The two flag editors map each bit of an enum value to one item of a
 * CheckedListBox, show the list as a drop-down and rebuild the value from the checked items. The
 * name editors ask an IMSFormsDesigner, reached through the designer host, to fill a ListBox with
 * candidate names and return the picked one. The collection editors relabel the standard
 * collection dialog, and the GUID editor swaps in a new GUID string after a Yes/No prompt. In each
 * drop-down editor, EditValue blocks in DropDownControl until the list closes, and an exception is
 * shown in a message box while the incoming value is returned.
 */
namespace ObroVik.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using ObroVik.MSO;
	using ObroVik.Projects.Common;

	/// <summary>
	/// Summary description for ADXOlExplorerItemTypesEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXOlExplorerItemTypesEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Fetched again from the provider on every EditValue call.
		/// </summary>
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
		/// <summary>
		/// Built once in the constructor and reused by every edit. The position of each item is the
		/// bit it stands for: item i reflects bit 2^i of the value.
		/// </summary>
		private System.Windows.Forms.CheckedListBox listBox = null;

		public ADXOlExplorerItemTypesEditor()
		{
			listBox = new System.Windows.Forms.CheckedListBox();
			listBox.CheckOnClick = true;
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// BeginUpdate/EndUpdate batch the eight additions so the list redraws once. Reordering
			// these lines would break the index-to-bit pairing used in EditValue.
			listBox.BeginUpdate();
			listBox.Items.Add("Mail");
			listBox.Items.Add("Appointment");
			listBox.Items.Add("Contact");
			listBox.Items.Add("Task");
			listBox.Items.Add("Journal");
			listBox.Items.Add("Note");
			listBox.Items.Add("Post");
			listBox.Items.Add("DistributionList");
			listBox.EndUpdate();
			listBox.Height = 150;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance or a provider, the value is returned untouched.
			if(context != null && context.Instance != null && provider != null)
			{
				try
				{
					// The drop-down needs this service. If the host offers none, nothing is shown
					// and the value stays as it came in.
					edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
					if (edSvc != null)
					{
						// Unboxing needs a boxed ADXOlExplorerItemTypes. A null or differently
						// typed value throws here, which the catch below reports, and the original
						// value is returned.
						ADXOlExplorerItemTypes olTypes = (ADXOlExplorerItemTypes)value;
						// Each item's check state mirrors one bit. For example, an incoming 5 (1 |
						// 4) checks items 0 and 2 and unchecks the other six.
						listBox.SetItemCheckState(0, (((int)olTypes & 1) == 1)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(1, (((int)olTypes & 2) == 2)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(2, (((int)olTypes & 4) == 4)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(3, (((int)olTypes & 8) == 8)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(4, (((int)olTypes & 16) == 16)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(5, (((int)olTypes & 32) == 32)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(6, (((int)olTypes & 64) == 64)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(7, (((int)olTypes & 128) == 128)?CheckState.Checked:CheckState.Unchecked);
						 
						// Blocks until the drop-down closes. Because CheckOnClick is set, each
						// click toggles an item without closing the list.
						edSvc.DropDownControl(listBox);

						// The result is rebuilt from zero. Only the flags of checked items
						// survive, and any other bits of the incoming value are dropped.
						olTypes = 0;
						if (listBox.GetItemCheckState(0) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Mail;

						if (listBox.GetItemCheckState(1) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Appointment;

						if (listBox.GetItemCheckState(2) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Contact;

						if (listBox.GetItemCheckState(3) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Task;

						if (listBox.GetItemCheckState(4) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Journal;

						if (listBox.GetItemCheckState(5) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Note;

						if (listBox.GetItemCheckState(6) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.Post;

						if (listBox.GetItemCheckState(7) == CheckState.Checked)
							olTypes |= ADXOlExplorerItemTypes.DistributionList;

						value = olTypes;
					}
				}
				catch(System.Exception exc)
				{
					// exc.Source serves as the caption. Since the assignment to value is the last
					// step in the try, a failure anywhere leaves the caller's value unchanged.
					System.Windows.Forms.MessageBox.Show(exc.Message, exc.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}

			return value;
		}

		/// <summary>
		/// Returns DropDown only when there is an instance to edit. Otherwise the base UITypeEditor
		/// answer is used, which is None, so the grid shows no button.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			else
				return base.GetEditStyle(context);
		}		
	}

	/// <summary>
	/// Summary description for ADXOlInspectorItemTypesEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXOlInspectorItemTypesEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Fetched again from the provider on every EditValue call.
		/// </summary>
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
		/// <summary>
		/// Reused across edits. Item i stands for bit 2^i, so the 18 items cover bits 1 through
		/// 131072 (2^17). The order of names differs from the explorer editor, so indexes are not
		/// shared between the two.
		/// </summary>
		private System.Windows.Forms.CheckedListBox listBox = null;

		public ADXOlInspectorItemTypesEditor()
		{
			listBox = new System.Windows.Forms.CheckedListBox();
			listBox.CheckOnClick = true;
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listBox.BeginUpdate();
			listBox.Items.Add("Recipient");
			listBox.Items.Add("Appointment");
			listBox.Items.Add("MeetingRequest");
			listBox.Items.Add("MeetingCancellation");
			listBox.Items.Add("MeetingResponseNegative");
			listBox.Items.Add("MeetingResponsePositive");
			listBox.Items.Add("MeetingResponseTentative");
			listBox.Items.Add("Contact");
			listBox.Items.Add("Journal");
			listBox.Items.Add("Mail");
			listBox.Items.Add("Post");
			listBox.Items.Add("Task");
			listBox.Items.Add("TaskRequest");
			listBox.Items.Add("TaskRequestUpdate");
			listBox.Items.Add("TaskRequestAccept");
			listBox.Items.Add("TaskRequestDecline");
			listBox.Items.Add("DistributionList");
			listBox.Items.Add("Report");
			listBox.EndUpdate();
			// Sized to show all 18 entries and the longest name.
			listBox.Height = 290;
			listBox.Width = 180;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance or a provider, the value is returned untouched.
			if(context != null && context.Instance != null && provider != null)
			{
				try
				{
					edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
					if (edSvc != null)
					{
						// A null or non-ADXOlInspectorItemTypes value throws here, and the catch
						// reports it.
						ADXOlInspectorItemTypes olTypes = (ADXOlInspectorItemTypes)value;
						// Each item's check state mirrors one bit. For example, 513 (1 | 512)
						// checks item 0 (Recipient) and item 9 (Mail).
						listBox.SetItemCheckState(0, (((int)olTypes & 1) == 1)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(1, (((int)olTypes & 2) == 2)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(2, (((int)olTypes & 4) == 4)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(3, (((int)olTypes & 8) == 8)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(4, (((int)olTypes & 16) == 16)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(5, (((int)olTypes & 32) == 32)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(6, (((int)olTypes & 64) == 64)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(7, (((int)olTypes & 128) == 128)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(8, (((int)olTypes & 256) == 256)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(9, (((int)olTypes & 512) == 512)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(10, (((int)olTypes & 1024) == 1024)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(11, (((int)olTypes & 2048) == 2048)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(12, (((int)olTypes & 4096) == 4096)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(13, (((int)olTypes & 8192) == 8192)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(14, (((int)olTypes & 16384) == 16384)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(15, (((int)olTypes & 32768) == 32768)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(16, (((int)olTypes & 65536) == 65536)?CheckState.Checked:CheckState.Unchecked);
						listBox.SetItemCheckState(17, (((int)olTypes & 131072) == 131072)?CheckState.Checked:CheckState.Unchecked);
						 
						// Blocks until the user closes the drop-down. Each click toggles one item.
						edSvc.DropDownControl(listBox);

						// Rebuilt from zero from the check states, so bits above 131072 in the
						// incoming value are lost.
						olTypes = 0;
						if (listBox.GetItemCheckState(0) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Recipient;

						if (listBox.GetItemCheckState(1) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Appointment;

						if (listBox.GetItemCheckState(2) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.MeetingRequest;

						if (listBox.GetItemCheckState(3) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.MeetingCancellation;

						if (listBox.GetItemCheckState(4) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.MeetingResponseNegative;

						if (listBox.GetItemCheckState(5) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.MeetingResponsePositive;

						if (listBox.GetItemCheckState(6) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.MeetingResponseTentative;

						if (listBox.GetItemCheckState(7) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Contact;

						if (listBox.GetItemCheckState(8) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Journal;

						if (listBox.GetItemCheckState(9) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Mail;

						if (listBox.GetItemCheckState(10) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Post;

						if (listBox.GetItemCheckState(11) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Task;

						if (listBox.GetItemCheckState(12) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.TaskRequest;

						if (listBox.GetItemCheckState(13) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.TaskRequestUpdate;

						if (listBox.GetItemCheckState(14) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.TaskRequestAccept;

						if (listBox.GetItemCheckState(15) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.TaskRequestDecline;

						if (listBox.GetItemCheckState(16) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.DistributionList;

						if (listBox.GetItemCheckState(17) == CheckState.Checked)
							olTypes |= ADXOlInspectorItemTypes.Report;

						value = olTypes;
					}
				}
				catch(System.Exception exc)
				{
					// On any exception the assignment to value has not run, so the original value
					// is returned.
					System.Windows.Forms.MessageBox.Show(exc.Message, exc.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			return value;
		}

		/// <summary>
		/// DropDown only when an instance is being edited; otherwise the base style is used.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			else
				return base.GetEditStyle(context);
		}		
	}

	/// <summary>
	/// Summary description for ADXNewGuidEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXNewGuidEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// A Yes answer returns a fresh GUID as a string in the default hyphenated format. A No
		/// answer returns the value unchanged. The result is a string whatever type came in.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (System.Windows.Forms.MessageBox.Show("The OfficeTag property is generated automatically and will be used by ObroVik when the command bar control is refreshed. Do you want to change it?", "ObroVik .NET", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				return Guid.NewGuid().ToString();
			else 
				return value;
		}

		/// <summary>
		/// Modal style makes the grid show an ellipsis button that calls EditValue.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			else
				return base.GetEditStyle(context);
		}
	}

	/// <summary>
	/// Summary description for ADXAddinAdditionalModuleCollectionEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXAddinAdditionalModuleCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		/// <summary>
		/// Only the local of the same name in CreateCollectionForm is assigned in this class.
		/// </summary>
		private CollectionForm collectionForm = null;
		private Type collectionType = null;

		/// <summary>
		/// The collection type is kept so that a second editor of the same type can be built in
		/// EditValue.
		/// </summary>
		public ADXAddinAdditionalModuleCollectionEditor(Type type) : base(type)
		{
			collectionType = type;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// When the form held in the field is showing, a new editor instance runs the nested
			// edit in place of this one.
			if (collectionForm != null && collectionForm.Visible)
			{
				ADXAddinAdditionalModuleCollectionEditor dialog = new ADXAddinAdditionalModuleCollectionEditor(collectionType);
				return dialog.EditValue(context, provider, value);
			}

			// The base editor shows the form returned by CreateCollectionForm below.
			return base.EditValue(context, provider, value);
		}

		protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
		{
			// Controls are matched by Name. A child with neither name is left alone, so if the
			// base form's layout differs, the relabeling does nothing and the standard dialog is
			// shown.
			System.ComponentModel.Design.CollectionEditor.CollectionForm collectionForm = base.CreateCollectionForm();
			System.Windows.Forms.Form form = collectionForm;
			form.Text = "ADXAddinAdditionalModule Collection Editor";

			System.Windows.Forms.Control c1 =  form.Controls[0];
			foreach(System.Windows.Forms.Control c in c1.Controls)
			{
				switch(c.Name)
				{
					case "okCancelTableLayoutPanel":
						// The first two children of the button panel are taken as OK and Cancel in
						// that order. OK becomes Close and Cancel is hidden.
						System.Windows.Forms.TableLayoutControlCollection tableLayoutControlCollection = c.Controls as System.Windows.Forms.TableLayoutControlCollection;
						int width = c.Width;
						System.Windows.Forms.Control ok = c.Controls[0];
						System.Windows.Forms.Control cancel = c.Controls[1];
						ok.Text = "Close";
						cancel.Visible = false;
						
						// Removing both buttons and adding them back swaps their cells, putting
						// Close in column 1 and the hidden Cancel in column 0 of row 0.
						tableLayoutControlCollection.Remove(ok);
						tableLayoutControlCollection.Remove(cancel);
						tableLayoutControlCollection.Add(ok, 1, 0);
						tableLayoutControlCollection.Add(cancel, 0, 0);
						
						// Restores the width recorded before the buttons were moved, so the panel
						// keeps its original size.
						c.Width = width;
						break;
					case "membersLabel":
						// Relabels the member list caption.
						c.Text = "Modules";
						break;
				}
			}
			// Gives the dialog a resizable frame with a small caption.
			form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			return collectionForm;
		}
	}

	/// <summary>
	/// Summary description for ADXXLLAdditionalModuleCollectionEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXXLLAdditionalModuleCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		/// <summary>
		/// Only the local of the same name in CreateCollectionForm is assigned in this class.
		/// </summary>
		private CollectionForm collectionForm = null;
		private Type collectionType = null;

		public ADXXLLAdditionalModuleCollectionEditor(Type type) : base(type)
		{
			collectionType = type;
		}

		/// <summary>
		/// Behaves as in the add-in module editor: a new instance handles the edit while the
		/// field's form is visible, and otherwise the base editor does.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (collectionForm != null && collectionForm.Visible)
			{
				ADXXLLAdditionalModuleCollectionEditor dialog = new ADXXLLAdditionalModuleCollectionEditor(collectionType);
				return dialog.EditValue(context, provider, value);
			}

			return base.EditValue(context, provider, value);
		}

		protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
		{
			// Same relabeling as the add-in module editor; only the title text differs.
			System.ComponentModel.Design.CollectionEditor.CollectionForm collectionForm = base.CreateCollectionForm();
			System.Windows.Forms.Form form = collectionForm;
			form.Text = "ADXXLLAdditionalModule Collection Editor";

			System.Windows.Forms.Control c1 =  form.Controls[0];
			foreach(System.Windows.Forms.Control c in c1.Controls)
			{
				switch(c.Name)
				{
					case "okCancelTableLayoutPanel":
						// OK becomes Close and Cancel is hidden. The two buttons then swap
						// columns, and the panel's earlier width is restored.
						System.Windows.Forms.TableLayoutControlCollection tableLayoutControlCollection = c.Controls as System.Windows.Forms.TableLayoutControlCollection;
						int width = c.Width;
						System.Windows.Forms.Control ok = c.Controls[0];
						System.Windows.Forms.Control cancel = c.Controls[1];
						ok.Text = "Close";
						cancel.Visible = false;
						
						tableLayoutControlCollection.Remove(ok);
						tableLayoutControlCollection.Remove(cancel);
						tableLayoutControlCollection.Add(ok, 1, 0);
						tableLayoutControlCollection.Add(cancel, 0, 0);
						
						c.Width = width;
						break;
					case "membersLabel":
						c.Text = "Modules";
						break;
				}
			}
			form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			return collectionForm;
		}
	}

	/// <summary>
	/// Summary description for ADXMSFormsControlNameEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXMSFormsControlNameEditor : UITypeEditor
	{
		/// <summary>
		/// Stored by EditValue so that listBox_MouseUp can close the drop-down it opened.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
		private System.Windows.Forms.ListBox listBox = null;

		public ADXMSFormsControlNameEditor() : base()
		{
			listBox = new System.Windows.Forms.ListBox();
			// Releasing the mouse closes the drop-down, so a single click both selects a name and
			// ends the edit.
			listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(listBox_MouseUp);
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Names appear sorted, so item order is not the order in which the designer added
			// them.
			listBox.Sorted = true;
			listBox.HorizontalScrollbar = true;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(context != null && context.Instance != null && provider != null)
			{
				try
				{
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						// The host's designer for the edited control must be an
						// ADXMSFormsControlDesigner. Its Module's designer must then implement
						// IMSFormsDesigner, which fills the list. If either check fails, the value
						// stays unchanged.
						System.ComponentModel.Design.IDesignerHost designerHost = provider.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
						if (designerHost!=null)
						{
							System.ComponentModel.Design.IDesigner designer = designerHost.GetDesigner((System.ComponentModel.IComponent)context.Instance);
							if (designer is ADXMSFormsControlDesigner)
							{
								designer = designerHost.GetDesigner(((ADXMSFormsControlDesigner)designer).Module as System.ComponentModel.IComponent);
								if (designer is IMSFormsDesigner)
								{
									// Cleared first so that names from an earlier edit do not
									// accumulate.
									listBox.Items.Clear();

									((IMSFormsDesigner)designer).ScanMSFormsControls(listBox, context.Instance as ADXMSFormsControl);
									
									edSvc.DropDownControl(listBox);

									// SelectedIndex stays -1 if the user closed the list without
									// picking, and then the value is kept.
									if (listBox.SelectedIndex > -1)
									{
										value = (string)listBox.Items[listBox.SelectedIndex];
									}
								}
							}
						}
					}
				}
				catch(System.Exception exc)
				{
					System.Windows.Forms.MessageBox.Show(exc.Message, exc.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			return value;
		}

		private void listBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses the service stored by the latest EditValue call.
			edSvc.CloseDropDown();
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			else
				return base.GetEditStyle(context);
		}
	}

	#region ADXExcelWorkbookNameEditor
	/// <summary>
	/// Summary description for ADXExcelWorkbookNameEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXExcelWorkbookNameEditor : UITypeEditor
	{
		/// <summary>
		/// Stored by EditValue so that listBox_MouseUp can close the drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
		private System.Windows.Forms.ListBox listBox = null;
		/// <summary>
		/// Becomes true only when the Create path has added a new document. It is reset at the
		/// start of each EditValue call.
		/// </summary>
		private bool created = false;
		/// <summary>
		/// Empty after an edit unless the chosen file name differed from the current value.
		/// </summary>
		private string newValue = String.Empty;

		public ADXExcelWorkbookNameEditor() : base()
		{
			listBox = new System.Windows.Forms.ListBox();
			listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(listBox_MouseUp);
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Left unsorted so the two fixed entries stay at indexes 0 and 1, ahead of the scanned
			// documents.
			listBox.Sorted = false;
			listBox.HorizontalScrollbar = true;
		}

		public string NewValue
		{
			get{return newValue;}
			set
			{
				newValue = value;
				// Clearing NewValue also clears Created.
				if(newValue == String.Empty)
					created = false;
			}
		}

		public bool Created{get{return created;}}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Both results are reset so that callers reading NewValue and Created after an edit
			// see only that edit's outcome.
			this.created = false;
			this.newValue = String.Empty;

			if(context != null && context.Instance != null && provider != null)
			{
				try
				{
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						System.ComponentModel.Design.IDesignerHost designerHost = provider.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
						if (designerHost!=null)
						{
							System.ComponentModel.Design.IDesigner designer = designerHost.GetDesigner((System.ComponentModel.IComponent)context.Instance);
							if (designer is IMSFormsDesigner)
							{
								listBox.Items.Clear();
								// Two fixed entries come before the scanned workbook and template
								// names, which the designer adds from index 2 onward.
								listBox.Items.Add(" < Create... >");
								listBox.Items.Add(" < Browse... >");

								((IMSFormsDesigner)designer).ScanDocuments(listBox, ".XLS", ".XLT");
								
								edSvc.DropDownControl(listBox);

								// FindString matches by prefix without regard to case, so this
								// compares the selection with index 1. When nothing is picked,
								// SelectedIndex is -1 and none of the branches below applies.
								if(listBox.SelectedIndex == listBox.FindString(" < Browse... >"))
								{
									using(System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
									{
										dialog.AddExtension = false;
										dialog.CheckFileExists = true;
										dialog.CheckPathExists = true;
										dialog.DefaultExt = "xls";
										dialog.DereferenceLinks = false;
										dialog.Filter = "Microsoft Excel Files (*.xls;*.xlt)|*.xls;*.xlt";
										dialog.FilterIndex = 0;
										dialog.Multiselect = false;
										dialog.ReadOnlyChecked = false;
										dialog.RestoreDirectory = true;
										dialog.ShowReadOnly = false;
										dialog.Title = "Add Excel Workbook/Template";

										System.Windows.Forms.DialogResult dialogResult = dialog.ShowDialog();
										if(dialogResult ==  System.Windows.Forms.DialogResult.OK)
										{
											bool needToAdd = false;

											string fileName = System.IO.Path.GetFileName(dialog.FileName);
											// Starts at 2 to skip the two fixed entries. needToAdd
											// is set when the file name is already listed, and in
											// that case no item is added.
											for(int i = 2; i < listBox.Items.Count; i++)
											{
												if(Utilities.CompareADXStrings((string)listBox.Items[i], fileName))
												{
													needToAdd = true;
													break;
												}
											}

											// The designer returns the name it registered for the
											// file. An empty result means it was not added, and
											// the original value is returned.
											fileName = ((IMSFormsDesigner)designer).AddDocument(dialog.FileName);
											if(fileName != String.Empty)
											{
												if(!needToAdd)
													listBox.Items.Add(fileName);
											}
											else
												return value;

											// Only a name that differs from the current value sets
											// NewValue. For example, a current value of
											// "Book1.xls" and a returned "Report.xls" yields
											// "Report.xls".
											if((string)value != fileName)
											{
												newValue = fileName;
												value = newValue;
											}
										}
									}
								}
								else 
								{
									// Index 0, the Create entry.
									if(listBox.SelectedIndex == listBox.FindString(" < Create... >"))
									{
										using(ADXCreateDocumentForm dialog = new ADXCreateDocumentForm())
										{
											dialog.Designer = designer as IMSFormsDesigner;
											dialog.ModuleType = "Excel";
											dialog.Text = "Create a new Excel workbook/template.";
											dialog.SwitchText = "Workbook";
											dialog.DialogText = "Save Excel Workbook/Template";
											EnvDTE.DTE dte = (designer as IMSFormsDesigner).GetDTE();
											string projectFullName = (designer as IMSFormsDesigner).GetProjectFullName();
											// The default path joins the project folder with the
											// active document's name and ".xls". For example,
											// project C:\Proj\AddinX.csproj and active document
											// Module1.cs give C:\Proj\Module1.xls.
											dialog.FullName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(projectFullName), System.IO.Path.GetFileNameWithoutExtension((designer as IMSFormsDesigner).GetActiveDocument())) + ".xls";

											// For the same project these become "_ADX_AddinX" and
											// "Created for the AddinX project."
											dialog.PropertyName = "_ADX_" + System.IO.Path.GetFileNameWithoutExtension(projectFullName);
											dialog.PropertyValue = "Created for the " + System.IO.Path.GetFileNameWithoutExtension(projectFullName) + " project.";

											System.Windows.Forms.DialogResult dialogResult = dialog.ShowDialog();
											// The file must exist after the dialog closes. An OK
											// without a saved file changes nothing.
											if(dialogResult ==  System.Windows.Forms.DialogResult.OK && System.IO.File.Exists(dialog.FullName))
											{
												bool needToAdd = false;

												string fileName = System.IO.Path.GetFileName(dialog.FullName);
												for(int i = 2; i < listBox.Items.Count; i++)
												{
													if(Utilities.CompareADXStrings((string)listBox.Items[i], fileName))
													{
														needToAdd = true;
														break;
													}
												}

												fileName = (designer as IMSFormsDesigner).AddDocument(dialog.FullName);
												if(fileName != String.Empty)
												{
													// Marks that this edit created the document.
													this.created = true;
													if(!needToAdd)
														listBox.Items.Add(fileName);
													// Copies the dialog's property name and value onto
													// the edited component through its PropertyId and
													// PropertyValue properties, if those properties
													// exist.
													System.ComponentModel.PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(context.Instance)["PropertyId"];
													if (propertyDescriptor != null)
														propertyDescriptor.SetValue(context.Instance, dialog.PropertyName);
													propertyDescriptor =  TypeDescriptor.GetProperties(context.Instance)["PropertyValue"];
													if (propertyDescriptor != null)
														propertyDescriptor.SetValue(context.Instance, dialog.PropertyValue);

												}
												else
													return value;

												if((string)value != fileName)
												{
													newValue = fileName;
													value = newValue;
												}
											}
										}
									}
									else 
									{
										// Indexes 0 and 1 were handled above, so an index above 0
										// here is a scanned document name.
										if(listBox.SelectedIndex > 0)
										{
											if ((string)value != (string)listBox.Items[listBox.SelectedIndex])
											{
												newValue = (string)listBox.Items[listBox.SelectedIndex];
												value = newValue;
											}
										}
									}
								}
							}
						}
					}
				}
				catch(System.Exception exc)
				{
					System.Windows.Forms.MessageBox.Show(exc.Message, exc.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			return value;
		}

		private void listBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses the service stored by the latest EditValue call.
			edSvc.CloseDropDown();
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			else
				return base.GetEditStyle(context);
		}
	}
	#endregion
	#region ADXExcelWorksheetNameEditor
	/// <summary>
	/// Summary description for ADXExcelWorksheetNameEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ADXExcelWorksheetNameEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
		/// <summary>
		/// Sorted, so worksheet names appear alphabetically.
		/// </summary>
		private System.Windows.Forms.ListBox listBox = null;
		/// <summary>
		/// Cleared at the start of each edit and set only when a different worksheet is chosen.
		/// </summary>
		private string newValue = String.Empty;

		public ADXExcelWorksheetNameEditor() : base()
		{
			listBox = new System.Windows.Forms.ListBox();
			listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox_MouseUp);
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			listBox.Sorted = true;
			listBox.HorizontalScrollbar = true;
		}

		public string NewValue
		{
			get{return newValue;}
			set{newValue = value;}
		}
		
		/// <summary>
		/// Any exception from the provider, the designer or the scan is caught and reported, and
		/// the incoming value is returned.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			this.newValue = String.Empty;
			try
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null)
				{
					System.ComponentModel.Design.IDesignerHost designerHost = provider.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
					if (designerHost!=null)
					{
						System.ComponentModel.Design.IDesigner designer = designerHost.GetDesigner((System.ComponentModel.IComponent)context.Instance);
						if (designer is IMSFormsDesigner)
						{
							// Cleared so that names from an earlier workbook do not remain.
							listBox.Items.Clear();
							
							(designer as MSFormsExcelDesigner).ScanWorksheets(listBox, (context.Instance as ADXDocumentModule).GetDocumentName());
							
							// The list is filled from the document named by the edited module,
							// then shown until the mouse-up handler or the user closes it.
							edSvc.DropDownControl(listBox);

							// With no pick, or a pick equal to the current value, both the value
							// and NewValue stay as they are.
							if (listBox.SelectedIndex > -1)
							{
								if ((string)value != (string)listBox.Items[listBox.SelectedIndex])
								{
									newValue = (string)listBox.Items[listBox.SelectedIndex];
									value = newValue;
								}
							}
						}
					}
				}
			}
			catch(System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, exc.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			return value;
		}

		private void listBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses the service stored by the latest EditValue call.
			edSvc.CloseDropDown();
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			// DropDown only when an instance is being edited; otherwise the base style is used.
			if(context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			else
				return base.GetEditStyle(context);
		}
	}
	#endregion
}
