using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using Office = Microsoft.Office.Core;

namespace ObroVik.MSO
{
	public partial class ADXTaskPanesCollection : Collection<ADXTaskPane>
	{
	}

	/// <summary>
	/// A custom task pane: when the host has started, the module asks the host's task-pane factory
	/// for a pane showing the control ControlProgID names. Visible and Width follow the host's pane.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public partial class ADXTaskPane : Component
	{
		private bool visible = true;
		private int width = 200;
		private Office.CustomTaskPane pane;

		public ADXTaskPane()
		{
			ControlProgID = string.Empty;
			Title = string.Empty;
		}

		public ADXTaskPane(IContainer container) : this()
		{
			container.Add(this);
		}

		[Editor("ObroVik.Design.ADXProgIdEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public string ControlProgID { get; set; }
		public string Title { get; set; }
		[Editor("ObroVik.Design.ADXSupportedAppsEditor, ObroVik.Design.2005", typeof(UITypeEditor))]
		public ADXOfficeHostApp SupportedApps { get; set; }

		[DefaultValue(200)]
		public int Width
		{
			get { return width; }
			set
			{
				width = value;
				if (pane != null) pane.Width = value;
			}
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (pane != null) pane.Visible = value;
			}
		}

		/// <summary>The control shown in the host's pane, or null before the pane is made.</summary>
		public object Control
		{
			get { return pane == null ? null : pane.ContentControl; }
		}

		internal void Create(Office.ICTPFactory factory, object window)
		{
			pane = factory.CreateCTP(ControlProgID, Title, window);
			pane.Width = width;
			pane.Visible = visible;
			pane.VisibleStateChange += OnVisibleStateChange;
		}

		private void OnVisibleStateChange(Office.CustomTaskPane p)
		{
			visible = p.Visible;
		}

		internal void Delete()
		{
			if (pane == null)
				return;
			pane.VisibleStateChange -= OnVisibleStateChange;
			pane.Delete();
			pane = null;
		}
	}
}
