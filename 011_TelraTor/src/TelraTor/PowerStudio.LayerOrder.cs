/*
 * Reorders layers, and the vector objects inside the current layer, of the multi-layer viewer from
 * the left pane's list boxes; it also adds 3D-text and style images as image objects and restyles
 * 3D-text path brushes. Both list boxes show their stack reversed: row r maps to collection index
 * Count-1-r, so row 0 is the last entry, which the code treats as the top. Each single move
 * removes one item and reinserts it one index away inside a try/finally that calls SaveState, so
 * each step is stored as its own undo state. The image routines write a file into a Powerstudio
 * folder under the temp directory, load it back as a Graphics Mill bitmap, scale it, and call
 * ToggleUndoLayer before adding it to the current layer. Each method catches and logs its
 * exceptions instead of rethrowing them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using N3DTEXTLib;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Layer Shifting Up;
        /// Changes Z of the layer from bottom to top
        /// </summary>
        private void ShiftSelectedLayerUp()
        {
            try
            {
                // SelectedIndex is -1 when no row is selected; that case skips the move and falls
                // through to the information box.
                if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                {
                    psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
                    try
                    {
                        // The list box shows layers in reverse order, so row r is
                        // Layers[Count-1-r]. For example, with 5 layers, row 0 is Layers[4] and
                        // row 3 is Layers[1]. The reference is taken before the move so it still
                        // points at the same layer after its index changes.
                        Layer selectedLayer = psviewer.MultiLayerbmpViewer.Layers[psviewer.MultiLayerbmpViewer.Layers.Count - 1 - leftPane.chkListBoxLayers.SelectedIndex];

                        MoveLayerUp(psviewer.MultiLayerbmpViewer.Layers[psviewer.MultiLayerbmpViewer.Layers.Count - 1 - leftPane.chkListBoxLayers.SelectedIndex]);

                        // Restores the moved layer as the current layer, so later object edits act
                        // on the same layer.
                        psviewer.MultiLayerbmpViewer.CurrentLayer = selectedLayer;
                        // The return still runs the finally block, so SaveState happens before the
                        // method exits. It also keeps the message box below from showing after a
                        // successful move.
                        return;
                    }
                    finally
                    {
                        // Runs whether or not the move succeeded, so the undo history gets a state
                        // for this step.
                        psviewer.MultiLayerbmpViewer.SaveState();
                        psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
                    }
                }
                // Reached only when no layer row is selected.
                DialogResult result = MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(52473), "Job Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Move Layer Up;
        /// Re useable function; Using Aurigma MultiLayerbmpViewer suite;
        /// </summary>
        /// <param name="layer"></param>
        private void MoveLayerUp(Layer layer)
        {
            try
            {
                // Reads the position before removing, because Remove shifts every later layer down
                // by one.
                int layerIndex = psviewer.MultiLayerbmpViewer.Layers.IndexOf(layer);

                // The last index is the top of the stack, so a layer already there stays where it
                // is.
                if (layerIndex < psviewer.MultiLayerbmpViewer.Layers.Count - 1)
                {
                    psviewer.MultiLayerbmpViewer.Layers.Remove(layer);
                    // After Remove the list is one shorter, so inserting at layerIndex+1 puts the
                    // layer just above its former upper neighbour. For example, with 4 layers, a
                    // layer at 1 is removed, leaving 3, and is inserted at 2.
                    psviewer.MultiLayerbmpViewer.Layers.Insert(layerIndex + 1, layer);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Layer Shifting Down;
        /// Changes Z of the layer from top to down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LayerShift_DownButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShiftSelectedLayerDown();
                // Refreshes the layer list after the move so the rows match the new order.
                UpdateLayersListBox();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Mirror of ShiftSelectedLayerUp. It does not touch the undo flags itself, because
        /// MoveLayerDown saves the state, and it shows no message when nothing is selected.
        /// </summary>
        private void ShiftSelectedLayerDown()
        {
            try
            {
                if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                {
                    // Same reversed mapping as the up shift: row r is Layers[Count-1-r]. The
                    // reference is kept so the same layer can be made current after the move.
                    Layer selectedLayer = psviewer.MultiLayerbmpViewer.Layers[psviewer.MultiLayerbmpViewer.Layers.Count - 1 - leftPane.chkListBoxLayers.SelectedIndex];
                    MoveLayerDown(psviewer.MultiLayerbmpViewer.Layers[psviewer.MultiLayerbmpViewer.Layers.Count - 1 - leftPane.chkListBoxLayers.SelectedIndex]);
                    psviewer.MultiLayerbmpViewer.CurrentLayer = selectedLayer;
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Move Layer Down;
        /// reusable function; Uses Aurigma MultiLayerbmp suite;
        /// </summary>
        /// <param name="layer"></param>
        private void MoveLayerDown(Layer layer)
        {
            try
            {
                int layerIndex = psviewer.MultiLayerbmpViewer.Layers.IndexOf(layer);

                // Index 0 is the bottom of the stack, so that layer is not moved.
                if (layerIndex > 0)
                {
                    psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
                    try
                    {
                        psviewer.MultiLayerbmpViewer.Layers.Remove(layer);
                        // Inserting at layerIndex-1 after the Remove places the layer just below
                        // its former lower neighbour.
                        psviewer.MultiLayerbmpViewer.Layers.Insert(layerIndex - 1, layer);
                    }
                    finally
                    {
                        // Runs even when Remove or Insert throws, so an undo state is still
                        // recorded.
                        psviewer.MultiLayerbmpViewer.SaveState();
                        psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
                    }

                }
            }

            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Object Shift Up;
        /// Changes Z of the VObject within a layer;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ObjectShift_UpButtonClick(object sender, EventArgs e)
        {
            ShiftSelectedObjectsUp();
        }

        /// <summary>
        /// Copies the selected rows, moves their objects up, then reselects the rows. MoveObjectsUp
        /// changes the array in place, so the selection follows the moved objects.
        /// </summary>
        private void ShiftSelectedObjectsUp()
        {
            #region vObjectShiftUp
            try
            {
                if (leftPane.listBoxObject.SelectedIndices.Count > 0)
                {
                    // The length works out to SelectedIndices.Count, one slot per selected row.
                    int[] listbox_objects = new int[(leftPane.listBoxObject.SelectedIndices.Count) - 1 + 1];
                    leftPane.listBoxObject.SelectedIndices.CopyTo(listbox_objects, 0);
                    MoveObjectsUp(listbox_objects);
                    // By now the array holds the rows after the move, each one less than before,
                    // so the same objects stay highlighted.
                    SetSelectedObjects(listbox_objects);
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Takes list box rows, not collection indices. Row r is VObjects[Count-1-r], so moving an
        /// object to a higher index moves it to a smaller row. Each row in the array is decremented
        /// to its new row after its object moves.
        /// </summary>
        private void MoveObjectsUp(int[] tempSelectedListBoxItems)
        {
            try
            {
                if (tempSelectedListBoxItems.Length == 0)
                {
                    return;
                }

                // Copy list to an array
                int[] listboxObjects = new int[tempSelectedListBoxItems.Length - 1 + 1];
                // The count is read once; remove-and-insert leaves it unchanged, so the row
                // mapping stays valid through the whole loop.
                int tempvCount = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count;

                // The sorted copy is used only for the boundary test. The loop below walks the
                // caller's array in its own order.
                tempSelectedListBoxItems.CopyTo(listboxObjects, 0);
                // Sort list ascending
                Array.Sort(listboxObjects);

                //Make sure that the first item in the list isn't at the top of the stack
                if (listboxObjects[0] == 0)
                {
                    // With the copy sorted ascending, the first element is the smallest row index.
                    // When that is 0, a selected row is already row 0, which is the top of the
                    // stack in this list, and nothing moves.
                    return;
                }

                //Loop through each selected item
                for (int i = 0; i <= tempSelectedListBoxItems.Length - 1; i++)
                {
                    // Rows are handled in array order. With adjacent rows the top row has to go
                    // first. For example, with 5 objects and rows {1,2}, VObjects[3] moves to 4,
                    // then VObjects[2] moves to 3, which keeps both objects in their relative
                    // order.
                    MoveObjectUp(psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[tempvCount - 1 - tempSelectedListBoxItems[i]]);

                    //For each item, move up one Index
                    if (tempSelectedListBoxItems[i] > 0)
                    {
                        // Keeps the row in step with the object's new place. Row 2 becomes row 1
                        // after VObjects[2] moves to VObjects[3].
                        tempSelectedListBoxItems[i]--;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Moves one object one index up in the current layer's collection and records an undo
        /// state for that single step. When several objects move together, each one adds its own
        /// state.
        /// </summary>
        private void MoveObjectUp(IVObject vObject)
        {
            try
            {
                //Get the vObject Index
                int vObjIndex = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.IndexOf(vObject);

                //Make sure that the vobject isn't at the top of the stack
                if (vObjIndex < psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count - 1)
                {
                    //Move the vObject up one Index
                    psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
                    try
                    {
                        psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Remove(vObject);
                        // Remove shortens the collection by one, so Insert at vObjIndex+1 places
                        // the object just above its old upper neighbour.
                        psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Insert(vObjIndex + 1, vObject);
                    }
                    finally
                    {
                        // The finally block makes sure SaveState runs even when the Remove or
                        // Insert fails.
                        psviewer.MultiLayerbmpViewer.SaveState();
                        psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Object Shift Down;
        /// Changes Z of the VObject
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ObjectShift_DownButtonClick(object sender, EventArgs e)
        {
            ShiftSelectedObjectsDown();
        }

        /// <summary>
        /// Same flow as ShiftSelectedObjectsUp. Here MoveObjectsDown increments each row so the
        /// reselection follows the objects.
        /// </summary>
        private void ShiftSelectedObjectsDown()
        {
            try
            {
                if (leftPane.listBoxObject.SelectedIndices.Count > 0)
                {
                    int[] listbox_objects = new int[(leftPane.listBoxObject.SelectedIndices.Count) - 1 + 1];
                    leftPane.listBoxObject.SelectedIndices.CopyTo(listbox_objects, 0);
                    MoveObjectsDown(listbox_objects);
                    SetSelectedObjects(listbox_objects);
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Counterpart of MoveObjectUp. It moves the object to the next lower index and saves one
        /// undo state.
        /// </summary>
        private void MoveObjectDown(IVObject vObject)
        {
            try
            {
                //Get the vObject Index
                int vObjIndex = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.IndexOf(vObject);

                //Make sure that the vObject isn't at the bottom of the stack
                if (vObjIndex > 0)
                {
                    //Move the vObject Down one Index
                    psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
                    try
                    {
                        psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Remove(vObject);
                        // Inserting at vObjIndex-1 after the Remove places the object just below
                        // its old lower neighbour.
                        psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Insert(vObjIndex - 1, vObject);
                    }
                    finally
                    {
                        psviewer.MultiLayerbmpViewer.SaveState();
                        psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Row r maps to VObjects[Count-1-r], so moving an object down in the collection raises its
        /// row by one. Each row is incremented to match.
        /// </summary>
        private void MoveObjectsDown(int[] tempSelectedListBoxItems)
        {
            try
            {

                if (tempSelectedListBoxItems.Length == 0)
                {
                    return;
                }

                // Copy list to an array
                int[] listboxObjects = new int[tempSelectedListBoxItems.Length - 1 + 1];
                // Read once, before any move; the count stays the same through the loop.
                int tempvCount = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count;

                tempSelectedListBoxItems.CopyTo(listboxObjects, 0);
                // Sort list ascending
                Array.Sort(listboxObjects);

                //Make sure that the last item in the list isn't at the bottom of the stack
                if (listboxObjects[tempSelectedListBoxItems.Length - 1] == psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count - 1)
                {
                    // The largest selected row is Count-1, which is VObjects[0], the bottom of the
                    // stack. Moving the others would break up the selection, so nothing moves.
                    return;
                }

                //Loop through each selected item - beginning at the END
                for (int i = tempSelectedListBoxItems.Length - 1; i >= 0; i--)
                {
                    // The array is walked from its end so the lowest row moves first. For example,
                    // with 5 objects and rows {2,3}, VObjects[1] moves to 0, then VObjects[2]
                    // moves to 1.
                    MoveObjectDown(psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[tempvCount - 1 - tempSelectedListBoxItems[i]]);

                    //Move down one
                    if (tempSelectedListBoxItems[i] < tempvCount)
                    {
                        // Row 3 becomes row 4 after its object drops from index 1 to index 0.
                        tempSelectedListBoxItems[i]++;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #region Check box checked Event
        /// <summary>
        /// Layers checkbox Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LayersCheckbox_Checked(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // While a colour is being picked, checkbox changes do not change layer visibility.
                if (IsColorPicking)
                {
                    return;
                }
                // ItemCheck fires before the checkbox state changes, so the new state is read from
                // e.NewValue. The row index is mapped in reverse (Count-1-Index) to find the
                // layer, as with the shift buttons.
                psviewer.MultiLayerbmpViewer.Layers[psviewer.MultiLayerbmpViewer.Layers.Count - 1 - e.Index].Visible = e.NewValue.Equals(CheckState.Checked);
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion

        private void HandlePlaceholderEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Walks the current designer's objects and reads the resize action from each one that
        /// supports it. The foreach casts each element to IControlPointsProvider; an element that
        /// does not implement it throws InvalidCastException, which is caught and logged.
        /// </summary>
        private void CheckResizeActionSupport()
        {
            try
            {
                if (psviewer.MultiLayerbmpViewer.CurrentDesigner != null)
                {
                    if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects.Length > 0)
                    {
                        foreach (IControlPointsProvider provider in psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects)
                        {
                            if (provider.SupportedActions.Contains(VObjectAction.Resize))
                            {
                                ResizeVObjectAction resizeAction = (ResizeVObjectAction)provider.SupportedActions[VObjectAction.Resize];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        #region ThreeD Art
        /// <summary>
        /// Sets the tab name from the string table, checks the 3D-text ribbon tab, then runs
        /// ThreeDTextActive so the panel matches that tab.
        /// </summary>
        private void Activate3DTextTab(object sender, EventArgs e)
        {
            try
            {
                tabname = StringResourceTable.ReadInternedString(40638);
                rbnTab3dText.Checked = true;
                ThreeDTextActive();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Exports the 3D-text control's render to a file in the temp folder and lets the user
        /// adjust it in the transparency dialog. On OK it adds the result to the current layer as
        /// an image object stretched to the workspace size.
        /// </summary>
        private void Add3DTextImageObject()
        {
            #region 3d Metal

            Int32 index;

            try
            {

                // Path
                String pathToClothing = Path.GetTempPath();
                // Every temp image in this file goes into this subfolder of the system temp path.
                // The folder is created if it is missing, before any file is written.
                pathToClothing += @"Powerstudio\";
                // Determine whether the directory exists.
                if (!Directory.Exists(pathToClothing))
                {
                    // Try to create the directory.
                    DirectoryInfo di = Directory.CreateDirectory(pathToClothing);
                }

                pathToClothing += "Rainbow.pcx";

                Object path = new Object();
                path = pathToClothing;
                // Save and then SaveBitmapImage both write to the same path. The dialog below
                // loads that file, so both calls must finish first.
                Boolean isOk = ((IDualImportExport)psviewer._n3dText.ImportExport()).Save(ref path);
                ((IDualImportExport)psviewer._n3dText.ImportExport()).SaveBitmapImage(ref path, true, 50, 50, 24);

                // The tab switch and currentObjectName are set before the dialog opens, so they
                // stay changed even if the user cancels.
                rbnTabImage.Checked = true;
                tabname = StringResourceTable.ReadInternedString(40595);
                ThreeDTextActive();
                currentObjectName = StringResourceTable.ReadInternedString(52539);

                BuilderImageTransparency openForm = new BuilderImageTransparency();
                openForm.bmpViewerOpacity.Bitmap = new Aurigma.GraphicsMill.Bitmap(pathToClothing);
                if (openForm.ShowDialog() == DialogResult.OK)
                {
                    // Clones the dialog's bitmap so the new object does not share it with the
                    // dialog.
                    Aurigma.GraphicsMill.Bitmap clonedBmp = (Aurigma.GraphicsMill.Bitmap)openForm.bmpViewerOpacity.Bitmap.Clone();

                    ImageVObject imageVObject = new ImageVObject(clonedBmp, false, 0f, 0f);

                    #region ScaleToProperSize
                    //Scale to proper size
                    float dpiX = 96f;
                    float dpiY = 96f;
                    using (System.Drawing.Graphics graphics = this.CreateGraphics())
                    {
                        dpiX = graphics.DpiX;
                        dpiY = graphics.DpiY;
                    }
                    // Pixel size times 72 over the screen DPI gives the size in points. For
                    // example, a 960 px width at 96 DPI gives 720.
                    float inchWidth = clonedBmp.Width * 72 / dpiX;
                    float inchHeight = clonedBmp.Height * 72 / dpiY;
                    float varRectVWidth = psviewer.MultiLayerbmpViewer.WorkspaceWidth;
                    float varRectVHeight = psviewer.MultiLayerbmpViewer.WorkspaceHeight;
                    // X and Y scale separately, so the image is stretched to the workspace's
                    // aspect ratio. For example, a 1440x720 workspace and a 720x720 point image
                    // give scales of 2 and 1.
                    float scaleX = varRectVWidth / inchWidth;
                    float scaleY = varRectVHeight / inchHeight;
                    imageVObject.Transform.Scale(scaleX, scaleY);
                    #endregion

                    // ToggleUndoLayer is called before the Add, so the insertion becomes part of
                    // the undo handling.
                    ToggleUndoLayer();
                    index = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(imageVObject);

                    // With no object row selected, the settings panel is cleared instead of
                    // showing stale values.
                    if (leftPane.listBoxObject.SelectedItems.Count < 1)
                    {
                        ClearSettingsPanel();
                    }

                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(52552));
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }

            #endregion
        }

        private void HandleImport3DTextClick(object sender, EventArgs e)
        {
            try
            {
                Add3DTextImageObject();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Similar to Add3DTextImageObject but without a dialog. The 3D text is saved as a PNG,
        /// loaded back, scaled to 75% on both axes, and added straight to the current layer.
        /// </summary>
        private void Add3DTextPngObject()
        {
            #region 3d Png

            Int32 index;

            try
            {
                // PATH.
                String pathToClothing = Path.GetTempPath();
                pathToClothing += @"Powerstudio\";
                // Determine whether the directory exists.
                if (!Directory.Exists(pathToClothing))
                {
                    // Try to create the directory.
                    DirectoryInfo di = Directory.CreateDirectory(pathToClothing);
                }

                pathToClothing += StringResourceTable.ReadInternedString(52655);

                Object path = new Object();
                path = pathToClothing;
                Boolean isOk = ((IDualImportExport)psviewer._n3dText.ImportExport()).SavePNGImage(ref path, true, 0, 0, true, 24);
                // The bitmap is read from the file just written. If that file cannot be read, the
                // constructor throws and the catch below logs it, so no object is added.
                ImageVObject imageVObject = new ImageVObject(new Aurigma.GraphicsMill.Bitmap(pathToClothing), false, 0f, 0f);

                //Assign Dimensions as Wanted
                float rsize = 0.75f;
                float ssize = 0.75f;

                imageVObject.Transform.Scale(rsize, ssize);

                rbnTabImage.Checked = true;
                tabname = StringResourceTable.ReadInternedString(40595);
                ThreeDTextActive();
                currentObjectName = StringResourceTable.ReadInternedString(52539);

                // The undo toggle is called before the object is added, as in the other add paths.
                ToggleUndoLayer();
                index = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(imageVObject);

                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(52700));
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
            #endregion
        }

        private void HandleAdd3DTextPngClick(object sender, EventArgs e)
        {
            Add3DTextPngObject();
        }

        /// <summary>
        /// Resizes the viewer only while the 3D-text tab is checked, and only for two exact control
        /// sizes: 1024x768 or 1920x1080. Any other size keeps the current layout. The ribbon layout
        /// is recalculated in every case that does not throw.
        /// </summary>
        private void ApplyRibbonSizeLayout(object sender, EventArgs e)
        {
            try
            {
                if (rbnTab3dText.Checked)
                {
                    if (psviewer._n3dText.Width == 1024)
                    {
                        if (psviewer._n3dText.Height == 768)
                        {
                            Apply1024ViewerSize();
                        }
                    }
                    if (psviewer._n3dText.Width == 1920)
                    {
                        if (psviewer._n3dText.Height == 1080)
                        {
                            Apply1080ViewerSize();
                        }
                    }
                }
                ribbonLayoutBar.RecalcLayout();
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }
        #endregion

        private void HandlePlaceholderMouseDown(object sender, MouseEventArgs e)
        {

        }

        private void HandlePlaceholderMouseUp(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Restyles the first object of each layer whose first object is named "3dText". Index 2 of
        /// the fill combo removes the brush. Otherwise IsRedrawPending chooses a solid brush
        /// (false) or a linear gradient (true). IsTextEditing is set to true for the duration of
        /// the loop.
        /// </summary>
        private void UpdatePathBrushes()
        {
            try
            {
                IsTextEditing = true;

                foreach (Layer mLayer in psviewer.MultiLayerbmpViewer.Layers)
                {
                    if (mLayer.VObjects.Count > 0)
                    {
                        // Only VObjects[0] is checked, so a 3D-text object at any other position
                        // is not restyled.
                        if (mLayer.VObjects[0].Name == "3dText")
                        {
                            AppState.ThreeDTextFlag = false;
                            // The direct cast throws InvalidCastException if the named object is
                            // not a PathVObject; the catch logs it.
                            PathVObject demoVObject = (PathVObject)mLayer.VObjects[0];
                            if (fillTypeCombo.SelectedIndex != 2)
                            {
                                if (!IsRedrawPending)
                                {
                                    if (ViewColorPicker.SelectedColor != Color.Empty)
                                    {
                                        // The alpha comes from ProgressIntegerInput and the RGB
                                        // from the colour picker. Color.FromArgb throws
                                        // ArgumentException if the alpha is outside 0 to 255.
                                        Color tempColor = Color.FromArgb(ProgressIntegerInput.Value, ViewColorPicker.SelectedColor.R, ViewColorPicker.SelectedColor.G, ViewColorPicker.SelectedColor.B);
                                        demoVObject.Brush = new SolidBrush(tempColor);
                                    }
                                    else
                                    {
                                        // An empty picker colour falls back to opaque white.
                                        demoVObject.Brush = new SolidBrush(Color.White);
                                    }
                                }
                                else if (IsRedrawPending)
                                {
                                    // The gradient covers the object's bounds, converted to
                                    // integers with Convert.ToInt32, which rounds to the nearest
                                    // value. Both end colours share the alpha from
                                    // ProgressIntegerInput, and gradientAngleInput sets the
                                    // direction.
                                    demoVObject.Brush = new LinearGradientBrush(new Rectangle(Convert.ToInt32(demoVObject.GetVObjectBounds().X), Convert.ToInt32(demoVObject.GetVObjectBounds().Y), Convert.ToInt32(demoVObject.GetVObjectBounds().Width), Convert.ToInt32(demoVObject.GetVObjectBounds().Height)), Color.FromArgb(ProgressIntegerInput.Value, gradientStartColorPicker.SelectedColor.R, gradientStartColorPicker.SelectedColor.G, gradientStartColorPicker.SelectedColor.B), Color.FromArgb(ProgressIntegerInput.Value, gradientEndColorPicker.SelectedColor.R, gradientEndColorPicker.SelectedColor.G, gradientEndColorPicker.SelectedColor.B), (float)gradientAngleInput.Value);
                                }
                                ProgressIntegerInput.Enabled = true;
                            }
                            else
                            {
                                // A null brush leaves the path without a fill.
                                demoVObject.Brush = null;
                            }
                            // Update is called after the brush changes so the viewer shows the new
                            // fill.
                            demoVObject.Update();
                        }

                    }
                }
                IsTextEditing = false;
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        private void ResetFillAndUpdate(object sender, EventArgs e)
        {
            try
            {
                // Setting index 0 and clearing IsRedrawPending before the call sends
                // UpdatePathBrushes down the solid-colour branch.
                fillTypeCombo.SelectedIndex = 0;
                IsRedrawPending = false;
                UpdatePathBrushes();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        #region CrystalleTextStyles 

        /// <summary>
        /// Takes a copy of the original image, lets the user adjust it in the transparency dialog,
        /// and saves the result as a PNG in the temp folder. It then reloads the PNG, scales it to
        /// the workspace, and adds it to the current layer.
        /// </summary>
        private void AddTransparentImageObject()
        {
            #region Crystal Text Styles
            Int32 index;
            try
            {

                ImageVObject imageVObject;

                // Without an image in this viewer, the user is shown a message instead.
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    // PATH.
                    String pathToClothing = Path.GetTempPath();
                    pathToClothing += @"Powerstudio\";
                    // Determine whether the directory exists.
                    if (!Directory.Exists(pathToClothing))
                    {
                        // Try to create the directory.
                        DirectoryInfo di = Directory.CreateDirectory(pathToClothing);
                    }
                    tabname = StringResourceTable.ReadInternedString(40595);
                    rbnTabImage.Checked = true;
                    ThreeDTextActive();
                    pathToClothing += "_tmpImgFileStyle" + ".png";
                    BuilderImageTransparency openForm = new BuilderImageTransparency();
                    // The dialog gets a clone, so its edits do not change the original viewer's
                    // bitmap.
                    openForm.bmpViewerOpacity.Bitmap = (Aurigma.GraphicsMill.Bitmap)psviewer.bmpViewerOriginal.Bitmap.Clone();
                    if (openForm.ShowDialog() == DialogResult.OK)
                    {
                        openForm.bmpViewerOpacity.Bitmap.Save(pathToClothing);

                        // Reloading from the saved PNG gives the new object a bitmap separate from
                        // the dialog's.
                        Aurigma.GraphicsMill.Bitmap clonedBmp = new Aurigma.GraphicsMill.Bitmap(pathToClothing);

                        imageVObject = new ImageVObject(clonedBmp, false, 0f, 0f);

                        #region ScaleToProperSize
                        //Scale to proper size
                        float dpiX = 96f;
                        float dpiY = 96f;
                        using (System.Drawing.Graphics graphics = this.CreateGraphics())
                        {
                            dpiX = graphics.DpiX;
                            dpiY = graphics.DpiY;
                        }
                        // Same point-based scaling as Add3DTextImageObject. For example, 960 px at
                        // 96 DPI gives 720, and a 1440 workspace width gives scaleX 2.
                        float inchWidth = clonedBmp.Width * 72 / dpiX;
                        float inchHeight = clonedBmp.Height * 72 / dpiY;
                        float varRectVWidth;
                        float varRectVHeight;
                        varRectVWidth = psviewer.MultiLayerbmpViewer.WorkspaceWidth;
                        varRectVHeight = psviewer.MultiLayerbmpViewer.WorkspaceHeight;
                        float scaleX = varRectVWidth / inchWidth;
                        float scaleY = varRectVHeight / inchHeight;
                        imageVObject.Transform.Scale(scaleX, scaleY);
                        #endregion

                        #region _nextstep
                        // ToString on a null Tag throws NullReferenceException. The catch logs it
                        // before the object is added.
                        currentObjectName = activeButtonItem.Tag.ToString();
                        ToggleUndoLayer();
                        index = psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(imageVObject);
                        UpdateRotateCursors();
                        // Refreshes the object list and the rotate cursors after the Add, so the
                        // new object appears in the list.
                        UpdateObjectsListBox();

                        if (leftPane.listBoxObject.SelectedItems.Count < 1)
                        {
                            ClearSettingsPanel();
                        }

                        if (AppState.IsDebugMode)
                        {
                            AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(52858));
                        }
                        #endregion
                    }
                }
                else
                {
                    DialogResult result = MessageBoxEx.Show(this, "Please Upload Image To Continue !", "Job Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
            #endregion
        }
        #endregion
    }
}
