/*
 * Inserts a slide into the presentation open in PowerPoint, covers its first placeholder with an
 * embedded copy of "images.jpg" from the desktop and writes that file's path into the slide's
 * second shape. Any failure, such as no open presentation, is logged instead of thrown.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.IO;
using System.Windows.Forms;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;


namespace Support
{
	internal sealed class PowerPointExporter
	{
		Presentation pr;
		private Microsoft.Office.Interop.PowerPoint.Application pptApplication = new Microsoft.Office.Interop.PowerPoint.Application();

		public void AddPictureSlide()
		{
			try
			{
				pr = pptApplication.ActivePresentation;
				DialogResult dr = MessageBox.Show("Total" + pr.Slides.Count);
				// The new slide is inserted at the number of the currently selected slide, so it
				// takes that slide's place and pushes the selected slide one position later.
				Slide slide = pr.Slides.Add(pptApplication.ActiveWindow.Selection.SlideRange.SlideNumber, PpSlideLayout.ppLayoutTitle);
				Shape tempShape = (Shape)slide.Shapes[1];
				string imagePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "images.jpg");
				// With LinkToFile false and SaveWithDocument true, the picture is embedded rather
				// than linked.
				slide.Shapes.AddPicture(imagePath, MsoTriState.msoFalse,
					 MsoTriState.msoTrue, tempShape.Left, tempShape.Top, tempShape.Width, tempShape.Height);
				slide.Shapes[2].TextFrame.TextRange.Text = imagePath;
				slide.Select();
			}
			catch (Exception ex)
			{
				AppState.Logger2.LogError(ex.ToString());
			}
		}

	}
}
