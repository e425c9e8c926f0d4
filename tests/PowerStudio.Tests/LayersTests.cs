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
			f.Job(() => f.Click("rbnTabImage"));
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

		private static Func<Form, bool> NameAnswer(string name)
		{
			return StudioFixture.Answer<Layername>(d =>
			{
				d.value = name;
				d.btnOk.PerformClick();
			});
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
			f.Job(() =>
			{
				Mouse("MouseDown", x1, y1);
				Mouse("MouseMove", (x1 + x2) / 2, (y1 + y2) / 2);
				Mouse("MouseMove", x2, y2);
				Mouse("MouseUp", x2, y2);
			});
		}

		private Color Pixel(int x, int y)
		{
			using (Aurigma.GraphicsMill.Bitmap b = f.Ui(() => Viewer.RenderWorkspace(72)))
			using (System.Drawing.Bitmap g = (System.Drawing.Bitmap)b)
				return g.GetPixel(x, y);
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

			f.Job(() => f.Click("ImageButtonEleven"));
			Assert.Equal("Rectangle1", Viewer.CurrentLayer.Name);
			Drag(100, 100, 300, 200);
			Assert.IsType<RectangleVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Color red = Pixel(110, 110);
			Assert.True(red.R > 150 && red.G < 60 && red.B < 60 && red.A == 255, red.ToString());
			Assert.IsType<PenBrushColorSettings>(Settings());

			f.Job(() => f.Click("ImageButtonTwelve"));
			Drag(400, 100, 600, 300);
			Color green = Pixel(500, 200);
			Assert.True(green.G > green.R && green.G > green.B, green.ToString());

			f.Job(() => f.Click("ImageButtonThirteen"));
			Drag(100, 400, 300, 400);
			Assert.IsType<LineVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Color line = Pixel(200, 400);
			Assert.True(line.R > 200 && line.G < 50, line.ToString());
			Assert.IsType<PenBrushColorSettings>(Settings());

			f.Job(() => f.Click("ImageButtonFourteen"));
			f.Job(() =>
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

			f.Job(() => f.Click("ImageButtonFifteen"));
			f.Job(() => { Mouse("MouseDown", 100, 600); Mouse("MouseUp", 100, 600); });
			TextVObject text = Assert.IsType<TextVObject>(Assert.Single(Viewer.CurrentLayer.VObjects));
			Assert.IsType<TextSettings>(Settings());
			f.Shot("layers-shapes");

			Assert.Equal(new[] { "Rectangle1", "Ellipse1", "Line1", "Polyline1", "Text1" }, Names().Skip(before));
			Assert.Equal(new[] { "Text1", "Polyline1", "Line1", "Ellipse1", "Rectangle1" }, Rows().Take(5));
			Assert.Equal(clear, Pixel(50, 50));
		}
	}
}
