/*
 * Builds and runs parameterised SQL and stored-procedure calls on connections taken from an
 * NHibernate session factory, turning each BindList of column/value pairs into one ADO.NET
 * command. The constructor picks a database-specific IDataProvider from the factory's driver. Most
 * methods then rely on it for the parameter prefix, primary-key and returned-id fragments, output
 * cursors, result filling and object lookups. Each public method opens its own session, creates a
 * command on its connection, adds parameters while appending SQL text, and executes before the
 * session is disposed. Comma-separated id lists used by batch inserts, batch updates, IN filters
 * and deletes are expanded by CreateInListParameters into one parameter per item.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Globalization;
using System.Text;

using CysaNor.Entity.Core;
using CysaNor.Util;
using CysaNor.DAL.Provider;
using NHibernate;
using MySql.Data.MySqlClient;
using System.Configuration;

namespace CysaNor.DAL
{
    /// <summary>
    /// Between calls it keeps only the session factory and the provider chosen in the constructor.
    /// The procedure methods still change the provider's CommandType, and some paths write back
    /// into the caller's Bind objects.
    /// </summary>
    public class SQLCommandBuilder
    {
        /// <summary>
        /// Source of every session; each public method opens and disposes its own, so no session or
        /// command is shared across calls.
        /// </summary>
        ISessionFactory sessionFactory;
        /// <summary>
        /// Set once by driver name in the constructor and stays null for any driver other than the
        /// three matched there; nearly every builder method dereferences it.
        /// </summary>
        IDataProvider dataprovider;

        /// <summary>
        /// Reads the concrete driver through ISessionFactoryImplementor and matches the full type
        /// name returned by ToString. The factory must therefore be NHibernate's own
        /// implementation, and a driver with any other type name falls through to default.
        /// </summary>
        public SQLCommandBuilder(ISessionFactory pSessionFactory)
        {
            this.sessionFactory = pSessionFactory;

            switch (((NHibernate.Engine.ISessionFactoryImplementor)this.sessionFactory).ConnectionProvider.Driver.ToString())
            {
                case "NHibernate.Driver.OracleClientDriver":
                    dataprovider = new OracleDataProvider();
                    break;

                case "NHibernate.Driver.SqlClientDriver":
                    dataprovider = new MSSQL2005DataProvider();
                    break;
                case "NHibernate.Driver.MySqlDataDriver":
                    dataprovider = new MySQLDataProvider();
                    break;
                // An unmatched driver still constructs the builder, but any later call that
                // touches dataprovider throws a NullReferenceException.
                default:
                    break;
            }
        }

        /// <summary>
        /// Inserts one row per foreign-key id with a single INSERT INTO table (ID_table,
        /// columns..., ID_fk) SELECT id expression, parameters..., ID_fk FROM fkTable WHERE ID_fk
        /// IN (...). Every bound value is repeated for each selected parent row: pIdsForeignKey
        /// "3,7" with binds A and B inserts two rows sharing A and B but carrying foreign keys 3
        /// and 7. No id is read back, so the returned ReturnDTO is empty.
        /// </summary>
        public ReturnDTO CreateInsertBatchCommand(BindList pBindList, String pNmTable, string pNmTableForeignKey, string pIdsForeignKey)
        {
            ReturnDTO retorno = new ReturnDTO();

            string pNmTDestination = pNmTable;

            // Column list and select list grow in step. The table's ID_ column pairs with the
            // provider's id expression, then each bind adds its column and its prefixed parameter
            // at the same position.
            StringBuilder columnNames = new StringBuilder(" ( ID_" + pNmTDestination + ", ");
            StringBuilder columnValues = new StringBuilder(dataprovider.GetIdForNmPrimaryKeyDestinationTableForInsert(pNmTable));

            using (ISession session = this.sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();


                // Auto-increment binds still get a parameter added, but no value or column, since
                // the provider's id expression supplies the key.
                foreach (Bind bind in pBindList)
                {
                    try
                    {
                        IDataParameter parameter = cmd.CreateParameter();
                        parameter.ParameterName = "P_" + bind.NmColumn;
                        parameter.DbType = bind.DbType;

                        // Only string parameters get an explicit size, taken from the bind's
                        // column size.
                        if (bind.DbType == DbType.String)
                            ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                        if (!bind.IsAutoIncrement)
                        {
                            parameter.Direction = ParameterDirection.Input;
                            switch (bind.DbType)
                            {
                                // Boolean, DateTime and Int32 values go through Convert, so a null
                                // VlProperty becomes false, DateTime.MinValue or 0 instead of
                                // DBNull. Only the default branch maps null to DBNull.
                                case DbType.Boolean:
                                    parameter.Value = Convert.ToBoolean(bind.VlProperty);
                                    break;
                                case DbType.DateTime:
                                    parameter.Value = Convert.ToDateTime(bind.VlProperty);
                                    break;
                                case DbType.Int32:
                                    parameter.Value = Convert.ToInt32(bind.VlProperty);
                                    break;
                                default:
                                    parameter.Value = bind.VlProperty ?? DBNull.Value;
                                    break;
                            }

                            // Column name and parameter name are appended together, so both lists
                            // keep the same order and length.
                            columnNames.Append(bind.NmColumn + ",");
                            columnValues.Append(this.dataprovider.DePrefixParameter + bind.NmColumn + ",");

                        }

                        cmd.Parameters.Add(parameter);

                    }
                    catch (Exception ex)
                    {
                        // Any conversion or parameter failure is rethrown with the bind's id and
                        // auto-increment flag, with the inner message and stack trace folded into
                        // the text rather than kept as an inner exception.
                        throw new Exception("Erro CreateInsertCommand. bind.IdBind: " + bind.IdBind + "bind.IdBind: " + bind.IsAutoIncrement +
                                            ". Mensagem: " + ex.Message + " - " + ex.StackTrace);
                    }

                }

                // The foreign-key column closes both lists. In the select list it is the source
                // table's own ID_ column, so each inserted row takes the id of the parent row it
                // was selected from.
                columnNames.AppendLine(" ID_" + pNmTableForeignKey + ",");
                columnValues.AppendLine(" ID_" + pNmTableForeignKey + ",");

                columnNames.Append(" ) ");
                columnValues.Append("  ");


                StringBuilder sqlCommand = new StringBuilder();

                sqlCommand.AppendLine(" INSERT INTO " + pNmTDestination);
                // Removes only the last comma, the one after ID_fk: " ( ID_T, A,B, ID_P,\n ) "
                // becomes " ( ID_T, A,B, ID_P\n ) ".
                sqlCommand.AppendLine(columnNames.ToString().Remove(columnNames.ToString().LastIndexOf(","), 1));

                sqlCommand.AppendLine(" SELECT " + columnValues.ToString().Remove(columnValues.ToString().LastIndexOf(","), 1));
                // The foreign-key ids are expanded into one parameter each. With VarNumeric, items
                // that parse as numbers become Decimal parameters.
                sqlCommand.AppendLine(" FROM " + pNmTableForeignKey + " WHERE ID_" + pNmTableForeignKey + " IN " + CreateInListParameters(cmd, "ID_" + pNmTableForeignKey, pIdsForeignKey, DbType.VarNumeric));

                cmd.CommandText = sqlCommand.ToString();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = GetCommandTimeOut();

                if (Environment.MachineName.ToUpper().StartsWith("BRIVALOR") || Environment.MachineName == "NOTE-DEV01")
                {
                    SerializeUtil.Serialize(cmd.CommandText, @"c:\Brivalor\Logs\qInsert.xml");
                    SerializeUtil.Serialize(cmd.Parameters, @"c:\Brivalor\Logs\pInsert.xml");
                }

                // Runs inside the using block because the command's connection belongs to the
                // session disposed at its end.
                cmd.ExecuteNonQuery();

                return retorno;

            }

        }

        /// <summary>
        /// Inserts one row and returns its new key in IdObject. Writable, non-auto-increment binds
        /// become columns with input parameters, and the auto-increment bind becomes an output
        /// parameter. The provider's return-id text follows VALUES. On MySQL the key comes from
        /// MySqlCommand.LastInsertedId; otherwise it comes from the output parameter named prefix +
        /// "ID_" + unquoted table name.
        /// </summary>
        public ReturnDTO CreateInsertCommand(BindList pBindList, String pNmTable)
        {
            ReturnDTO retorno = new ReturnDTO();

            string pNmTableProvider = pNmTable;
            // pNmTableProvider keeps any double quotes for INSERT INTO and the provider's
            // primary-key helpers. pNmTable loses them for GetReturnIdCommand and the output
            // parameter lookup, so a quoted table name is still matched as ID_ plus its bare name.
            pNmTable = pNmTable.IndexOf('"') == -1 ? pNmTable : pNmTable.Replace("\"", "");

            string returnInsertCommand = this.dataprovider.GetReturnIdCommand(pNmTable);

            // Both lists open with provider-made fragments for the primary key, built from the
            // table name as given, quotes included.
            StringBuilder columnNames = new StringBuilder(" ( " + this.dataprovider.GetNmPrimaryKeyDestinationTableForInsert(pNmTableProvider,true));
            StringBuilder columnValues = new StringBuilder(" ( " + dataprovider.GetIdForNmPrimaryKeyDestinationTableForInsert(pNmTableProvider));

            using (ISession session = this.sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();
                foreach (Bind bind in pBindList)
                {
                    // Read-only binds are skipped entirely and get neither a parameter nor a
                    // column.
                    if (!bind.IsReadOnly)
                    {
                        try
                        {
                            IDataParameter parameter = cmd.CreateParameter();
                            // The parameter name carries the provider prefix, the same string
                            // written into VALUES and used to find the output parameter after
                            // execution.
                            parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn;
                            parameter.DbType = bind.DbType;

                            if (bind.DbType == DbType.String)
                                ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                            if (!bind.IsAutoIncrement)
                            {
                                parameter.Direction = ParameterDirection.Input;
                                // Null is checked before the type switch, so a null Boolean,
                                // DateTime or Int32 is sent as DBNull rather than a converted
                                // default.
                                if (bind.VlProperty == null)
                                {
                                    parameter.Value = DBNull.Value;
                                }
                                else
                                {
                                    switch (bind.DbType)
                                    {
                                        case DbType.Boolean:
                                            parameter.Value = Convert.ToBoolean(bind.VlProperty);
                                            break;
                                        case DbType.DateTime:
                                            parameter.Value = Convert.ToDateTime(bind.VlProperty);
                                            break;
                                        case DbType.Int32:
                                            // Int32 values go through NumericUtil.GetValidInteger
                                            // instead of Convert.ToInt32.
                                            parameter.Value = NumericUtil.GetValidInteger(bind.VlProperty);
                                            break;
                                        default:
                                            parameter.Value = bind.VlProperty;
                                            break;
                                    }
                                }

                                // Column and parameter name are appended in pairs so the column
                                // list and VALUES list line up position by position.
                                columnNames.Append(bind.NmColumn + ",");
                                columnValues.Append(this.dataprovider.DePrefixParameter + bind.NmColumn + ",");

                            }
                            else
                            {
                                // The auto-increment bind adds no column. Its parameter is an
                                // output slot whose value is read as the new key after execution
                                // on non-MySQL connections.
                                parameter.Direction = ParameterDirection.Output;
                            }

                            cmd.Parameters.Add(parameter);

                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Erro CreateInsertCommand. bind.IdBind: " + bind.IdBind + "bind.IdBind: " + bind.IsAutoIncrement +
                                                ". Mensagem: " + ex.Message + " - " + ex.StackTrace);
                        }
                    }
                }

                // Each list still ends in a comma before these closing brackets; the Remove calls
                // below drop that comma.
                columnNames.Append(" ) ");
                columnValues.Append(" ) ");


                StringBuilder sqlCommand = new StringBuilder();

                sqlCommand.AppendLine(" INSERT INTO " + pNmTableProvider);
                // LastIndexOf finds the comma after the final bound column, because only " ) " was
                // appended after it.
                sqlCommand.AppendLine(columnNames.ToString().Remove(columnNames.ToString().LastIndexOf(","), 1));
                sqlCommand.AppendLine(" VALUES ");
                sqlCommand.AppendLine(columnValues.ToString().Remove(columnValues.ToString().LastIndexOf(","), 1));
                sqlCommand.AppendLine(returnInsertCommand);

                cmd.CommandText = sqlCommand.ToString();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = GetCommandTimeOut();

                cmd.ExecuteNonQuery();

                // MySQL has no output parameter for the new key: MySql.Data keeps it on the command.
                retorno.IdObject = cmd is MySqlCommand ? ((MySqlCommand)cmd).LastInsertedId : Convert.ToInt64(((IDataParameter)cmd.Parameters[this.dataprovider.DePrefixParameter + "ID_" + (pNmTableProvider.IndexOf('"') == -1 ? pNmTable : pNmTableProvider.Replace("\"", ""))]).Value);

                // Convert.ToInt64 throws if the output parameter came back as DBNull, so reaching
                // here means a key was read.
                return retorno;
            }
        }

        /// <summary>
        /// Builds UPDATE table SET col = param, ... WHERE key ..., with the auto-increment bind
        /// supplying the key. In single mode the key is one parameter and is echoed in IdObject. In
        /// batch mode the key value is an id list expanded into IN, and only binds carrying a real
        /// value are set. Batch mode with key "(4,9)", STATUS "A" and NOTE "-1" sets STATUS on rows
        /// 4 and 9 and leaves NOTE untouched.
        /// </summary>
        public ReturnDTO CreateUpdateCommand(BindList pBindList, String pNmTable, bool pIsBatch)
        {
            ReturnDTO retorno = new ReturnDTO();
            string originalNmTable = pNmTable;
            StringBuilder columnNameValue = new StringBuilder();
            StringBuilder complementCommand = new StringBuilder();

            // Fails before opening a session when no auto-increment bind is present, so no UPDATE
            // is issued without the key condition built below.
            if (!pBindList.ContainsAutoIncrement())
            {
                throw new Exception("BindList not contains AutoIncrement, or is read only! NmTable:" + pNmTable);
            }

            using (ISession session = this.sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                foreach (Bind bind in pBindList)
                {
                    if (!bind.IsReadOnly)
                    {
                        // Single mode keeps every writable bind, so empty values are written as
                        // DBNull. Batch mode keeps the key plus only binds whose value is
                        // non-null, non-empty and not "-1", the marker this code treats as unset.
                        if (!pIsBatch || bind.IsAutoIncrement || (pIsBatch && (bind.VlProperty != null && !string.IsNullOrEmpty(bind.VlProperty.ToString()) && bind.VlProperty.ToString() != "-1")))
                        {
                            IDataParameter parameter = cmd.CreateParameter();
                            parameter.ParameterName = "P_" + bind.NmColumn;
                            parameter.DbType = bind.DbType;

                            if (bind.DbType == DbType.String)
                                ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                            parameter.Direction = ParameterDirection.Input;

                            // Null, DBNull and empty values become DBNull before any type
                            // conversion is tried.
                            if (bind.VlProperty == null
                                || bind.VlProperty == DBNull.Value
                                || bind.VlProperty == string.Empty)
                            {
                                parameter.Value = DBNull.Value;
                            }
                            else
                            {
                                switch (bind.DbType)
                                {
                                    case DbType.Boolean:
                                        parameter.Value = Convert.ToBoolean(bind.VlProperty);
                                        break;
                                    case DbType.DateTime:
                                    case DbType.Date:
                                        // Dates go through DateTimeUtil.GetValidDateTimeToDB and
                                        // Int32 through NumericUtil.GetValidInteger; other types
                                        // pass through unchanged.
                                        parameter.Value = DateTimeUtil.GetValidDateTimeToDB(bind.VlProperty);
                                        break;
                                    case DbType.Int32:
                                        parameter.Value = NumericUtil.GetValidInteger(bind.VlProperty);
                                        break;
                                    default:
                                        parameter.Value = bind.VlProperty;
                                        break;
                                }
                            }

                            // Non-key binds become SET items, each with its own prefixed
                            // parameter.
                            if (!bind.IsAutoIncrement)
                            {
                                columnNameValue.Append(bind.NmColumn + " = " + this.dataprovider.DePrefixParameter + bind.NmColumn + ",");
                                cmd.Parameters.Add(parameter);
                            }
                            else
                            {

                                // The key bind writes the WHERE clause. Its own parameter is added
                                // only in single mode, because batch mode uses the per-item IN
                                // parameters instead.
                                complementCommand.AppendLine(" WHERE ");
                                if (pIsBatch)
                                {
                                    complementCommand.AppendLine(bind.NmColumn + " IN " + CreateInListParameters(cmd, bind.NmColumn, bind.VlProperty, bind.DbType));
                                }
                                else
                                {
                                    complementCommand.AppendLine(bind.NmColumn + " = " + this.dataprovider.DePrefixParameter + bind.NmColumn);
                                    // Convert.ToInt64 throws if the single-mode key is not
                                    // numeric, before any SQL runs.
                                    retorno.IdObject = Convert.ToInt64(bind.VlProperty);
                                    cmd.Parameters.Add(parameter);
                                }

                            }
                        }
                    }
                }

                StringBuilder sqlCommand = new StringBuilder();

                sqlCommand.AppendLine(" UPDATE " + originalNmTable + " SET ");
                // If no non-key bind reached SET, the builder is empty, LastIndexOf returns -1 and
                // Remove throws ArgumentOutOfRangeException. At least one column must be set.
                sqlCommand.AppendLine(columnNameValue.ToString().Remove(columnNameValue.ToString().LastIndexOf(","), 1));
                sqlCommand.AppendLine(complementCommand.ToString());

                cmd.CommandText = sqlCommand.ToString();

                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = GetCommandTimeOut();

                cmd.ExecuteNonQuery();

                return retorno;
            }
        }

        /// <summary>
        /// Turns a list literal into one parameter per item and returns the placeholder list to put
        /// after IN. Outer brackets are dropped, and items are split on commas, trimmed and
        /// unquoted. Each is named prefix + column + "_IN" + index and typed Decimal when pDbType
        /// is not a string type and the item parses; otherwise it is a String. "(1, 2,'x')" with
        /// VarNumeric gives COL_IN0 = 1, COL_IN1 = 2 and COL_IN2 = "x".
        /// </summary>
        private string CreateInListParameters(IDbCommand pCmd, string pNmColumn, object pVlProperty, DbType pDbType)
        {
            // A null pVlProperty throws here. An empty string still yields one item, and so one
            // empty String parameter.
            string values = pVlProperty.ToString().Trim();
            if (values.StartsWith("(") && values.EndsWith(")"))
                values = values.Substring(1, values.Length - 2);

            StringBuilder names = new StringBuilder();
            string[] items = values.Split(new char[] { ',' });
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Quotes are removed only when they wrap the whole trimmed item, which undoes the
                // quoting SetQuotes adds.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2);

                IDataParameter parameter = pCmd.CreateParameter();
                // The index suffix keeps names unique within one list, and the column name keeps
                // lists on different columns apart.
                parameter.ParameterName = this.dataprovider.DePrefixParameter + pNmColumn + "_IN" + i;
                parameter.Direction = ParameterDirection.Input;

                decimal number;
                // Parsing uses the invariant culture, so "1.5" becomes 1.5 whatever the server
                // culture. A comma never reaches here inside an item because the split already
                // consumed it.
                if (pDbType != DbType.String && pDbType != DbType.AnsiString &&
                    decimal.TryParse(item, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    parameter.DbType = DbType.Decimal;
                    parameter.Value = number;
                }
                else
                {
                    parameter.DbType = DbType.String;
                    parameter.Value = item;
                }
                pCmd.Parameters.Add(parameter);

                if (names.Length > 0)
                    names.Append(",");
                names.Append(parameter.ParameterName);
            }

            // Placeholders are joined in item order, matching the order the parameters were added
            // to the command.
            return "(" + names.ToString() + ")";
        }

        /// <summary>
        /// Wraps every comma-separated item in single quotes and brackets the list, so "(a,'b')"
        /// becomes "('a','b')". "-1" is returned unchanged and an empty string stays empty. Only
        /// the first "(" and first ")" are removed, and items are not trimmed, so "a, b" becomes
        /// "('a',' b')".
        /// </summary>
        private string SetQuotes(string pVlProperty)
        {
            if (pVlProperty == "-1")
                return "-1";

            StringBuilder str = new StringBuilder();

            if (pVlProperty.Length > 0)
            {
                if (pVlProperty.Contains("("))
                    pVlProperty = pVlProperty.Remove(pVlProperty.IndexOf("("), 1);
                if (pVlProperty.Contains(")"))
                    pVlProperty = pVlProperty.Remove(pVlProperty.IndexOf(")"), 1);

                var arrValues = pVlProperty.Split(new char[] { ',' });

                string value = "";
                foreach (var item in arrValues)
                {
                    value = item;
                    if (!item.StartsWith("'"))
                        value = "'" + item;
                    if (!item.EndsWith("'"))
                        value = value + "'";

                    if (str.Length > 0)
                        str.Append(",");
                    str.Append(value);
                }

                str.Insert(0, "(");
                str.Append(")");
            }

            return str.ToString();
        }

        /// <summary>
        /// Runs a filtered query and returns the provider-filled DataSet. pNmObject is either a
        /// table or view name, wrapped as SELECT * FROM, or a full SELECT used as-is. Each bind
        /// with a usable value adds one condition. Names starting with SPR or spr go to
        /// CreateSelectCommandForProcedure instead, outside the try that wraps errors here.
        /// </summary>
        public DataSet CreateSelectCommand(BindList pBindList, string pNmObject, string pDeOrderBy)
        {            
            if (pNmObject.StartsWith("SPR") || pNmObject.StartsWith("spr"))
                return CreateSelectCommandForProcedure(pBindList,pNmObject);
            try
            { 
            string sqlDobleTraco = " ";
            string columnValueComplementCommandWhere = " ";

            // Both text checks are case-sensitive and look anywhere in pNmObject, so only
            // uppercase WHERE and SELECT are detected.
            if (pNmObject.Contains("WHERE"))
            {
                columnValueComplementCommandWhere = " AND ";
            }
            else
            {
                columnValueComplementCommandWhere = " WHERE ";
            }

            if (pNmObject.Contains("SELECT"))
            {
                sqlDobleTraco = pNmObject;
            }
            else
            {
                sqlDobleTraco = " SELECT * FROM " + pNmObject;
            }

            StringBuilder columnNameValueComplementCommandWhere = new StringBuilder();

            using (ISession session = this.sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                IDataParameter parameter = null;

                foreach (Bind bind in pBindList)
                {
                        // A bind adds no condition when its value is null, empty, "-1" or "-1;-1",
                        // and Boolean binds never add one, so these values mean no filter.
                        if (bind.VlProperty != null && bind.VlProperty.ToString() != "" &&
                            bind.VlProperty.ToString() != "-1" && bind.VlProperty.ToString() != "-1;-1" && bind.DbType != DbType.Boolean)
                        {
                            // CalendarGroup binds hold two columns and two dates split on ';'.
                            // NmColumn "A;B" with value "x;y" becomes A >= prefix+A and B <=
                            // prefix+B, with both values converted to DateTime.
                            if (bind.DeControlType != null && bind.DeControlType.Contains("CalendarGroup"))
                            {
                                columnNameValueComplementCommandWhere.AppendLine(columnValueComplementCommandWhere);
                                columnNameValueComplementCommandWhere.AppendLine(bind.NmColumn.Split(new char[] { ';' })[0] + " >= " + this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[0] +
                                    " and " + bind.NmColumn.Split(new char[] { ';' })[1] + " <= " + this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[1]);
                                parameter = cmd.CreateParameter();
                                parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[0];
                                parameter.DbType = DbType.DateTime;
                                parameter.Direction = ParameterDirection.Input;
                                parameter.Value = Convert.ToDateTime(bind.VlProperty.ToString().Split(new char[] { ';' })[0]);
                                cmd.Parameters.Add(parameter);

                                parameter = cmd.CreateParameter();
                                parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[1];
                                parameter.DbType = DbType.DateTime;
                                parameter.Direction = ParameterDirection.Input;
                                parameter.Value = Convert.ToDateTime(bind.VlProperty.ToString().Split(new char[] { ';' })[1]);
                                cmd.Parameters.Add(parameter);
                            }
                            else
                            {
                                parameter = cmd.CreateParameter();
                                parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn;

                                if (bind.DbType == DbType.String)
                                    ((IDbDataParameter)parameter).Size = bind.NuColumnSize;
                                parameter.Direction = ParameterDirection.Input;
                                columnNameValueComplementCommandWhere.AppendLine(columnValueComplementCommandWhere);

                                // Text controls bound as VarNumeric treat their value as an id
                                // list and filter with IN.
                                if (bind.NmControlProperty == "Text" && bind.DbType == DbType.VarNumeric)
                                {

                                    if (bind.DbType == DbType.String)
                                    {
                                        bind.VlProperty = SetQuotes(bind.VlProperty.ToString());
                                    }
                                    columnNameValueComplementCommandWhere.AppendLine(bind.NmColumn + " IN " + CreateInListParameters(cmd, bind.NmColumn, bind.VlProperty, bind.DbType));

                                }
                                else if (bind.NmControlProperty == "SelectedValues" || bind.DbType == DbType.VarNumeric)
                                {
                                    // SelectedValues controls and other VarNumeric binds also
                                    // become IN lists. String lists are first quoted by SetQuotes,
                                    // and that result is written back into the caller's bind.
                                    if (bind.DbType == DbType.String)
                                    {
                                        bind.VlProperty = SetQuotes(bind.VlProperty.ToString());
                                    }
                                    columnNameValueComplementCommandWhere.AppendLine(bind.NmColumn + " IN " + CreateInListParameters(cmd, bind.NmColumn, bind.VlProperty, bind.DbType));
                                }
                                else
                                {
                                    // The remaining binds filter on a single value converted by
                                    // type. AnsiString becomes an upper-cased prefix pattern, so
                                    // "ab" gives "AB%". Any type without its own case, String
                                    // included, becomes a contains pattern, so "ab" gives "%ab%".
                                    switch (bind.DbType)
                                    {
                                        case DbType.Int32:
                                            parameter.Value = Convert.ToInt32(bind.VlProperty);
                                            break;
                                        case DbType.Boolean:
                                            parameter.Value = Convert.ToBoolean(bind.VlProperty);
                                            break;
                                        case DbType.DateTime:
                                        case DbType.Date:
                                            parameter.Value = Convert.ToDateTime(bind.VlProperty);
                                            break;
                                        case DbType.Int64:
                                            parameter.Value = Convert.ToInt64(bind.VlProperty);
                                            break;
                                        case DbType.Decimal:
                                            parameter.Value = Convert.ToDecimal(bind.VlProperty);
                                            break;
                                        case DbType.AnsiString:
                                            parameter.Value = bind.VlProperty.ToString().ToUpper() + "%";
                                            break;

                                        default:
                                            parameter.Value = "%" + bind.VlProperty + "%";
                                            break;
                                    }

                                    // Both string types use LIKE so their patterns apply; every
                                    // other type is compared with equality.
                                    if (bind.DbType == DbType.String || bind.DbType == DbType.AnsiString)
                                        columnNameValueComplementCommandWhere.AppendLine(bind.NmColumn + " LIke " + this.dataprovider.DePrefixParameter + bind.NmColumn);
                                    else
                                      columnNameValueComplementCommandWhere.AppendLine(bind.NmColumn + " = " + this.dataprovider.DePrefixParameter + bind.NmColumn);

                                    parameter.DbType = bind.DbType;
                                    cmd.Parameters.Add(parameter);
                                }

                            }

                            // After the first condition the connector becomes and, whether the
                            // first one was WHERE or AND.
                            columnValueComplementCommandWhere = " and ";
                        }
                }

                StringBuilder sqlCommand = new StringBuilder();

                sqlCommand.AppendLine(sqlDobleTraco);
                sqlCommand.AppendLine(columnNameValueComplementCommandWhere.ToString());

                // pDeOrderBy is appended as given after ORDER BY.
                if (!string.IsNullOrEmpty(pDeOrderBy))
                {
                    cmd.CommandText = sqlCommand.ToString() + " ORDER BY " + pDeOrderBy;
                }
                else
                {
                    cmd.CommandText = sqlCommand.ToString();
                }

                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = GetCommandTimeOut();

                DataSet retorno = new DataSet();
                // The provider fills the DataSet from the command, and the connection is closed
                // before the session is disposed.
                this.dataprovider.Fill(retorno, cmd);
                cmd.Connection.Close();

                return retorno;
            }
            }
			 catch (Exception ex)
            {
                // The object name, message and full exception text go into the new message; the
                // original exception is not kept as the inner one.
                throw new Exception(string.Format("Erro: CreateSelectCommand. Objeto: {0}. Mensagem: {1}. Erro Completo: {2}", pNmObject , ex.Message , ex.ToString()));
            }
        }


        /// <summary>
        /// Calls a stored procedure and returns its rows. Every bind becomes an input parameter,
        /// with no skipping of empty values. The provider then adds its output cursor parameter and
        /// fills the DataSet. Unlike CreateSelectCommand, CalendarGroup values are passed as two
        /// strings rather than dates.
        /// </summary>
        public DataSet CreateSelectCommandForProcedure(BindList pBindList, string pNmProcedure)
        {
            string originalNmProcedure = pNmProcedure;

            using (ISession session = this.sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                IDataParameter parameter = null;

                // The shared provider's CommandType is StoredProcedure only while inputs are
                // added, and is set back to Text before AddParameterOutCursor. The other procedure
                // methods use the same toggle.
                this.dataprovider.CommandType = CommandType.StoredProcedure;

                foreach (Bind bind in pBindList)
                {
                    if (bind.DeControlType != null && bind.DeControlType.Contains("CalendarGroup"))
                    {
                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[0];
                        parameter.DbType = DbType.String;
                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[0];
                        cmd.Parameters.Add(parameter);

                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn.Split(new char[] { ';' })[1];
                        parameter.DbType = DbType.String;
                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[1];
                        cmd.Parameters.Add(parameter);
                    }
                    else
                    {
                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn;

                        // A string SelectedValues list is passed whole as one quoted string such
                        // as "('a','b')", not expanded into separate parameters.
                        if (bind.NmControlProperty == "SelectedValues" && bind.DbType == DbType.String)
                        {
                            bind.VlProperty = SetQuotes(bind.VlProperty.ToString());
                        }

                        // VarNumeric is changed to String on the bind itself, so the caller's bind
                        // keeps the new type after the call.
                        if (bind.DbType == DbType.VarNumeric)
                            bind.DbType = DbType.String;

                        parameter.DbType = bind.DbType;

                        if (bind.DbType == DbType.String)
                            ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                        parameter.Direction = ParameterDirection.Input;
                        // Null becomes DBNull; empty strings and "-1" are passed unchanged.
                        parameter.Value = bind.VlProperty == null ? DBNull.Value : bind.VlProperty;
                        cmd.Parameters.Add(parameter);
                    }
                }

                this.dataprovider.CommandType = CommandType.Text;
                // The cursor parameter is added after all inputs, so it is last in the parameter
                // collection.
                this.dataprovider.AddParameterOutCursor(cmd);

                cmd.CommandText = originalNmProcedure;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = GetCommandTimeOut();

                DataSet retorno = new DataSet();
                this.dataprovider.Fill(retorno, cmd);

                return retorno;
            }

        }

        /// <summary>
        /// Runs a stored procedure with the writable binds as inputs. When pReturnDataTable is
        /// true, a cursor parameter is added and the rows are loaded into a DataTable named
        /// dtReturn on the returned ReturnDTO. Otherwise the call is a non-query and the ReturnDTO
        /// comes back empty.
        /// </summary>
        public ReturnDTO ExecuteCommandByProcedure(BindList pBindList, String pNmProcedure,bool pReturnDataTable)
        {
            ReturnDTO retorno = new ReturnDTO();

            string originalNmProcedure = pNmProcedure;
            using (ISession session = sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                IDataParameter parameter = null;

                this.dataprovider.CommandType = CommandType.StoredProcedure;

                foreach (Bind bind in pBindList)
                {
                    if (!bind.IsReadOnly)
                    {
                        if (bind.DeControlType != null && bind.DeControlType.Contains("CalendarGroup"))
                        {
                            parameter = cmd.CreateParameter();
                            // CalendarGroup halves use a literal P_ prefix and are passed as
                            // strings.
                            parameter.ParameterName = "P_" + bind.NmColumn.Split(new char[] { ';' })[0];
                            parameter.DbType = DbType.String;
                            parameter.Direction = ParameterDirection.Input;
                            parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[0];
                            cmd.Parameters.Add(parameter);

                            parameter = cmd.CreateParameter();
                            parameter.ParameterName = "P_" + bind.NmColumn.Split(new char[] { ';' })[1];
                            parameter.DbType = DbType.String;
                            parameter.Direction = ParameterDirection.Input;
                            parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[1];
                            cmd.Parameters.Add(parameter);
                        }
                        else
                        {
                            parameter = cmd.CreateParameter();
                            parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn;

                            if (bind.NmControlProperty == "SelectedValues" && bind.DbType == DbType.String)
                            {
                                bind.VlProperty = SetQuotes(bind.VlProperty.ToString());
                            }

                            // As in CreateSelectCommandForProcedure, the VarNumeric-to-String
                            // change and the SetQuotes result stay on the caller's bind.
                            if (bind.DbType == DbType.VarNumeric)
                                bind.DbType = DbType.String;

                            parameter.DbType = bind.DbType;

                            if (bind.DbType == DbType.String)
                                ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                            parameter.Direction = ParameterDirection.Input;
                            parameter.Value = bind.VlProperty == null ? DBNull.Value : bind.VlProperty;
                            cmd.Parameters.Add(parameter);
                        }
                    }
                }
                this.dataprovider.CommandType = CommandType.Text;
                if (pReturnDataTable)
                {
                    // The cursor parameter is needed only when rows are read back, so non-query
                    // calls leave it out.
                    this.dataprovider.AddParameterOutCursor(cmd);
                }

                cmd.CommandText = originalNmProcedure;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = GetCommandTimeOut();

                if (pReturnDataTable)
                {
                    retorno.DataTable = new DataTable("dtReturn");
                    // DataTable.Load reads the reader to its end before the connection is closed
                    // below.
                    retorno.DataTable.Load(cmd.ExecuteReader());
                }
                else
                {
                    cmd.ExecuteNonQuery();
                }

                cmd.Connection.Close();

                return retorno;
            }
        }

        /// <summary>
        /// Non-query shortcut that discards the empty ReturnDTO.
        /// </summary>
        public void ExecuteCommandByProcedure(BindList pBindList, String pNmProcedure)
        {
            ExecuteCommandByProcedure(pBindList, pNmProcedure, false);
        }

        /// <summary>
        /// Runs a stored procedure as a non-query with every bind as an input, read-only ones
        /// included. Unlike ExecuteCommandByProcedure, it keeps VarNumeric types, applies no
        /// SetQuotes and never adds a cursor parameter.
        /// </summary>
        public void ExecuteNonQueryCommandByProcedureOld(BindList pBindList, String pNmProcedure)
        {
            string originalNmProcedure = pNmProcedure;
            using (ISession session = sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                IDataParameter parameter = null;

                this.dataprovider.CommandType = CommandType.StoredProcedure;

                foreach (Bind bind in pBindList)
                {
                    if (bind.DeControlType != null && bind.DeControlType.Contains("CalendarGroup"))
                    {
                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = "P_" + bind.NmColumn.Split(new char[] { ';' })[0];
                        parameter.DbType = DbType.String;
                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[0];
                        cmd.Parameters.Add(parameter);

                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = "P_" + bind.NmColumn.Split(new char[] { ';' })[1];
                        parameter.DbType = DbType.String;
                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = bind.VlProperty.ToString().Split(new char[] { ';' })[1];
                        cmd.Parameters.Add(parameter);
                    }
                    else
                    {
                        parameter = cmd.CreateParameter();
                        parameter.ParameterName = this.dataprovider.DePrefixParameter + bind.NmColumn;
                        parameter.DbType = bind.DbType;

                        if (bind.DbType == DbType.String)
                            ((IDbDataParameter)parameter).Size = bind.NuColumnSize;

                        parameter.Direction = ParameterDirection.Input;
                        parameter.Value = bind.VlProperty == null ? DBNull.Value : bind.VlProperty;
                        cmd.Parameters.Add(parameter);
                    }
                }
                this.dataprovider.CommandType = CommandType.Text;

                cmd.CommandText = originalNmProcedure;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = GetCommandTimeOut();
                cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns the command timeout in seconds from appSettings, or 0 when
        /// sql_command_has_time_out is missing or false. sql_command_range_hour_control lists
        /// '|'-separated "start;end" ranges, each combined with today's date through
        /// DateTimeUtil.ChangeDate. The first range containing the current time selects
        /// sql_command_time_out_range_control; otherwise sql_command_time_out applies. With
        /// "08:00;12:00|14:00;18:00" at 15:30, the second range matches.
        /// </summary>
        private int GetCommandTimeOut()
        {
            int timeOut = 0;
            if (ConfigurationManager.AppSettings["sql_command_has_time_out"] != null && (ConfigurationManager.AppSettings["sql_command_has_time_out"]).ToBool())
            {
                // Once the flag is true, the range setting must exist and every range must contain
                // ';', or the Split or index throws.
                string[] rangeHourControl = ConfigurationManager.AppSettings["sql_command_range_hour_control"].Split(new char[] { '|' });
                DateTime horaInicio;
                DateTime horaFinal;
                bool isBetween = false;

                foreach (string item in rangeHourControl)
                {
                    horaInicio = DateTimeUtil.ChangeDate(item.Split(new char[] { ';' })[0].ToDateTime(), DateTime.Now.Date);
                    horaFinal = DateTimeUtil.ChangeDate(item.Split(new char[] { ';' })[1].ToDateTime(), DateTime.Now.Date);
                    if (DateTime.Now.IsBetweenDates(horaInicio, horaFinal))
                    {
                        isBetween = true;

                        // Stops at the first matching range, so overlapping ranges make no
                        // difference.
                        break;
                    }
                }

                if (isBetween)
                {
                    timeOut = ConfigurationManager.AppSettings["sql_command_time_out_range_control"].ToInt();
                }
                else
                {
                    timeOut = ConfigurationManager.AppSettings["sql_command_time_out"].ToInt();
                }
            }

            return timeOut;
        }

        /// <summary>
        /// Deletes every row of pNmObject whose pNmPrimaryKey is in the comma-separated
        /// pIdsToDelete, one parameter per id. "5,8" gives IN (prefix+PK_IN0, prefix+PK_IN1). No
        /// timeout is set here, and the returned ReturnDTO is empty.
        /// </summary>
        public ReturnDTO CreateDeleteCommand(string pIdsToDelete, string pNmObject, string pNmPrimaryKey)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                ReturnDTO retorno = new ReturnDTO();
                IDbCommand cmd = session.Connection.CreateCommand();

                StringBuilder columnValueComplementCommand = new StringBuilder(" DELETE FROM " + pNmObject);
                columnValueComplementCommand.AppendLine(" WHERE ");
                columnValueComplementCommand.AppendLine(pNmPrimaryKey + " IN  " + CreateInListParameters(cmd, pNmPrimaryKey, pIdsToDelete, DbType.VarNumeric));

                cmd.CommandType = CommandType.Text;

                cmd.CommandText = columnValueComplementCommand.ToString();

                cmd.ExecuteNonQuery();

                return retorno;
            }
        }

        /// <summary>
        /// This method and the two below hand the provider a new command from a fresh session's
        /// connection. The session is disposed as soon as the provider returns, so its result must
        /// not need that connection afterwards.
        /// </summary>
        public string GetObjectText(string pNmObject)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                return this.dataprovider.GetObjectText(pNmObject, session.Connection.CreateCommand());
            }
        }

        public DataTable GetObjectListByDePatternAndCodeObjectType(string pDePattern, string pCodeObjectType, string pDeContextToExclude)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                return this.dataprovider.GetObjectListByDePatternAndCodeObjectType(pDePattern, pCodeObjectType, pDeContextToExclude, session.Connection.CreateCommand());
            }
        }

        public bool GetHasObject(string pNmObject)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                return this.dataprovider.GetHasObject(pNmObject, session.Connection.CreateCommand());
            }
        }

        /// <summary>
        /// Runs raw SQL text as given, with no parameters and no configured timeout.
        /// </summary>
        public void ExecuteNonQuery(string pCommandText)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                IDbCommand cmd = session.Connection.CreateCommand();

                cmd.CommandType = CommandType.Text;

                cmd.CommandText = pCommandText;

                cmd.ExecuteNonQuery();
            }
        }
    }
}
