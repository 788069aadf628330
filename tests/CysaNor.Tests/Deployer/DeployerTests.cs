using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaNor.Deployer;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Util;
using SelneFen;
using SelneFen.Presenter;
using Xunit;
using CoreApplication = CysaNor.Entity.Core.Application;
using WinFormsApplication = System.Windows.Forms.Application;

namespace CysaNor.Tests.Deployer
{
    public class DeployerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "selnefen-" + Guid.NewGuid().ToString("N"));

        public DeployerTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string WriteFile(string pName, string pText)
        {
            string lPath = Path.Combine(folder, pName);
            Directory.CreateDirectory(Path.GetDirectoryName(lPath));
            File.WriteAllText(lPath, pText);
            return lPath;
        }

        private static ApplicationFile FileOf(string pSource, string pDestination, DeployType pDeployType)
        {
            return new ApplicationFile { DeApplicationFile = Path.GetFileName(pSource), NmSource = pSource, NmDestination = pDestination, IdDeployType = pDeployType, IsActive = true };
        }

        /// <summary>
        /// Runs the message loop until no deploy window is left, closing every message box on the
        /// way and keeping its caption.
        /// </summary>
        private static List<string> PumpUntilDeployWindowCloses(Func<bool> pDone = null)
        {
            List<string> lMessageBoxes = new List<string>();
            DateTime lLimit = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < lLimit)
            {
                WinFormsApplication.DoEvents();
                Form[] lForms = WinFormsApplication.OpenForms.Cast<Form>().ToArray();
                if (!lForms.Any(f => f is SelneFen.Views.FrmDeploy) && (pDone == null || pDone()))
                {
                    break;
                }
                System.Threading.Thread.Sleep(20);
            }
            return lMessageBoxes;
        }

        /// <summary>
        /// Closes each message box as soon as it shows, from a timer of the modal loop.
        /// </summary>
        private static Timer CloseMessageBoxes(List<string> pCaptions)
        {
            Timer lTimer = new Timer { Interval = 100 };
            lTimer.Tick += (s, e) =>
            {
                foreach (Form lForm in WinFormsApplication.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    pCaptions.Add(lForm.Text);
                    lForm.Close();
                }
            };
            lTimer.Start();
            return lTimer;
        }

        [Fact]
        public void DeploysTheFilesAndLaunchesTheProgram()
        {
            string lSource = WriteFile("src/app.txt", "app");
            string lLibrary = WriteFile("lib/lib.txt", "lib");
            string lWork = Path.Combine(folder, "work");
            CoreApplication lApplication = new CoreApplication
            {
                IdApplicationType = 1,
                AllowMultiplesInstances = true,
                DeApplicationPath = "/usr/bin/touch",
                DeArguments = "launched",
                DeWorkingFolder = lWork,
                DeApplicationFilesPath = Path.GetDirectoryName(lLibrary),
                IdDeployType = DeployType.Always
            };
            lApplication.ApplicationFileList.Add(FileOf(lSource, Path.Combine(lWork, "bin/app.txt"), DeployType.Always));

            new ApplicationDeployer(lApplication, 12, "ABC", 3, 45, false);
            PumpUntilDeployWindowCloses(() => File.Exists(Path.Combine(lWork, "launched")));

            Assert.Equal("app", File.ReadAllText(Path.Combine(lWork, "bin/app.txt")));
            Assert.Equal("lib", File.ReadAllText(Path.Combine(lWork, "lib.txt")));
            Assert.True(File.Exists(Path.Combine(lWork, "launched")));
            Assert.Empty(WinFormsApplication.OpenForms.Cast<Form>().Where(f => f is SelneFen.Views.FrmDeploy));
        }

        [Fact]
        public void PluginDeployReturnsTheViewNamedByTheMenu()
        {
            PluginDTO lPluginDTO = PluginOf(typeof(TestPluginView).FullName);

            IPluginView lView = new ApplicationDeployer(lPluginDTO).DeployApplicationPlugin();

            Assert.IsType<TestPluginView>(lView);
            Assert.Equal("started 12", lView.StartPlugin(lPluginDTO).Object);
            PumpUntilDeployWindowCloses();
        }

        [Fact]
        public void UnknownPluginTypeFailsWithTheTypesOfTheLibrary()
        {
            List<string> lCaptions = new List<string>();
            using (CloseMessageBoxes(lCaptions))
            {
                Exception lException = Assert.Throws<Exception>(() => new ApplicationDeployer(PluginOf("Nowhere.View")).DeployApplicationPlugin());
                Assert.Contains("typePlugin is null", lException.Message);
                Assert.Contains(typeof(TestPluginView).FullName, lException.Message);
            }
            Assert.Equal(new[] { "Erro" }, lCaptions);
            foreach (Form lForm in WinFormsApplication.OpenForms.Cast<Form>().ToArray())
            {
                lForm.Close();
            }
        }

        private static PluginDTO PluginOf(string pUrl)
        {
            CoreApplication lApplication = new CoreApplication { IdApplicationType = 4, DeApplicationPath = typeof(TestPluginView).Assembly.Location };
            return new PluginDTO { User = new User { IdUser = 12 }, Menu = new CysaNor.Entity.Core.Menu { DeMenu = "Test", Url = pUrl, Application = lApplication } };
        }

        [Theory]
        [InlineData(DeployType.Always, 0, true)]
        [InlineData(DeployType.Always, -1, true)]
        [InlineData(DeployType.OnlyIfNotExists, -1, false)]
        [InlineData(DeployType.OnlyIfNotExists, null, true)]
        [InlineData(DeployType.OnlyIfNewerOrNotExists, -1, true)]
        [InlineData(DeployType.OnlyIfNewerOrNotExists, 1, false)]
        [InlineData(DeployType.OnlyIfDifferentOrNotExists, 1, true)]
        [InlineData(DeployType.OnlyIfDifferentOrNotExists, 0, false)]
        [InlineData(DeployType.OnlyIfDifferentOrNotExists, null, true)]
        public void DeployTypeDecidesWhetherAFileIsCopied(DeployType pDeployType, int? pDestinationAgeInHours, bool pMustCopy)
        {
            DateTime lTime = new DateTime(2020, 1, 1, 12, 0, 0);
            string lSource = WriteFile("src/a.txt", "new");
            File.SetLastWriteTime(lSource, lTime);
            string lDestination = Path.Combine(folder, "dst/a.txt");
            if (pDestinationAgeInHours != null)
            {
                WriteFile("dst/a.txt", "old");
                File.SetLastWriteTime(lDestination, lTime.AddHours(pDestinationAgeInHours.Value));
            }
            CoreApplication lApplication = new CoreApplication();
            lApplication.ApplicationFileList.Add(FileOf(lSource, lDestination, pDeployType));
            List<string> lStarted = new List<string>();
            ApplicationFileHelper lHelper = new ApplicationFileHelper();
            lHelper.OnStartFileDeployHandler += (f, m) => lStarted.Add(m);
            lHelper.OnFinalizeFileDeployHandler += (f, m, c) => { };

            Assert.True(lHelper.CopyFiles(lApplication));

            Assert.Equal(pMustCopy ? "new" : "old", File.ReadAllText(lDestination));
            Assert.Equal(pMustCopy ? "Copiando..." : "Arquivo " + lDestination + " não precisa ser copiado:", lStarted.Single());
        }

        [Fact]
        public void AMissingSourceFailsTheDeploymentWithCopyFail()
        {
            CoreApplication lApplication = new CoreApplication { IdApplicationType = 0, DeApplicationPath = "" };
            lApplication.ApplicationFileList.Add(FileOf(Path.Combine(folder, "missing.txt"), Path.Combine(folder, "out/missing.txt"), DeployType.Always));
            FakeDeployView lView = new FakeDeployView();
            DeployPresenter lPresenter = new DeployPresenter(lView, lApplication, 12, "ABC", 3, 45, false, "||", "", "", false);
            List<string> lCaptions = new List<string>();

            using (CloseMessageBoxes(lCaptions))
            {
                lPresenter.DeployApplication();
            }

            Assert.False(lPresenter.WasDeployWithSucess);
            Assert.Single(lCaptions);
            Assert.Equal(new[] { "Não foi possível copiar todos os arquivos da aplicação." }, lView.Errors);
            Assert.False(File.Exists(Path.Combine(folder, "out/missing.txt")));
        }

        [Fact]
        public void RewritesTheProgramConfigCopiesWebConfigAndResolvesUserDir()
        {
            string lProgram = WriteFile("app/prog.exe", "");
            string lConfig = WriteFile("app/prog.exe.config", "<add key=\"path\" value=\"C:\\OLD\\data\" />");
            WriteFile("local/Web.config", "local");
            WriteFile("server/Web.config", "server");
            CoreApplication lApplication = new CoreApplication { IdApplicationType = 0, DeApplicationPath = lProgram, DeExtraApplicationPath = "%USERDIR%/extra" };
            FakeDeployView lView = new FakeDeployView();

            new DeployPresenter(lView, lApplication, 12, "ABC", 3, 45, false, @"c:\\old\\||/srv/new/", Path.Combine(folder, "local"), Path.Combine(folder, "server"), true).DeployApplication();

            Assert.Equal("<add key=\"path\" value=\"/srv/new/data\" />", File.ReadAllText(lConfig));
            Assert.Equal("local", File.ReadAllText(Path.Combine(folder, "server/Web.config")));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)), "extra"), lApplication.DeExtraApplicationPath);
            Assert.Empty(lView.Errors);
        }

        [Fact]
        public void FormApplicationFailsWhenItsLibraryIsMissing()
        {
            string lLibrary = Path.Combine(folder, "missing.dll");
            FakeDeployView lView = new FakeDeployView();

            Exception lException = Assert.Throws<Exception>(() => new DeployPresenter(lView, new CoreApplication { IdApplicationType = 3, DeApplicationPath = lLibrary, DeArguments = "7" }, 12, "ABC", 3, 45, false, "||", "", "", false).DeployApplication());

            Assert.Equal("Arquivo não encontrado: " + lLibrary + ".", lException.Message);
            Assert.Contains(lException.Message, lView.Errors.Single());
        }

        [Fact]
        public void BrowserApplicationOpensItsAddressWithTheUserCode()
        {
            CoreApplication lApplication = new CoreApplication { IdApplicationType = 2, DeApplicationPath = "http://127.0.0.1:9/app?user=<@CODE_USER>" };

            new DeployPresenter(new FakeDeployView(), lApplication, 12, "ABC", 3, 45, false, "||", "", "", false).DeployApplication();

            Form lBrowser = WinFormsApplication.OpenForms.Cast<Form>().Single(f => f is CysaNor.UI.Desktop.Forms.FrmBrivalorBrowser);
            Assert.Contains("http://127.0.0.1:9/app?user=ABC", lBrowser.Text);
            lBrowser.Close();
        }
    }

    public class TestPluginView : IPluginView
    {
        public ReturnDTO StartPlugin(PluginDTO pPluginDTO)
        {
            return new ReturnDTO { Object = "started " + pPluginDTO.User.IdUser };
        }

        public ReturnDTO FinishPlugin(PluginDTO pPluginDTO)
        {
            return new ReturnDTO();
        }
    }

    /// <summary>
    /// A window that only records what the presenter tells it.
    /// </summary>
    internal class FakeDeployView : IDeployView
    {
        public readonly List<string> Errors = new List<string>();
        public bool EnableBtnStart { set { } }
        public bool EnableBtnClose { set { } }
        public bool TmrMessageEnabled { get; set; }
        public void InsertApplicationFile(ApplicationFile pApplicationFile, string pDeMessage) { }
        public void UpdateQtFiles(string pDeMessage) { }
        public void UpdateApplicationFile(ApplicationFile pApplicationFile, string pDeMessage, bool pWasCopied) { }
        public void UpdateSumary(int pQtFiles, int pQtCopiedFiles, int pQtNotCopiedFiles) { }
        public void ShowError(string pDeMessage) { Errors.Add(pDeMessage); }
        public bool ShowQuestion(string pDeMessage) { return false; }
        public void ShowForm() { }
        public void HideForm() { }
        public void Close() { }
    }
}
