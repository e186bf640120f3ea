// Stand-in (stubs/): the server side of the client's DES encryption of credentials.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Prirelin.StubServer
{
    public static class Crypto
    {
        /// <summary>
        /// The key the client encrypts with.
        /// </summary>
        public const string Key = "CHANGEME";

        public static string DecryptDES(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            byte[] key = Encoding.UTF8.GetBytes(Key);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(key, key).TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
