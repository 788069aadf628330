// Stand-in for the DevExpress library (DevExpress.XtraGrid and its Columns/Views namespaces),
// written from the project's callers; it keeps only the members they call. Not DevExpress code.
// The grid is a Windows Forms DataGridView; a row handle is the DataGridView row index.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows the rows of DataSource through its MainView (a GridView).</summary>
    public class GridControl : Control
    {
        private readonly DataGridView grid;
        private readonly GridView mainView;
        private object dataSource;

        public GridControl()
        {
            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Own binding context, so rows exist even before the control is placed on a form.
            grid.BindingContext = new BindingContext();
            Controls.Add(grid);
            mainView = new GridView(this);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                mainView.Bind();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
        }

        internal DataGridView Grid
        {
            get { return grid; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Base type of a grid's views.</summary>
    public abstract class BaseView
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>One column of a GridView, bound to the data field FieldName.</summary>
    public class GridColumn
    {
        private string caption;
        private string fieldName;
        private bool visible;
        private int visibleIndex = -1;
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly AppearanceObject appearanceHeader = new AppearanceObject();

        public GridColumn()
        {
            appearanceCell.Changed += AppearanceChanged;
            appearanceHeader.Changed += AppearanceChanged;
        }

        internal GridView View { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Rebuild(); }
        }

        /// <summary>Caption for a column chooser; held only.</summary>
        public string CustomizationCaption { get; set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; Rebuild(); }
        }

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Rebuild(); }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; Rebuild(); }
        }

        public AppearanceObject AppearanceCell
        {
            get { return appearanceCell; }
        }

        public AppearanceObject AppearanceHeader
        {
            get { return appearanceHeader; }
        }

        /// <summary>Editor settings of the column; null unless assigned.</summary>
        public RepositoryItem ColumnEdit { get; set; }

        private void Rebuild()
        {
            if (View != null)
            {
                View.Bind();
            }
        }

        private void AppearanceChanged(object sender, EventArgs e)
        {
            if (View != null)
            {
                View.ApplyAppearance();
            }
        }
    }

    /// <summary>The columns of a GridView; any change rebuilds the displayed columns.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.Bind();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].View = null;
            base.SetItem(index, item);
            item.View = view;
            view.Bind();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.Bind();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
            {
                column.View = null;
            }
            base.ClearItems();
            view.Bind();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Appearances of a GridView's row states.</summary>
    public class GridViewAppearances
    {
        private readonly AppearanceObject focusedRow = new AppearanceObject();
        private readonly AppearanceObject selectedRow = new AppearanceObject();
        private readonly AppearanceObject focusedCell = new AppearanceObject();
        private readonly AppearanceObject hideSelectionRow = new AppearanceObject();

        internal GridViewAppearances(EventHandler changed)
        {
            focusedRow.Changed += changed;
            selectedRow.Changed += changed;
            focusedCell.Changed += changed;
            hideSelectionRow.Changed += changed;
        }

        public AppearanceObject FocusedRow { get { return focusedRow; } }
        public AppearanceObject SelectedRow { get { return selectedRow; } }
        public AppearanceObject FocusedCell { get { return focusedCell; } }
        /// <summary>Held only.</summary>
        public AppearanceObject HideSelectionRow { get { return hideSelectionRow; } }
    }

    /// <summary>Arguments of a per-row styling event; the handler sets Appearance.</summary>
    public class RowStyleEventArgs : EventArgs
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }

    /// <summary>
    /// Tabular view of a GridControl. With no columns defined, every field of the data source is
    /// shown; otherwise only the defined columns, ordered by VisibleIndex.
    /// </summary>
    public class GridView : BaseView
    {
        private readonly GridControl gridControl;
        private readonly GridColumnCollection columns;
        private readonly GridViewAppearances appearance;
        private readonly Dictionary<GridColumn, DataGridViewColumn> shown = new Dictionary<GridColumn, DataGridViewColumn>();

        internal GridView(GridControl gridControl)
        {
            this.gridControl = gridControl;
            columns = new GridColumnCollection(this);
            appearance = new GridViewAppearances(delegate { ApplyAppearance(); });
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridControl GridControl
        {
            get { return gridControl; }
        }

        public GridViewAppearances Appearance
        {
            get { return appearance; }
        }

        public void BestFitColumns()
        {
            gridControl.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Handles (row indexes) of the selected rows, or of the current row when none is selected.</summary>
        public int[] GetSelectedRows()
        {
            DataGridView grid = gridControl.Grid;
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                rows.Add(row.Index);
            }
            if (rows.Count == 0 && grid.CurrentRow != null)
            {
                rows.Add(grid.CurrentRow.Index);
            }
            rows.Sort();
            return rows.ToArray();
        }

        /// <summary>The data item of a row (a DataRowView for a DataTable source), or null for an invalid handle.</summary>
        public object GetRow(int rowHandle)
        {
            DataGridView grid = gridControl.Grid;
            if (rowHandle < 0 || rowHandle >= grid.Rows.Count)
            {
                return null;
            }
            return grid.Rows[rowHandle].DataBoundItem;
        }

        /// <summary>Rebuilds the displayed columns and rebinds the data source.</summary>
        internal void Bind()
        {
            DataGridView grid = gridControl.Grid;
            grid.DataSource = null;
            grid.Columns.Clear();
            shown.Clear();
            grid.AutoGenerateColumns = columns.Count == 0;

            List<GridColumn> ordered = new List<GridColumn>(columns);
            // Stable order: visible columns by VisibleIndex, then hidden ones as defined.
            ordered.Sort(delegate(GridColumn a, GridColumn b)
            {
                int c = SortKey(a).CompareTo(SortKey(b));
                return c != 0 ? c : columns.IndexOf(a).CompareTo(columns.IndexOf(b));
            });
            foreach (GridColumn column in ordered)
            {
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = column.FieldName;
                gridColumn.HeaderText = column.Caption ?? column.FieldName;
                gridColumn.Visible = column.Visible && column.VisibleIndex >= 0;
                grid.Columns.Add(gridColumn);
                shown[column] = gridColumn;
            }

            grid.DataSource = gridControl.DataSource;
            ApplyAppearance();
        }

        internal void ApplyAppearance()
        {
            DataGridView grid = gridControl.Grid;
            DataGridViewCellStyle style = grid.DefaultCellStyle;
            ApplySelection(style, appearance.SelectedRow);
            ApplySelection(style, appearance.FocusedRow);
            ApplySelection(style, appearance.FocusedCell);
            foreach (KeyValuePair<GridColumn, DataGridViewColumn> pair in shown)
            {
                AppearanceObject cell = pair.Key.AppearanceCell;
                if (cell.Font != null) pair.Value.DefaultCellStyle.Font = cell.Font;
                if (!cell.BackColor.IsEmpty) pair.Value.DefaultCellStyle.BackColor = cell.BackColor;
                if (!cell.ForeColor.IsEmpty) pair.Value.DefaultCellStyle.ForeColor = cell.ForeColor;
                AppearanceObject header = pair.Key.AppearanceHeader;
                if (header.Font != null) pair.Value.HeaderCell.Style.Font = header.Font;
            }
        }

        private static int SortKey(GridColumn column)
        {
            return column.Visible && column.VisibleIndex >= 0 ? column.VisibleIndex : int.MaxValue;
        }

        private static void ApplySelection(DataGridViewCellStyle style, AppearanceObject source)
        {
            if (!source.BackColor.IsEmpty) style.SelectionBackColor = source.BackColor;
            if (!source.ForeColor.IsEmpty) style.SelectionForeColor = source.ForeColor;
        }
    }
}

// Namespaces the project imports without using any of their types.
namespace DevExpress.XtraGrid.Drawing
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class NamespaceMarker { }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    internal static class NamespaceMarker { }
}
