/*
 * Edits the fill of an AxN3dText control: a gradient or preset gradient for the text, or a pattern
 * fill for the text or for its background, depending on the mode passed to GetCntrls. Each input's
 * handler copies the user's choice into a private field (Variant, DefaultPatt, Design, Shadow,
 * GradColor1, GradColor2). Once a text control has been supplied, the handler pushes the fields to
 * it through LoadTextureAndBackground or LoadTextureGradientColor. GetCntrls must run before
 * AddItemsCombo and before Load, because the list contents, the visible inputs and the way indices
 * are read all depend on tType. Gradient writes are held back until the first cbBorderWeight
 * change sets _3dControlLoad, while pattern writes are not. Every method except the constructor
 * catches its exceptions and logs them to Support.AppState.Log, and most also record the current
 * inputs through LogMethod.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using N3DTEXTLib;
using AxN3DTEXTLib;

namespace TelraTor
{
    //==================================================================================
    public sealed partial class _3dTetureEffectsGradientColor : System.Windows.Forms.UserControl
    {
        #region "Constructor, destructor"
        /// <summary>
        /// Selects which fill the panel edits. It is stored in tType by GetCntrls and decides which
        /// items AddItemsCombo builds, which inputs Load shows, how cbBorderWeight indices are
        /// read, and which fill LoadTextureAndBackground writes.
        /// </summary>
        public enum _3dTypeConstants
        {
            /// <summary>
            /// Value 0 is also the default of tType, so until GetCntrls runs the control behaves as
            /// in gradient mode.
            /// </summary>
            _3dTextureGradclr = 0,
            _3dTextureFillPattern = 1,
            /// <summary>
            /// The two pattern modes share the same list and index mapping; they differ only in
            /// target: the text's FillEffect or Background().FillEffect.
            /// </summary>
            _3dBackgroundFillPattern = 2,
        }

        private Panel panel1;
        /// <summary>
        /// Null until GetCntrls; every handler checks it before pushing a fill, so choices made
        /// earlier only update the fields below.
        /// </summary>
        private AxN3dText t3d;
        /// <summary>
        /// Gradient variant chosen by cbBorderWeight in gradient mode; written to the text by
        /// LoadTextureAndBackground.
        /// </summary>
        private FEGradientVariant Variant;
        /// <summary>
        /// Pattern chosen by cbBorderWeight indices 0 to 47 in the pattern modes; AddItemsCombo
        /// makes no selection there, so it keeps the enum's default value until the user picks an
        /// entry.
        /// </summary>
        private FEPatternType DefaultPatt;
        /// <summary>
        /// Copy of the slider value, which the designer bounds to 1 to 14; converted to Int16 for
        /// SetPredefinedAdvancedGradient.
        /// </summary>
        private int Shadow;
        /// <summary>
        /// Preset scheme chosen by cbBorderType indices 0 to 23; only LoadTextureGradientColor
        /// applies it.
        /// </summary>
        private PAGradientScheme Design;
        /// <summary>
        /// Set from cbBorderTo; the first gradient colour, or the pattern background colour.
        /// </summary>
        private Color GradColor1;
        /// <summary>
        /// Set from cbBorderFrom; the second gradient colour, or the pattern foreground colour.
        /// </summary>
        private Color GradColor2;
        /// <summary>
        /// Set true by GetCntrls and false at the end of the cbBorderWeight handler; it gates only
        /// the debug logging in the two Load methods, so debug entries come from the first weight
        /// change after each GetCntrls call.
        /// </summary>
        private bool _Control3dLoaded;
        /// <summary>
        /// Starts false and is set true by the first cbBorderWeight change, never reset. Until then
        /// both gradient writes are skipped, so slider, preset and colour changes in gradient mode
        /// never reach the text control; pattern writes ignore it.
        /// </summary>
        private bool _3dControlLoad;
        private _3dTypeConstants tType;

        //==================================================================================
        public _3dTetureEffectsGradientColor()
        {
            //-----------
            // The form.
            //-----------
            InitializeComponent();
        }
        #endregion
    
        #region "moderate user control"
        //==================================================================================
        private void _3dTetureEffectsGradientColor_Load(object sender, EventArgs e)
        {
        // The Items.Count check lets a later Load skip refilling cbBorderType, so its entries are
        // never added twice.
        try{
            //-----------
            // Load.
            //-----------
            cbBorderTo.SelectedColor = Color.Gold;
            // GradColor1 and GradColor2 are filled only in the SelectedColorChanged handlers, not
            // by these assignments themselves.
            cbBorderFrom.SelectedColor = Color.Red;
    
            //-----------
            // If.
            //-----------
            if( cbBorderType.Items.Count == 0 )
            {
                //-----------
                // preset.
                //-----------
                int index1 = cbBorderType.Items.Add("Preset");
                // The list holds 24 entries, indices 0 to 23, and
                // cbBorderType_SelectedValueChanged maps each index to a scheme by position only,
                // so inserting or reordering an entry shifts every scheme after it. Selecting
                // index 2 afterwards runs that handler and sets Design to pathPreset_Twilight.
                int index2 = cbBorderType.Items.Add("Preset 1 - Gold");
                int index3 = cbBorderType.Items.Add("Preset 2 - Yellow Light");
                int index4 = cbBorderType.Items.Add("Preset 3 - Pink Light");
                int index5 = cbBorderType.Items.Add("Preset 4 - Green Dark");
                int index6 = cbBorderType.Items.Add("Preset 5 - Gold");
                int index7 = cbBorderType.Items.Add("Preset 6 - Blue Violet");
                int index8 = cbBorderType.Items.Add("Preset 7 - Violet");
                int index19 = cbBorderType.Items.Add("Preset 8 - Blue Light");
                //-----------
                // Gradient.
                //-----------
                int index10 = cbBorderType.Items.Add("Dark 1");
                int index11 = cbBorderType.Items.Add("Dark 2");
                int index12 = cbBorderType.Items.Add("Dark 3");
                int index13 = cbBorderType.Items.Add("Dark 4");
                int index14 = cbBorderType.Items.Add("Dark 5");
                int index15 = cbBorderType.Items.Add("Dark 6");
                int index16 = cbBorderType.Items.Add("Dark 7");
                int index17 = cbBorderType.Items.Add("Dark 8");
                int index18 = cbBorderType.Items.Add("Dark 9");
                // By position the entries run Preset at 0, Preset 1 to 8 at 1 to 8, Dark 1 to 9 at
                // 9 to 17 and Light 1 to 6 at 18 to 23, whatever the local variable names say.
                int index9 = cbBorderType.Items.Add("Light 1");
                int index20 = cbBorderType.Items.Add("Light 2");
                int index21 = cbBorderType.Items.Add("Light 3");
                int index22 = cbBorderType.Items.Add("Light 4");
                int index23 = cbBorderType.Items.Add("Light 5");
                int index24 = cbBorderType.Items.Add("Light 6");
                //-----------
                // Selected index.
                //-----------
                cbBorderType.SelectedIndex = 2;
            }
    
            //-----------
            // if.
            //-----------
            if ( tType == _3dTypeConstants._3dTextureGradclr ){
                //-----------
                // Set the visible of the objects.
                //-----------
                sldrBackShadow.Visible = true;
                // Gradient mode shows the slider and preset list because Shadow and Design feed
                // only the gradient preset written by LoadTextureGradientColor.
                _3dLabel1.Visible = true;
                _3dLabel2.Visible = true;
                cbBorderType.Visible = true;
            }else if ( tType == _3dTypeConstants._3dTextureFillPattern || tType == _3dTypeConstants._3dBackgroundFillPattern ){
                //-----------
                // Set the visible of the objects.
                //-----------
                sldrBackShadow.Visible = false;
                // Pattern modes hide them, as the pattern writes in LoadTextureAndBackground use
                // neither Shadow nor Design.
                _3dLabel1.Visible = false;
                _3dLabel2.Visible = false;
                cbBorderType.Visible = false;
            }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "_3dTetureEffectsGradientColor_Load");
        }
        }//_3dTetureEffectsGradientColor_Load
        //==================================================================================
        public void AddItemsCombo()
        {
        // Rebuilds cbBorderWeight for the current tType, so it must follow GetCntrls; called
        // earlier it builds the gradient list, since tType defaults to gradient mode. It may be
        // called again after a mode change because the old list is emptied first.
        try{
            //-----------
            // If.
            //-----------
            if( cbBorderWeight.Items.Count > 0 ){
                //-----------
                // Remove all items.
                //-----------
                while( cbBorderWeight.Items.Count > 0 )
                {
                    // Removing index 0 until the count reaches zero empties the list one item at a
                    // time; an already empty list skips the loop.
                    cbBorderWeight.Items.RemoveAt(0);
                }
            }
    
            // Four entries give indices 0 to 3. The handler maps indices 1 to 3 to variants 1 to 3
            // and index 0 to variant 4.
            if ( tType == _3dTypeConstants._3dTextureGradclr ){
                cbBorderWeight.Items.Add("Linear Ken");
                cbBorderWeight.Items.Add("Gradient Accent1-4");
                int index4 = cbBorderWeight.Items.Add("Gradient Accent1-5");
                int index6 = cbBorderWeight.Items.Add("Gradient Accent1-6");
                // Moving from no selection to index 3 raises SelectedIndexChanged, whose handler
                // sets Variant to msoGradientVariant3, sets _3dControlLoad and, if t3d is set,
                // writes the gradient fill.
                cbBorderWeight.SelectedIndex = 3;
                // This label's text is also the key LogMethod uses when it records this combo's
                // selection.
                _3dLabel3.Text = "Preset:";
            }else if ( tType == _3dTypeConstants._3dTextureFillPattern || tType == _3dTypeConstants._3dBackgroundFillPattern ){
                // The pattern list holds 48 entries, indices 0 to 47, matching the 48 branches in
                // cbBorderWeight_SelectedIndexChanged. The handler reads only the index, never an
                // entry's text, and no selection is made here.
                int index3 = cbBorderWeight.Items.Add("");
    
                int index4 = cbBorderWeight.Items.Add("");
                cbBorderWeight.Items.Add("");
                cbBorderWeight.Items.Add("");
                int index7 = cbBorderWeight.Items.Add("");
                int index8 = cbBorderWeight.Items.Add("");
                int index9 = cbBorderWeight.Items.Add("");
                int index10 = cbBorderWeight.Items.Add("");
                int index11 = cbBorderWeight.Items.Add("");
                int index12 = cbBorderWeight.Items.Add("");
                int index13 = cbBorderWeight.Items.Add("");
                int index14 = cbBorderWeight.Items.Add("");
                // As a counting example, the entry added as 20% sits at index 12, and the handler
                // turns index 12 into msoPatternDashedVertical.
                cbBorderWeight.Items.Add("20%");
                cbBorderWeight.Items.Add("30%");
                cbBorderWeight.Items.Add("40%");
                int index19 = cbBorderWeight.Items.Add("50%");
                int index20 = cbBorderWeight.Items.Add("60%");
                int index21 = cbBorderWeight.Items.Add("70%");
                int index22 = cbBorderWeight.Items.Add("80%");
                int index23 = cbBorderWeight.Items.Add("90%");
                int index24 = cbBorderWeight.Items.Add("5%");
                int index25 = cbBorderWeight.Items.Add("10%");
                int index26 = cbBorderWeight.Items.Add("75%");
                int index27 = cbBorderWeight.Items.Add("");
                int index28 = cbBorderWeight.Items.Add("85%");
                int index29 = cbBorderWeight.Items.Add("");
                int index30 = cbBorderWeight.Items.Add("15%");
                int index31 = cbBorderWeight.Items.Add("");
                int index32 = cbBorderWeight.Items.Add("25%");
                int index33 = cbBorderWeight.Items.Add("");
                int index34 = cbBorderWeight.Items.Add("");
                int index35 = cbBorderWeight.Items.Add("35%");
                int index36 = cbBorderWeight.Items.Add("");
                int index37 = cbBorderWeight.Items.Add("");
                int index38 = cbBorderWeight.Items.Add("45%");
                cbBorderWeight.Items.Add("55%");
                cbBorderWeight.Items.Add("");
                int index39 = cbBorderWeight.Items.Add("65%");
                cbBorderWeight.Items.Add("");
                int index40 = cbBorderWeight.Items.Add("Horizontal");
                int index41 = cbBorderWeight.Items.Add("");
                int index42 = cbBorderWeight.Items.Add("Narrow");
                int index43 = cbBorderWeight.Items.Add("");
                cbBorderWeight.Items.Add("");
                cbBorderWeight.Items.Add("Trellis");
                int index45 = cbBorderWeight.Items.Add("Vertical");
                int index46 = cbBorderWeight.Items.Add("Wide");
                // Zigzag is index 47, the highest index the handler maps; an entry added after it
                // would produce an index that leaves DefaultPatt unchanged.
                int index47 = cbBorderWeight.Items.Add("Zigzag");
                _3dLabel3.Text = "Type:";
            }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "AddItemsCombo");
        }
        }//AddItemsCombo
        //==================================================================================
        public void GetCntrls(Panel pNew,AxN3dText textNew,_3dTypeConstants type3d)
        {
        try{
            // Stores the target, its panel and the mode. Call this before AddItemsCombo and before
            // the control loads so both see the right tType.
            panel1 = pNew;
            t3d = textNew; 
            tType = type3d;
            // Turns debug logging on for the next cbBorderWeight change, which clears the flag
            // again.
            _Control3dLoaded = true;
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "GetCntrls");
        }
        }//GetCntrls
        //==================================================================================
        private void LogMethod(LogicNP.CryptoLogger.Session logger, string sMethodName)
        {
        // Writes one method scope holding every input's current state, keyed by the label texts:
        // the slider under label1, the preset under label2, the weight combo under label3 (Preset:
        // or Type:), and the two colours under label4 and label5.
        try{
            //-----------
            // Using.
            //-----------
            using (logger.EnterMethod(@"--Class - _3dTetureEffectsGradientColor - Method - " + sMethodName))
            {
                //-----------
                // Log parameters.
                //-----------
                logger.LogInt(_3dLabel1.Text, sldrBackShadow.Value);
                // With no selection SelectedItem is null and ToString throws
                // NullReferenceException. The catch below logs it to the main log and the
                // separator is skipped; this happens for cbBorderWeight in pattern mode before a
                // pick, and for cbBorderType before Load fills it.
                logger.LogString(_3dLabel2.Text, cbBorderType.SelectedItem.ToString());
                logger.LogString(_3dLabel3.Text, cbBorderWeight.SelectedItem.ToString());
                logger.LogString(_3dLabel4.Text, cbBorderTo.SelectedColor.ToString());
                logger.LogString(_3dLabel5.Text, cbBorderFrom.SelectedColor.ToString());
            }
            // Written after the using block has closed the method scope, so it separates one
            // logged state from the next.
            logger.LogSeparator();
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
        }
         }//LogMethod

         //==================================================================================
         private void LoadTextureGradientColor()
         {
         // Applies the preset scheme Design with Shadow as its Int16 argument, for example slider
         // 5 gives 5. It does nothing until _3dControlLoad is set, and it is the only method that
         // uses Design or Shadow.
         try{
             //-----------
             // if.
             //-----------
             if ( _3dControlLoad ){
                 //-----------
                 // TextPath fill.
                 //-----------
                 t3d.FillEffect().SetPredefinedAdvancedGradient(Design,
                     System.Convert.ToInt16(Shadow));
                 //-----------
                 // if.
                 //-----------
                 if( Support.AppState.IsDebugMode && _Control3dLoaded )
                 {
                     // Runs only while _Control3dLoaded is true; since the weight handler clears
                     // it, after the first weight change this needs a fresh GetCntrls call.
                     LogMethod(Support.AppState.DebugLog,"ed3DText_LostFocus()");
                 }
             }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "LoadTextureGradientColor");
        }
         }//LoadTextureGradientColor
         //==================================================================================
         private void LoadTextureAndBackground()
         {
         // Writes the fill picked by tType from Variant, DefaultPatt and the two colours. The
         // gradient branch waits for _3dControlLoad, but the pattern branches write at once, so a
         // colour change before any pattern pick applies DefaultPatt's default value.
         try{
             //-----------
             // if.
             //-----------
             if ( tType == _3dTypeConstants._3dTextureGradclr ){
                  //-----------
                  // if.
                  //-----------
                  if (_3dControlLoad ){
                    // The whole gradient is set on each call (type, horizontal style, variant and
                    // both colours), so any handler can call this after changing one field.
                    t3d.FillEffect().Type = FEType.msoFillGradient;
                    t3d.FillEffect().GradientStyle = FEGradientStyle.msoGradientHorizontal;
                    t3d.FillEffect().GradientVariant = Variant;
                    // ToOle packs a colour as 0x00BBGGRR: Gold (255, 215, 0) gives 0xD7FF, which
                    // is 55295, and Red gives 255. A system colour gives a negative value, for
                    // which Convert.ToUInt32 throws OverflowException, caught and logged below
                    // with the fill only partly set.
                    t3d.FillEffect().GradientColor1 = Convert.ToUInt32(ColorTranslator.ToOle(GradColor1));
                    t3d.FillEffect().GradientColor2 = Convert.ToUInt32(ColorTranslator.ToOle(GradColor2));
                    //-----------
                    // If.
                    //-----------
                    if( Support.AppState.IsDebugMode && _Control3dLoaded )
                    {
                    LogMethod(Support.AppState.DebugLog,"ed3DText_LeaveFocus()");
                    }
                }
             }else if ( tType == _3dTypeConstants._3dTextureFillPattern ){
                //-----------
                // if.
                //-----------
                t3d.FillEffect().Type = FEType.msoFillPatterned;
                // In pattern mode GradColor1 from cbBorderTo becomes the background and GradColor2
                // from cbBorderFrom the foreground.
                t3d.FillEffect().PatternBackgroundColor = Convert.ToUInt32(ColorTranslator.ToOle(GradColor1));
                t3d.FillEffect().PatternForegroundColor = Convert.ToUInt32(ColorTranslator.ToOle(GradColor2));
                t3d.FillEffect().PatternType = DefaultPatt;
             }else if ( tType == _3dTypeConstants._3dBackgroundFillPattern ){
                //-----------
                // if.
                //-----------
                t3d.Background().FillEffect().Type = FEType.msoFillPatterned;
                // Same settings as the text pattern branch, applied to the Background() fill
                // instead of the text's own.
                t3d.Background().FillEffect().PatternBackgroundColor = Convert.ToUInt32(ColorTranslator.ToOle(GradColor1));
                t3d.Background().FillEffect().PatternForegroundColor = Convert.ToUInt32(ColorTranslator.ToOle(GradColor2));
                t3d.Background().FillEffect().PatternType = DefaultPatt;
             }
             // Cleared after whichever branch ran, including the gradient branch that writes
             // nothing before _3dControlLoad; skipped only when a write throws.
             Support.AppState.IsPaintNeeded = false;
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "LoadTextureAndBackground");
        }
         }//LoadTextureAndBackground
         //==================================================================================
         private void cbBorderWeight_SelectedIndexChanged(object sender, EventArgs e)
         {
         // Setting this first lets the LoadTextureAndBackground call below write the gradient;
         // this event is the only place that unlocks gradient writes.
         try{
             //-----------
             // if.
             //-----------
             _3dControlLoad = true;
             //-----------
             // if.
             //-----------
             if ( tType == _3dTypeConstants._3dTextureGradclr ){
                 // In gradient mode the list built by AddItemsCombo holds indices 0 to 3, one
                 // for each variant; index 0 takes the fourth.
                 if (cbBorderWeight.SelectedIndex == 1)
                 {
                     Variant = FEGradientVariant.msoGradientVariant1;
                 }
                 else if (cbBorderWeight.SelectedIndex == 2)
                 {
                     Variant = FEGradientVariant.msoGradientVariant2;
                 }
                 else if (cbBorderWeight.SelectedIndex == 3)
                 {
                     Variant = FEGradientVariant.msoGradientVariant3;
                 }
                 else if (cbBorderWeight.SelectedIndex == 0)
                 {
                     Variant = FEGradientVariant.msoGradientVariant4;
                 }
             }else if ( tType == _3dTypeConstants._3dTextureFillPattern || tType == _3dTypeConstants._3dBackgroundFillPattern ){
                 
                 // Pattern modes map indices 0 to 47 one to one. Any other index, such as -1 with
                 // no selection, matches no branch and leaves DefaultPatt as it was.
                 if (cbBorderWeight.SelectedIndex == 0)
                 {
                     DefaultPatt = FEPatternType.msoPattern70Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 1)
                 {
                     DefaultPatt = FEPatternType.msoPatternWideUpwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 2)
                 {
                     DefaultPatt = FEPatternType.msoPattern75Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 3)
                 {
                     DefaultPatt = FEPatternType.msoPatternWideDownwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 4)
                 {
                     DefaultPatt = FEPatternType.msoPatternLightVertical;
                 }
                 else if (cbBorderWeight.SelectedIndex == 5)
                 {
                     DefaultPatt = FEPatternType.msoPatternNarrowVertical;
                 }
                 else if (cbBorderWeight.SelectedIndex == 6)
                 {
                     DefaultPatt = FEPatternType.msoPatternLightHorizontal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 7)
                 {
                     DefaultPatt = FEPatternType.msoPatternNarrowHorizontal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 8)
                 {
                     DefaultPatt = FEPatternType.msoPatternDashedHorizontal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 9)
                 {
                     DefaultPatt = FEPatternType.msoPatternZigZag;
                 }
                 else if (cbBorderWeight.SelectedIndex == 10)
                 {
                     DefaultPatt = FEPatternType.msoPatternDiagonalBrick;
                 }
                 else if (cbBorderWeight.SelectedIndex == 11)
                 {
                     DefaultPatt = FEPatternType.msoPatternWave;
                 }
                 else if (cbBorderWeight.SelectedIndex == 12)
                 {
                     DefaultPatt = FEPatternType.msoPatternDashedVertical;
                 }
                 else if (cbBorderWeight.SelectedIndex == 13)
                 {
                     DefaultPatt = FEPatternType.msoPatternShingle;
                 }
                 else if (cbBorderWeight.SelectedIndex == 14)
                 {
                     DefaultPatt = FEPatternType.msoPatternDarkHorizontal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 15)
                 {
                     DefaultPatt = FEPatternType.msoPatternDottedGrid;
                 }
                 else if (cbBorderWeight.SelectedIndex == 16)
                 {
                     DefaultPatt = FEPatternType.msoPattern50Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 17)
                 {
                     DefaultPatt = FEPatternType.msoPatternLightUpwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 18)
                 {
                     DefaultPatt = FEPatternType.msoPattern60Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 19)
                 {
                     DefaultPatt = FEPatternType.msoPatternLightDownwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 20)
                 {
                     DefaultPatt = FEPatternType.msoPatternDarkUpwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 21)
                 {
                     DefaultPatt = FEPatternType.msoPatternDarkDownwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 22)
                 {
                     DefaultPatt = FEPatternType.msoPatternTrellis;
                 }
                 else if (cbBorderWeight.SelectedIndex == 23)
                 {
                     DefaultPatt = FEPatternType.msoPatternVertical;
                 }
                 else if (cbBorderWeight.SelectedIndex == 24)
                 {
                     DefaultPatt = FEPatternType.msoPatternForwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 25)
                 {
                     DefaultPatt = FEPatternType.msoPatternBackwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 26)
                 {
                     DefaultPatt = FEPatternType.msoPatternCross;
                 }
                 else if (cbBorderWeight.SelectedIndex == 27)
                 {
                     DefaultPatt = FEPatternType.msoPatternDiagonalCross;
                 }
                 else if (cbBorderWeight.SelectedIndex == 28)
                 {
                     DefaultPatt = FEPatternType.msoPatternHorizontal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 29)
                 {
                     DefaultPatt = FEPatternType.msoPattern5Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 30)
                 {
                     DefaultPatt = FEPatternType.msoPattern10Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 31)
                 {
                     DefaultPatt = FEPatternType.msoPattern20Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 32)
                 {
                     DefaultPatt = FEPatternType.msoPattern25Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 33)
                 {
                     DefaultPatt = FEPatternType.msoPattern30Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 34)
                 {
                     DefaultPatt = FEPatternType.msoPattern40Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 35)
                 {
                     DefaultPatt = FEPatternType.msoPatternLargeConfetti;
                 }
                 else if (cbBorderWeight.SelectedIndex == 36)
                 {
                     DefaultPatt = FEPatternType.msoPatternHorizontalBrick;
                 }
                 else if (cbBorderWeight.SelectedIndex == 37)
                 {
                     DefaultPatt = FEPatternType.msoPatternDottedDiamond;
                 }
                 else if (cbBorderWeight.SelectedIndex == 38)
                 {
                     DefaultPatt = FEPatternType.msoPatternDarkVertical;
                 }
                 else if (cbBorderWeight.SelectedIndex == 39)
                 {
                     DefaultPatt = FEPatternType.msoPatternDivot;
                 }
                 else if (cbBorderWeight.SelectedIndex == 40)
                 {
                     DefaultPatt = FEPatternType.msoPatternSphere;
                 }
                 else if (cbBorderWeight.SelectedIndex == 41)
                 {
                     DefaultPatt = FEPatternType.msoPatternPlaid;
                 }
                 else if (cbBorderWeight.SelectedIndex == 42)
                 {
                     DefaultPatt = FEPatternType.msoPatternWeave;
                 }
                 else if (cbBorderWeight.SelectedIndex == 43)
                 {
                     DefaultPatt = FEPatternType.msoPatternDashedUpwardDiagonal;
                 }
                 else if (cbBorderWeight.SelectedIndex == 44)
                 {
                     DefaultPatt = FEPatternType.msoPatternSmallConfetti;
                 }
                 else if (cbBorderWeight.SelectedIndex == 45)
                 {
                     DefaultPatt = FEPatternType.msoPattern80Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 46)
                 {
                     DefaultPatt = FEPatternType.msoPattern90Percent;
                 }
                 else if (cbBorderWeight.SelectedIndex == 47)
                 {
                     DefaultPatt = FEPatternType.msoPatternDashedDownwardDiagonal;
                 }
             }
             //-----------
             // if.
             //-----------
             if ((t3d != null))
             {
                 // Reapplies only the variant or pattern fill; the preset in Design is applied
                 // only by the slider and preset handlers.
                 LoadTextureAndBackground();
             }
             // Clearing it means later changes skip debug logging until GetCntrls runs again.
             _Control3dLoaded = false;
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "cbBorderWeight_SelectedIndexChanged");
        }
         }//cbBorderWeight_SelectedIndexChanged
         //==================================================================================
         private void sldrBackShadow_ValueChanged(object sender, EventArgs e)
         {
         try{
             // The slider keeps its value within 1 to 14, so Shadow stays in that range and its
             // later Int16 conversion cannot overflow.
             Shadow = sldrBackShadow.Value;
             // Keeps the slider's label, shown at its right, equal to the current value.
             sldrBackShadow.Text = Shadow.ToString();
             //-----------
             // if.
             //-----------
             if ((t3d != null))
             {
                 // Has no effect on the text control until the first cbBorderWeight change sets
                 // _3dControlLoad.
                 LoadTextureGradientColor();
             }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "sldrBackShadow_ValueChanged");
        }
         }//sldrBackShadow_ValueChanged
         //==================================================================================
         private void cbBorderType_SelectedValueChanged(object sender, EventArgs e)
         {
         // Maps the position 0 to 23 in the list built by Load to a scheme; -1 with no selection
         // leaves Design unchanged. For example, the index 2 selected by Load gives
         // pathPreset_Twilight.
         try{
             //-----------
             // if.
             //-----------
             if (cbBorderType.SelectedIndex == 0)
             {
                 Design = PAGradientScheme.pathPreset_Maket_Fire;
             }
             else if (cbBorderType.SelectedIndex == 1)
             {
                 Design = PAGradientScheme.pathPreset_Gold;
             }
             else if (cbBorderType.SelectedIndex == 2)
             {
                 Design = PAGradientScheme.pathPreset_Twilight;
             }
             else if (cbBorderType.SelectedIndex == 3)
             {
                 Design = PAGradientScheme.pathPreset_Peacock;
             }
             else if (cbBorderType.SelectedIndex == 4)
             {
                 Design = PAGradientScheme.pathPreset_Fire;
             }
             else if (cbBorderType.SelectedIndex == 5)
             {
                 Design = PAGradientScheme.pathPreset_Akebono;
             }
             else if (cbBorderType.SelectedIndex == 6)
             {
                 Design = PAGradientScheme.pathPreset_Nightfall;
             }
             else if (cbBorderType.SelectedIndex == 7)
             {
                 Design = PAGradientScheme.pathPreset_Underwater;
             }
             else if (cbBorderType.SelectedIndex == 8)
             {
                 Design = PAGradientScheme.pathPreset_Marble;
             }
             else if (cbBorderType.SelectedIndex == 9)
             {
                 Design = PAGradientScheme.pathPreset_Calm_Water;
             }
             else if (cbBorderType.SelectedIndex == 10)
             {
                 Design = PAGradientScheme.pathPreset_Parchment;
             }
             else if (cbBorderType.SelectedIndex == 11)
             {
                 Design = PAGradientScheme.pathPreset_Mirror;
             }
             else if (cbBorderType.SelectedIndex == 12)
             {
                 // Indices 12 to 20 map to pathLight_1 to pathLight_9, and 21 to 23 to pathDark_1
                 // to pathDark_3.
                 Design = PAGradientScheme.pathLight_1;
             }
             else if (cbBorderType.SelectedIndex == 13)
             {
                 Design = PAGradientScheme.pathLight_2;
             }
             else if (cbBorderType.SelectedIndex == 14)
             {
                 Design = PAGradientScheme.pathLight_3;
             }
             else if (cbBorderType.SelectedIndex == 15)
             {
                 Design = PAGradientScheme.pathLight_4;
             }
             else if (cbBorderType.SelectedIndex == 16)
             {
                 Design = PAGradientScheme.pathLight_5;
             }
             else if (cbBorderType.SelectedIndex == 17)
             {
                 Design = PAGradientScheme.pathLight_6;
             }
             else if (cbBorderType.SelectedIndex == 18)
             {
                 Design = PAGradientScheme.pathLight_7;
             }
             else if (cbBorderType.SelectedIndex == 19)
             {
                 Design = PAGradientScheme.pathLight_8;
             }
             else if (cbBorderType.SelectedIndex == 20)
             {
                 Design = PAGradientScheme.pathLight_9;
             }
             else if (cbBorderType.SelectedIndex == 21)
             {
                 Design = PAGradientScheme.pathDark_1;
             }
             else if (cbBorderType.SelectedIndex == 22)
             {
                 Design = PAGradientScheme.pathDark_2;
             }
             else if (cbBorderType.SelectedIndex == 23)
             {
                 Design = PAGradientScheme.pathDark_3;
             }
         //-----------
             // if.
             //-----------
             if ((t3d != null))
             {
                 // Applies Design with the current Shadow, but only once _3dControlLoad has been
                 // set.
                 LoadTextureGradientColor();
             }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "cbBorderType_SelectedValueChanged");
        }
         }//cbBorderType_SelectedValueChanged
         //==================================================================================
         private void cbBorderFrom_SelectedColorChanged(object sender, EventArgs e)
         {
         try{
             // cbBorderFrom feeds GradColor2, the second gradient colour or the pattern
             // foreground.
             GradColor2 = cbBorderFrom.SelectedColor; 
         
             //-----------
             // if.
             //-----------
             if ((t3d != null))
             {
                 // Rewrites the whole fill; in gradient mode nothing is written until the first
                 // cbBorderWeight change.
                 LoadTextureAndBackground();
             }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "cbBorderFrom_SelectedColorChanged");
        }
         }//cbBorderFrom_SelectedColorChanged
         //==================================================================================
         private void cbBorderTo_SelectedColorChanged(object sender, EventArgs e)
         {
         try{
             // cbBorderTo feeds GradColor1, the first gradient colour or the pattern background.
             GradColor1 = cbBorderTo.SelectedColor;                       
         
             //-----------
             // if.
             //-----------
             if ((t3d != null))
             {
                 // Same rewrite as for the other colour; pattern modes apply it at once, gradient
                 // mode only after _3dControlLoad is set.
                 LoadTextureAndBackground();
             }
        }catch(Exception ex){
            //---------------
            // Log an error.
            //---------------
            Support.AppState.Log.LogError(ex.ToString());
    
            //-----------
            // Log method call.
            //-----------
            LogMethod(Support.AppState.Log, "cbBorderTo_SelectedColorChanged");
        }
         }//cbBorderTo_SelectedColorChanged
        #endregion
    }
}
