// Stands in for Leadtools.WinForms.RasterImageList (with its items and item collection) of the
// Leadtools imaging library: a control that lists images as thumbnails with their text, lets one be
// picked, and scrolls by items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Leadtools.WinForms
{
    public enum RasterImageListSelectionMode
    {
        Single
    }

    public enum RasterImageListScrollStyle
    {
        Default
    }

    public enum RasterImageListViewStyle
    {
        Normal
    }

    public class RasterImageListItem
    {
        private bool selected;

        public RasterImageListItem(RasterImage image, int page, string text)
        {
            Image = image;
            Text = text;
        }

        internal RasterImage Image { get; private set; }
        internal RasterImageList Owner { get; set; }
        public string Text { get; private set; }
        public object Tag { get; set; }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                if (Owner != null)
                    Owner.Invalidate();
            }
        }
    }

    /// <summary>The list's items; the selected-items list (no owner) leaves its items' owner as it is.</summary>
    public class RasterImageListItemCollection : IEnumerable<RasterImageListItem>
    {
        private readonly List<RasterImageListItem> items = new List<RasterImageListItem>();
        private readonly RasterImageList owner;

        internal RasterImageListItemCollection(RasterImageList owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public RasterImageListItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(RasterImageListItem item)
        {
            items.Add(item);
            if (owner != null)
                item.Owner = owner;
            Changed();
        }

        public bool Remove(RasterImageListItem item)
        {
            bool removed = items.Remove(item);
            if (owner != null)
                item.Owner = null;
            Changed();
            return removed;
        }

        public void Clear()
        {
            if (owner != null)
                items.ForEach(i => i.Owner = null);
            items.Clear();
            Changed();
        }

        internal int IndexOf(RasterImageListItem item)
        {
            return items.IndexOf(item);
        }

        private void Changed()
        {
            if (owner != null)
                owner.Invalidate();
        }

        public IEnumerator<RasterImageListItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class RasterImageList : Control
    {
        private int firstVisible;

        public RasterImageList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Items = new RasterImageListItemCollection(this);
            ItemSize = new Size(100, 100);
            ItemImageSize = new Size(80, 80);
            ItemSpacingSize = new Size(4, 4);
            ItemBackColor = SystemColors.Window;
            ItemSelectedBackColor = SystemColors.Highlight;
            ShowItemText = true;
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler Scroll;

        public RasterImageListItemCollection Items { get; private set; }
        public RasterPaintProperties PaintProperties { get; set; }
        public RasterImageListSelectionMode SelectionMode { get; set; }
        public RasterImageListScrollStyle ScrollStyle { get; set; }
        public RasterImageListViewStyle ViewStyle { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public BorderStyle ItemImageBorderStyle { get; set; }
        public Color ItemBackColor { get; set; }
        public Color ItemSelectedBackColor { get; set; }
        public Size ItemImageSize { get; set; }
        public Size ItemSize { get; set; }
        public Size ItemSpacingSize { get; set; }
        public bool ShowItemText { get; set; }

        /// <summary>The selected items (a new list each time).</summary>
        public RasterImageListItemCollection SelectedItems
        {
            get
            {
                RasterImageListItemCollection selected = new RasterImageListItemCollection(null);
                foreach (RasterImageListItem item in Items)
                    if (item.Selected)
                        selected.Add(item);
                return selected;
            }
        }

        public int VisibleColumns
        {
            get { return Math.Max(1, ClientSize.Width / (ItemSize.Width + ItemSpacingSize.Width)); }
        }

        /// <summary>Moves the first item shown by the given number of items (back when negative).</summary>
        public void ScrollItems(int count)
        {
            firstVisible = Math.Max(0, Math.Min(Items.Count - 1, firstVisible + count));
            Invalidate();
            if (Scroll != null)
                Scroll(this, EventArgs.Empty);
        }

        public Rectangle GetItemRectangle(RasterImageListItem item)
        {
            int k = Items.IndexOf(item) - firstVisible;
            return new Rectangle(ItemSpacingSize.Width + k % VisibleColumns * (ItemSize.Width + ItemSpacingSize.Width),
                ItemSpacingSize.Height + k / VisibleColumns * (ItemSize.Height + ItemSpacingSize.Height), ItemSize.Width, ItemSize.Height);
        }

        public RasterImageListItem HitTest(int x, int y)
        {
            foreach (RasterImageListItem item in Items)
                if (Items.IndexOf(item) >= firstVisible && GetItemRectangle(item).Contains(x, y))
                    return item;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            RasterImageListItem hit = HitTest(e.X, e.Y);
            if (hit != null && !hit.Selected)
            {
                foreach (RasterImageListItem item in Items)
                    item.Selected = item == hit;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            foreach (RasterImageListItem item in Items)
            {
                Rectangle r = GetItemRectangle(item);
                if (Items.IndexOf(item) < firstVisible || !r.IntersectsWith(ClientRectangle))
                    continue;
                using (Brush back = new SolidBrush(item.Selected ? ItemSelectedBackColor : ItemBackColor))
                    e.Graphics.FillRectangle(back, r);
                Rectangle frame = new Rectangle(r.X + (r.Width - ItemImageSize.Width) / 2, r.Y + 2, ItemImageSize.Width, ItemImageSize.Height);
                if (item.Image != null)
                {
                    float k = Math.Min(frame.Width / (float)item.Image.Width, frame.Height / (float)item.Image.Height);
                    SizeF size = new SizeF(item.Image.Width * k, item.Image.Height * k);
                    e.Graphics.DrawImage(item.Image.Bitmap, frame.X + (frame.Width - size.Width) / 2, frame.Y + (frame.Height - size.Height) / 2, size.Width, size.Height);
                }
                if (ItemImageBorderStyle != BorderStyle.None)
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
                if (ShowItemText && !string.IsNullOrEmpty(item.Text))
                    TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(r.X, frame.Bottom, r.Width, r.Bottom - frame.Bottom), ForeColor);
            }
            if (BorderStyle != BorderStyle.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }
    }
}
