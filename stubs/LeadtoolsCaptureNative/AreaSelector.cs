// Stands in for the native screen-capture library's on-screen selection: the frozen picture of the
// screen on which the user draws the area to capture (with the line, fill, cursor and information
// window the area options ask for) or clicks the object (window or control) to capture. Mouse: drag
// for a rectangle, rounded rectangle, ellipse, triangle or freehand shape, click the corners of a
// polygon and double-click to close it, right button to cancel. With keyboard use enabled the arrow
// keys move the cursor (Shift: by 10), Enter presses and releases, Space closes a polygon. The cancel
// key, or StopCapture, ends the selection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Leadtools.ScreenCapture.Internals
{
    internal sealed unsafe class AreaSelector : Form
    {
        // Area option flags (bits of tagLEADCAPTUREAREAOPTION.uFlags below the zoom)
        internal const int ShowDrawCursor = 0x1, IncludeCursor = 0x2, EnableKeyboard = 0x4, ShowOpaqueText = 0x8,
            ShowCursorPosition = 0x10, ShowCaptureSize = 0x20, ShowInfoWindow = 0x40, SensitiveInfoWindow = 0x80,
            ImageWithRegion = 0x100, UseDefaultValues = 0x200, ZoomNormal = 1 << 12;
        // Object option flags
        private const int ObjectInvert = 1, ObjectEnableKeyboard = 2;

        private readonly bool objectMode;
        private readonly tagLEADCAPTUREAREAOPTION area;
        private readonly tagLEADCAPTUREOBJECTOPTION objectOptions;
        private readonly Keys cancelKey;
        private readonly Rectangle screen = SystemInformation.VirtualScreen;
        private readonly Bitmap frozen;
        private readonly Timer stopTimer = new Timer();
        private readonly List<Point> points = new List<Point>();
        private bool pressed;
        private Point pointer = Cursor.Position;
        private IntPtr self;
        private IntPtr hovered;
        private Rectangle hoveredBounds;
        private GraphicsPath shape;

        internal AreaSelector(tagLEADCAPTUREAREAOPTION options, Keys cancelKey)
            : this(false, cancelKey)
        {
            if ((options.uFlags & UseDefaultValues) != 0)
                API.L_GetDefaultAreaOption(&options, options.uStructSize);
            area = options;
            Cursor = (area.uFlags & ShowDrawCursor) != 0 && area.hDrawCursor != null ? new Cursor(new IntPtr(area.hDrawCursor)) : Cursors.Cross;
        }

        internal AreaSelector(tagLEADCAPTUREOBJECTOPTION options, Keys cancelKey)
            : this(true, cancelKey)
        {
            objectOptions = options;
            Cursor = options.hSelectCursor != IntPtr.Zero ? new Cursor(options.hSelectCursor) : Cursors.Hand;
        }

        private AreaSelector(bool objectMode, Keys cancelKey)
        {
            this.objectMode = objectMode;
            this.cancelKey = cancelKey;
            frozen = API.Screenshot(screen);
            Name = "CaptureSelection";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = screen;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            DoubleBuffered = true;
            stopTimer.Interval = 50;
            stopTimer.Tick += delegate
            {
                if (API.Cancelled())
                    DialogResult = DialogResult.Cancel;
            };
        }

        /// <summary>Checks area options the way a capture needs them.</summary>
        internal static int Check(tagLEADCAPTUREAREAOPTION* options)
        {
            if (options->uType < tagLEADCAPTUREAREATYPE.CAPTURE_AREA_TRIANGLE || options->uType > tagLEADCAPTUREAREATYPE.CAPTURE_AREA_FREEHAND)
                return API.ERROR_CAPTURE_INVALID_AREA_TYPE;
            if (options->nFillPattern < 0 || options->nFillPattern > 6)
                return API.ERROR_CAPTURE_INVALID_FILL_PATTERN;
            if (options->uDrawLineStyle > 4)
                return API.ERROR_CAPTURE_INVALID_LINE_STYLE;
            if ((options->uFlags & ShowInfoWindow) != 0)
            {
                if (options->nInfoLeft < -2 || (options->nInfoTop < 0 && options->nInfoTop != -3 && options->nInfoTop != -4))
                    return API.ERROR_CAPTURE_INVALID_INFOWND_POS;
                if (options->nInfoWidth < -5 || options->nInfoWidth == 0 || options->nInfoHeight < -5 || options->nInfoHeight == 0)
                    return API.ERROR_CAPTURE_INVALID_INFOWND_SIZE;
            }
            return API.SUCCESS;
        }

        /// <summary>The side in pixels of an information window size preset (-1 tiny to -5 extra large).</summary>
        internal static int InfoWindowSide(int preset)
        {
            return 60 - 40 * preset;
        }

        /// <summary>Shows the frozen screen until the user has picked; gives the picture, its place and the window picked.</summary>
        internal int Select(out Bitmap picture, out Rectangle bounds, out IntPtr window)
        {
            picture = null;
            bounds = Rectangle.Empty;
            window = IntPtr.Zero;
            stopTimer.Start();
            DialogResult result = ShowDialog();
            stopTimer.Stop();
            if (result != DialogResult.OK)
                return API.ERROR_USER_ABORT;
            if (objectMode)
            {
                window = hovered;
                bounds = Rectangle.Intersect(hoveredBounds, screen);
            }
            else
                bounds = Rectangle.Intersect(Rectangle.Round(shape.GetBounds()), screen);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return API.ERROR_CAPTURE_ZERO_AREA_SIZE;

            picture = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.TranslateTransform(-bounds.X, -bounds.Y);
                if (!objectMode && (area.uFlags & ImageWithRegion) != 0)
                    g.SetClip(shape);
                g.DrawImage(frozen, screen.Location);
                if (!objectMode && (area.uFlags & IncludeCursor) != 0)
                    Cursors.Default.Draw(g, new Rectangle(pointer - (Size)Cursors.Default.HotSpot, Cursors.Default.Size));
            }
            return API.SUCCESS;
        }

        private bool KeyboardEnabled
        {
            get { return objectMode ? (objectOptions.uFlags & ObjectEnableKeyboard) != 0 : (area.uFlags & EnableKeyboard) != 0; }
        }

        private Point ToScreen(Point client)
        {
            return new Point(client.X + screen.X, client.Y + screen.Y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pointer = ToScreen(e.Location);
            if (e.Button == MouseButtons.Right)
                DialogResult = DialogResult.Cancel;
            else if (e.Button == MouseButtons.Left)
                Press();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            pointer = ToScreen(e.Location);
            Moved();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pointer = ToScreen(e.Location);
            if (e.Button == MouseButtons.Left)
                Release();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            ClosePolygon();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == cancelKey)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (!KeyboardEnabled)
                return;
            int step = e.Shift ? 10 : 1;
            Size move = e.KeyCode == Keys.Left ? new Size(-step, 0) : e.KeyCode == Keys.Right ? new Size(step, 0)
                : e.KeyCode == Keys.Up ? new Size(0, -step) : e.KeyCode == Keys.Down ? new Size(0, step) : Size.Empty;
            if (move != Size.Empty)
            {
                Cursor.Position = pointer = pointer + move;
                Moved();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (pressed)
                    Release();
                else
                    Press();
            }
            else if (e.KeyCode == Keys.Space)
                ClosePolygon();
        }

        private void Press()
        {
            if (objectMode)
            {
                if (hovered != IntPtr.Zero)
                    DialogResult = DialogResult.OK;
                return;
            }
            if (area.uType != tagLEADCAPTUREAREATYPE.CAPTURE_AREA_POLYGON)
            {
                points.Clear();
                pressed = true;
            }
            points.Add(pointer);
            Invalidate();
        }

        private void Moved()
        {
            if (objectMode)
            {
                if (self == IntPtr.Zero)
                    self = XDisplay.TopLevel(Handle);
                IntPtr top = XDisplay.TopLevelAt(pointer, false, self);
                hovered = top == IntPtr.Zero ? IntPtr.Zero : XDisplay.DeepestAt(top, pointer);
                hoveredBounds = hovered == IntPtr.Zero ? Rectangle.Empty : XDisplay.VisibleBounds(hovered);
            }
            else if (pressed && area.uType == tagLEADCAPTUREAREATYPE.CAPTURE_AREA_FREEHAND)
                points.Add(pointer);
            Invalidate();
        }

        private void Release()
        {
            if (!pressed)
                return;
            pressed = false;
            if (area.uType == tagLEADCAPTUREAREATYPE.CAPTURE_AREA_FREEHAND)
                points.Add(pointer);
            shape = CurrentShape();
            DialogResult = DialogResult.OK;
        }

        private void ClosePolygon()
        {
            if (objectMode || area.uType != tagLEADCAPTUREAREATYPE.CAPTURE_AREA_POLYGON || points.Count < 3)
                return;
            shape = new GraphicsPath();
            shape.AddPolygon(points.ToArray());
            DialogResult = DialogResult.OK;
        }

        /// <summary>The shape drawn so far (screen coordinates), or null.</summary>
        private GraphicsPath CurrentShape()
        {
            if (points.Count == 0)
                return null;
            GraphicsPath path = new GraphicsPath();
            if (area.uType == tagLEADCAPTUREAREATYPE.CAPTURE_AREA_FREEHAND || area.uType == tagLEADCAPTUREAREATYPE.CAPTURE_AREA_POLYGON)
            {
                List<Point> outline = new List<Point>(points);
                if (area.uType == tagLEADCAPTUREAREATYPE.CAPTURE_AREA_POLYGON)
                    outline.Add(pointer);
                if (outline.Count > 2)
                    path.AddPolygon(outline.ToArray());
                else if (outline.Count == 2)
                    path.AddLine(outline[0], outline[1]);
                return path;
            }
            Point a = points[0];
            Rectangle r = Rectangle.FromLTRB(Math.Min(a.X, pointer.X), Math.Min(a.Y, pointer.Y), Math.Max(a.X, pointer.X), Math.Max(a.Y, pointer.Y));
            switch (area.uType)
            {
                case tagLEADCAPTUREAREATYPE.CAPTURE_AREA_ELLIPSE:
                    path.AddEllipse(r);
                    break;
                case tagLEADCAPTUREAREATYPE.CAPTURE_AREA_TRIANGLE:
                    path.AddPolygon(new Point[] { new Point(r.Left, r.Bottom), new Point(r.Left + r.Width / 2, r.Top), new Point(r.Right, r.Bottom) });
                    break;
                case tagLEADCAPTUREAREATYPE.CAPTURE_AREA_ROUNDRECT:
                    int w = Math.Min((int)area.uEllipseWidth, r.Width), h = Math.Min((int)area.uEllipseHeight, r.Height);
                    if (w <= 0 || h <= 0)
                    {
                        path.AddRectangle(r);
                        break;
                    }
                    path.AddArc(r.Left, r.Top, w, h, 180, 90);
                    path.AddArc(r.Right - w, r.Top, w, h, 270, 90);
                    path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
                    path.AddArc(r.Left, r.Bottom - h, w, h, 90, 90);
                    path.CloseFigure();
                    break;
                default:
                    path.AddRectangle(r);
                    break;
            }
            return path;
        }

        private static Color FromColorRef(uint color, int alpha)
        {
            return Color.FromArgb(alpha, ColorTranslator.FromWin32(unchecked((int)color)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(frozen, 0, 0);
            g.TranslateTransform(-screen.X, -screen.Y);
            if (objectMode)
            {
                PaintObject(g);
                return;
            }
            using (GraphicsPath path = CurrentShape())
            {
                if (path != null)
                {
                    Color fore = FromColorRef(area.crFillForeColor, 80), back = FromColorRef(area.crFillBackColor, 80);
                    using (Brush fill = area.nFillPattern == 6 ? (Brush)new SolidBrush(fore) : new HatchBrush((HatchStyle)area.nFillPattern, fore, back))
                        g.FillPath(fill, path);
                    using (Pen line = new Pen(FromColorRef(area.crDrawLineColor, 255)))
                    {
                        line.DashStyle = (DashStyle)area.uDrawLineStyle;
                        g.DrawPath(line, path);
                    }
                }
            }
            if ((area.uFlags & ShowInfoWindow) != 0)
                PaintInfoWindow(g);
        }

        private void PaintObject(Graphics g)
        {
            if (hovered == IntPtr.Zero)
                return;
            if ((objectOptions.uFlags & ObjectInvert) != 0)
            {
                ColorMatrix invert = new ColorMatrix(new float[][] {
                    new float[] { -1, 0, 0, 0, 0 }, new float[] { 0, -1, 0, 0, 0 }, new float[] { 0, 0, -1, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0 }, new float[] { 1, 1, 1, 0, 1 } });
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(invert);
                    Rectangle r = hoveredBounds;
                    g.DrawImage(frozen, r, r.X - screen.X, r.Y - screen.Y, r.Width, r.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            else
            {
                int width = Math.Max(1, objectOptions.uBorderWidth);
                using (Pen pen = new Pen(Color.Red, width))
                {
                    pen.Alignment = PenAlignment.Inset;
                    g.DrawRectangle(pen, hoveredBounds);
                }
            }
        }

        /// <summary>The information window: a magnified view round the cursor, the cursor position and the area size.</summary>
        private void PaintInfoWindow(Graphics g)
        {
            int width = area.nInfoWidth < 0 ? InfoWindowSide(area.nInfoWidth) : area.nInfoWidth;
            int height = area.nInfoHeight < 0 ? InfoWindowSide(area.nInfoHeight) : area.nInfoHeight;
            int x = area.nInfoLeft == -1 ? screen.Left : area.nInfoLeft == -2 ? screen.Right - width : area.nInfoLeft;
            int y = area.nInfoTop == -3 ? screen.Top : area.nInfoTop == -4 ? screen.Bottom - height : area.nInfoTop;
            Rectangle info = new Rectangle(x, y, width, height);
            if ((area.uFlags & SensitiveInfoWindow) != 0 && info.Contains(pointer))
            {
                info.X = screen.Left + screen.Right - info.Right;
                if (info.Contains(pointer))
                    info.Y = screen.Top + screen.Bottom - info.Bottom;
            }
            int zoom = Math.Max(1, (area.uFlags >> 12) & 0xF);
            Rectangle source = new Rectangle(pointer.X - screen.X - width / zoom / 2, pointer.Y - screen.Y - height / zoom / 2, width / zoom, height / zoom);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.DrawImage(frozen, info, source, GraphicsUnit.Pixel);
            g.DrawRectangle(Pens.Black, info);

            List<string> lines = new List<string>();
            if ((area.uFlags & ShowCursorPosition) != 0)
                lines.Add(string.Format("X: {0}  Y: {1}", pointer.X, pointer.Y));
            RectangleF drawn = Rectangle.Empty;
            using (GraphicsPath path = CurrentShape())
                if (path != null)
                    drawn = path.GetBounds();
            if ((area.uFlags & ShowCaptureSize) != 0)
                lines.Add(string.Format("{0} x {1}", (int)drawn.Width, (int)drawn.Height));
            float top = info.Bottom;
            using (Brush text = new SolidBrush(FromColorRef(area.crTextForeColor, 255)))
            using (Brush back = new SolidBrush(FromColorRef(area.crTextBackColor, 255)))
            {
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    SizeF size = g.MeasureString(lines[i], Font);
                    top -= size.Height;
                    if ((area.uFlags & ShowOpaqueText) != 0)
                        g.FillRectangle(back, info.Left + 2, top, size.Width, size.Height);
                    g.DrawString(lines[i], Font, text, info.Left + 2, top);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                stopTimer.Dispose();
                frozen.Dispose();
                if (shape != null)
                    shape.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
