/*
 * Hosts a collapsible visual designer pane under a header strip and keeps a tree of ControlInfo
 * entries, keyed by integer id, that mirrors the components an outside caller creates, reparents
 * and deletes. Public calls such as AddControl, SetParent, DeleteControl and UpdateProp update
 * that SortedList and forward each change to the single active DesignerPaneBase. The internal
 * DoOn* methods turn the designer's user actions back into events, reporting collection-item nodes
 * as their owning control plus a collection name. The list is created only in the Load handler, so
 * the public methods that use it do nothing before the control has loaded. OpenDesigner, paired
 * BeginUpdate/EndUpdate calls and CloseDesigner manage the designer's lifetime, and a designer
 * closed with complete false is kept until its successor becomes visible. The header follows the
 * host's UI colors and toggles between expanded and collapsed by messaging the parent container.
 */
namespace ObroVik.Design
{
    #region Using directives
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    #endregion

    /// <summary>
    /// This class is intended for internal use only
    /// </summary>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "ObroVik.Design.DesignerPaneManager.set_HeaderText(System.String)")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "ObroVik.Design.DesignerPaneManager.set_ForeColor(System.Drawing.Color)")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Split(System.Char[])")]
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "ObroVik.Design.DesignerPaneManager.set_Text(System.String)")]
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.String.Split(System.Char[])")]
    public class DesignerPaneManager : UserControl
    {
        /// <summary>
        /// WM_USER is the Win32 start of application-defined message numbers. The public codes
        /// below sit above it in steps of 0xA: for example, WM_MINIMIZE = 0x400 + 0x64 = 1124 and
        /// WM_EXPAND = 1134.
        /// </summary>
        public const int WM_USER                    = 0x400;
        /// <summary>
        /// Private code that is posted to the active designer whenever backPanel's client area
        /// changes size.
        /// </summary>
        private const int WM_DESIGNER_SIZE_CHANGED  = 0x8B02;
        public const int WM_MINIMIZE                = 0x464;
        public const int WM_EXPAND                  = 0x46E;
        public const int WM_RESTORE                 = 0x478;
        public const int WM_REFRESH_INPLACE_DESIGNER = 0x482;
        public const int WM_UPDATE_DESIGNER_SIZE    = 0x48C;
        public const int WM_CLOSE_INPLACE_DESIGNER  = 0x496;
        public const int WM_ADD_USING_SECTION       = 0x4A0;
        public const int WM_NATIVE_WINDOW_RESIZED   = 0x4AA;

        /// <summary>
        /// This enumeration is intended for internal use only
        /// </summary> 
        public enum DPState
        {
            /// <summary>
            /// Expanded and Collapsed are the only two distinct values. dpsDefault and
            /// dpsToolWindow are aliases equal to them, so a switch cannot list both an alias and
            /// its target as separate cases.
            /// </summary>
            Expanded    = 0,
            Collapsed   = 1,
            dpsDefault  = Expanded,
            dpsToolWindow = Collapsed
        };

        /// <summary>
        /// SendMessage blocks until the target window procedure has handled the message.
        /// ChangeState relies on this, so the parent has finished minimizing or expanding before
        /// the call returns.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// PostMessage only queues the message and returns at once. The resize notice is therefore
        /// handled later by the designer's message loop, not inside the ClientSizeChanged handler.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Guards Dispose so that the owned ControlInfo entries and the SystemEvents handler are
        /// released only once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Stored exactly as given. GetMajorDTEVersion parses it and UpdateHeaderColor compares it
        /// as a string.
        /// </summary>
        private string dteVersion = string.Empty;
        /// <summary>
        /// Maps an integer control id to its ControlInfo. It stays null until the Load event, and
        /// every public method that uses it checks for null, so calls made before Load are ignored.
        /// </summary>
        private SortedList controlList = null;
        /// <summary>
        /// Starts as Collapsed while HeaderImage has no image yet. This is why the CurrentState
        /// setter also runs when the image is still null.
        /// </summary>
        private DPState currentState = DPState.Collapsed;
        /// <summary>
        /// The one designer that receives forwarded changes. It is null between CloseDesigner and
        /// OpenDesigner; in that case changes only update controlList.
        /// </summary>
        private DesignerPaneBase activeDesigner = null;
        /// <summary>
        /// Set by CloseDesigner(false) to the designer being replaced. Its view lives on until
        /// EndUpdate first reveals the next designer, or until the next CloseDesigner destroys it.
        /// </summary>
        private DesignerPaneBase previousDesigner = null;
        /// <summary>
        /// Window that ChangeState sends messages to. It must be set through SetParentContainer
        /// before the header is clicked.
        /// </summary>
        private Control parentContainer = null;
        private IOleServiceProvider services = null;
        private Control defaultView = null;
        private ISelectionService selectionService = null;
        /// <summary>
        /// Enabled only while the pane is expanded, so the split cannot be dragged while the pane
        /// is minimized.
        /// </summary>
        private System.Windows.Forms.Splitter designerSplitter;

        private TopHeader HeaderImage;
        private Panel backPanel;

        public Panel HeaderPanel;

        private Label HeaderText;
        private ToolTip toolTip;
        private IContainer components;

        /// <summary>
        /// Color applied to HeaderText. UpdateHeaderColor recomputes it whenever the header colors
        /// are refreshed.
        /// </summary>
        private Color  colorTitleText = SystemColors.WindowText;

        /// <summary>
        /// Occurs when a control is created in the Visual Designer
        /// </summary>
        public event OnCreateDelegate OnCreate;

        /// <summary>
        /// Occurs when a control is removed in the Visual Designer
        /// </summary>
        public event OnRemoveDelegate OnRemove;

        /// <summary>
        /// Occurs when a control's parent is changed in the Visual Designer
        /// </summary>
        public event OnChangeParentDelegate OnChangeParent;

        /// <summary>
        /// Occurs when a control is selected in the Visual Designer
        /// </summary>
        public event OnSelectDelegate OnSelect;
        
        /// <summary>
        /// Occurs when Properties should appear in the Properties Window
        /// </summary>
        public event OnShowPropertiesDelegate OnShowProperties;
        
        /// <summary>
        /// Occurs when an event of the DesignerPane should be raised
        /// </summary>
        public event OnDefaultActionDelegate OnDefaultAction;

        /// <summary>
        /// Occurs before a state of the DesignerPane is changed
        /// </summary>
        public event OnBeforeStateChangeDelegate OnBeforeStateChange;

        /// <summary>
        /// Creates a new instance of the DesignerPaneManager
        /// </summary>
        public DesignerPaneManager()
        {
            // Leaves dteVersion empty and the service, view and splitter fields null.
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates a new instance of the DesignerPaneManager
        /// </summary>
        /// <param name="dteVersion">String which contains a DTE version</param>
        /// <param name="defaultView">Windows control from the parent editor window in which to show the visual designers</param>
        /// <param name="services">Exposes methods that allow you to obtain Visual Studio services</param>
        /// <param name="selectionService">Handles selection within the designer</param>
        /// <param name="designerSplitter">Splitter between the Editor and designers</param>
        /// <param name="backColor">Visual Designer's background color</param>
        public DesignerPaneManager(string dteVersion, Control defaultView, IOleServiceProvider services, ISelectionService selectionService, System.Windows.Forms.Splitter designerSplitter, Color backColor)
        {
            // InitializeComponent must run first, because the backColor argument is written onto
            // backPanel, which it creates. UpdateHeaderColor overwrites that color on Load when
            // the UI service is found.
            this.InitializeComponent();
            this.dteVersion      = dteVersion;
            this.services        = services;
            this.defaultView     = defaultView;
            this.designerSplitter = designerSplitter;
            this.backPanel.BackColor = backColor;
            this.selectionService = selectionService;
        }

        /// <summary>
        /// HeaderPanel docks to the top with HeaderText on its left and HeaderImage docked right,
        /// and backPanel fills the rest. Double-clicks on the header or its label, and single
        /// clicks on the arrow, all lead to ChangeState.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backPanel = new System.Windows.Forms.Panel();
            this.HeaderImage = new ObroVik.Design.TopHeader();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.HeaderText = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.BackColor = System.Drawing.SystemColors.Window;
            this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanel.Location = new System.Drawing.Point(0, 20);
            this.backPanel.Margin = new System.Windows.Forms.Padding(0);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(658, 220);
            this.backPanel.TabIndex = 1;
            this.backPanel.ClientSizeChanged += new System.EventHandler(this.backPanel_ClientSizeChanged);
            // 
            // HeaderImage
            // 
            this.HeaderImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.HeaderImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HeaderImage.Location = new System.Drawing.Point(633, 0);
            this.HeaderImage.Margin = new System.Windows.Forms.Padding(0);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(20, 20);
            this.HeaderImage.TabIndex = 0;
            this.HeaderImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.HeaderImage, "Minimize");
            this.HeaderImage.MouseLeave += new System.EventHandler(this.HeaderImage_MouseLeave);
            this.HeaderImage.Click += new System.EventHandler(this.HeaderImage_Click);
            this.HeaderImage.MouseEnter += new System.EventHandler(this.HeaderImage_MouseEnter);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderText);
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.HeaderPanel.Size = new System.Drawing.Size(658, 20);
            this.HeaderPanel.TabIndex = 2;
            this.HeaderPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HeaderText_MouseDoubleClick);
            this.HeaderPanel.ClientSizeChanged += new System.EventHandler(this.HeaderPanel_ClientSizeChanged);
            // 
            // HeaderText
            // 
            this.HeaderText.AutoSize = true;
            this.HeaderText.Location = new System.Drawing.Point(-1, 3);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.HeaderText.Size = new System.Drawing.Size(72, 13);
            this.HeaderText.TabIndex = 1;
            this.HeaderText.Text = "Header text";
            this.HeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HeaderText.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HeaderText_MouseDoubleClick);
            // 
            // DesignerPaneManager
            // 
            this.Controls.Add(this.backPanel);
            this.Controls.Add(this.HeaderPanel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DesignerPaneManager";
            this.Size = new System.Drawing.Size(658, 240);
            this.Load += new System.EventHandler(this.DesignerPane_Load);
            this.ClientSizeChanged += new System.EventHandler(this.DesignerPaneManager_ClientSizeChanged);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// SortedList itself is not disposable, so its ControlInfo values are disposed one by one
        /// and the list is then cleared.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "controlList")]
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, where managed objects must not be
            // touched. The flag stops a second explicit Dispose from repeating the work.
            if (disposing && !this.disposed)
            {
                disposed = true;
                if (components != null)
                {
                    this.components.Dispose();
                }
                if (this.controlList != null)
                {
                    // SystemEvents is static and holds a reference to each subscribed handler.
                    // Without this removal, the control would stay reachable and keep reacting to
                    // color changes after disposal. The handler is removed only when controlList
                    // exists, because both were set up in the same Load handler.
                    SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
                    // Each ControlInfo is disposed before Clear, which only drops the references.
                    for(int i=0; i<controlList.GetValueList().Count; i++)
                    {
                        (controlList.GetValueList()[i] as ControlInfo).Dispose();
                    }
                    this.controlList.Clear();
                }
            }
            // Always chained, even on a repeated call, so the base UserControl performs its own
            // disposal.
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Creates the control tree and subscribes to system preference changes together, and
        /// Dispose relies on that pairing. The header colors are applied here, once the services
        /// passed to the constructor can be queried.
        /// </summary>
        private void DesignerPane_Load(object sender, System.EventArgs e)
        {
            this.controlList = new SortedList();
            SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
            this.UpdateHeaderColor();
        }

        /// <summary>
        /// The active designer learns about the new size through a queued message, not a direct
        /// call. With no designer open, resizes are ignored.
        /// </summary>
        private void backPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            if (this.activeDesigner != null)
            {
                PostMessage(activeDesigner.Handle, WM_DESIGNER_SIZE_CHANGED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void HeaderPanel_ClientSizeChanged(object sender, EventArgs e)
        {
            // This causes label to be displayed vertically centered within header
            int auxYPoint = HeaderPanel.Height/2;
            // Example: a 20-pixel header and a font 13 pixels high give 10 - round(6.5) = 10 - 7 =
            // 3, the same Top set in InitializeComponent. AwayFromZero turns 6.5 into 7 instead of
            // the default round-to-even 6.
            int auxTopLHeader = auxYPoint - (int)Math.Round((double)HeaderText.Font.Height/2, MidpointRounding.AwayFromZero);
            if (HeaderText.Top != auxTopLHeader)
            {
                HeaderText.Top = auxTopLHeader;
            }
        }

        private void DesignerPaneManager_ClientSizeChanged(object sender, EventArgs e)
        {
            // Passing true also invalidates the header's child controls, so the label and the
            // arrow repaint after the resize.
            HeaderPanel.Invalidate(true);
        }

        /// <summary>
        /// Returns the part before the first dot: "12.0" gives 12 and "9.0" gives 9. A non-numeric
        /// first part makes Convert.ToInt32 throw, and a null version string throws on Split. Both
        /// exceptions are swallowed, so either case falls back to 8.
        /// </summary>
        internal int GetMajorDTEVersion()
        {
            try
            {
                string[] strVersions = this.dteVersion.Split('.');
                if (strVersions.Length > 0)
                {
                    return Convert.ToInt32(strVersions[0]);
                }
            }
            catch (Exception)
            { /* ignored */ }
            return 8;
        }

        /// <summary>
        /// Reads a base color from the host's IUIService styles and darkens it by a fixed amount
        /// per channel for the header. The body is painted with the undarkened base. If the service
        /// is not found, no color is changed.
        /// </summary>
        private void UpdateHeaderColor() 
        {
            using (ServiceProvider sp = new ServiceProvider(this.services))
            {
                System.Windows.Forms.Design.IUIService uiService = sp.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
                if (uiService != null)
                {
                    Color colorBase;

                    // The style keys are tried in this order, and the first one that holds a Color
                    // wins. SystemColors.Info is used when none does.
                    if (uiService.Styles[@"ArtboardBackground"] is Color)
                        colorBase = (Color)uiService.Styles[@"ArtboardBackground"];
                    else if (uiService.Styles[@"VsColorDesignerTray"] is Color)
                        colorBase = (Color)uiService.Styles[@"VsColorDesignerTray"];
                    else if (uiService.Styles[@"HighlightColor"] is Color)
                        colorBase = (Color)uiService.Styles[@"HighlightColor"];
                    else
                        colorBase = SystemColors.Info;

                    // Only the exact strings "8.0" and "9.0" darken by 20 per channel; any other
                    // version string darkens by 10.
                    int fDiv = 20;
                    if ((this.dteVersion != "8.0") && (this.dteVersion != "9.0"))
                        fDiv = 10;

                    byte A = colorBase.A;
                    byte R = colorBase.R;
                    byte G = colorBase.G;
                    byte B = colorBase.B;

                    // Each channel is lowered by fDiv and clamped at 0 so the byte cannot wrap.
                    // For example, base (240, 240, 240) with fDiv 20 gives (220, 220, 220), and a
                    // channel of 15 becomes 0 rather than wrapping round to 251.
                    if (R > fDiv)
                        R -= (byte)fDiv;
                    else
                        R = (byte)0;

                    if (G > fDiv)
                        G -= (byte)fDiv;
                    else
                        G = (byte)0;

                    if (B > fDiv)
                        B -= (byte)fDiv;
                    else
                        B = (byte)0;

                    // Alpha is carried over unchanged, and only the RGB channels are darkened.
                    this.BackColor = Color.FromArgb(A, R, G, B);
                    // The title color starts as the control's ForeColor. It is replaced only when
                    // the major version is 11 or later and the panel title-bar style holds a
                    // Color.
                    this.colorTitleText = this.ForeColor;

                    if ((GetMajorDTEVersion() >= 11) && (uiService.Styles[@"VsColorPanelTitleBarText"] is Color))
                        this.colorTitleText = (Color)uiService.Styles["VsColorPanelTitleBarText"];

                    // The body uses the undarkened base color, while the header strip, the label
                    // and the arrow share the darker BackColor.
                    backPanel.BackColor     = colorBase;
                    HeaderPanel.BackColor   = this.BackColor;
                    HeaderText.BackColor    = this.BackColor;
                    HeaderText.ForeColor    = this.colorTitleText;
                    HeaderImage.BackColor   = this.BackColor;
                }
            }
        }

        private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Only color and visual-style changes refresh the header; other preference categories
            // are ignored.
            if ((e.Category == UserPreferenceCategory.Color) || (e.Category == UserPreferenceCategory.VisualStyle))
            {
                this.UpdateHeaderColor();
            }
        }

        /// <summary>
        /// Gets the DTE version string
        /// </summary>
        public string DTEVersion
        {
            get { return this.dteVersion; }
        }

        /// <summary>
        /// Returns the live SortedList, not a copy, so callers see and can change the same entries
        /// the manager forwards to the designer. It is null before Load.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        public SortedList ControlList
        {
            get { return this.controlList; }
        }

        public IOleServiceProvider Services
        {
            get { return this.services; }
        }

        public ISelectionService SelectionService
        {
            get { return this.selectionService; }
        }

        public Control ParentContainer
        {
            // Null until SetParentContainer is called.
            get { return this.parentContainer; }
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public DPState CurrentState
        {
            get { return this.currentState; }

            set
            {
                // The null-image test makes the first assignment take effect even when the value
                // equals the initial Collapsed state, so the arrow and its tooltip get set at
                // least once.
                if ((this.currentState != value) || (this.HeaderImage.Image == null))
                {
                    // Listeners receive the new state before currentState changes, so during the
                    // callback CurrentState still reports the old one.
                    if (this.OnBeforeStateChange != null)
                        this.OnBeforeStateChange(value);

                    this.currentState = value;
                    // Expanded shows a down arrow with a "Minimize" tooltip; collapsed shows an up
                    // arrow with "Restore".
                    if (this.currentState == DPState.Expanded)
                    {
                        this.HeaderImage.Image = HeaderImage.NormalArrowDown;
                        this.toolTip.SetToolTip(this.HeaderImage, "Minimize");
                    }
                    else
                    {
                        this.HeaderImage.Image = HeaderImage.NormalArrowUp;
                        this.toolTip.SetToolTip(this.HeaderImage, "Restore");
                    }
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public void AddControl(string typeName, int controlId, int controlsRestricted, string supportedTypes, string defaultCollectionName, bool movable)
        {
            if (this.controlList != null)
            {
                ControlInfo newControl = new ControlInfo(typeName, controlId, controlsRestricted, supportedTypes, defaultCollectionName, movable);
                // Assigning through the indexer adds a new key or replaces the entry already
                // stored under controlId. A repeated id therefore leaves only the newest
                // ControlInfo in the list.
                this.controlList[controlId] = newControl;
                if (this.activeDesigner != null)
                {
                    this.activeDesigner.AddControl(newControl);
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only.
        /// </summary>
        /// <param name="controlId">An int value</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        public void DeleteControl(int controlId)
        {
            if (this.controlList != null)
            {
                // The SortedList indexer returns null for a key it does not hold, so deleting an
                // unknown id does nothing.
                ControlInfo oldControl = this.controlList[controlId] as ControlInfo;
                if (oldControl != null)
                {
                    // First the control is unlinked from its parent's child list, so the parent no
                    // longer refers to an id that is about to be removed.
                    ControlInfo oldParent = this.controlList[oldControl.ParentId] as ControlInfo;
                    if (oldParent != null)
                    {
                        if (oldParent.Controls.Count > 0)
                        {
                            int indx = oldParent.Controls.IndexOf(controlId);
                            if (indx >= 0)
                            {
                                oldParent.Controls.RemoveAt(indx);
                            }
                        }
                    }
                    // Children are deleted recursively before the control itself. Each recursive
                    // call unlinks the child from this control's Controls list, so the list is
                    // walked from its end.
                    for (int i = oldControl.Controls.Count - 1; i >= 0; i--)
                    {
                        DeleteControl((int)oldControl.Controls[i]);
                    }
                    // The designer is told about this control only after all its descendants are
                    // gone, so it always removes children before their parents.
                    if (this.activeDesigner != null)
                    {
                        this.activeDesigner.DeleteControl(oldControl);
                    }
                    // The entry leaves the list before it is disposed, so no later lookup can
                    // return a disposed ControlInfo.
                    this.controlList.Remove(controlId);
                    oldControl.Dispose();
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3")]
        public void SetParent(int newParentId, string parentCollectionName, int controlId, int index, string supportedTypes)
        {
            if (this.controlList != null)
            {
                // An id of -1 requests a new collection-item node named parentCollectionName under
                // newParentId, rather than a move of an existing control.
                if (controlId == -1)
                {
                    ControlInfo newParent = this.controlList[newParentId] as ControlInfo;
                    if (newParent != null)
                    {
                        ControlInfo newControl = new ControlInfo(parentCollectionName, true, 0, supportedTypes, false);
                        // The caller supplied no id for this node, so the object's hash code
                        // becomes its key in controlList and in the parent's child list.
                        controlId = newControl.GetHashCode();
                        this.controlList[controlId] = newControl;
                        if (this.activeDesigner != null)
                        {
                            this.activeDesigner.AddControl(newControl);
                        }
                        // An index of -1, or at or past the end, appends. For example, with 3
                        // children, index 5 adds at position 3, while index 1 inserts before the
                        // current second child.
                        if ((index >= newParent.Controls.Count) || (index == -1))
                        {
                            newParent.Controls.Add(controlId);
                        }
                        else
                        {
                            newParent.Controls.Insert(index, controlId);
                        }
                        newControl.ParentId = newParentId;
                        if (this.activeDesigner != null)
                        {
                            // The final false marks this as a newly created node; the move branch
                            // below passes true.
                            this.activeDesigner.SetParent(newParent, newControl, index, false);
                        }
                    }
                }
                else
                {
                    // Move branch: the control is detached from its current parent, then attached
                    // either directly to newParentId or to one of that parent's collection-item
                    // children.
                    ControlInfo control = this.controlList[controlId] as ControlInfo;
                    if (control != null)
                    {
                        ControlInfo oldParent = this.controlList[control.ParentId] as ControlInfo;
                        if (oldParent != null)
                        {
                            // ParentId is cleared to 0 while the control has no parent, and is set
                            // to its final value after attaching.
                            control.ParentId = 0;
                            if (oldParent.Controls.Count > 0)
                            {
                                int indx = oldParent.Controls.IndexOf(controlId);
                                if (indx >= 0)
                                {
                                    oldParent.Controls.RemoveAt(indx);
                                }
                            }
                        }
                        ControlInfo newParent = this.controlList[newParentId] as ControlInfo;
                        if (newParent != null)
                        {
                            // The control goes straight into newParent's own list when no
                            // collection is named, or when the named collection is newParent's
                            // default. This applies only if newParent is not itself a
                            // collection-item node.
                            if (((string.IsNullOrEmpty(parentCollectionName)) || (newParent.DefaultCollectionName == parentCollectionName)) && (newParent.IsCollectionItem == false))
                            {
                                if ((index >= newParent.Controls.Count) || (index == -1))
                                {
                                    newParent.Controls.Add(controlId);
                                }
                                else
                                {
                                    newParent.Controls.Insert(index, controlId);
                                }
                            }
                            else
                            {
                                // Otherwise, newParent's children are scanned for a
                                // collection-item node whose TypeName equals parentCollectionName.
                                // The control joins that node's list, and newParentId and
                                // newParent are redirected to it, so both ParentId and the
                                // designer see the collection item as the parent.
                                ControlInfo aux;
                                for (int i = 0; i < newParent.Controls.Count; i++)
                                {
                                    aux = this.controlList[(int)newParent.Controls[i]] as ControlInfo;
                                    if ((aux.IsCollectionItem == true) && (aux.TypeName.Equals(parentCollectionName)))
                                    {
                                        if ((index >= aux.Controls.Count) || (index == -1))
                                        {
                                            aux.Controls.Add(controlId);
                                        }
                                        else
                                        {
                                            aux.Controls.Insert(index, controlId);
                                        }
                                        newParentId = (int)newParent.Controls[i];
                                        newParent = aux;
                                        break;
                                    }
                                }
                            }
                            control.ParentId = newParentId;
                            if (this.activeDesigner != null)
                            {
                                // The designer receives the resolved parent, which may be a
                                // collection item, along with the caller's index.
                                this.activeDesigner.SetParent(newParent, control, index, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public void UpdateProp(int controlId, string propName, object value, bool reset)
        {
            // Property values are not stored in controlList; they only reach an open designer, so
            // with no designer open they are dropped.
            if ((this.controlList != null) && (this.activeDesigner != null))
            {
                ControlInfo control = this.controlList[controlId] as ControlInfo;
                if (control != null)
                {
                    this.activeDesigner.UpdateControlProperty(control, propName, value, reset);
                }
                else
                {
                    // An id that is not in controlList is still forwarded, wrapped in a temporary
                    // ControlInfo built around controlId.
                    this.activeDesigner.UpdateControlProperty(new ControlInfo(null, false, controlId, null, false), propName, value, reset);
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        public void BeginUpdate(int controlId)
        {
            if (this.controlList != null)
            {
                ControlInfo control = this.controlList[controlId] as ControlInfo;
                if (control != null)
                {
                    // A known id reaches the designer as its ControlInfo; an unknown id is passed
                    // on as null.
                    if (this.activeDesigner != null)
                    {
                        this.activeDesigner.BeginUpdate(control);
                    }
                }
                else // Add-in object
                {
                    if (this.activeDesigner != null)
                    {
                        this.activeDesigner.BeginUpdate(null);
                    }
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public void EndUpdate(int controlId)
        {
            if (this.controlList != null)
            {
                ControlInfo control = this.controlList[controlId] as ControlInfo;
                if (control != null)
                {
                    if (this.activeDesigner != null)
                    {
                        this.activeDesigner.EndUpdate(control);
                        // The first EndUpdate after OpenDesigner finds the new designer still
                        // hidden. It reveals the designer and only then destroys the one kept by
                        // CloseDesigner(false), so the old view outlasts the switch.
                        if (this.activeDesigner.Visible == false)
                        {
                            this.activeDesigner.Visible = true;
                            this.activeDesigner.BringToFront();
                            if (this.previousDesigner != null)
                            {
                                DesignerPaneBase.DestroyDesignerView(this.previousDesigner, false);
                                this.previousDesigner = null;
                            }
                        }
                    }
                }
                else // Add-in object
                {
                    if (this.activeDesigner != null)
                    {
                        // An id that is not in controlList is passed to the designer as null,
                        // without the reveal step above.
                        this.activeDesigner.EndUpdate(null);
                    }
                }
            }
        }
        
        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public void SelectControl(int controlId, string collectionName, int itemIndex)
        {
            if (this.controlList != null)
            {
                ControlInfo control = this.controlList[controlId] as ControlInfo;
                // Nothing is selected when the id is unknown or no designer is open.
                if ((control != null) && (this.activeDesigner != null))
                {
                    this.activeDesigner.SelectControl(control, collectionName, itemIndex);
                }
            }
        }
        
        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
        public void CloseDesigner(bool complete)
        {
            // Any designer kept from an earlier CloseDesigner(false) is destroyed first, using
            // this call's complete flag.
            if (this.previousDesigner != null)
            {
                DesignerPaneBase.DestroyDesignerView(this.previousDesigner, complete);
                this.previousDesigner = null;
            }
            if (this.activeDesigner != null)
            {
                try 
                {
                    // With complete false, the active designer is kept as previousDesigner and
                    // only its presentation layer is destroyed, leaving EndUpdate to finish it
                    // later. With complete true, its whole view is destroyed now.
                    if (complete == false)
                    {
                        this.previousDesigner = this.activeDesigner;
                    }
                    // The control tree is disposed and emptied in both modes, but only when a
                    // designer is open. With no active designer, the list is left as it was.
                    if (this.controlList != null)
                    {
                        for(int i=0; i<controlList.Count; i++)
                        {
                            (controlList.GetValueList()[i] as ControlInfo).Dispose();
                        }
                        this.controlList.Clear();
                    }
                }
                finally
                {
                    // Because this runs in finally, the designer is released and activeDesigner
                    // cleared even if disposing a ControlInfo throws.
                    if (complete == true)
                    {
                        DesignerPaneBase.DestroyDesignerView(this.activeDesigner, complete);
                    }
                    else
                    {
                        DesignerPaneBase.DestroyPresentationLayer(this.activeDesigner);
                    }
                    this.activeDesigner = null;
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public void OpenDesigner(string typeName)
        {
            // Layout is suspended while the designer is added and sized. ResumeLayout(false) then
            // resumes it without forcing an immediate layout pass.
            this.backPanel.SuspendLayout();
            try
            {
                // The field is overwritten without closing the current designer, so CloseDesigner
                // has to come first or the old designer is no longer tracked here.
                this.activeDesigner = DesignerPaneBase.GetDesignerByTypeName(typeName);
                // Before InitializePane runs, the height is fitted to the space below the header
                // and the designer keeps its own width. The width is set to the manager's only
                // after the designer has been added to backPanel.
                this.activeDesigner.Size = new Size(this.activeDesigner.Width, this.Height - this.HeaderPanel.Height);
                this.activeDesigner.InitializePane(this);
                this.backPanel.Controls.Add(this.activeDesigner);
                this.activeDesigner.Size = new Size(this.Width, this.Height - this.HeaderPanel.Height);
            }           
            finally
            {
                this.backPanel.ResumeLayout(false);
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        public void ShowEmptyPanel(Color backColor)
        {
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "Item.1")]
        public int GetChildCount(int parentId, string collectionName)
        {
            // A null or empty collectionName, or the parent's default collection name, counts the
            // parent's own children. Any other name counts the children of the first child whose
            // TypeName matches it. The method returns 0 when the parent or such a child is
            // missing.
            if (this.controlList != null)
            {
                ControlInfo parent = this.controlList[parentId] as ControlInfo;
                if (parent != null)
                {
                    if (!string.IsNullOrEmpty(collectionName))
                    {
                        if (collectionName.Equals(parent.DefaultCollectionName))
                        {
                            return parent.Controls.Count;
                        }
                        else
                        {
                            ControlInfo child;
                            for (int i = 0; i < parent.Controls.Count; i++)
                            {
                                child = this.controlList[(int)parent.Controls[i]] as ControlInfo;
                                if ((child != null) && (child.TypeName.Equals(collectionName)))
                                {
                                    return child.Controls.Count;
                                }
                            }
                        }
                    }
                    else
                    {
                        return parent.Controls.Count;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "Item.1")]
        public int GetChildId(int parentId, string collectionName, int index)
        {
            // Uses the same routing as GetChildCount and returns the id stored at index. It
            // returns 0 when the parent or the named collection is not found.
            if (this.controlList != null)
            {
                ControlInfo parent = this.controlList[parentId] as ControlInfo;
                if (parent != null)
                {
                    if (!string.IsNullOrEmpty(collectionName))
                    {
                        if (collectionName.Equals(parent.DefaultCollectionName))
                        {
                            return (int)parent.Controls[index];
                        }
                        else
                        {
                            ControlInfo child;
                            for (int i = 0; i < parent.Controls.Count; i++)
                            {
                                child = this.controlList[(int)parent.Controls[i]] as ControlInfo;
                                if ((child != null) && (child.TypeName.Equals(collectionName)))
                                {
                                    return (int)child.Controls[index];
                                }
                            }
                        }
                    }
                    else
                    {
                        return (int)parent.Controls[index];
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "Item.1")]
        public int GetChildIndex(int parentId, string collectionName, int controlId)
        {
            // Uses the same routing and returns the position of controlId in the chosen list, or
            // -1 when the parent, collection or control is not found. Within a named collection,
            // the search moves on to later matching children if the first one does not hold the
            // id.
            if (this.controlList != null)
            {
                ControlInfo parent = this.controlList[parentId] as ControlInfo;
                if (parent != null)
                {
                    if (!string.IsNullOrEmpty(collectionName))
                    {
                        if (collectionName.Equals(parent.DefaultCollectionName))
                        {
                            for (int i = 0; i < parent.Controls.Count; i++)
                            {
                                if ((int)parent.Controls[i] == controlId)
                                {
                                    return i;
                                }
                            }
                        }
                        else
                        {
                            ControlInfo child;
                            for (int i = 0; i < parent.Controls.Count; i++)
                            {
                                child = this.controlList[(int)parent.Controls[i]] as ControlInfo;
                                if ((child != null) && (child.TypeName.Equals(collectionName)))
                                {
                                    for (int y = 0; y < child.Controls.Count; y++)
                                    {
                                        if ((int)child.Controls[y] == controlId)
                                        {
                                            return y;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < parent.Controls.Count; i++)
                        {
                            if ((int)parent.Controls[i] == controlId)
                            {
                                return i;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        public void SetHeaderText(string componentName, bool supported)
        {
            // For example, componentName "Grid" with supported true shows "Grid [Design]". A null
            // or empty name shows only the prompt text.
            if (!string.IsNullOrEmpty(componentName))
            {
                if (supported)
                    this.HeaderText.Text = componentName + " [Design]";
                else
                    this.HeaderText.Text = componentName + " [Select an ObroVik component to enable its visual designer]";
            }
            else
                this.HeaderText.Text = "Select an ObroVik component to enable its visual designer";
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        public void SetParentContainer(Control container)
        {
            // Must be called before ChangeState, which sends messages to this control's handle.
            this.parentContainer = container;
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal void DoOnCreate(string controlType, int parentId)
        {
            // Reports a creation request only when a listener is attached and the parent id is
            // known.
            if ((this.OnCreate != null) && (this.controlList != null))
            {
                ControlInfo parent = this.controlList[parentId] as ControlInfo;
                if (parent != null)
                {
                    // A collection-item parent is reported as its own parent, with the item's
                    // TypeName as the collection name. Otherwise the parent is reported with its
                    // default collection name, or null when it has none.
                    if (parent.IsCollectionItem == true)
                    {
                        this.OnCreate(controlType, parent.ParentId, parent.TypeName);
                    }
                    else if (!string.IsNullOrEmpty(parent.DefaultCollectionName))
                    {
                        this.OnCreate(controlType, parentId, parent.DefaultCollectionName);
                    }
                    else
                    {
                        this.OnCreate(controlType, parentId, null);
                    }
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        internal void DoOnRemove(int controlId)
        {
            if (this.OnRemove != null)
            {
                this.OnRemove(controlId);
            }
        }
        
        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal void DoOnChangeParent(int controlId, int newParentId, int index)
        {
            if (this.OnChangeParent != null)
            {
                // When the control is unknown, oldParent stays 0 and the old collection name stays
                // null.
                int oldParent = 0;
                string oldCollectionName = null;
                string newCollectionName = null;

                if (this.controlList != null)
                {
                    ControlInfo aux = this.controlList[controlId] as ControlInfo;
                    if (aux != null)
                    {
                        oldParent = aux.ParentId;
                        ControlInfo auxParent = this.controlList[oldParent] as ControlInfo;
                        if (auxParent != null)
                        {
                            // A collection-item node is reported as its owner plus the item's
                            // TypeName, the same translation DoOnCreate uses.
                            if (auxParent.IsCollectionItem == true)
                            {
                                oldCollectionName = auxParent.TypeName;
                                oldParent = auxParent.ParentId;
                            }
                            else if (!string.IsNullOrEmpty(auxParent.DefaultCollectionName))
                            {
                                oldCollectionName = auxParent.DefaultCollectionName;
                            }
                        }
                    }
                    // The new parent is translated the same way. An unknown newParentId is passed
                    // on unchanged, with a null collection name.
                    aux = this.controlList[newParentId] as ControlInfo;
                    if (aux != null)
                    {
                        if (aux.IsCollectionItem == true)
                        {
                            newCollectionName = aux.TypeName;
                            newParentId = aux.ParentId;
                        }
                        else if (!string.IsNullOrEmpty(aux.DefaultCollectionName))
                        {
                            newCollectionName = aux.DefaultCollectionName;
                        }
                    }
                    // The event fires only when controlList exists, even if a listener is
                    // attached.
                    this.OnChangeParent(oldParent, controlId, oldCollectionName, newParentId, newCollectionName, index);
                }
            }
        }
        
        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal void DoOnSelect(int controlId, SelectionTypes mode)
        {
            if (this.OnSelect != null)
            {
                ControlInfo aux = this.controlList[controlId] as ControlInfo;
                if (aux != null)
                {
                    // A collection-item node is reported as its parent, with an empty collection
                    // name and index -1, so the selection falls on the owning control.
                    if (aux.IsCollectionItem == true)
                    {
                        this.OnSelect(aux.ParentId, string.Empty, -1, mode);
                    }
                    else
                    {
                        this.OnSelect(controlId, string.Empty, -1, mode);
                    }
                }
            }
        }

        /// <summary>
        /// Works like DoOnSelect but passes the collection name and item index through, again
        /// reporting a collection-item node as its parent.
        /// </summary>
        internal void DoOnItemSelect(int controlId, string collectionName, int index, SelectionTypes mode)
        {
            if (this.OnSelect != null)
            {
                ControlInfo aux = this.controlList[controlId] as ControlInfo;
                if (aux != null)
                {
                    if (aux.IsCollectionItem == true)
                    {
                        this.OnSelect(aux.ParentId, collectionName, index, mode);
                    }
                    else
                    {
                        this.OnSelect(controlId, collectionName, index, mode);
                    }
                }
            }
        }

        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        internal void DoOnShowProperties(int controlId)
        {
            if (this.OnShowProperties != null)
            {
                // The id is raised unchanged, without the collection-item translation used for
                // selection.
                this.OnShowProperties(controlId);
            }
        }
        
        /// <summary>
        /// This method is intended for internal use only
        /// </summary>
        internal void DoOnDefaultAction(int controlId)
        {
            if (this.OnDefaultAction != null)
            {
                // The id is raised unchanged, as with OnShowProperties.
                this.OnDefaultAction(controlId);
            }
        }

        private void HeaderText_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on the header panel or its label toggles the pane.
            ChangeState();
        }

        private void ChangeState()
        {
            // Toggling goes through the CurrentState setter, so OnBeforeStateChange and the arrow
            // update happen before the splitter changes and the parent is messaged.
            if (CurrentState == DPState.Expanded)
            {
                CurrentState = DPState.Collapsed;
                this.designerSplitter.Enabled = false;
                // SendMessage is synchronous, so the parent has processed WM_MINIMIZE before this
                // returns. parentContainer must already be set.
                SendMessage(parentContainer.Handle, WM_MINIMIZE, IntPtr.Zero, IntPtr.Zero);
            } 
            else  //-- collapsed
            {
                CurrentState = DPState.Expanded;
                this.designerSplitter.Enabled = true;
                SendMessage(parentContainer.Handle, WM_EXPAND, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void HeaderImage_MouseEnter(object sender, System.EventArgs e)
        {
            // Shows the hot arrow matching the current direction while the pointer is over it;
            // MouseLeave restores the normal arrow.
            if (currentState == DPState.Expanded)
            {
                this.HeaderImage.Image = HeaderImage.NormalArrowDownHot;
            }
            else
            {
                this.HeaderImage.Image = HeaderImage.NormalArrowUpHot;
            }
        }

        private void HeaderImage_MouseLeave(object sender, System.EventArgs e)
        {
            if (currentState == DPState.Expanded)
            {
                this.HeaderImage.Image = HeaderImage.NormalArrowDown;
            }
            else
            {
                this.HeaderImage.Image = HeaderImage.NormalArrowUp;
            }
        }

        private void HeaderImage_Click(object sender, System.EventArgs e)
        {
            // A single click on the arrow toggles the pane, the same as a double-click on the
            // header.
            ChangeState();
        }
    }
}
