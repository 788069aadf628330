/*
 * Static helpers that write text files, count a file's lines, create folders and delete files.
 * Each method opens and closes its own file or folder handle, so they can be called in any order.
 * Most failures while creating folders or deleting files become a false result. DeleteFiles is the
 * exception: it reports its error through MessageHelperFactory and returns nothing.
 */
using System;
using System.Text;
using System.IO;
using CysaNor.UI;
using CysaNor.DTO;
using CysaNor.Presenter;

namespace CysaNor.IO
{
    public class FileUtil
    {
        #region Public Methods

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one, and WriteLine adds a line
        /// terminator after the builder's text.
        /// </summary>
        public static void WriteFile(StringBuilder pStringBuilder, String pFileName)
        {
            TextWriter tw = new StreamWriter(pFileName);            
            tw.WriteLine(pStringBuilder.ToString());                
            tw.Close();
        }

        public static void WriteFile(String pContent, String pFileName)
        {
            TextWriter tw = new StreamWriter(pFileName);
            tw.WriteLine(pContent);
            tw.Close();
        }

        /// <summary>
        /// Reads the file to its end one line at a time. A last line without a terminator still
        /// counts, and an empty file gives 0.
        /// </summary>
        public static Int32 GetQtFileLines(String pNmFilePath)
        {
            StreamReader objReader = File.OpenText(pNmFilePath);
            Int32 Qt = 0;

            while (objReader.ReadLine() != null)
            {
                Qt += 1;
            }
            objReader.Close();

            return Qt;
        }

        /// <summary>
        /// An existing folder gives true whatever pMustCreate says. A missing folder gives false
        /// when creation is not requested or when CreateDirectory throws.
        /// </summary>
        public static Boolean CreateDirectory(String pFolderBase, Boolean pMustCreate)
        {
            Boolean lResult;
            if (!Directory.Exists(pFolderBase))
            {
                if (pMustCreate)
                {
                    try
                    {
                        Directory.CreateDirectory(pFolderBase);
                        lResult = true;
                    }
                    catch
                    {
                        lResult = false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

            return lResult;
        }

        /// <summary>
        /// Deletes only the files directly in the folder, not subfolders. The first failure ends
        /// the loop and returns false, but files deleted before it stay deleted.
        /// </summary>
        public static Boolean DeleteFilesInDirectory(String pFolderBase)
        {
            String[] lFileNames;
            Boolean lResultado;

            try
            {
                lFileNames = Directory.GetFiles(pFolderBase);

                foreach (String lFileName in lFileNames)
                {
                    File.Delete(lFileName);
                }
                lResultado = true;
            }
            catch
            {
                lResultado = false;
            }

            return lResultado;

        }

        /// <summary>
        /// pQtDay is added to the current time, so with pQtDay = -7 a file matching the pattern is
        /// deleted when it was last written more than seven days ago.
        /// </summary>
        public static void DeleteFiles(String pFolderBase, String pSearchPattern, Int32 pQtDay)
        {
            DirectoryInfo lDirectoryInfo = new DirectoryInfo(pFolderBase);
            try
            {
                FileInfo[] files = lDirectoryInfo.GetFiles(pSearchPattern);

                foreach (FileInfo lFile in files)
                {
                    if (lFile.LastWriteTime < DateTime.Now.AddDays(pQtDay))
                    {
                        // Clearing the read-only flag first lets Delete remove read-only files
                        // too.
                        lFile.IsReadOnly = false;
                        lFile.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the loop, and the files after it are kept; the error is
                // shown as a message and not rethrown.
                MessageHelperFactory.ShowMessage(new ShowMessageDTO("Error at DeleteFiles: " + ex.ToString(), MessageType.Error));
            }

        }

        public static Boolean FilesExists(String pFile)
        {
            return File.Exists(pFile);
        }

        public static Boolean DirectoryExists(String pDirectory)
        {
            return Directory.Exists(pDirectory);
        }
        #endregion
    }
}
