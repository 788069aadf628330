using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using CysaNor.DAL;
using NHibernate;
using RSACryptoUtil;

namespace CysaNor.Tests.Dal
{
    /// <summary>
    /// The MariaDB of the settings DalMySql*: the MYSQL descriptor with user and password
    /// encrypted on this machine, and one session factory for the data tests.
    /// </summary>
    internal static class DalDatabase
    {
        private static readonly object factoryLock = new object();
        private static ISessionFactory sessionFactory;

        public static string GetDescriptor(string pPassword)
        {
            return "MYSQL;" + ConfigurationManager.AppSettings["DalMySqlServer"] + ";" + ConfigurationManager.AppSettings["DalMySqlDatabase"] + ";" +
                   RSACryptoHelper.Encrypt(ConfigurationManager.AppSettings["DalMySqlUser"]) + ";" + RSACryptoHelper.Encrypt(pPassword);
        }

        public static ISessionFactory SessionFactory
        {
            get
            {
                lock (factoryLock)
                {
                    if (sessionFactory == null)
                    {
                        sessionFactory = NHibernateHelperProject.GetSessionFactory(GetDescriptor(ConfigurationManager.AppSettings["DalMySqlPassword"]));
                    }
                    return sessionFactory;
                }
            }
        }

        /// <summary>A name no other test run uses, e.g. for rows and tables.</summary>
        public static string GetUniqueName(string pPrefix)
        {
            return pPrefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
        }

        /// <summary>Business classes set the thread's culture; this puts it back.</summary>
        public static void RunKeepingCulture(Action pAction)
        {
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                pAction();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
            }
        }
    }
}
