using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Leadtools;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>
	/// The Leadtools effect panels (first half): each opened by its ribbon item as a click does (the item's
	/// handler builds the panel in the content pane), set as a user would, applied with its button; the studio's
	/// image then changed as the effect says, and the Graphics Mill viewer kept in step with the Leadtools one.
	/// Panels that share a class share a test with a table of their variants.
	/// </summary>
	[Collection("Studio")]
	public class EffectsLeadtoolsTests
	{
		private readonly StudioFixture f;

		public EffectsLeadtoolsTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		[Fact]
		public void ToolsliderOnlyOne_GammaContrastPosterizeOilifyDryAverage()
		{
			Check("ToolButtonTwentyTwo", "btn_cancel", Bars, p => Set(p, "sldTolerance", 200), a =>
				Assert.InRange(a.GetPixel(128, 40).R, 171, 200));                                     // gamma 2: mid grey brightens
			Check("ToolButtonTwentyThree", "btn_cancel", Bars, p => Set(p, "sldTolerance", 100), a =>
			{
				Assert.True(a.GetPixel(64, 40).R < 40 && a.GetPixel(192, 40).R > 215);              // contrast doubled
			});
			Check("ToolButtonTwentyFive", "btn_cancel", Bars, p => Set(p, "sldTolerance", 2), a =>
				Assert.Equal(2, Enumerable.Range(0, 256).Select(x => a.GetPixel(x, 40).R).Distinct().Count())); // two levels
			Check("ToolButtonEleven", "btn_cancel", Bars, p => Set(p, "sldTolerance", 5), a =>
				Assert.Equal(Color.Blue.ToArgb(), a.GetPixel(160, 120).ToArgb()));                   // oil paint drops the speck
			Check("ToolButtonNineteen", "btn_cancel", Bars, p => Set(p, "sldTolerance", 10), a =>
				Assert.Equal(Color.Blue.ToArgb(), a.GetPixel(196, 120).ToArgb()));                   // dry brush: darkest round it
			Check("ListButtonFourteen", "btn_cancel", Bars, p => Set(p, "sldTolerance", 5), a =>
				Assert.InRange(a.GetPixel(160, 120).R, 1, 60));                                      // averaged speck
		}

		[Fact]
		public void ThreeSlidersTools_GlowWindPicturizeRipple()
		{
			Check("ToolButtonThirteen", "btnApply", Bars, p => { }, a =>
			{
				Assert.True(Bright(a.GetPixel(32, 120)) < 30, "flat area goes dark");
				Assert.True(a.GetPixel(64, 120).G == 255 && a.GetPixel(63, 120).R == 255, "edge glows");
			});
			Check("ToolButtonFourteen", "btnApply", Bars, p => { Set(p, "sldNumber2", 1); Set(p, "sldNumber3", 100); }, a =>
			{
				Assert.True(a.GetPixel(70, 120).R > 100, "red blown right into the green");
				Assert.True(a.GetPixel(60, 120).G < 20, "upwind of the edge stays red");
			});
			Check("ToolButtonFifteen", "btnApply", Bars, p => { }, a =>
			{
				Color[] cell = Block(a, 6, 86, 48, 48).ToArray();
				Assert.True(cell.Distinct().Count() > 4, "the flat red bar is rebuilt from small pictures");
				Assert.True(cell.Average(c => c.R) > 2 * cell.Average(c => c.G), "tinted to the cell's colour");
			});
			// Ripple has no ribbon item: its handler opens it.
			Check(() => f.Click("SizeButtonForty"), "btnApply", Grid, p => Set(p, "sldNumber1", 8), a => AlongRadius(a, new Point(128, 80)), "ApplyRippleEffect");
		}

		[Fact]
		public void SwapColors_SwapEqualizeHalftone()
		{
			Check("ToolButtonTwentySix", "btnApply", Bars, p => Set(p, "cboSwapColorType", 1, "SelectedIndex"), a =>
			{
				Assert.Equal(Color.Blue.ToArgb(), a.GetPixel(32, 120).ToArgb());                    // red and blue exchanged
				Assert.Equal(Color.Red.ToArgb(), a.GetPixel(160, 110).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), a.GetPixel(96, 120).ToArgb());
			});
			Check("ToolButtonTwentySeven", "btnApply", Bars, p => { }, a =>
			{
				Assert.All(Block(a, 0, 0, 256, 160), c => Assert.True(c.R == c.G && c.G == c.B));   // to grey, spread
				Assert.True(a.GetPixel(2, 40).R < 20 && a.GetPixel(253, 40).R > 235);
			});
			Check("ToolButtonTwenty", "btnApply", Bars, p => { }, a =>
			{
				List<Color> all = Block(a, 0, 0, 256, 160).ToList();
				Assert.True(all.Count(c => c.ToArgb() == Color.Black.ToArgb() || c.ToArgb() == Color.White.ToArgb()) > all.Count * 9 / 10, "black dots on white");
				Assert.Contains(all, c => c.ToArgb() == Color.Black.ToArgb());
			});
		}

		[Fact]
		public void SwapColors_FirstEntry_SwapsGreenAndBlue()
		{
			Check("ToolButtonTwentySix", "btnApply", Bars, p => Set(p, "cboSwapColorType", 0, "SelectedIndex"), a =>
			{
				Assert.Equal(Color.Blue.ToArgb(), a.GetPixel(96, 120).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), a.GetPixel(160, 110).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), a.GetPixel(32, 120).ToArgb());
			});
		}

		[Fact]
		public void ZoomBlur_RadialBlurZoomBlurZoomWaveRadialWave()
		{
			// Centre picked in the position list; below the centre a spin crosses the green/blue edge, a zoom runs along it.
			Check("SizeButtonSix", "cb_apply", Bars, p => Set(p, "cmb_corner", 4, "SelectedIndex"), a =>
				Assert.True(a.GetPixel(125, 155).B > 20, "spun across the edge"));
			Check("SizeButtonNine", "cb_apply", Bars, p => { Set(p, "cmb_corner", 4, "SelectedIndex"); Set(p, "sldr_Adjust", 5); }, a =>
			{
				Assert.True(a.GetPixel(125, 155).B < 10, "along the radius the edge stays");
				Assert.True(a.GetPixel(60, 150).G > 20, "zoomed across the red/green edge");
			});
			Check("SizeButtonTwentyTwo", "cb_apply", Grid, p => { Set(p, "cmb_corner", 4, "SelectedIndex"); Set(p, "sldr_Adjust", 2); }, a => AlongRadius(a, new Point(128, 80)));
			Check("SizeButtonThirtyFour", "cb_apply", Grid, p => { Set(p, "cmb_corner", 4, "SelectedIndex"); Set(p, "sldr_Adjust", 30); Set(p, "slider1", 40); }, a => AlongRadius(a, new Point(128, 80)));
		}

		[Fact]
		public void Bend_BendAndPunch_RoundTheChosenOrClickedCentre()
		{
			// In the circle round the centre a bulge shows what lay nearer the centre, a punch what lay farther out.
			Check("SizeButtonTen", "buttonX1", Grid, p => { Set(p, "comboBoxEx1", 4, "SelectedIndex"); Set(p, "slider1", 100); }, a =>
			{
				Assert.InRange(a.GetPixel(168, 80).R, 129, 150);
				Assert.Equal(Color.FromArgb(2, 2, 0).ToArgb(), a.GetPixel(2, 2).ToArgb());
			});
			Check("SizeButtonSixteen", "buttonX1", Grid, p => { Set(p, "comboBoxEx1", 4, "SelectedIndex"); Set(p, "slider1", 100); }, a =>
			{
				Assert.InRange(a.GetPixel(168, 80).R, 180, 200);
				AlongRadius(a, new Point(128, 80));
			});
			// A click on the sixth-size preview at (16, 14) puts the centre at (96, 84) of the image.
			Check("SizeButtonTen", "buttonX1", Grid, p => { Set(p, "slider1", 30); ClickPreview(16, 14); }, a => AlongRadius(a, new Point(96, 84)));
		}

		[Fact]
		public void DiceEffect_DiceAndPuzzle()
		{
			Check("SizeButtonSeventeen", "btnApply", Bars, p => { }, a =>
			{
				Color[] red = Block(a, 0, 80, 64, 80).ToArray();
				Assert.Contains(red, c => c.R == 255 && c.G > 60);                                   // lit tile edges
				Assert.Contains(red, c => c.R < 200 && c.G < 20);                                    // shaded ones
			});
			Check("SizeButtonEighteen", "btnApply", Bars, p => { Set(p, "sliderWidth", 16); Set(p, "sliderHeight", 16); }, a =>
				Assert.True(Block(a, 0, 80, 64, 80).Count(c => c.G > 128 || c.B > 128) > 64 * 80 / 5, "pieces from elsewhere in the red bar"));
		}

		[Fact]
		public void ColouredPencilEdgeDetectorTintBricks_EachApplies()
		{
			// fragmentEffect (coloured pencil): paper-light colours, pencil strokes along the edges.
			Check("SizeButtonSeven", "buttonX_CALCULATE", Bars, p => { }, a =>
			{
				Color inside = a.GetPixel(32, 120);
				Assert.True(inside.R > 200 && inside.G > 40, "lightened toward white");
				Assert.True(Bright(a.GetPixel(64, 120)) < Bright(inside), "stroke on the edge");
			});
			// AddNoisecs (edge detector), "Sobel vertical" picked from the list: flat areas and level edges black, upright edges white.
			Check("SizeButtonTwentyOne", "btnApply", Bars, p => Set(p, "cboColor", 20, "SelectedIndex"), a =>
			{
				Assert.Equal(Color.Black.ToArgb(), a.GetPixel(32, 120).ToArgb());
				Assert.Equal(Color.Black.ToArgb(), a.GetPixel(32, 80).ToArgb());
				Assert.Equal(Color.White.ToArgb(), a.GetPixel(64, 120).ToArgb());
			});
			// AdjustTint: hue A (red, 0) turned to hue B (green, 120 degrees).
			Check("ToolButtonFour", "buttonXApply", Bars, p => { Set(p, "sliderTransform", 0); Set(p, "sliderShear", 12000); }, a =>
			{
				Color red = a.GetPixel(32, 120);
				Assert.True(red.G > 200 && red.R < 40, "red turned green");
			});
			// BriskTexturee: bricks with white mortar joints over the image.
			Check("SizeButtonThirtyFive", "btnApply", Bars, p => Set(p, "sldrBrickSpace", 3), a =>
			{
				Color[] red = Block(a, 0, 80, 64, 80).ToArray();
				Assert.True(red.Count(c => c.G > 200 && c.B > 200) > 200, "white mortar");
				Color[] bricks = red.Where(c => c.G < 200).ToArray();
				Assert.True(bricks.Average(c => c.R) > bricks.Average(c => c.G) + 60, "red bricks");
			});
		}

		[Fact]
		public void EdgeDetector_AppliesTheThresholdOfThePreview()
		{
			// A step of 20 greys gives Sobel 80, under the threshold of 100: no edge, as in the preview.
			Check(() => { f.Field<ButtonItem>("SizeButtonTwentyOne").Checked = false; f.Click("SizeButtonTwentyOne"); }, "btnApply", () =>
			{
				Bitmap b = new Bitmap(256, 160, PixelFormat.Format24bppRgb);
				using (Graphics g = Graphics.FromImage(b))
				using (Brush light = new SolidBrush(Color.FromArgb(120, 120, 120)))
				{
					g.Clear(Color.FromArgb(100, 100, 100));
					g.FillRectangle(light, 128, 0, 128, 160);
				}
				return b;
			}, p => { Set(p, "cboColor", 20, "SelectedIndex"); Set(p, "sliExposure", 100); },
				a => Assert.Equal(Color.Black.ToArgb(), a.GetPixel(128, 80).ToArgb()), "edgedetector-threshold");
		}

		[Fact]
		public void CloudsDiffuseGlowLightLensFlare_EachApplies()
		{
			Check("SizeButtonTwentyFour", "Apply", Bars, p => { }, a =>
				Assert.True(Block(a, 0, 80, 64, 80).Select(c => c.ToArgb()).Distinct().Count() > 50, "clouds over the flat bar"));
			Check("SizeButtonTwentyEight", "btnApply", Bars, p => { }, a =>
				Assert.True(Bright(a.GetPixel(32, 120)) > Bright(Color.Red) + 20, "the brights glow"));
			// FourSliderOnly (functional light): vertical bands across, none down a column.
			Check("SizeButtonThirtyTwo", "ApplyButtonX", Bars, p => Set(p, "ssFrequency", 4), a =>
			{
				int[] row = Enumerable.Range(64, 64).Select(x => (int)a.GetPixel(x, 120).G).ToArray();
				Assert.True(row.Max() - row.Min() > 40, "light bands");
				Assert.All(Enumerable.Range(82, 70), y => Assert.Equal(a.GetPixel(100, 120), a.GetPixel(100, y)));
			});
			Check("SizeButtonTwenty", "btnApply", Bars, p => { Set(p, "cmbBackGround", 4, "SelectedIndex"); Set(p, "btnColor", Color.White, "SelectedColor"); }, a =>
			{
				Assert.True(Bright(a.GetPixel(130, 84)) > Bright(Color.Blue) + 60, "flare at the centre");
				Assert.Equal(Color.Red.ToArgb(), a.GetPixel(2, 157).ToArgb());
			});
		}

		[Fact]
		public void PixelatePlanePlasmaRing_EachApplies()
		{
			Check("SizeButtonTwentySix", "btnApplyEffect", Bars, p => { Set(p, "intSlideHighlightChange", 16); Set(p, "intSlideShadowChange", 16); }, a =>
			{
				Assert.Equal(16, Enumerable.Range(0, 256).Select(x => a.GetPixel(x, 40).R).Distinct().Count()); // 16-pixel blocks
				Assert.Single(Block(a, 32, 32, 16, 16).Distinct());                                  // each of one colour
			});
			Check("SizeButtonThirty", "direction1button", Bars, p => Set(p, "t1color", Color.Magenta, "SelectedColor"), a =>
			{
				Assert.Equal(Color.Magenta.ToArgb(), a.GetPixel(128, 2).ToArgb());                  // above the horizon
				Assert.Contains(Block(a, 0, 150, 256, 10), c => c.R > 100 && c.G < 30 && c.B < 30); // the plane below
			});
			Check("SizeButtonNineteen", "cmdApply", Bars, p => { }, a =>
				Assert.True(Block(a, 0, 80, 64, 80).Select(c => c.ToArgb()).Distinct().Count() > 50, "plasma over the flat bar"));
			Check("SizeButtonTwentySeven", "btnRapply", Grid, p => Set(p, "sliderRadius", 10), a => RoundCentre(a, new Point(128, 80)));
		}

		[Fact]
		public void VignetteZigZagAgingBalls_EachApplies()
		{
			Check("SizeButtonTwentyThree", "btnApply", Bars, p => { Set(p, "sliderHorizontal", 20); Set(p, "sliderVertical", 10); }, a =>
			{
				Assert.Equal(Color.Black.ToArgb(), a.GetPixel(2, 157).ToArgb());                    // outside the ellipse
				Assert.Equal(Color.Lime.ToArgb(), a.GetPixel(120, 85).ToArgb());                     // inside it
			});
			Check("SizeButtonTwentyFive", "btnApply", Grid, p => { Set(p, "cboPosition", 4, "SelectedIndex"); Set(p, "cboFlags", 4, "SelectedIndex"); }, a => RoundCentre(a, new Point(128, 80)));
			Check("SizeButtonThirtyNine", "buttonX1", Bars, p => { }, a =>
				Assert.Contains(Block(a, 0, 80, 256, 80), c => Bright(c) < 20 || Bright(c) > 240));  // pits, dust, scratches
			Check("SizeButtonThirtyEight", "btnApply", Bars, p => { }, a =>
				Assert.True(Block(a, 0, 80, 64, 80).Select(c => c.ToArgb()).Distinct().Count() > 50, "balls over the flat bar"));
		}

		[Fact]
		public void Refusals_NoImageOpen_OrTintOnAGreyPicture_AskAndOpenNoPanel()
		{
			f.Job(() =>
			{
				Viewers.rstrOriginalViewer.Image = null;
				f.Field<Panel>("contentPanel").Controls.Clear();
			});
			Refused("SizeButtonTen");
			// AdjustTint works on colours only.
			Bitmap grey = new Bitmap(256, 160, PixelFormat.Format8bppIndexed);
			ColorPalette palette = grey.Palette;
			for (int i = 0; i < 256; i++)
				palette.Entries[i] = Color.FromArgb(i, i, i);
			grey.Palette = palette;
			Open(grey, ImageFormat.Bmp);
			Assert.True(f.Ui(() => Viewers.bmpViewerOriginal.Bitmap.IsGrayScale));
			Refused("ToolButtonFour");
			Assert.False(f.Ui(() => f.Field<ButtonItem>("ToolButtonFour").Checked));
		}

		private void Refused(string item)
		{
			List<string> asked = new List<string>();
			f.Job(() =>
			{
				f.Field<ButtonItem>(item).Checked = false;
				f.Click(item);
			}, StudioFixture.MessageAnswer(DialogResult.OK, asked));
			f.AssertNoErrors();
			Assert.Single(asked);
			Assert.Empty(f.Ui(() => f.Field<Panel>("contentPanel").Controls.Cast<Control>().ToList()));
		}

		// ---- helpers ----

		/// <summary>Opens a new picture, clicks the ribbon item, sets the panel, applies; then checks the studio's image.</summary>
		private void Check(string item, string apply, Func<Bitmap> picture, Action<UserControl> set, Action<Bitmap> check)
		{
			Check(() =>
			{
				f.Field<ButtonItem>(item).Checked = false;
				f.Click(item);
			}, apply, picture, set, check, item);
		}

		private void Check(Action open, string apply, Func<Bitmap> picture, Action<UserControl> set, Action<Bitmap> check, string name)
		{
			Open(picture());
			f.Job(open);
			OpenedCleanly();
			UserControl panel = f.Ui(() => f.Field<Panel>("contentPanel").Controls.OfType<UserControl>().Single());
			f.Job(() => set(panel));
			f.Job(() => StudioFixture.Click(Member(panel, apply)));
			// The histogram's channel names are hidden strings (empty): no channel matches, its histogram stays unset.
			f.AssertNoErrors("UpdateHistogram");
			f.Shot("lt-" + name);
			check(InStep());
		}

		/// <summary>
		/// The ribbon items carry no Tag (their descriptions are hidden texts), so a handler's last step,
		/// LoadSettingsFor(Tag.ToString()), throws in the handler after the panel is shown; the handler logs it.
		/// Nothing else may fail.
		/// </summary>
		private void OpenedCleanly()
		{
			Assert.All(f.Errors, e => Assert.Matches(@"^System\.NullReferenceException[^\n]*\n\s*at TelraTor\.PowerStudio\.\w+ \(System\.Object \w+, System\.EventArgs e\)[^\n]*\s*$", e));
		}

		/// <summary>Sets a control of the panel as a user would (a slider's Value, a list's SelectedIndex, a colour).</summary>
		private static void Set(UserControl panel, string control, object value, string property = "Value")
		{
			object c = Member(panel, control);
			c.GetType().GetProperty(property).SetValue(c, value, null);
		}

		/// <summary>Clicks the preview viewer at a point of its image (call it on the UI thread).</summary>
		private void ClickPreview(int x, int y)
		{
			Leadtools.WinForms.RasterImageViewer preview = f.Field<Leadtools.WinForms.RasterImageViewer>("rasterViewer");
			Point[] at = { new Point(x, y) };
			preview.Transform.TransformPoints(at);
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(preview, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at[0].X, at[0].Y, 0) });
		}

		private static object Member(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>Opens the picture in the studio as its Open command does.</summary>
		private void Open(Bitmap picture, ImageFormat format = null)
		{
			string path = Path.Combine(f.Work, "lt-" + Guid.NewGuid().ToString("N") + (format == null ? ".png" : ".bmp"));
			using (picture)
				picture.Save(path, format ?? ImageFormat.Png);
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(path);
			Assert.Equal(path, PowerStudio.sBackImageFile);
		}

		/// <summary>The Leadtools viewer's image, after checking it kept its size and the Graphics Mill viewer shows the same.</summary>
		private Bitmap InStep()
		{
			return f.Ui(() =>
			{
				RasterImage image = Viewers.rstrOriginalViewer.Image;
				Bitmap lead = new Bitmap((Bitmap)typeof(RasterImage).GetProperty("Bitmap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(image, null));
				using (Bitmap mill = (Bitmap)Viewers.bmpViewerOriginal.Bitmap)
				{
					Assert.Equal(new Size(256, 160), lead.Size);
					Assert.Equal(lead.Size, mill.Size);
					for (int y = 3; y < lead.Height; y += 17)
						for (int x = 3; x < lead.Width; x += 17)
							Assert.Equal(lead.GetPixel(x, y).ToArgb(), mill.GetPixel(x, y).ToArgb());
				}
				return lead;
			});
		}

		/// <summary>A grey ramp (grey = x) above, red, green, blue and yellow bars below, a white speck in the blue one.</summary>
		private static Bitmap Bars()
		{
			Bitmap b = new Bitmap(256, 160, PixelFormat.Format24bppRgb);
			for (int x = 0; x < 256; x++)
				for (int y = 0; y < 80; y++)
					b.SetPixel(x, y, Color.FromArgb(x, x, x));
			Color[] bars = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
			for (int x = 0; x < 256; x++)
				for (int y = 80; y < 160; y++)
					b.SetPixel(x, y, bars[x / 64]);
			b.SetPixel(160, 120, Color.White);
			return b;
		}

		/// <summary>Each pixel tells where it is: red = x, green = y.</summary>
		private static Bitmap Grid()
		{
			Bitmap b = new Bitmap(256, 160, PixelFormat.Format24bppRgb);
			for (int x = 0; x < 256; x++)
				for (int y = 0; y < 160; y++)
					b.SetPixel(x, y, Color.FromArgb(x, y, 0));
			return b;
		}

		private static IEnumerable<Color> Block(Bitmap b, int left, int top, int width, int height)
		{
			for (int y = top; y < top + height; y++)
				for (int x = left; x < left + width; x++)
					yield return b.GetPixel(x, y);
		}

		private static int Bright(Color c)
		{
			return (c.R + c.G + c.B) / 3;
		}

		/// <summary>On a Grid picture, the pixels near the centre that moved came from the line through the centre they lie on.</summary>
		private static void AlongRadius(Bitmap a, Point centre)
		{
			Moved(a, centre, (dx, dy, sx, sy) => Math.Abs(dx * sy - dy * sx) / (Math.Sqrt(dx * dx + dy * dy) * Math.Sqrt(sx * sx + sy * sy)) < 0.15);
		}

		/// <summary>On a Grid picture, the pixels near the centre that moved came from as far from the centre.</summary>
		private static void RoundCentre(Bitmap a, Point centre)
		{
			Moved(a, centre, (dx, dy, sx, sy) => Math.Abs(Math.Sqrt(dx * dx + dy * dy) - Math.Sqrt(sx * sx + sy * sy)) < 3);
		}

		private static void Moved(Bitmap a, Point centre, Func<double, double, double, double, bool> rule)
		{
			int moved = 0, kept = 0;
			for (int y = centre.Y - 60; y <= centre.Y + 60; y += 3)
				for (int x = centre.X - 60; x <= centre.X + 60; x += 3)
				{
					double dx = x - centre.X, dy = y - centre.Y;
					Color c = a.GetPixel(x, y);
					double sx = c.R - centre.X, sy = c.G - centre.Y;
					if (Math.Sqrt(dx * dx + dy * dy) < 8 || Math.Sqrt(sx * sx + sy * sy) < 4 || Math.Abs(sx - dx) + Math.Abs(sy - dy) < 3 || c.R + c.G == 0)
						continue;
					moved++;
					if (rule(dx, dy, sx, sy))
						kept++;
				}
			Assert.True(moved > 100, "moved " + moved);
			Assert.True(kept > moved * 9 / 10, kept + " of " + moved);
		}
	}
}
