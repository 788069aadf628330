/*
 * Static helpers reading the first selected row of a DevExpress GridView. GetSelectedRow returns
 * that row's object, or null when nothing is selected; the integer helper returns the first column
 * of the underlying DataRowView as an int, or -1 when nothing is selected.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace CysaNor.UI.Desktop
{
    public class GridHelper
    {
        public static Object GetSelectedRow(GridView pGridView)
        { 
            Object row = null;

            int[] selectedRows = pGridView.GetSelectedRows();

            if (selectedRows.Count() > 0)
            {
                row = pGridView.GetRow(selectedRows[0]); //pega o primeiro selecionado
            }
            else
            {
                row = null;
            }

            return row;
        }
        
        private static int GetIndexSelectedRow(GridView pGridView)
        {
            if (pGridView.GetSelectedRows().Length > 0)
            {
                return pGridView.GetSelectedRows()[0];
            }
            return  -1;
        }

        public static int GetIntegerFirstColumnSelectedRow(GridView pGridView)
        {            
            if (GetIndexSelectedRow(pGridView) > -1)
            {
                // The row must be a DataRowView; a DBNull or non-numeric first column makes
                // Convert.ToInt32 throw, and a stored -1 cannot be told apart from no selection.
                return Convert.ToInt32(((System.Data.DataRowView)pGridView.GetRow(GetIndexSelectedRow(pGridView))).Row.ItemArray[0]);
            }
            return -1;
        }



    }
}
