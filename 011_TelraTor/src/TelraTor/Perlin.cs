/*
 * A user control whose load handler fills its header label from a decoded stored string;
 * InitializeComponent builds its layout.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Support;
using Leadtools;

namespace TelraTor
{
    public sealed partial class Perlin : UserControl
    {
        public Perlin()
        {
            InitializeComponent();
        }
        private void Perlin_Load(object sender, EventArgs e)
        {
            CapX1.Text = HelperClass.Base64Decode(MagicControlsXP.CC16);
        }
    }
}
