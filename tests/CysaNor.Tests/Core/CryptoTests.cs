using System;
using System.Security.Cryptography;
using RSACryptoUtil;
using Xunit;

namespace CysaNor.Tests.Core
{
    /// <summary>
    /// Text encrypted and decrypted with the RSA helper.
    /// </summary>
    public class CryptoTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            string lCipher = RSACryptoHelper.Encrypt("usuário;senha");
            Assert.NotEqual("usuário;senha", lCipher);
            Assert.Equal("usuário;senha", RSACryptoHelper.Decrypt(lCipher));
        }

        [Fact]
        public void DamagedCipherTextFails()
        {
            byte[] lBytes = Convert.FromBase64String(RSACryptoHelper.Encrypt("abc"));
            lBytes[lBytes.Length / 2] ^= 0x5A;
            Assert.Throws<CryptographicException>(() => RSACryptoHelper.Decrypt(Convert.ToBase64String(lBytes)));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NullOrEmptyTextGivesEmptyText(string pText)
        {
            Assert.Equal("", RSACryptoHelper.Encrypt(pText));
            Assert.Equal("", RSACryptoHelper.Decrypt(pText));
        }
    }
}
