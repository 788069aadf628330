/*
 * Provides string helpers for input fields: filtering or checking text against a character set
 * chosen from AvailableCharacters, collapsing spaces, detecting digits, and formatting dates and
 * currency amounts with the application culture's patterns and separators.
 * ExcludeInvalidCharacters and TextNotValid keep parallel negated character-class patterns, the
 * first inline and the second through GetExpression, so a set added to one needs the same pattern
 * in the other. A second class returns mask strings and character sets chosen by the current
 * thread's UI culture name.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CysaNor.UI.Common.Util
{
    public static class UIUtil
    {
        /// <summary>
        /// Limpa os caracteres inválidos digitados
        /// </summary>
        public static string ExcludeInvalidCharacters(this string pText, 
            AvailableCharacters pAvailableCharacters, string pAvailableCharactersExpression)
        {
            // Any AvailableCharacters value without a case here, such as Everyone, falls through
            // the switch and the text comes back unchanged.
            string _ResultText = pText;

            switch (pAvailableCharacters)
            {
                // Each pattern is a negated class, so Replace deletes every character outside the
                // allowed set; OnlyDigits turns "(11) 98-7" into "11987".
                case AvailableCharacters.OnlyDigits:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^0-9]", "");
                    break;

                case AvailableCharacters.OnlyChar:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^a-zA-Z]", "");
                    break;

                case AvailableCharacters.OnlyCharAndBlank:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^a-zA-Z ]", "");
                    break;

                case AvailableCharacters.OnlyCharAndAccents:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç]", "");
                    break;

                case AvailableCharacters.OnlyCharAndBlankAndAccents:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç ]", "");
                    break;

                // The caller's expression is applied as is, so whatever it matches is deleted; a
                // null expression makes Regex.Replace throw ArgumentNullException.
                case AvailableCharacters.Custom:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, pAvailableCharactersExpression, "");
                    break;

                // Keeps digits only, as OnlyDigits does, so separators such as '/' are removed as
                // well.
                case AvailableCharacters.OnlyValidDate:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^0-9]", "");
                    break;

                // Both '.' and ',' survive whatever the culture's separators are.
                case AvailableCharacters.Currency:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^0-9.,]", "");
                    break;

                case AvailableCharacters.EveryoneExceptSpecialChars:
                    _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[^0-9a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç., ]", "");
                    break;

                // Nothing empties the text outright, while GetExpression has no case for it, so
                // TextNotValid reports the same text as valid.
                case AvailableCharacters.Nothing:
                    _ResultText = String.Empty;
                    break;
            }

            return _ResultText;
        }

        /// <summary>
        /// Exclui mais de um espaço no mesmo bloco
        /// </summary>
        public static string ExcludeDoubleBlank(this string pText)
        {
            string _ResultText = pText;

            // A run of the class's characters ending in a space becomes one space, so "a   b"
            // gives "a b"; a single space is replaced by itself.
            _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[  ]*[ ]", " ");
            _ResultText = System.Text.RegularExpressions.Regex.Replace(_ResultText, "[XX]*[X]", "X");

            return _ResultText;
        }

        /// <summary>
        /// Retorna se existe um dígito no texto
        /// </summary>
        public static Boolean HasDigits(String pText)
        {
            // Tests one character at a time and stops at the first digit; an empty string gives
            // false because the loop never runs.
            for (int i = 0; i < pText.Length; i++)
            {
                if (IsNumeric(pText[i].ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Retorna se o texto é numérico
        /// </summary>
        public static Boolean IsNumeric(String pText)
        {
            // Matches any non-digit, so the answer is true only when none is present; an empty
            // string therefore counts as numeric, and "12a" does not.
            System.Text.RegularExpressions.Regex _Regex = new System.Text.RegularExpressions.Regex("[^0-9]");

            if (_Regex.IsMatch(pText))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Formata uma data
        /// </summary>
        public static string FormatDate(string pText, string pMask)
        {
            // Empty text and masks other than the three below pass through untouched; otherwise
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read.
            if (!pText.Equals(""))
            {
                if (pMask == "00/00/0000")
                {
                    DateTime _DateTime = Convert.ToDateTime(pText);
                    // Only the full-date mask follows the culture's short date pattern; the two
                    // shorter masks use fixed month/year and day/month orders, with '/' in those
                    // custom formats written as the culture's date separator.
                    pText = _DateTime.ToString(Application.CurrentCulture.DateTimeFormat.ShortDatePattern);
                }
                else if (pMask == "00/0000")
                {
                    DateTime _DateTime = Convert.ToDateTime(pText);
                    pText = _DateTime.ToString("MM/yyyy");
                }
                else if (pMask == "00/00")
                {
                    pText = Convert.ToDateTime(pText).ToString("dd/MM");
                }
            }

            return pText;
        }

        /// <summary>
        /// Formata um valor monetário
        /// </summary>
        public static String FormatCurrency(String pText)
        {
            // The examples below assume ',' as the decimal and '.' as the group separator:
            // "1234,5" becomes "1234,50", then the digits "123450", then "1234,50" again, and
            // finally "1.234,50".
            String _SymbolDecimal = Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            String _SymbolThousands = Application.CurrentCulture.NumberFormat.CurrencyGroupSeparator;

            // Se a moeda estiver vazia retorna 0,00
            if (pText == "")
                return "0,00";

            // Valida 2 casas depois pois se tiver mais de 2 a custom format string retorna c/ erro
            if (pText.IndexOf(_SymbolDecimal) < pText.Length - 4 && pText.IndexOf(_SymbolDecimal) != -1)
                pText = pText.Substring(0, pText.IndexOf(_SymbolDecimal) + 3);
            
            // Se a string não contém casas decimais e tem menos de 8 dígitos converte o número
            if (pText.LastIndexOf(_SymbolDecimal) == -1 && pText.LastIndexOf(_SymbolThousands) == -1 && pText.Length < 8)
            {
                // With no separator present, "5" parses to 5 and becomes "5,00"; double.Parse and
                // ToString both use the current culture, so the result carries its decimal
                // separator.
                double _TempCurrency = double.Parse(pText);
                pText = _TempCurrency.ToString("0.00");
            }
            // Se a string contém casas decimais e tem menos de 8 dígitos converte o número
            else if (pText.LastIndexOf(_SymbolDecimal) == pText.Length - 2 && pText.Length < 9)
            {
                // The text ends in one digit after the separator, so "1234,5" becomes "1234,50"
                // and the later step can treat every digit as hundredths.
                pText = double.Parse(pText).ToString("0.00");
            }

            //Remove as casas decimais e o separador de milhar
            pText = Convert.ToInt64(pText.Replace(_SymbolDecimal, "").Replace(_SymbolThousands, "")).ToString();

            //Verifica se o interior da string é maior que 2 e a inclui a casa decimal
            if (pText.Length > 2)
            {
                // Once the separators are stripped and Convert.ToInt64 drops leading zeros, the
                // digits count hundredths, so the separator goes before the last two: "123450"
                // becomes "1234,50".
                pText = pText.Insert(pText.Length - 2, _SymbolDecimal);
            }
            else
            {
                // One or two digits mean less than one unit: "0,05" is reduced to "5" and becomes
                // ",5", and "0,5" is reduced to "50" and becomes ",50".
                pText = "," + pText;
            }
            
            //Salva o valor da DecimalNumbers para tratamento de uma exceção
            string _OldValue = pText;
            if (pText != "0")
            {
                //Conforme a máscara da moeda efetua tratamentos para inclusão do , e 2 casas depois
                if (pText.IndexOf(_SymbolDecimal) == 0)
                {
                    // A leading separator gets a zero before it, so ",50" becomes "0,50".
                    pText = "0" + pText;
                }
                // Counts the characters after the separator, for example 2 for "0,50" and 1 for
                // "0,5".
                int _CountLengthInDecimals = pText.IndexOf(_SymbolDecimal);
                _CountLengthInDecimals = pText.Length - _CountLengthInDecimals - 1;
                if (_CountLengthInDecimals == 0)
                {
                    pText = pText + "00";
                }
                else if (_CountLengthInDecimals == 1)
                {
                    if (_OldValue.Length == 2)
                    {
                        // For _OldValue ",5" the prefixed "0,5" would read as five tenths, so the
                        // digit is rebuilt as hundredths, giving "0,05".
                        pText = "0,0" + _OldValue.Replace(_SymbolDecimal, "");
                    }
                    else
                    {
                        pText = pText + "0";
                    }
                }
            }
            else
            {
                pText = "0,00";
            }

            // The loop below walks leftwards from the digit just before the decimal separator, and
            // _Constant rises in step so that Length - _Constant always equals i. Every third step
            // records that index as a place for a group separator.
            int _Count = 0;

            int _Index = 0;

            int _Constant = 4;

            // Sizing the array to (Length - 4) / 3 caps the number of separators so none lands
            // before the first digit: "123456,78" (length 9) has room for one, at index 3, and the
            // match at index 0 is dropped.
            int[] _Hits = new int[Convert.ToInt16((pText.Length - _Constant) / 3)];

            for (int i = pText.Length - _Constant; i >= 0; i--)
            {
                _Count++;

                if (_Count == 3)
                {
                    _Count = 0;
                    if (_Hits.Length > _Index)
                    {
                        _Hits[_Index] = pText.Length - _Constant;
                        _Index++;
                    }
                }
                _Constant++;
            }

            // _Hits holds positions from right to left, for example 4 then 1 for "1234567,89".
            // Inserting at the rightmost first leaves the earlier indices valid and gives
            // "1.234.567,89".
            for (int i = 0; i < _Hits.Length; i++)
            {
                if (_Hits[i] != 0)
                {
                    pText = pText.Insert(_Hits[i], _SymbolThousands);
                }
            }

            return pText;
        }

        /// <summary>
        /// Retorna qtd de char que um texto tem
        /// </summary>
        public static int SpecificChars(this String pText, int pStart, int pLength, char[] pCharArray)
        {
            // Counts the occurrences of any of the given chars from pStart over pLength chars (to
            // the end of the text at most), since n separators split a string into n+1 pieces.
            return pText.Substring(pStart, Math.Min(pLength, pText.Length - pStart)).Split(pCharArray).Length - 1;
        }

        /// <summary>
        /// Valida se o texto digitado é válido
        /// </summary>
        public static Boolean TextNotValid(this string pText,
            AvailableCharacters pAvailableCharacters, string pAvailableCharactersExpression)
        {
            // GetExpression returns an empty string for Nothing, Everyone and any other unlisted
            // value, and text checked against those is reported valid.
            string _Expression = GetExpression(pAvailableCharacters, pAvailableCharactersExpression);

            if (_Expression == "")
            {
                return false;
            }
            else
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(_Expression);
                // The patterns are negated classes, so one match anywhere means a disallowed
                // character, and true means the text is not valid.
                return r.IsMatch(pText);
            }
        }

        /// <summary>
        /// Retorna a máscara com base no AvailableCharacters
        /// </summary>
        private static String GetExpression(AvailableCharacters pAvailableCharacters, string pAvailableCharactersExpression)
        {
            // Mirrors the patterns in ExcludeInvalidCharacters case by case, so text flagged by
            // TextNotValid is exactly text that method would trim.
            string _ReturnValue = "";

            switch (pAvailableCharacters)
            {
                case AvailableCharacters.OnlyDigits:
                    _ReturnValue = "[^0-9]";
                    break;

                case AvailableCharacters.OnlyChar:
                    _ReturnValue = "[^a-zA-Z]";
                    break;

                case AvailableCharacters.OnlyCharAndBlank:
                    _ReturnValue = "[^a-zA-Z ]";
                    break;

                case AvailableCharacters.OnlyCharAndAccents:
                    _ReturnValue = "[^a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç]";
                    break;

                case AvailableCharacters.OnlyCharAndBlankAndAccents:
                    _ReturnValue = "[^a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç ]";
                    break;

                case AvailableCharacters.Custom:
                    _ReturnValue = pAvailableCharactersExpression;
                    break;

                case AvailableCharacters.OnlyValidDate:
                    _ReturnValue = "[^0-9]";
                    break;

                case AvailableCharacters.Currency:
                    _ReturnValue = "[^0-9.,]";
                    break;

                case AvailableCharacters.EveryoneExceptSpecialChars:
                    _ReturnValue = "[^0-9a-zA-ZÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇç., ]";
                    break;
            }

            return _ReturnValue;
        }
    }

    /// <summary>
    /// Each method switches on CurrentUICulture.Name rather than on the Application.CurrentCulture
    /// used above, and only the four listed cultures get specific values.
    /// </summary>
    public static class UIInternationalizationFormatHelper
    {
        /// <summary>
        /// Cultures outside the list get an empty mask string; the telephone and DDD helpers below
        /// do the same.
        /// </summary>
        public static string GetZipCodeMaskOld20090617()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return "99999-999";
                case "es-AR": return "CCCCCCCC";
                case "es-MX": return "CCCCCCCC";
                case "es-CO": return "999999";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Only pt-BR narrows the character set; every other culture, listed or not, gets Everyone.
        /// </summary>
        public static AvailableCharacters GetZipCodeAvailableCharactersOld20090617()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return AvailableCharacters.OnlyDigits;
                case "es-AR": return AvailableCharacters.Everyone;
                case "es-MX": return AvailableCharacters.Everyone;
                case "es-CO": return AvailableCharacters.Everyone;
                default: return AvailableCharacters.Everyone;
            }
        }

        public static string GetTelephoneMaskOld20090617()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return "9999-9999";
                case "es-AR": return "99999999999";
                case "es-MX": return "99999999";
                case "es-CO": return "9999999";
                default: return string.Empty;
            }
        }

        public static string GetDDDMaskOld20090617()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return "99";
                case "es-AR": return "9999";
                case "es-MX": return "999";
                case "es-CO": return "999";
                default: return string.Empty;
            }
        }
    }
}
