/*
 * Builds SQL Server SQL text for a data layer: identifier and parameter prefixes, date and
 * identity fragments, and scripts that read, compare and recreate database objects. Most methods
 * only return strings. GetObjectText, Fill, GetObjectListByDePatternAndCodeObjectType and
 * GetHasObject also run SQL through a caller-supplied IDbCommand, and overwrite its CommandText
 * and CommandType. The column, primary-key and foreign-key queries return columns with aliases
 * such as NM_COLUMN, NU_MAX_LENGTH and NM_FOREIGN_KEY. The GetCreate and GetAlter methods read
 * those same aliases from each DataRow, so a query and its readers must change together. Values
 * written into the SQL as literals pass through EscapeQuote, which doubles single quotes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CysaNor.DAL.Transaction;
using CysaNor.Util;
using System.Data.OracleClient;


namespace CysaNor.DAL.Provider
{
    /// <summary>
    /// Esta classe implementa as propriedades e métodos definidos pela interface IDataProvider.
    /// Esta classe deve encapsular métodos somente do componente System.Data.SqlClient.
    /// O termo MSSQL que está sendo utilizado é pelo fato do componente System.Data.SqlClient
    /// ser específico de banco de dados SQL-SERVER.
    /// </summary>    
    public class MSSQL2005DataProvider : IDataProvider
    {
        private CommandType commandType;

        /// <summary>
        /// 
        /// Método construtor.
        /// 
        /// </summary>        
        public MSSQL2005DataProvider()
        {
            // Commands default to plain text until a caller assigns the write-only CommandType
            // property.
            commandType = CommandType.Text;
        }


        /// <summary>
        /// 
        /// Propriedade que retorna O prefixo que define um parâmetro do procedimento armazenado para o sistema gerenciador de banco de dados.
        /// 
        /// </summary>
        public string DePrefixParameter
        {
            get
            {
                // GetReturnIdCommand joins this prefix with "ID_" and the table name to build the
                // output parameter name.
                return "@P_";
            }
        }

        /// <summary>
        /// Propriedade que retorna O prefixo que define o nome de uma tabela para o sistema gerenciador de banco de dados.
        /// 
        /// </summary>
        public string DePrefixTable
        {
            get
            {
                // Square brackets are SQL Server's identifier delimiters, so names with spaces or
                // reserved words still parse.
                return "[";
            }
        }

        /// <summary>
        /// Propriedade que retorna O sufixo que define o nome de uma tabela para o sistema gerenciador de banco de dados..
        /// 
        /// </summary>
        public string DeSufixTable
        {
            get
            {
                return "]";
            }
        }
        /// <summary>
        /// 
        /// Método que adiciona um parâmetro no comando de banco de dados que define se o parametro é do tipo saída para o sistema gerenciador de banco de dados.
        /// 
        /// </summary>
        /// <param name="pDbCommand">Comando ao banco de dados que representa a execução de um procedimento armazenado do sistema gerenciador de banco de dados.</param>        
        public void AddParameterOutCursor(IDbCommand pDbCommand)
        {
        }

        /// <summary>
        /// Retorna uma instrução que formata um valor de data e hora.
        /// </summary>
        /// <param name="pDateTime">Valor de Data que deseja-se formatar.</param>        
        /// <returns>Instrução que formata um valor de data e hora.</returns>
        public string GetDateTimeString(DateTime pDateTime)
        {
            // Style 121 parses the text as yyyy-mm-dd hh:mi:ss with optional milliseconds. The
            // format string writes whole seconds only, so any fraction of a second in pDateTime is
            // lost.
            return " convert(datetime,'" + pDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "',  121 ) ";
        }

        /// <summary>
        /// 
        /// Propriedade que define o tipo de comando que será executado sobre o banco de dados do sistema gerenciador de banco de dados.
        /// 
        /// </summary>                
        public CommandType CommandType
        {
            set
            {
                commandType = value;
            }
        }

        /// <summary>
        /// Método que retorna a chave, caso a tabela possua, para inserção de dados no sistema gerenciador de banco de dados.
        /// </summary>
        /// <param name="pNmPrimaryKeyDestinationTable">Nome da coluna de chave primária que será utilizada na inclusão.</param>
        /// <returns>Em SQL SERVER o retorno é sempre vazio.</returns>
        public string GetNmPrimaryKeyDestinationTableForInsert(string pNmPrimaryKeyDestinationTable, bool pAddIdTag)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string for any table name, the same as
        /// GetNmPrimaryKeyDestinationTableForInsert.
        /// </summary>
        public string GetIdForNmPrimaryKeyDestinationTableForInsert(string pNmDestinationTable)
        {
            return string.Empty; 
        }


        public string GetReturnIdCommand(string pNmTable)
        {
            if (pNmTable.StartsWith("VW"))
            {
                return " SET " + this.DePrefixParameter + "ID_" + pNmTable + " = @@IDENTITY";
            }
            else
            {
                return " SET " + this.DePrefixParameter + "ID_" + pNmTable + " = SCOPE_IDENTITY() ";
            }
        }


        /// <summary>
        /// Retorna o nome do campo formatado para realizar a conversão do campo formatado como string.
        /// </summary>
        /// <param name="pNmFieldToConvert">Nome do campo para converter em string.</param>
        /// <returns>Nome do campo formatado para realizar a conversão do campo formatado como string.</returns>
        public string GetFieldFormattedAsString(string pNmFieldToConvert)
        {
            // Style 108 formats the time part as hh:mi:ss, which is exactly 8 characters, so
            // VARCHAR(8) holds it with nothing cut off.
            return " CONVERT(VARCHAR(8), " + pNmFieldToConvert + ", 108) ";
        }


        #region Implementação dos métodos do SQLDev - Código copiado do SQL Dev
        public string GetObjectText(string pNmObject, IDbCommand pDbCommand)
        {
            StringBuilder varBufferQueryCreate = new StringBuilder();
            // sp_helptext is called as an ad hoc text batch that takes the object name as its
            // argument. This overrides any CommandType the caller set.
            pDbCommand.CommandType = CommandType.Text;
            // Any "]" inside the name is doubled so that the bracketed name stays one identifier.
            // For example, a]b becomes [a]]b].
            pDbCommand.CommandText = String.Format("sp_helptext [{0}]", pNmObject == null ? null : pNmObject.Replace("]", "]]"));
            // The reader is closed once its rows are read, so the connection is free for the next
            // command.
            IDataReader varDataReader = pDbCommand.ExecuteReader();
            while (varDataReader.Read())
            {
                // sp_helptext returns the definition split over many rows, each holding a piece of
                // the text. Appending them in order rebuilds the full definition.
                varBufferQueryCreate.Append(varDataReader.GetString(0));
            }
            varDataReader.Close();
            //// não remover isso
            return varBufferQueryCreate.ToString().Trim().Replace("[dbo].[" + pNmObject + "]", pNmObject).Replace("dbo." + pNmObject, pNmObject);
        }

        public void Fill(DataSet pDataSet, IDbCommand pDbCommand)
        {
            // Declared outside try so that the finally block can dispose it even when its
            // constructor or Fill throws.
            TransactionIsolationLevelMSSQL varTransactionIsolationLevelMSSQL = null;
            try
            {
                // Built on the command's own connection with ReadUncommitted before any rows are
                // read, so the read takes place under that level. The finally block disposes it
                // after the fill.
                varTransactionIsolationLevelMSSQL = new TransactionIsolationLevelMSSQL(pDbCommand.Connection, System.Data.IsolationLevel.ReadUncommitted);

                // The adapter needs a SqlCommand, so the IDbCommand passed in is expected to be
                // one.
                SqlDataAdapter varSqlDataAdapter = new SqlDataAdapter(pDbCommand as SqlCommand);
                varSqlDataAdapter.Fill(pDataSet);
            }
            finally
            {
                if (varTransactionIsolationLevelMSSQL != null)
                {
                    varTransactionIsolationLevelMSSQL.Dispose();
                }
            }
        }

        public DataTable GetObjectListByDePatternAndCodeObjectType(String pDePattern, String pCodeObjectType, String pDeContextToExclude, IDbCommand pDbCommand)
        {
            StringBuilder varBuffer = new StringBuilder();
            // RTRIM strips the padding from the two-character type code. For example, a
            // procedure's 'P ' becomes 'P', which matches the codes GetDropObjectString switches
            // on.
            varBuffer.AppendLine(" SELECT  name AS NM_OBJECT, create_date AS DT_CREATE, modify_date AS DT_MODIFY, 0 AS IS_SELECTED, RTRIM(TYPE) AS CODE_OBJECT_TYPE,  ");
            // Tables listed in TABLE_TO_SEND_DATA are flagged with MUST_SEND_DATA = 1, and their
            // DE_SQL_TO_SEND_DATA is returned with them.
            varBuffer.AppendLine(" CASE WHEN TTSD.NM_TABLE_TO_SEND IS NOT NULL THEN 1 ELSE 0 END AS MUST_SEND_DATA,  TTSD.DE_SQL_TO_SEND_DATA ");
            varBuffer.AppendLine(" FROM SYS.OBJECTS O ");
            varBuffer.AppendLine(" LEFT JOIN TABLE_TO_SEND_DATA TTSD ON O.NAME = TTSD.NM_TABLE_TO_SEND ");
            // The context value is a condition of the join, not of WHERE. An object is matched to
            // an exclusion only within that one context. Objects excluded in other contexts still
            // come back.
            varBuffer.AppendLine(" LEFT JOIN OBJECT_TO_EXCLUDE OTE ON O.NAME = OTE.NM_OBJECT_TO_EXCLUDE AND OTE.DE_CONTEXT_TO_EXCLUDE = '" + this.EscapeQuote(pDeContextToExclude) + "'");

            String varPossibleCodeObjectTypes = "";

            switch (pCodeObjectType)
            {
                // "0" selects every supported kind at once: procedures, user tables, scalar and
                // table-valued functions, views and triggers. Any other value is used as a single
                // type code. For example, "V" becomes ('V').
                case "0":
                    varPossibleCodeObjectTypes = "('P','U', 'FN', 'TF', 'V','TR')";
                    break;
                default:
                    varPossibleCodeObjectTypes = "('" + this.EscapeQuote(pCodeObjectType) + "')";
                    break;
            }

            varBuffer.AppendLine(" WHERE O.TYPE IN " + varPossibleCodeObjectTypes);
            // Together with the left join, this keeps only objects that have no exclusion row in
            // the given context.
            varBuffer.AppendLine(" AND OTE.NM_OBJECT_TO_EXCLUDE IS NULL ");

            // A null or empty pattern adds no name filter. Otherwise the pattern matches anywhere
            // in the name, so "CLI" matches CLIENT and VW_CLIENT alike.
            if (String.IsNullOrEmpty(pDePattern) == false)
            {
                varBuffer.AppendLine(" AND O.NAME LIKE '%" + this.EscapeQuote(pDePattern) + "%'");
            }

            DataSet varDataSetGetObjectListBy = new DataSet();

            pDbCommand.CommandText = varBuffer.ToString();
            pDbCommand.CommandType = CommandType.Text;
            // Fill runs the query with the isolation level it sets up. The method then returns the
            // single result table.
            this.Fill(varDataSetGetObjectListBy, pDbCommand);

            return varDataSetGetObjectListBy.Tables[0];
        }

        public Boolean GetHasObject(String pNmObject, IDbCommand pDbCommand)
        {
            StringBuilder varBuffer = new StringBuilder();

            varBuffer.AppendLine(" SELECT  COUNT(*) AS QT_OBJECTS ");
            varBuffer.AppendLine(" FROM SYS.OBJECTS ");
            // Matches by name alone, across all schemas and object types, so any object with that
            // name makes the result true.
            varBuffer.AppendLine(" WHERE NAME = '" + this.EscapeQuote(pNmObject) + "'");

            DataSet varDataSetQtObjects = new DataSet();

            pDbCommand.CommandText = varBuffer.ToString();
            pDbCommand.CommandType = CommandType.Text;
            this.Fill(varDataSetQtObjects, pDbCommand);

            // COUNT(*) always returns exactly one row, so Rows[0] exists even when no object
            // matches.
            return (varDataSetQtObjects.Tables[0].Rows[0]["QT_OBJECTS"].ToInt() > 0);
        }

        public String GetDropObjectString(String pNmObject, String pCodeObjectType, Boolean pIsToSaveFile)
        {
            String varStrDropObject = "DROP ";

            switch (pCodeObjectType)
            {
                // Only procedures, views, scalar and table-valued functions, and triggers are
                // handled. Any other code, including 'U' for tables, throws.
                case "P":
                    varStrDropObject = varStrDropObject + "PROCEDURE ";
                    break;
                case "V":
                    varStrDropObject = varStrDropObject + "VIEW ";
                    break;
                case "FN":
                case "TF":
                    varStrDropObject = varStrDropObject + "FUNCTION ";
                    break;
                case "TR":
                    varStrDropObject = varStrDropObject + "TRIGGER ";
                    break;
                default:
                    throw new Exception(" GetDropObjectString  " + pNmObject + " - " + pCodeObjectType);
            }

            varStrDropObject = varStrDropObject + pNmObject + "\n";

            // GO is the batch separator that script tools understand, not T-SQL. It is added only
            // for saved files. For example, ("SP_X","P",true) gives "DROP PROCEDURE SP_X\nGO\n".
            if (pIsToSaveFile)
            {
                varStrDropObject = varStrDropObject + "GO\n";
            }

            return varStrDropObject;
        }

        /// <summary>
        /// Returns query text only, without running it. It gives one row per column, and the
        /// aliases here are the fields GetCreateTableString, GetCreateColumnString and
        /// GetAlterColumnString read.
        /// </summary>
        public String GetSelectColumnsString(string pNmObject)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.AppendLine(" SELECT ");
            varBuffer.AppendLine(" C.TABLE_NAME AS NM_TABLE, ");
            varBuffer.AppendLine(" C.ORDINAL_POSITION AS NU_ORDER, ");
            varBuffer.AppendLine(" C.COLUMN_NAME AS NM_COLUMN, ");
            varBuffer.AppendLine(" C.DATA_TYPE AS NM_COLUMN_TYPE, ");
            varBuffer.AppendLine(" CASE  ");
            varBuffer.AppendLine(" WHEN C.IS_NULLABLE = 'YES' THEN 1  ");
            varBuffer.AppendLine(" ELSE 0  ");
            varBuffer.AppendLine(" END AS IS_NULLABLE,  ");
            // CHARACTER_MAXIMUM_LENGTH is NULL for types without a length and -1 for (max) types.
            // Turning NULL into 0 gives the column builders one number to test.
            varBuffer.AppendLine(" ISNULL(C.CHARACTER_MAXIMUM_LENGTH, 0) AS NU_MAX_LENGTH, ");
            varBuffer.AppendLine(" CASE  ");
            varBuffer.AppendLine(" WHEN IC.OBJECT_ID IS NOT NULL THEN 1  ");
            varBuffer.AppendLine(" ELSE 0  ");
            varBuffer.AppendLine(" END AS IS_IDENTITY ");
            varBuffer.AppendLine(" FROM information_schema.columns C  ");
            // Identity columns are matched by table name and column name, so IS_IDENTITY is 1 only
            // for the column that holds the identity property.
            varBuffer.AppendLine(" LEFT JOIN sys.identity_columns IC ON ( C.TABLE_NAME = OBJECT_NAME(IC.OBJECT_ID) ");
            varBuffer.AppendLine(" AND C.COLUMN_NAME = IC.NAME ) ");
            varBuffer.AppendLine(" WHERE TABLE_NAME = '" + this.EscapeQuote(pNmObject) + "'");
            return varBuffer.ToString();
        }

        public String GetCreateTableString(String pNmObject, DataTable pDataTable, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.AppendLine(" CREATE TABLE dbo.[" + pNmObject + "]");
            varBuffer.AppendLine("(");

            foreach (DataRow varDataRow in pDataTable.Rows)
            {
                // Each row becomes one column definition. For example, NAME, varchar, 50,
                // IS_NULLABLE 0 produces "[NAME] varchar (50) NOT NULL,".
                varBuffer.Append("[" + varDataRow["NM_COLUMN"].ToString() + "] " + varDataRow["NM_COLUMN_TYPE"].ToString());
                // A length of 0 means no length suffix; -1 marks a (max) column.
                if (varDataRow["NU_MAX_LENGTH"].ToInt() > 0)
                {
                    varBuffer.Append(" (" + varDataRow["NU_MAX_LENGTH"].ToString() + ")");
                }
                else if (varDataRow["NU_MAX_LENGTH"].ToInt() == -1 && !varDataRow["NM_COLUMN_TYPE"].ToString().Equals("xml", StringComparison.OrdinalIgnoreCase))
                {
                    varBuffer.Append(" (max)");
                }
                if (varDataRow["IS_NULLABLE"].ToInt() == 0)
                {
                    varBuffer.Append(" NOT NULL");
                }
                if (varDataRow["IS_IDENTITY"].ToBool())
                {
                    // IDENTITY without arguments uses the server's default seed and increment of
                    // 1.
                    varBuffer.Append(" IDENTITY");
                }
                varBuffer.AppendLine(",");
            }

            varBuffer.AppendLine(")");
            return varBuffer.ToString();
        }

        /// <summary>
        /// Returns one row per key column, so a composite key produces several rows that share
        /// NM_PRIMARY_KEY.
        /// </summary>
        public String GetSelectPrimaryKeyString(String pNmObject)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.AppendLine(" SELECT ");
            varBuffer.AppendLine(" TC.TABLE_NAME AS NM_TABLE_PRIMARY_KEY, ");
            varBuffer.AppendLine(" TC.CONSTRAINT_NAME AS NM_PRIMARY_KEY, ");
            varBuffer.AppendLine(" KCU.COLUMN_NAME AS NM_COLUMN_PRIMARY_KEY ");
            varBuffer.AppendLine(" FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS TC ");
            varBuffer.AppendLine(" JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE KCU ON TC.CONSTRAINT_NAME = KCU.CONSTRAINT_NAME ");
            varBuffer.AppendLine(" WHERE  ");
            varBuffer.AppendLine(" TC.CONSTRAINT_TYPE = 'PRIMARY KEY'  ");
            varBuffer.AppendLine(" AND  ");
            varBuffer.AppendLine(" TC.TABLE_NAME = '" + this.EscapeQuote(pNmObject) + "'");
            return varBuffer.ToString();
        }

        public String GetSelectForeignKeyString(String pNmObject)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.AppendLine(" SELECT ");
            varBuffer.AppendLine(" REF_CONST.CONSTRAINT_NAME AS NM_FOREIGN_KEY,");
            varBuffer.AppendLine(" FK.TABLE_NAME AS NM_TABLE_FOREIGN_KEY, ");
            varBuffer.AppendLine(" FK_COLS.COLUMN_NAME AS NM_COLUMN_FOREIGN_KEY, ");
            varBuffer.AppendLine(" PK.TABLE_NAME AS NM_TABLE_PRIMARY_KEY, ");
            varBuffer.AppendLine(" PK_COLS.COLUMN_NAME AS NM_COLUMN_PRIMARY_KEY ");
            varBuffer.AppendLine(" FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS REF_CONST ");
            varBuffer.AppendLine(" INNER JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS FK ");
            varBuffer.AppendLine(" ON REF_CONST.CONSTRAINT_CATALOG = FK.CONSTRAINT_CATALOG ");
            varBuffer.AppendLine(" AND REF_CONST.CONSTRAINT_SCHEMA = FK.CONSTRAINT_SCHEMA");
            varBuffer.AppendLine(" AND REF_CONST.CONSTRAINT_NAME = FK.CONSTRAINT_NAME ");
            varBuffer.AppendLine(" AND FK.CONSTRAINT_TYPE = 'FOREIGN KEY' ");
            varBuffer.AppendLine(" INNER JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS PK ON REF_CONST.UNIQUE_CONSTRAINT_CATALOG = PK.CONSTRAINT_CATALOG ");
            varBuffer.AppendLine(" AND REF_CONST.UNIQUE_CONSTRAINT_SCHEMA = PK.CONSTRAINT_SCHEMA ");
            varBuffer.AppendLine(" AND REF_CONST.UNIQUE_CONSTRAINT_NAME = PK.CONSTRAINT_NAME ");
            varBuffer.AppendLine(" AND PK.CONSTRAINT_TYPE = 'PRIMARY KEY' ");
            varBuffer.AppendLine(" INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE FK_COLS ON REF_CONST.CONSTRAINT_NAME = FK_COLS.CONSTRAINT_NAME ");
            // FK columns are paired with the referenced key columns by ORDINAL_POSITION. A
            // two-column key therefore yields two rows, each with its matching pair of columns.
            varBuffer.AppendLine(" INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE PK_COLS ON PK.CONSTRAINT_NAME = PK_COLS.CONSTRAINT_NAME AND FK_COLS.ORDINAL_POSITION = PK_COLS.ORDINAL_POSITION ");
            varBuffer.AppendLine(" WHERE ");
            varBuffer.AppendLine(" FK.TABLE_NAME = '" + this.EscapeQuote(pNmObject) + "'");
            return varBuffer.ToString();
        }


        public String GetCreateColumnString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            // Builds one ALTER TABLE ... ADD statement from a row of the column query. It uses the
            // same length and nullability rules as GetCreateTableString, but does not read
            // IS_IDENTITY.
            varBuffer.Append(" ALTER TABLE dbo.[" + pNmObject + "] ADD ");
            varBuffer.Append("[" + pDataRow["NM_COLUMN"].ToString() + "] " + pDataRow["NM_COLUMN_TYPE"].ToString() + " ");

            if (pDataRow["NU_MAX_LENGTH"].ToInt() > 0)
            {
                varBuffer.Append("(" + pDataRow["NU_MAX_LENGTH"].ToString() + ")  ");
            }
            else if (pDataRow["NU_MAX_LENGTH"].ToInt() == -1 && !pDataRow["NM_COLUMN_TYPE"].ToString().Equals("xml", StringComparison.OrdinalIgnoreCase))
            {
                varBuffer.Append("(max)  ");
            }

            if (pDataRow["IS_NULLABLE"].ToInt() == 0)
            {
                varBuffer.Append(" NOT NULL ");
            }

            varBuffer.AppendLine(";");
            return varBuffer.ToString();
        }

        public String GetAlterColumnString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            // Same output as GetCreateColumnString, except that it changes the type, length and
            // nullability of an existing column in place.
            varBuffer.Append(" ALTER TABLE dbo.[" + pNmObject + "] ALTER COLUMN ");
            varBuffer.Append("[" + pDataRow["NM_COLUMN"].ToString() + "] " + pDataRow["NM_COLUMN_TYPE"].ToString() + " ");

            if (pDataRow["NU_MAX_LENGTH"].ToInt() > 0)
            {
                varBuffer.Append("(" + pDataRow["NU_MAX_LENGTH"].ToString() + ")  ");
            }
            else if (pDataRow["NU_MAX_LENGTH"].ToInt() == -1 && !pDataRow["NM_COLUMN_TYPE"].ToString().Equals("xml", StringComparison.OrdinalIgnoreCase))
            {
                varBuffer.Append("(max)  ");
            }

            if (pDataRow["IS_NULLABLE"].ToInt() == 0)
            {
                varBuffer.Append(" NOT NULL ");
            }

            varBuffer.AppendLine(";");
            return varBuffer.ToString();
        }

        public String GetCreateForeignKeyString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.Append("ALTER TABLE dbo.[" + pNmObject + "] ADD CONSTRAINT " + pDataRow["NM_FOREIGN_KEY"].ToString() + " ");
            varBuffer.Append("FOREIGN KEY ([" + pDataRow["NM_COLUMN_FOREIGN_KEY"].ToString() + "]) ");
            // With no column list after REFERENCES, SQL Server targets the referenced table's
            // primary key. Each call covers only the single column in this row.
            varBuffer.AppendLine("REFERENCES [" + pDataRow["NM_TABLE_PRIMARY_KEY"].ToString() + "];");
            return varBuffer.ToString();
        }

        public String GetAlterForeignKeyString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            // A constraint cannot be altered in place. It is dropped and then rebuilt from the
            // same row, in that order, because the name would clash if added first.
            varBuffer.AppendLine("ALTER TABLE dbo.[" + pNmObject + "] DROP CONSTRAINT " + pDataRow["NM_FOREIGN_KEY"].ToString() + "; ");
            varBuffer.AppendLine(this.GetCreateForeignKeyString(pNmObject, pDataRow, pIsToSaveFile));
            return varBuffer.ToString();
        }

        public String GetCreatePrimaryKeyString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            varBuffer.Append("ALTER TABLE dbo.[" + pNmObject + "] ADD CONSTRAINT " + pDataRow["NM_PRIMARY_KEY"].ToString() + " ");
            varBuffer.Append("PRIMARY KEY ([" + pDataRow["NM_COLUMN_PRIMARY_KEY"].ToString() + "]) ");
            return varBuffer.ToString();
        }

        public String GetAlterPrimaryKeyString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varBuffer = new StringBuilder();
            // Drops the existing key constraint by name, then adds it back with the column from
            // the row.
            varBuffer.AppendLine("ALTER TABLE dbo.[" + pNmObject + "] DROP CONSTRAINT " + pDataRow["NM_PRIMARY_KEY"].ToString() + "; ");
            varBuffer.Append("ALTER TABLE dbo.[" + pNmObject + "] ADD CONSTRAINT " + pDataRow["NM_PRIMARY_KEY"].ToString() + " ");
            varBuffer.AppendLine("PRIMARY KEY ([" + pDataRow["NM_COLUMN_PRIMARY_KEY"].ToString() + "]); ");
            return varBuffer.ToString();
        }

        public String GetInsertDataString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varQueryInsertBuffer = new StringBuilder(" ( ");
            StringBuilder varQueryValues = new StringBuilder(" ( ");

            // Every column of the row's table is written except ACTION_ON_DB, in table order. The
            // name list and the value list are built in step, so positions always match.
            foreach (DataColumn varDataColumn in pDataRow.Table.Columns)
            {
                if (varDataColumn.ColumnName != "ACTION_ON_DB")
                {
                    varQueryInsertBuffer.Append(varDataColumn.ColumnName + ", ");
                    varQueryValues.Append(this.GetValue(pDataRow[varDataColumn.ColumnName]) + ",");
                }
            }
            varQueryInsertBuffer.Append(" ) ");
            varQueryValues.Append(" ) ");

            StringBuilder varQueryInsert = new StringBuilder();
            varQueryInsert.AppendLine(" INSERT INTO [" + pNmObject + "]");
            // Removes the trailing comma left after the last name. If ACTION_ON_DB is the only
            // column, there is no comma, LastIndexOf returns -1 and Remove throws. For columns ID
            // and NAME the result is " ( ID, NAME  ) ".
            varQueryInsert.AppendLine(varQueryInsertBuffer.ToString().Remove(varQueryInsertBuffer.ToString().LastIndexOf(","), 1));
            varQueryInsert.AppendLine(" VALUES ");
            varQueryInsert.AppendLine(varQueryValues.ToString().Remove(varQueryValues.ToString().LastIndexOf(","), 1));

            return varQueryInsert.ToString();
        }

        public String GetUpdateDataString(String pNmObject, DataRow pDataRow, Boolean pIsToSaveFile)
        {
            StringBuilder varQueryUpdateBuffer = new StringBuilder();
            StringBuilder varQueryUpdateWhere = new StringBuilder();

            // The first column is treated as the row key. It goes into the WHERE clause and is
            // never assigned in SET.
            String varNmFirstColumn = pDataRow.Table.Columns[0].ColumnName;

            foreach (DataColumn varDataColumn in pDataRow.Table.Columns)
            {
                if (varDataColumn.ColumnName != "ACTION_ON_DB")
                {
                    if (varDataColumn.ColumnName != varNmFirstColumn)
                    {
                        // A cell that holds the text NOT_UPDATE leaves its column out of SET. With
                        // columns ID, NAME and AGE, where AGE holds NOT_UPDATE, the result is
                        // UPDATE [T] SET NAME = ... WHERE ID = ....
                        if (pDataRow[varDataColumn.ColumnName].ToStringOrEmpty() != "NOT_UPDATE")
                        {
                            varQueryUpdateBuffer.Append(varDataColumn.ColumnName + " = " + this.GetValue(pDataRow[varDataColumn.ColumnName]) + ",");
                        }
                    }
                    else
                    {
                        varQueryUpdateWhere.AppendLine(" WHERE ");
                        varQueryUpdateWhere.AppendLine(varDataColumn.ColumnName + " = " + this.GetValue(pDataRow[varDataColumn.ColumnName]));
                    }

                }
            }

            StringBuilder varQueryUpdate = new StringBuilder();
            varQueryUpdate.AppendLine(" UPDATE [" + pNmObject + "] SET ");
            // At least one column must be assigned. Otherwise there is no comma and Remove throws.
            varQueryUpdate.AppendLine(varQueryUpdateBuffer.ToString().Remove(varQueryUpdateBuffer.ToString().LastIndexOf(","), 1));
            varQueryUpdate.AppendLine(varQueryUpdateWhere.ToString());

            return varQueryUpdate.ToString();
        }

        /// <summary>
        /// Turns a cell into a SQL literal, and the order of the checks matters. DBNull becomes
        /// NULL, empty values become '', and DateTime becomes the convert expression. Any value
        /// whose text is "true" or "false", ignoring case, becomes 1 or 0. That includes strings,
        /// so the string "TRUE" is also written unquoted as 1. All other values are quoted after
        /// their quotes are escaped.
        /// </summary>
        private String GetValue(Object pValue)
        {
            if (pValue == DBNull.Value) return "NULL";
            if (pValue.IsEmpty()) return "''";
            if (pValue is System.DateTime) return this.GetDateTimeString(pValue.ToDateTime());
            if (pValue.ToString().ToLower() == "false") return "0";
            if (pValue.ToString().ToLower() == "true") return "1";
            if (pValue is Boolean) return pValue.ToInt().ToString();
            return "'" + this.EscapeQuote(pValue.ToString()) + "'";
        }

        private String EscapeQuote(String pValue)
        {
            // Null stays null, so callers concatenating the result get an empty fragment instead
            // of an exception.
            if (pValue == null) return null;
            // Doubling a single quote keeps it inside a T-SQL string literal. For example, O'NEIL
            // becomes O''NEIL.
            return pValue.Replace("'", "''");
        }

        public String GetSelectIndexString(string pNmObject)
        {

            StringBuilder varBuffer = new StringBuilder();
            varBuffer.AppendLine(" SELECT ");
            varBuffer.AppendLine(" OBJECT_NAME(I.[OBJECT_ID]) AS TABLE_NAME,");
            varBuffer.AppendLine(" I.[NAME] AS INDEX_NAME,");
            varBuffer.AppendLine(" I.[TYPE_DESC],");
            varBuffer.AppendLine(" I.[IS_PRIMARY_KEY],");
            varBuffer.AppendLine(" I.[IS_UNIQUE],");
            varBuffer.AppendLine(" I.[IS_UNIQUE_CONSTRAINT],");
            varBuffer.AppendLine(" I.[IGNORE_DUP_KEY],");
            varBuffer.AppendLine(" IC.[INDEX_COLUMN_ID],");
            varBuffer.AppendLine(" IC.[IS_DESCENDING_KEY],");
            varBuffer.AppendLine(" IC.[IS_INCLUDED_COLUMN],");
            varBuffer.AppendLine(" C.[NAME] AS COLUMN_NAME");
            varBuffer.AppendLine(" FROM SYS.INDEXES I");
            varBuffer.AppendLine(" JOIN SYS.INDEX_COLUMNS IC ON I.[OBJECT_ID] = IC.[OBJECT_ID] AND I.[INDEX_ID] = IC.[INDEX_ID]");
            varBuffer.AppendLine(" JOIN SYS.COLUMNS C ON IC.[OBJECT_ID] = C.[OBJECT_ID] AND IC.[COLUMN_ID] = C.[COLUMN_ID]");
            varBuffer.AppendLine(" WHERE ");
            // OBJECT_ID resolves the name within the caller's default schema. Primary-key indexes
            // are excluded, leaving other indexes and unique constraints.
            varBuffer.AppendLine(" I.[OBJECT_ID] = OBJECT_ID('" + this.EscapeQuote(pNmObject) + "')");
            varBuffer.AppendLine(" AND ");
            varBuffer.AppendLine(" I.IS_PRIMARY_KEY = 0 ");
            // Sorting by index name and then column position keeps all rows of one index together,
            // with its key columns in order.
            varBuffer.AppendLine(" ORDER BY I.[OBJECT_ID], I.[NAME], IC.[INDEX_ID], IC.[INDEX_COLUMN_ID] ");
            return varBuffer.ToString();
        }

        public string GetCreateIndexString(string pNmObject, DataRow dataRow, bool pIsToSaveFile)
        {
            return "create index" + pNmObject;
        }

        #endregion
    }
}
