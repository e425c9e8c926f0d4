using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxN3DTEXTLib;
using DevComponents.DotNetBar;
using N3DTEXTLib;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>The 3D text tab: its left pane's panels, the ribbon's drag modes, offsets, angles, transparency and
	/// lighting, text styles from files and Add3DText, each through the studio's own items and handlers. What a job
	/// changes is read back from the control: its saved state and its saved picture.</summary>
	[Collection("Studio")]
	public class ThreeDTextTests
	{
		// Tab switches read the quick toolbar's saved buttons from an INI section whose (hidden) name is empty.
		private const string QuickToolbar = "LoadQuickToolbarFromSettings";
		private const int W = 400, H = 200;
		private readonly StudioFixture f;

		public ThreeDTextTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }
		private AxN3dText Text3d { get { return Viewers._n3dText; } }
		private _3dTextLeftpane Pane { get { return f.Field<_3dTextLeftpane>("textLeftPane3d"); } }
		/// <summary>The panel the left pane put in the 3D controls pane.</summary>
		private Control Shown { get { return f.Ui(() => Viewers.pnl3dControls.Controls.Cast<Control>().Single()); } }

		private static uint Ole(Color c)
		{
			return (uint)ColorTranslator.ToOle(c);
		}

		private static bool Near(Color expected, Color actual, int tolerance = 24)
		{
			return Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance && Math.Abs(expected.B - actual.B) <= tolerance;
		}

		private static void AssertNear(Color expected, Color actual, int tolerance = 24)
		{
			Assert.True(Near(expected, actual, tolerance), "expected " + expected + ", got " + actual);
		}

		/// <summary>The 3D text tab open with a block glyph, seen from the front, black on white, unlit.</summary>
		private void Start()
		{
			if (!f.Ui(() => f.Field<RibbonTabItem>("rbnTab3dText").Checked))
				f.Job(() => f.Click("rbnTab3dText"));
			f.Ui(() =>
			{
				Text3d.Text = "\u2588";
				Text3d.TextExtrusion = 0f;
				IDual3DView view = Text3d.Get3DView();
				view.SetPredefinedProjection(PredefinedProjection.pp2D);
				view.OffsetX = view.OffsetY = 0f;
				view.Zoom = 100f;
				Text3d.LightModel().EnableLighting = false;
				Text3d.Settings().UseJittering = false;
				Text3d.FillEffect().Transparency = 0;
				Text3d.FillEffect().SetSolidColor(Ole(Color.Black));
				Text3d.Background().FillEffect().SetSolidColor(Ole(Color.White));
				return 0;
			});
		}

		/// <summary>The control's picture at W x H, as its export writes it.</summary>
		private Bitmap Picture()
		{
			string file = Path.Combine(f.Work, "3d-" + Guid.NewGuid().ToString("N") + ".bmp");
			Assert.True(f.Ui(() =>
			{
				object name = file;
				return Text3d.ImportExport().SaveBitmapImage(ref name, false, W, H, 24);
			}));
			return new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
		}

		/// <summary>The control's state as its export saves it: one "part.property" entry each.</summary>
		private Dictionary<string, string> State()
		{
			string file = Path.Combine(f.Work, "3d-" + Guid.NewGuid().ToString("N") + ".txt");
			Assert.True(f.Ui(() =>
			{
				object name = file;
				return Text3d.ImportExport().Save(ref name);
			}));
			return File.ReadAllLines(file).Skip(1).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
		}

		/// <summary>Clicks an item of the 3D text left pane.</summary>
		private List<Form> PaneClick(string item, params Func<Form, bool>[] answers)
		{
			return f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<BaseItem>(Pane, item)), answers);
		}

		[Fact]
		public void TabOpens_WithItsPaneAndTheControl_PresetFillsOnTheFirstVisit_TypedTextShown()
		{
			f.Job(() => f.Click("rbnTabLibrary"));
			f.SetField("ThreeDClickCount", 0);
			f.Job(() => f.Click("rbnTab3dText"));
			f.AssertNoErrors(QuickToolbar);
			f.Job(() => f.Field<Control>("WidthTextBox").Text = "\u2588");
			f.Shot("3d-tab");

			Assert.Same(f.Field<Panel>("LeftPanel"), f.Ui(() => Pane.Parent));
			Assert.True(f.Ui(() => Pane.Visible && Text3d.Visible && Viewers.dockContainer3dControls.Visible));
			Assert.Equal("\u2588", Text3d.Text);
			Dictionary<string, string> state = State();
			Assert.Equal("fetAdvancedGradient", state["Background.Type"]);
			Assert.Equal("fetGradient", state["Fill.Type"]);
			Assert.Equal("fegsGRADIENT", state["Fill.GradientStyle"]);
			// The text runs from yellow in its centre to green at its edge (under the studio's white lights).
			using (Bitmap p = Picture())
			{
				AssertNear(Color.FromArgb(210, 210, 40), p.GetPixel(W / 2, H / 2), 50);
				Assert.True(p.GetPixel(W / 2 - 50, H / 2 - 75).G > 2 * p.GetPixel(W / 2 - 50, H / 2 - 75).R);
			}

			// The font box gives the text its face: a serif I is wider at its top than at its middle.
			f.Job(() => f.Field<Control>("WidthTextBox").Text = "I");
			foreach (var face in new[] { new { Font = "DejaVu Sans", Serifs = false }, new { Font = "DejaVu Serif", Serifs = true } })
			{
				f.Job(() => f.Field<ComboBox>("fontCombox").SelectedItem = face.Font);
				Assert.Equal(face.Font, Text3d.TextFont.Name);
				using (Bitmap p = Picture())
				{
					Rectangle g = Glyph(p);
					Assert.Equal(face.Serifs, Width(p, g.Top + 3) > Width(p, H / 2) * 3 / 2);
				}
			}
			f.Shot("3d-font");
		}

		[Fact]
		public void TexturePanels_PutTheChosenImageOnTheTextOrTheBackground()
		{
			Start();
			string plain = Path.Combine(f.Work, "violet.png");
			using (Bitmap b = new Bitmap(8, 8))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.Clear(Color.BlueViolet);
				b.Save(plain);
			}
			string quarters = f.MakeImage("quarters.png", 40, 40);

			PaneClick("buttonItem29");
			Assert.IsType<_3dTextTexture>(Shown);
			f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(Shown, "btnBrowseTexture")), StudioFixture.FileAnswer(plain));
			PaneClick("buttonItem41");
			f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<object>(Shown, "btnBrowseTexture")), StudioFixture.FileAnswer(quarters));
			f.Shot("3d-textures");

			f.AssertNoErrors();
			Dictionary<string, string> state = State();
			Assert.Equal(plain, state["Fill.ImageFile"]);
			Assert.Equal(quarters, state["Background.ImageFile"]);
			using (Bitmap p = Picture())
			{
				AssertNear(Color.BlueViolet, p.GetPixel(W / 2, H / 2), 2);
				// The background image is stretched over the whole control, its quarters in place.
				AssertNear(Color.Red, p.GetPixel(W / 4, H / 4), 2);
				AssertNear(Color.Lime, p.GetPixel(W * 3 / 4, H / 4), 2);
				AssertNear(Color.Yellow, p.GetPixel(W * 3 / 4, H * 3 / 4), 2);
			}
		}

		[Fact]
		public void ScreenCapturePanels_CaptureTheScreenIntoTheTextOrBackgroundTexture()
		{
			Start();
			string ini = StudioFixture.CommonData("ActionClipSoftware/Config.ini");
			Directory.CreateDirectory(Path.GetDirectoryName(ini));
			foreach (var variant in new[] { new { Item = "buttonitem90", Part = "Fill", X = W / 2, Y = H / 2 }, new { Item = "button3didrectionclockwise", Part = "Background", X = 10, Y = 10 } })
			{
				// The panel starts from the capture kind saved in the shared Config.ini (as its list saves it): active client.
				string saved = File.Exists(ini) ? File.ReadAllText(ini) : "";
				File.WriteAllText(ini, System.Text.RegularExpressions.Regex.Replace(saved, @"\[SaveScreenCapture3dText\][^\[]*", "") + "\n[SaveScreenCapture3dText]\nTextureCaptureComboIndex=0\n");
				PaneClick(variant.Item);
				Assert.IsType<_3dTextScreenCapture>(Shown);
				Control panel = Shown;
				f.Job(() => StudioFixture.FieldOf<ComboBox>(panel, "captureFromComboBox").SelectedIndex = 2);
				f.AssertNoErrors();
				Dictionary<string, string> state = State();
				Assert.Equal("fetImage", state[variant.Part + ".Type"]);
				// The full screen was captured (the studio on it) and is drawn stretched over the text or the control.
				using (Bitmap screen = new Bitmap(new MemoryStream(File.ReadAllBytes(state[variant.Part + ".ImageFile"]))))
				using (Bitmap p = Picture())
				{
					Assert.Equal(Screen.PrimaryScreen.Bounds.Size, screen.Size);
					Rectangle r = variant.Part == "Fill" ? Glyph(p) : new Rectangle(0, 0, W, H);
					int sw = screen.Width / r.Width + 1, sh = screen.Height / r.Height + 1;
					Color[] block = Enumerable.Range(0, sw * sh).Select(i => screen.GetPixel((variant.X - r.X) * screen.Width / r.Width + i % sw, (variant.Y - r.Y) * screen.Height / r.Height + i / sw)).ToArray();
					AssertNear(Color.FromArgb((int)block.Average(c => c.R), (int)block.Average(c => c.G), (int)block.Average(c => c.B)), p.GetPixel(variant.X, variant.Y), 40);
				}
			}
			f.Shot("3d-capture");
		}

		/// <summary>How many pixels of the row are unlike its first one.</summary>
		private static int Width(Bitmap p, int y)
		{
			return Enumerable.Range(0, W).Count(x => !Near(p.GetPixel(0, y), p.GetPixel(x, y), 8));
		}

		[Fact]
		public void ViewPanels_Projection_Depths_Extrusion_Jitter_AndLighting_ShapeTheText()
		{
			Start();
			f.Job(() => Text3d.FillEffect().SetSolidColor(Ole(Color.Red)));
			Rectangle front;
			using (Bitmap p = Picture())
				front = Glyph(p);

			// Projection: Arch Top keeps the text's top and narrows its bottom.
			PaneClick("buttoneffects");
			Control projection = Shown;
			Assert.IsType<_3dTextProjection>(projection);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxProjectionType").SelectedIndex = 2);
			using (Bitmap p = Picture())
				Assert.True(Width(p, front.Bottom - 3) < Width(p, front.Top + 3) * 0.85, Width(p, front.Bottom - 3) + " / " + Width(p, front.Top + 3));
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxProjectionType").SelectedIndex = 1);
			// Depth: one angle; Depth+: the horizontal and the vertical depth angles.
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxExType").SelectedIndex = 1);
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(projection, "slider1").Value = 30);
			Dictionary<string, string> state = State();
			Assert.Equal("PTProjectionType_Depth", state["View.ProjectionType"]);
			Assert.Equal("30", state["View.XDepthAngle"]);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxExType").SelectedIndex = 2);
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(projection, "slider1").Value = 10);
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(projection, "slider2").Value = 80);
			state = State();
			Assert.Equal("PTProjectionType_XYDepth", state["View.ProjectionType"]);
			Assert.Equal("10", state["View.XDepthAngle"]);
			Assert.Equal("80", state["View.YDepthAngle"]);

			// Extrusion: the sides step out along those angles, right and down, in the text's darker colour.
			PaneClick("buttonitem99");
			f.Job(() => StudioFixture.FieldOf<TrackBar>(Shown, "depthTrackBar").Value = 20);
			Assert.Equal(0.2f, Text3d.TextExtrusion, 3);
			using (Bitmap p = Picture())
			{
				AssertNear(ControlPaint.Dark(Color.Red), p.GetPixel(front.Right + 4, front.Bottom + 4), 10);
				AssertNear(Color.White, p.GetPixel(front.Left - 4, front.Top - 4), 2);
			}
			f.Job(() => StudioFixture.FieldOf<TrackBar>(Shown, "depthTrackBar").Value = 0);

			// Jitter: copies of the text around it, faint beside its edge.
			Rectangle plain;
			using (Bitmap p = Picture())
				plain = Glyph(p);
			PaneClick("button3d3Csweep");
			Control jitter = Shown;
			Assert.True(Text3d.Settings().UseJittering);
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(jitter, "_sliderSamples").Value = 8);
			f.Job(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(jitter, "_sliderDeviation").Value = 12);
			using (Bitmap p = Picture())
			{
				Color beside = p.GetPixel(plain.Right + 6, H / 2);
				Assert.True(beside.G < 250 && beside.R > beside.G, beside + " " + plain + " " + Glyph(p));
			}
			f.Ui(() => Text3d.Settings().UseJittering = false);

			// Lighting: lit by the scheme picked, a red spot tints the white text.
			f.Job(() => Text3d.FillEffect().SetSolidColor(Ole(Color.White)));
			PaneClick("buttoninsetdepth");
			Control lights = Shown;
			Assert.IsType<LighteningControls>(lights);
			f.Job(() => StudioFixture.FieldOf<CheckBox>(lights, "enableCheckBox").Checked = true);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(lights, "schemeComboBox").SelectedItem = LightScheme.lsSpotRed);
			state = State();
			Assert.Equal("True", state["Light.EnableLighting"]);
			Assert.Equal("lsSpotRed", state["Light.Scheme"]);
			using (Bitmap p = Picture())
			{
				Color lit = p.GetPixel(W / 2, H / 2);
				Assert.True(lit.R > lit.G + 20 && lit.R > lit.B + 20, lit.ToString());
			}
			f.Shot("3d-view");
			f.AssertNoErrors();
		}

		/// <summary>An answer for the control's property dialog of that title: the edit is made on the object its
		/// (first) grid shows, then OK is pressed.</summary>
		private static Func<Form, bool> Dialog(string title, string property, object value)
		{
			return form =>
			{
				if (form.Text != title)
					return false;
				PropertyGrid grid = Controls(form).OfType<PropertyGrid>().First();
				grid.SelectedObject.GetType().GetProperty(property).SetValue(grid.SelectedObject, value, null);
				((IButtonControl)form.AcceptButton).PerformClick();
				return true;
			};
		}

		private static IEnumerable<Control> Controls(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
		}

		[Fact]
		public void DialogItems_FillEffect_Background_Material_AndLightModel_ChangeTheControl()
		{
			Start();
			List<Form> shown = PaneClick("buttonrevolution", Dialog("Fill Effect", "Color", Ole(Color.Blue)));
			Assert.Single(shown);
			shown = PaneClick("buttonitem84", Dialog("Fill Effect", "Color", Ole(Color.Lime)));
			Assert.Single(shown);
			using (Bitmap p = Picture())
			{
				AssertNear(Color.Blue, p.GetPixel(W / 2, H / 2), 2);
				AssertNear(Color.Lime, p.GetPixel(3, 3), 2);
			}

			// Material: lighting on with the first scheme, then the material as edited.
			PaneClick("buttonprojection", Dialog("Material", "AmbientColor", Ole(Color.Yellow)));
			Dictionary<string, string> state = State();
			Assert.Equal("True", state["Light.EnableLighting"]);
			Assert.Equal("lsStandardWhite", state["Light.Scheme"]);
			Assert.Equal(Ole(Color.Yellow).ToString(), state["Material.AmbientColor"]);

			PaneClick("button3didrectioncouterclockWise", Dialog("Light Model", "EnableLighting", false));
			Assert.Equal("False", State()["Light.EnableLighting"]);
			f.AssertNoErrors();
		}

		[Fact]
		public void Ribbon_DragModes_Offsets_Angles_Transparency_AndLighting_ChangeTheControl()
		{
			Start();
			// Drag modes: each button of the group sets its mode; a drag in pan mode moves the text.
			foreach (var mode in new[] { new { Button = "SizeButtonTwo", Mode = MouseDragMode.Select }, new { Button = "SizeButtonThree", Mode = MouseDragMode.Rotate },
				new { Button = "SizeButtonFour", Mode = MouseDragMode.Zoom }, new { Button = "SizeButtonOne", Mode = MouseDragMode.Pan } })
			{
				f.Job(() => f.Click(mode.Button));
				Assert.Equal(mode.Mode, Text3d.EventManager().MouseDragMode);
				Assert.True(f.Field<ButtonItem>(mode.Button).Checked);
			}
			Control surface = Text3d.Controls[0];
			f.Job(() =>
			{
				foreach (string step in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
					typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(surface,
						new object[] { new MouseEventArgs(MouseButtons.Left, 1, step == "OnMouseDown" ? 100 : 130, step == "OnMouseDown" ? 100 : 90, 0) });
			});
			Assert.Equal(30f, Text3d.Get3DView().OffsetX);
			Assert.Equal(-10f, Text3d.Get3DView().OffsetY);

			// Offsets: nudged two pixels at a time, reset to none.
			foreach (string nudge in new[] { "ListButtonOne", "ListButtonThree", "ListButtonThree" })
				f.Job(() => f.Click(nudge));
			Assert.Equal(28f, Text3d.Get3DView().OffsetX);
			Assert.Equal(-6f, Text3d.Get3DView().OffsetY);
			f.Job(() => f.Click("ListButtonTwo"));
			f.Job(() => f.Click("ListButtonFour"));
			Assert.Equal(30f, Text3d.Get3DView().OffsetX);
			Assert.Equal(-8f, Text3d.Get3DView().OffsetY);
			using (Bitmap p = Picture())
				Assert.InRange(Glyph(p).X - (W - Glyph(p).Width) / 2, 29, 31);
			f.Job(() => f.Click("textButtonTwo"));
			Assert.Equal(0f, Text3d.Get3DView().OffsetX);
			Assert.Equal(0f, Text3d.Get3DView().OffsetY);

			// Rotation and elevation sliders turn the view: side on, the text is a sliver.
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("AdjustSliderTwo").Value = 300);
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("ListSlider").Value = 60);
			Assert.Equal(300f, Text3d.Get3DView().Rotation);
			Assert.Equal(60f, Text3d.Get3DView().Elevation);
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("AdjustSliderTwo").Value = 360);
			using (Bitmap p = Picture())
				Assert.True(Glyph(p).Width < 8, Glyph(p).ToString());
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("AdjustSliderTwo").Value = 270);
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("ListSlider").Value = 90);

			// Transparency: half way, the black text over white shows grey.
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("AdjustSliderOne").Value = 50);
			using (Bitmap p = Picture())
				AssertNear(Color.FromArgb(128, 128, 128), p.GetPixel(W / 2, H / 2), 3);
			f.Job(() => f.Field<DevComponents.DotNetBar.Controls.Slider>("AdjustSliderOne").Value = 0);

			// Lighting: the ribbon button turns it on and off; the settings item shows the light model and the
			// button follows what was left there.
			bool on = f.Field<ButtonItem>("ListButtonFive").Checked;
			foreach (bool now in new[] { !on, on })
			{
				f.Job(() => f.Click("ListButtonFive"));
				Assert.Equal(now, f.Field<ButtonItem>("ListButtonFive").Checked);
				Assert.Equal(now, Text3d.LightModel().EnableLighting);
			}
			f.Job(() => f.Click("ListButtonSix"), Dialog("Light Model", "EnableLighting", !on));
			Assert.Equal(!on, Text3d.LightModel().EnableLighting);
			Assert.Equal(!on, f.Field<ButtonItem>("ListButtonFive").Checked);
			f.Shot("3d-ribbon");
			f.AssertNoErrors();
		}

		[Fact]
		public void TextStylesFromFiles_SavedStylesComeBackFromTheirItems()
		{
			Start();
			string red = Path.Combine(f.Work, "red.tex3d"), blue = Path.Combine(f.Work, "blue.tex3d");
			foreach (var style in new[] { new { File = red, Color = Color.Red }, new { File = blue, Color = Color.Blue } })
			{
				f.Job(() => Text3d.FillEffect().SetSolidColor(Ole(style.Color)));
				f.SetField("IsGridShown", false);
				f.Job(() => f.Click("SaveButton"), StudioFixture.FileAnswer(style.File));
			}
			// The styles saved last come first.
			Assert.Equal(blue, f.Field<ButtonItem>("effectItemOne").Description);
			Assert.Equal(red, f.Field<ButtonItem>("effectItemTwo").Description);

			f.Job(() => Text3d.FillEffect().SetSolidColor(Ole(Color.Lime)));
			f.Job(() => f.Click("effectItemTwo"));
			f.AssertNoErrors(QuickToolbar);
			Assert.True(f.Field<RibbonTabItem>("rbnTab3dText").Checked);
			using (Bitmap p = Picture())
				AssertNear(Color.Red, p.GetPixel(W / 2, H / 2), 2);
			Assert.Equal(red, f.Field<ButtonItem>("effectItemOne").Description);

			// A style file that is gone leaves the text as it is and says so.
			File.Delete(blue);
			List<string> texts = new List<string>();
			f.Job(() => f.Click("effectItemTwo"), StudioFixture.MessageAnswer(DialogResult.OK, texts));
			Assert.Single(texts);
			using (Bitmap p = Picture())
				AssertNear(Color.Red, p.GetPixel(W / 2, H / 2), 2);
		}

		[Fact]
		public void Add3DText_PutsThePictureOfTheTextOnTheImageTabLayer()
		{
			Start();
			f.Job(() => Text3d.FillEffect().SetSolidColor(Ole(Color.Red)));
			var layers = Viewers.MultiLayerbmpViewer;
			List<Form> shown = f.Job(() => f.Click("threeDButtonOne"),
				StudioFixture.Answer<BuilderImageTransparency>(d => StudioFixture.FieldOf<IButtonControl>(d, "buttonX2").PerformClick()));
			f.Shot("3d-add");

			f.AssertNoErrors(QuickToolbar);
			Assert.IsType<BuilderImageTransparency>(Assert.Single(shown));
			Assert.True(f.Field<RibbonTabItem>("rbnTabImage").Checked);
			// On a layer of its own, made current.
			Aurigma.GraphicsMill.WinControls.ImageVObject added = f.Ui(() => (Aurigma.GraphicsMill.WinControls.ImageVObject)layers.CurrentLayer.VObjects.Cast<object>().Single());
			Assert.Same(layers.CurrentLayer, f.Ui(() => layers.Layers[layers.Layers.Count - 1]));
			// The text's picture at the control's size, its middle in the text's colour.
			using (Bitmap b = new Bitmap((Bitmap)StudioFixture.FieldOf<Aurigma.GraphicsMill.Bitmap>(added, "_bitmap")))
			{
				Assert.Equal(Text3d.ClientSize, b.Size);
				AssertNear(Color.Red, b.GetPixel(b.Width / 2, b.Height / 2), 2);
			}
		}

		[Fact]
		public void AngleText_TheDialTakesTheAngleOfThePointPressed()
		{
			string image = f.MakeImage("angle.png", 120, 80);
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(image);
			f.Job(() =>
			{
				f.Field<ButtonItem>("ImageButtonSix").Checked = false;
				f.Click("ImageButtonSix");
			});
			AngleText dial = f.Ui(() => f.Field<Panel>("contentPanel").Controls.OfType<RotationEffect>().Single().angleText1);
			Panel face = StudioFixture.FieldOf<Panel>(dial, "DialPanel");
			// The dial's centre is (19, 19): right is 0, down 90, left 180, up 270, angles turning clockwise on screen.
			foreach (var press in new[] { new { X = 38, Y = 19, Angle = 0 }, new { X = 30, Y = 30, Angle = 45 }, new { X = 19, Y = 38, Angle = 90 },
				new { X = 0, Y = 19, Angle = 180 }, new { X = 5, Y = 5, Angle = 225 }, new { X = 19, Y = 0, Angle = 270 }, new { X = 33, Y = 5, Angle = 315 } })
			{
				f.Job(() =>
				{
					foreach (string step in new[] { "OnMouseDown", "OnMouseUp" })
						typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(face, new object[] { new MouseEventArgs(MouseButtons.Left, 1, press.X, press.Y, 0) });
				});
				Assert.Equal(press.Angle, dial.Value);
			}
			f.Shot("3d-angle-dial");
		}

		/// <summary>Text box at the glyph's middle row and column: the first and last pixels unlike their row's first one.</summary>
		private static Rectangle Glyph(Bitmap p)
		{
			int[] xs = Enumerable.Range(0, W).Where(x => !Near(p.GetPixel(0, H / 2), p.GetPixel(x, H / 2), 8)).ToArray();
			int[] ys = Enumerable.Range(0, H).Where(y => !Near(p.GetPixel(0, y), p.GetPixel(W / 2, y), 8)).ToArray();
			return Rectangle.FromLTRB(xs.Min(), ys.Min(), xs.Max() + 1, ys.Max() + 1);
		}

		[Fact]
		public void GradientPanel_FirstPreset_GivesTheFourthVariant()
		{
			Start();
			PaneClick("buttonItem31");
			f.Job(() => StudioFixture.FieldOf<ComboBox>(Shown, "cbBorderWeight").SelectedIndex = 0);
			f.AssertNoErrors();
			using (Bitmap p = Picture())
			{
				Rectangle g = Glyph(p);
				AssertNear(Color.Red, p.GetPixel(W / 2, g.Top + 2), 30);
				AssertNear(Color.Gold, p.GetPixel(W / 2, g.Top + g.Height / 2), 30);
			}
		}

		[Fact]
		public void ProjectionPanel_PerspectiveAfterDepth_GivesThePerspectiveProjectionBack()
		{
			Start();
			PaneClick("buttoneffects");
			Control projection = Shown;
			Assert.Equal("ptOrthogonal", State()["View.ProjectionType"]);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxExType").SelectedIndex = 1);
			f.Job(() => StudioFixture.FieldOf<ComboBox>(projection, "comboBoxExType").SelectedIndex = 0);
			f.AssertNoErrors();
			Assert.Equal("ptPerspective", State()["View.ProjectionType"]);
			Assert.False(f.Ui(() => StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(projection, "slider1").Visible));
		}

		/// <summary>The style's and the variation's first entry, picked after another, give the linear gradient's first variant back.</summary>
		[Fact]
		public void GradientBackgroundPanel_FirstEntryAfterAnother_GivesTheLinearGradientBack()
		{
			Start();
			PaneClick("buttonItem39");
			foreach (Tuple<string, int> other in new[] { Tuple.Create("cmbStyle", 6), Tuple.Create("cmbVariation", 2) })
			{
				f.Job(() => StudioFixture.FieldOf<ComboBox>(Shown, other.Item1).SelectedIndex = other.Item2);
				f.Job(() => StudioFixture.FieldOf<ComboBox>(Shown, other.Item1).SelectedIndex = 0);
				f.AssertNoErrors();
				using (Bitmap p = Picture())
				{
					AssertNear(Color.ForestGreen, p.GetPixel(3, 1), 30);
					AssertNear(Color.Honeydew, p.GetPixel(3, H - 2), 30);
				}
			}
		}

		[Fact]
		public void FillPanels_SetTheTextAndBackgroundFills_TheirControlsChangeThem()
		{
			Start();
			// Solid text: the panel opens on dark orange and turns lighting off; its picker gives another colour.
			Text3d.LightModel().EnableLighting = true;
			PaneClick("buttonItem30");
			f.AssertNoErrors();
			Assert.IsType<_3dTextureEfftscntrl>(Shown);
			Assert.False(Text3d.LightModel().EnableLighting);
			using (Bitmap p = Picture())
				AssertNear(Color.DarkOrange, p.GetPixel(W / 2, H / 2), 2);
			f.Job(() => StudioFixture.FieldOf<ColorPickerButton>(Shown, "cbtn_3dPickBackGroundColor").SelectedColor = Color.Teal);
			using (Bitmap p = Picture())
				AssertNear(Color.Teal, p.GetPixel(W / 2, H / 2), 2);

			// Solid background: fire brick.
			PaneClick("buttonItem38");
			using (Bitmap p = Picture())
			{
				AssertNear(Color.Firebrick, p.GetPixel(3, 3), 2);
				AssertNear(Color.Teal, p.GetPixel(W / 2, H / 2), 2);
			}

			// Gradient colour: gold, red, gold from the text's top to its bottom.
			PaneClick("buttonItem31");
			Assert.IsType<_3dTetureEffectsGradientColor>(Shown);
			using (Bitmap p = Picture())
			{
				Rectangle g = Glyph(p);
				AssertNear(Color.Gold, p.GetPixel(W / 2, g.Top + 2), 30);
				AssertNear(Color.Red, p.GetPixel(W / 2, g.Top + g.Height / 2), 30);
				AssertNear(Color.Gold, p.GetPixel(W / 2, g.Bottom - 3), 30);
			}
			f.Job(() => StudioFixture.FieldOf<ColorPickerButton>(Shown, "cbBorderFrom").SelectedColor = Color.Blue);
			using (Bitmap p = Picture())
				AssertNear(Color.Blue, p.GetPixel(W / 2, Glyph(p).Top + Glyph(p).Height / 2), 30);

			// Patterns: the text in dark salmon and deep pink, the background in dark blue and dark green.
			PaneClick("buttonItem32");
			PaneClick("buttonItem40");
			using (Bitmap p = Picture())
			{
				Color[] text = Enumerable.Range(0, 400).Select(i => p.GetPixel(W / 2 + i % 20, H / 2 + i / 20)).ToArray();
				Color[] back = Enumerable.Range(0, 400).Select(i => p.GetPixel(2 + i % 20, 2 + i / 20)).ToArray();
				Assert.Contains(text, c => Near(Color.DarkSalmon, c, 2));
				Assert.Contains(text, c => Near(Color.DeepPink, c, 2));
				Assert.Contains(back, c => Near(Color.DarkBlue, c, 2));
				Assert.Contains(back, c => Near(Color.DarkGreen, c, 2));
			}

			// Gradient background: the linear-across style picked runs from forest green at the top to honeydew.
			PaneClick("buttonItem39");
			f.Job(() => StudioFixture.FieldOf<ComboBox>(Shown, "cmbStyle").SelectedIndex = 4);
			Assert.Equal("fetGradient", State()["Background.Type"]);
			using (Bitmap p = Picture())
			{
				AssertNear(Color.ForestGreen, p.GetPixel(3, 1), 30);
				AssertNear(Color.Honeydew, p.GetPixel(3, H - 2), 30);
			}

			// Advanced gradient background: the scheme picked in the list, dark at the top and light at the bottom.
			PaneClick("button3d3Csingle");
			f.Job(() => StudioFixture.FieldOf<ComboBox>(Shown, "advancedGradientlistbox").SelectedIndex = 5);
			Dictionary<string, string> state = State();
			Assert.Equal("fetAdvancedGradient", state["Background.Type"]);
			Assert.Equal(PAGradientScheme.PAGradientSchemeLightShards, Enum.Parse(typeof(PAGradientScheme), state["Background.AdvancedScheme"]));
			using (Bitmap p = Picture())
				Assert.True(p.GetPixel(3, 3).GetBrightness() < p.GetPixel(3, H - 3).GetBrightness());
			f.Shot("3d-fills");
			f.AssertNoErrors();
		}
	}
}
