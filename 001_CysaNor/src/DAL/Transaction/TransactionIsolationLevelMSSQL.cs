using System;
using System.Data;

namespace CysaNor.DAL.Transaction
{
    /// <summary>
    /// Class responsible to handler isolation levels with Sql Server provider. Always use with using block;
    /// </summary>
    public class TransactionIsolationLevelMSSQL : IDisposable
    {
        private IDbConnection connection;
        private IsolationLevel originalIsolationLevel;

        /// <summary>
        /// This constructor set sql server isolation level
        /// </summary>
        /// <param name="connection">Database conectection</param>
        /// <param name="isolationLevel">Enum define which isolation level</param>
        public TransactionIsolationLevelMSSQL( IDbConnection connection, IsolationLevel isolationLevel)
        {
            //Guarda a conexão e o nível de isolamento "orginal", para ser resetado ao usuario Ex: ReadCommitted
            this.connection            = connection;
            // Read before the level is changed, so that Dispose can put back exactly what the
            // connection had, for example ReadCommitted.
            this.originalIsolationLevel = connection.GetIsolationLevel();

            connection.SetIsolationLevel(isolationLevel, null);
        }

        /// <summary>
        /// This method resets the isolation level
        /// </summary>
        public void Dispose()
        {
            // Restores the captured level. Outside a using block, an exception would leave the
            // connection at the changed level. Calling Dispose a second time just sets the same
            // level again.
            connection.SetIsolationLevel(originalIsolationLevel, null);
        }
    }
}
