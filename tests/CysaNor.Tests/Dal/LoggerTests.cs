using System;
using System.Data;
using System.IO;
using CysaNor.DAL;
using CysaNor.Log;
using CysaNor.Model;
using Xunit;

namespace CysaNor.Tests.Dal
{
    [Collection("Dal")]
    public class LoggerTests
    {
        /// <summary>File and database logging are on in the settings (MustWriteLog, MustWriteLogDB).</summary>
        private static LoggerBrivalor CreateLogger(string pDeLogFilePath, IModelProxy pModelProxy)
        {
            LoggerBrivalor lLogger = new LoggerBrivalor();
            lLogger.Initialize(pDeLogFilePath, true, pModelProxy);
            return lLogger;
        }

        private static string[] ReadLines(string pDeLogFilePath)
        {
            using (StreamReader lReader = new StreamReader(new FileStream(pDeLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return lReader.ReadToEnd().TrimEnd('\n').Split('\n');
            }
        }

        [Fact]
        public void LoggerWritesFileLinesAndDatabaseLines()
        {
            string lPath = Path.Combine(Path.GetTempPath(), DalDatabase.GetUniqueName("dal") + ".log");
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            LoggerBrivalor lLogger = CreateLogger(lPath, lDal);
            lLogger.IdObject1 = new Random().Next(100000, int.MaxValue);
            lLogger.NowInClient = new DateTime(2024, 3, 5, 14, 7, 9);

            lLogger.Debug("started", typeof(LoggerTests));
            lLogger.Error("failed", new InvalidOperationException("boom"));

            string[] lLines = ReadLines(lPath);
            Assert.Equal(2, lLines.Length);
            Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\.\d{3} - .+: LoggerTests\| started - 05/03/2024 14:07:09\.000$", lLines[0]);
            Assert.Contains(": failed - System.InvalidOperationException: boom", lLines[1]);

            CriteriaDTO lCriteriaDTO = new CriteriaDTO("LOG_DIALER", "ID_LOG_DIALER");
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_MAILING", lLogger.IdObject1));
            DataTable lTable = lDal.GetFromSQL(lCriteriaDTO);
            Assert.Equal(2, lTable.Rows.Count);
            Assert.Equal("LoggerTests| started", lTable.Rows[0]["DE_LOG_MESSAGE"]);
            Assert.Equal(typeof(LoggerBrivalor).Assembly.GetName().Version.ToString(), lTable.Rows[1]["NU_VERSION"]);
            File.Delete(lPath);
        }

        [Fact]
        public void DatabaseFailureGoesToTheFileOnly()
        {
            string lPath = Path.Combine(Path.GetTempPath(), DalDatabase.GetUniqueName("dal") + ".log");
            LoggerBrivalor lLogger = null;
            DalDatabase.RunKeepingCulture(() => lLogger = CreateLogger(lPath, new ApplicationBizWithoutDal()));

            lLogger.Info("kept");

            string[] lLines = ReadLines(lPath);
            Assert.EndsWith(": kept - 01/01/0001 00:00:00.000", lLines[0]);
            Assert.Contains(": Erro ao salvar no banco: System.NullReferenceException", lLines[1]);
            File.Delete(lPath);
        }

        /// <summary>A business class whose data layer was never set.</summary>
        private class ApplicationBizWithoutDal : CysaNor.Biz.BizCommonBase
        {
        }
    }
}
