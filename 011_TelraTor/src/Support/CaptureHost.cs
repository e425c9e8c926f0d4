using System;

namespace Support
{
    /// <summary>
    /// Wraps one screen capture engine and copies each captured image into two viewers; the mode
    /// passed to the constructor decides what StartCapture grabs.
    /// </summary>
    public sealed class CaptureHost
    {
        /// <summary>
        /// Values are fixed from 0; None and Custom fall through StartCapture's switch and capture
        /// nothing.
        /// </summary>
        public enum CaptureMode
        {
            None = 0,
            ActiveClient = 1,
            ActiveWindow = 2,
            Wallpaper = 3,
            FullScreen = 4,
            Area = 5,
            Custom = 6,
            SelectedObject = 7,
            Menu = 8,
            Rectangle = 9,
            Ellipse = 10,
            Triangle = 11,
            FreeHand = 12,
            MouseUnderCursor = 13,
            WindowUnderCursor = 14,
        }
        /// <summary>
        /// The capture kinds offered by the studio's capture list; StartCapture maps each onto a
        /// CaptureMode.
        /// </summary>
        public enum ScreenCapturetypes
        {
            ActiveClient,
            ActiveWindow,
            FullScreen,
            SelectedArea,
            SelectedObject,
            WallPaper,
            MouseUnderCurser,
            WindowUnderCurser,
        }
        /// <summary>The part of a 3D text a capture becomes the texture of.</summary>
        public enum ThreeDCaptureType
        {
            Background,
            Text,
        }
        // The part of the 3D text (set by LoadTextureValues) the capture is applied to
        public ThreeDCaptureType _TextORBack;
        private AxN3DTEXTLib.AxN3dText _textTarget;

        // The die-hard screen capture object model class, shared by every host
        public static Leadtools.ScreenCapture.ScreenCaptureEngine CaptureEngine;

        // The area options chosen by the user, applied to every area capture
        public static Leadtools.ScreenCapture.ScreenCaptureAreaOptions AreaOptions;
        
        // Temporary image where captured images will be stored
        private Leadtools.RasterImage tempImage;

        // Stores information about the captured screen/window/...
        private Leadtools.ScreenCapture.ScreenCaptureInformation screenCaptureInfo;

        // Save main form initial state
        private System.Windows.Forms.FormWindowState initialWindowState;

        // Capture options, shared by every host
        public static Leadtools.ScreenCapture.ScreenCaptureOptions CaptureOptions;

        // Default capture object options
        private Leadtools.ScreenCapture.ScreenCaptureObjectOptions screenCaptureObjectOptions;

        // Default capture area options
        private Leadtools.ScreenCapture.ScreenCaptureAreaOptions screenCaptureAreaOptions;

        // what time of capture (WHOLE Screen, ACTIVE WINDOW, ....)
        private CaptureMode _typeform;

        // Leadline viewer control
        private Leadtools.WinForms.RasterImageViewer _ltrSceenViewer = new Leadtools.WinForms.RasterImageViewer();
        private Leadtools.WinForms.RasterImageViewer _ltrlleadline = new Leadtools.WinForms.RasterImageViewer();

        // Preview viewers and the button that a capture refreshes and enables (set by Attach)
        private Leadtools.WinForms.RasterImageViewer _previewViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer _bitmapViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer _bitmapPreview;
        private DevComponents.DotNetBar.ButtonItem _captureButton;

