using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using CysaNor.DAL;
using CysaNor.DAL.Provider;
using Xunit;

namespace CysaNor.Tests.Dal
{
    [Collection("Dal")]
    public class SqlTextTests
    {
        /// <summary>A DAL on the MariaDB factory speaking another provider's SQL.</summary>
        private class ProviderDAL : DALBase
        {
            public ProviderDAL(IDataProvider pDataProvider) : base(DalDatabase.SessionFactory)
            {
                dataProvider = pDataProvider;
            }
        }

        private static string Flat(string pText)
        {
            return Regex.Replace(pText, @"\s+", " ").Trim();
        }

        [Theory]
        [InlineData(typeof(MySQLDataProvider), "STR_TO_DATE('05/03/2024 14:07:09', '%d/%m/%Y %H:%i:%s')", "DATE_FORMAT(HR_START, '%H:%i:%s')")]
        [InlineData(typeof(MSSQL2005DataProvider), "convert(datetime,'2024-03-05 14:07:09', 121 )", "CONVERT(VARCHAR(8), HR_START, 108)")]
        [InlineData(typeof(OracleDataProvider), "TO_DATE('05/03/2024 14:07:09', 'DD/MM/YYYY HH24:MI:SS')", "TO_CHAR(HR_START,'HH24:MI:SS')")]
        public void SqlFilterIsWrittenInEachProvidersDialect(Type pProviderType, string pDateText, string pTimeFieldText)
        {
            QueryDTOList lList = new QueryDTOList { DataProvider = (IDataProvider)Activator.CreateInstance(pProviderType), SqlOperator = SqlOperator.Where };
            lList.Add(new QueryDTO("NM_X", "O'Neil", DbType.String));
            lList.Add(new QueryDTO("DT_X", new DateTime(2024, 3, 5, 14, 7, 9), new DateTime(2024, 3, 5, 14, 7, 9), QueryType.BetweenValues) { DbType = DbType.DateTime, SqlOperator = SqlOperator.Or, ParenthesesType = ParenthesesType.Start });
            lList.Add(new QueryDTO((object)"'14:00:00'", "HR_START", "HR_FINISH", QueryType.BetweenFields) { DbType = DbType.Time, ParenthesesType = ParenthesesType.End });
            lList.Add(new QueryDTO("ID_X", "(1,2)", QueryType.NotIn));

            string lExpected = Flat("Where NM_X = 'O''Neil' And ( DT_X BETWEEN " + pDateText + " AND " + pDateText +
                                    " Or '14:00:00' BETWEEN " + pTimeFieldText + " AND " + pTimeFieldText.Replace("HR_START", "HR_FINISH") + " ) And ID_X NOT IN (1,2)");
            Assert.Equal(lExpected, Flat(lList.GetSQLFilter()));
            // A second build of the same list gives the same text.
            Assert.Equal(lExpected, Flat(lList.GetSQLFilter()));
        }

