using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObroVik.Design
{
	#region Collection editor halves
	public partial class ADXCustomTreeViewCollectionEditor
	{
		/// <summary>The tag of a tree node of the editor forms: the item it shows, and for a node that
		/// stands for a named collection of the item (FirstColumn, TopItems...), that name.</summary>
		public class ListItem
		{
			private object value;
			private TypeConverter converter;
			private UITypeEditor editor;

			public ListItem(object value)
			{
				this.value = value;
				NamedCollection = string.Empty;
			}

			public object Value
			{
				get { return value; }
				set
				{
					this.value = value;
					converter = null;
					editor = null;
				}
			}

			public string NamedCollection { get; set; }

			public TypeConverter Converter
			{
				get { return converter ?? (converter = TypeDescriptor.GetConverter(value)); }
			}

			public UITypeEditor Editor
			{
				get { return editor ?? (editor = (UITypeEditor)TypeDescriptor.GetEditor(value, typeof(UITypeEditor))); }
			}

			public override string ToString()
			{
				return Converter.ConvertToString(value);
			}
		}
	}

	/// <summary>The tree node tag the editor forms create.</summary>
	public class ListItem : ADXCustomTreeViewCollectionEditor.ListItem
	{
		public ListItem(object value) : base(value)
		{
		}
	}

	/// <summary>
	/// Shows an item that can't be changed in place (a value type or string) in the property grid
	/// as one property, "Value"; setting it replaces the item in its ListItem and tree node.
	/// </summary>
	internal class SelectionWrapper : PropertyDescriptor, ICustomTypeDescriptor
	{
		private readonly Type collectionType;
		private readonly TreeView treeView;
		private readonly ADXCustomTreeViewCollectionEditor.ListItem item;
		private readonly PropertyDescriptorCollection properties;

		public SelectionWrapper(Type collectionType, Type collectionItemType, TreeView treeView, ADXCustomTreeViewCollectionEditor.ListItem item)
			: base("Value", new Attribute[] { new CategoryAttribute(collectionItemType.Name) })
		{
			this.collectionType = collectionType;
			this.treeView = treeView;
			this.item = item;
			this.properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { this });
		}

		public override Type ComponentType { get { return collectionType; } }
		public override bool IsReadOnly { get { return false; } }
		public override Type PropertyType { get { return item.Value.GetType(); } }
		public override bool CanResetValue(object component) { return false; }
		public override object GetValue(object component) { return item.Value; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }

		public override void SetValue(object component, object value)
		{
			item.Value = value;
			if (treeView.SelectedNode != null)
				treeView.SelectedNode.Text = item.ToString();
			OnValueChanged(component, EventArgs.Empty);
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(item.Value); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(item.Value); }
		string ICustomTypeDescriptor.GetComponentName() { return null; }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return null; }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return this; }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return EventDescriptorCollection.Empty; }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return properties; }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return properties; }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}
	#endregion

	#region Owner-drawn menus
	/// <summary>Measures and draws an owner-drawn menu item: a picture column, the text and its shortcut.</summary>
	internal class MenuHelper
	{
		private const int ImageColumn = 22;
		private readonly MenuItem item;
		private readonly Graphics graphics;
		private readonly ImageList images;

		public MenuHelper(MenuItem item, Graphics graphics, ImageList images)
		{
			this.item = item;
			this.graphics = graphics;
			this.images = images;
		}

		public bool IsSeperator()
		{
			return item.Text == "-";
		}

		private string ShortcutText
		{
			get { return item.ShowShortcut && item.Shortcut != Shortcut.None ? TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut) : string.Empty; }
		}

		public int CalcHeight()
		{
			if (IsSeperator())
				return 5;
			return Math.Max(SystemInformation.MenuFont.Height + 6, 22);
		}

		public int CalcWidth()
		{
			SizeF text = graphics.MeasureString(item.Text.Replace("&", ""), SystemInformation.MenuFont);
			SizeF shortcut = graphics.MeasureString(ShortcutText, SystemInformation.MenuFont);
			return ImageColumn + 8 + (int)Math.Ceiling(text.Width) + (int)Math.Ceiling(shortcut.Width) + 16;
		}

		public void DrawBackground(Rectangle bounds, bool selected)
		{
			using (Brush b = new SolidBrush(selected && item.Enabled ? SystemColors.Highlight : SystemColors.Menu))
				graphics.FillRectangle(b, bounds);
			if (!selected)
				using (Brush b = new SolidBrush(SystemColors.Control))
					graphics.FillRectangle(b, bounds.Left, bounds.Top, ImageColumn, bounds.Height);
		}

		public void DrawSeperator(Rectangle bounds)
		{
			int y = bounds.Top + bounds.Height / 2;
			graphics.DrawLine(SystemPens.ControlDark, bounds.Left + ImageColumn + 2, y, bounds.Right, y);
		}

		public void DrawMenu(Rectangle bounds, bool selected, int imageIndex)
		{
			if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count)
			{
				Image image = images.Images[imageIndex];
				int top = bounds.Top + (bounds.Height - image.Height) / 2;
				if (item.Enabled)
					graphics.DrawImage(image, bounds.Left + 3, top);
				else
					ControlPaint.DrawImageDisabled(graphics, image, bounds.Left + 3, top, SystemColors.Menu);
			}
			Color color = !item.Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
			Rectangle textBounds = new Rectangle(bounds.Left + ImageColumn + 6, bounds.Top, bounds.Width - ImageColumn - 10, bounds.Height);
			TextRenderer.DrawText(graphics, item.Text, SystemInformation.MenuFont, textBounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			TextRenderer.DrawText(graphics, ShortcutText, SystemInformation.MenuFont, textBounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}
	}
	#endregion

	#region Pictures
	/// <summary>OLE's picture interface (stdole IPicture), as the previews take their pictures.</summary>
	[ComImport, Guid("7BF80980-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPicture
	{
		int Handle { get; }
		int hPal { get; }
		short Type { get; }
		int Width { get; }
		int Height { get; }
	}

	/// <summary>Turns a .NET image into an OLE picture through AxHost's conversion.</summary>
	internal class PictureConverter : AxHost
	{
		private PictureConverter() : base("00000000-0000-0000-0000-000000000000")
		{
		}

		public static IPicture ImageToIPicture(Image image)
		{
			return (IPicture)GetIPictureFromPicture(image);
		}
	}
	#endregion

	#region Drag images
	/// <summary>The drag-image calls of comctl32's image lists.</summary>
	internal static class DragHelper
	{
		[DllImport("comctl32.dll")]
		public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);
		[DllImport("comctl32.dll")]
		public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);
		[DllImport("comctl32.dll")]
		public static extern bool ImageList_DragLeave(IntPtr hwndLock);
		[DllImport("comctl32.dll")]
		public static extern bool ImageList_DragMove(int x, int y);
		[DllImport("comctl32.dll")]
		public static extern bool ImageList_DragShowNolock(bool fShow);
		[DllImport("comctl32.dll")]
		public static extern void ImageList_EndDrag();
	}

	/// <summary>The user32 calls of the editor forms.</summary>
	internal static class Win32
	{
		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle rect);
	}
	#endregion
}
