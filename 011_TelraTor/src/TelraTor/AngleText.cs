/*
 * Combines a 0 to 360 integer input with a 39-pixel dial that draws the current angle as a line
 * from its center. Dragging on the dial converts the pointer position to degrees and writes it
 * into the input; input changes forward to the public angleControl_ValueChanged event, raise the
 * private callback and repaint the dial. Errors in the handlers are logged rather than thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Support;
namespace TelraTor
{
	public sealed class AngleText : UserControl
	{
		private delegate void ValueChangedCallback(object sender, EventArgs e);
		private System.ComponentModel.IContainer components;
		internal Panel DialPanel;
		internal DevComponents.Editors.IntegerInput AngleInput;
		private bool dragging;
		private AngleText.ValueChangedCallback valueChangedCallback;
		private EventHandler angleValueChanged;
		public AngleText()
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.DialPanel = new Panel();
			this.AngleInput = new DevComponents.Editors.IntegerInput();
			((System.ComponentModel.ISupportInitialize)this.AngleInput).BeginInit();
			base.SuspendLayout();
			this.DialPanel.BackColor = Color.White;
			this.DialPanel.Location = new Point(64, 0);
			this.DialPanel.Name = StringResourceTable.ReadInternedString(5655);
			this.DialPanel.Size = new Size(39, 39);
			this.DialPanel.TabIndex = 4;
			this.DialPanel.TabStop = true;
			this.DialPanel.Paint += new PaintEventHandler(this.DialPanel_Paint);
			this.DialPanel.MouseMove += new MouseEventHandler(this.DialPanel_MouseMove);
			this.DialPanel.MouseDown += new MouseEventHandler(this.DialPanel_MouseDown);
			this.DialPanel.MouseUp += new MouseEventHandler(this.DialPanel_MouseUp);
			this.AngleInput.BackgroundStyle.Class = StringResourceTable.ReadInternedString(5668);
			this.AngleInput.Location = new Point(0, 11);
			this.AngleInput.MaxValue = 360;
			this.AngleInput.MinValue = 0;
			this.AngleInput.Name = StringResourceTable.ReadInternedString(5715);
			this.AngleInput.ShowUpDown = true;
			this.AngleInput.Size = new Size(56, 20);
			this.AngleInput.TabIndex = 5;
			this.AngleInput.ValueChanged += new EventHandler(this.AngleInput_ValueChanged);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.AngleInput);
			base.Controls.Add(this.DialPanel);
			base.Name = StringResourceTable.ReadInternedString(5744);
			base.Size = new Size(103, 39);
			((System.ComponentModel.ISupportInitialize)this.AngleInput).EndInit();
			base.ResumeLayout(false);
		}
		[SpecialName]
		private void AddValueChangedCallback(AngleText.ValueChangedCallback callback)
		{
			this.valueChangedCallback = (AngleText.ValueChangedCallback)Delegate.Combine(this.valueChangedCallback, callback);
		}
		[SpecialName]
		private void RemoveValueChangedCallback(AngleText.ValueChangedCallback callback)
		{
			this.valueChangedCallback = (AngleText.ValueChangedCallback)Delegate.Remove(this.valueChangedCallback, callback);
		}
		public int Value
		{
			get
			{
				return Convert.ToInt32(this.AngleInput.Value);
			}
			set
			{
				this.AngleInput.Value = value;
				if (this.valueChangedCallback != null)
				{
					this.valueChangedCallback(this, new EventArgs());
				}
			}
		}
		private void DialPanel_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				e.Graphics.DrawEllipse(new Pen(Color.Black, 2f), 1, 1, 36, 36);
				e.Graphics.DrawEllipse(new Pen(Color.Black, 1f), 18, 18, 3, 3);
				// Center is (19,19) with radius 18; screen y grows downward, so angles turn
				// clockwise: 90 puts the tip at (19,37), straight down.
				float x = Convert.ToSingle(Math.Cos(Convert.ToSingle(this.AngleInput.Value) / 180f * 3.141592653589793) * 18.0 + 19.0);
				float y = Convert.ToSingle(Math.Sin(Convert.ToSingle(this.AngleInput.Value) / 180f * 3.141592653589793) * 18.0 + 19.0);
				e.Graphics.DrawLine(new Pen(Color.Black, 1f), 19f, 19f, x, y);
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
			}
		}
		public event EventHandler angleControl_ValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.angleValueChanged = (EventHandler)Delegate.Combine(this.angleValueChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.angleValueChanged = (EventHandler)Delegate.Remove(this.angleValueChanged, value);
			}
		}
		/// <summary>
		/// Public subscribers receive the input control as sender, while the private callback
		/// receives this control.
		/// </summary>
		private void AngleInput_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.angleValueChanged != null)
				{
					this.angleValueChanged(sender, e);
				}
				if (this.valueChangedCallback != null)
				{
					this.valueChangedCallback(this, new EventArgs());
				}
				this.DialPanel.Refresh();
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
			}
		}
		private void DialPanel_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Reusing the move handler lets a single click set the angle without any drag.
				this.dragging = true;
				this.DialPanel_MouseMove(this.DialPanel, e);
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
			}
		}
		private void DialPanel_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (this.dragging)
				{
					int angle;
					// A vertical offset would divide by zero, so it is mapped directly: below the
					// center 90, above it 270.
					if (e.X - 19 == 0)
					{
						if (e.Y - 19 >= 0)
						{
							angle = 90;
						}
						else
						{
							angle = 270;
						}
					}
					else if (e.X - 19 > 0)
					{
						// Atan yields -90 to 90 degrees; negatives are shifted up, so (29,9) gives
						// atan(-1) = -45, then 315.
						angle = Convert.ToInt32(Math.Atan((double)(Convert.ToSingle(e.Y - 19) / Convert.ToSingle(e.X - 19))) / 3.1415926535897931 * 180.0);
						if (angle < 0)
						{
							angle = 360 + angle;
						}
					}
					else
					{
						// On the left half 180 is added: (9,29) gives (1 - 0.25) * 180 = 135.
						angle = Convert.ToInt32((1.0 + Math.Atan((double)(Convert.ToSingle(e.Y - 19) / Convert.ToSingle(e.X - 19))) / 3.1415926535897931) * 180.0);
					}
					// Rounding can produce 360 (from 359.6, say); the modulo folds it to 0.
					this.AngleInput.Value = Convert.ToInt32(Convert.ToDecimal(angle % 360));
					this.DialPanel.Refresh();
					if (this.valueChangedCallback != null)
					{
						this.valueChangedCallback(this, new EventArgs());
					}
				}
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
			}
		}
		private void DialPanel_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				this.dragging = false;
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
			}
		}
	}
}
