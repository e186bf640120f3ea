/*
 * Drives the program's dialogs on the UI thread through the Ui helper, against the test server,
 * with a fresh session per test. Handlers for modal dialogs are registered with Ui.OnDialog before
 * the action that opens them. The messages the program shows are read back from Ui.Messages
 * afterwards. Several tests mark a book paid through DataFixture.Get, so that buying or
 * downloading it succeeds.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Prirelin.EldaRo.Course;
using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Help;
using Prirelin.EldaRo.Msg;
using Prirelin.EldaRo.Tests.Data;
using Xunit;

namespace Prirelin.EldaRo.Tests.Ui
{
    public class DialogTests
    {
        /// <summary>
        /// Returns the name of the first root node of the resource tree, which the tests expect to
        /// be b_ followed by the attached book's id.
        /// </summary>
        static string FirstBookKey(MainFrm main)
        {
            return Ui.Get<TreeView>(MainWindow.Pane<FileResourceDock>(main, "dock_res"), "tree_res").Nodes[0].Name;
        }

        [Fact]
        public void PreparedBookIsDownloadedOnceItIsPaid()
        {
            Ui.Run(delegate
            {
                Session.Begin();
                Session.SignIn("lee", "lee123");
                // Before the navigation flow opens, the prepared books for this user are stored in
                // the local database, so the prepared-resource dialog has a publisher list to wait
                // on.
                string[] result;
                // the books prepared for the user, as an earlier start stored them
                SysService.GetSysBaseData("LC-TEST", "SN-3003", "lee", Session.User.UserPwd, Session.TempPath, out result);
                string edition = null;
                // This handler, and the inner DownloadBookFrm handler, are each registered before
                // the click or window that opens their dialog.
                Ui.OnDialog<ContentResPreFrm>(pre =>
                {
                    ListBox pub = Ui.Get<ListBox>(pre, "cbo_bookpub");
                    Ui.Wait(() => pub.Items.Count > 0);
                    edition = ((Books)pub.SelectedItem).VName;
                    Ui.OnDialog<DownloadBookFrm>(d =>
                    {
                        // The first click comes before mark-paid and produces the not-yet-bought
                        // message asserted below; the second click then downloads book 201.
                        Ui.Click(d.Controls["btn_down"]);
                        DataFixture.Get("/test/markpaid?un=lee&book=201");
                        Ui.Click(d.Controls["btn_down"]);
                    });
                    Ui.Click(Ui.Get<Button>(pre, "btn_down"));
                });
                MainFrm main = MainWindow.Show();
                Assert.Equal("人教版数学", edition);
                Assert.Contains("您尚未购买此教学资源，请先购买后再下载", Ui.Messages);
                Ui.Wait(() => Ui.Get<TreeView>(MainWindow.Pane<FileResourceDock>(main, "dock_res"), "tree_res").Nodes.Count == 1);
                Assert.Equal("b_201", FirstBookKey(main));
            });
        }

        [Fact]
        public void FirstRunQueriesByGradeAndSubjectAndDownloads()
        {
            // Book 102 is marked paid before the run, so the single download click in the dialog
            // succeeds.
            DataFixture.Get("/test/markpaid?un=tom&book=102");
            Ui.Run(delegate
            {
                Session.Begin();
                Session.SignIn("tom", "tom123");
                string[] listed = null;
                Ui.OnDialog<ContentResFrm>(f =>
                {
                    Ui.Get<ComboBox>(f, "cbo_grade").SelectedValue = 1;
                    Ui.Get<ComboBox>(f, "cbo_subject").SelectedValue = 1;
                    Ui.Click(Ui.Get<Button>(f, "btn_query"));
                    ListView books = Ui.Get<ListView>(f, "lv_books");
                    // Column 1 of each row holds the edition name; grade 1 and subject 1 list two
                    // editions.
                    listed = books.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    books.Items.Cast<ListViewItem>().Single(i => ((Books)i.Tag).BookID == 102).Selected = true;
                    Ui.OnDialog<DownloadBookFrm>(d => Ui.Click(d.Controls["btn_down"]));
                    Ui.Click(Ui.Get<Button>(f, "btn_down"));
                });
                MainFrm main = MainWindow.Show();
                Assert.Equal(new[] { "人教版语文", "苏教版语文" }, listed);
                Ui.Wait(() => Ui.Get<TreeView>(MainWindow.Pane<FileResourceDock>(main, "dock_res"), "tree_res").Nodes.Count == 1);
                Assert.Equal("b_102", FirstBookKey(main));
            });
        }

        [Fact]
        public void MediaFolderMustExistAndIsUsedByTheNextStart()
        {
            Ui.Run(delegate
            {
                MainWindow.SignInWithBooks("amy", "amy123", 101);
                string folder = Path.Combine(Session.TempPath, "media");
                Directory.CreateDirectory(folder);
                DownloadFileFrm f = new DownloadFileFrm();
                f.Show();
                // The first click has an empty path and the second a folder that does not exist;
                // each shows its own message and leaves DialogResult at None. Only the existing
                // folder gives OK.
                Ui.Click(f.Controls["btn_down"]);
                f.Controls["txt_path"].Text = folder + "-missing";
                Ui.Click(f.Controls["btn_down"]);
                Assert.Equal(new[] { "请选择文件保存目录", "文件目录错误，请重新选择" }, Ui.Messages);
                Assert.Equal(DialogResult.None, f.DialogResult);
                f.Controls["txt_path"].Text = folder;
                Ui.Click(f.Controls["btn_down"]);
                Assert.Equal(DialogResult.OK, f.DialogResult);

                // After _MediaPath is cleared, opening the main window again loads the chosen
                // folder back into the session.
                Session.Set("_MediaPath", null);
                MainWindow.Show();
                Assert.Equal(folder, Session.Get<string>("_MediaPath"));
            });
        }

        [Fact]
        public void UserCenterShowsTheUserAndChangesThePassword()
        {
            Ui.Run(delegate
            {
                Session.Begin();
                Session.SignIn("kim", "kim123");
                SysConfFrm f = new SysConfFrm();
                f.Show();
                // The info label joins four CRLF-separated lines: user name, school, serial number
                // and status.
                Assert.Equal("用户名：kim\r\n学  校：城南小学\r\n序列号：SN-4004\r\n状  态：正式用户", f.Controls["lbl_info"].Text);
                // Four attempts are made in order: all fields empty, two new passwords that
                // differ, a wrong old password, then a valid change. Each attempt adds one
                // message, and afterwards the session holds LoginFrm.EncryptPwd of the new
                // password.
                Change(f, "", "", "");
                Change(f, "kim123", "kim456", "kim789");
                Change(f, "wrong", "kim456", "kim456");
                Assert.Equal(DialogResult.None, f.DialogResult);
                Change(f, "kim123", "kim456", "kim456");
                Assert.Equal(new[] { "请输入原密码和新密码", "两次输入的新密码不一致", "原密码错误", "密码修改成功" }, Ui.Messages);
                Assert.Equal(LoginFrm.EncryptPwd("kim456"), Session.User.UserPwd);
                Session.SignIn("kim", "kim456");
                // and back, for the next run against the same server
                Change(new SysConfFrm(), "kim456", "kim123", "kim123");
            });
        }

        /// <summary>
        /// Fills the three password boxes of an existing form and clicks change; callers check
        /// Ui.Messages and DialogResult afterwards.
        /// </summary>
        static void Change(SysConfFrm f, string old, string pwd, string again)
        {
            f.Show();
            f.Controls["txt_oldpwd"].Text = old;
            f.Controls["txt_newpwd"].Text = pwd;
            f.Controls["txt_newpwd2"].Text = again;
            Ui.Click(f.Controls["btn_change"]);
        }

        [Fact]
        public void SuggestionReachesTheServerWithTheCoursewareTitle()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                MainWindow.Pane<FileResourceDock>(main, "dock_res").SelectNode("c_c1011");
                // Waits for the document pane to have a current courseware, whose name becomes the
                // suggestion form's title.
                Ui.Wait(() => MainWindow.Pane<CourseDocDock>(main, "dock_doc") != null && MainWindow.Pane<CourseDocDock>(main, "dock_doc").CurCourse != null);
                string title = null;
                // The first submit, with no content, is refused; the second reaches the server,
                // which logs user, title, course id and content as one pipe-separated record.
                Ui.OnDialog<SugguestFrm>(f =>
                {
                    title = f.Controls["txt_title"].Text;
                    Ui.Click(f.Controls["btn_submit"]);
                    f.Controls["txt_content"].Text = "建议增加课堂练习";
                    Ui.Click(f.Controls["btn_submit"]);
                });
                MainWindow.Tool(main, "tooli_suggest");
                Assert.Equal("天地人 教学设计", title);
                // Only the last two messages are compared, since start-up has already added
                // messages of its own.
                Assert.Equal(new[] { "请填写意见内容", "您的意见已提交，谢谢" }, Ui.Messages.Skip(Ui.Messages.Count - 2));
                Assert.Contains("suggest|amy|天地人 教学设计|c1011|建议增加课堂练习", DataFixture.Get("/test/records").Split('\n'));
            });
        }

        [Fact]
        public void AboutShowsCaptionAndVersionAndMissingHelpIsReported()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                ToolStripDropDownButton help = Ui.Get<ToolStripDropDownButton>(main, "tooli_helpmenu");
                string about = null;
                Ui.OnDialog<AboutPrirelinFrm>(f =>
                {
                    about = f.Controls["lbl_info"].Text;
                    f.Close();
                });
                // Menu items are triggered by invoking the drop-down's protected
                // OnDropDownItemClicked with the chosen item.
                Ui.Invoke(help, "OnDropDownItemClicked", new ToolStripItemClickedEventArgs(Ui.Get<ToolStripItem>(main, "tooli_helpmenu_about")));
                // The about label holds the caption, a CRLF, and the version of the assembly that
                // contains the about form.
                Assert.Equal("备课教学管理平台\r\n版本 " + typeof(AboutPrirelinFrm).Assembly.GetName().Version, about);
                Ui.Invoke(help, "OnDropDownItemClicked", new ToolStripItemClickedEventArgs(Ui.Get<ToolStripItem>(main, "tooli_helpmenu_help")));
                Assert.Equal("帮助手册未找到", Ui.Messages.Last());
            });
        }
    }
}
