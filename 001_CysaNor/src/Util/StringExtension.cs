/*
 * String helpers for keyword matching in any-mode or all-mode, exact membership tests, conversion
 * between "(a,b,c)" text and arrays, left-padding a string's tail, and spotting boolean column
 * names by prefix.
 */
using System.Text.RegularExpressions;

namespace CysaNor.Util
{
    public static class StringExtension
    {
        public static bool Contains(this string pText, string[] pSearchedTextList, bool pMustHaveAllItems)
        {
            // The result starts at pMustHaveAllItems, so an empty list gives true in all-mode and
            // false in any-mode. The loop stops at the first item that settles the answer. For
            // example, "abc" with {"x","b"} gives true in any-mode and false in all-mode.
            bool ret = pMustHaveAllItems;
            foreach (string item in pSearchedTextList)
            {
                if (!pMustHaveAllItems && pText.Contains(item))
                {
                    ret = true;
                    break;
                }

                if (pMustHaveAllItems && !pText.Contains(item))
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }
        
        public static bool In(this string pText, string[] pSearchedTextList, bool pMustHaveAllItems)
        {
            // Comparison is exact and case-sensitive. In all-mode the text must equal every item,
            // so the result is true only if every item equals the text or the list is empty.
            bool ret = pMustHaveAllItems;
            foreach (string item in pSearchedTextList)
            {
                if (!pMustHaveAllItems && pText == item)
                {
                    ret = true;
                    break;
                }

                if (pMustHaveAllItems && pText != item)
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        public static bool Contains(this string pText, string[] pSearchedTextList, bool pMustHaveAllItems, bool pUseRegex)
        {
            bool ret = pMustHaveAllItems;
            if (pUseRegex)
            {
                foreach (string item in pSearchedTextList)
                {
                    // Items are regex patterns and are not anchored, so a pattern can match
                    // anywhere in the text. An invalid pattern throws ArgumentException.
                    if (!pMustHaveAllItems && Regex.IsMatch(pText, item))
                    {
                        ret = true;
                        break;
                    }

                    if (pMustHaveAllItems && !Regex.IsMatch(pText, item))
                    {
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                ret = Contains(pText, pSearchedTextList, pMustHaveAllItems);
            }
            return ret;
        }

        public static string[] GetArrayFromParenthesesAndComma(this string pString)
        {
            // Removes every parenthesis anywhere in the string, not just the outer pair, and does
            // not trim. "(1, 2)" gives "1" and " 2", and an empty string gives a one-element array
            // holding "".
            return pString.Replace("(", "").Replace(")", "").Split(new char[] { ','});
        }

        public static string GetStringParenthesesAndCommaFromArray(this int[] pArray)
        {
            // For {1,2,3} this builds "1,2,3,", then cuts the trailing comma and wraps the rest to
            // give "(1,2,3)". An empty array returns "" with no parentheses.
            string ret = "";
            foreach (int item in pArray)
            {
                ret += item + ",";
            }

            if (ret != "")
            {
                ret = "(" + ret.Substring(0, ret.Length - 1) + ")";
            }
            return ret;
        }

        public static string GetStringReplicateFromChar(this string pString, int pQtChar, char pChar)
        {
            // Keeps the last pQtChar characters and pads them on the left back to the original
            // length: "12345", 3, '0' gives "00345". Otherwise one pChar is prepended, so "12", 3,
            // '0' gives "012", and pQtChar 0 turns "12345" into "012345".
            if (pQtChar > 0 && pString.Length >= pQtChar)
            {
                return pString.Substring(pString.Length - pQtChar, pQtChar).PadLeft(pString.Length, pChar);
            }
            else
            {
                return pChar + pString;
            }
        }

        /// <summary>
        ///  Verifica se uma coluna é do tipo Booleano no Banco de Dados afim de realizar um tratamento ao gravar os dados 
        ///  na base de dados pr que são diferentes das demais colunas que não são booleanas.
        /// </summary>
        public static bool IsBoolColumnFromName(this string pString)
        {
            // Matching is case-sensitive and only at the start, so "is_active" returns false.
            return pString.StartsWith("IS_") || pString.StartsWith("MUST_") || pString.StartsWith("ALLOW_") || pString.StartsWith("HAS_");
        }
    }
}
