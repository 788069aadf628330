/*
 * Copies an application's files to their destinations, either entry by entry from its file list or
 * by mirroring a whole source folder tree, and uses each file's deploy type to decide whether to
 * copy it. Progress goes out through the two public handler fields: the start handler fires before
 * each copy and for each skip, and the finalize handler fires after each copy or failure. Both
 * handlers are called directly, so both must be set before either copy method runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using CysaNor.Entity.Core;
using CysaNor.Util.Third;
using CysaNor.UI.Desktop;

namespace CysaNor.Deployer
{
    public class ApplicationFileHelper
    {
        public StartFileDeployHandler OnStartFileDeployHandler;
        public FinalizeFileDeployHandler OnFinalizeFileDeployHandler;

        public delegate void FinalizeFileDeployHandler(ApplicationFile pApplicationFile, string pMsg, bool pWasCopied);

        public delegate void StartFileDeployHandler(ApplicationFile pApplicationFile, string pMsg);

        public bool CopyFiles(CysaNor.Entity.Core.Application pApplication)
        {
            bool result = true;

            string userDirectory;

            foreach (ApplicationFile applicationFile in pApplication.ApplicationFileList)
            {
                userDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The expanded path is written back into the entry, so it stays expanded after the
                // call, inactive entries included. Example: a Desktop of C:\Users\name\Desktop
                // turns "%USERDIR%\App\a.dll" into "C:\Users\name\App\a.dll".
                applicationFile.NmDestination = applicationFile.NmDestination.Replace("%USERDIR%", Path.GetDirectoryName(userDirectory));
                // HasToCopy sits outside the try, so the exception it throws for an unknown deploy
                // type is not caught inside CopyFiles.
                if (applicationFile.IsActive && HasToCopy(applicationFile))
                {
                    if (! File.Exists(applicationFile.NmSource))
                    {
                        // A missing source ends the whole call at once with false: later entries
                        // are not processed and no finalize handler fires. Copy failures are
                        // different, because the catch handles them one file at a time.
                        MessageBox.Show("Arquivo origem " + applicationFile.NmSource + " não existe!");
                        return false;
                    }

                    try
                    {
                        // This call is inside the try, so an exception from the start handler is
                        // reported like a failed copy.
                        OnStartFileDeployHandler(applicationFile, "Copiando...");
                        // The destination's folder is created when missing.
                        string destinationDirectory = Path.GetDirectoryName(applicationFile.NmDestination);
                        if (!Directory.Exists(destinationDirectory))
                        {
                            Directory.CreateDirectory(destinationDirectory);
                        }

                        File.Copy(applicationFile.NmSource, applicationFile.NmDestination, true);

                        if (applicationFile.MustInstallOnGAC)
                        {
                            // GAC registration uses the copied destination file, so it runs only
                            // after a successful copy.
                            FusionInstall.AddAssemblyToCache(applicationFile.NmDestination);
                        }
                        OnFinalizeFileDeployHandler(applicationFile, string.Format("Arquivo '{0}' copiado com sucesso!", applicationFile.NmSource), true);
                    }
                    catch (Exception ex)
                    {
                        MessageHelper.ShowMessage(ex.Message);
                        // After a failure the loop goes on with the next entry.
                        OnFinalizeFileDeployHandler(applicationFile, ex.Message, false);
                        result = false;
                    }
                }
                else
                {
                    // Skips, inactive entries included, are reported through the start handler
                    // only, with no finalize call.
                    OnStartFileDeployHandler(applicationFile, string.Format("Arquivo {0} não precisa ser copiado:", applicationFile.NmDestination));
                }
            }


            // False if any copy threw.
            return result;
        }

        /// <summary>
        /// Expands "%USERDIR%" in the application's files path and working folder as CopyFiles
        /// does. It then mirrors the first folder into the second and applies the application's
        /// single deploy type to every file.
        /// </summary>
        public bool CopyAllFiles(CysaNor.Entity.Core.Application pApplication)
        {
            string userDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string nmSourceFolder = pApplication.DeApplicationFilesPath.Replace("%USERDIR%", Path.GetDirectoryName(userDirectory));
            string nmDestinationFolder = pApplication.DeWorkingFolder.Replace("%USERDIR%", Path.GetDirectoryName(userDirectory));

            return CopyFolder(nmSourceFolder, nmDestinationFolder, pApplication.IdDeployType);
        }

        /// <summary>
        /// Recursive: copies this folder's files first, then each subfolder's tree, and creates
        /// destination folders along the way.
        /// </summary>
        private bool CopyFolder(string pNmSourceFolder, string pNmDestinationFolder, DeployType pIdDeployType)
        {
            bool result = true;
            // Gives the catch an entry to report if a failure comes before the first file's entry
            // is built.
            ApplicationFile applicationFile = new ApplicationFile();

            try
            {
                if (!Directory.Exists(pNmDestinationFolder))
                {
                    Directory.CreateDirectory(pNmDestinationFolder);
                }

                // Copy all the files
                string[] files = Directory.GetFiles(pNmSourceFolder);
                foreach (string file in files)
                {
                    string fileName = Path.GetFileName(file);
                    // Despite their names, sourceDir and destDir hold file paths.
                    string sourceDir = Path.Combine(pNmSourceFolder, fileName);
                    string destDir = Path.Combine(pNmDestinationFolder, fileName);

                    applicationFile = new ApplicationFile();
                    applicationFile.NmSource = sourceDir;
                    applicationFile.NmDestination = destDir;
                    applicationFile.DeApplicationFile = fileName;
                    applicationFile.IdDeployType = pIdDeployType;

                    // There is no IsActive check here, because each entry is built fresh from a
                    // file found on disk.
                    if (HasToCopy(applicationFile))
                    {
                        OnStartFileDeployHandler(applicationFile, "Copiando...");
                        File.Copy(sourceDir, destDir, true);
                        OnFinalizeFileDeployHandler(applicationFile, string.Format("Arquivo '{0}' copiado com sucesso!", sourceDir), true);
                    }
                    else
                    {
                        OnStartFileDeployHandler(applicationFile, string.Format("Arquivo {0} não precisa ser copiado:", applicationFile.NmDestination));
                    }

                }

                // Copy all the sub folders
                String[] subDirectories = Directory.GetDirectories(pNmSourceFolder);
                foreach (String subDirectory in subDirectories)
                {
                    string directoryName = Path.GetFileName(subDirectory);
                    string sourceDir = Path.Combine(pNmSourceFolder, directoryName);
                    string destDir = Path.Combine(pNmDestinationFolder, directoryName);

                    CopyFolder(sourceDir, destDir, pIdDeployType);
                }
            }
            catch (Exception ex)
            {
                // One exception ends the rest of this folder's files and subfolders. The entry
                // reported is the last one built.
                result = false;
                OnFinalizeFileDeployHandler(applicationFile, ex.Message, false);
            }

            return result;
        }

        /// <summary>
        /// "Newer" compares local write times with &gt;, and "different" compares UTC write times
        /// with !=. Example: with the source written at 10:00 and the destination at 11:00,
        /// OnlyIfNewerOrNotExists gives false and OnlyIfDifferentOrNotExists gives true. A missing
        /// destination gives true for every known type; an unknown type throws.
        /// </summary>
        private bool HasToCopy(ApplicationFile pApplicationFile)
        {
            switch (pApplicationFile.IdDeployType)
            {
                case DeployType.Always:
                    return true;

                case DeployType.OnlyIfNotExists:
                    return !File.Exists(pApplicationFile.NmDestination);

                case DeployType.OnlyIfNewerOrNotExists:
                    if (!File.Exists(pApplicationFile.NmDestination))
                    {
                        return true;
                    }
                    else
                    {
                        return (File.GetLastWriteTime(pApplicationFile.NmSource) > File.GetLastWriteTime(pApplicationFile.NmDestination));
                    }

                case DeployType.OnlyIfDifferentOrNotExists:
                    if (!File.Exists(pApplicationFile.NmDestination))
                    {
                        return true;
                    }
                    else
                    {
                        return (File.GetLastWriteTimeUtc(pApplicationFile.NmSource) != File.GetLastWriteTimeUtc(pApplicationFile.NmDestination));
                    }

                default:
                    throw new Exception("Arquivo sem IdDeployType" + pApplicationFile.DeApplicationFile);
            }
        } 
    }
}
