/*
 * Builds a Windows Forms user control that stacks several image surfaces in one 824 by 646 area
 * below a header label. These are Leadtools raster viewers, Aurigma bitmap and multi-layer
 * viewers, a web browser, and a panel holding a background image list and an ActiveX 3D text
 * control, with a hidden dockable bar on the right. Most private handlers take raw control events,
 * apply a small filter such as a key code, mouse button or hit test, and re-raise them through
 * public events whose accessors store subscribers in private delegate fields. A context menu on
 * the 3D text panel opens the 3D control's own settings dialogs under a busy scope, and handler
 * exceptions are mostly logged to the main session rather than propagated.
 */
namespace TelraTor
{
    #region "NameSpaces"

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using TelraTor.Class;
    using Aurigma.GraphicsMill.WinControls;
    using Leadtools.WinForms;
    using Leadtools.Codecs;
    using DevComponents.DotNetBar;
    using System.Net;
    using System.Drawing.Printing;
    using System.Linq;
    
    #endregion

    /// <summary>
    /// Powerstudioviewers.
    /// </summary>
    public sealed class PowerstudioViewers : System.Windows.Forms.UserControl
    {
        #region "variable declaration"

        /// <summary>
        /// variable declared.
        /// </summary>
        private System.Drawing.Drawing2D.LinearGradientBrush lgbrdgPanel;

        /// <summary>
        /// bitmap viewer thumb.
        /// </summary>
        public BitmapViewer _bmpViewerThumb;
        
        /// <summary>
        /// raster image viewer thumb.
        /// </summary>
        public RasterImageViewer _rstrViewerThumb;

        /// <summary>
        /// save file dialog.
        /// </summary>
        private SaveFileDialog sdPrintResultSaveDialog;

        #region "Variables declaration"

        /// <summary>
        /// Panel declared.
        /// </summary>
        private System.Windows.Forms.Panel pnlLibraryCenter;

        /// <summary>
        /// general helper declared.
        /// </summary>
        private clsGeneral _clsGeneral;

        /// <summary>
        /// raster image codecs.
        /// </summary>
        private Leadtools.Codecs.RasterCodecs rstrCodecs;
        
        /// <summary>
        /// progress bar.
        /// </summary>
        private DevComponents.DotNetBar.ProgressBarItem pbarProgressBar;

        #endregion

        #endregion

        #region "Events Delegates"

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtObjectListAdd;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler ObjectlistAdd
        {
            // Subscribers are kept in the private field, which the matching raising handler
            // invokes directly; every public event in the class uses this same explicit add and
            // remove pattern.
            add
            {
                evtObjectListAdd += value;
            }

            remove
            {
                evtObjectListAdd -= value;
            }
        }

