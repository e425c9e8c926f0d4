/*
 * A small settings panel that turns on jittering for a 3D text control passed in by the caller,
 * with two sliders for jittering deviation and sample count. Each slider change writes the value
 * into the control's settings, calls Update, shows the value in the slider's text and clears
 * AppState.IsPaintNeeded. Any exception is logged, followed by a dump of both slider values.
 */
#region

using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

#endregion

namespace TelraTor
{
    public sealed class _3dTextJitter : UserControl
    {
        private AxN3DTEXTLib.AxN3dText my3dText;

        private Panel panelnew;

        #region Control Objects

        private System.ComponentModel.IContainer _components = null;

        private LabelX _labelDeviation;
        private LabelX _labelSamples;
        private DevComponents.DotNetBar.Controls.Slider _sliderDeviation;
        private DevComponents.DotNetBar.Controls.Slider _sliderSamples;
        private DevComponents.DotNetBar.Controls.CheckBoxX _checkPreview;

        #endregion
        #region Constructor & Destructor
        public _3dTextJitter(AxN3DTEXTLib.AxN3dText _my3dText, Panel _panelnew)
        {
            InitializeComponent();

            my3dText = _my3dText;
            panelnew = _panelnew;
        }
        #endregion

        #region Event Functions
        private void OnDeviationSliderValueChanged(object sender, EventArgs e)
        {
            try
            {
                //Set My3DText Options
                my3dText.Settings().JitteringDeviation = (float)_sliderDeviation.Value;
                // The slider text is set only after Update, so a failed settings call leaves the
                // old text showing.
                my3dText.Update();
                _sliderDeviation.Text = _sliderDeviation.Value.ToString();

                Support.AppState.IsPaintNeeded = false;

                if (Support.AppState.IsDebugMode)
                    Support.AppState.DebugLog.LogMessage("_sliderDeviation.Text: " + _sliderDeviation.Text + ", _sliderSamples.Text: " + _sliderSamples.Text);
            }
            catch (Exception exc)
            {
                Support.AppState.Log.LogError(exc.ToString());

                // Logs both current slider values, so the log shows the state that failed.
                Function_LogMessage();
            }
        }

        private void OnSamplesSliderValueChanged(object sender, EventArgs e)
        {
            try
            {
                //Set My3DText Options
                my3dText.Settings().JitteringSamples = Convert.ToInt16(_sliderSamples.Value);
                // Update pushes the new setting to the rendered text.
                my3dText.Update();
                // Convert.ToInt16 takes the slider value, which the designer limits to 2 through
                // 16.
                _sliderSamples.Text = _sliderSamples.Value.ToString();

                Support.AppState.IsPaintNeeded = false;

                if (Support.AppState.IsDebugMode)
                    Support.AppState.DebugLog.LogMessage("_sliderDeviation.Text: " + _sliderDeviation.Text + ", _sliderSamples.Text: " + _sliderSamples.Text);
            }
            catch (Exception exc)
            {
                Support.AppState.Log.LogError(exc.ToString());

                Function_LogMessage();
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                //Set My3DText Options
                my3dText.Settings().UseJittering = true;
                // Both texts come from the deviation slider's Minimum, so the samples slider shows
                // that value rather than its own value of 2 until it is moved.
                _sliderDeviation.Text = _sliderSamples.Text = _sliderDeviation.Minimum.ToString();
            }
            catch (Exception exc)
            {
                Support.AppState.Log.LogError(exc.ToString());

                Function_LogMessage();
            }
        }

        private void OnCheckPreviewCheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Misc Functions

        private void Function_LogMessage()
        {
            try
            {
                // The using closes the scope from EnterMethod after both values are logged; the
                // separator is written outside it.
                using (Support.AppState.Log.EnterMethod("Function_LogMessage"))
                {
                    Support.AppState.Log.LogInt(_labelDeviation.Text, _sliderDeviation.Value);
                    Support.AppState.Log.LogInt(_labelSamples.Text, _sliderSamples.Value);
                }
                Support.AppState.Log.LogSeparator();
            }
            catch (Exception exc)
            {
                Support.AppState.Log.LogError(exc.ToString());
            }
        }
        #endregion

