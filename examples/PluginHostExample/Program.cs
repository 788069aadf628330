using System;
using System.IO;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.IView;
using SelneFen;

namespace PluginHostExample
{
    /// <summary>
    /// Does the part of the program that loads plugins: PluginHostExample.exe plugin.dll
    /// [type name]. The deployer copies the plugin DLL into ~/selnefen-plugins, loads the view
    /// named by the menu's Url from there, and this host starts it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] pArgs)
        {
            string lDestination = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "selnefen-plugins", Path.GetFileName(pArgs[0]));
            CysaNor.Entity.Core.Application lApplication = new CysaNor.Entity.Core.Application { IdApplicationType = 4, DeApplicationPath = lDestination };
            lApplication.ApplicationFileList.Add(new ApplicationFile { DeApplicationFile = Path.GetFileName(pArgs[0]), NmSource = Path.GetFullPath(pArgs[0]), NmDestination = lDestination, IdDeployType = DeployType.Always, IsActive = true });
            PluginDTO lPluginDTO = new PluginDTO
            {
                User = new User { IdUser = 12 },
                Menu = new Menu { IdMenu = 45, DeMenu = "Exemplo", Url = pArgs.Length > 1 ? pArgs[1] : "PluginExample.ExamplePluginView", Application = lApplication }
            };

            IPluginView lView = new ApplicationDeployer(lPluginDTO).DeployApplicationPlugin();
            Console.WriteLine(lView.StartPlugin(lPluginDTO).Object);
            return 0;
        }
    }
}
