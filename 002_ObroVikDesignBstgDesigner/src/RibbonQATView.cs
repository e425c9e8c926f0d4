using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
  /// <summary>
  /// The preview of the Quick Access Toolbar: its buttons and separators in a row beside the
  /// Office button on the window's title band, ending in the toolbar's customize arrow.
  /// </summary>
  public class RibbonQATView : BstgView
  {
    private Rectangle bar;

    public RibbonQATView()
    {
      BackColor = Color.FromArgb(240, 240, 240);
    }

    protected override BstgControl CreateBstgControl(BstgControlsTypes kind)
    {
      return new BstgControl(kind) { ParentBstgView = this, BackColor = Color.FromArgb(213, 228, 242), CaptionLeftInterspace = 24 };
    }

    internal override void BstgRecalcControls()
    {
      int m = GetSizeFromDpiInt(12);
      int h = GetSizeFromDpiInt(22);
      int x = m + GetSizeFromDpiInt(44);
      foreach (BstgControl c in LeftControls)
      {
        if (!c.Visible)
          continue;
        c.Bounds = new Rectangle(x, m + GetSizeFromDpiInt(5), c.MinimumSize.Width, h);
        x += c.Width + 1;
      }
      bar = new Rectangle(m, m, Math.Max(x + GetSizeFromDpiInt(22) - m, GetSizeFromDpiInt(320)), GetSizeFromDpiInt(32));
    }

    protected override void DrawControl(Graphics g, Rectangle row)
    {
      using (SolidBrush band = new SolidBrush(Color.FromArgb(213, 228, 242)))
        g.FillRectangle(band, bar);
      using (SolidBrush ribbon = new SolidBrush(Color.FromArgb(228, 238, 250)))
        g.FillRectangle(ribbon, bar.X, bar.Bottom, bar.Width, GetSizeFromDpiInt(60));
      using (Pen p = new Pen(Color.FromArgb(141, 178, 227)))
        g.DrawRectangle(p, bar.X, bar.Y, bar.Width - 1, bar.Height + GetSizeFromDpiInt(60) - 1);
      int d = GetSizeFromDpiInt(36);
      using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 170, 60)))
        g.FillEllipse(b, bar.X + 2, bar.Y - 2, d, d);
      TextRenderer.DrawText(g, "\u25BE", Font, new Rectangle(bar.Right - GetSizeFromDpiInt(20), bar.Y, GetSizeFromDpiInt(16), bar.Height), Color.FromArgb(21, 66, 139), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
  }
}
