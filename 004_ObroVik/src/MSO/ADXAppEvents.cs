using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace ObroVik.MSO
{
	/// <summary>A component that raises the host application's events while the module is connected.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract partial class ADXBaseAppEvents : Component
	{
		protected ADXBaseAppEvents() { }
		protected ADXBaseAppEvents(IContainer container) { container.Add(this); }

		internal abstract void ConnectTo(ADXAddinModule module, object application);
		internal abstract void Disconnect();
	}

	/// <summary>PowerPoint's application events, raised with the presentation, window or selection as hostObj.</summary>
	public partial class ADXPowerPointAppEvents : ADXBaseAppEvents
	{
		private PowerPoint.Application app;

		public ADXPowerPointAppEvents() { }
		public ADXPowerPointAppEvents(IContainer container) : base(container) { }

		public event ADXHostActiveObject_EventHandler NewPresentation;
		public event ADXHostActiveObject_EventHandler PresentationOpen;
		public event ADXHostActiveObject_EventHandler PresentationClose;
		public event ADXHostActiveObject_EventHandler WindowActivate;
		public event ADXHostActiveObject_EventHandler WindowSelectionChange;

		internal override void ConnectTo(ADXAddinModule module, object application)
		{
			Disconnect();
			app = application as PowerPoint.Application;
			if (app == null)
				return;
			app.NewPresentation += OnNewPresentation;
			app.PresentationOpen += OnPresentationOpen;
			app.PresentationClose += OnPresentationClose;
			app.WindowActivate += OnWindowActivate;
			app.WindowSelectionChange += OnWindowSelectionChange;
		}

		internal override void Disconnect()
		{
			if (app == null)
				return;
			app.NewPresentation -= OnNewPresentation;
			app.PresentationOpen -= OnPresentationOpen;
			app.PresentationClose -= OnPresentationClose;
			app.WindowActivate -= OnWindowActivate;
			app.WindowSelectionChange -= OnWindowSelectionChange;
			app = null;
		}

		private void OnNewPresentation(PowerPoint.Presentation pres) { if (NewPresentation != null) NewPresentation(this, pres); }
		private void OnPresentationOpen(PowerPoint.Presentation pres) { if (PresentationOpen != null) PresentationOpen(this, pres); }
		private void OnPresentationClose(PowerPoint.Presentation pres) { if (PresentationClose != null) PresentationClose(this, pres); }
		private void OnWindowActivate(PowerPoint.Presentation pres, PowerPoint.DocumentWindow wn) { if (WindowActivate != null) WindowActivate(this, wn); }
		private void OnWindowSelectionChange(PowerPoint.Selection sel) { if (WindowSelectionChange != null) WindowSelectionChange(this, sel); }
	}

	/// <summary>A key combination (ShortcutText such as "Ctrl+Shift+K") that raises Action while the module handles shortcuts.</summary>
	[ToolboxItem(false), DesignTimeVisible(false), Designer("ObroVik.Design.ADXShortcutsDesigner, ObroVik.Design.2005")]
	public partial class ADXKeyboardShortcut : Component
	{
		private string shortcutText = string.Empty;

		public ADXKeyboardShortcut()
		{
			Enabled = true;
		}

		public ADXKeyboardShortcut(IContainer container) : this()
		{
			container.Add(this);
		}

		[Editor("ObroVik.Design.ADXShortcutEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public string ShortcutText
		{
			get { return shortcutText; }
			set
			{
				shortcutText = value ?? string.Empty;
				ShortcutKeys = shortcutText.Length == 0 ? Keys.None : (Keys)new KeysConverter().ConvertFromInvariantString(shortcutText);
			}
		}

		[DefaultValue(true)]
		public bool Enabled { get; set; }

		internal Keys ShortcutKeys { get; private set; }

		public event ADXEvents_EventHandler Action;

		internal void DoAction()
		{
			if (Action != null)
				Action(this, EventArgs.Empty);
		}
	}
}
