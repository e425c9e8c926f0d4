using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	/// <summary>
	/// A ribbon or backstage control as the designers see it: its child collections (null where
	/// the control has none), the root it belongs to and the children it may hold.
	/// </summary>
	public interface IADXRibbonComponent : IComponent
	{
		string Id { get; set; }
		string Caption { get; set; }
		string Description { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }
		int Image { get; set; }
		ImageList ImageList { get; set; }
		Color ImageTransparentColor { get; set; }
		ADXRibbons Ribbons { get; set; }
		ADXRibbonControlCollection Collection { get; }
		ADXRibbonControlCollection Controls { get; }
		ADXRibbonControlCollection Items { get; }
		ADXRibbonControlCollection FirstColumn { get; }
		ADXRibbonControlCollection SecondColumn { get; }
		ADXRibbonControlCollection PrimaryItem { get; }
		ADXRibbonControlCollection TopItems { get; }
		ADXRibbonControlCollection BottomItems { get; }
		/// <summary>How many controls Controls may hold; 0 for no limit.</summary>
		int ControlsRestricted { get; }
		/// <summary>The control at the top of the tree this one is in (itself for a top control).</summary>
		IADXRibbonComponent Root { get; }
		/// <summary>The element name of the control in the ribbon XML.</summary>
		string XmlType { get; }
		object Size { get; }
		object ShowCaption { get; }
		object Pressed { get; }
		object SelectedItemIndex { get; }
		object SelectedItemId { get; }
		object Text { get; }
		object Title { get; }
		string ScreenTip { get; }
		string SuperTip { get; }
		string KeyTip { get; }
		/// <summary>True when control may be put in this control's collection collectionName.</summary>
		bool IsControlAllowed(IADXRibbonComponent control, string collectionName);
	}

	public partial class ADXRibbonControlCollection : IDisposable
	{
		/// <summary>How many controls the collection may hold; 0 for no limit.</summary>
		public int Restricted { get; set; }

		/// <summary>Adds control and shows it on the same ribbons as its new parent.</summary>
		public void Add(ADXRibbonCustomControl control, ADXRibbons ribbons)
		{
			control.Ribbons = ribbons;
			Add(control);
		}

		/// <summary>A new collection of the same owner holding the same controls.</summary>
		public ADXRibbonControlCollection Copy()
		{
			ADXRibbonControlCollection copy = new ADXRibbonControlCollection(Owner) { Restricted = Restricted };
			foreach (ADXRibbonCustomControl c in this)
				copy.Add(c);
			return copy;
		}

		public void Dispose()
		{
		}
	}

	public abstract partial class ADXRibbonCustomControl : IADXRibbonComponent
	{
		[DefaultValue("")]
		public string ScreenTip { get; set; } = string.Empty;
		[DefaultValue("")]
		public string SuperTip { get; set; } = string.Empty;
		[DefaultValue("")]
		public string KeyTip { get; set; } = string.Empty;

		[Browsable(false)]
		public IADXRibbonComponent AsRibbon
		{
			get { return this; }
		}

		private ADXRibbonControlCollection NamedCollection(string name)
		{
			PropertyInfo p = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return p == null ? null : p.GetValue(this, null) as ADXRibbonControlCollection;
		}

		private object NamedValue(string name)
		{
			PropertyInfo p = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return p == null ? null : p.GetValue(this, null);
		}

		ADXRibbonControlCollection IADXRibbonComponent.Controls { get { return NamedCollection("Controls"); } }
		ADXRibbonControlCollection IADXRibbonComponent.Items { get { return NamedCollection("Items"); } }
		ADXRibbonControlCollection IADXRibbonComponent.FirstColumn { get { return NamedCollection("FirstColumn"); } }
		ADXRibbonControlCollection IADXRibbonComponent.SecondColumn { get { return NamedCollection("SecondColumn"); } }
		ADXRibbonControlCollection IADXRibbonComponent.PrimaryItem { get { return NamedCollection("PrimaryItem"); } }
		ADXRibbonControlCollection IADXRibbonComponent.TopItems { get { return NamedCollection("TopItems"); } }
		ADXRibbonControlCollection IADXRibbonComponent.BottomItems { get { return NamedCollection("BottomItems"); } }
		object IADXRibbonComponent.Size { get { return NamedValue("Size"); } }
		object IADXRibbonComponent.ShowCaption { get { return NamedValue("ShowCaption"); } }
		object IADXRibbonComponent.Pressed { get { return NamedValue("Pressed"); } }
		object IADXRibbonComponent.SelectedItemIndex { get { return NamedValue("SelectedItemIndex"); } }
		object IADXRibbonComponent.SelectedItemId { get { return NamedValue("SelectedItemId"); } }
		object IADXRibbonComponent.Text { get { return NamedValue("Text"); } }
		object IADXRibbonComponent.Title { get { return NamedValue("Title"); } }

		int IADXRibbonComponent.ControlsRestricted
		{
			get
			{
				ADXRibbonControlCollection c = NamedCollection("Controls");
				return c == null ? 0 : c.Restricted;
			}
		}

		IADXRibbonComponent IADXRibbonComponent.Root
		{
			get
			{
				ADXRibbonCustomControl c = this;
				while (c.Collection != null && c.Collection.Owner != null)
					c = c.Collection.Owner;
				return c;
			}
		}

		string IADXRibbonComponent.XmlType
		{
			get { return ElementName; }
		}

		/// <summary>The control types the collection collectionName of this control takes; none by default.</summary>
		internal virtual Type[] AllowedChildren(string collectionName)
		{
			return Type.EmptyTypes;
		}

		public bool IsControlAllowed(IADXRibbonComponent control, string collectionName)
		{
			if (control == null || NamedCollection(collectionName) == null)
				return false;
			foreach (Type t in AllowedChildren(collectionName))
				if (t.IsInstanceOfType(control))
					return true;
			return false;
		}

		// The kinds of control that fit in a group, a box or a button group, and in a menu.
		internal static readonly Type[] GroupItems = { typeof(ADXRibbonButton), typeof(ADXRibbonCheckBox), typeof(ADXRibbonComboBox),
			typeof(ADXRibbonDropDown), typeof(ADXRibbonEditBox), typeof(ADXRibbonGallery), typeof(ADXRibbonLabel), typeof(ADXRibbonMenu),
			typeof(ADXRibbonSplitButton), typeof(ADXRibbonSeparator), typeof(ADXRibbonBox), typeof(ADXRibbonButtonGroup), typeof(ADXRibbonDialogBoxLauncher) };
		internal static readonly Type[] MenuItems = { typeof(ADXRibbonButton), typeof(ADXRibbonCheckBox), typeof(ADXRibbonGallery),
			typeof(ADXRibbonMenu), typeof(ADXRibbonSplitButton), typeof(ADXRibbonMenuSeparator) };
	}

	public partial class ADXRibbonTab
	{
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXRibbonGroup) }; }
	}

	public partial class ADXRibbonGroup
	{
		internal override Type[] AllowedChildren(string collectionName) { return GroupItems; }
	}

	public partial class ADXRibbonMenu
	{
		internal override Type[] AllowedChildren(string collectionName) { return MenuItems; }
	}

	public partial class ADXRibbonOfficeMenu
	{
		internal override Type[] AllowedChildren(string collectionName) { return MenuItems; }
	}

	public partial class ADXRibbonCustomDropDown
	{
		[DefaultValue("")]
		public string SizeString { get; set; } = string.Empty;

		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXRibbonItem), typeof(ADXRibbonButton) }; }
	}

	/// <summary>A drop-down list.</summary>
	public class ADXRibbonDropDown : ADXRibbonCustomDropDown
	{
		public ADXRibbonDropDown() { }
		public ADXRibbonDropDown(IContainer container) : base(container) { }
	}

	/// <summary>An item of a drop-down, combo box or gallery.</summary>
	public class ADXRibbonItem : ADXRibbonCustomControl
	{
		public ADXRibbonItem() { }
		public ADXRibbonItem(IContainer container) : base(container) { }

		internal override string ElementName { get { return "item"; } }
	}

	public class ADXRibbonCheckBox : ADXRibbonCustomControl
	{
		public ADXRibbonCheckBox() { }
		public ADXRibbonCheckBox(IContainer container) : base(container) { }

		[DefaultValue(false)]
		public bool Pressed { get; set; }

		internal override string ElementName { get { return "checkBox"; } }
	}

	public class ADXRibbonLabel : ADXRibbonCustomControl
	{
		public ADXRibbonLabel() { }
		public ADXRibbonLabel(IContainer container) : base(container) { }

		internal override string ElementName { get { return "labelControl"; } }
	}

	public class ADXRibbonSeparator : ADXRibbonCustomControl
	{
		public ADXRibbonSeparator() { }
		public ADXRibbonSeparator(IContainer container) : base(container) { }

		internal override string ElementName { get { return "separator"; } }
	}

	/// <summary>The base of the edit box and the combo box.</summary>
	public abstract class ADXRibbonCustomComboBox : ADXRibbonCustomControl
	{
		protected ADXRibbonCustomComboBox() { }
		protected ADXRibbonCustomComboBox(IContainer container) : base(container) { }

		[DefaultValue(0)]
		public int MaxLength { get; set; }
		[DefaultValue("")]
		public string SizeString { get; set; } = string.Empty;
		[DefaultValue("")]
		public string Text { get; set; } = string.Empty;
	}

	public class ADXRibbonEditBox : ADXRibbonCustomComboBox
	{
		public ADXRibbonEditBox() { }
		public ADXRibbonEditBox(IContainer container) : base(container) { }

		internal override string ElementName { get { return "editBox"; } }
	}

	public class ADXRibbonComboBox : ADXRibbonCustomComboBox
	{
		public ADXRibbonComboBox() { Items = new ADXRibbonControlCollection(this); }
		public ADXRibbonComboBox(IContainer container) : base(container) { Items = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonItemCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXRibbonItemCollectionConverter, ObroVik.Design.2005")]
		public ADXRibbonControlCollection Items { get; set; }
		[DefaultValue(true)]
		public bool ShowItemCaption { get; set; } = true;

		internal override string ElementName { get { return "comboBox"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXRibbonItem) }; }
	}

	/// <summary>A button with a menu: its Controls hold exactly one menu.</summary>
	public class ADXRibbonSplitButton : ADXRibbonCustomControl
	{
		public ADXRibbonSplitButton() { Controls = new ADXRibbonControlCollection(this) { Restricted = 1 }; }
		public ADXRibbonSplitButton(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this) { Restricted = 1 }; }

		public ADXRibbonControlCollection Controls { get; set; }
		[DefaultValue(false)]
		public bool ToggleButton { get; set; }
		public ADXRibbonXControlSize Size { get; set; }

		internal override string ElementName { get { return "splitButton"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXRibbonMenu) }; }
	}

	public enum ADXRibbonXBoxStyle
	{
		RibbonXBoxStyleHorizontal,
		RibbonXBoxStyleVertical
	}

	/// <summary>Lays out its controls in a row or a column.</summary>
	public class ADXRibbonBox : ADXRibbonCustomControl
	{
		public ADXRibbonBox() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonBox(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		public ADXRibbonControlCollection Controls { get; set; }
		public ADXRibbonXBoxStyle BoxStyle { get; set; }

		internal override string ElementName { get { return "box"; } }
		internal override Type[] AllowedChildren(string collectionName) { return GroupItems; }
	}

	/// <summary>Buttons shown together as one block.</summary>
	public class ADXRibbonButtonGroup : ADXRibbonCustomControl
	{
		public ADXRibbonButtonGroup() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonButtonGroup(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		public ADXRibbonControlCollection Controls { get; set; }

		internal override string ElementName { get { return "buttonGroup"; } }
		internal override Type[] AllowedChildren(string collectionName)
		{
			return new[] { typeof(ADXRibbonButton), typeof(ADXRibbonGallery), typeof(ADXRibbonMenu), typeof(ADXRibbonSplitButton), typeof(ADXRibbonSeparator) };
		}
	}

	/// <summary>A context menu of the host that the module adds controls to.</summary>
	public class ADXRibbonContextMenu : ADXRibbonCustomControl
	{
		public ADXRibbonContextMenu() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonContextMenu(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXRibbonControlCollection Controls { get; set; }

		internal override string ElementName { get { return "contextMenu"; } }
		internal override Type[] AllowedChildren(string collectionName) { return MenuItems; }
	}

	/// <summary>The host's Quick Access Toolbar.</summary>
	public class ADXRibbonQuickAccessToolbar : ADXRibbonCustomControl
	{
		public ADXRibbonQuickAccessToolbar() { Controls = new ADXRibbonControlCollection(this); }
		public ADXRibbonQuickAccessToolbar(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXRibbonControlCollection Controls { get; set; }

		internal override string ElementName { get { return "qat"; } }
		internal override Type[] AllowedChildren(string collectionName) { return GroupItems; }
	}

	/// <summary>Repurposes a built-in command of the host.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class ADXRibbonCommand : Component
	{
		public ADXRibbonCommand() { }
		public ADXRibbonCommand(IContainer container) { container.Add(this); }
	}
}
