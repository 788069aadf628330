#region Imports

using System.Data;
using System;
using MySql.Data.MySqlClient;

#endregion Imports

namespace CysaNor.DAL.Provider
{
    /// <summary>
    ///
    /// Description :   Represents the MySQL DataProvider class.
    ///
    /// </summary>
    public class MySQLDataProvider : IDataProvider
    {
        #region Attributes

        private CommandType commandType;

        #endregion Attributes

        #region Constructors and destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MySQLDataProvider()
        {
            commandType = CommandType.Text;
        }

        #endregion Constructors and destructors

        #region Properties

        /// <summary>
        /// Prefix for the parameter.
        /// </summary>
        public string DePrefixParameter
        {
            get
            {
                // The same colon prefix rule as the Oracle provider is kept here, so generated SQL
                // stays shape-compatible across both providers.
                if (commandType != CommandType.Text)
                {
                    return "P_";
                }
                else
                {
                    return ":P_";
                }
            }
        }

        /// <summary>
        /// Prefix for the table.
        /// </summary>
        public string DePrefixTable
        {
            // Table names are left unquoted here, unlike the Oracle provider.
            get { return ""; }
        }

        /// <summary>
        /// Sufix for the table
        /// </summary>
        public string DeSufixTable
        {
            get { return ""; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Add the Parameter for the OutCursor
        /// </summary>
        /// <param name="pDbCommand">DbCommand Reference</param>
        public void AddParameterOutCursor(IDbCommand pDbCommand)
        {
        }

        /// <summary>
        /// Formats the Date For Insert/Update/Select Operation.
        /// </summary>
        /// <param name="pDateTime">DateTime Value</param>
        /// <returns>DateTime String</returns>
        public string GetDateTimeString(DateTime pDateTime)
        {
            // The date is written with the current culture's default ToString, so the text depends
            // on the thread culture.
            return " DATE_FORMAT(" + pDateTime.ToString() + " , ''%d/%m/%Y %k:%i:%s'')'";
        }

        /// <summary>
        /// Sets the Command Type.
        /// </summary>
        /// <value>Command Type.</value>
        public CommandType CommandType
        {
            set { commandType = value; }
        }

        /// <summary>
        /// Formats the NmPrimaryKeyDestinationTable For Insert Operation.
        /// </summary>
        /// <param name="pNmPrimaryKeyDestinationTable">NmPrimaryKeyDestinationTable</param>
        /// <returns> NmPrimaryKeyDestinationTable Formated </returns>
        public string GetNmPrimaryKeyDestinationTableForInsert(string pNmPrimaryKeyDestinationTable, bool pAddIdTag)
        {
            // Empty result leaves the key column out of the insert list entirely.
            return string.Empty;
        }

        /// <summary>
        /// Formats the IdNmPrimaryKeyDestinationTable For Insert Operation.
        /// </summary>
        /// <param name="pNmDestinationTable">NmDestinationTable</param>
        /// <returns>IdNmPrimaryKeyDestinationTable Formated </returns>
        public string GetIdForNmPrimaryKeyDestinationTableForInsert(string pNmDestinationTable)
        {
            // Empty result leaves the key value out of the insert, matching the empty column
            // returned above.
            return string.Empty;
        }

        /// <summary>
        /// Returns The Return Id Command.
        /// </summary>
        /// <param name="pNmTable">Table name.</param>
        /// <returns>Return Id Command.</returns>
        public string GetReturnIdCommand(string pNmTable)
        {
            // No RETURNING clause is emitted for MySQL.
            return string.Empty;
        }

        /// <summary>
        /// Fills the DataSet with the result of the command.
        /// </summary>
        /// <param name="pDataSet">DataSet to fill</param>
        /// <param name="pDbCommand">DbCommand Reference</param>
        public void Fill(DataSet pDataSet, IDbCommand pDbCommand)
        {
            // The command has to be a MySqlCommand; the cast yields null for other command types.
            new MySqlDataAdapter(pDbCommand as MySqlCommand).Fill(pDataSet);
        }

        #endregion Methods

        #region SQL Server script builders

        /// <summary>
        /// The object scripting of IDataProvider exists for SQL Server only; this engine has none.
        /// </summary>
        public string GetFieldFormattedAsString(string pNmFieldToConvert)
        {
            throw new NotSupportedException("GetFieldFormattedAsString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetObjectText(string pNmObject, IDbCommand pDbCommand)
        {
            throw new NotSupportedException("GetObjectText is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public DataTable GetObjectListByDePatternAndCodeObjectType(string pDePattern, string pCodeObjectType, string pDeContextToExclude, IDbCommand pDbCommand)
        {
            throw new NotSupportedException("GetObjectListByDePatternAndCodeObjectType is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public bool GetHasObject(string pNmObject, IDbCommand pDbCommand)
        {
            throw new NotSupportedException("GetHasObject is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetDropObjectString(string pNmObject, string pCodeObjectType, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetDropObjectString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetSelectColumnsString(string pNmObject)
        {
            throw new NotSupportedException("GetSelectColumnsString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetCreateTableString(string pNmObject, DataTable pDataTable, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetCreateTableString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetSelectPrimaryKeyString(string pNmObject)
        {
            throw new NotSupportedException("GetSelectPrimaryKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetSelectForeignKeyString(string pNmObject)
        {
            throw new NotSupportedException("GetSelectForeignKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetCreateColumnString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetCreateColumnString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetAlterColumnString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetAlterColumnString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetCreateForeignKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetCreateForeignKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetAlterForeignKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetAlterForeignKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetCreatePrimaryKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetCreatePrimaryKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetAlterPrimaryKeyString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetAlterPrimaryKeyString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetInsertDataString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetInsertDataString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetUpdateDataString(string pNmObject, DataRow pDataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetUpdateDataString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetSelectIndexString(string pNmObject)
        {
            throw new NotSupportedException("GetSelectIndexString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public string GetCreateIndexString(string pNmObject, DataRow dataRow, bool pIsToSaveFile)
        {
            throw new NotSupportedException("GetCreateIndexString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        #endregion
    }
}
