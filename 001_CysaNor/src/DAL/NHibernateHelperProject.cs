/*
 * Builds NHibernate session factories from a semicolon-separated project descriptor and caches one
 * per distinct descriptor string for the life of the process. GetSessionFactory looks up the cache
 * under a lock and, on a miss, calls CreateSessionFactory. That method picks dialect and driver
 * from the descriptor's first item, passes the encrypted user and password items through
 * RSACryptoHelper.Decrypt, and merges in app settings. It then attaches a post-load listener and
 * loads mapping assemblies when asked. CloseSessionFactory closes every cached factory.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;
using CysaNor.Util;
using NHibernate;
using NHibernate.Cfg;
using System.Collections.Generic;

namespace CysaNor.DAL
{
    public sealed class NHibernateHelperProject
    {
        /// <summary>
        /// Keyed by the whole descriptor text, so two strings naming the same database with
        /// different spelling or spacing get separate factories.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ISessionFactory> sessionFactories = new Dictionary<string, ISessionFactory>();

        private static readonly object sessionFactoriesLock = new object();

        /// <summary>
        /// Same as the two-argument overload with mapping assemblies enabled.
        /// </summary>
        public static ISessionFactory GetSessionFactory(string pDeConnectionStringProject)
        {
            return GetSessionFactory(pDeConnectionStringProject, true);
        }

        public static ISessionFactory GetSessionFactory(string pDeConnectionStringProject, bool pMustUseAssembliesForMapping)
        {
            // Runs before the descriptor is used as a dictionary key or split into items.
            ExceptionUtil.ThrowExceptionIfNullOrEmpty(pDeConnectionStringProject, " pDeConnectionStringProject is null ");

            ISessionFactory sessionFactory;
            // The factory is built inside the lock, so concurrent first calls for one descriptor
            // build it once while other callers wait. If CreateSessionFactory throws, nothing is
            // stored and the next call tries again.
            lock (sessionFactoriesLock)
            {
                if (!sessionFactories.ContainsKey(pDeConnectionStringProject))
                {
                    sessionFactories.Add(pDeConnectionStringProject, CreateSessionFactory(pDeConnectionStringProject, pMustUseAssembliesForMapping));
                }           

                sessionFactory = sessionFactories[pDeConnectionStringProject];
            }

            // The cache only holds values returned by CreateSessionFactory; this turns a null from
            // there into an exception.
            if (sessionFactory == null)
            {
                throw new Exception("Erro GetSessionFactory (sessionFactory == null) ");
            }
            return sessionFactory;
        }

        /// <summary>
        ///           
        /// Oracle
        ///<string>ORACLE;DATA_SOURCE;CryptoUtil(USER_NAME);CryptoUtil(USER_PASSWORD)</string> 
        ///           
        /// MySQL
        ///<string>MYSQL;DATA_SOURCE;NAME;CryptoUtil(USER_NAME);CryptoUtil(USER_PASSWORD)</string>
        ///
        /// MSSQL
        ///<string>MSSQL;DATA_SOURCE;NAME;CryptoUtil(USER_NAME);CryptoUtil(USER_PASSWORD)</string> 
        /// 
        /// MSSQL com InegratedSecurity=True
        ///<string>MSSQL;DATA_SOURCE;NAME</string>            
        /// </summary>
        /// <param name="pDeConnectionStringProject"></param>
        /// <returns></returns>
        private static ISessionFactory CreateSessionFactory(string pDeConnectionStringProject, bool pMustUseAssembliesForMapping)
        {
            NHibernate.Cfg.Configuration configuration = null;
            configuration = new NHibernate.Cfg.Configuration();

            // For example, "MSSQL;srv;db" splits into 3 items. Later items are read by index, so
            // the ORACLE and MYSQL cases, which check no length, throw IndexOutOfRangeException on
            // a shorter descriptor.
            string[] connectionStringProjectItems = pDeConnectionStringProject.Split(';');
            string strConnectionString = "";
            Dictionary<string, string> properties = new Dictionary<string, string>();
            // The alias match is case-sensitive, so "mssql" falls through to the default case.
            switch (connectionStringProjectItems[0])
            {
                case "ORACLE":                    

                    string strOracleDataSource = connectionStringProjectItems[1];
                    string strOracleUserName = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[2]);
                    string strOraclePassword = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[3]);
                    // If the complement setting is missing, the null concatenates as an empty
                    // string and the connection string ends with ";".
                    strConnectionString = "Data Source=" + strOracleDataSource + "; User Id=" + strOracleUserName + "; Password=" + strOraclePassword + ";" + ConfigurationSettings.AppSettings["hibernate.connection.complement"];                    
                    
                    properties.Add("dialect", "NHibernate.Dialect.Oracle9iDialect");
                    properties.Add("connection.driver_class", "NHibernate.Driver.OracleClientDriver");
                    
                    break;

                case "MSSQL":                    

                    string strMSSQLDataSource = connectionStringProjectItems[1];
                    string strMSSQLCatalog = connectionStringProjectItems[2];

                    // The login mode comes from the app setting, not from the descriptor. With the
                    // setting false, a 3-item descriptor is rejected by the 5-item check below.
                    if (ObjectExtension.ToBool(ConfigurationSettings.AppSettings["hibernate.connection.integrated_security"]) )
                    {
                        strConnectionString = "Data Source=" + strMSSQLDataSource + ";Initial Catalog=" + strMSSQLCatalog + ";Integrated Security=True";                        

                        // The string above is thrown away if this fails. For example,
                        // "MSSQL;srv;db;u;p" with integrated security on has length 5 and throws.
                        if (connectionStringProjectItems.Length != 3)                            
                        {
                            throw new Exception("ConnectionString inválida para integrated_security. Deve possuir apenas 3 elementos. Atual: " + pDeConnectionStringProject + "connectionStringProjectItems.Length: " + connectionStringProjectItems.Length);                            
                        }
                    }
                    else 
                    {                      
                        // Must run before items 3 and 4 are read below.
                        if (connectionStringProjectItems.Length != 5)
                        {
                            throw new Exception("ConnectionString inválida para integrated_security = false. Deve possuir apenas 5 elementos. Atual: " + pDeConnectionStringProject + "connectionStringProjectItems.Length: " + connectionStringProjectItems.Length);
                        }

                        string strMSSQLUserName = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[3]);
                        string strMSSQLPassword = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[4]);
                        strConnectionString = "Server=" + strMSSQLDataSource + "; Initial Catalog=" + strMSSQLCatalog + "; User Id=" + strMSSQLUserName + "; Password=" + strMSSQLPassword + ";" + ConfigurationSettings.AppSettings["hibernate.connection.complement"];
                    }


                    properties.Add("dialect", "NHibernate.Dialect.MsSql2005Dialect");
                    properties.Add("connection.driver_class", "NHibernate.Driver.SqlClientDriver");
                    
                    break;


                // Expects DATA_SOURCE;NAME;user;password after the alias, with user and password
                // encrypted.
                case "MYSQL":

                    string strMySQLDataSource = connectionStringProjectItems[1];
                    string strMySQLDBName= connectionStringProjectItems[2];
                    string strMySQLUserName = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[3]);
                    string strMySQLPassword = RSACryptoUtil.RSACryptoHelper.Decrypt(connectionStringProjectItems[4]);
                    strConnectionString = "Server=" + strMySQLDataSource + "; Database=" + strMySQLDBName + "; User Id=" + strMySQLUserName + "; Password=" + strMySQLPassword + ";" + ConfigurationSettings.AppSettings["hibernate.connection.complement"];

                    properties.Add("dialect", "NHibernate.Dialect.MySQLDialect");
                    properties.Add("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");

                    break;


                default:
                    // The message carries the unrecognised first item.
                    throw new NotSupportedException(string.Format("Alias de banco de dados informado é inválido. Alias: {0}", connectionStringProjectItems[0]));                    

            }

            // Dictionary.Add throws on a duplicate key, so the cases above must not set these
            // shared keys.
            properties.Add("connection.connection_string", strConnectionString);
            // These three keys are added for every alias, after the switch has set dialect and
            // driver.
            properties.Add("connection.provider", "NHibernate.Connection.DriverConnectionProvider");
            // A missing show_sql setting puts a null value into the properties.
            properties.Add("show_sql", ConfigurationSettings.AppSettings["hibernate.show_sql"]);

            configuration.SetProperties(properties);
            // Every factory built here, including the debug one below, gets an
            // EntityPersistedListener on post-load events.
            configuration.AppendListeners(NHibernate.Event.ListenerType.PostLoad, new NHibernate.Event.IPostLoadEventListener[] { new EntityPersistedListener() });

            // The setting is a semicolon-separated list of assembly names. Each item, including an
            // empty one left by a trailing semicolon, is passed to AddAssembly as is.
            if (pMustUseAssembliesForMapping && ConfigurationSettings.AppSettings["hibernate.assemblies_for_mapping"] != null)
            {
                string[] assembliesForMapping = ConfigurationSettings.AppSettings["hibernate.assemblies_for_mapping"].Split(';');
                foreach (string assembly in assembliesForMapping)
                {
                    configuration.AddAssembly(assembly);
                }
            }

                // The check below builds a separate factory just to open a session and
                // transaction, which needs a working connection. When the flag is on, the
                // configuration is built twice.
                if (ObjectExtension.ToBool(ConfigurationSettings.AppSettings["MustDebugConnection"]) == true)
                {
                    // para forçar a checagem da estrutura: tabelas, colunas e chaves.
                    try
                    {
                        ISession session = configuration.BuildSessionFactory().OpenSession();

                        ITransaction t = session.BeginTransaction();

                        // Only the connection attempt matters here, so the transaction is rolled
                        // back and the session closed.
                        t.Rollback();

                        session.Close();
                    }
                    catch (Exception ex)
                    {
                        StringBuilder listOfHibernateProperties = new StringBuilder();
                        // The connection string value, which holds the decrypted user and
                        // password, is left out of the message, and so are null values.
                        foreach (KeyValuePair<string, string> hibernateProperty in properties)
                        {
                            if (hibernateProperty.Value != null && !"connection.connection_string".Equals(hibernateProperty.Key))
                            {
                                listOfHibernateProperties.AppendLine(hibernateProperty.Value);
                            }
                        }

                        throw new Exception("Error NHibernateHelper " +
                                            listOfHibernateProperties.ToString() + ". " + ex.ToString());
                    }
                } // fim if


                // A new factory is built from the same configuration; the debug factory above is
                // not reused.
                return configuration.BuildSessionFactory();
            
        } // fim metodo


        /// <summary>
        /// Entries stay in the dictionary after closing, so a later GetSessionFactory for the same
        /// descriptor returns that same, closed instance.
        /// </summary>
        public static void CloseSessionFactory()
        {
            foreach (ISessionFactory sessionFactory in sessionFactories.Values)
            {
                if (sessionFactory != null)
                {
                    sessionFactory.Close();
                }
            }                        
        }
    }
}
