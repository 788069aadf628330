/*
 * Adapts the shared data-access layer to Oracle through System.Data.OracleClient. It supplies the
 * SQL pieces whose syntax differs by engine: the parameter prefix, quoted table names, date
 * literals, sequence-based ids, the RETURNING clause and time-of-day text. It also adds the output
 * cursor parameter that a procedure returns rows through, fills DataSets and reads an object's
 * DDL. The parameter prefix follows the last value given to the write-only CommandType property,
 * starting at Text, and GetReturnIdCommand builds on that prefix. Every member in the last region
 * throws NotSupportedException.
 */
#region Imports

using System.Data;
using System.Data.OracleClient;
using System;
using System.Globalization;
using System.Text;
using CysaNor.Util;

#endregion Imports

namespace CysaNor.DAL.Provider
{
    /// <summary>
    ///
    /// Description :   Represents the Oracle DataProvider class.
    ///
    /// </summary>
    public class OracleDataProvider : IDataProvider
    {
        #region Attributes

        /// <summary>
        /// Holds the last command type given through the CommandType setter. It is read only by
        /// DePrefixParameter, so it also shapes the bind variable that GetReturnIdCommand writes.
        /// </summary>
        private CommandType commandType;

        #endregion Attributes

        #region Constructors and destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public OracleDataProvider()
        {
            // Text is the starting value, so until the setter runs, parameters carry the ":P_"
            // prefix.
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
                // Text commands get the colon that marks a bind variable in Oracle SQL text, as in
                // ":P_ID". Any other command type, such as a stored procedure, gets the bare
                // argument name "P_ID".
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
            // Table names are wrapped in double quotes, Oracle's quoted-identifier form, which
            // keeps their exact case. The two insert helpers below strip these quotes again where
            // the name becomes part of another identifier.
            get { return "\""; }
        }

