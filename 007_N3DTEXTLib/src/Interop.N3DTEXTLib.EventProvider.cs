/*
 * Bridges .NET delegate subscriptions to a COM connection point. Each add_ method finds the event
 * interface's connection point on first use, advises a new sink helper that holds the given
 * delegate, and keeps that helper with its cookie in a shared list. Each remove_ method searches
 * that list for the first helper whose delegate field for that event equals the handler, unadvises
 * its cookie and drops it. When that helper was the last entry, it also releases the connection
 * point so the next add starts afresh. All events share the one connection point and the one list,
 * and every add and remove runs under a lock on this object.
 */
namespace N3DTEXTLib{
    internal sealed partial class _DNGLTextEvents_EventProvider : _DNGLTextEvents_Event,       System.IDisposable {
        /// <summary>
        /// Source object given to the constructor. Init asks it for the connection point, so it
        /// must be set before the first add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer        m_ConnectionPointContainer;
        /// <summary>
        /// One entry per successful Advise, each a sink helper holding its cookie and the one
        /// delegate field set by the add that created it. It is null until the first add and again
        /// after the last remove.
        /// </summary>
        private System.Collections.ArrayList                                             m_aEventSinkHelpers;
        /// <summary>
        /// Null means no subscription is live. Adds test it to decide whether Init must run, and
        /// removes reset it to null once the list empties.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint                 m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface and starts a fresh helper list. It
        /// is called only from the add methods, under the lock, while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface identifier of the outgoing event interface, built from its 16 raw bytes in
            // the layout the Guid(byte[]) constructor expects.
            System.Guid tempGuid = new System.Guid(new byte[] {
                0x77,
                0x3f,
                0x98,
                0xac,
                0x92,
                7,
                0xd3,
                0x11,
                0xba,
                0x65,
                0x9f,
                0x5d,
                0x8b,
                0x92,
                0xf1,
                9});
            // This interop signature turns a failing HRESULT into an exception, so the add that
            // triggered Init throws, and m_ConnectionPoint and the list keep their old values.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            // Storing the result is what makes later adds skip Init until the last remove clears
            // it.
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // The list is created here together with the connection point and cleared with it in
            // the removes, so the two fields are always set or nulled as a pair.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Subscribes one handler. Every call, even with a handler already added, makes its own
        /// Advise connection and list entry, so adding the same handler twice needs two removes.
        /// </summary>
        public void add_BackgroundMouseEvent(_DNGLTextEvents_BackgroundMouseEventEventHandler handler)
        {
            // Locking this serialises all adds and removes on the provider, so Init cannot run
            // twice for one connected period and the list is never changed concurrently.
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // A new helper per subscription gives each handler its own cookie to unadvise
                // later.
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                // The COM source returns a cookie naming this connection. If Advise throws,
                // nothing has been added to the list.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                // Keeping the cookie on the helper is what lets the remove methods call Unadvise
                // for exactly this connection.
                tempSinkHelper.m_dwCookie = tempInt;
                // Only this event's delegate field is set, and the matching remove search looks at
                // this field alone.
                tempSinkHelper.m_BackgroundMouseEventDelegate = handler;
                // The entry is added only after Advise succeeds, keeping the list in step with
                // live connections. A null handler is still advised and stored, but no remove can
                // match it, because the search skips null delegate fields.
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Unsubscribes the first helper whose BackgroundMouseEvent delegate equals the handler. If
        /// the handler was never added, or nothing is subscribed, the call does nothing.
        /// </summary>
        public void remove_BackgroundMouseEvent(_DNGLTextEvents_BackgroundMouseEventEventHandler handler)
        {
            lock (this)
            {
                // A null list means no subscription is live, either because nothing was ever added
                // or because the last one was removed, so there is nothing to unadvise.
                if ((m_aEventSinkHelpers != null))
                {
                    // Count is read once before the loop. That is sound because the loop stops at
                    // the first removal, and the same value later tells whether the removed entry
                    // was the last one.
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    // Guards the do-while, which would otherwise index an empty list.
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            // Delegate Equals compares target and method, so a fresh delegate
                            // built from the same method on the same object matches the one that
                            // was added.
                            if (((tempSinkHelper.m_BackgroundMouseEventDelegate != null) 
                                        && (tempSinkHelper.m_BackgroundMouseEventDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                // Cuts only this helper's connection, identified by the cookie
                                // stored at add time.
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // Example: with two helpers, a remove sees tempInt 2 and keeps the
                                // connection point; the next remove sees 1, empties the list and
                                // releases it. The count covers helpers of every event kind, since
                                // they all share the list.
                                if (tempInt <= 1)
                                {
                                    // Drops the runtime callable wrapper's reference to the COM
                                    // connection point, so the provider no longer holds the source
                                    // through it.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing both fields returns the provider to its starting
                                    // state, so the next add of any event runs Init again.
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops after one match, so duplicates of the same handler each
                                // need their own remove call.
                                break;
                            }
                            // Advances only past entries that did not match. If none matched, the
                            // loop ends after tempInt entries and nothing changes.
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as the BackgroundMouseEvent add, but the handler goes into the
        /// LabelMouseEvent field of a new helper with its own cookie.
        /// </summary>
        public void add_LabelMouseEvent(_DNGLTextEvents_LabelMouseEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_LabelMouseEventDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Matches only helpers whose LabelMouseEvent field equals the handler. Helpers for other
        /// events in the shared list are stepped over.
        /// </summary>
        public void remove_LabelMouseEvent(_DNGLTextEvents_LabelMouseEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_LabelMouseEventDelegate != null) 
                                        && (tempSinkHelper.m_LabelMouseEventDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // The release depends on the total list size, so the connection
                                // point stays open while helpers of any other event remain.
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds a TextMouseEvent handler through its own Advise connection and helper, running Init
        /// first if nothing is connected.
        /// </summary>
        public void add_TextMouseEvent(_DNGLTextEvents_TextMouseEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_TextMouseEventDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one TextMouseEvent subscription, and releases the shared connection point if it
        /// was the last helper of any kind.
        /// </summary>
        public void remove_TextMouseEvent(_DNGLTextEvents_TextMouseEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_TextMouseEventDelegate != null) 
                                        && (tempSinkHelper.m_TextMouseEventDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an OnDragOver handler. The helper stores the cookie so that exactly this connection
        /// can be unadvised later.
        /// </summary>
        public void add_OnDragOver(_DNGLTextEvents_OnDragOverEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_OnDragOverDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Searches only the OnDragOver field. A handler added under a different event is never
        /// matched here, even if it is the same delegate.
        /// </summary>
        public void remove_OnDragOver(_DNGLTextEvents_OnDragOverEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_OnDragOverDelegate != null) 
                                        && (tempSinkHelper.m_OnDragOverDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an OnDrop handler with the same lazy Init and one-connection-per-handler rule as
        /// the other adds.
        /// </summary>
        public void add_OnDrop(_DNGLTextEvents_OnDropEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_OnDropDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first OnDrop helper whose delegate equals the handler, unadvising its
        /// cookie.
        /// </summary>
        public void remove_OnDrop(_DNGLTextEvents_OnDropEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_OnDropDelegate != null) 
                                        && (tempSinkHelper.m_OnDropDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds a KeyboardEvent handler. Each call advises anew, so repeated adds of one handler
        /// create separate entries.
        /// </summary>
        public void add_KeyboardEvent(_DNGLTextEvents_KeyboardEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_KeyboardEventDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one KeyboardEvent subscription. The remaining duplicates of the same handler
        /// stay advised.
        /// </summary>
        public void remove_KeyboardEvent(_DNGLTextEvents_KeyboardEventEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_KeyboardEventDelegate != null) 
                                        && (tempSinkHelper.m_KeyboardEventDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an OnDownloadDataAvailable handler through a new helper and Advise cookie.
        /// </summary>
        public void add_OnDownloadDataAvailable(_DNGLTextEvents_OnDownloadDataAvailableEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_OnDownloadDataAvailableDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first matching OnDownloadDataAvailable helper, and clears the provider back
        /// to its unconnected state if the list held only that entry.
        /// </summary>
        public void remove_OnDownloadDataAvailable(_DNGLTextEvents_OnDownloadDataAvailableEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_OnDownloadDataAvailableDelegate != null) 
                                        && (tempSinkHelper.m_OnDownloadDataAvailableDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an OnDownloadDataProgress handler, initialising the connection point lazily under
        /// the lock.
        /// </summary>
        public void add_OnDownloadDataProgress(_DNGLTextEvents_OnDownloadDataProgressEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_OnDownloadDataProgressDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes the first OnDownloadDataProgress helper whose delegate equals the handler, and
        /// does nothing when the list is null.
        /// </summary>
        public void remove_OnDownloadDataProgress(_DNGLTextEvents_OnDownloadDataProgressEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_OnDownloadDataProgressDelegate != null) 
                                        && (tempSinkHelper.m_OnDownloadDataProgressDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an OnDownloadDataFailed handler. If Init or Advise throws, the list is left as it
        /// was.
        /// </summary>
        public void add_OnDownloadDataFailed(_DNGLTextEvents_OnDownloadDataFailedEventHandler handler)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _DNGLTextEvents_SinkHelper tempSinkHelper = new _DNGLTextEvents_SinkHelper();
                int tempInt = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempInt);
                tempSinkHelper.m_dwCookie = tempInt;
                tempSinkHelper.m_OnDownloadDataFailedDelegate = handler;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }
        /// <summary>
        /// Removes one OnDownloadDataFailed subscription, and releases the connection point after
        /// the final helper of any event goes.
        /// </summary>
        public void remove_OnDownloadDataFailed(_DNGLTextEvents_OnDownloadDataFailedEventHandler handler)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tempInt = m_aEventSinkHelpers.Count;
                    int tempInt2 = 0;
                    if ((0 < tempInt))
                    {
                        do
                        {
                            _DNGLTextEvents_SinkHelper tempSinkHelper = ((_DNGLTextEvents_SinkHelper)(m_aEventSinkHelpers[tempInt2]));
                            if (((tempSinkHelper.m_OnDownloadDataFailedDelegate != null) 
                                        && (tempSinkHelper.m_OnDownloadDataFailedDelegate.Equals(handler) == true)))
                            {
                                m_aEventSinkHelpers.RemoveAt(tempInt2);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if (tempInt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            tempInt2 = (tempInt2 + 1);
                        }
                        while ((tempInt2 < tempInt));
                    }
                }
            }
        }
        /// <summary>
        /// Stores the container only. No connection is made until the first add, so constructing
        /// the provider does no COM calls.
        /// </summary>
        public _DNGLTextEvents_EventProvider(object connectionPointContainer)
        {
            // A COM object that lacks IConnectionPointContainer throws InvalidCastException here.
            // A null argument passes the cast and fails only at the first add.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(connectionPointContainer));
        }
        public void Dispose()
        {
            // Teardown is handed to Cleanup before finalization is suppressed.
            Cleanup();
            // Tells the runtime not to run a finalizer for this object, since Cleanup has already
            // done the work.
            System.GC.SuppressFinalize(this);
        }
    }
}
