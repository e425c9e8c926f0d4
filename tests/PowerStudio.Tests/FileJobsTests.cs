using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>Opening, making and saving images, projects and 3D text, each through the studio's own handlers.</summary>
	[Collection("Studio")]
	public class FileJobsTests
	{
		// The histogram's channel names are hidden strings (empty): no channel matches, its histogram stays unset.
		private const string Histogram = "UpdateHistogram";
		private readonly StudioFixture f;

		public FileJobsTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		private Color OriginalPixel(int x, int y)
		{
			using (System.Drawing.Bitmap shown = (System.Drawing.Bitmap)Viewers.bmpViewerOriginal.Bitmap)
				return shown.GetPixel(x, y);
		}

		/// <summary>Opens an image in the slide designer tab as the Open command does there.</summary>
		internal static void OpenImage(StudioFixture f, string image)
		{
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			f.OpenFile(image);
		}

		[Fact]
		public void Open_InTheSlideDesigner_LoadsTheChosenImageIntoTheViewers()
		{
			string image = f.MakeImage("open.png", 200, 120);
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			var windows = f.OpenFile(image);
			f.Shot("open-image");

			f.AssertNoErrors(Histogram);
			Assert.Single(windows);
			Assert.Equal(new Size(200, 120), new Size(Viewers.bmpViewerOriginal.Bitmap.Width, Viewers.bmpViewerOriginal.Bitmap.Height));
			Assert.Equal(200, Viewers.rstrOriginalViewer.Image.Width);
			Assert.Equal(Color.Blue.ToArgb(), OriginalPixel(10, 110).ToArgb());
			Assert.Equal(image, PowerStudio.sBackImageFile);
		}

		[Fact]
		public void Open_MakesThePreviewASixthOfTheImage_OnBothSides()
		{
			OpenImage(f, f.MakeImage("preview-sixth.png", 600, 60));
			f.AssertNoErrors(Histogram);
			Aurigma.GraphicsMill.Bitmap preview = f.Field<BitmapViewer>("bitmapViewer").Bitmap;
			Assert.Equal(new Size(100, 10), new Size(preview.Width, preview.Height));
		}

		[Fact]
		public void New_InTheSlideDesigner_AsksWhatToStartFromAndOpensTheChosenFile()
		{
			string image = f.MakeImage("new.bmp", 64, 48);
			f.Job(() => f.Click("rbnTabSlideDesigner"));
			var windows = f.Job(() => f.Click("NewButton"),
				StudioFixture.Answer<NewImage>(d =>
				{
					d.Controls.OfType<RadioButton>().Last().Checked = true;
					d.AcceptButton.PerformClick();
				}),
				StudioFixture.FileAnswer(image));

			f.AssertNoErrors(Histogram);
			Assert.IsType<NewImage>(windows[0]);
			Assert.Equal(2, windows.Count);
			Assert.Equal(64, Viewers.bmpViewerOriginal.Bitmap.Width);
			Assert.Equal(image, PowerStudio.sBackImageFile);
		}

		[Fact]
		public void SaveImage_WritesTheBitmapAndPutsItFirstInTheRecentItems_WhichOpenItAgain()
		{
			OpenImage(f, f.MakeImage("tosave.png", 90, 60));
			f.SetField("IsOpeningFile", false);
			string saved = Path.Combine(f.Work, "saved.png");
			f.Job(() => f.Click("SaveButton"), StudioFixture.FileAnswer(saved));

			f.AssertNoErrors(Histogram);
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(saved))
				Assert.Equal(Color.Yellow.ToArgb(), b.GetPixel(80, 50).ToArgb());
			Assert.Equal(saved, f.Field<DevComponents.DotNetBar.ButtonItem>("recentItemOne").Description);

			OpenImage(f, f.MakeImage("other.png", 30, 30));
			f.Job(() => f.Click("recentItemOne"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(90, Viewers.bmpViewerOriginal.Bitmap.Width);
			Assert.Equal(saved, PowerStudio.sBackImageFile);
		}

		[Fact]
		public void Project_SavedFromTheImageTab_OpensAgainWithItsLayersAndObjects()
		{
			MultiLayerViewer layers = Viewers.MultiLayerbmpViewer;
			f.Job(() => f.Click("rbnTabImage"));
			f.Job(() => f.Call("AddLayersToViewer", null, EventArgs.Empty), StudioFixture.Answer<Layername>(d =>
			{
				d.value = "Sky";
				d.btnOk.PerformClick();
			}));
			f.Ui(() => layers.CurrentLayer.VObjects.Add(new RectangleVObject(10, 10, 100, 50)));
			f.SetField("IsPrinting", false);
			string project = Path.Combine(f.Work, "project.ps");
			f.Job(() => f.Click("SaveButton"), StudioFixture.FileAnswer(project));
			f.AssertNoErrors();
			Assert.True(File.Exists(project));

			int count = layers.Layers.Count;
			f.Job(() => layers.Layers.Remove(layers.Layers[count - 1]));
			f.OpenFile(project);
			f.Shot("open-project");

			f.AssertNoErrors();
			Assert.Equal(count, layers.Layers.Count);
			Assert.Equal("Sky", layers.Layers[count - 1].Name);
			Assert.Single(layers.Layers[count - 1].VObjects);
			Assert.Contains("Sky", f.Field<MultilayerLeftpane>("leftPane").chkListBoxLayers.Items.Cast<string>());
		}

		[Fact]
		public void SaveLayer_ByCutInTheImageTab_IsLoadedIntoTheCurrentLayerByPaste()
		{
			MultiLayerViewer layers = Viewers.MultiLayerbmpViewer;
			Func<string, Func<Form, bool>> name = n => StudioFixture.Answer<Layername>(d =>
			{
				d.value = n;
				d.btnOk.PerformClick();
			});
			f.Job(() => f.Click("rbnTabImage"));
			f.Job(() => f.Call("AddLayersToViewer", null, EventArgs.Empty), name("Sea"));
			f.Ui(() => layers.CurrentLayer.VObjects.Add(new RectangleVObject(0, 0, 50, 50)));
			f.Job(() => f.Click("CutButton"));
			f.AssertNoErrors();
			Assert.True(File.Exists(StudioFixture.CommonData("PowerStudio/savelayer.bin")));

			f.Job(() => f.Call("AddLayersToViewer", null, EventArgs.Empty), name("Empty"));
			f.Job(() => f.Click("PasteButton"));

			f.AssertNoErrors();
			Assert.Equal("Loaded-layer Sea", layers.CurrentLayer.Name);
			Assert.Single(layers.CurrentLayer.VObjects);
			Assert.Contains("Loaded-layer Sea", f.Field<MultilayerLeftpane>("leftPane").chkListBoxLayers.Items.Cast<string>());
		}

		[Fact]
		public void ThreeDText_SavedFromItsTab_OpensAgainWithItsText()
		{
			AxN3DTEXTLib.AxN3dText text = Viewers._n3dText;
			f.Job(() => f.Click("rbnTab3dText"));
			f.Ui(() => text.Text = "Studio");
			f.SetField("IsGridShown", false);
			string file = Path.Combine(f.Work, "title.pset");
			f.Job(() => f.Click("SaveButton"), StudioFixture.FileAnswer(file));
			f.AssertNoErrors();
			Assert.True(File.Exists(file));

			f.Ui(() => text.Text = "Changed");
			f.OpenFile(file);
			f.Shot("open-3dtext");

			f.AssertNoErrors();
			Assert.Equal("Studio", text.Text);
		}
	}
}
