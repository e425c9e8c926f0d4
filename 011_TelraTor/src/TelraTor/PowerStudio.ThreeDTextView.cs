namespace TelraTor
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using N3DTEXTLib;
  using Support;

  /// <summary>
  /// Power Studio Form
  /// </summary>
  public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
  {
   
    /// <summary>
    /// Copies the input text into the 3D text viewer.
    /// </summary>
    /// <param name="sender">The generating of the event</param>
    /// <param name="e">The events</param>
    private void CopyTextToViewer(object sender, System.EventArgs e)
    {
      try
      {
        // The viewer takes the text from WidthTextBox as it stands; an empty box gives the 3D text
        // an empty string.
        psviewer._n3dText.Text = WidthTextBox.Text;
        // Clearing IsPaintNeeded after each viewer change is repeated in almost every handler
        // here, always after the viewer has been updated.
        AppState.IsPaintNeeded = false;
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // CopyTextToViewer()

    /// <summary>
    /// Apply Text properties control value changed event's handler.
    /// Gets a new font name.
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void ChangeViewerFont(object sender, EventArgs e)
    {
      try
      {
        // StatusText is cleared first, then overwritten with the font name, which is also used as
        // the family name for the new font. The point size is carried over from the current font,
        // so only the face changes.
        this.StatusText = string.Empty;     
        this.StatusText = this.fontCombox.SelectedItem.ToString();
        // A missing selection makes SelectedItem null and throws here; the empty catch swallows it
        // without logging, and StatusText is then left empty from the line above.
        this.psviewer._n3dText.TextFont = new System.Drawing.Font(this.StatusText, this.psviewer._n3dText.TextFont.Size);

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(43905) + this.psviewer._n3dText.TextFont.Name.ToString());
        }
      }
      catch (Exception)
      {
      }

      // This runs after the try block, so the paint flag is cleared even when the font change
      // failed.
      AppState.IsPaintNeeded = false;
    } // ChangeViewerFont()

    /// <summary>
    /// Set viewer NavigationButton Checked status
    /// </summary>
    /// <param name="isDrag">Drag check status</param>
    /// <param name="isRotate">Rotation check status</param>
    /// <param name="isZoom">Zoom check status</param>
    /// <param name="isPan">Pan check status</param>
    private void SetDragModeChecks(bool isDrag, bool isRotate, bool isZoom, bool isPan)
    {
      try
      {
        // The button names do not follow the mode order: SizeButtonTwo is drag/select, Three is
        // rotate, Four is zoom and One is pan. Each SelectDragMode handler passes its own mode as
        // the only true flag, so at most one button stays checked.
        this.SizeButtonTwo.Checked = isDrag;
        this.SizeButtonThree.Checked = isRotate;
        this.SizeButtonFour.Checked = isZoom;
        this.SizeButtonOne.Checked = isPan;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } //SetDragModeChecks()

    /// <summary>
    /// Pan navigation Checked change event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void SelectDragModeNone(object sender, System.EventArgs e)
    {
      try
      {
        // Only switches the drag mode when this button has become checked, so an unchecking event
        // does not change the viewer's mode.
        if (this.SizeButtonOne.Checked)
        {     
          psviewer._n3dText.EventManager().MouseDragMode = MouseDragMode.Pan;            
        }

        AppState.IsPaintNeeded = false;
        // The mode setters below each other share this pattern: set the viewer's drag mode only if
        // their own button is checked, then force the button group to show only that button
        // checked. Because the other buttons are unchecked here, their own checked-change handlers
        // can fire in turn; they leave the drag mode alone since their button is not checked, but
        // they call SetDragModeChecks again.
        this.SetDragModeChecks(false, false, false, true);

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(43956));
        }
      }
      catch (Exception ex)   
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // SelectDragModeNone()

    /// <summary>
    /// Drag navigation Checked change event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void SelectDragModeFirst(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonTwo.Checked)
        {          
          this.psviewer._n3dText.EventManager().MouseDragMode = MouseDragMode.Select;          
        }

        AppState.IsPaintNeeded = false;
        this.SetDragModeChecks(true, false, false, false);

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44031));
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // SelectDragModeFirst()

    /// <summary>
    /// Rotate navigation Checked change event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void SelectDragModeSecond(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonThree.Checked)
        {        
          this.psviewer._n3dText.EventManager().MouseDragMode = MouseDragMode.Rotate;          
        }

        AppState.IsPaintNeeded = false;
        this.SetDragModeChecks(false, true, false, false);

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44110));
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // SelectDragModeSecond()

    /// <summary>
    /// Zoom navigation Checked change event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void SelectDragModeThird(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonFour.Checked)
        {        
          this.psviewer._n3dText.EventManager().MouseDragMode = MouseDragMode.Zoom;          
        }

        AppState.IsPaintNeeded = false;
        this.SetDragModeChecks(false, false, true, false);

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44179));
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // SelectDragModeThird()

    /// <summary>
    /// Moves the view to the left
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void NudgeOffsetXLeft(object sender, System.EventArgs e)
    {
      try
      {    
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetX = ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetX - 2;
        AppState.IsPaintNeeded = false;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // NudgeOffsetXLeft()

    /// <summary>
    /// Fix X, Y event handler
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void ResetViewerOffsets(object sender, System.EventArgs e)
    {
      try
      {    
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetX = 0;
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetY = 0;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // ResetViewerOffsets()

    /// <summary>
    /// Moves the view to the right
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void NudgeOffsetXRight(object sender, System.EventArgs e)
    {
      try
      {
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetX = ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetX + 2;
        AppState.IsPaintNeeded = false;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // NudgeOffsetXRight()

    /// <summary>
    /// Moves the view up
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void NudgeOffsetYUp(object sender, System.EventArgs e)
    {
      try
      {    
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetY = ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetY + 2;
        AppState.IsPaintNeeded = false;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // NudgeOffsetYUp()

    /// <summary>
    /// Moves the view down
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void NudgeOffsetYDown(object sender, System.EventArgs e)
    {
      try
      {
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetY = ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).OffsetY - 2;
        AppState.IsPaintNeeded = false;
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // NudgeOffsetYDown()

    /// <summary>
    /// Rotation value changed event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void OnRotationChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Show the slider value as its text.
        this.AdjustSliderTwo.Text = (this.AdjustSliderTwo.Value).ToString();
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).Rotation = (float)this.AdjustSliderTwo.Value;
        this.psviewer._n3dText.Update();
        AppState.IsPaintNeeded = false;

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44252) + this.AdjustSliderTwo.Value.ToString());
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // OnRotationChanged()

    /// <summary>
    /// Elevation value changed event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void OnElevationChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Show the slider value as its text.
        this.ListSlider.Text = (this.ListSlider.Value).ToString();
        ((N3DTEXTLib.IDual3DView)psviewer._n3dText.Get3DView()).Elevation = (float)this.ListSlider.Value;
        this.psviewer._n3dText.Update();
        AppState.IsPaintNeeded = false;

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44323) + this.ListSlider.Value.ToString());
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // OnElevationChanged()

    /// <summary>
    /// Transparency value changed event
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void OnTransparencyChanged(object sender, System.EventArgs e)
    {
      try
      {
        // Set the transparency in the 3D control.
        this.AdjustSliderOne.Text = (this.AdjustSliderOne.Value).ToString();
        ((N3DTEXTLib.IDualFillEffect)(psviewer._n3dText.FillEffect())).Transparency = this.AdjustSliderOne.Value;
        AppState.IsPaintNeeded = false;

        if (AppState.IsDebugMode)
        {
          AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(44390) + this.AdjustSliderOne.Value.ToString());
        }
      }
      catch (Exception ex)
      {
        AppState.Log.LogError(ex.ToString());
      }
    } // OnTransparencyChanged()
    
    /// <summary>
    /// Text tab button click event.
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void ActivateTextTab(object sender, System.EventArgs e)
    {
      // The tab name is taken from the string resources before ThreeDTextActive runs, so that
      // method sees the new name.
      this.tabname = StringResourceTable.ReadInternedString(23599);
      this.ThreeDTextActive();
    }  // ActivateTextTab()

    /// <summary>
    /// Alternate text tab button click event.
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void ActivateAlternateTextTab(object sender, System.EventArgs e)
    {
      this.tabname = StringResourceTable.ReadInternedString(39700);
      this.ThreeDTextActive();
    } // ActivateAlternateTextTab()

    /// <summary>
    ///  3D Text button click handler
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void ActivateThreeDText(object sender, System.EventArgs e)
    {  
      this.ThreeDTextActive();
    } // ActivateThreeDText()

    /// <summary>
    /// Checks the view item and activates the 3D text
    /// </summary>
    /// <param name="sender">Event generator</param>
    /// <param name="e">The events</param>
    private void CheckItemAndActivate(object sender, System.EventArgs e)
    {
      // The view tab is checked before the 3D text is activated.
      this.ViewRibbonTab.Checked = true;
      this.ThreeDTextActive();
    } // CheckItemAndActivate()

    /// <summary>
    /// Mouse enter event's handler
    /// </summary>
    /// <param name="sender">The generating of the event</param>
    /// <param name="e">The mouse events</param>
    private void SetItemTextFromTag(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        // Get the description from the tag and show it in the ZoomLabel.
        // This is shown on the bottom of the form.
        string curtag = string.Empty;
        string[] TagArray = new string[2];

        DevComponents.DotNetBar.BaseItem tmpitm = sender as DevComponents.DotNetBar.BaseItem;
        // The sender is cast with "as", so a sender that is not a BaseItem, or an item whose Tag
        // is null, throws here and is logged by the catch; the label is then left unchanged rather
        // than cleared.
        curtag = tmpitm.Tag.ToString();

        // An empty tag skips the split and sets the label to the empty string, which blanks the
        // hint area.
        if (curtag != "")
        {
          TagArray = curtag.Split('\r', '\n');

          if (TagArray.Length > 1)
          {
            // Splitting on both '\r' and '\n' turns a CRLF-separated tag "A\r\nB" into three
            // entries {"A", "", "B"}, so index 2 holds the second line and index 1 is the empty
            // piece between the two separators. The length check only requires more than one
            // entry, so a tag with a single '\r' or '\n' gives two entries and index 2 throws; the
            // catch below then logs it and the label keeps its previous text.
            curtag = TagArray[0] + StringResourceTable.ReadInternedString(1197) + TagArray[2];
          }
        }

        this.ZoomLabel.Text = curtag;      
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // SetItemTextFromTag()

    /// <summary>
    /// Mouse button leave event's handler
    /// </summary>
    /// <param name="sender">The generating of the event</param>
    /// <param name="e">The mouse events</param>
    private void ClearItemText(object sender, System.EventArgs e)
    {
      this.ZoomLabel.Text = "";
    } // ClearItemText()

    /// <summary>
    /// select toolslider effect event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyToolsliderEffect(object sender, System.EventArgs e)
    {
      try
      { 
        // Every effect handler follows the same order. It reacts only when its button becomes
        // checked, records that button as activeEffectItem, and continues only if ChangeEffects
        // agrees. It then resets the viewer state, builds and shows the tool control, and finally
        // loads the settings stored under the button's Tag string.
        if (this.ToolButtonNineteen.Checked)
        {
          this.activeEffectItem = this.ToolButtonNineteen;
          if (ChangeEffects())
          {     
            ResetViewerState();
            ToolsliderOnlyOne toolsliderOnlyOne = new ToolsliderOnlyOne();
            toolsliderOnlyOne.SetControls(ToolsliderOnlyOne.TypeConstants.Dry, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer, StringResourceTable.ReadInternedString(44447), 
               progressBarItem1, this.ToolBar);
            
            this.ShowToolControl(toolsliderOnlyOne);
            // The Tag is boxed to object and converted with ToString; a null Tag throws here after
            // the tool is already shown, and the catch logs the error.
            this.LoadSettingsFor(this.ToolButtonNineteen.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyToolsliderEffect()

    /// <summary>
    /// select swap colors effect event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplySwapColorsEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.ToolButtonTwenty.Checked)
        {
          this.activeEffectItem = this.ToolButtonTwenty;
          if (ChangeEffects())
          {
            ResetViewerState(); 
            SwapColors swapColors = new SwapColors();
            swapColors.SetControls(SwapColors.TypeConstant.HalfTone, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(swapColors);
            this.LoadSettingsFor(this.ToolButtonTwenty.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplySwapColorsEffect()

    /// <summary>
    /// select shear image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyShearEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonFive.Checked)
        { 
          this.activeEffectItem = this.SizeButtonFive;
          if (ChangeEffects())
          {
            ResetViewerState();
            ShearImage shearImage = new ShearImage();
            shearImage.SetControls(this.psviewer.rstrOriginalViewer.Image, 
                this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(shearImage);
            this.LoadSettingsFor(this.SizeButtonFive.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyShearEffect()

    /// <summary>
    /// select radial blur image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyRadialZoomBlurEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonSix.Checked)
        {
          this.activeEffectItem = this.SizeButtonSix;
          if (ChangeEffects())
          {
            ResetViewerState();
            // Radial blur and zoom blur share the ZoomBlurSecond field; each activation replaces
            // the instance with a new one made with its own TypeConst.
            this.ZoomBlurSecond = new ZoomBlur();
            this.ZoomBlurSecond.SetControls(ZoomBlur.TypeConst.Radialblur, this.psviewer.rstrOriginalViewer.Image, 
               this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer,
               progressBarItem1,  this.ToolBar);
            this.ShowToolControl(this.ZoomBlurSecond);
            this.LoadSettingsFor(this.SizeButtonSix.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyRadialZoomBlurEffect()

    /// <summary>
    /// select zoom blur image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyZoomBlurEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonNine.Checked)
        {
          this.activeEffectItem = this.SizeButtonNine;
          if (ChangeEffects())
          {
            ResetViewerState();
            this.ZoomBlurSecond = new ZoomBlur();
            this.ZoomBlurSecond.SetControls(ZoomBlur.TypeConst.Zoomblur, this.psviewer.rstrOriginalViewer.Image, 
              this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer,
             progressBarItem1, this.ToolBar);
            this.ShowToolControl(this.ZoomBlurSecond);
            this.LoadSettingsFor(this.SizeButtonNine.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyZoomBlurEffect()

    /// <summary>
    /// select colored pencil image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyColoredPencilEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonSeven.Checked)
        {
          this.activeEffectItem = this.SizeButtonSeven;
          if (ChangeEffects())
          {
            ResetViewerState();
            fragmentEffect fragmentsmoot = new fragmentEffect();
            fragmentsmoot.SetControls(fragmentEffect.TypeConst.ColoredPencil, this.psviewer.rstrOriginalViewer.Image,  
               this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer,
               progressBarItem1, this.ToolBar);

            this.ShowToolControl(fragmentsmoot);
            this.LoadSettingsFor(this.SizeButtonSeven.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyColoredPencilEffect()

    /// <summary>
    /// New Aurigma interface ver 5.03 v2
    /// select image flip event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyImageFlip(object sender, System.EventArgs e)
    { 
      try
      {
        if (this.SizeButtonEleven.Checked)
        {    
          this.activeEffectItem = this.SizeButtonEleven;
          // The flip uses AurigmaChangeEffects and AddImageViewers in place of ChangeEffects and
          // ResetViewerState. It does not call LoadSettingsFor.
          if (AurigmaChangeEffects())
          {
            AddImageViewers();

            // The flip tool is created once and reused on later activations, with SetControls
            // called each time to bind it to the current bitmap.
            if (ImageFlipEffect==null)
                ImageFlipEffect = new FlipImage();
            ImageFlipEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, 
                 this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, 
                 this.bitmapViewer);
            this.ShowToolControl(ImageFlipEffect);
          }
        }
      }
      catch (Exception ex)
      {
        // This handler logs through the main session instead of AppState.Logger.
        AppState.SessionHost.MainSession.LogError(ex.ToString());
      }
    } // ApplyImageFlip()

    /// <summary>
    /// select impressionist image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyImpressionistEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonThirteen.Checked)
        {
          this.activeEffectItem = this.SizeButtonThirteen;
          if (ChangeEffects())
          {
            ResetViewerState();
            Impressionist Transmizor = new Impressionist();
            Transmizor.SetControls(this.psviewer.rstrOriginalViewer.Image,
               this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(Transmizor);
            this.LoadSettingsFor(this.SizeButtonThirteen.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyImpressionistEffect()

    /// <summary>
    /// select glass image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyGlassEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonFourteen.Checked)
        {
          this.activeEffectItem = this.SizeButtonFourteen;
          if (ChangeEffects())
          {
            ResetViewerState();
            GlassEffects glassEffects = new GlassEffects();
            glassEffects.SetControls(this.psviewer.rstrOriginalViewer.Image, 
                 this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(glassEffects);
            this.LoadSettingsFor(this.SizeButtonFourteen.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyGlassEffect()

    /// <summary>
    /// select polar image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyPolarEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonEight.Checked)
        {
          this.activeEffectItem = this.SizeButtonEight;
          if (ChangeEffects())
          {
            ResetViewerState();
            Polarcommand polarcommand = new Polarcommand();
            polarcommand.SetControls(this.psviewer.rstrOriginalViewer.Image,
               this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(polarcommand);
            this.LoadSettingsFor(this.SizeButtonEight.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyPolarEffect()

    /// <summary>
    /// select pointillist image event
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ApplyPointillistEffect(object sender, System.EventArgs e)
    {
      try
      {
        if (this.SizeButtonFifteen.Checked)
        {
          this.activeEffectItem = this.SizeButtonFifteen;
          if (ChangeEffects())
          {
            ResetViewerState();
            Pointillistcmd Pointillistcmd = new Pointillistcmd();
            Pointillistcmd.SetControls(Pointillistcmd.typeConstants.Pointillist, this.psviewer.rstrOriginalViewer.Image,
                 this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
            this.ShowToolControl(Pointillistcmd);
            this.LoadSettingsFor(this.SizeButtonFifteen.Tag.ToString());
          }
        }
      }
      catch (Exception ex)
      {
        AppState.Logger.LogError(ex.ToString());
      }
    } // ApplyPointillistEffect()

    /// <summary>
    /// Button item mouse enter event handler 
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ShowDefaultItemText(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        // Mouse enter shows one fixed resource string and mouse leave shows another, instead of
        // clearing the label the way ClearItemText does.
        this.ZoomLabel.Text = StringResourceTable.ReadInternedString(44470);     
      }
      catch (Exception ex)
      {
        AppState.SessionHost.MainSession.LogError(ex.ToString());
      }
    } // ShowDefaultItemText()

    /// <summary>
    /// Button item mouse leave event handler 
    /// </summary>
    /// <param name="sender">The events</param>
    /// <param name="e">The values</param>
    private void ShowAlternateItemText(object sender, System.EventArgs e)
    {
      try
      {
        this.ZoomLabel.Text = StringResourceTable.ReadInternedString(44509);        
      }
      catch (Exception ex)
      {
        AppState.SessionHost.MainSession.LogError(ex.ToString());
      }
    } // ShowAlternateItemText()
  }// class
} // namespace
