/*
 * StringBuilder extension methods. They append a value plus a newline, save the contents to a
 * timestamped log file or to a named file through FileUtil, and strip the last comma from the
 * built text.
 */
using System;
using System.Web;
using System.Text;
using CysaNor.IO;
using System.Configuration;
using System.Windows.Forms;


namespace CysaNor.Util
{
    public static class StringBuilderExtension
    {
        /// <summary>
        /// Calls ToString on pValue, so a null value throws.
        /// </summary>
        public static void AppendWithNewLineOld(this StringBuilder pSb, object pValue)
        {
            pSb.Append(pValue.ToString() + Environment.NewLine);
        }

        public static void SaveToLogFile(this StringBuilder pSb)
        {
            pSb.SaveToLogFile(false);
        }

        /// <summary>
        /// The "log_folder" setting is used as a raw prefix, so it must end with a path separator;
        /// a folder picked in the dialog gets a backslash appended. The file name is built from the
        /// time to the second, so two saves within the same second target the same file.
        /// </summary>
        public static void SaveToLogFile(this StringBuilder pSb, Boolean pCanChooseFolder)
        {
            String lFolder = ConfigurationSettings.AppSettings["log_folder"];

            if (lFolder == null)
            {
                if (pCanChooseFolder)
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();

                    fbd.Description = InternationalizationManager.GetString("msgSelectLogFolder");
                    // Cancelling the dialog leaves SelectedPath empty, which leads to the
                    // exception below.
                    fbd.ShowDialog();

                    if (fbd.SelectedPath == "")
                        throw new Exception(InternationalizationManager.GetString("msgFolderNotSelected"));

                    lFolder = fbd.SelectedPath + @"\";
                }
                else
                    throw new Exception(InternationalizationManager.GetString("msgFolderNotSpecified"));

            }

            String lFileName = lFolder + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".log";
            FileUtil.WriteFile(pSb, lFileName);
        }

        public static void SaveToFile(this StringBuilder pSb, String pFileName)
        {
            FileUtil.WriteFile(pSb, pFileName);
        }

        /// <summary>
        /// Removes the last comma wherever it appears, not only a trailing one. For example, "a,b,"
        /// becomes "a,b", but "a,b,c" becomes "a,bc".
        /// </summary>
        public static String GetWithOutLastComma(this StringBuilder pSb)
        {
            if (pSb.ToString().Contains(","))
                return pSb.ToString().Remove(pSb.ToString().LastIndexOf(","),1);
            else
                return pSb.ToString();
        }
    }
}
