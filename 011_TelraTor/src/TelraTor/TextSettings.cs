/*
 * Edits the first visual object of the viewer's current designer as text. SetData, run on Load,
 * copies that object's brush, font, alignment, text and text-area flag into the controls. Each
 * control handler stores its piece in a field and calls ApplySettings, which rebuilds the brush
 * and writes every field back to the object before saving an undo state. The isReady flag is
 * cleared while SetData fills the controls, so the change events those assignments raise do not
 * write half-loaded values back. Each handler catches its own exceptions, logs them, and then
 * calls Logs to record the current control values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Support;
namespace TelraTor
{
    public sealed partial class TextSettings : UserControl
    {
        #region Declaration zone

        /// <summary>
        /// Viewer whose current designer holds the edited object. Only the one-argument constructor
        /// assigns it; with the parameterless constructor it stays null.
        /// </summary>
        private MultiLayerViewer MultilayerImageEditor;
        /// <summary>
        /// Font written to the object by ApplySettings. SetData loads it from the object, and the
        /// font dialog replaces it when it returns OK.
        /// </summary>
        public Font textFont;
        /// <summary>
        /// Vertical placement written to Format.LineAlignment. Indexes 0, 1 and 2 of
        /// cmbVerticalAlignLine stand for Near, Center and Far.
        /// </summary>
        private StringAlignment textLineAlign;
        /// <summary>
        /// Horizontal placement written to Format.Alignment. Indexes 0, 1 and 2 of
        /// cmbHorizontalAlignLine stand for Near, Center and Far.
        /// </summary>
        private StringAlignment textAlign;
        /// <summary>
        /// RGB source for the solid brush. ApplySettings ignores this color's own alpha and takes
        /// alpha from txb_textTransparency instead.
        /// </summary>
        private Color textColor;
        /// <summary>
        /// Chooses the brush ApplySettings builds: false gives a SolidBrush, true a
        /// LinearGradientBrush from the two gradient pickers.
        /// </summary>
        private bool gradient;
        /// <summary>
        /// Copy of the text box content, written to the object's Text by ApplySettings.
        /// </summary>
        private string tmpText = "";
        /// <summary>
        /// While false, handlers still update their fields but skip ApplySettings. SetData clears
        /// it during loading so that control assignments are not pushed back onto the object.
        /// </summary>
        private bool isReady = true;

        public TextSettings()
        {
            InitializeComponent();
        }

        public TextSettings(MultiLayerViewer _MultilayerImageEditor)
        {
            try
            {
                // The designer-built controls exist before the viewer reference is stored; Load
                // fires later, when SetData can use both.
                InitializeComponent();
                MultilayerImageEditor = _MultilayerImageEditor;
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }
        #endregion

        #region Text Settings User Control

        #region Labels

        #region Label Position

        /// <summary>
        /// Opens the font dialog seeded with the object's current font. Only an OK result replaces
        /// textFont and reapplies, so Cancel leaves the object as it was.
        /// </summary>
        private void lblAddTextFrame_Click(object sender, EventArgs e)
        {
            try
            {
                TextVObject TO = (TextVObject)MultilayerImageEditor.CurrentDesigner.VObjects[0];
                fontDialog.Font = TO.Font;
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    textFont = fontDialog.Font;
                    if (isReady)
                    {
                        ApplySettings();
                    }
                }
            } catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }
        /// <summary>
        /// Set Data
        /// </summary>
        private void SetData()
        {
            try
            {
                // Cleared first because setting SelectedIndex, Value, Text, SelectedColor and
                // Checked below can each raise a change event. Without this, those events would
                // call ApplySettings with fields that are not yet loaded.
                isReady = false;
                TextVObject TO = (TextVObject)MultilayerImageEditor.CurrentDesigner.VObjects[0];
                // A SolidBrush loads textColor and uses its alpha as the transparency. Any other
                // brush is cast to LinearGradientBrush: its first and second LinearColors fill the
                // start and end pickers, and the start color's alpha becomes the transparency.
                // Example: a solid brush of ARGB(200, 0, 0, 255) gives transparency 200 and mode
                // index 0.
                if (TO.Brush is SolidBrush)
                {
                    SolidBrush SB = (SolidBrush)TO.Brush;
                    textColor = SB.Color;
                    txb_textTransparency.Value = textColor.A;
                    cmbTextGradientStyle.SelectedIndex = 0;
                }
                else
                {
                    gradient = true;
                    cmbTextGradientStyle.SelectedIndex = 1;
                    LinearGradientBrush LGB = (LinearGradientBrush)TO.Brush;
                    cbp_ColorGradientStart.SelectedColor = LGB.LinearColors[0];
                    cbp_ColorGradientEnd.SelectedColor = LGB.LinearColors[1];
                    txb_textTransparency.Value = cbp_ColorGradientStart.SelectedColor.A;
                }
                textFont = TO.Font;
                textAlign = TO.Format.Alignment;
                textLineAlign = TO.Format.LineAlignment;
                tmpText = TO.Text;
                txtText.Text = tmpText;
                cbp_textColor.SelectedColor = textColor;
                // The checkbox mirrors whether the object allows ChangeTextArea. Setting Checked
                // also runs chkTextArea_CheckedChanged, which isReady does not gate, so that
                // handler rewrites the ChangeTextArea and Resize flags to match.
                if (TO.SupportedActions[VObjectAction.ChangeTextArea].Enabled == true)
                    chkUseAreaText.Checked = true;
                else
                    chkUseAreaText.Checked = false;
                // StringAlignment has exactly three values. Each maps to one combo item in the
                // order Near, Center, Far, and the same order is used for line alignment below.
                switch (textAlign)
                {
                    case StringAlignment.Near:
                        cmbHorizontalAlignLine.SelectedIndex = 0;
                        break;
                    case StringAlignment.Center:
                        cmbHorizontalAlignLine.SelectedIndex = 1;
                        break;
                    case StringAlignment.Far:
                        cmbHorizontalAlignLine.SelectedIndex = 2;
                        break;
                }
                switch (textLineAlign)
                {
                    case StringAlignment.Near:
                        cmbVerticalAlignLine.SelectedIndex = 0;
                        break;
                    case StringAlignment.Center:
                        cmbVerticalAlignLine.SelectedIndex = 1;
                        break;
                    case StringAlignment.Far:
                        cmbVerticalAlignLine.SelectedIndex = 2;
                        break;
                }
                // Reopened only after every control reflects the loaded object.
                isReady = true;
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
}
        /// <summary>
        /// Apply Settings
        /// </summary>
        private void ApplySettings()
        {
            try
            {
                // Always targets VObjects[0] of the current designer. If that object is not a
                // TextVObject, the cast throws and the catch logs it.
                TextVObject TO = (TextVObject)MultilayerImageEditor.CurrentDesigner.VObjects[0];
                // Alpha comes from the transparency input (0–255) and RGB from textColor. For
                // example, transparency 128 with textColor red gives ARGB(128, 255, 0, 0). Setting
                // SelectedIndex keeps the mode combo in step. If the index actually changes, its
                // SelectedIndexChanged handler runs ApplySettings once more with the same gradient
                // value.
                if (!gradient)
                {
                    TO.Brush = new SolidBrush(Color.FromArgb(Convert.ToInt32(txb_textTransparency.Value), Convert.ToInt32(textColor.R), Convert.ToInt32(textColor.G), Convert.ToInt32(textColor.B)));
                    cmbTextGradientStyle.SelectedIndex = 0;
                }
                else if (gradient == true)
                {
                    // The gradient spans the object's current bounds, converted to an integer
                    // Rectangle. Both end colors take the same alpha from the transparency input.
                    // The angle input (0–360, initially 45) is passed in degrees as a float.
                    TO.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                                    new Rectangle(Convert.ToInt32(TO.GetVObjectBounds().X),
                                        Convert.ToInt32(TO.GetVObjectBounds().Y),
                                        Convert.ToInt32(TO.GetVObjectBounds().Width),
                                        Convert.ToInt32(TO.GetVObjectBounds().Height)),
                                    Color.FromArgb(Convert.ToInt32(Convert.ToInt32(txb_textTransparency.Value)), Convert.ToInt32(cbp_ColorGradientStart.SelectedColor.R), Convert.ToInt32(cbp_ColorGradientStart.SelectedColor.G), Convert.ToInt32(cbp_ColorGradientStart.SelectedColor.B)),
                                    Color.FromArgb(Convert.ToInt32(Convert.ToInt32(txb_textTransparency.Value)), Convert.ToInt32(cbp_ColorGradientEnd.SelectedColor.R), Convert.ToInt32(cbp_ColorGradientEnd.SelectedColor.G), Convert.ToInt32(cbp_ColorGradientEnd.SelectedColor.B)), Convert.ToSingle(txb_TextgradientAngle.Value)
                                    );
                    cmbTextGradientStyle.SelectedIndex = 1;
                }
                // Every field is written on each call, so a handler that changes one setting also
                // re-commits all the others from their stored values.
                TO.Font = textFont;
                TO.Format.LineAlignment = textLineAlign;
                TO.Format.Alignment = textAlign;
                TO.Text = tmpText;
                // Undo tracking is switched on before Update and SaveState, so that the updated
                // object is recorded as a state.
                MultilayerImageEditor.UndoRedoEnabled = true;
                MultilayerImageEditor.UndoRedoTrackingEnabled = true;
                TO.Update();
                MultilayerImageEditor.SaveState();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
}
        }
        /// <summary>
        /// SetData runs here rather than in the constructor, once the designer-built controls and
        /// the viewer reference are both in place.
        /// </summary>
        private void TextSettings_Load(object sender, EventArgs e)
        {
            try
            {
               
                SetData();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void txtTextInput_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // tmpText is refreshed even while isReady is false. This keeps the field equal to
                // the box after SetData assigns txtText.Text.
                tmpText = txtText.Text;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        /// <summary>
        /// Picking a plain color switches to solid mode. While isReady is false, as during loading,
        /// gradient is left unchanged.
        /// </summary>
        private void cbp_textColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                textColor = cbp_textColor.SelectedColor;
                if (isReady)
                {
                    gradient = false;
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void chkTextArea_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // ChangeTextArea and Resize are kept mutually exclusive: enabling the text area
                // disables resizing, and clearing it restores resizing. No ApplySettings or
                // SaveState call follows this change.
                TextVObject TO = (TextVObject)MultilayerImageEditor.CurrentDesigner.VObjects[0];
                if (chkUseAreaText.Checked == true)
                {
                    TO.SupportedActions[VObjectAction.ChangeTextArea].Enabled = true;
                    TO.SupportedActions[VObjectAction.Resize].Enabled = false;
                }
                else if (chkUseAreaText.Checked == false)
                {
                    TO.SupportedActions[VObjectAction.ChangeTextArea].Enabled = false;
                    TO.SupportedActions[VObjectAction.Resize].Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }
        #endregion

        #region Labels Placement 
        private void lblHorizAlignLineLeft_Click(object sender, EventArgs e)
        {
            try
            {
                textAlign = StringAlignment.Near;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void lblHorizAlignLineCenter_Click(object sender, EventArgs e)
        {
            try
            {
                textAlign = StringAlignment.Center;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void lblHorizAlignLineRight_Click(object sender, EventArgs e)
        {
            try
            {
                textAlign = StringAlignment.Far;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void lblVertAlignLineTop_Click(object sender, EventArgs e)
        {
            try
            {
                textLineAlign = StringAlignment.Near;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void lblVertAlignLineCenter_Click(object sender, EventArgs e)
        {
            try
            {
                textLineAlign = StringAlignment.Center;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void lblVertAlignLineBottom_Click(object sender, EventArgs e)
        {
            try
            {
                textLineAlign = StringAlignment.Far;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void cmbHorizAlignLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Index 0, 1 or 2 selects Near, Center or Far. Any other index, such as -1 when
                // nothing is selected, keeps the previous textAlign.
                if (cmbHorizontalAlignLine.SelectedIndex == 0)
                {
                    textAlign = StringAlignment.Near;
                }
                else if (cmbHorizontalAlignLine.SelectedIndex == 1)
                {
                    textAlign = StringAlignment.Center;
                }
                else if (cmbHorizontalAlignLine.SelectedIndex == 2)
                {
                    textAlign = StringAlignment.Far;
                }
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void cmbVertAlignLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Same mapping as the horizontal combo, applied to textLineAlign; an index outside
                // 0–2 keeps the previous value.
                if (cmbVerticalAlignLine.SelectedIndex == 0)
                {
                    textLineAlign = StringAlignment.Near;
                }
                else if (cmbVerticalAlignLine.SelectedIndex == 1)
                {
                    textLineAlign = StringAlignment.Center;
                }
                else if (cmbVerticalAlignLine.SelectedIndex == 2)
                {
                    textLineAlign = StringAlignment.Far;
                }
                if (isReady)
                {
                    ApplySettings();

                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        #endregion 
        #endregion

        #region Controls 

        private void cntlTextAngle_AngleChanged(object sender, EventArgs e)
        {
            try
            {
                // The angle is not stored in a field. ApplySettings reads txb_TextgradientAngle
                // directly, so it affects the brush only when gradient is true.
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void cbp_textColorGradient_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // The start and end picker handlers both switch to gradient mode before
                // reapplying. Picking either color therefore turns a solid fill into a gradient.
                gradient = true;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }
        private void cbp_textColorGradient_SelectedColorChanged2(object sender, EventArgs e)
        {
            try
            {
                // End-color counterpart of the start-color handler, with identical behavior.
                gradient = true;
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void txb_textTransparency_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // ApplySettings reads the transparency straight from the control. The input's
                // 0–255 range matches the alpha byte that Color.FromArgb accepts.
                if (isReady)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }

        private void cmbTextGradientStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While isReady is false, as during SetData, the selection is ignored so the
                // gradient flag SetData loaded stands. Only index 0 (solid) and index 1 (gradient)
                // change the mode.
                if (isReady == true)
                {
                    switch (cmbTextGradientStyle.SelectedIndex)
                    {
                        case 0:
                            gradient = false;
                            ApplySettings();
                            break;
                        case 1:
                            gradient = true;
                            ApplySettings();
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
                Logs();
            }
        }
        #endregion
        #endregion

        #region Logs 
        private void Logs()
        {
            try
            {
                // Writes the control values as name/value pairs labelled with the label captions.
                // They go inside a log scope named from the type name, this method's name and the
                // current layer's name. The separator is added after that scope closes. If this
                // method itself fails, the error is logged without calling Logs again.
                using (var _Method = AppState.AppErrorLog.EnterMethod(this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name + MultilayerImageEditor.CurrentLayer.Name + ")"))
                {
                    AppState.AppErrorLog.LogString(lb_Text.Text, txtText.Text.Trim());
                    AppState.AppErrorLog.LogString(lb_TextAlignmentLayout.Text, cmbHorizontalAlignLine.SelectedItem.ToString());
                    AppState.AppErrorLog.LogString(lb_Orientation.Text, cmbVerticalAlignLine.SelectedItem.ToString());
                    AppState.AppErrorLog.LogString(lb_Mode.Text, cmbTextGradientStyle.SelectedItem.ToString());
                    // Solid mode logs the single text color; gradient mode logs both end colors
                    // and the angle instead.
                    if (!gradient)
                    {
                        AppState.AppErrorLog.LogString(lb_TextColor.Text, cbp_textColor.SelectedColor.ToString());
                    }
                    else if (gradient == true)
                    {
                        AppState.AppErrorLog.LogString(lb_TextGradient.Text + "Start", cbp_ColorGradientStart.SelectedColor.ToString());
                        AppState.AppErrorLog.LogString(lb_TextGradient.Text + "End", cbp_ColorGradientEnd.SelectedColor.ToString());
                        AppState.AppErrorLog.LogInt("Text Gradient Angle", txb_TextgradientAngle.Value);
                    }
                    AppState.AppErrorLog.LogBool(chkUseAreaText.Text, chkUseAreaText.Checked);
                    AppState.AppErrorLog.LogInt(lb_TextTransparency.Text, txb_textTransparency.Value);
                }
                AppState.AppErrorLog.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.AppErrorLog.LogError(ex.ToString());
            }
        }
        #endregion
    }

}
