using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Leadtools.WinForms;
using Xunit;

namespace TelraTor.PowerStudioTests
{
	/// <summary>Print, print preview and scan, each through the studio's own handlers.</summary>
	[Collection("Studio")]
	public class DeviceJobsTests
	{
		private readonly StudioFixture f;

		public DeviceJobsTests(StudioFixture fixture)
		{
			f = fixture;
		}

		private PowerstudioViewers Viewers { get { return f.Field<PowerstudioViewers>("psviewer"); } }

		[Fact]
		public void Print_ShowsThePictureInThePrintDialog_OrAsksForAPrinterWhenNoneIsInstalled()
		{
			FileJobsTests.OpenImage(f, f.MakeImage("print.png", 300, 200));
			List<string> texts = new List<string>();
			List<Form> windows = f.Job(() => f.Click("PrintButton"), StudioFixture.MessageAnswer(DialogResult.OK, texts),
				StudioFixture.Answer<PrintImageDialog>(d =>
				{
					f.Shot("print-preview");
				}));

			f.AssertNoErrors("UpdateHistogram");
			if (PrinterSettings.InstalledPrinters.Count == 0)
				Assert.Equal("Please, Install printer first!", Assert.Single(texts));
			else
				Assert.IsType<PrintImageDialog>(Assert.Single(windows));
		}

		[Fact]
		public void PrintPreview_PreviewsThePicturePrintedByTheImagePrinter_OrDoesNothingWithoutAPrinter()
		{
			FileJobsTests.OpenImage(f, f.MakeImage("preview.png", 300, 200));
			PrintPreviewDialog preview = null;
			List<Form> windows = f.Job(() => StudioFixture.Click(StudioFixture.FieldOf<ToolStripMenuItem>(Viewers, "printPreviewMenuItem")), StudioFixture.Answer<PrintPreviewDialog>(d =>
			{
				preview = d;
				f.Shot("print-preview-picture");
			}));

			f.AssertNoErrors("UpdateHistogram");
			if (PrinterSettings.InstalledPrinters.Count == 0)
				Assert.Empty(windows);
			else
				Assert.Same(f.Field<PrintDocument>("Printer"), Assert.IsType<PrintPreviewDialog>(Assert.Single(windows)).Document);
		}

		[Fact]
		public void Scan_AcquiresAPageFromTheSourceAndStoresIt_WhereMonoRefusesTheHiddenFilePattern()
		{
			RasterImageList list = Viewers.rstrImgListBackground;
			int before = list.Items.Count;
			f.Job(() => f.Click("ProgressButtonFive"));
			f.Shot("scan");

			Assert.True(f.Field<DevComponents.DotNetBar.RibbonTabItem>("rbnTabLibrary").Checked);
			Assert.NotNull(f.Field<Leadtools.Twain.TwainSession>("ScannerSession"));
			// The scanned page reaches the store, which numbers it by the files matching a pattern that is a
			// hidden string (empty): Mono refuses an empty pattern (.NET lists no file), so nothing is stored.
			string stored = Assert.Single(f.Errors, e => e.Contains("AddAcquiredImageToViewer"));
			Assert.Contains("Invalid path", stored);
			Assert.Equal(before, list.Items.Count);
			// The quick access toolbar of the library tab reads its flags from the settings file, whose name
			// is a hidden string too.
			f.AssertNoErrors("AddAcquiredImageToViewer", "LoadQuickToolbarFromSettings");
		}
	}
}