        #region Auto Generated Code

        /// <summary>
        /// _components is never assigned here, so it is disposed only if something else sets it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                {
                    _components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each ValueChanged handler is attached after that slider's Value is set, so the starting
        /// values of 0 and 2 raise no change event before my3dText is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelDeviation = new DevComponents.DotNetBar.LabelX();
            this._labelSamples = new DevComponents.DotNetBar.LabelX();
            this._sliderDeviation = new DevComponents.DotNetBar.Controls.Slider();
            this._sliderSamples = new DevComponents.DotNetBar.Controls.Slider();
            this._checkPreview = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // _labelDeviation
            // 
            this._labelDeviation.Location = new System.Drawing.Point(5, 10);
            this._labelDeviation.Name = "_labelDeviation";
            this._labelDeviation.Size = new System.Drawing.Size(52, 23);
            this._labelDeviation.TabIndex = 0;
            this._labelDeviation.Text = "Deviation";
            // 
            // _labelSamples
            // 
            this._labelSamples.Location = new System.Drawing.Point(5, 35);
            this._labelSamples.Name = "_labelSamples";
            this._labelSamples.Size = new System.Drawing.Size(52, 23);
            this._labelSamples.TabIndex = 1;
            this._labelSamples.Text = "Samples";
            // 
            // _sliderDeviation
            // 
            this._sliderDeviation.FocusCuesEnabled = false;
            this._sliderDeviation.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this._sliderDeviation.LabelWidth = 23;
            this._sliderDeviation.Location = new System.Drawing.Point(60, 8);
            this._sliderDeviation.Name = "_sliderDeviation";
            this._sliderDeviation.Size = new System.Drawing.Size(145, 30);
            this._sliderDeviation.TabIndex = 2;
            this._sliderDeviation.Text = "0";
            this._sliderDeviation.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this._sliderDeviation.Value = 0;
            this._sliderDeviation.ValueChanged += new System.EventHandler(this.OnDeviationSliderValueChanged);
            // 
            // _sliderSamples
            // 
            this._sliderSamples.FocusCuesEnabled = false;
            this._sliderSamples.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this._sliderSamples.LabelWidth = 23;
            this._sliderSamples.Location = new System.Drawing.Point(60, 35);
            this._sliderSamples.Maximum = 16;
            this._sliderSamples.Minimum = 2;
            this._sliderSamples.Name = "_sliderSamples";
            this._sliderSamples.Size = new System.Drawing.Size(145, 30);
            this._sliderSamples.TabIndex = 3;
            this._sliderSamples.Text = "0";
            this._sliderSamples.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this._sliderSamples.Value = 2;
            this._sliderSamples.ValueChanged += new System.EventHandler(this.OnSamplesSliderValueChanged);
            // 
            // _checkPreview
            // 
            this._checkPreview.Location = new System.Drawing.Point(5, 61);
            this._checkPreview.Name = "_checkPreview";
            this._checkPreview.Size = new System.Drawing.Size(126, 23);
            this._checkPreview.TabIndex = 4;
            this._checkPreview.Text = "Preview 3D Text";
            this._checkPreview.Visible = false;
            this._checkPreview.CheckedChanged += new System.EventHandler(this.OnCheckPreviewCheckedChanged);
            // 
            // _3dTextJitter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._checkPreview);
            this.Controls.Add(this._sliderSamples);
            this.Controls.Add(this._sliderDeviation);
            this.Controls.Add(this._labelSamples);
            this.Controls.Add(this._labelDeviation);
            this.Name = "_3dTextJitter";
            this.Size = new System.Drawing.Size(209, 86);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
