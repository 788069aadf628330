namespace CysaNor.Office.Excel.Third {
    /// <summary>
    /// Export layouts numbered from zero: RowWise, ColumnWise and SheetWise.
    /// </summary>
    public enum ExportStyle {
        RowWise,
        ColumnWise,
        SheetWise
    }
}
