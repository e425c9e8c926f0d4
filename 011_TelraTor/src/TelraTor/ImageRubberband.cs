/*
 * A rectangle rubberband for a Graphics Mill viewer that paints a given bitmap inside its
 * rectangle. The rectangle keeps the bitmap's aspect ratio while it is resized.
 */
using System;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;

namespace TelraTor
{

	public sealed class ImageRubberband : RectangleRubberband
	{

		Bitmap m_image;

		public ImageRubberband(Bitmap image)
		{

			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			m_image = image;
			GripSize = 8;
			MaskStyle = MaskStyle.Ignore;
			ResizeMode = ResizeMode.Proportional;
			// Width over height; for example, an 800x600 bitmap gives 1.333, and proportional
			// resizing holds the rectangle to that ratio.
			Ratio = Convert.ToDouble(m_image.Width) / Convert.ToDouble(m_image.Height);
			Erasable = false;

		}


		protected override void OnViewerDoubleBufferPaint(PaintEventArgs e)
		{
			if (IsEmpty != true)
			{
				m_image.Draw(e.Graphics, Viewer.WorkspaceToControl(Rectangle, Unit.Pixel), Aurigma.GraphicsMill.Transforms.CombineMode.Copy, 1, Aurigma.GraphicsMill.Transforms.InterpolationMode.High);
			}
			base.OnViewerDoubleBufferPaint(e);
		}
	}

}
