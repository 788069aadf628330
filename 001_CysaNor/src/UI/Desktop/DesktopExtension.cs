/*
 * Extension methods for DevExpress grid views and IViewTemplate views. The two property helpers
 * pass a "control.property" style path straight to UIHelper. UpdateGridColumnsByDataSource
 * rebuilds a grid's columns from a DataTable and then binds the table to it.
 */
using System;
using CysaNor.IView;
using DevExpress.XtraGrid.Columns;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Drawing;

namespace CysaNor.UI.Desktop
{
    public static class DesktopExtension
    {
        /// <summary>
        /// Adds extension syntax to the view and passes the call to UIHelper unchanged, so the
        /// path's format and any lookup failure are handled there.
        /// </summary>
        public static object GetPropertyValueFromControl(this IViewTemplate pView, string pNmControlDotNmProperty)
        {
            return UIHelper.GetPropertyValueFromControl(pView, pNmControlDotNmProperty);
        }

        public static void SetPropertyValue(this IViewTemplate pView, string pNmControlDotNmProperty, object pValue)
        {
            UIHelper.SetPropertyValue(pView, pNmControlDotNmProperty, pValue);
        }

        public static void UpdateGridColumnsByDataSource(this GridView pGridView, DataTable pDataTable)
        {
            GridColumn varGridColumn = null;

            // Existing columns are cleared first, so columns left from an earlier data source
            // never stay on the grid. A null table leaves the grid with no columns and a null data
            // source.
            pGridView.Columns.Clear();

            if (pDataTable != null)
            {
                String varLabelDefaultValue;

                foreach (DataColumn varDataColumnGrid in pDataTable.Columns)
                {
                    // Only columns whose name ends in "__TD" are shown. The caption drops the
                    // suffix, so NAME__TD is labelled NAME. Other table columns stay bound but get
                    // no grid column.
                    if (varDataColumnGrid.ColumnName.EndsWith("__TD"))
                    {
                        varLabelDefaultValue = varDataColumnGrid.ColumnName.Replace("__TD", "");
                        varGridColumn = new GridColumn();
                        varGridColumn.Caption = varLabelDefaultValue;
                        varGridColumn.CustomizationCaption = varDataColumnGrid.ColumnName;
                        varGridColumn.FieldName = varDataColumnGrid.ColumnName;
                        varGridColumn.Name = varDataColumnGrid.ColumnName;
                        varGridColumn.Visible = true;
                        // Display order follows each column's position in the DataTable, counting
                        // the hidden columns too.
                        varGridColumn.VisibleIndex = varDataColumnGrid.Ordinal;

                        pGridView.Columns.Add(varGridColumn);
                    }
                }
            }

            // Binding happens after the columns are defined, and BestFitColumns then sizes them to
            // the loaded data.
            pGridView.GridControl.DataSource = pDataTable;
            pGridView.BestFitColumns();
        }
    }
}
