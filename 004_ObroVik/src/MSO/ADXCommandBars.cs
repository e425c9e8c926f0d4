using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Office = Microsoft.Office.Core;

namespace ObroVik.MSO
{
	/// <summary>The controls of a command bar or popup, in the order they are shown.</summary>
	public partial class ADXBaseControlCollection : Collection<ADXCommandBarControl>
	{
	}

	[Editor("ObroVik.Design.ADXCommandBarControlCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
	public partial class ADXCommandBarControlCollection : ADXBaseControlCollection
	{
	}

	[Editor("ObroVik.Design.ADXCommandBarPopupControlCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
	public partial class ADXCommandBarPopupControlCollection : ADXBaseControlCollection
	{
	}

	/// <summary>
	/// A control on one of the module's command bars. Once the bar is built in the host, a changed
	/// Caption, Visible or Enabled goes to the host's control too.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false), Designer("ObroVik.Design.ADXCommandBarControlDesigner, ObroVik.Design.2005")]
	public abstract partial class ADXCommandBarControl : Component
	{
		private string caption = string.Empty;
		private bool visible = true;
		private bool enabled = true;

		protected ADXCommandBarControl()
		{
			ControlTag = string.Empty;
		}

		protected ADXCommandBarControl(IContainer container) : this()
		{
			container.Add(this);
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value ?? string.Empty;
				if (HostControl != null) HostControl.Caption = caption;
			}
		}

		/// <summary>Tells the control apart from others in the host.</summary>
		[Editor("ObroVik.Design.ADXNewGuidEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public string ControlTag { get; set; }

		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (HostControl != null) HostControl.Visible = value;
			}
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (HostControl != null) HostControl.Enabled = value;
			}
		}

		/// <summary>A temporary control is not kept by the host after it closes.</summary>
		public bool Temporary { get; set; }
		/// <summary>Raised whenever the control is changed, so that a host that keeps controls rebuilds it.</summary>
		public int UpdateCounter { get; set; }

		/// <summary>The host's control built for this one, or null.</summary>
		internal Office.CommandBarControl HostControl { get; private set; }

		internal virtual void Attach(Office.CommandBarControl host)
		{
			HostControl = host;
			host.Caption = caption;
			host.Tag = ControlTag;
			host.Visible = visible;
			host.Enabled = enabled;
		}

		internal virtual void Detach()
		{
			HostControl = null;
		}
	}

	[Designer("ObroVik.Design.ADXCommandBarButtonDesigner, ObroVik.Design.2005")]
	public partial class ADXCommandBarButton : ADXCommandBarControl
	{
		public ADXCommandBarButton() { }
		public ADXCommandBarButton(IContainer container) : base(container) { }

		public ADXMsoButtonStyle Style { get; set; }
		public Color ImageTransparentColor { get; set; }

		/// <summary>Raised when the user clicks the button in the host.</summary>
		public event ADXClick_EventHandler Click;

		internal override void Attach(Office.CommandBarControl host)
		{
			base.Attach(host);
			Office.CommandBarButton button = host as Office.CommandBarButton;
			if (button != null)
			{
				button.Style = (Office.MsoButtonStyle)(int)Style;
				button.Click += OnHostClick;
			}
		}

		internal override void Detach()
		{
			Office.CommandBarButton button = HostControl as Office.CommandBarButton;
			if (button != null)
				button.Click -= OnHostClick;
			base.Detach();
		}

		private void OnHostClick(Office.CommandBarButton ctrl, ref bool cancelDefault)
		{
			if (Click != null)
				Click(this);
		}
	}

	/// <summary>A menu item that opens its own controls.</summary>
	[Designer("ObroVik.Design.ADXCommandBarPopupDesigner, ObroVik.Design.2005")]
	public partial class ADXCommandBarPopup : ADXCommandBarControl
	{
		private ADXCommandBarPopupControlCollection controls;

		public ADXCommandBarPopup() { controls = new ADXCommandBarPopupControlCollection(this); }
		public ADXCommandBarPopup(IContainer container) : base(container) { controls = new ADXCommandBarPopupControlCollection(this); }

		public ADXCommandBarPopupControlCollection Controls
		{
			get { return controls; }
			set { controls = value; }
		}

		internal override void Detach()
		{
			foreach (ADXCommandBarControl c in controls)
				c.Detach();
			base.Detach();
		}
	}

	/// <summary>A toolbar the module adds to the host when the host has no ribbon.</summary>
	[ToolboxItem(false), DesignTimeVisible(false), Designer("ObroVik.Design.ADXCommandBarDesigner, ObroVik.Design.2005")]
	public partial class ADXCommandBar : Component
	{
		private ADXCommandBarControlCollection controls;

		public ADXCommandBar()
		{
			controls = new ADXCommandBarControlCollection(this);
			CommandBarName = string.Empty;
			CommandBarTag = string.Empty;
			Visible = true;
		}

		public ADXCommandBar(IContainer container) : this()
		{
			container.Add(this);
		}

		public string CommandBarName { get; set; }
		public string CommandBarTag { get; set; }
		[Editor("ObroVik.Design.ADXCommandBarCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXCommandBarControlCollection Controls { get { return controls; } set { controls = value; } }
		[Editor("ObroVik.Design.ADXSupportedAppsEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXOfficeHostApp SupportedApps { get; set; }
		[DefaultValue(true)]
		public bool Visible { get; set; }
		public bool Temporary { get; set; }
		public int UpdateCounter { get; set; }

		/// <summary>The host's bar the controls were added to, or null.</summary>
		internal Office.CommandBar HostBar { get; set; }

		internal void Detach()
		{
			foreach (ADXCommandBarControl c in controls)
				c.Detach();
			HostBar = null;
		}
	}

	/// <summary>Items the module adds to the host's main menu bar.</summary>
	public partial class ADXMainMenu : ADXCommandBar
	{
		public ADXMainMenu() { }
		public ADXMainMenu(IContainer container) : base(container) { }

		// The bar's own properties again, for the main menu's editors.
		[Editor("ObroVik.Design.ADXMainMenuEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public new string CommandBarName { get { return base.CommandBarName; } set { base.CommandBarName = value; } }
		[Editor("ObroVik.Design.ADXMainMenuCollectionEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public new ADXCommandBarControlCollection Controls { get { return base.Controls; } set { base.Controls = value; } }

		/// <summary>The one host whose menu this is.</summary>
		public ADXOfficeHostApp SupportedApp { get; set; }
	}

	/// <summary>A toolbar of Outlook's item windows; other hosts don't show it.</summary>
	public partial class ADXOlInspectorCommandBar : ADXCommandBar
	{
		public ADXOlInspectorCommandBar() { }
		public ADXOlInspectorCommandBar(IContainer container) : base(container) { }
	}
}
