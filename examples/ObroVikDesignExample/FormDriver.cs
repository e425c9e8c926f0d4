using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace ObroVikDesignExample
{
	/// <summary>Does what a user does on an editor form: clicks its tool bar and buttons, selects tree nodes, sets a property.</summary>
	internal static class FormDriver
	{
		public static T Field<T>(object form, string name) where T : class
		{
			for (Type t = form.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null)
					return f.GetValue(form) as T;
			}
			return null;
		}

		/// <summary>Clicks the tool bar button whose tag is the control type (an "add" button) or the string tag.</summary>
		public static void ClickToolBar(Form form, object tag)
		{
			ToolBar bar = Field<ToolBar>(form, "topToolBar");
			foreach (ToolBarButton b in bar.Buttons)
				if (Equals(b.Tag, tag))
				{
					typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(b) });
					Application.DoEvents();
					return;
				}
			throw new ArgumentException("No tool bar button " + tag);
		}

		/// <summary>Clicks the enabled tool strip button with this text anywhere under control.</summary>
		public static void ClickToolStrip(Control control, string text)
		{
			foreach (Control c in control.Controls)
			{
				ToolStrip strip = c as ToolStrip;
				if (strip != null)
					foreach (ToolStripItem item in strip.Items)
						if (item.Text == text && item.Enabled)
						{
							typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(item) });
							Application.DoEvents();
							return;
						}
				if (c.Controls.Count > 0 && FindToolStripButton(c, text))
				{
					ClickToolStrip(c, text);
					return;
				}
			}
		}

		private static bool FindToolStripButton(Control control, string text)
		{
			foreach (Control c in control.Controls)
			{
				ToolStrip strip = c as ToolStrip;
				if (strip != null)
					foreach (ToolStripItem item in strip.Items)
						if (item.Text == text && item.Enabled)
							return true;
				if (FindToolStripButton(c, text))
					return true;
			}
			return false;
		}

		public static TreeView Tree(Form form)
		{
			return Field<TreeView>(form, "listBox");
		}

		public static TreeNode Select(Form form, string text)
		{
			TreeNode node = Find(Tree(form).Nodes, text);
			if (node == null)
				throw new ArgumentException("No node " + text);
			Tree(form).SelectedNode = node;
			Application.DoEvents();
			return node;
		}

		private static TreeNode Find(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Text == text)
					return n;
				TreeNode found = Find(n.Nodes, text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Selects the node with this text in the tree under control (an in-place designer pane's).</summary>
		public static TreeNode SelectNode(Control control, string text)
		{
			foreach (Control c in control.Controls)
			{
				TreeView tree = c as TreeView;
				TreeNode node = tree != null ? Find(tree.Nodes, text) : SelectNode(c, text);
				if (node == null)
					continue;
				if (tree != null)
				{
					tree.SelectedNode = node;
					Application.DoEvents();
				}
				return node;
			}
			return null;
		}

		public static void Click(Form form, string buttonField)
		{
			Field<Button>(form, buttonField).PerformClick();
			Application.DoEvents();
		}

		/// <summary>Sets a property of the selected item as its property grid does.</summary>
		public static void SetProperty(Form form, string name, object value)
		{
			PropertyGrid grid = Field<PropertyGrid>(form, "propertyBrowser");
			object item = grid.SelectedObject;
			System.ComponentModel.TypeDescriptor.GetProperties(item)[name].SetValue(item, value);
			grid.Refresh();
			Application.DoEvents();
		}

		/// <summary>Writes a picture of the form as it is on the screen.</summary>
		public static void Screenshot(Form form, string path)
		{
			Application.DoEvents();
			Rectangle r = form.Bounds;
			using (Bitmap b = new Bitmap(r.Width, r.Height))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(r.Location, Point.Empty, r.Size);
				b.Save(path, ImageFormat.Png);
			}
		}

		public static void Ok(Form form)
		{
			Click(form, "okButton");
		}
	}
}
