// Stand-in for the Microsoft.Office.Core members (office.dll) that TelraTor and ObroVik.MSO use:
// MsoTriState, the ribbon interfaces (IRibbonExtensibility, IRibbonControl, IRibbonUI), the custom
// task pane factory (ICustomTaskPaneConsumer, ICTPFactory, CustomTaskPane) and the command bars
// (CommandBars, CommandBar, CommandBarControls, CommandBarButton, CommandBarPopup). It is a plain
// in-memory host: everything done to it is kept and can be read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateMixed = -2,
		msoTriStateToggle = -3
	}

	#region Ribbon
	public interface IRibbonExtensibility
	{
		string GetCustomUI(string RibbonID);
	}

	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}

	public interface IRibbonUI
	{
		void Invalidate();
		void InvalidateControl(string ControlID);
	}

	public enum RibbonControlSize
	{
		RibbonControlSizeRegular = 0,
		RibbonControlSizeLarge = 1
	}
	#endregion

	#region Custom task panes
	public enum MsoCTPDockPosition
	{
		msoCTPDockPositionLeft = 0,
		msoCTPDockPositionTop = 1,
		msoCTPDockPositionRight = 2,
		msoCTPDockPositionBottom = 3,
		msoCTPDockPositionFloating = 4
	}

	public interface ICustomTaskPaneConsumer
	{
		void CTPFactoryAvailable(ICTPFactory CTPFactoryInst);
	}

	public interface ICTPFactory
	{
		CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow);
	}

	public delegate void _CustomTaskPaneEvents_VisibleStateChangeEventHandler(CustomTaskPane CustomTaskPaneInst);

	/// <summary>A pane the host shows beside its document window; its content is the control named by ProgID.</summary>
	public class CustomTaskPane
	{
		private bool visible;
		private readonly List<CustomTaskPane> owner;

		internal CustomTaskPane(List<CustomTaskPane> owner, string progId, string title, object window, object content)
		{
			this.owner = owner;
			ProgId = progId;
			Title = title;
			Window = window;
			ContentControl = content;
			Width = 200;
			DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
		}

		public string ProgId { get; private set; }
		public string Title { get; private set; }
		public object Window { get; private set; }
		public object ContentControl { get; private set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public MsoCTPDockPosition DockPosition { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				Control c = ContentControl as Control;
				if (c != null)
					c.Visible = value;
				if (VisibleStateChange != null)
					VisibleStateChange(this);
			}
		}

		public event _CustomTaskPaneEvents_VisibleStateChangeEventHandler VisibleStateChange;

		public void Delete()
		{
			owner.Remove(this);
			IDisposable d = ContentControl as IDisposable;
			if (d != null)
				d.Dispose();
		}
	}

	/// <summary>The host's factory: creates the pane's content object from its ProgID and keeps every pane made.</summary>
	public class CTPFactory : ICTPFactory
	{
		private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

		public IList<CustomTaskPane> Panes { get { return panes.AsReadOnly(); } }

		public CustomTaskPane CreateCTP(string CTPAxID, string CTPTitle, object CTPParentWindow)
		{
			object content = ComActivator.CreateObject(CTPAxID);
			CustomTaskPane pane = new CustomTaskPane(panes, CTPAxID, CTPTitle, CTPParentWindow, content);
			panes.Add(pane);
			return pane;
		}
	}
	#endregion

	#region Command bars
	public enum MsoControlType
	{
		msoControlCustom = 0,
		msoControlButton = 1,
		msoControlEdit = 2,
		msoControlDropdown = 3,
		msoControlComboBox = 4,
		msoControlPopup = 10
	}

	public enum MsoBarPosition
	{
		msoBarLeft = 0,
		msoBarTop = 1,
		msoBarRight = 2,
		msoBarBottom = 3,
		msoBarFloating = 4,
		msoBarPopup = 5,
		msoBarMenuBar = 6
	}

	public enum MsoButtonStyle
	{
		msoButtonAutomatic = 0,
		msoButtonIcon = 1,
		msoButtonCaption = 2,
		msoButtonIconAndCaption = 3,
		msoButtonIconAndWrapCaption = 7,
		msoButtonIconAndCaptionBelow = 11,
		msoButtonWrapCaption = 14,
		msoButtonIconAndWrapCaptionBelow = 15
	}

	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	public class CommandBars : IEnumerable
	{
		private readonly List<CommandBar> bars = new List<CommandBar>();

		public CommandBars()
		{
			CommandBar menu = new CommandBar(this, "Menu Bar", MsoBarPosition.msoBarMenuBar, false);
			bars.Add(menu);
		}

		public int Count { get { return bars.Count; } }

		/// <summary>A 1-based index or a bar name.</summary>
		public CommandBar this[object Index]
		{
			get
			{
				if (Index is string)
				{
					foreach (CommandBar bar in bars)
						if (string.Equals(bar.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
							return bar;
					throw new ArgumentException("No command bar named '" + Index + "'.");
				}
				return bars[Convert.ToInt32(Index) - 1];
			}
		}

		private CommandBar Find(string name)
		{
			foreach (CommandBar bar in bars)
				if (string.Equals(bar.Name, name, StringComparison.OrdinalIgnoreCase))
					return bar;
			return null;
		}

		public CommandBar ActiveMenuBar { get { return bars[0]; } }

		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			// A bar given no name is named by the host.
			string name = Name as string;
			for (int n = bars.Count; string.IsNullOrEmpty(name) || (Name as string != name && Find(name) != null); n++)
				name = "Custom " + n;
			if (Find(name) != null)
				throw new ArgumentException("A command bar named '" + name + "' exists already.");
			MsoBarPosition pos = Position is MsoBarPosition ? (MsoBarPosition)Position : MsoBarPosition.msoBarFloating;
			CommandBar created = new CommandBar(this, name, pos, Temporary is bool && (bool)Temporary);
			bars.Add(created);
			return created;
		}

		/// <summary>The first control with this tag on any bar, searched depth first; null if none.</summary>
		public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible)
		{
			string tag = Tag as string;
			foreach (CommandBar bar in bars)
			{
				CommandBarControl c = bar.Controls.Find(tag);
				if (c != null)
					return c;
			}
			return null;
		}

		internal void Remove(CommandBar bar)
		{
			bars.Remove(bar);
		}

		public IEnumerator GetEnumerator()
		{
			return bars.GetEnumerator();
		}
	}

	public class CommandBar
	{
		private readonly CommandBars owner;

		internal CommandBar(CommandBars owner, string name, MsoBarPosition position, bool temporary)
		{
			this.owner = owner;
			Name = name;
			Position = position;
			Temporary = temporary;
			Controls = new CommandBarControls(this);
		}

		public string Name { get; set; }
		public MsoBarPosition Position { get; set; }
		public bool Visible { get; set; }
		public bool Temporary { get; private set; }
		public CommandBarControls Controls { get; private set; }

		public void Delete()
		{
			owner.Remove(this);
		}
	}

	public class CommandBarControls : IEnumerable
	{
		private readonly List<CommandBarControl> items = new List<CommandBarControl>();
		private readonly object parent;

		internal CommandBarControls(object parent)
		{
			this.parent = parent;
		}

		public int Count { get { return items.Count; } }

		public CommandBarControl this[object Index]
		{
			get { return items[Convert.ToInt32(Index) - 1]; }
		}

		/// <summary>Adds a button or a popup; Before is a 1-based position, missing means at the end.</summary>
		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			MsoControlType type = Type is MsoControlType ? (MsoControlType)Type : MsoControlType.msoControlButton;
			CommandBarControl c;
			if (type == MsoControlType.msoControlPopup)
				c = new CommandBarPopup();
			else if (type == MsoControlType.msoControlButton)
				c = new CommandBarButton();
			else
				c = new CommandBarControl();
			c.Type = type;
			c.Parent = parent;
			c.Owner = this;
			c.Temporary = Temporary is bool && (bool)Temporary;
			c.Visible = true;
			c.Enabled = true;
			if (Before is int && (int)Before >= 1 && (int)Before <= items.Count)
				items.Insert((int)Before - 1, c);
			else
				items.Add(c);
			return c;
		}

		internal CommandBarControl Find(string tag)
		{
			foreach (CommandBarControl c in items)
			{
				if (tag != null && c.Tag == tag)
					return c;
				CommandBarPopup p = c as CommandBarPopup;
				if (p != null)
				{
					CommandBarControl inner = p.Controls.Find(tag);
					if (inner != null)
						return inner;
				}
			}
			return null;
		}

		internal void Remove(CommandBarControl c)
		{
			items.Remove(c);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class CommandBarControl
	{
		public string Caption { get; set; }
		public string Tag { get; set; }
		public string TooltipText { get; set; }
		public bool Visible { get; set; }
		public bool Enabled { get; set; }
		public bool BeginGroup { get; set; }
		public MsoControlType Type { get; internal set; }
		public object Parent { get; internal set; }
		public bool Temporary { get; internal set; }
		internal CommandBarControls Owner { get; set; }

		public void Delete(object Temporary = null)
		{
			Owner.Remove(this);
		}
	}

	public class CommandBarButton : CommandBarControl
	{
		public MsoButtonStyle Style { get; set; }
		public int FaceId { get; set; }

		public event _CommandBarButtonEvents_ClickEventHandler Click;

		/// <summary>What the host does when the user clicks the button.</summary>
		public void Execute()
		{
			bool cancel = false;
			if (Click != null)
				Click(this, ref cancel);
		}
	}

	public class CommandBarPopup : CommandBarControl
	{
		private CommandBarControls controls;

		public CommandBarControls Controls
		{
			get { return controls ?? (controls = new CommandBarControls(this)); }
		}
	}
	#endregion
}
