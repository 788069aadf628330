/*
 * Chooses input rules for phone and postal-code fields from the current thread's UI culture: which
 * characters a zip code may take, the masks for area code, phone number and zip code, and whether
 * a key press may enter an area-code digit. Only pt-BR, es-AR, es-MX and es-CO get specific
 * values; any other culture falls to the default branch. Because the culture is read per thread,
 * the same call can give different results on different threads.
 */
using System;
using System.Windows.Forms;
using CysaNor.UI.Common.Util;
using System.Threading;

namespace CysaNor.Internationalization
{
    public static class FormatHelper
    {
        public static AvailableCharacters GetZipCodeAvailableCharacters()
        {
            // Only pt-BR narrows the set. The three Spanish cultures return the same value as the
            // default branch.
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return AvailableCharacters.OnlyDigits;
                case "es-AR": return AvailableCharacters.Everyone;
                case "es-MX": return AvailableCharacters.Everyone;
                case "es-CO": return AvailableCharacters.Everyone;
            }
            return AvailableCharacters.Everyone;
           
        }

        public static string GetDDDMask()
        {
            // Passes -1 as the telephone type. This only matters under es-CO, where any type other
            // than Fixed, Business and Mobile gets the same mask as Fixed and Business.
            return GetDDDMask(-1);
        }

        public static string GetDDDMask(Int32 pIdTelephoneType)
        {
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return "99";
                case "es-AR": return "9999";
                case "es-MX": return "999";
                case "es-CO":
                    switch (pIdTelephoneType)
                    {
                        case (int)TelephoneTypeEnum.Fixed:
                        case (int)TelephoneTypeEnum.Business:
                            return "9";
                        case (int)TelephoneTypeEnum.Mobile:
                            return "999";
                    }
                    return "9";
            }
            // Unknown cultures get an empty mask here and in the two mask methods below, whereas
            // GetZipCodeAvailableCharacters falls back to Everyone.
            return string.Empty;
        }

        public static string GetTelephoneMask()
        {
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "pt-BR": return "9999-9999";
                case "es-AR": return "99999999999";
                case "es-MX": return "99999999";
                case "es-CO": return "9999999";
            }
            return string.Empty;
        }

        public static string GetZipCodeMask()
        {
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                //Brasil
                case "pt-BR": return "99999-999";
                //Argentina
                case "es-AR": return "CCCCCCCC";
                //México
                case "es-MX": return "00000";
                //Colômbia
                case "es-CO": return "CCCCCCCC";
            }
            return string.Empty;
        }

        //NuDDd é obrigatório 1 a 99 ou 1 a 999
        public static Boolean GetIsValidKeyValueToNuDDD(int pKeyValue)
        {
            //Brasil
            if (Thread.CurrentThread.CurrentUICulture.Name == "pt-BR")
            {
                // The value is compared as a WinForms key code, not a character. D0 and NumPad0
                // are the top-row and keypad zero keys, so under pt-BR either zero key is refused
                // and every other key is accepted.
                if (pKeyValue == (int)Keys.NumPad0 || pKeyValue == (int)Keys.D0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