        /// <summary>
        /// Sufix for the table
        /// </summary>
        public string DeSufixTable
        {
            // The closing quote that pairs with DePrefixTable.
            get { return "\""; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Add the Parameter for the OutCursor
        /// </summary>
        /// <param name="pDbCommand">DbCommand Reference</param>
        public void AddParameterOutCursor(IDbCommand pDbCommand)
        {
            // Builds the output parameter through which an Oracle procedure hands back a REF
            // CURSOR. The cast needs a command created by OracleClient; for any other command the
            // `as` yields null and setting OracleType throws NullReferenceException.
            var parameter = pDbCommand.CreateParameter();
            (parameter as OracleParameter).OracleType = OracleType.Cursor;
            parameter.Direction = ParameterDirection.Output;
            // The name is fixed, so a procedure called this way is expected to name its cursor
            // argument P_OUT_CURSOR.
            parameter.ParameterName = "P_OUT_CURSOR";

            pDbCommand.Parameters.Add(parameter);
        }

        /// <summary>
        /// Formats the Date For Insert/Update/Select Operation.
        /// </summary>
        /// <param name="pDateTime">DateTime Value</param>
        /// <returns>DateTime String</returns>
        public string GetDateTimeString(DateTime pDateTime)
        {
            // The value is written into the SQL as a literal rather than bound. The invariant
            // culture and the matching mask keep the text and Oracle's parse in step whatever the
            // thread culture: HH and HH24 both use the 24-hour clock, so 14:15:00 reads back
            // unchanged.
            return "TO_DATE('" + pDateTime.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "', 'DD/MM/YYYY HH24:MI:SS')";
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
            // The trailing comma lets the result go straight before more columns of an INSERT
            // column list. With pAddIdTag the DePrefixTable quotes are dropped and ID_ is put in
            // front, so "CUSTOMER" in quotes becomes ID_CUSTOMER, while without it the result is
            // the quoted name plus a comma.
            string nmField = pNmPrimaryKeyDestinationTable + ",";
            if (pAddIdTag)
            {
                nmField = "ID_" + nmField.Replace("\"", "");
            }

            return nmField;
        }

        /// <summary>
        /// Formats the IdNmPrimaryKeyDestinationTable For Insert Operation.
        /// </summary>
        /// <param name="pNmDestinationTable">NmDestinationTable</param>
        /// <returns>IdNmPrimaryKeyDestinationTable Formated </returns>
        public string GetIdForNmPrimaryKeyDestinationTableForInsert(string pNmDestinationTable)
        {
            string id = string.Empty;
            // Produces the NEXTVAL of the table's sequence, named SEQ_ plus the unquoted table
            // name, as the value that matches the id column. Names longer than 30 characters are
            // cut to 30, Oracle's classic identifier limit: a 28-character table name gives a
            // 32-character sequence name, which is trimmed to its first 30.
            if (("SEQ_" + (pNmDestinationTable ?? string.Empty).Replace("\"", "")).Length > 30)
            {
                id = ("SEQ_" + pNmDestinationTable.Replace("\"", "")).Substring(0, 30) + ".NEXTVAL";
            }
            else
            {
                id = "SEQ_" + pNmDestinationTable.Replace("\"", "") + ".NEXTVAL";
            }
            // The comma matches the one from GetNmPrimaryKeyDestinationTableForInsert, so the
            // column list and the value list stay aligned.
            return id + ",";
        }

        /// <summary>
        /// Returns The Return Id Command.
        /// </summary>
        /// <param name="pNmTable">Table name.</param>
        /// <returns>Return Id Command.</returns>
        public string GetReturnIdCommand(string pNmTable)
        {
            // Adds a RETURNING clause that writes the new ID_ column into a bind variable of the
            // same name. With the default Text command type, ORDER gives " RETURNING ID_ORDER INTO
            // :P_ID_ORDER". The command therefore needs an output parameter of that name to
            // receive the id.
            return " RETURNING ID_" + pNmTable + " INTO " + DePrefixParameter + "ID_" + pNmTable;
        }

        /// <summary>
        /// Returns the formatted source command for DATE to STRING
        /// </summary>
        /// <returns>Return the command</returns>
        public string GetFieldFormattedAsString(string pNmFieldToConvert)
        {
            // Keeps only the time of day of a DATE value as text, such as 14:07:09; the date part
            // is dropped.
            return " TO_CHAR(" + pNmFieldToConvert + ",'HH24:MI:SS')";
        }

        /// <summary>
        /// Fills the DataSet with the result of the command.
        /// </summary>
        /// <param name="pDataSet">DataSet to fill</param>
        /// <param name="pDbCommand">DbCommand Reference</param>
        public void Fill(DataSet pDataSet, IDbCommand pDbCommand)
        {
            // The `as` cast gives null for a command that is not an OracleCommand.
            // DbDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
            new OracleDataAdapter(pDbCommand as OracleCommand).Fill(pDataSet);
        }

        #endregion Methods

        #region Generator Methods

        /// <summary>
        /// Returns the SQL commands related to the format of a Procedure or Function
        /// </summary>
        /// <returns>Decode GENERATOR</returns>
        /// <param name="pDbCommand">DbCommand of conection value.</param>
        /// <param name="pNmObject">Name object </param>
        public string GetObjectText(string pNmObject, IDbCommand pDbCommand)
        {
            // Collects the DDL that DBMS_METADATA generates for each object in the current
            // schema's USER_OBJECTS whose name matches exactly, case included. When no object
            // matches, the result is "". When several objects share the name, their rows are
            // appended one after another in reading order, with no separator between them.
            StringBuilder deSourceCommand = new StringBuilder();

            // Select  TEXT
            pDbCommand.CommandType = CommandType.Text;
            pDbCommand.CommandText = @"SELECT DBMS_METADATA.get_ddl(OBJECT_TYPE, OBJECT_NAME) AS DDL_CONTENT  
                    FROM USER_OBJECTS  
                    WHERE OBJECT_NAME = :P_NM_OBJECT";

            IDbDataParameter nmObjectParameter = pDbCommand.CreateParameter();
            // The parameter is named without the colon that marks it in the SQL text.
            nmObjectParameter.ParameterName = "P_NM_OBJECT";
            // A null name is sent as DBNull. Because NULL = NULL is never true in SQL, no row
            // matches and the method returns "".
            nmObjectParameter.Value = (object)pNmObject ?? DBNull.Value;
            pDbCommand.Parameters.Add(nmObjectParameter);

            using (IDataReader drText = pDbCommand.ExecuteReader())
            {
                while (drText.Read())
                {
                    // Each row's DDL is appended as it comes, with nothing added between rows.
                    deSourceCommand.Append(drText.GetString(0));
                }
            }

            return deSourceCommand.ToString();
        }

        #endregion Generator Methods

        #region SQL Server script builders

        /// <summary>
        /// The object scripting of IDataProvider exists for SQL Server only; this engine has none.
        /// </summary>
        public DataTable GetObjectListByDePatternAndCodeObjectType(string pDePattern, string pCodeObjectType, string pDeContextToExclude, IDbCommand pDbCommand)
        {
            // Every member from here to the end of the class throws NotSupportedException on each
            // call. A caller working through IDataProvider therefore cannot use any of them with
            // this provider.
            throw new NotSupportedException("GetObjectListByDePatternAndCodeObjectType is written for SQL Server only (MSSQL2005DataProvider).");
        }

        public bool GetHasObject(string pNmObject, IDbCommand pDbCommand)
        {
            // Checking whether an object exists is also unsupported for Oracle and throws in the
            // same way.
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

        /// <summary>
        /// Scripting tables, columns, keys, data and indexes throws in the same way for every
        /// argument.
        /// </summary>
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
            // Index scripting, the last member, is unsupported as well.
            throw new NotSupportedException("GetCreateIndexString is written for SQL Server only (MSSQL2005DataProvider).");
        }

        #endregion
    }
}
