// Stands in for the 3D text ActiveX control (the N3dText coclass of N3DTEXTLib). There is no COM here and
// the control is a 3D renderer, so this is a plain Windows Forms control that implements N3DTEXTLib's
// interfaces, keeps every property it is given and draws the text flat with System.Drawing: the
// background fill over the whole control, the extruded sides as the view turns, the text in its fill,
// and a light-to-shade sheen while lighting is on. A mouse drag pans, turns or zooms the text as the
// event manager's drag mode says; clicks and keys raise the control's events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using N3DTEXTLib;

namespace N3dText
{
    public class N3dTextControl : Control, N3DTEXTLib.N3dText, I3dText
    {
        private const float EmSize = 100f;

        private readonly FillEffect fill;
        private readonly View3D view;
        private readonly Background background;
        private readonly LightModel lightModel;
        private readonly Material material;
        private readonly MouseResponse mouseResponse;
        private readonly Settings settings;
        private readonly EventManager eventManager;
        private readonly ImportExport importExport;
        private readonly LabelCollection labels = new LabelCollection();
        private readonly PrintManager printManager = new PrintManager();
        private readonly AspManager aspManager = new AspManager();
        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        private readonly Timer animationTimer = new Timer();
        private FontDisp textFont = new FontDisp(new Font(FontFamily.GenericSansSerif, 24f, FontStyle.Bold));
        private float textExtrusion = 0.2f;
        private float lineSpacing = 1f;
        private bool redraw = true;
        private GraphicsPath shownText;
        private Point dragFrom;
        private bool dragging;

        public event _DNGLTextEvents_BackgroundMouseEventEventHandler BackgroundMouseEvent;
        // The stand-in draws no labels and downloads nothing, so the label and download events
        // are kept for their subscribers but never raised.
        public event _DNGLTextEvents_LabelMouseEventEventHandler LabelMouseEvent;
        public event _DNGLTextEvents_TextMouseEventEventHandler TextMouseEvent;
        private _DNGLTextEvents_OnDragOverEventHandler dragOverHandlers;
        private _DNGLTextEvents_OnDropEventHandler dropHandlers;
        public event _DNGLTextEvents_KeyboardEventEventHandler KeyboardEvent;
        public event _DNGLTextEvents_OnDownloadDataAvailableEventHandler OnDownloadDataAvailable;
        public event _DNGLTextEvents_OnDownloadDataProgressEventHandler OnDownloadDataProgress;
        public event _DNGLTextEvents_OnDownloadDataFailedEventHandler OnDownloadDataFailed;