        [Fact]
        public void NumbersInFilterTextTakeADotInTheBusinessLayersCulture()
        {
            // BizCommonBase sets pt-BR (decimal comma) on the thread of every business call.
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                QueryDTOList lList = new QueryDTOList { DataProvider = new MySQLDataProvider(), SqlOperator = SqlOperator.Where };
                lList.Add(new QueryDTO("VL_LIMITE", 1500.5m, 2500.75m, QueryType.BetweenValues) { DbType = DbType.Decimal });
                lList.Add(new QueryDTO("VL_TAXA", 10.25m, QueryType.Equal, DbType.Decimal));
                Assert.Equal("Where VL_LIMITE BETWEEN 1500.5 AND 2500.75 And VL_TAXA = 10.25", Flat(lList.GetSQLFilter()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
            }
        }

        [Theory]
        [InlineData(typeof(MSSQL2005DataProvider), "SELECT TOP 2 * FROM APPLICATION Where NM_APPLICATION LIKE 'A%' ORDER BY NM_APPLICATION,DE_OBS", "TransactionIsolationLevelMSSQL..ctor")]
        [InlineData(typeof(OracleDataProvider), "SELECT * FROM ( SELECT * FROM APPLICATION Where NM_APPLICATION LIKE 'A%' ORDER BY NM_APPLICATION,DE_OBS ) WHERE ROWNUM <= 2", "OracleDataProvider.Fill")]
        public void LimitedSortedQueryReachesTheProviderInItsDialect(Type pProviderType, string pSql, string pProviderStep)
        {
            // No SQL Server or Oracle here: the provider's own fill step fails on the MariaDB
            // connection, and the error carries the SQL it was given.
            CriteriaDTO lCriteriaDTO = new CriteriaDTO("APPLICATION", "NM_APPLICATION", "DE_OBS") { QtRecords = 2 };
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("NM_APPLICATION", "A", QueryType.LikeStart, DbType.String));

            System.Exception lException = Assert.ThrowsAny<System.Exception>(() => new ProviderDAL((IDataProvider)Activator.CreateInstance(pProviderType)).GetFromSQL(lCriteriaDTO));

            Assert.Contains("sbSQL:" + pSql + " Descrição do Erro:", Flat(lException.Message).Replace("sbSQL: ", "sbSQL:"));
            Assert.Contains(pProviderStep, lException.Message);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CriteriaWithoutSortColumnsWritesNoOrderBy(bool pAddBlankItem)
        {
            CriteriaDTO lCriteriaDTO = pAddBlankItem ? new CriteriaDTO("APPLICATION", true) : new CriteriaDTO("APPLICATION", (string)null);
            DataTable lTable = new GenericDAL(DalDatabase.SessionFactory).GetFromSQL(lCriteriaDTO);
            Assert.Equal(pAddBlankItem, lTable.Rows.Count > 0 && lTable.Rows[0][0] == DBNull.Value);
        }

        [Fact]
        public void SqlServerProviderScriptsTablesAndRows()
        {
            MSSQL2005DataProvider lProvider = new MSSQL2005DataProvider();
            DataTable lColumns = new DataTable();
            foreach (string lNmColumn in new[] { "NM_COLUMN", "NM_COLUMN_TYPE", "NU_MAX_LENGTH", "IS_NULLABLE", "IS_IDENTITY" })
            {
                lColumns.Columns.Add(lNmColumn);
            }
            lColumns.Rows.Add("ID_TOOL", "int", "0", "0", "1");
            lColumns.Rows.Add("NM_TOOL", "varchar", "50", "1", "0");
            lColumns.Rows.Add("DE_NOTE", "nvarchar", "-1", "1", "0");

            Assert.Equal("CREATE TABLE dbo.[TOOL] ( [ID_TOOL] int NOT NULL IDENTITY, [NM_TOOL] varchar (50), [DE_NOTE] nvarchar (max), )", Flat(lProvider.GetCreateTableString("TOOL", lColumns, false)));
            Assert.Equal("ALTER TABLE dbo.[TOOL] ADD [NM_TOOL] varchar (50) ;", Flat(lProvider.GetCreateColumnString("TOOL", lColumns.Rows[1], false)));
            Assert.Equal("ALTER TABLE dbo.[TOOL] ALTER COLUMN [DE_NOTE] nvarchar (max) ;", Flat(lProvider.GetAlterColumnString("TOOL", lColumns.Rows[2], false)));
            Assert.Equal("ALTER TABLE dbo.[TOOL] ALTER COLUMN [ID_TOOL] int NOT NULL ;", Flat(lProvider.GetAlterColumnString("TOOL", lColumns.Rows[0], false)));
            Assert.Equal("DROP VIEW VW_TOOL GO", Flat(lProvider.GetDropObjectString("VW_TOOL", "V", true)));
            Assert.Throws<System.Exception>(() => lProvider.GetDropObjectString("TOOL", "U", false));

            DataTable lRows = new DataTable();
            lRows.Columns.Add("ID_TOOL", typeof(int));
            lRows.Columns.Add("NM_TOOL", typeof(string));
            lRows.Columns.Add("DT_TOOL", typeof(DateTime));
            lRows.Columns.Add("IS_ACTIVE", typeof(bool));
            lRows.Columns.Add("DE_OBS", typeof(string));
            lRows.Columns.Add("ACTION_ON_DB", typeof(string));
            lRows.Rows.Add(7, "O'Neil", new DateTime(2024, 3, 5, 14, 7, 9), true, null, "I");

            Assert.Equal("INSERT INTO [TOOL] ( ID_TOOL, NM_TOOL, DT_TOOL, IS_ACTIVE, DE_OBS ) VALUES ( '7','O''Neil', convert(datetime,'2024-03-05 14:07:09', 121 ) ,1,NULL )", Flat(lProvider.GetInsertDataString("TOOL", lRows.Rows[0], false)));
            lRows.Rows[0]["DE_OBS"] = "NOT_UPDATE";
            Assert.Equal("UPDATE [TOOL] SET NM_TOOL = 'O''Neil',DT_TOOL = convert(datetime,'2024-03-05 14:07:09', 121 ) ,IS_ACTIVE = 1 WHERE ID_TOOL = '7'", Flat(lProvider.GetUpdateDataString("TOOL", lRows.Rows[0], false)));
        }
    }
}
