using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using CysaNor.DAL;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.Util;
using NHibernate;
using Xunit;

namespace CysaNor.Tests.Dal
{
    [Collection("Dal")]
    public class EntityTests
    {
        [Fact]
        public void ApplicationWithItsFilesRoundTrips()
        {
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            string lNmApplication = DalDatabase.GetUniqueName("APP");

            Application lApplication = new Application { NmApplication = lNmApplication, DeApplicationPath = "/opt/app", IdDeployType = DeployType.Always, IsActive = true, PersistenceOperationType = PersistenceOperationType.Insert };
            lDal.Persist(lApplication);
            Assert.True(lApplication.IdApplication > 0);
            foreach (string lNmSource in new[] { "b.dll", "a.dll" })
            {
                lDal.Persist(new ApplicationFile { Application = lApplication, NmSource = lNmSource, NmDestination = "%USERDIR%/app", IdDeployType = DeployType.OnlyIfNewerOrNotExists, PersistenceOperationType = PersistenceOperationType.Insert });
            }
            ApplicationFile lDropped = new ApplicationFile { Application = lApplication, NmSource = "c.dll", PersistenceOperationType = PersistenceOperationType.Insert };
            lDal.Persist(lDropped);
            lDropped.PersistenceOperationType = PersistenceOperationType.Delete;
            lDal.Persist(lDropped);
            lApplication.DeObs = "updated";
            lDal.Persist(lApplication);

            Application lById = (Application)lDal.GetObjectById(typeof(Application), lApplication.IdApplication);
            Assert.Equal("updated", lById.DeObs);
            Assert.Equal(DeployType.Always, lById.IdDeployType);
            Assert.Equal(lApplication.IdApplication, ((Application)lDal.GetObjectByProperty(typeof(Application), "NmApplication", lNmApplication)).IdApplication);

            CriteriaDTO lCriteriaDTO = new CriteriaDTO(typeof(ApplicationFile), "NmSource");
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("Application", lById));
            lById.ApplicationFileList.AddRange(lDal.GetGenericListByCriteriaDTO<ApplicationFile>(lCriteriaDTO));
            Assert.Equal(new[] { "a.dll", "b.dll" }, lById.ApplicationFileList.ConvertAll(f => f.NmSource).ToArray());
            Assert.Equal(DeployType.OnlyIfNewerOrNotExists, lById.ApplicationFileList[0].IdDeployType);
            Assert.Equal(lNmApplication, lById.ApplicationFileList[0].Application.NmApplication);

            Assert.Equal(2, lDal.GetByHql("from ApplicationFile f where f.Application.NmApplication = '" + lNmApplication + "'").Count);
            IList lBySql = lDal.GetBySql("SELECT * FROM APPLICATION WHERE NM_APPLICATION = '" + lNmApplication + "'", typeof(Application));
            Assert.Equal("/opt/app", ((Application)lBySql[0]).DeApplicationPath);

            // Loaded entities count as stored, so Delete removes them.
            foreach (ApplicationFile lFile in lById.ApplicationFileList)
            {
                lFile.PersistenceOperationType = PersistenceOperationType.Delete;
                lDal.Persist(lFile);
            }
            lById.PersistenceOperationType = PersistenceOperationType.Delete;
            lDal.Persist(lById);
            Assert.Null(lDal.GetObjectByProcedure(typeof(Application), lApplication.IdApplication));
        }

        [Fact]
        public void SqlCriteriaOnMySqlFiltersSortsAndLimits()
        {
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            string lPrefix = DalDatabase.GetUniqueName("LIM");
            foreach (string lSuffix in new[] { "C", "A", "B" })
            {
                lDal.Insert(new Application { NmApplication = lPrefix + lSuffix });
            }

            CriteriaDTO lCriteriaDTO = new CriteriaDTO("APPLICATION", typeof(Application), "NM_APPLICATION");
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("NM_APPLICATION", lPrefix, QueryType.LikeStart, System.Data.DbType.String));
            lCriteriaDTO.QtRecords = 2;
            IList lList = lDal.GetBySql(lCriteriaDTO);

            Assert.Equal(new[] { lPrefix + "A", lPrefix + "B" }, new[] { ((Application)lList[0]).NmApplication, ((Application)lList[1]).NmApplication });
            Assert.Equal(2, lList.Count);
        }

        [Fact]
        public void PersistRefusesAnEntityWithNoOperation()
        {
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            Assert.Throws<System.Exception>(() => lDal.Persist(new Application { NmApplication = "never stored" }));
            Application lStored = new Application { NmApplication = DalDatabase.GetUniqueName("APP"), PersistenceOperationType = PersistenceOperationType.Insert };
            Assert.Same(lStored, lDal.PersistWithHandleException(lStored).Object);
            // A failure after a success on the same DAL reports only the failure.
            ReturnDTO lFailed = lDal.PersistWithHandleException(new Application { NmApplication = "never stored" });
            Assert.NotNull(lFailed.Exception);
            Assert.Null(lFailed.Object);
            lStored.PersistenceOperationType = PersistenceOperationType.Delete;
            Assert.True(lDal.PersistWithHandleException(lStored).Result);
        }

        [Fact]
        public void ByIdReadsServeLazyMappingsAndAConnectionLeavesNoSessionOpen()
        {
            // Application mapped lazy, as entities with virtual members may be.
            NHibernate.Cfg.Configuration lConfiguration = new NHibernate.Cfg.Configuration();
            lConfiguration.SetProperty("dialect", "NHibernate.Dialect.MySQLDialect");
            lConfiguration.SetProperty("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
            lConfiguration.SetProperty("connection.connection_string", "Server=" + ConfigurationManager.AppSettings["DalMySqlServer"] + "; Database=" + ConfigurationManager.AppSettings["DalMySqlDatabase"] +
                                                                       "; User Id=" + ConfigurationManager.AppSettings["DalMySqlUser"] + "; Password=" + ConfigurationManager.AppSettings["DalMySqlPassword"]);
            using (StreamReader lMapping = new StreamReader(typeof(Application).Assembly.GetManifestResourceStream("CysaNor.DAL.Mapping.Application.hbm.xml")))
            {
                lConfiguration.AddXmlString(lMapping.ReadToEnd().Replace("lazy=\"false\"", "lazy=\"true\""));
            }
            using (ISessionFactory lFactory = lConfiguration.BuildSessionFactory())
            {
                lFactory.Statistics.IsStatisticsEnabled = true;
                GenericDAL lDal = new GenericDAL(lFactory);
                string lNmApplication = DalDatabase.GetUniqueName("APP");
                Application lApplication = new Application { NmApplication = lNmApplication, PersistenceOperationType = PersistenceOperationType.Insert };
                lDal.Persist(lApplication);

                Assert.Equal(lNmApplication, ((Application)lDal.GetObjectById(typeof(Application), lApplication.IdApplication)).NmApplication);
                Assert.Equal(lNmApplication, ((Application)lDal.GetObjectById(typeof(Application), lApplication.IdApplication, true)).NmApplication);
                using (IDbConnection lConnection = (IDbConnection)typeof(DALBase).GetProperty("Connection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lDal))
                {
                    Assert.Equal(ConnectionState.Open, lConnection.State);
                }
                Assert.Equal(lFactory.Statistics.SessionOpenCount, lFactory.Statistics.SessionCloseCount);

                lApplication.PersistenceOperationType = PersistenceOperationType.Delete;
                lDal.Persist(lApplication);
            }
        }
    }
}
