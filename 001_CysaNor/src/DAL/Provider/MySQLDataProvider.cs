#region Imports

using System.Data;
using System;
using System.Globalization;
using System.Text;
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
                // Text commands mark parameters with '@', the marker MySql.Data reads in SQL text;
                // stored procedures take the bare "P_" name of the procedure's parameters.
                if (commandType != CommandType.Text)
                {
                    return "P_";
                }
                else
                {
                    return "@P_";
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
            // The invariant culture and an explicit mask pair keep the text and the server's parse
            // in step whatever the thread culture: STR_TO_DATE('05/03/2024 14:07:09', ...).
            return " STR_TO_DATE('" + pDateTime.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "', '%d/%m/%Y %H:%i:%s') ";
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

        /// <summary>
        /// Returns the formatted source command for DATE to STRING: the time of day as hh:mm:ss.
        /// </summary>
        public string GetFieldFormattedAsString(string pNmFieldToConvert)
        {
            return " DATE_FORMAT(" + pNmFieldToConvert + ", '%H:%i:%s') ";
        }

        /// <summary>
        /// The whole DDL of a table, view, procedure, function or trigger of the current database
        /// (SHOW CREATE of the type the catalogue gives); "" when there is none of that name.
        /// </summary>
        public string GetObjectText(string pNmObject, IDbCommand pDbCommand)
        {
            pDbCommand.CommandType = CommandType.Text;
            pDbCommand.CommandText = @"SELECT NM_TYPE FROM (
                    SELECT ROUTINE_TYPE AS NM_TYPE, ROUTINE_NAME AS NM_OBJECT FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()
                    UNION ALL SELECT 'TRIGGER', TRIGGER_NAME FROM information_schema.TRIGGERS WHERE TRIGGER_SCHEMA = DATABASE()
                    UNION ALL SELECT CASE TABLE_TYPE WHEN 'VIEW' THEN 'VIEW' ELSE 'TABLE' END, TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()
                ) O WHERE NM_OBJECT = @P_NM_OBJECT";
            IDbDataParameter nmObjectParameter = pDbCommand.CreateParameter();
            nmObjectParameter.ParameterName = "@P_NM_OBJECT";
            nmObjectParameter.Value = (object)pNmObject ?? DBNull.Value;
            pDbCommand.Parameters.Add(nmObjectParameter);

            object nmType = pDbCommand.ExecuteScalar();
            if (nmType == null)
            {
                return string.Empty;
            }

            pDbCommand.Parameters.Clear();
            pDbCommand.CommandText = "SHOW CREATE " + nmType + " `" + pNmObject.Replace("`", "``") + "`";
            StringBuilder deSourceCommand = new StringBuilder();
            using (IDataReader drText = pDbCommand.ExecuteReader())
            {
                while (drText.Read())
                {
                    // The DDL is the column named "Create ..." ("SQL Original Statement" for a
                    // trigger).
                    for (int i = 0; i < drText.FieldCount; i++)
                    {
                        if (drText.GetName(i).StartsWith("Create ") || drText.GetName(i) == "SQL Original Statement")
                        {
                            deSourceCommand.Append(drText.GetValue(i));
                        }
                    }
                }
            }
            return deSourceCommand.ToString();
        }

        /// <summary>
        /// Whether the current database has a table, view, procedure, function or trigger of
        /// that name.
        /// </summary>
        public bool GetHasObject(string pNmObject, IDbCommand pDbCommand)
        {
            pDbCommand.CommandType = CommandType.Text;
            pDbCommand.CommandText = @"SELECT COUNT(*) AS QT_OBJECTS FROM (
                    SELECT ROUTINE_NAME AS NM_OBJECT FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()
                    UNION ALL SELECT TRIGGER_NAME FROM information_schema.TRIGGERS WHERE TRIGGER_SCHEMA = DATABASE()
                    UNION ALL SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()
                ) O WHERE NM_OBJECT = @P_NM_OBJECT";
            IDbDataParameter nmObjectParameter = pDbCommand.CreateParameter();
            nmObjectParameter.ParameterName = "@P_NM_OBJECT";
            nmObjectParameter.Value = (object)pNmObject ?? DBNull.Value;
            pDbCommand.Parameters.Add(nmObjectParameter);

            return Convert.ToInt64(pDbCommand.ExecuteScalar()) > 0;
        }

        #endregion Methods

        #region SQL Server script builders

        /// <summary>
        /// The remaining scripting members exist for SQL Server only (its object codes and
        /// transfer tables); this engine has none.
        /// </summary>
        public DataTable GetObjectListByDePatternAndCodeObjectType(string pDePattern, string pCodeObjectType, string pDeContextToExclude, IDbCommand pDbCommand)
        {
            throw new NotSupportedException("GetObjectListByDePatternAndCodeObjectType is written for SQL Server only (MSSQL2005DataProvider).");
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
