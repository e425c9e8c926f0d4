using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using Leadtools.WinForms;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>Undo and redo, zoom and view, resize, crop, flip, rotate and the clipboard, each by its control of the
	/// studio on an image opened in the slide designer.</summary>
	[Collection("Studio")]
	public class EditJobsTests
	{
		// The histogram's channel names are hidden strings (empty): no channel matches, its histogram stays unset.
		private const string Histogram = "UpdateHistogram";
		private readonly StudioFixture f;

		public EditJobsTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }
		private RasterImageViewer Preview { get { return f.Field<RasterImageViewer>("rasterViewer"); } }

		private Color Original(int x, int y)
		{
			using (System.Drawing.Bitmap b = (System.Drawing.Bitmap)Viewers.bmpViewerOriginal.Bitmap)
				return b.GetPixel(x, y);
		}

		private Color Raster(RasterImage image, int x, int y)
		{
			using (System.Drawing.Bitmap b = f.Pixels(image))
				return b.GetPixel(x, y);
		}

		private static Size SizeOf(RasterImage image)
		{
			return new Size(image.Width, image.Height);
		}

		private void Open(int width, int height)
		{
			FileJobsTests.OpenImage(f, f.MakeImage("edit" + width + "x" + height + ".png", width, height));
			f.AssertNoErrors(Histogram);
		}

		[Fact]
		public void FlipAndRotate_TurnThePictureInEveryViewer()
		{
			Open(200, 120);
			f.Job(() => f.Click("AdjustButtonFive"));
			Assert.Equal(Color.Lime.ToArgb(), Original(10, 10).ToArgb());
			f.Job(() => f.Click("AdjustButtonSix"));
			Assert.Equal(Color.Yellow.ToArgb(), Original(10, 10).ToArgb());
			f.Job(() => f.Click("RotateButton"));
			f.Shot("flip-rotate");

			f.AssertNoErrors(Histogram);
			Assert.Equal(new Size(120, 200), new Size(Viewers.bmpViewerOriginal.Bitmap.Width, Viewers.bmpViewerOriginal.Bitmap.Height));
			Assert.Equal(Color.Lime.ToArgb(), Original(10, 10).ToArgb());
			Assert.Equal(new Size(120, 200), SizeOf(Viewers.rstrOriginalViewer.Image));
			Assert.Equal(Color.Lime.ToArgb(), Raster(Viewers.rstrOriginalViewer.Image, 10, 10).ToArgb());
			Assert.Equal(new Size(20, 33), SizeOf(Preview.Image));
		}

		[Fact]
		public void UndoAndRedo_OfThePicture_StepBackAndForthThroughItsChanges()
		{
			Open(200, 120);
			f.Job(() => f.Click("AdjustButtonFive"));
			Assert.True(f.Field<DevComponents.DotNetBar.ButtonItem>("SlideButtonOne").Enabled);

			f.Job(() => f.Click("SlideButtonOne"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(Color.Red.ToArgb(), Original(10, 10).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), Raster(Viewers.rstrOriginalViewer.Image, 10, 10).ToArgb());
			Assert.True(f.Field<DevComponents.DotNetBar.ButtonItem>("SlideButtonTwo").Enabled);

			f.Job(() => f.Click("SlideButtonTwo"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(Color.Lime.ToArgb(), Original(10, 10).ToArgb());
			Assert.False(f.Field<DevComponents.DotNetBar.ButtonItem>("SlideButtonTwo").Enabled);
		}

		[Fact]
		public void UndoAndRedo_OfLayers_TakeADrawnRectangleAwayAndBack()
		{
			MultiLayerViewer layers = Viewers.MultiLayerbmpViewer;
			f.Job(() => f.Click("rbnTabImage"));
			f.Job(() => f.Click("NewButton"), StudioFixture.MessageAnswer(DialogResult.No));
			f.Job(() => f.Click("ImageButtonEleven"));
			f.Job(() => StudioFixture.Drag(layers, new Point(60, 60), new Point(160, 120)));
			f.Shot("layer-drawn");
			Layer drawn = layers.CurrentLayer;
			Assert.Equal(1, drawn.VObjects.Count);

			f.Job(() => f.Click("FlipButton"));
			f.AssertNoErrors();
			Assert.Equal(0, layers.CurrentLayer.VObjects.Count);
			Assert.True(f.Field<DevComponents.DotNetBar.ButtonItem>("redoButton").Enabled);

			f.Job(() => f.Click("redoButton"));
			f.AssertNoErrors();
			Assert.Equal(1, layers.CurrentLayer.VObjects.Count);
			Assert.Equal(drawn.Name, layers.CurrentLayer.Name);
		}

		[Fact]
		public void ZoomAndView_ScaleThePictureAndChangeHowItFillsTheViewer()
		{
			Open(200, 120);
			f.Job(() => f.Field<DevComponents.DotNetBar.SliderItem>("m_vOriginalViewerZoom").Value = 150);
			f.Shot("zoom");
			f.AssertNoErrors(Histogram);
			Assert.Equal(1.5f, Viewers.bmpViewerOriginal.Zoom);
			Assert.Equal(1.5, Viewers.rstrOriginalViewer.ScaleFactor);

			f.Job(() => f.Click("btnZoomOut"));
			Assert.Equal(RasterPaintSizeMode.Normal, Viewers.rstrOriginalViewer.SizeMode);
			f.Job(() => f.Click("btnZoomCalculate"));
			Assert.Equal(RasterPaintSizeMode.Fit, Viewers.rstrOriginalViewer.SizeMode);
			f.Job(() => f.Click("ViewButtonEighteen"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(RasterPaintSizeMode.Stretch, Viewers.rstrOriginalViewer.SizeMode);
			Assert.Equal(Aurigma.GraphicsMill.WinControls.ZoomMode.BestFit, Viewers.bmpViewerOriginal.ZoomMode);
		}

		[Fact]
		public void Resize_SetsThePictureToTheSizeTypedInTheDialog()
		{
			Open(200, 120);
			var windows = f.Job(() => f.Click("AdjustButtonThree"), StudioFixture.Answer<ResizeImageDialog>(d =>
			{
				Assert.Equal(200, d.intgImgWidth.Value);
				d.intgImgWidth.Value = 100;
				d.intgImgHeight.Value = 50;
				d.Controls.OfType<IButtonControl>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
			}));

			f.AssertNoErrors(Histogram);
			Assert.IsType<ResizeImageDialog>(Assert.Single(windows));
			Assert.Equal(new Size(100, 50), new Size(Viewers.bmpViewerOriginal.Bitmap.Width, Viewers.bmpViewerOriginal.Bitmap.Height));
			Assert.Equal(new Size(100, 50), SizeOf(Viewers.rstrOriginalViewer.Image));
			Assert.Equal(Color.Yellow.ToArgb(), Raster(Viewers.rstrOriginalViewer.Image, 90, 45).ToArgb());
		}

		[Fact]
		public void Crop_ToTheDrawnRectangle_KeepsOnlyThatPart()
		{
			Open(200, 120);
			f.Job(() => f.Click("AdjustButtonFour"));
			RasterImageViewer viewer = Viewers.rstrOriginalViewer;
			Size client = f.Ui(() => viewer.ClientSize);
			f.Job(() => StudioFixture.Drag(viewer, new Point(client.Width / 2 + 2, 2), new Point(client.Width - 2, client.Height / 2 - 2)));
			f.AssertNoErrors(Histogram);
			CropImage panel = f.Field<Panel>("contentPanel").Controls.OfType<CropImage>().Single();
			f.Job(() => StudioFixture.Click(panel.Controls.OfType<Control>().First(c => c is IButtonControl)));
			f.Shot("crop");

			f.AssertNoErrors(Histogram);
			Size cropped = SizeOf(viewer.Image);
			Assert.InRange(cropped.Width, 90, 100);
			Assert.InRange(cropped.Height, 50, 60);
			Assert.Equal(cropped, new Size(Viewers.bmpViewerOriginal.Bitmap.Width, Viewers.bmpViewerOriginal.Bitmap.Height));
			Assert.Equal(Color.Lime.ToArgb(), Original(5, 5).ToArgb());
			Assert.Equal(Color.Lime.ToArgb(), Original(cropped.Width - 5, cropped.Height - 5).ToArgb());
		}

		[Fact]
		public void Clipboard_CopyThenPaste_PutsTheCopiedPictureOnTheImageAsAFloater()
		{
			Open(80, 60);
			f.Job(() => f.Click("CopyButton"));
			f.AssertNoErrors(Histogram);
			Assert.True(f.Field<bool>("IsFirstRun"));
			Assert.Equal(Color.Yellow.ToArgb(), Original(70, 50).ToArgb());

			Open(40, 30);
			f.Job(() => f.Click("PasteButton"));
			f.Shot("paste");

			f.AssertNoErrors(Histogram);
			RasterImageViewer viewer = Viewers.rstrOriginalViewer;
			Assert.NotNull(viewer.FloaterImage);
			Assert.Equal(new Size(80, 60), SizeOf(viewer.FloaterImage));
			Assert.Equal(Color.Yellow.ToArgb(), Raster(viewer.FloaterImage, 70, 50).ToArgb());
			Assert.Equal(RasterViewerInteractiveMode.MoveFloater, viewer.InteractiveMode);
		}

		[Fact]
		public void Clipboard_Cut_TakesThePictureAndLeavesTheCanvasWhite()
		{
			Open(80, 60);
			f.Job(() => f.Click("CutButton"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(Color.White.ToArgb(), Raster(Viewers.rstrOriginalViewer.Image, 10, 10).ToArgb());
			Assert.Equal(Color.White.ToArgb(), Original(10, 10).ToArgb());

			Open(40, 30);
			f.Job(() => f.Click("PasteButton"));
			f.AssertNoErrors(Histogram);
			Assert.Equal(Color.Red.ToArgb(), Raster(Viewers.rstrOriginalViewer.FloaterImage, 10, 10).ToArgb());
		}
	}
}
