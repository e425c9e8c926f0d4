using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	/// <summary>The child controls of a ribbon tab, group, menu or gallery; a change is shown by the host's ribbon.</summary>
	[TypeConverter("ObroVik.Design.ADXRibbonControlCollectionConverter, ObroVik.Design.2005")]
	public partial class ADXRibbonControlCollection : Collection<ADXRibbonCustomControl>
	{
		internal ADXRibbonControlCollection(ADXRibbonCustomControl owner)
		{
			Owner = owner;
		}

		public ADXRibbonCustomControl Owner { get; private set; }

		protected override void InsertItem(int index, ADXRibbonCustomControl item)
		{
			base.InsertItem(index, item);
			item.Collection = this;
			Owner.Invalidate();
		}

		protected override void SetItem(int index, ADXRibbonCustomControl item)
		{
			this[index].Collection = null;
			base.SetItem(index, item);
			item.Collection = this;
			Owner.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			if (this[index].Collection == this)
				this[index].Collection = null;
			base.RemoveItem(index);
			Owner.Invalidate();
		}

		protected override void ClearItems()
		{
			foreach (ADXRibbonCustomControl c in this)
				if (c.Collection == this)
					c.Collection = null;
			base.ClearItems();
			Owner.Invalidate();
		}
	}

	/// <summary>
	/// The base of every ribbon control component. The host reads the control's properties through
	/// the module's callbacks; each read raises PropertyChanging first. A property changed after the
	/// ribbon is loaded makes the host read the control again.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false), Designer("ObroVik.Design.ADXRibbonComponentDesigner, ObroVik.Design.2005")]
	public abstract partial class ADXRibbonCustomControl : Component
	{
		private string id = string.Empty;
		private string caption = string.Empty;
		private string description = string.Empty;
		private bool visible = true;
		private bool enabled = true;
		private int image = -1;
		private ImageList imageList;

		protected ADXRibbonCustomControl()
		{
		}

		protected ADXRibbonCustomControl(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>The control's ribbon id; when empty, the module gives the control one of its own.</summary>
		[DefaultValue("")]
		public string Id
		{
			get { return id; }
			set { id = value ?? string.Empty; }
		}

		[DefaultValue("")]
		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Invalidate(); }
		}

		[DefaultValue("")]
		public string Description
		{
			get { return description; }
			set { description = value ?? string.Empty; Invalidate(); }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; Invalidate(); }
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Invalidate(); }
		}

		/// <summary>The index of the control's picture in ImageList; -1 for none.</summary>
		[DefaultValue(-1), Editor("ObroVik.Design.ADXImageIndexEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public int Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; Invalidate(); }
		}

		public Color ImageTransparentColor { get; set; }

		/// <summary>The host ribbons the control appears on.</summary>
		[Editor("ObroVik.Design.ADXRibbonsEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXRibbonsConvertor, ObroVik.Design.2005")]
		public ADXRibbons Ribbons { get; set; }

		/// <summary>The collection the control was added to, or null.</summary>
		public ADXRibbonControlCollection Collection { get; internal set; }

		public event ADXRibbonPropertyChanging_EventHandler PropertyChanging;

		/// <summary>The module whose ribbon shows the control, once the host has asked for it.</summary>
		internal ADXAddinModule Module { get; set; }

		/// <summary>The id written into the ribbon XML.</summary>
		internal string RibbonId { get; set; }

		/// <summary>The element name in the ribbon XML.</summary>
		internal abstract string ElementName { get; }

		/// <summary>Asks the host to read the control again; a control not on a loaded ribbon asks its parent.</summary>
		internal void Invalidate()
		{
			if (Module != null && RibbonId != null)
				Module.InvalidateRibbonControl(RibbonId);
			else if (Collection != null)
				Collection.Owner.Invalidate();
		}

		internal object DoPropertyChanging(IRibbonControl control, ADXControlPropertyType propertyType, object value)
		{
			if (PropertyChanging == null)
				return value;
			ADXRibbonPropertyChangingEventArgs e = new ADXRibbonPropertyChangingEventArgs(control, propertyType, value);
			PropertyChanging(this, e);
			return e.Value;
		}

		/// <summary>The picture at Image in ImageList, or null.</summary>
		internal Image GetPicture(int index)
		{
			if (imageList == null || index < 0 || index >= imageList.Images.Count)
				return null;
			return imageList.Images[index];
		}
	}

	/// <summary>A custom ribbon tab holding groups.</summary>
	public partial class ADXRibbonTab : ADXRibbonCustomControl
	{
		public ADXRibbonTab() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonTab(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXRibbonControlCollection Controls { get; set; }
		internal override string ElementName { get { return "tab"; } }
	}

	/// <summary>A group on a tab; its dialog box launcher is shown at its corner.</summary>
	public partial class ADXRibbonGroup : ADXRibbonCustomControl
	{
		public ADXRibbonGroup() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonGroup(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		public ADXRibbonControlCollection Controls { get; set; }
		internal override string ElementName { get { return "group"; } }
	}

	/// <summary>A button; with ToggleButton set it keeps its Pressed state.</summary>
	public partial class ADXRibbonButton : ADXRibbonCustomControl
	{
		private bool pressed;
		private bool showCaption = true;
		private ADXRibbonXControlSize size;

		public ADXRibbonButton() { }
		public ADXRibbonButton(IContainer container) : base(container) { }

		[DefaultValue(false)]
		public bool ToggleButton { get; set; }

		[DefaultValue(false)]
		public bool Pressed
		{
			get { return pressed; }
			set { pressed = value; Invalidate(); }
		}

		[DefaultValue(true)]
		public bool ShowCaption
		{
			get { return showCaption; }
			set { showCaption = value; Invalidate(); }
		}

		public ADXRibbonXControlSize Size
		{
			get { return size; }
			set { size = value; Invalidate(); }
		}

		public event ADXRibbonOnAction_EventHandler OnClick;

		internal override string ElementName { get { return ToggleButton ? "toggleButton" : "button"; } }

		internal void DoClick(IRibbonControl control, bool pressed)
		{
			if (OnClick != null)
				OnClick(this, control, pressed);
		}
	}

	/// <summary>A drop-down list of items (buttons); the host tells which item was chosen.</summary>
	public partial class ADXRibbonCustomDropDown : ADXRibbonCustomControl
	{
		private ADXRibbonXControlSize size;
		private int selectedItemIndex = -1;

		public ADXRibbonCustomDropDown() { Items = new ADXRibbonControlCollection(this); }
		public ADXRibbonCustomDropDown(IContainer container) : base(container) { Items = new ADXRibbonControlCollection(this); }

		/// <summary>The items, each an ADXRibbonButton with its own caption and picture.</summary>
		[Editor("ObroVik.Design.ADXRibbonItemCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXRibbonItemCollectionConverter, ObroVik.Design.2005")]
		public ADXRibbonControlCollection Items { get; set; }

		public ADXRibbonXControlSize Size
		{
			get { return size; }
			set { size = value; Invalidate(); }
		}

		[DefaultValue(-1)]
		public int SelectedItemIndex
		{
			get { return selectedItemIndex; }
			set { selectedItemIndex = value; Invalidate(); }
		}

		[DefaultValue(true)]
		public bool ShowItemCaption { get; set; } = true;

		public event ADXRibbonOnActionSelected_EventHandler OnAction;

		internal override string ElementName { get { return "dropDown"; } }

		internal void DoAction(IRibbonControl control, string selectedId, int selectedIndex)
		{
			selectedItemIndex = selectedIndex;
			if (OnAction != null)
				OnAction(this, control, selectedId, selectedIndex);
		}
	}

	/// <summary>A drop-down that shows its items as a grid of pictures.</summary>
	public partial class ADXRibbonGallery : ADXRibbonCustomDropDown
	{
		public ADXRibbonGallery() { }
		public ADXRibbonGallery(IContainer container) : base(container) { }

		[DefaultValue(0)]
		public int Columns { get; set; }
		[DefaultValue(0)]
		public int Rows { get; set; }
		[DefaultValue(0)]
		public int ItemWidth { get; set; }
		[DefaultValue(0)]
		public int ItemHeight { get; set; }

		internal override string ElementName { get { return "gallery"; } }
	}

	/// <summary>A menu; a Dynamic one is filled by the host only when it is opened.</summary>
	public partial class ADXRibbonMenu : ADXRibbonCustomControl
	{
		private ADXRibbonXControlSize size;

		public ADXRibbonMenu() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonMenu(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		public ADXRibbonControlCollection Controls { get; set; }

		[DefaultValue(false)]
		public bool Dynamic { get; set; }

		public ADXRibbonXControlSize Size
		{
			get { return size; }
			set { size = value; Invalidate(); }
		}

		internal override string ElementName { get { return Dynamic ? "dynamicMenu" : "menu"; } }
	}

	/// <summary>A line between menu items; Caption is shown as its title.</summary>
	public partial class ADXRibbonMenuSeparator : ADXRibbonCustomControl
	{
		public ADXRibbonMenuSeparator() { }
		public ADXRibbonMenuSeparator(IContainer container) : base(container) { }

		internal override string ElementName { get { return "menuSeparator"; } }
	}

	/// <summary>The small button at a group's corner.</summary>
	public partial class ADXRibbonDialogBoxLauncher : ADXRibbonCustomControl
	{
		public ADXRibbonDialogBoxLauncher() { }
		public ADXRibbonDialogBoxLauncher(IContainer container) : base(container) { }

		public event ADXRibbonOnAction_EventHandler OnClick;

		internal override string ElementName { get { return "dialogBoxLauncher"; } }

		internal void DoClick(IRibbonControl control)
		{
			if (OnClick != null)
				OnClick(this, control, false);
		}
	}

	/// <summary>Items added to the host's Office menu.</summary>
	public partial class ADXRibbonOfficeMenu : ADXRibbonCustomControl
	{
		public ADXRibbonOfficeMenu() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonOfficeMenu(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXRibbonControlCollection Controls { get; set; }
		internal override string ElementName { get { return "officeMenu"; } }
	}

	/// <summary>The control of a callback, as the host named it.</summary>
	internal sealed class ADXRibbonControlContext : IRibbonControl
	{
		private readonly Microsoft.Office.Core.IRibbonControl control;

		internal ADXRibbonControlContext(Microsoft.Office.Core.IRibbonControl control)
		{
			this.control = control;
		}

		public string Id { get { return control.Id; } }
		public object Context { get { return control.Context; } }
		public string Tag { get { return control.Tag; } }
	}

	/// <summary>The host's ribbon, as given to the module's onLoad callback.</summary>
	internal sealed class ADXRibbonUI : IRibbonUI
	{
		private readonly Microsoft.Office.Core.IRibbonUI ribbon;

		internal ADXRibbonUI(Microsoft.Office.Core.IRibbonUI ribbon)
		{
			this.ribbon = ribbon;
		}

		public void Invalidate()
		{
			ribbon.Invalidate();
		}

		public void InvalidateControl(string controlID)
		{
			ribbon.InvalidateControl(controlID);
		}
	}
}
