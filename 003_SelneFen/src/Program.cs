using System;
using CysaNor.Util;
using WinFormsApplication = System.Windows.Forms.Application;

namespace SelneFen
{
    /// <summary>
    /// Start: SelneFen.exe application.xml idUser idProject idMenu codeUser. The file holds the
    /// Application to deploy with its ApplicationFileList, as SerializeUtil writes it. The
    /// deployment runs inside the ApplicationDeployer constructor; the program then lives until
    /// its last window is closed.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] pArgs)
        {
            CysaNor.Entity.Core.Application lApplication =
                (CysaNor.Entity.Core.Application)SerializeUtil.Deserialize(typeof(CysaNor.Entity.Core.Application), pArgs[0]);
            new ApplicationDeployer(lApplication, int.Parse(pArgs[1]), pArgs[4], int.Parse(pArgs[2]), int.Parse(pArgs[3]), false);
            WinFormsApplication.Idle += (pSender, pEventArgs) =>
            {
                if (WinFormsApplication.OpenForms.Count == 0)
                {
                    WinFormsApplication.ExitThread();
                }
            };
            WinFormsApplication.Run();
        }
    }
}
