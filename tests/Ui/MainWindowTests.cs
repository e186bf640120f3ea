/*
 * Drives the main window on the UI thread after MainWindow.Start has signed in, attached books
 * from the test server and waited for the start-up sync thread. The local helpers select tree
 * nodes and wait for the document pane to load a Word or PowerPoint file through the framer
 * control, or an HTML page through the embedded browser. MakeLesson turns the open sample into a
 * lesson. The tests check layout, browsing, lesson editing, upload, export, printing, zoom, the
 * download queue and exit. Results are read back from the database, session, files on disk and the
 * server's record log.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AxOfficeCtrl;
using Prirelin.EldaRo.Controls.Docking;
using Prirelin.EldaRo.Course;
using Prirelin.EldaRo.DataBase;
using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Download;
using Prirelin.EldaRo.Help;
using Prirelin.EldaRo.Tests.Data;
using Xunit;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace Prirelin.EldaRo.Tests.Ui
{
    public class MainWindowTests
    {
        /// <summary>
        /// Gets the document control through its designer field name; its ActiveDocument stays null
        /// until a file has loaded.
        /// </summary>
        static AxFramerControl Viewer(DocumentDock dock)
        {
            return Ui.Get<AxFramerControl>(dock, "axFramerControl1");
        }

        /// <summary>
        /// Returns the embedded browser's address as text, or null before any page has loaded,
        /// which Open uses as its ready signal.
        /// </summary>
        static string Page(object dock)
        {
            Uri url = Ui.Get<PageBrowser>(dock, "webBrowser1").Url;
            return url == null ? null : url.ToString();
        }

        /// <summary>
        /// Selects a node of the resource tree and waits until the resource pane shows it.
        /// </summary>
        static CourseDocDock Open(MainFrm main, string key)
        {
            // Keys starting with c_ are coursewares shown in the framer control; other keys, such
            // as b_ and bc_, show an HTML page, so the wait checks whichever applies.
            MainWindow.Pane<FileResourceDock>(main, "dock_res").SelectNode(key);
            Ui.Wait(() => MainWindow.Pane<CourseDocDock>(main, "dock_doc") != null);
            CourseDocDock doc = MainWindow.Pane<CourseDocDock>(main, "dock_doc");
            Ui.Wait(() => key.StartsWith("c_") ? Viewer(doc).ActiveDocument != null : Page(doc) != null);
            return doc;
        }

        /// <summary>
        /// 制作教案 or 制作课件 from the sample open in the resource pane.
        /// </summary>
        static CoursePageDock MakeLesson(MainFrm main, string sample, string tool)
        {
            // A sample must be open first; with none selected, the lesson tools only show a
            // choose-a-sample message.
            Open(main, sample);
            MainWindow.Tool(main, tool);
            // Waits until the lesson pane exists and its viewer holds the copied document.
            Ui.Wait(() => MainWindow.Pane<CoursePageDock>(main, "dock_course") != null && Viewer(MainWindow.Pane<CoursePageDock>(main, "dock_course")).ActiveDocument != null);
            return MainWindow.Pane<CoursePageDock>(main, "dock_course");
        }

        [Fact]
        public void StartUpLaysOutPanesLoadsTreeAndSyncsBaseData()
        {
            Ui.Run(delegate
            {
                // Five dock contents: the resource tree on the left, preparation and chat on the
                // right, the download queue at the bottom, and the start page as the active
                // document.
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                DockPanel panel = MainWindow.Pane<DockPanel>(main, "maindock_pnl");
                Assert.Equal(5, panel.Contents.Count);
                Assert.Equal(DockState.DockLeft, MainWindow.Pane<DockContent>(main, "dock_res").DockState);
                Assert.Equal(DockState.DockRight, MainWindow.Pane<DockContent>(main, "dock_cpre").DockState);
                Assert.Equal(DockState.DockRight, MainWindow.Pane<DockContent>(main, "dock_chat").DockState);
                Assert.Equal(DockState.DockBottom, MainWindow.Pane<DockContent>(main, "dock_down").DockState);
                Assert.Same(MainWindow.Pane<StartPageDock>(main, "dock_start"), panel.ActiveDocument);
                Assert.Equal("b_101", Ui.Get<TreeView>(MainWindow.Pane<FileResourceDock>(main, "dock_res"), "tree_res").Nodes[0].Name);
                Ui.Wait(() => Page(MainWindow.Pane<StartPageDock>(main, "dock_start")) != null);
                Assert.EndsWith("start.html", Page(MainWindow.Pane<StartPageDock>(main, "dock_start")));
                string chat = Ui.Get<PageBrowser>(MainWindow.Pane<object>(main, "dock_chat"), "webBrowser1").PageUrl;
                // The chat page URL carries the user name, the stored password and the local code
                // as query parameters; StartsWith allows more parameters after them.
                Assert.StartsWith(DataFixture.Server + "/schoolhome/myindex.aspx?un=amy&up=C1BA18572A90FE2BF2DB58FD728FD349&lc=LC-TEST", chat);
                // The start-up sync sets _HasSyncInfo, keeps the single module-ALL system message
                // in _SysMsgs, and also shows it as a message.
                Assert.True(Session.Get<bool>("_HasSyncInfo"));
                Assert.Contains(Ui.Messages, m => m.Contains("维护"));
                Assert.Equal(SysMessage.EnumMModule.ALL, (SysMessage.EnumMModule)Session.Get<System.Collections.Generic.List<SysMessage>>("_SysMsgs").Single().Module);
                Assert.Equal("备课教学管理平台", main.Text);
            });
        }

        [Fact]
        public void UpdateOfferDownloadsTheNewerPackage()
        {
            Ui.Run(delegate
            {
                MainWindow.SignInWithBooks("amy", "amy123", 101);
                IDbHelper db = DbFactory.CreateHelper();
                // Every book row is reset to version 1 after attaching, so start-up reports an
                // update. The test then waits for the queue to bring the row to version 2 and to
                // empty.
                db.ExecuteNonQuery(db.CreateCommand(db.GetConnection(), "UPDATE Prirelin_Books SET CVersion=1"));
                MainFrm main = MainWindow.Show();
                Assert.Contains(Ui.Messages, m => m.Contains("教学资源[ 语文一年级上册 ]有更新"));
                Ui.Wait(() => Convert.ToInt32(db.ExecuteScalar(db.GetConnection(), "SELECT CVersion FROM Prirelin_Books")) == 2);
                Ui.Wait(() => !MainWindow.Pane<DownloadDock>(main, "dock_down").HasTask());
                // The status label still reads one download task after the queue has emptied.
                Assert.Equal("有1个下载任务", Ui.Get<ToolStripStatusLabel>(main, "tool_download").Text);
            });
        }

        [Fact]
        public void BookContentAndCoursewaresOpenFromTheTree()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                // A book node makes the document pane the active document, with the book title in
                // its caption. A content node then switches the same pane to contentpage.html.
                CourseDocDock doc = Open(main, "b_101");
                Assert.Same(doc, MainWindow.Pane<DockPanel>(main, "maindock_pnl").ActiveDocument);
                Assert.Equal("教学资源： 语文一年级上册", doc.Text);
                Open(main, "bc_1002");
                Assert.Equal("当前资源 1 天地人", doc.Text);
                Assert.EndsWith("contentpage.html", Page(doc));

                Open(main, "c_c1011");
                Assert.Equal(DocumentDock.CourseFileType.WORD, doc.CurFileType);
                Assert.StartsWith("《天地人》教学设计", ((Word.Document)Viewer(doc).ActiveDocument).Text);

                // the PowerPoint sample ships without content: it is fetched, stored and opened
                MainWindow.Pane<FileResourceDock>(main, "dock_res").SelectNode("c_c1012");
                // Here the test waits on the document type rather than calling Open, because
                // ActiveDocument still holds the Word file and a non-null check would pass at
                // once.
                Ui.Wait(() => Viewer(doc).ActiveDocument is Ppt.Presentation);
                Assert.StartsWith("《天地人》课件", ((Ppt.Presentation)Viewer(doc).ActiveDocument).Text);
                // Once displayed, c1012 is reported as stored locally.
                Assert.True(TeachService.CheckCourseIsLocal("c1012", "amy"));
            });
        }

        [Fact]
        public void TrialUserSeesNoFundPageForEmptyNodes()
        {
            DataFixture.Get("/test/markpaid?un=tom&book=101");
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("tom", "tom123", 101);
                // For this user, node bc_1005 opens nofund.html while bc_1001 opens the normal
                // content page.
                CourseDocDock doc = Open(main, "bc_1005");
                Assert.EndsWith("nofund.html", Page(doc));
                Open(main, "bc_1001");
                Assert.EndsWith("contentpage.html", Page(doc));
            });
        }

        [Fact]
        public void SearchFindsCoursewaresByNameAndOpensThem()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                // The search menu item switches the resource pane to its second tab, index 1.
                Ui.Click(Ui.Get<ToolStripMenuItem>(main, "mi_search"));
                FileResourceDock res = MainWindow.Pane<FileResourceDock>(main, "dock_res");
                Assert.Equal(1, Ui.Get<TabControl>(res, "tab_parts").SelectedIndex);
                Ui.Get<TextBox>(res, "txt_search").Text = "天地人";
                Ui.Click(Ui.Get<Button>(res, "btn_search"));
                ListBox result = Ui.Get<ListBox>(res, "lst_result");
                // Both coursewares whose names contain the search text are listed; their order is
                // not checked, hence the OrderBy.
                Assert.Equal(new[] { "天地人 教学设计", "天地人 课件" }, result.Items.Cast<Courseware>().Select(c => c.CName).OrderBy(n => n));
                result.SelectedIndex = result.Items.Cast<Courseware>().ToList().FindIndex(c => c.CID == "c1011");
                // A double-click, raised through the protected OnDoubleClick, opens the selected
                // result in the document pane.
                Ui.Invoke(result, "OnDoubleClick", EventArgs.Empty);
                Ui.Wait(() => MainWindow.Pane<CourseDocDock>(main, "dock_doc") != null && Viewer(MainWindow.Pane<CourseDocDock>(main, "dock_doc")).ActiveDocument != null);
                Assert.Equal("c1011", MainWindow.Pane<CourseDocDock>(main, "dock_doc").CurCourse.CID);
            });
        }

        [Fact]
        public void LessonPlanAndCoursewareAreMadeFromOpenSamples()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                // With no sample open, the lesson-plan tool only shows a choose-a-sample message.
                MainWindow.Tool(main, "tooli_addcourse_w");
                Assert.Equal("请先从资源目录里选择相应的样本教案", Ui.Messages.Last());

                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                CourcePreDock pre = MainWindow.Pane<CourcePreDock>(main, "dock_cpre");
                // The new lesson node is named with the 教案： prefix and the sample's title, and the
                // copied text starts like the sample.
                Assert.Equal("教案：天地人 教学设计", Ui.Get<TreeView>(pre, "tree_teach").Nodes.Cast<TreeNode>().Single().Text);
                Assert.StartsWith("《天地人》教学设计", ((Word.Document)Viewer(course).ActiveDocument).Text);
                Assert.True(File.Exists(course.FilePath));

                // a Word sample does not make courseware
                MainWindow.Tool(main, "tooli_addcourse_p");
                // The courseware tool refuses while the open sample is Word. After c1012 is shown,
                // it loads a presentation into the same lesson pane, and the database then holds
                // both lessons.
                Assert.Equal("请先从资源目录里选择相应的样本课件", Ui.Messages.Last());
                MainWindow.Pane<FileResourceDock>(main, "dock_res").SelectNode("c_c1012");
                Ui.Wait(() => Viewer(MainWindow.Pane<CourseDocDock>(main, "dock_doc")).ActiveDocument is Ppt.Presentation);
                MainWindow.Tool(main, "tooli_addcourse_p");
                Ui.Wait(() => Viewer(course).ActiveDocument is Ppt.Presentation);
                Assert.Equal("课件：天地人 课件", Ui.Get<TreeView>(pre, "tree_teach_p").Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal(2, TeachService.GetTeachCourseList("amy").Count);

                // the courseware, opened while the lesson plan was open, still asks to save its edits
                Ui.Click(Ui.Get<ToolStripButton>(course, "toolbtn_expend"));
                // Index 0 of the type list holds background materials; clicking a selected item
                // inserts it into the open document.
                Ui.Get<ToolStripComboBox>(course, "toolbtn_types").SelectedIndex = 0;
                ListView list = Ui.Get<ListView>(course, "lv_resource");
                list.Items[0].Selected = true;
                Ui.Click(list);
                // Exiting with unsaved edits brings the save prompt, and afterwards the file holds
                // the inserted background marker.
                MainWindow.Tool(main, "tooli_sys_exit");
                Assert.Contains("文档已修改，是否保存？", Ui.Messages);
                Assert.Contains("[background ", File.ReadAllText(course.FilePath));
            });
        }

        [Fact]
        public void LessonIsOpenedRenamedAndDeleted()
        {
            Ui.Run(delegate
            {
                // a lesson saved in an earlier session
                MainWindow.SignInWithBooks("amy", "amy123", 101);
                // The lesson row is created and its file written under _DocDataPath as {CCode}.doc
                // before the main window opens, so the tree loads it at start-up.
                TeachCourse tc = TeachService.AddNewCourse("教案：天地人", ".doc", "amy", Session.TempPath + "\\c1011.doc");
                string file = Session.Get<string>("_DocDataPath") + "\\" + tc.CCode + ".doc";
                Directory.CreateDirectory(Session.Get<string>("_DocDataPath"));
                File.WriteAllText(file, "我的教案正文");
                MainFrm main = MainWindow.Show();

                CourcePreDock pre = MainWindow.Pane<CourcePreDock>(main, "dock_cpre");
                TreeView tree = Ui.Get<TreeView>(pre, "tree_teach");
                Ui.Wait(() => tree.Nodes.Count == 1);
                // Selecting the node opens the lesson in the lesson pane, with 备课 - and the lesson
                // name as its caption.
                tree.SelectedNode = tree.Nodes[0];
                Ui.Wait(() => MainWindow.Pane<CoursePageDock>(main, "dock_course") != null);
                CoursePageDock course = MainWindow.Pane<CoursePageDock>(main, "dock_course");
                Ui.Wait(() => Viewer(course).ActiveDocument != null);
                Assert.Equal("备课 - 教案：天地人", course.Text);
                Assert.Equal("我的教案正文", ((Word.Document)Viewer(course).ActiveDocument).Text);

                // The rename is raised through the protected OnAfterLabelEdit and is read back
                // from the database.
                Ui.Invoke(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(tree.Nodes[0], "我的第一课"));
                Assert.Equal("我的第一课", TeachService.GetTeachCourse("amy", tc.CCode).CName);

                // Delete asks for confirmation, then removes the node, the database row and the
                // file, and clears the viewer.
                Ui.Click(Ui.Get<ToolStripMenuItem>(pre, "mi_delete"));
                Assert.Equal("此操作将删除选中的备课内容", Ui.Messages.Last());
                Assert.Empty(tree.Nodes);
                Assert.Null(TeachService.GetTeachCourse("amy", tc.CCode));
                Assert.Null(Viewer(course).ActiveDocument);
                Assert.False(File.Exists(file));
            });
        }

        [Fact]
        public void MaterialsAreInsertedAndSaveWritesTheLesson()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                ToolStripComboBox types = Ui.Get<ToolStripComboBox>(course, "toolbtn_types");
                ListView list = Ui.Get<ListView>(course, "lv_resource");
                Ui.Click(Ui.Get<ToolStripButton>(course, "toolbtn_expend"));
                // Index 0 lists one background image and index 1 the pictures. Inserting one of
                // each marks the viewer dirty; the save tool writes both bracketed markers to the
                // file and clears the flag.
                types.SelectedIndex = 0;
                Assert.Equal("背景1.png", list.Items.Cast<ListViewItem>().Single().Text);
                list.Items[0].Selected = true;
                Ui.Click(list);
                types.SelectedIndex = 1;
                list.Items[0].Selected = true;
                Ui.Click(list);
                Assert.True(Viewer(course).IsDirty);
                MainWindow.Tool(main, "tooli_save");
                Assert.False(Viewer(course).IsDirty);
                string saved = File.ReadAllText(course.FilePath);
                Assert.Contains("[background ", saved);
                Assert.Contains("图片1.png]", saved);
            });
        }

        [Fact]
        public void UploadSendsTheLessonAndItsRecord()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                CourcePreDock pre = MainWindow.Pane<CourcePreDock>(main, "dock_cpre");
                TreeView tree = Ui.Get<TreeView>(pre, "tree_teach");
                tree.SelectedNode = tree.Nodes[0];
                // The server logs upload|name|title|subject|book|grade|user. Field 1 starts with
                // the user name and names the stored upload, whose bytes must equal the local
                // lesson file.
                Ui.Click(Ui.Get<ToolStripMenuItem>(pre, "tmsUpload"));
                Assert.Equal("上传成功", Ui.Messages.Last());
                string record = DataFixture.Get("/test/records").Split('\n').Last(r => r.StartsWith("upload|amy_"));
                string[] f = record.Split('|');
                Assert.Equal(new[] { "教案：天地人 教学设计", "语文", "语文一年级上册", "一年级", "amy" }, f.Skip(2).Take(5));
                using (WebClient wc = new WebClient())
                {
                    Assert.Equal(File.ReadAllBytes(course.FilePath), wc.DownloadData(DataFixture.Server + "/uploads/" + Uri.EscapeDataString(f[1])));
                }
            });
        }

        [Fact]
        public void ExportCopiesTheActiveDocument()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                // Removing the \wdmhxlxy segment from the session temp path puts the export target
                // in the folder above it.
                string target = Path.Combine(Session.TempPath.Replace("\\wdmhxlxy", ""), "export.doc");
                SaveFileDialog dialog = Ui.Get<SaveFileDialog>(main, "saveFileDialog1");
                // The save dialog appears as a window named DialogForm; the handler types the
                // target into the dialog's fileNameComboBox and invokes OnClickOpenSaveButton.
                Ui.OnDialogNamed("DialogForm", f =>
                {
                    Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = target;
                    Ui.Invoke(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
                });
                MainWindow.Tool(main, "tooli_export");
                Assert.Equal("导出成功", Ui.Messages.Last());
                // The exported file must hold the same text as the lesson file.
                Assert.Equal(File.ReadAllText(course.FilePath), File.ReadAllText(target));
            });
        }

        [Fact]
        public void PrintZoomAndFullScreen()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                MainWindow.Tool(main, "tooli_print");
                // The print tool prints one copy through the lesson pane's viewer.
                Assert.Equal(1, Viewer(course).PrintedCopies);

                CourseDocDock doc = Open(main, "bc_1002");
                // The content pane is activated first, so zoom acts on its browser. Two zoom-out
                // clicks give 150 and one zoom-in gives 125, so each step is 25 percent from a
                // start of 100.
                doc.Activate();
                MainWindow.Tool(main, "toolbtn_zoomout");
                MainWindow.Tool(main, "toolbtn_zoomout");
                Assert.Equal(150, Ui.Get<PageBrowser>(doc, "webBrowser1").ZoomPercent);
                MainWindow.Tool(main, "toolbtn_zoomin");
                Assert.Equal(125, Ui.Get<PageBrowser>(doc, "webBrowser1").ZoomPercent);

                FileResourceDock res = MainWindow.Pane<FileResourceDock>(main, "dock_res");
                DockContent chat = MainWindow.Pane<DockContent>(main, "dock_chat");
                // Full view removes the border and hides the resource and chat panes; normal view
                // restores a sizable border and shows them again.
                MainWindow.Tool(main, "toolbtn_fullview");
                Assert.Equal(FormBorderStyle.None, main.FormBorderStyle);
                Assert.True(res.IsHidden);
                Assert.True(chat.IsHidden);
                MainWindow.Tool(main, "toolbtn_normalview");
                Assert.Equal(FormBorderStyle.Sizable, main.FormBorderStyle);
                Assert.False(res.IsHidden);
                Assert.False(chat.IsHidden);
            });
        }

        [Fact]
        public void FindIsSentToTheLessonAndTheResourceDocument()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                CoursePageDock course = MakeLesson(main, "c_c1011", "tooli_addcourse_w");
                // Find is issued once with the lesson pane active and once after activating the
                // document pane. The window must stay open, the document pane stay active, and the
                // lesson stay loaded.
                MainWindow.Tool(main, "tooli_search");
                CourseDocDock doc = MainWindow.Pane<CourseDocDock>(main, "dock_doc");
                doc.Activate();
                MainWindow.Tool(main, "tooli_search");
                // Pumps messages so that work queued by the find runs before the checks.
                Ui.Pump(300);
                Assert.False(main.IsDisposed);
                Assert.Same(doc, MainWindow.Pane<DockPanel>(main, "maindock_pnl").ActiveDocument);
                Assert.NotNull(Viewer(course).ActiveDocument);
            });
        }

        [Fact]
        public void DownloadQueueFetchesMediaAndHoldsCloseWhileBusy()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                // bc_1003 is opened first so the document pane exists; selecting c1015 then gives
                // it a current courseware before the media download.
                CourseDocDock doc = Open(main, "bc_1003");
                MainWindow.Pane<FileResourceDock>(main, "dock_res").SelectNode("c_c1015");
                Ui.Wait(() => doc.CurCourse != null && doc.CurCourse.CID == "c1015");
                string media = Path.Combine(Session.TempPath.Replace("\\wdmhxlxy", ""), "media");
                Directory.CreateDirectory(media);
                // The media dialog handler picks an existing folder. The download from wuxing.flv
                // is saved there as 金木水火土.flv.
                Ui.OnDialog<DownloadFileFrm>(f =>
                {
                    f.Controls["txt_path"].Text = media;
                    Ui.Click(f.Controls["btn_down"]);
                });
                // DownloadFile is invoked on the pane with a media URL on the test server.
                Ui.Invoke(doc, "DownloadFile", DataFixture.Server + "/media/wuxing.flv");
                Assert.Equal("此媒体文件已加入下载队列，完成后将提示您", Ui.Messages.Last());
                DownloadDock down = MainWindow.Pane<DownloadDock>(main, "dock_down");
                Ui.Wait(() => !down.HasTask());
                Assert.Equal("stand-in media file for the stub server\n", File.ReadAllText(Path.Combine(media, "金木水火土.flv")));
                Assert.Equal("有1个下载任务", Ui.Get<ToolStripStatusLabel>(main, "tool_download").Text);

                // a task that does not finish holds the window open unless the user forces it
                TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
                // The started listener never accepts, so the first task gets no reply and stays
                // queued; the second task points at port 1 on loopback.
                silent.Start();
                main.SetInternetTask(new InternetTask("", "slow.flv", "slow", 0, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/slow.flv", TaskType.DownloadMedia));
                main.SetInternetTask(new InternetTask("", "slow.flv", "slow", 0, "http://127.0.0.1:1/again.flv", TaskType.DownloadMedia));
                Assert.True(down.HasTask());
                // Declining the force-close prompt keeps the window alive. Stopping the listener
                // then lets the queue drain, with up to two minutes allowed before TaskQueue must
                // be empty.
                Ui.Agree = text => false;
                main.Close();
                Assert.Equal("有网络任务正在执行，是否强制关闭", Ui.Messages.Last());
                Assert.False(main.IsDisposed);
                silent.Stop();
                Ui.Wait(() => !down.HasTask(), 120000);
                Assert.Equal(0, down.TaskQueue.Count);
            });
        }

        [Fact]
        public void ExitReturnsToTheNavigationWindow()
        {
            Ui.Run(delegate
            {
                MainFrm main = MainWindow.Start("amy", "amy123", 101);
                // The main window holds the navigation window in frmlogin, hidden while it runs;
                // the exit tool disposes the main window and shows the navigation window again.
                FrmLoginIndex nav = main.frmlogin;
                Assert.False(nav.Visible);
                MainWindow.Tool(main, "tooli_sys_exit");
                Assert.True(main.IsDisposed);
                Assert.True(nav.Visible);
            });
        }
    }
}
