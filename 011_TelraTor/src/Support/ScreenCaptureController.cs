using System;

namespace Support
{
    /// <summary>
    /// Wraps one screen capture engine and copies each captured image into two viewers; the mode
    /// passed to the constructor decides what StartCapture grabs.
    /// </summary>
    sealed class ScreenCaptureController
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
        }
        // The die-hard screen capture object model class
        public Leadtools.ScreenCapture.ScreenCaptureEngine CaptureEngine;
        
        // Temporary image where captured images will be stored
        private Leadtools.RasterImage tempImage;

        // Stores information about the captured screen/window/...
        private Leadtools.ScreenCapture.ScreenCaptureInformation screenCaptureInfo;

        // Save main form initial state
        private System.Windows.Forms.FormWindowState initialWindowState;

        // Capture options
        public Leadtools.ScreenCapture.ScreenCaptureOptions CaptureOptions;

        // Default capture object options
        private Leadtools.ScreenCapture.ScreenCaptureObjectOptions screenCaptureObjectOptions;

        // Default capture area options
        private Leadtools.ScreenCapture.ScreenCaptureAreaOptions screenCaptureAreaOptions;

        // what time of capture (WHOLE Screen, ACTIVE WINDOW, ....)
        private CaptureMode _typeform;

        // Leadline viewer control
        private Leadtools.WinForms.RasterImageViewer _ltrSceenViewer = new Leadtools.WinForms.RasterImageViewer();
        private Leadtools.WinForms.RasterImageViewer _ltrlleadline = new Leadtools.WinForms.RasterImageViewer();

        /// <summary>
        /// Only loads default options; CaptureEngine stays null here, so StartCapture would throw
        /// into the catch and only log.
        /// </summary>
        public ScreenCaptureController()
        {
            try
            {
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
        public ScreenCaptureController(CaptureMode _typeform, Leadtools.WinForms.RasterImageViewer _ltrSceenViewer,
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
        // Provide chance for cleanup after capture has been fully handled
        private void HandleCaptureFinish()
        {
            // Shuts the engine down globally, so a second StartCapture on this instance needs
            // Startup again, which only the constructor calls.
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
                        tempImage = CaptureEngine.CaptureArea(screenCaptureAreaOptions, screenCaptureInfo);
                        break;
                }

                // Provide chance for cleanup after capture has been fully handled
                HandleCaptureFinish();
            }
            catch (Exception oEx)
            { AppState.SessionHost.MainSession.LogError(oEx.ToString()); }
        }

        #endregion
    }
}
