/*
 * Draws and sizes a thin separator row inside a ribbon menu on the designer surface. The
 * constructor sets the layout and behavior flags, then calls SetControlMinimumSize. That method
 * derives the minimum size from DPI-scaled values and hands off to SetControlSize, which stretches
 * the width to match the parent. OnPaint fills the row white and draws a solid vertical line at
 * the caption column and a dashed horizontal line across the middle. isLargeSize moves both lines
 * further right when the parent or grandparent menu uses large items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Design.BstgDesigner
{
    public class RibbonMenuSeparator : BstgControl
    {
        /// <summary>
        /// Declares the types this separator can be reordered among when dragged, and
        /// RibbonMenuItems as the only type it can be dropped into.
        /// </summary>
        protected override void FillDragAndDropDefaultsLists()
        {
            DragAndDropShuffles.Add(typeof(RibbonMenuButton));
            DragAndDropShuffles.Add(typeof(RibbonMenuSeparator));
            DragAndDropShuffles.Add(typeof(RibbonMenuCheckBox));
            DragAndDropShuffles.Add(typeof(RibbonMenuItems));
            DragAndDropShuffles.Add(typeof(RibbonMenuGallery));

            DragAndDropParents.Add(typeof(RibbonMenuItems));
        }
        #region Life cycle

        /// <summary>
        /// The flags are set before SetControlMinimumSize because that call reads
        /// CaptionLeftInterspace (35) to compute the minimum width.
        /// </summary>
        public RibbonMenuSeparator(RibbonMenuView ParentView)
        {
            this.ParentBstgView = null;
            this.ParentRibbonView = ParentView;
            this.MinimumSize = new Size(0, 0);
            this.CaptionLeftInterspace = 35;
            this.IsMouseOverInvalidate = false;

            this.IsDragAndDropAllowed = true;
            this.HelperTextAllowed = false;
            this.AllowedCloseMenuIfSelected = false;
            this.EnabledStateAllowed = false;
            SetControlMinimumSize();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Drawing
        /// <summary>
        /// The height is a fixed 5 DPI-scaled units and does not depend on the parent.
        /// </summary>
        private int GetHeightFromParent()
        {
            int height = GetSizeFromDpiInt(5);
            return height;
        }

        internal override void SetControlMinimumSize()
        {
            Graphics grapics = this.CreateGraphics();
            // Minimum width is CaptionLeftInterspace plus a scaled 22. At a scale where
            // GetSizeFromDpiInt(22) is 22, that gives 35 + 22 = 57 wide and 5 high.
            int RequiredHeight = GetSizeFromDpiInt(22);
            int RequiredWidth = CaptionLeftInterspace + RequiredHeight;
            this.MinimumSize = new Size(RequiredWidth, GetHeightFromParent());
            grapics.Dispose();
            // This runs last so that SetControlSize sees the minimum size just set.
            SetControlSize();
        }

        /// <summary>
        /// Takes the larger of its own minimum width and the parent's MinimumChildControlsWidth, so
        /// the separator spans as wide as its sibling menu entries; the height stays at the
        /// minimum.
        /// </summary>
        internal override void SetControlSize()
        {
            int setWidth = 0;
            if (this.Parent != null)
                setWidth = (this.Parent as BstgControl).MinimumChildControlsWidth;
            setWidth = Math.Max(this.MinimumSize.Width, setWidth);
            this.Size = new Size(setWidth, this.MinimumSize.Height);
            this.Invalidate();
        }

        /// <summary>
        /// True when the direct RibbonMenuItems parent has Large item size, or when that parent's
        /// ParentMenu is a RibbonMenuItems with Large size. Only one extra level is checked, and
        /// any other parent type gives false.
        /// </summary>
        private bool isLargeSize()
        {
            bool result = false;
            if(this.Parent != null)
            {
                if(this.Parent is RibbonMenuItems)
                {
                    if ((this.Parent as RibbonMenuItems).ItemSize == ItemSizesEnum.Large)
                        result = true;
                    else if((this.Parent as RibbonMenuItems).ParentMenu != null)
                    {
                        if((this.Parent as RibbonMenuItems).ParentMenu is RibbonMenuItems)
                        {
                            if(((this.Parent as RibbonMenuItems).ParentMenu as RibbonMenuItems).ItemSize == ItemSizesEnum.Large)
                                result = true;
                            
                        }
                    }
                }
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush seprBackColor = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(seprBackColor, this.DisplayRectangle);

            if (seprBackColor != null)
                seprBackColor.Dispose();

            SolidBrush b = null;

            // Horizontal start of the drawn lines; large-item menus shift it a further scaled 10
            // to line up with their wider icon column.
            int left = GetSizeFromDpiInt(CaptionLeftInterspace);
            int CaptionRightInterspace = 4;
            if (this.isLargeSize())
                left += GetSizeFromDpiInt(10);

            
            Rectangle textRectangle = new Rectangle(this.DisplayRectangle.X + left, this.DisplayRectangle.Y, this.DisplayRectangle.Width - left - CaptionRightInterspace * 2, GetHeightFromParent());            
            
            if (!this.EnabledState)            
                b = new SolidBrush(BstgService.NotEnabledColor);
            else
                b = new SolidBrush(Color.FromArgb(59, 59, 59));

            

            Pen linePen = new Pen(Color.FromArgb(226, 228, 231), 1);                                    

            Point[] p = new Point[2];
            p[0] = new Point(textRectangle.Left - GetSizeFromDpiInt(12), this.DisplayRectangle.Y);
            p[1] = new Point(textRectangle.Left - GetSizeFromDpiInt(12), this.DisplayRectangle.Bottom);
            e.Graphics.DrawLine(linePen, p[0], p[1]);

            // The second line is a lighter 2-on, 2-off dash at half the row height, from the text
            // start to the right edge. The half height uses integer division, so a 5-high row
            // draws at y = 2.
            linePen = new Pen(Color.FromArgb(199, 200, 201), 1);
            float[] dashValues = { 2, 2};
            linePen.DashPattern = dashValues;
            p = new Point[2];
            p[0] = new Point(textRectangle.Left, Convert.ToInt32(this.DisplayRectangle.Height / 2));
            p[1] = new Point(this.DisplayRectangle.Right, Convert.ToInt32(this.DisplayRectangle.Height / 2));            

            e.Graphics.DrawLine(linePen, p[0], p[1]);

            if (linePen != null)
                linePen.Dispose();
            if (b != null)
                b.Dispose();
            base.OnPaint(e);
        }
        #endregion
    }
}
