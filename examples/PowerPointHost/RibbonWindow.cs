// The host's window: the add-in's ribbon XML shown as tabs, groups and buttons (menus and galleries drop
// down) whose clicks go to the callbacks the XML names; the labels, pictures, sizes and visibility are read
// through its get* callbacks, again whenever the add-in invalidates a control. Below, the presentation's
// slides with their backgrounds (a click selects one); at the right, the task panes the add-in asked for.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
	public sealed class RibbonWindow : Form
	{
		private static readonly XNamespace Ns = "http://schemas.microsoft.com/office/2006/01/customui";
		private readonly OfficeHost host;
		private readonly TabControl tabs = new TabControl { Dock = DockStyle.Top, Height = 165 };
		private readonly FlowLayoutPanel officeMenu = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
		private readonly Panel slides = new SlidePanel { Dock = DockStyle.Fill, BackColor = Color.DimGray };
		private readonly ToolStripStatusLabel status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
		private readonly Dictionary<string, Action> refreshers = new Dictionary<string, Action>();
		private readonly HashSet<string> pending = new HashSet<string>();
		private readonly Dictionary<CustomTaskPane, Panel> panes = new Dictionary<CustomTaskPane, Panel>();
		private bool refreshQueued;

		public RibbonWindow(OfficeHost host)
		{
			this.host = host;
			Text = host.Presentation.Name + " - PowerPoint (host example)";
			ClientSize = new Size(1000, 560);
			StatusStrip strip = new StatusStrip();
			strip.Items.Add(status);
			Controls.Add(slides);
			Controls.Add(tabs);
			Controls.Add(officeMenu);
			Controls.Add(strip);
			slides.Paint += (s, e) => PaintSlides(e.Graphics);
			slides.MouseClick += (s, e) => SelectSlide(e.Location);
			if (!string.IsNullOrEmpty(host.AddIn.RibbonXml))
				BuildRibbon(XDocument.Parse(host.AddIn.RibbonXml));
			if (host.AddIn.Ribbon != null)
				host.AddIn.Ribbon.Invalidated += Invalidated;
			SyncPanes();
			status.Text = "connected: " + OfficeHost.ProgId;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (pending.Count > 0)
				Refresh();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (host.AddIn.Ribbon != null)
				host.AddIn.Ribbon.Invalidated -= Invalidated;
			host.Dispose();
			base.OnFormClosed(e);
		}

		#region Callbacks
		private IRibbonControl ControlOf(XElement e)
		{
			object window = host.App.Windows.Count > 0 ? host.App.ActiveWindow : null;
			return new RibbonControl((string)e.Attribute("id"), window, (string)e.Attribute("tag"));
		}

		/// <summary>Calls the callback named by attribute on the add-in; an error is shown in the status bar.</summary>
		private object Call(XElement e, string attribute, params object[] more)
		{
			string callback = (string)e.Attribute(attribute);
			if (callback == null)
				return null;
			try
			{
				return host.Call(callback, new object[] { ControlOf(e) }.Concat(more).ToArray());
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("{0}({1}): {2}", callback, (string)e.Attribute("id"), ex);
				status.Text = callback + ": " + ex.Message;
				return null;
			}
		}

		/// <summary>A user action: the callback, then the document and the panes are shown again.</summary>
		private void Act(XElement e, params object[] more)
		{
			status.Text = (string)e.Attribute("onAction") + "(" + (string)e.Attribute("id") + ")";
			Call(e, "onAction", more);
			slides.Invalidate();
			SyncPanes();
		}

		private string Label(XElement e)
		{
			return Convert.ToString(Call(e, "getLabel") ?? (string)e.Attribute("label") ?? string.Empty);
		}

		private bool Flag(XElement e, string callback, string attribute)
		{
			object v = Call(e, callback) ?? (string)e.Attribute(attribute);
			return v == null || Convert.ToBoolean(v);
		}

		/// <summary>The caption shown: the label, or the control's id (in grey) when the label is empty.</summary>
		private static void Caption(Control c, string label, XElement e)
		{
			c.Text = label.Length > 0 ? label : "[" + (string)e.Attribute("id") + "]";
			c.ForeColor = label.Length > 0 ? SystemColors.ControlText : SystemColors.GrayText;
		}

		private void Invalidated(string id)
		{
			pending.Add(id ?? "*");
			if (refreshQueued || !IsHandleCreated)
				return;
			refreshQueued = true;
			BeginInvoke(new Action(Refresh));
		}

		/// <summary>Reads the invalidated controls again, as Office does when it is idle.</summary>
		private new void Refresh()
		{
			refreshQueued = false;
			List<string> ids = pending.ToList();
			pending.Clear();
			foreach (KeyValuePair<string, Action> r in refreshers.ToList())
				if (ids.Contains("*") || ids.Contains(r.Key))
					r.Value();
		}
		#endregion

		#region Ribbon
		private void BuildRibbon(XDocument doc)
		{
			foreach (XElement menu in doc.Descendants(Ns + "officeMenu"))
				foreach (XElement item in menu.Elements())
					officeMenu.Controls.Add(MenuButton(item, false));
			foreach (XElement tab in doc.Descendants(Ns + "tab"))
			{
				TabPage page = new TabPage();
				FlowLayoutPanel groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = false };
				page.Controls.Add(groups);
				tabs.TabPages.Add(page);
				Register(tab, () =>
				{
					string label = Label(tab);
					page.Text = label.Length > 0 ? label : "[" + (string)tab.Attribute("id") + "]";
					bool visible = Flag(tab, "getVisible", "visible");
					if (visible && !tabs.TabPages.Contains(page)) tabs.TabPages.Add(page);
					if (!visible) tabs.TabPages.Remove(page);
				});
				foreach (XElement group in tab.Elements(Ns + "group"))
					groups.Controls.Add(Group(group));
			}
		}

		private void Register(XElement e, Action refresh)
		{
			refreshers[(string)e.Attribute("id")] = refresh;
			refresh();
		}

		private Control Group(XElement group)
		{
			GroupBox box = new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(4, 16, 4, 4) };
			FlowLayoutPanel items = new FlowLayoutPanel { AutoSize = true, Location = new Point(4, 18), WrapContents = false };
			box.Controls.Add(items);
			List<Control> launchers = new List<Control>();
			foreach (XElement c in group.Elements())
			{
				if (c.Name == Ns + "dialogBoxLauncher")
				{
					XElement b = c.Element(Ns + "button");
					Button launcher = new Button { Text = "\u2198", Size = new Size(22, 20) };
					launcher.Click += (s, e) => Act(b);
					launchers.Add(launcher);
					Register(b, () => { });
				}
				else
					items.Controls.Add(Item(c));
			}
			// The dialog box launcher sits at the group's end.
			items.Controls.AddRange(launchers.ToArray());
			Register(group, () =>
			{
				Caption(box, Label(group), group);
				box.Visible = Flag(group, "getVisible", "visible");
			});
			return box;
		}

		/// <summary>A control of a group: a button, or a button that drops down a menu or a gallery.</summary>
		private Control Item(XElement e)
		{
			string kind = e.Name.LocalName;
			if (kind == "button" || kind == "toggleButton")
			{
				Button b = new Button { AutoSize = true, MinimumSize = new Size(48, 24) };
				b.Click += (s, a) =>
				{
					if (kind == "toggleButton")
						Act(e, !Flag(e, "getPressed", "pressed"));
					else
						Act(e);
				};
				Register(e, () => Show(b, e));
				return b;
			}
			return MenuButton(e, true);
		}

		private void Show(ButtonBase b, XElement e)
		{
			bool large = Convert.ToInt32(Call(e, "getSize") ?? 0) == (int)RibbonControlSize.RibbonControlSizeLarge;
			Image image = Call(e, "getImage") as Image;
			b.Image = image == null ? null : new Bitmap(image, large ? new Size(32, 32) : new Size(16, 16));
			b.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
			if (e.Attribute("getShowLabel") == null || Flag(e, "getShowLabel", "showLabel"))
				Caption(b, Label(e), e);
			else
				b.Text = string.Empty;
			b.Visible = Flag(e, "getVisible", "visible");
			b.Enabled = Flag(e, "getEnabled", "enabled");
			if (b is CheckBox)
				((CheckBox)b).Checked = Flag(e, "getPressed", "pressed");
		}

		/// <summary>A button that drops down a menu (its items, or a dynamic menu's content) or a gallery's items.</summary>
		private Control MenuButton(XElement e, bool inGroup)
		{
			Button b = new Button { AutoSize = true, MinimumSize = new Size(48, 24) };
			ContextMenuStrip drop = new ContextMenuStrip();
			b.Click += (s, a) =>
			{
				drop.Items.Clear();
				Fill(drop.Items, e);
				drop.Show(b, new Point(0, b.Height));
			};
			Register(e, () =>
			{
				Show(b, e);
				b.Text += " \u25BE";
			});
			return b;
		}

		private void Fill(ToolStripItemCollection items, XElement e)
		{
			string kind = e.Name.LocalName;
			if (kind == "gallery" || kind == "dropDown")
			{
				int count = Convert.ToInt32(Call(e, "getItemCount") ?? 0);
				for (int i = 0; i < count; i++)
				{
					int index = i;
					string label = Convert.ToString(Call(e, "getItemLabel", i));
					string itemId = Convert.ToString(Call(e, "getItemID", i));
					ToolStripMenuItem item = new ToolStripMenuItem(label.Length > 0 ? label : itemId, Call(e, "getItemImage", i) as Image);
					item.ImageScaling = ToolStripItemImageScaling.None;
					item.Click += (s, a) => Act(e, itemId, index);
					items.Add(item);
				}
				if (count == 0)
					items.Add(new ToolStripMenuItem("(no items)") { Enabled = false });
				return;
			}
			IEnumerable<XElement> children = e.Elements();
			if (kind == "dynamicMenu")
			{
				string content = Convert.ToString(Call(e, "getContent"));
				children = string.IsNullOrEmpty(content) ? Enumerable.Empty<XElement>() : XElement.Parse(content).Elements();
			}
			foreach (XElement c in children)
			{
				if (c.Name.LocalName == "menuSeparator")
				{
					items.Add(new ToolStripSeparator());
					continue;
				}
				if (!Flag(c, "getVisible", "visible"))
					continue;
				string label = Label(c);
				ToolStripMenuItem item = new ToolStripMenuItem(label.Length > 0 ? label : "[" + (string)c.Attribute("id") + "]", Call(c, "getImage") as Image);
				item.Enabled = Flag(c, "getEnabled", "enabled");
				XElement target = c;
				if (c.Name.LocalName == "button")
					item.Click += (s, a) => Act(target);
				else
					Fill(item.DropDownItems, c);
				items.Add(item);
			}
		}
		#endregion

		#region Document and task panes
		private IEnumerable<KeyValuePair<PowerPoint.Slide, Rectangle>> SlideBoxes()
		{
			int i = 0;
			foreach (PowerPoint.Slide s in host.Presentation.Slides)
				yield return new KeyValuePair<PowerPoint.Slide, Rectangle>(s, new Rectangle(20 + i++ * 230, 30, 210, 158));
		}

		private void PaintSlides(Graphics g)
		{
			List<PowerPoint.Slide> selected = new List<PowerPoint.Slide>();
			if (host.App.Windows.Count > 0 && host.App.ActiveWindow.Selection.Type != PowerPoint.PpSelectionType.ppSelectionNone)
				selected.AddRange(host.App.ActiveWindow.Selection.SlideRange.Cast<PowerPoint.Slide>());
			foreach (KeyValuePair<PowerPoint.Slide, Rectangle> box in SlideBoxes())
			{
				PowerPoint.Slide s = box.Key;
				Rectangle r = box.Value;
				string picture = s.FollowMasterBackground == MsoTriState.msoFalse ? s.Background.Fill.PictureFile : host.Presentation.SlideMaster.Background.Fill.PictureFile;
				g.FillRectangle(Brushes.White, r);
				if (picture != null && File.Exists(picture))
					using (MemoryStream m = new MemoryStream(File.ReadAllBytes(picture)))
					using (Image image = Image.FromStream(m))
						g.DrawImage(image, r);
				g.DrawRectangle(selected.Contains(s) ? new Pen(Color.Orange, 3) : Pens.Black, r);
				g.DrawString("Slide " + s.SlideIndex + (picture != null ? "  background: " + Path.GetFileName(picture.Replace('\\', '/')) : string.Empty),
					Font, Brushes.White, r.Left, r.Bottom + 4);
			}
		}

		private void SelectSlide(Point p)
		{
			foreach (KeyValuePair<PowerPoint.Slide, Rectangle> box in SlideBoxes())
				if (box.Value.Contains(p))
					box.Key.Select();
			slides.Invalidate();
		}

		/// <summary>Shows a panel for each task pane the add-in has in the host, while the pane is visible.</summary>
		private void SyncPanes()
		{
			foreach (CustomTaskPane pane in host.App.TaskPaneFactory.Panes)
			{
				if (panes.ContainsKey(pane))
					continue;
				Panel panel = new Panel { Dock = DockStyle.Right, Width = pane.Width, BorderStyle = BorderStyle.FixedSingle };
				Control content = pane.ContentControl as Control;
				if (content != null)
				{
					content.Dock = DockStyle.Fill;
					panel.Controls.Add(content);
				}
				panel.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top, BackColor = SystemColors.ActiveCaption });
				panel.Visible = pane.Visible;
				pane.VisibleStateChange += p => panel.Visible = p.Visible;
				panes[pane] = panel;
				Controls.Add(panel);
				panel.BringToFront();
				slides.BringToFront();
			}
			foreach (CustomTaskPane gone in panes.Keys.Except(host.App.TaskPaneFactory.Panes).ToList())
			{
				Controls.Remove(panes[gone]);
				panes.Remove(gone);
			}
		}

		private sealed class SlidePanel : Panel
		{
			public SlidePanel()
			{
				DoubleBuffered = true;
			}
		}
		#endregion
	}
}
