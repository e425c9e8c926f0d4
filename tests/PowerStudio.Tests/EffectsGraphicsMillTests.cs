using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>
	/// The Graphics Mill effect panels, each opened by its ribbon item as PowerStudio opens it (a preview on a
	/// copy), set as a user would, applied to the viewer's image; the Leadtools viewer then shows the same image.
	/// </summary>
	[Collection("Studio")]
	public class EffectsGraphicsMillTests
	{
		// The test picture: left half A, right half B (edge between x 119 and 120), a white 4x4 spot at (40, 40)
		// and a band C across rows 130 to 139.
		private const int W = 240, H = 180;
		private static readonly Color A = Color.FromArgb(200, 100, 60), B = Color.FromArgb(40, 90, 170), C = Color.FromArgb(230, 220, 80);

		private readonly StudioFixture f;

		public EffectsGraphicsMillTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		/// <summary>Opens the test picture in the slide designer, as File/Open does.</summary>
		private void Open()
		{
			string path = f.MakeImage("gm-effect.png", W, H, g =>
			{
				g.Clear(A);
				using (SolidBrush right = new SolidBrush(B))
					g.FillRectangle(right, W / 2, 0, W / 2, H);
				using (SolidBrush band = new SolidBrush(C))
					g.FillRectangle(band, 0, 130, W, 10);
				g.FillRectangle(Brushes.White, 40, 40, 4, 4);
			});
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(path);
			Assert.Equal(W, Viewers.bmpViewerOriginal.Bitmap.Width);
		}

		/// <summary>Runs a job and keeps the errors it logged (StudioFixture.Errors holds those of the last job only).</summary>
		private readonly List<string> errors = new List<string>();

		private void Job(Action action, params Func<Form, bool>[] answers)
		{
			f.Job(action, answers);
			errors.AddRange(f.Errors);
		}

		/// <summary>Clicks the ribbon item (unchecked first, so it opens its panel again) and gives back the panel shown.</summary>
		private T OpenPanel<T>(string item, params Func<Form, bool>[] answers) where T : UserControl
		{
			Job(() =>
			{
				f.Field<DevComponents.DotNetBar.ButtonItem>(item).Checked = false;
				f.Click(item);
			}, answers);
			return (T)f.Field<Panel>("contentPanel").Controls.Cast<Control>().Single();
		}

		/// <summary>Sets a property of one of the panel's controls on the UI thread, as the user's move of it does.</summary>
		private void Set(object panel, string control, string property, object value)
		{
			Job(() =>
			{
				object c = StudioFixture.FieldOf<object>(panel, control);
				for (Type t = c.GetType(); ; t = t.BaseType)
				{
					PropertyInfo p = t.GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
					if (p != null)
					{
						p.SetValue(c, value, null);
						return;
					}
				}
			});
		}

		private void Press(object panel, string button, params Func<Form, bool>[] answers)
		{
			Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(panel, button)), answers);
		}

		/// <summary>Raises a mouse event of one of the panel's controls, as the mouse does.</summary>
		private void Mouse(object panel, string control, string e, int x, int y)
		{
			Job(() => typeof(Control).GetMethod(e, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(StudioFixture.FieldOf<object>(panel, control), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
		}

		/// <summary>The viewer's picture (Graphics Mill) as a System.Drawing bitmap, after the job's shot.</summary>
		private Bitmap Applied(string shot)
		{
			f.Shot("gm-" + shot);
			return f.Ui(() => (Bitmap)Viewers.bmpViewerOriginal.Bitmap);
		}

		/// <summary>The Leadtools viewer's picture shows the Graphics Mill viewer's picture, pixel for pixel.</summary>
		private void AssertInStep(Bitmap shown)
		{
			Bitmap raster = (Bitmap)StudioFixture.FieldOf<object>(Viewers.rstrOriginalViewer.Image, "bitmap");
			Assert.Equal(shown.Size, raster.Size);
			for (int y = 0; y < shown.Height; y += 7)
				for (int x = 0; x < shown.Width; x += 7)
					Assert.True(Near(shown.GetPixel(x, y), raster.GetPixel(x, y), 1), "in step at " + x + "," + y + ": " + shown.GetPixel(x, y) + " " + raster.GetPixel(x, y));
		}

		/// <summary>No errors were logged but the handlers' own of their settings lookup (no effect item has a Tag),
		/// the histogram's (its channel names are hidden strings, so it finds no channel) and the quick access
		/// toolbar's on a tab change (its settings file and keys are hidden strings).</summary>
		private void AssertNoErrors(params string[] handlers)
		{
			List<string> left = errors.Where(e => !e.Contains("UpdateHistogram") && !e.Contains("LoadQuickToolbarFromSettings")
				&& !(e.StartsWith("System.NullReferenceException") && handlers.Any(h => e.Split('\n').Skip(1).First().Contains("PowerStudio." + h + " ")))).ToList();
			errors.Clear();
			Assert.True(left.Count == 0, string.Join(Environment.NewLine + Environment.NewLine, left));
		}

		private static bool Near(Color x, Color y, int tolerance)
		{
			return Math.Abs(x.R - y.R) <= tolerance && Math.Abs(x.G - y.G) <= tolerance && Math.Abs(x.B - y.B) <= tolerance && Math.Abs(x.A - y.A) <= tolerance;
		}

		private static void AssertColor(Color expected, Color actual, int tolerance, string what)
		{
			Assert.True(Near(expected, actual, tolerance), what + ": expected " + expected + ", got " + actual);
		}

		private static Color Rgb(int r, int g, int b)
		{
			return Color.FromArgb(r, g, b);
		}

		/// <summary>How far the hue turned, in degrees from -180 to 180.</summary>
		private static float HueTurn(Color from, Color to)
		{
			return ((to.GetHue() - from.GetHue()) % 360 + 540) % 360 - 180;
		}

		public static IEnumerable<object[]> OneSliderVariants()
		{
			yield return new object[] { "ToolButtonNine", "OnHueEffectToggled", OneSlider.TypeConstant.Hue, 50 };
			yield return new object[] { "ToolButtonTen", "OnIntensityEffectToggled", OneSlider.TypeConstant.Intensity, 40 };
			yield return new object[] { "ToolButtonEight", "OnContrastEffectToggled", OneSlider.TypeConstant.Contrast, 50 };
			yield return new object[] { "ToolButtonTwentyOne", "OnSaturationEffectToggled", OneSlider.TypeConstant.Saturaion, 60 };
			yield return new object[] { "ToolButtonSixteen", "OnAddNoiseClick", OneSlider.TypeConstant.AddNoise, 40 };
			yield return new object[] { "ToolButtonSeventeen", "OnSharpenClicked", OneSlider.TypeConstant.Sharpen, 80 };
			yield return new object[] { "ImageButtonSeven", "ApplyMinimumFilter", OneSlider.TypeConstant.MinimumFilter, 12 };
			yield return new object[] { "ImageButtonEight", "ApplyMedianFilter", OneSlider.TypeConstant.MedianFilter, 12 };
			yield return new object[] { "ImageButtonNine", "ApplyMaximumFilter", OneSlider.TypeConstant.MaximumFilter, 12 };
			yield return new object[] { "ImageButtonTwentyFive", "TransparencyEffectItem_Click", OneSlider.TypeConstant.Transparency, 50 };
		}

		[Theory]
		[MemberData(nameof(OneSliderVariants))]
		public void OneSlider_MovedAndApplied_ChangesTheViewersPictureAsItsEffectSays(string item, string handler, OneSlider.TypeConstant type, int value)
		{
			Open();
			OneSlider panel = OpenPanel<OneSlider>(item);
			Assert.Equal(type, panel._type);
			Set(panel, "sldValueSetting", "Value", value);
			Press(panel, "btnResetDefault");
			using (Bitmap shown = Applied("oneslider-" + type))
			{
				Color a = shown.GetPixel(60, 100), b = shown.GetPixel(180, 100);
				switch (type)
				{
					case OneSlider.TypeConstant.Hue:
						// Half a turn per slider end: 50 turns the hue by a quarter circle, lightness kept.
						Assert.InRange(HueTurn(A, a), 87, 93);
						Assert.InRange(a.GetBrightness(), A.GetBrightness() - 0.01, A.GetBrightness() + 0.01);
						break;
					case OneSlider.TypeConstant.Intensity:
						Assert.InRange(a.GetBrightness(), 0.69, 0.72);
						Assert.InRange(HueTurn(A, a), -2, 2);
						break;
					case OneSlider.TypeConstant.Contrast:
						AssertColor(Rgb(255, 66, 0), a, 1, "contrast spreads the levels from the middle");
						break;
					case OneSlider.TypeConstant.Saturaion:
						Assert.InRange(a.GetSaturation(), A.GetSaturation() * 1.6 - 0.03, A.GetSaturation() * 1.6 + 0.03);
						Assert.InRange(HueTurn(A, a), -2, 2);
						break;
					case OneSlider.TypeConstant.AddNoise:
						// Monochrome noise: every channel of a pixel moves by the same amount.
						HashSet<int> colours = new HashSet<int>();
						for (int y = 90; y < 110; y++)
							for (int x = 50; x < 70; x++)
							{
								Color c = shown.GetPixel(x, y);
								colours.Add(c.ToArgb());
								if (c.R < 255 && c.B > 0)
									Assert.True(Math.Abs((c.R - A.R) - (c.G - A.G)) <= 1 && Math.Abs((c.G - A.G) - (c.B - A.B)) <= 1, "monochrome noise " + c);
							}
						Assert.True(colours.Count > 30, colours.Count + " colours");
						break;
					case OneSlider.TypeConstant.Sharpen:
						AssertColor(A, a, 0, "flat area kept");
						Assert.True(shown.GetPixel(119, 100).R > A.R && shown.GetPixel(120, 100).R < B.R, "the edge overshoots");
						break;
					case OneSlider.TypeConstant.MinimumFilter:
						AssertColor(Rgb(40, 90, 60), shown.GetPixel(112, 100), 0, "the darker level of each channel spreads");
						AssertColor(A, shown.GetPixel(41, 41), 0, "the white spot goes");
						break;
					case OneSlider.TypeConstant.MedianFilter:
						AssertColor(A, shown.GetPixel(41, 41), 0, "the white spot goes");
						AssertColor(A, shown.GetPixel(112, 100), 0, "a straight edge stays");
						break;
					case OneSlider.TypeConstant.MaximumFilter:
						AssertColor(Rgb(200, 100, 170), shown.GetPixel(128, 100), 0, "the lighter level of each channel spreads");
						AssertColor(Color.White, shown.GetPixel(52, 41), 0, "the white spot grows");
						break;
					case OneSlider.TypeConstant.Transparency:
						Assert.InRange(a.A, 126, 129);
						AssertColor(A, Color.FromArgb(255, a), 1, "colour kept");
						break;
				}
				AssertInStep(shown);
			}
			AssertNoErrors(handler);
		}

		[Theory]
		[InlineData("ToolButtonEighteen", "OnEmbossClicked", ThreeSliders.TypeConstants.Emboss)]
		[InlineData("ListButtonTwelve", "ApplyUnsharpMaskEffect", ThreeSliders.TypeConstants.UnsharpMask)]
		public void ThreeSliders_MovedAndApplied_EmbossesOrSharpensTheEdge(string item, string handler, ThreeSliders.TypeConstants type)
		{
			Open();
			ThreeSliders panel = OpenPanel<ThreeSliders>(item);
			Assert.Equal(type, panel._type);
			bool emboss = type == ThreeSliders.TypeConstants.Emboss;
			Set(panel, "sliderSlider1", "Value", emboss ? 180 : 200);
			Set(panel, "sliderSlider2", "Value", 12);
			Set(panel, "sliderSlider3", "Value", emboss ? 50 : 10);
			Press(panel, "buttonResetSlider");
			using (Bitmap shown = Applied("threesliders-" + type))
			{
				if (emboss)
				{
					// Light from the left: flat areas turn mid grey, the edge shows as a relief by the luminance step.
					AssertColor(Rgb(128, 128, 128), shown.GetPixel(60, 100), 1, "flat area");
					Color edge = shown.GetPixel(114, 100);
					Assert.True(edge.R == edge.G && edge.G == edge.B && edge.R < 100, "relief " + edge);
				}
				else
				{
					AssertColor(A, shown.GetPixel(60, 100), 0, "flat area kept");
					Assert.True(shown.GetPixel(117, 100).R > A.R && shown.GetPixel(122, 100).R < B.R, "the edge overshoots");
				}
				AssertInStep(shown);
			}
			AssertNoErrors(handler);
		}

		[Theory]
		[InlineData("ToolButtonTwentyNine", "OnInvertClicked", ColorInvert.TypeConstants.InvertColor)]
		[InlineData("ToolButtonTwentyFour", "OnSolarizeClick", ColorInvert.TypeConstants.Solarize)]
		[InlineData("SizeButtonTwelve", "OnInvertClick", ColorInvert.TypeConstants.GrayScale)]
		public void ColorInvert_Applied_InvertsSolarizesOrGreys(string item, string handler, ColorInvert.TypeConstants type)
		{
			Open();
			ColorInvert panel = OpenPanel<ColorInvert>(item);
			Press(panel, "btnApply");
			using (Bitmap shown = Applied("colorinvert-" + type))
			{
				Color a = shown.GetPixel(60, 100), b = shown.GetPixel(180, 100);
				if (type == ColorInvert.TypeConstants.InvertColor)
				{
					AssertColor(Rgb(255 - A.R, 255 - A.G, 255 - A.B), a, 0, "inverted");
					AssertColor(Rgb(255 - B.R, 255 - B.G, 255 - B.B), b, 0, "inverted");
				}
				else if (type == ColorInvert.TypeConstants.Solarize)
				{
					AssertColor(Rgb(255 - A.R, A.G, A.B), a, 0, "levels above the middle inverted");
					AssertColor(Rgb(B.R, B.G, 255 - B.B), b, 0, "levels above the middle inverted");
				}
				else
				{
					Assert.True(f.Ui(() => Viewers.bmpViewerOriginal.Bitmap.IsGrayScale));
					Assert.True(a.R == a.G && a.G == a.B && b.R == b.G && b.G == b.B && a.R > b.R, a + " " + b);
				}
				AssertInStep(shown);
			}
			AssertNoErrors(handler);
		}

		[Fact]
		public void Swirl_AroundTheCentre_TurnsThePictureMoreWithDistance()
		{
			Open();
			SwirlEffect panel = OpenPanel<SwirlEffect>("ToolButtonTwelve");
			Set(panel, "_Position", "SelectedIndex", 4);
			Set(panel, "_Intensity", "Value", 3.0);
			Press(panel, "_Apply");
			using (Bitmap shown = Applied("swirl"))
			{
				AssertColor(B, shown.GetPixel(60, 90), 2, "60 pixels left of the centre, turned round from the right half");
				AssertColor(Color.Black, shown.GetPixel(0, 0), 0, "the corner turned in from outside: background");
				AssertInStep(shown);
			}
			AssertNoErrors("OnSwirlClick");
		}

		[Fact]
		public void Blur_Applied_SmoothsTheEdge()
		{
			Open();
			BlurEffect panel = OpenPanel<BlurEffect>("ListButtonSixteen");
			Set(panel, "sldRadius", "Value", 2);
			Press(panel, "btnApplay");
			using (Bitmap shown = Applied("blur"))
			{
				Assert.InRange(shown.GetPixel(119, 100).R, B.R + 30, A.R - 30);
				Assert.InRange(shown.GetPixel(120, 100).R, B.R + 30, A.R - 30);
				AssertColor(A, shown.GetPixel(60, 100), 1, "flat area kept");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyBlurEffect");
		}

		[Fact]
		public void Wave_Applied_BendsTheStraightEdge()
		{
			Open();
			WaveEffect panel = OpenPanel<WaveEffect>("ListButtonFifteen");
			Set(panel, "sldMarginLeft", "Value", 40);
			Set(panel, "sldShiftRight", "Value", 10);
			Set(panel, "sldShiftBottom", "Value", 1);
			Press(panel, "btnApply");
			using (Bitmap shown = Applied("wave"))
			{
				// Where each row above the band turns from A to B.
				List<int> edges = new List<int>();
				for (int y = 20; y < 110; y += 3)
					for (int x = 1; x < shown.Width; x++)
						if (Near(shown.GetPixel(x, y), B, 30) && Near(shown.GetPixel(x - 1, y), A, 30) == false && Near(shown.GetPixel(x - 2, y), A, 30))
						{
							edges.Add(x);
							break;
						}
				Assert.True(edges.Count > 10 && edges.Max() - edges.Min() > 4, string.Join(",", edges));
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyWaveEffect");
		}

		[Fact]
		public void WaterDrop_Applied_RipplesAroundTheCentreOnly()
		{
			Open();
			waterDropEffect panel = OpenPanel<waterDropEffect>("SizeButtonThirtyThree");
			Set(panel, "slider1", "Value", 20);
			Set(panel, "slider2", "Value", 30);
			Press(panel, "buttonX1");
			using (Bitmap shown = Applied("waterdrop"))
			{
				AssertColor(A, shown.GetPixel(0, 0), 0, "beyond the drop");
				AssertColor(B, shown.GetPixel(239, 179), 0, "beyond the drop");
				int moved = 0;
				for (int y = 100; y < 170; y++)
					if (!Near(shown.GetPixel(120, y), y >= 130 && y < 140 ? C : B, 20))
						moved++;
				Assert.True(moved > 5, moved + " rows of the band moved");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyWaterDropEffect");
		}

		[Fact]
		public void Jitter_Applied_WobblesTheColumns()
		{
			Open();
			jittering panel = OpenPanel<jittering>("ImageButtonFour");
			Set(panel, "slrSize", "Value", 4);
			Press(panel, "btnPreview");
			using (Bitmap shown = Applied("jitter"))
			{
				// Radius 24: columns move up and down by 6 pixels over 48; the band moves with them.
				AssertColor(C, shown.GetPixel(12, 126), 2, "the band raised where the wave is up");
				AssertColor(A, shown.GetPixel(36, 133), 2, "the band lowered where the wave is down");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyJitterEffect");
		}

		[Fact]
		public void Rotation_Applied_TurnsThePictureClockwise()
		{
			Open();
			RotationEffect panel = OpenPanel<RotationEffect>("ImageButtonSix");
			Set(panel, "angleText1", "Value", 90);
			Press(panel, "cmdApplyEffect");
			using (Bitmap shown = Applied("rotation"))
			{
				Assert.Equal(new Size(H, W), shown.Size);
				AssertColor(A, shown.GetPixel(90, 30), 1, "the left half on top");
				AssertColor(B, shown.GetPixel(90, 210), 1, "the right half below");
				AssertColor(C, shown.GetPixel(45, 30), 1, "the band upright");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyRotationEffect");
		}

		[Fact]
		public void PageCurl_Applied_PeelsACorner()
		{
			Open();
			PageCurlProperty panel = OpenPanel<PageCurlProperty>("ImageButtonTwo");
			Set(panel, "slWidth", "Value", 50);
			Set(panel, "slHeight", "Value", 50);
			Press(panel, "btnApply");
			using (Bitmap shown = Applied("pagecurl"))
			{
				AssertColor(Color.Black, shown.GetPixel(5, 175), 0, "the peeled corner shows the background");
				int curl = 0;
				for (int y = 0; y < H; y += 2)
					for (int x = 0; x < W; x += 2)
					{
						Color c = shown.GetPixel(x, y);
						if (c.G == 0 && c.B == 0 && c.R > 100)
							curl++;
					}
				Assert.True(curl > 100, curl + " pixels of the red flap");
				AssertColor(B, shown.GetPixel(235, 5), 0, "the far corner kept");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyPageCurlEffect");
		}

		[Fact]
		public void Spray_Applied_ScattersTheFrameOnly()
		{
			Open();
			SprayProperty panel = OpenPanel<SprayProperty>("ImageButtonThree");
			Set(panel, "sliderAmount", "Value", 2);
			Set(panel, "sliderFrameWidth", "Value", 5);
			Press(panel, "btnapply");
			using (Bitmap shown = Applied("spray"))
			{
				AssertColor(A, shown.GetPixel(100, 90), 0, "inside the frame");
				AssertColor(B, shown.GetPixel(140, 90), 0, "inside the frame");
				int changed = 0;
				for (int y = 0; y < 30; y++)
					for (int x = 0; x < W; x++)
						if (!Near(shown.GetPixel(x, y), x < 120 ? A : B, 2) && !(x >= 40 && x < 44 && y >= 40))
							changed++;
				Assert.True(changed > 1000, changed + " pixels of the top of the frame changed");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplySprayEffect");
		}

		[Fact]
		public void GlowBorder_Applied_GrowsThePictureWithAGlowAround()
		{
			Open();
			GlowBorder panel = OpenPanel<GlowBorder>("ImageButtonTen");
			Set(panel, "sdrSlider2", "Value", 3);
			Set(panel, "colorpickerbutton1", "SelectedColor", Color.Red);
			Press(panel, "btnApply");
			using (Bitmap shown = Applied("glowborder"))
			{
				Assert.Equal(new Size(W + 36, H + 36), shown.Size);
				AssertColor(A, shown.GetPixel(18 + 60, 18 + 100), 0, "the picture in the middle");
				Color near = shown.GetPixel(12, 118), far = shown.GetPixel(1, 118);
				Assert.True(near.R == 255 && near.G == 0 && near.A > far.A && far.A > 0, near + " " + far);
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyGlowBorder");
		}

		[Fact]
		public void Buttonize_Applied_BevelsTheEdgesLitFromBelow()
		{
			Open();
			ImageButtonize panel = OpenPanel<ImageButtonize>("ImageButtonOne");
			Set(panel, "slImgBorder", "Value", 4);
			Press(panel, "btApply");
			using (Bitmap shown = Applied("buttonize"))
			{
				Color bottom = shown.GetPixel(60, 178), top = shown.GetPixel(60, 1);
				Assert.True(bottom.R > A.R && bottom.G > A.G && bottom.B > A.B, "lit " + bottom);
				Assert.True(top.R < A.R && top.G < A.G && top.B < A.B, "shaded " + top);
				AssertColor(A, shown.GetPixel(60, 100), 0, "inside the bevel");
				AssertInStep(shown);
			}
			AssertNoErrors("OnImageEffectChecked");
		}

		[Fact]
		public void Texturize_Applied_TilesThePictureWithSmallCopies()
		{
			Open();
			TexturizeEffect panel = OpenPanel<TexturizeEffect>("ListButtonSeven");
			Press(panel, "txtbtnRunEffect");
			using (Bitmap shown = Applied("texturize"))
			{
				int bInLeft = 0, aInRight = 0;
				for (int y = 0; y < H; y += 2)
					for (int x = 0; x < W / 2; x += 2)
					{
						if (Near(shown.GetPixel(x, y), B, 25)) bInLeft++;
						if (Near(shown.GetPixel(x + W / 2, y), A, 25)) aInRight++;
					}
				Assert.True(bInLeft > 500 && aInRight > 500, bInLeft + " " + aInRight);
				AssertInStep(shown);
			}
			AssertNoErrors("OnTexturizeEffectClick");
		}

		[Fact]
		public void Levels_ShadowsRaised_DarkLevelsGoBlackAndTheRestStretch()
		{
			Open();
			ImageLevels panel = OpenPanel<ImageLevels>("ListButtonTen");
			Set(panel, "tbarMinimumInput", "Value", 100);
			Press(panel, "butApplyEffect");
			using (Bitmap shown = Applied("levels"))
			{
				AssertColor(Rgb(165, 0, 0), shown.GetPixel(60, 100), 1, "levels 100..255 stretched over 0..255");
				AssertColor(Rgb(0, 0, 115), shown.GetPixel(180, 100), 1, "levels 100..255 stretched over 0..255");
				AssertInStep(shown);
			}
			// The channel names are hidden strings (all empty): their lookup cannot be built, all channels are set.
			errors.RemoveAll(e => e.Contains("ImageLevels.cboChannel_SelectedIndexChanged"));
			AssertNoErrors("ApplyLevelsEffect");
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		public void Curves_PointDraggedUpAndApplied_LightensTheChosenChannels(int channel)
		{
			Open();
			CurveEffect panel = OpenPanel<CurveEffect>("ListButtonEleven");
			Set(panel, "ComboBoxChannel", "SelectedIndex", channel);
			// A point put on the middle of the diagonal and dragged up to three quarters.
			Mouse(panel, "PictureBox1", "OnMouseDown", 128, 127);
			Mouse(panel, "PictureBox1", "OnMouseMove", 128, 60);
			Mouse(panel, "PictureBox1", "OnMouseUp", 128, 60);
			Press(panel, "ButtonSmooth");
			using (Bitmap shown = Applied("curves-" + channel))
			{
				Color a = shown.GetPixel(60, 100);
				Assert.True(a.R > A.R + 10, "red lightened " + a);
				if (channel == 0)
					Assert.True(a.G > A.G + 30 && a.B > A.B + 30, "all channels lightened " + a);
				else
					Assert.True(a.G == A.G && a.B == A.B, "only red lightened " + a);
				AssertInStep(shown);
			}
			AssertNoErrors("OnCurveEffectClick");
		}

		[Theory]
		[InlineData("sldBrightness")]
		[InlineData("sldRed")]
		public void IntensityBalance_BrightnessOrColourMoved_LightensOrTurnsTheHue(string slider)
		{
			Open();
			IntensityBalance panel = OpenPanel<IntensityBalance>("ToolButtonTwentyEight");
			if (slider == "sldBrightness")
			{
				// The colour sliders' hue and saturation, set as the panel opens, stay out of a brightness change.
				Set(panel, "sldBrightness", "Value", 40);
				using (Bitmap preview = f.Ui(() => (Bitmap)IntensityBalance.afterimage))
					Assert.InRange(HueTurn(A, preview.GetPixel(10, 16)), -2, 2);
			}
			else
			{
				Set(panel, "sldGreen", "Value", 0);
				Set(panel, "sldBlue", "Value", 0);
				Set(panel, "sldRed", "Value", 40);
			}
			Press(panel, "btnReset");
			using (Bitmap shown = Applied("intensitybalance-" + slider))
			{
				Color a = shown.GetPixel(60, 100);
				if (slider == "sldBrightness")
				{
					Assert.InRange(a.GetBrightness(), 0.69, 0.72);
					Assert.InRange(HueTurn(A, a), -2, 2);
				}
				else
				{
					Assert.InRange(HueTurn(A, a), 70, 74);
					Assert.InRange(a.GetBrightness(), A.GetBrightness() - 0.01, A.GetBrightness() + 0.01);
				}
				AssertInStep(shown);
			}
			AssertNoErrors("OnIntensityBalanceClick");
		}

		[Fact]
		public void IntensityBalance_BrightnessBackToNoughtAfterAColour_LeavesThePicture()
		{
			// No preview runs at brightness 0, so the apply alone has to clear the colour slider's hue.
			Open();
			IntensityBalance panel = OpenPanel<IntensityBalance>("ToolButtonTwentyEight");
			Set(panel, "sldBrightness", "Value", 40);
			Set(panel, "sldRed", "Value", 30);
			Set(panel, "sldBrightness", "Value", 0);
			Press(panel, "btnReset");
			using (Bitmap shown = Applied("intensitybalance-nought"))
				AssertColor(A, shown.GetPixel(60, 100), 2, "unchanged");
			AssertNoErrors("OnIntensityBalanceClick");
		}

		[Fact]
		public void IntensityBalance_NegativeBrightnessApplied_Darkens()
		{
			Open();
			IntensityBalance panel = OpenPanel<IntensityBalance>("ToolButtonTwentyEight");
			Set(panel, "sldGreen", "Value", 0);
			Set(panel, "sldBlue", "Value", 0);
			Set(panel, "sldRed", "Value", 0);
			Set(panel, "sldBrightness", "Value", -40);
			Press(panel, "btnReset");
			using (Bitmap shown = Applied("intensitybalance-darker"))
				Assert.True(shown.GetPixel(60, 100).GetBrightness() < A.GetBrightness() - 0.1, shown.GetPixel(60, 100).ToString());
			AssertNoErrors("OnIntensityBalanceClick");
		}

		[Fact]
		public void RefusedPictures_ShowAMessageAndOpenNoPanel()
		{
			// Hue, saturation and intensity balance refuse a grey picture; the mask transform one with alpha.
			Open();
			Press(OpenPanel<ColorInvert>("SizeButtonTwelve"), "btnApply");
			foreach (string item in new[] { "ToolButtonNine", "ToolButtonTwentyOne", "ToolButtonTwentyEight", "ListButtonThirteen" })
			{
				if (item == "ListButtonThirteen")
				{
					Open();
					Press(OpenPanel<OneSlider>("ImageButtonTwentyFive"), "btnResetDefault");
				}
				List<string> texts = new List<string>();
				DevComponents.DotNetBar.ButtonItem button = f.Field<DevComponents.DotNetBar.ButtonItem>(item);
				Job(() =>
				{
					button.Checked = false;
					f.Click(item);
				}, StudioFixture.MessageAnswer(DialogResult.OK, texts));
				Assert.Single(texts);
				Assert.False(button.Checked, item);
				Assert.Empty(f.Field<Panel>("contentPanel").Controls);
			}
			AssertNoErrors("OnInvertClick", "TransparencyEffectItem_Click");
		}

		/// <summary>Answers the new-image dialog with one of its options (3: an image from a file; 1: the library's
		/// backgrounds) and OK.</summary>
		private static Func<Form, bool> NewImageOption(int option)
		{
			return StudioFixture.Answer<NewImage>(d =>
			{
				d.Controls.OfType<RadioButton>().ElementAt(option).Checked = true;
				d.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
			});
		}

		/// <summary>Presses the panel's button that asks for a second picture and gives it the file: from the file
		/// dialog, or (fromBackgrounds) as the backgrounds list item double-clicked after choosing the library.</summary>
		private void Choose(object panel, string button, string file, bool fromBackgrounds)
		{
			if (!fromBackgrounds)
			{
				Press(panel, button, NewImageOption(3), StudioFixture.FileAnswer(file));
				return;
			}
			Press(panel, button, NewImageOption(1));
			Job(() =>
			{
				Leadtools.WinForms.RasterImageList list = Viewers.rstrImgListBackground;
				using (Image picture = Image.FromFile(file))
					list.Items.Add(new Leadtools.WinForms.RasterImageListItem(new Leadtools.RasterImage(picture), 1, "") { Tag = file, Selected = true });
				f.Call("BackgrounImage_DoubleClick", list, EventArgs.Empty);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void MaskTransform_SourceThroughMask_CopiedWhereTheMaskIsWhite(bool fromBackgrounds)
		{
			Open();
			string mask = f.MakeImage("gm-mask.png", W, H, g => { g.Clear(Color.Black); g.FillRectangle(Brushes.White, 0, 0, W / 2, H); });
			string source = f.MakeImage("gm-source.png", 60, 60, g => g.Clear(Rgb(0, 200, 0)));
			MaskTransformEffect panel = OpenPanel<MaskTransformEffect>("ListButtonThirteen");
			Press(panel, "btnOpen", StudioFixture.FileAnswer(mask));
			Choose(panel, "btnMaskOpen", source, fromBackgrounds);
			Press(panel, "btnApply");
			using (Bitmap shown = Applied("masktransform-" + fromBackgrounds))
			{
				// The source fills the square the panel marks (80, 60, 80 x 80) where the mask is white.
				AssertColor(Rgb(0, 200, 0), shown.GetPixel(100, 100), 1, "source under white mask");
				AssertColor(B, shown.GetPixel(140, 100), 0, "kept under black mask");
				AssertColor(A, shown.GetPixel(60, 100), 0, "outside the square");
				AssertInStep(shown);
			}
			AssertNoErrors("ApplyMaskTransformEffect");
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void OverLay_ImageAtHalfOpacity_BlendedIntoTheMarkedSquare(bool fromBackgrounds)
		{
			Open();
			string overlay = f.MakeImage("gm-overlay.png", 60, 60, g => g.Clear(Rgb(0, 200, 0)));
			OverLay panel = OpenPanel<OverLay>("ListButtonEight");
			Choose(panel, "btnxOpen", overlay, fromBackgrounds);
			Set(panel, "trckbarTransparentBackground", "Value", 50);
			Press(panel, "btnxBackgroundReset");
			using (Bitmap shown = Applied("overlay-" + fromBackgrounds))
			{
				AssertColor(Rgb(100, 150, 30), shown.GetPixel(100, 100), 2, "half overlay, half picture");
				AssertColor(A, shown.GetPixel(60, 100), 0, "outside the square");
				AssertInStep(shown);
			}
			AssertNoErrors("OnOverLayEffectClick");
		}
	}
}
