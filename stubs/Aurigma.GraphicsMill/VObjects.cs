// Stands in for the Graphics Mill imaging library's vector objects (namespace Aurigma.GraphicsMill.WinControls):
// the objects a MultiLayerViewer's layers hold (paths, rectangles, lines, text, images, groups), the actions
// they support, and how each is drawn, hit and written to a stream. Coordinates are workspace units.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Aurigma.GraphicsMill.WinControls
{
    using Color = System.Drawing.Color;

    /// <summary>An object a layer holds.</summary>
    public interface IVObject
    {
        string Name { get; set; }
        IDesigner Designer { get; }
        RectangleF GetVObjectBounds();
        void Draw(Graphics g);
    }

    public interface IControlPointsProvider
    {
        VObjectActionCollection SupportedActions { get; }
    }

    /// <summary>Something the user may do to an object with the mouse; the keys name the actions.</summary>
    public class VObjectAction
    {
        public const int Resize = 1;
        public const int Rotate = 2;
        public const int Skew = 3;
        public const int ChangeTextArea = 4;

        internal VObjectAction() { }
        public bool Enabled { get; set; } = true;
    }

    public class ResizeVObjectAction : VObjectAction
    {
        internal ResizeVObjectAction() { }
    }

    public class RotateVObjectAction : VObjectAction
    {
        internal RotateVObjectAction() { }
        /// <summary>Cursor shown over the rotation grip.</summary>
        public Cursor RotatePointCursor { get; set; } = Cursors.Hand;
    }

    public class VObjectActionCollection
    {
        private readonly Dictionary<int, VObjectAction> _actions = new Dictionary<int, VObjectAction>();
        internal VObjectActionCollection(bool textArea)
        {
            _actions[VObjectAction.Resize] = new ResizeVObjectAction();
            _actions[VObjectAction.Rotate] = new RotateVObjectAction();
            _actions[VObjectAction.Skew] = new VObjectAction();
            if (textArea) _actions[VObjectAction.ChangeTextArea] = new VObjectAction { Enabled = false };
        }

        public VObjectAction this[int action] { get { return _actions[action]; } }
        public bool Contains(int action) { return _actions.ContainsKey(action); }
        internal bool IsEnabled(int action) { return _actions.ContainsKey(action) && _actions[action].Enabled; }
        internal IEnumerable<KeyValuePair<int, VObjectAction>> All { get { return _actions; } }
    }

    /// <summary>A vector object: a shape in its own (local) coordinates placed on the workspace by its Transform.</summary>
    public abstract class VObject : IVObject, IControlPointsProvider
    {
        private Matrix _transform = new Matrix();
        private VObjectActionCollection _actions;
        private IDesigner _designer;

        protected VObject(string name)
        {
            Name = name;
            _actions = new VObjectActionCollection(this is TextVObject);
        }

        internal Layer Layer { get; set; }

        public string Name { get; set; }
        public bool Locked { get; set; }
        public Matrix Transform { get { return _transform; } }
        public VObjectActionCollection SupportedActions { get { return _actions; } }
        public virtual IDesigner Designer { get { return _designer ?? (_designer = new GenericVObjectEditDesigner(new IVObject[] { this })); } }

        /// <summary>The object's rectangle in its own coordinates.</summary>
        protected internal abstract RectangleF LocalBounds { get; }

        public abstract void Draw(Graphics g);

        public RectangleF GetVObjectBounds()
        {
            RectangleF r = LocalBounds;
            PointF[] corners = { r.Location, new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
            _transform.TransformPoints(corners);
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (PointF p in corners)
            {
                left = Math.Min(left, p.X); top = Math.Min(top, p.Y);
                right = Math.Max(right, p.X); bottom = Math.Max(bottom, p.Y);
            }
            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        /// <summary>Whether a workspace point lies on the object (tolerance in workspace units).</summary>
        internal virtual bool HitTest(PointF point, float tolerance)
        {
            PointF[] p = { point };
            using (Matrix inverse = _transform.Clone())
            {
                if (!inverse.IsInvertible) return false;
                inverse.Invert();
                inverse.TransformPoints(p);
            }
            RectangleF r = LocalBounds;
            r.Inflate(tolerance, tolerance);
            return r.Contains(p[0]);
        }

        /// <summary>Tells the layer (and its viewer) that the object changed, so it is redrawn and recorded.</summary>
        public void Update()
        {
            if (Layer != null) Layer.OnChanged(this, LayerChangeType.Changed);
        }

        internal void SetTransform(Matrix matrix)
        {
            _transform = matrix;
            if (Layer != null) Layer.Invalidate();
        }

        protected virtual void WriteState(BinaryWriter w)
        {
            w.Write(Name ?? "");
            w.Write(Locked);
            foreach (float e in _transform.Elements) w.Write(e);
            foreach (KeyValuePair<int, VObjectAction> a in _actions.All) w.Write(a.Value.Enabled);
        }

        protected virtual void ReadState(BinaryReader r)
        {
            Name = r.ReadString();
            Locked = r.ReadBoolean();
            _transform = new Matrix(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
            _actions = new VObjectActionCollection(this is TextVObject);
            foreach (KeyValuePair<int, VObjectAction> a in _actions.All) a.Value.Enabled = r.ReadBoolean();
        }

        /// <summary>Puts the object's transform before the drawing's (as MultiplyTransform does: libgdiplus loses a
        /// scaled MultiplyTransform under a clip, as the viewer's workspace clip is).</summary>
        internal static void Place(Graphics g, Matrix transform)
        {
            Matrix m = g.Transform;
            m.Multiply(transform);
            g.Transform = m;
        }

        /// <summary>Writes the object with its type so Read can make it again.</summary>
        internal static void Write(BinaryWriter w, VObject o)
        {
            w.Write(o.GetType().AssemblyQualifiedName);
            o.WriteState(w);
        }

        internal static VObject Read(BinaryReader r)
        {
            Type type = Type.GetType(r.ReadString(), true);
            VObject o;
            try { o = (VObject)Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { o = (VObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type); }
            o.ReadState(r);
            return o;
        }

        // Pens, brushes, fonts and bitmaps are written as their plain values.
        internal static void WritePen(BinaryWriter w, Pen pen)
        {
            w.Write(pen != null);
            if (pen == null) return;
            w.Write(pen.Color.ToArgb());
            w.Write(pen.Width);
            w.Write((int)pen.DashStyle);
        }

        internal static Pen ReadPen(BinaryReader r)
        {
            return r.ReadBoolean() ? new Pen(Color.FromArgb(r.ReadInt32()), r.ReadSingle()) { DashStyle = (DashStyle)r.ReadInt32() } : null;
        }

        internal static void WriteBrush(BinaryWriter w, Brush brush)
        {
            SolidBrush solid = brush as SolidBrush;
            LinearGradientBrush linear = brush as LinearGradientBrush;
            w.Write((byte)(solid != null ? 1 : linear != null ? 2 : 0));
            if (solid != null) w.Write(solid.Color.ToArgb());
            if (linear == null) return;
            RectangleF r = linear.Rectangle;
            foreach (float v in new[] { r.X, r.Y, r.Width, r.Height }) w.Write(v);
            w.Write(linear.LinearColors[0].ToArgb());
            w.Write(linear.LinearColors[1].ToArgb());
            foreach (float e in linear.Transform.Elements) w.Write(e);
            w.Write((int)linear.WrapMode);
        }

        internal static Brush ReadBrush(BinaryReader r)
        {
            byte kind = r.ReadByte();
            if (kind == 1) return new SolidBrush(Color.FromArgb(r.ReadInt32()));
            if (kind != 2) return null;
            RectangleF rect = new RectangleF(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
            LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(r.ReadInt32()), Color.FromArgb(r.ReadInt32()), 0f);
            brush.Transform = new Matrix(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
            brush.WrapMode = (WrapMode)r.ReadInt32();
            return brush;
        }
    }

    /// <summary>A shape drawn from a path: filled with its brush, outlined with its pen.</summary>
    public class PathVObject : VObject
    {
        private GraphicsPath _path;
        private Brush _brush;

        internal PathVObject(GraphicsPath path, string name) : base(name) { _path = path; }

        private PathVObject() : this(new GraphicsPath(), "Path") { }

        public Pen Pen { get; private set; } = new Pen(Color.Black, 1);

        public Brush Brush
        {
            get { return _brush; }
            set { _brush = value; if (Layer != null) Layer.Invalidate(); }
        }

        internal GraphicsPath Path { get { return _path; } set { _path = value; if (Layer != null) Layer.Invalidate(); } }

        protected internal override RectangleF LocalBounds { get { return _path.PointCount == 0 ? RectangleF.Empty : _path.GetBounds(); } }

        /// <summary>The path in workspace coordinates, so brushes made from GetVObjectBounds line up with it.</summary>
        private GraphicsPath Placed()
        {
            GraphicsPath placed = (GraphicsPath)_path.Clone();
            placed.Transform(Transform);
            return placed;
        }

        public override void Draw(Graphics g)
        {
            if (_path.PointCount == 0) return;
            using (GraphicsPath placed = Placed())
            {
                if (_brush != null) g.FillPath(_brush, placed);
                if (Pen != null && Pen.Color.A > 0 && Pen.Width > 0) g.DrawPath(Pen, placed);
            }
        }

        internal override bool HitTest(PointF point, float tolerance)
        {
            if (_path.PointCount == 0) return false;
            using (GraphicsPath placed = Placed())
            using (Pen wide = new Pen(Color.Black, Math.Max(Pen == null ? 0 : Pen.Width, tolerance * 2)))
                return _brush != null && placed.IsVisible(point) || placed.IsOutlineVisible(point, wide);
        }

        protected override void WriteState(BinaryWriter w)
        {
            base.WriteState(w);
            PointF[] points = _path.PointCount == 0 ? new PointF[0] : _path.PathPoints;
            byte[] types = _path.PointCount == 0 ? new byte[0] : _path.PathTypes;
            w.Write(points.Length);
            for (int i = 0; i < points.Length; i++) { w.Write(points[i].X); w.Write(points[i].Y); w.Write(types[i]); }
            w.Write((int)_path.FillMode);
            WritePen(w, Pen);
            WriteBrush(w, _brush);
        }

        protected override void ReadState(BinaryReader r)
        {
            base.ReadState(r);
            int n = r.ReadInt32();
            PointF[] points = new PointF[n];
            byte[] types = new byte[n];
            for (int i = 0; i < n; i++) { points[i] = new PointF(r.ReadSingle(), r.ReadSingle()); types[i] = r.ReadByte(); }
            _path = n == 0 ? new GraphicsPath() : new GraphicsPath(points, types);
            _path.FillMode = (FillMode)r.ReadInt32();
            Pen = ReadPen(r);
            _brush = ReadBrush(r);
        }
    }

    public class RectangleVObject : PathVObject
    {
        public RectangleVObject(float x, float y, float width, float height) : base(Shape(x, y, width, height), "Rectangle") { }

        private RectangleVObject() : this(0, 0, 0, 0) { }

        private static GraphicsPath Shape(float x, float y, float width, float height)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(x, y, width, height));
            return path;
        }
    }

    public class LineVObject : PathVObject
    {
        internal LineVObject(PointF from, PointF to) : base(Shape(from, to), "Line") { }

        private LineVObject() : this(PointF.Empty, PointF.Empty) { }

        private static GraphicsPath Shape(PointF from, PointF to)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(from, to);
            return path;
        }
    }

    /// <summary>Text laid out in a rectangle (its text area), drawn with the brush and font.</summary>
    public class TextVObject : PathVObject
    {
        private string _text;
        private Font _font;

        internal TextVObject(string text, Font font, RectangleF area) : base(new GraphicsPath(), "Text")
        {
            _text = text;
            _font = font;
            Brush = new SolidBrush(Color.Black);
            Area = area;
        }

        private TextVObject() : this("", SystemFonts.DefaultFont, RectangleF.Empty) { }

        public string Text { get { return _text; } set { _text = value; if (Layer != null) Layer.Invalidate(); } }
        public Font Font { get { return _font; } set { _font = value; if (Layer != null) Layer.Invalidate(); } }
        public StringFormat Format { get; private set; } = new StringFormat();

        /// <summary>The text area in local coordinates; changing it re-lays the text without scaling it.</summary>
        internal RectangleF Area
        {
            get { return LocalBounds; }
            set
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(value);
                Path = path;
            }
        }

        public override void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            Place(g, Transform);
            if (Brush != null && !string.IsNullOrEmpty(_text)) g.DrawString(_text, _font, Brush, Area, Format);
            g.Restore(state);
        }

        protected override void WriteState(BinaryWriter w)
        {
            base.WriteState(w);
            w.Write(_text ?? "");
            w.Write(_font.FontFamily.Name);
            w.Write(_font.Size);
            w.Write((int)_font.Style);
            w.Write((int)_font.Unit);
            w.Write((int)Format.Alignment);
            w.Write((int)Format.LineAlignment);
        }

        protected override void ReadState(BinaryReader r)
        {
            base.ReadState(r);
            _text = r.ReadString();
            _font = new Font(r.ReadString(), r.ReadSingle(), (FontStyle)r.ReadInt32(), (GraphicsUnit)r.ReadInt32());
            Format = new StringFormat { Alignment = (StringAlignment)r.ReadInt32(), LineAlignment = (StringAlignment)r.ReadInt32() };
        }
    }

    /// <summary>A bitmap placed at (x, y), its natural size being its physical size in points (72 per inch).</summary>
    public class ImageVObject : VObject
    {
        private Bitmap _bitmap;

        /// <param name="copyBitmap">Keep a copy, so later changes to the given bitmap do not show.</param>
        public ImageVObject(Bitmap bitmap, bool copyBitmap, float x, float y) : base("Image")
        {
            _bitmap = copyBitmap ? bitmap.Clone() : bitmap;
            Transform.Translate(x, y);
        }

        private ImageVObject() : base("Image") { }

        protected internal override RectangleF LocalBounds
        {
            get { return new RectangleF(0, 0, _bitmap.Width * 72f / _bitmap.HorizontalResolution, _bitmap.Height * 72f / _bitmap.VerticalResolution); }
        }

        public override void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            Place(g, Transform);
            g.DrawImage(_bitmap.Gdi, LocalBounds);
            g.Restore(state);
        }

        protected override void WriteState(BinaryWriter w)
        {
            base.WriteState(w);
            using (MemoryStream png = new MemoryStream())
            using (System.Drawing.Bitmap gdi = _bitmap.Pixels.ToGdi())
            {
                gdi.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                w.Write((int)png.Length);
                w.Write(png.ToArray());
            }
            w.Write(_bitmap.HorizontalResolution);
            w.Write(_bitmap.VerticalResolution);
            w.Write((int)_bitmap.PixelFormat);
        }

        protected override void ReadState(BinaryReader r)
        {
            base.ReadState(r);
            using (MemoryStream png = new MemoryStream(r.ReadBytes(r.ReadInt32())))
            using (System.Drawing.Bitmap gdi = new System.Drawing.Bitmap(png))
                _bitmap = new Bitmap(gdi);
            _bitmap.HorizontalResolution = r.ReadSingle();
            _bitmap.VerticalResolution = r.ReadSingle();
            _bitmap.SetPixels(_bitmap.Pixels, (PixelFormat)r.ReadInt32());
        }
    }

    /// <summary>A group of objects edited together; the objects stay in their layer.</summary>
    public class CompositeVObject : VObject
    {
        public CompositeVObject() : base("Group") { }

        public List<IVObject> Children { get; } = new List<IVObject>();

        public override IDesigner Designer { get { return new GenericVObjectEditDesigner(Children.ToArray()); } }

        protected internal override RectangleF LocalBounds
        {
            get
            {
                RectangleF r = RectangleF.Empty;
                foreach (IVObject child in Children) r = r.IsEmpty ? child.GetVObjectBounds() : RectangleF.Union(r, child.GetVObjectBounds());
                return r;
            }
        }

        public override void Draw(Graphics g) { }
    }

    /// <summary>The objects of a layer, bottom first.</summary>
    public class VObjectCollection : IEnumerable<IVObject>
    {
        private readonly List<IVObject> _items = new List<IVObject>();
        private readonly Layer _layer;

        internal VObjectCollection(Layer layer) { _layer = layer; }

        public int Count { get { return _items.Count; } }
        public IVObject this[int index] { get { return _items[index]; } }
        public int IndexOf(IVObject item) { return _items.IndexOf(item); }

        public int Add(IVObject item)
        {
            Insert(_items.Count, item);
            return _items.Count - 1;
        }

        public void Insert(int index, IVObject item)
        {
            _items.Insert(index, item);
            if (item is VObject) ((VObject)item).Layer = _layer;
            _layer.OnChanged(item, LayerChangeType.Added);
        }

        public void Remove(IVObject item)
        {
            if (!_items.Remove(item)) return;
            if (item is VObject) ((VObject)item).Layer = null;
            _layer.OnChanged(item, LayerChangeType.Removed);
        }

        internal void Load(IEnumerable<VObject> items)
        {
            _items.Clear();
            foreach (VObject o in items) { o.Layer = _layer; _items.Add(o); }
        }

        public IEnumerator<IVObject> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }
}
