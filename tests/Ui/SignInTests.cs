/*
 * Exercises the sign-in form and the navigation window end to end on the shared UI thread from
 * Ui.Run, each test starting from Session.Begin's fresh state. The first test signs in and checks
 * what is then stored for the current user. The second tests that refused attempts record the
 * expected message boxes and store no user. The third opens three portals in the registered
 * browser and checks the URLs it logs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Prirelin.EldaRo.DBService;
using Xunit;

namespace Prirelin.EldaRo.Tests.Ui
{
    public class SignInTests
    {
        [Fact]
        public void RightPasswordSignsTheUserIn()
        {
            Ui.Run(delegate
            {
                Session.Begin();
                Session.SignIn("tom", "tom123");
                Assert.Equal("城东小学", Session.User.SchoolName);
                Assert.Equal("SN-2002", Session.User.SN);
                Assert.Equal(ClientUser.UserStatus.Trial, Session.User.Status);
                Assert.Equal("5CAF72868C94F184650F43413092E82C", Session.User.UserPwd);
            });
        }

        [Fact]
        public void EmptyFieldOrWrongPasswordIsRefused()
        {
            Ui.Run(delegate
            {
                Session.Begin();
                LoginFrm f = new LoginFrm();
                f.Show();
                f.Controls["txt_uname"].Text = "amy";
                // With the password still empty, this click gives the first recorded message, and
                // the next click, with a wrong password, gives the second.
                Ui.Click(f.Controls["btn_login"]);
                f.Controls["txt_pwd"].Text = "nope";
                Ui.Click(f.Controls["btn_login"]);
                Assert.Equal(new[] { "请输入用户名和密码", "用户名或密码错误" }, Ui.Messages);
                Assert.Equal(DialogResult.None, f.DialogResult);
                // Refused attempts leave the form open with no DialogResult and store no current
                // user.
                Assert.Null(Session.User);
            });
        }

        [Fact]
        public void NavigationWindowShowsSchoolAndOpensPortalsInBrowser()
        {
            // The default value of this key is the command line registered to open http links, and
            // everything up to ".exe" is taken as the executable path.
            string cmd = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("").ToString();
            // The test expects one line in this log, beside that executable, for each URL opened.
            // It is deleted first so that lines from earlier runs don't count.
            string log = Path.Combine(Path.GetDirectoryName(cmd.Substring(0, cmd.LastIndexOf(".exe") + 4)), "browser.log");
            File.Delete(log);
            Ui.Run(delegate
            {
                Session.Begin();
                Session.SignIn("amy", "amy123");
                FrmLoginIndex nav = new FrmLoginIndex();
                nav.Show();
                Assert.Equal("样本实验小学助教通平台", nav.Controls["SchoolText"].Text);
                Ui.Click(nav.Controls["pbHomework"]);
                Ui.Click(nav.Controls["pbSchool"]);
                Ui.Click(nav.Controls["pbTeachingPlan"]);
                // Each portal is started asynchronously, so the test pumps messages until all
                // three lines are present.
                Ui.Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == 3);
                // the encrypted values are Base64, URL-encoded
                string creds = "?UserName=qgnpicyDaDw%3d&Password=C1B4FE33782A2CDA7E328F64A05E7937&where=1GK13jaOFYU%3d";
                // Sorting makes the comparison independent of the order in which the three
                // launches write their lines.
                string[] urls = File.ReadAllLines(log).OrderBy(l => l).ToArray();
                Assert.Equal(new[] { "http://localhost:7737/ZJTLogin.aspx" + creds, "http://portal.example/ZJTLogin.aspx" + creds,
                    "http://portal.example/ZJTLogin.aspx" + creds + "&Ation=jxhl" }, urls);

                Ui.Click(nav.Controls["pbNarrow"]);
                // Minimising is awaited with a shorter, five-second timeout than Wait's default.
                Ui.Wait(() => nav.WindowState == FormWindowState.Minimized, 5000);
                Ui.Click(nav.Controls["pbExit"]);
                Assert.True(nav.IsDisposed);
            });
        }
    }
}
