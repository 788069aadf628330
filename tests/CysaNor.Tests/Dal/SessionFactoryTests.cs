using System;
using System.Configuration;
using System.Data;
using CysaNor.DAL;
using MySql.Data.MySqlClient;
using NHibernate;
using RSACryptoUtil;
using Xunit;

namespace CysaNor.Tests.Dal
{
    [Collection("Dal")]
    public class SessionFactoryTests
    {
        [Fact]
        public void MySqlDescriptorOpensSessionsOnTheTestDatabase()
        {
            ISessionFactory lFactory = DalDatabase.SessionFactory;

            using (ISession lSession = lFactory.OpenSession())
            using (IDbCommand lCommand = lSession.Connection.CreateCommand())
            {
                lCommand.CommandText = "SELECT DATABASE()";
                Assert.Equal(ConfigurationManager.AppSettings["DalMySqlDatabase"], lCommand.ExecuteScalar());
            }
        }

        [Fact]
        public void WrongPasswordFailsWithTheProvidersError()
        {
            MySqlException lException = Assert.Throws<MySqlException>(() => NHibernateHelperProject.GetSessionFactory(DalDatabase.GetDescriptor("not-the-password")));
            Assert.Contains("Access denied", lException.ToString());
        }

        [Theory]
        [InlineData("SYBASE;server;db", typeof(NotSupportedException))]
        [InlineData("MSSQL;server;db;user", typeof(Exception))]
        [InlineData("MYSQL;server;db", typeof(IndexOutOfRangeException))]
        public void MalformedDescriptorsAreRefused(string pDescriptor, Type pExceptionType)
        {
            Assert.IsType(pExceptionType, Record.Exception(() => NHibernateHelperProject.GetSessionFactory(pDescriptor)));
        }

        [Fact]
        public void OracleDescriptorIsConfiguredUpToTheOracleClient()
        {
            // No Oracle here: the factory fails when the Oracle client connects, not on its settings.
            System.Exception lException = Record.Exception(() => NHibernateHelperProject.GetSessionFactory(
                "ORACLE;127.0.0.1/XE;" + RSACryptoHelper.Encrypt("user") + ";" + RSACryptoHelper.Encrypt("password")));

            Assert.NotNull(lException);
            Assert.False(lException is HibernateException, lException.ToString());
        }
    }
}
