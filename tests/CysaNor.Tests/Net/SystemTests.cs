using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CysaNor.Desktop;
using CysaNor.Util;
using Microsoft.CSharp;
using Xunit;

namespace CysaNor.Tests.Net
{
    /// <summary>
    /// SystemUtil's process and form helpers, OperatingSystemUtil, and the Windows-only calls, which
    /// fail here as on any machine without those libraries.
    /// </summary>
    public class SystemTests
    {
        private const string RestartProgram = @"
using System.IO;
using System.Threading;
class RestartProgram
{
    static void Main(string[] pArgs)
    {
        File.AppendAllText(pArgs[0], string.Join("" "", pArgs) + ""\n"");
        if (File.ReadAllLines(pArgs[0]).Length == 1)
        {
            CysaNor.Util.SystemUtil.RestartAndTryEndThreadAndProcess();
            Thread.Sleep(30000);
            File.AppendAllText(pArgs[0], ""not killed\n"");
        }
    }
}";

        [Fact]
        public void RestartStartsTheProgramAgainWithItsArgumentsAndKillsThisOne()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "net-restart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            try
            {
                string lCysaNor = typeof(SystemUtil).Assembly.Location;
                File.Copy(lCysaNor, Path.Combine(lFolder, Path.GetFileName(lCysaNor)));
                CompilerParameters lParameters = new CompilerParameters(new[] { lCysaNor, "System.Windows.Forms.dll" }, Path.Combine(lFolder, "restart.exe"));
                lParameters.GenerateExecutable = true;
                CompilerResults lResults = new CSharpCodeProvider().CompileAssemblyFromSource(lParameters, RestartProgram);
                Assert.DoesNotContain(lResults.Errors.Cast<CompilerError>(), e => !e.IsWarning);

                string lLog = Path.Combine(lFolder, "runs.txt");
                using (Process lFirst = Process.Start(new ProcessStartInfo("mono", "restart.exe " + lLog + " second-arg")
                { UseShellExecute = false, WorkingDirectory = lFolder }))
                {
                    Assert.True(lFirst.WaitForExit(20000));
                    Assert.NotEqual(0, lFirst.ExitCode);
                }
                for (int i = 0; i < 100 && File.ReadAllLines(lLog).Length < 2; i++)
                {
                    Thread.Sleep(200);
                }
                Assert.Equal(new[] { lLog + " second-arg", lLog + " second-arg" }, File.ReadAllLines(lLog));
            }
            finally
            {
                Thread.Sleep(500);
                Directory.Delete(lFolder, true);
            }
        }

        [Fact]
        public void FormsAreHiddenAndBroughtToFrontByName()
        {
            using (Form lForm = new Form { Name = "FrmNet" + Guid.NewGuid().ToString("N"), ShowInTaskbar = false })
            {
                lForm.Show();
                SystemUtil.BringFormToFront(lForm.Name);
                Assert.True(lForm.Visible);
                Assert.False(lForm.TopMost);

                // From another thread the call goes through the form's own thread.
                Thread lWorker = new Thread(() => SystemUtil.HideForm(lForm.Name));
                lWorker.Start();
                for (int i = 0; i < 500 && lWorker.IsAlive; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.False(lWorker.IsAlive);
                Assert.False(lForm.Visible);

                SystemUtil.HideForm("NoSuchForm");
                SystemUtil.BringFormToFront("NoSuchForm");
            }
        }

        [Fact]
        public void OperatingSystemIsUnknownOutsideWindows()
        {
            Assert.Equal(PlatformID.Unix, Environment.OSVersion.Platform);
            Assert.Equal(OperatingSystems.Unknown, OperatingSystemUtil.GetCurrent());
            Assert.False(SystemUtil.IsUsingTS());
        }

        [Theory]
        [InlineData("GetGuiResourcesGdi", typeof(EntryPointNotFoundException))]
        [InlineData("GetWindowHandlesForCurrentProcess", typeof(EntryPointNotFoundException))]
        [InlineData("SHGetFileInfo", typeof(DllNotFoundException))]
        [InlineData("ReleaseCapture", typeof(EntryPointNotFoundException))]
        [InlineData("EnableProxy", typeof(NullReferenceException))]
        public void WindowsOnlyCallsFailAsWithoutWindows(string pCall, Type pException)
        {
            Action lCall;
            switch (pCall)
            {
                case "GetGuiResourcesGdi": lCall = () => SystemUtil.GetGuiResourcesGdi(); break;
                case "GetWindowHandlesForCurrentProcess": lCall = () => SystemUtil.GetWindowHandlesForCurrentProcess(IntPtr.Zero); break;
                case "SHGetFileInfo":
                    lCall = () =>
                    {
                        SHFILEINFO lInfo = new SHFILEINFO();
                        APIHelper.SHGetFileInfo(Path.GetTempPath(), 0, ref lInfo, 0, APIHelper.SHGFI_ICON);
                    };
                    break;
                case "ReleaseCapture": lCall = () => APIHelper.ReleaseCapture(); break;
                default: lCall = () => NetUtil.EnableProxy(true); break;
            }
            Assert.Equal(pException, Record.Exception(lCall).GetType());
        }
    }
}
