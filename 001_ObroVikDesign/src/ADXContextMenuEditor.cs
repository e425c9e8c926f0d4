/*
 * Provides a design-time drop-down editor for a string property that names a context menu of a
 * host application. When the property grid opens it, EditValue reads the edited object's
 * SupportedApp property and refills a single cached ListBox with the names for that host. It
 * preselects the current value if it matches exactly, then shows the list through the Windows
 * Forms editor service. A mouse-up on the list closes the drop-down through that same stored
 * service, and the selected name is returned as the new value. The ListBox and the service are
 * fields shared by EditValue and the mouse handler, so the handler relies on EditValue having
 * stored the service first.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using EnvDTE;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	/// ComVisible(false) hides this type from COM, so only managed design-time code such as the
	/// property grid uses it.
	/// </summary>
	[ComVisible(false)]
	public class ADXContextMenuEditor : UITypeEditor
	{
		/// <summary>
		/// Set on each EditValue call from the provider and read by listBox_MouseUp to close the
		/// drop-down. It keeps whatever the most recent call stored, which may be null if the
		/// provider had no such service.
		/// </summary>
		private IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Created on the first edit and reused for every later edit. Its items and, for known
		/// hosts, its height are reset on each call, so nothing from a previous host's list
		/// survives into the next one.
		/// </summary>
		private ListBox listBox;

		/// <summary>
		/// All setup is deferred to the first EditValue call, so a fresh editor holds no list and
		/// no service.
		/// </summary>
		public ADXContextMenuEditor()
		{
		}

		/// <summary>
		/// Returns the incoming value unchanged when context or provider is null, when the editor
		/// service is unavailable, when nothing ends up selected, or when anything inside the try
		/// throws. Otherwise it returns the selected list string.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context != null) && (provider != null))
			{
				try
				{
					// ohaUnknown matches no case in the switch below. If SupportedApp is absent,
					// this default leaves the list empty.
					ADXOfficeHostApp appllication = ADXOfficeHostApp.ohaUnknown;
					// The property is looked up by name through TypeDescriptor, so any edited
					// component that exposes a property called SupportedApp works. A null or
					// incompatible value makes the cast on the next assignment throw, and the
					// catch below reports it in a message box.
					PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(context.Instance)["SupportedApp"];
					if (propertyDescriptor != null)
					{
						appllication = (ADXOfficeHostApp)(propertyDescriptor.GetValue(context.Instance));
					}
					if (listBox == null) 
					{
						// The MouseUp handler is attached only here, once per editor instance, so
						// repeated edits never stack duplicate handlers.
						listBox = new ListBox();
						listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
						listBox.BorderStyle = BorderStyle.None;
						// This is only the starting height. Each known host overwrites it below,
						// while an unknown host keeps whatever height the previous edit left, or
						// 10 on the first edit.
						listBox.Height = 10;
					}
					// The items are rebuilt on every edit. When SupportedApp is missing or
					// ohaUnknown, the list is left empty.
					if (listBox != null)
					{
						// BeginUpdate suspends redrawing while up to about a hundred items are
						// added. It is paired with the EndUpdate after the switch, which must
						// still run for every case.
						listBox.BeginUpdate();
						// Clearing also resets the selection to -1, so an item selected in an
						// earlier edit can never be mistaken for a choice in this one.
						listBox.Items.Clear();
						// Each case sets a height that fits its list. Long lists get 180 and
						// scroll, single-entry hosts get 30, and Outlook's six entries get 100.
						switch (appllication)
						{
							case ADXOfficeHostApp.ohaExcel:
								// Each string added is exactly the text returned as the property
								// value. Changing the spelling or case of an entry therefore
								// changes what gets stored, and it stops an existing stored value
								// from being preselected.
								listBox.Items.Add("ActiveX Control");
								listBox.Items.Add("Add Command");
								listBox.Items.Add("Auto Sum");
								listBox.Items.Add("AutoCalculate");
								listBox.Items.Add("AutoFill");
								listBox.Items.Add("Built-in Menus");
								listBox.Items.Add("Button");
								listBox.Items.Add("Canvas Popup");
								listBox.Items.Add("Cell");
								listBox.Items.Add("Chart");
								listBox.Items.Add("Column");
								listBox.Items.Add("Connector");
								listBox.Items.Add("Curve");
								listBox.Items.Add("Curve Segment");
								listBox.Items.Add("Desktop");
								listBox.Items.Add("Diagram");
								listBox.Items.Add("Dialog");
								listBox.Items.Add("Document");
								listBox.Items.Add("Excel Control");
								listBox.Items.Add("Find Format");
								listBox.Items.Add("Floor and Walls");
								listBox.Items.Add("Format Axis");
								listBox.Items.Add("Format Data Series");
								listBox.Items.Add("Format Legend Entry");
								listBox.Items.Add("Formula Bar");
								listBox.Items.Add("Inactive Chart");
								listBox.Items.Add("Layout");
								listBox.Items.Add("List Range Layout Popup");
								listBox.Items.Add("List Range Popup");
								listBox.Items.Add("Nondefault Drag and Drop");
								listBox.Items.Add("Object/Plot");
								listBox.Items.Add("OLE Object");
								listBox.Items.Add("Organization Chart Popup");
								listBox.Items.Add("Paste Special Dropdown");
								listBox.Items.Add("Phonetic Information");
								listBox.Items.Add("Pictures Context Menu");
								listBox.Items.Add("Pivot Chart Popup");
								listBox.Items.Add("PivotChart Menu");
								listBox.Items.Add("PivotTable Context Menu");
								listBox.Items.Add("Plot Area");
								listBox.Items.Add("Ply");
								listBox.Items.Add("Query");
								listBox.Items.Add("Query Layout");
								listBox.Items.Add("Replace Format");
								listBox.Items.Add("Rotate Mode");
								listBox.Items.Add("Row");
								listBox.Items.Add("Script Anchor Popup");
								listBox.Items.Add("Select");
								listBox.Items.Add("Series");
								listBox.Items.Add("Shapes");
								listBox.Items.Add("Title Bar (Charting)");
								listBox.Items.Add("Trendline");
								listBox.Items.Add("WordArt Context Menu");
								listBox.Items.Add("Workbook tabs");
								listBox.Items.Add("XLM Cell");
								listBox.Items.Add("XML Range Popup");
								listBox.Height = 180;
								break;
							// Word's list includes both "Grammar" and "Grammar (2)". The exact
							// match below keeps these distinct.
							case ADXOfficeHostApp.ohaWord:
								listBox.Items.Add("ActiveX Control");
								listBox.Items.Add("Address Block Popup");
								listBox.Items.Add("AutoSignature Popup");
								listBox.Items.Add("Background Proofing Status Bar");
								listBox.Items.Add("Canvas Popup");
								listBox.Items.Add("Chinese Translation");
								listBox.Items.Add("Comment");
								listBox.Items.Add("Connector");
								listBox.Items.Add("Curve");
								listBox.Items.Add("Curve Node");
								listBox.Items.Add("Curve Segment");
								listBox.Items.Add("Diagram");
								listBox.Items.Add("Display Fields");
								listBox.Items.Add("Document Map");
								listBox.Items.Add("Drop Caps");
								listBox.Items.Add("Endnotes");
								listBox.Items.Add("Field AutoText");
								listBox.Items.Add("Field Display List Numbers");
								listBox.Items.Add("Fields");
								listBox.Items.Add("Floating Picture");
								listBox.Items.Add("Font Paragraph");
								listBox.Items.Add("Font Popup");
								listBox.Items.Add("Footnotes");
								listBox.Items.Add("Form Fields");
								listBox.Items.Add("Format consistency");
								listBox.Items.Add("Format Inspector Popup in Compare Mode");
								listBox.Items.Add("Format Inspector Popup in Normal Mode");
								listBox.Items.Add("Frame Properties");
								listBox.Items.Add("Frames");
								listBox.Items.Add("Grammar");
								listBox.Items.Add("Grammar (2)");
								listBox.Items.Add("Greeting Line Popup");
								listBox.Items.Add("Headings");
								listBox.Items.Add("Horizontal Line Popup");
								listBox.Items.Add("Hyperlink Context Menu");
								listBox.Items.Add("Ink Comment");
								listBox.Items.Add("Inline ActiveX Control");
								listBox.Items.Add("Inline Canvas");
								listBox.Items.Add("Inline Picture");
								listBox.Items.Add("Linked Headings");
								listBox.Items.Add("Linked Table");
								listBox.Items.Add("Linked Text");
								listBox.Items.Add("Lists");
								listBox.Items.Add("OLE Object");
								listBox.Items.Add("Organization Chart Popup");
								listBox.Items.Add("Rotate Mode");
								listBox.Items.Add("Script Anchor Popup");
								listBox.Items.Add("Shapes");
								listBox.Items.Add("Spelling");
								listBox.Items.Add("System");
								listBox.Items.Add("Table Cells");
								listBox.Items.Add("Table Headings");
								listBox.Items.Add("Table Lists");
								listBox.Items.Add("Table Pictures");
								listBox.Items.Add("Table Text");
								listBox.Items.Add("Tables");
								listBox.Items.Add("Text");
								listBox.Items.Add("Track Changes");
								listBox.Items.Add("Track Changes Indicator");
								listBox.Items.Add("Whole Table");
								listBox.Items.Add("WordArt Context Menu");
								listBox.Items.Add("XML Error Options");
								listBox.Items.Add("XML Structure Node Popup");
								listBox.Height = 180;
								break;
							case ADXOfficeHostApp.ohaPowerPoint:
								listBox.Items.Add("ActiveX Control");
								listBox.Items.Add("Canvas Popup");
								listBox.Items.Add("Comment Popup");
								listBox.Items.Add("Connector");
								listBox.Items.Add("Curve");
								listBox.Items.Add("Curve Node");
								listBox.Items.Add("Curve Segment");
								listBox.Items.Add("Diagram");
								listBox.Items.Add("Frames");
								listBox.Items.Add("Hyperlinked Object");
								listBox.Items.Add("Nondefault Drag and Drop");
								listBox.Items.Add("Notes Pane");
								listBox.Items.Add("Notes View Slide");
								listBox.Items.Add("OLE Object");
								listBox.Items.Add("Organization Chart Popup");
								listBox.Items.Add("OrgChart Text Edit PopUp");
								listBox.Items.Add("Outliner");
								listBox.Items.Add("Pictures Context Menu");
								listBox.Items.Add("Revision Marker Popup");
								listBox.Items.Add("Rotate Mode");
								listBox.Items.Add("Script Anchor Popup");
								listBox.Items.Add("Shapes");
								listBox.Items.Add("Slide Gap");
								listBox.Items.Add("Slide Show");
								listBox.Items.Add("Slide Show Browse");
								listBox.Items.Add("Slide Show Short Popup");
								listBox.Items.Add("Slide View Ink Annotation Popup");
								listBox.Items.Add("Slider Sorter");
								listBox.Items.Add("Spelling");
								listBox.Items.Add("System");
								listBox.Items.Add("Table Cells");
								listBox.Items.Add("Tables");
								listBox.Items.Add("Thumbnails");
								listBox.Items.Add("WordArt Context Menu");
								listBox.Height = 180;
								break;
							// Project, Publisher and InfoPath each offer only the single "System"
							// entry, with a height of 30.
							case ADXOfficeHostApp.ohaProject:
								listBox.Items.Add("System");
								listBox.Height = 30;
								break;
							case ADXOfficeHostApp.ohaPublisher:
								listBox.Items.Add("System");
								listBox.Height = 30;
								break;
							case ADXOfficeHostApp.ohaInfoPath:
								listBox.Items.Add("System");
								listBox.Height = 30;
								break;
							// FrontPage's entries include names that begin with a digit, such as
							// "3-D Lighting". They are matched like any other string.
							case ADXOfficeHostApp.ohaFrontPage:
								listBox.Items.Add("3-D Lighting");
								listBox.Items.Add("3-D Surface Material");
								listBox.Items.Add("All Files File Context Menu");
								listBox.Items.Add("All Files Report Context Menu");
								listBox.Items.Add("Canvas Popup");
								listBox.Items.Add("Change Shape");
								listBox.Items.Add("Connection Speed Context Menu");
								listBox.Items.Add("Context Menu for Right Folder Pane");
								listBox.Items.Add("Curve");
								listBox.Items.Add("Curve Node");
								listBox.Items.Add("Curve Segment");
								listBox.Items.Add("Draw");
								listBox.Items.Add("Editor to Editor Drag and Drop");
								listBox.Items.Add("Explorer to Editor Drag and Drop");
								listBox.Items.Add("External to Explorer Drag and Drop");
								listBox.Items.Add("Extrusion Depth");
								listBox.Items.Add("Extrusion Direction");
								listBox.Items.Add("Floating Picture");
								listBox.Items.Add("Folder Tree Context Menu");
								listBox.Items.Add("Folder Tree Context Menu for Nav View");
								listBox.Items.Add("Folder Tree View Context Menu");
								listBox.Items.Add("Folders View Context Menu");
								listBox.Items.Add("Html Page View Context Menu");
								listBox.Items.Add("Hyperlinks Context Menu");
								listBox.Items.Add("Hyperlinks Hyperlink Context Menu");
								listBox.Items.Add("Hyperlinks Report Context Menu");
								listBox.Items.Add("Hyperlinks View Context Menu");
								listBox.Items.Add("Image Control");
								listBox.Items.Add("Navigation Context Menu");
								listBox.Items.Add("Navigation Tree No Page Context Menu");
								listBox.Items.Add("Navigation Tree Page Context Menu");
								listBox.Items.Add("Navigation View Context Menu");
								listBox.Items.Add("Normal Page View Context Menu");
								listBox.Items.Add("Publish Context Menu");
								listBox.Items.Add("Rotate Mode");
								listBox.Items.Add("Shapes");
								listBox.Items.Add("Snap To");
								listBox.Items.Add("System");
								listBox.Items.Add("Task Context Menu");
								listBox.Items.Add("Tasks View Context Menu");
								listBox.Items.Add("View Bar Context Menu");
								listBox.Items.Add("WordArt Alignment");
								listBox.Items.Add("WordArt Context Menu");
								listBox.Items.Add("WordArt Tracking");
								listBox.Height = 180;
								break;
							case ADXOfficeHostApp.ohaVisio:
								// Several Visio names contain an ampersand, as in "&Float Window"
								// and "Auto&Hide". The ampersand is part of the stored string, so
								// a current value must include it to be preselected.
								listBox.Items.Add("&Float Window");
								listBox.Items.Add("Add Command");
								listBox.Items.Add("Anchor Bar Base");
								listBox.Items.Add("Anchor Bar Custom Properties");
								listBox.Items.Add("Anchor Bar Shapes Window");
								listBox.Items.Add("Anchor Bar Size & Position");
								listBox.Items.Add("Auto&Hide");
								listBox.Items.Add("Comment");
								listBox.Items.Add("Connection Point");
								listBox.Items.Add("Connector Tool Palette");
								listBox.Items.Add("Debug");
								listBox.Items.Add("Drawing Explorer Document");
								listBox.Items.Add("Drawing Explorer Layer");
								listBox.Items.Add("Drawing Explorer Layers");
								listBox.Items.Add("Drawing Explorer Master");
								listBox.Items.Add("Drawing Explorer Masters");
								listBox.Items.Add("Drawing Explorer Page");
								listBox.Items.Add("Drawing Explorer Pages");
								listBox.Items.Add("Drawing Explorer Patterns");
								listBox.Items.Add("Drawing Explorer Shape");
								listBox.Items.Add("Drawing Explorer Shapes");
								listBox.Items.Add("Drawing Explorer Style");
								listBox.Items.Add("Drawing Explorer Styles");
								listBox.Items.Add("Drawing Object Selected");
								listBox.Items.Add("Edit Master");
								listBox.Items.Add("Edit Stencil");
								listBox.Items.Add("Full Screen");
								listBox.Items.Add("Hyperlink");
								listBox.Items.Add("Line Jump Code");
								listBox.Items.Add("Line Jump Style");
								listBox.Items.Add("Master Explorer Document");
								listBox.Items.Add("Master Explorer Masters");
								listBox.Items.Add("OLE Object Selected");
								listBox.Items.Add("Page Tab");
								listBox.Items.Add("ShapeSheet");
								listBox.Items.Add("System");
								listBox.Items.Add("Text Edit");
								listBox.Items.Add("Text Tool Palette");
								listBox.Items.Add("Toolbar Hosting In Place");
								listBox.Items.Add("Toolbar In Place");
								listBox.Items.Add("Toolbars");
								listBox.Height = 180;
								break;
							// Access has the longest list. The height stays at 180 and the list
							// scrolls.
							case ADXOfficeHostApp.ohaAccess:
								listBox.Items.Add("Actions");
								listBox.Items.Add("Add to Page");
								listBox.Items.Add("Connection");
								listBox.Items.Add("Control Selection Popup");
								listBox.Items.Add("Database Background");
								listBox.Items.Add("Database Custom Group Popup");
								listBox.Items.Add("Database Diagram");
								listBox.Items.Add("Database Form");
								listBox.Items.Add("Database Macro");
								listBox.Items.Add("Database Module");
								listBox.Items.Add("Database Page Popup");
								listBox.Items.Add("Database Report");
								listBox.Items.Add("Database Shortcut Popup");
								listBox.Items.Add("Database Stored Procedure");
								listBox.Items.Add("Database Table/Query");
								listBox.Items.Add("Database TitleBar");
								listBox.Items.Add("Database View");
								listBox.Items.Add("Diagram Design Label Popup");
								listBox.Items.Add("Diagram Design Popup");
								listBox.Items.Add("Diagram Popup");
								listBox.Items.Add("Document Selection Popup");
								listBox.Items.Add("Expando Selection Popup");
								listBox.Items.Add("Field Node");
								listBox.Items.Add("Filter Field");
								listBox.Items.Add("Filter FilterByForm");
								listBox.Items.Add("Filter General Context Menu");
								listBox.Items.Add("Form Datasheet");
								listBox.Items.Add("Form Datasheet Cell");
								listBox.Items.Add("Form Datasheet Column");
								listBox.Items.Add("Form Datasheet Row");
								listBox.Items.Add("Form Datasheet Subcolumn");
								listBox.Items.Add("Form Design Control");
								listBox.Items.Add("Form Design Control OLE");
								listBox.Items.Add("Form Design Form");
								listBox.Items.Add("Form Design Section");
								listBox.Items.Add("Form DesignTitleBar");
								listBox.Items.Add("Form PivotChart Popup");
								listBox.Items.Add("Form PivotTable Popup");
								listBox.Items.Add("Form View Control");
								listBox.Items.Add("Form View Popup");
								listBox.Items.Add("Form View Record");
								listBox.Items.Add("Form View Subform");
								listBox.Items.Add("Form View Subform Control");
								listBox.Items.Add("Form/Report Properties");
								listBox.Items.Add("Function Datasheet Popup");
								listBox.Items.Add("Function Design");
								listBox.Items.Add("Function Pivot Chart Popup");
								listBox.Items.Add("Function Pivot Table Popup");
								listBox.Items.Add("Global");
								listBox.Items.Add("Group Level Properties");
								listBox.Items.Add("Index Lower Pane");
								listBox.Items.Add("Index Properties");
								listBox.Items.Add("Index TitleBar");
								listBox.Items.Add("Index Upper Pane");
								listBox.Items.Add("Join Line Popup");
								listBox.Items.Add("Macro Argument");
								listBox.Items.Add("Macro Condition");
								listBox.Items.Add("Macro TitleBar");
								listBox.Items.Add("Macro UpperPane");
								listBox.Items.Add("Module Immediate");
								listBox.Items.Add("Module LocalsPane");
								listBox.Items.Add("Module Watch");
								listBox.Items.Add("ModuleCompiled");
								listBox.Items.Add("ModuleUncompiled");
								listBox.Items.Add("Navigation Control Popup");
								listBox.Items.Add("Object Browser");
								listBox.Items.Add("OLE Shared");
								listBox.Items.Add("Page Popup");
								listBox.Items.Add("Page Selection Popup");
								listBox.Items.Add("PivotChart Popup");
								listBox.Items.Add("PivotList Popup");
								listBox.Items.Add("PivotTable Popup");
								listBox.Items.Add("Print Preview Popup");
								listBox.Items.Add("Query");
								listBox.Items.Add("Query Design Datasheet");
								listBox.Items.Add("Query Design Datasheet Cell");
								listBox.Items.Add("Query Design Datasheet Column");
								listBox.Items.Add("Query Design Datasheet Row");
								listBox.Items.Add("Query Design Join");
								listBox.Items.Add("Query Design Properties");
								listBox.Items.Add("Query DesignFieldList");
								listBox.Items.Add("Query DesignGrid");
								listBox.Items.Add("Query PivotChart Popup");
								listBox.Items.Add("Query PivotTable Popup");
								listBox.Items.Add("Query SQLText");
								listBox.Items.Add("Query SQLTitleBar");
								listBox.Items.Add("Relationship");
								listBox.Items.Add("Relationship Join");
								listBox.Items.Add("Relationship QueryFieldList");
								listBox.Items.Add("Relationship TableFieldList");
								listBox.Items.Add("Report Design Control");
								listBox.Items.Add("Report Design Section");
								listBox.Items.Add("Report DesignReport");
								listBox.Items.Add("Report DesignTitleBar");
								listBox.Items.Add("Section Selection Popup");
								listBox.Items.Add("Stored Procedure Design Datasheet");
								listBox.Items.Add("Stored Procedure Design Popup");
								listBox.Items.Add("Stored Procedure PivotChart Popup");
								listBox.Items.Add("Stored Procedure PivotTable Popup");
								listBox.Items.Add("System");
								listBox.Items.Add("Tab Control");
								listBox.Items.Add("Tab Control on Report Design");
								listBox.Items.Add("Table Design Datasheet");
								listBox.Items.Add("Table Design Datasheet Cell");
								listBox.Items.Add("Table Design Datasheet Column");
								listBox.Items.Add("Table Design Datasheet Row");
								listBox.Items.Add("Table Design Lower Pane");
								listBox.Items.Add("Table Design Properties");
								listBox.Items.Add("Table Design Upper Pane");
								listBox.Items.Add("Table DesignTitleBar");
								listBox.Items.Add("Table PivotChart Popup");
								listBox.Items.Add("Table PivotTable Popup");
								listBox.Items.Add("Trigger Design Popup");
								listBox.Items.Add("View Design Background Popup");
								listBox.Items.Add("View Design Datasheet");
								listBox.Items.Add("View Design Diagram Pane Popup");
								listBox.Items.Add("View Design Field Popup");
								listBox.Items.Add("View Design Grid Pane Popup");
								listBox.Items.Add("View Design Join Line Popup");
								listBox.Items.Add("View Design Multiple Select Popup");
								listBox.Items.Add("View Design SQL Pane Popup");
								listBox.Items.Add("View PivotChart Popup");
								listBox.Items.Add("View PivotTable Popup");
								listBox.Items.Add("View Show Panes Submenu");
								listBox.Items.Add("View Table Design Popup");
								listBox.Items.Add("View Table View Mode Submenu");
								listBox.Items.Add("Web Page Layout");
								listBox.Height = 180;
								break;
							case ADXOfficeHostApp.ohaOutlook:
								// Unlike the other hosts, this list is not in alphabetical order.
								// The current value is matched exactly, so the order does not
								// affect which item is preselected.
								listBox.Items.Add("Context Menu");
								listBox.Items.Add("Folder Context Menu");
								listBox.Items.Add("Attachment Context Menu");
								listBox.Items.Add("Store Context Menu");
								listBox.Items.Add("Shortcut Context Menu");
								listBox.Items.Add("View Context Menu");
								listBox.Height = 100;
								break;
						}
						// Ends the batch update started before the switch. The list redraws once
						// with the final items.
						listBox.EndUpdate();
					}
					// The service is fetched on every call and stored for the MouseUp handler.
					// When it is null, the list has still been rebuilt but is never shown, and the
					// original value is returned.
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						// A non-string value makes this cast throw, and the catch reports it. A
						// null value casts without error and skips preselection.
						string val = (string)value;
						// Null and empty values skip the lookup. Nothing is preselected, and the
						// returned value stays unchanged unless the user picks an item.
						if ((val != string.Empty) && (val != null)) 
						{
							// IndexOf does an exact, case-sensitive match. A value that is not
							// a listed name leaves nothing selected.
							int i = listBox.Items.IndexOf(val.Trim());
							if (i > -1)
							{
								// Selecting the current value also scrolls it into view. It also
								// makes that item the returned value if the drop-down closes
								// without a new click.
								listBox.SelectedIndex = i;
							}
						}
						// DropDownControl does not return until the drop-down closes. That happens
						// either through listBox_MouseUp or when the editor service closes it
						// itself, for example when focus leaves it.
						edSvc.DropDownControl(listBox);
						// Closing the drop-down without clicking still counts as a choice. If a
						// current value was preselected, that item becomes the returned value.
						if(listBox.SelectedIndex != -1) 
						{
							// Only strings are ever added to the list, so the cast of SelectedItem
							// cannot fail.
							value = (string)listBox.SelectedItem;
						}
					}
				}
				catch (System.Exception exc)
				{
					// Any failure is shown with the exception's Source as the caption, and the
					// unchanged value is then returned, so a faulty edit never leaves the property
					// in a partial state.
					MessageBox.Show(exc.Message, exc.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Reached on every path, including null context or provider, in which case the
			// property grid receives exactly what it passed in.
			return value;
		}

		/// <summary>
		/// Releasing any mouse button over the list closes the drop-down, including a release over
		/// blank space below the items. Whatever is selected at that moment becomes the value that
		/// EditValue returns.
		/// </summary>
		private void listBox_MouseUp(object sender, MouseEventArgs e)
		{
			// Uses the service stored by the EditValue call that opened the drop-down. This
			// handler only fires while that call is blocked in DropDownControl.
			edSvc.CloseDropDown();
		}

		/// <summary>
		/// DropDown makes the property grid show an arrow button and call EditValue when it is
		/// clicked. Without a context or instance, the base style of None is used, so no editor
		/// appears.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// EditValue needs context.Instance to read SupportedApp, which is why the drop-down is
			// offered only when an instance is present.
			if ((context != null) && (context.Instance != null))
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
	}
}
