using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ScreenCapture;
using Xunit;

namespace ScreenCapture.Tests
{
    public class ScreenCaptureEngineTests : IDisposable
    {
        private static readonly Color SceneColor = Color.FromArgb(70, 130, 180), Red = Color.FromArgb(255, 0, 0), Yellow = Color.FromArgb(255, 255, 0);
        private readonly Form scene;
        private readonly ScreenCaptureEngine engine;
        private readonly List<RasterImage> captured = new List<RasterImage>();

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
        [DllImport("libX11.so.6")] private static extern int XRaiseWindow(IntPtr display, IntPtr w);
        [DllImport("libX11.so.6")] private static extern int XSetInputFocus(IntPtr display, IntPtr w, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        private static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);
        private const int PointerRoot = 1;

        /// <summary>Shows a window (blue, a red and a yellow panel) in the screen's lower right and starts an engine that keeps each captured image.</summary>
        public ScreenCaptureEngineTests()
        {
            scene = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(860, 690), Size = new Size(400, 300), BackColor = SceneColor };
            scene.Controls.Add(new Panel { BackColor = Color.Red, Bounds = new Rectangle(20, 20, 120, 80) });
            scene.Controls.Add(new Panel { BackColor = Color.Yellow, Bounds = new Rectangle(200, 120, 150, 100) });
            scene.Show();
            Pump();
            // Other test runs may show windows on this display: the scene goes on top of them.
            XRaiseWindow(display, TopLevel);
            XSync(display, false);
            Pump();
            Cursor.Position = Client(new Point(300, 50));
            ScreenCaptureEngine.Startup();
            engine = new ScreenCaptureEngine();
            engine.CaptureInformation += (s, e) => captured.Add(e.Image);
        }

        public void Dispose()
        {
            engine.Dispose();
            ScreenCaptureEngine.Shutdown();
            scene.Dispose();
        }

