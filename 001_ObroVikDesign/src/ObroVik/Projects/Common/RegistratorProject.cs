using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObroVik.Projects.Common
{
	public partial class Registrator
	{
		/// <summary>
		/// Attaches to the build events of the project's IDE: a build of the project then runs
		/// DoBeforeBuild and DoAfterBuild, which unregister and register the add-in.
		/// </summary>
		public void ConnectToProject(EnvDTE.Project project, ADXRuntimeType runtimeType)
		{
			DisconnectProject();
			this.project = project;
			this.runtimePrjType = runtimeType;
			this.vsVersion = project.DTE.Version;
			this.dteBuildEvents = project.DTE.Events.BuildEvents;
			this.dteBuildEvents.OnBuildBegin += new EnvDTE._dispBuildEvents_OnBuildBeginEventHandler(DoBeforeBuild);
			this.dteBuildEvents.OnBuildDone += new EnvDTE._dispBuildEvents_OnBuildDoneEventHandler(DoAfterBuild);
		}

		/// <summary>Detaches from the build events; the project is forgotten.</summary>
		public void DisconnectProject()
		{
			if (this.dteBuildEvents != null)
			{
				this.dteBuildEvents.OnBuildBegin -= new EnvDTE._dispBuildEvents_OnBuildBeginEventHandler(DoBeforeBuild);
				this.dteBuildEvents.OnBuildDone -= new EnvDTE._dispBuildEvents_OnBuildDoneEventHandler(DoAfterBuild);
				this.dteBuildEvents = null;
			}
			this.project = null;
		}

		public void Dispose()
		{
			if (!this.disposed)
			{
				this.disposed = true;
				DisconnectProject();
				if (this.progressForm != null)
				{
					this.progressForm.Dispose();
					this.progressForm = null;
				}
			}
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>The ids of the designers' commands (verbs, tool bar buttons and context menu items).</summary>
	internal enum AEContextMenuID : uint
	{
		ADX_ID_ADDCOMMANDBAR = 264,
		ADX_ID_ADDMAINMENU = 265,
		ADX_ID_ADDCONTEXTMENU = 272,
		ADX_ID_ADDOLEXPLORERCOMMANDBAR = 273,
		ADX_ID_ADDOLEXPLORERMENU = 274,
		ADX_ID_ADDOLINSPECTORCOMMANDBAR = 275,
		ADX_ID_ADDOLINSPECTORMENU = 276,
		ADX_ID_ADDBUILTINCONTROL = 277,
		ADX_ID_ADDSHORTCUT = 278,
		ADX_ID_ADDOLSHORTCUT = 279,
		ADX_ID_ADDRIBBONTAB = 280,
		ADX_ID_ADDRIBBONCOMMAND = 281,
		ADX_ID_ADDRIBBONQAT = 288,
		ADX_ID_ADDRIBBONOFFICEMENU = 289,
		ADX_ID_ADDRIBBONCONTEXTMENU = 290,
		ADX_ID_ADDRIBBONBACKSTAGEVIEW = 291,
		ADX_ID_ADDOLEXPLORERSOLUTION = 292,
		ADX_ID_ADDTASKPANEDESIGNER_EX = 293,
		ADX_ID_ADDTASKPANEDESIGNER_OL = 294,
		ADX_ID_ADDTASKPANEDESIGNER_PW = 295,
		ADX_ID_ADDTASKPANEDESIGNER_WD = 296,
		ADX_ID_HELPPANEL = 297,
		ADX_ID_EVENTS = 819
	}

	/// <summary>A small window with a label and a progress bar.</summary>
	internal class ProgressForm : Form
	{
		public readonly Label ProgressLabel;
		public readonly ProgressBar Progress;

		public ProgressForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(400, 70);
			ProgressLabel = new Label { Location = new Point(12, 10), Size = new Size(376, 20) };
			Progress = new ProgressBar { Location = new Point(12, 36), Size = new Size(376, 20), Maximum = 10 };
			Controls.Add(ProgressLabel);
			Controls.Add(Progress);
		}
	}

	/// <summary>
	/// A message box with buttons of one's own: Show returns the value of the button pressed, or
	/// MessageBoxExResult.Cancel when the box is closed.
	/// </summary>
	internal class MessageBoxEx
	{
		private readonly MessageBoxExForm form = new MessageBoxExForm();

		public string Caption { get { return form.Text; } set { form.Text = value; } }
		public string Text { get { return form.Message.Text; } set { form.Message.Text = value; } }
		public Font Font { get { return form.Font; } set { form.Font = value; } }
		public MessageBoxExIcon Icon { get; set; }

		public MessageBoxExForm NativeForm
		{
			get { return form; }
		}

		/// <summary>Adds a button showing text that gives value; with isCancel it also answers Esc.</summary>
		public Button AddButton(string text, string value, bool isCancel)
		{
			Button b = new Button { Text = text, Tag = value, AutoSize = true, DialogResult = DialogResult.OK };
			b.Click += delegate { form.Result = value; };
			form.Buttons.Controls.Add(b);
			if (isCancel)
				form.CancelButton = b;
			return b;
		}

		/// <summary>Adds the standard button; its value is MessageBoxExResult's text of it.</summary>
		public Button AddButton(MessageBoxExButtons button, bool isCancel)
		{
			string value;
			switch (button)
			{
				case MessageBoxExButtons.Cancel: value = MessageBoxExResult.Cancel; break;
				case MessageBoxExButtons.Yes: value = MessageBoxExResult.Yes; break;
				case MessageBoxExButtons.No: value = MessageBoxExResult.No; break;
				case MessageBoxExButtons.Abort: value = MessageBoxExResult.Abort; break;
				case MessageBoxExButtons.Retry: value = MessageBoxExResult.Retry; break;
				case MessageBoxExButtons.Ignore: value = MessageBoxExResult.Ignore; break;
				default: value = MessageBoxExResult.Ok; break;
			}
			return AddButton(value, value, isCancel);
		}

		public string Show(IWin32Window owner)
		{
			form.Result = MessageBoxExResult.Cancel;
			switch (Icon)
			{
				case MessageBoxExIcon.Error:
				case MessageBoxExIcon.Hand:
				case MessageBoxExIcon.Stop: form.Picture.Image = SystemIcons.Error.ToBitmap(); break;
				case MessageBoxExIcon.Exclamation:
				case MessageBoxExIcon.Warning: form.Picture.Image = SystemIcons.Warning.ToBitmap(); break;
				case MessageBoxExIcon.Question: form.Picture.Image = SystemIcons.Question.ToBitmap(); break;
				case MessageBoxExIcon.Asterisk:
				case MessageBoxExIcon.Information: form.Picture.Image = SystemIcons.Information.ToBitmap(); break;
			}
			form.ShowDialog(owner);
			return form.Result;
		}
	}

	internal class MessageBoxExForm : Form
	{
		public readonly Label Message = new Label { AutoSize = true, Location = new Point(60, 16) };
		public readonly PictureBox Picture = new PictureBox { Location = new Point(12, 16), Size = new Size(32, 32) };
		public readonly FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };

		public MessageBoxExForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(Message);
			Controls.Add(Picture);
			Controls.Add(Buttons);
		}

		internal string Result { get; set; }

		/// <summary>The button Esc presses.</summary>
		public IButtonControl CustomCancelButton
		{
			get { return CancelButton; }
			set { CancelButton = value; }
		}
	}

	/// <summary>Keeps the message boxes by name while they are shown.</summary>
	internal static class MessageBoxExManager
	{
		private static readonly Hashtable boxes = new Hashtable();

		public static MessageBoxEx CreateMessageBox(string name)
		{
			MessageBoxEx box = new MessageBoxEx();
			boxes[name] = box;
			return box;
		}

		public static void DeleteMessageBox(string name)
		{
			MessageBoxEx box = boxes[name] as MessageBoxEx;
			if (box != null)
			{
				box.NativeForm.Dispose();
				boxes.Remove(name);
			}
		}
	}
}

namespace ObroVik.Projects.Common
{
	/// <summary>The user32 calls of the registrator.</summary>
	internal static class WinAPI
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
	}
}
