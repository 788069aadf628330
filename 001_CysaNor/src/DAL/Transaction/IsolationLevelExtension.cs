using System;
using System.Data;

namespace CysaNor.DAL.Transaction
{
    /// <summary>
    /// Reads and sets the isolation level of a SQL Server session (sys.dm_exec_sessions and SET
    /// TRANSACTION ISOLATION LEVEL), optionally inside a transaction.
    /// </summary>
    public static class IsolationLevelExtension
    {
        public static IsolationLevel GetIsolationLevel(this IDbConnection pConnection)
        {
            using (IDbCommand lCommand = pConnection.CreateCommand())
            {
                lCommand.CommandText = "SELECT transaction_isolation_level FROM sys.dm_exec_sessions WHERE session_id = @@SPID";
                switch (Convert.ToInt32(lCommand.ExecuteScalar()))
                {
                    case 1: return IsolationLevel.ReadUncommitted;
                    case 3: return IsolationLevel.RepeatableRead;
                    case 4: return IsolationLevel.Serializable;
                    case 5: return IsolationLevel.Snapshot;
                    default: return IsolationLevel.ReadCommitted;
                }
            }
        }

        public static void SetIsolationLevel(this IDbConnection pConnection, IsolationLevel pIsolationLevel, IDbTransaction pTransaction)
        {
            using (IDbCommand lCommand = pConnection.CreateCommand())
            {
                lCommand.Transaction = pTransaction;
                lCommand.CommandText = "SET TRANSACTION ISOLATION LEVEL " + GetSqlName(pIsolationLevel);
                lCommand.ExecuteNonQuery();
            }
        }

        private static string GetSqlName(IsolationLevel pIsolationLevel)
        {
            switch (pIsolationLevel)
            {
                case IsolationLevel.ReadUncommitted: return "READ UNCOMMITTED";
                case IsolationLevel.RepeatableRead: return "REPEATABLE READ";
                case IsolationLevel.Serializable: return "SERIALIZABLE";
                case IsolationLevel.Snapshot: return "SNAPSHOT";
                default: return "READ COMMITTED";
            }
        }
    }
}