        public N3dTextControl()
        {
            fill = new FillEffect(this, Color.SteelBlue);
            view = new View3D(this);
            background = new Background(this);
            lightModel = new LightModel(this);
            material = new Material(this);
            mouseResponse = new MouseResponse(this);
            settings = new Settings(this);
            eventManager = new EventManager(this);
            importExport = new ImportExport(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            animationTimer.Tick += new EventHandler(AnimationTimer_Tick);
            AllowDrop = true;
        }

        /// <summary>
        /// Named like Control's OnDragOver and OnDrop methods, so these two are given through the
        /// interface only.
        /// </summary>
        event _DNGLTextEvents_OnDragOverEventHandler _DNGLTextEvents_Event.OnDragOver
        {
            add { dragOverHandlers += value; }
            remove { dragOverHandlers -= value; }
        }

        event _DNGLTextEvents_OnDropEventHandler _DNGLTextEvents_Event.OnDrop
        {
            add { dropHandlers += value; }
            remove { dropHandlers -= value; }
        }

        string I3dText.Text
        {
            get { return Text; }
            set { Text = value; }
        }

        stdole.IFontDisp I3dText.TextFont
        {
            get { return textFont; }
            set
            {
                textFont = value as FontDisp ?? new FontDisp(new Font(value.Name, (float)value.Size, (value.Bold ? FontStyle.Bold : 0) | (value.Italic ? FontStyle.Italic : 0)));
                Changed();
            }
        }

        float I3dText.TextExtrusion
        {
            get { return textExtrusion; }
            set { textExtrusion = value; Changed(); }
        }

        float I3dText.LineSpacing
        {
            get { return lineSpacing; }
            set { lineSpacing = value; Changed(); }
        }

        /// <summary>
        /// While false, changes are kept but not drawn; setting it true draws them.
        /// </summary>
        bool I3dText.Redraw
        {
            get { return redraw; }
            set { redraw = value; Changed(); }
        }

        void IDual3dText.Update()
        {
            Redisplay();
        }

        void I3dText.Update()
        {
            Redisplay();
        }

        public NFillEffect FillEffect()
        {
            return fill;
        }

        public NMaterial Material()
        {
            return material;
        }

        public NMouseResponse MouseResponse()
        {
            return mouseResponse;
        }

        public N3DView Get3DView()
        {
            return view;
        }

        public NBackground Background()
        {
            return background;
        }

        public NLightModel LightModel()
        {
            return lightModel;
        }

        public NImportExport ImportExport()
        {
            return importExport;
        }

        public IDualEventManager EventManager()
        {
            return eventManager;
        }

        public NLabelCollection LabelCollection()
        {
            return labels;
        }

        public stdole.IPictureDisp Picture(bool UseWindowDimensions, int Width, int Height, int BitsPerPixel = 24)
        {
            return new PictureDisp(RenderBitmap(UseWindowDimensions, Width, Height, false, BitsPerPixel));
        }

        public IDualPrintManager PrintManager()
        {
            return printManager;
        }

        public NAspManager AspManager()
        {
            return aspManager;
        }

        public IDualSettings Settings()
        {
            return settings;
        }

        public void ShowPropertySheet()
        {
            PropertyDialog.Show(this, "Properties", new TextPage(this), fill, background.Fill, view, lightModel, material, settings, mouseResponse, eventManager);
        }

        public void AboutBox()
        {
            MessageBox.Show(this, "3D text control (flat System.Drawing stand-in)", "About");
        }

        object I3dText.FillEffect() { return fill; }
        object I3dText.Material() { return material; }
        object I3dText.MouseResponse() { return mouseResponse; }
        object I3dText.Get3DView() { return view; }
        object I3dText.Background() { return background; }
        object I3dText.LightModel() { return lightModel; }
        object I3dText.ImportExport() { return importExport; }
        object I3dText.EventManager() { return eventManager; }
        object I3dText.LabelCollection() { return labels; }
        object I3dText.PrintManager() { return printManager; }
        object I3dText.AspManager() { return aspManager; }
        object I3dText.Settings() { return settings; }

        stdole.IPictureDisp I3dText.Picture(bool UseWindowDimensions, int Width, int Height, int BitsPerPixel)
        {
            return Picture(UseWindowDimensions, Width, Height, BitsPerPixel);
        }

        internal void Changed()
        {
            if (redraw)
            {
                Invalidate();
            }
        }

        private void Redisplay()
        {
            Invalidate();
            Update();
        }

        /// <summary>
        /// Every property the control keeps, under "part.property" names.
        /// </summary>
        public Dictionary<string, string> GetState()
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            state["Text.Text"] = Text;
            state["Text.Extrusion"] = textExtrusion.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            state["Text.LineSpacing"] = lineSpacing.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            State.Store(state, "Font", textFont);
            State.Store(state, "View", view);
            State.Store(state, "Fill", fill);
            State.Store(state, "Background", background.Fill);
            State.Store(state, "Light", lightModel);
            state["Light.Count"] = lightModel.Lights.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
            for (int i = 0; i < lightModel.Lights.Count; i++)
            {
                State.Store(state, "Light" + i, lightModel.Lights[i]);
            }
            State.Store(state, "Material", material);
            State.Store(state, "MouseResponse", mouseResponse);
            State.Store(state, "Settings", settings);
            State.Store(state, "EventManager", eventManager);
            return state;
        }

