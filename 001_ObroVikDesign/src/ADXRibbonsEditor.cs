/*
 * Shows a drop-down, alphabetically sorted checklist of the 34 named MSO.ADXRibbons members in the
 * property grid and converts it to and from the flags value. EditValue unboxes the incoming value,
 * sets each entry's check mark, opens the list through the designer's editor service, and after
 * the drop-down closes rebuilds the flags from the marks. Every read and write finds its entry by
 * name with Items.IndexOf, because sorting moves entries away from the order in which they are
 * added. An empty selection comes back as zero, with no replacement value. GetEditStyle asks for
 * the drop-down only when a context with an instance is present.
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
	public class ADXRibbonsEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// This is fetched from the provider on each EditValue call and used only to open and close
		/// the drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc;
		/// <summary>
		/// One checklist serves every EditValue call on this editor instance, so its check marks
		/// must be rewritten from the incoming value on each call.
		/// </summary>
		private CheckedListBox listBox;

		public ADXRibbonsEditor()
		{
			// Each entry name must spell exactly the MSO.ADXRibbons member it stands for.
			// EditValue looks entries up by these strings, and IndexOf returns -1 for a name that
			// does not match, which makes the check-state call throw.
			this.listBox = new CheckedListBox();
			this.listBox.CheckOnClick = true;
			this.listBox.BorderStyle = BorderStyle.None;
			this.listBox.BeginUpdate();
			// Sorted is turned on before any item is added, so each entry is placed in
			// alphabetical position as it is added. Example: AccessDatabase, added 22nd, sits at
			// index 0, and WordDocument sits last at index 33. This is why index positions cannot
			// be used directly.
			this.listBox.Sorted = true;
			// Each entry is added once. The order of these calls does not affect the order on
			// screen, because the list is sorted.
			this.listBox.Items.Add("OutlookMailRead");
			this.listBox.Items.Add("OutlookMailCompose");
			this.listBox.Items.Add("OutlookMeetingRequestRead");
			this.listBox.Items.Add("OutlookMeetingRequestSend");
			this.listBox.Items.Add("OutlookAppointment");
			this.listBox.Items.Add("OutlookContact");
			this.listBox.Items.Add("OutlookJournal");
			this.listBox.Items.Add("OutlookTask");
			this.listBox.Items.Add("OutlookDistributionList");
			this.listBox.Items.Add("OutlookReport");
			this.listBox.Items.Add("OutlookResend");
			this.listBox.Items.Add("OutlookResponseRead");
			this.listBox.Items.Add("OutlookResponseCompose");
			this.listBox.Items.Add("OutlookResponseCounterPropose");
			this.listBox.Items.Add("OutlookRSS");
			this.listBox.Items.Add("OutlookPostRead");
			this.listBox.Items.Add("OutlookPostCompose");
			this.listBox.Items.Add("OutlookSharingRead");
			this.listBox.Items.Add("OutlookSharingCompose");
			// The host application document types are mixed in among the Outlook entries here, and
			// the sorted list regroups them alphabetically.
			this.listBox.Items.Add("ExcelWorkbook");
			this.listBox.Items.Add("WordDocument");
			this.listBox.Items.Add("AccessDatabase");
			this.listBox.Items.Add("PowerPointPresentation");
			// OutlookExplorer is added after the host-application entries, but in the sorted list
			// it appears among the other Outlook entries.
			this.listBox.Items.Add("OutlookExplorer");
			this.listBox.Items.Add("OutlookSMSRead");
			this.listBox.Items.Add("OutlookSMSCompose");
			this.listBox.Items.Add("OutlookMMSRead");
			this.listBox.Items.Add("OutlookMMSCompose");
			this.listBox.Items.Add("InfoPathDesigner");
			this.listBox.Items.Add("InfoPathFiller");
			this.listBox.Items.Add("InfoPathPrintPreview");
			this.listBox.Items.Add("PublisherPublication");
			this.listBox.Items.Add("ProjectProject");
			this.listBox.Items.Add("VisioDrawing");
			// BeginUpdate and EndUpdate suspend redrawing while the entries are added.
			this.listBox.EndUpdate();
			// Sized for the longest entry names and for most of the entries to be visible at once
			// in the drop-down.
			this.listBox.Height = 400;
			this.listBox.Width = 170;
		}

		public override System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				try
				{
					// Without an editor service no drop-down can be shown, and the incoming value
					// is returned untouched.
					this.edSvc = (IWindowsFormsEditorService) provider.GetService(
						typeof(IWindowsFormsEditorService));

					if (edSvc != null)
					{
						// Unboxing throws if value is null or of another type. The catch reports
						// the error and returns the value unchanged.
						MSO.ADXRibbons wkTypes = (MSO.ADXRibbons)value;

						// An entry is checked only when every bit of its member is present in the
						// value. For a single-bit member, this is a plain test of that bit. Each
						// name is looked up again here, so the sorted position never needs to be
						// known.
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMailRead"), (wkTypes & MSO.ADXRibbons.OutlookMailRead) == MSO.ADXRibbons.OutlookMailRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMailCompose"), (wkTypes & MSO.ADXRibbons.OutlookMailCompose) == MSO.ADXRibbons.OutlookMailCompose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMeetingRequestRead"), (wkTypes & MSO.ADXRibbons.OutlookMeetingRequestRead) == MSO.ADXRibbons.OutlookMeetingRequestRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMeetingRequestSend"), (wkTypes & MSO.ADXRibbons.OutlookMeetingRequestSend) == MSO.ADXRibbons.OutlookMeetingRequestSend ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookAppointment"), (wkTypes & MSO.ADXRibbons.OutlookAppointment) == MSO.ADXRibbons.OutlookAppointment ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookContact"), (wkTypes & MSO.ADXRibbons.OutlookContact) == MSO.ADXRibbons.OutlookContact ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookJournal"), (wkTypes & MSO.ADXRibbons.OutlookJournal) == MSO.ADXRibbons.OutlookJournal ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookTask"), (wkTypes & MSO.ADXRibbons.OutlookTask) == MSO.ADXRibbons.OutlookTask ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookDistributionList"), (wkTypes & MSO.ADXRibbons.OutlookDistributionList) == MSO.ADXRibbons.OutlookDistributionList ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookReport"), (wkTypes & MSO.ADXRibbons.OutlookReport) == MSO.ADXRibbons.OutlookReport ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookResend"), (wkTypes & MSO.ADXRibbons.OutlookResend) == MSO.ADXRibbons.OutlookResend ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseRead"), (wkTypes & MSO.ADXRibbons.OutlookResponseRead) == MSO.ADXRibbons.OutlookResponseRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseCompose"), (wkTypes & MSO.ADXRibbons.OutlookResponseCompose) == MSO.ADXRibbons.OutlookResponseCompose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseCounterPropose"), (wkTypes & MSO.ADXRibbons.OutlookResponseCounterPropose) == MSO.ADXRibbons.OutlookResponseCounterPropose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookRSS"), (wkTypes & MSO.ADXRibbons.OutlookRSS) == MSO.ADXRibbons.OutlookRSS ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookPostRead"), (wkTypes & MSO.ADXRibbons.OutlookPostRead) == MSO.ADXRibbons.OutlookPostRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookPostCompose"), (wkTypes & MSO.ADXRibbons.OutlookPostCompose) == MSO.ADXRibbons.OutlookPostCompose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookSharingRead"), (wkTypes & MSO.ADXRibbons.OutlookSharingRead) == MSO.ADXRibbons.OutlookSharingRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookSharingCompose"), (wkTypes & MSO.ADXRibbons.OutlookSharingCompose) == MSO.ADXRibbons.OutlookSharingCompose ? CheckState.Checked : CheckState.Unchecked);
						// These checks run in the same order as the Add calls, not in the sorted
						// order. Since each call resolves its own index, the order of these lines
						// does not matter.
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("ExcelWorkbook"), (wkTypes & MSO.ADXRibbons.ExcelWorkbook) == MSO.ADXRibbons.ExcelWorkbook ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("WordDocument"), (wkTypes & MSO.ADXRibbons.WordDocument) == MSO.ADXRibbons.WordDocument ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("AccessDatabase"), (wkTypes & MSO.ADXRibbons.AccessDatabase) == MSO.ADXRibbons.AccessDatabase ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("PowerPointPresentation"), (wkTypes & MSO.ADXRibbons.PowerPointPresentation) == MSO.ADXRibbons.PowerPointPresentation ? CheckState.Checked : CheckState.Unchecked);
						// Every one of the 34 entries is written here, so a mark left from an
						// earlier edit on the shared list is always replaced.
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookExplorer"), (wkTypes & MSO.ADXRibbons.OutlookExplorer) == MSO.ADXRibbons.OutlookExplorer ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookSMSRead"), (wkTypes & MSO.ADXRibbons.OutlookSMSRead) == MSO.ADXRibbons.OutlookSMSRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookSMSCompose"), (wkTypes & MSO.ADXRibbons.OutlookSMSCompose) == MSO.ADXRibbons.OutlookSMSCompose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMMSRead"), (wkTypes & MSO.ADXRibbons.OutlookMMSRead) == MSO.ADXRibbons.OutlookMMSRead ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("OutlookMMSCompose"), (wkTypes & MSO.ADXRibbons.OutlookMMSCompose) == MSO.ADXRibbons.OutlookMMSCompose ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("InfoPathDesigner"), (wkTypes & MSO.ADXRibbons.InfoPathDesigner) == MSO.ADXRibbons.InfoPathDesigner ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("InfoPathFiller"), (wkTypes & MSO.ADXRibbons.InfoPathFiller) == MSO.ADXRibbons.InfoPathFiller ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("InfoPathPrintPreview"), (wkTypes & MSO.ADXRibbons.InfoPathPrintPreview) == MSO.ADXRibbons.InfoPathPrintPreview ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("PublisherPublication"), (wkTypes & MSO.ADXRibbons.PublisherPublication) == MSO.ADXRibbons.PublisherPublication ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("ProjectProject"), (wkTypes & MSO.ADXRibbons.ProjectProject) == MSO.ADXRibbons.ProjectProject ? CheckState.Checked : CheckState.Unchecked);
						this.listBox.SetItemCheckState(this.listBox.Items.IndexOf("VisioDrawing"), (wkTypes & MSO.ADXRibbons.VisioDrawing) == MSO.ADXRibbons.VisioDrawing ? CheckState.Checked : CheckState.Unchecked);

						// This call blocks until the drop-down closes, so the marks read below are
						// the user's final choice.
						this.edSvc.DropDownControl(this.listBox);

						// The rebuild starts from zero and sets only the listed members, so any
						// bit of the old value not covered by one of the 34 entries is dropped.
						wkTypes = (MSO.ADXRibbons)0;

						// Each checked entry ORs its member into the result, and unchecked entries
						// add nothing. Example: if only ExcelWorkbook and WordDocument are
						// checked, the result is ExcelWorkbook | WordDocument.
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMailRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMailRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMailCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMailCompose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMeetingRequestRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMeetingRequestRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMeetingRequestSend")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMeetingRequestSend;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookAppointment")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookAppointment;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookContact")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookContact;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookJournal")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookJournal;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookTask")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookTask;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookDistributionList")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookDistributionList;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookReport")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookReport;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookResend")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookResend;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookResponseRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookResponseCompose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookResponseCounterPropose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookResponseCounterPropose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookRSS")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookRSS;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookPostRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookPostRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookPostCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookPostCompose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookSharingRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookSharingRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookSharingCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookSharingCompose;
						// Each name passed to IndexOf here must match its Add call in the
						// constructor. An added entry needs a line in the constructor, in the
						// block above and in this block.
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("ExcelWorkbook")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.ExcelWorkbook;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("WordDocument")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.WordDocument;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("AccessDatabase")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.AccessDatabase;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("PowerPointPresentation")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.PowerPointPresentation;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookExplorer")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookExplorer;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookSMSRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookSMSRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookSMSCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookSMSCompose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMMSRead")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMMSRead;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("OutlookMMSCompose")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.OutlookMMSCompose;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("InfoPathDesigner")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.InfoPathDesigner;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("InfoPathFiller")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.InfoPathFiller;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("InfoPathPrintPreview")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.InfoPathPrintPreview;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("PublisherPublication")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.PublisherPublication;
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("ProjectProject")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.ProjectProject;
						// When every entry is unchecked, no member is ORed in and the result stays
						// zero.
						if (this.listBox.GetItemCheckState(this.listBox.Items.IndexOf("VisioDrawing")) == CheckState.Checked) wkTypes |= MSO.ADXRibbons.VisioDrawing;

						// Only a completed drop-down reaches this line, so the returned value
						// always reflects the marks read above.
						value = wkTypes;
					}
				}
				catch(Exception ex)
				{
					// Any exception from the cast, the lookups or the drop-down is shown in a
					// message box with a stop icon, and the original value is returned.
					MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// These are the same context checks EditValue makes. Without them the base
			// UITypeEditor answer applies, which gives no drop-down button.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle(context);
		}
	}
}
