using System;
using System.Data;
using System.Linq;
using CysaNor.DAL;
using CysaNor.Entity.Core;
using Xunit;

namespace CysaNor.Tests.Dal
{
    [Collection("Dal")]
    public class CommandTests
    {
        private static CriteriaDTO CreateLogCriteria(string pCommandText, int pIdMailing, string pDeLogMessage)
        {
            CriteriaDTO lCriteriaDTO = new CriteriaDTO(pCommandText, CommandType.StoredProcedure);
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_MAILING", pIdMailing));
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("DE_LOG_MESSAGE", pDeLogMessage));
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("NU_VERSION", "1.0"));
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("NM_DEVICE", "device"));
            return lCriteriaDTO;
        }

        [Fact]
        public void GenericDalRunsProceduresCommandsAndFilteredQueries()
        {
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            SQLCommandBuilder lBuilder = new SQLCommandBuilder(DalDatabase.SessionFactory);
            string lMessage = DalDatabase.GetUniqueName("LOG");
            int lIdMailing = new Random().Next(100000, int.MaxValue);
            string lNmProcedure = DalDatabase.GetUniqueName("SPR_DAL");
            lBuilder.ExecuteNonQuery("CREATE PROCEDURE " + lNmProcedure + " (IN P_ID_MAILING INT) SELECT ID_MAILING, DE_LOG_MESSAGE, NM_DEVICE FROM LOG_DIALER WHERE ID_MAILING = P_ID_MAILING");
            try
            {
                lDal.ExecuteSQLCommandByProcedure(CreateLogCriteria("SPR_CRM_INS_LOG_DIALER", lIdMailing, lMessage));

                // Markers built after a procedure call are those of a text command again.
                CriteriaDTO lUpdate = new CriteriaDTO("UPDATE LOG_DIALER SET NM_DEVICE = " + lDal.FormatNmParameter("NM_DEVICE") + " WHERE DE_LOG_MESSAGE = " + lDal.FormatNmParameter("DE_LOG_MESSAGE"), CommandType.Text);
                lUpdate.QueryDTOList.Add(new QueryDTO("NM_DEVICE", "renamed", DbType.String));
                lUpdate.QueryDTOList.Add(new QueryDTO("DE_LOG_MESSAGE", lMessage, DbType.String));
                lDal.ExecuteSQLCommand(lUpdate);

                CriteriaDTO lQuery = new CriteriaDTO("LOG_DIALER", "ID_LOG_DIALER");
                lQuery.QueryDTOList.Add(new QueryDTO("DE_LOG_MESSAGE", lMessage, DbType.String));
                lQuery.QueryDTOList.Add(new QueryDTO("DT_LOG", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), QueryType.BetweenValues) { DbType = DbType.DateTime });
                DataTable lTable = lDal.GetFromSQL(lQuery);
                Assert.Equal(1, lTable.Rows.Count);
                Assert.Equal("renamed", lTable.Rows[0]["NM_DEVICE"]);

                CriteriaDTO lFromProcedure = new CriteriaDTO(lNmProcedure);
                lFromProcedure.QueryDTOList.Add(new QueryDTO("ID_MAILING", lIdMailing, DbType.Int32));
                lTable = lDal.GetFromSQL(lFromProcedure);
                Assert.Equal(lMessage, lTable.Rows[0]["DE_LOG_MESSAGE"]);
                Assert.Equal("@P_X", lDal.FormatNmParameter("X"));
            }
            finally
            {
                lBuilder.ExecuteNonQuery("DROP PROCEDURE " + lNmProcedure);
            }
        }

        [Fact]
        public void SqlCommandBuilderInsertsUpdatesSelectsAndDeletesFromBindLists()
        {
            SQLCommandBuilder lBuilder = new SQLCommandBuilder(DalDatabase.SessionFactory);
            string lName = DalDatabase.GetUniqueName("BIND");

            BindList lInsert = new BindList();
            lInsert.AddBindWithValuesAutoIncrement("ID_APPLICATION", null, DbType.Int16);
            lInsert.AddBindWithValue("NM_APPLICATION", lName, DbType.String);
            lInsert.AddBindWithValue("DE_OBS", "inserted", DbType.String);
            long lId = lBuilder.CreateInsertCommand(lInsert, "APPLICATION").IdObject;
            Assert.True(lId > 0);

            BindList lUpdate = new BindList();
            lUpdate.AddBindWithValuesAutoIncrement("ID_APPLICATION", lId, DbType.Int16);
            lUpdate.AddBindWithValue("DE_OBS", "updated", DbType.String);
            Assert.Equal(lId, lBuilder.CreateUpdateCommand(lUpdate, "APPLICATION", false).IdObject);

            BindList lFilter = new BindList();
            lFilter.AddBindWithValue("NM_APPLICATION", lName, DbType.String);
            DataTable lTable = lBuilder.CreateSelectCommand(lFilter, "APPLICATION", "NM_APPLICATION").Tables[0];
            Assert.Equal("updated", lTable.Rows[0]["DE_OBS"]);
            Assert.Equal(lId, Convert.ToInt64(lTable.Rows[0]["ID_APPLICATION"]));

            // A batch update changes the listed rows; an unset key list ("-1") changes none.
            BindList lBatch = new BindList();
            lBatch.AddBindWithValuesAutoIncrement("ID_APPLICATION", "-1", DbType.Int16);
            lBatch.AddBindWithValue("DE_OBS", "batch", DbType.String);
            lBuilder.CreateUpdateCommand(lBatch, "APPLICATION", true);
            Assert.Equal("updated", lBuilder.CreateSelectCommand(lFilter, "APPLICATION", null).Tables[0].Rows[0]["DE_OBS"]);
            lBatch.GetBindByNmColumn("ID_APPLICATION").VlProperty = "(" + lId + ")";
            lBuilder.CreateUpdateCommand(lBatch, "APPLICATION", true);
            Assert.Equal("batch", lBuilder.CreateSelectCommand(lFilter, "APPLICATION", null).Tables[0].Rows[0]["DE_OBS"]);

            BindList lLog = new BindList();
            lLog.AddBindWithValue("ID_MAILING", 1, DbType.Int32);
            lLog.AddBindWithValue("DE_LOG_MESSAGE", lName, DbType.String);
            lLog.AddBindWithValue("NU_VERSION", "1.0", DbType.String);
            lLog.AddBindWithValue("NM_DEVICE", "device", DbType.String);
            lBuilder.ExecuteCommandByProcedure(lLog, "SPR_CRM_INS_LOG_DIALER");

            // A text command on the same builder after the procedure.
            lBuilder.CreateDeleteCommand(lId.ToString(), "APPLICATION", "ID_APPLICATION");
            Assert.Equal(0, lBuilder.CreateSelectCommand(lFilter, "APPLICATION", null).Tables[0].Rows.Count);

            // A date range keeps the rows between its start and finish columns; switched off ("-1;-1") it keeps all.
            string lNmTable = DalDatabase.GetUniqueName("RANGE");
            lBuilder.ExecuteNonQuery("CREATE TABLE " + lNmTable + " (NM VARCHAR(10), DT_START DATETIME, DT_FINISH DATETIME)");
            try
            {
                lBuilder.ExecuteNonQuery("INSERT INTO " + lNmTable + " VALUES ('a-in', '2024-03-05 08:00:00', '2024-03-05 09:00:00'), ('a-out', '2024-04-05 08:00:00', '2024-04-05 09:00:00')");
                BindList lRange = new BindList();
                lRange.Add(new Bind("DT_START;DT_FINISH", "2024-03-01 00:00:00;2024-03-31 23:59:59", DbType.DateTime) { DeControlType = "CalendarGroup" });
                lRange.AddBindWithValue("NM", "a-", DbType.String);
                Assert.Equal(new object[] { "a-in" }, lBuilder.CreateSelectCommand(lRange, lNmTable, "NM").Tables[0].Rows.Cast<DataRow>().Select(r => r["NM"]));
                lRange[0].VlProperty = "-1;-1";
                Assert.Equal(2, lBuilder.CreateSelectCommand(lRange, lNmTable, "NM").Tables[0].Rows.Count);
            }
            finally
            {
                lBuilder.ExecuteNonQuery("DROP TABLE " + lNmTable);
            }
        }

        [Fact]
        public void RelationEditorAddsAndRemovesPairs()
        {
            SQLCommandBuilder lBuilder = new SQLCommandBuilder(DalDatabase.SessionFactory);
            string lSuffix = DalDatabase.GetUniqueName("");
            EditorRelation lRelation = new EditorRelation
            {
                NmListTable = "REL_LIST" + lSuffix, NmTextFieldListTable = "NM_LIST", NmValueFieldListTable = "ID_LIST",
                NmJoinTable = "REL_ITEM" + lSuffix, NmPrimaryKeyJoinTable = "ID_ITEM", NmColumnsListJoinTable = "JT.ID_ITEM, JT.NM_ITEM", NmOrderByColumnJoinTable = "JT.NM_ITEM",
                NmDestinationTable = "REL_PAIR" + lSuffix, NmPrimaryKeyDestinationTable = "ID_PAIR", NmForeignKeyDestinationTable = "ID_ITEM"
            };
            lBuilder.ExecuteNonQuery("CREATE TABLE " + lRelation.NmListTable + " (ID_LIST INT PRIMARY KEY, NM_LIST VARCHAR(20))");
            lBuilder.ExecuteNonQuery("CREATE TABLE " + lRelation.NmJoinTable + " (ID_ITEM INT PRIMARY KEY, NM_ITEM VARCHAR(20))");
            lBuilder.ExecuteNonQuery("CREATE TABLE " + lRelation.NmDestinationTable + " (ID_PAIR INT AUTO_INCREMENT PRIMARY KEY, ID_LIST INT, ID_ITEM INT)");
            try
            {
                lBuilder.ExecuteNonQuery("INSERT INTO " + lRelation.NmListTable + " VALUES (1, 'list one'), (2, 'list two')");
                lBuilder.ExecuteNonQuery("INSERT INTO " + lRelation.NmJoinTable + " VALUES (10, 'ten'), (20, 'twenty'), (30, 'thirty')");
                SQLCommandBuilderRelation lEditor = new SQLCommandBuilderRelation(DalDatabase.SessionFactory);
                lEditor.SetEditorRelation(lRelation);

                lEditor.CreateInsertRelationCommand("(10, 30)", "1");
                lEditor.CreateInsertRelationCommand("20", "2");
                lEditor.CreateDeleteRelationCommand("'10'", "1");

                Assert.Equal(new object[] { "thirty" }, Column(lEditor.GetItemsIn("1", null), "NM_ITEM"));
                Assert.Equal(new object[] { "ten", "twenty" }, Column(lEditor.GetItemsOut("1", null), "NM_ITEM"));
                Assert.Equal(new object[] { DBNull.Value, "list one", "list two" }, Column(lEditor.GetDtList(), "NM_LIST"));
            }
            finally
            {
                lBuilder.ExecuteNonQuery("DROP TABLE " + lRelation.NmListTable + ", " + lRelation.NmJoinTable + ", " + lRelation.NmDestinationTable);
            }
        }

        [Theory]
        [InlineData("SPR_CRM_INS_LOG_DIALER", "INSERT INTO LOG_DIALER")]
        [InlineData("APPLICATION_FILE", "FOREIGN KEY")]
        [InlineData("NO_SUCH_OBJECT", "")]
        public void SqlCommandBuilderReadsMySqlObjectsFromTheCatalogue(string pNmObject, string pDeText)
        {
            SQLCommandBuilder lBuilder = new SQLCommandBuilder(DalDatabase.SessionFactory);
            Assert.Equal(pDeText != "", lBuilder.GetHasObject(pNmObject));
            Assert.Contains(pDeText, lBuilder.GetObjectText(pNmObject));
            Assert.Equal(pDeText == "", lBuilder.GetObjectText(pNmObject) == "");
        }

        private static object[] Column(DataTable pTable, string pNmColumn)
        {
            object[] lValues = new object[pTable.Rows.Count];
            for (int i = 0; i < lValues.Length; i++)
            {
                lValues[i] = pTable.Rows[i][pNmColumn];
            }
            return lValues;
        }
    }
}