        public void SetState(IDictionary<string, string> state)
        {
            bool drawing = redraw;
            redraw = false;
            string value;
            if (state.TryGetValue("Text.Text", out value))
            {
                Text = value;
            }
            if (state.TryGetValue("Text.Extrusion", out value))
            {
                textExtrusion = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (state.TryGetValue("Text.LineSpacing", out value))
            {
                lineSpacing = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            State.Apply(state, "Font", textFont);
            State.Apply(state, "View", view);
            State.Apply(state, "Fill", fill);
            State.Apply(state, "Background", background.Fill);
            State.Apply(state, "Light", lightModel);
            if (state.TryGetValue("Light.Count", out value))
            {
                lightModel.Lights.Clear();
                int count = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                for (int i = 0; i < count; i++)
                {
                    LightSource light = new LightSource(this, 0f, 0f, 0f, Color.White);
                    State.Apply(state, "Light" + i, light);
                    lightModel.Lights.Add(light);
                }
            }
            State.Apply(state, "Material", material);
            State.Apply(state, "MouseResponse", mouseResponse);
            State.Apply(state, "Settings", settings);
            State.Apply(state, "EventManager", eventManager);
            redraw = drawing;
            Changed();
        }

        /// <summary>
        /// The picture at the window's size or the size given; 32 bits per pixel, or a transparent
        /// background, keep the alpha, anything else is written as 24-bit RGB.
        /// </summary>
        public Bitmap RenderBitmap(bool useWindowDimensions, int width, int height, bool transparentBackground, int bitsPerPixel)
        {
            if (useWindowDimensions)
            {
                width = ClientSize.Width;
                height = ClientSize.Height;
            }
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                GraphicsPath path = Render(g, new Rectangle(0, 0, width, height), transparentBackground);
                if (path != null)
                {
                    path.Dispose();
                }
            }
            if (bitsPerPixel == 32 || transparentBackground)
            {
                return bitmap;
            }
            Bitmap rgb = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(rgb))
            {
                g.Clear(Color.White);
                g.DrawImage(bitmap, 0, 0, width, height);
            }
            bitmap.Dispose();
            return rgb;
        }

