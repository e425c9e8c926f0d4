using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	// What the designers use of the command bar components beyond the run time: the owner of each
	// collection, copies of a collection (the designers assign a copy back through the property so
	// that the change is recorded), and the control kinds and properties their editors show.

	public partial class ADXBaseControlCollection : IDisposable
	{
		private object owner;

		public ADXBaseControlCollection()
		{
		}

		public ADXBaseControlCollection(object owner)
		{
			this.owner = owner;
		}

		/// <summary>The bar or popup the controls are on.</summary>
		public object Owner
		{
			get { return owner; }
		}

		/// <summary>A new collection of the same kind and owner holding the same controls.</summary>
		public object Copy()
		{
			ADXBaseControlCollection copy = (ADXBaseControlCollection)Activator.CreateInstance(GetType(), owner);
			foreach (ADXCommandBarControl c in this)
				copy.Add(c);
			return copy;
		}

		public void Insert(int index, object value)
		{
			Insert(index, (ADXCommandBarControl)value);
		}

		protected override void InsertItem(int index, ADXCommandBarControl item)
		{
			base.InsertItem(index, item);
			item.Collection = this;
		}

		protected override void SetItem(int index, ADXCommandBarControl item)
		{
			if (this[index].Collection == this)
				this[index].Collection = null;
			base.SetItem(index, item);
			item.Collection = this;
		}

		protected override void RemoveItem(int index)
		{
			if (this[index].Collection == this)
				this[index].Collection = null;
			base.RemoveItem(index);
		}

		/// <summary>A control that a copy of this collection holds now keeps the copy as its collection.</summary>
		protected override void ClearItems()
		{
			foreach (ADXCommandBarControl c in this)
				if (c.Collection == this)
					c.Collection = null;
			base.ClearItems();
		}

		public void Dispose()
		{
			owner = null;
		}
	}

	public partial class ADXCommandBarControlCollection
	{
		public ADXCommandBarControlCollection() { }
		public ADXCommandBarControlCollection(object owner) : base(owner) { }

		public new ADXCommandBarControlCollection Copy()
		{
			return (ADXCommandBarControlCollection)base.Copy();
		}
	}

	public partial class ADXCommandBarPopupControlCollection
	{
		public ADXCommandBarPopupControlCollection() { }
		public ADXCommandBarPopupControlCollection(object owner) : base(owner) { }

		public new ADXCommandBarPopupControlCollection Copy()
		{
			return (ADXCommandBarPopupControlCollection)base.Copy();
		}
	}

	public enum ADXMsoButtonState
	{
		adxMsoButtonUp = 0,
		adxMsoButtonDown = -1,
		adxMsoButtonMixed = 2
	}

	public partial class ADXCommandBarControl
	{
		/// <summary>The id of a built-in control this one stands for; 1 for a custom control.</summary>
		[DefaultValue(1)]
		public int Id { get; set; } = 1;
		[DefaultValue(false)]
		public bool BeginGroup { get; set; }
		[DefaultValue(0)]
		public int Height { get; set; }
		[DefaultValue(0)]
		public int Width { get; set; }
		[DefaultValue("")]
		public string TooltipText { get; set; } = string.Empty;

		/// <summary>The collection the control is in, or null.</summary>
		[Browsable(false)]
		public ADXBaseControlCollection Collection { get; internal set; }

		[Browsable(false)]
		public ADXCommandBarButton AsButton { get { return this as ADXCommandBarButton; } }
		[Browsable(false)]
		public ADXCustomCommandBarComboBox AsComboBox { get { return this as ADXCommandBarComboBox; } }
		[Browsable(false)]
		public ADXCustomCommandBarComboBox AsDropDownList { get { return this as ADXCommandBarDropDownList; } }
		[Browsable(false)]
		public ADXCustomCommandBarComboBox AsEdit { get { return this as ADXCommandBarEdit; } }

		/// <summary>The bar the control is on, through the popups it is in; null when it is on none.</summary>
		public ADXCommandBar GetCommandBar()
		{
			object owner = Collection == null ? null : Collection.Owner;
			while (owner is ADXCommandBarControl)
			{
				ADXBaseControlCollection c = ((ADXCommandBarControl)owner).Collection;
				owner = c == null ? null : c.Owner;
			}
			return owner as ADXCommandBar;
		}
	}

	public partial class ADXCommandBarButton
	{
		[DefaultValue(-1), Editor("ObroVik.Design.ADXImageIndexEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public int Image { get; set; } = -1;
		public ImageList ImageList { get; set; }
		public ADXMsoButtonState State { get; set; }
	}

	/// <summary>The base of the combo box, drop-down list and edit box.</summary>
	public abstract class ADXCustomCommandBarComboBox : ADXCommandBarControl
	{
		protected ADXCustomCommandBarComboBox() { }
		protected ADXCustomCommandBarComboBox(IContainer container) : base(container) { }

		[DefaultValue(0)]
		public int DropDownLines { get; set; }
		[DefaultValue(0)]
		public int DropDownWidth { get; set; }
		public string[] Items { get; set; } = new string[0];
		[DefaultValue(-1)]
		public int ListIndex { get; set; } = -1;
		[DefaultValue("")]
		public string Text { get; set; } = string.Empty;
		public int Style { get; set; }
	}

	[Designer("ObroVik.Design.ADXCommandBarComboBoxDesigner, ObroVik.Design.2005")]
	public class ADXCommandBarComboBox : ADXCustomCommandBarComboBox
	{
		public ADXCommandBarComboBox() { }
		public ADXCommandBarComboBox(IContainer container) : base(container) { }
	}

	[Designer("ObroVik.Design.ADXCommandBarDropDownListDesigner, ObroVik.Design.2005")]
	public class ADXCommandBarDropDownList : ADXCustomCommandBarComboBox
	{
		public ADXCommandBarDropDownList() { }
		public ADXCommandBarDropDownList(IContainer container) : base(container) { }
	}

	[Designer("ObroVik.Design.ADXCommandBarEditDesigner, ObroVik.Design.2005")]
	public class ADXCommandBarEdit : ADXCustomCommandBarComboBox
	{
		public ADXCommandBarEdit() { }
		public ADXCommandBarEdit(IContainer container) : base(container) { }
	}

	/// <summary>A command bar control that hosts a .NET control.</summary>
	[Designer("ObroVik.Design.ADXCommandBarAdvancedControlDesigner, ObroVik.Design.2005")]
	public class ADXCommandBarAdvancedControl : ADXCommandBarControl
	{
		public ADXCommandBarAdvancedControl() { }
		public ADXCommandBarAdvancedControl(IContainer container) : base(container) { }

		public Control Control { get; set; }
	}

	/// <summary>A built-in control of the host, found by Id on a bar, that the module handles.</summary>
	[ToolboxItem(false), DesignTimeVisible(false), Designer("ObroVik.Design.ADXBuiltInControlDesigner, ObroVik.Design.2005")]
	public class ADXBuiltInControl : Component
	{
		public ADXBuiltInControl() { ControlTag = string.Empty; }
		public ADXBuiltInControl(IContainer container) : this() { container.Add(this); }

		public int Id { get; set; }
		public string ControlTag { get; set; }
		public ADXCommandBar CommandBar { get; set; }
	}

	/// <summary>A shortcut menu of the host that the module adds controls to.</summary>
	public class ADXContextMenu : ADXCommandBar
	{
		public ADXContextMenu() { }
		public ADXContextMenu(IContainer container) : base(container) { }

		// The bar's own properties again, for the context menu's editors.
		[Editor("ObroVik.Design.ADXContextMenuEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public new string CommandBarName { get { return base.CommandBarName; } set { base.CommandBarName = value; } }
		[Editor("ObroVik.Design.ADXContextMenuCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public new ADXCommandBarControlCollection Controls { get { return base.Controls; } set { base.Controls = value; } }
	}

	public class ADXOlExplorerCommandBar : ADXCommandBar
	{
		public ADXOlExplorerCommandBar() { }
		public ADXOlExplorerCommandBar(IContainer container) : base(container) { }
	}

	public class ADXOlExplorerMainMenu : ADXMainMenu
	{
		public ADXOlExplorerMainMenu() { }
		public ADXOlExplorerMainMenu(IContainer container) : base(container) { }
	}

	public class ADXOlInspectorMainMenu : ADXMainMenu
	{
		public ADXOlInspectorMainMenu() { }
		public ADXOlInspectorMainMenu(IContainer container) : base(container) { }
	}
}
