/*
 * Provides DES encryption of strings into Base64 for values sent to the update service, and
 * extraction of a zip archive into a folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Prirelin.EldaRo.Util
{
    /// <summary>
    /// 网络传输用的加密与解压
    /// </summary>
    public static class NetworkUtil
    {
        /// <summary>
        /// DES 加密，key 为 8 字节（同时作为向量），结果为 Base64
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            // The same key bytes serve as both the DES key and the IV. DES needs exactly 8 bytes,
            // so a key with another UTF-8 length makes CreateEncryptor throw.
            byte[] k = Encoding.UTF8.GetBytes(key);
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // Default DES settings apply (CBC with PKCS7 padding). For example, a 5-byte text
                // pads to one 8-byte block, which gives 12 Base64 characters.
                return Convert.ToBase64String(des.CreateEncryptor(k, k).TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// 解压 args[0] 的 zip 到目录 args[1]，覆盖同名文件
        /// </summary>
        public static void UnZip(string[] args)
        {
            using (ZipArchive zip = ZipFile.OpenRead(args[0]))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(args[1], entry.FullName);
                    // An empty Name marks a folder entry (its full name ends in a slash), which
                    // only creates the folder.
                    if (entry.Name == "")
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    // Parent folders are created first because ExtractToFile does not create them;
                    // true overwrites an existing file.
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
