/*
 * Declares what a database-specific provider supplies: name affixes for parameters and tables,
 * builders that return SQL text, and a few calls that run against a command passed in by the
 * caller. The column, key, index and data builders each take an object name and one DataRow, so
 * covering several columns or rows takes one call per row. Only GetCreateTableString takes a whole
 * DataTable.
 */
namespace CysaNor.DAL.Provider {
    using System;
    using System.Data;

    public interface IDataProvider {
        /// <summary>
        /// Read-only affixes for callers to combine with parameter and table names.
        /// </summary>
        string DePrefixParameter { get; }
        string DePrefixTable { get; }
        string DeSufixTable { get; }

        void AddParameterOutCursor(IDbCommand pDbCommand);
        /// <summary>
        /// Write-only, so callers can set the command type but cannot read it back through this
        /// interface.
        /// </summary>
        CommandType CommandType { set; }
        string GetDateTimeString(DateTime pDateTime);
        string GetNmPrimaryKeyDestinationTableForInsert(string pNmPrimaryKeyDestinationTable, bool pAddIdTag);
        string GetIdForNmPrimaryKeyDestinationTableForInsert(string pNmDestinationTable);
        string GetReturnIdCommand(string pNmTable);
        string GetFieldFormattedAsString(string pNmFieldToConvert);
        string GetObjectText(string pNmObject, IDbCommand pDbCommand);
        /// <summary>
        /// Returns nothing; results are read from the caller's pDataSet afterwards.
        /// </summary>
        void Fill(DataSet pDataSet, IDbCommand pDbCommand);
        DataTable GetObjectListByDePatternAndCodeObjectType(string pDePattern, string pCodeObjectType, string pDeContextToExclude, IDbCommand pDbCommand);
        bool GetHasObject(string pNmObject, IDbCommand pDbCommand);
        string GetDropObjectString(string pNmObject, string pCodeObjectType, bool pIsToSaveFile);

        /// <summary>
        /// The Select builders take only an object name, while pIsToSaveFile appears only on the
        /// drop, create, alter, insert and update builders.
        /// </summary>
        string GetSelectColumnsString(string pNmObject);

        string GetCreateTableString(string pNmObject, DataTable pDataTable, bool pIsToSaveFile);
        string GetSelectPrimaryKeyString(string pNmObject);
        string GetSelectForeignKeyString(string pNmObject);
        string GetCreateColumnString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetAlterColumnString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetCreateForeignKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetAlterForeignKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetCreatePrimaryKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetAlterPrimaryKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetInsertDataString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetUpdateDataString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile);
        string GetSelectIndexString(string pNmObject);
        string GetCreateIndexString(string pNmObject, DataRow dataRow, bool pIsToSaveFile);
    }
}
