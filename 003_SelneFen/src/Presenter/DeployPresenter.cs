/*
 * Copies an application's files and then launches the application for the current user, reporting
 * progress to an IDeployView. DeployApplication shows the view and expands %USERDIR% in the paths.
 * For an executable that must not run twice, it raises an already running copy and stops.
 * Otherwise it copies files through ApplicationFileHelper, may rewrite the app's .config or copy a
 * Web.config, and starts the application in the way IdApplicationType selects. The helper's start
 * and finish events call ShowMessage and FinalizeShowMessage, which keep running file counts and
 * update the view. WasDeployWithSucess and pluginView are set during DeployApplication and read by
 * callers afterwards.
 */
using CysaNor.Deployer;
using CysaNor.Entity.Core;
using CysaNor.UI.Desktop;
using System;
using SHDocVw;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Configuration;
using System.Text;
using System.Windows.Forms;
using CysaNor.UI.Desktop.Forms;
using CysaNor.Util;
using CysaNor.DAL;
using CysaNor.DTO;
using CysaNor.IView;
using CysaNor.Entity;
using System.Runtime.InteropServices;
namespace SelneFen.Presenter
{
    public class DeployPresenter : IDisposable
    {                
        #region Attributes
        /// <summary>
        /// Performs the copies; every constructor subscribes ShowMessage and FinalizeShowMessage to
        /// its start and finish events.
        /// </summary>
        private  ApplicationFileHelper applicationFileHelper;
        private CysaNor.Entity.Core.Application application;
        private PluginDTO pluginDTO;
        /// <summary>
        /// These counters are changed only by the two event handlers and are never reset, so a
        /// second DeployApplication call on the same instance adds to the earlier totals.
        /// </summary>
        private  int qtFiles = 0;
        private  int qtCopiedFiles = 0;
        private  int qtNotCopiedFiles = 0;
        private IDeployView deployView;
        private int idUser;
        private string codeUser;
        private int idProject;
        private int idMenu;
        private IPluginView pluginView;
        private bool mustBlockOpenSameProcess;
        
       
        /// <summary>
        /// Reset to false at the start of DeployApplication; set to true when the file copy
        /// succeeds or is skipped. It stays false when a running instance is found and the method
        /// returns early.
        /// </summary>
        public bool WasDeployWithSucess { get; set; }
        /// <summary>
        /// Holds a pattern and its replacement joined by "||", e.g. "OldDir||NewDir"; an empty
        /// value or "||" alone means no rewrite.
        /// </summary>
        public string pathToReplaceAppConfig { get; set;}
        public string pathToCopyWebConfigLocalhost { get; set; }
        public string pathToCopyWebConfigServer { get; set; }
        private bool mustCopyWebConfig;
        #endregion

        #region Constructors 
        /// <summary>
        /// Wires the helper's events at construction, so the view must already accept
        /// InsertApplicationFile and UpdateApplicationFile calls before DeployApplication runs.
        /// </summary>
        public DeployPresenter(IDeployView pDeployView, CysaNor.Entity.Core.Application pApplication, int pIdUser, string pCodeUser, int pIdProject, int pIdMenu, bool pMustBlockOpenSameProcess, string pPathToReplaceAppConfig, string pPathToCopyWebConfigLocalhost, string pPathToCopyWebConfigServer, bool pMustCopyWebConfig)
        {
            this.codeUser = pCodeUser;
            this.idUser = pIdUser;
            this.idProject = pIdProject;
            this.idMenu = pIdMenu;
            this.mustBlockOpenSameProcess = pMustBlockOpenSameProcess;
            this.deployView = pDeployView;
            this.application = pApplication;
            this.pathToReplaceAppConfig = pPathToReplaceAppConfig;
            this.pathToCopyWebConfigLocalhost = pPathToCopyWebConfigLocalhost;
            this.pathToCopyWebConfigServer = pPathToCopyWebConfigServer;
            this.mustCopyWebConfig = pMustCopyWebConfig;
            this.applicationFileHelper = new ApplicationFileHelper();
            this.applicationFileHelper.OnStartFileDeployHandler += ShowMessage;
            this.applicationFileHelper.OnFinalizeFileDeployHandler += FinalizeShowMessage;
        }