        /// <summary>
        /// The image at path, loaded once (again after ForgetImage); null when there is none. An animation shows its
        /// current frame.
        /// </summary>
        internal Image GetImage(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            Image image;
            if (!images.TryGetValue(path, out image))
            {
                image = File.Exists(path) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(path))) : null;
                images[path] = image;
            }
            return image;
        }

        /// <summary>
        /// Drops the image loaded from path, so the file is read again: a fill given a file takes
        /// what it holds then.
        /// </summary>
        internal void ForgetImage(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                images.Remove(path);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsPath path = Render(e.Graphics, ClientRectangle, false);
            if (shownText != null)
            {
                shownText.Dispose();
            }
            shownText = path;
            Animate();
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Changed();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Draws the scene into area: background, extruded sides, jitter, text and lighting. Gives
        /// the text's outline as drawn, or null when there is no text.
        /// </summary>
        public GraphicsPath Render(Graphics g, Rectangle area, bool transparentBackground)
        {
            bool smooth = fill.AntialiasingType == AntialiasingType.atUseAntialiasing
                || (fill.AntialiasingType == AntialiasingType.atSynchronizeWithControl && settings.AntialiasPolygons);
            g.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
            if (!transparentBackground)
            {
                using (Brush brush = background.Fill.CreateBrush(area))
                {
                    g.FillRectangle(brush, area);
                }
            }
            float scale;
            GraphicsPath path = TextPath(area, out scale);
            if (path == null)
            {
                return null;
            }
            RectangleF bounds = path.GetBounds();
            DrawExtrusion(g, path, bounds, scale);
            if (settings.UseJittering && settings.JitteringSamples > 1)
            {
                Color color = Color.FromArgb(255 / settings.JitteringSamples, fill.MainColor());
                for (int i = 0; i < settings.JitteringSamples; i++)
                {
                    double angle = 2 * Math.PI * i / settings.JitteringSamples;
                    using (GraphicsPath copy = (GraphicsPath)path.Clone())
                    using (Matrix shift = new Matrix())
                    using (Brush brush = new SolidBrush(color))
                    {
                        shift.Translate((float)(settings.JitteringDeviation * Math.Cos(angle)), (float)(settings.JitteringDeviation * Math.Sin(angle)));
                        copy.Transform(shift);
                        g.FillPath(brush, copy);
                    }
                }
            }
            using (Brush brush = fill.CreateBrush(bounds))
            {
                g.FillPath(brush, path);
            }
            if (lightModel.EnableLighting && lightModel.Lights.Count > 0)
            {
                DrawLighting(g, path, bounds);
            }
            return path;
        }

        /// <summary>
        /// The text's outline, fitted to 80% of the area at 100% zoom, seen from the view's angles
        /// (Rotation 270 and Elevation 90 face the text) and moved by the view's offsets.
        /// </summary>
        private GraphicsPath TextPath(Rectangle area, out float scale)
        {
            scale = 0f;
            if (string.IsNullOrEmpty(Text) || area.Width < 1 || area.Height < 1)
            {
                return null;
            }
            GraphicsPath path = new GraphicsPath();
            using (Font font = textFont.ToFont())
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.Alignment = StringAlignment.Center;
                string[] lines = Text.Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    path.AddString(lines[i], font.FontFamily, (int)font.Style, EmSize, new PointF(0f, i * EmSize * 1.2f * lineSpacing), format);
                }
            }
            RectangleF bounds = path.GetBounds();
            if (bounds.Width <= 0f || bounds.Height <= 0f)
            {
                path.Dispose();
                return null;
            }
            scale = Math.Min(area.Width * 0.8f / bounds.Width, area.Height * 0.8f / bounds.Height) * view.Zoom / 100f;
            float across = Facing(-Math.Sin(view.Rotation * Math.PI / 180));
            float up = Facing(Math.Sin(view.Elevation * Math.PI / 180));
            using (Matrix matrix = new Matrix())
            {
                matrix.Translate(area.X + area.Width / 2f + view.OffsetX, area.Y + area.Height / 2f + view.OffsetY);
                matrix.Scale(scale * across, scale * up);
                matrix.Translate(-(bounds.X + bounds.Width / 2f), -(bounds.Y + bounds.Height / 2f));
                path.Transform(matrix);
            }
            return Bend(path);
        }

        private static float Facing(double value)
        {
            return (float)(Math.Abs(value) < 0.02 ? (value < 0 ? -0.02 : 0.02) : value);
        }

        /// <summary>
        /// The projections after the 3D ones bend the outline into a four-cornered shape, each
        /// point placed between the shape's corners as it lay between the outline's edges.
        /// </summary>
        private GraphicsPath Bend(GraphicsPath path)
        {
            float[][] corners =
            {
                new[] { 0.15f, 0f, 0.85f, 0f, 0f, 1f, 1f, 1f },
                new[] { 0f, 0f, 1f, 0f, 0.15f, 1f, 0.85f, 1f },
                new[] { 0f, 0.2f, 1f, 0.2f, 0f, 1f, 1f, 1f },
                new[] { 0f, 0f, 1f, 0f, 0f, 0.8f, 1f, 0.8f },
                null,
                new[] { 0f, 0f, 1f, 0.2f, 0f, 0.8f, 1f, 1f },
                new[] { 0.1f, 0f, 1f, 0f, 0f, 1f, 0.9f, 1f },
                new[] { 0f, 0f, 1f, 0.15f, 0f, 1f, 1f, 0.85f },
                new[] { 0f, 0.15f, 1f, 0f, 0f, 0.85f, 1f, 1f },
                new[] { 0f, 0f, 1f, 0.25f, 0f, 1f, 1f, 0.75f },
            };
            int index = view.Projection - PredefinedProjection.PredefinedProjection_Perspective;
            if (index < 0 || index >= corners.Length || corners[index] == null)
            {
                return path;
            }
            RectangleF r = path.GetBounds();
            float[] c = corners[index];
            PointF[] points = path.PathPoints;
            for (int i = 0; i < points.Length; i++)
            {
                float u = (points[i].X - r.X) / r.Width;
                float v = (points[i].Y - r.Y) / r.Height;
                float x = (1 - u) * (1 - v) * c[0] + u * (1 - v) * c[2] + (1 - u) * v * c[4] + u * v * c[6];
                float y = (1 - u) * (1 - v) * c[1] + u * (1 - v) * c[3] + (1 - u) * v * c[5] + u * v * c[7];
                points[i] = new PointF(r.X + x * r.Width, r.Y + y * r.Height);
            }
            GraphicsPath bent = new GraphicsPath(points, path.PathTypes, path.FillMode);
            path.Dispose();
            return bent;
        }

        /// <summary>
        /// The sides: darker copies of the outline stepping back along the extrusion, which shows
        /// as the view turns away from the front, or along the depth angles in the depth
        /// projections (shrinking by the perspective percentage in the plain depth one).
        /// </summary>
        private void DrawExtrusion(Graphics g, GraphicsPath path, RectangleF bounds, float scale)
        {
            float depth = textExtrusion * EmSize * scale;
            double dx, dy;
            if (view.ProjectionType == PTProjectionType.PTProjectionType_Depth || view.ProjectionType == PTProjectionType.PTProjectionType_XYDepth)
            {
                dx = Math.Cos(view.XDepthAngle * Math.PI / 180);
                dy = Math.Sin(view.YDepthAngle * Math.PI / 180);
            }
            else
            {
                dx = Math.Cos(view.Rotation * Math.PI / 180);
                dy = -Math.Cos(view.Elevation * Math.PI / 180);
            }
            int steps = (int)Math.Min(40, depth * Math.Sqrt(dx * dx + dy * dy));
            if (steps < 1)
            {
                return;
            }
            PointF centre = new PointF(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
            using (Brush side = new SolidBrush(ControlPaint.Dark(fill.MainColor())))
            {
                for (int i = steps; i >= 1; i--)
                {
                    float part = (float)i / steps;
                    using (GraphicsPath copy = (GraphicsPath)path.Clone())
                    using (Matrix shift = new Matrix())
                    {
                        shift.Translate((float)(dx * depth * part), (float)(dy * depth * part));
                        if (view.ProjectionType == PTProjectionType.PTProjectionType_Depth)
                        {
                            float shrink = 1f - view.PerspectivePercent / 100f * 0.3f * part;
                            shift.Translate(centre.X, centre.Y);
                            shift.Scale(shrink, shrink);
                            shift.Translate(-centre.X, -centre.Y);
                        }
                        copy.Transform(shift);
                        g.FillPath(side, copy);
                    }
                }
            }
        }

        /// <summary>
        /// A sheen over the text from the lights' colour on the side they shine from to the
        /// material's ambient colour on the far side.
        /// </summary>
        private void DrawLighting(Graphics g, GraphicsPath path, RectangleF bounds)
        {
            float x = 0f, y = 0f;
            int r = 0, gr = 0, b = 0;
            foreach (LightSource light in lightModel.Lights)
            {
                x += light.PositionX;
                y += light.PositionY;
                Color color = Part.FromOle(light.Color);
                r += color.R;
                gr += color.G;
                b += color.B;
            }
            int count = lightModel.Lights.Count;
            float angle = (float)(Math.Atan2(y, -x) * 180 / Math.PI);
            Color lit = Color.FromArgb(80, r / count, gr / count, b / count);
            Color shade = Color.FromArgb(80, Part.FromOle(material.AmbientColor));
            using (LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(bounds.X, bounds.Y, Math.Max(1f, bounds.Width), Math.Max(1f, bounds.Height)), lit, shade, angle))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Runs the timer while the text or the background shows an animation of several frames,
        /// one frame every AnimationSpeed milliseconds.
        /// </summary>
        private void Animate()
        {
            FillEffect animation = Animation(fill) ?? Animation(background.Fill);
            if (animation != null)
            {
                animationTimer.Interval = Math.Max(10, animation.AnimationSpeed);
            }
            animationTimer.Enabled = animation != null;
        }

        private FillEffect Animation(FillEffect effect)
        {
            Image image = effect.Type == FEType.fetAnimation ? GetImage(effect.AnimationFile) : null;
            return image != null && image.GetFrameCount(new FrameDimension(image.FrameDimensionsList[0])) > 1 ? effect : null;
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            FillEffect animation = Animation(fill) ?? Animation(background.Fill);
            if (animation != null)
            {
                Image image = GetImage(animation.AnimationFile);
                FrameDimension dimension = new FrameDimension(image.FrameDimensionsList[0]);
                frame = (frame + 1) % image.GetFrameCount(dimension);
                image.SelectActiveFrame(dimension, frame);
                Changed();
            }
        }

        private int frame;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            dragging = true;
            dragFrom = e.Location;
            if (shownText != null && shownText.IsVisible(e.Location))
            {
                if (TextMouseEvent != null)
                {
                    TextMouseEvent(e);
                }
            }
            else if (BackgroundMouseEvent != null)
            {
                BackgroundMouseEvent(e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                int dx = e.X - dragFrom.X;
                int dy = e.Y - dragFrom.Y;
                dragFrom = e.Location;
                switch (eventManager.MouseDragMode)
                {
                    case MouseDragMode.mdOffset:
                        view.OffsetX += dx;
                        view.OffsetY += dy;
                        break;
                    case MouseDragMode.mdTrackBall:
                        view.Rotation = (view.Rotation + dx / 2f + 360f) % 360f;
                        view.Elevation = (view.Elevation + dy / 2f + 360f) % 360f;
                        break;
                    case MouseDragMode.mdZoom:
                        view.Zoom = Math.Max(1f, view.Zoom * (1f - dy / 100f));
                        break;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (dragOverHandlers != null)
            {
                DropEffect effect;
                Point point = PointToClient(new Point(e.X, e.Y));
                dragOverHandlers(Handle.ToInt32(), e.Data, e.KeyState, point.X, point.Y, out effect);
                e.Effect = effect == DropEffect.deCopy ? DragDropEffects.Copy : effect == DropEffect.deMove ? DragDropEffects.Move
                    : effect == DropEffect.deLink ? DragDropEffects.Link : effect == DropEffect.deScroll ? DragDropEffects.Scroll : DragDropEffects.None;
            }
            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (dropHandlers != null)
            {
                bool handled;
                Point point = PointToClient(new Point(e.X, e.Y));
                dropHandlers(Handle.ToInt32(), e.Data, (int)e.Effect, point.X, point.Y, out handled);
            }
            base.OnDragDrop(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (KeyboardEvent != null)
            {
                KeyboardState state = (e.Alt ? KeyboardState.ksAlt : 0) | (e.Shift ? KeyboardState.ksShift : 0) | (e.Control ? KeyboardState.ksControl : 0);
                KeyboardEvent(e.KeyValue, 1, 0, state);
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                animationTimer.Dispose();
                foreach (Image image in images.Values)
                {
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
                images.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text's own properties as the property sheet shows them.
        /// </summary>
        private class TextPage
        {
            private readonly N3dTextControl owner;

            public TextPage(N3dTextControl owner)
            {
                this.owner = owner;
            }

            public string Text
            {
                get { return owner.Text; }
                set { owner.Text = value; }
            }

            public Font Font
            {
                get { return owner.textFont.ToFont(); }
                set { owner.textFont = new FontDisp(value); owner.Changed(); }
            }

            public float Extrusion
            {
                get { return owner.textExtrusion; }
                set { owner.textExtrusion = value; owner.Changed(); }
            }

            public float LineSpacing
            {
                get { return owner.lineSpacing; }
                set { owner.lineSpacing = value; owner.Changed(); }
            }
        }
    }
}
