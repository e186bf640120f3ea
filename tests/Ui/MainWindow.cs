using System.Threading;
using System.Windows.Forms;
using Prirelin.EldaRo.Tests.Data;
using Xunit;

namespace Prirelin.EldaRo.Tests.Ui
{
    /// <summary>
    /// Opens the main window as a user does: sign in, then 同步备课 in the navigation window.
    /// </summary>
    public static class MainWindow
    {
        public static MainFrm Start(string user, string pwd, params int[] books)
        {
            SignInWithBooks(user, pwd, books);
            return Show();
        }

        /// <summary>
        /// A fresh session, signed in, with these books downloaded before the main window opens.
        /// </summary>
        public static void SignInWithBooks(string user, string pwd, params int[] books)
        {
            Session.Begin();
            Session.SignIn(user, pwd);
            foreach (int b in books)
            {
                Assert.True(DataFixture.AttachBook(user, Session.User.UserPwd, Session.User.SN, b, Session.TempPath));
            }
        }

        /// <summary>
        /// 同步备课, then waits until start-up has synced the base data.
        /// </summary>
        public static MainFrm Show()
        {
            FrmLoginIndex nav = new FrmLoginIndex();
            nav.Show();
            Ui.Click(nav.Controls["pbSynchronous"]);
            MainFrm main = Ui.Open<MainFrm>();
            Ui.Wait(() => Ui.Get<Thread>(main, "_UpdateThread") != null && !Ui.Get<Thread>(main, "_UpdateThread").IsAlive, 30000);
            Ui.Pump(300);
            return main;
        }

        public static T Pane<T>(MainFrm main, string name)
        {
            return Ui.Get<T>(main, name);
        }

        /// <summary>
        /// Clicks a toolbar button of the main window.
        /// </summary>
        public static void Tool(MainFrm main, string name)
        {
            Ui.Click(Ui.Get<ToolStripItem>(main, name));
        }
    }
}
