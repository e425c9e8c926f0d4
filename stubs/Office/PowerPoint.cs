// Stand-in for the PowerPoint application object model (Microsoft.Office.Interop.PowerPoint) that
// TelraTor and ObroVik.MSO use: the application with its events, presentations, document windows with
// their view type, active pane and selection, command bars, the task-pane factory and the COM add-in
// list. It is a plain in-memory PowerPoint: create one with `new Application()`, add presentations with
// `Presentations.Add()` and slides with `Slides.Add(index, layout)`; everything the add-in does to it
// is kept and can be read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpViewType
	{
		ppViewSlide = 1,
		ppViewSlideMaster = 2,
		ppViewNotesPage = 3,
		ppViewHandoutMaster = 4,
		ppViewNotesMaster = 5,
		ppViewOutline = 6,
		ppViewSlideSorter = 7,
		ppViewTitleMaster = 8,
		ppViewNormal = 9,
		ppViewPrintPreview = 10,
		ppViewThumbnails = 11,
		ppViewMasterThumbnails = 12
	}

	public enum PpWindowState
	{
		ppWindowNormal = 1,
		ppWindowMinimized = 2,
		ppWindowMaximized = 3
	}

	public enum PpSelectionType
	{
		ppSelectionNone = 0,
		ppSelectionSlides = 1,
		ppSelectionShapes = 2,
		ppSelectionText = 3
	}

	public delegate void EApplication_NewPresentationEventHandler(Presentation Pres);
	public delegate void EApplication_PresentationOpenEventHandler(Presentation Pres);
	public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);
	public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
	public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);

	public interface _Application
	{
		string Name { get; }
		string Version { get; }
		Presentations Presentations { get; }
		Presentation ActivePresentation { get; }
		DocumentWindows Windows { get; }
		DocumentWindow ActiveWindow { get; }
		CommandBars CommandBars { get; }
		COMAddIns COMAddIns { get; }
		PpWindowState WindowState { get; set; }
		void Quit();
	}

	/// <summary>The PowerPoint application. Version 12 and later have a ribbon; earlier ones only command bars.</summary>
	public class Application : _Application
	{
		private readonly Presentations presentations;
		private readonly DocumentWindows windows = new DocumentWindows();
		private readonly CommandBars commandBars = new CommandBars();
		private readonly CTPFactory taskPaneFactory = new CTPFactory();
		private readonly COMAddIns comAddIns;

		public Application() : this("16.0")
		{
		}

		public Application(string version)
		{
			Version = version;
			presentations = new Presentations(this);
			comAddIns = new COMAddIns(this, "PowerPoint", taskPaneFactory, HasRibbon, "Microsoft.PowerPoint.Presentation");
		}

		public string Name { get { return "Microsoft PowerPoint"; } }
		public string Version { get; private set; }
		public bool HasRibbon { get { return double.Parse(Version.Split('.')[0]) >= 12; } }
		public Presentations Presentations { get { return presentations; } }
		public DocumentWindows Windows { get { return windows; } }
		public CommandBars CommandBars { get { return commandBars; } }
		public COMAddIns COMAddIns { get { return comAddIns; } }
		/// <summary>The state of the application's main window.</summary>
		public PpWindowState WindowState { get; set; } = PpWindowState.ppWindowNormal;
		/// <summary>The factory the host hands to add-ins for their custom task panes; it keeps every pane.</summary>
		public CTPFactory TaskPaneFactory { get { return taskPaneFactory; } }

		public DocumentWindow ActiveWindow
		{
			get
			{
				if (windows.Active == null)
					throw new COMException("Application.ActiveWindow: no window is open.");
				return windows.Active;
			}
		}

		public Presentation ActivePresentation
		{
			get
			{
				if (windows.Active == null)
					throw new COMException("Application.ActivePresentation: no presentation is open.");
				return windows.Active.Presentation;
			}
		}

		public event EApplication_NewPresentationEventHandler NewPresentation;
		public event EApplication_PresentationOpenEventHandler PresentationOpen;
		public event EApplication_PresentationCloseEventHandler PresentationClose;
		public event EApplication_WindowActivateEventHandler WindowActivate;
		public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;

		internal void RaiseNewPresentation(Presentation p)
		{
			if (NewPresentation != null) NewPresentation(p);
		}

		internal void RaisePresentationOpen(Presentation p)
		{
			if (PresentationOpen != null) PresentationOpen(p);
		}

		internal void RaisePresentationClose(Presentation p)
		{
			if (PresentationClose != null) PresentationClose(p);
		}

		internal void RaiseWindowActivate(DocumentWindow w)
		{
			if (WindowActivate != null) WindowActivate(w.Presentation, w);
		}

		internal void RaiseWindowSelectionChange(Selection s)
		{
			if (WindowSelectionChange != null) WindowSelectionChange(s);
		}

		/// <summary>Closes the application: connected add-ins get OnBeginShutdown and OnDisconnection.</summary>
		public void Quit()
		{
			comAddIns.ShutdownAll();
		}
	}

	public class Presentations : IEnumerable
	{
		private readonly Application app;
		private readonly List<Presentation> items = new List<Presentation>();
		private int untitled;

		internal Presentations(Application app)
		{
			this.app = app;
		}

		public int Count { get { return items.Count; } }

		public Presentation this[object Index]
		{
			get { return items[Convert.ToInt32(Index) - 1]; }
		}

		public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			Presentation p = new Presentation(app, "Presentation" + (++untitled), string.Empty);
			Open(p, WithWindow);
			app.RaiseNewPresentation(p);
			return p;
		}

		/// <summary>Opens a .pptx file: the presentation gets one slide for each slide part in the package.</summary>
		public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse,
			MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			// A missing file, or one that is not a zip package, is refused the same way.
			ZipArchive zip = null;
			try { if (File.Exists(FileName)) zip = ZipFile.OpenRead(FileName); }
			catch (InvalidDataException) { }
			if (zip == null)
				throw new COMException("PowerPoint can't open the file " + FileName + ".");
			int slides = 0;
			using (zip)
				foreach (ZipArchiveEntry e in zip.Entries)
					if (e.FullName.StartsWith("ppt/slides/slide", StringComparison.OrdinalIgnoreCase) && e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
						slides++;
			string full = Path.GetFullPath(FileName);
			bool untitled = Untitled == MsoTriState.msoTrue;
			Presentation p = new Presentation(app, untitled ? "Presentation" + (++this.untitled) : Path.GetFileName(full),
				untitled ? string.Empty : Path.GetDirectoryName(full));
			p.ReadOnly = ReadOnly == MsoTriState.msoTrue;
			for (int i = 1; i <= slides; i++)
				p.Slides.Add(i, PpSlideLayout.ppLayoutBlank);
			Open(p, WithWindow);
			app.RaisePresentationOpen(p);
			return p;
		}

		private void Open(Presentation p, MsoTriState withWindow)
		{
			items.Add(p);
			if (withWindow != MsoTriState.msoFalse)
				app.Windows.Open(app, p);
		}

		internal void Close(Presentation p)
		{
			app.RaisePresentationClose(p);
			items.Remove(p);
			app.Windows.CloseAll(p);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public interface _Presentation
	{
		string Name { get; }
		string Path { get; }
		string FullName { get; }
		Slides Slides { get; }
		Master SlideMaster { get; }
		Master HandoutMaster { get; }
		Master NotesMaster { get; }
		void ApplyTemplate(string FileName);
		void Close();
	}

	public class Presentation : _Presentation
	{
		private readonly Application app;

		internal Presentation(Application app, string name, string path)
		{
			this.app = app;
			Name = name;
			Path = path;
			SlideMaster = new Master("Slide Master");
			HandoutMaster = new Master("Handout Master");
			NotesMaster = new Master("Notes Master");
			Slides = new Slides(this);
		}

		public Application Application { get { return app; } }
		public string Name { get; private set; }
		/// <summary>The folder the file is in; empty for a presentation never saved.</summary>
		public string Path { get; private set; }
		public string FullName { get { return Path.Length == 0 ? Name : System.IO.Path.Combine(Path, Name); } }
		public bool ReadOnly { get; internal set; }
		public Slides Slides { get; private set; }
		public Master SlideMaster { get; private set; }
		public Master HandoutMaster { get; private set; }
		public Master NotesMaster { get; private set; }
		/// <summary>The design template last applied (full path), or null.</summary>
		public string TemplateName { get; private set; }

		public void ApplyTemplate(string FileName)
		{
			if (!File.Exists(FileName))
				throw new COMException("Presentation.ApplyTemplate: the file " + FileName + " can't be found.");
			TemplateName = System.IO.Path.GetFullPath(FileName);
		}

		public void Close()
		{
			app.Presentations.Close(this);
		}
	}

	public class DocumentWindows : IEnumerable
	{
		private readonly List<DocumentWindow> items = new List<DocumentWindow>();

		public int Count { get { return items.Count; } }

		public DocumentWindow this[int Index]
		{
			get { return items[Index - 1]; }
		}

		internal DocumentWindow Active { get; set; }

		internal DocumentWindow Open(Application app, Presentation p)
		{
			DocumentWindow w = new DocumentWindow(app, p);
			items.Add(w);
			w.Activate();
			return w;
		}

		internal void CloseAll(Presentation p)
		{
			items.RemoveAll(w => w.Presentation == p);
			if (Active != null && Active.Presentation == p)
				Active = items.Count > 0 ? items[items.Count - 1] : null;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class DocumentWindow
	{
		private readonly Application app;
		private PpViewType viewType = PpViewType.ppViewNormal;

		internal DocumentWindow(Application app, Presentation p)
		{
			this.app = app;
			Presentation = p;
			ActivePane = new Pane(this);
			Selection = new Selection(this);
		}

		public Presentation Presentation { get; private set; }
		public Pane ActivePane { get; private set; }
		public Selection Selection { get; private set; }
		public string Caption { get { return Presentation.Name; } }

		/// <summary>Changing the view clears the selection, as in PowerPoint.</summary>
		public PpViewType ViewType
		{
			get { return viewType; }
			set
			{
				viewType = value;
				Selection.Unselect();
			}
		}

		public void Activate()
		{
			app.Windows.Active = this;
			app.RaiseWindowActivate(this);
		}

		internal void SelectionChanged()
		{
			app.RaiseWindowSelectionChange(Selection);
		}
	}

	public class Pane
	{
		private readonly DocumentWindow window;

		internal Pane(DocumentWindow window)
		{
			this.window = window;
		}

		/// <summary>In the normal view the active pane is the slide pane.</summary>
		public PpViewType ViewType
		{
			get { return window.ViewType == PpViewType.ppViewNormal ? PpViewType.ppViewSlide : window.ViewType; }
		}
	}

	public class Selection
	{
		private readonly DocumentWindow window;
		private readonly List<Slide> slides = new List<Slide>();

		internal Selection(DocumentWindow window)
		{
			this.window = window;
		}

		public PpSelectionType Type { get { return slides.Count == 0 ? PpSelectionType.ppSelectionNone : PpSelectionType.ppSelectionSlides; } }

		/// <summary>The selected slides; with nothing selected PowerPoint raises an error.</summary>
		public SlideRange SlideRange
		{
			get
			{
				if (slides.Count == 0)
					throw new COMException("Selection.SlideRange: nothing appropriate is currently selected.");
				return new SlideRange(slides);
			}
		}

		public void Unselect()
		{
			if (slides.Count == 0)
				return;
			slides.Clear();
			window.SelectionChanged();
		}

		internal void Select(IEnumerable<Slide> range, bool replace)
		{
			if (replace)
				slides.Clear();
			foreach (Slide s in range)
				if (!slides.Contains(s))
					slides.Add(s);
			window.SelectionChanged();
		}

		internal void Forget(Slide s)
		{
			slides.Remove(s);
		}
	}
}
