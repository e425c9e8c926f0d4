#region

using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Support;

#endregion

namespace TelraTor
{
	public sealed class SplashLoad : Office2007Form
	{
		#region Variable

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrGo;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbStatus;
		private DevComponents.DotNetBar.LabelX lblPercent;
		private DevComponents.DotNetBar.LabelX lblStatus;

		private static SplashLoad _mySplashScreen;
		private static Thread _thread1;
		#endregion

		public SplashLoad()
		{
			InitializeComponent();
		}

		#region Shared Methods

		/// <summary>
		/// Starts the splash screen on its own background thread.
		/// </summary>
		public static void ShowSplashScreen()
		{
			try
			{
				// Make sure it is only launched once.
				if (_mySplashScreen != null) return;

				_thread1 = new Thread(ShowForm) {IsBackground = true, ApartmentState = ApartmentState.STA};

				_thread1.Start();
				// The form is made on the splash thread: wait until it has its window, so that the
				// progress and close calls that follow reach it.
				while (_thread1?.IsAlive == true && _mySplashScreen?.IsHandleCreated != true) Thread.Sleep(10);
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
				_thread1 = null;
				_mySplashScreen.Close();
			}

		}

		/// <summary>
		/// Static method to display the actual form as a singleton.
		/// </summary>
		private static void ShowForm()
		{
			try
			{
				_mySplashScreen = new SplashLoad();
				Application.Run(_mySplashScreen);
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
				_thread1 = null;
				_mySplashScreen.Close();
			}
		}

		/// <summary>
		/// A static method to close the Splash Screen.
		/// </summary>
		public static void CloseForm()
		{

			try
			{
				// Nothing to close once the splash has closed.
				if (_mySplashScreen == null) return;
				if (_mySplashScreen.InvokeRequired)
				{
					var d = new ThreadSafeCall(CloseForm);
					_mySplashScreen.Invoke(d);
				}
				else
				{
					_thread1 = null;
					// Mono's forms ignore a close request while the form is disabled.
					_mySplashScreen.Enabled = true;
					_mySplashScreen.Close();
				}
			}
			catch (Exception)
			{
				_thread1 = null;
				_mySplashScreen.Close();
			}
		}

		#region ThreadSafeCall Delegate

		private delegate void ThreadSafeCall();
		#endregion


		/// <summary>
		/// A static method to display the loading progression.
		/// </summary>
		public static void DisplayProgress()
		{
			try
			{
				if (_mySplashScreen == null) return;
				if (_mySplashScreen.pbStatus.InvokeRequired)
				{
					var d = new ThreadSafeCall(DisplayProgress);
					_mySplashScreen.pbStatus.Invoke(d);
				}
				else
				{
					_mySplashScreen.pbStatus.PerformStep();
				}
			}
			catch (Exception)
			{
				_thread1 = null;
				_mySplashScreen.Close();
			}
		}

		/// <summary>
		/// Gets the current splash screen instance.
		/// </summary>
		public static SplashLoad SplashForm
		{
			get
			{
				return _mySplashScreen;
			}
		}

		#endregion


		#region Event Handlers

		/// <summary>
		/// This method sets the initial values for the progress bar.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			try
			{
				_mySplashScreen.pbStatus.Maximum = 28;
				_mySplashScreen.pbStatus.Value = 1;
				_mySplashScreen.pbStatus.Step = 1;
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
				_thread1 = null;
				_mySplashScreen.Close();
			}


		}

		#endregion



		#region "Do not edit designer code directly.Use the designer."
		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		///<summary>
		///Required method for Designer support - do not modify 
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			tmrGo = new System.Windows.Forms.Timer(components);
			pbStatus = new DevComponents.DotNetBar.Controls.ProgressBarX();
			lblPercent = new DevComponents.DotNetBar.LabelX();
			lblStatus = new DevComponents.DotNetBar.LabelX();
			SuspendLayout();
			//
			//tmrGo
			//
			tmrGo.Interval = 65;
			//
			//pbStatus
			//
			pbStatus.BackColor = System.Drawing.Color.Transparent;
			pbStatus.FocusCuesEnabled = false;
			pbStatus.Location = new System.Drawing.Point(12, 51);
			pbStatus.MarqueeAnimationSpeed = 25;
			pbStatus.Name = "pbStatus";
			pbStatus.Size = new System.Drawing.Size(477, 26);
			pbStatus.TabIndex = 12;
			pbStatus.Text = "progressBarX1";
			pbStatus.UseWaitCursor = true;
			//
			//lblPercent
			//
			lblPercent.BackColor = System.Drawing.SystemColors.ControlText;
			lblPercent.Dock = System.Windows.Forms.DockStyle.Top;
			lblPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
			  ((byte) (0)));
			lblPercent.ForeColor = System.Drawing.Color.White;
			lblPercent.Location = new System.Drawing.Point(0, 0);
			lblPercent.Name = "lblPercent";
			lblPercent.Size = new System.Drawing.Size(501, 19);
			lblPercent.TabIndex = 14;
			lblPercent.Text = " Loding Power Studio";
			lblPercent.UseWaitCursor = true;
			//
			//lblStatus
			//
			lblStatus.Location = new System.Drawing.Point(12, 25);
			lblStatus.Name = "lblStatus";
			lblStatus.Size = new System.Drawing.Size(324, 20);
			lblStatus.TabIndex = 13;
			lblStatus.Text = "Loading";
			lblStatus.UseWaitCursor = true;
			lblStatus.WordWrap = true;
			//
			//SplashLoad
			//
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			BackColor = System.Drawing.SystemColors.Control;
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			CausesValidation = false;
			ClientSize = new System.Drawing.Size(501, 110);
			ControlBox = false;
			Controls.Add(lblPercent);
			Controls.Add(lblStatus);
			Controls.Add(pbStatus);
			Enabled = false;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SplashLoad";
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Action Power Redbook 2.7";
			TopMost = true;
			UseWaitCursor = true;
			Load += Form1_Load;
			FormClosed += SplashScreen_FormClosed;
			ResumeLayout(false);

		}
		#endregion

		private void SplashScreen_FormClosed(object sender, FormClosedEventArgs e)
		{
			_mySplashScreen = null;
		}
	}
}
