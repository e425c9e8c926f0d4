/*
 * Handles the layer and object panels of the left pane: adding, selecting, deleting and renaming
 * layers in the multi-layer viewer, and selecting, deleting and renaming the vector objects on the
 * current layer. Both list boxes show their collections in reverse order, so handlers turn a list
 * index i into collection index Count - 1 - i before they touch the viewer. Selecting objects sets
 * the viewer's current designer, and the first object in that designer decides which settings
 * control fills pnlControls. Methods catch and log their own exceptions rather than rethrowing
 * them, so a failure ends only the method in which it happens.
 */
using System;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using Point = System.Drawing.Point;
using System.Windows.Forms;

    namespace TelraTor
    {
        public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
        {
            #region MultiLayers

            /// <summary>
            /// Switches the viewer to the layer picked in the layer list, but only while the
            /// current layer holds at least one object. A current layer with no objects keeps the
            /// viewer where it is.
            /// </summary>
            protected void SetLayerToViewer(Object sender, EventArgs e)
            {
                try
                {
                    if (psviewer.MultiLayerbmpViewer.CurrentLayer != null)
                    {
                        if (psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count > 0)
                        {
                            // The list shows layers last-first. With 4 items and SelectedIndex 1,
                            // this picks Layers[4 - 1 - 1] = Layers[2].
                            SetCurrentLayer(
                                psviewer.MultiLayerbmpViewer.Layers[
                                    leftPane.chkListBoxLayers.Items.Count - 1 -
                                    leftPane.chkListBoxLayers.SelectedIndex]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Does nothing if the layer is already current, so repeated selection events cause no
            /// extra work.
            /// </summary>
            public void SetCurrentLayer(Layer layer)
            {
                try
                {
                    if (psviewer.MultiLayerbmpViewer.CurrentLayer != layer)
                    {
                        psviewer.MultiLayerbmpViewer.CurrentLayer = layer;
                        // Resetting the object selection is best effort, and any error from it is
                        // swallowed so the layer switch above still stands. When IsToolbarVisible
                        // is true the object selection is left alone; ToggleUndoLayer sets that
                        // flag.
                        try
                        {
                            if (!IsToolbarVisible)
                            {
                                if (leftPane.listBoxObject.Items.Count > 0)
                                    leftPane.listBoxObject.SelectedIndex = 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Asks for a name and adds a new layer that becomes the current one. The dialog keeps
            /// reopening until it is cancelled or returns a non-empty name.
            /// </summary>
            protected void AddLayersToViewer(Object sender, EventArgs e)
            {
                try
                {
                    int cnt = leftPane.chkListBoxLayers.Items.Count;
                    // The suggested name is a resource prefix followed by the number of layers
                    // already listed, so with 3 layers the suffix is "3".
                    layerName.value = Support.StringResourceTable.ReadInternedString(51965) + cnt;
                    layerName.txtBoxLayername.Select();
                    layerName.DesktopLocation = new Point(200, 195);
                    while (true)
                    {
                        // Any result other than OK leaves without adding a layer.
                        if (layerName.ShowDialog() != DialogResult.OK) break;
                        
                        if (layerName.value != "")
                        {
                            Layer Layer = new Layer(layerName.value);
                            int newLayer = psviewer.MultiLayerbmpViewer.Layers.Add(Layer);
                            psviewer.MultiLayerbmpViewer.CurrentLayer = Layer;
                            // The list is rebuilt only after the layer is added and made current,
                            // so the refreshed list reflects the new layer.
                            UpdateLayersListBox();
                            break;
                        }
                        // An empty name only shows a notice, and the loop then shows the dialog
                        // again.
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(51976),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Turns the object list's selection into the viewer's current designer. Nothing
            /// happens when the current layer is hidden or while IsHistogramVisible is true.
            /// </summary>
            private void CaptureSelectedObjects()
            {
                try
                {
                    if (!psviewer.MultiLayerbmpViewer.CurrentLayer.Visible) return;
                    int[] sortedIndices=null;
                    if (leftPane.listBoxObject.SelectedIndices.Count > 0)
                    {
                        sortedIndices = new int[leftPane.listBoxObject.SelectedIndices.Count - 1 + 1];
                        leftPane.listBoxObject.SelectedIndices.CopyTo(sortedIndices, 0);
                        Array.Sort(sortedIndices);
                    }
                    
                    if (IsHistogramVisible) return;

                    // Count - 1 + 1 is simply Count, so the array holds every selected index in
                    // list order.
                    int[] selected = new int[leftPane.listBoxObject.SelectedIndices.Count-1 + 1];
                    leftPane.listBoxObject.SelectedIndices.CopyTo(selected, 0);
                    // While this flag is true, AddObjectToList returns at once, so any call to it
                    // made while the designer changes does nothing. The flag is cleared again
                    // afterwards; if SetSelectedObjects threw past its own handler, the flag would
                    // stay set.
                    IsRulerVisible = true;
                    SetSelectedObjects(selected);
                    IsRulerVisible = false;
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Handler for the object list. Capture has to run first, because AddSettingsControls
            /// reads the designer that CaptureSelectedObjects sets.
            /// </summary>
            protected void SelectObjectFromList(Object sender, EventArgs e)
            {
                try
                {
                    CaptureSelectedObjects();
                    AddSettingsControls();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Fills the settings panel to match the first object in the current designer. A
            /// designer with no objects leaves the panel unchanged.
            /// </summary>
            public void AddSettingsControls()
            {
                try
                {
                    if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects.Length < 1) return;
                    if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0] is PathVObject)
                    {
                        // On the layer carrying the resource name 41262, which RemoveLayer also
                        // refuses to delete, path objects get no settings panel.
                        if (psviewer.MultiLayerbmpViewer.CurrentLayer.Name != Support.StringResourceTable.ReadInternedString(41262))
                        {
                            
                            // The line and text checks sit inside the path branch, so they are
                            // reached only for objects that are also PathVObject.
                            if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0] is LineVObject)
                            {
                                var color = new PenBrushColorSettings(psviewer.MultiLayerbmpViewer);
                                ShowSettingsPanel(color);
                            }
                            else if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0] is TextVObject)
                            {
                                // The text panel is kept in TextOptions, so other code can reach
                                // the control that is on screen.
                                TextOptions = new TextSettings(psviewer.MultiLayerbmpViewer);
                                ShowSettingsPanel(TextOptions);
                            }
                            else
                            {
                                var penBrush = new PenBrushColorSettings(psviewer.MultiLayerbmpViewer);
                                ShowSettingsPanel(penBrush);
                            }
                        }
                    }
                    else if (psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects[0] is ImageVObject)
                    {
                        // Image objects have no settings control, so the panel is emptied.
                        if (leftPane.pnlControls.HasChildren)
                        {
                            leftPane.pnlControls.Controls.Clear();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error reporter is created on first failure and reused after that, and
                    // the error is also written to the log.
                    if (errorReporter == null)
                    {
                        errorReporter = new Support.ErrorReporter();
                    }
                    errorReporter.Report(ex.Message, Support.StringResourceTable.ReadInternedString(52031), Name);
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Swaps the settings panel's contents for controlAdd. The old controls are copied into
            /// an array first so they can still be reached for disposal after Clear removes them
            /// from the collection.
            /// </summary>
            private void ShowSettingsPanel(UserControl controlAdd)
            {
                try
                {
                    Control[] oldControls = new Control[leftPane.pnlControls.Controls.Count];
                    leftPane.pnlControls.Controls.CopyTo(oldControls, 0);
                    leftPane.pnlControls.Controls.Clear();
                    // The object list's group is only taken out, not disposed: it holds listBoxObject.
                    foreach (Control oldControl in oldControls)
                        if (oldControl != leftPane.groupPnlObjects)
                            oldControl.Dispose();
                    // Fill docking makes the new control take up the whole panel.
                    controlAdd.Dock = DockStyle.Fill;
                    leftPane.pnlControls.Controls.Add(controlAdd);
                }
                catch (Exception ex)
                {
                    // Unlike the other methods here, this one logs through
                    // Support.AppState.Logger.
                    Support.AppState.Logger.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Sets the viewer's designer from list indices. Several indices are grouped into one
            /// composite so they can be edited together, one index selects that object alone, and
            /// an empty array changes nothing.
            /// </summary>
            private void SetSelectedObjects(int[] index)
            {
                try
                {
                    if (index.Length > 1)
                    {
                        var compositeVObject = new CompositeVObject();
                        // Each list index is mirrored into the layer's collection. With 5 items
                        // and a selection of {0, 2}, the children are VObjects[4] and VObjects[2],
                        // in that order.
                        for (int i = 0; i <= index.Length - 1; i++)
                            compositeVObject.Children.Add(
                                psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[
                                    leftPane.listBoxObject.Items.Count - 1 - index[i]]);
                        psviewer.MultiLayerbmpViewer.CurrentDesigner = compositeVObject.Designer;
                    }
                    else if (index.Length == 1)
                        SetDesignerFromObject(psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[
                            leftPane.listBoxObject.Items.Count - 1 - index[0]]);
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Makes the object's own designer the viewer's current designer, which is the
            /// single-object case of SetSelectedObjects.
            /// </summary>
            private void SetDesignerFromObject(IVObject obj)
            {
                try
                {
                    psviewer.MultiLayerbmpViewer.CurrentDesigner = obj.Designer;
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Flips between two states on isLoaded. When isLoaded is true it adds a new, uniquely
            /// numbered layer named after currentObjectName. Otherwise it removes the last layer
            /// and calls itself again, so the second pass adds a fresh layer in its place. Undo
            /// tracking is turned off for the whole swap so the changes are not recorded as
            /// undoable steps.
            /// </summary>
            private void ToggleUndoLayer()
            {
                try
                {
                    psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = false;
                    if (isLoaded)
                    {
                        IsToolbarVisible = true;
                        // The counter starts at 1 and grows for every listed layer whose text
                        // contains currentObjectName. If currentObjectName is "Shape" and the list
                        // holds "Shape1" and "Shape2", i ends at 3 and the layer is named
                        // "Shape3".
                        int i = 1;
                        string layer = string.Empty;
                        for (int cnt = 0; cnt < leftPane.chkListBoxLayers.Items.Count; cnt++)
                        {
                            layer = leftPane.chkListBoxLayers.Items[cnt].ToString();
                            if (layer.Contains(currentObjectName))
                            {
                                i++;
                            }
                        }
                        layerName.value = currentObjectName + i;
                        Layer Layer = new Layer(layerName.value);
                        int newLayer = psviewer.MultiLayerbmpViewer.Layers.Add(Layer);
                        psviewer.MultiLayerbmpViewer.CurrentLayer = Layer;
                        // Clearing isLoaded means the next call takes the removal branch.
                        isLoaded = false;
                        Support.AppState.Blnadd = false;
                    }
                    else if (!isLoaded)
                    {
                        // With no layers, c - 1 is -1 and the indexer throws. The inner handler
                        // logs it and isLoaded stays false, so no recursive call happens.
                        try
                        {
                            int c = psviewer.MultiLayerbmpViewer.Layers.Count;
                            Layer l = psviewer.MultiLayerbmpViewer.Layers[c - 1];
                            psviewer.MultiLayerbmpViewer.Layers.Remove(l);
                            // isLoaded is set back to true before the recursive call so that the
                            // call takes the adding branch and cannot recurse again.
                            isLoaded = true;
                            ToggleUndoLayer();
                        }
                        catch (Exception ex)
                        {
                            Support.AppState.AppErrorLog.LogError(ex.ToString());
                        }
                    }
                    // Tracking is turned back on after either branch. In the recursive case the
                    // inner call has already turned it on, and this line repeats that.
                    psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Keeps the UI in step with object changes: it refreshes the rotate cursors, enables
            /// the flip button and empties the settings panel when no object is selected. It
            /// returns at once while IsRulerVisible is set, which CaptureSelectedObjects does
            /// during its own selection change.
            /// </summary>
            protected void AddObjectToList(Object sender, EventArgs e)
            {
                try
                {
                    if (IsRulerVisible) return;
                    UpdateRotateCursors();
                    if (!FlipButton.Enabled)
                    {
                        FlipButton.Enabled = true;
                    }
                    if (leftPane.listBoxObject.SelectedItems.Count < 1)
                        ClearSettingsPanel();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            protected void MultiLayer_Change(Object sender, EventArgs e)
            {
            }

            /// <summary>
            /// With objects selected, it removes them from the current layer, then removes the
            /// layer picked in the layer list and rebuilds that list. Without a selection it only
            /// shows a notice. The settings panel is cleared in both cases.
            /// </summary>
            protected void DeleteObjects(Object sender, EventArgs e)
            {
                try
                {
                    if (leftPane.listBoxObject.SelectedIndices.Count > 0)
                    {
                        DeleteSelectedObjects();
                        
                        // The layer index is mirrored against Layers.Count rather than the list's
                        // item count, so this relies on the list and the collection having the
                        // same length.
                        RemoveLayer(
                            psviewer.MultiLayerbmpViewer.Layers[
                                psviewer.MultiLayerbmpViewer.Layers.Count - 1 -
                                leftPane.chkListBoxLayers.SelectedIndex]);
                        UpdateLayersListBox();
                    }
                    else
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52074),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    ClearSettingsPanel();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Copies the object list's selection into an array and hands it to
            /// RemoveObjectsByIndex. An empty selection does nothing.
            /// </summary>
            private void DeleteSelectedObjects()
            {
                try
                {
                    if (leftPane.listBoxObject.SelectedIndices.Count > 0)
                    {

                        int[] selected = new int[leftPane.listBoxObject.SelectedIndices.Count - 1 + 1];
                        leftPane.listBoxObject.SelectedIndices.CopyTo(selected, 0);
                        RemoveObjectsByIndex(selected);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Removes the objects at the given list indices from the current layer and then
            /// rebuilds the object list once.
            /// </summary>
            private void RemoveObjectsByIndex(int[] index)
            {
                try
                {
                    if (index.Length == 0) return;
                    // The copy is sorted so the caller's array is left unchanged.
                    int[] tempindex = new int[index.Length-1 + 1];
                    index.CopyTo(tempindex, 0);
                    Array.Sort( tempindex);
                    // Ascending list indices map to descending collection indices, so later
                    // objects go first and the positions still to be removed do not shift. With 5
                    // items and indices {1, 3}, VObjects[3] is removed and then VObjects[1]. This
                    // depends on Items.Count staying the same inside the loop, which is why the
                    // list is refreshed only afterwards.
                    for (int i = 0; i < tempindex.Length; i++)
                    {
                        RemoveObjectFromLayer(
                            psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[
                                leftPane.listBoxObject.Items.Count - 1 - tempindex[i]]);
                    }
                   
                    UpdateObjectsListBox();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Removes one object from the current layer unless it carries the protected name from
            /// resource 19266; for that object a notice is shown and it stays.
            /// </summary>
            private void RemoveObjectFromLayer(IVObject obj)
            {
                try
                {
                    // The undo/redo block flag is cleared before the name check, so it is cleared
                    // even when nothing is removed.
                    Support.AppState.UndoAndRedo_ButtonsBlock = false;
                    if (obj.Name != Support.StringResourceTable.ReadInternedString(19266))
                    {
                        psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Remove(obj);
                    }
                    else if (obj.Name == Support.StringResourceTable.ReadInternedString(19266))
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52127),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Handler for deleting a layer, which needs a layer selected in the list; otherwise it
            /// shows the no-selection notice.
            /// </summary>
            protected void DeleteLayers(Object sender, EventArgs e)
            {
                try
                {
                    if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                    {
                        DeleteSelectedLayer();
                    }
                    else
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52206),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Removes a layer from the viewer unless it carries the protected name from resource
            /// 41262, the same name that RenameLayer_ButtonClick refuses to rename.
            /// </summary>
            private void RemoveLayer(Layer layer)
            {
                try
                {
                    if (layer.Name != Support.StringResourceTable.ReadInternedString(41262))
                    {
                        psviewer.MultiLayerbmpViewer.Layers.Remove(layer);
                    }
                    else if (layer.Name == Support.StringResourceTable.ReadInternedString(41262))
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52127),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Deletes the layer picked in the list, mirrored to Layers.Count - 1 - SelectedIndex.
            /// The list is rebuilt even when nothing was removed, for example when the layer was
            /// protected.
            /// </summary>
            private void DeleteSelectedLayer()
            {
                try
                {
                    if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                    {
                        RemoveLayer(
                            psviewer.MultiLayerbmpViewer.Layers[
                                psviewer.MultiLayerbmpViewer.Layers.Count - 1 -
                                leftPane.chkListBoxLayers.SelectedIndex]);
                    }
                    UpdateLayersListBox();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Empties the settings panel by removing its controls, without disposing them.
            /// </summary>
            private void ClearSettingsPanel()
            {
                try
                {
                    if (leftPane.pnlControls.HasChildren)
                    {
                        leftPane.pnlControls.Controls.Clear();
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Renames the selected layer through the layerName dialog. The protected layer cannot
            /// be renamed, and a new name may not be empty or equal to either reserved name, 41262
            /// or 52239. Those cases show a notice and reopen the dialog until it is cancelled.
            /// </summary>
            protected void RenameLayer_ButtonClick(Object sender, EventArgs e)
            {
                try
                {
                    if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                    {
                        // The dialog starts with the layer's current name, and the protected-name
                        // check below is made on this list text.
                        layerName.value = leftPane.chkListBoxLayers.SelectedItem.ToString();
                        if (layerName.value.ToString() != Support.StringResourceTable.ReadInternedString(41262))
                        {
                            layerName.txtBoxLayername.Select();
                            layerName.DesktopLocation = new Point(200, 195);
                            while (true)
                            {
                                if (layerName.ShowDialog() != DialogResult.OK) break;
                                {
                                    // A reserved name is refused and the loop reopens the dialog
                                    // instead of breaking out.
                                    if (layerName.value == Support.StringResourceTable.ReadInternedString(41262) || layerName.value == Support.StringResourceTable.ReadInternedString(52239))
                                    {
                                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52262),
                                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        if (layerName.value != "")
                                        {
                                            // RenameSelectedLayer takes the name from
                                            // layerName.value, so the dialog must have stored the
                                            // edited text there before it returned OK.
                                            RenameSelectedLayer();
                                            break;
                                        }
                                        // An empty name falls through to this notice, and the loop
                                        // then reopens the dialog.
                                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(51976),
                                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                                MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                        }
                        else if (layerName.value.ToString() == Support.StringResourceTable.ReadInternedString(41262))
                        {
                            DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52341),
                                                                    Support.StringResourceTable.ReadInternedString(6746),
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52206),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ClearSettingsPanel();
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Renames the selected layer straight from whatever layerName.value already holds,
            /// with none of the checks in RenameLayer_ButtonClick.
            /// </summary>
            protected void Rename_CurrentLayer(Object sender, EventArgs e)
            {
                try
                {
                    RenameSelectedLayer();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Maps the layer list's selection to the viewer's layer collection in reverse and
            /// renames that layer. With no selection it does nothing.
            /// </summary>
            private void RenameSelectedLayer()
            {
                try
                {
                    if (leftPane.chkListBoxLayers.SelectedIndex > -1)
                    {
                        ApplyLayerName(
                            psviewer.MultiLayerbmpViewer.Layers[
                                psviewer.MultiLayerbmpViewer.Layers.Count - 1 -
                                leftPane.chkListBoxLayers.SelectedIndex]);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Writes layerName.value into the layer and rebuilds the list so the new name shows.
            /// </summary>
            private void ApplyLayerName(Layer layer)
            {
                try
                {
                    layer.Name = layerName.value;
                    UpdateLayersListBox();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Puts a rename control for the selected object into the settings panel. Its button is
            /// wired to Rename_CurrentObject, which later reads the typed name from this same
            /// AddLayersEffect instance.
            /// </summary>
            protected void RenameObject_ButtonClick(Object sender, EventArgs e)
            {
                try
                {
                    if (leftPane.listBoxObject.SelectedIndex > -1)
                    {
                        leftPane.pnlControls.Controls.Clear();
                        // Each click builds a new control and stores it in AddLayersEffect, and
                        // only this new instance gets the handler.
                        AddLayersEffect = new AddLayers(AddLayers.TypeConstants.RenameObject);
                        AddLayersEffect.Dock = DockStyle.Fill;
                        leftPane.pnlControls.Controls.Add(AddLayersEffect);

                        AddLayersEffect.AddLayer_btnClick += new EventHandler(Rename_CurrentObject);
                    }
                    else
                    {
                        DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(52420),
                                                                Support.StringResourceTable.ReadInternedString(6746),
                                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ClearSettingsPanel();
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Runs when the rename control's button is pressed and renames the selected object.
            /// </summary>
            protected void Rename_CurrentObject(Object sender, EventArgs e)
            {
                try
                {
                    RenameSelectedObject();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Mirrors the object list's selection into the current layer's collection. With 4
            /// items and SelectedIndex 0, this is VObjects[3].
            /// </summary>
            private void RenameSelectedObject()
            {
                try
                {
                    if (leftPane.listBoxObject.SelectedIndex > -1)
                    {
                        ApplyObjectName(
                            psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects[
                                leftPane.listBoxObject.Items.Count - 1 -
                                leftPane.listBoxObject.SelectedIndex]);
                    }
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Takes the name from the rename control's text box and then rebuilds the object list
            /// so the new name appears.
            /// </summary>
            private void ApplyObjectName(IVObject obj)
            {
                try
                {
                    obj.Name = AddLayersEffect.txtAddLayers.Text;
                    UpdateObjectsListBox();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            /// <summary>
            /// Moves the selected layer up and then rebuilds the layer list so the new order is
            /// shown.
            /// </summary>
            protected void LayerShift_UPButtonClick(Object sender, EventArgs e)
            {
                try
                {
                    ShiftSelectedLayerUp();
                    UpdateLayersListBox();
                }
                catch (Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }

            #endregion
        }
    }
