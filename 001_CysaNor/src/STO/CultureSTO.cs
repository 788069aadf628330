/*
 * Supplies a fixed culture name, "en-US", whatever the caller or settings.
 */
using System;


namespace CysaNor.STO
{
    public class CultureSTO
    {
        public static String GetCulture()
        {
            return "en-US";
        }

    }
}