        /// <summary>The scene's top-level X window (the one around its client window).</summary>
        private IntPtr TopLevel
        {
            get
            {
                IntPtr root, parent, children;
                uint count;
                XQueryTree(display, scene.Handle, out root, out parent, out children, out count);
                return parent;
            }
        }

        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(60);
            }
        }

        /// <summary>A point of the scene's client area on the screen.</summary>
        private Point Client(Point p)
        {
            return scene.PointToScreen(p);
        }

        private static Bitmap Pixels(RasterImage image)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            new RasterCodecs().Save(image, file, RasterImageFormat.Png, 32);
            Bitmap bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
            File.Delete(file);
            return bitmap;
        }

        private static void AssertColor(Color expected, Color actual)
        {
            Assert.Equal(expected.ToArgb(), actual.ToArgb());
        }

        /// <summary>Runs the capture or dialog call; when the window of that name opens, drives it. It must close by itself.</summary>
        private static T WhileOpen<T>(string name, Action<Form> drive, Func<T> call)
        {
            bool stayedOpen = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Form driven = null;
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                if (driven != null)
                {
                    if (++ticks == 60)
                    {
                        stayedOpen = true;
                        driven.Close();
                    }
                    return;
                }
                driven = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);
                if (driven != null)
                    drive(driven);
            };
            timer.Start();
            try
            {
                T result = call();
                Assert.False(stayedOpen, name + " stayed open");
                return result;
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static void Mouse(Form form, string handler, Point screen)
        {
            Point p = new Point(screen.X - SystemInformation.VirtualScreen.X, screen.Y - SystemInformation.VirtualScreen.Y);
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>Drags on the selection window from one screen point to another.</summary>
        private static Action<Form> Drag(Point from, Point to)
        {
            return form =>
            {
                Mouse(form, "OnMouseDown", from);
                Mouse(form, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
                Mouse(form, "OnMouseUp", to);
            };
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void CaptureFullScreen_GivesTheWholeScreenWithTheWindowOnIt()
        {
            RasterImage image = engine.CaptureFullScreen(null);

            Assert.Equal(SystemInformation.VirtualScreen.Size, new Size(image.Width, image.Height));
            Assert.Single(captured);
            using (Bitmap pixels = Pixels(image))
            {
                AssertColor(Red, pixels.GetPixel(Client(new Point(80, 60)).X, Client(new Point(80, 60)).Y));
                AssertColor(Yellow, pixels.GetPixel(Client(new Point(270, 170)).X, Client(new Point(270, 170)).Y));
            }
        }

        [Fact]
        public void CaptureActiveWindow_GivesTheFocusedWindowAndItsClientArea()
        {
            var information = new ScreenCaptureInformation();
            RasterImage window, client;
            XSetInputFocus(display, scene.Handle, PointerRoot, IntPtr.Zero);
            XSync(display, false);
            try
            {
                window = engine.CaptureActiveWindow(information);
                client = engine.CaptureActiveClient(null);
            }
            finally
            {
                XSetInputFocus(display, (IntPtr)PointerRoot, PointerRoot, IntPtr.Zero);
                XSync(display, false);
            }

            Rectangle clientArea = scene.RectangleToScreen(scene.ClientRectangle);
            Assert.Equal(information.Area.Size, new Size(window.Width, window.Height));
            Assert.True(information.Area.Contains(Client(new Point(360, 240))) && information.Area.Contains(clientArea.Location));
            Assert.NotEqual(IntPtr.Zero, information.WindowHandle);
            Assert.True(client.Width <= clientArea.Width && client.Height <= clientArea.Height);
            using (Bitmap pixels = Pixels(window))
            {
                Point red = Client(new Point(80, 60)) - (Size)information.Area.Location;
                AssertColor(Red, pixels.GetPixel(red.X, red.Y));
            }
            using (Bitmap pixels = Pixels(client))
            {
                AssertColor(Red, pixels.GetPixel(80, 60));
                AssertColor(SceneColor, pixels.GetPixel(5, 5));
            }
        }

        [Fact]
        public void CaptureArea_GivesTheDrawnEllipseCutToItsShape()
        {
            ScreenCaptureAreaOptions options = ScreenCaptureEngine.DefaultCaptureAreaOptions;
            options.AreaType = ScreenCaptureAreaType.Ellipse;
            Point from = Client(new Point(40, 30)), to = Client(new Point(340, 230));

            RasterImage image = WhileOpen("CaptureSelection", Drag(from, to), () => engine.CaptureArea(options, null));

            Assert.Equal(new Size(300, 200), new Size(image.Width, image.Height));
            using (Bitmap pixels = Pixels(image))
            {
                AssertColor(Red, pixels.GetPixel(60, 50));
                AssertColor(Yellow, pixels.GetPixel(200, 130));
                Assert.Equal(0, pixels.GetPixel(2, 2).A);
                Assert.Equal(0, pixels.GetPixel(297, 197).A);
            }
        }

        [Fact]
        public void CaptureInformation_CancelDropsTheImageAndEndsTheCapture()
        {
            engine.CaptureInformation += (s, e) => e.Cancel = true;

            RasterImage image = engine.CaptureFullScreen(null);

            Assert.Null(image);
            Assert.Single(captured);
            Assert.NotNull(captured[0]);
            Assert.False(engine.IsCaptureActive);
        }

        [Fact]
        public void StopCapture_EndsTheRunningCapture()
        {
            bool activeWhileSelecting = false;
            RasterImage image = WhileOpen("CaptureSelection", form =>
            {
                activeWhileSelecting = engine.IsCaptureActive;
                engine.StopCapture();
            }, () => engine.CaptureArea(ScreenCaptureEngine.DefaultCaptureAreaOptions, null));

            Assert.True(activeWhileSelecting);
            Assert.Null(image);
            Assert.Empty(captured);
            Assert.False(engine.IsCaptureActive);
        }

        [Fact]
        public void CaptureOptionsDialog_ChangesTheOptionsTheCaptureUses()
        {
            ScreenCaptureOptions before = engine.CaptureOptions;
            try
            {
                ScreenCaptureOptions chosen = WhileOpen("CaptureOptions", form =>
                {
                    Control<NumericUpDown>(form, "Count").Value = 2;
                    Control<NumericUpDown>(form, "Interval").Value = 100;
                    Control<Button>(form, "Ok").PerformClick();
                }, () => engine.ShowCaptureOptionsDialog(scene, ScreenCaptureDialogFlags.None, before, null));
                RasterImage image = engine.CaptureFullScreen(null);

                Assert.Equal(2, chosen.Count);
                Assert.Equal(100, chosen.Interval);
                Assert.Equal(before.CancelKey, chosen.CancelKey);
                Assert.Equal(2, engine.CaptureOptions.Count);
                Assert.Equal(2, captured.Count);
                Assert.NotNull(image);
            }
            finally
            {
                WhileOpen("CaptureOptions", form => Control<Button>(form, "Ok").PerformClick(),
                    () => engine.ShowCaptureOptionsDialog(null, ScreenCaptureDialogFlags.None, before, null));
            }
        }

        [Fact]
        public void CaptureAreaOptionsDialog_ChangesTheGivenOptionsOnOkOnly()
        {
            ScreenCaptureAreaOptions given = ScreenCaptureEngine.DefaultCaptureAreaOptions;
            given.Zoom = ScreenCaptureAreaZoom.By3X;

            ScreenCaptureAreaOptions edited = WhileOpen("CaptureAreaOptions", form =>
            {
                Control<ComboBox>(form, "AreaTypeCombo").SelectedIndex = 3;
                Control<ComboBox>(form, "LineStyleCombo").SelectedIndex = 1;
                Control<CheckBox>(form, "CheckEnableRegion").Checked = false;
                Control<Button>(form, "Ok").PerformClick();
            }, () => engine.ShowCaptureAreaOptionsDialog(scene, ScreenCaptureDialogFlags.None, given, false, null));
            ScreenCaptureAreaOptions cancelled = WhileOpen("CaptureAreaOptions", form =>
            {
                Control<ComboBox>(form, "AreaTypeCombo").SelectedIndex = 0;
                Control<Button>(form, "Cancel").PerformClick();
            }, () => engine.ShowCaptureAreaOptionsDialog(scene, ScreenCaptureDialogFlags.None, given, false, null));

            Assert.Equal(ScreenCaptureAreaType.Ellipse, edited.AreaType);
            Assert.Equal(ScreenCaptureAreaLineStyle.Dash, edited.DrawLineStyle);
            Assert.Equal(ScreenCaptureAreaZoom.By3X, edited.Zoom);
            Assert.Equal(given.Flags & ~ScreenCaptureAreaFlags.ImageWithRegion, edited.Flags);
            Assert.Equal(given.AreaType, cancelled.AreaType);
        }

        [Fact]
        public void NativeFailures_AreRaisedAsScreenCaptureExceptions()
        {
            var noType = Assert.Throws<ScreenCaptureException>(() => engine.CaptureArea(ScreenCaptureAreaOptions.Empty, null));
            var noWindow = Assert.Throws<ScreenCaptureException>(() => engine.CaptureWindow((IntPtr)0x7ffffff, ScreenCaptureWindowType.CaptureWindow, null));

            Assert.Equal(ScreenCaptureExceptionCode.InvalidAreaType, noType.Code);
            Assert.Equal("Invalid area type", noType.Message);
            Assert.Equal(ScreenCaptureExceptionCode.CannotCaptureWindow, noWindow.Code);
            Assert.False(engine.IsCaptureActive);
        }
    }
}
