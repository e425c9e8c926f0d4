// Writes the .resources files the editor forms read (their icon and the pictures of their image
// lists). The pictures are plain generated glyphs: a coloured tile with the picture's number.
// Build and run with Mono from this folder:  mcs -r:System.Drawing -r:System.Windows.Forms MakeResources.cs && mono MakeResources.exe
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

static class MakeResources
{
	static Bitmap Glyph(int index, int size)
	{
		Bitmap b = new Bitmap(size, size);
		using (Graphics g = Graphics.FromImage(b))
		{
			g.Clear(Color.Transparent);
			Color c = Color.FromArgb(255, 60 + (index * 53) % 160, 60 + (index * 97) % 160, 60 + (index * 31) % 160);
			using (Brush br = new SolidBrush(c))
				g.FillRectangle(br, 1, 1, size - 2, size - 2);
			g.DrawRectangle(Pens.Black, 1, 1, size - 3, size - 3);
			using (Font f = new Font(FontFamily.GenericSansSerif, size / 2.5f, GraphicsUnit.Pixel))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				g.DrawString(index.ToString(), f, Brushes.White, new RectangleF(0, 0, size, size), sf);
		}
		return b;
	}

	static ImageListStreamer Images(int count, int size = 16)
	{
		ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(size, size), TransparentColor = Color.Transparent };
		for (int i = 0; i < count; i++)
			list.Images.Add(Glyph(i, size));
		ImageListStreamer s = list.ImageStream;
		// Mono's streamer made from an image list leaves its pictures and size unset for writing.
		Image[] images = new Image[count];
		for (int i = 0; i < count; i++)
			images[i] = list.Images[i];
		typeof(ImageListStreamer).GetField("images", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s, images);
		typeof(ImageListStreamer).GetField("image_size", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s, list.ImageSize);
		return s;
	}

	static Icon FormIcon()
	{
		return Icon.FromHandle(Glyph(0, 32).GetHicon());
	}

	static void Write(string name, int images, bool icon, params string[] buttonImages)
	{
		using (ResourceWriter w = new ResourceWriter("ObroVik.Design." + name + ".resources"))
		{
			w.AddResource("imageList1.ImageStream", Images(images));
			if (icon)
				w.AddResource("$this.Icon", FormIcon());
			for (int i = 0; i < buttonImages.Length; i++)
				w.AddResource(buttonImages[i], Glyph(100 + i, 16));
		}
	}

	/// <summary>
	/// The layout the editor forms borrow from the framework's own collection editor
	/// (System.Design's CollectionEditor resources), for hosts whose System.Design has none
	/// (Mono's): the host hands it out when the resource is asked for.
	/// </summary>
	static void WriteCollectionEditorLayout()
	{
		using (ResourceWriter w = new ResourceWriter("host/System.ComponentModel.Design.CollectionEditor.resources"))
		{
			w.AddResource("$this.Text", "Collection Editor");
			w.AddResource("$this.ClientSize", new Size(528, 320));
			w.AddResource("$this.StartPosition", FormStartPosition.CenterScreen);
			w.AddResource("overArchingTableLayoutPanel.Location", new Point(12, 12));
			w.AddResource("overArchingTableLayoutPanel.Size", new Size(504, 296));
			w.AddResource("overArchingTableLayoutPanel.ColumnCount", 3);
			w.AddResource("overArchingTableLayoutPanel.RowCount", 5);
			w.AddResource("overArchingTableLayoutPanel.Anchor", AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			w.AddResource("membersLabel.Text", "&Members:");
			w.AddResource("membersLabel.AutoSize", true);
			w.AddResource("propertiesLabel.Text", "&Properties:");
			w.AddResource("listbox.Size", new Size(200, 228));
			w.AddResource("listbox.Dock", DockStyle.Fill);
			w.AddResource("propertyBrowser.Size", new Size(240, 228));
			w.AddResource("propertyBrowser.Dock", DockStyle.Fill);
			w.AddResource("upButton.Text", "Up");
			w.AddResource("upButton.Size", new Size(44, 24));
			w.AddResource("downButton.Text", "Down");
			w.AddResource("downButton.Size", new Size(44, 24));
			w.AddResource("addButton.Text", "&Add");
			w.AddResource("addButton.Size", new Size(75, 23));
			w.AddResource("removeButton.Text", "&Remove");
			w.AddResource("removeButton.Size", new Size(75, 23));
			w.AddResource("okButton.Text", "OK");
			w.AddResource("okButton.Size", new Size(75, 23));
			w.AddResource("cancelButton.Text", "Cancel");
			w.AddResource("cancelButton.Size", new Size(75, 23));
			w.AddResource("okCancelTableLayoutPanel.ColumnCount", 2);
			w.AddResource("okCancelTableLayoutPanel.RowCount", 1);
			w.AddResource("okCancelTableLayoutPanel.AutoSize", true);
			w.AddResource("okCancelTableLayoutPanel.Anchor", AnchorStyles.Right);
			w.AddResource("addRemoveTableLayoutPanel.ColumnCount", 3);
			w.AddResource("addRemoveTableLayoutPanel.RowCount", 1);
		}
	}

	static void Main()
	{
		WriteCollectionEditorLayout();
		Write("ADXCommandBarEditorForm", 24, true);
		Write("ADXRibbonEditorForm", 40, true);
		Write("ADXRibbonBackstageEditorForm", 40, true);
		Write("ADXExcelCategoryEditorForm", 8, false, "moveUpButton.Image", "moveDownButton.Image");
		Write("ADXOLSolutionModuleEditorForm", 16, true, "moveUpButton.Image", "moveDownButton.Image");

		using (ResourceWriter w = new ResourceWriter("ObroVik.Design.DesignerSurface.resources"))
		{
			foreach (string list in new[] { "imageListSmall", "imageListSmall_11" })
				w.AddResource(list + ".ImageStream", Images(24));
			foreach (string list in new[] { "imageListLarge", "imageListLarge_11" })
				w.AddResource(list + ".ImageStream", Images(24, 32));
			string[] hosts = { "Access", "Excel", "FrontPage", "InfoPath", "MapPoint", "Outlook", "PowerPoint", "Project", "Publisher", "Visio", "Word" };
			for (int i = 0; i < hosts.Length; i++)
			{
				string item = hosts[i] == "MapPoint" ? "addMicrosoftMapPointToolStripMenuItem" : "addMicrosoft" + hosts[i] + "EventsToolStripMenuItem";
				w.AddResource(item + ".Image", Glyph(i, 16));
				w.AddResource(item + "_11.Image", Glyph(i, 16));
			}
		}
		using (ResourceWriter w = new ResourceWriter("ObroVik.Design.TreeViewUIPane.resources"))
		{
			w.AddResource("imageList.ImageStream", Images(110));
			w.AddResource("imageList_11.ImageStream", Images(110));
		}
	}
}
