using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Leadtools.WinForms;
using LocalS3;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace TelraTor.PowerStudioTests
{
	/// <summary>
	/// Export to the slides, screen capture, the design library with its S3 downloads and content sync, and the
	/// preferences, tips, about, help and exit of the studio, each by its control where it has one.
	/// </summary>
	[Collection("Studio")]
	public sealed class ExportCaptureLibraryTests : IDisposable, IClassFixture<S3StandIn>
	{
		// The histogram's channel names are hidden strings (empty): no channel matches, its histogram stays unset.
		private const string Histogram = "UpdateHistogram";
		// The quick access toolbar's settings file is named by a hidden string: switching tabs reads no flags from it.
		private const string QuickToolbar = "LoadQuickToolbarFromSettings";
		// The 3D text pane's mouse handler fails (and reports it) when the pane comes up under the pointer: its own fault,
		// not these jobs'.
		private const string ThreeDPaneMouse = "_3dTextLeftpane";
		private readonly StudioFixture f;
		private readonly S3StandIn s3;
		private readonly List<string> madeFolders = new List<string>();
		private readonly Dictionary<string, byte[]> keptFiles = new Dictionary<string, byte[]>();
		private bool libraryOpened;

		public ExportCaptureLibraryTests(StudioFixture fixture, S3StandIn s3)
		{
			f = fixture;
			this.s3 = s3;
		}

		/// <summary>Puts back what a test changed outside its scratch folder and the studio's window state.</summary>
		public void Dispose()
		{
			foreach (string folder in madeFolders)
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
			foreach (KeyValuePair<string, byte[]> kept in keptFiles)
				if (kept.Value == null)
					File.Delete(kept.Key);
				else
					File.WriteAllBytes(kept.Key, kept.Value);
			f.Ui(() => f.Studio.WindowState = FormWindowState.Maximized);
			// The library strip and list entries a test opened go again, so no later test finds its designs chosen.
			if (libraryOpened)
				f.Ui(() =>
				{
					Viewers.rstrImgListBackground.Items.Clear();
					f.Field<ListBox>("backgroundSourceList").Items.Remove("Blue");
					f.Field<ListBox>("ListBoxOne").Items.Remove("Designs");
					return 0;
				});
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		private Presentation Presentation { get { return f.Host.Presentation; } }

		/// <summary>A folder that is removed at the end of the test (with what it holds) unless it was there before.</summary>
		private string MadeFolder(string path)
		{
			if (!Directory.Exists(path) && !madeFolders.Any(path.StartsWith))
				madeFolders.Add(path);
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>A file the test may write or delete: it is put back as it was at the end.</summary>
		private string KeptFile(string path)
		{
			if (!keptFiles.ContainsKey(path))
				keptFiles[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
			return path;
		}

		private static void AssertQuarters(string file, int width, int height)
		{
			using (Bitmap b = new Bitmap(file))
			{
				Assert.Equal(new Size(width, height), b.Size);
				Assert.Equal(Color.Red.ToArgb(), b.GetPixel(5, 5).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(5, height - 5).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), b.GetPixel(width - 5, height - 5).ToArgb());
			}
		}

		/// <summary>Opens an image in the slide designer tab as its Open command does.</summary>
		private string OpenImage(string name, int width, int height)
		{
			string image = f.MakeImage(name, width, height);
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(image);
			f.AssertNoErrors(Histogram);
			return image;
		}

		private void Handler(string name)
		{
			f.Call(name, null, EventArgs.Empty);
		}

		// ---- export to PowerPoint ----

		[Fact]
		public void Export_PutsTheImageOnTheSlidesAsBackgroundOrPicture_AndOnTheMasters()
		{
			string image = OpenImage("export.png", 200, 120);
			RadioButton powerQuality = f.Field<RadioButton>("ViewRadioButtonThree"), dotToDot = f.Field<RadioButton>("ViewRadioButtonTwo");
			DocumentWindow window = f.Host.App.ActiveWindow;
			string first = Presentation.Slides[1].Background.Fill.PictureFile;
			f.Host.App.WindowState = PpWindowState.ppWindowNormal;
			try
			{
				// Slide background: with no slide selected the last slide stops following the master and takes the picture.
				f.Job(() => f.Click("slideDesignerButton"));
				f.Shot("export-slide-background");
				f.AssertNoErrors();
				Slide last = Presentation.Slides[Presentation.Slides.Count];
				Assert.Equal(MsoTriState.msoFalse, last.FollowMasterBackground);
				Assert.Equal(image, last.Background.Fill.PictureFile);
				Assert.Equal(first, Presentation.Slides[1].Background.Fill.PictureFile);
				// The studio steps aside for PowerPoint.
				Assert.Equal(PpWindowState.ppWindowMaximized, f.Host.App.WindowState);
				// Without a trial licence the picture goes out as it is: no banner is stamped on a copy.
				AssertQuarters(last.Background.Fill.PictureFile, 200, 120);
				Assert.Equal(string.Empty, PowerStudio.sBackImageFileTrail);

				// Picture shapes ("dot to dot"): each selected slide gets the picture at the size the two size boxes give.
				f.Ui(() =>
				{
					Presentation.Slides[1].Select();
					dotToDot.Checked = true;
					f.Field<TextBoxItem>("ListTextBoxOne").TextBox.Text = "300";
					f.Field<TextBoxItem>("ListTextBoxTwo").TextBox.Text = "150";
					return 0;
				});
				int before = Presentation.Slides[1].Shapes.Count;
				f.Job(() => f.Click("SlideButtonThree"));
				f.AssertNoErrors();
				Assert.Equal(before + 1, Presentation.Slides[1].Shapes.Count);
				Shape picture = Presentation.Slides[1].Shapes[before + 1];
				Assert.Equal(MsoShapeType.msoPicture, picture.Type);
				Assert.Equal(image, picture.PictureFile);
				Assert.Equal(new RectangleF(0, 0, 300, 150), new RectangleF(picture.Left, picture.Top, picture.Width, picture.Height));

				// Master background: the slide master takes the picture and every slide follows it again. The tab names
				// are hidden strings (empty), so the original image's view is named as it names itself when shown.
				// The image's format shows once its histogram is made, which the hidden channel names stop: shown here.
				f.SetField("tabname", "Orginalimg");
				f.Job(() => f.Call("UpdateImageInfo"));
				f.Ui(() => powerQuality.Checked = true);
				f.Job(() => f.Click("SlideButtonFour"));
				f.AssertNoErrors();
				Assert.Equal(image, Presentation.SlideMaster.Background.Fill.PictureFile);
				Assert.All(Presentation.Slides.Cast<Slide>(), s => Assert.Equal(MsoTriState.msoTrue, s.FollowMasterBackground));

				// In the handout master view it is the handout master, and in the notes master view a picture on the notes master.
				window.ViewType = PpViewType.ppViewHandoutMaster;
				f.Job(() => f.Click("SlideButtonFour"));
				Assert.Equal(image, Presentation.HandoutMaster.Background.Fill.PictureFile);
				window.ViewType = PpViewType.ppViewNotesMaster;
				f.Ui(() => dotToDot.Checked = true);
				f.Job(() => f.Click("SlideButtonFour"));
				f.AssertNoErrors();
				Shape onNotes = Presentation.NotesMaster.Shapes.Cast<Shape>().Last();
				Assert.Equal(image, onNotes.PictureFile);
				Assert.Equal(new PointF(1, 1), new PointF(onNotes.Left, onNotes.Top));
			}
			finally
			{
				window.ViewType = PpViewType.ppViewNormal;
				f.Ui(() => powerQuality.Checked = true);
			}
		}
	
		// ---- screen capture ----

		private static void Mouse(Form form, string handler, Point screen)
		{
			Point p = new Point(screen.X - SystemInformation.VirtualScreen.X, screen.Y - SystemInformation.VirtualScreen.Y);
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
		}

		/// <summary>An answer for the capture's selection window (drawn on a frozen picture of the screen): a drag.</summary>
		private static Func<Form, bool> Drag(Point from, Point to)
		{
			return w =>
			{
				if (w.Name != "CaptureSelection")
					return false;
				Mouse(w, "OnMouseDown", from);
				Mouse(w, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
				Mouse(w, "OnMouseUp", to);
				return true;
			};
		}

		/// <summary>An answer for the capture alert balloon the studio shows while a capture runs: its text is kept (it
		/// closes itself when the capture is done).</summary>
		private static Func<Form, bool> Alert(List<string> texts, Action then = null)
		{
			return w =>
			{
				if (!(w is ScreenCaptureAlert))
					return false;
				texts.Add(((ScreenCaptureAlert)w).labelX2.Text);
				if (then != null)
					then();
				return true;
			};
		}

		/// <summary>Picks a mode in the capture list of the slide designer tab, as the user does.</summary>
		private List<Form> Capture(int mode, params Func<Form, bool>[] answers)
		{
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.SetField("IsCapturing", true);
			DevComponents.DotNetBar.Controls.ComboBoxEx modes = f.Field<DevComponents.DotNetBar.Controls.ComboBoxEx>("ListComboBox");
			f.Ui(() => modes.SelectedIndex = -1);
			return f.Job(() => modes.SelectedIndex = mode, answers);
		}

		[Fact]
		public void Capture_ModeChosenInTheCaptureList_GrabsTheScreenOrTheDrawnAreaIntoTheStudio()
		{
			OpenImage("before-capture.png", 40, 30);
			RasterImageViewer original = Viewers.rstrOriginalViewer;
			List<string> alerts = new List<string>();

			// Full screen: the whole screen comes into the original viewer, and the image buttons are enabled.
			Capture(2, Alert(alerts));
			f.AssertNoErrors(QuickToolbar, Histogram);
			f.Shot("capture-full-screen");
			Rectangle screen = SystemInformation.VirtualScreen;
			Assert.Equal(screen.Size, f.Ui(() => new Size(original.Image.Width, original.Image.Height)));
			Assert.True(f.Field<ButtonItem>("FlipButton").Enabled);
			// The other mode list follows the choice.
			Assert.Equal(2, f.Ui(() => f.Field<DevComponents.DotNetBar.Controls.ComboBoxEx>("ProgressComboBox").SelectedIndex));

			// Selected area: what is drawn on the frozen screen comes in, at its size.
			Capture(3, Alert(alerts), Drag(new Point(100, 120), new Point(340, 300)));
			f.AssertNoErrors(QuickToolbar, Histogram);
			Assert.Equal(new Size(240, 180), f.Ui(() => new Size(original.Image.Width, original.Image.Height)));
		}

		private static T Named<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>An answer for the capture options dialog: the key is pressed in its hotkey box, then OK.</summary>
		private static Func<Form, bool> HotkeyAnswer(Keys key)
		{
			return w =>
			{
				if (w.Name != "CaptureOptions")
					return false;
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Named<TextBox>(w, "Hotkey"), new object[] { new KeyEventArgs(key) });
				Named<Button>(w, "Ok").PerformClick();
				return true;
			};
		}

		[Fact]
		public void CaptureOptions_SetTheHotkeyACaptureWaitsFor_StopEndsTheWait_AndAreaOptionsSetTheShape()
		{
			OpenImage("before-hotkey.png", 40, 30);
			RasterImageViewer original = Viewers.rstrOriginalViewer;
			Leadtools.ScreenCapture.ScreenCaptureAreaOptions area = Support.CaptureHost.AreaOptions;
			try
			{
				// The options dialog sets the hotkey: it is kept and named to the user.
				f.Job(() => f.Click("ProgressButtonOne"), HotkeyAnswer(Keys.F9));
				// (The file that keeps the hotkey is named by a hidden string: it can't be written.)
				f.AssertNoErrors("OnCaptureOptionsClick");
				Assert.Equal(Keys.F9, Support.CaptureHost.CaptureOptions.Hotkey);
				Assert.Equal("F9", StudioFixture.State("LastHotkeyText"));

				// A capture now waits for the hotkey, under an alert that names it; the studio's stop ends the wait, and
				// nothing is captured.
				List<string> alerts = new List<string>();
				Capture(2, Alert(alerts, () =>
				{
					f.Shot("capture-waits-for-hotkey");
					Assert.True(Support.CaptureHost.CaptureEngine.IsCaptureActive);
					f.Call("StopScreenCapture");
				}));
				f.AssertNoErrors(QuickToolbar, Histogram);
				Assert.Contains("F9", Assert.Single(alerts));
				Assert.Equal(new Size(40, 30), f.Ui(() => new Size(original.Image.Width, original.Image.Height)));
				Assert.False(Support.CaptureHost.CaptureEngine.IsCaptureActive);

				// The area options dialog sets the shape an area capture draws.
				f.Job(() => f.Click("ProgressButtonTwo"), w =>
				{
					if (w.Name != "CaptureAreaOptions")
						return false;
					ComboBox shape = Named<ComboBox>(w, "AreaTypeCombo");
					shape.SelectedItem = "Ellipse";
					Named<Button>(w, "Ok").PerformClick();
					return true;
				});
				f.AssertNoErrors();
				Assert.Equal(Leadtools.ScreenCapture.ScreenCaptureAreaType.Ellipse, Support.CaptureHost.AreaOptions.AreaType);
			}
			finally
			{
				f.Job(() => f.Click("ProgressButtonOne"), HotkeyAnswer(Keys.Delete));
				Support.CaptureHost.AreaOptions = area;
			}
		}

		// ---- the design library ----

		/// <summary>The library root the studio's S3 keys are made from (CommonApplicationData\security\PinkLibrary).</summary>
		private static string LibraryRoot { get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\security\\PinkLibrary\\"; } }

		/// <summary>A path with the add-in's backslashes as the separators they are here.</summary>
		private static string Native(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Makes the library folder Designs\Blue under the folder the setting Folder_Name names, with the given designs
		/// (name: the design's size, or empty for a design not yet downloaded), each with its "th_" thumbnail, and opens it
		/// in the background strip as picking it in the library lists does. The folder scan that fills those lists walks
		/// folders whose names are hidden strings (empty), so the two list entries are put in as that scan would.
		/// </summary>
		private RasterImageList OpenLibrary(params Tuple<string, Size>[] designs)
		{
			Assert.Equal("security\\PinkLibrary", ConfigurationSettings.AppSettings["Folder_Name"]);
			MadeFolder(StudioFixture.CommonData("security"));
			string folder = Path.Combine(StudioFixture.CommonData("security"), "PinkLibrary", "Designs", "Blue");
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			MadeFolder(folder);
			foreach (Tuple<string, Size> design in designs)
			{
				File.Copy(f.MakeImage("thumb.png", 40, 30), Path.Combine(folder, "th_" + design.Item1), true);
				if (!design.Item2.IsEmpty)
					File.Copy(f.MakeImage("design.png", design.Item2.Width, design.Item2.Height), Path.Combine(folder, design.Item1), true);
			}
			libraryOpened = true;
			f.Job(() =>
			{
				f.Click("rbnTabLibrary");
				f.Field<ListBox>("categoryListBox").SelectedIndex = -1;
				ListBox folders = f.Field<ListBox>("ListBoxOne"), sources = f.Field<ListBox>("backgroundSourceList");
				folders.SelectedIndex = folders.Items.Add("Designs");
				sources.SelectedIndex = sources.Items.Add("Blue");
			});
			return Viewers.rstrImgListBackground;
		}

		private static Tuple<string, Size> Design(string name, int width = 0, int height = 0)
		{
			return Tuple.Create(name, new Size(width, height));
		}

		private void Select(RasterImageList list, int index)
		{
			f.Ui(() =>
			{
				foreach (RasterImageListItem item in list.Items)
					item.Selected = false;
				list.Items[index].Selected = true;
				return 0;
			});
		}

		private static string Tag(RasterImageList list, int index)
		{
			return list.Items[index].Tag.ToString();
		}

		[Fact]
		public void Library_ListsTheThumbnailsOfTheFolder_AndAppliesTheChosenTemplateToThePresentation()
		{
			RasterImageList list = OpenLibrary(Design("sea.png", 160, 120), Design("Corporate.pot.db"), Design("Corporate.png", 64, 48));
			f.Shot("library-thumbnails");
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);

			// Each thumbnail "th_X" stands for the design X beside it; a template's ".db" thumbnail for the template.
			string folder = Native(LibraryRoot + "Designs\\Blue\\");
			Assert.Equal(new[] { "Corporate.png", "Corporate.pot", "sea.png" }, list.Items.Cast<RasterImageListItem>().Select(i => Native(i.Tag.ToString()).Replace(folder, "")).OrderBy(n => n, StringComparer.Ordinal));

			// Apply template: the presentation takes the template (found through its picture of the same name).
			Select(list, list.Items.Cast<RasterImageListItem>().ToList().FindIndex(i => i.Tag.ToString().EndsWith(".pot")));
			f.Job(() => f.Click("PopupMenuItemThree"));
			f.AssertNoErrors();
			Assert.Equal(folder + "Corporate.png", Native(Presentation.TemplateName));
		}

		/// <summary>The picture the 3D text's background is filled with (the stand-in control keeps its file).</summary>
		private string ThreeDTextBackground()
		{
			object fill = ((N3DTEXTLib.IDualBackground)Viewers._n3dText.Background()).FillEffect();
			return (string)fill.GetType().GetProperty("ImageFile").GetValue(fill, null);
		}

		[Fact]
		public void Library_AppliesTheChosenBackgroundTo3DText_AndAsATransparentPictureOnTheCurrentLayer()
		{
			RasterImageList list = OpenLibrary(Design("sea.png", 160, 120));
			Select(list, 0);

			// 3D text: the background is saved into the working folder and becomes the 3D text's background fill.
			f.Job(() => Handler("OnThreeDTextItemClicked"));
			f.Shot("library-3d-text");
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			string background = ThreeDTextBackground();
			Assert.Contains("BackgroundImage", background);
			using (Bitmap saved = new Bitmap(Native(background)))
			{
				Assert.Equal(new Size(160, 120), saved.Size);
				Color c = saved.GetPixel(10, 10);
				Assert.True(c.R > 200 && c.G < 60 && c.B < 60, c.ToString());
			}
			Assert.True(f.Field<ButtonItem>("rbnTab3dText").Checked);

			// Transparency: the picture made see-through in its dialog goes onto a layer of its own, named after the image
			// object tool, stretched over the workspace.
			Aurigma.GraphicsMill.WinControls.MultiLayerViewer layers = Viewers.MultiLayerbmpViewer;
			f.Job(() => f.Click("PopupMenuItemTwo"), StudioFixture.Answer<BuilderImageTransparency>(d =>
			{
				StudioFixture.FieldOf<DevComponents.DotNetBar.Controls.Slider>(d, "sldTransparency").Value = 40;
				f.Shot("library-transparency-dialog");
				StudioFixture.FieldOf<ButtonX>(d, "buttonX2").PerformClick();
			}));
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			Aurigma.GraphicsMill.WinControls.Layer layer = f.Ui(() => layers.CurrentLayer);
			Assert.StartsWith("Image", layer.Name);
			Aurigma.GraphicsMill.WinControls.VObject picture = Assert.Single(f.Ui(() => layer.VObjects.Cast<Aurigma.GraphicsMill.WinControls.VObject>().ToList()));
			Assert.IsType<Aurigma.GraphicsMill.WinControls.ImageVObject>(picture);
			RectangleF bounds = f.Ui(() => picture.GetVObjectBounds());
			Assert.Equal(layers.WorkspaceWidth, bounds.Width, 1);
			Assert.Equal(layers.WorkspaceHeight, bounds.Height, 1);
		}

		[Fact]
		public void Library_BackgroundWiderThanThe3DText_IsNarrowedToIt_KeepingItsOwnHeight()
		{
			RasterImageList list = OpenLibrary(Design("band.png", 4000, 60));
			Select(list, 0);
			f.Job(() => Handler("OnThreeDTextItemClicked"));
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			int width = f.Ui(() => Viewers._n3dText.Width);
			Assert.True(width < 4000);
			using (Bitmap saved = new Bitmap(Native(ThreeDTextBackground())))
				Assert.Equal(new Size(width, 60), saved.Size);
		}

		[Fact]
		public void Library_Favourite_KeepsTwoCopiesAndAGalleryButton_AndDeleteRemovesTheDesignAfterAskingFirst()
		{
			RasterImageList list = OpenLibrary(Design("sea.png", 160, 120), Design("wave.png", 80, 60));
			int sea = list.Items.Cast<RasterImageListItem>().ToList().FindIndex(i => i.Tag.ToString().EndsWith("sea.png"));
			Select(list, sea);
			string favourites = MadeFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Elegue21"));
			GalleryContainer gallery = f.Field<GalleryContainer>("SizeGalleryTwo");
			int buttons = gallery.SubItems.Count;

			// Favourite: two numbered copies in the favourites cache and a gallery button showing the design.
			f.Job(() => f.Click("PopupMenuItemOne"));
			try
			{
				f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
				Assert.Equal(new[] { "cache.1.png", "cache.1.vr.png" }, Directory.GetFiles(favourites).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
				Assert.Equal(buttons + 1, gallery.SubItems.Count);
				ButtonItem button = (ButtonItem)gallery.SubItems[buttons];
				Assert.Equal(Native(Path.Combine(favourites, "cache.1.png")), Native((string)button.Tag));
				Assert.Contains(button, f.Field<GalleryGroup>("favouritesGroup").Items.Cast<BaseItem>());
				Assert.True(f.Field<RibbonBar>("EffectsRibbonBar").Visible);
				Color c = ((Bitmap)button.Image).GetPixel(5, 5);
				Assert.True(c.R > 200 && c.G < 60 && c.B < 60, c.ToString());
			}
			finally
			{
				f.Ui(() =>
				{
					foreach (BaseItem added in gallery.SubItems.Cast<BaseItem>().Skip(buttons).ToList())
					{
						gallery.SubItems.Remove(added);
						f.Field<GalleryGroup>("favouritesGroup").Items.Remove(added);
					}
					return 0;
				});
			}

			// Delete from the strip's menu: nothing goes on No; on Yes the design and its thumbnail go, from disk and strip.
			string design = Native(Tag(list, sea)), thumbnail = Path.Combine(Path.GetDirectoryName(design), "th_sea.png");
			List<string> asked = new List<string>();
			f.Job(() => f.Click("menuItemSlideClose"), StudioFixture.MessageAnswer(DialogResult.No, asked));
			Assert.Single(asked);
			Assert.Equal(2, list.Items.Count);
			Assert.True(File.Exists(design) && File.Exists(thumbnail));
			f.Job(() => f.Click("menuItemSlideClose"), StudioFixture.MessageAnswer(DialogResult.Yes));
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			Assert.Equal(new[] { "wave.png" }, list.Items.Cast<RasterImageListItem>().Select(i => Path.GetFileName(Native(i.Tag.ToString()))));
			Assert.False(File.Exists(design));
			Assert.False(File.Exists(thumbnail));
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(design), "wave.png")));
		}

		[Fact]
		public void Library_DeletingAPictureOfAMyPicturesFolder_RemovesThePictureWithItsThumbnail()
		{
			// The third-from-last category lists Documents\SmartBrand\<folder>; its third folder holds single pictures.
			MadeFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SmartBrand"));
			string folder = MadeFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SmartBrand", "Mine"));
			string picture = Path.Combine(folder, "sea.png"), thumbnail = Path.Combine(folder, "th_sea.png");
			File.Copy(f.MakeImage("design.png", 160, 120), picture);
			File.Copy(f.MakeImage("thumb.png", 40, 30), thumbnail);
			ListBox categories = f.Field<ListBox>("categoryListBox"), sources = f.Field<ListBox>("backgroundSourceList");
			List<object> added = new List<object>();
			try
			{
				f.Job(() =>
				{
					f.Click("rbnTabLibrary");
					categories.SelectedIndex = categories.Items.Count - 3;
					while (sources.Items.Count < 2)
						added.Add(sources.Items[sources.Items.Add("Other" + added.Count)]);
					sources.Items.Insert(2, "Mine");
					added.Add("Mine");
					sources.SelectedIndex = 2;
				});
				RasterImageList list = Viewers.rstrImgListBackground;
				Assert.Equal(1, list.Items.Count);
				Select(list, 0);
				f.Job(() => f.Click("menuItemSlideClose"), StudioFixture.MessageAnswer(DialogResult.Yes));
				f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
				Assert.Equal(0, list.Items.Count);
				Assert.False(File.Exists(thumbnail));
				Assert.False(File.Exists(picture));
			}
			finally
			{
				f.Ui(() =>
				{
					Viewers.rstrImgListBackground.Items.Clear();
					foreach (object item in added)
						sources.Items.Remove(item);
					categories.SelectedIndex = -1;
					return 0;
				});
			}
		}

		// ---- S3 downloads ----

		/// <summary>Empties the S3 stand-in's buckets and request list and gives back its folder.</summary>
		private LocalS3Server S3(out string folder)
		{
			folder = s3.Folder;
			foreach (string bucket in Directory.GetDirectories(folder))
				Directory.Delete(bucket, true);
			lock (s3.Server.Requests)
				s3.Server.Requests.Clear();
			return s3.Server;
		}

		private static string PutObject(string folder, string bucket, string key, string file)
		{
			string path = Path.Combine(folder, bucket, key.Replace('/', Path.DirectorySeparatorChar));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.Copy(file, path, true);
			return path;
		}

		[Fact]
		public void Library_DesignNotYetDownloaded_IsFetchedFromS3WithTheProgressForm_ThenApplied()
		{
			RasterImageList list = OpenLibrary(Design("sea.png"));
			string design = Native(Tag(list, 0));
			Assert.False(File.Exists(design));
			string bucket;
			LocalS3Server server = S3(out bucket);
			// The key is the design's path below the library, its separators made "-", as on Windows.
			string key = "Designs-Blue-sea.png";
			PutObject(bucket, "ixdavia.osd.software", key, f.MakeImage("stored.png", 120, 90));
			Select(list, 0);

			// Asked whether to fetch it (Yes), the design comes down through the progress form (which closes by itself
			// when done: too soon, mostly, for a screenshot).
			List<string> asked = new List<string>();
			f.Job(() => Handler("OnThreeDTextItemClicked"),
				StudioFixture.MessageAnswer(DialogResult.Yes, asked),
				w => w is ProgressbarForm && f.Shot("library-s3-download") != null);
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			Assert.Single(asked);
			Assert.Contains("GET /ixdavia.osd.software/" + Uri.EscapeDataString(key).Replace("%2F", "/"), server.Requests);
			AssertQuarters(design, 120, 90);
			// ... and, once there, applied as the 3D text's background.
			using (Bitmap applied = new Bitmap(Native(ThreeDTextBackground())))
				Assert.Equal(new Size(120, 90), applied.Size);
		}

		[Fact]
		public void ContentSync_FetchesTheNewPicturesOfEachContentFolder_SkipsThoseAlreadyHere_AndListsTheNewCategories()
		{
			string backgrounds = MadeFolder(StudioFixture.CommonData("Background Pictures"));
			MadeFolder(StudioFixture.CommonData("Project Templates"));
			string sea = MadeFolder(Path.Combine(backgrounds, "Nature", "Sea"));
			string old = f.MakeImage("old.png", 30, 20);
			File.Copy(old, Path.Combine(sea, "pngold.png"));
			string bucket;
			LocalS3Server server = S3(out bucket);
			{
				string wave = f.MakeImage("wave.png", 64, 48);
				PutObject(bucket, "actionstudio", "Background Pictures/Nature/Sea/wave.png", wave);
				PutObject(bucket, "actionstudio", "Background Pictures/Nature/Sea/pngold.png", wave);
				PutObject(bucket, "actionstudio", "Background Pictures/Nature/Sea/notes.txt", wave);
				PutObject(bucket, "actionstudio", "Project Templates/Business/Blue/pngcover.png", f.MakeImage("cover.png", 50, 40));
				ListBox backgroundFolders = f.Field<ListBox>("ListBoxOne"), templateFolders = f.Field<ListBox>("ListBoxTwo");

				List<Form> windows = f.Job(() => f.Click("libraryItemOne"), w => w is SplashScreen && f.Shot("content-sync") != null);
				f.AssertNoErrors();

				Assert.IsType<SplashScreen>(Assert.Single(windows));
				// Each content folder is listed by its prefix in the content bucket.
				Assert.Equal(new[] { "Background Pictures", "Project Templates", "Stock Photos", "Graphics Object/PowerPoint Objects" },
					server.Requests.Where(r => r.Contains("prefix=")).Select(r => Uri.UnescapeDataString(r.Substring(r.IndexOf("prefix=") + 7).Split('&')[0]).Replace('+', ' ')));
				// A new picture is fetched into its folder; one already here and one that is no png are not.
				AssertQuarters(Path.Combine(sea, "wave.png"), 64, 48);
				AssertQuarters(Path.Combine(sea, "pngold.png"), 30, 20);
				Assert.False(File.Exists(Path.Combine(sea, "notes.txt")));
				AssertQuarters(StudioFixture.CommonData(Path.Combine("Project Templates", "Business", "Blue", "pngcover.png")), 50, 40);
				Assert.Equal(new[] { "Background Pictures/Nature/Sea/wave.png", "Project Templates/Business/Blue/pngcover.png" },
					server.Requests.Where(r => r.StartsWith("GET /actionstudio/") && !r.Contains("?")).Select(r => Uri.UnescapeDataString(r.Substring(18))));
				// The new categories show in the library's folder lists.
				Assert.Equal("·  Nature", f.Ui(() => backgroundFolders.Items[0]));
				Assert.Contains("·  Business", f.Ui(() => templateFolders.Items.Cast<object>().ToList()));
			}
		}

		[Fact]
		public void ContentSync_ListsANewCategory_OnTheStudiosOwnThread()
		{
			string stock = MadeFolder(StudioFixture.CommonData("Stock Photos"));
			string bucket;
			LocalS3Server server = S3(out bucket);
			PutObject(bucket, "actionstudio", "Stock Photos/Animals/Cats/pngcat.png", f.MakeImage("cat.png", 40, 30));
			ListBox stockFolders = f.Field<ListBox>("folderListBox");
			// The list boxes are the studio window's: touched from another thread, they refuse it. The check is on
			// from the moment the splash is up (the stand-in answers nothing until then).
			bool check = Control.CheckForIllegalCrossThreadCalls;
			try
			{
				f.Job(() => { Monitor.Enter(server.Requests); f.Click("libraryItemOne"); }, w =>
				{
					if (!(w is SplashScreen))
						return false;
					Control.CheckForIllegalCrossThreadCalls = true;
					Monitor.Exit(server.Requests);
					return true;
				});
				f.AssertNoErrors();
			}
			finally
			{
				Control.CheckForIllegalCrossThreadCalls = check;
				f.Ui(() =>
				{
					if (Monitor.IsEntered(server.Requests))
						Monitor.Exit(server.Requests);
					return 0;
				});
			}
			AssertQuarters(Path.Combine(stock, "Animals", "Cats", "pngcat.png"), 40, 30);
			Assert.Contains("·  Animals", f.Ui(() => stockFolders.Items.Cast<object>().ToList()));
			f.Ui(() => { stockFolders.Items.Remove("·  Animals"); return 0; });
		}

		// ---- preferences, tips, about, help, exit ----

		/// <summary>A value of an INI file, read as the add-in's Win32 stand-in writes it.</summary>
		private static string Ini(string file, string section, string key)
		{
			string current = null;
			foreach (string line in File.ReadAllLines(file))
			{
				string l = line.Trim();
				if (l.StartsWith("[") && l.EndsWith("]"))
					current = l.Substring(1, l.Length - 2);
				else if (current == section && l.StartsWith(key + "="))
					return l.Substring(key.Length + 1);
			}
			return null;
		}

		[Fact]
		public void Preferences_OK_KeepsTheChoicesInActivationUploadKey_AndTheStudioTakesThem_ButNotWithAMissingFolder()
		{
			string settings = KeptFile(StudioFixture.CommonData("Activation.Upload.Key"));
			if (File.Exists(settings))
				File.Delete(settings);
			string designer = Directory.CreateDirectory(Path.Combine(f.Work, "designer")).FullName;
			string builder = Directory.CreateDirectory(Path.Combine(f.Work, "builder")).FullName;
			string threeD = Directory.CreateDirectory(Path.Combine(f.Work, "3d")).FullName;
			bool debug = (bool)StudioFixture.State("IsDebugMode");
			try
			{
				f.Job(() => f.Click("ViewButtonSeventeen"), StudioFixture.Answer<frmPreference>(d =>
				{
					f.Shot("preferences");
					d.cmbColorScheme.SelectedItem = "SteelBlue";
					d.chkShowTooltips.Checked = false;
					d.chkSpalshScreen.Checked = true;
					d.txtDesignerLocation.Text = designer;
					d.txtBuilderLocation.Text = builder;
					d.txt3dLocation.Text = threeD;
					d.chkSaveLog.Checked = true;
					d.txlLogloc.Text = Path.Combine(f.Work, "studio.log");
					StudioFixture.FieldOf<ButtonX>(d, "btnOK").PerformClick();
				}));
				f.AssertNoErrors();
				Assert.Equal("SteelBlue", Ini(settings, "Settings", "PodiumColor"));
				Assert.Equal("False", Ini(settings, "Settings", "ToolTips"));
				Assert.Equal("True", Ini(settings, "Settings", "SpalshShow"));
				Assert.Equal(designer, Ini(settings, "Locations", "Designer"));
				Assert.Equal(builder, Ini(settings, "Locations", "Builder"));
				Assert.Equal(threeD, Ini(settings, "Locations", "3D"));
				Assert.Equal("True", Ini(settings, "Log", "SaveLog"));
				Assert.Equal(Path.Combine(f.Work, "studio.log"), Ini(settings, "Log", "Log_Location"));
				Assert.False(f.Field<SuperTooltip>("ToolTooltip").Enabled);
				Assert.Equal(new[] { designer, builder, threeD }, new[] { f.Field<string>("currentPage"), f.Field<string>("imageDirectory"), f.Field<string>("text3dDirectory") });

				// With the settings file there, the saved log choice turns the debug log on (and off again).
				f.Job(() => f.Click("ViewButtonSeventeen"), StudioFixture.Answer<frmPreference>(d =>
				{
					d.txtDesignerLocation.Text = designer;
					d.txtBuilderLocation.Text = builder;
					d.txt3dLocation.Text = threeD;
					d.chkSaveLog.Checked = true;
					StudioFixture.FieldOf<ButtonX>(d, "btnOK").PerformClick();
				}));
				Assert.True((bool)StudioFixture.State("IsDebugMode"));
				f.Job(() => f.Click("ViewButtonSeventeen"), StudioFixture.Answer<frmPreference>(d =>
				{
					d.txtDesignerLocation.Text = designer;
					d.txtBuilderLocation.Text = builder;
					d.txt3dLocation.Text = threeD;
					d.chkSaveLog.Checked = false;
					StudioFixture.FieldOf<ButtonX>(d, "btnOK").PerformClick();
				}));
				Assert.False((bool)StudioFixture.State("IsDebugMode"));

				// A folder that isn't there: OK says so and keeps the dialog open; closed, it changes nothing.
				byte[] before = File.ReadAllBytes(settings);
				bool stayedOpen = false, tooltips = f.Field<SuperTooltip>("ToolTooltip").Enabled;
				List<string> said = new List<string>();
				f.Job(() => f.Click("ViewButtonSeventeen"), StudioFixture.Answer<frmPreference>(d =>
				{
					d.txtDesignerLocation.Text = Path.Combine(f.Work, "missing");
					d.txtBuilderLocation.Text = builder;
					d.txt3dLocation.Text = threeD;
					d.chkShowTooltips.Checked = !tooltips;
					StudioFixture.FieldOf<ButtonX>(d, "btnOK").PerformClick();
					stayedOpen = d.Visible;
				}), StudioFixture.MessageAnswer(DialogResult.OK, said));
				Assert.Contains("Unable to find path:" + Path.Combine(f.Work, "missing"), Assert.Single(said));
				Assert.True(stayedOpen);
				Assert.Equal(before, File.ReadAllBytes(settings));
				Assert.Equal(tooltips, f.Field<SuperTooltip>("ToolTooltip").Enabled);
			}
			finally
			{
				StudioFixture.SetState("IsDebugMode", debug);
				f.Ui(() => f.Field<SuperTooltip>("ToolTooltip").Enabled = true);
			}
		}

		[Fact]
		public void Tips_ShowsTheTipsInTurn_AndRemembersWhetherToShowThemAtStart()
		{
			string tips = KeptFile(StudioFixture.CommonData(Path.Combine("TelraTor", "PodiumPowerPoint.ini")));
			if (File.Exists(tips))
				File.Delete(tips);
			List<string> shown = new List<string>();
			bool showAtStart = true;
			f.Job(() => f.Click("ViewButtonFifteen"), StudioFixture.Answer<frmTips>(d =>
			{
				f.Shot("tips");
				RichTextBox text = StudioFixture.FieldOf<RichTextBox>(d, "rtbTips");
				shown.Add(text.Text);
				StudioFixture.FieldOf<Button>(d, "btnNext").PerformClick();
				shown.Add(text.Text);
				StudioFixture.FieldOf<Button>(d, "btnBack").PerformClick();
				StudioFixture.FieldOf<Button>(d, "btnBack").PerformClick();
				shown.Add(text.Text);
				CheckBox show = StudioFixture.FieldOf<CheckBox>(d, "chkShowTips");
				showAtStart = show.Checked;
				show.Checked = !show.Checked;
				StudioFixture.FieldOf<Button>(d, "btnClose").PerformClick();
			}));
			// A first start writes "15" as the show-at-start values, which then read back as no true or false (logged).
			f.AssertNoErrors("MyLoaded");

			// Tip 1 first, Next gives tip 2, Back from tip 1 wraps to the last tip (12, a hidden string: empty).
			Assert.Equal(Ini(tips, "Tip", "1"), shown[0]);
			Assert.StartsWith("Tip of the day: PodiumPowerPoint can be used", shown[0]);
			Assert.Equal(Ini(tips, "Tip", "2"), shown[1]);
			Assert.Equal("12", Ini(tips, "Tip", "Show"));
			Assert.Equal(string.Empty, shown[2]);
			// The show-at-start choice is kept, stored inverted.
			Assert.Equal(showAtStart.ToString(), Ini(tips, "Open", "Minutes"));
			bool again = false;
			f.Job(() => f.Click("ViewButtonFifteen"), StudioFixture.Answer<frmTips>(d => again = StudioFixture.FieldOf<CheckBox>(d, "chkShowTips").Checked));
			Assert.Equal(!showAtStart, again);
		}

		[Fact]
		public void HelpPane_EachHelpButtonShowsItsPage_AndAloneStaysChecked()
		{
			// The help tab brings the help pane (the help browser) over the viewers.
			f.Job(() => f.Click("ViewRibbonTab"));
			f.AssertNoErrors(QuickToolbar, ThreeDPaneMouse);
			Assert.True(f.Ui(() => Viewers.webBrowserHelp.Visible));
			string[] pages = { "ViewButtonTen", "ViewButtonEleven", "ViewButtonTwelve", "ViewButtonThirteen", "ViewButtonFourteen" };
			// Index, search, contents and overview; the start page is the one the window opens on.
			Assert.True(f.Field<ButtonItem>("ViewButtonTen").Checked);
			for (int page = 1; page < pages.Length; page++)
			{
				f.Job(() => f.Click(pages[page]));
				f.AssertNoErrors();
				Assert.Equal(pages.Select((p, i) => i == page), pages.Select(p => f.Field<ButtonItem>(p).Checked));
				Assert.True(f.Field<ProgressBarItem>("progressBarItem1").Visible);
			}
			f.Shot("help-pane");
			// The help mode button checks itself and unchecks the other two view modes.
			f.Job(() => f.Click("ViewButtonNine"));
			f.AssertNoErrors();
			Assert.Equal(new[] { false, false, true }, new[] { "ViewButtonSeven", "ViewButtonEight", "ViewButtonNine" }.Select(b => f.Field<ButtonItem>(b).Checked));
		}

		/// <summary>Runs the action with nothing marked as processed, so closing the studio asks about the slide design
		/// first; puts the mark back after.</summary>
		private void Unprocessed(Action action)
		{
			object processing = StudioFixture.State("IsProcessing");
			StudioFixture.SetState("IsProcessing", false);
			try
			{
				action();
			}
			finally
			{
				StudioFixture.SetState("IsProcessing", processing);
			}
		}

		/// <summary>An answer for the about box: its button of the given result is pressed.</summary>
		private Func<Form, bool> AboutAnswer(DialogResult result)
		{
			return w =>
			{
				if (w.GetType().Name != "frmAboutBox")
					return false;
				f.Shot("about");
				w.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<IButtonControl>().First(b => b.DialogResult == result).PerformClick();
				return true;
			};
		}

		[Fact]
		public void About_OK_ClosesTheStudio_AndLeavesTheRibbonToBuyNow_UnlessClosingIsCancelled()
		{
			AddinModule module = f.Module;
			ObroVik.MSO.ADXRibbonGroup studio = f.ModuleField<ObroVik.MSO.ADXRibbonGroup>("adxRibbonGroupStudio"), buyNow = f.ModuleField<ObroVik.MSO.ADXRibbonGroup>("adxRibbonGroupBuyNow");
			bool studioShown = studio.Visible, buyNowShown = buyNow.Visible;
			List<string> asked = new List<string>();
			try
			{
				// Cancel leaves everything as it was.
				f.Job(() => f.Click("ViewButtonSixteen"), AboutAnswer(DialogResult.Cancel));
				Assert.Equal(studioShown, studio.Visible);

				// OK closes the studio (here its closing is cancelled at the first question) and the ribbon keeps only
				// the buy-now group of the add-in's own.
				Unprocessed(() => f.Job(() => f.Click("ViewButtonSixteen"),
					AboutAnswer(DialogResult.OK),
					StudioFixture.MessageAnswer(DialogResult.Cancel, asked)));
				f.AssertNoErrors();
				Assert.Equal(new[] { "SaveSlideDesign" }, asked);
				Assert.True(f.Ui(() => f.Studio.Visible));
				Assert.False(studio.Visible);
				Assert.False(f.ModuleField<ObroVik.MSO.ADXRibbonGroup>("adxRibbonGroupDesign").Visible);
				Assert.False(f.ModuleField<ObroVik.MSO.ADXTaskPane>("adxTaskPane2007").Visible);
				Assert.True(buyNow.Visible);
			}
			finally
			{
				f.Ui(() =>
				{
					studio.Visible = studioShown;
					buyNow.Visible = buyNowShown;
					foreach (string group in new[] { "adxRibbonGroupDesign", "adxRibbonGroupHelp" })
						f.ModuleField<ObroVik.MSO.ADXRibbonGroup>(group).Visible = true;
					f.ModuleField<ObroVik.MSO.ADXRibbonButton>("adxRibbonMenuBtnLaunch").Visible = true;
					return 0;
				});
			}
		}

		[Fact]
		public void Exit_AsksToSaveFirst_AndClosingKeepsTheCaptureAreaSettings_UntilCancelled()
		{
			string settings = Path.Combine(MadeFolder(StudioFixture.CommonData("DataFiles")), "ActionPowerStudio.ini");
			OpenImage("before-exit.png", 40, 30);
			Leadtools.ScreenCapture.ScreenCaptureAreaOptions area = Support.CaptureHost.AreaOptions;
			Leadtools.ScreenCapture.ScreenCaptureAreaOptions ellipse = area;
			ellipse.AreaType = Leadtools.ScreenCapture.ScreenCaptureAreaType.Ellipse;
			ellipse.EllipseWidth = 24;
			Support.CaptureHost.AreaOptions = ellipse;
			List<string> asked = new List<string>();
			try
			{
				Unprocessed(() =>
				{
					// Cancel at the exit question: nothing happens.
					f.Job(() => f.Click("ExitButton"), StudioFixture.MessageAnswer(DialogResult.Cancel, asked));
					Assert.Single(asked);
					Assert.False(File.Exists(settings));

					// Not saving: the studio closes, keeping the capture area settings first; here the closing is cancelled
					// at its own first question, so the studio stays.
					f.Job(() => f.Click("ExitButton"), StudioFixture.MessageAnswer(DialogResult.No, asked), StudioFixture.MessageAnswer(DialogResult.Cancel, asked));
					f.AssertNoErrors();
					Assert.Equal("SaveSlideDesign", asked[2]);
					Assert.True(f.Ui(() => f.Studio.Visible));
					Assert.Equal("Ellipse", Ini(settings, "Line.Pencil.Settings", "AreaType"));
					Assert.Equal("24", Ini(settings, "Line.Pencil.Settings", "EllipseWidth"));
					Assert.Equal(ellipse.DrawLineColor.ToArgb().ToString(), Ini(settings, "Line.Pencil.Settings", "DrawLineColor"));
					// Having chosen not to save, the next close does not ask about the slide design again.
					Assert.True((bool)StudioFixture.State("IsProcessing"));
				});
			}
			finally
			{
				Support.CaptureHost.AreaOptions = area;
			}
		}
}

	/// <summary>
	/// The S3 stand-in (stubs/S3) for the tests that download: started on 127.0.0.1 at the endpoint the setting
	/// S3ServiceUrl names (in App.config, the configuration the add-in reads here), over a folder of its own in which
	/// each subfolder is a bucket.
	/// </summary>
	public sealed class S3StandIn : IDisposable
	{
		public S3StandIn()
		{
			Folder = Path.Combine(Path.GetTempPath(), "powerstudio-s3-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			Server = new LocalS3Server(Folder, ConfigurationSettings.AppSettings["S3ServiceUrl"]);
			Server.Start();
		}

		public LocalS3Server Server { get; private set; }
		public string Folder { get; private set; }

		public void Dispose()
		{
			Server.Dispose();
			Directory.Delete(Folder, true);
		}
	}
}