        /// <summary>
        /// Passes "||" for the app config rewrite, which DeployApplication treats as nothing to
        /// replace, and turns off the Web.config copy.
        /// </summary>
        public DeployPresenter(IDeployView pDeployView, CysaNor.Entity.Core.Application pApplication, int pIdUser, string pCodeUser, int pIdProject, int pIdMenu, bool pMustBlockOpenSameProcess) 
            : this(pDeployView, pApplication, pIdUser, pCodeUser, pIdProject, pIdMenu, pMustBlockOpenSameProcess, "||",string.Empty, string.Empty,false)
        {            
        }

        /// <summary>
        /// Takes the user and application from the DTO and leaves codeUser, idProject, idMenu and
        /// the Web.config settings at their defaults. Only this constructor sets pluginDTO, which
        /// case 4 of DeployApplication dereferences.
        /// </summary>
        public DeployPresenter(IDeployView pDeployView, PluginDTO pPluginDTO)
        {
            pathToReplaceAppConfig = string.Empty;
            this.idUser = pPluginDTO.User.IdUser;
            this.deployView = pDeployView;
            this.pluginDTO = pPluginDTO;
            this.application = pPluginDTO.Menu.Application;
            this.applicationFileHelper = new ApplicationFileHelper();
            this.applicationFileHelper.OnStartFileDeployHandler += ShowMessage;
            this.applicationFileHelper.OnFinalizeFileDeployHandler += FinalizeShowMessage;
        }

        #endregion

