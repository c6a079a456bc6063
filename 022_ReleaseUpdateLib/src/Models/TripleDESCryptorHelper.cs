using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// Triple DES encryption of the licence values (Base64 text). The key is the licence key the
    /// maker issues; it is read from the LicenceKey application setting and is not shipped, so
    /// without it nothing can be encrypted or decrypted and every call throws. useHashing takes the
    /// MD5 hash of the key as the cipher key instead of the key's own bytes.
    /// </summary>
    public class TripleDESCryptorHelper
    {
        private const string KeySetting = "LicenceKey";

        private static byte[] Key(bool useHashing)
        {
            string key = ConfigurationManager.AppSettings[KeySetting];
            if (string.IsNullOrEmpty(key))
                throw new InvalidOperationException("The licence key is not available.");
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            if (useHashing)
            {
                using (var md5 = new MD5CryptoServiceProvider())
                    keyBytes = md5.ComputeHash(keyBytes);
            }
            return keyBytes;
        }

        private static byte[] Transform(byte[] data, bool useHashing, bool encrypt)
        {
            using (var tdes = new TripleDESCryptoServiceProvider())
            {
                tdes.Key = Key(useHashing);
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = encrypt ? tdes.CreateEncryptor() : tdes.CreateDecryptor())
                    return t.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public string Encrypt(string value)
        {
            return Encrypt(value, false);
        }

        public string Encrypt(string value, bool useHashing)
        {
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(value ?? string.Empty), useHashing, true));
        }

        public string Decrypt(string value)
        {
            return Decrypt(value, false);
        }

        public string Decrypt(string value, bool useHashing)
        {
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(value ?? string.Empty), useHashing, false));
        }
    }
}
