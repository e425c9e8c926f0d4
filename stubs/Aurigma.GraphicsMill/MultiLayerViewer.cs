// Stands in for the Graphics Mill imaging library's MultiLayerViewer (namespace Aurigma.GraphicsMill.WinControls):
// a viewer of a workspace (in points) holding layers of vector objects, edited through designers, with undo and
// redo, rendering to a Bitmap, and layers written to and read from a stream.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Aurigma.GraphicsMill.WinControls
{
    using Color = System.Drawing.Color;

    public enum LayerChangeType { Added, Removed, Changed }

    public class LayerEventArgs : EventArgs
    {
        public LayerEventArgs(Layer layer) { Layer = layer; }
        public Layer Layer { get; private set; }
    }

    public delegate void LayerEventHandler(object sender, LayerEventArgs e);

    public class LayerChangedEventArgs : EventArgs
    {
        public LayerChangedEventArgs(Layer layer, IVObject vObject, LayerChangeType changeType)
        {
            Layer = layer;
            VObject = vObject;
            ChangeType = changeType;
        }

        public Layer Layer { get; private set; }
        public IVObject VObject { get; private set; }
        public LayerChangeType ChangeType { get; private set; }
    }

    public delegate void LayerChangedEventHandler(object sender, LayerChangedEventArgs e);

    public class DesignerChangedEventArgs : EventArgs
    {
    }

    public delegate void DesignerChangedEventHandler(object sender, DesignerChangedEventArgs e);

    /// <summary>A named layer of vector objects.</summary>
    public class Layer
    {
        private bool _visible = true;

        public Layer(string name)
        {
            Name = name;
            VObjects = new VObjectCollection(this);
        }

        internal MultiLayerViewer Viewer { get; set; }

        public string Name { get; set; }
        public VObjectCollection VObjects { get; private set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Invalidate(); }
        }

        internal void Invalidate() { if (Viewer != null) Viewer.Invalidate(); }

        internal void OnChanged(IVObject vObject, LayerChangeType change) { if (Viewer != null) Viewer.OnLayerChanged(this, vObject, change); }

        internal void Draw(Graphics g)
        {
            if (!_visible) return;
            foreach (IVObject o in VObjects) o.Draw(g);
        }

        /// <summary>Writes the layer's name, visibility and objects to the stream (the stream stays open).</summary>
        public void Serialize(Stream stream)
        {
            using (BinaryWriter w = new BinaryWriter(stream, Encoding.UTF8, true)) Write(w);
        }

        /// <summary>Replaces the layer's name, visibility and objects with those read from the stream.</summary>
        public void Deserialize(Stream stream)
        {
            using (BinaryReader r = new BinaryReader(stream, Encoding.UTF8, true)) Read(r);
            Invalidate();
        }

        internal void Write(BinaryWriter w)
        {
            w.Write(Name ?? "");
            w.Write(_visible);
            List<VObject> objects = new List<VObject>();
            foreach (IVObject o in VObjects) if (o is VObject && !(o is CompositeVObject)) objects.Add((VObject)o);
            w.Write(objects.Count);
            foreach (VObject o in objects) VObject.Write(w, o);
        }

        internal void Read(BinaryReader r)
        {
            Name = r.ReadString();
            _visible = r.ReadBoolean();
            VObject[] objects = new VObject[r.ReadInt32()];
            for (int i = 0; i < objects.Length; i++) objects[i] = VObject.Read(r);
            VObjects.Load(objects);
        }
    }

    /// <summary>The viewer's layers, bottom first.</summary>
    public class LayerCollection : IEnumerable<Layer>
    {
        private readonly List<Layer> _items = new List<Layer>();
        private readonly MultiLayerViewer _viewer;

        internal LayerCollection(MultiLayerViewer viewer) { _viewer = viewer; }

        public int Count { get { return _items.Count; } }
        public Layer this[int index] { get { return _items[index]; } }
        public int IndexOf(Layer layer) { return _items.IndexOf(layer); }

        public int Add(Layer layer)
        {
            Insert(_items.Count, layer);
            return _items.Count - 1;
        }

        public void Insert(int index, Layer layer)
        {
            _items.Insert(index, layer);
            layer.Viewer = _viewer;
            _viewer.OnLayerAdded(layer);
        }

        public void Remove(Layer layer)
        {
            if (!_items.Remove(layer)) return;
            layer.Viewer = null;
            _viewer.OnLayerRemoved(layer);
        }

        public void Clear()
        {
            foreach (Layer layer in _items.ToArray()) Remove(layer);
        }

        /// <summary>Writes every layer and its objects to the stream (the stream stays open).</summary>
        public void Serialize(Stream stream)
        {
            using (BinaryWriter w = new BinaryWriter(stream, Encoding.UTF8, true)) Write(w);
        }

        /// <summary>Replaces all layers with those read from the stream.</summary>
        public void Deserialize(Stream stream)
        {
            using (BinaryReader r = new BinaryReader(stream, Encoding.UTF8, true)) Read(r);
        }

        internal void Write(BinaryWriter w)
        {
            w.Write(_items.Count);
            foreach (Layer layer in _items) layer.Write(w);
        }

        internal void Read(BinaryReader r)
        {
            Layer[] layers = new Layer[r.ReadInt32()];
            for (int i = 0; i < layers.Length; i++)
            {
                layers[i] = new Layer("");
                layers[i].Read(r);
            }
            foreach (Layer layer in _items) layer.Viewer = null;
            _items.Clear();
            foreach (Layer layer in layers) { layer.Viewer = _viewer; _items.Add(layer); }
            _viewer.OnLayersReplaced();
        }

        public IEnumerator<Layer> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>Shows and edits layers of vector objects on a workspace measured in points.</summary>
    public class MultiLayerViewer : ViewerBase, IVObjectHost
    {
        private readonly LayerCollection _layers;
        private readonly IDesigner _defaultDesigner = new SelectionDesigner();
        private IDesigner _designer;
        private Layer _currentLayer;
        private float _workspaceWidth = 1024, _workspaceHeight = 768;
        private readonly List<byte[]> _history = new List<byte[]>();
        private int _historyIndex = -1;

        public MultiLayerViewer()
        {
            BackColor = SystemColors.AppWorkspace;
            _layers = new LayerCollection(this);
            _layers.Add(new Layer("Layer"));
            CurrentDesigner = _defaultDesigner;
        }

        public event EventHandler CurrentLayerChanged;
        public event LayerEventHandler LayerAdded;
        public event LayerChangedEventHandler LayerChanged;
        public event DesignerChangedEventHandler DesignerChanged;

        public LayerCollection Layers { get { return _layers; } }

        public Layer CurrentLayer
        {
            get { return _currentLayer; }
            set
            {
                if (value == _currentLayer) return;
                _currentLayer = value;
                if (_designer != _defaultDesigner) CurrentDesigner = _defaultDesigner;
                Invalidate();
                CurrentLayerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IDesigner DefaultDesigner { get { return _defaultDesigner; } }

        public IDesigner CurrentDesigner
        {
            get { return _designer; }
            set
            {
                IDesigner designer = value ?? _defaultDesigner;
                if (designer == _designer) return;
                if (_designer != null) _designer.NotifyDisconnect();
                _designer = designer;
                designer.NotifyConnect(this);
                Cursor = Cursors.Default;
                Invalidate();
                DesignerChanged?.Invoke(this, new DesignerChangedEventArgs());
            }
        }

        public bool MultipleVObjectsTransformationEnabled { get; set; }

        public float WorkspaceWidth
        {
            get { return _workspaceWidth; }
            set { _workspaceWidth = value; UpdateZoom(); }
        }

        public float WorkspaceHeight
        {
            get { return _workspaceHeight; }
            set { _workspaceHeight = value; UpdateZoom(); }
        }

        internal override SizeF WorkspaceSize { get { return new SizeF(_workspaceWidth, _workspaceHeight); } }

        internal override void PaintWorkspace(Graphics g)
        {
            g.FillRectangle(Brushes.White, 0, 0, _workspaceWidth, _workspaceHeight);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsState state = g.Save();
            g.SetClip(new RectangleF(0, 0, _workspaceWidth, _workspaceHeight));
            foreach (Layer layer in _layers) layer.Draw(g);
            g.Restore(state);
            _designer.Draw(g);
        }

        /// <summary>Draws the visible layers into a new bitmap at the resolution given (72 dpi: one pixel per point).</summary>
        public Bitmap RenderWorkspace(float resolution)
        {
            float scale = resolution / 72f;
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Math.Max(1, (int)Math.Round(_workspaceWidth * scale)), Math.Max(1, (int)Math.Round(_workspaceHeight * scale)), System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.ScaleTransform(scale, scale);
                    foreach (Layer layer in _layers) layer.Draw(g);
                }
                Bitmap result = new Bitmap(image);
                result.HorizontalResolution = result.VerticalResolution = resolution;
                return result;
            }
        }

        internal void OnLayerAdded(Layer layer)
        {
            if (_currentLayer == null) CurrentLayer = layer;
            Invalidate();
            Track();
            LayerAdded?.Invoke(this, new LayerEventArgs(layer));
        }

        internal void OnLayerRemoved(Layer layer)
        {
            if (_currentLayer == layer) CurrentLayer = _layers.Count > 0 ? _layers[_layers.Count - 1] : null;
            Invalidate();
            Track();
        }

        internal void OnLayersReplaced()
        {
            _currentLayer = null;
            CurrentLayer = _layers.Count > 0 ? _layers[_layers.Count - 1] : null;
            CurrentDesigner = _defaultDesigner;
            Invalidate();
        }

        internal void OnLayerChanged(Layer layer, IVObject vObject, LayerChangeType change)
        {
            if (change == LayerChangeType.Removed && _designer != null && Array.IndexOf(_designer.VObjects, vObject) >= 0) CurrentDesigner = _defaultDesigner;
            Invalidate();
            Track();
            LayerChanged?.Invoke(this, new LayerChangedEventArgs(layer, vObject, change));
        }

        // Input goes to the current designer unless a navigator is working on the viewer.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Navigator == null) _designer.NotifyMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Navigator == null) _designer.NotifyMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Navigator == null) _designer.NotifyMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (Navigator == null) _designer.NotifyMouseDoubleClick(e);
            base.OnDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            _designer.NotifyKeyDown(e);
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            _designer.NotifyKeyUp(e);
            base.OnKeyUp(e);
        }

        // Undo and redo: the history holds the layers (written out) after each recorded change.
        public bool UndoRedoEnabled { get; set; }
        private bool _tracking;
        private byte[] _untracked;
        /// <summary>Turned on, it keeps the layers as they are, so the next change can be undone back to them.</summary>
        public bool UndoRedoTrackingEnabled { get { return _tracking; } set { _tracking = value; _untracked = value && UndoRedoEnabled ? Snapshot() : null; } }
        public int MaxUndoStepCount { get; set; } = 10;
        public bool CanUndo { get { return UndoRedoEnabled && _historyIndex > 0; } }
        public bool CanRedo { get { return UndoRedoEnabled && _historyIndex < _history.Count - 1; } }

        private byte[] Snapshot()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    w.Write(_layers.IndexOf(_currentLayer));
                    _layers.Write(w);
                }
                return stream.ToArray();
            }
        }

        private void Track()
        {
            if (!UndoRedoEnabled || !UndoRedoTrackingEnabled) return;
            if (_untracked != null) Record(_untracked);
            _untracked = null;
            SaveState();
        }

        /// <summary>Records the layers as an undo step (unless they are as last recorded).</summary>
        public void SaveState()
        {
            if (UndoRedoEnabled) Record(Snapshot());
        }

        private void Record(byte[] state)
        {
            if (_historyIndex >= 0 && StructuralComparisons.StructuralEqualityComparer.Equals(_history[_historyIndex], state)) return;
            _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            _history.Add(state);
            while (_history.Count > MaxUndoStepCount + 1) _history.RemoveAt(0);
            _historyIndex = _history.Count - 1;
        }

        public void ClearHistory()
        {
            _history.Clear();
            _historyIndex = -1;
        }

        public void Undo() { if (CanUndo) Restore(--_historyIndex); }

        public void Redo() { if (CanRedo) Restore(++_historyIndex); }

        private void Restore(int index)
        {
            _untracked = null;
            using (BinaryReader r = new BinaryReader(new MemoryStream(_history[index])))
            {
                int current = r.ReadInt32();
                _layers.Read(r);
                if (current >= 0 && current < _layers.Count) CurrentLayer = _layers[current];
            }
        }
    }
}
