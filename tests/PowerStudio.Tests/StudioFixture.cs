using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using LogicNP.CryptoLogger;
using Microsoft.Office.Core;
using PowerPointHost;
using Xunit;

// The studio is one window with one message loop, shared by every job: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelraTor.PowerStudioTests
{
	[CollectionDefinition("Studio")]
	public sealed class StudioCollection : ICollectionFixture<StudioFixture>
	{
	}

	/// <summary>
	/// PowerStudio as a user gets it: PowerPoint (the Office stand-in) starts and connects the add-in as the host
	/// example does, then the ribbon's Library button opens the studio (AddinModule.OnLibraryButtonClick). All of
	/// it lives on one UI thread with its own message loop; a job runs there, and every window that opens while it
	/// runs is handed to the job's answers (or closed) from a timer, so no dialog blocks. A window manager
	/// (openbox, when installed) runs on the display so the window can be maximised.
	/// </summary>
	public sealed class StudioFixture : IDisposable
	{
		private readonly Thread uiThread;
		private readonly ManualResetEventSlim ready = new ManualResetEventSlim();
		private Control marshal;
		private Process windowManager;
		private JobState current;

		public StudioFixture()
		{
			// The HOME of powerstudio.runsettings: a recent-file list an earlier run left there can come back
			// damaged from Mono's file dialog, so each run starts without one.
			string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			Directory.CreateDirectory(home);
			if (home.StartsWith(Path.GetTempPath()))
				File.Delete(Path.Combine(home, ".recently-used"));
			Work = Path.Combine(Path.GetTempPath(), "powerstudio-tests-" + Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(Work);
			Shots = Environment.GetEnvironmentVariable("POWERSTUDIO_SHOTS") ?? Path.Combine(Work, "shots");
			Directory.CreateDirectory(Shots);
			StartWindowManager();
			uiThread = new Thread(UiLoop) { IsBackground = true, Name = "PowerStudio UI" };
			uiThread.SetApartmentState(ApartmentState.STA);
			uiThread.Start();
			ready.Wait();
			StartupWindows = Job(() =>
			{
				Host = new OfficeHost();
				Host.Start();
				foreach (string name in new[] { "SessionHost", "ActiveSession" })
					((Logger)State(name)).WriteLogEntry += e =>
					{
						if (e.Level >= LogEntryLevel.Error)
							Errors.Add(e.Title);
					};
				Ribbon("ribbonButtonStudio");
			});
			StartupErrors = new List<string>(Errors);
			Studio = ModuleField<PowerStudio>("powerStudio");
			Pump(500);
		}

		/// <summary>PowerPoint with the add-in connected (Host.Module is the AddinModule).</summary>
		public OfficeHost Host { get; private set; }
		public AddinModule Module { get { return (AddinModule)Host.Module; } }
		/// <summary>The studio window the Library button opened.</summary>
		public PowerStudio Studio { get; private set; }
		/// <summary>The windows that opened while the add-in started and the studio opened, and the errors logged then.</summary>
		public List<Form> StartupWindows { get; private set; }
		public List<string> StartupErrors { get; private set; }
		/// <summary>True when a window manager runs on the display (started here when openbox is installed).</summary>
		public bool HasWindowManager { get; private set; }
		/// <summary>A scratch folder for the files a test makes; removed at the end.</summary>
		public string Work { get; private set; }
		/// <summary>Where Shot saves screenshots: $POWERSTUDIO_SHOTS, or Work/shots.</summary>
		public string Shots { get; private set; }
		/// <summary>The errors (level Error and above) the add-in's loggers received during the last job, and
		/// the exceptions that reached the UI thread's message loop.</summary>
		public List<string> Errors { get; } = new List<string>();

		/// <summary>
		/// Runs the action on the UI thread and waits for it. Each window that opens meanwhile (on that thread,
		/// other than the studio) goes to the first answer that takes it (returns true; each answer takes one
		/// window), else it is closed. Gives back the windows in the order they opened. Errors is cleared first.
		/// An exception of the action, or of an answer (whose window is then closed), is thrown here.
		/// </summary>
		public List<Form> Job(Action action, params Func<Form, bool>[] answers)
		{
			return Run(action, answers, true);
		}

		private List<Form> Run(Action action, Func<Form, bool>[] answers, bool clearErrors)
		{
			JobState job = new JobState { Answers = answers.ToList() };
			Exception error = null;
			marshal.Invoke((MethodInvoker)delegate
			{
				JobState outer = current;
				job.Before = Application.OpenForms.Cast<Form>().ToList();
				if (clearErrors)
					Errors.Clear();
				current = job;
				try
				{
					action();
					Application.DoEvents();
				}
				catch (Exception e)
				{
					error = e;
				}
				finally
				{
					current = outer;
				}
			});
			error = error ?? job.Error;
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
			return job.Seen;
		}

		/// <summary>Fails with the errors of the last job (see Errors) when there are any, leaving out those
		/// whose text holds one of the expected parts (a method name, an exception type).</summary>
		public void AssertNoErrors(params string[] expected)
		{
			List<string> left = Errors.Where(e => !expected.Any(e.Contains)).ToList();
			Assert.True(left.Count == 0, string.Join(Environment.NewLine + Environment.NewLine, left));
		}

		/// <summary>Runs the function as a job (windows it opens are closed) and gives back its result.</summary>
		public T Ui<T>(Func<T> function)
		{
			T result = default(T);
			Job(() => result = function());
			return result;
		}

		/// <summary>Lets the UI thread handle its messages (paint, timers, layout) for the given time; windows
		/// opening meanwhile are closed. Errors is kept.</summary>
		public void Pump(int milliseconds)
		{
			Run(() =>
			{
				Stopwatch w = Stopwatch.StartNew();
				while (w.ElapsedMilliseconds < milliseconds)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
			}, new Func<Form, bool>[0], false);
		}

		/// <summary>Clicks one of the add-in's ribbon controls (a field of AddinModule) as PowerPoint does: its
		/// onAction callback with the control's id. Call it inside a job.</summary>
		public void Ribbon(string moduleField)
		{
			object control = ModuleField<object>(moduleField);
			string id = (string)control.GetType().GetProperty("RibbonId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control, null);
			Host.Call("ribbon_OnAction", new RibbonControl(id));
		}

		/// <summary>A field of the studio (any visibility).</summary>
		public T Field<T>(string name)
		{
			return (T)FindField(typeof(PowerStudio), name).GetValue(Studio);
		}

		public void SetField(string name, object value)
		{
			FindField(typeof(PowerStudio), name).SetValue(Studio, value);
		}

		/// <summary>A field of any object (any visibility), such as a control inside a panel or dialog.</summary>
		public static T FieldOf<T>(object owner, string name)
		{
			return (T)FindField(owner.GetType(), name).GetValue(owner);
		}

		public T ModuleField<T>(string name)
		{
			return (T)FindField(typeof(AddinModule), name).GetValue(Module);
		}

		/// <summary>Calls a method of the studio by name (any visibility); its own exception is thrown.</summary>
		public object Call(string method, params object[] args)
		{
			MethodInfo m = typeof(PowerStudio).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Single(x => x.Name == method && x.GetParameters().Length == args.Length);
			try
			{
				return m.Invoke(Studio, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Clicks the item or control of the studio's field as a user would (a disabled one does
		/// nothing; an item with sub items opens them). Call it inside a job.</summary>
		public void Click(string field)
		{
			Click(Field<object>(field));
		}

		public static void Click(object target)
		{
			DevComponents.DotNetBar.BaseItem item = target as DevComponents.DotNetBar.BaseItem;
			if (item != null)
				typeof(DevComponents.DotNetBar.BaseItem).GetMethod("ClickItem", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(item, new object[] { item.ContainerControl });
			else if (target is ToolStripItem)
				((ToolStripItem)target).PerformClick();
			else if (target is IButtonControl)
				((IButtonControl)target).PerformClick();
			else
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { EventArgs.Empty });
		}

		/// <summary>Drags the mouse with the left button over a control, from one point to another (client
		/// coordinates), as a user would: its MouseDown, MouseMove and MouseUp. Call it inside a job.</summary>
		public static void Drag(Control control, Point from, Point to)
		{
			Mouse(control, "OnMouseDown", from);
			Mouse(control, "OnMouseMove", to);
			Mouse(control, "OnMouseUp", to);
		}

		private static void Mouse(Control control, string method, Point at)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
		}

		/// <summary>A static of the add-in's shared state (Support.AppState).</summary>
		public static object State(string name)
		{
			return AppStateType.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		public static void SetState(string name, object value)
		{
			AppStateType.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}

		/// <summary>A path under CommonApplicationData (/usr/share under Mono), where the add-in keeps its data.</summary>
		public static string CommonData(string relative)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), relative);
		}

		/// <summary>An answer for the file dialog (Open or Save) the program shows: the file name is typed in and
		/// the Open/Save button pressed.</summary>
		public static Func<Form, bool> FileAnswer(string path)
		{
			return f =>
			{
				FileDialog dialog = CommonDialogOf(f) as FileDialog;
				if (dialog == null)
					return false;
				((ComboBox)FindField(typeof(FileDialog), "fileNameComboBox").GetValue(dialog)).Text = path;
				((Button)FindField(typeof(FileDialog), "openSaveButton").GetValue(dialog)).PerformClick();
				return true;
			};
		}

		/// <summary>An answer for a message box: it is closed with the result (as its button would). Its text is
		/// kept in texts when given.</summary>
		public static Func<Form, bool> MessageAnswer(DialogResult result, List<string> texts = null)
		{
			return f =>
			{
				if (f.GetType().Name != "MessageBoxForm")
					return false;
				if (texts != null)
					texts.Add((string)FindField(f.GetType(), "msgbox_text").GetValue(f));
				f.DialogResult = result;
				return true;
			};
		}

		/// <summary>An answer for a window of type T: the action is done on it (it is closed after, unless the
		/// action closed it).</summary>
		public static Func<Form, bool> Answer<T>(Action<T> action) where T : Form
		{
			return f =>
			{
				if (!(f is T))
					return false;
				action((T)f);
				if (!f.IsDisposed && f.Visible)
					f.Close();
				return true;
			};
		}

		/// <summary>The common dialog (file, print, colour, font ...) a window belongs to, or null.</summary>
		public static CommonDialog CommonDialogOf(Form f)
		{
			FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
			return owner == null ? null : owner.GetValue(f) as CommonDialog;
		}

		/// <summary>Writes a test image: four quarters, red (top left), green (top right), blue (bottom left) and
		/// yellow (bottom right), so turns, flips and crops can be told apart. The format follows the extension.</summary>
		public string MakeImage(string fileName, int width, int height)
		{
			return MakeImage(fileName, width, height, g =>
			{
				g.FillRectangle(Brushes.Red, 0, 0, width / 2, height / 2);
				g.FillRectangle(Brushes.Lime, width / 2, 0, width - width / 2, height / 2);
				g.FillRectangle(Brushes.Blue, 0, height / 2, width / 2, height - height / 2);
				g.FillRectangle(Brushes.Yellow, width / 2, height / 2, width - width / 2, height - height / 2);
			});
		}

		/// <summary>Writes a 24-bit test image in Work, drawn by draw. The format follows the extension.</summary>
		public string MakeImage(string fileName, int width, int height, Action<Graphics> draw)
		{
			string path = Path.Combine(Work, fileName);
			using (Bitmap b = new Bitmap(width, height, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(b))
					draw(g);
				b.Save(path, FormatOf(path));
			}
			return path;
		}

		/// <summary>Opens an image file in the studio by File, Open (OpenButton), answering No when it
		/// asks to save the current one; gives back the windows that opened.</summary>
		public List<Form> OpenFile(string path)
		{
			return Job(() => Click("OpenButton"), FileAnswer(path), MessageAnswer(DialogResult.No));
		}

		/// <summary>The pixels of a raster image (written out through the codecs and read back).</summary>
		public System.Drawing.Bitmap Pixels(Leadtools.RasterImage image)
		{
			string path = Path.Combine(Work, "pixels-" + Guid.NewGuid().ToString("N") + ".png");
			new Leadtools.Codecs.RasterCodecs().Save(image, path, Leadtools.RasterImageFormat.Png, 24);
			using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(path))
			{
				System.Drawing.Bitmap copy = new System.Drawing.Bitmap(b);
				File.Delete(path);
				return copy;
			}
		}

		public static ImageFormat FormatOf(string path)
		{
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".jpg": case ".jpeg": return ImageFormat.Jpeg;
				case ".bmp": return ImageFormat.Bmp;
				case ".gif": return ImageFormat.Gif;
				case ".tif": case ".tiff": return ImageFormat.Tiff;
				default: return ImageFormat.Png;
			}
		}

		/// <summary>Saves a picture of the screen as Shots/name.png (after letting the window paint) and gives
		/// back its path. Errors is kept.</summary>
		public string Shot(string name)
		{
			Pump(300);
			string path = Path.Combine(Shots, name + ".png");
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			using (Bitmap b = new Bitmap(screen.Width, screen.Height))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
				b.Save(path, ImageFormat.Png);
			}
			return path;
		}

		public void Dispose()
		{
			try
			{
				Job(() =>
				{
					Host.Dispose();
					AddinModule.bActivate = false;
				});
			}
			finally
			{
				marshal.BeginInvoke((MethodInvoker)Application.ExitThread);
				uiThread.Join(5000);
				if (windowManager != null && !windowManager.HasExited)
					windowManager.Kill();
				try
				{
					Directory.Delete(Work, true);
				}
				catch (IOException)
				{
				}
			}
		}

		private static Type AppStateType
		{
			get { return typeof(AddinModule).Assembly.GetType("Support.AppState"); }
		}

		private static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(type.Name, name);
		}

		private void UiLoop()
		{
			marshal = new Control();
			marshal.CreateControl();
			Application.ThreadException += (s, e) => Errors.Add(e.Exception.ToString());
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += AnswerWindows;
			timer.Start();
			ready.Set();
			Application.Run();
			timer.Dispose();
		}

		private void AnswerWindows(object sender, EventArgs e)
		{
			JobState job = current;
			if (job == null)
				return;
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
			{
				if (!f.Visible || f is PowerStudio || f is SplashLoad || job.Before.Contains(f) || job.Seen.Contains(f))
					continue;
				job.Seen.Add(f);
				// Answered on the window's own thread (a worker's message box has its own) once this tick is
				// over, so windows an answer opens are answered too.
				f.BeginInvoke((MethodInvoker)(() => Answer(job, f)));
			}
		}

		private static void Answer(JobState job, Form f)
		{
			try
			{
				Func<Form, bool> answer = job.Answers.FirstOrDefault(a => a(f));
				if (answer != null)
					job.Answers.Remove(answer);
				else
					f.Close();
			}
			catch (Exception error)
			{
				// A failing answer fails the job; the window is closed so nothing waits on it.
				job.Error = job.Error ?? error;
				if (!f.IsDisposed)
					f.Close();
			}
		}

		/// <summary>Starts openbox on the display when it is installed and no window manager runs there yet.</summary>
		private void StartWindowManager()
		{
			string openbox = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':')
				.Select(d => Path.Combine(d, "openbox")).FirstOrDefault(File.Exists);
			if (openbox == null)
				return;
			windowManager = Process.Start(new ProcessStartInfo(openbox) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			// A second window manager leaves at once: then the one already running serves.
			HasWindowManager = true;
			if (windowManager.WaitForExit(1000))
				windowManager = null;
		}

		private sealed class JobState
		{
			public List<Form> Before = new List<Form>();
			public List<Form> Seen = new List<Form>();
			public List<Func<Form, bool>> Answers;
			public Exception Error;
		}
	}
}
