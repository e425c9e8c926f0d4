/*
 * Routes clicks on the working raster viewer to whichever effect control is docked in
 * contentPanel, and runs the new-image dialog. It also puts save prompts in front of tab switches,
 * opening a recent file and exit. Opening a file goes through LoadImageFile, which decodes the
 * file twice. LEADTOOLS fills the original and working raster viewers, and Graphics Mill fills the
 * original and reduced bitmap viewers. Shared AppState flags decide whether a save prompt is
 * skipped and what the dialog's fourth choice opens: IsProcessing, IsPaintNeeded and the four
 * Pending flags. Most of the work runs inside try blocks that log exceptions rather than rethrow
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Leadtools.Codecs;
using Leadtools;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using DevComponents.DotNetBar;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.WinControls.VectorObjects;
using TelraTor.Class;
using System.Resources;
using System.Linq;

namespace TelraTor 
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        #region CROP Revert Methods

        /// <summary>
        /// Converts the DragStartPoint field from viewer coordinates to image pixel coordinates in
        /// place, so after this handler it no longer holds the raw mouse position. It then hands
        /// the point to every effect control that exists, is not disposed and is currently a child
        /// of contentPanel. Controls that were created but removed from contentPanel keep their
        /// last point.
        /// </summary>
        private void HandleViewerMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The viewer's transform carries the current zoom and scroll offset, so inverting
                // it gives the position on the logical (unscrolled, unscaled) canvas before it is
                // rounded to whole pixels.
                Transformer transformer = new Transformer(this.rasterViewer.Transform);
                PointF logicalPoint = transformer.PointToLogical(DragStartPoint);
                DragStartPoint = Point.Round(logicalPoint);

                // Convert the scaled point position to image positions
                DragStartPoint  = this.rasterViewer.Image.PointToImage(RasterViewPerspective.TopLeft, DragStartPoint);

                // Points are forwarded only while the original image has no selection region, so a
                // click made while a region exists does not move an effect's centre.
                if (!this.psviewer.rstrOriginalViewer.Image.HasRegion)
                {
                    // Only points inside the working image are accepted. With an 800x600 image,
                    // (799, 599) passes but (800, 10) is dropped because X must be strictly less
                    // than Width.
                    if (DragStartPoint.X >= 0 && DragStartPoint.Y >= 0 && DragStartPoint.X < rasterViewer.Image.Width && DragStartPoint.Y < rasterViewer.Image.Height)
                    {
                        // Each block below follows the same three checks: the effect control
                        // exists, it has not been disposed, and it is docked in contentPanel. More
                        // than one effect can receive the point if several are docked at once.
                        if (!(this.LensFlareEffect == null) && !this.LensFlareEffect.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.LensFlareEffect))
                            {
                                this.LensFlareEffect.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.BendFirst != null) && !this.BendFirst.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.BendFirst))
                            {
                                this.BendFirst.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.BendSecond != null) && !this.BendSecond.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.BendSecond))
                            {
                                this.BendSecond.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }
                        if ((this.FourSliderEffect != null) && !this.FourSliderEffect.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.FourSliderEffect))
                            {
                                this.FourSliderEffect.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.RingPattern != null) && !this.RingPattern.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.RingPattern))
                            {
                                this.RingPattern.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.ZoomBlurSecond != null) && !this.ZoomBlurSecond.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.ZoomBlurSecond))
                            {
                                this.ZoomBlurSecond.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.VignetteEffect != null) && !this.VignetteEffect.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.VignetteEffect))
                            {
                                this.VignetteEffect.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if (!(this.ZigZagEffect == null) && !this.ZigZagEffect.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.ZigZagEffect))
                            {
                                this.ZigZagEffect.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.StarDrawControl != null) && !this.StarDrawControl.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.StarDrawControl))
                            {
                                this.StarDrawControl.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.PlaneEffect != null) && !this.PlaneEffect.IsDisposed)
                        {
                            if ((this.contentPanel.Controls.Contains(this.PlaneEffect)) && !this.PlaneEffect.IsDisposed)
                            {
                                this.PlaneEffect.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }

                        if ((this.PixelateFilter != null) && !this.PixelateFilter.IsDisposed)
                        {
                            if (this.contentPanel.Controls.Contains(this.PixelateFilter))
                            {
                                this.PixelateFilter.getpoint(DragStartPoint.X, DragStartPoint.Y);
                            }
                        }
                    }
                }
            }
            catch (Exception logEx)
            {
                Support.AppState.Logger.LogError(logEx.ToString());
            }
        }

        /// <summary>
        /// Shows the new-image dialog and acts on the choice it reports in its value field: 0 to 2
        /// switch to the library tab and open a panel or category, and 3 opens an image for
        /// whichever paste-style operation is pending. Values outside 0 to 3 do nothing.
        /// </summary>
        private void ShowNewImageDialog()
        {
	        try
	        {
                // The dialog form is created once and reused, so its value field keeps whatever
                // the previous showing left in it until the user picks again.
                if (NewImageForm == null)
                {
                    NewImageForm = new NewImage();
                }
                
                if (NewImageForm.ShowDialog() == DialogResult.OK)
                {
                    switch (NewImageForm.value)
                    {
                        // Unlike cases 1 and 2, this choice expands ListExpandablePanelOne rather
                        // than libraryPanel and leaves the category selection unchanged.
                        case 0:
                            this.rbnTabLibrary.Checked = true;
                            
                            tabname = Support.StringResourceTable.ReadInternedString(39700);
                            ThreeDTextActive();

                            if (!this.ListExpandablePanelOne.Expanded)
                            {
                                this.ListExpandablePanelOne.Expanded = true;
                            }
                            break;

                        case 1:
                            this.rbnTabLibrary.Checked = true;
                            
                            this.tabname = Support.StringResourceTable.ReadInternedString(39700);
                            ThreeDTextActive();

                            if (!this.libraryPanel.Expanded)
                            {
                                this.libraryPanel.Expanded = true;
                            }

                            // Selects the last category in the list; case 2 selects the one before
                            // it. This relies on those two categories always being at the end of
                            // the list.
                            this.categoryListBox.SelectedIndex = this.categoryListBox.Items.Count - 1;

                            break;

                        case 2:
                            this.rbnTabLibrary.Checked = true;
                            this.tabname = Support.StringResourceTable.ReadInternedString(39700);
                            ThreeDTextActive();

                            if (!this.libraryPanel.Expanded)
                            {
                                this.libraryPanel.Expanded = true;
                            }

                            this.categoryListBox.SelectedIndex = this.categoryListBox.Items.Count - 2;

                            break;

                        // Underlay takes priority over the other pending operations. Otherwise
                        // overlay, mask transform and alpha blend are tried in that order, and a
                        // plain file open runs only when none of them is pending. Each effect
                        // object is created on first use and kept for later calls.
                        case 3:
                            if (!Support.AppState.UnderlayPending)
                            {
                                if (Support.AppState.OverLayPending)
                                {
                                    if (overLayEffect == null)
                                    {
                                        overLayEffect = new OverLay();
                                    }

                                    overLayEffect.OverLayImage();
                                }
                                else if (Support.AppState.MaskTransformPending)
                                {
                                    if (maskTransformEffect == null)
                                    {
                                        maskTransformEffect = new MaskTransformEffect();
                                    }

                                    maskTransformEffect.MaskTransformImage();
                                }
                                else if (Support.AppState.AlphaBlendPending)
                                {
                                    if (alphaBlendEffect == null)
                                    {
                                        alphaBlendEffect = new AlphaBlend();
                                    }
                                    alphaBlendEffect.OpenImageAsAlphaBlend();
                                }
                                else
                                {
                                    OpenFileForCurrentTab();
                                }
                            }
                            else if (Support.AppState.UnderlayPending)
                            {
                                if (underlayEffect == null)
                                {
                                    underlayEffect = new UnderlayEffect();
                                }

                                underlayEffect.OpenImageAsUnderlay();
                            }

                            break;
                    }
                }
                else if (NewImageForm.DialogResult == DialogResult.Cancel)
                {
                    // Cancelling abandons whatever operation was waiting for an image by clearing
                    // all four pending flags. A dialog result other than OK or Cancel leaves the
                    // flags as they were.
                    Support.AppState.MaskTransformPending = false;
                    Support.AppState.UnderlayPending = false;
                    Support.AppState.AlphaBlendPending = false;
                    Support.AppState.OverLayPending = false;
                }
            }
	        catch (Exception logEx)
	        {
    	        Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
	        }
        }

        /// <summary>
        /// Removes every control from contentPanel, empties the font text box, unchecks every
        /// checked button in RightItemPanel and collapses the right-hand panel. Because
        /// HandleViewerMouseDown only forwards points to controls still in contentPanel, no effect
        /// receives clicks after this.
        /// </summary>
        private void ClearLibraryPanel()
        {
	        try
	        {
                if (contentPanel.HasChildren)
                {
                    contentPanel.Controls.Clear();
                }

                FontTextBox.Text = "";

                foreach (BaseItem baseItem in this.RightItemPanel.Items)
                {
                    // Items that are not ButtonItem (separators, containers and similar) carry no
                    // checked state here and are skipped.
                    if (baseItem is ButtonItem)
                    {
                        ButtonItem btnItem = (ButtonItem)baseItem;
                        if (btnItem.Checked)
                        {
                            btnItem.Checked = false;
                        }
                    }
                }
                mainSplitContainer.Panel2Collapsed = true;
	        }
	        catch (Exception logEx)
	        {
    	        Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
	        }
        }

        /// <summary>
        /// Reacts to a ribbon tab becoming checked. The slide designer tab and the 3D text tab show
        /// a Yes/No/Cancel save prompt unless their flag already allows going ahead. The image tab
        /// always hands off to PromptNewStandardLayout.
        /// </summary>
        private void OnRibbonTabChecked(Object sender, EventArgs e)
        {            
		    try
		    {
                if (rbnTabSlideDesigner.Checked)
                {
                    // When IsProcessing is already set, no prompt is shown and the new-image
                    // dialog opens straight away.
                    if (Support.AppState.IsProcessing)
                    {
                        ShowNewImageDialog();
                        ClearLibraryPanel();
                    }
                    else
                    {
                        DialogResult dr = DialogResult.None;
                        dr = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(41427), Support.StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);

                        // Yes saves and then goes on only if SaveDocument leaves IsProcessing set.
                        // No sets the flag so the dialog opens without saving. Cancel leaves the
                        // tab change without further action.
                        if (dr == DialogResult.Yes)
                        {
                            SaveDocument();
                        }
                        else if (dr == DialogResult.No)
                        {
                            Support.AppState.IsProcessing = true;
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            return;                          
                        }
                        // Rechecked after the prompt because SaveDocument or the No branch decides
                        // here whether the dialog should open.
                        if (Support.AppState.IsProcessing)
                        {
                            ShowNewImageDialog();
                            ClearLibraryPanel();
                        }                       
                    }
                }
                else if (this.rbnTab3dText.Checked)
                {
                    // IsPaintNeeded plays the same gating role for the 3D text tab that
                    // IsProcessing plays for the slide designer tab.
                    if (Support.AppState.IsPaintNeeded)
                    {
                        ResetText3D();
                    }
                    else
                    {
                        DialogResult dr = DialogResult.None;
                        dr = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(41811), Support.StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);

                        if (dr == DialogResult.Yes)
                        {
                            SaveDocument();

                            // After a save, the 3D text is reset only if saving left IsPaintNeeded
                            // set. On No the reset happens first and the flag is set afterwards,
                            // so the next switch skips the prompt.
                            if (Support.AppState.IsPaintNeeded)
                            {
                                ResetText3D();
                            }
                        }
                        else if (dr == DialogResult.No)
                        {
                            ResetText3D();
                            Support.AppState.IsPaintNeeded = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else if (this.rbnTabImage.Checked)
                {
                    this.PromptNewStandardLayout();
                }                
	        }
    		
	        catch (Exception logEx)
	        {
    	        Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
	        }
        }
        
        #endregion

        #region FileSaveMethods

        /// <summary>
        /// Opens a file chosen from the recent-files list. RasterCodecs is started and created on
        /// first use before the try block, so a failure there is not logged by the handler below.
        /// </summary>
        public void openrecentfile(string btninfo)
        {
            ImageFileLoader cl = new ImageFileLoader();

            if (rasterCodecs == null)
            {
                RasterCodecs.Startup();
                rasterCodecs = new RasterCodecs();
            }
            
            try
            {
                
                // With IsProcessing set, the file loads with no prompt. Otherwise a save prompt
                // appears only when the original raster image, the working raster image and the
                // original bitmap all hold data. If any is missing, nothing is loaded but the
                // resets after the prompt still run.
                if(Support.AppState.IsProcessing)
                {
                    cl.ShowLoadPagesDialog = true;
                    cl.FileName = btninfo;

                    LoadImageFile(cl.FileName);
                }
                else
                {
                if(this.psviewer.rstrOriginalViewer.Image !=null)
                {
                
                if(this.rasterViewer.Image != null)
                {
                
                if(this.psviewer.bmpViewerOriginal.Bitmap.IsEmpty == false)
                {
                    
                    DialogResult result = DialogResult.None;

                    result = MessageBox.Show(Support.StringResourceTable.ReadInternedString(50911), Support.StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);

                    // Yes saves and loads only if saving left IsProcessing set. No loads and then
                    // sets IsProcessing.
                    if (result == DialogResult.Yes)
                    {
                        SaveDocument();

                        if (Support.AppState.IsProcessing)
                        {
                        cl.ShowLoadPagesDialog = true;
                        cl.FileName = btninfo;

                        LoadImageFile(cl.FileName);
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        cl.ShowLoadPagesDialog = true;
                        cl.FileName = btninfo;

                        LoadImageFile(cl.FileName);

                        Support.AppState.IsProcessing=true;
                    }
                    else
                        return;
                }
                }
                }
                }
                // Reached on every path except Cancel: the editor is marked dirty, and the zoom
                // level and stored width are zeroed before the image panel is cleared and the
                // histogram redrawn.
                IsDirty = true;

                ZoomLevel = 0;
                ImageWidth = 0;

                ClearImagePanel();

                this.View_HistoGram();
            }
            catch (Exception logEx)
            {
                Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
            }
        }
        #endregion

        #region Normal Methods
        
        /// <summary>
        /// Closes the main form, asking to save first only when IsProcessing is not set and an
        /// original image is loaded. When neither is true, clicking exit does nothing.
        /// </summary>
        private void OnExitClicked(object sender, System.EventArgs e)
        {
            try
            {
                if (Support.AppState.IsProcessing)
                {
                    this.Close();
                }
                else
                {
                    if (this.psviewer.rstrOriginalViewer.Image != null)
                    {
                        DialogResult dr = DialogResult.None;
                        dr = MessageBox.Show(Support.StringResourceTable.ReadInternedString(50911), Support.StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);

                        // Yes saves and closes, No closes without saving, and Cancel keeps the
                        // form open. IsProcessing is set only after Close has been called.
                        if (dr == DialogResult.Yes)
                        {
                            SaveDocument();
                        }
                        else if (dr == DialogResult.Cancel)
                        {
                            return;
                        }
                        this.Close();
                        Support.AppState.IsProcessing = true;
                    }
                }
            }
            catch (Exception logEx)
            {
                Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
            }
        }

        /// <summary>
        /// Keeps three recent-file buttons ordered from most to least recent: startNewItem,
        /// DesignSketch, then tillingPhotoAlbum. Each button's Description holds the full path and
        /// its Text holds the name shown to the user. With paths A, B, C in that order, opening a
        /// new path X gives X, A, B, and C drops off. Selecting B gives B, A, C, and selecting C
        /// gives C, A, B. Selecting A changes nothing but still refreshes visibility.
        /// </summary>
        private void SwapItemTexts(string selectedSingleItem, ButtonItem startNewItem, ButtonItem DesignSketch, ButtonItem tillingPhotoAlbum)
        {            
            try
            {
                if (selectedSingleItem != startNewItem.Description)
                {
                    // A path that matches none of the three buttons shifts every entry down by one
                    // slot before it is placed first.
                    if (selectedSingleItem != DesignSketch.Description && selectedSingleItem != tillingPhotoAlbum.Description)
                    {
                        tillingPhotoAlbum.Text = DesignSketch.Text;
                        tillingPhotoAlbum.Description = DesignSketch.Description;
                        tillingPhotoAlbum.Tooltip = tillingPhotoAlbum.Description;

                        DesignSketch.Text = startNewItem.Text;
                        DesignSketch.Description = startNewItem.Description;
                        DesignSketch.Tooltip = DesignSketch.Description ;

                        // The shown name is everything after the last occurrence of the separator
                        // string. If the separator is absent, LastIndexOf returns -1, the start
                        // index becomes 0, and the whole path is shown.
                        startNewItem.Text = selectedSingleItem.Substring(selectedSingleItem.LastIndexOf(Support.StringResourceTable.ReadInternedString(40734)) + 1);
                        startNewItem.Description = selectedSingleItem;
                        startNewItem.Tooltip = startNewItem.Description;
                    }
                }
                if (selectedSingleItem == DesignSketch.Description)
                {
                    // OpenedFileName and SavedFileName serve as the temporaries for this swap, so
                    // after it they hold the entry that moved down, not the file that was opened.
                    OpenedFileName = startNewItem.Text;
                    SavedFileName = startNewItem.Description;

                    startNewItem.Text = DesignSketch.Text;
                    startNewItem.Description = DesignSketch.Description;
                    startNewItem.Tooltip = startNewItem.Description ;

                    DesignSketch.Text = OpenedFileName;
                    DesignSketch.Description = SavedFileName;
                    DesignSketch.Tooltip = DesignSketch.Description;
                }
                else if (selectedSingleItem == tillingPhotoAlbum.Description)
                {
                    OpenedFileName = startNewItem.Text;
                    SavedFileName = startNewItem.Description;

                    startNewItem.Text = tillingPhotoAlbum.Text;
                    startNewItem.Description = tillingPhotoAlbum.Description;
                    startNewItem.Tooltip = startNewItem.Description;

                    // The chained assignment also sets the form caption to DesignSketch's name,
                    // but that caption is replaced by the resource string at the end of this
                    // branch.
                    tillingPhotoAlbum.Text = this.Text = DesignSketch.Text;
                    tillingPhotoAlbum.Description = DesignSketch.Description;
                    tillingPhotoAlbum.Tooltip = tillingPhotoAlbum.Description;

                    DesignSketch.Text = OpenedFileName;
                    DesignSketch.Description = SavedFileName;
                    DesignSketch.Tooltip = DesignSketch.Description ;

                    this.Text = Support.StringResourceTable.ReadInternedString(6746);
                }
                // Called on every path, including when the selected path was already first, so
                // button visibility always follows the current texts.
                UpdateItemVisibility();
            }
            catch (Exception logEx)
            {
                Support.AppState.ActiveSession.MainSession.LogError(logEx.ToString());
            }
        }

        /// <summary>
        /// Expects rasterCodecs to be ready, as openrecentfile makes sure. If it is null, the load
        /// throws and is only logged, leaving the viewers as they were before the call.
        /// </summary>
        private void LoadImageFile(string str)
        {
            try
            {
                this.psviewer.rstrOriginalViewer.Image = rasterCodecs.Load(str);
                // The working viewer gets a clone so that edits shown there do not change the
                // original image kept in psviewer.
                this.rasterViewer.Image = psviewer.rstrOriginalViewer.Image.Clone();

                if (GeneralHelper == null)
                {
                    GeneralHelper = new clsGeneral();
                }
                
                // The helper is created on first use and shared by later loads.
                GeneralHelper.ResizeImage(this.rasterViewer.Image, this.psviewer.rstrOriginalViewer.Image);
                
                // A new BitmapViewer replaces the previous one on every load, so the Graphics Mill
                // copy of the original always comes from the file just opened.
                psviewer.bmpViewerOriginal = new BitmapViewer();
                psviewer.bmpViewerOriginal.Bitmap.Load(str);

                bitmapViewer.Bitmap = (Aurigma.GraphicsMill.Bitmap)psviewer.bmpViewerOriginal.Bitmap.Clone();
                // The display bitmap is cut to one sixth of the original size using integer
                // division. A 1200x900 file gives 200x150, and a width of 1000 truncates to 166.
                bitmapViewer.Bitmap.Transforms.Resize(psviewer.bmpViewerOriginal.Bitmap.Width / 6, psviewer.bmpViewerOriginal.Bitmap.Height / 6);

                this.psviewer.rstrOriginalViewer.SizeMode = RasterPaintSizeMode.Normal;

                // Shows the freshly loaded original and hides the image-list background that
                // stands in for it when no image is open.
                this.psviewer.rstrOriginalViewer.Visible = true;
                this.psviewer.rstrImgListBackground.Visible = false;
            }
            catch (Exception logEx)
            {
                Support.AppState.SessionHost.MainSession.LogError(logEx.ToString());
            }
        }
        #endregion
    }
}
