// Stand-in (stubs/) for the maker's chunked upload client.
using System;
using System.IO;
using System.Net;
using System.Web;

namespace Prirelin.EldaRo.Controls.Upload
{
    public static class UpLoadLib
    {
        public static string serverPath;

        /// <summary>
        /// Posts the file at path in pieces of chunkLength bytes. The first answer names the file as
        /// the server stored it; the later pieces are appended to it.
        /// </summary>
        public static bool UpLoadFile(string path, string fileName, string category, string userName, int chunkLength, out string msg, out string realName)
        {
            msg = "";
            realName = "";
            try
            {
                byte[] data = File.ReadAllBytes(path);
                int offset = 0;
                do
                {
                    int count = Math.Min(chunkLength, data.Length - offset);
                    string url = serverPath + "?name=" + HttpUtility.UrlEncode(fileName + Path.GetExtension(path))
                        + "&cat=" + HttpUtility.UrlEncode(category) + "&user=" + HttpUtility.UrlEncode(userName)
                        + "&real=" + HttpUtility.UrlEncode(realName) + "&offset=" + offset;
                    using (WebClient wc = new WebClient())
                    {
                        byte[] piece = new byte[count];
                        Array.Copy(data, offset, piece, 0, count);
                        string answer = System.Text.Encoding.UTF8.GetString(wc.UploadData(url, "POST", piece));
                        if (!answer.StartsWith("OK|"))
                        {
                            msg = answer;
                            return false;
                        }
                        realName = answer.Substring(3);
                    }
                    offset += count;
                } while (offset < data.Length);
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }
    }
}
