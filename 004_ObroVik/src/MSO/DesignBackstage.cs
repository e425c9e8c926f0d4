using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace ObroVik.MSO
{
	// The backstage view (the host's File tab) and its controls, as the backstage designer builds
	// them. Each control that holds others has its collections; AllowedChildren tells which
	// controls each collection takes.

	public class ADXBackstageView : ADXRibbonCustomControl
	{
		public ADXBackstageView() { Controls = new ADXRibbonControlCollection(this); }
		public ADXBackstageView(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		[Editor("ObroVik.Design.ADXRibbonBackstageCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXRibbonControlCollection Controls { get; set; }

		internal override string ElementName { get { return "backstage"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageTab), typeof(ADXBackstageFastCommandButton) }; }
	}

	public class ADXBackstageTab : ADXRibbonCustomControl
	{
		public ADXBackstageTab() { Init(); }
		public ADXBackstageTab(IContainer container) : base(container) { Init(); }

		private void Init()
		{
			FirstColumn = new ADXRibbonControlCollection(this);
			SecondColumn = new ADXRibbonControlCollection(this);
		}

		public ADXRibbonControlCollection FirstColumn { get; set; }
		public ADXRibbonControlCollection SecondColumn { get; set; }
		[DefaultValue("")]
		public string Title { get; set; } = string.Empty;

		internal override string ElementName { get { return "tab"; } }
		internal override Type[] AllowedChildren(string collectionName)
		{
			return new[] { typeof(ADXBackstageGroup), typeof(ADXBackstageTaskGroup), typeof(ADXBackstageTaskFormGroup) };
		}
	}

	public class ADXBackstageFastCommandButton : ADXRibbonCustomControl
	{
		public ADXBackstageFastCommandButton() { }
		public ADXBackstageFastCommandButton(IContainer container) : base(container) { }

		internal override string ElementName { get { return "button"; } }
	}

	/// <summary>A group: one primary item, then its top and bottom items.</summary>
	public class ADXBackstageGroup : ADXRibbonCustomControl
	{
		public ADXBackstageGroup() { Init(); }
		public ADXBackstageGroup(IContainer container) : base(container) { Init(); }

		private void Init()
		{
			PrimaryItem = new ADXRibbonControlCollection(this) { Restricted = 1 };
			TopItems = new ADXRibbonControlCollection(this);
			BottomItems = new ADXRibbonControlCollection(this);
		}

		public ADXRibbonControlCollection PrimaryItem { get; set; }
		public ADXRibbonControlCollection TopItems { get; set; }
		public ADXRibbonControlCollection BottomItems { get; set; }

		internal override string ElementName { get { return "group"; } }
		internal override Type[] AllowedChildren(string collectionName)
		{
			if (collectionName == "PrimaryItem")
				return new[] { typeof(ADXBackstageRegularButton), typeof(ADXBackstagePrimaryMenu) };
			return GroupItems;
		}

		internal static new readonly Type[] GroupItems = { typeof(ADXBackstageRegularButton), typeof(ADXBackstageCheckBox),
			typeof(ADXBackstageEditBox), typeof(ADXBackstageDropDown), typeof(ADXBackstageComboBox), typeof(ADXBackstageRadioGroup),
			typeof(ADXBackstageHyperlink), typeof(ADXBackstageLabelControl), typeof(ADXBackstageImageControl),
			typeof(ADXBackstageGroupBox), typeof(ADXBackstageLayoutContainer), typeof(ADXBackstageGroupButton) };
	}

	/// <summary>The base of the backstage controls that hold others in Controls.</summary>
	public abstract class ADXBackstageContainer : ADXRibbonCustomControl
	{
		protected ADXBackstageContainer() { Controls = new ADXRibbonControlCollection(this); }
		protected ADXBackstageContainer(IContainer container) : base(container) { Controls = new ADXRibbonControlCollection(this); }

		public ADXRibbonControlCollection Controls { get; set; }
	}

	public class ADXBackstageTaskGroup : ADXBackstageContainer
	{
		public ADXBackstageTaskGroup() { }
		public ADXBackstageTaskGroup(IContainer container) : base(container) { }

		[Editor("ObroVik.Design.ADXBackstageAllowedTaskGroupSizesEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXBackstageAllowedTaskGroupSizesConvertor, ObroVik.Design.2005")]
		public ADXBackstageAllowedTaskSizes AllowedTaskSizes { get; set; } = ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskAllSizes;

		internal override string ElementName { get { return "taskGroup"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageTaskGroupCategory) }; }
	}

	public class ADXBackstageTaskGroupCategory : ADXBackstageContainer
	{
		public ADXBackstageTaskGroupCategory() { }
		public ADXBackstageTaskGroupCategory(IContainer container) : base(container) { }

		internal override string ElementName { get { return "category"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageTaskGroupTask) }; }
	}

	public class ADXBackstageTaskGroupTask : ADXRibbonCustomControl
	{
		public ADXBackstageTaskGroupTask() { }
		public ADXBackstageTaskGroupTask(IContainer container) : base(container) { }

		internal override string ElementName { get { return "task"; } }
	}

	public class ADXBackstageTaskFormGroup : ADXBackstageContainer
	{
		public ADXBackstageTaskFormGroup() { }
		public ADXBackstageTaskFormGroup(IContainer container) : base(container) { }

		[Editor("ObroVik.Design.ADXBackstageAllowedTaskFormGroupSizesEditor, ObroVik.Design.2005", typeof(UITypeEditor)), TypeConverter("ObroVik.Design.ADXBackstageAllowedTaskFormGroupSizesConvertor, ObroVik.Design.2005")]
		public ADXBackstageAllowedTaskSizes AllowedTaskSizes { get; set; } = ADXBackstageAllowedTaskSizes.adxBackstageAllowedTaskAllSizes;

		internal override string ElementName { get { return "taskFormGroup"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageTaskFormGroupCategory) }; }
	}

	public class ADXBackstageTaskFormGroupCategory : ADXBackstageContainer
	{
		public ADXBackstageTaskFormGroupCategory() { }
		public ADXBackstageTaskFormGroupCategory(IContainer container) : base(container) { }

		internal override string ElementName { get { return "category"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageTaskFormGroupTask) }; }
	}

	/// <summary>A task of a task form group: its Controls are the groups shown when it is chosen.</summary>
	public class ADXBackstageTaskFormGroupTask : ADXBackstageContainer
	{
		public ADXBackstageTaskFormGroupTask() { }
		public ADXBackstageTaskFormGroupTask(IContainer container) : base(container) { }

		internal override string ElementName { get { return "task"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageGroup) }; }
	}

	public class ADXBackstagePrimaryMenu : ADXBackstageContainer
	{
		public ADXBackstagePrimaryMenu() { }
		public ADXBackstagePrimaryMenu(IContainer container) : base(container) { }

		internal override string ElementName { get { return "menu"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageMenuGroup) }; }
	}

	public class ADXBackstageSubMenu : ADXBackstageContainer
	{
		public ADXBackstageSubMenu() { }
		public ADXBackstageSubMenu(IContainer container) : base(container) { }

		internal override string ElementName { get { return "menu"; } }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXBackstageMenuGroup) }; }
	}

	public class ADXBackstageMenuGroup : ADXBackstageContainer
	{
		public ADXBackstageMenuGroup() { }
		public ADXBackstageMenuGroup(IContainer container) : base(container) { }

		internal override string ElementName { get { return "menuGroup"; } }
		internal override Type[] AllowedChildren(string collectionName)
		{
			return new[] { typeof(ADXBackstageMenuButton), typeof(ADXBackstageMenuCheckBox), typeof(ADXBackstageMenuToggleButton), typeof(ADXBackstageSubMenu) };
		}
	}

	public class ADXBackstageMenuButton : ADXRibbonCustomControl
	{
		public ADXBackstageMenuButton() { }
		public ADXBackstageMenuButton(IContainer container) : base(container) { }
		internal override string ElementName { get { return "button"; } }
	}

	public class ADXBackstageMenuCheckBox : ADXRibbonCustomControl
	{
		public ADXBackstageMenuCheckBox() { }
		public ADXBackstageMenuCheckBox(IContainer container) : base(container) { }
		internal override string ElementName { get { return "checkBox"; } }
	}

	public class ADXBackstageMenuToggleButton : ADXRibbonCustomControl
	{
		public ADXBackstageMenuToggleButton() { }
		public ADXBackstageMenuToggleButton(IContainer container) : base(container) { }
		internal override string ElementName { get { return "toggleButton"; } }
	}

	public class ADXBackstageRegularButton : ADXRibbonCustomControl
	{
		public ADXBackstageRegularButton() { }
		public ADXBackstageRegularButton(IContainer container) : base(container) { }
		internal override string ElementName { get { return "button"; } }
	}

	public class ADXBackstageCheckBox : ADXRibbonCustomControl
	{
		public ADXBackstageCheckBox() { }
		public ADXBackstageCheckBox(IContainer container) : base(container) { }
		internal override string ElementName { get { return "checkBox"; } }
	}

	public class ADXBackstageGroupButton : ADXRibbonCustomControl
	{
		public ADXBackstageGroupButton() { }
		public ADXBackstageGroupButton(IContainer container) : base(container) { }
		internal override string ElementName { get { return "button"; } }
	}

	public class ADXBackstageEditBox : ADXRibbonCustomControl
	{
		public ADXBackstageEditBox() { }
		public ADXBackstageEditBox(IContainer container) : base(container) { }
		internal override string ElementName { get { return "editBox"; } }
	}

	/// <summary>The base of the backstage controls that list items.</summary>
	public abstract class ADXBackstageItemList : ADXRibbonCustomControl
	{
		protected ADXBackstageItemList() { Items = new ADXRibbonControlCollection(this); }
		protected ADXBackstageItemList(IContainer container) : base(container) { Items = new ADXRibbonControlCollection(this); }

		[TypeConverter("ObroVik.Design.ADXBackstageItemCollectionConverter, ObroVik.Design.2005")]
		public ADXRibbonControlCollection Items { get; set; }
		internal override Type[] AllowedChildren(string collectionName) { return new[] { typeof(ADXRibbonItem) }; }
	}

	public class ADXBackstageComboBox : ADXBackstageItemList
	{
		public ADXBackstageComboBox() { }
		public ADXBackstageComboBox(IContainer container) : base(container) { }
		internal override string ElementName { get { return "comboBox"; } }
	}

	public class ADXBackstageDropDown : ADXBackstageItemList
	{
		public ADXBackstageDropDown() { }
		public ADXBackstageDropDown(IContainer container) : base(container) { }
		internal override string ElementName { get { return "dropDown"; } }
	}

	public class ADXBackstageRadioGroup : ADXBackstageItemList
	{
		public ADXBackstageRadioGroup() { }
		public ADXBackstageRadioGroup(IContainer container) : base(container) { }
		internal override string ElementName { get { return "radioGroup"; } }
	}

	public class ADXBackstageHyperlink : ADXRibbonCustomControl
	{
		public ADXBackstageHyperlink() { }
		public ADXBackstageHyperlink(IContainer container) : base(container) { }
		internal override string ElementName { get { return "hyperlink"; } }
	}

	public class ADXBackstageLabelControl : ADXRibbonCustomControl
	{
		public ADXBackstageLabelControl() { }
		public ADXBackstageLabelControl(IContainer container) : base(container) { }
		internal override string ElementName { get { return "labelControl"; } }
	}

	public class ADXBackstageImageControl : ADXRibbonCustomControl
	{
		public ADXBackstageImageControl() { }
		public ADXBackstageImageControl(IContainer container) : base(container) { }
		internal override string ElementName { get { return "imageControl"; } }
	}

	public class ADXBackstageGroupBox : ADXBackstageContainer
	{
		public ADXBackstageGroupBox() { }
		public ADXBackstageGroupBox(IContainer container) : base(container) { }
		internal override string ElementName { get { return "groupBox"; } }
		internal override Type[] AllowedChildren(string collectionName) { return ADXBackstageGroup.GroupItems; }
	}

	public class ADXBackstageLayoutContainer : ADXBackstageContainer
	{
		public ADXBackstageLayoutContainer() { }
		public ADXBackstageLayoutContainer(IContainer container) : base(container) { }
		internal override string ElementName { get { return "layoutContainer"; } }
		internal override Type[] AllowedChildren(string collectionName) { return ADXBackstageGroup.GroupItems; }
	}
}
