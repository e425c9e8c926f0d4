namespace N3DTEXTLib
{
    /// <summary>
    /// The coclass's events; like its methods, they go to the COM object.
    /// </summary>
    public partial class N3dTextClass
    {
        public virtual extern event _DNGLTextEvents_BackgroundMouseEventEventHandler BackgroundMouseEvent;
        public virtual extern event _DNGLTextEvents_LabelMouseEventEventHandler LabelMouseEvent;
        public virtual extern event _DNGLTextEvents_TextMouseEventEventHandler TextMouseEvent;
        public virtual extern event _DNGLTextEvents_OnDragOverEventHandler OnDragOver;
        public virtual extern event _DNGLTextEvents_OnDropEventHandler OnDrop;
        public virtual extern event _DNGLTextEvents_KeyboardEventEventHandler KeyboardEvent;
        public virtual extern event _DNGLTextEvents_OnDownloadDataAvailableEventHandler OnDownloadDataAvailable;
        public virtual extern event _DNGLTextEvents_OnDownloadDataProgressEventHandler OnDownloadDataProgress;
        public virtual extern event _DNGLTextEvents_OnDownloadDataFailedEventHandler OnDownloadDataFailed;
    }

    /// <summary>
    /// The events of _DNGLTextEvents_Event, each served by the provider's add_/remove_ methods,
    /// and the cleanup that the finalizer and Dispose run.
    /// </summary>
    internal sealed partial class _DNGLTextEvents_EventProvider
    {
        event _DNGLTextEvents_BackgroundMouseEventEventHandler _DNGLTextEvents_Event.BackgroundMouseEvent { add { add_BackgroundMouseEvent(value); } remove { remove_BackgroundMouseEvent(value); } }
        event _DNGLTextEvents_LabelMouseEventEventHandler _DNGLTextEvents_Event.LabelMouseEvent { add { add_LabelMouseEvent(value); } remove { remove_LabelMouseEvent(value); } }
        event _DNGLTextEvents_TextMouseEventEventHandler _DNGLTextEvents_Event.TextMouseEvent { add { add_TextMouseEvent(value); } remove { remove_TextMouseEvent(value); } }
        event _DNGLTextEvents_OnDragOverEventHandler _DNGLTextEvents_Event.OnDragOver { add { add_OnDragOver(value); } remove { remove_OnDragOver(value); } }
        event _DNGLTextEvents_OnDropEventHandler _DNGLTextEvents_Event.OnDrop { add { add_OnDrop(value); } remove { remove_OnDrop(value); } }
        event _DNGLTextEvents_KeyboardEventEventHandler _DNGLTextEvents_Event.KeyboardEvent { add { add_KeyboardEvent(value); } remove { remove_KeyboardEvent(value); } }
        event _DNGLTextEvents_OnDownloadDataAvailableEventHandler _DNGLTextEvents_Event.OnDownloadDataAvailable { add { add_OnDownloadDataAvailable(value); } remove { remove_OnDownloadDataAvailable(value); } }
        event _DNGLTextEvents_OnDownloadDataProgressEventHandler _DNGLTextEvents_Event.OnDownloadDataProgress { add { add_OnDownloadDataProgress(value); } remove { remove_OnDownloadDataProgress(value); } }
        event _DNGLTextEvents_OnDownloadDataFailedEventHandler _DNGLTextEvents_Event.OnDownloadDataFailed { add { add_OnDownloadDataFailed(value); } remove { remove_OnDownloadDataFailed(value); } }

        ~_DNGLTextEvents_EventProvider()
        {
            Cleanup();
        }

        /// <summary>
        /// Ends every sink's connection and releases the connection point.
        /// </summary>
        private void Cleanup()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        m_ConnectionPoint.Unadvise(((_DNGLTextEvents_SinkHelper)m_aEventSinkHelpers[i]).m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }
    }
}
