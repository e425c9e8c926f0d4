// Stand-in for the DevComponents DotNetBar control library: the one item-strip painter all bars,
// ribbon panels, item panels and sliders use to measure and draw items in the current colour
// scheme, and the menu an item with sub items opens (a ContextMenuStrip built from its items).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    internal static class ItemPainter
    {
        internal static readonly Graphics Measuring = Graphics.FromImage(new Bitmap(1, 1));
        static Font DefaultFont => Control.DefaultFont;

        internal static Size MeasureText(Graphics g, string text, Font font, int padW, int padH)
        {
            Font f = font ?? DefaultFont;
            Size s = string.IsNullOrEmpty(text) ? new Size(0, f.Height) : Size.Ceiling(g.MeasureString(text, f));
            return new Size(s.Width + padW, s.Height + padH);
        }

        internal static Size MeasureButton(Graphics g, ButtonItem b)
        {
            Size img = b.ImageSize;
            bool txt = b.ShowsText && b.Text.Length > 0;
            Size ts = txt ? Size.Ceiling(g.MeasureString(b.Text, DefaultFont)) : Size.Empty;
            int arrow = b.HasPopup ? 10 : 0;
            int w, h;
            if (b.ImagePosition == eImagePosition.Top || b.ImagePosition == eImagePosition.Bottom)
            {
                w = Math.Max(img.Width + 8, ts.Width + 8) + (arrow > 0 && !txt ? arrow : 0);
                h = img.Height + (img.Height > 0 ? 6 : 0) + ts.Height + (b.HasPopup && txt ? 10 : 0) + 6;
            }
            else
            {
                w = (img.Width > 0 ? img.Width + b.ImagePaddingHorizontal : 0) + (txt ? ts.Width + 8 : 6) + arrow;
                h = Math.Max(img.Height + 6, ts.Height + 8);
            }
            return new Size(Math.Max(Math.Max(w, 22), b.Size.Width), Math.Max(Math.Max(h, 22), b.Size.Height));
        }

        internal static Rectangle ImageRect(ButtonItem b)
        {
            Size img = b.ImageSize;
            if (img.IsEmpty) return Rectangle.Empty;
            Rectangle r = b.bounds;
            if (b.ImagePosition == eImagePosition.Top || b.ImagePosition == eImagePosition.Bottom)
                return new Rectangle(r.X + (r.Width - img.Width) / 2, r.Y + 4, img.Width, img.Height);
            bool txt = b.ShowsText && b.Text.Length > 0;
            int x = txt ? r.X + Math.Max(3, b.ImagePaddingHorizontal / 2) : r.X + (r.Width - (b.HasPopup ? 10 : 0) - img.Width) / 2;
            return new Rectangle(x, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
        }

        static void PaintState(Graphics g, Rectangle r, bool hot, bool pressed, bool isChecked)
        {
            if (!hot && !pressed && !isChecked) return;
            Color c1 = pressed ? Theme.PressedBack2 : isChecked ? Theme.CheckedBack : Theme.HotBack;
            Color c2 = pressed ? Theme.PressedBack : isChecked ? Theme.CheckedBack2 : Theme.HotBack2;
            Color border = pressed || isChecked ? Theme.PressedBorder : Theme.HotBorder;
            Rectangle rr = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
            if (rr.Width <= 0 || rr.Height <= 0) return;
            using (GraphicsPath p = ElementStyle.RoundRect(rr, 5))
            using (var br = new LinearGradientBrush(r, c1, c2, 90f))
            using (var pen = new Pen(border))
            {
                g.FillPath(br, p);
                g.DrawPath(pen, p);
            }
        }

        internal static void PaintButton(Graphics g, ButtonItem b, BaseItemControl host)
        {
            Rectangle r = b.bounds;
            bool hot = b.Enabled && host.Hot == b, pressed = hot && host.Pressed == b;
            PaintState(g, r, hot, pressed || b.Expanded, b.Checked);
            Rectangle ir = ImageRect(b);
            if (!ir.IsEmpty)
            {
                if (b.Enabled) g.DrawImage(b.Image, ir);
                else using (var bmp = new Bitmap(b.Image, ir.Size)) ControlPaint.DrawImageDisabled(g, bmp, ir.X, ir.Y, Color.Transparent);
            }
            if (b.ShowsText && b.Text.Length > 0)
            {
                Rectangle tr;
                var sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
                if (b.ImagePosition == eImagePosition.Top || b.ImagePosition == eImagePosition.Bottom)
                {
                    int top = ir.IsEmpty ? r.Y : ir.Bottom + 2;
                    tr = new Rectangle(r.X + 2, top, r.Width - 4, r.Bottom - top - (b.HasPopup ? 10 : 2));
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = ir.IsEmpty ? StringAlignment.Center : StringAlignment.Near;
                }
                else
                {
                    int left = ir.IsEmpty ? r.X + 4 : ir.Right + 4;
                    tr = new Rectangle(left, r.Y, r.Right - left - (b.HasPopup ? 10 : 2), r.Height);
                }
                Color fc = !b.Enabled ? SystemColors.GrayText : !b.ForeColor.IsEmpty ? b.ForeColor : host.ItemTextColor;
                using (var br = new SolidBrush(fc)) g.DrawString(b.Text, DefaultFont, br, tr, sf);
            }
            if (b.HasPopup)
            {
                Rectangle ar = b.ImagePosition == eImagePosition.Top && b.ShowsText && b.Text.Length > 0
                    ? new Rectangle(r.X + r.Width / 2 - 5, r.Bottom - 11, 10, 10) : new Rectangle(r.Right - 11, r.Y + r.Height / 2 - 5, 10, 10);
                PaintArrow(g, ar, false, b.Enabled);
            }
        }

        internal static void PaintArrow(Graphics g, Rectangle r, bool hot, bool enabled)
        {
            if (hot) PaintState(g, r, true, false, false);
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
            using (var br = new SolidBrush(enabled ? Color.FromArgb(60, 60, 60) : SystemColors.GrayText))
                g.FillPolygon(br, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
        }

        internal static void PaintScrollArrows(Graphics g, Rectangle r, bool up, bool down)
        {
            using (var pen = new Pen(Theme.Border)) g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            int cx = r.X + r.Width / 2, h = r.Height / 2;
            using (var on = new SolidBrush(Color.FromArgb(60, 60, 60)))
            using (var off = new SolidBrush(SystemColors.GrayText))
            {
                g.FillPolygon(up ? on : off, new[] { new Point(cx - 4, r.Y + h / 2 + 2), new Point(cx + 4, r.Y + h / 2 + 2), new Point(cx, r.Y + h / 2 - 2) });
                g.FillPolygon(down ? on : off, new[] { new Point(cx - 4, r.Y + h + h / 2 - 2), new Point(cx + 4, r.Y + h + h / 2 - 2), new Point(cx, r.Y + h + h / 2 + 2) });
            }
        }

        internal static void PaintTab(Graphics g, BaseItem t, BaseItemControl host, bool selected)
        {
            Rectangle r = t.bounds;
            if (selected)
            {
                using (GraphicsPath p = ElementStyle.RoundRect(new Rectangle(r.X, r.Y + 1, r.Width - 1, r.Height + 4), 6))
                using (var br = new LinearGradientBrush(r, Color.White, Theme.PanelBack, 90f))
                using (var pen = new Pen(Theme.Border))
                {
                    g.FillPath(br, p);
                    g.DrawPath(pen, p);
                }
            }
            else if (host.Hot == t && t.Enabled) PaintState(g, r, true, false, false);
            Color fc = !t.Enabled ? SystemColors.GrayText : selected || host.Hot == t ? Theme.Text : host.StripTextColor;
            using (var br = new SolidBrush(fc))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(t.Text, DefaultFont, br, r, sf);
        }

        internal static void PaintOrb(Graphics g, ButtonItem b, BaseItemControl host)
        {
            Rectangle r = new Rectangle(b.bounds.X + (b.bounds.Width - 22) / 2, b.bounds.Y + (b.bounds.Height - 22) / 2, 22, 22);
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color c = host.Hot == b || b.Expanded ? Color.FromArgb(255, 200, 90) : Color.FromArgb(90, 140, 210);
            using (var br = new LinearGradientBrush(r, Color.White, c, 90f)) g.FillEllipse(br, r);
            using (var pen = new Pen(Theme.Border)) g.DrawEllipse(pen, r);
            g.SmoothingMode = old;
            if (b.Image != null) g.DrawImage(b.Image, new Rectangle(r.X + 3, r.Y + 3, 16, 16));
        }

        internal static void PaintLabel(Graphics g, LabelItem l, BaseItemControl host)
        {
            Rectangle r = l.bounds;
            if (!l.BackColor.IsEmpty) using (var br = new SolidBrush(l.BackColor)) g.FillRectangle(br, r);
            Color fc = !l.Enabled ? SystemColors.GrayText : !l.ForeColor.IsEmpty ? l.ForeColor : host.ItemTextColor;
            using (var br = new SolidBrush(fc))
            using (var sf = new StringFormat { Alignment = l.TextAlignment, LineAlignment = StringAlignment.Center })
                g.DrawString(l.Text, l.Font ?? DefaultFont, br, new Rectangle(r.X + 3, r.Y, r.Width - 6, r.Height), sf);
        }

        internal static void PaintCaption(Graphics g, BaseItem i, BaseItemControl host)
        {
            if (i.Text.Length == 0) return;
            using (var br = new SolidBrush(i.Enabled ? host.ItemTextColor : SystemColors.GrayText))
            using (var sf = new StringFormat { LineAlignment = StringAlignment.Center })
                g.DrawString(i.Text, DefaultFont, br, i.bounds, sf);
        }

        internal static void PaintCheck(Graphics g, Rectangle r, string text, bool isChecked, bool radio, bool enabled, Control host, Color textColor)
        {
            Rectangle box = new Rectangle(r.X + 2, r.Y + (r.Height - 13) / 2, 13, 13);
            ButtonState st = (isChecked ? ButtonState.Checked : ButtonState.Normal) | (enabled ? 0 : ButtonState.Inactive) | ButtonState.Flat;
            if (radio) ControlPaint.DrawRadioButton(g, box, st); else ControlPaint.DrawCheckBox(g, box, st);
            Color fc = !enabled ? SystemColors.GrayText : !textColor.IsEmpty ? textColor : host is BaseItemControl h ? h.ItemTextColor : host.ForeColor;
            using (var br = new SolidBrush(fc))
            using (var sf = new StringFormat { LineAlignment = StringAlignment.Center })
                g.DrawString(text ?? "", host.Font, br, new Rectangle(box.Right + 4, r.Y, Math.Max(0, r.Right - box.Right - 4), r.Height), sf);
        }

        internal static void PaintSlider(Graphics g, SliderItem s, BaseItemControl host)
        {
            Color fc = !s.Enabled ? SystemColors.GrayText : !s.TextColor.IsEmpty ? s.TextColor : host.ItemTextColor;
            Rectangle lr = s.LabelRect;
            if (!lr.IsEmpty)
                using (var br = new SolidBrush(fc))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
                    g.DrawString(s.Text, host.Font, br, lr, sf);
            Rectangle t = s.Track;
            using (var br = new LinearGradientBrush(new Rectangle(t.X, t.Y - 1, Math.Max(1, t.Width), t.Height + 2), Color.FromArgb(170, 170, 170), Color.White, 90f))
                g.FillRectangle(br, t);
            using (var pen = new Pen(Color.FromArgb(140, 140, 140))) g.DrawRectangle(pen, t.X, t.Y, t.Width, t.Height - 1);
            foreach (Rectangle b in new[] { s.DecreaseRect, s.IncreaseRect })
            {
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (var br = new LinearGradientBrush(b, Color.White, Theme.PanelBack2, 90f)) g.FillEllipse(br, b);
                using (var pen = new Pen(Color.FromArgb(120, 120, 120))) g.DrawEllipse(pen, b);
                g.SmoothingMode = old;
                using (var pen = new Pen(fc, 1.5f))
                {
                    g.DrawLine(pen, b.X + 3, b.Y + b.Height / 2, b.Right - 3, b.Y + b.Height / 2);
                    if (b == s.IncreaseRect) g.DrawLine(pen, b.X + b.Width / 2, b.Y + 3, b.X + b.Width / 2, b.Bottom - 3);
                }
            }
            Rectangle thumb = new Rectangle(s.ThumbX - 4, t.Y + t.Height / 2 - 8, 9, 16);
            bool hot = s.Enabled && host.Hot == s;
            using (var br = new LinearGradientBrush(thumb, Color.White, hot ? Theme.HotBack2 : Theme.PanelBack2, 90f))
                g.FillPolygon(br, ThumbShape(thumb));
            using (var pen = new Pen(hot ? Theme.PressedBorder : Color.FromArgb(100, 110, 130))) g.DrawPolygon(pen, ThumbShape(thumb));
        }
        static Point[] ThumbShape(Rectangle r)
        {
            return new[] { new Point(r.X, r.Y), new Point(r.Right - 1, r.Y), new Point(r.Right - 1, r.Bottom - 5), new Point(r.X + r.Width / 2, r.Bottom - 1), new Point(r.X, r.Bottom - 5) };
        }

        internal static void PaintProgress(Graphics g, Rectangle r, int min, int max, int value, bool marquee, string text, Font font)
        {
            if (r.Width <= 2 || r.Height <= 2) return;
            using (var br = new SolidBrush(Color.White)) g.FillRectangle(br, r);
            Rectangle f;
            if (marquee)
            {
                int w = Math.Max(8, r.Width / 4), x = (int)(Environment.TickCount / 8 % (r.Width + w)) - w;
                f = Rectangle.Intersect(r, new Rectangle(r.X + x, r.Y, w, r.Height));
            }
            else f = new Rectangle(r.X, r.Y, max <= min ? 0 : (int)((long)r.Width * Math.Max(0, Math.Min(value - min, max - min)) / (max - min)), r.Height);
            if (f.Width > 0) using (var br = new LinearGradientBrush(new Rectangle(r.X, r.Y - 1, r.Width, r.Height + 2), Color.FromArgb(140, 230, 120), Color.FromArgb(40, 170, 40), 90f)) g.FillRectangle(br, f);
            using (var pen = new Pen(Color.FromArgb(140, 140, 140))) g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            if (!string.IsNullOrEmpty(text))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(text, font ?? DefaultFont, Brushes.Black, r, sf);
        }

        /// <summary>The menu of an item's sub items; containers are flattened, a click runs the sub item's click.</summary>
        internal static ContextMenuStrip BuildMenu(BaseItem owner, Control host)
        {
            var menu = new ContextMenuStrip();
            Fill(menu.Items, owner, host);
            menu.Closed += (s, e) => { if (host.IsHandleCreated && !host.IsDisposed) host.BeginInvoke((MethodInvoker)menu.Dispose); };
            return menu;
        }

        static void Fill(ToolStripItemCollection items, BaseItem owner, Control host)
        {
            foreach (BaseItem i in owner.SubItems)
            {
                if (!i.Visible) continue;
                if (i.IsContainer)
                {
                    if (items.Count > 0 && !(items[items.Count - 1] is ToolStripSeparator)) items.Add(new ToolStripSeparator());
                    Fill(items, i, host);
                    continue;
                }
                if (i.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                if (i is LabelItem) { items.Add(new ToolStripLabel(i.Text) { Font = ((LabelItem)i).Font ?? DefaultFont }); continue; }
                if (i is ControlContainerItem || i is TextBoxItem || i is ComboBoxItem || i is SliderItem || i is ProgressBarItem) continue;
                var mi = new ToolStripMenuItem(i.Text.Length > 0 || !(i is ButtonItem bi && bi.Image != null) ? i.Text : "") { Enabled = i.Enabled, ToolTipText = i.Tooltip };
                if (i is ButtonItem b) { mi.Image = b.Image; mi.Checked = b.Checked; }
                else if (i is CheckBoxItem c) mi.Checked = c.Checked;
                BaseItem item = i;
                // A menu item with sub items opens them and, as a menu item does, raises its own Click too.
                if (i.HasPopup) { Fill(mi.DropDownItems, i, host); mi.Click += (s, e) => item.RaiseClick(); }
                else mi.Click += (s, e) => item.ClickItem(host);
                items.Add(mi);
            }
        }
    }
}
