using System;
using CysaNor.Entity.Core;

namespace CysaNor.Internationalization
{
    /// <summary>
    /// Most patterns depend on the current thread's UI culture name. Cultures that are not listed
    /// get String.Empty, which callers must handle.
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// Pega o padrão de expressão regular para controle da entrada do DDD conforme a cultura
        /// </summary>
        /// <returns></returns>
        public static string GetDDDExpression()
        {
            // CurrentUICulture is read here, not CurrentCulture, so changing only the formatting
            // culture does not change the pattern.
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR":
                    // Two digits, each from 1 to 9: "11" passes and "10" fails.
                    return @"^([1-9]{1}[1-9]{1})$";
                case "es-AR":
                    // The lookahead requires one of the listed two-digit starts, then 2 to 4
                    // digits in total. "221" passes and "25" fails.
                    return @"^((?=11|22|23|24|26|29|33|34|35|37|38)[0-9]{2,4})$";
                case "es-CO":
                    // Either three digits starting with 3, such as "310", or a single digit 1, 2
                    // or 4 to 8. "9" fails.
                    return @"^(([3]{1}[0-9]{2})|(([1-2]|[4-8]){1}))$";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Retorna o padrão de expressão regular para o número de celular de acordo com a cultura.
        /// </summary>
        /// <returns></returns>
        public static string GetMobileExpression()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR":
                    // Either 8 digits starting 6 to 9, or 9 digits starting with 9.
                    return @"^(([6-9]{1}[0-9]{7})|([9][0-9]{8}))$";
                case "es-AR":
                    return @"^((?=15)[0-9]{5,11})$";
                case "es-CO":
                    return @"^([1-9]{1}[0-9]{6})$";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Retorna o padrão de expressão regular para o telefone fixo de acordo com a cultura.
        /// </summary>
        /// <returns></returns>
        public static string GetLandLineExpression()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR":
                    return @"^([2-5]{1}[0-9]{7})$";
                case "es-AR":
                    return @"^((?=4|5|6|7|8|9)[0-9]{5,11})$";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Retorna o padrão de expressão regular para o telefone de acordo com a cultura.
        /// </summary>
        /// <returns></returns>
        public static string GetPhoneExpression()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR":
                    return @"^(([2-9]{1}[0-9]{7})|([9][0-9]{8}))$";
                case "es-AR":
                    return @"^((?=4|5|6|7|8|9|15)[0-9]{5,11})$";
                case "es-CO":
                    return @"^([1-9]{1}[0-9]{6})$";
                default:
                    return String.Empty;
            }
        }
        
        /// <summary>
        /// Retorna a id da linha telefonica pelo padrão do DDD e do telefone de acordo com a cultura
        /// </summary>
        /// <param name="pNuDDD">Número do DDD</param>
        /// <param name="pNuPhone">Número do Telefone</param>
        /// <param name="pIdCulture">Cultura</param>
        /// <returns>Retorna 1 - Fixo, 2 - Móvel</returns>
        public static int GetIdTelephoneLine(string pNuDDD, string pNuPhone, string pIdCulture)
        {
            System.Text.RegularExpressions.Regex setMatch;

            // The culture comes from the argument here, not from the thread. Any other culture
            // returns 1.
            switch (pIdCulture)
            {
                case "pt-BR":
                    // This is the same pattern as GetMobileExpression for pt-BR, so the two must
                    // change together. A null pNuPhone makes IsMatch throw.
                    setMatch = new System.Text.RegularExpressions.Regex(@"^(([6-9]{1}[0-9]{7})|([9][0-9]{8}))$");
                    if (setMatch.IsMatch(pNuPhone))
                    {
                        return 2; //Movel
                    }
                    break;
                case "es-CO":
                    // Colombia is decided by the area code, not the number: three digits starting
                    // with 3 mean mobile.
                    setMatch = new System.Text.RegularExpressions.Regex(@"^([3]{1}[0-9]{2})$");
                    if (setMatch.IsMatch(pNuDDD))
                    {
                        return 2; //Movel
                    }
                    break;
                case "es-AR":
                    setMatch = new System.Text.RegularExpressions.Regex(@"^((?=15)[0-9]{5,11})$");
                    if (setMatch.IsMatch(pNuPhone))
                    {
                        return 2; //Movel
                    }
                    break;
            }

            return 1; //Fixo
        }

        /// <summary>
        /// Retorna o padrão de expressão regular para o CEP de acordo com a cultura
        /// </summary>
        /// <returns></returns>
        public static string GetCodeZipExpression()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR":
                    return @"^(\d{8})$";
                case "es-MX":
                    return @"^(\d{5})$";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Retorna se o número do telefone informado é uma excessão na digitação (IdTypeTelephoneLine), específico para o ambiente brasileiro.
        /// Brasil: No pt-BR caso o telefone tenha 8 números e começa com 5 e o código de área for nulo ou 11, é uma excessão. 
        /// </summary>
        /// <param name="pNuPhone"></param>
        /// <param name="pBindNuDDD"></param>
        /// <returns></returns>
        public static bool GetIsExceptionTypeByNuPhone(string pNuPhone, Bind pBindNuDDD)
        {
            string sNuDDD;
            string pLang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

            switch (pLang)
            {
                case "pt-BR":
                    // A missing Bind or VlProperty counts as an empty area code, which is treated
                    // the same as "11". "51234567" with "11" gives true, and with "21" gives
                    // false.
                    sNuDDD = pBindNuDDD == null || pBindNuDDD.VlProperty == null ? "" : pBindNuDDD.VlProperty.ToString();
                    if (pNuPhone.Length == 8 && pNuPhone.StartsWith("5") && (sNuDDD == "11" || sNuDDD == "")) 
                        return true; //Movel Exceção

                    break;
            }

            return false; //Movel Normal
        }

        public static bool GetIsExceptionTypeByNuPhone(string pNuPhone, string pNuDDD)
        {            
            // The string is wrapped in a Bind so both overloads share one rule. A null pNuDDD
            // behaves like an empty area code.
            return GetIsExceptionTypeByNuPhone(pNuPhone, new Bind{VlProperty = pNuDDD});
        }
    }
}
