using System;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.Transforms;

namespace TelraTor
{
    /// <summary>
    /// Picks one Graphics Mill direction with a radio button per direction; raises
    /// Direction_CheckedChanged when the choice changes.
    /// </summary>
    public sealed class DirectionSelector : UserControl
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
        private Direction direction;

        public event EventHandler Direction_CheckedChanged;

        public DirectionSelector()
        {
            buttons.Dock = DockStyle.Fill;
            foreach (Direction value in Enum.GetValues(typeof(Direction)))
            {
                RadioButton button = new RadioButton();
                button.Tag = value;
                button.Text = value.ToString();
                button.AutoSize = true;
                button.CheckedChanged += OnButtonCheckedChanged;
                buttons.Controls.Add(button);
            }
            Controls.Add(buttons);
            Direction = Direction.Down;
        }

        public Direction Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                foreach (RadioButton button in buttons.Controls)
                {
                    button.Checked = (Direction)button.Tag == value;
                }
            }
        }

        private void OnButtonCheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Checked && (Direction)button.Tag != direction)
            {
                direction = (Direction)button.Tag;
                if (Direction_CheckedChanged != null)
                {
                    Direction_CheckedChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
