// Stand-in for the maker's BrarovexSoftwareCore library, which cannot be had: reversible string
// encryption with the framework's AES, written as Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrarovexSoftwareCore
{
    public static class JSKEncrypt
    {
        private const string PASSWORD = "BrarovexSoftwareCore.JSKEncrypt";
        private static readonly byte[] SALT = Encoding.UTF8.GetBytes("JSKEncryptSalt");

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var key = new Rfc2898DeriveBytes(PASSWORD, SALT, 1000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }

        public static string EncryptString(string text)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptString(string text)
        {
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