        /// <summary>
        /// On designer changed.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void MltlyrMltiViewer_DesignerChanged(object d, DesignerChangedEventArgs e)
        {
            // Forwards the multi-layer viewer's DesignerChanged, with its
            // DesignerChangedEventArgs, to ObjectlistAdd subscribers; an exception thrown by a
            // subscriber is logged to the main session and not rethrown, so the viewer's own event
            // dispatch carries on.
            try
            {
                this.evtObjectListAdd(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtMultiLayerChanged;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler MultiLayerChanged
        {
            add
            {
                evtMultiLayerChanged += value;
            }

            remove
            {
                evtMultiLayerChanged -= value;
            }
        }

        /// <summary>
        /// On multi layer changed.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void OnMultiLayerChanged(object d, EventArgs e)
        {
            // Raised from the multi-layer viewer's CurrentLayerChanged event, which is a different
            // event from LayerChanged; that one is forwarded separately as
            // Multilayer_LayerChanged.
            try
            {
                this.evtMultiLayerChanged(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtMltiViewerKeydown;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler MultiViewerKeydown
        {
            add
            {
                evtMltiViewerKeydown += value;
            }

            remove
            {
                evtMltiViewerKeydown -= value;
            }
        }

        /// <summary>
        /// On multi layer viewer key down.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void MltlyrMltiViewer_KeyDown(object d, KeyEventArgs e)
        {
            try
            {
                // Only the Delete key is forwarded; every other key pressed in the multi-layer
                // viewer is ignored here.
                if (e.KeyCode == Keys.Delete)
                {
                    this.evtMltiViewerKeydown(d, e);
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtMltilayerMouseup;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler Multilayer_Mouseup
        {
            add
            {
                evtMltilayerMouseup += value;
            }

            remove
            {
                evtMltilayerMouseup -= value;
            }
        }

        /// <summary>
        /// On multi layer mouse up.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void OnMultilayer_Mouseup(object d, MouseEventArgs e)
        {
            try
            {
                // Every mouse-up on the multi-layer viewer is forwarded, whichever button was
                // released, with no hit test.
                this.evtMltilayerMouseup(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private LayerChangedEventHandler evtMltiLayerChanged;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event LayerChangedEventHandler Multilayer_LayerChanged
        {
            add
            {
                evtMltiLayerChanged += value;
            }

            remove
            {
                evtMltiLayerChanged -= value;
            }
        }

        /// <summary>
        /// On multi layer changed.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void MltlyrMltiViewer_LayerChanged(object d, LayerChangedEventArgs e)
        {
            try
            {
                // The backing field uses the library's LayerChangedEventHandler type, so
                // subscribers receive the LayerChangedEventArgs unchanged rather than as plain
                // EventArgs.
                this.evtMltiLayerChanged(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private MouseEventHandler evtRstrViewerMouseup;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event MouseEventHandler rstrOriginalViewer_Mouseup
        {
            add
            {
                evtRstrViewerMouseup += value;
            }

            remove
            {
                evtRstrViewerMouseup -= value;
            }
        }

        /// <summary>
        /// On original viewer mouse up.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void RstrgImgction_MouseUp(object d, MouseEventArgs e)
        {
            try
            {
                // Forwards mouse-up from the Leadtools original viewer; the field is a
                // MouseEventHandler, so subscribers get the typed MouseEventArgs with button and
                // position.
                this.evtRstrViewerMouseup(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtOnText_doubleclick;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler Text_doubleclick
        {
            add
            {
                evtOnText_doubleclick += value;
            }

            remove
            {
                evtOnText_doubleclick -= value;
            }
        }

        /// <summary>
        /// On text double click.
        /// </summary>
        /// <param name="d">object.</param>
        /// <param name="e">event.</param>
        private void DoubleClicksOnTxt(object d, EventArgs e)
        {
            try
            {
                // Wired to DoubleClick of the multi-layer viewer, so it fires for a double-click
                // anywhere on that viewer, with no hit test on a layer or object.
                this.evtOnText_doubleclick(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());                
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtOrgImgListZoomed;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler Layer_zoomed
        {
            add
            {
                evtOrgImgListZoomed += value;
            }

            remove
            {
                evtOrgImgListZoomed -= value;
            }
        }

        /// <summary>
        /// On multi layer viewer zoomed.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void MltlyrdMltiViewer_Zoomed(object d, EventArgs e)
        {
            try
            {
                // Exceptions from Layer_zoomed subscribers are caught and discarded here, unlike
                // the sibling handlers, which log them.
                this.evtOrgImgListZoomed(d, e);
            }
            catch (Exception)
            {
            }
        }
                
        /// <summary>
        /// On 3d properties click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3d_Background_Click(object d, EventArgs e)
        {
            try
            {
                // The XP look is switched on just before the dialog is shown; the casts reach the
                // dialog through the control's Background and then its FillEffect, each through
                // its dual interface.
                this._n3dText.Settings().EnableWinXPLookAndFeel = true;
                // The busy scope lasts only while the modal dialog is open, and the using block
                // disposes it when the dialog closes, even if showing it throws.
                using (new Support.BusyScope(true))
                {
                    ((N3DTEXTLib.IDualFillEffect)((N3DTEXTLib.IDualBackground)this._n3dText.Background()).FillEffect()).ShowDialog();                    
                }
                
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3D properties click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3D_Material_Click(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    bool bshow = ((N3DTEXTLib.IDualMaterial)this._n3dText.Material()).ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3d particular properties click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3d_Mouseresponse_Click(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    bool bshow = ((N3DTEXTLib.IDualMouseResponse)this._n3dText.MouseResponse()).ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler EvtPrintPreviewMenu;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler printPreviewMenuItem_Click
        {
            add
            {
                EvtPrintPreviewMenu += value;
            }

            remove
            {
                EvtPrintPreviewMenu -= value;
            }
        }

        /// <summary>
        /// On print preview click
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Printpreview_Click(object d, EventArgs e)
        {
            try
            {
                // Forwards a click on the print preview item of the 3D text context menu; the
                // event itself does no printing work.
                this.EvtPrintPreviewMenu(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3D lightmodel property click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3d_LightModel_Click(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    bool bshow = ((N3DTEXTLib.IDualLightModel)this._n3dText.LightModel()).ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3d particular property click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3d_3DVIEW_Click(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    bool bshow = ((N3DTEXTLib.IDual3DView)this._n3dText.Get3DView()).ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3D Properties click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties3d_PropertiesAux_Click(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    this._n3dText.ShowPropertySheet();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On background image list mouse down.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Image_Mouseclick(object d, MouseEventArgs e)
        {
            try
            {
                // A right-click first clears the selection of every background item and then
                // selects only the item under the pointer, so a later context action targets
                // exactly one item; right-clicking empty space leaves nothing selected.
                if (e.Button == MouseButtons.Right)
                {
                    for (var iCount = 0; iCount < this.rstrImgListBackground.Items.Count; iCount++)
                    {
                        RasterImageListItem rstrItem = (RasterImageListItem)this.rstrImgListBackground.Items[iCount];
                        rstrItem.Selected = false;
                    }

                    RasterImageList _retrImageList = d as RasterImageList;
                    // HitTest returns null when the point falls on spacing or empty area, which
                    // the null check below handles.
                    RasterImageListItem _rstritm = _retrImageList.HitTest(e.X, e.Y);
                    // Single selection mode is reapplied on every right-click, so the one-item
                    // selection holds even if the mode was changed elsewhere in the class.
                    _retrImageList.SelectionMode = RasterImageListSelectionMode.Single;
                    if (_rstritm != null)
                    {
                        _rstritm.Selected = true;
                    }

                    // Repaints the list so the cleared and the new selection both show at once.
                    this.rstrImgListBackground.Refresh();
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On 3d properties import export.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Properties_3d_IMPORTSETTINGS(object d, EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    // Reached from the import/export menu item, which InitializeComponent creates
                    // hidden.
                    bool bshow = ((N3DTEXTLib.IDualImportExport)this._n3dText.ImportExport()).ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtImageListTemplate_Doubleclick;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler ImagelistTemplate_Doubleclick
        {
            add
            {
                evtImageListTemplate_Doubleclick += value;
            }

            remove
            {
                evtImageListTemplate_Doubleclick -= value;
            }
        }

        /// <summary>
        /// On template image double click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void TempImage_Click(object d, MouseEventArgs e)
        {
            try
            {
                RasterImageList rstrImageList = d as RasterImageList;
                // The event is raised only when the click lands on an item, so subscribers never
                // see clicks on empty space in the list.
                RasterImageListItem rstrImgListItem = rstrImageList.HitTest(e.X, e.Y);
                if (rstrImgListItem != null)
                {
                    this.evtImageListTemplate_Doubleclick(d, e);
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
                
        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtBackgroungImagelist_Doubleclick;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler BackgroungImagelist_Doubleclick
        {
            add
            {
                evtBackgroungImagelist_Doubleclick += value;
            }

            remove
            {
                evtBackgroungImagelist_Doubleclick -= value;
            }
        }

        /// <summary>
        /// On background image click.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void Backgroundimage_Click(object d, MouseEventArgs e)
        {
            try
            {
                RasterImageList rstrImageList = d as RasterImageList;
                RasterImageListItem rstrImgListItem = rstrImageList.HitTest(e.X, e.Y);
                if (rstrImgListItem != null)
                {
                    // Wired to MouseDoubleClick of the background list, so only a left-button
                    // double-click on an item is forwarded; the right button is handled on
                    // MouseDown by Image_Mouseclick instead.
                    if (e.Button == MouseButtons.Left)
                    {
                        this.evtBackgroungImagelist_Doubleclick(d, e);
                    }
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// for checking internet connection.
        /// </summary>
        /// <returns>bool value.</returns>
        private static bool CheckForInternetConnection()
        {
            try
            {
                // Counts a successful DNS resolution of one host name as being online; any
                // exception from the lookup, such as a failed resolution, gives false. No
                // connection to the host is opened.
                Dns.GetHostByName(Support.StringResourceTable.ReadInternedString(145305));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
                
        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtOrgImageListKeyDown;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler OrigianlViewer_Keydown
        {
            add
            {
                evtOrgImageListKeyDown += value;
            }

            remove
            {
                evtOrgImageListKeyDown -= value;
            }
        }

        /// <summary>
        /// On enter paste image in selected picture box ex.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void OrigianlImgViewer_keydown(object d, KeyEventArgs e)
        {
            try
            {
                // Only the Return key pressed in the original raster viewer is forwarded; other
                // keys are ignored.
                if (e.KeyCode == Keys.Return)
                {
                    this.evtOrgImageListKeyDown(d, e);
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Events on viewer mouse click.
        /// </summary>
        private MouseEventHandler evtViewrMouseup;

        /// <summary>
        /// Events on viewer mouse click.
        /// </summary>
        public event MouseEventHandler BitmapViewer_Mouseup
        {
            add
            {
                evtViewrMouseup += value;
            }

            remove
            {
                evtViewrMouseup -= value;
            }
        }

        /// <summary>
        ///  On viewer mouse click
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void BmPicturebox_MouseUp(object d, MouseEventArgs e)
        {
            try
            {
                // Forwards every mouse-up on the original bitmap viewer, whatever the button, to
                // BitmapViewer_Mouseup subscribers.
                this.evtViewrMouseup(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// On resize of 3d panel image centaring.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">arguments</param>
        private void Pnl3d_Resize(object d, EventArgs e)
        {
            try
            {
                // Wired to the right dock bar's Resize. Each user control in the bar's panel is
                // centred horizontally and keeps its Y; for a 295-pixel panel and a 255-pixel
                // control, X becomes (295 - 255) / 2 = 20.
                foreach (System.Windows.Forms.UserControl ctrl in this.pnl3dControls.Controls)
                {
                    ctrl.Location = new Point((this.pnl3dControls.Width - ctrl.Width) / 2, ctrl.Location.Y);
                }
                
                // Placement of the 3D control applies only to the two fixed sizes 1024 by 768 and
                // 1920 by 1080; at any other size its location is left unchanged.
                if (this._n3dText.Width == 1024 && this._n3dText.Height == 768)
                {
                    // Scroll offsets are reset before placing the control so that its Location is
                    // measured from the unscrolled origin of pnl3dText.
                    if (this.pnl3dText.HorizontalScroll.Value > 0)
                    {
                        this.pnl3dText.HorizontalScroll.Value = 0;
                    }

                    if (this.pnl3dText.VerticalScroll.Value > 0)
                    {
                        this.pnl3dText.VerticalScroll.Value = 0;
                    }

                    this._n3dText.Width = 1024;
                    this._n3dText.Height = 768;                    
                   
                    // When the panel is smaller in both dimensions the control is pinned at the
                    // top-left; otherwise it is centred, e.g. a 1224 by 868 panel gives ((1224 -
                    // 1024) / 2, (868 - 768) / 2) = (100, 50), while a 1200 by 700 panel gives
                    // (88, -34).
                    if ((this.pnl3dText.Width < 1025) && (this.pnl3dText.Height < 769))
                    {                        
                        this._n3dText.Location = new Point(0, 0);
                    }
                    else
                    {
                        this._n3dText.Location = new Point((this.pnl3dText.Width - this._n3dText.Width) / 2, (this.pnl3dText.Height - this._n3dText.Height) / 2);
                    }
                }
                
                if (this._n3dText.Width == 1920 && this._n3dText.Height == 1080)
                {
                    if (this.pnl3dText.HorizontalScroll.Value > 0)
                    {
                        this.pnl3dText.HorizontalScroll.Value = 0;
                    }

                    if (this.pnl3dText.VerticalScroll.Value > 0)
                    {
                        this.pnl3dText.VerticalScroll.Value = 0;
                    }

                    this._n3dText.Width = 1920;
                    this._n3dText.Height = 1080;

                    // If this test fails, the panel is at least 1921 wide or 1081 high, so the
                    // next branch always centres the control; e.g. a 2000 by 1200 panel gives (40,
                    // 60).
                    if ((this.pnl3dText.Width < 1921) && (this.pnl3dText.Height < 1081))
                    {
                        this._n3dText.Location = new Point(0, 0);
                    }
                    else if (this.pnl3dText.Width > 1920 || this.pnl3dText.Height > 1080)
                    {
                        this._n3dText.Location = new Point((this.pnl3dText.Width - this._n3dText.Width) / 2, (this.pnl3dText.Height - this._n3dText.Height) / 2);
                    }
                }
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }       

        /// <summary>
        /// Events declaration.
        /// </summary>
        private EventHandler evtCloseProperties;

        /// <summary>
        /// Events declaration.
        /// </summary>
        public event EventHandler LibraryImage_Scroll
        {
            add
            {
                evtCloseProperties += value;
            }

            remove
            {
                evtCloseProperties -= value;
            }
        }

        /// <summary>
        /// On image library scrolls.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void ImageEffects_scroll(object d, EventArgs e)
        {
            try
            {
                // Forwards scrolling of the background image list to LibraryImage_Scroll
                // subscribers, whatever the backing field's name suggests.
                this.evtCloseProperties(d, e);
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Object declaration.
        /// </summary>
        private string currentFilePath = string.Empty;

        /// <summary>
        /// int declared.
        /// </summary>
        private int i = 0;

        #region Private Methods

        /// <summary>
        /// Initializes a new instance of the PowerstudioViewers class.
        /// </summary>
        public PowerstudioViewers()
        {
            // Builds all child controls and wires the handlers above; rstrCodecs is not created
            // here, because SaveImage creates it on the first confirmed save.
            this.InitializeComponent();          
        }
        
        /// <summary>
        /// method to get controls from designer form.
        /// </summary>
        /// <param name="ProgressBar">progress bar item.</param>
        public void getControls(DevComponents.DotNetBar.ProgressBarItem ProgressBar)
        {
        }

        /// <summary>
        /// Image saving function.
        /// image save function done on extend saving　of image
        /// </summary>
        private void SaveImage()
        {
            // Saving needs an image in the original raster viewer; with none, an informational
            // message from the string table is shown and no dialog opens.
            if (this.rstrOriginalViewer.Image != null)
            {
                try
                {
                    // Nothing is written unless the user confirms the save dialog; cancelling
                    // skips the codecs entirely.
                    if (this.sdPrintResultSaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Use the static functions.
                        if (this.rstrCodecs == null)
                        {
                            // Codec startup and the codecs instance happen once, on the first
                            // confirmed save, and later saves reuse the instance kept in the
                            // field.
                            Leadtools.Codecs.RasterCodecs.Startup();
                            this.rstrCodecs = new Leadtools.Codecs.RasterCodecs();
                        }

                        var i = Leadtools.RasterImageFormat.Jpeg;
                        // The image is always written as JPEG at 24 bits per pixel, whatever
                        // extension the user typed in the dialog. Any failure, including a save
                        // error, is logged and shown to the user.
                        this.rstrCodecs.Save(this.rstrOriginalViewer.Image, this.sdPrintResultSaveDialog.FileName, i, 24);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
                    MessageBox.Show(this, ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                Messager.ShowInformation(this, Support.StringResourceTable.ReadInternedString(50870));
            }

            // Runs on every path: after a save, a cancelled dialog, a failed save, or when no
            // image was present.
            Support.AppState.IsProcessing = true;
        }

        /// <summary>
        /// Parent form closing.
        /// </summary>
        /// <param name="sender">object and event.</param>
        /// <param name="e">event argument.</param>
        protected void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }        

        /// <summary>
        /// On 3d text menu opening.
        /// </summary>
        /// <param name="d">object and event.</param>
        /// <param name="e">argument.</param>
        private void N3DTEXTProperties_Opening(object d, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Runs each time the context menu attached to pnl3dText opens, tying the menu's
                // visibility to whether the 3D control is currently shown.
                this._3dtextMenuStrip.Visible = this._n3dText.Visible;
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Overridden Dispose
        /// </summary>
        /// <param name="disposing">true or false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the context menus and the DotNetBar manager created with it in
                // InitializeComponent; the child controls in Controls are disposed by the base
                // call that follows.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region "Designer controls"

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager;
        private DevComponents.DotNetBar.DockSite barBottomDockSite;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer3dControls;
        private DevComponents.DotNetBar.DockSite barLeftDockSite;
        private DevComponents.DotNetBar.DockSite barRightDockSite;
        private DevComponents.DotNetBar.DockSite barTopDockSite;
        private DevComponents.DotNetBar.DockSite toolbarLeftDockSite;
        private DevComponents.DotNetBar.DockSite toolbarRightDockSite;
        private DevComponents.DotNetBar.DockSite toolbarTopDockSite;
        private DevComponents.DotNetBar.DockSite toolbarBottomDockSite;
        /// <summary>
        /// Fills the right dock bar and auto-scrolls; Pnl3d_Resize centres its user-control
        /// children horizontally whenever that bar is resized.
        /// </summary>
        public System.Windows.Forms.Panel pnl3dControls;
        public DevComponents.DotNetBar.Bar bar3dTextControls;
        public DevComponents.DotNetBar.DockContainerItem dockContainer3dControls;
        /// <summary>
        /// Assigned as the context menu of pnl3dText, so its property items act on the 3D control
        /// placed inside that panel.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip _3dtextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem backgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem materialMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mouseResponseMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printPreviewMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem auxMenuItem;
        private System.Windows.Forms.ToolStripMenuItem view3dMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lightModelMenuItem;
        /// <summary>
        /// Starts hidden and, like the other docked viewers, fills the same area below the header
        /// label.
        /// </summary>
        public Leadtools.WinForms.RasterImageViewer rstrTempImageCopyFavourites;
        /// <summary>
        /// SaveImage reads only this viewer's image; it is public, as are most surface fields here,
        /// so code outside the class can reach it directly.
        /// </summary>
        public Leadtools.WinForms.RasterImageViewer rstrOriginalViewer;
        public DevComponents.DotNetBar.LabelX lblrstrOrigianalImg;
        /// <summary>
        /// Its workspace is 1024 by 768, which matches one of the two sizes that Pnl3d_Resize
        /// places the 3D control for.
        /// </summary>
        public Aurigma.GraphicsMill.WinControls.MultiLayerViewer MultiLayerbmpViewer;
        public Leadtools.WinForms.RasterImageList rstrImgListBackground;
        /// <summary>
        /// Starts hidden and uses best-fit zoom at high-speed quality, the same zoom settings as
        /// bmpViewerOriginal.
        /// </summary>
        public Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerTempSave;
        private System.Windows.Forms.ToolStripMenuItem importExportMenuItem;
        public System.Windows.Forms.Panel pnl3dText;
        public Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerOriginal;
        /// <summary>
        /// Created at 153 by 89, so Pnl3d_Resize leaves it where the designer placed it until its
        /// size is set to 1024 by 768 or 1920 by 1080.
        /// </summary>
        public AxN3DTEXTLib.AxN3dText _n3dText;
        public System.Windows.Forms.WebBrowser webBrowserHelp;
        public System.Windows.Forms.Panel pnlLibraryBackgroundRight;
        public System.Windows.Forms.Panel pnlLibraryBackgroundLeft;
        private System.Windows.Forms.ContextMenuStrip libraryBackgroundMenuStrip;

        #endregion

        /// <summary>
        /// Design the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerstudioViewers));
            this._3dtextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.importExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mouseResponseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.auxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.view3dMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lightModelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotNetBarManager = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.bar3dTextControls = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer3dControls = new DevComponents.DotNetBar.PanelDockContainer();
            this.pnl3dControls = new System.Windows.Forms.Panel();
            this.dockContainer3dControls = new DevComponents.DotNetBar.DockContainerItem();
            this.toolbarBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.toolbarTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.rstrImgListBackground = new Leadtools.WinForms.RasterImageList();
            this.lblrstrOrigianalImg = new DevComponents.DotNetBar.LabelX();
            this.rstrOriginalViewer = new Leadtools.WinForms.RasterImageViewer();
            this.rstrTempImageCopyFavourites = new Leadtools.WinForms.RasterImageViewer();
            this.MultiLayerbmpViewer = new Aurigma.GraphicsMill.WinControls.MultiLayerViewer();
            this.bmpViewerTempSave = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
            this.pnl3dText = new System.Windows.Forms.Panel();
            this.pnlLibraryBackgroundRight = new System.Windows.Forms.Panel();
            this.libraryBackgroundMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlLibraryBackgroundLeft = new System.Windows.Forms.Panel();
            this._n3dText = new AxN3DTEXTLib.AxN3dText();
            this.bmpViewerOriginal = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
            this.webBrowserHelp = new System.Windows.Forms.WebBrowser();
            this._3dtextMenuStrip.SuspendLayout();
            this.barRightDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar3dTextControls)).BeginInit();
            this.bar3dTextControls.SuspendLayout();
            this.panelDockContainer3dControls.SuspendLayout();
            this.pnl3dText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._n3dText)).BeginInit();
            this.SuspendLayout();
            // 
            // _3dtextMenuStrip
            // 
            this._3dtextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importExportMenuItem,
            this.backgroundMenuItem,
            this.materialMenuItem,
            this.mouseResponseMenuItem,
            this.menuSeparator1,
            this.printPreviewMenuItem,
            this.menuSeparator2,
            this.auxMenuItem});
            this._3dtextMenuStrip.Name = Support.StringResourceTable.ReadInternedString(136696);
            this._3dtextMenuStrip.ShowCheckMargin = true;
            this._3dtextMenuStrip.ShowImageMargin = false;
            this._3dtextMenuStrip.Size = new System.Drawing.Size(173, 148);
            this._3dtextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.N3DTEXTProperties_Opening);
            // 
            // importExportMenuItem
            // 
            this.importExportMenuItem.Name = Support.StringResourceTable.ReadInternedString(145346);
            this.importExportMenuItem.Size = new System.Drawing.Size(172, 22);
            this.importExportMenuItem.Text = Support.StringResourceTable.ReadInternedString(145379);
            this.importExportMenuItem.Visible = false;
            this.importExportMenuItem.Click += new System.EventHandler(this.Properties_3d_IMPORTSETTINGS);
            // 
            // backgroundMenuItem
            // 
            this.backgroundMenuItem.Name = Support.StringResourceTable.ReadInternedString(145406);
            this.backgroundMenuItem.Size = new System.Drawing.Size(172, 22);
            this.backgroundMenuItem.Text = Support.StringResourceTable.ReadInternedString(145461);
            this.backgroundMenuItem.Click += new System.EventHandler(this.Properties_3d_Background_Click);
            // 
            // materialMenuItem
            // 
            this.materialMenuItem.Name = Support.StringResourceTable.ReadInternedString(145484);
            this.materialMenuItem.Size = new System.Drawing.Size(172, 22);
            this.materialMenuItem.Text = Support.StringResourceTable.ReadInternedString(145535);
            this.materialMenuItem.Click += new System.EventHandler(this.Properties_3D_Material_Click);
            // 
            // mouseResponseMenuItem
            // 
            this.mouseResponseMenuItem.Name = Support.StringResourceTable.ReadInternedString(145552);
            this.mouseResponseMenuItem.Size = new System.Drawing.Size(172, 22);
            this.mouseResponseMenuItem.Text = Support.StringResourceTable.ReadInternedString(145613);
            this.mouseResponseMenuItem.Click += new System.EventHandler(this.Properties_3d_Mouseresponse_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = Support.StringResourceTable.ReadInternedString(137757);
            this.menuSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // printPreviewMenuItem
            // 
            this.printPreviewMenuItem.Name = Support.StringResourceTable.ReadInternedString(145642);
            this.printPreviewMenuItem.Size = new System.Drawing.Size(172, 22);
            this.printPreviewMenuItem.Text = Support.StringResourceTable.ReadInternedString(145701);
            this.printPreviewMenuItem.Click += new System.EventHandler(this.Printpreview_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Name = Support.StringResourceTable.ReadInternedString(137974);
            this.menuSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // auxMenuItem
            // 
            this.auxMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.view3dMenuItem,
            this.lightModelMenuItem});
            this.auxMenuItem.Name = Support.StringResourceTable.ReadInternedString(145728);
            this.auxMenuItem.Size = new System.Drawing.Size(172, 22);
            this.auxMenuItem.Text = Support.StringResourceTable.ReadInternedString(145797);
            // 
            // view3dMenuItem
            // 
            this.view3dMenuItem.Name = Support.StringResourceTable.ReadInternedString(145834);
            this.view3dMenuItem.Size = new System.Drawing.Size(123, 22);
            this.view3dMenuItem.Text = Support.StringResourceTable.ReadInternedString(145879);
            this.view3dMenuItem.Click += new System.EventHandler(this.Properties_3d_3DVIEW_Click);
            // 
            // lightModelMenuItem
            // 
            this.lightModelMenuItem.Name = Support.StringResourceTable.ReadInternedString(145894);
            this.lightModelMenuItem.Size = new System.Drawing.Size(123, 22);
            this.lightModelMenuItem.Text = Support.StringResourceTable.ReadInternedString(145941);
            this.lightModelMenuItem.Click += new System.EventHandler(this.Properties_3d_LightModel_Click);
            // 
            // dotNetBarManager
            // 
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager.DefinitionName = "";
            this.dotNetBarManager.EnableFullSizeDock = false;
            this.dotNetBarManager.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager.LicenseKey = Support.StringResourceTable.ReadInternedString(23466);
            this.dotNetBarManager.ParentForm = null;
            this.dotNetBarManager.ParentUserControl = this;
            this.dotNetBarManager.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager.ToolbarBottomDockSite = this.toolbarBottomDockSite;
            this.dotNetBarManager.ToolbarLeftDockSite = this.toolbarLeftDockSite;
            this.dotNetBarManager.ToolbarRightDockSite = this.toolbarRightDockSite;
            this.dotNetBarManager.ToolbarTopDockSite = this.toolbarTopDockSite;
            this.dotNetBarManager.TopDockSite = this.barTopDockSite;
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barBottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barBottomDockSite.Location = new System.Drawing.Point(0, 669);
            this.barBottomDockSite.Name = Support.StringResourceTable.ReadInternedString(134352);
            this.barBottomDockSite.Size = new System.Drawing.Size(1128, 0);
            this.barBottomDockSite.TabIndex = 4;
            this.barBottomDockSite.TabStop = false;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.barLeftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this.barLeftDockSite.Name = Support.StringResourceTable.ReadInternedString(132555);
            this.barLeftDockSite.Size = new System.Drawing.Size(0, 669);
            this.barLeftDockSite.TabIndex = 1;
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.Controls.Add(this.bar3dTextControls);
            this.barRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this.barRightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            ((DevComponents.DotNetBar.DocumentBaseContainer)(new DevComponents.DotNetBar.DocumentBarContainer(this.bar3dTextControls, 301, 669)))}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.barRightDockSite.Location = new System.Drawing.Point(824, 0);
            this.barRightDockSite.Name = Support.StringResourceTable.ReadInternedString(134371);
            this.barRightDockSite.Size = new System.Drawing.Size(304, 669);
            this.barRightDockSite.TabIndex = 2;
            this.barRightDockSite.TabStop = false;
            // 
            // bar3dTextControls
            // 
            this.bar3dTextControls.AccessibleDescription = Support.StringResourceTable.ReadInternedString(145954);
            this.bar3dTextControls.AccessibleName = Support.StringResourceTable.ReadInternedString(103016);
            this.bar3dTextControls.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar3dTextControls.AutoSyncBarCaption = true;
            this.bar3dTextControls.CloseSingleTab = true;
            this.bar3dTextControls.Controls.Add(this.panelDockContainer3dControls);
            this.bar3dTextControls.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.bar3dTextControls.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainer3dControls});
            this.bar3dTextControls.ItemSpacing = 1;
            this.bar3dTextControls.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.bar3dTextControls.Location = new System.Drawing.Point(3, 0);
            this.bar3dTextControls.Name = Support.StringResourceTable.ReadInternedString(146021);
            this.bar3dTextControls.SaveLayoutChanges = false;
            this.bar3dTextControls.Size = new System.Drawing.Size(301, 669);
            this.bar3dTextControls.Stretch = true;
            this.bar3dTextControls.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.bar3dTextControls.TabIndex = 0;
            this.bar3dTextControls.TabStop = false;
            this.bar3dTextControls.Text = Support.StringResourceTable.ReadInternedString(43166);
            this.bar3dTextControls.Visible = false;
            this.bar3dTextControls.Resize += new System.EventHandler(this.Pnl3d_Resize);
            // 
            // panelDockContainer3dControls
            // 
            this.panelDockContainer3dControls.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer3dControls.Controls.Add(this.pnl3dControls);
            this.panelDockContainer3dControls.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer3dControls.Name = Support.StringResourceTable.ReadInternedString(133636);
            this.panelDockContainer3dControls.Size = new System.Drawing.Size(295, 643);
            this.panelDockContainer3dControls.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer3dControls.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer3dControls.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelDockContainer3dControls.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelDockContainer3dControls.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer3dControls.Style.GradientAngle = 90;
            this.panelDockContainer3dControls.TabIndex = 0;
            // 
            // pnl3dControls
            // 
            this.pnl3dControls.AutoScroll = true;
            this.pnl3dControls.BackColor = System.Drawing.Color.White;
            this.pnl3dControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl3dControls.Location = new System.Drawing.Point(0, 0);
            this.pnl3dControls.Name = Support.StringResourceTable.ReadInternedString(146056);
            this.pnl3dControls.Size = new System.Drawing.Size(295, 643);
            this.pnl3dControls.TabIndex = 8;
            // 
            // dockContainer3dControls
            // 
            this.dockContainer3dControls.Control = this.panelDockContainer3dControls;
            this.dockContainer3dControls.DefaultFloatingSize = new System.Drawing.Size(300, 400);
            this.dockContainer3dControls.Name = Support.StringResourceTable.ReadInternedString(146083);
            this.dockContainer3dControls.Text = Support.StringResourceTable.ReadInternedString(43166);
            // 
            // toolbarBottomDockSite
            // 
            this.toolbarBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolbarBottomDockSite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolbarBottomDockSite.Location = new System.Drawing.Point(0, 669);
            this.toolbarBottomDockSite.Name = Support.StringResourceTable.ReadInternedString(136312);
            this.toolbarBottomDockSite.Size = new System.Drawing.Size(1128, 0);
            this.toolbarBottomDockSite.TabIndex = 8;
            this.toolbarBottomDockSite.TabStop = false;
            // 
            // toolbarLeftDockSite
            // 
            this.toolbarLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolbarLeftDockSite.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolbarLeftDockSite.Location = new System.Drawing.Point(0, 0);
            this.toolbarLeftDockSite.Name = Support.StringResourceTable.ReadInternedString(136331);
            this.toolbarLeftDockSite.Size = new System.Drawing.Size(0, 669);
            this.toolbarLeftDockSite.TabIndex = 5;
            this.toolbarLeftDockSite.TabStop = false;
            // 
            // toolbarRightDockSite
            // 
            this.toolbarRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolbarRightDockSite.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolbarRightDockSite.Location = new System.Drawing.Point(1128, 0);
            this.toolbarRightDockSite.Name = Support.StringResourceTable.ReadInternedString(136350);
            this.toolbarRightDockSite.Size = new System.Drawing.Size(0, 669);
            this.toolbarRightDockSite.TabIndex = 6;
            this.toolbarRightDockSite.TabStop = false;
            // 
            // toolbarTopDockSite
            // 
            this.toolbarTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.toolbarTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarTopDockSite.Location = new System.Drawing.Point(0, 0);
            this.toolbarTopDockSite.Name = Support.StringResourceTable.ReadInternedString(136369);
            this.toolbarTopDockSite.Size = new System.Drawing.Size(1128, 0);
            this.toolbarTopDockSite.TabIndex = 7;
            this.toolbarTopDockSite.TabStop = false;
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barTopDockSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.barTopDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barTopDockSite.Location = new System.Drawing.Point(0, 0);
            this.barTopDockSite.Name = Support.StringResourceTable.ReadInternedString(136388);
            this.barTopDockSite.Size = new System.Drawing.Size(1128, 0);
            this.barTopDockSite.TabIndex = 3;
            this.barTopDockSite.TabStop = false;
            // 
            // rstrImgListBackground
            // 
            this.rstrImgListBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rstrImgListBackground.BackColor = System.Drawing.Color.White;
            this.rstrImgListBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Support.StringResourceTable.ReadInternedString(146130))));
            this.rstrImgListBackground.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rstrImgListBackground.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rstrImgListBackground.ItemBackColor = System.Drawing.Color.Black;
            this.rstrImgListBackground.ItemImageBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rstrImgListBackground.ItemImageSize = new System.Drawing.Size(145, 110);
            this.rstrImgListBackground.ItemSelectedBackColor = System.Drawing.Color.RoyalBlue;
            this.rstrImgListBackground.ItemSize = new System.Drawing.Size(153, 118);
            this.rstrImgListBackground.ItemSpacingSize = new System.Drawing.Size(20, 20);
            this.rstrImgListBackground.Location = new System.Drawing.Point(48, 0);
            this.rstrImgListBackground.Margin = new System.Windows.Forms.Padding(0);
            this.rstrImgListBackground.Name = Support.StringResourceTable.ReadInternedString(146205);
            this.rstrImgListBackground.ScrollStyle = Leadtools.WinForms.RasterImageListScrollStyle.Default;
            this.rstrImgListBackground.ShowItemText = false;
            this.rstrImgListBackground.Size = new System.Drawing.Size(728, 670);
            this.rstrImgListBackground.TabIndex = 1;
            this.rstrImgListBackground.ViewStyle = Leadtools.WinForms.RasterImageListViewStyle.Normal;
            this.rstrImgListBackground.Scroll += new System.EventHandler(this.ImageEffects_scroll);
            this.rstrImgListBackground.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Backgroundimage_Click);
            this.rstrImgListBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Image_Mouseclick);
            // 
            // lblrstrOrigianalImg
            // 
            this.lblrstrOrigianalImg.BackColor = System.Drawing.Color.Black;
            this.lblrstrOrigianalImg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblrstrOrigianalImg.ForeColor = System.Drawing.Color.White;
            this.lblrstrOrigianalImg.Location = new System.Drawing.Point(0, 0);
            this.lblrstrOrigianalImg.Name = Support.StringResourceTable.ReadInternedString(146248);
            this.lblrstrOrigianalImg.Size = new System.Drawing.Size(824, 23);
            this.lblrstrOrigianalImg.TabIndex = 1;
            this.lblrstrOrigianalImg.Text = Support.StringResourceTable.ReadInternedString(146287);
            // 
            // rstrOriginalViewer
            // 
            this.rstrOriginalViewer.BackColor = System.Drawing.Color.Black;
            this.rstrOriginalViewer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rstrOriginalViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rstrOriginalViewer.EnableScrollingInterface = true;
            this.rstrOriginalViewer.HorizontalAlignMode = Leadtools.RasterPaintAlignMode.Center;
            this.rstrOriginalViewer.Location = new System.Drawing.Point(0, 23);
            this.rstrOriginalViewer.Name = Support.StringResourceTable.ReadInternedString(146328);
            this.rstrOriginalViewer.Size = new System.Drawing.Size(824, 646);
            this.rstrOriginalViewer.TabIndex = 0;
            this.rstrOriginalViewer.VerticalAlignMode = Leadtools.RasterPaintAlignMode.Center;
            this.rstrOriginalViewer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OrigianlImgViewer_keydown);
            this.rstrOriginalViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RstrgImgction_MouseUp);
            // 
            // rstrTempImageCopyFavourites
            // 
            this.rstrTempImageCopyFavourites.BackColor = System.Drawing.Color.Gray;
            this.rstrTempImageCopyFavourites.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rstrTempImageCopyFavourites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rstrTempImageCopyFavourites.EnableScrollingInterface = true;
            this.rstrTempImageCopyFavourites.HorizontalAlignMode = Leadtools.RasterPaintAlignMode.Center;
            this.rstrTempImageCopyFavourites.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.RubberBand;
            this.rstrTempImageCopyFavourites.Location = new System.Drawing.Point(0, 23);
            this.rstrTempImageCopyFavourites.Name = Support.StringResourceTable.ReadInternedString(146365);
            this.rstrTempImageCopyFavourites.Size = new System.Drawing.Size(824, 646);
            this.rstrTempImageCopyFavourites.TabIndex = 4;
            this.rstrTempImageCopyFavourites.VerticalAlignMode = Leadtools.RasterPaintAlignMode.Center;
            this.rstrTempImageCopyFavourites.Visible = false;
            // 
            // MultiLayerbmpViewer
            // 
            this.MultiLayerbmpViewer.BackColor = System.Drawing.Color.Black;
            this.MultiLayerbmpViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MultiLayerbmpViewer.Location = new System.Drawing.Point(0, 23);
            this.MultiLayerbmpViewer.MaxUndoStepCount = 25;
            this.MultiLayerbmpViewer.MultipleVObjectsTransformationEnabled = true;
            this.MultiLayerbmpViewer.Name = Support.StringResourceTable.ReadInternedString(146420);
            this.MultiLayerbmpViewer.Size = new System.Drawing.Size(824, 646);
            this.MultiLayerbmpViewer.TabIndex = 3;
            this.MultiLayerbmpViewer.UndoRedoEnabled = false;
            this.MultiLayerbmpViewer.WorkspaceBorderColor = System.Drawing.Color.Gray;
            this.MultiLayerbmpViewer.WorkspaceHeight = ((float)(768));
            this.MultiLayerbmpViewer.WorkspaceWidth = ((float)(1024));
            this.MultiLayerbmpViewer.Zoom = 0.2871795F;
            this.MultiLayerbmpViewer.ZoomMode = Aurigma.GraphicsMill.WinControls.ZoomMode.None;
            this.MultiLayerbmpViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMultilayer_Mouseup);
            this.MultiLayerbmpViewer.CurrentLayerChanged += new System.EventHandler(this.OnMultiLayerChanged);
            this.MultiLayerbmpViewer.DoubleClick += new System.EventHandler(this.DoubleClicksOnTxt);
            this.MultiLayerbmpViewer.LayerChanged += new Aurigma.GraphicsMill.WinControls.LayerChangedEventHandler(this.MltlyrMltiViewer_LayerChanged);
            this.MultiLayerbmpViewer.Zoomed += new System.EventHandler(this.MltlyrdMltiViewer_Zoomed);
            this.MultiLayerbmpViewer.DesignerChanged += new Aurigma.GraphicsMill.WinControls.DesignerChangedEventHandler(this.MltlyrMltiViewer_DesignerChanged);
            this.MultiLayerbmpViewer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MltlyrMltiViewer_KeyDown);
            // 
            // bmpViewerTempSave
            // 
            this.bmpViewerTempSave.BackColor = System.Drawing.Color.Black;
            this.bmpViewerTempSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bmpViewerTempSave.Location = new System.Drawing.Point(0, 23);
            this.bmpViewerTempSave.Name = Support.StringResourceTable.ReadInternedString(146459);
            this.bmpViewerTempSave.ScrollingPosition = new System.Drawing.Point(0, 0);
            this.bmpViewerTempSave.Size = new System.Drawing.Size(824, 646);
            this.bmpViewerTempSave.TabIndex = 9;
            this.bmpViewerTempSave.Visible = false;
            this.bmpViewerTempSave.WorkspaceBorderColor = System.Drawing.Color.Gray;
            this.bmpViewerTempSave.ZoomMode = Aurigma.GraphicsMill.WinControls.ZoomMode.BestFit;
            this.bmpViewerTempSave.ZoomQuality = Aurigma.GraphicsMill.WinControls.ZoomQuality.HighSpeed;
            // 
            // pnl3dText
            // 
            this.pnl3dText.BackColor = System.Drawing.Color.Black;
            this.pnl3dText.ContextMenuStrip = this._3dtextMenuStrip;
            this.pnl3dText.Controls.Add(this.pnlLibraryBackgroundRight);
            this.pnl3dText.Controls.Add(this.pnlLibraryBackgroundLeft);
            this.pnl3dText.Controls.Add(this.rstrImgListBackground);
            this.pnl3dText.Controls.Add(this._n3dText);
            this.pnl3dText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl3dText.Location = new System.Drawing.Point(0, 23);
            this.pnl3dText.Name = Support.StringResourceTable.ReadInternedString(146494);
            this.pnl3dText.Size = new System.Drawing.Size(824, 646);
            this.pnl3dText.TabIndex = 10;
            // 
            // pnlLibraryBackgroundRight
            // 
            this.pnlLibraryBackgroundRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLibraryBackgroundRight.BackColor = System.Drawing.Color.White;
            this.pnlLibraryBackgroundRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Support.StringResourceTable.ReadInternedString(146513))));
            this.pnlLibraryBackgroundRight.ContextMenuStrip = this.libraryBackgroundMenuStrip;
            this.pnlLibraryBackgroundRight.Location = new System.Drawing.Point(776, 0);
            this.pnlLibraryBackgroundRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLibraryBackgroundRight.Name = Support.StringResourceTable.ReadInternedString(146596);
            this.pnlLibraryBackgroundRight.Size = new System.Drawing.Size(48, 646);
            this.pnlLibraryBackgroundRight.TabIndex = 14;
            // 
            // libraryBackgroundMenuStrip
            // 
            this.libraryBackgroundMenuStrip.Name = Support.StringResourceTable.ReadInternedString(146647);
            this.libraryBackgroundMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlLibraryBackgroundLeft
            // 
            this.pnlLibraryBackgroundLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlLibraryBackgroundLeft.BackColor = System.Drawing.Color.White;
            this.pnlLibraryBackgroundLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Support.StringResourceTable.ReadInternedString(146682))));
            this.pnlLibraryBackgroundLeft.ContextMenuStrip = this.libraryBackgroundMenuStrip;
            this.pnlLibraryBackgroundLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLibraryBackgroundLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLibraryBackgroundLeft.Name = Support.StringResourceTable.ReadInternedString(146763);
            this.pnlLibraryBackgroundLeft.Size = new System.Drawing.Size(48, 646);
            this.pnlLibraryBackgroundLeft.TabIndex = 13;
            // 
            // _n3dText
            // 
            this._n3dText.Enabled = true;
            this._n3dText.Location = new System.Drawing.Point(54, 42);
            this._n3dText.Margin = new System.Windows.Forms.Padding(0);
            this._n3dText.Name = Support.StringResourceTable.ReadInternedString(146812);
            this._n3dText.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject(Support.StringResourceTable.ReadInternedString(146829))));
            this._n3dText.Size = new System.Drawing.Size(153, 89);
            this._n3dText.TabIndex = 12;
            // 
            // bmpViewerOriginal
            // 
            this.bmpViewerOriginal.BackColor = System.Drawing.Color.Black;
            this.bmpViewerOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bmpViewerOriginal.Location = new System.Drawing.Point(0, 23);
            this.bmpViewerOriginal.Name = Support.StringResourceTable.ReadInternedString(146864);
            this.bmpViewerOriginal.ScrollingPosition = new System.Drawing.Point(0, 0);
            this.bmpViewerOriginal.Size = new System.Drawing.Size(824, 646);
            this.bmpViewerOriginal.TabIndex = 12;
            this.bmpViewerOriginal.WorkspaceBorderColor = System.Drawing.Color.Gray;
            this.bmpViewerOriginal.WorkspaceBorderWidth = 1;
            this.bmpViewerOriginal.ZoomMode = Aurigma.GraphicsMill.WinControls.ZoomMode.BestFit;
            this.bmpViewerOriginal.ZoomQuality = Aurigma.GraphicsMill.WinControls.ZoomQuality.HighSpeed;
            this.bmpViewerOriginal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BmPicturebox_MouseUp);
            // 
            // webBrowserHelp
            // 
            this.webBrowserHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserHelp.Location = new System.Drawing.Point(0, 23);
            this.webBrowserHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserHelp.Name = Support.StringResourceTable.ReadInternedString(146899);
            this.webBrowserHelp.ScriptErrorsSuppressed = true;
            this.webBrowserHelp.Size = new System.Drawing.Size(824, 646);
            this.webBrowserHelp.TabIndex = 13;
            this.webBrowserHelp.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // PowerstudioViewers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.Controls.Add(this.pnl3dText);
            this.Controls.Add(this.webBrowserHelp);
            this.Controls.Add(this.bmpViewerOriginal);
            this.Controls.Add(this.bmpViewerTempSave);
            this.Controls.Add(this.rstrTempImageCopyFavourites);
            this.Controls.Add(this.rstrOriginalViewer);
            this.Controls.Add(this.MultiLayerbmpViewer);
            this.Controls.Add(this.lblrstrOrigianalImg);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barTopDockSite);
            this.Controls.Add(this.barBottomDockSite);
            this.Controls.Add(this.toolbarLeftDockSite);
            this.Controls.Add(this.toolbarRightDockSite);
            this.Controls.Add(this.toolbarTopDockSite);
            this.Controls.Add(this.toolbarBottomDockSite);
            this.Name = Support.StringResourceTable.ReadInternedString(146928);
            this.Size = new System.Drawing.Size(1128, 669);
            this._3dtextMenuStrip.ResumeLayout(false);
            this.barRightDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar3dTextControls)).EndInit();
            this.bar3dTextControls.ResumeLayout(false);
            this.panelDockContainer3dControls.ResumeLayout(false);
            this.pnl3dText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._n3dText)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
