/*
 * A small panel that lets the user pick an image file and apply it as a texture to a 3D text
 * ActiveX control. The host first calls GetCntrls to hand over the panel, the 3D text control and
 * a texture mode. The browse button then shows a file dialog whose filter depends on that mode. It
 * applies the chosen file as a still image or an animation, either to the text's own fill effect
 * or to its background's fill effect. Failures are written to the shared AppState log together
 * with the current path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxN3DTEXTLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Leadtools;
using Leadtools.ScreenCapture;
using N3DTEXTLib;
using Support;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using DataFormats = System.Windows.Forms.DataFormats;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using Graphics = System.Drawing.Graphics;
using Keys = System.Windows.Forms.Keys;
using Label = System.Windows.Forms.Label;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Panel = System.Windows.Forms.Panel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using RadioButton = System.Windows.Forms.RadioButton;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using TextBox = System.Windows.Forms.TextBox;
using Timer = System.Windows.Forms.Timer;
using ToolTip = System.Windows.Forms.ToolTip;
using UserControl = System.Windows.Forms.UserControl;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Data.SqlClient;

namespace TelraTor
{
    public sealed class _3dTextTexture : UserControl
    {
        /// <summary>
        /// Reference to the host panel, stored by GetCntrls.
        /// </summary>
        Panel _PanelCntrles;
        /// <summary>
        /// 3D text control that receives textures; it stays null until GetCntrls runs, and while
        /// null, a browse picks a file but changes nothing on the control.
        /// </summary>
        AxN3DTEXTLib.AxN3dText _axText;
        enum TextureStep
        {
            Step0 = 0,
            Step1 = 1,
            Step2 = 2,
            Step3 = 3,
            Step4 = 4,
            Step5 = 5,
            Step6 = 6,
            Step7 = 7,
            Step8 = 8,
            Step9 = 9,
            Step10 = 10,
            Step11 = 11,
            Step12 = 12,

        }
        TextureStep _textureStep;

        public static ScreenCaptureEngine engine;
        private RasterImage image;
        private ScreenCaptureInformation information;
        public static ScreenCaptureOptions options;
        private ScreenCaptureObjectOptions objectOptions;
        private ScreenCaptureAreaOptions areaOptions;
        private bool _turnOff = false;
        /// <summary>
        /// Selects the target of the browse button: text or background fill, each as a still
        /// png/jpg image or an animated gif.
        /// </summary>
        public enum textAnimationType
        {
            textTexture = 0,
            textAnimatedTexture = 1,
            backgroundTexture = 2,
            bcakgroundAnimatedTexture = 3
        }
        _3dTextLeftpane lftPanelObj = new _3dTextLeftpane();
        /// <summary>
        /// Starts as textTexture, so without a GetCntrls call the button applies still images to
        /// the text fill.
        /// </summary>
        textAnimationType _texture = textAnimationType.textTexture;

        private TextBoxX txtTexturePath;
        private ButtonX btnBrowseTexture;
        private LabelX lbl3dTextTexture;
        private System.ComponentModel.IContainer components = null;

        public _3dTextTexture()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog exactly once, inside the case for the current mode, and then applies
        /// the file only on OK and only when a text control is set.
        /// </summary>
        private void btnBrowseTexture_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog opfg = new OpenFileDialog();

                opfg.Title = "Select Texture";
                // Default filter for the still-image cases; both animated cases replace it with a
                // gif-only filter before showing the dialog.
                opfg.Filter = "(*.png)|*.png|(*.jpg)|*.jpg";
                switch (_texture)
                {
                    case textAnimationType.textTexture:
                        {
                            if (opfg.ShowDialog() == DialogResult.OK)
                            {
                                if (_axText != null)
                                {
                                    // The cast to IDualFillEffect exposes SetImage; if the cast
                                    // fails, the exception goes to the catch below and is logged.
                                    IDualFillEffect iDualFillEffect = (IDualFillEffect)_axText.FillEffect();
                                    iDualFillEffect.SetImage(opfg.FileName);
                                }
                            }
                        }
                        break;
                    case textAnimationType.textAnimatedTexture:
                        {
                            opfg.Filter = "(*.gif)|*.gif";
                            if (opfg.ShowDialog() == DialogResult.OK)
                            {
                                if (_axText != null)
                                {
                                    IDualFillEffect iDualFillEffect = (IDualFillEffect)_axText.FillEffect();
                                    // Animated gifs go through SetAnimation, with the same second
                                    // argument, 35, as in the animated background case.
                                    iDualFillEffect.SetAnimation(opfg.FileName, 35);
                                }
                            }
                        }
                        break;
                    case textAnimationType.backgroundTexture:
                        {
                            if (opfg.ShowDialog() == DialogResult.OK)
                            {
                                if (_axText != null)
                                {
                                    // ReSharper disable once SuspiciousTypeConversion.Global
                                    IDualBackground dual = (IDualBackground)_axText.Background();
                                    IDualFillEffect iDualFillEffect = (IDualFillEffect)dual.FillEffect();
                                    iDualFillEffect.SetImage(opfg.FileName);
                                }
                            }
                        }
                        break;
                    case textAnimationType.bcakgroundAnimatedTexture:
                        {
                            opfg.Filter = "(*.gif)|*.gif";
                            if (opfg.ShowDialog() == DialogResult.OK)
                            {
                                if (_axText != null)
                                {
                                    // ReSharper disable once SuspiciousTypeConversion.Global
                                    IDualBackground dual = (IDualBackground)_axText.Background();
                                    IDualFillEffect iDualFillEffect = (IDualFillEffect)dual.FillEffect();
                                    iDualFillEffect.SetAnimation(opfg.FileName, 35);
                                }
                            }
                        }
                        break;

                }
                // The path box is filled even when _axText is null or the dialog was cancelled; on
                // cancel it shows the dialog's FileName, which is empty when nothing was chosen.
                txtTexturePath.Text = string.Empty;
                txtTexturePath.Text = opfg.FileName;
                // The shared AppState.IsPaintNeeded flag is set to false after every pass through
                // the switch, cancelled dialogs included.
                AppState.IsPaintNeeded = false;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                LogMethodDetails();
            }

        }
        /// <summary>
        /// Must run before the browse button is used; it only stores references, and calling it
        /// again switches the target control or mode for later browses.
        /// </summary>
        public void GetCntrls(Panel pNew, AxN3DTEXTLib.AxN3dText textNew, textAnimationType _typeTexture)
        {
            try
            {
                this._PanelCntrles = pNew;
                this._axText = textNew;
                this._texture = _typeTexture;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                LogMethodDetails();
            }
        }
        public void SetEffectslabelHeadings(string slblHeads)
        {
        }
        private void _3dTextTexture_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens a log scope marked as a crash, adds the texture path when the box is not empty,
        /// then writes a separator; any error while logging is logged again rather than thrown back
        /// into the caller's catch block.
        /// </summary>
        private void LogMethodDetails()
        {
            try
            {
                using (AppState.Log.EnterMethod("Method App Crashed"))
                {
                    if (txtTexturePath.Text != string.Empty)
                        AppState.Log.LogString("File = ", txtTexturePath.Text);
                }
                AppState.Log.LogSeparator();
            }
            catch (Exception ex2)
            {
                AppState.Log.LogError(ex2.ToString());
            }
        }

        /// <summary>
        /// Child components are disposed only on an explicit dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 242x36 layout with the label at the left, the read-only path box, and the
        /// browse button wired to btnBrowseTexture_Click; names and captions come from
        /// StringResourceTable.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTexturePath = new TextBoxX();
            this.btnBrowseTexture = new ButtonX();
            this.lbl3dTextTexture = new LabelX();
            this.SuspendLayout();
            // 
            // txtTexturePath
            // 
            this.txtTexturePath.BackColor = Color.White;
            this.txtTexturePath.Border.Class = StringResourceTable.ReadInternedString(754);
            this.txtTexturePath.Location = new Point(40, 8);
            this.txtTexturePath.Name = StringResourceTable.ReadInternedString(148780);
            this.txtTexturePath.ReadOnly = true;
            this.txtTexturePath.Size = new Size(120, 20);
            this.txtTexturePath.TabIndex = 0;
            // 
            // btnBrowseTexture
            // 
            this.btnBrowseTexture.AccessibleRole = AccessibleRole.PushButton;
            this.btnBrowseTexture.ColorTable = eButtonColor.BlueWithBackground;
            this.btnBrowseTexture.Font = new Font(StringResourceTable.ReadInternedString(561), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseTexture.Location = new Point(162, 8);
            this.btnBrowseTexture.Name = StringResourceTable.ReadInternedString(35600);
            this.btnBrowseTexture.Size = new Size(73, 21);
            this.btnBrowseTexture.TabIndex = 1;
            this.btnBrowseTexture.Text = StringResourceTable.ReadInternedString(148813);
            this.btnBrowseTexture.TextAlignment = eButtonTextAlignment.Left;
            this.btnBrowseTexture.Click += new EventHandler(this.btnBrowseTexture_Click);
            // 
            // lbl3dTextTexture
            // 
            this.lbl3dTextTexture.AutoSize = true;
            this.lbl3dTextTexture.Location = new Point(4, 10);
            this.lbl3dTextTexture.Name = StringResourceTable.ReadInternedString(1);
            this.lbl3dTextTexture.Size = new Size(33, 13);
            this.lbl3dTextTexture.TabIndex = 3;
            this.lbl3dTextTexture.Text = StringResourceTable.ReadInternedString(73471);
            // 
            // _3dTextTexture
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.lbl3dTextTexture);
            this.Controls.Add(this.btnBrowseTexture);
            this.Controls.Add(this.txtTexturePath);
            this.Name = StringResourceTable.ReadInternedString(148838);
            this.Size = new Size(242, 36);
            this.Load += new EventHandler(this._3dTextTexture_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
