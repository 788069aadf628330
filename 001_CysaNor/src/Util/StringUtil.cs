#region Imports

using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion Imports

namespace CysaNor.Util
{
    /// <summary>
    /// Summary description for Utils.
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// Appends a StringBuilder with a new line
        /// </summary>
        /// <param name="pStringBuilder">StringBuilder to append</param>
        /// <param name="pValue">Value to append</param>
        public static void AppendWithNewLine(StringBuilder pStringBuilder, object pValue)
        {
            pStringBuilder.Append(pValue + Environment.NewLine);
        }

        /// <summary>
        /// Returns DBName from C# Name
        /// </summary>
        /// <param name="pNmInCSharp">C# name</param>
        /// <returns>DB Name</returns>
        public static string GetDBNameFromCSharpName(string pNmInCSharp)
        {
            string nmInDB = "";
            if (!string.IsNullOrEmpty(pNmInCSharp))
            {
                // Any character other than A–Z is copied as is; each capital after the first
                // character gets an underscore before it, so "IdQuery" becomes ID_QUERY and
                // "IsXML" becomes IS_X_M_L.
                Regex regex = new Regex("[^A-Z]");

                // The first character never gets an underscore, even when it is upper case.
                nmInDB = pNmInCSharp[0].ToString();
                for (int i = 1; i < pNmInCSharp.Length; i++)
                {
                    if (regex.IsMatch(pNmInCSharp[i].ToString()))
                    {
                        nmInDB += pNmInCSharp[i].ToString();
                    }
                    else
                    {
                        nmInDB += "_" + pNmInCSharp[i].ToString();
                    }
                }
            }
            return nmInDB.ToUpper();
        }

        /// <summary>
        /// Returns C# name from the DB Name
        /// </summary>
        /// <param name="pNmInDB">DB Name</param>
        /// <returns>C# Name</returns>
        public static string GetCSharpNameFromDBName(string pNmInDB)
        {
            string nmInCSharp = "";
            if (!string.IsNullOrEmpty(pNmInDB))
            {
                // The first character keeps its case, every underscore is dropped, and the letter
                // after an underscore is upper cased while the rest are lower cased; "ID_QUERY"
                // becomes "IdQuery".
                nmInCSharp = pNmInDB[0].ToString();
                for (int i = 1; i < pNmInDB.Length; i++)
                {
                    if (pNmInDB[i] != '_')
                    {
                        if (pNmInDB[i - 1] == '_')
                        {
                            nmInCSharp += pNmInDB[i].ToString().ToUpper();
                        }
                        else
                        {
                            nmInCSharp += pNmInDB[i].ToString().ToLower();
                        }
                    }
                }
            }
            return nmInCSharp;
        }

        /// <summary>
        /// Check if a string has Alpha and Numerical value
        /// </summary>
        /// <param name="pValue">string value</param>
        /// <returns>boolean</returns>
        public static bool HasAlphaAndNumeric(string pValue)
        {
            Regex regNumeric = new Regex("[0-9]");
            Regex regAlpha = new Regex("[a-zA-Z]");

            // Only ASCII letters and digits count; a null value throws in IsMatch.
            if (regNumeric.IsMatch(pValue) && regAlpha.IsMatch(pValue))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Return the current version of framework
        /// </summary>
        /// <returns>Version</returns>
        public static string GetStringVersion()
        {
            return "1.1";
        }

        /// <summary>
        /// Returns the numerical version without the Revision number
        /// for Upgrade File Webservice Controlling
        /// </summary>
        /// <param name="pNuVersion">Entire Numerical version</param>
        /// <returns>Version without the Revision number</returns>
        public static string GetNuVersionWithoutRevision(string pNuVersion)
        {
            string[] position = pNuVersion.Split('.');
            string retorno = string.Format("{0}.{1}.{2}", position[0], position[1], position[2]);
            return retorno;
        }

        public static string GetWithQuotes(string pVlProperty)
        {
            // An empty list in parentheses becomes -1 so that an IN clause built from it still
            // parses.
            if (pVlProperty == "()")
            {
                return "-1";
            }

            var arrayWithQuotes = new StringBuilder();
            // An empty input returns an empty string, without parentheses.
            if (pVlProperty.Length > 0)
            {
                // Removes the parenthesis if it exists
                if (pVlProperty.Contains("("))
                {
                    // Only the first "(" and first ")" are removed, so nested or repeated
                    // parentheses stay in the values.
                    pVlProperty = pVlProperty.Remove(pVlProperty.IndexOf("("), 1);
                }
                if (pVlProperty.Contains(")"))
                {
                    pVlProperty = pVlProperty.Remove(pVlProperty.IndexOf(")"), 1);
                }

                string[] arrayProperty = pVlProperty.Split(',');
                string withQuote = "";
                foreach (string eachVlProperty in arrayProperty)
                {
                    // Verificando se o primeiro item tem aspas no início
                    withQuote = eachVlProperty;
                    // Items are split on every comma, so a quoted value that itself holds a comma
                    // is split too; "(a,'b')" becomes ('a','b').
                    if (!eachVlProperty.StartsWith("'"))
                    {
                        withQuote = "'" + eachVlProperty;
                    }

                    // Verificando se o último digito tem aspas no final
                    if (!eachVlProperty.EndsWith("'"))
                    {
                        withQuote = withQuote + "'";
                    }

                    if (arrayWithQuotes.Length > 0)
                    {
                        arrayWithQuotes.Append(",");
                    }

                    arrayWithQuotes.Append(withQuote);
                }

                arrayWithQuotes.Insert(0, "(");
                arrayWithQuotes.Append(")");
            }

            return arrayWithQuotes.ToString();
        }
    }
}
