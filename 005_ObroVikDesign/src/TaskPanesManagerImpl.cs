/*
 * Lists components as rows of a read-only grid and keeps the grid's row selection in step with the
 * pane's selection. The constructor builds a one-table DataSet whose column layout, and so
 * ID_INDEX, depends on isOutlook, and binds a DataGridView to it; CreateView then places the grid
 * in the parent control. AddControlView, UpdateControlPropertyView, SetParentControlView and
 * DeleteControlView change the rows, and each finds its row by the Id column. Selection flows both
 * ways: grid changes go to pane.DoControlSelect, pane selections arrive through SelectControlView,
 * and the shared lockSelection flag stops each side from reacting to changes the other makes.
 * prevSelection holds the Ids last forwarded, so a multi-row change can remove them before adding
 * the new ones.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;

namespace ObroVik.Design
{
    #region TaskPanesManagerImpl
    
    /// <summary>
    /// Overrides the PresentationLayer view callbacks. Each override in the Views region checks
    /// dataGridView for null first, so those overrides do nothing after DestroyView.
    /// </summary>
    internal class TaskPanesManagerImpl : PresentationLayer
    {
        /// <summary>
        /// Started by SelectControlView when asked for an Id that has no row. Its Tick clears the
        /// grid selection once the grid has as many rows as the table, and lockSelection stays set
        /// until then.
        /// </summary>
        private Timer resetSelectionTimer = new Timer();
        /// <summary>
        /// Supplies header colours, the BindingContext used for keyboard moves, tool commands and
        /// DoControlSelect.
        /// </summary>
        private DesignerPaneBase pane;
        private Control parent;
        private DataGridView dataGridView;
        private DataSet dataSet;
        /// <summary>
        /// Re-entrancy guard shared by the selection paths. While it is true,
        /// dataGridView_SelectionChanged forwards nothing and SelectControlView ignores requests.
        /// It is set around programmatic selection changes and row moves, and it stays set while
        /// resetSelectionTimer runs.
        /// </summary>
        private bool lockSelection = false;
        /// <summary>
        /// Attached to the grid. Double-click and Return search it by name for
        /// propertiesToolStripMenuItem.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private bool isOutlook;
        /// <summary>
        /// Index of the Id column in a row's ItemArray. It is 6 in the standard layout (Name,
        /// ClassName, Position, IsDragDropAllowed, AlwaysShowHeader, Enabled, Id, TypeName). It is
        /// 8 in the Outlook layout, which replaces Position and IsDragDropAllowed with four layout
        /// and item-type columns. It must follow any change to the column order.
        /// </summary>
        private int ID_INDEX = 6;
        /// <summary>
        /// Boxed int Ids of the rows selected when the grid last forwarded its selection.
        /// SaveCurrentSelection fills it, and it is cleared when the selection is emptied or reset.
        /// </summary>
        private ArrayList prevSelection = new ArrayList();

		public TaskPanesManagerImpl(DesignerPaneBase pane, Control parent, ContextMenuStrip contextMenu, bool isOutlook)
		{
			this.pane = pane;
			this.parent = parent;
            this.contextMenu = contextMenu;
            
			dataGridView = new DataGridView();
			dataSet = new DataSet();
            // Interval in milliseconds. The Tick handler keeps firing until the grid rows catch up
            // with the table.
            resetSelectionTimer.Interval = 100;
            resetSelectionTimer.Tick += new EventHandler(resetSelectionTimer_Tick);
            this.isOutlook = isOutlook;
            // Subscribed here and removed in DestroyView. Each visibility change recolours the
            // column header background.
            parent.VisibleChanged += new EventHandler(parent_VisibleChanged);
            // The Outlook layout has two more columns before Id, which moves Id from index 6 to 8.
            if (this.isOutlook)
            {
                this.ID_INDEX = 8;
            }
            
            #region Test

            // One table, named Table1 below. The grid's DataMember and every BindingContext lookup
            // use that name. Columns with no DataType set hold strings.
            DataTable newtable = new DataTable();
            //Name
            DataColumn name = new DataColumn();
            name.Caption = "Name";
            name.ColumnName = "Name";
            //ClassName
            DataColumn className = new DataColumn();
            className.ColumnName = "ClassName";
            //Position
            DataColumn position = new DataColumn();
            position.ColumnName = "Position";
            //IsDragDropAllowed
            DataColumn isDragDropAllowed = new DataColumn();
            isDragDropAllowed.ColumnName = "IsDragDropAllowed";
            isDragDropAllowed.DataType = typeof(bool);
            //AlwaysShowHeader
            DataColumn alwaysShowHeaderColumn = new DataColumn();
            alwaysShowHeaderColumn.ColumnName = "AlwaysShowHeader";
            alwaysShowHeaderColumn.DataType = typeof(bool);
            //Enabled
            DataColumn enabled = new DataColumn();
            enabled.ColumnName = "Enabled";
            enabled.DataType = typeof(bool);
            //Id
            DataColumn id = new DataColumn();
            id.ColumnName = "Id";
            id.DataType = typeof(int);
            //TypeName
            DataColumn typeName = new DataColumn();
            typeName.ColumnName = "TypeName";
            if (this.isOutlook)
            {
                //ExplorerLayout
                DataColumn explorerLayout = new DataColumn();
                explorerLayout.ColumnName = "ExplorerLayout";
                //ExplorerItemTypes
                DataColumn explorerItemTypes = new DataColumn();
                explorerItemTypes.ColumnName = "ExplorerItemTypes";
                //InspectorLayout
                DataColumn inspectorLayout = new DataColumn();
                inspectorLayout.ColumnName = "InspectorLayout";
                //InspectorItemTypes
                DataColumn inspectorItemTypes = new DataColumn();
                inspectorItemTypes.ColumnName = "InspectorItemTypes";
                
                // This order fixes the ItemArray indices used by AddControlView,
                // UpdateControlPropertyView and ID_INDEX: Name 0, ClassName 1, ExplorerLayout 2,
                // ExplorerItemTypes 3, InspectorLayout 4, InspectorItemTypes 5, AlwaysShowHeader
                // 6, Enabled 7, Id 8, TypeName 9.
                newtable.Columns.AddRange(new DataColumn[] {name, className, explorerLayout, explorerItemTypes, inspectorLayout, inspectorItemTypes, alwaysShowHeaderColumn, enabled, id, typeName});
            }
            else
            {
                // Standard order: Name 0, ClassName 1, Position 2, IsDragDropAllowed 3,
                // AlwaysShowHeader 4, Enabled 5, Id 6, TypeName 7. The row literal in
                // AddControlView and the indices in UpdateControlPropertyView depend on it.
                newtable.Columns.AddRange(new DataColumn[] { name, className, position, isDragDropAllowed, alwaysShowHeaderColumn, enabled, id, typeName });
            }

            newtable.TableName = "Table1";
            
            dataSet.DataSetName = "NewDataSet";
            dataSet.Tables.AddRange(new DataTable[] {newtable});

            #endregion

            #region Data designer

			// The grid is display-only. Rows come only from the DataSet, and users cannot add,
			// delete, reorder or resize rows.
			dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            // With auto-generation off, only the columns built below are shown. Id and TypeName
            // stay in the table but have no grid column.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AllowUserToResizeColumns = true;
			dataGridView.BackgroundColor = SystemColors.Window;
			// The header height stays at 26 pixels because resizing is disabled.
			dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersHeight = 26;

            // Three separate centred styles, used by the columns that show boolean values.
            DataGridViewCellStyle dataGridViewCellStyle0 = new DataGridViewCellStyle();
            dataGridViewCellStyle0.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Outlook layout, eight grid columns. Fill columns share the spare width in proportion
            // to FillWeight: here 10, 30, 1, 30, 1, 30, 1 and 1, summing to 104. So ClassName gets
            // about 30/104 of the spare width, and the weight-1 columns rely on MinimumWidth for
            // their size.
            if (this.isOutlook)
            {
                //
                // nameDataGridViewTextBoxColumn
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn0 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn0.DataPropertyName = "Name";
                dataGridViewTextBoxColumn0.HeaderText = "Name";
                dataGridViewTextBoxColumn0.Name = "nameDataGridViewTextBoxColumn";
                dataGridViewTextBoxColumn0.ReadOnly = true;

                dataGridViewTextBoxColumn0.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn0.FillWeight = 10;
                dataGridViewTextBoxColumn0.MinimumWidth = 50;

                //
                // dataGridViewTextBoxColumn1 (ClassName)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn1.DataPropertyName = "ClassName";
                // The header text differs from the standard layout, but the column binds to the
                // same ClassName field.
                dataGridViewTextBoxColumn1.HeaderText = "FormClassName";
                dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
                dataGridViewTextBoxColumn1.ReadOnly = true;

                dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn1.FillWeight = 30;
                dataGridViewTextBoxColumn1.MinimumWidth = 90;

                //
                // dataGridViewTextBoxColumn2 (ExplorerLayout)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn2.DataPropertyName = "ExplorerLayout";
                dataGridViewTextBoxColumn2.HeaderText = "ExplorerLayout";
                dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
                dataGridViewTextBoxColumn2.ReadOnly = true;

                dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn2.FillWeight = 1;
                dataGridViewTextBoxColumn2.MinimumWidth = 80;
                //
                // dataGridViewTextBoxColumn3 (ExplorerItemTypes)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn3.DataPropertyName = "ExplorerItemTypes";
                dataGridViewTextBoxColumn3.HeaderText = "ExplorerItemTypes";
                dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
                dataGridViewTextBoxColumn3.ReadOnly = true;

                dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn3.FillWeight = 30;
                dataGridViewTextBoxColumn3.MinimumWidth = 100;
                //
                // dataGridViewTextBoxColumn4 (InspectorLayout)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn4.DataPropertyName = "InspectorLayout";
                dataGridViewTextBoxColumn4.HeaderText = "InspectorLayout";
                dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
                dataGridViewTextBoxColumn4.ReadOnly = true;

                dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn4.FillWeight = 1;
                dataGridViewTextBoxColumn4.MinimumWidth = 90;

                //
                // dataGridViewTextBoxColumn5 (InspectorItemTypes)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn5.DataPropertyName = "InspectorItemTypes";
                dataGridViewTextBoxColumn5.HeaderText = "InspectorItemTypes";
                dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
                dataGridViewTextBoxColumn5.ReadOnly = true;

                dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn5.FillWeight = 30;
                dataGridViewTextBoxColumn5.MinimumWidth = 105;

                //
                // dataGridViewTextBoxColumn9 (AlwaysShowHeader)
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn9.DataPropertyName = "AlwaysShowHeader";
                dataGridViewTextBoxColumn9.HeaderText = "AlwaysShowHeader";
                dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
                dataGridViewTextBoxColumn9.ReadOnly = true;

                dataGridViewTextBoxColumn9.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn9.FillWeight = 1;
                dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle1;
				dataGridViewTextBoxColumn9.MinimumWidth = 110;

				//
				// dataGridViewTextBoxColumn10 (Enabled)
				//
				DataGridViewTextBoxColumn dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
				dataGridViewTextBoxColumn10.DataPropertyName = "Enabled";
				dataGridViewTextBoxColumn10.HeaderText = "Enabled";
				dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
				dataGridViewTextBoxColumn10.ReadOnly = true;

				dataGridViewTextBoxColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;

				dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGridViewTextBoxColumn10.FillWeight = 1;
				dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle2;
				dataGridViewTextBoxColumn10.MinimumWidth = 55;

                // The grid columns follow the table order, leaving out Id and TypeName.
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn0, dataGridViewTextBoxColumn1, 
                    dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, 
                    dataGridViewTextBoxColumn9, dataGridViewTextBoxColumn10});
            }
            else
            {

                //
                // nameDataGridViewTextBoxColumn
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn0 = new DataGridViewTextBoxColumn();
                // Standard layout, six grid columns. The fill weights are 10, 80, 10, 1, 1 and 1,
                // summing to 103, so ClassName takes about 80/103 of the spare width, subject to
                // each MinimumWidth.
                dataGridViewTextBoxColumn0.DataPropertyName = "Name";
                dataGridViewTextBoxColumn0.HeaderText = "Name";
                dataGridViewTextBoxColumn0.Name = "nameDataGridViewTextBoxColumn";
                dataGridViewTextBoxColumn0.ReadOnly = true;

                dataGridViewTextBoxColumn0.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn0.FillWeight = 10;
                dataGridViewTextBoxColumn0.MinimumWidth = 50;

                //
                // dataGridViewTextBoxColumn1
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn1.DataPropertyName = "ClassName";
                dataGridViewTextBoxColumn1.HeaderText = "TaskPaneClassName";
                dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
                dataGridViewTextBoxColumn1.ReadOnly = true;

                dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn1.FillWeight = 80;
				dataGridViewTextBoxColumn1.MinimumWidth = 120;
                //
                // dataGridViewTextBoxColumn2
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn2.DataPropertyName = "Position";
                dataGridViewTextBoxColumn2.HeaderText = "Position";
                dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
                dataGridViewTextBoxColumn2.ReadOnly = true;

                dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn2.FillWeight = 10;
                dataGridViewTextBoxColumn2.MinimumWidth = 50;
                //
                // dataGridViewTextBoxColumn3
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn3.DataPropertyName = "IsDragDropAllowed";
                dataGridViewTextBoxColumn3.HeaderText = "IsDragDropAllowed";
                dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
                dataGridViewTextBoxColumn3.ReadOnly = true;

                dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn3.FillWeight = 1;
                dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle0;
				dataGridViewTextBoxColumn3.MinimumWidth = 110;

                //
                // dataGridViewTextBoxColumn5
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn5.DataPropertyName = "AlwaysShowHeader";
                dataGridViewTextBoxColumn5.HeaderText = "AlwaysShowHeader";
                dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
                dataGridViewTextBoxColumn5.ReadOnly = true;

                dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn5.FillWeight = 1;
                dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle1;
				dataGridViewTextBoxColumn5.MinimumWidth = 110;

                //
                // dataGridViewTextBoxColumn4
                //
                DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn4.DataPropertyName = "Enabled";
                dataGridViewTextBoxColumn4.HeaderText = "Enabled";
                dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
                dataGridViewTextBoxColumn4.ReadOnly = true;

                dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;

                dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewTextBoxColumn4.FillWeight = 1;
                dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle2;
                dataGridViewTextBoxColumn4.MinimumWidth = 60;

                // The variables are added by bound field, not by their numbers. AlwaysShowHeader
                // (variable 5) comes before Enabled (variable 4), which matches the table order.
                dataGridView.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn0, dataGridViewTextBoxColumn1,
                    dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn5, dataGridViewTextBoxColumn4});

            }
            // The header text colour comes from the pane. UserPreferenceChanged reapplies it, and
            // parent_VisibleChanged sets the header background.
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = pane.ColorTitleText;
			dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single; 

            dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);
            dataGridView.MouseDown += new MouseEventHandler(dataGridView_MouseDown);
            dataGridView.PreviewKeyDown += new PreviewKeyDownEventHandler(dataGridView_PreviewKeyDown);
            dataGridView.DoubleClick += new EventHandler(dataGridView_DoubleClick);
            dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            
			// Binds to Table1 of the DataSet. Every column is NotSortable, so grid rows stay in
			// table order. SelectControlView indexes grid rows by table row index and depends on
			// that.
			dataGridView.DataMember = "Table1";
			dataGridView.DataSource = dataSet;


            // Turned off so the header ForeColor and BackColor set in this class replace the
            // system visual style.
            dataGridView.EnableHeadersVisualStyles = false;
			// Several full rows can be selected. dataGridView_SelectionChanged forwards multi-row
			// selections as Remove calls followed by Add calls.
			dataGridView.MultiSelect = true;
			dataGridView.Name = "dataGridView";
			dataGridView.ReadOnly = true;
			dataGridView.RowHeadersVisible = false;
			dataGridView.ShowEditingIcon = false;
			dataGridView.TabIndex = 0;
			dataGridView.BorderStyle = BorderStyle.None;

            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.ContextMenuStrip = contextMenu;
            
            #endregion
		}

		/// <summary>
		/// Re-reads the pane's title colour for the column header text after a preference change.
		/// </summary>
		public override void UserPreferenceChanged()
		{
			dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = pane.ColorTitleText;
		}

        /// <summary>
        /// Copies the back colour of the pane's DesignerPane.ParentContainer to the column headers
        /// each time the parent is shown or hidden.
        /// </summary>
        void parent_VisibleChanged(object sender, EventArgs e)
        {
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = this.pane.DesignerPane.ParentContainer.BackColor;
        }

        /// <summary>
        /// A double-click anywhere on the grid runs the context menu item named
        /// propertiesToolStripMenuItem. If the menu has no item with that key, the indexer returns
        /// null and nothing happens.
        /// </summary>
        void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            ToolStripItem cm = this.contextMenu.Items["propertiesToolStripMenuItem"];
            if (cm != null)
            {
                cm.PerformClick();
            }
        }

        /// <summary>
        /// Ctrl+Up or Ctrl+Down with exactly one row selected asks the pane for its Move Up or Move
        /// Down tool. Plain Up and Down move the Table1 position in the pane's BindingContext by
        /// one row, within the table's bounds. Return with a selection runs the properties menu
        /// item. Any other modifier combination does nothing here.
        /// </summary>
        void dataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (e.Control && !e.Alt && !e.Shift)
                {
                    if (this.dataGridView.SelectedRows.Count == 1)
                    {
                        pane.ProcessToolClick("Move Down");
                    }
                }
                else
                {
                    if (!e.Control && !e.Alt && !e.Shift)
                    {
                        // An empty table leaves the position alone.
                        int rowCount = this.dataSet.Tables[0].Rows.Count;
                        if (rowCount > 0)
                        {
                            int index = this.pane.BindingContext[dataSet, "Table1"].Position;
                            // Example: with 3 rows at position 2, 2 < 2 fails, so the last row
                            // stays current.
                            if (index < rowCount - 1)
                            {
                                this.pane.BindingContext[dataSet, "Table1"].Position = index + 1;
                            }
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (e.Control && !e.Alt && !e.Shift)
                {
                    if (this.dataGridView.SelectedRows.Count == 1)
                    {
                        pane.ProcessToolClick("Move Up");
                    }
                }
                else
                {
                    if (!e.Control && !e.Alt && !e.Shift)
                    {
                        int rowCount = this.dataSet.Tables[0].Rows.Count;
                        if (rowCount > 0)
                        {
                            int index = this.pane.BindingContext[dataSet, "Table1"].Position;
                            // Position 0 is the first row, so Up stops there.
                            if (index > 0)
                            {
                                this.pane.BindingContext[dataSet, "Table1"].Position = index - 1;
                            }
                        }
                    }
                }
            }
            else if ((e.KeyCode == Keys.Return) && (this.dataGridView.SelectedRows.Count > 0))
            {
                // Return with at least one selected row runs the same properties item as a
                // double-click.
                ToolStripItem cm = this.contextMenu.Items["propertiesToolStripMenuItem"];
                if (cm != null)
                {
                    cm.PerformClick();
                }
            }
        }
        
        /// <summary>
        /// A right click selects the row under the pointer. Clicks on headers or empty space give
        /// RowIndex -1 and are ignored. Other selected rows are not cleared here.
        /// </summary>
        void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hti = this.dataGridView.HitTest(e.X, e.Y);
                if (hti.RowIndex >= 0)
                {
                    dataGridView.Rows[hti.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds prevSelection from the current SelectedRows. It stores each row's Id as read
        /// from ItemArray[ID_INDEX] and skips rows with no bound DataRowView.
        /// </summary>
        private void SaveCurrentSelection()
        {
            this.prevSelection.Clear();
            foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
            {
                DataRowView rowview = row.DataBoundItem as DataRowView;
                if (rowview != null)
                {
                    prevSelection.Add(rowview.Row.ItemArray[ID_INDEX]);
                }
            }
        }
        
        /// <summary>
        /// Returns the Ids in prevSelection that have no matching row among the current
        /// SelectedRows, comparing unboxed ints. Example: prevSelection {3, 5} with rows 5 and 7
        /// selected gives {3}. The work grows with prevSelection times the selected row count.
        /// </summary>
        private ArrayList GetDeselectedControls()
        {
            bool found = false;
            ArrayList deshItems = new ArrayList();
            for (int i = 0; i < prevSelection.Count; i++)
            {
                found = false;
                for (int j = 0; j < this.dataGridView.SelectedRows.Count; j++)
                {
                    DataGridViewRow row = this.dataGridView.SelectedRows[j];
                    DataRowView rowview = row.DataBoundItem as DataRowView;
                    if (rowview != null)
                    {
                        if ((int)rowview.Row.ItemArray[ID_INDEX] == (int)prevSelection[i])
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    deshItems.Add(prevSelection[i]);
                }
            }
            return deshItems;
        }

        /// <summary>
        /// Looks only at prevSelection, not at the grid. ArrayList.Contains compares with Equals,
        /// so the boxed argument matches a stored int of the same value.
        /// </summary>
        private bool IsControlStillSelected(int controlID)
        {
            return this.prevSelection.Contains(controlID);
        }

        /// <summary>
        /// Forwards the grid selection to the pane. A plain single selection replaces the pane's
        /// selection with the first selected row's Id. With exactly Ctrl or Shift held, or more
        /// than one row selected, a one-row result still replaces. A multi-row result first removes
        /// every Id in prevSelection and then adds each selected row's Id.
        /// </summary>
        void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dataGridView != null)
            {
                // Ignored while lockSelection is set. Selection changes made by SelectControlView,
                // SetParentControlView or the reset timer are therefore not echoed back to the
                // pane.
                if (!lockSelection)
                {
                    // Set before calling the pane and cleared in finally, so an exception in
                    // DoControlSelect cannot leave the grid locked.
                    this.lockSelection = true;
                    try
                    {
                        if (this.dataGridView.SelectedRows.Count > 0)
                        {

                            DataGridViewRow row = this.dataGridView.SelectedRows[0];
                            DataRowView rowview = row.DataBoundItem as DataRowView;
                            if (rowview != null)
                            {
                                // ModifierKeys is compared with ==, so Ctrl and Shift held
                                // together match neither test. In that case this branch runs only
                                // when more than one row is selected.
                                if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift ||
                                    this.dataGridView.SelectedRows.Count > 1)
                                {
                                    if (this.dataGridView.SelectedRows.Count == 1)
                                    {
                                        pane.DoControlSelect(rowview.Row.ItemArray[ID_INDEX].ToString(), string.Empty, -1, SelectionTypes.Replace);
                                    }
                                    else
                                    {
                                        // Example: prevSelection {3, 5} with selected rows 5 and 7
                                        // sends Remove 3, Remove 5, Add 5, Add 7. The Add calls
                                        // follow the order of SelectedRows.
                                        foreach (int val in prevSelection)
                                        {
                                            pane.DoControlSelect(val.ToString(), string.Empty, -1, SelectionTypes.Remove);
                                        }
                                        for (int i = 0; i < this.dataGridView.SelectedRows.Count; i++)
                                        {
                                            row = this.dataGridView.SelectedRows[i];
                                            rowview = row.DataBoundItem as DataRowView;
                                            if (rowview != null)
                                            {
                                                pane.DoControlSelect(rowview.Row.ItemArray[ID_INDEX].ToString(), string.Empty, -1, SelectionTypes.Add);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    pane.DoControlSelect(rowview.Row.ItemArray[ID_INDEX].ToString(), string.Empty, -1, SelectionTypes.Replace);
                                }
                                // Runs only when the first selected row had a DataRowView.
                                // Afterwards prevSelection holds the Ids just forwarded.
                                this.SaveCurrentSelection();
                            }
                        }
                        else
                        {
                            // Nothing is selected. Each previous Id is removed, then "0" is sent
                            // with Replace and prevSelection is emptied.
                            foreach (int val in prevSelection)
                            {
                                pane.DoControlSelect(val.ToString(), string.Empty, -1, SelectionTypes.Remove);
                            }
                            pane.DoControlSelect("0", string.Empty, -1, SelectionTypes.Replace);
                            this.prevSelection.Clear();
                        }
                    }
                    finally
                    {
                        this.lockSelection = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs while lockSelection stays set after SelectControlView found no row. Once the grid
        /// shows as many rows as the table, it stops itself, deselects every selected row and
        /// empties prevSelection. The SelectionChanged events this raises are ignored because the
        /// lock is still held, and finally releases it. Example: 4 table rows and 3 grid rows means
        /// it keeps ticking with the lock held. An empty table just unlocks and stops.
        /// </summary>
        void resetSelectionTimer_Tick(object sender, EventArgs e)
        {

            DataTable tab = this.dataSet.Tables[0];
            if (tab.Rows.Count > 0)
            {
                if (tab.Rows.Count == this.dataGridView.Rows.Count)
                {
                    this.resetSelectionTimer.Enabled = false;
                    try
                    {
                        DataGridViewSelectedRowCollection rows = this.dataGridView.SelectedRows;
                        if (rows != null)
                        {
                            // With no selected rows, the first row is selected and then
                            // deselected. Both changes happen under the lock, so nothing reaches
                            // the pane.
                            if (rows.Count == 0)
                            {
                                this.dataGridView.Rows[0].Selected = true;
                                this.dataGridView.Rows[0].Selected = false;
                            }
                            else
                            {
                                foreach (DataGridViewRow row in rows)
                                {
                                    row.Selected = false;
                                }
                            }
                            this.prevSelection.Clear();
                        }
                    }
                    finally
                    {
                        this.lockSelection = false;
                    }
                }
            }
            else
            {
                 this.lockSelection = false;
                 this.resetSelectionTimer.Enabled = false;
            }
        }

        #region Views

        /// <summary>
        /// Adds the grid to the parent's Controls. Because Dock is Fill, the grid takes the
        /// parent's client area.
        /// </summary>
        public override void CreateView()
        {
            if (this.dataGridView != null)
            {
                this.parent.Controls.Add(this.dataGridView);
            }
        }
        
        /// <summary>
        /// Unsubscribes from the parent; a new delegate for the same method removes the earlier
        /// one. It then removes and disposes the grid and sets it to null, after which each
        /// null-checked view method does nothing.
        /// </summary>
        public override void DestroyView()
        {
            if (this.dataGridView != null)
            {
                this.parent.VisibleChanged -= new EventHandler(parent_VisibleChanged);
                this.parent.Controls.Remove(this.dataGridView);
                this.dataGridView.Dispose();
                this.dataGridView = null;
            }
        }

        /// <summary>
        /// Calls BeginInit on the grid through ISupportInitialize. It pairs with EndUpdateView,
        /// which calls EndInit.
        /// </summary>
        public override void BeginUpdateView(int controlId)
        {
            if (this.dataGridView != null)
            {
                ISupportInitialize iSupportInitialize = dataGridView as ISupportInitialize;
                if (iSupportInitialize != null)
                {
                    iSupportInitialize.BeginInit();
                }
            }
        }

        public override void EndUpdateView(int controlId)
        {
            if (this.dataGridView != null)
            {
                ISupportInitialize iSupportInitialize = dataGridView as ISupportInitialize;
                if (iSupportInitialize != null)
                {
                    iSupportInitialize.EndInit();
                }
            }
        }

        /// <summary>
        /// Appends a row for a new component, unless typeName is one of the four manager type names
        /// listed, which get no row. Text fields start empty and flags start false. The value order
        /// must match the active layout's table columns so that controlId lands in the Id column at
        /// ID_INDEX.
        /// </summary>
        public override void AddControlView(string typeName, int controlId)
        {
			if (this.dataGridView != null)
			{
				if (typeName != "ADXExcelTaskPanesManager" && typeName != "ADXOlFormsManager" &&
					typeName != "ADXPowerPointTaskPanesManager" && typeName != "ADXWordTaskPanesManager")
				{
					DataTable t = dataSet.Tables[0];
                    if (this.isOutlook)
                    {
                        // Outlook: six empty strings for indices 0 to 5, AlwaysShowHeader and
                        // Enabled false, then Id at 8 and TypeName at 9.
                        t.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false, false, controlId, typeName });
                    }
                    else
                    {
                        // Standard: Name, ClassName and Position empty; IsDragDropAllowed,
                        // AlwaysShowHeader and Enabled false; Id at 6 and TypeName at 7.
                        t.Rows.Add(new object[] { string.Empty, string.Empty, string.Empty, false, false, false, controlId, typeName });
                    }
				}
			}
        }

        /// <summary>
        /// Returns the DataRow behind the first entry of SelectedRows. It returns null when nothing
        /// is selected or the row has no DataRowView. With several rows selected, only that first
        /// entry is returned.
        /// </summary>
        public DataRow GetSelectedRow()
        {
            if (dataGridView.SelectedRows.Count == 0)
            {
                return null;
            }
            DataGridViewRow dgvRow = dataGridView.SelectedRows[0];
            DataRowView drv = dgvRow.DataBoundItem as DataRowView;
            return drv != null ? drv.Row : null;
        }
        
        /// <summary>
        /// Moves a row to the index given by the designer. The table has no move operation, so a
        /// copy is inserted at index and the original is removed. The original is removed first,
        /// so the copy ends up at index in both directions. For example, moving from 0 to 2 in
        /// four rows removes at 0 and then inserts at 2, leaving the copy at 2.
        /// </summary>
        public override void SetParentControlView(int newParentId, int controlId, int index, string collectionName)
		{
			if (this.dataGridView != null)
			{
				DataRow row = this.FindRow(controlId);
				if (row != null)
				{
					DataTable t = dataSet.Tables[0];
					int i = t.Rows.IndexOf(row);
					if (i >= 0 && i != index)
					{
                        // Locked so the row removal and the position change below send no
                        // selection changes to the pane.
                        lockSelection = true;
                        try
                        {
                            object[] newobjitems;
                            // The selected row's Id is saved before the move so that row can be
                            // made current again afterwards. 0 means no selection, so a row whose
                            // Id is 0 is not reselected.
                            DataRow selected = this.GetSelectedRow();
                            int controlid = 0;
                            if (selected != null)
                            {
                                controlid = Convert.ToInt32(t.Rows[t.Rows.IndexOf(selected)]["Id"]);
                            }
                            // The new row takes the moved row's values through ItemArray, so every
                            // column, Id included, carries over.
                            newobjitems = row.ItemArray;
                            DataRow newrow = t.NewRow();
                            newrow.ItemArray = newobjitems;
                            t.Rows.Remove(row);
                            // InsertAt adds the row at the end when index is greater than the row
                            // count.
                            t.Rows.InsertAt(newrow, index);
                            // Commits the removal and insertion, so no deleted or added row states
                            // remain in the table.
                            dataSet.AcceptChanges();
                            if (controlid > 0)
                            {
                                //Selecting the row !!!!
                                int newindex = t.Rows.IndexOf(FindRow(controlid));
                                // Makes the saved row current again at its new index through the
                                // pane's BindingContext for Table1.
                                this.pane.BindingContext[dataSet, "Table1"].Position = newindex;
                            }
                        }
                        finally
                        {
                            this.lockSelection = false;
                        }
					}
				}
			}
        }

        void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Scans Table1 in order, comparing each row's Id, converted with Convert.ToInt32, to
        /// controlId. It returns the first match, so with duplicate Ids the earliest row wins; it
        /// returns null when nothing matches.
        /// </summary>
        DataRow FindRow(int controlId)
        {
			DataTable t = dataSet.Tables[0];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                if (Convert.ToInt32(t.Rows[i]["Id"]) == controlId)
                {
                    return t.Rows[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the component's row from the table, and the bound grid drops the matching row.
        /// Unknown Ids are ignored.
        /// </summary>
        public override void DeleteControlView(int controlId, int parentId)
        {
            if (this.dataGridView != null)
            {
                DataRow row = this.FindRow(controlId);
                if (row != null)
                {
                    DataTable t = dataSet.Tables[0];
                    t.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Applies a selection coming from the pane: unless locked, it deselects every grid row and
        /// selects the row at the matching table index. The clearing loop always reads index 0
        /// because each deselection shrinks SelectedRows. The lock keeps SelectionChanged from
        /// forwarding this, so prevSelection is not updated.
        /// </summary>
        public override void SelectControlView(int controlId, string collectionName, int itemIndex)
        {
            if (this.dataGridView != null)
            {
                if (!this.lockSelection)
                {
                    DataRow row = this.FindRow(controlId);
                    if (row != null)
                    {
                        this.lockSelection = true;
                        try
                        {
                            DataTable t = dataSet.Tables[0];
                            while (dataGridView.SelectedRows.Count > 0)
                            {
                                dataGridView.SelectedRows[0].Selected = false;
                            }
                            dataGridView.Rows[t.Rows.IndexOf(row)].Selected = true;
                        }
                        finally
                        {
                            this.lockSelection = false;
                        }
                    }
                    else
                    {
                        // With no row for this Id, the lock is taken and resetSelectionTimer is
                        // started. The Tick handler clears the grid selection once grid and table
                        // row counts match, and only then releases the lock.
                        this.lockSelection = true;
                        this.resetSelectionTimer.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a changed component property into its row by ItemArray index. Caption goes to
        /// Name, and both class-name properties go to ClassName. Enabled and AlwaysShowHeader use
        /// the index of the active layout. Unrecognised property names leave the values unchanged.
        /// </summary>
        public override void UpdateControlPropertyView(int controlId, string propName, object value)
        {
            if (this.dataGridView != null)
            {
			    DataRow row = this.FindRow(controlId);
			    if (row != null)
			    {
				    // BeginEdit and EndEdit bracket the change. AcceptChanges in finally marks the
				    // row Unchanged, even when no case matched.
				    row.BeginEdit();
				    try
				    {
					    // Each case writes its change to this array and assigns the whole array
					    // back through the ItemArray setter.
					    object[] newobjitems = row.ItemArray;

					    switch (propName)
					    {
						    case "Caption":
							    newobjitems[0] = value;
							    row.ItemArray = newobjitems;
							    break;
						    case "TaskPaneClassName":
						    case "FormClassName":
							    newobjitems[1] = value;
							    row.ItemArray = newobjitems;
							    break;
						    // Position in the standard layout and ExplorerLayout in the Outlook
						    // layout both sit at index 2.
						    case "Position":
						    case "ExplorerLayout":
							    newobjitems[2] = value;
							    row.ItemArray = newobjitems;
							    break;
						    case "InspectorLayout":
							    newobjitems[4] = value;
							    row.ItemArray = newobjitems;
							    break;
						    // Only the standard layout has this column, so in the Outlook layout
						    // this property name changes nothing.
						    case "IsDragDropAllowed":
								if (!isOutlook)
								{
                                    newobjitems[3] = value;
                                    row.ItemArray = newobjitems;
								}
							    break;
						    // Example: Enabled = true writes index 7 in the Outlook layout and
						    // index 5 in the standard layout.
						    case "Enabled":
                                if (isOutlook)
                                {
                                    newobjitems[7] = value;
                                }
                                else
                                {
                                    newobjitems[5] = value;
                                }
                                row.ItemArray = newobjitems;
							    break;
						    case "AlwaysShowHeader":
                                if (isOutlook)
                                {
                                    newobjitems[6] = value;
                                }
                                else
                                {
                                    newobjitems[4] = value;
                                }
                                row.ItemArray = newobjitems;
                                break;
						    // Indices 3 and 5 are ExplorerItemTypes and InspectorItemTypes in the
						    // Outlook layout.
						    case "ExplorerItemTypes":
							    newobjitems[3] = value;
							    row.ItemArray = newobjitems;
							    break;
						    case "InspectorItemTypes":
							    newobjitems[5] = value;
							    row.ItemArray = newobjitems;
							    break;
					    }
				    }
				    finally
				    {
					    row.EndEdit();
					    row.AcceptChanges();
				    }
			    }
            }
        }
        #endregion
    }
    
    #endregion
}
