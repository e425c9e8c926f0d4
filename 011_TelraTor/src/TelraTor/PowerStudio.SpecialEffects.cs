/*
 * Handles the PowerStudio ribbon's effect buttons, which open image effect tools, plus mouse
 * handlers that change the zoom label's caption. Most effect handlers take the same path. They
 * check that their ribbon item is checked and record it in activeEffectItem. If ChangeEffects
 * returns true, they reset the viewer state and build the effect's tool. They wire it to the
 * original image and the viewer controls through SetControls, show it with ShowToolControl, then
 * load stored settings keyed by the item's Tag string. Some tool classes serve two effects, chosen
 * by a type constant. Handler exceptions are logged and swallowed, while DoProcessException shows
 * errors to the user and reports them.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Mouse handler that puts a fixed caption from the string resource table on the zoom
        /// label; the four handlers below work the same way and differ only in the numeric resource
        /// id.
        /// </summary>
        private void UpdateCaptionFirst(object sender, MouseEventArgs e)
        {
            // Any failure, such as a failed resource lookup or a missing label, is logged to the
            // main session log so the exception does not escape into the mouse event.
            try
            {
                ((BaseItem)this.ZoomLabel).Text = StringResourceTable.ReadInternedString(44514);
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Same steps as UpdateCaptionFirst, using a different resource id for the caption.
        /// </summary>
        private void UpdateCaptionSecond(object sender, MouseEventArgs e)
        {
            try
            {
                ((BaseItem)this.ZoomLabel).Text = StringResourceTable.ReadInternedString(44555);
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Same steps as UpdateCaptionFirst, using a different resource id for the caption.
        /// </summary>
        private void UpdateCaptionThird(object sender, MouseEventArgs e)
        {
            try
            {
                ((BaseItem)this.ZoomLabel).Text = StringResourceTable.ReadInternedString(44592);
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Same steps as UpdateCaptionFirst, using a different resource id for the caption.
        /// </summary>
        private void UpdateCaptionFourth(object sender, MouseEventArgs e)
        {
            try
            {
                ((BaseItem)this.ZoomLabel).Text = StringResourceTable.ReadInternedString(44615);
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Same steps as UpdateCaptionFirst, using a different resource id for the caption.
        /// </summary>
        private void UpdateCaptionFifth(object sender, MouseEventArgs e)
        {
            try
            {
                ((BaseItem)this.ZoomLabel).Text = StringResourceTable.ReadInternedString(44644);
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the Bend tool for SizeButtonTen; the later Apply handlers repeat this sequence
        /// with their own button and tool class.
        /// </summary>
        private void ApplyBendEffect(object sender, EventArgs e)
        {
            try
            {
                // The handler does nothing when the item is unchecked, so an event raised by
                // unchecking the button causes no work.
                if (this.SizeButtonTen.Checked)
                {
                    // The item is recorded before ChangeEffects runs, and it stays recorded even
                    // if ChangeEffects returns false.
                    this.activeEffectItem = this.SizeButtonTen;
                    // The tool is built only when ChangeEffects returns true; if it returns false,
                    // nothing else in this handler runs.
                    if (this.ChangeEffects())
                    {
                        // The viewer state is reset before the new tool is created and attached to
                        // the viewers.
                        this.ResetViewerState();
                        // The instance is kept in the BendFirst field, so the form still holds a
                        // reference to it after the handler returns.
                        this.BendFirst = new Bend();
                        // The Bend constant picks this mode of the Bend class. The arguments are
                        // the image from the original raster viewer, that viewer, rasterViewer,
                        // the original bitmap viewer and bitmapViewer.
                        this.BendFirst.SetControls(Bend.typeConstants.Bend, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.BendFirst);
                        // Settings are loaded after the tool is shown, keyed by the button's Tag.
                        // A null Tag makes ToString throw, and the catch below logs it.
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTen).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are written to AppState.Logger and not rethrown, so a failing effect
                // leaves the form running.
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Uses the same Bend class as the bend effect, switched to Punch mode.
        /// </summary>
        private void ApplyPunchEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonSixteen.Checked)
                {
                    this.activeEffectItem = this.SizeButtonSixteen;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        // Stored in BendSecond rather than BendFirst, so a bend tool created
                        // earlier is not overwritten by this one.
                        this.BendSecond = new Bend();
                        this.BendSecond.SetControls(Bend.typeConstants.Punch, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.BendSecond);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonSixteen).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens DiceEffect in Dice mode for SizeButtonSeventeen.
        /// </summary>
        private void ApplyDiceEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonSeventeen.Checked)
                {
                    this.activeEffectItem = this.SizeButtonSeventeen;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        // The tool is held only in a local variable, so after ShowToolControl this
                        // handler keeps no field reference to it.
                        DiceEffect globeTool = new DiceEffect();
                        globeTool.SetControls(DiceEffect.typeConstants.Dice, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(globeTool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonSeventeen).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Uses the same DiceEffect class as the dice handler; only the type constant, Puzzle,
        /// differs.
        /// </summary>
        private void ApplyPuzzleEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonEighteen.Checked)
                {
                    this.activeEffectItem = this.SizeButtonEighteen;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        DiceEffect globeTool = new DiceEffect();
                        // The Puzzle constant selects the other mode of DiceEffect.
                        globeTool.SetControls(DiceEffect.typeConstants.Puzzle, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(globeTool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonEighteen).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the Plasma tool for SizeButtonNineteen.
        /// </summary>
        private void ApplyPlasmaEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonNineteen.Checked)
                {
                    this.activeEffectItem = this.SizeButtonNineteen;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        Plasma tool = new Plasma();
                        // This SetControls overload takes no type constant, because Plasma is
                        // built here in a single mode.
                        tool.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(tool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonNineteen).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the lens flare tool and keeps it in the LensFlareEffect field.
        /// </summary>
        private void ApplyLensFlareEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwenty.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwenty;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.LensFlareEffect = new LensFlare();
                        this.LensFlareEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.LensFlareEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwenty).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the AddNoisecs tool in EdgeDetector mode for SizeButtonTwentyOne and keeps it in
        /// NoiseEffect.
        /// </summary>
        private void ApplyEdgeDetectorEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyOne.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyOne;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.NoiseEffect = new AddNoisecs();
                        // The EdgeDetector constant decides which of AddNoisecs's modes the tool
                        // runs in.
                        this.NoiseEffect.SetControls(AddNoisecs.TypeConst.EdgeDetector, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.NoiseEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyOne).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens ZoomBlur in ZoomWave mode for SizeButtonTwentyTwo.
        /// </summary>
        private void ApplyZoomWaveEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyTwo.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyTwo;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        // ZoomBlurSecond is also assigned by ApplyRadialWaveEffect, so the field
                        // refers to whichever of the two handlers ran last.
                        this.ZoomBlurSecond = new ZoomBlur();
                        // ZoomBlur's SetControls also takes progressBarItem1 and ToolBar, in
                        // addition to the image and viewer arguments the other tools receive.
                        this.ZoomBlurSecond.SetControls(ZoomBlur.TypeConst.ZoomWave, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl(this.ZoomBlurSecond);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyTwo).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the vignette tool and keeps it in the VignetteEffect field.
        /// </summary>
        private void ApplyVignetteEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyThree.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyThree;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.VignetteEffect = new Vignnet();
                        this.VignetteEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.VignetteEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyThree).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens CloudsEffect for SizeButtonTwentyFour, held only in a local variable.
        /// </summary>
        private void ApplyCloudsEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyFour.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyFour;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        CloudsEffect tool = new CloudsEffect();
                        tool.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(tool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyFour).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the ZigZag tool and keeps it in the ZigZagEffect field.
        /// </summary>
        private void ApplyZigZagEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyFive.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyFive;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.ZigZagEffect = new ZigZag();
                        this.ZigZagEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.ZigZagEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyFive).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens PixelateEffect for SizeButtonTwentySix and keeps it in PixelateFilter.
        /// </summary>
        private void ApplyPixelateEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentySix.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentySix;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.PixelateFilter = new PixelateEffect();
                        this.PixelateFilter.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.PixelateFilter);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentySix).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Public error path: it shows the exception message to the user, then reports it along
        /// with the caller's function and module names.
        /// </summary>
        public void DoProcessException(Exception ex, string sFunctionName, string sMainModuleName)
        {
            // The message box comes first, so the user sees the error before the report is sent.
            Messager.ShowError((IWin32Window)this, ex.Message);
            // The reporter is created on the first call and reused for every later call.
            if (this.errorReporter == null)
            {
                this.errorReporter = new ErrorReporter();
            }
            // Only the message text is reported, with no stack trace or exception type. A null ex
            // would throw at ex.Message before anything is shown.
            this.errorReporter.Report(ex.Message, sFunctionName, sMainModuleName);
        }

        /// <summary>
        /// Opens RingEffect for SizeButtonTwentySeven and keeps it in RingPattern.
        /// </summary>
        private void ApplyRingEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentySeven.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentySeven;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.RingPattern = new RingEffect();
                        this.RingPattern.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.RingPattern);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentySeven).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                // This handler logs to the main session log instead of AppState.Logger.
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens DiffuseGlow for SizeButtonTwentyEight, held only in a local variable.
        /// </summary>
        private void ApplyDiffuseGlowEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyEight.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyEight;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        DiffuseGlow tool = new DiffuseGlow();
                        tool.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(tool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyEight).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens MotionBlur for SizeButtonTwentyNine, held only in a local variable.
        /// </summary>
        private void ApplyMotionBlurEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonTwentyNine.Checked)
                {
                    this.activeEffectItem = this.SizeButtonTwentyNine;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        MotionBlur tool = new MotionBlur();
                        tool.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(tool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonTwentyNine).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the Plane tool and keeps it in the PlaneEffect field.
        /// </summary>
        private void ApplyPlaneEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonThirty.Checked)
                {
                    this.activeEffectItem = this.SizeButtonThirty;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.PlaneEffect = new Plane();
                        this.PlaneEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.PlaneEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonThirty).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens RomanMosaic for SizeButtonThirtyOne.
        /// </summary>
        private void ApplyRomanMosaicEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonThirtyOne.Checked)
                {
                    if (this.ChangeEffects())
                    {
                        // In this handler, activeEffectItem is assigned inside the branch, after
                        // ChangeEffects has returned true. When ChangeEffects returns false, this
                        // handler leaves activeEffectItem unchanged.
                        this.activeEffectItem = this.SizeButtonThirtyOne;
                        this.ResetViewerState();
                        RomanMosaic tool = new RomanMosaic();
                        tool.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(tool);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonThirtyOne).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens FourSliderOnly for SizeButtonThirtyTwo and keeps it in FourSliderEffect.
        /// </summary>
        private void ApplyFourSliderEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonThirtyTwo.Checked)
                {
                    this.activeEffectItem = this.SizeButtonThirtyTwo;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.FourSliderEffect = new FourSliderOnly();
                        this.FourSliderEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.FourSliderEffect);
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonThirtyTwo).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens ThreeSlidersTools in Ripple mode. This handler has no Checked test, so it goes
        /// ahead each time the event fires, and it loads no stored settings.
        /// </summary>
        private void ApplyRippleEffect(object sender, EventArgs e)
        {
            try
            {
                this.activeEffectItem = this.SizeButtonThirtyThree;
                if (this.ChangeEffects())
                {
                    this.ResetViewerState();
                    ThreeSlidersTools tool = new ThreeSlidersTools();
                    // The Ripple constant decides which mode of ThreeSlidersTools the tool runs
                    // in.
                    tool.SetControls(ThreeSlidersTools.TypeConstants.Ripple, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                    this.ShowToolControl(tool);
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens ZoomBlur in Radialwave mode for SizeButtonThirtyFour and stores it in the same
        /// ZoomBlurSecond field as the zoom wave handler. No stored settings are loaded after the
        /// tool is shown.
        /// </summary>
        private void ApplyRadialWaveEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonThirtyFour.Checked)
                {
                    this.activeEffectItem = this.SizeButtonThirtyFour;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.ZoomBlurSecond = new ZoomBlur();
                        this.ZoomBlurSecond.SetControls(ZoomBlur.TypeConst.Radialwave, this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.progressBarItem1, this.ToolBar);
                        this.ShowToolControl(this.ZoomBlurSecond);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors here go to the main session log rather than AppState.Logger.
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens BriskTexturee for SizeButtonThirtyFive and keeps it in BriskTextureEffect.
        /// </summary>
        private void ApplyBriskTextureEffect(object sender, EventArgs e)
        {
            try
            {
                if (this.SizeButtonThirtyFive.Checked)
                {
                    this.activeEffectItem = this.SizeButtonThirtyFive;
                    if (this.ChangeEffects())
                    {
                        this.ResetViewerState();
                        this.BriskTextureEffect = new BriskTexturee();
                        this.BriskTextureEffect.SetControls(this.psviewer.rstrOriginalViewer.Image, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.psviewer.bmpViewerOriginal, this.bitmapViewer);
                        this.ShowToolControl(this.BriskTextureEffect);
                        // As in most handlers, the stored settings for this button's Tag are
                        // applied once the tool is visible.
                        this.LoadSettingsFor(((BaseItem)this.SizeButtonThirtyFive).Tag.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                AppState.Logger.LogError(exception.ToString());
            }
        }
    }
}
