/*
 * Provides a one-button control that turns a caller-supplied 3D text view by 90 degrees per click,
 * either in rotation or in elevation, and copies the new angle onto a caller-supplied slider. The
 * constructor stores the mode and the passed panel, view and slider. Load picks the button caption
 * for the mode, and each click dispatches to AnimateRotation or AnimateRise. Both methods share
 * the click counter and the angle field. Exceptions in construction, load and clicks are written
 * to the application log instead of propagating.
 */
namespace TelraTor
{
    using Support;
    using AxN3DTEXTLib;
    using N3DTEXTLib;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class _3dTextAnimateRotation : UserControl
    {
        private IContainer components;
        private ButtonX _3dBtnRotateNow;
        private Panel _3dPnlSelectedControlPanel;
        private AxN3dText _3dPnlAnimatingText;
        private Slider _3dSliderAnimationSpeed;
        /// <summary>
        /// Set in the constructor, it selects both the button caption and which animation a click
        /// runs.
        /// </summary>
        private TypeConstatnts _type;
        /// <summary>
        /// Position within the four-click cycle; it is reset to zero on the fourth click.
        /// </summary>
        private int _clickCounter;
        /// <summary>
        /// Starts at 270 so that the first click, which adds 90, lands on 360.
        /// </summary>
        private int rot = 270;
        public _3dTextAnimateRotation()
        {
        }

        public _3dTextAnimateRotation
         ( TypeConstatnts _type,
            Panel PanelPass,
            AxN3dText TextPass,
            Slider _SliderPass
        )
        {
            try
            {
                InitializeComponent();
                this._type = _type;

                if (_type == TypeConstatnts.AnimateRotation)
                {
                    _3dPnlSelectedControlPanel = PanelPass;
                    _3dPnlAnimatingText = TextPass;
                    _3dSliderAnimationSpeed = _SliderPass;
                }

                else if (_type == TypeConstatnts.AnimateElevation)
                {
                    _3dPnlSelectedControlPanel = PanelPass;
                    _3dPnlAnimatingText = TextPass;
                    _3dSliderAnimationSpeed = _SliderPass;
                }
            }
            catch (Exception exception)
            {
                // Errors from building the layout or storing the controls are logged, and
                // construction still completes.
                AppState.Log.LogError(exception.ToString());
            }
        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._3dBtnRotateNow = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _3dBtnRotateNow
            // 
            this._3dBtnRotateNow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._3dBtnRotateNow.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this._3dBtnRotateNow.Location = new System.Drawing.Point(14, 25);
            this._3dBtnRotateNow.Name = "_3dBtnRotateNow";
            this._3dBtnRotateNow.Size = new System.Drawing.Size(143, 26);
            this._3dBtnRotateNow.TabIndex = 8;
            this._3dBtnRotateNow.Text = "Rotate Now!";
            this._3dBtnRotateNow.Click += new System.EventHandler(this._3dBtnRotateNow_Click);
            // 
            // _3dTextAnimateRotation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this._3dBtnRotateNow);
            this.Name = "_3dTextAnimateRotation";
            this.Size = new System.Drawing.Size(614, 145);
            this.Load += new System.EventHandler(this._3dTextAnimateRotation_Load);
            this.ResumeLayout(false);

        }

        private void _3dTextAnimateRotation_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Only the elevation mode changes the caption, because the rotation text is the
                // same as the designer default.
                switch (_type)
                {
                    case TypeConstatnts.AnimateRotation:
                        _3dBtnRotateNow.Text = "Rotate Now!";
                        break;
                    case TypeConstatnts.AnimateElevation:
                        _3dBtnRotateNow.Text = "Elevate Now!";
                        break;
                }
            }
            catch (Exception exception)
            {
                AppState.Log.LogError(exception.ToString());
            }
        }

        private void _3dBtnRotateNow_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (_type)
                {
                    case TypeConstatnts.AnimateRotation:
                        AnimateRotation();
                        break;
                    case TypeConstatnts.AnimateElevation:
                        AnimateRise();
                        break;
                }
            }
            catch (Exception exception)
            {
                AppState.Log.LogError(exception.ToString());
            }
        }

        private void AnimateRotation()
        {
            try
            {
                _clickCounter = _clickCounter + 1;
                ((IDual3DView)this._3dPnlAnimatingText.Get3DView()).Rotation = (float)(this.rot = this.rot + 90);

                // The slider receives the same angle that the view has just been given.
                this._3dSliderAnimationSpeed.Value = this.rot;
                // Trace from rot 270: click one shows 360 and then resets rot to 0, clicks two and
                // three show 90 and 180, and click four shows 270 and resets the counter to 0 and
                // rot to 270, so the view cycles through 360, 90, 180, 270.
                if (_clickCounter == 1)
                {
                    rot = 0;
                }
                else if (_clickCounter == 4)
                {
                    _clickCounter = 0;
                    rot = 270;
                }
            }
            catch (Exception exception)
            {
                AppState.Log.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Runs the same four-step angle cycle as AnimateRotation, but applies it to the view's
        /// Elevation.
        /// </summary>
        private void AnimateRise()
        {
            try
            {
                _clickCounter = _clickCounter + 1;
                ((IDual3DView)this._3dPnlAnimatingText.Get3DView()).Elevation = (float)(this.rot = this.rot + 90);
                this._3dSliderAnimationSpeed.Value = this.rot;
                if (_clickCounter == 1)
                {
                    rot = 0;
                }
                else if (_clickCounter == 4)
                {
                    _clickCounter = 0;
                    rot = 270;
                }
            }
            catch (Exception exception)
            {
                AppState.Log.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Selects the mode; the switches handle only these two values.
        /// </summary>
        public enum TypeConstatnts
        {
            AnimateRotation,
            AnimateElevation
        }
    }
}
