/*
 * A small panel whose color picker colors either the text fill or the background of an N3dText
 * ActiveX control. GetCntrls hands in the text control and the target, and the Load handler then
 * picks a default color and a log scope prefix for that target. Each color change applies the
 * color to the chosen target, clears AppState.IsPaintNeeded and writes a log entry through
 * WriteLogData. All handlers catch their exceptions and log them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxN3DTEXTLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Management;


namespace TelraTor
{
    public sealed class _3dTextureEfftscntrl : UserControl
    {
        /// <summary>
        /// Chooses which part of the text control receives the picked color.
        /// </summary>
        public enum TextBackgroundType
        {
            TextSolid = 0,
            backgrndSolid = 1
        }
        /// <summary>
        /// The prefix for log scope names, set in Load. It is empty until Load runs.
        /// </summary>
        string strEvent = string.Empty;
        Panel pTexture;
        AxN3dText axText;
        /// <summary>
        /// Defaults to TextSolid (0) until GetCntrls assigns it.
        /// </summary>
        TextBackgroundType ntextType;
        string strCapName;
        ColorConverter CC;
        Color cSelectedColor;
        bool bFirstColorChange;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX lbl_3DTextureLabel;
        private DevComponents.DotNetBar.ColorPickerButton cbtn_3dPickBackGroundColor;

        public _3dTextureEfftscntrl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_3dTextureEfftscntrl));
            this.lbl_3DTextureLabel = new DevComponents.DotNetBar.LabelX();
            this.cbtn_3dPickBackGroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // lbl_3DTextureLabel
            // 
            this.lbl_3DTextureLabel.AutoSize = true;
            this.lbl_3DTextureLabel.Font = new System.Drawing.Font(Support.StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_3DTextureLabel.Location = new System.Drawing.Point(3, 12);
            this.lbl_3DTextureLabel.Name = Support.StringResourceTable.ReadInternedString(2395);
            this.lbl_3DTextureLabel.Size = new System.Drawing.Size(31, 14);
            this.lbl_3DTextureLabel.TabIndex = 1;
            this.lbl_3DTextureLabel.Text = Support.StringResourceTable.ReadInternedString(1768);
            // 
            // cbtn_3dPickBackGroundColor
            // 
            this.cbtn_3dPickBackGroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbtn_3dPickBackGroundColor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.cbtn_3dPickBackGroundColor.Image = ((System.Drawing.Image)(resources.GetObject(Support.StringResourceTable.ReadInternedString(2436))));
            this.cbtn_3dPickBackGroundColor.Location = new System.Drawing.Point(41, 11);
            this.cbtn_3dPickBackGroundColor.Name = Support.StringResourceTable.ReadInternedString(2471);
            this.cbtn_3dPickBackGroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbtn_3dPickBackGroundColor.Size = new System.Drawing.Size(37, 23);
            this.cbtn_3dPickBackGroundColor.TabIndex = 2;
            this.cbtn_3dPickBackGroundColor.SelectedColorChanged += new System.EventHandler(this._3dTextureEfftscntrl_SelectedColorChanged);
            // 
            // _3dTextureEfftscntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbtn_3dPickBackGroundColor);
            this.Controls.Add(this.lbl_3DTextureLabel);
            this.Name = Support.StringResourceTable.ReadInternedString(30131);
            this.Size = new System.Drawing.Size(83, 41);
            this.Load += new System.EventHandler(this._3dTextureEfftscntrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gives the picker a default color for the target: DarkOrange for the text or Firebrick
        /// for the background. This depends on GetCntrls having set ntextType before the control
        /// loads.
        /// </summary>
        private void _3dTextureEfftscntrl_Load(object sender, EventArgs e)
        {
            try
            {
                if (ntextType == TextBackgroundType.TextSolid)
                {
                    strEvent = "3dSettings_textcntrl ";
                    cbtn_3dPickBackGroundColor.SelectedColor = Color.DarkOrange;
                }
                else if (ntextType == TextBackgroundType.backgrndSolid)
                {
                    strEvent = "3dSettings_backgrndcntrl ";
                    cbtn_3dPickBackGroundColor.SelectedColor = Color.Firebrick;
                }
            }
            catch (Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
                WriteLogData(Support.AppState.Log, Support.StringResourceTable.ReadInternedString(18322));
            }
        }

        /// <summary>
        /// Stores the text control and the target that later color changes act on.
        /// </summary>
        public void GetCntrls(Panel pNew, AxN3dText textNew, TextBackgroundType _type)
        {
            try
            {
                pTexture = pNew;
                axText = textNew;
                ntextType = _type;
                bFirstColorChange = true;
            }
            catch (Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
                WriteLogData(Support.AppState.Log, Support.StringResourceTable.ReadInternedString(18322));
            }
        }

        public void SetLabelHeadings(string slabelHeads)
        {

        }

        private void _3dTextureEfftscntrl_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                cSelectedColor = cbtn_3dPickBackGroundColor.SelectedColor;
                // For the text target, lighting is switched off and the fill made flat before the
                // color is set.
                if (ntextType == TextBackgroundType.TextSolid)
                {
                    axText.LightModel().EnableLighting = false;
                    axText.FillEffect().Type = N3DTEXTLib.FEType.FE_Flat;
                    // ColorTranslator.ToOle packs the color as 0x00BBGGRR. For example, DarkOrange
                    // (R 255, G 140, B 0) becomes 0x008CFF, which is 36095 as a UInt32.
                    axText.FillEffect().Color = Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(cSelectedColor));
                    WriteLogData(Support.AppState.DebugLog, "Text");
                }
                else if (ntextType == TextBackgroundType.backgrndSolid)
                {
                    axText.Background().FillEffect().SetSolidColor(Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(cSelectedColor)));
                    WriteLogData(Support.AppState.DebugLog, "Text");
                }

                // Runs after either branch, including when neither target matches.
                Support.AppState.IsPaintNeeded = false;
                bFirstColorChange = false;
            }
            catch (Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
                WriteLogData(Support.AppState.Log, Support.StringResourceTable.ReadInternedString(18322));
            }
        }

        /// <summary>
        /// Logs the label text and the current picker color inside a method scope named strEvent
        /// plus the module text. A separator is written after the scope closes.
        /// </summary>
        private void WriteLogData(LogicNP.CryptoLogger.Session objLog, string strLogModule)
        {
            try
            {
                using (objLog.EnterMethod(strEvent + strLogModule))
                {
                    objLog.LogString(lbl_3DTextureLabel.Text, cbtn_3dPickBackGroundColor.SelectedColor.ToString());
                }
                objLog.LogSeparator();
            }
            catch (Exception ex)
            {
                // A failure while logging is logged to AppState.Log and is not rethrown.
                Support.AppState.Log.LogError(ex.ToString());
            }
        }
    }
}
