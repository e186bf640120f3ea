using System;
using System.IO;
using System.Net;
using System.Text;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo.Tests.Data
{
    /// <summary>
    /// Each test starts on a fresh local database (the default file beside the program) and an
    /// empty temp folder; the stub server runs at its default address.
    /// </summary>
    public abstract class DataFixture
    {
        public const string Amy = "amy";
        public const string AmyPwd = "C1BA18572A90FE2BF2DB58FD728FD349";
        public const string AmySN = "SN-1001";
        public const string LocalCode = "LC-TEST";
        public const string Server = "http://localhost:7737";
        protected readonly string TempPath;

        protected DataFixture()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prirelin.db"));
            // built as the main window builds it, with a backslash
            TempPath = Path.Combine(Path.GetTempPath(), "prirelin-test-" + Guid.NewGuid().ToString("N")) + "\\wdmhxlxy";
            Directory.CreateDirectory(TempPath);
        }

        public static string Get(string path)
        {
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
            {
                return wc.DownloadString(Server + path);
            }
        }

        /// <summary>
        /// As the download dialog does: the book is bought (a test marks it paid first), its
        /// package saved as temp\up_temp.{id}.zip and attached.
        /// </summary>
        public static bool AttachBook(string user, string pwd, string sn, int bookId, string tempPath)
        {
            Get("/test/markpaid?un=" + user + "&book=" + bookId);
            string url;
            if (TeachService.BuyBook(user, pwd, sn, LocalCode, bookId.ToString(), out url) != 1) return false;
            string zip = tempPath + "\\up_temp." + bookId + ".zip";
            using (WebClient wc = new WebClient()) wc.DownloadFile(url, zip);
            return TeachService.AttachBookData(zip, tempPath, bookId.ToString(), user);
        }
    }
}
