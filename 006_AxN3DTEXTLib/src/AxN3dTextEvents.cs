namespace AxN3DTEXTLib
{
    using N3DTEXTLib;

    public delegate void _DNGLTextEvents_BackgroundMouseEventEventHandler(object sender, _DNGLTextEvents_BackgroundMouseEventEvent e);

    public delegate void _DNGLTextEvents_LabelMouseEventEventHandler(object sender, _DNGLTextEvents_LabelMouseEventEvent e);

    public delegate void _DNGLTextEvents_TextMouseEventEventHandler(object sender, _DNGLTextEvents_TextMouseEventEvent e);

    public delegate void _DNGLTextEvents_OnDragOverEventHandler(object sender, _DNGLTextEvents_OnDragOverEvent e);

    public delegate void _DNGLTextEvents_OnDropEventHandler(object sender, _DNGLTextEvents_OnDropEvent e);

    public delegate void _DNGLTextEvents_KeyboardEventEventHandler(object sender, _DNGLTextEvents_KeyboardEventEvent e);

    public delegate void _DNGLTextEvents_OnDownloadDataProgressEventHandler(object sender, _DNGLTextEvents_OnDownloadDataProgressEvent e);

    /// <summary>
    /// The arguments of each control event, one public field per event parameter.
    /// </summary>
    public class _DNGLTextEvents_BackgroundMouseEventEvent
    {
        public object mouseState;

        public _DNGLTextEvents_BackgroundMouseEventEvent(object mouseState)
        {
            this.mouseState = mouseState;
        }
    }

    public class _DNGLTextEvents_LabelMouseEventEvent
    {
        public int nItemIndex;

        public object mouseState;

        public _DNGLTextEvents_LabelMouseEventEvent(int nItemIndex, object mouseState)
        {
            this.nItemIndex = nItemIndex;
            this.mouseState = mouseState;
        }
    }

    public class _DNGLTextEvents_TextMouseEventEvent
    {
        public object mouseState;

        public _DNGLTextEvents_TextMouseEventEvent(object mouseState)
        {
            this.mouseState = mouseState;
        }
    }

    /// <summary>
    /// A handler sets pRes; the control reads it back after every handler has run.
    /// </summary>
    public class _DNGLTextEvents_OnDragOverEvent
    {
        public int hWND;

        public object pDataObject;

        public int dwKeyState;

        public int nX;

        public int nY;

        public DropEffect pRes;

        public _DNGLTextEvents_OnDragOverEvent(int hWND, object pDataObject, int dwKeyState, int nX, int nY)
        {
            this.hWND = hWND;
            this.pDataObject = pDataObject;
            this.dwKeyState = dwKeyState;
            this.nX = nX;
            this.nY = nY;
        }
    }

    /// <summary>
    /// A handler sets pbRet; the control reads it back after every handler has run.
    /// </summary>
    public class _DNGLTextEvents_OnDropEvent
    {
        public int hWND;

        public object pDataObject;

        public int nDropEffect;

        public int nX;

        public int nY;

        public bool pbRet;

        public _DNGLTextEvents_OnDropEvent(int hWND, object pDataObject, int nDropEffect, int nX, int nY)
        {
            this.hWND = hWND;
            this.pDataObject = pDataObject;
            this.nDropEffect = nDropEffect;
            this.nX = nX;
            this.nY = nY;
        }
    }

    public class _DNGLTextEvents_KeyboardEventEvent
    {
        public int nChar;

        public int nRepCnt;

        public int nFlags;

        public KeyboardState nKeyState;

        public _DNGLTextEvents_KeyboardEventEvent(int nChar, int nRepCnt, int nFlags, KeyboardState nKeyState)
        {
            this.nChar = nChar;
            this.nRepCnt = nRepCnt;
            this.nFlags = nFlags;
            this.nKeyState = nKeyState;
        }
    }

    public class _DNGLTextEvents_OnDownloadDataProgressEvent
    {
        public int nPercent;

        public _DNGLTextEvents_OnDownloadDataProgressEvent(int nPercent)
        {
            this.nPercent = nPercent;
        }
    }
}
