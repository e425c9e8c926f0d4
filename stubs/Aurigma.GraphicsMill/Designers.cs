// Stands in for the Graphics Mill imaging library's designers (namespace Aurigma.GraphicsMill.WinControls): the
// mouse tools of a MultiLayerViewer that select and edit vector objects (move, resize, rotate, skew, text area)
// and that create rectangles, ellipses, lines, polylines, text and images on the current layer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Aurigma.GraphicsMill.WinControls
{
    using Color = System.Drawing.Color;

    /// <summary>A mouse tool of a MultiLayerViewer.</summary>
    public interface IDesigner
    {
        void Draw(Graphics g);
        bool Connected { get; }
        IVObject[] VObjects { get; }
        void NotifyConnect(IVObjectHost vObjectHost);
        void NotifyDisconnect();
        bool NotifyKeyDown(KeyEventArgs e);
        bool NotifyKeyUp(KeyEventArgs e);
        bool NotifyMouseDoubleClick(EventArgs e);
        bool NotifyMouseDown(MouseEventArgs e);
        bool NotifyMouseMove(MouseEventArgs e);
        bool NotifyMouseUp(MouseEventArgs e);
        void UpdateSettings();
    }

    /// <summary>What a designer works on: the viewer's current layer and designer, and its coordinates.</summary>
    public interface IVObjectHost
    {
        Layer CurrentLayer { get; }
        IDesigner CurrentDesigner { get; set; }
        IDesigner DefaultDesigner { get; }
        float Zoom { get; }
        PointF ControlToWorkspace(Point point, Unit unit);
        void Invalidate();
        Cursor Cursor { get; set; }
    }

    /// <summary>Base of this library's designers: the host connection and selecting the object under the mouse.</summary>
    public abstract class VObjectDesigner : IDesigner
    {
        internal IVObjectHost Host { get; private set; }

        public bool Connected { get { return Host != null; } }
        public virtual IVObject[] VObjects { get { return new IVObject[0]; } }
        public virtual void NotifyConnect(IVObjectHost vObjectHost) { Host = vObjectHost; }
        public virtual void NotifyDisconnect() { Host = null; }
        public virtual void Draw(Graphics g) { }
        public virtual bool NotifyKeyDown(KeyEventArgs e) { return false; }
        public virtual bool NotifyKeyUp(KeyEventArgs e) { return false; }
        public virtual bool NotifyMouseDoubleClick(EventArgs e) { return false; }
        public virtual bool NotifyMouseDown(MouseEventArgs e) { return false; }
        public virtual bool NotifyMouseMove(MouseEventArgs e) { return false; }
        public virtual bool NotifyMouseUp(MouseEventArgs e) { return false; }
        public virtual void UpdateSettings() { if (Host != null) Host.Invalidate(); }

        internal PointF ToWorkspace(MouseEventArgs e) { return Host.ControlToWorkspace(e.Location, Unit.Pixel); }

        /// <summary>Four control pixels in workspace units.</summary>
        internal float Tolerance { get { return 4 / Host.Zoom; } }

        /// <summary>The topmost unlocked object of the current layer at the point.</summary>
        internal VObject HitObject(PointF p)
        {
            Layer layer = Host.CurrentLayer;
            if (layer == null || !layer.Visible) return null;
            for (int i = layer.VObjects.Count - 1; i >= 0; i--)
            {
                VObject o = layer.VObjects[i] as VObject;
                if (o != null && !o.Locked && o.HitTest(p, Tolerance)) return o;
            }
            return null;
        }

        /// <summary>Hands the host to the designer of the object under the mouse (or the default designer).</summary>
        internal bool SelectAt(MouseEventArgs e)
        {
            IVObjectHost host = Host;
            VObject hit = HitObject(ToWorkspace(e));
            host.CurrentDesigner = hit == null ? host.DefaultDesigner : hit.Designer;
            return hit != null && host.CurrentDesigner.NotifyMouseDown(e);
        }
    }

    /// <summary>The default designer: a click selects the object under the mouse.</summary>
    internal sealed class SelectionDesigner : VObjectDesigner
    {
        public override bool NotifyMouseDown(MouseEventArgs e) { return e.Button == MouseButtons.Left && SelectAt(e); }
    }

    /// <summary>Edits the selected objects: drag to move; one object also by its grips (resize or text area, skew, rotate).</summary>
    public class GenericVObjectEditDesigner : VObjectDesigner
    {
        private enum Mode { None, Move, Resize, Skew, Rotate }

        private readonly IVObject[] _objects;
        private Mode _mode;
        private int _grip;
        private PointF _start;
        private Matrix[] _startTransforms;
        private RectangleF _startArea;

        internal GenericVObjectEditDesigner(IVObject[] objects) { _objects = objects; }

        public override IVObject[] VObjects { get { return _objects; } }

        /// <summary>Shown on a right click over the viewer.</summary>
        public ContextMenu ContextMenu { get; set; }

        private VObject Single { get { return _objects.Length == 1 ? _objects[0] as VObject : null; } }

        /// <summary>Corners (0..3), side middles (4..7) and the rotation grip (8) of an object, in workspace units.</summary>
        private PointF[] Handles(VObject o)
        {
            RectangleF r = o.LocalBounds;
            float lift = 20 / Host.Zoom, cx = r.Left + r.Width / 2, cy = r.Top + r.Height / 2;
            PointF[] points = { r.Location, new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom),
                                new PointF(cx, r.Top), new PointF(r.Right, cy), new PointF(cx, r.Bottom), new PointF(r.Left, cy), new PointF(cx, r.Top) };
            o.Transform.TransformPoints(points);
            PointF top = points[4], bottom = points[6];
            float len = (float)Math.Sqrt((top.X - bottom.X) * (top.X - bottom.X) + (top.Y - bottom.Y) * (top.Y - bottom.Y));
            if (len > 0) points[8] = new PointF(top.X + (top.X - bottom.X) / len * lift, top.Y + (top.Y - bottom.Y) / len * lift);
            return points;
        }

        private bool Allowed(VObject o, int grip)
        {
            if (o.Locked) return false;
            if (grip < 4) return o.SupportedActions.IsEnabled(VObjectAction.Resize) || o.SupportedActions.IsEnabled(VObjectAction.ChangeTextArea);
            return o.SupportedActions.IsEnabled(grip < 8 ? VObjectAction.Skew : VObjectAction.Rotate);
        }

        private int HitHandle(PointF p)
        {
            VObject o = Single;
            if (o == null) return -1;
            PointF[] handles = Handles(o);
            for (int i = 8; i >= 0; i--)
                if (Allowed(o, i) && Math.Abs(handles[i].X - p.X) <= Tolerance * 1.5f && Math.Abs(handles[i].Y - p.Y) <= Tolerance * 1.5f) return i;
            return -1;
        }

        public override void Draw(Graphics g)
        {
            if (Host == null) return;
            float px = 1 / Host.Zoom;
            using (Pen frame = new Pen(Color.Black, px) { DashStyle = DashStyle.Dash })
            using (Brush grip = new SolidBrush(Color.White))
            using (Pen edge = new Pen(Color.Black, px))
            {
                foreach (IVObject item in _objects)
                {
                    VObject o = item as VObject;
                    if (o == null) { g.DrawRectangle(frame, Rectangle.Round(item.GetVObjectBounds())); continue; }
                    PointF[] h = Handles(o);
                    g.DrawPolygon(frame, new[] { h[0], h[1], h[2], h[3] });
                    if (o != Single) continue;
                    if (Allowed(o, 8)) g.DrawLine(edge, h[4], h[8]);
                    for (int i = 0; i < 9; i++)
                        if (Allowed(o, i))
                        {
                            RectangleF box = new RectangleF(h[i].X - 3 * px, h[i].Y - 3 * px, 6 * px, 6 * px);
                            if (i == 8) { g.FillEllipse(grip, box); g.DrawEllipse(edge, box); }
                            else { g.FillRectangle(grip, box); g.DrawRectangle(edge, box.X, box.Y, box.Width, box.Height); }
                        }
                }
            }
        }

        public override bool NotifyMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ContextMenu != null)
            {
                ContextMenu.Show((Control)Host, e.Location);
                return true;
            }
            if (e.Button != MouseButtons.Left) return false;
            PointF p = ToWorkspace(e);
            _grip = HitHandle(p);
            if (_grip >= 0) _mode = _grip < 4 ? Mode.Resize : _grip < 8 ? Mode.Skew : Mode.Rotate;
            else if (Array.Exists(_objects, o => o is VObject ? ((VObject)o).HitTest(p, Tolerance) : o.GetVObjectBounds().Contains(p))) _mode = Mode.Move;
            else return SelectAt(e);
            _start = p;
            _startTransforms = Array.ConvertAll(_objects, o => o is VObject ? ((VObject)o).Transform.Clone() : null);
            if (Single != null) _startArea = Single.LocalBounds;
            return true;
        }

        public override bool NotifyMouseMove(MouseEventArgs e)
        {
            PointF p = ToWorkspace(e);
            if (_mode == Mode.None)
            {
                int grip = HitHandle(p);
                Host.Cursor = grip == 8 ? ((RotateVObjectAction)Single.SupportedActions[VObjectAction.Rotate]).RotatePointCursor
                    : grip >= 0 ? Cursors.Cross : HitObject(p) != null ? Cursors.SizeAll : Cursors.Default;
                return false;
            }
            for (int i = 0; i < _objects.Length; i++)
            {
                VObject o = _objects[i] as VObject;
                if (o == null || o.Locked) continue;
                Matrix m = _startTransforms[i].Clone();
                if (_mode == Mode.Move) m.Translate(p.X - _start.X, p.Y - _start.Y, MatrixOrder.Append);
                else if (_mode == Mode.Rotate)
                {
                    PointF[] c = { new PointF(_startArea.Left + _startArea.Width / 2, _startArea.Top + _startArea.Height / 2) };
                    _startTransforms[i].TransformPoints(c);
                    double angle = Math.Atan2(p.Y - c[0].Y, p.X - c[0].X) - Math.Atan2(_start.Y - c[0].Y, _start.X - c[0].X);
                    m.RotateAt((float)(angle * 180 / Math.PI), c[0], MatrixOrder.Append);
                }
                else if (!Reshape(o, m, p)) continue;
                o.SetTransform(m);
            }
            Host.Invalidate();
            return true;
        }

        /// <summary>Resizes (or changes the text area) from the opposite corner, or skews from the opposite side, in local coordinates.</summary>
        private bool Reshape(VObject o, Matrix m, PointF p)
        {
            Matrix inverse = _startTransforms[0].Clone();
            if (!inverse.IsInvertible) return false;
            inverse.Invert();
            PointF[] local = { p, _start };
            inverse.TransformPoints(local);
            RectangleF r = _startArea;
            PointF[] corners = { r.Location, new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
            if (_mode == Mode.Resize)
            {
                PointF anchor = corners[(_grip + 2) % 4], dragged = corners[_grip];
                TextVObject text = o as TextVObject;
                if (text != null && text.SupportedActions.IsEnabled(VObjectAction.ChangeTextArea))
                {
                    text.Area = RectangleF.FromLTRB(Math.Min(anchor.X, local[0].X), Math.Min(anchor.Y, local[0].Y), Math.Max(anchor.X, local[0].X), Math.Max(anchor.Y, local[0].Y));
                    return false;
                }
                if (!o.SupportedActions.IsEnabled(VObjectAction.Resize) || dragged.X == anchor.X || dragged.Y == anchor.Y) return false;
                float sx = (local[0].X - anchor.X) / (dragged.X - anchor.X), sy = (local[0].Y - anchor.Y) / (dragged.Y - anchor.Y);
                if (Math.Abs(sx) < 0.01f || Math.Abs(sy) < 0.01f) return false;
                m.Translate(anchor.X, anchor.Y);
                m.Scale(sx, sy);
                m.Translate(-anchor.X, -anchor.Y);
                return true;
            }
            float dx = local[0].X - local[1].X, dy = local[0].Y - local[1].Y;
            bool vertical = _grip == 5 || _grip == 7;
            if (vertical ? r.Width == 0 : r.Height == 0) return false;
            PointF pivot = _grip == 4 ? new PointF(r.Left, r.Bottom) : _grip == 6 ? r.Location : _grip == 5 ? r.Location : new PointF(r.Right, r.Top);
            float k = vertical ? dy / r.Width * (_grip == 5 ? 1 : -1) : dx / r.Height * (_grip == 6 ? 1 : -1);
            m.Translate(pivot.X, pivot.Y);
            m.Shear(vertical ? 0 : k, vertical ? k : 0);
            m.Translate(-pivot.X, -pivot.Y);
            return true;
        }

        public override bool NotifyMouseUp(MouseEventArgs e)
        {
            if (_mode == Mode.None) return false;
            _mode = Mode.None;
            foreach (IVObject o in _objects)
                if (o is VObject) ((VObject)o).Update();
            return true;
        }
    }

    /// <summary>Base of the designers that create an object from a drag (or click) on the current layer.</summary>
    public abstract class VObjectCreateDesigner : VObjectDesigner
    {
        private PointF? _start;
        private PointF _end;

        public Pen Pen { get; } = new Pen(Color.Black, 1);
        public Brush Brush { get; set; }

        /// <summary>Makes the object for the drag from start to end (dragged false for a plain click), or null.</summary>
        internal abstract VObject Create(PointF start, PointF end, bool dragged);

        internal static RectangleF Span(PointF a, PointF b) { return RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y)); }

        /// <summary>Gives a new path object copies of this designer's pen and brush.</summary>
        internal PathVObject Styled(PathVObject o)
        {
            o.Pen.Color = Pen.Color;
            o.Pen.Width = Pen.Width;
            o.Pen.DashStyle = Pen.DashStyle;
            o.Brush = Brush == null ? null : (Brush)Brush.Clone();
            return o;
        }

        /// <summary>Puts the object on the current layer and hands the host over to its edit designer.</summary>
        internal void Add(VObject o)
        {
            IVObjectHost host = Host;
            if (o == null || host.CurrentLayer == null) return;
            host.CurrentLayer.VObjects.Add(o);
            host.CurrentDesigner = o.Designer;
        }

        public override bool NotifyMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return false;
            _start = _end = ToWorkspace(e);
            return true;
        }

        public override bool NotifyMouseMove(MouseEventArgs e)
        {
            if (_start == null) return false;
            _end = ToWorkspace(e);
            Host.Invalidate();
            return true;
        }

        public override bool NotifyMouseUp(MouseEventArgs e)
        {
            if (_start == null) return false;
            PointF start = _start.Value;
            _start = null;
            _end = ToWorkspace(e);
            bool dragged = Math.Abs(_end.X - start.X) > Tolerance || Math.Abs(_end.Y - start.Y) > Tolerance;
            Add(Create(start, _end, dragged));
            return true;
        }

        public override void Draw(Graphics g)
        {
            if (_start == null) return;
            using (Pen preview = new Pen(Color.Black, 1 / Host.Zoom) { DashStyle = DashStyle.Dash })
            {
                if (this is LineVObjectCreateDesigner) g.DrawLine(preview, _start.Value, _end);
                else { RectangleF r = Span(_start.Value, _end); g.DrawRectangle(preview, r.X, r.Y, r.Width, r.Height); }
            }
        }
    }

    public class RectangleVObjectCreateDesigner : VObjectCreateDesigner
    {
        internal override VObject Create(PointF start, PointF end, bool dragged)
        {
            RectangleF r = Span(start, end);
            return dragged ? Styled(new RectangleVObject(r.X, r.Y, r.Width, r.Height)) : null;
        }
    }

    public class EllipseVObjectCreateDesigner : VObjectCreateDesigner
    {
        internal override VObject Create(PointF start, PointF end, bool dragged)
        {
            if (!dragged) return null;
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Span(start, end));
            return Styled(new PathVObject(path, "Ellipse"));
        }
    }

    public class LineVObjectCreateDesigner : VObjectCreateDesigner
    {
        internal override VObject Create(PointF start, PointF end, bool dragged) { return dragged ? Styled(new LineVObject(start, end)) : null; }
    }

    /// <summary>Each click adds a corner; a double click or right click closes the shape (two points give a line).</summary>
    public class PolyLineVObjectCreateDesigner : VObjectCreateDesigner
    {
        private readonly List<PointF> _points = new List<PointF>();
        private PointF _cursor;

        internal override VObject Create(PointF start, PointF end, bool dragged)
        {
            if (_points.Count < 2) return null;
            GraphicsPath path = new GraphicsPath();
            path.AddLines(_points.ToArray());
            if (_points.Count > 2) path.CloseFigure();
            _points.Clear();
            return Styled(new PathVObject(path, "Polyline"));
        }

        public override bool NotifyMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) { Add(Create(PointF.Empty, PointF.Empty, true)); return true; }
            if (e.Button != MouseButtons.Left) return false;
            PointF p = ToWorkspace(e);
            if (_points.Count == 0 || _points[_points.Count - 1] != p) _points.Add(p);
            Host.Invalidate();
            return true;
        }

        public override bool NotifyMouseMove(MouseEventArgs e)
        {
            if (_points.Count == 0) return false;
            _cursor = ToWorkspace(e);
            Host.Invalidate();
            return true;
        }

        public override bool NotifyMouseUp(MouseEventArgs e) { return _points.Count > 0; }

        public override bool NotifyMouseDoubleClick(EventArgs e)
        {
            Add(Create(PointF.Empty, PointF.Empty, true));
            return true;
        }

        public override void Draw(Graphics g)
        {
            if (_points.Count == 0) return;
            List<PointF> line = new List<PointF>(_points) { _cursor };
            using (Pen preview = new Pen(Pen.Color, Pen.Width))
                g.DrawLines(preview, line.ToArray());
        }
    }

    /// <summary>Creates a text object in the dragged area, or sized to its text at a click.</summary>
    public class TextVObjectCreateDesigner : VObjectCreateDesigner
    {
        internal override VObject Create(PointF start, PointF end, bool dragged)
        {
            Font font = new Font(FontFamily.GenericSansSerif, 24f);
            const string text = "Text";
            RectangleF area = Span(start, end);
            if (!dragged)
                using (System.Drawing.Bitmap scratch = new System.Drawing.Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(scratch))
                {
                    SizeF size = g.MeasureString(text, font);
                    area = new RectangleF(start, new SizeF(size.Width * 1.25f + font.Size, size.Height));
                }
            TextVObject o = new TextVObject(text, font, area);
            if (Brush != null) o.Brush = (Brush)Brush.Clone();
            return o;
        }
    }

    /// <summary>Places the designer's bitmap at the click, or stretched over the dragged area.</summary>
    public class ImageVObjectCreateDesigner : VObjectCreateDesigner
    {
        public Bitmap Bitmap { get; set; }

        internal override VObject Create(PointF start, PointF end, bool dragged)
        {
            if (Bitmap == null || Bitmap.IsEmpty) return null;
            RectangleF area = Span(start, end);
            ImageVObject o = new ImageVObject(Bitmap, true, area.X, area.Y);
            RectangleF natural = o.LocalBounds;
            if (dragged && natural.Width > 0 && natural.Height > 0) o.Transform.Scale(area.Width / natural.Width, area.Height / natural.Height);
            return o;
        }
    }
}
