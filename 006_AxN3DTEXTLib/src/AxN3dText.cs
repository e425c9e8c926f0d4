namespace AxN3DTEXTLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using N3DTEXTLib;

    /// <summary>
    /// The Windows Forms wrapper of the 3D text control. There is no COM here, so instead of
    /// creating the ActiveX control by its class id it hosts the control's stand-in (N3dText),
    /// filling the wrapper, and reaches it through N3DTEXTLib's interfaces. The control's events
    /// come back through AxN3dTextEventMulticaster.
    /// </summary>
    [DefaultEvent("OnBackgroundMouseEvent")]
    [DefaultProperty("Text")]
    public class AxN3dText : Control, ISupportInitialize
    {
        private N3DTEXTLib.N3dText ocx;

        private I3dText text;

        private AxN3dTextEventMulticaster eventMulticaster;

        private AxHost.State ocxState;

        public AxN3dText()
        {
            global::N3dText.N3dTextControl control = new global::N3dText.N3dTextControl();
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            ocx = control;
            text = control;
            CreateSink();
        }

        public event _DNGLTextEvents_BackgroundMouseEventEventHandler OnBackgroundMouseEvent;

        public event _DNGLTextEvents_LabelMouseEventEventHandler OnLabelMouseEvent;

        public event _DNGLTextEvents_TextMouseEventEventHandler OnTextMouseEvent;

        public event _DNGLTextEvents_OnDragOverEventHandler OnOnDragOver;

        public event _DNGLTextEvents_OnDropEventHandler OnOnDrop;

        public event _DNGLTextEvents_KeyboardEventEventHandler OnKeyboardEvent;

        public event EventHandler OnOnDownloadDataAvailable;

        public event _DNGLTextEvents_OnDownloadDataProgressEventHandler OnOnDownloadDataProgress;

        public event EventHandler OnOnDownloadDataFailed;

        /// <summary>
        /// The state a designer stored for the control; the stand-in starts from its own defaults,
        /// so the state is only kept and handed back.
        /// </summary>
        [Browsable(false)]
        public AxHost.State OcxState
        {
            get { return ocxState; }
            set { ocxState = value; }
        }

        public override string Text
        {
            get { return text == null ? base.Text : text.Text; }
            set
            {
                if (text == null)
                {
                    base.Text = value;
                }
                else
                {
                    text.Text = value;
                }
            }
        }

        /// <summary>
        /// The control keeps its font as an OLE font; this converts it from and to a Font.
        /// </summary>
        public virtual Font TextFont
        {
            get
            {
                stdole.IFontDisp font = text.TextFont;
                FontStyle style = (font.Bold ? FontStyle.Bold : 0) | (font.Italic ? FontStyle.Italic : 0)
                    | (font.Underline ? FontStyle.Underline : 0) | (font.Strikethrough ? FontStyle.Strikeout : 0);
                return new Font(font.Name, (float)font.Size, style, GraphicsUnit.Point, (byte)font.Charset);
            }
            set { text.TextFont = new global::N3dText.FontDisp(value); }
        }

        public virtual float TextExtrusion
        {
            get { return text.TextExtrusion; }
            set { text.TextExtrusion = value; }
        }

        public virtual bool Redraw
        {
            get { return text.Redraw; }
            set { text.Redraw = value; }
        }

        public new virtual void Update()
        {
            ocx.Update();
        }

        public virtual NFillEffect FillEffect()
        {
            return ocx.FillEffect();
        }

        public virtual NMaterial Material()
        {
            return ocx.Material();
        }

        public virtual NMouseResponse MouseResponse()
        {
            return ocx.MouseResponse();
        }

        public virtual N3DView Get3DView()
        {
            return ocx.Get3DView();
        }

        public virtual NBackground Background()
        {
            return ocx.Background();
        }

        public virtual NLightModel LightModel()
        {
            return ocx.LightModel();
        }

        public virtual NImportExport ImportExport()
        {
            return ocx.ImportExport();
        }

        public virtual IDualEventManager EventManager()
        {
            return ocx.EventManager();
        }

        public virtual IDualSettings Settings()
        {
            return ocx.Settings();
        }

        public virtual void ShowPropertySheet()
        {
            ocx.ShowPropertySheet();
        }

        /// <summary>
        /// Drawing waits until EndInit, so the designer's settings are drawn once.
        /// </summary>
        public void BeginInit()
        {
            text.Redraw = false;
        }

        public void EndInit()
        {
            text.Redraw = true;
        }

        /// <summary>
        /// Connects the multicaster to the control's events.
        /// </summary>
        private void CreateSink()
        {
            eventMulticaster = new AxN3dTextEventMulticaster(this);
            ocx.BackgroundMouseEvent += eventMulticaster.BackgroundMouseEvent;
            ocx.LabelMouseEvent += eventMulticaster.LabelMouseEvent;
            ocx.TextMouseEvent += eventMulticaster.TextMouseEvent;
            ocx.OnDragOver += eventMulticaster.OnDragOver;
            ocx.OnDrop += eventMulticaster.OnDrop;
            ocx.KeyboardEvent += eventMulticaster.KeyboardEvent;
            ocx.OnDownloadDataAvailable += eventMulticaster.OnDownloadDataAvailable;
            ocx.OnDownloadDataProgress += eventMulticaster.OnDownloadDataProgress;
            ocx.OnDownloadDataFailed += eventMulticaster.OnDownloadDataFailed;
        }

        internal void RaiseOnBackgroundMouseEvent(object sender, _DNGLTextEvents_BackgroundMouseEventEvent e)
        {
            if (OnBackgroundMouseEvent != null)
            {
                OnBackgroundMouseEvent(sender, e);
            }
        }

        internal void RaiseOnLabelMouseEvent(object sender, _DNGLTextEvents_LabelMouseEventEvent e)
        {
            if (OnLabelMouseEvent != null)
            {
                OnLabelMouseEvent(sender, e);
            }
        }

        internal void RaiseOnTextMouseEvent(object sender, _DNGLTextEvents_TextMouseEventEvent e)
        {
            if (OnTextMouseEvent != null)
            {
                OnTextMouseEvent(sender, e);
            }
        }

        internal void RaiseOnOnDragOver(object sender, _DNGLTextEvents_OnDragOverEvent e)
        {
            if (OnOnDragOver != null)
            {
                OnOnDragOver(sender, e);
            }
        }

        internal void RaiseOnOnDrop(object sender, _DNGLTextEvents_OnDropEvent e)
        {
            if (OnOnDrop != null)
            {
                OnOnDrop(sender, e);
            }
        }

        internal void RaiseOnKeyboardEvent(object sender, _DNGLTextEvents_KeyboardEventEvent e)
        {
            if (OnKeyboardEvent != null)
            {
                OnKeyboardEvent(sender, e);
            }
        }

        internal void RaiseOnOnDownloadDataAvailable(object sender, EventArgs e)
        {
            if (OnOnDownloadDataAvailable != null)
            {
                OnOnDownloadDataAvailable(sender, e);
            }
        }

        internal void RaiseOnOnDownloadDataProgress(object sender, _DNGLTextEvents_OnDownloadDataProgressEvent e)
        {
            if (OnOnDownloadDataProgress != null)
            {
                OnOnDownloadDataProgress(sender, e);
            }
        }

        internal void RaiseOnOnDownloadDataFailed(object sender, EventArgs e)
        {
            if (OnOnDownloadDataFailed != null)
            {
                OnOnDownloadDataFailed(sender, e);
            }
        }
    }
}
