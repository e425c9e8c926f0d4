using System;
using System.IO;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Drawing2D;


namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region "Waterdrop, Rotation and Edge Effects"
        #region"Filter Effects Add-ons"
        /// <summary>
        /// Sets effects when the radio button for Page curl is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyPageCurlEffect(object sender, EventArgs e)
        {
            try
            {
                // Checked-changed events also fire when a button is unchecked, so work is done
                // only for the button that became checked.
                if (ImageButtonTwo.Checked == true)
                {
                    // The active item is recorded before AurigmaChangeEffects runs.
                    activeEffectItem = ImageButtonTwo;

                    // The panel is built only when the effect switch succeeds.
                    if (this.AurigmaChangeEffects())
                    {
                        // Set default viewer   
                        this.AddImageViewers();

                        PageCurlProperty curlproperty = new PageCurlProperty();
                        curlproperty.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer);
                        this.ShowToolControl((UserControl)curlproperty);

                        // The button's Tag is the key used to load the saved settings for this
                        // effect, and a null Tag throws into the catch.
                        this.LoadSettingsFor(ImageButtonTwo.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets effects when the radio button for Spray is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplySprayEffect(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonThree.Checked == true)
                {
                    activeEffectItem = ImageButtonThree;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();

                        SprayProperty curlproperty = new SprayProperty();
                        curlproperty.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer);
                        ShowToolControl((UserControl)curlproperty);

                        LoadSettingsFor(ImageButtonThree.Tag.ToString());

                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets effects when the radio button for Jitter is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyJitterEffect(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonFour.Checked == true)
                {
                    activeEffectItem = ImageButtonFour;
                    if (this.AurigmaChangeEffects())
                    {

                        //set default viewer   
                        this.AddImageViewers();

                        //current selected effect panel and viewer
                        jittering curlproperty = new jittering();
                        curlproperty.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer);
                        ShowToolControl((UserControl)curlproperty);
                        LoadSettingsFor(ImageButtonFour.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {

                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets effects when the radio button for Water drop is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyWaterDropEffect(object sender, EventArgs e)
        {
            try
            {
                if (SizeButtonThirtyThree.Checked == true)
                {
                    activeEffectItem = SizeButtonThirtyThree;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        // The water drop panel is kept in a field, unlike the other panels, which
                        // are local variables.
                        this.WaterDrop = new waterDropEffect();
                        this.WaterDrop.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer);
                        ShowToolControl(this.WaterDrop);
                        LoadSettingsFor(SizeButtonThirtyThree.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion
        #endregion

        #region "Rotation Effects"
        #region"Filter Effects Add-ons"

        /// <summary>
        /// sets effects when the radio button for Rotation is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyRotationEffect(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonSix.Checked == true)
                {
                    activeEffectItem = ImageButtonSix;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        RotationEffect curlproperty = new RotationEffect();

                        // Rotation also receives the progress bar, presumably for long-running
                        // work.
                        curlproperty.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer, this.progressBarItem1);
                        ShowToolControl((UserControl)curlproperty);
                        LoadSettingsFor(ImageButtonSix.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion
        #endregion


        #region"Edge Effects"
        #region"Filter Effects Add-ons"

        /// <summary>
        /// Sets effects when the radio button for Minimum filter is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyMinimumFilter(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonSeven.Checked == true)
                {
                    activeEffectItem = ImageButtonSeven;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        OneSlider curlproperty = new OneSlider();
                        // Minimum, Median and Maximum share one slider panel, and the TypeConstant
                        // selects which filter it applies.
                        curlproperty.SetControls(OneSlider.TypeConstant.MinimumFilter, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl((UserControl)curlproperty);
                        this.LoadSettingsFor(ImageButtonSeven.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());

            }
        }

        /// <summary>
        /// Sets effects when the radio button for Median filter is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyMedianFilter(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonEight.Checked == true)
                {
                    activeEffectItem = ImageButtonEight;
                    if (this.AurigmaChangeEffects())
                    {
                        //default viewer   
                        this.AddImageViewers();
                        OneSlider curlproperty = new OneSlider();
                        curlproperty.SetControls(OneSlider.TypeConstant.MedianFilter, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer, this.progressBarItem1, this.ToolBar);
                        ShowToolControl((UserControl)curlproperty);
                        this.LoadSettingsFor(ImageButtonEight.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets effects when the radio button for Max filter is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyMaximumFilter(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonNine.Checked == true)
                {
                    activeEffectItem = ImageButtonNine;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        OneSlider curlproperty = new OneSlider();
                        curlproperty.SetControls(OneSlider.TypeConstant.MaximumFilter, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl((UserControl)curlproperty);
                        this.LoadSettingsFor(ImageButtonNine.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString()); 
            }
        }

        /// <summary>
        /// Sets effects when the radio button for Glow Border is cheked
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void ApplyGlowBorder(object sender, EventArgs e)
        {
            try
            {
                if (ImageButtonTen.Checked == true)
                {
                    activeEffectItem = ImageButtonTen;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        GlowBorder curlproperty = new GlowBorder();
                        curlproperty.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, this.bitmapViewer, psviewer.rstrOriginalViewer, this.rasterViewer, this.SelectionRubberband, this.progressBarItem1, this.ToolBar);
                        ShowToolControl((UserControl)curlproperty);
                        // Unlike the other filters, Glow Border also receives the selection
                        // rubberband. It marks the image as new and disables the interaction
                        // buttons.
                        this.IsNewImage = true;
                        UpdateInteractionButtonsEnabled(false, false, false);
                        LoadSettingsFor(ImageButtonTen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion
        #endregion

        #region "Objects Codes"

        /// <summary>
        /// Fired by the user when 3D Text is clicked from the menu of the Add Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnThreeDTextClick(object sender, EventArgs e)
        {
            try
            {
                // The tab name comes from the string table before the 3D text tool is activated.
                tabname = Support.StringResourceTable.ReadInternedString(40595);
                ThreeDTextActive();
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Solid selected from the menu of the Add Rectangle Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnRectangleShapeClick(object sender, EventArgs e)
        {
            try
            {
                // The button Tag becomes the name used for the object being created.
                currentObjectName = ImageButtonEleven.Tag.ToString();
                this.SetCurrentDesigner(new RectangleVObjectCreateDesigner());
                // pasteApply marks a shape tool as armed. The layer list's mouse handler uses it
                // to remove an empty current layer.
                Support.AppState.pasteApply = true;
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Solid selected from the menu of the Add Circle Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnEllipseShapeClick(object sender, EventArgs e)
        {
            try
            {
                currentObjectName = ImageButtonTwelve.Tag.ToString();
                this.SetCurrentDesigner(new EllipseVObjectCreateDesigner());
                Support.AppState.pasteApply = true;
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Solid selected from the menu of the Add Line Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnLineShapeClick(object sender, EventArgs e)
        {
            try
            {
                currentObjectName = ImageButtonThirteen.Tag.ToString();
                this.SetCurrentDesigner(new LineVObjectCreateDesigner());
                Support.AppState.pasteApply = true;
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Filled selected from the menu of the Add PolyLine Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnPolyLineShapeClick(object sender, EventArgs e)
        {
            try
            {
                currentObjectName = ImageButtonFourteen.Tag.ToString();
                this.SetCurrentDesigner(new PolyLineVObjectCreateDesigner());
                Support.AppState.pasteApply = true;
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Add text button is clicked from the menu of the Add Text Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnTextObjectClick(object sender, EventArgs e)
        {
            try
            {
                currentObjectName = ImageButtonFifteen.Tag.ToString();
                this.SetCurrentDesigner(new TextVObjectCreateDesigner());
                Support.AppState.pasteApply = true;
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Fired by the user when Image button is clicked from the menu of the Add Image Controls
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        private void OnImageObjectClick(object sender, EventArgs e)
        {
            try
            {
                // The object name comes from activeButtonItem instead of a fixed button, and
                // pasteApply is not set for images.
                currentObjectName = activeButtonItem.Tag.ToString();
                this.SetCurrentDesigner(new ImageVObjectCreateDesigner());
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }


        #endregion

#region "save Layer Codes"
        /// <summary>
        /// Saves the workspace size and the layers of the viewer to a file
        /// </summary>
        /// <param name="path">The file path to save the instance to.</param>
        private void SaveLayers(string path)
        {
            try
            {
                // The file is created or truncated. The write order is width, height, then layers,
                // and the loader must read them back in that same order. If serialization throws,
                // the stream is never closed.
                FileStream SerializationFileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                BinaryFormatter serializer = new BinaryFormatter();

                //Serialize Width and Height.
                serializer.Serialize(SerializationFileStream, this.psviewer.MultiLayerbmpViewer.WorkspaceWidth);
                serializer.Serialize(SerializationFileStream, this.psviewer.MultiLayerbmpViewer.WorkspaceHeight);

                //Serialize Layers and VObjects.
                this.psviewer.MultiLayerbmpViewer.Layers.Serialize(SerializationFileStream);
                SerializationFileStream.Close();
            }
            catch (System.Exception ex)
            {

                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion

#region "Designer"
/// <summary>
/// Defines Register designer property to the main viewer
/// </summary>
/// <param name="designer">A designer object to paint onto the viewer. This could be on Rectangle, a Circle, an Ellipse, a Text, or an Image</param>
private void SetCurrentDesigner(IDesigner designer)
{
    try
    {
        // The navigator, filter and settings panel are reset before the new designer is attached,
        // so any previous tool state does not carry over.
        layerFilter = String.Empty;
        psviewer.MultiLayerbmpViewer.Cursor = Cursors.Default;
        ToggleUndoLayer();
        psviewer.MultiLayerbmpViewer.Navigator = null;
        ClearSettingsPanel();

        // Without layers there is nothing to draw on, and the designer is not assigned.
        if (psviewer.MultiLayerbmpViewer.Layers == null)
        {
            return;
        }

        if (designer is Aurigma.GraphicsMill.WinControls.ImageVObjectCreateDesigner)
        {

            Aurigma.GraphicsMill.WinControls.ImageVObjectCreateDesigner imageVObject = (ImageVObjectCreateDesigner)designer;
                OpenFileDialog.Filter = Support.StringResourceTable.ReadInternedString(51800);
                // The file name is cleared so that the dialog does not preselect the previously
                // opened file.
                OpenFileDialog.FileName = "";
                OpenFileDialog.FilterIndex = 1;
                DialogResult res;

                if (OpenFileDialog.ShowDialog()== DialogResult.OK)
                {
                 try
                 {
                    BuilderImageTransparency frm = new BuilderImageTransparency();
                    // The file is loaded into the transparency dialog first, so the user can
                    // adjust opacity before the image becomes the object's bitmap. A load failure
                    // falls to the catch below and shows an information message.
                    frm.bmpViewerOpacity.Bitmap.Load ( OpenFileDialog.FileName);
                    res = frm.ShowDialog();
                    // If the dialog is cancelled, the designer keeps whatever bitmap it already
                    // had but is still assigned below.
                    if (res == DialogResult.OK)
                    {
                     imageVObject.Bitmap = frm.bmpViewerOpacity.Bitmap;
                    }
                 }
                 catch (Exception)
                 {
                    DialogResult res1;

                    res1=DevComponents.DotNetBar.MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(51905), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);

                 }

                }

        }

        if (designer is Aurigma.GraphicsMill.WinControls.LineVObjectCreateDesigner)
        {
            Aurigma.GraphicsMill.WinControls.LineVObjectCreateDesigner lineObject = (LineVObjectCreateDesigner)designer;
            lineObject.Pen.Width = (float)5.00;
            lineObject.Pen.Color = Color.Red;
        }

        if (designer is Aurigma.GraphicsMill.WinControls.RectangleVObjectCreateDesigner)
        {
            Aurigma.GraphicsMill.WinControls.RectangleVObjectCreateDesigner rectangleObject = (RectangleVObjectCreateDesigner)designer;
            // The gradient spans the whole workspace at 45 degrees, so the colour each shape shows
            // depends on where it is drawn. For example, a shape at the top-left corner gets
            // mostly the first colour.
            rectangleObject.Brush = new LinearGradientBrush(
            new Rectangle(0, 0, Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceWidth), Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceHeight)),
            Color.FromArgb(255, 237, 28, 36), Color.FromArgb(255, 0, 0, 0), (float)45);
            rectangleObject.Pen.Width = float.Parse("1");
            rectangleObject.Pen.Color = Color.Black;

        }

        if (designer is Aurigma.GraphicsMill.WinControls.EllipseVObjectCreateDesigner)
        {
            EllipseVObjectCreateDesigner ellipseObject = (EllipseVObjectCreateDesigner)designer;
            ellipseObject.Brush = new LinearGradientBrush(
            new Rectangle(0, 0, Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceWidth), Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceHeight)),
            Color.FromArgb(255, 157, 218, 78), Color.FromArgb(255, 0, 0, 0), (float)45);
            ellipseObject.Pen.Width = float.Parse("1");
            ellipseObject.Pen.Color = Color.Black;

        }

        if (designer is Aurigma.GraphicsMill.WinControls.PolyLineVObjectCreateDesigner)
        {
            Aurigma.GraphicsMill.WinControls.PolyLineVObjectCreateDesigner polyLineObject = (PolyLineVObjectCreateDesigner)designer;
            polyLineObject.Brush = new LinearGradientBrush(
            new Rectangle(0, 0, Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceWidth), Convert.ToInt32(psviewer.MultiLayerbmpViewer.WorkspaceHeight)),
            Color.FromArgb(255, 255, 242, 0), Color.FromArgb(255, 0, 0, 0), (float)45);
            polyLineObject.Pen.Width = float.Parse("1");
            polyLineObject.Pen.Color = Color.Black;
        }

        // The designer is assigned last, after its pen and brush defaults are in place.
        this.psviewer.MultiLayerbmpViewer.CurrentDesigner = designer;
    }
    catch (Exception ex)
    {
        Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
    }
}
#endregion

#region "Update Layers"
         /// <summary>
        /// Updates layers, after the layers UI listbox was initialized
        /// </summary>     
        public void UpdateLayersListBox()
        {
            try
            {
                // While text is being edited the layer list is left untouched.
                if (!IsTextEditing)
                {
                    // IsColorPicking is raised while the list is rebuilt so that
                    // UpdateObjectsListBox, which checks this flag, does not call back into this
                    // method. It is lowered again only on the normal path; an exception leaves it
                    // set.
                    IsColorPicking = true;
                    this.leftPane.chkListBoxLayers.Items.Clear();
                    foreach (Layer l in this.psviewer.MultiLayerbmpViewer.Layers)
                    {
                        // Layers are enumerated bottom to top but each name is inserted at index
                        // 0, so the list box shows the topmost layer first. The first letter is
                        // upper-cased for display, and an empty layer name throws here, which
                        // aborts the whole refresh into the catch below.
                        this.leftPane.chkListBoxLayers.Items.Insert(0, l.Name.Substring(0, 1).ToUpper() + l.Name.Substring(1));
                        // The item just inserted is always at index 0, so its check state is set
                        // there and mirrors the layer's visibility.
                        this.leftPane.chkListBoxLayers.SetItemCheckState(0, l.Visible ? CheckState.Checked : CheckState.Unchecked);
                    }
                    isLoaded = true;
                    if (psviewer.MultiLayerbmpViewer.CurrentLayer == null)
                    {
                        leftPane.chkListBoxLayers.SelectedIndex = -1;
                    }
                    else if (psviewer.MultiLayerbmpViewer.Layers.Count > 0)
                    {
                        ///reverse
                        leftPane.chkListBoxLayers.SelectedIndex = psviewer.MultiLayerbmpViewer.Layers.Count - 1 - psviewer.MultiLayerbmpViewer.Layers.IndexOf(psviewer.MultiLayerbmpViewer.CurrentLayer);
                    }
                    IsColorPicking = false;
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Updates objects, after the Objects UI listbox was initialized
        /// </summary>      
        public void UpdateObjectsListBox()
        {
            // The list is cleared before the null check, so when there is no current layer the box
            // ends up empty instead of showing stale objects.
            this.leftPane.listBoxObject.Items.Clear();
            if (psviewer.MultiLayerbmpViewer.CurrentLayer == null)
                return;

            foreach (IVObject v in psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects)
            {
                try
                {
                    // Objects are listed topmost first, the same way layers are. A name that
                    // cannot be capitalised, such as an empty one, is skipped silently so that the
                    // remaining objects still appear.
                    this.leftPane.listBoxObject.Items.Insert(0, v.Name.Substring(0, 1).ToUpper() + v.Name.Substring(1));
                }

                catch (System.Exception)
                {
                }
            }

            UpdateRotateCursors();
            // UpdateLayersListBox is skipped while it is itself running, since it sets
            // IsColorPicking. This prevents mutual recursion between the two list refreshes.
            if (!IsColorPicking)
            {
                try
                {
                    UpdateLayersListBox();
                }
                catch (System.Exception ex)
                {
                    Support.AppState.AppErrorLog.LogError(ex.ToString());
                }
            }
        }
#endregion

#region"ListBoxCurrentDesigner"
        /// <summary>
        /// Selects the objects of the current designer in the objects list and sets their rotate cursor.
        /// </summary>
        private void UpdateRotateCursors()
        {
            if (psviewer.MultiLayerbmpViewer.CurrentDesigner != null)
            {
                // This compares against a newly created instance, so under reference equality the
                // condition is always true.
                if (psviewer.MultiLayerbmpViewer.CurrentDesigner != new SolidBackgroundVObjectCreateDesigner(ViewColorPicker.SelectedColor))
                {
                    try
                    {

                        IsHistogramVisible = true;
                        this.leftPane.listBoxObject.ClearSelected();
                        foreach (IVObject VObj in psviewer.MultiLayerbmpViewer.CurrentDesigner.VObjects)
                        {
                            // The row is computed as Items.Count - 1 - index, which reverses the
                            // order used when the list was filled. For example, with 5 objects,
                            // the object at index 0 is in row 4. If the object is not on the
                            // current layer, IndexOf returns -1, the row becomes Count, and the
                            // loop ends in the empty catch.
                            this.leftPane.listBoxObject.SetSelected(this.leftPane.listBoxObject.Items.Count - 1 - psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.IndexOf(VObj), true);

                            // Objects whose name matches this resource string keep their default
                            // rotate cursor. Every other object must expose a Rotate action, or
                            // the cast throws and the rest of the loop is skipped.
                            if (VObj.Name != Support.StringResourceTable.ReadInternedString(19266))
                            {
                                RotateVObjectAction rotateAction = (RotateVObjectAction)((IControlPointsProvider)VObj).SupportedActions[VObjectAction.Rotate];
                                Cursor cursor = new Cursor(this.GetType(), Support.StringResourceTable.ReadInternedString(51946));
                                rotateAction.RotatePointCursor = cursor;
                            }
                        }
                        IsHistogramVisible = false;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }
        #endregion

        #region"Layer Items"
        /// <summary>
        /// Represents the properties of check List Box Layers
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        protected void ChkListboxLayerMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    Point point = new Point();
                    // The cursor position is read from Control.MousePosition in screen coordinates
                    // and converted, instead of using e.Location.
                    point.X = Control.MousePosition.X;
                    point.Y = Control.MousePosition.Y;

                    Point clientPoint = this.leftPane.chkListBoxLayers.PointToClient(point);

                    int index = this.leftPane.chkListBoxLayers.IndexFromPoint(clientPoint);

                    // IndexFromPoint returns -1 (ListBox.NoMatches) when the click is below the
                    // last item, and in that case nothing is selected.
                    if (index > -1)
                    {
                        this.leftPane.chkListBoxLayers.SetSelected(index, true);
                    }
                }

                if (e.Button == MouseButtons.Left)
                {
                    Point point = new Point();
                    point.X = Control.MousePosition.X;
                    point.Y = Control.MousePosition.Y;

                    Point clientPoint = this.leftPane.chkListBoxLayers.PointToClient(point);

                    int index = this.leftPane.chkListBoxLayers.IndexFromPoint(clientPoint);

                    if (index > -1)
                    {
                        if (Support.AppState.pasteApply)
                        {
                            // When a shape tool was armed and the user left the current layer
                            // without drawing anything, that empty layer is removed. This assumes
                            // CurrentLayer is not null when pasteApply is set.
                            if (psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Count == 0)
                                RemoveLayer(psviewer.MultiLayerbmpViewer.CurrentLayer);
                        }

                        // The armed state is consumed by any left click on a list item.
                        Support.AppState.pasteApply = false;
                        IsToolbarVisible = false;
                    }

                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.AppErrorLog.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Represents the properties of the layers menu items
        /// </summary>
        /// <param name="sender">The event handler arguments.</param>
        /// <param name="e">The event handler arguments.</param>
        protected void LayersItemClick(object sender, EventArgs e)
        {


        }
        #endregion

    }
}
