// Stand-in for PowerPoint's slides, masters, shapes and backgrounds (Microsoft.Office.Interop.PowerPoint):
// Slides, Slide, SlideRange, Master, Shapes with AddPicture, Shape, ShapeRange, FillFormat with
// UserPicture, TextFrame. Every change is kept in memory: Shapes lists the shapes added (with the picture
// file each holds) and Background.Fill.PictureFile tells which picture fills a slide's or master's background.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpSlideLayout
	{
		ppLayoutTitle = 1,
		ppLayoutText = 2,
		ppLayoutTwoColumnText = 3,
		ppLayoutTable = 4,
		ppLayoutTextAndChart = 5,
		ppLayoutTitleOnly = 11,
		ppLayoutBlank = 12
	}

	public enum PpPlaceholderType
	{
		ppPlaceholderMixed = -2,
		ppPlaceholderTitle = 1,
		ppPlaceholderBody = 2,
		ppPlaceholderCenterTitle = 3,
		ppPlaceholderSubtitle = 4,
		ppPlaceholderObject = 7,
		ppPlaceholderPicture = 18
	}

	public enum MsoShapeType
	{
		msoShapeTypeMixed = -2,
		msoAutoShape = 1,
		msoGroup = 6,
		msoPicture = 13,
		msoPlaceholder = 14,
		msoTextBox = 17
	}

	public enum MsoFillType
	{
		msoFillMixed = -2,
		msoFillSolid = 1,
		msoFillPatterned = 2,
		msoFillGradient = 3,
		msoFillTextured = 4,
		msoFillBackground = 5,
		msoFillPicture = 6
	}

	public class Slides : IEnumerable
	{
		private readonly Presentation presentation;
		private readonly List<Slide> items = new List<Slide>();
		private int nextId = 256;

		internal Slides(Presentation presentation)
		{
			this.presentation = presentation;
		}

		public int Count { get { return items.Count; } }

		[IndexerName("_Default")]
		public Slide this[object Index]
		{
			get { return Item(Index); }
		}

		public Slide Item(object Index)
		{
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > items.Count)
				throw new COMException("Slides.Item: the index " + i + " is out of range.");
			return items[i - 1];
		}

		/// <summary>Inserts a slide at Index (1 to Count + 1) with the placeholders of its layout.</summary>
		public Slide Add(int Index, PpSlideLayout Layout)
		{
			if (Index < 1 || Index > items.Count + 1)
				throw new COMException("Slides.Add: the index " + Index + " is out of range.");
			Slide s = new Slide(presentation, nextId++, Layout);
			items.Insert(Index - 1, s);
			return s;
		}

		public SlideRange Range(object Index = null)
		{
			if (Index == null)
				return new SlideRange(items);
			return new SlideRange(new[] { Item(Index) });
		}

		internal int IndexOf(Slide s)
		{
			return items.IndexOf(s) + 1;
		}

		internal void Remove(Slide s)
		{
			items.Remove(s);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public interface _Slide
	{
		int SlideIndex { get; }
		int SlideNumber { get; }
		int SlideID { get; }
		PpSlideLayout Layout { get; }
		Shapes Shapes { get; }
		ShapeRange Background { get; }
		MsoTriState FollowMasterBackground { get; set; }
		void Select();
		void Delete();
	}

	public class Slide : _Slide
	{
		private readonly Presentation presentation;
		private readonly Shape background;

		internal Slide(Presentation presentation, int id, PpSlideLayout layout)
		{
			this.presentation = presentation;
			SlideID = id;
			Layout = layout;
			Shapes = new Shapes();
			background = new Shape("Background", MsoShapeType.msoAutoShape, 0, 0, 720, 540);
			FollowMasterBackground = MsoTriState.msoTrue;
			switch (layout)
			{
				case PpSlideLayout.ppLayoutTitle:
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderCenterTitle, 54, 167, 612, 116);
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderSubtitle, 108, 306, 504, 138);
					break;
				case PpSlideLayout.ppLayoutText:
				case PpSlideLayout.ppLayoutTable:
				case PpSlideLayout.ppLayoutTextAndChart:
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderTitle, 36, 21, 648, 90);
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderBody, 36, 126, 648, 356);
					break;
				case PpSlideLayout.ppLayoutTwoColumnText:
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderTitle, 36, 21, 648, 90);
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderBody, 36, 126, 318, 356);
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderBody, 366, 126, 318, 356);
					break;
				case PpSlideLayout.ppLayoutTitleOnly:
					Shapes.AddPlaceholder(PpPlaceholderType.ppPlaceholderTitle, 36, 21, 648, 90);
					break;
			}
		}

		public int SlideIndex { get { return presentation.Slides.IndexOf(this); } }
		public int SlideNumber { get { return SlideIndex; } }
		public int SlideID { get; private set; }
		public PpSlideLayout Layout { get; set; }
		public Shapes Shapes { get; private set; }
		public MsoTriState FollowMasterBackground { get; set; }

		/// <summary>The slide's own background while it does not follow the master, else the master's.</summary>
		public ShapeRange Background
		{
			get
			{
				if (FollowMasterBackground == MsoTriState.msoFalse)
					return new ShapeRange(new[] { background });
				return presentation.SlideMaster.Background;
			}
		}

		/// <summary>Selects this slide in the active window.</summary>
		public void Select()
		{
			SelectInWindow(new[] { this });
		}

		internal void SelectInWindow(IEnumerable<Slide> range)
		{
			presentation.Application.ActiveWindow.Selection.Select(range, true);
		}

		public void Delete()
		{
			foreach (DocumentWindow w in presentation.Application.Windows)
				w.Selection.Forget(this);
			presentation.Slides.Remove(this);
		}
	}

	/// <summary>A set of slides; setting a property sets it on each one.</summary>
	public class SlideRange : IEnumerable
	{
		private readonly List<Slide> slides;

		internal SlideRange(IEnumerable<Slide> slides)
		{
			this.slides = new List<Slide>(slides);
		}

		public int Count { get { return slides.Count; } }

		[IndexerName("_Default")]
		public Slide this[object Index]
		{
			get { return Item(Index); }
		}

		public Slide Item(object Index)
		{
			return slides[Convert.ToInt32(Index) - 1];
		}

		public int SlideNumber { get { return First().SlideNumber; } }
		public int SlideIndex { get { return First().SlideIndex; } }
		public Shapes Shapes { get { return First().Shapes; } }

		public MsoTriState FollowMasterBackground
		{
			get
			{
				MsoTriState v = First().FollowMasterBackground;
				foreach (Slide s in slides)
					if (s.FollowMasterBackground != v)
						return MsoTriState.msoTriStateMixed;
				return v;
			}
			set
			{
				foreach (Slide s in slides)
					s.FollowMasterBackground = value;
			}
		}

		public ShapeRange Background
		{
			get
			{
				List<Shape> all = new List<Shape>();
				foreach (Slide s in slides)
					all.AddRange(s.Background.Items);
				return new ShapeRange(all);
			}
		}

		/// <summary>Selects these slides in the active window.</summary>
		public void Select()
		{
			First().SelectInWindow(slides);
		}

		private Slide First()
		{
			if (slides.Count == 0)
				throw new COMException("SlideRange: the range is empty.");
			return slides[0];
		}

		public IEnumerator GetEnumerator()
		{
			return slides.GetEnumerator();
		}
	}

	public class Master
	{
		private readonly Shape background;

		internal Master(string name)
		{
			Name = name;
			Shapes = new Shapes();
			background = new Shape("Background", MsoShapeType.msoAutoShape, 0, 0, 720, 540);
		}

		public string Name { get; private set; }
		public Shapes Shapes { get; private set; }
		public ShapeRange Background { get { return new ShapeRange(new[] { background }); } }
	}

	public class Shapes : IEnumerable
	{
		private readonly List<Shape> items = new List<Shape>();
		private int counter;

		public int Count { get { return items.Count; } }

		[IndexerName("_Default")]
		public Shape this[object Index]
		{
			get { return Item(Index); }
		}

		/// <summary>A 1-based index or a shape name.</summary>
		public Shape Item(object Index)
		{
			if (Index is string)
			{
				foreach (Shape s in items)
					if (s.Name == (string)Index)
						return s;
				throw new COMException("Shapes.Item: no shape is named " + Index + ".");
			}
			int i = Convert.ToInt32(Index);
			if (i < 1 || i > items.Count)
				throw new COMException("Shapes.Item: the index " + i + " is out of range.");
			return items[i - 1];
		}

		/// <summary>Adds a picture from a file. A width or height of -1 takes the picture's own size in
		/// points (at 96 dpi); one given alone keeps the picture's proportions.</summary>
		public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
			float Left, float Top, float Width = -1, float Height = -1)
		{
			if (!File.Exists(FileName))
				throw new COMException("Shapes.AddPicture: the specified file wasn't found: " + FileName);
			if (Width < 0 || Height < 0)
			{
				using (Image img = Image.FromFile(FileName))
				{
					float w = img.Width * 72f / 96f, h = img.Height * 72f / 96f;
					if (Width < 0 && Height < 0) { Width = w; Height = h; }
					else if (Width < 0) Width = Height * w / h;
					else Height = Width * h / w;
				}
			}
			Shape s = new Shape("Picture " + (++counter), MsoShapeType.msoPicture, Left, Top, Width, Height);
			s.PictureFile = Path.GetFullPath(FileName);
			s.LinkedToFile = LinkToFile != MsoTriState.msoFalse;
			items.Add(s);
			return s;
		}

		public Shape AddTextbox(int Orientation, float Left, float Top, float Width, float Height)
		{
			Shape s = new Shape("TextBox " + (++counter), MsoShapeType.msoTextBox, Left, Top, Width, Height);
			items.Add(s);
			return s;
		}

		internal Shape AddPlaceholder(PpPlaceholderType type, float left, float top, float width, float height)
		{
			string name = type == PpPlaceholderType.ppPlaceholderTitle || type == PpPlaceholderType.ppPlaceholderCenterTitle
				? "Title " : type == PpPlaceholderType.ppPlaceholderSubtitle ? "Subtitle " : "Content Placeholder ";
			Shape s = new Shape(name + (++counter), MsoShapeType.msoPlaceholder, left, top, width, height);
			s.PlaceholderType = type;
			items.Add(s);
			return s;
		}

		internal void Remove(Shape s)
		{
			items.Remove(s);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public class Shape
	{
		internal Shape(string name, MsoShapeType type, float left, float top, float width, float height)
		{
			Name = name;
			Type = type;
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			Fill = new FillFormat();
			TextFrame = new TextFrame();
		}

		public string Name { get; set; }
		public MsoShapeType Type { get; private set; }
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public FillFormat Fill { get; private set; }
		public TextFrame TextFrame { get; private set; }
		public MsoTriState HasTextFrame { get { return Type == MsoShapeType.msoPicture ? MsoTriState.msoFalse : MsoTriState.msoTrue; } }
		/// <summary>For a placeholder, its kind; else ppPlaceholderMixed.</summary>
		public PpPlaceholderType PlaceholderType { get; internal set; } = PpPlaceholderType.ppPlaceholderMixed;
		/// <summary>For a picture, the full path of the file it was made from.</summary>
		public string PictureFile { get; internal set; }
		public bool LinkedToFile { get; internal set; }
	}

	/// <summary>Shapes taken together (a slide's background is one); Fill acts on each.</summary>
	public class ShapeRange : IEnumerable
	{
		internal readonly List<Shape> Items;

		internal ShapeRange(IEnumerable<Shape> shapes)
		{
			Items = new List<Shape>(shapes);
		}

		public int Count { get { return Items.Count; } }

		[IndexerName("_Default")]
		public Shape this[object Index]
		{
			get { return Items[Convert.ToInt32(Index) - 1]; }
		}

		public FillFormat Fill
		{
			get
			{
				List<FillFormat> fills = new List<FillFormat>();
				foreach (Shape s in Items)
					fills.Add(s.Fill);
				return fills.Count == 1 ? fills[0] : new FillFormat(fills);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	public class FillFormat
	{
		private readonly List<FillFormat> group;

		internal FillFormat()
		{
			Type = MsoFillType.msoFillBackground;
		}

		internal FillFormat(List<FillFormat> group)
		{
			this.group = group;
		}

		public MsoFillType Type { get; private set; }
		/// <summary>The full path of the picture set by UserPicture, or null.</summary>
		public string PictureFile { get; private set; }

		/// <summary>Fills with a picture from a file; the file must exist.</summary>
		public void UserPicture(string PictureFile)
		{
			if (!File.Exists(PictureFile))
				throw new COMException("FillFormat.UserPicture: the specified file wasn't found: " + PictureFile);
			if (group != null)
			{
				foreach (FillFormat f in group)
					f.UserPicture(PictureFile);
				return;
			}
			this.PictureFile = Path.GetFullPath(PictureFile);
			Type = MsoFillType.msoFillPicture;
		}
	}

	public class TextFrame
	{
		public TextFrame()
		{
			TextRange = new TextRange();
		}

		public TextRange TextRange { get; private set; }
		public MsoTriState HasText { get { return string.IsNullOrEmpty(TextRange.Text) ? MsoTriState.msoFalse : MsoTriState.msoTrue; } }
	}

	public class TextRange
	{
		private string text = string.Empty;

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; }
		}
	}
}
