using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Prirelin.EldaRo.DBService;
using Xunit;

namespace Prirelin.EldaRo.Tests.Ui
{
    /// <summary>
    /// The program's state for one test: a fresh local database and folders, and the machine code
    /// a run needs, set without Main's licence check (which refuses: there is no key).
    /// </summary>
    public static class Session
    {
        public static readonly Type Program = typeof(LoginFrm).Assembly.GetType("Prirelin.EldaRo.Program");

        public static void Set(string field, object value)
        {
            Program.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        public static T Get<T>(string field)
        {
            return (T)Program.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        public static ClientUser User
        {
            get { return Get<ClientUser>("_CurUser"); }
        }

        public static string TempPath
        {
            get { return Get<string>("_TempPath"); }
        }

        public static void Begin()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prirelin.db"));
            string temp = Path.Combine(Path.GetTempPath(), "prirelin-ui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            Set("_LocalCode", "LC-TEST");
            Set("_TempPath", temp);
            Set("_DocDataPath", Application.StartupPath + "\\DocData");
            Set("_MediaPath", null);
            Set("_SysMsgs", null);
            Set("_CurUser", null);
        }

        /// <summary>
        /// Signs in through the sign-in form, as the program does after its check.
        /// </summary>
        public static void SignIn(string user, string pwd)
        {
            using (LoginFrm f = new LoginFrm())
            {
                f.Show();
                f.Controls["txt_uname"].Text = user;
                f.Controls["txt_pwd"].Text = pwd;
                Ui.Click(f.Controls["btn_login"]);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }
    }
}
