/*
 * Steps the elevation of a 3-D text control by 90 degrees on each button click. The host must call
 * GetControls to hand over the panel, text and slider before clicking, because Animate reads the
 * stored text control. Errors are logged, not rethrown.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using AxN3DTEXTLib;
using N3DTEXTLib;

namespace TelraTor
{
    public sealed partial class _3dTextAnimateElevation : UserControl
    {
    public _3dTextAnimateElevation()
        {
            InitializeComponent();
        }
        private Panel pan;
        private AxN3dText text;
        private Slider bar;
        /// <summary>
        /// Clicks since the last reset, cycling 1 to 4 and then back to 0.
        /// </summary>
        private int _animatePosition;
        /// <summary>
        /// Last elevation set, read and advanced before the position checks run.
        /// </summary>
        private int _angleCounter = 270;

        private void _3dTextAnimateElevation_Load(object sender, EventArgs e)
        {
        }

        private void btnAnimate_Click(object sender, EventArgs e)
        {
            try { Animate(); }
            catch (Exception exception)
            {
                Support.AppState.Log.LogError(exception.ToString());
            }
        }
        public void GetControls(Panel panel1, AxN3dText text1,Slider slider1)
        {
            try
            {
                pan = panel1;
                text = text1;
                  bar =slider1;
            }
            catch (Exception exception)
            {
                Support.AppState.Log.LogError(exception.ToString());
            }
        }
       
        private void Animate()
        {

            try
            {
                // Trace from the start (position 0, angle 270): the clicks set elevation to 360,
                // 90, 180, then 270, and on the fourth click both fields reset so the cycle
                // repeats.
                _animatePosition = _animatePosition + 1;
                ((IDual3DView)text.Get3DView()).Elevation = _angleCounter = _angleCounter + 90;      
                if ((_animatePosition == 1))
                {
                    // After 360 is applied, the angle restarts at 0 so the next click gives 90
                    // rather than 450.
                    _angleCounter = 0;
                }
                else if ((_animatePosition == 4))
                {
                    _animatePosition = 0;
                    _angleCounter = 270;
                }

             
            }
            catch (Exception exception)
            {
                Support.AppState.Log.LogError(exception.ToString());
            }
        }
    }
}
