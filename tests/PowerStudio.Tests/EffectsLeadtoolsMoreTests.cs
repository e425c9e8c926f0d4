using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>Leadtools effect panels (second half): each opened by its ribbon item on an image, set, applied.</summary>
	[Collection("Studio")]
	public class EffectsLeadtoolsMoreTests
	{
		private readonly StudioFixture f;

		public EffectsLeadtoolsMoreTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		/// <summary>Opens the image in the slide designer as File, Open does.</summary>
		private void Open(string image)
		{
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(image);
		}

		/// <summary>Clicks the ribbon item (unchecked first, so the click checks it) and gives back the panel it shows.</summary>
		private T Panel<T>(string item, params Func<Form, bool>[] answers) where T : Control
		{
			f.Job(() => f.Field<ButtonItem>(item).Checked = false);
			f.Job(() => f.Click(item), answers);
			return f.Ui(() => f.Field<Panel>("contentPanel").Controls.OfType<T>().Single());
		}

		/// <summary>The pixels of the Leadtools viewer's image.</summary>
		private Bitmap Raster()
		{
			return f.Ui(() => f.Pixels(Viewers.rstrOriginalViewer.Image));
		}

		private Color Pixel(Leadtools.RasterImage image, int x, int y)
		{
			return f.Ui(() =>
			{
				using (Bitmap b = f.Pixels(image))
					return b.GetPixel(x, y);
			});
		}

		private Bitmap Shown()
		{
			return f.Ui(() => (Bitmap)Viewers.bmpViewerOriginal.Bitmap);
		}

		private void Value(object panel, string slider, int value)
		{
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(panel, slider).Value = value);
		}

		private void Colour(object panel, string picker, Color colour)
		{
			f.Job(() => StudioFixture.FieldOf<ColorPickerButton>(panel, picker).SelectedColor = colour);
		}

		private List<Form> Press(object panel, string button, params Func<Form, bool>[] answers)
		{
			return f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(panel, button)), answers);
		}

		/// <summary>The colour at (x, y) of the Leadtools viewer's image, checked to be the same in the Graphics Mill viewer.</summary>
		private Color At(int x, int y)
		{
			using (Bitmap r = Raster())
			using (Bitmap s = Shown())
			{
				Assert.Equal(new Size(r.Width, r.Height), new Size(s.Width, s.Height));
				Color c = r.GetPixel(x, y);
				Near(c, s.GetPixel(x, y));
				return c;
			}
		}

		private static void Near(Color expected, Color actual, int tolerance = 3)
		{
			Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance && Math.Abs(expected.B - actual.B) <= tolerance,
				"expected " + expected + ", got " + actual);
		}

		private static Color Rgb(int r, int g, int b)
		{
			return Color.FromArgb(r, g, b);
		}

		private string Plain(string name, Color colour)
		{
			return f.MakeImage(name, 600, 360, g => g.Clear(colour));
		}

		/// <summary>Quarters as StudioFixture.MakeImage, 600 x 360 (the previews are a sixth of it).</summary>
		private string Quarters(string name)
		{
			return f.MakeImage(name, 600, 360);
		}

		/// <summary>The answer for the new-image choice the open buttons of blend and underlay show: from a file (option 3), OK.</summary>
		private static Func<Form, bool> FromFile()
		{
			return StudioFixture.Answer<NewImage>(d =>
			{
				d.Controls.OfType<RadioButton>().ElementAt(3).Checked = true;
				d.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
			});
		}

		[Fact]
		public void Star_DrawsAStarInTheFillColourRoundTheChosenOrClickedCentre()
		{
			foreach (bool clicked in new[] { false, true })
			{
				Open(Plain("star.png", Color.White));
				DrawStarcntrl panel = Panel<DrawStarcntrl>("SizeButtonThirtySix");
				f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "comboBoxCenterpoint").SelectedIndex = 4);
				Colour(panel, "cbColorPickerUpperColorFill", Color.Red);
				Colour(panel, "cbColorPickerLowerColorFill", Color.Red);
				Value(panel, "slOpacity", 100);
				Value(panel, "slHoleSize", 0);
				Value(panel, "slDistanceOpacity", 0);
				if (clicked)
				{
					// A click on the sixth-size preview at (20, 15) puts the centre at (120, 90) of the image.
					Leadtools.WinForms.RasterImageViewer preview = f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer");
					f.Job(() =>
					{
						Point[] at = { new Point(20, 15) };
						preview.Transform.TransformPoints(at);
						StudioFixture.Drag(preview, at[0], at[0]);
					});
				}
				Press(panel, "buttonX1");
				f.Shot(clicked ? "star-clicked" : "star");

				f.AssertNoErrors("UpdateHistogram");
				Near(Color.Red, clicked ? At(120, 90) : At(300, 180));
				Near(clicked ? Color.White : Color.Red, At(300, 180));
				Near(Color.White, At(594, 354));
			}
		}

		[Fact]
		public void MosaicTile_LaysTilesOfTheTileColourWithJointsInTheBorderColour()
		{
			Open(Plain("mosaic.png", Color.White));
			MosaicTile panel = Panel<MosaicTile>("SizeButtonThirtySeven");
			Value(panel, "opacitySlider", 100);
			Value(panel, "widthSlider", 10);
			Value(panel, "heightSlider", 10);
			Colour(panel, "pbBorderColor", Color.Blue);
			Colour(panel, "pbTilesColor", Color.Red);
			Press(panel, "btnApply");
			f.Shot("mosaic");

			f.AssertNoErrors("UpdateHistogram");
			// Tiles of 10 in the sixth-size preview are 60 on the image, from its centre.
			Near(Color.Blue, At(300, 180));
			Near(Color.Blue, At(330, 240));
			Near(Color.Red, At(330, 210));
		}

		[Fact]
		public void Glass_ShowsEachBlockMagnifiedWithLitEdges()
		{
			Open(Quarters("glass.png"));
			GlassEffects panel = Panel<GlassEffects>("SizeButtonFourteen");
			Value(panel, "sldrWidth", 48);
			Value(panel, "sldrHeight", 40);
			Press(panel, "btnApply");
			f.Shot("glass");

			f.AssertNoErrors("UpdateHistogram");
			// The block from 288 to 336 is centred on 312: magnified, the green from 300 on fills it.
			Assert.True(At(295, 100).G > 200 && At(295, 100).R < 50);
			Near(Color.Red, At(150, 100));
			// Its left edge is lit.
			Near(Rgb(255, 102, 102), At(240, 100), 4);
		}

		[Fact]
		public void Impressionist_DabsColoursAcrossEdgesOnly()
		{
			Open(Quarters("impressionist.png"));
			Impressionist panel = Panel<Impressionist>("SizeButtonThirteen");
			Value(panel, "slidAngleA", 3);
			Value(panel, "slidAngleB", 3);
			Press(panel, "btnOk");
			f.Shot("impressionist");

			f.AssertNoErrors("UpdateHistogram");
			using (Bitmap after = Raster())
			{
				// Strokes of 18 pixels (3 in the sixth-size preview) carry green into the red left of the edge at 300.
				int dabs = Enumerable.Range(0, 180).Count(y => Enumerable.Range(285, 15).Any(x => after.GetPixel(x, y).G > 200));
				Assert.True(dabs > 20, dabs.ToString());
			}
			Near(Color.Red, At(150, 90));
		}

		[Fact]
		public void Pointillist_PaintsDotsOfTheImageColoursRingedDarker()
		{
			Open(Quarters("pointillist.png"));
			Pointillistcmd panel = Panel<Pointillistcmd>("SizeButtonFifteen");
			Value(panel, "trackBar", 4);
			Colour(panel, "cpbColor", Color.White);
			Press(panel, "ruApply");
			f.Shot("pointillist");

			f.AssertNoErrors("UpdateHistogram");
			using (Bitmap after = Raster())
			{
				List<Color> red = Enumerable.Range(20, 100).SelectMany(y => Enumerable.Range(20, 100).Select(x => after.GetPixel(x, y))).ToList();
				Assert.Contains(red, c => c.R > 120 && c.R < 135 && c.G < 5);
				Assert.Contains(red, c => c.R > 250 && c.G < 5);
				Assert.Contains(red, c => c.R > 250 && c.G > 250 && c.B > 250);
				Assert.DoesNotContain(red, c => c.R < 100 && (c.G > 100 || c.B > 100));
			}
		}

		[Fact]
		public void Polar_RollsTheImageIntoADiscWithTheFillColourOutside()
		{
			Open(Quarters("polar.png"));
			Polarcommand panel = Panel<Polarcommand>("SizeButtonEight");
			Colour(panel, "clbVpicker", Color.Magenta);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "cmbBlindType").SelectedIndex = 1);
			Press(panel, "btnApply");
			f.Shot("polar");

			f.AssertNoErrors("UpdateHistogram");
			Near(Color.Magenta, At(3, 3));
			Near(Color.Magenta, At(596, 356));
			// The top row gathers at the centre: red there, where the quarters met.
			Near(Color.Red, At(300, 180), 10);
		}

		[Fact]
		public void Shear_ShiftsColumnsOrRowsAndFillsTheOpenedCorners()
		{
			foreach (bool horizontal in new[] { false, true })
			{
				Open(Quarters("shear.png"));
				ShearImage panel = Panel<ShearImage>("SizeButtonFive");
				Colour(panel, "btnColorpicker", Color.Magenta);
				f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(panel, "chkverticle")));
				if (horizontal)
					f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(panel, "chkhorzntl")));
				Value(panel, "trkSlider", 20);
				Press(panel, "btnSubmit");
				f.Shot("shear-" + (horizontal ? "rows" : "columns"));

				f.AssertNoErrors("UpdateHistogram");
				// tan 20 degrees: the last row (column) moves 132 (219) pixels, the image grows by as much.
				Size size = f.Ui(() => new Size(Viewers.rstrOriginalViewer.Image.Width, Viewers.rstrOriginalViewer.Image.Height));
				Assert.Equal(horizontal ? new Size(732, 360) : new Size(600, 579), size);
				Near(Color.Red, At(2, 2));
				Near(Color.Magenta, horizontal ? At(2, 357) : At(597, 2));
				Near(Color.Yellow, horizontal ? At(728, 357) : At(597, 576));
			}
		}

		[Fact]
		public void Shear_AsOpened_ShiftsRowsAsItsCheckedHorizontalBoxSays()
		{
			Open(Quarters("shear-default.png"));
			ShearImage panel = Panel<ShearImage>("SizeButtonFive");
			Value(panel, "trkSlider", 20);
			Press(panel, "btnSubmit");
			f.AssertNoErrors("UpdateHistogram");
			Assert.Equal(new Size(732, 360), f.Ui(() => new Size(Viewers.rstrOriginalViewer.Image.Width, Viewers.rstrOriginalViewer.Image.Height)));
		}

		[Fact]
		public void Ocean_ReflectsTheTopHalfIntoTheBottom()
		{
			foreach (int transparent in new[] { 1, 0 })
			{
				Open(Quarters("ocean.png"));
				OceanEffect panel = Panel<OceanEffect>("ProgressButtonSix");
				f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "comboBoxEx1").SelectedIndex = transparent);
				Press(panel, "btnOk");
				f.Shot("ocean-" + transparent);

				f.AssertNoErrors("UpdateHistogram");
				Near(Color.Red, At(150, 90));
				// Index 0 lets the bottom half show through the reflection.
				Near(transparent == 0 ? Rgb(127, 0, 127) : Color.Red, At(150, 300), 3);
				Near(transparent == 0 ? Rgb(127, 255, 0) : Rgb(0, 255, 0), At(450, 300), 3);
			}
		}

		[Fact]
		public void Ocean_AppliesTheRippleThePreviewShows()
		{
			Open(Quarters("ocean-ripple.png"));
			OceanEffect panel = Panel<OceanEffect>("ProgressButtonSix");
			f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "comboBoxEx1").SelectedIndex = 1);
			Value(panel, "sldIntensity", 20);
			Value(panel, "sldAngle", 10);
			// A third down the reflection of the sixth-size preview the red-green edge lies about 6 pixels left.
			Leadtools.RasterImage preview = f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Image;
			Color left = Pixel(preview, 41, 40), right = Pixel(preview, 47, 40);
			Near(Color.Red, left);
			Near(Color.Lime, right);
			Press(panel, "btnOk");

			f.AssertNoErrors("UpdateHistogram");
			// The image shows it six times larger: the same colours at six times the place.
			Near(left, At(41 * 6, 240));
			Near(right, At(47 * 6, 240));
		}

		[Fact]
		public void FragmentOcean_AppliesTheRippleThePreviewShows()
		{
			Open(Quarters("fragment-ocean.png"));
			// The coloured pencil item's panel, set up for its ocean variant (which has no item).
			fragmentEffect panel = Panel<fragmentEffect>("SizeButtonSeven");
			Leadtools.WinForms.RasterImageViewer preview = f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer");
			f.Job(() => panel.SetControls(fragmentEffect.TypeConst.Ocean, Viewers.rstrOriginalViewer.Image, Viewers.rstrOriginalViewer, preview,
				Viewers.bmpViewerOriginal, f.Field<Aurigma.GraphicsMill.WinControls.BitmapViewer>("bitmapViewer"), f.Field<ProgressBarItem>("progressBarItem1"), f.Field<Bar>("ToolBar")));
			Value(panel, "slider2", 20);
			Value(panel, "slider1", 10);
			Color left = Pixel(preview.Image, 41, 40), right = Pixel(preview.Image, 47, 40);
			Assert.NotEqual(left.ToArgb(), right.ToArgb());
			Press(panel, "buttonX_CALCULATE");

			f.AssertNoErrors("UpdateHistogram");
			Near(left, At(41 * 6, 240));
			Near(right, At(47 * 6, 240));
		}

		[Fact]
		public void FillColor_PaintsTheSelectionInTheChosenColour()
		{
			Open(Quarters("fill.png"));
			FillColor panel = Panel<FillColor>("ProgressButtonSeven");
			Colour(panel, "colorPicker", Color.Magenta);
			Press(panel, "btnApply");
			f.Shot("fill");

			f.AssertNoErrors("UpdateHistogram");
			// With no selection drawn the panel selects (100, 100, 200, 200).
			Near(Color.Magenta, At(150, 150));
			Near(Color.Magenta, At(290, 290));
			Near(Color.Red, At(50, 50));
			Near(Color.Yellow, At(350, 310));
		}

		[Fact]
		public void AlphaBlend_MixesTheChosenImageInByTheOpacity()
		{
			string blue = Plain("blend-blue.png", Color.Blue);
			Open(Quarters("blend.png"));
			AlphaBlend panel = Panel<AlphaBlend>("alphaBlendButton");
			Press(panel, "btnOpenImage", FromFile(), StudioFixture.FileAnswer(blue));
			Value(panel, "sldrAlphaBlend", 51);
			Press(panel, "btnAlphaBlend");
			f.Shot("alphablend");

			f.AssertNoErrors("UpdateHistogram");
			// 51 / 255 is a fifth of the blue.
			Near(Rgb(204, 0, 51), At(100, 100));
			Near(Rgb(0, 204, 51), At(500, 100));
			Near(Color.Blue, At(100, 300));
		}

		[Fact]
		public void Underlay_MultipliesTheChosenImageInStretchedOrTiled()
		{
			string texture = f.MakeImage("underlay-texture.png", 2, 1, g =>
			{
				g.FillRectangle(Brushes.Red, 0, 0, 1, 1);
				g.FillRectangle(Brushes.Blue, 1, 0, 1, 1);
			});
			foreach (bool tiled in new[] { false, true })
			{
				Open(Plain("underlay.png", Color.White));
				UnderlayEffect panel = Panel<UnderlayEffect>("ProgressButtonThree");
				if (tiled)
					f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(panel, "chkbxNormal")));
				Press(panel, "btnOpenImage", FromFile(), StudioFixture.FileAnswer(texture));
				Press(panel, "btnPreview");
				f.Shot("underlay-" + (tiled ? "tiled" : "stretched"));

				f.AssertNoErrors("UpdateHistogram");
				// Behind: the two pixels stretched over the halves; over: repeated pixel by pixel.
				Near(Color.Red, At(100, 100));
				Near(tiled ? Color.Blue : Color.Red, At(101, 100));
				Near(tiled ? Color.Red : Color.Blue, At(500, 100));
			}
		}

		[Fact]
		public void AutoColorLevel_StretchesTheLevelsOverTheWholeRange()
		{
			Open(f.MakeImage("levels.png", 600, 360, g =>
			{
				g.Clear(Rgb(64, 80, 96));
				using (Brush light = new SolidBrush(Rgb(192, 176, 160)))
					g.FillRectangle(light, 300, 0, 300, 360);
			}));
			AutoColorLevel panel = Panel<AutoColorLevel>("ToolButtonSix");
			Press(panel, "btnSet");
			f.Shot("autocolorlevel");

			f.AssertNoErrors("UpdateHistogram");
			Near(Color.Black, At(100, 100));
			Near(Color.White, At(500, 100));
		}

		[Fact]
		public void BalanceColors_MixesEveryChannelFromTheChannelsBySliders()
		{
			Open(Quarters("balance.png"));
			BalanceColors panel = Panel<BalanceColors>("ToolButtonSeven");
			Value(panel, "slidRed", 10);
			Press(panel, "btnPerformOK");
			f.Shot("balancecolors");

			f.AssertNoErrors("UpdateHistogram");
			// Each channel takes all the red: red and yellow turn white, green and blue black.
			Near(Color.White, At(100, 100));
			Near(Color.Black, At(500, 100));
			Near(Color.Black, At(100, 300));
			Near(Color.White, At(500, 300));
		}

		[Fact]
		public void BalanceColors_ASliderTurnedBackToNoughtMixesNothingIn()
		{
			Open(Quarters("balance-back.png"));
			BalanceColors panel = Panel<BalanceColors>("ToolButtonSeven");
			Value(panel, "slidRed", 10);
			Value(panel, "slidGreen", 10);
			Value(panel, "slidRed", 0);
			Press(panel, "btnPerformOK");

			f.AssertNoErrors("UpdateHistogram");
			// Each channel takes all the green only: red and blue turn black, green and yellow white.
			Near(Color.Black, At(100, 100));
			Near(Color.White, At(500, 100));
			Near(Color.Black, At(100, 300));
			Near(Color.White, At(500, 300));
		}

		[Fact]
		public void MathematicalLogic_MultipliesTheChannelsByTheFactor()
		{
			Open(Plain("math.png", Rgb(60, 30, 90)));
			Mathematicallogic panel = Panel<Mathematicallogic>("ToolButtonFive");
			Value(panel, "sliderFactor", 200);
			Press(panel, "backBtn");
			f.Shot("mathematicallogic");

			f.AssertNoErrors("UpdateHistogram");
			Near(Rgb(120, 60, 180), At(300, 180));
		}

		[Fact]
		public void MotionBlur_SmearsAlongTheRowsByTheLength()
		{
			Open(Quarters("motion.png"));
			MotionBlur panel = Panel<MotionBlur>("SizeButtonTwentyNine");
			f.Job(() => StudioFixture.FieldOf<TrackBar>(panel, "strengthTrackBar").Value = 20);
			// The preview, in the raster viewer the Leadtools handlers show, is blurred already.
			Assert.True(f.Ui(() => f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Visible));
			Assert.Equal(Color.Red.ToArgb(), Pixel(f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Image, 150, 100).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), Pixel(f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Image, 295, 100).ToArgb());
			Press(panel, "applyButton");
			f.Shot("motionblur");

			f.AssertNoErrors("UpdateHistogram");
			Color edge = At(295, 100);
			Assert.True(edge.R > 100 && edge.G > 50 && edge.B < 10, edge.ToString());
			Near(Color.Red, At(300 - 25, 170));
			Near(Color.Red, At(150, 100));
		}

		[Fact]
		public void RomanMosaic_FillsEachCellWithItsMeanColour()
		{
			Open(f.MakeImage("roman.png", 600, 360, g =>
			{
				using (Brush gradient = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(600, 0), Color.Black, Color.White))
					g.FillRectangle(gradient, 0, 0, 600, 360);
			}));
			RomanMosaic panel = Panel<RomanMosaic>("SizeButtonThirtyOne");
			f.Job(() => StudioFixture.FieldOf<TrackBar>(panel, "strengthTrackBar").Value = 20);
			Press(panel, "applyButton");
			f.Shot("romanmosaic");

			f.AssertNoErrors("UpdateHistogram");
			Near(At(200, 100), At(219, 119), 1);
			Assert.True(At(220, 100).R > At(219, 100).R + 5);
		}

		[Fact]
		public void RedEyeRemove_TakesTheRedOutOfTheSelectionOnly()
		{
			Open(f.MakeImage("redeye.png", 600, 360, g =>
			{
				g.Clear(Color.Gray);
				g.FillEllipse(Brushes.Red, 100, 100, 40, 40);
				g.FillEllipse(Brushes.Red, 400, 100, 40, 40);
			}));
			RedEyeRemove panel = Panel<RedEyeRemove>("ListButtonNine");
			// The selection is drawn on the viewer.
			Assert.Same(f.Field<object>("SelectionRubberband"), f.Ui(() => Viewers.bmpViewerOriginal.Rubberband));
			f.Job(() => f.Field<Aurigma.GraphicsMill.WinControls.RectangleRubberband>("SelectionRubberband").Rectangle = new Rectangle(90, 90, 60, 60));
			Aurigma.GraphicsMill.Bitmap bitmap = Viewers.bmpViewerOriginal.Bitmap;
			Press(panel, "applyButton");
			// The studio's own bitmap changes (its undo history and change events stay with it).
			Assert.Same(bitmap, Viewers.bmpViewerOriginal.Bitmap);
			f.Shot("redeye");

			f.AssertNoErrors("UpdateHistogram");
			Assert.True(At(120, 120).R < 10, At(120, 120).ToString());
			Near(Color.Red, At(420, 120));
			Near(Color.Gray, At(300, 300));
		}

		[Fact]
		public void ImageFlip_MirrorsTheImageTheChosenWay()
		{
			foreach (int way in new[] { 0, 1 })
			{
				Open(Quarters("flip.png"));
				FlipImage panel = Panel<FlipImage>("SizeButtonEleven");
				f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "cmbo_OpertionType").SelectedIndex = way);
				// The flipped preview shows in the raster preview viewer, in place of the Graphics Mill one.
				Assert.True(f.Ui(() => f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Visible && !f.Field<Control>("bitmapViewer").Visible));
				Assert.Equal((way == 0 ? Color.Lime : Color.Blue).ToArgb(), Pixel(f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer").Image, 5, 5).ToArgb());
				Press(panel, "SqButOK");
				f.Shot("flip-" + way);

				f.AssertNoErrors("UpdateHistogram");
				// 0 is horizontal (left and right swap), 1 vertical (top and bottom swap).
				Near(way == 0 ? Color.Lime : Color.Blue, At(100, 100));
				Near(way == 0 ? Color.Blue : Color.Lime, At(500, 300));
			}
		}

		[Fact]
		public void ImageFlip_PreviewOfAChangedWayFlipsTheImageOnlyThatWay()
		{
			Open(Quarters("flip-change.png"));
			FlipImage panel = Panel<FlipImage>("SizeButtonEleven");
			Leadtools.WinForms.RasterImageViewer preview = f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer");
			// Vertical, horizontal, vertical again: whichever way was chosen before, the last preview is the image flipped vertically.
			foreach (int way in new[] { 1, 0, 1 })
				f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "cmbo_OpertionType").SelectedIndex = way);
			Assert.Equal(Color.Blue.ToArgb(), Pixel(preview.Image, 5, 5).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), Pixel(preview.Image, 95, 55).ToArgb());
		}

		[Fact]
		public void ResizeImage_SizesTheImageToTheTypedWidthAndHeight()
		{
			Open(Quarters("resize.png"));
			f.Job(() => f.Call("OnResizeImageClick", null, EventArgs.Empty));
			ResizeImage panel = f.Ui(() => f.Field<Panel>("contentPanel").Controls.OfType<ResizeImage>().Single());
			f.Job(() => StudioFixture.FieldOf<DevComponents.Editors.IntegerInput>(panel, "widthInput").Value = 300);
			f.Job(() => StudioFixture.FieldOf<DevComponents.Editors.IntegerInput>(panel, "heightInput").Value = 90);
			Press(panel, "applyButton");
			f.Shot("resize");

			f.AssertNoErrors("UpdateHistogram");
			Assert.Equal(new Size(300, 90), f.Ui(() => new Size(Viewers.rstrOriginalViewer.Image.Width, Viewers.rstrOriginalViewer.Image.Height)));
			Near(Color.Red, At(10, 10));
			Near(Color.Yellow, At(290, 80));
		}

		[Fact]
		public void ResizeImageDialog_EnterTakesTheTypedSizeEscapeCancels()
		{
			foreach (Keys key in new[] { Keys.Escape, Keys.Return })
			{
				Open(Quarters("resize-dialog.png"));
				f.Job(() => f.Click("AdjustButtonThree"), StudioFixture.Answer<ResizeImageDialog>(d =>
				{
					d.intgImgWidth.Value = 150;
					d.intgImgHeight.Value = 120;
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d.intgImgHeight, new object[] { new KeyEventArgs(key) });
				}));
				f.AssertNoErrors("UpdateHistogram");
				Assert.Equal(key == Keys.Return ? new Size(150, 120) : new Size(600, 360), f.Ui(() => new Size(Viewers.rstrOriginalViewer.Image.Width, Viewers.rstrOriginalViewer.Image.Height)));
			}
			Near(Color.Yellow, At(140, 110));
		}

		[Fact]
		public void CropImage_ToTheSelectedRegion_MakesItTheImage()
		{
			Open(Quarters("crop.png"));
			f.Job(() =>
			{
				Viewers.rstrOriginalViewer.Image.AddRectangleToRegion(null, new Rectangle(200, 150, 150, 60), Leadtools.RasterRegionCombineMode.Set);
				f.Call("CropToRegion", null, EventArgs.Empty);
			});
			CropImage panel = f.Ui(() => f.Field<Panel>("contentPanel").Controls.OfType<CropImage>().Single());
			Press(panel, "btnCrop");
			f.Shot("crop");

			f.AssertNoErrors("UpdateHistogram");
			Assert.Equal(new Size(150, 60), f.Ui(() => new Size(Viewers.rstrOriginalViewer.Image.Width, Viewers.rstrOriginalViewer.Image.Height)));
			Near(Color.Red, At(10, 10));
			Near(Color.Lime, At(140, 10));
			Near(Color.Yellow, At(140, 50));
		}

		/// <summary>An all-black picture in 8-bit grey.</summary>
		private string Grey(string name)
		{
			string path = Path.Combine(f.Work, name);
			using (Bitmap b = new Bitmap(600, 360, PixelFormat.Format8bppIndexed))
			{
				ColorPalette palette = b.Palette;
				for (int i = 0; i < 256; i++)
					palette.Entries[i] = Color.FromArgb(i, i, i);
				b.Palette = palette;
				b.Save(path, ImageFormat.Bmp);
			}
			return path;
		}

		[Fact]
		public void EffectsPane_BackFromTheImageTab_ShowsThePanelAgain()
		{
			string image = Quarters("pane.png");
			Open(image);
			f.Job(() => f.Click("rbnTabImage"));
			Assert.False(f.Ui(() => f.Field<DockContainerItem>("dockTabShapeResize").Visible));
			Open(image);
			ShearImage panel = Panel<ShearImage>("SizeButtonFive");
			Assert.True(f.Ui(() => panel.Visible));
		}

		[Fact]
		public void ColourOnlyPanels_RefuseAGreyPicture()
		{
			Open(Grey("grey.bmp"));
			Assert.True(f.Ui(() => Viewers.bmpViewerOriginal.Bitmap.IsGrayScale));
			foreach (string item in new[] { "ToolButtonSeven", "ListButtonNine" })
			{
				f.Job(() => f.Field<ButtonItem>(item).Checked = false);
				List<Form> windows = f.Job(() => f.Click(item), StudioFixture.MessageAnswer(DialogResult.OK));

				f.AssertNoErrors();
				Assert.Single(windows);
				Assert.False(f.Ui(() => f.Field<ButtonItem>(item).Checked));
				Assert.Equal(0, f.Ui(() => f.Field<Panel>("contentPanel").Controls.Count));
			}
		}

		[Fact]
		public void BlendAndUnderlay_WithNoImageChosen_LeaveThePicture()
		{
			Open(Quarters("no-blend.png"));
			AlphaBlend blend = Panel<AlphaBlend>("alphaBlendButton");
			// The new-image choice cancelled: no open is left pending.
			Press(blend, "btnOpenImage", StudioFixture.Answer<NewImage>(d => d.CancelButton.PerformClick()));
			Assert.False((bool)StudioFixture.State("AlphaBlendPending"));
			// The opacity moved: the panel asks for an image.
			List<Form> asked = f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(blend, "sldrAlphaBlend").Value = 100, StudioFixture.MessageAnswer(DialogResult.OK));
			Assert.Single(asked);
			Press(blend, "btnAlphaBlend");
			f.AssertNoErrors("UpdateHistogram");
			Near(Color.Red, At(100, 100));

			UnderlayEffect underlay = Panel<UnderlayEffect>("ProgressButtonThree");
			Press(underlay, "btnPreview");
			f.AssertNoErrors("UpdateHistogram");
			Near(Color.Red, At(100, 100));
			Near(Color.Yellow, At(500, 300));
		}
	}
}
