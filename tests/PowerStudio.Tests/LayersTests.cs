using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>The layer pane of the Image tab: layers and vector objects of the multi-layer viewer.</summary>
	[Collection("Studio")]
	public class LayersTests
	{
		private readonly StudioFixture f;

		public LayersTests(StudioFixture fixture)
		{
			f = fixture;
			// Each test starts on the Image tab with only the background layer.
			f.Job(() =>
			{
				f.Click("rbnTabImage");
				while (Viewer.Layers.Count > 1)
					Viewer.Layers.Remove(Viewer.Layers[Viewer.Layers.Count - 1]);
				f.Call("UpdateLayersListBox");
			});
		}

		/// <summary>The errors logged during this test's jobs.</summary>
		private readonly List<string> errors = new List<string>();

		private void Job(Action action, params Func<Form, bool>[] answers)
		{
			f.Job(action, answers);
			errors.AddRange(f.Errors);
		}

		/// <summary>Fails with the errors this test's jobs logged, but those holding one of the expected parts.</summary>
		private void NoErrors(params string[] expected)
		{
			foreach (string e in errors) Console.WriteLine("ERR " + e);
			Assert.Empty(errors.Where(e => !expected.Any(e.Contains)));
		}

		private MultiLayerViewer Viewer { get { return f.Field<PowerstudioViewers>("psviewer").MultiLayerbmpViewer; } }
		private MultilayerLeftpane Pane { get { return f.Field<MultilayerLeftpane>("leftPane"); } }

		private string[] Rows()
		{
			return f.Ui(() => Pane.chkListBoxLayers.Items.Cast<object>().Select(o => o.ToString()).ToArray());
		}

		private string[] Names()
		{
			return Viewer.Layers.Select(l => l.Name).ToArray();
		}

		/// <summary>Clicks a button of the layer pane's tool strips (call inside a job).</summary>
		private void PaneClick(string button)
		{
			StudioFixture.Click(typeof(MultilayerLeftpane).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Pane));
		}

		/// <summary>Answers the form the next time it shows (a dialog shown again within one job, which the fixture leaves).</summary>
		private static void WhenShown(Form form, Action answer)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				if (!form.Visible)
					return;
				timer.Dispose();
				answer();
			};
			timer.Start();
		}

		/// <summary>A mouse event on the viewer at a workspace point (call inside a job).</summary>
		private void Mouse(string what, float x, float y, MouseButtons button = MouseButtons.Left)
		{
			Point p = Viewer.WorkspaceToControl(new Rectangle((int)x, (int)y, 1, 1), Aurigma.GraphicsMill.Unit.Pixel).Location;
			typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Viewer, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
		}

		private void Drag(float x1, float y1, float x2, float y2)
		{
			Job(() =>
			{
				Mouse("MouseDown", x1, y1);
				Mouse("MouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
				Mouse("MouseMove", x2, y2);
				Mouse("MouseUp", x2, y2);
			});
		}

		private Color Pixel(int x, int y)
		{
			Aurigma.GraphicsMill.Bitmap render = null;
			Job(() => render = Viewer.RenderWorkspace(72));
			using (Aurigma.GraphicsMill.Bitmap b = render)
			using (System.Drawing.Bitmap g = (System.Drawing.Bitmap)b)
				return g.GetPixel(x, y);
		}

		private void SelectRow(int row)
		{
			Job(() => Pane.chkListBoxLayers.SelectedIndex = row);
		}

		/// <summary>A click on a row of the layer list: the mouse goes down and up over it (a left click then selects the row).</summary>
		private void ClickRow(int row, MouseButtons button = MouseButtons.Left)
		{
			Job(() =>
			{
				ListBox list = Pane.chkListBoxLayers;
				Rectangle r = list.GetItemRectangle(row);
				Point at = new Point(r.X + 30, r.Y + r.Height / 2);
				Cursor.Position = list.PointToScreen(at);
				foreach (string what in new[] { "OnMouseDown", "OnMouseUp" })
					typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
				if (button == MouseButtons.Left)
					list.SelectedIndex = row;
			});
		}

		/// <summary>Opens the layer list's menu (on the selected row) and clicks the item; gives back whether it was enabled.</summary>
		private bool Menu(string item, params Func<Form, bool>[] answers)
		{
			ContextMenuStrip menu = f.Field<ContextMenuStrip>("layerContextMenu");
			ToolStripMenuItem entry = f.Field<ToolStripMenuItem>(item);
			bool enabled = false;
			Job(() =>
			{
				menu.Show(Pane.chkListBoxLayers, new Point(5, 5));
				enabled = entry.Enabled;
				menu.Close();
				if (enabled)
					entry.PerformClick();
			}, answers);
			return enabled;
		}

		/// <summary>Draws a shape with a shape tool of the Image tab from one workspace point to another.</summary>
		private void Shape(string tool, float x1, float y1, float x2, float y2)
		{
			Job(() => f.Click(tool));
			Drag(x1, y1, x2, y2);
		}

		/// <summary>The colour the viewer paints on screen at a workspace point.</summary>
		private Color Shown(float x, float y)
		{
			return f.Ui(() =>
			{
				Point p = Viewer.WorkspaceToControl(new Rectangle((int)x, (int)y, 1, 1), Aurigma.GraphicsMill.Unit.Pixel).Location;
				using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(Viewer.Width, Viewer.Height))
				{
					using (Graphics g = Graphics.FromImage(b))
						typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Viewer, new object[] { new PaintEventArgs(g, Viewer.ClientRectangle) });
					return b.GetPixel(p.X, p.Y);
				}
			});
		}

		private Control Settings()
		{
			return f.Ui(() => Pane.pnlControls.Controls.Cast<Control>().FirstOrDefault());
		}

		[Fact]
		public void ShapeTools_DrawEachShapeOnANewLayer_WithItsSettingsPanel()
		{
			int before = Viewer.Layers.Count;
			Color clear = Pixel(110, 110);

			Job(() => f.Click("ImageButtonEleven"));
			Assert.Equal("Rectangle1", Viewer.CurrentLayer.Name);
			Drag(100, 100, 300, 200);
			Assert.IsType<RectangleVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Color red = Pixel(110, 110);
			Assert.True(red.R > 150 && red.G < 60 && red.B < 60 && red.A == 255, red.ToString());
			Assert.IsType<PenBrushColorSettings>(Settings());

			Shape("ImageButtonTwelve", 400, 100, 600, 300);
			Color green = Pixel(500, 200);
			Assert.True(green.G > green.R && green.G > green.B, green.ToString());

			Shape("ImageButtonThirteen", 100, 400, 300, 400);
			Assert.IsType<LineVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Color line = Pixel(200, 400);
			Assert.True(line.R > 200 && line.G < 50, line.ToString());
			Assert.IsType<PenBrushColorSettings>(Settings());

			Job(() => f.Click("ImageButtonFourteen"));
			Job(() =>
			{
				foreach (PointF p in new[] { new PointF(700, 400), new PointF(900, 400), new PointF(800, 600) })
				{
					Mouse("MouseDown", p.X, p.Y);
					Mouse("MouseUp", p.X, p.Y);
				}
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Viewer, new object[] { EventArgs.Empty });
			});
			Color yellow = Pixel(800, 450);
			Assert.True(yellow.R > 60 && yellow.G > 60 && yellow.B < 30, yellow.ToString());

			Job(() => f.Click("ImageButtonFifteen"));
			Job(() => { Mouse("MouseDown", 100, 600); Mouse("MouseUp", 100, 600); });
			TextVObject text = Assert.IsType<TextVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Assert.IsType<TextSettings>(Settings());
			f.Shot("layers-shapes");

			Assert.Equal(new[] { "Rectangle1", "Ellipse1", "Line1", "Polyline1", "Text1" }, Names().Skip(before));
			Assert.Equal(new[] { "Text1", "Polyline1", "Line1", "Ellipse1", "Rectangle1" }, Rows().Take(5));
			Assert.Equal(clear, Pixel(50, 50));
			NoErrors();
		}

		[Fact]
		public void LayerPane_RenameShiftHideAndDelete_ChangeTheLayersAndTheirStacking()
		{
			int before = Viewer.Layers.Count;
			Color clear = Pixel(250, 250);
			Shape("ImageButtonEleven", 100, 100, 300, 300);
			Shape("ImageButtonTwelve", 150, 150, 350, 350);
			Func<bool> ellipseOnTop = () => { Color c = Pixel(250, 250); return c.G > c.R; };
			Assert.True(ellipseOnTop());
			Assert.Equal(new[] { "Ellipse1", "Rectangle1" }, Rows().Take(2));

			// Rename: the name dialog opens on the row's name; an empty name is refused and the dialog asked again.
			SelectRow(1);
			string offered = null;
			Job(() => PaneClick("renameLayerButton"), StudioFixture.Answer<Layername>(d =>
			{
				offered = d.value;
				f.Shot("layers-rename-dialog");
				d.value = "box";
				d.btnOk.PerformClick();
			}));
			Assert.Equal("Rectangle1", offered);
			Assert.Equal("box", Viewer.Layers[before].Name);
			Assert.Equal("Box", Rows()[1]);
			var refused = new List<string>();
			Job(() => PaneClick("renameLayerButton"), StudioFixture.Answer<Layername>(d =>
			{
				d.value = "";
				d.btnOk.PerformClick();
			}), w =>
			{
				if (!StudioFixture.MessageAnswer(DialogResult.OK, refused)(w))
					return false;
				WhenShown(f.Field<Layername>("layerName"), () => f.Field<Layername>("layerName").btnCancel.PerformClick());
				return true;
			});
			Assert.Single(refused);
			Assert.Equal("box", Viewer.Layers[before].Name);

			// Shift up and down, by the pane's buttons and by the layer menu (a right click picks its row).
			Func<string[]> pair = () => Names().Skip(before).ToArray();
			SelectRow(1);
			Job(() => PaneClick("shiftLayerUpButton"));
			f.Shot("layers-shifted");
			Assert.Equal(new[] { "Ellipse1", "box" }, pair());
			Assert.Equal(new[] { "Box", "Ellipse1" }, Rows().Take(2));
			Assert.Equal("box", Viewer.CurrentLayer.Name);
			Assert.False(ellipseOnTop());
			ClickRow(1, MouseButtons.Right);
			Assert.Equal(1, f.Ui(() => Pane.chkListBoxLayers.SelectedIndex));
			Assert.True(Menu("ContextMenuItemOne"));
			Assert.Equal(new[] { "box", "Ellipse1" }, pair());
			Assert.True(ellipseOnTop());
			SelectRow(0);
			Job(() => PaneClick("shiftLayerDownButton"));
			Assert.Equal(new[] { "Ellipse1", "box" }, pair());
			SelectRow(0);
			Assert.True(Menu("ContextMenuItemTwo"));
			Assert.Equal(new[] { "box", "Ellipse1" }, pair());
			Assert.True(ellipseOnTop());

			// Unticking a row hides its layer.
			Job(() => Pane.chkListBoxLayers.SetItemChecked(0, false));
			Assert.False(Viewer.Layers[before + 1].Visible);
			Assert.False(ellipseOnTop());
			Job(() => Pane.chkListBoxLayers.SetItemChecked(0, true));
			Assert.True(ellipseOnTop());

			// Delete: the button, then the layer menu; with no row selected the menu offers nothing.
			SelectRow(0);
			Job(() => PaneClick("removeLayerButton"));
			Assert.Equal(new[] { "box" }, Names().Skip(before));
			Assert.False(ellipseOnTop());
			SelectRow(0);
			Assert.True(Menu("ContextMenuItemThree"));
			Assert.Equal(before, Viewer.Layers.Count);
			Assert.Equal(before, Rows().Length);
			Assert.Equal(clear, Pixel(250, 250));
			SelectRow(-1);
			Assert.False(Menu("ContextMenuItemThree"));
			Assert.Equal(before, Viewer.Layers.Count);
			NoErrors();
		}

		[Fact]
		public void FillColour_PaintsTheObjectNamed3dTextOpaque()
		{
			Shape("ImageButtonEleven", 100, 100, 300, 200);
			PathVObject text = (PathVObject)Viewer.CurrentLayer.VObjects[0];
			text.Name = "3dText";
			Job(() => f.Field<DevComponents.DotNetBar.ColorPickerDropDown>("ViewColorPicker").SelectedColor = Color.Green);
			Assert.Equal(Color.Green.ToArgb(), ((SolidBrush)text.Brush).Color.ToArgb());
			Assert.Equal(Color.Green.ToArgb(), Pixel(200, 150).ToArgb());
			NoErrors();
		}

		[Fact]
		public void SettingsPanels_RecolourMoveRetypeAndRenameTheDrawnShape_AndDeleteRemovesIt()
		{
			int before = Viewer.Layers.Count;
			Shape("ImageButtonEleven", 100, 100, 300, 200);
			PenBrushColorSettings pen = Assert.IsType<PenBrushColorSettings>(Settings());
			Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.ColorPickerButton>(pen, "PenBrush1").SelectedColor = Color.Blue);
			Assert.Equal(Color.Blue.ToArgb(), Pixel(200, 150).ToArgb());
			Job(() => StudioFixture.FieldOf<DevComponents.Editors.IntegerInput>(pen, "PenWidth").Value = 9);
			Assert.Equal(9, ((PathVObject)Viewer.CurrentLayer.VObjects[0]).Pen.Width);
			Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.ColorPickerButton>(pen, "PenBrush2").SelectedColor = Color.Yellow);
			Assert.Equal(Color.Yellow.ToArgb(), ((System.Drawing.Drawing2D.LinearGradientBrush)((PathVObject)Viewer.CurrentLayer.VObjects[0]).Brush).LinearColors[0].ToArgb());
			// Fill "none" leaves only the outline; solid brings the colour back.
			ComboBox fill = StudioFixture.FieldOf<ComboBox>(pen, "cboBrushType");
			Job(() => fill.SelectedIndex = 2);
			Assert.Null(((PathVObject)Viewer.CurrentLayer.VObjects[0]).Brush);
			Assert.Equal(0, Pixel(200, 150).A);
			Job(() => fill.SelectedIndex = 0);
			Assert.Equal(Color.Blue.ToArgb(), Pixel(200, 150).ToArgb());

			// Move: drag the selected shape by its body.
			RectangleF drawn = Viewer.CurrentLayer.VObjects[0].GetVObjectBounds();
			Drag(200, 150, 600, 450);
			RectangleF moved = Viewer.CurrentLayer.VObjects[0].GetVObjectBounds();
			Assert.Equal(drawn.Width, moved.Width, 2);
			Assert.InRange(moved.X - drawn.X, 395, 405);
			Assert.InRange(moved.Y - drawn.Y, 295, 305);
			Assert.Equal(Color.Blue.ToArgb(), Pixel(600, 450).ToArgb());
			Assert.NotEqual(Color.Blue.ToArgb(), Pixel(200, 150).ToArgb());

			// Text: its panel edits the text and colour; a double click on it asks for the text.
			Job(() => f.Click("ImageButtonFifteen"));
			Job(() => { Mouse("MouseDown", 100, 600); Mouse("MouseUp", 100, 600); });
			TextVObject text = (TextVObject)Viewer.CurrentLayer.VObjects[0];
			TextSettings panel = Assert.IsType<TextSettings>(Settings());
			Job(() => panel.txtText.Text = "Hello");
			Assert.Equal("Hello", text.Text);
			Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.ColorPickerButton>(panel, "cbp_textColor").SelectedColor = Color.Red);
			Assert.Equal(Color.Red.ToArgb(), ((SolidBrush)text.Brush).Color.ToArgb());
			Job(() => StudioFixture.FieldOf<ComboBox>(panel, "cmbHorizontalAlignLine").SelectedIndex = 1);
			Assert.Equal(StringAlignment.Center, text.Format.Alignment);
			Job(() => StudioFixture.FieldOf<ComboBox>(panel, "cmbTextGradientStyle").SelectedIndex = 1);
			Assert.IsType<System.Drawing.Drawing2D.LinearGradientBrush>(text.Brush);
			string asked = null;
			Job(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Viewer, new object[] { EventArgs.Empty }),
				StudioFixture.Answer<AddText>(d =>
				{
					asked = d.InputBox.Text;
					d.InputBox.Text = "World";
					d.DialogResult = DialogResult.OK;
				}));
			f.Shot("layers-settings");
			Assert.Equal("Hello", asked);
			Assert.Equal("World", text.Text);
			Assert.Equal("World", f.Ui(() => panel.txtText.Text));

			// The object's rename panel (its button is hidden in the pane) renames the selected object.
			Job(() => f.Call("RenameObject_ButtonClick", null, EventArgs.Empty));
			AddLayers rename = Assert.IsType<AddLayers>(Settings());
			Job(() =>
			{
				rename.txtAddLayers.Text = "title";
				StudioFixture.Click(StudioFixture.FieldOf<Button>(rename, "btnAddOK"));
			});
			Assert.Equal("title", text.Name);
			Assert.Equal("Title", f.Ui(() => Pane.listBoxObject.Items[0].ToString()));

			// A click on the rectangle's row makes its layer current and selects the rectangle, with its panel.
			ClickRow(1);
			Assert.Equal("Rectangle1", Viewer.CurrentLayer.Name);
			Assert.IsType<RectangleVObject>(Assert.Single(Viewer.CurrentDesigner.VObjects));
			Assert.IsType<PenBrushColorSettings>(Settings());

			// The Delete key on the viewer deletes the selected shape with its layer.
			Job(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Viewer, new object[] { new KeyEventArgs(Keys.Delete) }));
			Assert.Equal(new[] { "Text1" }, Names().Skip(before));
			Assert.Equal(before + 1, Rows().Length);
			Assert.NotEqual(Color.Blue.ToArgb(), Pixel(600, 450).ToArgb());
			NoErrors();
		}

		[Fact]
		public void LayerMenu_SaveThenLoad_BringsTheSavedLayerBackAsANewLayer()
		{
			string file = StudioFixture.CommonData("PowerStudio/savelayer.bin");
			File.Delete(file);
			int before = Viewer.Layers.Count;
			List<string> told = new List<string>();
			Assert.True(Menu("ContextMenuItemFive", StudioFixture.MessageAnswer(DialogResult.OK, told)));
			Assert.Single(told);
			Assert.Equal(before, Viewer.Layers.Count);

			Shape("ImageButtonEleven", 100, 100, 300, 200);
			RectangleF drawn = Viewer.CurrentLayer.VObjects[0].GetVObjectBounds();
			Color red = Pixel(110, 110);
			SelectRow(0);
			Assert.True(Menu("ContextMenuItemFour"));
			Assert.True(File.Exists(file));
			SelectRow(0);
			Job(() => PaneClick("removeLayerButton"));
			Assert.Equal(before, Viewer.Layers.Count);
			Assert.NotEqual(red, Pixel(110, 110));

			SelectRow(0);
			Assert.True(Menu("ContextMenuItemFive"));
			f.Shot("layers-loaded");
			Assert.Equal(before + 1, Viewer.Layers.Count);
			Assert.Equal("Loaded-layer Rectangle1", Viewer.CurrentLayer.Name);
			Assert.Equal("Loaded-layer Rectangle1", Rows()[0]);
			Assert.Equal(drawn, Assert.IsType<RectangleVObject>(Assert.Single(Viewer.CurrentLayer.VObjects)).GetVObjectBounds());
			Assert.Equal(red, Pixel(110, 110));
			File.Delete(file);
			NoErrors();
		}

		[Fact]
		public void PictureToLayer_PutsTheOpenedPictureSeeThroughOverTheWorkspace_OnANewLayer()
		{
			string image = f.MakeImage("layer-picture.png", 200, 120);
			Job(() => f.Click("rbnTabSlideDesigner"));
			Job(() => f.Click("OpenButton"), StudioFixture.FileAnswer(image), StudioFixture.MessageAnswer(DialogResult.No));
			int before = Viewer.Layers.Count;
			Job(() => f.Click("ImageButtonSixteen"), StudioFixture.Answer<BuilderImageTransparency>(d =>
			{
				StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(d, "sldTransparency").Value = 40;
				StudioFixture.FieldOf<Button>(d, "buttonX2").PerformClick();
			}));
			f.Shot("layers-picture");
			Assert.True(f.Field<DevComponents.DotNetBar.RibbonTabItem>("rbnTabImage").Checked);
			Assert.Equal(before + 1, Viewer.Layers.Count);
			Assert.Equal("Image1", Viewer.CurrentLayer.Name);
			ImageVObject picture = Assert.IsType<ImageVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			RectangleF bounds = picture.GetVObjectBounds();
			Assert.Equal(Viewer.WorkspaceWidth, bounds.Width, 0);
			Assert.Equal(Viewer.WorkspaceHeight, bounds.Height, 0);
			// Red top left, yellow bottom right, at 40 percent opacity.
			Color topLeft = Pixel(100, 100), bottomRight = Pixel(900, 700);
			Assert.True(topLeft.R > 200 && topLeft.G < 60, topLeft.ToString());
			Assert.True(bottomRight.R > 200 && bottomRight.G > 200 && bottomRight.B < 60, bottomRight.ToString());
			Assert.InRange(topLeft.A, 95, 110);
			// On screen too: the see-through red over the white workspace.
			Color shown = Shown(100, 100);
			Assert.True(shown.R > 200 && shown.G > 100 && shown.G < 200, shown.ToString());
			NoErrors("UpdateHistogram", "LoadQuickToolbarFromSettings");
		}

		[Fact]
		public void SaveLayersToSlide_RendersTheLayersAndOpensTheSlideDesigner()
		{
			Shape("ImageButtonEleven", 100, 100, 300, 200);
			Color red = Pixel(110, 110);
			Job(() => f.Click("ImageButtonSeventeen"));
			f.Shot("layers-to-slide-designer");
			// The rendered layers are kept in the save viewer and the slide designer opens on them.
			using (System.Drawing.Bitmap saved = (System.Drawing.Bitmap)f.Field<PowerstudioViewers>("psviewer").bmpViewerTempSave.Bitmap)
				Assert.Equal(red, saved.GetPixel(110, 110));
			Assert.True(f.Field<DevComponents.DotNetBar.RibbonTabItem>("rbnTabSlideDesigner").Checked);
			Assert.Equal("multilayer", f.Field<string>("tabname"));
			// The render's file is named by two hidden strings (empty): it would be the temp folder itself, so the
			// file is not written and the slide designer keeps its picture. The quick toolbar's section on the tab
			// switch is a hidden string too.
			NoErrors("MultiLayerImageSave", "LoadQuickToolbarFromSettings");
		}
	}
}
