/*
 * Shared vocabulary for the list view: enums for hit regions, list states, grid, sort, column and
 * style options, embedded control kinds and change kinds. It also declares the change-event
 * delegate and the contract an embedded control implements so it can be bound to an item, subitem
 * and list.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;

namespace ObroVik.Design
{
    #region Enums
    internal enum ADXListViewListRegion
    {
        header,
        client,
        nonclient
    }

    internal enum ADXListViewListStates
    {
        stateNone,
        stateSelecting,
        stateColumnSelect,
        stateColumnResizing
    }

    internal enum ADXListViewGridTypes
    {
        gridNormal = 0,
        gridOnExists = 1,
    }

    /// <summary>
    /// Numeric values are explicit, so None is 0 and is the value an unset field of this type
    /// holds.
    /// </summary>
    internal enum ADXListViewSortTypes
    {
        None = 0,
        InsertionSort = 1,
        MergeSort = 2,
        QuickSort = 3,
    }

    internal enum ADXListViewColumnStates
    {
        csNone,
        csPressed,
        csHot
    }

    internal enum ADXListViewActivatedEmbeddedTypes
    {
        None,
        UserType,
        TextBox,
        ComboBox,
        DateTimePicker
    }

    internal enum ADXListViewSortDirections
    {
        SortAscending,
        SortDescending
    }

    internal enum ADXListViewControlStyles
    {
        Normal,
        SuperFlat,
        XP
    }

    internal enum ADXListViewGridLines
    {
        gridBoth,
        gridVertical,
        gridHorizontal
    }

    internal enum ADXListViewGridLineStyles
    {
        gridNone,
        gridDashed,
        gridSolid
    }

    /// <summary>
    /// Values are fixed from 0 to 9, so GeneralInvalidate is 0 and is therefore the default of this
    /// type.
    /// </summary>
    internal enum ADXListViewChangedTypes
    {
        GeneralInvalidate = 0,
        SubItemChanged = 1,
        SubItemCollectionChanged = 2,
        ItemChanged = 3,
        ItemCollectionChanged = 4,
        ColumnChanged = 5,
        ColumnCollectionChanged = 6,
        FocusedChanged = 7,
        SelectionChanged = 8,
        ColumnStateChanged = 9
    }
    #endregion
    #region Delegates
    internal delegate void ADXChangedEventHandler(object source, ADXListviewChangedEventArgs e);

    #endregion
    #region Interfaces

    /// <summary>
    /// Implementers get the item, subitem and owning list through Load, which reports a bool, give
    /// back their text through ReturnText, and are released with Unload.
    /// </summary>
    internal interface ADXListViewEmbeddedControl
    {
        ADXListViewItem Item { get; set; }
        ADXListViewSubItem SubItem { get; set; }
        ADXListView ListControl { get; set; }

        string ReturnText();
        bool Load(ADXListViewItem item, ADXListViewSubItem subItem, ADXListView listctrl);
        void Unload();
    }

    #endregion
}
