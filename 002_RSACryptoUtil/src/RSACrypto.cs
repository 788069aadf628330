using System;
using System.Configuration;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using System.Text;

namespace RSACryptoUtil
{
    /// <summary>
    /// RSA with OAEP padding (a damaged cipher text is refused) over database strings: the plain
    /// text is UTF-8, the cipher text Base64. Null and empty text give empty text (SqlString.Null
    /// would read "Null" through RSACryptoHelper's ToString), so an empty password box stays empty.
    /// The key is the XML key pair in the setting RSACryptoKeyXml when there is one; otherwise the
    /// key pair kept in the key container named by RSACryptoKeyContainer ("RSACryptoUtil" if unset),
    /// created there on first use.
    /// </summary>
    public static class RSACrypto
    {
        public static SqlString Encrypt(SqlString pPlainText)
        {
            if (pPlainText.IsNull || pPlainText.Value.Length == 0)
            {
                return new SqlString("");
            }
            using (RSACryptoServiceProvider lRsa = GetProvider())
            {
                return new SqlString(Convert.ToBase64String(lRsa.Encrypt(Encoding.UTF8.GetBytes(pPlainText.Value), true)));
            }
        }

        public static SqlString Decrypt(SqlString pCypherText)
        {
            if (pCypherText.IsNull || pCypherText.Value.Length == 0)
            {
                return new SqlString("");
            }
            using (RSACryptoServiceProvider lRsa = GetProvider())
            {
                return new SqlString(Encoding.UTF8.GetString(lRsa.Decrypt(Convert.FromBase64String(pCypherText.Value), true)));
            }
        }

        private static RSACryptoServiceProvider GetProvider()
        {
            string lKeyXml = ConfigurationManager.AppSettings["RSACryptoKeyXml"];
            if (!string.IsNullOrEmpty(lKeyXml))
            {
                RSACryptoServiceProvider lRsa = new RSACryptoServiceProvider(2048);
                lRsa.PersistKeyInCsp = false;
                lRsa.FromXmlString(lKeyXml);
                return lRsa;
            }
            CspParameters lParameters = new CspParameters();
            lParameters.KeyContainerName = ConfigurationManager.AppSettings["RSACryptoKeyContainer"] ?? "RSACryptoUtil";
            return new RSACryptoServiceProvider(2048, lParameters);
        }
    }
}