        /// <summary>
        /// Order matters: paths are expanded before the running-instance check so the comparison
        /// with MainModule.FileName sees the real path, and files are copied before anything is
        /// launched. Any exception is shown in the view and then thrown again to the caller.
        /// </summary>
        public void DeployApplication()
        {
            WasDeployWithSucess = false;
            try
            {
                deployView.ShowForm();


                string lDeskTopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // %USERDIR% becomes the desktop path's parent folder, e.g. C:\Users\ana\Desktop
                // gives C:\Users\ana.
                application.DeApplicationPath = application.DeApplicationPath.Replace("%USERDIR%", Path.GetDirectoryName(lDeskTopPath));
                // Only DeApplicationPath is assumed non-null; the working folder and extra path
                // are optional.
                if (application.DeWorkingFolder != null)
                {
                    application.DeWorkingFolder = application.DeWorkingFolder.Replace("%USERDIR%", Path.GetDirectoryName(lDeskTopPath));
                }
                if (application.DeExtraApplicationPath != null)
                {
                    application.DeExtraApplicationPath = application.DeExtraApplicationPath.Replace("%USERDIR%", Path.GetDirectoryName(lDeskTopPath));
                }

                //Verifica se é para bloquear a abertura da mesma aplicação
                if (application.IdApplicationType == 1 && !application.AllowMultiplesInstances)
                {
                    FileInfo lDeFile = new FileInfo(application.DeApplicationPath);
                    Process[] pname = Process.GetProcessesByName(lDeFile.Name.Replace(".exe", ""));
                    foreach (Process p in pname)
                    {
                        // MainModule can throw for processes this user cannot inspect; those are
                        // skipped.
                        string lModuleFileName;
                        try
                        {
                            lModuleFileName = p.MainModule.FileName;
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        // Full paths are compared as exact, case-sensitive strings, so a copy
                        // running from another folder does not count. On a match the existing
                        // window comes forward, the close timer starts and nothing is copied or
                        // launched.
                        if (lModuleFileName == application.DeApplicationPath)
                        {
                            DeployPresenter.SetForegroundWindow(p.MainWindowHandle);
                            deployView.TmrMessageEnabled = true;
                            return;
                        }
                    }
                }

                // The bulk copy runs whenever a files path is set, independently of the per-file
                // list below.
                if (!string.IsNullOrEmpty(application.DeApplicationFilesPath))
                {
                    applicationFileHelper.CopyAllFiles(application);
                }

                // The per-file copy runs only when the list is non-empty and the machine name
                // lacks a hard-coded name; otherwise the deploy counts as successful without
                // copying. A failed copy shows an error, but the method carries on and still
                // launches.
                if (application.ApplicationFileList.Count > 0 && System.Environment.MachineName.IndexOf("AYTYSTA-DEVE") == -1)
                {
                    WasDeployWithSucess = applicationFileHelper.CopyFiles(application);
                    if (!WasDeployWithSucess)
                    {
                        deployView.ShowError(InternationalizationManager.GetString("msgCopyFail"));
                    }
                }
                else
                {
                    WasDeployWithSucess = true;
                }


                // Buttons switch whatever the copy result was.
                deployView.EnableBtnClose = true;
                deployView.EnableBtnStart = false;

                // The rewrite target is the executable path plus ".config", e.g. Tool.exe.config.
                if (!string.IsNullOrEmpty(pathToReplaceAppConfig) && !pathToReplaceAppConfig.Trim().Equals("||"))
                {
                    ReplacePathOnAppConfig(pathToReplaceAppConfig, application.DeApplicationPath.Trim());
                }
                                                
                // I - Copia o Web.Config

                if (mustCopyWebConfig)
                {
                    // Both directories must exist. GetFiles(...)[0] throws when a folder holds no
                    // Web.config, and that exception reaches the catch below. The localhost file
                    // overwrites the server one.
                    if ((!string.IsNullOrEmpty(pathToCopyWebConfigLocalhost) || !string.IsNullOrEmpty(pathToCopyWebConfigServer))
                        && Directory.Exists(pathToCopyWebConfigLocalhost) && Directory.Exists(pathToCopyWebConfigServer))
                    {
                        string lPathToCopyWebConfigLocalhost = Directory.GetFiles(pathToCopyWebConfigLocalhost, "Web.config")[0].ToString();
                        string lPathToCopyWebConfigServer = Directory.GetFiles(pathToCopyWebConfigServer, "Web.config")[0].ToString();
                        File.Copy(lPathToCopyWebConfigLocalhost, lPathToCopyWebConfigServer, true);
                    }
                    else
                    {
                        MessageBox.Show("Caminho Local ou Server para copiar o web.config não existe. Web.config não foi substituido.");
                    }
                }
                

                // An IdApplicationType with no matching case copies files but launches nothing.
                switch (application.IdApplicationType)
                {
                    case 1:
                        // The extra executable runs first, and WaitForExit blocks this method
                        // until it ends. If the file is missing only an error is shown, and the
                        // main executable is still started.
                        if (application.DeExtraApplicationPath != null)
                        {
                            if (File.Exists(application.DeExtraApplicationPath))
                            {
                                ProcessStartInfo lExtra = new ProcessStartInfo(application.DeExtraApplicationPath);
                                lExtra.WorkingDirectory = application.DeWorkingFolder;
                                lExtra.UseShellExecute = false;
                                Process lExtraProcess = Process.Start(lExtra);
                                lExtraProcess.WaitForExit();
                            }
                            else
                                deployView.ShowError(string.Format(InternationalizationManager.GetString("msgFailExecutingFile"), application.DeExtraApplicationPath));
                        }

                        var lApplicationPath = application.DeApplicationPath.Trim();

                        if (File.Exists(lApplicationPath))
                        {
                            ProcessStartInfo lResult = new ProcessStartInfo(lApplicationPath, application.DeArguments);
                            lResult.WorkingDirectory = application.DeWorkingFolder;
                            // For a path containing a hard-coded name and ".exe"
                            // (case-insensitive), the configured arguments are replaced by ids.
                            // For example, idUser 7, idProject 3 and idMenu 12 give "7 3 12", or
                            // "7 3" without the menu flag. If DeArguments contains <@CODE_USER>,
                            // the user code is appended: "7 3 12 abc".
                            if (application.DeApplicationPath.ToLower().Contains("brivalor") && application.DeApplicationPath.ToLower().Contains(".exe"))
                            {

                                if (application.MustSendIdMenuArgument)
                                {
                                    lResult.Arguments = idUser.ToString() + " " + idProject.ToString() + " " + idMenu.ToString();
                                }
                                else
                                {
                                    lResult.Arguments = idUser.ToString() + " " + idProject.ToString();
                                }

                                if (!String.IsNullOrEmpty(application.DeArguments) && application.DeArguments.Contains("<@CODE_USER>"))
                                {
                                    lResult.Arguments = lResult.Arguments + " " + this.codeUser;
                                }
                            }
                            // The form is hidden before the launch, and the timer started below
                            // later closes it.
                            deployView.HideForm();
                            // On machines whose name contains certain hard-coded strings, the
                            // final file name and arguments are shown before starting.
                            if(Environment.MachineName.ToUpper().Contains("NOTE-DEVA") || Environment.MachineName.ToUpper().Contains("AYTYSTA"))
                            {
                                MessageBox.Show("Parâmetros enviados para " + lResult.FileName + ":" + lResult.Arguments);
                            }
                            Process.Start(lResult);

                            deployView.TmrMessageEnabled = true;
                        }
                        else
                            deployView.ShowError(string.Format(InternationalizationManager.GetString("msgFailExecutingFile"), application.DeApplicationPath));
                        break;
                    case 2:
                        // The must_use_iexplorer setting chooses Internet Explorer automation with
                        // its bars hidden; otherwise the internal browser form is used. Both
                        // branches write the <@CODE_USER> substitution back into the shared
                        // application object.
                        if (System.Configuration.ConfigurationSettings.AppSettings["must_use_iexplorer"] != null && System.Configuration.ConfigurationSettings.AppSettings["must_use_iexplorer"].ToBool())
                        {
                            InternetExplorer ie = new InternetExplorer();
                            ie.AddressBar = false;
                            ie.MenuBar = false;
                            ie.ToolBar = 0;
                            ie.StatusBar = false;
                            ie.Visible = true;
                            // The same empty value is passed for flags, target, post data and
                            // headers.
                            object lFakeValue = Type.Missing;
                            application.DeApplicationPath = application.DeApplicationPath.Replace("<@CODE_USER>", codeUser);
                            ie.Navigate(application.DeApplicationPath, ref lFakeValue, ref lFakeValue, ref lFakeValue, ref lFakeValue);

                        }
                        else
                        {
                            BrowserDTO lBrowser = new BrowserDTO();
                            lBrowser.AllowPopups = false;
                            lBrowser.CanAlternateWindows = true;
                            
                            application.DeApplicationPath = application.DeApplicationPath.Replace("<@CODE_USER>", codeUser);

                            lBrowser.Url = application.DeApplicationPath;
                            FrmBrivalorBrowser lfrmBrowser = new FrmBrivalorBrowser();
                            

                            // browserSize is "width;height". For example, "800;600" sizes the form
                            // 800x620, because 20 pixels are added to the form's height only,
                            // while the DTO keeps the raw string. A value with any other number of
                            // parts is ignored.
                            if (System.Configuration.ConfigurationSettings.AppSettings["browserSize"] != null)
                            {
                                string[] lBrowserSize = System.Configuration.ConfigurationSettings.AppSettings["browserSize"].Split(';');
                                if (lBrowserSize.Length == 2)
                                {
                                    lfrmBrowser.Size = new System.Drawing.Size(lBrowserSize[0].ToInt(), lBrowserSize[1].ToInt() + 20);
                                    lBrowser.Size = System.Configuration.ConfigurationSettings.AppSettings["browserSize"].ToString();
                                }
                            }
                            lfrmBrowser.StartForm(lBrowser);
                            
                        }


                        deployView.TmrMessageEnabled = true;
                        break;
                    case 3:
                        // Loads an assembly and opens a fixed form type built with (idUser,
                        // DeArguments as int). Convert.ToInt32 gives 0 for null and throws for
                        // non-numeric text. On machines with certain hard-coded names, the path is
                        // replaced by a fixed local build path.
                        var applicationPath = application.DeApplicationPath;
                        if (Environment.MachineName.IndexOf("NOTE-DEVA_") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STA06") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STA05") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STAXX") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STA07") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STA09X") != -1 || Environment.MachineName.IndexOf("DEVB-LAPTOP") != -1 || Environment.MachineName.IndexOf("DEVC-PC") != -1 || Environment.MachineName.IndexOf("DEVDNOTE") != -1 || Environment.MachineName.IndexOf("BRIVALOR-STA08") != -1)
                        {
                            applicationPath = "C:\\brivalor\\SourceCode\\CSharp\\App\\SlnBrivalorCRM\\BrivalorCRMCommonFrontEndDesktop\\bin\\Release\\BrivalorCRMCommonFrontEndDesktop.dll";
                        }
                        if (!System.IO.File.Exists(applicationPath))
                        {
                            throw new Exception(string.Format(InternationalizationManager.GetString("msgFileNotFound"), applicationPath));
                        }
                        Assembly a = Assembly.LoadFrom(applicationPath);
                        Type typePlugin = a.GetType("BrivalorCRMCommonFrontEndDesktop.Views.FrmContainer");
                        object[] lParameters = new object[] { idUser, Convert.ToInt32(application.DeArguments) };
                        // Activator picks the constructor that matches two ints; if GetType found
                        // no such type, this call throws.
                        object o = Activator.CreateInstance(typePlugin, lParameters);

                        var lTeste = (System.Windows.Forms.Form)o;
                        lTeste.Show();
                        break;
                        
                    case 4:
                        // Depends on pluginDTO, which only the PluginDTO constructor sets.
                        var lApplicationPath2 = application.DeApplicationPath;
                        
                        if (System.IO.File.Exists(lApplicationPath2))
                        {
                            Assembly lAssemblyPlugin = Assembly.LoadFrom(lApplicationPath2);
                            // Menu.Url must hold the full type name of the plugin class within the
                            // assembly.
                            Type lTypePlugin = lAssemblyPlugin.GetType(pluginDTO.Menu.Url);
                            
                            if (lTypePlugin == null)
                            {
                                // Está erro porque a Url do menu não contempla o tipo de form que contem o plugin
                                StringBuilder sb = new StringBuilder();
                                // Lists every type in the assembly in the error message, e.g.
                                // "A.FrmOne, A.FrmTwo", so the right name for Menu.Url can be
                                // found.
                                foreach (Type item in lAssemblyPlugin.GetTypes())
                                {
                                    sb.Append(item.FullName + ", ");
                                }
                                throw new Exception(string.Format(" typePlugin is null. Menu: {0}. Url: {1}. Assembly Types: {2}", pluginDTO.Menu.DeMenu, pluginDTO.Menu.Url, sb.GetWithOutLastComma()));
                            }

                            // Needs a parameterless constructor, and the type must implement
                            // IPluginView or the cast throws. DeployApplicationPlugin returns this
                            // object.
                            pluginView = (IPluginView)Activator.CreateInstance(lTypePlugin);
                        }
                        else
                            deployView.ShowError(string.Format(InternationalizationManager.GetString("msgFailExecutingFile"), application.DeApplicationPath));
                        break;
                }
            }
            catch (Exception ex)
            {
                deployView.ShowError(string.Format("Erro {0}.", ex.ToString()));
                throw ex;
            }
        }


