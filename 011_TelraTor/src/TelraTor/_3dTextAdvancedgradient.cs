/*
 * Lets the user pick one of 24 predefined advanced gradient schemes and a percentage, then applies
 * them to either the text fill or the background fill of an AxN3dText control. The host first
 * calls GetCntrls to hand over the target control and which fill to change. Until then _3dText is
 * null, so the slider and combo handlers only update fields. Load fills the combo box and selects
 * an entry. The selection handler maps the index to a PAGradientScheme value, and the slider
 * handler stores the percentage. Both then call ApplyAdvancedGradient, which reaches the COM fill
 * effect and calls SetPredefinedAdvancedGradient. Errors are logged and followed by a dump of the
 * current slider and combo state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using AxN3DTEXTLib;
using N3DTEXTLib;
using Support;
using Messages = TelraTor.Properties.Resources;
namespace TelraTor
{
    public sealed partial class _3dTextAdvancedgradient : UserControl
    {
        public _3dTextAdvancedgradient()
        {
            InitializeComponent();
        }
        #region Variable Decleration
        /// <summary>
        /// Last slider value passed to the fill effect. It stays 0 until ValueChanged fires,
        /// because the designer sets Value = 1 before it attaches the handler, so picking a scheme
        /// first sends 0.
        /// </summary>
        private int _percentage;
        /// <summary>
        /// Scheme chosen from the combo index; holds the enum's default value until a selection is
        /// mapped.
        /// </summary>
        private PAGradientScheme _gradientScheme;
        /// <summary>
        /// Panel received from the host in GetCntrls and stored with the other targets.
        /// </summary>
        private Panel _pAdvancedGradient;
        /// <summary>
        /// Target control; while null, selection and slider changes are remembered but not applied.
        /// </summary>
        private AxN3dText _3dText;
        /// <summary>
        /// Chooses text versus background fill; defaults to textAdvancedGradient (0) until
        /// GetCntrls sets it.
        /// </summary>
        private advancedGradientTextBackgroundsType _type;
        #endregion

        private void LblAdvancedGradientClick(object sender, EventArgs e)
        {

        }

        private void AdvancedGradientPanel_Load(object sender, EventArgs e)
        {
            try
            {
                Messager.Caption = Messages.FontLoading;
                // Guard so a second Load does not append the 24 names again.
                if (advancedGradientlistbox.Items.Count == 0)
                {
                    advancedGradientlistbox.Items.AddRange(new object[] {"Button",
                        "Neon Green Light",
                        "Neon Red Light",
                        "Unique Light Mix",
                        "Light Dots",
                        "Light Shards",
                        "Light Smear",
                        "Light Hearts",
                        "Glaring Light",
                        "Light Red",
                        "Light Peach",
                        "Light Peanuts",
                        "Light Grape",
                        "Light Orange",
                        "Light Neon Green",
                        "Light Pink",
                        "Light Blue",
                        "Light Yellow",
                        "Glaring Darks",
                        "Extreme Dark Teal",
                        "Dark Red & Blue Laser",
                        "Dark Teal & Pink Laser",
                        "Dark Green Laser",
                        "Dark Blue Laser"});
                    // Index 2 is "Neon Red Light". Setting SelectedIndex raises the
                    // selection-change events, so the handler maps it to
                    // PAGradientSchemeNeonRedLight and applies it if a target is already set.
                    advancedGradientlistbox.SelectedIndex = 2;
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                TrackEventOnGoogleAnalytics();
            }
        }
        private void PercentageSliderValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Slider range is 1 to 14 from the designer, so the value always fits the short
                // cast in ApplyAdvancedGradient.
                _percentage = percentageSlider.Value;
                // Keeps the slider's right-hand label showing the same number as Value.
                percentageSlider.Text = _percentage.ToString();
               
                // Skip applying until GetCntrls has supplied a target control.
                if (_3dText != null)
                {
                    ApplyAdvancedGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                TrackEventOnGoogleAnalytics();
            }
        }
        public void SetLabelHeads(string slblHeads)
        {
            
        }
        /// <summary>
        /// Maps the combo index to a scheme by position, so this chain must stay in the same order
        /// as the AddRange list in Load. For example, index 9 is "Light Red" and maps to
        /// PAGradientSchemeLightRed. An index of -1 or one outside 0–23 matches no branch and
        /// leaves _gradientScheme unchanged, but it is still reapplied below.
        /// </summary>
        private void AdvancedGradientSelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (advancedGradientlistbox.SelectedIndex == 0)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeButton;
                }
                else if (advancedGradientlistbox.SelectedIndex == 1)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeNeonGreenLight;
                }
                else if (advancedGradientlistbox.SelectedIndex == 2)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeNeonRedLight;
                }
                else if (advancedGradientlistbox.SelectedIndex == 3)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeUniqueLightMix;
                }
                else if (advancedGradientlistbox.SelectedIndex == 4)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightDots;
                }
                else if (advancedGradientlistbox.SelectedIndex == 5)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightShards;
                }

                else if (advancedGradientlistbox.SelectedIndex == 6)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightSmear;
                }
                else if (advancedGradientlistbox.SelectedIndex == 7)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightHearts;
                }
                else if (advancedGradientlistbox.SelectedIndex == 8)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeGlaringLight;
                }
                else if (advancedGradientlistbox.SelectedIndex == 9)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightRed;
                }
                else if (advancedGradientlistbox.SelectedIndex == 10)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightPeach;
                }
                else if (advancedGradientlistbox.SelectedIndex == 11)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightPeanuts;
                }
                else if (advancedGradientlistbox.SelectedIndex == 12)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightGrape;
                }
                else if (advancedGradientlistbox.SelectedIndex == 13)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightOrange;
                }
                else if (advancedGradientlistbox.SelectedIndex == 14)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightNeonGreen;
                }
                else if (advancedGradientlistbox.SelectedIndex == 15)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightPink;
                }
                else if (advancedGradientlistbox.SelectedIndex == 16)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightBlue;
                }
                else if (advancedGradientlistbox.SelectedIndex == 17)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeLightYellow;
                }
                else if (advancedGradientlistbox.SelectedIndex == 18)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeGlaringDarks;
                }
                else if (advancedGradientlistbox.SelectedIndex == 19)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeExtremeDarkTeal;
                }
                else if (advancedGradientlistbox.SelectedIndex == 20)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeDarkRedBlueLaser;
                }
                else if (advancedGradientlistbox.SelectedIndex == 21)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeDarkTealPinkLaser;
                }
                else if (advancedGradientlistbox.SelectedIndex == 22)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeDarkGreenLaser;
                }
                else if (advancedGradientlistbox.SelectedIndex == 23)
                {
                    _gradientScheme = PAGradientScheme.PAGradientSchemeDarkBlueLaser;
                }
                // Reapply with the current percentage so the new scheme shows straight away.
                if (_3dText != null)
                {
                    ApplyAdvancedGradient();
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                TrackEventOnGoogleAnalytics();
            }
        }
        /// <summary>
        /// Stores references only, with no validation. Passing a null textNew makes later changes
        /// update fields without applying them. Calling it does not apply the current selection;
        /// that happens on the next slider or combo change.
        /// </summary>
        public void GetCntrls(Panel pNew, AxN3dText textNew, advancedGradientTextBackgroundsType typeAdvancedGradient)
        {
            try
            {
                _pAdvancedGradient = pNew;
                _3dText = textNew;
                _type = typeAdvancedGradient;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                TrackEventOnGoogleAnalytics();
            }
        }
        private void ApplyAdvancedGradient()
        {
            try
            {
                // Text fill uses the control's own FillEffect; the background branch first casts
                // Background() to IDualBackground and uses its FillEffect. Both call the same
                // SetPredefinedAdvancedGradient with identical arguments.
                if (_type == advancedGradientTextBackgroundsType.textAdvancedGradient)
                {
                    ((IDualFillEffect)((_3dText.FillEffect()))).SetPredefinedAdvancedGradient(_gradientScheme, (short)_percentage);
                }
                else if (_type == advancedGradientTextBackgroundsType.backgroundsAdvancedGradient)
                {
                    ((IDualFillEffect)(((IDualBackground)_3dText.Background()).FillEffect())).SetPredefinedAdvancedGradient(_gradientScheme, (short)_percentage);
                    // Only the background branch writes this debug line. It reads the slider and
                    // combo directly rather than the cached fields.
                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage("Advanced gradient percentage: " + percentageSlider.Value.ToString() + ", type: " + advancedGradientlistbox.SelectedItem.ToString());
                    }
                }
                // Clears the shared paint flag after either branch. If the COM call throws, this
                // line is skipped and the flag keeps its previous value.
                AppState.IsPaintNeeded = false;
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
                TrackEventOnGoogleAnalytics();
            }
        }

        private void AdvancedGradientSelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Writes to AppState.Log rather than any external service. It logs the label captions as
        /// keys with the slider value and the selected combo text.
        /// </summary>
        private void TrackEventOnGoogleAnalytics()
        {
            try
            {
                // EnterMethod returns a disposable scope, so the two entries below are grouped
                // under "AdvancedGradientPanel" until the using block ends.
                using (AppState.Log.EnterMethod("AdvancedGradientPanel"))
                {
                    AppState.Log.LogInt(_lblPercentage.Text, percentageSlider.Value);
                    // If no item is selected, SelectedItem is null and ToString throws. The inner
                    // catch then logs that error, and no separator is written.
                    AppState.Log.LogString(_lblGradientType.Text, advancedGradientlistbox.SelectedItem.ToString());
                }
                AppState.Log.LogSeparator();
            }
            catch (Exception ex)
            {
                // No further tracking call here, so a failure while logging cannot recurse back
                // into this method.
                AppState.Log.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Selects which fill effect ApplyAdvancedGradient targets; any other value makes it change
        /// nothing but still clear IsPaintNeeded.
        /// </summary>
        public enum advancedGradientTextBackgroundsType
        {
            textAdvancedGradient=0,
            backgroundsAdvancedGradient=1
        }
    }
}
