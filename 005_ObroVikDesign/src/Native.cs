/*
 * Lets managed designer code receive two native designer notifications, a bar resize and a control
 * selection, and describes each designed control as a node in a parent/child model.
 * DesignerEvents_SinkHelper finds the IAldaLixEvents connection point on a native object and
 * registers itself with Advise. It then forwards each callback to whichever of its two targets are
 * set, a Pane and a collection-editor form, and both may receive the same event. ControlInfo holds
 * one control's id, type name, parent id, child list, tree node and the semicolon-separated list
 * of child types it accepts.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel.Design;

namespace ObroVik.Design
{
    #region DesignerEvents_SinkHelper (Native COM events)

    /// <summary>
    /// Receives IAldaLixEvents from the native designer through a COM connection point and
    /// forwards them to Pane. ClassInterfaceType.None exposes only the implemented interfaces to
    /// COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal class DesignerEvents_SinkHelper : IAldaLixEvents, IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call so the connection point is released at most once, even if
        /// Dispose runs again from the finalizer.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Filled by FindConnectionPoint in ConnectTo and reset to null by RemoveConnection.
        /// </summary>
        private IConnectionPoint m_oConnectionPoint;
        /// <summary>
        /// Advise cookie; zero means no live subscription, and ConnectTo refuses to connect again
        /// while it is non-zero.
        /// </summary>
        private int m_Cookie;
        private DesignerPaneBase pane;
        /// <summary>
        /// Second event target, set only by the form constructor; Pane is set separately through
        /// its property.
        /// </summary>
        private ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm form;

        // ********************************************************************
        // Constructor
        public DesignerEvents_SinkHelper()
        {
            m_oConnectionPoint = null;
            m_Cookie = 0;
        }

        /// <summary>A sink whose events go to a collection editor's form.</summary>
        public DesignerEvents_SinkHelper(ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm form) : this()
        {
            this.form = form;
        }

        // ********************************************************************
        // Finalize
        ~DesignerEvents_SinkHelper()
        {
            // The finalizer only reaches Dispose, which releases the connection point without
            // unadvising; RemoveConnection is the path that calls Unadvise.
            Dispose();
        }

        // ********************************************************************
        // Properties
        public DesignerPaneBase Pane
        {
            get { return pane; }
            set { pane = value; }
        }

        // ********************************************************************
        // Dispose

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                if (m_oConnectionPoint != null)
                {
                    // Releases the runtime-callable wrapper only; the cookie and field are left as
                    // they are, so a later RemoveConnection still sees them.
                    Marshal.ReleaseComObject(m_oConnectionPoint);
                }
            }
            // Called on every Dispose call, including repeats, so the finalizer no longer runs
            // once Dispose has been called explicitly.
            GC.SuppressFinalize(this);
        }

        // ********************************************************************
        // Events
        internal bool ConnectTo(object control)
        {
            // A non-zero cookie means an Advise already succeeded, so a second connection is
            // refused instead of subscribing twice.
            if (m_Cookie != 0)
            {
                return false;
            }
            // Locks the sink itself so ConnectTo and RemoveConnection cannot interleave on the
            // connection point and cookie fields.
            lock (this)
            {
                try
                {
                    if (control != null)
                    {
                        // The connection point is looked up by the interface GUID of
                        // IAldaLixEvents, the interface this sink implements.
                        Guid g = typeof(IAldaLixEvents).GUID;
                        IConnectionPointContainer container = control as IConnectionPointContainer;
                        if (container != null)
                        {
                            container.FindConnectionPoint(ref g, out m_oConnectionPoint);
                            if (m_oConnectionPoint != null)
                            {
                                // Registers this object as the sink; the cookie returned is what
                                // RemoveConnection later passes to Unadvise.
                                m_oConnectionPoint.Advise(this, out m_Cookie);
                            }
                            container = null;
                        }
                    }
                }
                catch
                {
                    // Any COM failure reports false; a connection point found before the failure
                    // stays in the field.
                    return false;
                }
            }
            // False also covers a null control, an object without IConnectionPointContainer, and a
            // missing connection point, since the cookie stays 0 in each case.
            return (m_Cookie > 0);
        }

        // ********************************************************************

        internal void RemoveConnection()
        {
            lock (this)
            {
                try
                {
                    // Unadvise needs both a cookie and the connection point; errors are swallowed
                    // and the finally block always clears both fields, so the sink can connect
                    // again.
                    if (m_Cookie != 0 && m_oConnectionPoint != null)
                    {
                        m_oConnectionPoint.Unadvise(m_Cookie);
                        Marshal.ReleaseComObject(m_oConnectionPoint);
                    }
                }
                catch { }
                finally
                {
                    m_Cookie = 0;
                    m_oConnectionPoint = null;
                }
            }
        }

        // ********************************************************************
        // IAldaLixEvents interface
        void IAldaLixEvents.OnBarResize(int Width, int Height)
        {
            // The pane and the form are checked independently, so both receive the resize when
            // both are set.
            if (pane != null)
            {
                pane.DoBarResize(Width, Height);
            }
            if (form != null)
            {
                form.DoBarResize(Width, Height);
            }
        }

        // ********************************************************************

        void IAldaLixEvents.OnControlSelect(string ControlID)
        {
            if (pane != null)
            {
                // The pane receives an empty collection name, item index -1 and
                // SelectionTypes.Replace, so the native selection replaces the current one. The
                // form receives only the id.
                pane.DoControlSelect(ControlID, string.Empty, -1, SelectionTypes.Replace);
            }
            if (form != null)
            {
                form.DoControlSelect(ControlID);
            }
        }

        // ********************************************************************
    }
    #endregion

    /// <summary>
    /// Describes one designed control, keyed by an integer id, with its type, parent id, child
    /// list, tree node and the child types it accepts.
    /// </summary>
    internal class ControlInfo : IDisposable
    {
        string typeName;
        int parentId;
        bool disposed;
        TreeNode node;
        ArrayList controls;
        bool collectionItem;
        int id;
        int controlsRestricted;
        /// <summary>
        /// Null when the constructor received a null or empty string, and IsTypeSupported then
        /// rejects every name.
        /// </summary>
        string[] supportedTypes;
        string defaultCollectionName = String.Empty;
        bool movable = true;
        #region Constructors

        public ControlInfo(string typeName, int id, int controlsRestricted, string supportedTypes, string defaultCollectionName, bool movable)
        {
            this.id = id;
            this.typeName = typeName;
            this.controls = new ArrayList();
            this.controlsRestricted = controlsRestricted;
            this.defaultCollectionName = defaultCollectionName;
            this.movable = movable;
            if (!String.IsNullOrEmpty(supportedTypes))
            {
                // For example "A;B" becomes ["A","B"]; no trimming is done, so "A; B" yields " B"
                // with a leading space.
                this.supportedTypes = supportedTypes.Split(';');
            }
        }

        // ********************************************************************

        public ControlInfo(string typeName, bool collectionItem, int id, string supportedTypes, bool movable)
            : this(typeName, id, 0, supportedTypes, String.Empty, movable)
        {
            this.collectionItem = collectionItem;
        }

        // ********************************************************************

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                // Only empties the child list; the child objects and the tree node are not
                // disposed here.
                if (controls != null)
                    controls.Clear();
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties
        public int Id
        {
            get { return id; }
        }

        // ********************************************************************

        public ArrayList Controls
        {
            get { return controls; }
        }

        // ********************************************************************

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        // ********************************************************************

        public int ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        // ********************************************************************

        public System.Windows.Forms.TreeNode Node
        {
            get { return node; }
            set { node = value; }
        }

        public bool IsCollectionItem
        {
            get { return collectionItem; }
        }

        // ********************************************************************

        public bool IsMovable
        {
            get { return movable; }
        }

        // ********************************************************************

        public int ControlsRestricted
        {
            get { return controlsRestricted; }
        }

        public string DefaultCollectionName
        {
            get { return defaultCollectionName; }
        }

        /// <summary>
        /// Returns true only when name exactly equals one entry. string.Equals is ordinal and
        /// case-sensitive, so with "A;B" the name "a" is rejected, and a null name is never
        /// matched.
        /// </summary>
        public bool IsTypeSupported(string name)
        {
            if (supportedTypes != null)
            {
                for (int i = 0; i < this.supportedTypes.Length; i++)
                {
                    if (supportedTypes[i].Equals(name))
                        return true;
                }
                return false;
            }
            else
                return false;
        }
        #endregion
    }
}