        /// <summary>
        /// Reads the whole file, replaces every case-insensitive match, and writes the file back;
        /// nothing happens if the file is absent. The first part is a regular expression, not
        /// literal text, so characters such as '.' or '\' keep their regex meaning, and '$' is
        /// special in the replacement. A value without both parts makes the indexing throw.
        /// </summary>
        private void ReplacePathOnAppConfig(string pPathToReplaceAppConfig, string pApplicationFilePath)
        {
            string lAppConfigFilePath = pApplicationFilePath + ".config";

            if (File.Exists(lAppConfigFilePath))
            {
                string[] lPathToReplaceAppConfig = pPathToReplaceAppConfig.Split(new string[] {"||"}, StringSplitOptions.RemoveEmptyEntries);
                StreamReader Reader = new StreamReader(lAppConfigFilePath);
                string strData = Reader.ReadToEnd();
                Reader.Close();
                strData = System.Text.RegularExpressions.Regex.Replace(strData, lPathToReplaceAppConfig[0], lPathToReplaceAppConfig[1], System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                StreamWriter Writer = new StreamWriter(lAppConfigFilePath);
                Writer.Write(strData);
                Writer.Flush();
                Writer.Close();
            }


        }
        /// <summary>
        /// The Win32 call used to raise an already running instance's main window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        
        /// <summary>
        /// Returns the view created by case 4. The result is null for other application types or
        /// when the plugin file is missing.
        /// </summary>
        public IPluginView DeployApplicationPlugin()
        {
            DeployApplication();
            return pluginView;
        }

        /// <summary>
        /// Handles the helper's start event: counts the file and adds its row to the view.
        /// </summary>
        private  void ShowMessage(ApplicationFile pApplicationFile, string pDeMessage)
        {
            qtFiles++;
            deployView.InsertApplicationFile(pApplicationFile, pDeMessage);
            deployView.UpdateQtFiles(string.Format(InternationalizationManager.GetString("msgTotalFiles"), qtFiles.ToString()));
        }

        /// <summary>
        /// Handles the finish event: replaces the file's row and counts it as copied or not copied.
        /// Together those two counts equal qtFiles only when every start is followed by a finish.
        /// </summary>
        private  void FinalizeShowMessage(ApplicationFile pApplicationFile, string pDeMessage, bool pWasCopied)
        {
            deployView.UpdateApplicationFile(pApplicationFile, pDeMessage, pWasCopied);
            if (pWasCopied)
            {
                qtCopiedFiles++;
            }
            else
            {
                qtNotCopiedFiles++;
            }
            deployView.UpdateSumary(qtFiles, qtCopiedFiles, qtNotCopiedFiles);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases no resources; it only clears two references, so a later DeployApplication call
        /// would fail on the null application.
        /// </summary>
        public void Dispose()
        {
            application = null;
            applicationFileHelper = null;
        }

        #endregion
    }
}
