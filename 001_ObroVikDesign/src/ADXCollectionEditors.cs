/*
 * Design-time editors for Office add-in collections, plus a drop-down picker for the name of a
 * built-in main menu bar. Each collection editor fixes the one item type it creates in base.types
 * and returns its own editor form. ADXMainMenuEditor reads the edited object's SupportedApp
 * property and fills a reused ListBox with that host's menu bar names. It shows the list through
 * the Windows Forms editor service, and the clicked name becomes the new value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ObroVik.Design
{
	[ComVisible(false)]
	public class ADXCommandBarCollectionEditor : ADXCustomTreeViewCollectionEditor
	{
		/// <summary>
		/// Limits new items to ADXCommandBarControl. The editors below differ only in this item
		/// type and in the form they return.
		/// </summary>
		public ADXCommandBarCollectionEditor(Type type): base(type)
		{
			base.types = new Type[]{typeof(ObroVik.MSO.ADXCommandBarControl)};		
		}
		protected override ADXCustomCollectionForm CreateCollectionForm()
		{
			return new ADXCommandBarEditorForm(this);
		}
	}
	[ComVisible(false)]
	public class ADXMainMenuCollectionEditor : ADXCustomTreeViewCollectionEditor
	{
		public ADXMainMenuCollectionEditor(Type type): base(type)
		{
			base.types = new Type[]{typeof(ObroVik.MSO.ADXCommandBarControl)};
		}
		protected override ADXCustomCollectionForm CreateCollectionForm()
		{
			return new ADXMainMenuEditorForm(this);
		}
	}
	[ComVisible(false)]
	public class ADXContextMenuCollectionEditor : ADXCustomTreeViewCollectionEditor
	{
		public ADXContextMenuCollectionEditor(Type type): base(type)
		{
			base.types = new Type[]{typeof(ObroVik.MSO.ADXCommandBarControl)};
		}
		protected override ADXCustomCollectionForm CreateCollectionForm()
		{
			return new ADXContextMenuEditorForm(this);
		}
	}
	[ComVisible(false)]
	public class ADXRibbonCollectionEditor : ADXCustomTreeViewCollectionEditor
	{
		public ADXRibbonCollectionEditor(Type type): base(type)
		{
			// Ribbon collections hold tabs rather than command bar controls.
			base.types = new Type[]{typeof(ObroVik.MSO.ADXRibbonTab)};
		}
		protected override ADXCustomCollectionForm CreateCollectionForm()
		{
			return new ADXRibbonEditorForm(this);
		}
	}
	[ComVisible(false)]
	public class ADXRibbonBackstageCollectionEditor : ADXCustomTreeViewCollectionEditor
	{
		public ADXRibbonBackstageCollectionEditor(Type type): base(type)
		{
			base.types = new Type[]{typeof(ObroVik.MSO.ADXBackstageView)};
		}
		protected override ADXCustomCollectionForm CreateCollectionForm()
		{
			return new ADXRibbonBackstageEditorForm(this);
		}
	}

	#region ADXMainMenuEditor
	[ComVisible(false)]
	public class ADXMainMenuEditor : UITypeEditor
	{
		/// <summary>
		/// Kept in a field because listBox_MouseUp needs it to close the drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Created once, on the first edit, and reused afterwards. Only its items and height change
		/// between edits.
		/// </summary>
		private ListBox listBox;

		public ADXMainMenuEditor() : base()
		{}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && provider != null)
			{
				try
				{
					// Casting 0 gives a default when the instance has no SupportedApp property.
					ObroVik.MSO.ADXOfficeHostApp supportedApp = 0;
					PropertyDescriptor property = TypeDescriptor.GetProperties(context.Instance)["SupportedApp"];
					if (property != null)
					{
						supportedApp = (ObroVik.MSO.ADXOfficeHostApp)property.GetValue(context.Instance);
					}

					if (listBox == null)
					{
						listBox = new ListBox();
						listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
						listBox.BorderStyle = BorderStyle.None;
						// Starting height. Each listed app overwrites it below.
						listBox.Height = 10;
					}

					// The items are rebuilt on every edit. With SupportedApp missing or 0, or an
					// app not listed in the switch, the list is left empty.
					if (listBox != null)
					{
						listBox.BeginUpdate();
						listBox.Items.Clear();

						switch (supportedApp)
						{
							case ObroVik.MSO.ADXOfficeHostApp.ohaExcel:
							listBox.Items.Add("Worksheet Menu Bar");
							listBox.Items.Add("Chart Menu Bar");
							// The height grows with the item count: one item gives 30, two give
							// 40, and five give 80.
							listBox.Height = 40;
							break;
							case ObroVik.MSO.ADXOfficeHostApp.ohaWord:
							case ObroVik.MSO.ADXOfficeHostApp.ohaOutlook:
							case ObroVik.MSO.ADXOfficeHostApp.ohaAccess:
							case ObroVik.MSO.ADXOfficeHostApp.ohaMsProject:
							case ObroVik.MSO.ADXOfficeHostApp.ohaFrontPage:
							case ObroVik.MSO.ADXOfficeHostApp.ohaMapPoint:
							case ObroVik.MSO.ADXOfficeHostApp.ohaPublisher:
							case ObroVik.MSO.ADXOfficeHostApp.ohaInfoPath:
							listBox.Items.Add("Menu Bar");
							listBox.Height = 30;
							break;
							case ObroVik.MSO.ADXOfficeHostApp.ohaPowerPoint:
							listBox.Items.Add("Menu Bar");
							listBox.Items.Add("Menu Bar (Slide Show)");
							listBox.Height = 40;
							break;
							case ObroVik.MSO.ADXOfficeHostApp.ohaVisio:
							listBox.Items.Add("Menu Bar");
							listBox.Items.Add("Stencil Menu Bar");
							listBox.Items.Add("ShapeSheet Menu Bar");
							listBox.Items.Add("Icon Editor Menu Bar");
							listBox.Items.Add("Print Preview Menu Bar");
							listBox.Height = 80;
							break;
						}
						listBox.EndUpdate();
					}

					// Fetched on every call. If the host gives no service, no drop-down is shown
					// and the value comes back unchanged.
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						// A value that is not a string throws here. The catch below reports it,
						// and the value is returned unchanged.
						string currentValue = (string)value;
						if (currentValue != string.Empty && currentValue != null)
						{
							// IndexOf does an exact, case-sensitive match. A value that is not a
							// listed name leaves nothing selected.
							int index = listBox.Items.IndexOf(currentValue.Trim());
							if (index > -1)
							{
								listBox.SelectedIndex = index;
							}
						}
						// This blocks until the drop-down closes, either through CloseDropDown on
						// mouse-up or when focus leaves the drop-down.
						edSvc.DropDownControl(listBox);
						// Closing without a click still returns the preselected item, if there is
						// one. That item holds the trimmed form of the old value.
						if (listBox.SelectedIndex != -1)
						{
							value = (string)listBox.SelectedItem;
						}
					}
				}
				catch(Exception exc)
				{
					// Errors are shown instead of being rethrown, so the edit ends with the
					// original value.
					MessageBox.Show(exc.Message, exc.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			return value;
		}
		/// <summary>
		/// Any mouse release in the list closes it, so a single click both selects and commits.
		/// </summary>
		private void listBox_MouseUp(object sender, MouseEventArgs e)
		{
			edSvc.CloseDropDown();
		}
		public override UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{
			// Without an instance to read SupportedApp from, the base edit style is used instead
			// of the drop-down.
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
	}
	#endregion
}
