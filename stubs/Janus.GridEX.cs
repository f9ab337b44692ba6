// Stand-in for the Janus Windows Forms controls (Janus.Windows.GridEX: the data-bound grid),
// written from the callers in 001_InterReg/src and built on the standard DataGridView.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Imitates the Janus grid on the standard DataGridView. GridEX binds through DataSource and
    /// DataMember, and its table, column, row and cell objects are made anew on each access as
    /// views over the DataGridView's columns and rows. Each column's GridEXColumn rides in the
    /// DataGridViewColumn's Tag, so its settings carry over when the columns are made again on
    /// handle creation or a binding context change.
    /// </summary>
    public enum EditType { Default, NoEdit, CheckBox }
    public enum ColumnOwnerDrawnMode { None, Cells }
    public enum GridLines { None, Both }
    public enum CellToolTip { None, Automatic, ColumnValue }
    public enum GridArea { None, Cell }
    public enum RowType { Record }
    public enum RowCheckState { Unchecked, Checked }
    public enum VisualStyle { Standard, Office2003, Office2007 }
    public enum BorderStyle { Default, None }

    public delegate void RowCheckStateChangeEventHandler(object sender, RowCheckStateChangeEventArgs e);
    public delegate void RowActionCancelEventHandler(object sender, RowActionCancelEventArgs e);
    public delegate void DrawGridAreaEventHandler(object sender, DrawGridAreaEventArgs e);

    /// <summary>
    /// A grid bound through DataSource and DataMember. Its rows follow the bound list; a column
    /// marked ActAsSelector holds the rows' check state, which a click toggles.
    /// </summary>
    public class GridEX : DataGridView
    {
        private int lastRowCount;
        private IBindingList boundList;
        private InheritableBoolean allowAddNew = InheritableBoolean.False;
        private InheritableBoolean allowEdit = InheritableBoolean.Default;
        private GridLines gridLines = GridLines.Both;
        private CellToolTip cellToolTip = CellToolTip.Automatic;

        public event DrawGridAreaEventHandler DrawGridArea;
        public event EventHandler RowCountChanged;
        public event RowCheckStateChangeEventHandler RowCheckStateChanged;
        /// <summary>Raised once before a deletion; Cancel keeps every row.</summary>
        public event CancelEventHandler DeletingRecords;
        /// <summary>Raised for each row before it is deleted, while its cells can still be read.</summary>
        public event RowActionCancelEventHandler DeletingRecord;
        public event EventHandler RecordsDeleted;

        public GridEX()
        {
            // An own binding context binds the grid as soon as DataSource is set, whether or not
            // it sits on a form yet.
            BindingContext = new BindingContext();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Tables = new GridEXTableCollection(this);
        }

        public GridEXTableCollection Tables { get; }

        public InheritableBoolean AllowAddNew
        {
            get { return allowAddNew; }
            set { allowAddNew = value; AllowUserToAddRows = value == InheritableBoolean.True; }
        }

        public InheritableBoolean AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; ReadOnly = value == InheritableBoolean.False; }
        }

        public bool AllowColumnDrag
        {
            get { return AllowUserToOrderColumns; }
            set { AllowUserToOrderColumns = value; }
        }

        public GridLines GridLines
        {
            get { return gridLines; }
            set
            {
                gridLines = value;
                CellBorderStyle = value == GridLines.Both ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.None;
            }
        }

        /// <summary>True: the columns share the grid's width; columns that may not be sized keep theirs.</summary>
        public bool ColumnAutoResize
        {
            get { return AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill; }
            set { AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        public CellToolTip CellToolTip
        {
            get { return cellToolTip; }
            set { cellToolTip = value; ShowCellToolTips = value != CellToolTip.None; }
        }

        /// <summary>The number of records, without the row for a new record.</summary>
        public new int RowCount
        {
            get { return NewRowIndex < 0 ? Rows.Count : Rows.Count - 1; }
        }

        /// <summary>Index of the current row, -1 without one; setting it moves the current row.</summary>
        public int Row
        {
            get { return CurrentCell == null ? -1 : CurrentCell.RowIndex; }
            set
            {
                DataGridViewRow row = Rows[value];
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible)
                    {
                        CurrentCell = cell;
                        return;
                    }
                }
            }
        }

        public new GridEXRow CurrentRow
        {
            get { return base.CurrentRow == null ? null : new GridEXRow(this, base.CurrentRow); }
        }

        public GridEXColumn CurrentColumn
        {
            get { return CurrentCell == null ? null : Column(Columns[CurrentCell.ColumnIndex]); }
        }

        public GridEXRow GetRow(int index)
        {
            return new GridEXRow(this, Rows[index]);
        }

        public GridEXRow[] GetRows()
        {
            var rows = new GridEXRow[RowCount];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = GetRow(i);
            }
            return rows;
        }

        /// <summary>The part of the grid at a point in client coordinates.</summary>
        public new GridArea HitTest(int x, int y)
        {
            // Only Cell or None comes back in this stub, while the Janus grid also reports other
            // areas such as column headers.
            return base.HitTest(x, y).Type == DataGridViewHitTestType.Cell ? GridArea.Cell : GridArea.None;
        }

        /// <summary>Ends the edit of the current row, writing it to the bound row, and repaints.</summary>
        public new void Update()
        {
            EndEdit();
            if (DataSource != null)
            {
                BindingContext[DataSource, DataMember].EndCurrentEdit();
            }
            Invalidate();
        }

        /// <summary>
        /// Deletes the selected rows (else the current row): DeletingRecords once, DeletingRecord
        /// for each row before it goes, then RecordsDeleted once.
        /// </summary>
        public void Delete()
        {
            var rows = new List<GridEXRow>();
            foreach (DataGridViewRow row in SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    rows.Add(new GridEXRow(this, row));
                }
            }
            if (rows.Count == 0 && base.CurrentRow != null && !base.CurrentRow.IsNewRow)
            {
                rows.Add(CurrentRow);
            }
            if (rows.Count == 0)
            {
                return;
            }
            var all = new CancelEventArgs();
            DeletingRecords?.Invoke(this, all);
            if (all.Cancel)
            {
                return;
            }
            foreach (GridEXRow row in rows)
            {
                var e = new RowActionCancelEventArgs(row);
                DeletingRecord?.Invoke(this, e);
                if (e.Cancel)
                {
                    continue;
                }
                if (row.DataRow is DataRowView view)
                {
                    view.Row.Delete();
                }
                else
                {
                    Rows.Remove(row.GridRow);
                }
            }
            RecordsDeleted?.Invoke(this, EventArgs.Empty);
        }

        internal GridEXColumn Column(DataGridViewColumn column)
        {
            if (!(column.Tag is GridEXColumn col))
            {
                col = new GridEXColumn(column);
                column.Tag = col;
            }
            return col;
        }

        internal GridEXColumn SelectorColumn()
        {
            foreach (DataGridViewColumn column in Columns)
            {
                if (column.Tag is GridEXColumn col && col.ActAsSelector)
                {
                    return col;
                }
            }
            return null;
        }

        internal string BoundTableName()
        {
            var table = DataSource as DataTable;
            return string.IsNullOrEmpty(DataMember) && table != null ? table.TableName : DataMember;
        }

        internal void OnRowCheckStateChanged(RowCheckStateChangeEventArgs e)
        {
            RowCheckStateChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Follows the bound list: its handler runs after the grid's own, so the rows are
        /// already there when RowCountChanged is raised.
        /// </summary>
        private void Bind()
        {
            if (boundList != null)
            {
                boundList.ListChanged -= BoundListChanged;
            }
            boundList = null;
            if (DataSource != null && BindingContext != null)
            {
                boundList = ((CurrencyManager)BindingContext[DataSource, DataMember]).List as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += BoundListChanged;
                }
            }
            BoundListChanged(this, null);
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (RowCount != lastRowCount)
            {
                lastRowCount = RowCount;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            Bind();
        }

        protected override void OnDataMemberChanged(EventArgs e)
        {
            base.OnDataMemberChanged(e);
            Bind();
        }

        // Mono's grid binds again when its handle is made or its binding context changes, and
        // then makes its columns anew: their settings are carried over by name.
        protected override void OnHandleCreated(EventArgs e)
        {
            var kept = KeepColumns();
            base.OnHandleCreated(e);
            RestoreColumns(kept);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            var kept = KeepColumns();
            base.OnBindingContextChanged(e);
            RestoreColumns(kept);
        }

        private List<DataGridViewColumn> KeepColumns()
        {
            var kept = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in Columns)
            {
                var copy = (DataGridViewColumn)column.Clone();
                copy.Tag = column;
                copy.DisplayIndex = column.DisplayIndex;
                kept.Add(copy);
            }
            kept.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return kept;
        }

        private void RestoreColumns(List<DataGridViewColumn> kept)
        {
            foreach (DataGridViewColumn old in kept)
            {
                var original = (DataGridViewColumn)old.Tag;
                DataGridViewColumn column = Columns[old.Name];
                if (column == null || column == original)
                {
                    continue;
                }
                column.HeaderText = old.HeaderText;
                column.Visible = old.Visible;
                column.Width = old.Width;
                column.Resizable = old.Resizable;
                column.AutoSizeMode = old.AutoSizeMode;
                column.ReadOnly = old.ReadOnly;
                column.DisplayIndex = old.DisplayIndex;
                if (original.Tag is GridEXColumn col)
                {
                    col.Column = column;
                    column.Tag = col;
                }
            }
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0
                && Column(Columns[e.ColumnIndex]).ActAsSelector && e.RowIndex != NewRowIndex)
            {
                GridEXRow row = GetRow(e.RowIndex);
                row.CheckState = row.CheckState == RowCheckState.Checked ? RowCheckState.Unchecked : RowCheckState.Checked;
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || DrawGridArea == null || e.RowIndex < 0 || e.ColumnIndex < 0
                || Column(Columns[e.ColumnIndex]).OwnerDrawnMode != ColumnOwnerDrawnMode.Cells)
            {
                return;
            }
            var args = new DrawGridAreaEventArgs(e, GetRow(e.RowIndex));
            DrawGridArea(this, args);
            e.Handled = args.Handled;
        }
    }

    public class GridEXTableCollection
    {
        private readonly GridEX grid;

        internal GridEXTableCollection(GridEX grid)
        {
            this.grid = grid;
        }

        /// <summary>The bound table by its name; null for any other name.</summary>
        public GridEXTable this[string key]
        {
            get { return string.Equals(key, grid.BoundTableName(), StringComparison.OrdinalIgnoreCase) ? new GridEXTable(grid) : null; }
        }
    }

    public class GridEXTable
    {
        internal GridEXTable(GridEX grid)
        {
            Columns = new GridEXColumnCollection(grid);
        }

        public GridEXColumnCollection Columns { get; }
    }

    public class GridEXColumnCollection
    {
        private readonly GridEX grid;

        internal GridEXColumnCollection(GridEX grid)
        {
            this.grid = grid;
        }

        /// <summary>The column bound to the field of that name; null if there is none.</summary>
        public GridEXColumn this[string key]
        {
            get
            {
                DataGridViewColumn column = grid.Columns[key];
                return column == null ? null : grid.Column(column);
            }
        }
    }

    public class GridEXColumn
    {
        private EditType editType;
        private bool actAsSelector;

        internal GridEXColumn(DataGridViewColumn column)
        {
            Column = column;
            ShowInFieldChooser = true;
        }

        internal DataGridViewColumn Column { get; set; }

        public string Key
        {
            get { return Column.Name; }
        }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public int Position
        {
            get { return Column.DisplayIndex; }
            set { Column.DisplayIndex = value; }
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        /// <summary>False: the user cannot size the column and it keeps its width.</summary>
        public bool AllowSize
        {
            get { return Column.Resizable != DataGridViewTriState.False; }
            set
            {
                Column.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False;
                Column.AutoSizeMode = value ? DataGridViewAutoSizeColumnMode.NotSet : DataGridViewAutoSizeColumnMode.None;
            }
        }

        /// <summary>
        /// Only stored in this stub; nothing reads it, whereas in the Janus grid a column set to
        /// false does not appear in the field chooser.
        /// </summary>
        public bool ShowInFieldChooser { get; set; }

        public ColumnOwnerDrawnMode OwnerDrawnMode { get; set; }

        public EditType EditType
        {
            get { return editType; }
            set { editType = value; SetReadOnly(); }
        }

        /// <summary>The column's check boxes are the rows' check state; the grid toggles them itself.</summary>
        public bool ActAsSelector
        {
            get { return actAsSelector; }
            set { actAsSelector = value; SetReadOnly(); }
        }

        private void SetReadOnly()
        {
            Column.ReadOnly = actAsSelector || editType == EditType.NoEdit;
        }
    }

    public class GridEXRow
    {
        private readonly GridEX grid;

        internal GridEXRow(GridEX grid, DataGridViewRow row)
        {
            this.grid = grid;
            GridRow = row;
            Cells = new GridEXCellCollection(row);
        }

        internal DataGridViewRow GridRow { get; }

        public GridEXCellCollection Cells { get; }

        public RowType RowType
        {
            // Always Record in this stub, whereas the Janus grid also reports other row kinds,
            // such as group headers and the new-record row.
            get { return RowType.Record; }
        }

        /// <summary>The bound item, a DataRowView for a DataTable.</summary>
        public object DataRow
        {
            get { return GridRow.DataBoundItem; }
        }

        /// <summary>
        /// The value of the selector column; a change raises RowCheckStateChanged.
        /// </summary>
        public RowCheckState CheckState
        {
            get
            {
                GridEXColumn selector = grid.SelectorColumn();
                return selector != null && Equals(Cells[selector.Key].Value, true) ? RowCheckState.Checked : RowCheckState.Unchecked;
            }
            set
            {
                GridEXColumn selector = grid.SelectorColumn();
                if (selector == null || value == CheckState)
                {
                    return;
                }
                Cells[selector.Key].Value = value == RowCheckState.Checked;
                grid.InvalidateRow(GridRow.Index);
                grid.OnRowCheckStateChanged(new RowCheckStateChangeEventArgs(this, value));
            }
        }
    }

    public class GridEXCellCollection
    {
        private readonly DataGridViewRow row;

        internal GridEXCellCollection(DataGridViewRow row)
        {
            this.row = row;
        }

        public GridEXCell this[string key]
        {
            get { return new GridEXCell(row, key); }
        }
    }

    /// <summary>A cell; a bound row's value is read from and written to the bound row at once.</summary>
    public class GridEXCell
    {
        private readonly DataGridViewRow row;
        private readonly string key;

        internal GridEXCell(DataGridViewRow row, string key)
        {
            this.row = row;
            this.key = key;
        }

        public object Value
        {
            get { return row.DataBoundItem is DataRowView view ? view[key] : row.Cells[key].Value; }
            set
            {
                if (row.DataBoundItem is DataRowView view)
                {
                    view[key] = value;
                }
                else
                {
                    row.Cells[key].Value = value;
                }
            }
        }
    }

    public class RowCheckStateChangeEventArgs : EventArgs
    {
        public RowCheckStateChangeEventArgs(GridEXRow row, RowCheckState checkState)
        {
            Row = row;
            CheckState = checkState;
        }

        /// <summary>The row; null for the header's check box.</summary>
        public GridEXRow Row { get; }

        public RowCheckState CheckState { get; }
    }

    public class RowActionCancelEventArgs : CancelEventArgs
    {
        public RowActionCancelEventArgs(GridEXRow row)
        {
            Row = row;
        }

        public GridEXRow Row { get; }
    }

    public class DrawGridAreaEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs cell;

        internal DrawGridAreaEventArgs(DataGridViewCellPaintingEventArgs cell, GridEXRow row)
        {
            this.cell = cell;
            Row = row;
        }

        public GridEXRow Row { get; }

        public Graphics Graphics
        {
            get { return cell.Graphics; }
        }

        public Rectangle Bounds
        {
            get { return cell.CellBounds; }
        }

        /// <summary>True: the cell is not painted the standard way after the handler.</summary>
        public bool Handled { get; set; }

        public void PaintBackground()
        {
            cell.PaintBackground(cell.ClipBounds, true);
        }
    }
}