        /// <summary>
        /// Loads default options and creates the shared engine on first use, so the option dialogs
        /// can open before any capture has run.
        /// </summary>
        public CaptureHost()
        {
            try
            {
                if (CaptureEngine == null)
                {
                    Leadtools.ScreenCapture.ScreenCaptureEngine.Startup();
                    CaptureEngine = new Leadtools.ScreenCapture.ScreenCaptureEngine();
                    CaptureOptions = CaptureEngine.CaptureOptions;
                    AreaOptions = Leadtools.ScreenCapture.ScreenCaptureEngine.DefaultCaptureAreaOptions;
                }
                // Get the current capture object options
                screenCaptureObjectOptions = Leadtools.ScreenCapture.ScreenCaptureEngine.DefaultCaptureObjectOptions;
                // Get the current capture area options
                screenCaptureAreaOptions = Leadtools.ScreenCapture.ScreenCaptureEngine.DefaultCaptureAreaOptions;
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        /// <summary>
        /// The parameter names shadow the fields, so the this. prefix is what stores them.
        /// </summary>
        public CaptureHost(CaptureMode _typeform, Leadtools.WinForms.RasterImageViewer _ltrSceenViewer,
            Leadtools.WinForms.RasterImageViewer _ltrlleadline)
        {
            try
            {
                this._typeform = _typeform;
                this._ltrSceenViewer = _ltrSceenViewer;
                this._ltrlleadline = _ltrlleadline;
                // Startup must run before the engine is constructed; HandleCaptureFinish undoes it
                // with Shutdown after every capture.
                Leadtools.ScreenCapture.ScreenCaptureEngine.Startup();
                CaptureEngine = new Leadtools.ScreenCapture.ScreenCaptureEngine();
                // Wire up capture information notifications
                CaptureEngine.CaptureInformation += new EventHandler<Leadtools.ScreenCapture.ScreenCaptureInformationEventArgs>(screenCaptureEngine_CaptureInformation);

                // Get the current capture object options
                screenCaptureObjectOptions = Leadtools.ScreenCapture.ScreenCaptureEngine.DefaultCaptureObjectOptions;
                // Get the current capture area options
                screenCaptureAreaOptions = Leadtools.ScreenCapture.ScreenCaptureEngine.DefaultCaptureAreaOptions;
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        /// <summary>
        /// Only affects Area mode, and must be called before StartCapture to take effect for that
        /// capture.
        /// </summary>
        public void SetAreaType(Leadtools.ScreenCapture.ScreenCaptureAreaType AreaType)
        {
            try
            {
                screenCaptureAreaOptions.AreaType = AreaType;

                // By default, it will appear in the center of the screen. We want it in the upper left corner in this sample
                screenCaptureAreaOptions.InfoWindowBounds = new System.Drawing.Rectangle(
                    Leadtools.ScreenCapture.ScreenCaptureAreaOptions.LeftInfoWindowPosition,
                    Leadtools.ScreenCapture.ScreenCaptureAreaOptions.TopInfoWindowPosition,
                    Leadtools.ScreenCapture.ScreenCaptureAreaOptions.TinyInfoWindowSize,
                    Leadtools.ScreenCapture.ScreenCaptureAreaOptions.TinyInfoWindowSize);
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        /// <summary>
        /// Sets the viewers a capture is shown in and the button it enables.
        /// </summary>
        public void Attach(Leadtools.WinForms.RasterImageViewer screenViewer, Leadtools.WinForms.RasterImageViewer leadline,
            Leadtools.WinForms.RasterImageViewer previewViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapViewer,
            Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapPreview, DevComponents.DotNetBar.ButtonItem captureButton)
        {
            _ltrSceenViewer = screenViewer;
            _ltrlleadline = leadline;
            _previewViewer = previewViewer;
            _bitmapViewer = bitmapViewer;
            _bitmapPreview = bitmapPreview;
            _captureButton = captureButton;
        }
        /// <summary>
        /// Makes the 3D text control the target of the next capture: the captured image becomes
        /// the texture of its text or background, as _TextORBack says.
        /// </summary>
        public void LoadTextureValues(AxN3DTEXTLib.AxN3dText text3d)
        {
            _textTarget = text3d;
        }
        public void SetCaptureButton(DevComponents.DotNetBar.ButtonItem captureButton)
        {
            _captureButton = captureButton;
        }
        /// <summary>
        /// The hotkey that starts a waiting capture; kept in the shared capture options.
        /// </summary>
        public void SetHotkey(System.Windows.Forms.Keys hotkey)
        {
            CaptureOptions.Hotkey = hotkey;
        }
        public void StartCapture(ScreenCapturetypes type)
        {
            switch (type)
            {
                case ScreenCapturetypes.ActiveClient: StartCapture(CaptureMode.ActiveClient); break;
                case ScreenCapturetypes.ActiveWindow: StartCapture(CaptureMode.ActiveWindow); break;
                case ScreenCapturetypes.FullScreen: StartCapture(CaptureMode.FullScreen); break;
                case ScreenCapturetypes.SelectedArea: StartCapture(CaptureMode.Area); break;
                case ScreenCapturetypes.SelectedObject: StartCapture(CaptureMode.SelectedObject); break;
                case ScreenCapturetypes.WallPaper: StartCapture(CaptureMode.Wallpaper); break;
                case ScreenCapturetypes.MouseUnderCurser: StartCapture(CaptureMode.MouseUnderCursor); break;
                case ScreenCapturetypes.WindowUnderCurser: StartCapture(CaptureMode.WindowUnderCursor); break;
            }
        }
        public void StartCapture(CaptureMode mode)
        {
            this._typeform = mode;
            // HandleCaptureFinish shuts the shared engine down after each capture, so it is started
            // again here.
            Leadtools.ScreenCapture.ScreenCaptureEngine.Startup();
            StartCapture();
        }
        /// <summary>
        /// Does nothing; any key routing to this class ends here.
        /// </summary>
        public void HandleKeyDown(System.Windows.Forms.Keys Key)
        {
        }
        #region private functions
        // Wiring to display new capture image
        private void screenCaptureEngine_CaptureInformation(object sender, Leadtools.ScreenCapture.ScreenCaptureInformationEventArgs e)
        {
            try
            {
                // The handler can be raised without an image, and assigning null would blank both
                // viewers.
                if (e.Image != null)
                {
                    // Both viewers receive the same image instance, so a change made through one
                    // viewer shows in the other.
                    _ltrSceenViewer.Image = e.Image;
                    _ltrlleadline.Image = e.Image;
                }
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
     
        
        
        // Stop any ongoing capture
        private void StopCapture()
        {
            try
            {
                // Reset any prvious information
                this.screenCaptureInfo = null;
                // Cleared before stopping so a failed stop still leaves no stale image or info
                // behind.
                tempImage = null;

                // Stop capture - this is vital to stop any ongoing capture
                CaptureEngine.StopCapture();

                // Get the new state of the options
                CaptureOptions = CaptureEngine.CaptureOptions;
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }
        // Shows a captured image in the attached viewers, refreshes the previews and enables the
        // capture button; nothing happens when the capture gave no image.
        private void ShowCapturedImage(Leadtools.RasterImage image)
        {
            if (image == null)
            {
                return;
            }
            _ltrSceenViewer.Image = image;
            _ltrlleadline.Image = image;
            if (_previewViewer != null && _bitmapViewer != null && _bitmapPreview != null)
            {
                new ViewerSynchronizer().RefreshBackgroundPreview(_bitmapViewer, _bitmapPreview, _ltrlleadline, _previewViewer);
            }
            if (_captureButton != null)
            {
                _captureButton.Enabled = true;
            }
            if (_textTarget != null)
            {
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PowerStudioCapture.png");
                Leadtools.Codecs.RasterCodecs.Startup();
                new Leadtools.Codecs.RasterCodecs().Save(image, file, Leadtools.RasterImageFormat.Png, 24);
                N3DTEXTLib.IDualFillEffect fill = _TextORBack == ThreeDCaptureType.Text
                    ? (N3DTEXTLib.IDualFillEffect)_textTarget.FillEffect()
                    : (N3DTEXTLib.IDualFillEffect)((N3DTEXTLib.IDualBackground)_textTarget.Background()).FillEffect();
                fill.SetImage(file);
            }
        }
        // Provide chance for cleanup after capture has been fully handled
        private void HandleCaptureFinish()
        {
            // Shuts the engine down globally, so a second StartCapture on this instance needs
            // Startup again, which StartCapture(CaptureMode) calls before it.
            Leadtools.ScreenCapture.ScreenCaptureEngine.Shutdown();
        }
        // Generic handler to capture methods
        public void StartCapture()
        {
            try
            {
                // Stop any ongoing capture
                StopCapture();

                // screenCaptureInfo is always null here because StopCapture just cleared it.
                switch (this._typeform)
                {
                    case CaptureMode.ActiveClient:

                        // Capture active client
                        tempImage = CaptureEngine.CaptureActiveClient(screenCaptureInfo);
                        break;

                    case CaptureMode.ActiveWindow:

                        // Capture active window
                        tempImage = CaptureEngine.CaptureActiveWindow(screenCaptureInfo);
                        break;

                    case CaptureMode.Wallpaper:
                        // Capture wallpaper
                        tempImage = CaptureEngine.CaptureWallpaper(screenCaptureInfo);
                        break;

                    case CaptureMode.FullScreen:

                        // Capture full screen
                        tempImage = CaptureEngine.CaptureFullScreen(screenCaptureInfo);
                        break;

                    // Uses the area options, including the type and info-window bounds set by
                    // SetAreaType.
                    case CaptureMode.Area:

                        // Capture an area
                        screenCaptureAreaOptions = AreaOptions;
                        tempImage = CaptureEngine.CaptureArea(screenCaptureAreaOptions, screenCaptureInfo);
                        break;

                    case CaptureMode.SelectedObject:
                        tempImage = CaptureEngine.CaptureSelectedObject(screenCaptureObjectOptions, screenCaptureInfo);
                        break;

                    case CaptureMode.Menu:
                        tempImage = CaptureEngine.CaptureMenuUnderCursor(screenCaptureInfo);
                        break;

                    case CaptureMode.WindowUnderCursor:
                        tempImage = CaptureEngine.CaptureWindowUnderCursor(screenCaptureInfo);
                        break;

                    case CaptureMode.MouseUnderCursor:
                        tempImage = CaptureEngine.CaptureMouseCursor(System.Drawing.Color.White, screenCaptureInfo);
                        break;

                    // The area shapes use the user's area options with the shape set by SetAreaType.
                    case CaptureMode.Rectangle:
                    case CaptureMode.Ellipse:
                    case CaptureMode.Triangle:
                    case CaptureMode.FreeHand:
                        screenCaptureAreaOptions = AreaOptions;
                        SetAreaType(_typeform == CaptureMode.Rectangle ? Leadtools.ScreenCapture.ScreenCaptureAreaType.Rectangle :
                            _typeform == CaptureMode.Ellipse ? Leadtools.ScreenCapture.ScreenCaptureAreaType.Ellipse :
                            _typeform == CaptureMode.Triangle ? Leadtools.ScreenCapture.ScreenCaptureAreaType.Triangle :
                            Leadtools.ScreenCapture.ScreenCaptureAreaType.Freehand);
                        tempImage = CaptureEngine.CaptureArea(screenCaptureAreaOptions, screenCaptureInfo);
                        break;
                }
                ShowCapturedImage(tempImage);

                // Provide chance for cleanup after capture has been fully handled
                HandleCaptureFinish();
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }

        #endregion
    }
}
