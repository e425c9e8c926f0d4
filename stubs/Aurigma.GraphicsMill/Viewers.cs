// Stands in for the Graphics Mill imaging library's viewer controls (namespace Aurigma.GraphicsMill.WinControls):
// the common zooming and scrolling viewer, BitmapViewer that paints a Bitmap, the rectangle rubberband the user
// drags, and the pan and zoom navigators.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Aurigma.GraphicsMill.WinControls
{
    using Color = System.Drawing.Color;

    public enum ZoomMode { None, BestFit, FitToWidth, FitToHeight }

    public enum ZoomQuality { High, HighSpeed }

    public enum ResizeMode { Arbitrary, Proportional }

    /// <summary>Outer: the area outside the rubberband is dimmed with the mask colour; Ignore: no mask.</summary>
    public enum MaskStyle { Outer, Ignore }

    /// <summary>
    /// A control that shows a workspace (a picture, or layers of vector objects) zoomed and scrolled, with
    /// an optional rubberband and navigator working on it.
    /// </summary>
    public abstract class ViewerBase : Control
    {
        private float _zoom = 1;
        private ZoomMode _zoomMode;
        private Point _scroll;
        private IRubberband _rubberband;
        private Navigator _navigator;

        protected ViewerBase()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        public event EventHandler Zoomed;

        /// <summary>The workspace size in workspace units (pixels of the picture, points of the layers).</summary>
        internal abstract SizeF WorkspaceSize { get; }

        /// <summary>Paints the workspace on a surface already set to workspace units.</summary>
        internal abstract void PaintWorkspace(Graphics g);

        public float MinZoom { get { return 0.01f; } }
        public float MaxZoom { get { return 32f; } }

        public float Zoom
        {
            get { return _zoom; }
            set
            {
                float zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (zoom == _zoom) return;
                _zoom = zoom;
                ScrollingPosition = _scroll;
                Invalidate();
                Zoomed?.Invoke(this, EventArgs.Empty);
            }
        }

        public ZoomMode ZoomMode
        {
            get { return _zoomMode; }
            set { _zoomMode = value; UpdateZoom(); }
        }

        public ZoomQuality ZoomQuality { get; set; }
        public Color WorkspaceBorderColor { get; set; } = Color.Black;
        public int WorkspaceBorderWidth { get; set; } = 1;

        /// <summary>Top-left of the visible part of the zoomed workspace, in control pixels.</summary>
        public Point ScrollingPosition
        {
            get { return _scroll; }
            set
            {
                SizeF size = WorkspaceSize;
                _scroll = new Point(Math.Max(0, Math.Min(value.X, (int)(size.Width * _zoom) - ClientSize.Width)),
                                    Math.Max(0, Math.Min(value.Y, (int)(size.Height * _zoom) - ClientSize.Height)));
                Invalidate();
            }
        }

        public void Scroll(int dx, int dy) { ScrollingPosition = new Point(_scroll.X + dx, _scroll.Y + dy); }

        public IRubberband Rubberband
        {
            get { return _rubberband; }
            set
            {
                if (_rubberband != null) _rubberband.Disconnect();
                _rubberband = value;
                if (value != null) value.Connect(this);
                Invalidate();
            }
        }

        public Navigator Navigator
        {
            get { return _navigator; }
            set
            {
                if (_navigator != null) _navigator.Disconnect();
                _navigator = value;
                if (value != null) value.Connect(this);
                Invalidate();
            }
        }

        /// <summary>Where the workspace's top-left corner is painted: centred when it fits, else scrolled.</summary>
        private PointF Origin
        {
            get
            {
                SizeF size = WorkspaceSize;
                float w = size.Width * _zoom, h = size.Height * _zoom;
                return new PointF(w < ClientSize.Width ? (ClientSize.Width - w) / 2 : -_scroll.X, h < ClientSize.Height ? (ClientSize.Height - h) / 2 : -_scroll.Y);
            }
        }

        public Rectangle WorkspaceToControl(Rectangle rectangle, Unit unit)
        {
            PointF o = Origin;
            return Rectangle.Round(new RectangleF(o.X + rectangle.X * _zoom, o.Y + rectangle.Y * _zoom, rectangle.Width * _zoom, rectangle.Height * _zoom));
        }

        public PointF ControlToWorkspace(Point point, Unit unit)
        {
            PointF o = Origin;
            return new PointF((point.X - o.X) / _zoom, (point.Y - o.Y) / _zoom);
        }

        /// <summary>Zooms keeping the workspace point under the given control point in place.</summary>
        internal void ZoomAt(float zoom, Point at)
        {
            PointF w = ControlToWorkspace(at, Unit.Pixel);
            _zoomMode = ZoomMode.None;
            Zoom = zoom;
            ScrollingPosition = new Point((int)(w.X * _zoom - at.X), (int)(w.Y * _zoom - at.Y));
        }

        /// <summary>Recomputes the zoom the zoom mode asks for (after a resize or a new workspace size).</summary>
        internal void UpdateZoom()
        {
            SizeF size = WorkspaceSize;
            if (_zoomMode != ZoomMode.None && size.Width > 0 && size.Height > 0 && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                float fx = ClientSize.Width / size.Width, fy = ClientSize.Height / size.Height;
                Zoom = _zoomMode == ZoomMode.FitToWidth ? fx : _zoomMode == ZoomMode.FitToHeight ? fy : Math.Min(fx, fy);
            }
            ScrollingPosition = _scroll;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateZoom();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Scroll(0, -e.Delta / 2);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            SizeF size = WorkspaceSize;
            if (size.Width > 0 && size.Height > 0)
            {
                PointF o = Origin;
                GraphicsState state = g.Save();
                g.TranslateTransform(o.X, o.Y);
                g.ScaleTransform(_zoom, _zoom);
                g.InterpolationMode = ZoomQuality == ZoomQuality.HighSpeed ? System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor : System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                PaintWorkspace(g);
                g.Restore(state);
                if (WorkspaceBorderWidth > 0)
                    using (Pen pen = new Pen(WorkspaceBorderColor, WorkspaceBorderWidth))
                        g.DrawRectangle(pen, o.X - 1, o.Y - 1, size.Width * _zoom + 1, size.Height * _zoom + 1);
            }
            // Paint subscribers (the rubberband and navigator) draw over the workspace.
            base.OnPaint(e);
        }
    }

    /// <summary>Shows a Bitmap and follows its changes.</summary>
    public class BitmapViewer : ViewerBase
    {
        private Bitmap _bitmap;

        public BitmapViewer()
        {
            BackColor = SystemColors.AppWorkspace;
            Bitmap = new Bitmap();
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
            set
            {
                if (_bitmap != null) _bitmap.Changed -= OnBitmapChanged;
                _bitmap = value;
                if (_bitmap != null) _bitmap.Changed += OnBitmapChanged;
                UpdateZoom();
            }
        }

        private void OnBitmapChanged(object sender, BitmapChangedEventArgs e) { UpdateZoom(); }

        internal override SizeF WorkspaceSize { get { return _bitmap == null || _bitmap.IsEmpty ? SizeF.Empty : new SizeF(_bitmap.Width, _bitmap.Height); } }

        internal override void PaintWorkspace(Graphics g)
        {
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.DrawImage(_bitmap.Gdi, 0, 0, _bitmap.Width, _bitmap.Height);
        }
    }

    /// <summary>A tool working on a viewer through its mouse and paint events.</summary>
    public interface IRubberband
    {
        void Connect(ViewerBase viewer);
        void Disconnect();
    }

    /// <summary>Base of the rubberbands and navigators: hooks the viewer's mouse and paint events while connected.</summary>
    public abstract class ViewerTool : IRubberband
    {
        public ViewerBase Viewer { get; private set; }

        public void Connect(ViewerBase viewer)
        {
            Viewer = viewer;
            viewer.MouseDown += OnDown;
            viewer.MouseMove += OnMove;
            viewer.MouseUp += OnUp;
            viewer.Paint += OnPaint;
        }

        public void Disconnect()
        {
            if (Viewer == null) return;
            Viewer.MouseDown -= OnDown;
            Viewer.MouseMove -= OnMove;
            Viewer.MouseUp -= OnUp;
            Viewer.Paint -= OnPaint;
            Viewer.Cursor = Cursors.Default;
            Viewer.Invalidate();
            Viewer = null;
        }

        private void OnDown(object sender, MouseEventArgs e) { OnViewerMouseDown(e); }
        private void OnMove(object sender, MouseEventArgs e) { OnViewerMouseMove(e); }
        private void OnUp(object sender, MouseEventArgs e) { OnViewerMouseUp(e); }
        private void OnPaint(object sender, PaintEventArgs e) { OnViewerDoubleBufferPaint(e); }

        protected virtual void OnViewerMouseDown(MouseEventArgs e) { }
        protected virtual void OnViewerMouseMove(MouseEventArgs e) { }
        protected virtual void OnViewerMouseUp(MouseEventArgs e) { }
        protected virtual void OnViewerDoubleBufferPaint(PaintEventArgs e) { }

        internal PointF ToWorkspace(Point p) { return Viewer.ControlToWorkspace(p, Unit.Pixel); }
    }

    /// <summary>A rectangle over the workspace that the user draws, moves and resizes by its grips.</summary>
    public class RectangleRubberband : ViewerTool
    {
        private Rectangle _rectangle;
        private int _drag = -1;            // grip being dragged (0..7), 8 moving, 9 drawing anew
        private PointF _start;
        private Rectangle _startRectangle;

        public Rectangle Rectangle
        {
            get { return _rectangle; }
            set { _rectangle = value; Viewer?.Invalidate(); }
        }

        public bool IsEmpty { get { return _rectangle.Width <= 0 || _rectangle.Height <= 0; } }
        public bool Movable { get; set; } = true;
        public bool Erasable { get; set; } = true;
        public ResizeMode ResizeMode { get; set; }
        /// <summary>Width over height kept by the proportional resize mode (0: the rectangle's own).</summary>
        public double Ratio { get; set; }
        public int GripSize { get; set; } = 6;
        public Color GripColor { get; set; } = Color.White;
        public MaskStyle MaskStyle { get; set; }
        public Color MaskColor { get; set; } = Color.Black;
        public int MaskOpacity { get; set; } = 96;
        public Color OutlineColor1 { get; set; } = Color.Black;
        public Color OutlineColor2 { get; set; } = Color.White;

        /// <summary>Grip centres in control pixels: corners first (0..3), then the side middles (4..7).</summary>
        private Point[] Grips(Rectangle r)
        {
            return new[] { new Point(r.Left, r.Top), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom),
                           new Point(r.Left + r.Width / 2, r.Top), new Point(r.Right, r.Top + r.Height / 2), new Point(r.Left + r.Width / 2, r.Bottom), new Point(r.Left, r.Top + r.Height / 2) };
        }

        private int GripCount { get { return ResizeMode == ResizeMode.Proportional ? 4 : 8; } }

        private int HitGrip(Point p)
        {
            if (IsEmpty) return -1;
            Point[] grips = Grips(Viewer.WorkspaceToControl(_rectangle, Unit.Pixel));
            for (int i = 0; i < GripCount; i++)
                if (Math.Abs(grips[i].X - p.X) <= GripSize && Math.Abs(grips[i].Y - p.Y) <= GripSize) return i;
            return -1;
        }

        protected override void OnViewerMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _start = ToWorkspace(e.Location);
            _startRectangle = _rectangle;
            int grip = HitGrip(e.Location);
            if (grip >= 0) _drag = grip;
            else if (Movable && !IsEmpty && Viewer.WorkspaceToControl(_rectangle, Unit.Pixel).Contains(e.Location)) _drag = 8;
            else if (Erasable || IsEmpty) { _drag = 9; Rectangle = Rectangle.Empty; }
        }

        protected override void OnViewerMouseMove(MouseEventArgs e)
        {
            if (_drag < 0)
            {
                int grip = HitGrip(e.Location);
                Viewer.Cursor = grip == 0 || grip == 2 ? Cursors.SizeNWSE : grip == 1 || grip == 3 ? Cursors.SizeNESW : grip == 4 || grip == 6 ? Cursors.SizeNS
                    : grip >= 0 ? Cursors.SizeWE : Movable && !IsEmpty && Viewer.WorkspaceToControl(_rectangle, Unit.Pixel).Contains(e.Location) ? Cursors.SizeAll : Cursors.Cross;
                return;
            }
            PointF p = ToWorkspace(e.Location);
            int dx = (int)Math.Round(p.X - _start.X), dy = (int)Math.Round(p.Y - _start.Y);
            Rectangle r = _startRectangle;
            if (_drag == 8) { Rectangle = new Rectangle(r.X + dx, r.Y + dy, r.Width, r.Height); return; }
            int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            if (_drag == 9) { left = (int)_start.X; top = (int)_start.Y; right = (int)p.X; bottom = (int)p.Y; }
            else
            {
                if (_drag == 0 || _drag == 3 || _drag == 7) left += dx;
                if (_drag == 1 || _drag == 2 || _drag == 5) right += dx;
                if (_drag == 0 || _drag == 1 || _drag == 4) top += dy;
                if (_drag == 2 || _drag == 3 || _drag == 6) bottom += dy;
            }
            Rectangle n = Rectangle.FromLTRB(Math.Min(left, right), Math.Min(top, bottom), Math.Max(left, right), Math.Max(top, bottom));
            if (ResizeMode == ResizeMode.Proportional && n.Height > 0)
            {
                double ratio = Ratio > 0 ? Ratio : _startRectangle.Height > 0 ? (double)_startRectangle.Width / _startRectangle.Height : 1;
                int height = (int)Math.Round(n.Width / ratio);
                bool keepBottom = _drag == 9 ? p.Y < _start.Y : _drag == 0 || _drag == 1;
                n = new Rectangle(n.X, keepBottom ? n.Bottom - height : n.Y, n.Width, height);
            }
            Rectangle = n;
        }

        protected override void OnViewerMouseUp(MouseEventArgs e) { _drag = -1; }

        protected override void OnViewerDoubleBufferPaint(PaintEventArgs e)
        {
            if (IsEmpty) return;
            Graphics g = e.Graphics;
            Rectangle r = Viewer.WorkspaceToControl(_rectangle, Unit.Pixel);
            if (MaskStyle != MaskStyle.Ignore && MaskOpacity > 0)
                using (Region outside = new Region(Viewer.ClientRectangle))
                using (Brush mask = new SolidBrush(Color.FromArgb(Math.Min(255, MaskOpacity), MaskColor)))
                {
                    outside.Exclude(r);
                    g.FillRegion(mask, outside);
                }
            using (Pen solid = new Pen(OutlineColor1))
            using (Pen dashed = new Pen(OutlineColor2) { DashStyle = DashStyle.Dash })
            {
                g.DrawRectangle(solid, r);
                g.DrawRectangle(dashed, r);
            }
            using (Brush grip = new SolidBrush(GripColor))
            using (Pen edge = new Pen(OutlineColor1))
            {
                Point[] grips = Grips(r);
                for (int i = 0; i < GripCount; i++)
                {
                    Rectangle box = new Rectangle(grips[i].X - GripSize / 2, grips[i].Y - GripSize / 2, GripSize, GripSize);
                    g.FillRectangle(grip, box);
                    g.DrawRectangle(edge, box);
                }
            }
        }
    }

    /// <summary>Base of the navigators: tools that pan and zoom the viewer.</summary>
    public abstract class Navigator : ViewerTool
    {
    }

    /// <summary>Dragging scrolls the workspace.</summary>
    public class PanNavigator : Navigator
    {
        private Point? _last;

        protected override void OnViewerMouseDown(MouseEventArgs e) { _last = e.Location; Viewer.Cursor = Cursors.Hand; }

        protected override void OnViewerMouseMove(MouseEventArgs e)
        {
            if (_last == null) return;
            Viewer.Scroll(_last.Value.X - e.X, _last.Value.Y - e.Y);
            _last = e.Location;
        }

        protected override void OnViewerMouseUp(MouseEventArgs e) { _last = null; }
    }

    /// <summary>A click zooms in by a quarter around the point clicked.</summary>
    public class ZoomInNavigator : Navigator
    {
        protected override void OnViewerMouseUp(MouseEventArgs e) { Viewer.ZoomAt(Viewer.Zoom * 1.25f, e.Location); }
    }

    /// <summary>A click zooms out by a fifth around the point clicked.</summary>
    public class ZoomOutNavigator : Navigator
    {
        protected override void OnViewerMouseUp(MouseEventArgs e) { Viewer.ZoomAt(Viewer.Zoom / 1.25f, e.Location); }
    }

    /// <summary>The rectangle dragged is zoomed to fill the viewer; a plain click zooms in.</summary>
    public class ZoomRectangleNavigator : Navigator
    {
        private Point? _start;
        private Point _end;

        protected override void OnViewerMouseDown(MouseEventArgs e) { _start = _end = e.Location; }

        protected override void OnViewerMouseMove(MouseEventArgs e)
        {
            if (_start == null) return;
            _end = e.Location;
            Viewer.Invalidate();
        }

        protected override void OnViewerMouseUp(MouseEventArgs e)
        {
            if (_start == null) return;
            Rectangle r = Rectangle.FromLTRB(Math.Min(_start.Value.X, e.X), Math.Min(_start.Value.Y, e.Y), Math.Max(_start.Value.X, e.X), Math.Max(_start.Value.Y, e.Y));
            _start = null;
            if (r.Width < 4 || r.Height < 4) { Viewer.ZoomAt(Viewer.Zoom * 1.25f, e.Location); return; }
            PointF corner = ToWorkspace(r.Location);
            float zoom = Viewer.Zoom * Math.Min(Viewer.ClientSize.Width / (float)r.Width, Viewer.ClientSize.Height / (float)r.Height);
            Viewer.ZoomAt(zoom, Point.Empty);
            Viewer.ScrollingPosition = new Point((int)(corner.X * Viewer.Zoom), (int)(corner.Y * Viewer.Zoom));
        }

        protected override void OnViewerDoubleBufferPaint(PaintEventArgs e)
        {
            if (_start == null) return;
            using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dot })
                e.Graphics.DrawRectangle(pen, Rectangle.FromLTRB(Math.Min(_start.Value.X, _end.X), Math.Min(_start.Value.Y, _end.Y), Math.Max(_start.Value.X, _end.X), Math.Max(_start.Value.Y, _end.Y)));
        }
    }
}
