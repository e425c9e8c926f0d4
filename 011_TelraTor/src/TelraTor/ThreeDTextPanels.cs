using System;
using System.Drawing;
using System.Windows.Forms;
using AxN3DTEXTLib;
using N3DTEXTLib;

namespace TelraTor
{
    /// <summary>
    /// The 3D text's lighting: whether it is lit and its light scheme, applied to the text control
    /// passed to GetCntrls.
    /// </summary>
    public sealed class LighteningControls : UserControl
    {
        private readonly CheckBox enableCheckBox = new CheckBox();
        private readonly ComboBox schemeComboBox = new ComboBox();
        private AxN3dText text;

        public LighteningControls()
        {
            Size = new Size(240, 70);
            enableCheckBox.Location = new Point(8, 8);
            enableCheckBox.Size = new Size(220, 22);
            enableCheckBox.CheckedChanged += delegate { Apply(); };
            schemeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            schemeComboBox.Location = new Point(8, 36);
            schemeComboBox.Size = new Size(220, 21);
            foreach (LightScheme scheme in Enum.GetValues(typeof(LightScheme)))
            {
                schemeComboBox.Items.Add(scheme);
            }
            schemeComboBox.SelectedIndexChanged += delegate { Apply(); };
            Controls.Add(enableCheckBox);
            Controls.Add(schemeComboBox);
        }

        public void GetCntrls(Panel panel, AxN3dText text3d, bool singleDimensional)
        {
            text = null;
            enableCheckBox.Checked = text3d.LightModel().EnableLighting;
            text = text3d;
        }

        private void Apply()
        {
            if (text == null)
            {
                return;
            }
            NLightModel lights = text.LightModel();
            lights.EnableLighting = enableCheckBox.Checked;
            if (schemeComboBox.SelectedItem != null)
            {
                lights.SetLightScheme((LightScheme)schemeComboBox.SelectedItem);
            }
            text.Update();
        }
    }

    /// <summary>
    /// The depth of the 3D text's extrusion in hundredths of the text's height; flat
    /// (single-dimensional) text has none to set.
    /// </summary>
    public sealed class _3dTextExtrusion : UserControl
    {
        private readonly TrackBar depthTrackBar = new TrackBar();
        private AxN3dText text;

        public _3dTextExtrusion()
        {
            Size = new Size(240, 50);
            depthTrackBar.Location = new Point(8, 8);
            depthTrackBar.Size = new Size(224, 45);
            depthTrackBar.Maximum = 100;
            depthTrackBar.ValueChanged += delegate
            {
                if (text != null)
                {
                    text.TextExtrusion = depthTrackBar.Value / 100f;
                    text.Update();
                }
            };
            Controls.Add(depthTrackBar);
        }

        public void GetCntrls(Panel panel, AxN3dText text3d, bool singleDimensional)
        {
            text = null;
            depthTrackBar.Value = Math.Max(0, Math.Min(100, (int)(text3d.TextExtrusion * 100f)));
            depthTrackBar.Enabled = !singleDimensional;
            text = text3d;
        }
    }
}
