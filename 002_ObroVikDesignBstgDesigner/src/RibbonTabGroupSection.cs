/*
 * Hosts ribbon tab controls inside a tab group and arranges them into columns of one, two or three
 * rows, chosen by SectionType. In Automatic mode the section lays out nothing and paints only a
 * vertical divider. GetMaxChildControlsWidth and BstgRecalcControls both walk the visible children
 * in LeftControls and assign them round-robin to rows. The first measures the widest row, which
 * SetControlSize then uses; the second places each control. Changing SectionType toggles child
 * visibility and calls ResetStripControls, which moves controls between the section and its
 * RibbonTabStrip children. It then recalculates this section, the parent group and the tab view in
 * that order. CloseAllMenus and OnLocationChanged keep open drop-down menus of the menu-bearing
 * children consistent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace ObroVik.Design.BstgDesigner
{
    public class RibbonTabGroupSection : BstgControl
    {
        /// <summary>
        /// Layout spacings in unscaled units; most uses pass them through GetSizeFromDpiInt, but
        /// DividerTopInterspace and DividerHeight are used as they stand in OnPaint.
        /// </summary>
        internal const int InterspaceInterval = 4;
        internal const int GroupSectionHeight = 75;
        internal const int BorderInterspace = 4;
        internal const int CaptionInterspace = 2;
        internal const int DividerTopInterspace = 10;
        internal const int DividerHeight = 58;
        internal const int HorizontalControlsInterspace = 2;

        #region Variables

        /// <summary>
        /// Pairs a strip-hosted control with its intended order index, filled by ResetParentInStrip
        /// and read when sorting the strip's controls.
        /// </summary>
        public class StripControlPosition
        {
            public BstgControl StripControl;
            public int Position;

            public StripControlPosition(BstgControl stripControl, int position)
            {
                this.StripControl = stripControl;
                this.Position = position;
            }
        }

        RibbonTabSectionAlignment sectionAlignment;
        RibbonTabSectionType sectionType = RibbonTabSectionType.OneRow;
        /// <summary>
        /// Rebuilt on every ResetParentInStrip call, so it only holds positions for the strip being
        /// processed.
        /// </summary>
        List<StripControlPosition> StripControlsPositions = new List<StripControlPosition>();
        #endregion
        #region Life cycle
        
        /// <summary>
        /// The section adds itself to the view's Controls before sizing, and SetControlMinimumSize
        /// runs last, after the font and spacing are set.
        /// </summary>
        public RibbonTabGroupSection(RibbonTabView parentView)
        {
            ParentRibbonTabView = parentView;
            parentView.Controls.Add(this);

            this.MinimumSize = new Size(0, 0);            
            this.ControlFont = new Font("Segoe UI, Tahoma", 8.0f);                        
            this.IsMouseOverInvalidate = false;
            this.IsDragAndDropAllowed = true;
            this.Location = new Point(0, 0);
            this.TopControlsInterspace = 2;            
            SetControlMinimumSize();
        }

        protected override void FillDragAndDropDefaultsLists()
        {
            DragAndDropShuffles.Add(typeof(RibbonTabButton));
            DragAndDropShuffles.Add(typeof(RibbonTabToggleButton));
            DragAndDropShuffles.Add(typeof(RibbonTabGalleryButton));
            DragAndDropShuffles.Add(typeof(RibbonTabTextBox));
            DragAndDropShuffles.Add(typeof(RibbonTabCheckBox));
            DragAndDropShuffles.Add(typeof(RibbonTabLabel));
            DragAndDropShuffles.Add(typeof(RibbonTabSpinner));
            DragAndDropShuffles.Add(typeof(RibbonTabColorPicker));
            DragAndDropShuffles.Add(typeof(RibbonTabInsertTable));
            DragAndDropShuffles.Add(typeof(RibbonTabSplitButton));
            DragAndDropShuffles.Add(typeof(RibbonTabMRUSplitButton));
            DragAndDropShuffles.Add(typeof(RibbonTabFlyoutAnchor));
            DragAndDropShuffles.Add(typeof(RibbonTabDropDown));
            DragAndDropShuffles.Add(typeof(RibbonTabComboBox));
            DragAndDropShuffles.Add(typeof(RibbonTabGallery));
            DragAndDropShuffles.Add(typeof(RibbonTabGroupSection));

            DragAndDropParents.Add(typeof(RibbonTabGroup));
        }

        protected override void Dispose(bool disposing)
        {            
            base.Dispose(disposing);
        }

        internal override void SetControlMinimumSize()
        {
            Graphics grapics = this.CreateGraphics();
            SizeF captionSize = grapics.MeasureString(Caption, ControlFont);                        
            grapics.Dispose();
            // The minimum size does not depend on the children: it is a scaled 4 wide and a scaled
            // 75 high; extra width comes from SetControlSize.
            this.MinimumSize = new Size(GetSizeFromDpiInt(InterspaceInterval), GetSizeFromDpiInt(GroupSectionHeight));
            SetControlSize();
        }

        internal override void SetControlSize()
        {
            int sectionWidth;

            // Width grows to fit the widest row of children. In Automatic mode it is pinned to the
            // minimum, because the children are hidden there.
            sectionWidth = Math.Max(this.MinimumSize.Width, GetMaxChildControlsWidth());
            if (this.SectionType == RibbonTabSectionType.Automatic)
                sectionWidth = this.MinimumSize.Width;

            
            this.Size = new Size(sectionWidth, this.MinimumSize.Height);
            this.Invalidate();
        }
 
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            // Vertical gradient from white to a light gray behind the whole section.
            LinearGradientBrush background = new LinearGradientBrush(this.DisplayRectangle, Color.White, Color.FromArgb(237, 240, 242), LinearGradientMode.Vertical);
            e.Graphics.FillRectangle((Brush)background, this.DisplayRectangle);
            
            if (background != null)
				background.Dispose();
            background = null;
            
              
            if(this.SectionType == RibbonTabSectionType.Automatic)
            {                    
                Pen dark = new Pen(Color.FromArgb(194, 198, 202), GetSizeFromDpiInt(1));
                Pen white = new Pen(Color.White, GetSizeFromDpiInt(1));
                // The Automatic divider is a dark 1-unit line with a white line one pixel to its
                // right. Both run from DividerTopInterspace to DividerTopInterspace +
                // DividerHeight below the top, e.g. Y+10 to Y+68, and these offsets are not
                // DPI-scaled.
                e.Graphics.DrawLine(dark, new Point(this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace), this.DisplayRectangle.Y + DividerTopInterspace),new Point(this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace), this.DisplayRectangle.Y + DividerTopInterspace + DividerHeight));                
                e.Graphics.DrawLine(white, new Point(this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace) + 1, this.DisplayRectangle.Y + DividerTopInterspace), new Point(this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace) + 1, this.DisplayRectangle.Y + DividerTopInterspace + DividerHeight));                
                if (dark != null)
                    dark.Dispose();
                dark = null;
                if (white != null)
                    white.Dispose();
                white = null;
            }            
            base.OnPaint(e);
        }
        #endregion
        #region Layout


        /// <summary>
        /// Rows per column for the current SectionType; Automatic and any other value count as 1.
        /// </summary>
        public int MaxCountInColumn
        {
            get
            {
                if (this.SectionType == RibbonTabSectionType.OneRow)
                    return 1;
                else if (this.SectionType == RibbonTabSectionType.TwoRows)
                    return 2;
                else if (this.SectionType == RibbonTabSectionType.ThreeRows)
                    return 3;
                return 1;
            }
        }

        /// <summary>
        /// Returns the recorded position, or 0 for a control with no entry.
        /// </summary>
        private int GetIndexOfStripControl(BstgControl ctrl)
        {
            foreach (StripControlPosition scp in StripControlsPositions)
            {
                if (scp.StripControl == ctrl)
                    return scp.Position;
            }
            return 0;
        }

        /// <summary>
        /// Comparison used to sort a strip's controls in ascending order of their recorded
        /// positions.
        /// </summary>
        private int CompareByPositions(BstgControl FirstControl, BstgControl SecondControl)
        {
            if (FirstControl == SecondControl)
                return 0;
            else
            {
                int posFirst = GetIndexOfStripControl(FirstControl);
                int posSecond = GetIndexOfStripControl(SecondControl);
                if (posSecond > posFirst)
                    return -1;
                else
                    return 1;                
            }
        }

        private bool ContainsPosition(int position)
        {
            foreach (StripControlPosition scp in StripControlsPositions)
            {
                if (scp.Position == position)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Moves a strip's controls into this section (IntoControl true) or back into the strip
        /// (false). RightRowIndex starts as the slot just after the strip in LeftControls.
        /// </summary>
        public void ResetParentInStrip(RibbonTabStrip StripControl, bool IntoControl)
        {
            bool stateChanged = false;
            int RightRowIndex = LeftControls.IndexOf(StripControl) + 1;

            bool searchPosition = true;

            this.StripControlsPositions.Clear();
            foreach (BstgControl StripedControl in StripControl.StripControls)
            {
                int CurrentIndex = -1;
                // While searching, a control's position is its offset after the strip in this
                // section's list. For example, with the strip at index 2 (RightRowIndex 3), a
                // control at index 4 gets position 1. A negative offset, from a control that comes
                // before the strip or is not in this list, stops the search for all later
                // controls, and from then on their index in the strip's own LeftControls is used.
                if (searchPosition)
                    CurrentIndex = LeftControls.IndexOf(StripedControl) - RightRowIndex;
                if (CurrentIndex < 0)
                    searchPosition = false;

                if (!searchPosition)
                    CurrentIndex = StripControl.LeftControls.IndexOf(StripedControl);

                // A duplicate position is replaced with the last index, so two controls do not
                // claim the same slot.
                if (ContainsPosition(CurrentIndex))
                    CurrentIndex = StripControl.StripControls.Count - 1;
                
                this.StripControlsPositions.Add(new StripControlPosition(StripedControl, CurrentIndex));
            }

            StripControl.StripControls.Sort(new Comparison<BstgControl>(CompareByPositions));            
			
            foreach (BstgControl ctrl in StripControl.StripControls)
            {
                // Controls are inserted one after another right after the strip, in sorted order.
                // Controls already parented here only advance the insertion index, so order is
                // kept without moving them.
                if (IntoControl)
                {
                    if (ctrl.Parent == this)
                    {
                        RightRowIndex++;
                        continue;
                    }
                    StripControl.LeftControls.Remove(ctrl);
                    LeftControls.Insert(RightRowIndex, ctrl);
                    RightRowIndex++;
                    ctrl.Parent = this;
                    stateChanged = true;
                }
                else
                {
                    // Outward moves append the controls to the strip's LeftControls; controls
                    // already in the strip are skipped.
                    if (ctrl.Parent == StripControl)
                        continue;
                    LeftControls.Remove(ctrl);
                    StripControl.LeftControls.Add(ctrl);
                    ctrl.Parent = StripControl;
                    stateChanged = true;
                }
                // Only controls that actually changed parent reach this resize.
                ctrl.SetControlMinimumSize();                
            }            

            // The strip is shown only when it holds its controls. The strip is recalculated first,
            // then this section, then the parent, so each level measures children that are already
            // laid out.
            if (stateChanged || StripControl.StripControls.Count == 0)
            {
                StripControl.Visible = !IntoControl;
                if (StripControl.Visible)
                {
                    StripControl.SetControlMinimumSize();
                    StripControl.BstgRecalcControls();
                }
                this.SetControlMinimumSize();
                this.BstgRecalcControls();
                if (this.Parent != null)
                    (this.Parent as BstgControl).BstgRecalcControls();
            }
        }

        /// <summary>
        /// Works on a snapshot of LeftControls because ResetParentInStrip inserts into and removes
        /// from that list during the loop.
        /// </summary>
        public void ResetStripControls()
        {
            this.SuspendLayout();
            int CurrentCount = 1;
            List<BstgControl> ctrlColl = new List<BstgControl>();
            foreach (BstgControl ctrl in LeftControls)
            {
                ctrlColl.Add(ctrl);
            }

            List<BstgControl> StripHostedCtrls = new List<BstgControl>();
            foreach (BstgControl ctrl in ctrlColl)
            {
                if (StripHostedCtrls.Contains(ctrl))
                    continue;
                // CurrentCount is the 1-based slot of each control. With TwoRows (two per column),
                // a strip in slot 1 or 2 keeps its controls, while a strip in slot 3 or later is
                // dissolved and its controls are pulled into the section.
                if (ctrl is RibbonTabStrip)
                {
                    if (MaxCountInColumn < CurrentCount)
                    {
                        ResetParentInStrip(ctrl as RibbonTabStrip, true);
                    }
                    else
                    {
                        ResetParentInStrip(ctrl as RibbonTabStrip, false);
                        // Controls that just moved into a strip are recorded so they are skipped
                        // and not counted as slots later in this loop.
                        foreach (BstgControl scCtrl in (ctrl as RibbonTabStrip).StripControls)
                            StripHostedCtrls.Add(scCtrl);                            
                    }
                }
                CurrentCount++;
            }
            this.ResumeLayout();
        }

        internal bool ShouldMoveToNextColumn(BstgControl CurrControl, int CountInCurrentColumn)
        {
            // True when the column has reached MaxCountInColumn, which resets the row counter in
            // both layout walks.
            if (CountInCurrentColumn == this.MaxCountInColumn)
                return true;
            else
                return false;
        }
        

        internal void ResizeAllMenusInCurrentColumn(int CountInCurrentColumn, int MaxWidthInColumn)
        {
            // Does nothing for an empty column or section; otherwise treats the last control as
            // the bottom of the current column.
            if (CountInCurrentColumn == 0 || LeftControls.Count == 0)
                return;
            ResizeAllMenusInCurrentColumn(LeftControls[LeftControls.Count - 1], CountInCurrentColumn, MaxWidthInColumn);
        }

        internal void ResizeAllMenusInCurrentColumn(BstgControl CurrControl, int CountInCurrentColumn, int MaxWidthInColumn)
        {
            // Walks backward from CurrControl over the column's entries, giving each
            // RibbonTabButton the shared column width. If CurrControl is not in the list, IndexOf
            // gives -1 and the loop returns at once.
            int CurrentIndex = LeftControls.IndexOf(CurrControl);
            for (int i = 0; i < CountInCurrentColumn; i++)
            {
                int ArrayIndex = CurrentIndex - i;
                if (ArrayIndex < 0)
                    return;
                if (LeftControls[ArrayIndex] is RibbonTabButton)
                {
                    (LeftControls[ArrayIndex] as RibbonTabButton).MinimumSizeInColumn = MaxWidthInColumn;
                }
            }
        }

        internal void SetControlsLocationsToNull()
        {
            // Parks every visible child at the origin before the parent group re-lays out.
            this.SuspendLayout();
            foreach (BstgControl ctrl in LeftControls)
            {
                if (ctrl.Visible)
                    ctrl.Location = new Point(0, 0);               
            }
            this.ResumeLayout();
        }

        internal override void BstgRecalcControls()
        {
            // Automatic sections keep their children hidden, so there is nothing to place.
            if (this.SectionType == RibbonTabSectionType.Automatic)
                return;
            int colA = 0;
            int colB = 0;
            int colC = 0;
            int Y;
            int MaxWidth;
            Y = 0;
            MaxWidth = 0;

            // colA, colB and colC hold the next free x for rows one, two and three; all start a
            // scaled 2 + 1 past the left edge.
            colA = this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace) + 1;
            colB = colA;
            colC = colA;
            Y = colA;
            MaxWidth = this.GetMaxChildControlsWidth();

            if (MaxWidth < this.MinimumSize.Width)
                Y = this.DisplayRectangle.X + Convert.ToInt32((this.DisplayRectangle.Width - MaxWidth) / 2);

            int CurrentCountInColumn = 0;
            bool ShouldMove;
            int MaxWidthInColumn = 0;
            int topInterspace = GetSizeFromDpiInt(2);
            // Default row tops are a scaled 2, 26 and 50. Middle alignment drops a single row to
            // 23, and for two rows uses 10 and 40.
            int secondRow = GetSizeFromDpiInt(26);
            int thirdRow = GetSizeFromDpiInt(50);

            if (this.Alignment == RibbonTabSectionAlignment.Middle)
            {
                if (this.SectionType == RibbonTabSectionType.OneRow)
                    topInterspace = GetSizeFromDpiInt(23);
                else if (this.SectionType == RibbonTabSectionType.TwoRows)
                {
                    topInterspace = GetSizeFromDpiInt(10);
                    secondRow = GetSizeFromDpiInt(40);
                }
            }

            foreach (BstgControl ctrl in LeftControls)
            {
                if (ctrl.Visible)
                {

                    // Here Y holds the x coordinate and MaxWidthInColumn the row top. For example,
                    // with TwoRows and visible widths 30, 40 and 50 (scale 1), the first control
                    // goes at (3, 2), the second at (3, 26), and the third back in row one at (35,
                    // 2).
                    switch (CurrentCountInColumn)
                    {
                        case 0:
                            MaxWidthInColumn = topInterspace;
                            Y = colA;
                            colA = colA + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                        case 1:
                            MaxWidthInColumn = secondRow;
                            Y = colB;
                            colB = colB + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                        case 2:
                            MaxWidthInColumn = thirdRow;
                            Y = colC;
                            colC = colC + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                    }

                    ctrl.Location = new Point(Y, MaxWidthInColumn);
                    CurrentCountInColumn++;
                    ShouldMove = ShouldMoveToNextColumn(ctrl, CurrentCountInColumn);
                    if (ShouldMove)
                    {
                        CurrentCountInColumn = 0;
                        ShouldMove = false;
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the round-robin walk of BstgRecalcControls without moving anything. It returns
        /// the farthest row end, which includes the start offset and one trailing gap per control.
        /// </summary>
        internal int GetMaxChildControlsWidth()
        {
            if (this.SectionType == RibbonTabSectionType.Automatic)
                return 0;
            if (LeftControls.Count == 0)
                return 0;

            int colA = 0;
            int colB = 0;
            int colC = 0;
            int MaxWidth;

            colA = this.DisplayRectangle.X + GetSizeFromDpiInt(HorizontalControlsInterspace) + 1;
            colB = colA;
            colC = colA;
                        
            MaxWidth = 0;
            int CurrentCountInColumn = 0;
            bool ShouldMove;
            
            foreach (BstgControl ctrl in LeftControls)
            {
                if (ctrl.Visible)
                {
                    switch (CurrentCountInColumn)
                    {
                        case 0:
                            colA = colA + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                        case 1:
                            colB = colB + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                        case 2:
                            colC = colC + ctrl.Width + GetSizeFromDpiInt(HorizontalControlsInterspace);
                            break;
                    }
                
                    CurrentCountInColumn++;
                    ShouldMove = ShouldMoveToNextColumn(ctrl, CurrentCountInColumn);
                    if (ShouldMove)
                    {
                        CurrentCountInColumn = 0;
                        ShouldMove = false;
                    }
                }
            }
            // Example with OneRow at scale 1 and X = 0: start 3, then widths 30 and 40 give 3 + 32
            // + 42 = 77.
            MaxWidth += Math.Max(colA, Math.Max(colB, colC));    
            return MaxWidth;
        }

		protected override void OnSizeChanged(EventArgs e)
        {
            // Repaints so the gradient and divider are redrawn for the new size.
            this.Invalidate();
            base.OnSizeChanged(e);
        }

        public RibbonTabSectionAlignment Alignment
        {
            get
            {
                return this.sectionAlignment;
            }
            set
            {
                if (sectionAlignment != value)
                {
                    this.sectionAlignment = value;
                    // A new alignment changes the row tops, so the section is re-sized and its
                    // controls are re-placed.
                    SetControlMinimumSize();
                    BstgRecalcControls();
                }
            }
        }

        public RibbonTabSectionType SectionType
        {
            get
            {
                return this.sectionType;
            }
            set
            {
                if (this.sectionType != value)
                {
                    RibbonTabSectionType prevSectionType = this.sectionType;
                    this.sectionType = value;

                    // Visibility only changes when entering or leaving Automatic. MaxCountInColumn
                    // already reflects the new type here, so it is 1 when entering Automatic.
                    if (prevSectionType == RibbonTabSectionType.Automatic || value == RibbonTabSectionType.Automatic )
                    {
                        int i = 1;
                        foreach (BstgControl ctrl in this.LeftControls)
                        {
                            // Strips beyond the first column slots are hidden when entering
                            // Automatic and left as they are when leaving it. Every other control
                            // is shown exactly when the new type is not Automatic.
                            if (ctrl is RibbonTabStrip && i > MaxCountInColumn)
                            {
                                if (value == RibbonTabSectionType.Automatic)
                                    ctrl.Visible = false;
                            }
                            else
                                ctrl.Visible = value != RibbonTabSectionType.Automatic;
                            i++;
                        }                        
                    }


                    // Strips are redistributed for the new row count before the section measures
                    // its width.
                    if (value != RibbonTabSectionType.Automatic)
                        ResetStripControls();

                    this.SetControlMinimumSize();                    
                    this.BstgRecalcControls();

                    // The parent group parks its children, re-measures and re-lays out, and then
                    // the tab view recalculates, so neighbors shift to the section's new width.
                    if (this.Parent != null && this.Parent is RibbonTabGroup)
                    {
                        if (this.Parent is RibbonTabGroup) (this.Parent as RibbonTabGroup).SetControlsLocationsToNull();
                        if (this.Parent is RibbonTabGroup) (this.Parent as RibbonTabGroup).SetControlMinimumSize();
                        if (this.Parent is RibbonTabGroup) (this.Parent as RibbonTabGroup).BstgRecalcControls();
                        if (this.ParentRibbonTabView != null) this.ParentRibbonTabView.BstgRecalcControls();
                    }                    
                }
            }
        }

        #endregion

        #region Events

        internal void CloseAllMenus(BstgControl selectedControl)
        {
            // Visits the sibling sections of the tab view, skipping this one, and closes the menus
            // of their direct children except selectedControl. Only the five menu-bearing control
            // types are closed.
            foreach (BstgControl ctrlView in this.ParentRibbonTabView.LeftControls)
            {
                if (ctrlView != this)
                {                
                    foreach (BstgControl ctrl in ctrlView.LeftControls)
                    {
                        if (ctrl != selectedControl)
                        {
                            if (ctrl is RibbonTabFlyoutAnchor)
                                (ctrl as RibbonTabFlyoutAnchor).CloseMenu();
                            if (ctrl is RibbonTabDropDown)
                                (ctrl as RibbonTabDropDown).CloseMenu();
                            if (ctrl is RibbonTabComboBox)
                                (ctrl as RibbonTabComboBox).CloseMenu();
                            if (ctrl is RibbonTabSplitButton)
                                (ctrl as RibbonTabSplitButton).CloseMenu();
                            if (ctrl is RibbonTabMRUSplitButton)
                                (ctrl as RibbonTabMRUSplitButton).CloseMenu();
                        }
                    }
                }
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Any child whose menu is open reopens it, so the menu follows the section to its new
            // location.
            foreach (BstgControl ctrl in LeftControls)
            {
                if (ctrl is RibbonTabFlyoutAnchor)
                    if ((ctrl as RibbonTabFlyoutAnchor).IsMenuShown)
                        (ctrl as RibbonTabFlyoutAnchor).ReOpenMenu();
                if (ctrl is RibbonTabDropDown)
                    if ((ctrl as RibbonTabDropDown).IsMenuShown)
                        (ctrl as RibbonTabDropDown).ReOpenMenu();

                if (ctrl is RibbonTabComboBox)
                    if ((ctrl as RibbonTabComboBox).IsMenuShown)
                        (ctrl as RibbonTabComboBox).ReOpenMenu();
                if (ctrl is RibbonTabSplitButton)
                    if ((ctrl as RibbonTabSplitButton).IsMenuShown)
                        (ctrl as RibbonTabSplitButton).ReOpenMenu();
                if (ctrl is RibbonTabMRUSplitButton)
                    if ((ctrl as RibbonTabMRUSplitButton).IsMenuShown)
                        (ctrl as RibbonTabMRUSplitButton).ReOpenMenu();
            }
            base.OnLocationChanged(e);
        }
        #endregion        
    }
}
