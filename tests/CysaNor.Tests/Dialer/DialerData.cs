using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Threading;
using CysaNor.DAL;
using MySql.Data.MySqlClient;
using RSACryptoUtil;

namespace CysaNor.Tests.Dialer
{
    /// <summary>
    /// A user and project of its own for one test, with the queues (attend groups) assigned to it
    /// in the MariaDB schema of 001_CysaNor/sql/dialer.sql, and the GenericDAL the dialer reads
    /// them through. Dispose removes the queues.
    /// </summary>
    internal sealed class DialerData : IDisposable
    {
        private static int lastId = new Random().Next(100000, 800000);
        // Encryption is randomised, so the descriptor is made once to keep one cached factory.
        private static readonly Lazy<string> descriptor = new Lazy<string>(() =>
            "MYSQL;" + Setting("Dialer.DbServer") + ";" + Setting("Dialer.DbName") + ";" +
            RSACryptoHelper.Encrypt(Setting("Dialer.DbUser")) + ";" + RSACryptoHelper.Encrypt(Setting("Dialer.DbPassword")));

        public readonly int IdUser;
        public readonly int IdProject;
        public readonly GenericDAL ModelProxy;
        private readonly List<long> idAttendGroups = new List<long>();

        public DialerData()
        {
            IdUser = Interlocked.Increment(ref lastId);
            IdProject = IdUser;
            ModelProxy = new GenericDAL(NHibernateHelperProject.GetSessionFactory(descriptor.Value));
        }

        public static string Setting(string pKey)
        {
            return ConfigurationManager.AppSettings[pKey];
        }

        private static MySqlConnection Open()
        {
            MySqlConnection lConnection = new MySqlConnection("Server=" + Setting("Dialer.DbServer") + ";Database=" + Setting("Dialer.DbName") +
                ";User Id=" + Setting("Dialer.DbUser") + ";Password=" + Setting("Dialer.DbPassword"));
            lConnection.Open();
            return lConnection;
        }

        private static long Execute(string pSql, params object[] pNameValues)
        {
            using (MySqlConnection lConnection = Open())
            using (MySqlCommand lCommand = new MySqlCommand(pSql, lConnection))
            {
                for (int i = 0; i < pNameValues.Length; i += 2)
                    lCommand.Parameters.AddWithValue((string)pNameValues[i], pNameValues[i + 1]);
                lCommand.ExecuteNonQuery();
                return lCommand.LastInsertedId;
            }
        }

        /// <summary>Assigns a new queue to the user; later queues come first in the view's order.</summary>
        public DialerData AddQueue(string pCode, string pName, bool pIsInbound, string pCodeAccount)
        {
            long lIdAttendGroup = Execute("INSERT INTO CRM_ATTEND_GROUP (ID_PROJECT, CODE_ATTEND_GROUP, NM_ATTEND_GROUP, IS_INBOUND, CODE_ACCOUNT, DE_SIP_SERVER) " +
                "VALUES (@p, @c, @n, @i, @a, @s)", "@p", IdProject, "@c", pCode, "@n", pName, "@i", pIsInbound, "@a", pCodeAccount, "@s", "sip" + pCode + ".local");
            idAttendGroups.Add(lIdAttendGroup);
            Execute("INSERT INTO CRM_ATTEND_GROUP_USER (ID_ATTEND_GROUP, ID_USER) VALUES (@g, @u)", "@g", lIdAttendGroup, "@u", IdUser);
            return this;
        }

        /// <summary>The agent state code the dialer polls (the table's single row).</summary>
        public static void SetDialerState(string pCode)
        {
            Execute("UPDATE ATTRIBUTE_LOCAL SET DIALER_STATE = @s", "@s", pCode);
        }

        public DataTable Get(string pNmTable, string pSortProperty)
        {
            return ModelProxy.GetFromSQL(new CriteriaDTO(pNmTable, pSortProperty));
        }

        public void Dispose()
        {
            foreach (long lIdAttendGroup in idAttendGroups)
                Execute("DELETE FROM CRM_ATTEND_GROUP WHERE ID_ATTEND_GROUP = @g", "@g", lIdAttendGroup);
        }
    }
}
