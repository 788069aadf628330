using System;
using System.ServiceModel;
using CysaNor.Biz;
using CysaNor.DAL;
using CysaNor.DTO;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.WCF.Third;
using Xunit;

namespace CysaNor.Tests.Dal
{
    /// <summary>Business contract of the tests: an application with its files.</summary>
    [ServiceContract]
    public interface IApplicationBiz
    {
        [OperationContract]
        [PreserveReferences]
        Application GetApplicationWithFiles(string pNmApplication);
    }

    /// <summary>A business class on the test database, run locally or as a service.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ApplicationBiz : BizCommonBase, IBizTemplate, IApplicationBiz
    {
        public ApplicationBiz()
        {
            genericDAL = new GenericDAL(DalDatabase.SessionFactory);
        }

        public Application GetApplicationWithFiles(string pNmApplication)
        {
            Application lApplication = (Application)GetObjectByProperty(typeof(Application), "NmApplication", pNmApplication);
            CriteriaDTO lCriteriaDTO = new CriteriaDTO(typeof(ApplicationFile), "NmSource");
            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("Application", lApplication));
            foreach (ApplicationFile lFile in genericDAL.GetGenericListByCriteriaDTO<ApplicationFile>(lCriteriaDTO))
            {
                lFile.Application = lApplication;
                lApplication.ApplicationFileList.Add(lFile);
            }
            return lApplication;
        }
    }

    [Collection("Dal")]
    public class BizTests
    {
        private static string InsertApplicationWithTwoFiles()
        {
            GenericDAL lDal = new GenericDAL(DalDatabase.SessionFactory);
            Application lApplication = new Application { NmApplication = DalDatabase.GetUniqueName("BIZ") };
            lDal.Insert(lApplication);
            lDal.Insert(new ApplicationFile { Application = lApplication, NmSource = "a.dll" });
            lDal.Insert(new ApplicationFile { Application = lApplication, NmSource = "b.dll" });
            return lApplication.NmApplication;
        }

        private static void AssertApplicationWithFiles(string pNmApplication, Application pApplication)
        {
            Assert.Equal(pNmApplication, pApplication.NmApplication);
            Assert.Equal(2, pApplication.ApplicationFileList.Count);
            Assert.Same(pApplication, pApplication.ApplicationFileList[0].Application);
            Assert.Same(pApplication, pApplication.ApplicationFileList[1].Application);
        }

        [Fact]
        public void LocalModeRunsTheBlockOnTheNamedBusinessClass()
        {
            string lNmApplication = InsertApplicationWithTwoFiles();
            EnvironmentDTO lEnvironmentDTO = new EnvironmentDTO { MustUseRemoteBiz = false, NmLocalBizClass = typeof(ApplicationBiz).AssemblyQualifiedName };
            Application lApplication = null;

            DalDatabase.RunKeepingCulture(() => BizProxy<IApplicationBiz>.Use(lEnvironmentDTO, pProxy => lApplication = pProxy.GetApplicationWithFiles(lNmApplication)));

            AssertApplicationWithFiles(lNmApplication, lApplication);
            Assert.NotEqual(default(DateTime), lEnvironmentDTO.NowInClient);
        }

        [Fact]
        public void RemoteModeCallsTheServiceKeepingSharedReferences()
        {
            string lNmApplication = InsertApplicationWithTwoFiles();
            ServiceHost lHost = null;
            DalDatabase.RunKeepingCulture(() => lHost = new ServiceHost(new ApplicationBiz()));
            lHost.AddServiceEndpoint(typeof(IApplicationBiz), new BasicHttpBinding(), new ChannelFactory<IApplicationBiz>("DalApplicationBiz").Endpoint.Address.Uri);
            lHost.Open();
            try
            {
                EnvironmentDTO lEnvironmentDTO = new EnvironmentDTO { MustUseRemoteBiz = true, NmRemoteBizAppConfigKey = "DalApplicationBiz" };
                Application lApplication = null;

                BizProxy<IApplicationBiz>.Use(lEnvironmentDTO, pProxy => lApplication = pProxy.GetApplicationWithFiles(lNmApplication));

                AssertApplicationWithFiles(lNmApplication, lApplication);
                Assert.Null(BizProxy<IApplicationBiz>.channelFactory);
            }
            finally
            {
                lHost.Close();
            }
        }

        [Fact]
        public void ConnectionDescriptorFromSettingsFollowsTheDriver()
        {
            string lDescriptor = null;
            DalDatabase.RunKeepingCulture(() => lDescriptor = new ApplicationBiz().GetDeConnectionStringFromConfiguration("_dal_test"));
            Assert.Equal("MYSQL;127.0.0.1;cysanor_test;encUser;encPassword", lDescriptor);
        }
    }
}
