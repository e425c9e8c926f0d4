namespace ObroVik.Design
{
    internal partial class RibbonContextMenuPane
    {
        /// <summary>The places of the pane's pictures in the tree image list, as the ribbon panes number them.</summary>
        private enum Image
        {
            DELETE = 7,
            MOVEUP = 8,
            MOVEDOWN = 9,
            PROPERTIES = 11,
            ADXRibbonButton = 17,
            ADXRibbonSplitButton = 18,
            ADXRibbonCheckBox = 20,
            ADXRibbonGallery = 24,
            ADXRibbonMenu = 25,
            ADXRibbonMenuSeparator = 27,
            ADXRibbonContextMenu = 32
        }
    }
}
