/*
 * Provides a small panel (a pattern-style list and two color pickers) that applies a pattern fill
 * to an N3DText ActiveX control, either to its text fill or to its background fill. A host first
 * calls GetCntrls to hand over the target control and choose which of the two fills to drive, then
 * the Load handler fills the list and picks defaults for that fill. Each change to the list or a
 * picker stores its value in a field and calls Refresh3DEffect, which writes all stored values to
 * the target together. Nothing is written until the second picker has raised its change event at
 * least once, so the defaults are applied as a whole. Failures are caught in every handler and
 * written to the application log along with the current selections.
 */
namespace TelraTor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Leadtools.ImageProcessing.SpecialEffects;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using LogicNP.CryptoLogger;
    using AxN3DTEXTLib;
    using N3DTEXTLib;
    using global::Support;

    /// <summary>
    /// Keeps the selected pattern and both colors in fields so that Refresh3DEffect can write them
    /// to the ActiveX control together, whichever input changed.
    /// </summary>
    public sealed class _3dPatternEffect : UserControl
    {
        private IContainer components = null;
        private Label label3;
        private Label label2;
        private Label label1;
        private ComboBoxEx comboBoxEx1;
        private ColorPickerButton colorPickerButton1;
        private ColorPickerButton colorPickerButton2;
        private ErrorReporter errorReporter;
        private Panel panel1;
        private AxN3dText axN3dText1;
        /// <summary>
        /// Chooses which fill the panel drives; an unassigned field holds the enum's first member,
        /// _3dTextureFillPattern.
        /// </summary>
        private _3dTypeConstants a3DType;
        /// <summary>
        /// Last pattern mapped from the list index; an index with no mapping leaves the previous
        /// value in place.
        /// </summary>
        private FEPatternType pType;
        /// <summary>
        /// Pattern background color, from the first picker.
        /// </summary>
        private Color bgColor;
        /// <summary>
        /// Pattern foreground color, from the second picker; it is the last value set by the Load
        /// defaults.
        /// </summary>
        private Color fgColor;
        /// <summary>
        /// Set by GetCntrls and cleared after the first foreground-color change, so the debug
        /// "Object modified" entry is written only on that first apply after new controls are
        /// handed over.
        /// </summary>
        private bool modifyLib;
        /// <summary>
        /// Gate for Refresh3DEffect: while false, pattern and background changes are only stored
        /// and not written to the control; the second picker's handler sets it to true.
        /// </summary>
        private bool setupFrgrndClr;
        /// <summary>
        /// Prefix for the method scope name used by LogObjectAttribute; it stays empty until Load
        /// picks the fill type.
        /// </summary>
        private string _exceptionFormCaption = string.Empty;

        public _3dPatternEffect()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from the finalizer,
        /// then lets the base class release the control's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_3dPatternEffect));
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Color:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Color:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Style:";
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.DropDownWidth = 142;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 14;
            this.comboBoxEx1.Location = new System.Drawing.Point(45, 7);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(145, 20);
            this.comboBoxEx1.TabIndex = 21;
            this.comboBoxEx1.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            this.colorPickerButton1.Location = new System.Drawing.Point(45, 32);
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButton1.TabIndex = 26;
            this.colorPickerButton1.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // colorPickerButton2
            // 
            this.colorPickerButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton2.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton2.Image")));
            this.colorPickerButton2.Location = new System.Drawing.Point(45, 59);
            this.colorPickerButton2.Name = "colorPickerButton2";
            this.colorPickerButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton2.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButton2.TabIndex = 27;
            this.colorPickerButton2.SelectedColorChanged += new System.EventHandler(this.colorPickerButton2_SelectedColorChanged);
            // 
            // _3dPatternEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.colorPickerButton2);
            this.Controls.Add(this.colorPickerButton1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxEx1);
            this.Name = "_3dPatternEffect";
            this.Size = new System.Drawing.Size(197, 86);
            this.Load += new System.EventHandler(this._3dPatternEffect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Runs when the control first loads, which is after GetCntrls when the host calls it
        /// first, so a3DType already picks the default branch.
        /// </summary>
        private void _3dPatternEffect_Load(System.Object sender, System.EventArgs e)
        {
            try
            {

                // Clears the gate first so that setting the default index and first color below
                // only stores values, and the full effect is applied once the foreground color is
                // set.
                setupFrgrndClr = false;
                comboBoxEx1.Items.Clear();
                // Items are added in a fixed order because the selection handler maps each list
                // position to a pattern type; the returned indices are not used.
                int Add1 = comboBoxEx1.Items.Add("Scribble");
                int Add2 = comboBoxEx1.Items.Add("Point Marquee");
                int Add3 = comboBoxEx1.Items.Add("Point Fill");
                int Add4 = comboBoxEx1.Items.Add("Line Diagonal");
                int Add5 = comboBoxEx1.Items.Add("Paper Bag");
                int Add6 = comboBoxEx1.Items.Add("Weave");
                int Add7 = comboBoxEx1.Items.Add("Pixel Board");
                int Add8 = comboBoxEx1.Items.Add("Line Diamond");
                int Add9 = comboBoxEx1.Items.Add("Line Cross");
                int Add10 = comboBoxEx1.Items.Add("Diamond Tiles");
                int Add11 = comboBoxEx1.Items.Add("Vertical Stitch");
                int Add12 = comboBoxEx1.Items.Add("Criss Cross Stitch");
                int Add13 = comboBoxEx1.Items.Add("Diagonal Block Stitch");
                int Add14 = comboBoxEx1.Items.Add("Image on Image");
                int Add15 = comboBoxEx1.Items.Add("Large Grid");
                int Add16 = comboBoxEx1.Items.Add("Wave");
                int Add17 = comboBoxEx1.Items.Add("Vertical Dotted Line");
                int Add18 = comboBoxEx1.Items.Add("Horizontal Dot");
                int Add19 = comboBoxEx1.Items.Add("Horizontal Bandage");
                int Add20 = comboBoxEx1.Items.Add("Horizontal Big Dotted Line");
                int Add21 = comboBoxEx1.Items.Add("Vertical Brick");
                int Add22 = comboBoxEx1.Items.Add("Horizontal Brick");
                int Add23 = comboBoxEx1.Items.Add("Small Circle");
                int Add24 = comboBoxEx1.Items.Add("Big Circle");
                int Add25 = comboBoxEx1.Items.Add("Rock");
                int Add26 = comboBoxEx1.Items.Add("Leaves");
                int Add27 = comboBoxEx1.Items.Add("Wood");
                int Add28 = comboBoxEx1.Items.Add("Horizontal Cube");
                int Add29 = comboBoxEx1.Items.Add("Diagonal Mesh");
                int Add30 = comboBoxEx1.Items.Add("Shingles");
                int Add31 = comboBoxEx1.Items.Add("Vertical Mesh");
                int Add32 = comboBoxEx1.Items.Add("Horizontal Mesh");
                int Add33 = comboBoxEx1.Items.Add("Small Yellow Dots");
                int Add34 = comboBoxEx1.Items.Add("Horizontal Marquee");
                int Add35 = comboBoxEx1.Items.Add("Vertical Marquee");
                int Add36 = comboBoxEx1.Items.Add("Diagonal Brick");
                int Add37 = comboBoxEx1.Items.Add("Diagonal Dash");
                int Add38 = comboBoxEx1.Items.Add("Diagonal Rings");
                int Add39 = comboBoxEx1.Items.Add("Shineric");
                int Add40 = comboBoxEx1.Items.Add("Violet");
                int Add41 = comboBoxEx1.Items.Add("Horizontal Line Space 75%");
                int Add42 = comboBoxEx1.Items.Add("Horizontal Line Space 30%");
                int Add43 = comboBoxEx1.Items.Add("Horizontal Line Space 20%");
                int Add44 = comboBoxEx1.Items.Add("Horizontal Line Space 10%");
                int Add45 = comboBoxEx1.Items.Add("Horizontal Line Space 5%");
                int Add46 = comboBoxEx1.Items.Add("Diagonal Line Space 75%");
                int Add47 = comboBoxEx1.Items.Add("Diagonal Line Space 75%");
                int Add48 = comboBoxEx1.Items.Add("Diagonal Line Space 30%");

                //Set up 3d picture default
                if (a3DType == _3dTypeConstants._3dBackgroundFillPattern)
                {
                    // Defaults for the background fill: index 40 is "Horizontal Line Space 75%",
                    // which the selection handler maps to teFePatternDitherDownLight.
                    _exceptionFormCaption = "Background Fill Pattern";
                    comboBoxEx1.SelectedIndex = 40;
                    // The background color is assigned before the foreground color because the
                    // second picker's handler opens the gate and triggers the write of all stored
                    // values.
                    colorPickerButton1.SelectedColor = Color.DarkBlue;
                    colorPickerButton2.SelectedColor = Color.DarkGreen;
                }

                //Set up 3d text default
                else if (a3DType == _3dTypeConstants._3dTextureFillPattern)
                {
                    // Defaults for the text fill: index 20 is "Vertical Brick", which the
                    // selection handler maps to teFePatternWave2.
                    _exceptionFormCaption = "Text Texture Fill Pattern";
                    comboBoxEx1.SelectedIndex = 20;
                    colorPickerButton1.SelectedColor = Color.DarkSalmon;
                    colorPickerButton2.SelectedColor = Color.DeepPink;
                }

            }

            catch (Exception exc)
            {
                // Writes the full exception first, then a snapshot of the current selections under
                // a method scope.
                AppState.Log.LogError(exc.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }


        }

        /// <summary>
        /// Writes the current style and both colors to the given session, using each label's text
        /// as the entry name, inside a scope named by the caption plus pName.
        /// </summary>
        private void LogObjectAttribute(Session pSess, string pName)
        {


            try
            {

                // The scope is disposed after the three entries so that they are grouped under the
                // method name.
                using (pSess.EnterMethod(_exceptionFormCaption + pName))
                {
                    // SelectedItem is null when no style is selected, which throws here; the catch
                    // below then records that error in the main log.
                    pSess.LogString(label1.Text, comboBoxEx1.SelectedItem.ToString());
                    pSess.LogString(label2.Text, colorPickerButton1.SelectedColor.ToString());
                    pSess.LogString(label3.Text, colorPickerButton2.SelectedColor.ToString());
                }
                // Written after the scope closes, so it marks the end of this snapshot.
                pSess.LogSeparator(); //create a separator like dashed line to differentiate between runs in the log file
            }


            catch (Exception exc)
            {
                AppState.Log.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// Writes the stored pattern and colors to the text fill or the background fill, depending
        /// on a3DType; it does nothing while the gate is closed.
        /// </summary>
        private void Refresh3DEffect()
        {


            try
            {


                // Both branches set the fill type to pattern first and then the two colors and the
                // pattern type.
                if (a3DType == _3dTypeConstants._3dTextureFillPattern)
                {
                    // Skips the write until a foreground color has been chosen, so a partly set
                    // effect is never written.
                    if (setupFrgrndClr)
                    {
                        axN3dText1.FillEffect().Type = N3DTEXTLib.FEType.teFeTypeFillPattern;
                        // ToOle packs a color as an OLE int in 0x00BBGGRR order, for example
                        // DarkBlue (0,0,139) becomes 0x008B0000; Convert.ToUInt32 throws
                        // OverflowException if that int is negative, and the catch logs it.
                        axN3dText1.FillEffect().PatternBackgroundColor = Convert.ToUInt32(ColorTranslator.ToOle(bgColor));
                        axN3dText1.FillEffect().PatternForegroundColor = Convert.ToUInt32(ColorTranslator.ToOle(fgColor));
                        axN3dText1.FillEffect().PatternType = pType;
                        // Writes to the debug log only in debug mode and only on the first apply
                        // after GetCntrls.
                        if (AppState.IsDebugMode && modifyLib)
                            LogObjectAttribute(AppState.DebugLog, " Object modified - ");
                    }
                }
                else if (a3DType == _3dTypeConstants._3dBackgroundFillPattern)
                {
                    if (setupFrgrndClr)
                    {
                        axN3dText1.Background().FillEffect().Type = N3DTEXTLib.FEType.teFeTypeFillPattern;
                        axN3dText1.Background().FillEffect().PatternBackgroundColor = Convert.ToUInt32(ColorTranslator.ToOle(bgColor));
                        axN3dText1.Background().FillEffect().PatternForegroundColor = Convert.ToUInt32(ColorTranslator.ToOle(fgColor));
                        axN3dText1.Background().FillEffect().PatternType = pType;
                        if (AppState.IsDebugMode && modifyLib)
                            LogObjectAttribute(AppState.DebugLog, " Object modified - ");
                    }
                }

                // Reset on every call, including the calls where the gate skipped the write.
                AppState.IsPaintNeeded = false;
            }

            catch (Exception exc)
            {
                AppState.Log.LogError(exc.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }

        }

        /// <summary>
        /// Maps the selected list position to an FEPatternType, then reapplies the effect when a
        /// target control is present.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {


            try
            {
                // Both fill types use the same index-to-pattern table.
                if (a3DType == _3dTypeConstants._3dTextureFillPattern || a3DType == _3dTypeConstants._3dBackgroundFillPattern)
                {

                    // The mapping is by position only: the comment beside each branch gives the
                    // list text, and the enum member chosen need not share that name, for example
                    // index 1 "Point Marquee" maps to teFePatternWeave. An index of -1 or above 47
                    // changes nothing.
                    if (comboBoxEx1.SelectedIndex == 0) //Scribble
                        pType = FEPatternType.teFePatternScribble;
                    else if (comboBoxEx1.SelectedIndex == 1) //Point Marquee
                        pType = FEPatternType.teFePatternWeave;
                    else if (comboBoxEx1.SelectedIndex == 2) //Point Fill
                        pType = FEPatternType.teFePatternPointFill;
                    else if (comboBoxEx1.SelectedIndex == 3) //  "Line Diagonal"
                        pType = FEPatternType.teFePatternWeave2;
                    else if (comboBoxEx1.SelectedIndex == 4) //  "Paper Bag"
                        pType = FEPatternType.teFePatternTarget;
                    else if (comboBoxEx1.SelectedIndex == 5) //  "Weave"
                        pType = FEPatternType.teFePatternMaze;
                    else if (comboBoxEx1.SelectedIndex == 6) // "Pixel Board"
                        pType = FEPatternType.teFePatternMaze2;
                    else if (comboBoxEx1.SelectedIndex == 7) // "Line Diamond"
                        pType = FEPatternType.teFePatternFillDiamond;
                    else if (comboBoxEx1.SelectedIndex == 8) // "Line Cross"
                        pType = FEPatternType.teFePatternRain;
                    else if (comboBoxEx1.SelectedIndex == 9) // "Diamond Tiles"
                        pType = FEPatternType.teFePatternCampFire;
                    else if (comboBoxEx1.SelectedIndex == 10) // "Vertical Stitch"
                        pType = FEPatternType.teFePatternLifesaver;
                    else if (comboBoxEx1.SelectedIndex == 11) // "Criss Cross Stitch"
                        pType = FEPatternType.teFePatternLifesaver2;
                    else if (comboBoxEx1.SelectedIndex == 12) // "Diagonal Block Stitch"
                        pType = FEPatternType.teFePatternPillow2;
                    else if (comboBoxEx1.SelectedIndex == 13) // "Image on Image"
                        pType = FEPatternType.teFePatternWeave3;
                    else if (comboBoxEx1.SelectedIndex == 14) // "Large Grid"
                        pType = FEPatternType.teFePatternPlaid;
                    else if (comboBoxEx1.SelectedIndex == 15) // "Wave"
                        pType = FEPatternType.teFePatternWave;
                    else if (comboBoxEx1.SelectedIndex == 16) // Vertical Dotted Line
                        pType = FEPatternType.teFePatternConfetti;
                    else if (comboBoxEx1.SelectedIndex == 17) // Horizontal Dot"
                        pType = FEPatternType.teFePatternPie;
                    else if (comboBoxEx1.SelectedIndex == 18) // Horizontal Bandage"
                        pType = FEPatternType.teFePatternConfetti2;
                    else if (comboBoxEx1.SelectedIndex == 19) // Horizontal Big Dotted Line"
                        pType = FEPatternType.teFePatternPie2;
                    else if (comboBoxEx1.SelectedIndex == 20) // Vertical Brick"
                        pType = FEPatternType.teFePatternWave2;
                    else if (comboBoxEx1.SelectedIndex == 21) // "Horizontal Brick"
                        pType = FEPatternType.teFePatternWave3;
                    else if (comboBoxEx1.SelectedIndex == 22) // "Small Circle"
                        pType = FEPatternType.teFePatternPlaid2;
                    else if (comboBoxEx1.SelectedIndex == 23) // "Big Circle"
                        pType = FEPatternType.teFePatternBigCircle;
                    else if (comboBoxEx1.SelectedIndex == 24) // "Rock"
                        pType = FEPatternType.teFePatternRock;
                    else if (comboBoxEx1.SelectedIndex == 25) // "Leaves"
                        pType = FEPatternType.teFePatternLeaves;
                    else if (comboBoxEx1.SelectedIndex == 26) // "Wood"
                        pType = FEPatternType.teFePatternWood;
                    else if (comboBoxEx1.SelectedIndex == 27) // "Horizontal Cube"
                        pType = FEPatternType.teFePatternHorizontalCube;
                    else if (comboBoxEx1.SelectedIndex == 28) // "Diagonal Mesh"
                        pType = FEPatternType.teFePatternDiagonalMesh;
                    else if (comboBoxEx1.SelectedIndex == 29) // "Shingles"
                        pType = FEPatternType.teFePatternShingles;
                    else if (comboBoxEx1.SelectedIndex == 30) // "Vertical Mesh"
                        pType = FEPatternType.teFePatternVerticalMesh;
                    else if (comboBoxEx1.SelectedIndex == 31) // "Horizontal Mesh"
                        pType = FEPatternType.teFePatternHorizontalMesh;
                    else if (comboBoxEx1.SelectedIndex == 32) // "Small Yellow Dots"
                        pType = FEPatternType.teFePatternSmallDots;
                    else if (comboBoxEx1.SelectedIndex == 33) // "Horizontal Marquee"
                        pType = FEPatternType.teFePatternHorizontalMarquee;
                    else if (comboBoxEx1.SelectedIndex == 34) // "Vertical Marquee"
                        pType = FEPatternType.teFePatternVerticalMarquee;
                    else if (comboBoxEx1.SelectedIndex == 35) // "Diagonal Brick"
                        pType = FEPatternType.teFePatternHalftone;
                    else if (comboBoxEx1.SelectedIndex == 36) // "Diagonal Dash"
                        pType = FEPatternType.teFePatternPillow;
                    else if (comboBoxEx1.SelectedIndex == 37) // "Diagonal Rings"
                        pType = FEPatternType.teFePatternConfetti3;
                    else if (comboBoxEx1.SelectedIndex == 38) // "Shineric"
                        pType = FEPatternType.teFePatternShineric;
                    else if (comboBoxEx1.SelectedIndex == 39) // "Violet"
                        pType = FEPatternType.teFePatternViolet;
                    else if (comboBoxEx1.SelectedIndex == 40)
                        pType = FEPatternType.teFePatternDitherDownLight;
                    else if (comboBoxEx1.SelectedIndex == 41)
                        pType = FEPatternType.teFePatternSlantUpLight;
                    else if (comboBoxEx1.SelectedIndex == 42)
                        pType = FEPatternType.teFePatternSlantDownLight;
                    else if (comboBoxEx1.SelectedIndex == 43)
                        pType = FEPatternType.teFePatternNarHorizontalLight;
                    else if (comboBoxEx1.SelectedIndex == 44)
                        pType = FEPatternType.teFePatternNarDownDiagonalLight;
                    else if (comboBoxEx1.SelectedIndex == 45)
                        pType = FEPatternType.teFePatternDotDiamondLight;
                    else if (comboBoxEx1.SelectedIndex == 46)
                        pType = FEPatternType.teFePatternVerticalSmallGridLight;
                    else if (comboBoxEx1.SelectedIndex == 47)
                        pType = FEPatternType.teFePatternNarVerticalLight;
                }
                // Without a target from GetCntrls the pattern is only stored and takes effect on a
                // later refresh.
                if (axN3dText1 != null)  //  Check conditions for pattern
                {
                    Refresh3DEffect();
                }

            }

            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }
        }

        /// <summary>
        /// Must be called before the control loads so that Load picks the defaults for the correct
        /// fill type and the change handlers have a target to write to.
        /// </summary>
        public void GetCntrls(Panel pNew, AxN3dText textNew, _3dTypeConstants type3d)
        {

            try
            {
                // Re-arms the one-time debug log entry for the new target.
                modifyLib = true;
                panel1 = pNew;
                axN3dText1 = textNew;
                a3DType = type3d;
            }

            catch (Exception exc)
            {
                AppState.Log.LogError(exc.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }

        }

        /// <summary>
        /// Stores the background color and reapplies the effect; it does not open the gate, so it
        /// has no visible effect before a foreground color is chosen.
        /// </summary>
        private void colorPickerButton1_SelectedColorChanged(object sender, System.EventArgs e)
        {


            try
            {
                bgColor = colorPickerButton1.SelectedColor;
                if (axN3dText1 != null)
                {
                    Refresh3DEffect();
                }
            }

            catch (Exception exc)
            {
                AppState.Log.LogError(exc.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }
        }

        /// <summary>
        /// Stores the foreground color, opens the gate for all later refreshes and applies the full
        /// effect.
        /// </summary>
        private void colorPickerButton2_SelectedColorChanged(object sender, System.EventArgs e)
        {


            try
            {
                // Set before the refresh so that this first call already writes the pattern and
                // both colors.
                setupFrgrndClr = true;
                fgColor = colorPickerButton2.SelectedColor;
                if (axN3dText1 != null)
                {
                    Refresh3DEffect();
                }
                // Cleared after the refresh, so only the first apply after GetCntrls is logged as
                // a modification.
                modifyLib = false;
            }

            catch (Exception exc)
            {
                AppState.Log.LogError(exc.ToString());
                LogObjectAttribute(AppState.Log, "_3dPatternEffect_Load");
            }
        }
        /// <summary>
        /// Selects the fill that the panel drives: the text's own fill or the background fill.
        /// </summary>
        public enum _3dTypeConstants
        {
            _3dTextureFillPattern,
            _3dBackgroundFillPattern
        }
    }
}
