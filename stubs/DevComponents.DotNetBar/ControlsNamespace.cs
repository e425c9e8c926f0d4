// Stand-in for the DevComponents DotNetBar control library: the controls in
// DevComponents.DotNetBar.Controls (Slider, ComboBoxEx, CheckBoxX, TextBoxX, ReflectionLabel,
// ReflectionImage, GroupPanel, ProgressBarX). Each derives from the Windows Forms control it
// resembles (Slider hosts a SliderItem) and keeps what callers set.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A slider control: its label (Text) beside a track; dragging or clicking raises ValueChanged.</summary>
    public class Slider : BaseItemControl
    {
        readonly SliderItem item = new SliderItem();
        public Slider()
        {
            item.ValueSender = this;
            AddRoot(item);
            BackColor = Color.Transparent;
            Size = new Size(136, 23);
        }
        public int Value { get { return item.Value; } set { item.Value = value; } }
        public int Minimum { get { return item.Minimum; } set { item.Minimum = value; } }
        public int Maximum { get { return item.Maximum; } set { item.Maximum = value; } }
        public int Step { get { return item.Step; } set { item.Step = value; } }
        public eSliderLabelPosition LabelPosition { get { return item.LabelPosition; } set { item.LabelPosition = value; } }
        public int LabelWidth { get { return item.LabelWidth; } set { item.LabelWidth = value; } }
        public bool LabelVisible { get { return item.LabelVisible; } set { item.LabelVisible = value; } }
        public Color TextColor { get { return item.TextColor; } set { item.TextColor = value; } }
        public event EventHandler ValueChanged { add { item.ValueChanged += value; } remove { item.ValueChanged -= value; } }
        public override string Text { get { return base.Text; } set { base.Text = value; item.Text = value; } }
        protected override void OnEnabledChanged(EventArgs e) { item.Enabled = Enabled; base.OnEnabledChanged(e); }
    }

    /// <summary>A combo box whose items (ComboItem or any object) are drawn by the control, so later text changes show.</summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx() { DrawMode = DrawMode.OwnerDrawFixed; }
        public eWatermarkBehavior WatermarkBehavior { get; set; }
        public string WatermarkText { get; set; } = "";

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object o = Items[e.Index];
                Rectangle r = e.Bounds;
                if (o is DevComponents.Editors.ComboItem ci && ci.Image != null)
                {
                    e.Graphics.DrawImage(ci.Image, r.X + 1, r.Y + (r.Height - Math.Min(r.Height, ci.Image.Height)) / 2, Math.Min(r.Height, ci.Image.Width), Math.Min(r.Height, ci.Image.Height));
                    r = new Rectangle(r.X + r.Height + 3, r.Y, Math.Max(0, r.Width - r.Height - 3), r.Height);
                }
                Color fc = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : o is DevComponents.Editors.ComboItem c && !c.ForeColor.IsEmpty ? c.ForeColor : ForeColor;
                using (var br = new SolidBrush(Enabled ? fc : SystemColors.GrayText))
                using (var sf = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
                    e.Graphics.DrawString(GetItemText(o), e.Font ?? Font, br, r, sf);
            }
            else if (WatermarkText.Length > 0)
                using (var sf = new StringFormat { LineAlignment = StringAlignment.Center })
                    e.Graphics.DrawString(WatermarkText, Font, SystemBrushes.GrayText, e.Bounds, sf);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A check box, also in a radio button style where checking one unchecks its radio siblings.</summary>
    public class CheckBoxX : CheckBox
    {
        eCheckBoxStyle style;
        public CheckBoxX() { SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true); BackColor = Color.Transparent; }
        public eCheckBoxStyle CheckBoxStyle { get { return style; } set { style = value; AutoCheck = value != eCheckBoxStyle.RadioButton; Invalidate(); } }
        public bool FocusCuesEnabled { get; set; } = true;
        public Color TextColor { get; set; } = Color.Empty;
        public object CheckValueChecked { get; set; } = "Y";
        public object CheckValueUnchecked { get; set; } = "N";
        /// <summary>The value for the current state; setting the checked or unchecked value (or a bool) sets Checked.</summary>
        public object CheckValue
        {
            get { return Checked ? CheckValueChecked : CheckValueUnchecked; }
            set
            {
                if (value is bool b) Checked = b;
                else if (Equals(value, CheckValueChecked)) Checked = true;
                else if (Equals(value, CheckValueUnchecked)) Checked = false;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (style == eCheckBoxStyle.RadioButton && !Checked) Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && style == eCheckBoxStyle.RadioButton && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is CheckBoxX x && x.CheckBoxStyle == eCheckBoxStyle.RadioButton) x.Checked = false;
            Invalidate();
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ItemPainter.PaintCheck(e.Graphics, ClientRectangle, Text, Checked, style == eCheckBoxStyle.RadioButton, Enabled, this, TextColor.IsEmpty ? ForeColor : TextColor);
            if (Focused && FocusCuesEnabled && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -1, -1));
        }
    }

    /// <summary>A text box with a border style and watermark text.</summary>
    public class TextBoxX : TextBox
    {
        public TextBoxX() { BorderStyle = BorderStyle.FixedSingle; }
        public ElementStyle Border { get; } = new ElementStyle();
        public string WatermarkText { get; set; } = "";
    }

    /// <summary>A label drawn with a faded mirror image of its text below it.</summary>
    public class ReflectionLabel : Label
    {
        public ReflectionLabel() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            BackgroundStyle.Paint(g, ClientRectangle);
            Rectangle r = BackgroundStyle.Content(ClientRectangle);
            if (r.Width <= 8 || r.Height <= 0) return;
            using (var f = new Font(Font.FontFamily, Math.Max(Font.Size, r.Height * 0.42f), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                int h = (int)Math.Ceiling(f.GetHeight(g));
                var top = new Rectangle(r.X + 4, r.Y + Math.Max(0, (r.Height - h * 3 / 2) / 2), r.Width - 8, h);
                using (var br = new SolidBrush(ForeColor)) g.DrawString(Text, f, br, top);
                using (var text = new Bitmap(top.Width, h))
                {
                    using (Graphics tg = Graphics.FromImage(text))
                    using (var br = new SolidBrush(ForeColor))
                        tg.DrawString(Text, f, br, 0, 0);
                    text.RotateFlip(RotateFlipType.RotateNoneFlipY);
                    using (var ia = new ImageAttributes())
                    {
                        ia.SetColorMatrix(new ColorMatrix { Matrix33 = 0.3f });
                        g.DrawImage(text, new Rectangle(top.X, top.Bottom - h / 6, top.Width, h), 0, 0, top.Width, h, GraphicsUnit.Pixel, ia);
                    }
                }
            }
        }
    }

    /// <summary>An image drawn with a faded mirror image below it.</summary>
    public class ReflectionImage : PictureBox
    {
        public ReflectionImage() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            BackgroundStyle.Paint(g, ClientRectangle);
            Image img = Image;
            if (img == null) return;
            int h = Height * 2 / 3;
            float scale = Math.Min((float)Width / img.Width, (float)h / img.Height);
            var r = new Rectangle((int)(Width - img.Width * scale) / 2, (int)(h - img.Height * scale), (int)(img.Width * scale), (int)(img.Height * scale));
            g.DrawImage(img, r);
            var cm = new ColorMatrix { Matrix33 = 0.25f };
            using (var ia = new ImageAttributes())
            {
                ia.SetColorMatrix(cm);
                int rh = Math.Min(r.Height, Height - r.Bottom);
                if (rh > 0) g.DrawImage(img, new[] { new Point(r.X, r.Bottom + r.Height), new Point(r.Right, r.Bottom + r.Height), new Point(r.X, r.Bottom) }, new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel, ia);
            }
        }
    }

    /// <summary>A panel with a title and a rounded style around its content.</summary>
    public class GroupPanel : Panel
    {
        public GroupPanel() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true); }
        public ElementStyle Style { get; } = new ElementStyle();
        public Color CanvasColor { get; set; } = Color.Empty;
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; } = true;
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); PerformLayout(); } }
        int TitleHeight => string.IsNullOrEmpty(Text) ? 0 : Font.Height + 6;
        public override Rectangle DisplayRectangle
        {
            get { Rectangle r = Style.Content(base.DisplayRectangle); return new Rectangle(r.X + 2, r.Y + TitleHeight + 1, Math.Max(0, r.Width - 4), Math.Max(0, r.Height - TitleHeight - 3)); }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color canvas = CanvasColor.IsEmpty ? (Parent != null ? Parent.BackColor : BackColor) : CanvasColor;
            using (var br = new SolidBrush(canvas)) e.Graphics.FillRectangle(br, ClientRectangle);
            Style.Paint(e.Graphics, ClientRectangle, BackColor);
            if (TitleHeight == 0) return;
            var tr = new Rectangle(4, 2, Math.Max(0, Width - 8), TitleHeight);
            using (var br = new SolidBrush(Style.TextColor.IsEmpty ? ForeColor : Style.TextColor))
            using (var sf = Style.Format())
                e.Graphics.DrawString(Text, Font, br, tr, sf);
        }
    }

    /// <summary>A progress bar; ProgressType Marquee makes it a marquee bar.</summary>
    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public eProgressItemType ProgressType { get { return Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; } set { Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; } }
        public bool TextVisible { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
    }
}
