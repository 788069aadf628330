/*
 * Adapts plain strings to RSACrypto's SqlString-based Encrypt and Decrypt, wrapping each input in
 * SqlString and returning the result's ToString text.
 */
using System.Data.SqlTypes;

namespace RSACryptoUtil
{
    public class RSACryptoHelper
    {
        public static string Encrypt(string pTextToEncrypt)
        {
            string lCypherText = RSACrypto.Encrypt(new SqlString(pTextToEncrypt)).ToString();
            return lCypherText;
        }

        public static string Decrypt(string pTextToDecrypt)
        {
            // Decrypt expects text in the form Encrypt returns.
            string lPlainText = RSACrypto.Decrypt(new SqlString(pTextToDecrypt)).ToString();
            return lPlainText;
        }
    }
}
