/*
 * Hosts the main docking window. On first show it creates the tool docks, restores their layout
 * from an embedded XML resource, signs into chat, starts a background update check and may offer a
 * resource download. Document docks for resources, lessons and teaching management are created
 * only when first requested, then reused. Save, export, print, search and zoom go to whichever of
 * dock_doc or dock_course is the panel's active document. The download dock is shared: the update
 * thread queues book downloads into it, and its notifications refresh the resource tree. Closing
 * aborts helper threads, closes every dock, deletes the temp folder and shows frmlogin again.
 */
namespace Prirelin.EldaRo
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using log4net;
    using Prirelin.EldaRo.Help;
    using Prirelin.EldaRo.DBService;
    using Prirelin.EldaRo.Controls.Docking;
    using Prirelin.EldaRo.Chat;
    using Prirelin.EldaRo.Msg;
    using Prirelin.EldaRo.Course;
    #endregion

    public partial class MainFrm : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Private Member
        private log4net.ILog logger = log4net.LogManager.GetLogger("MainFrm");
        #endregion

        /// <summary>
        /// Login form assigned by the caller; MainFrm_FormClosed makes it visible again, so it must
        /// be set by the time this form closes.
        /// </summary>
        public FrmLoginIndex frmlogin = null;
        /// <summary>
        /// Background thread running UpdateProcess, started at the end of MainFrm_Shown and aborted
        /// in FormClosing if still alive.
        /// </summary>
        private Thread _UpdateThread = null;
        /// <summary>
        /// Thread that shows the LoadingFrm splash while MainFrm_Shown initializes; aborting it is
        /// how the splash is dismissed, both on success and on failure.
        /// </summary>
        private Thread _LoadingThread = null;

        /// <summary>
        /// The tool docks are built in MainFrm_Shown and handed to the layout loader by
        /// GetContentFromPersistString; the full and normal view handlers hide and show them.
        /// </summary>
        private ChatViewDock dock_chat = null;
        private FileResourceDock dock_res = null;
        private CourcePreDock dock_cpre = null;
        private DownloadDock dock_down = null;
        /// <summary>
        /// Created on first use by dock_res_OpenDoc and never by the layout loader, so code that
        /// uses it checks for null or compares it with the active document first.
        /// </summary>
        private CourseDocDock dock_doc = null;
        /// <summary>
        /// Created on first use by dock_cpre_OpenCourse; save, export, print, search and zoom act
        /// on it only while it is the panel's active document.
        /// </summary>
        private CoursePageDock dock_course = null;
        private StartPageDock dock_start = null;
        /// <summary>
        /// Created on the first click of the students tool item and reused afterwards.
        /// </summary>
        private TeachManageDock dock_teachm = null;

        public MainFrm()
        {
            InitializeComponent();
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            this.Text = GlobalConfig.APP_CAPTION();
        }

        private void MainFrm_Shown(object sender, EventArgs e)
        {
            // The splash runs on its own STA thread because WinForms forms need a single-threaded
            // apartment; its ShowDialog blocks only that thread while this one keeps initializing.
            _LoadingThread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowLoadingFrm));
            _LoadingThread.SetApartmentState(System.Threading.ApartmentState.STA);
            _LoadingThread.Start();

            #region Program Init
            try
            {
                // If Program.TempPath already names an existing directory, a subfolder is appended
                // to it; otherwise a temp folder under the startup path is used. Either way the
                // final folder is created if missing, and FormClosing deletes it again.
                if (Directory.Exists(Program.TempPath))
                {
                    Program.TempPath += "\\wdmhxlxy";
                }
                else
                {
                    Program.TempPath = Application.StartupPath + "\\temp";
                }
                if (!Directory.Exists(Program.TempPath))
                {
                    Directory.CreateDirectory(Program.TempPath);
                }
                if (!Directory.Exists(Program.DocDataPath))
                {
                    Directory.CreateDirectory(Program.DocDataPath);
                }
            }
            catch(Exception ex)
            {
                // A directory failure stops initialization: the splash is aborted and the form
                // stays open without docks.
                MessageBox.Show(ex.Message);
                logger.Error("--tmp--", ex);
                _LoadingThread.Abort();
                return;
            }
            // A saved media-path preference for the current user replaces Program.MediaPath; a
            // missing or empty value leaves it unchanged.
            UserHabit uhabit = SysService.GetUserHabit(UserHabit.HabitType.MediaPath, Program.CurUser.UserName);
            if (uhabit != null && !string.IsNullOrEmpty(uhabit.HValue)) { Program.MediaPath = uhabit.HValue; }
            #endregion

            // The window starts in normal view, so only the full-view button is offered.
            this.toolbtn_normalview.Visible = false;
            #region Dock Init
            try
            {
                //定义停靠窗体
                dock_chat = new ChatViewDock();
                dock_res = new FileResourceDock();
                // These two are built on demand by their open handlers, not here.
                dock_doc = null;
                dock_course = null;
                dock_cpre = new CourcePreDock();
                dock_start = new StartPageDock();
                dock_down = new DownloadDock();
                // DoEvents between steps lets this UI thread handle pending messages so the window
                // keeps painting during the long initialization.
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                logger.Debug(ex.Message);
                // Any dock constructor failing is treated as a broken installation, and the form
                // closes.
                MessageBox.Show("系统安装错误","提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _LoadingThread.Abort();
                Close();
                return;
            }
            #endregion
            #region Dock Show
            try
            {
                System.Reflection.Assembly asm = typeof(MainFrm).Assembly;
                // LoadFromXml calls GetContentFromPersistString for each entry saved in the
                // embedded layout to get the matching dock instance created above.
                System.IO.Stream configStream = asm.GetManifestResourceStream("Prirelin.EldaRo.Configs.DockPanel.xml");

                DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
                maindock_pnl.LoadFromXml(configStream, deserializeDockContent);
                Application.DoEvents();
                dock_res.ShowResourceDock();
                Application.DoEvents();
                dock_start.ShowStartPage();
                Application.DoEvents();
                dock_chat.Login();
                Application.DoEvents();

                #region Event Deal
                // Handlers are attached only after the layout loaded; if any earlier step throws,
                // none of them is wired and the form closes.
                dock_res.OpreateDoc += new DocumentAction(dock_res_OpenDoc);
                dock_res.CreateTeachCourse += new CreateTeachEvent(dock_res_CreateTeachCourse);
                dock_cpre.OperateCourse += new Course.TeachActionEvent(dock_cpre_OpenCourse);
                dock_down.TransNotify += new DownloadDock.TransactNotifyEvent(dock_down_TransNotify);
                #endregion
            }
            catch (Exception ex)
            {
                logger.Debug(ex.Message);
                MessageBox.Show("系统文件错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            finally
            {
                // The finally block dismisses the splash whether showing the docks succeeded or
                // failed.
                _LoadingThread.Abort();
            }
            #endregion

            #region 检查更新
            // The update check runs off the UI thread; UpdateProcess marshals its dialogs back
            // through Invoke.
            _UpdateThread = new System.Threading.Thread(new System.Threading.ThreadStart(UpdateProcess));
            _UpdateThread.Start();
            #endregion

            #region 资源预下载
            // With a non-empty pre-download list and CheckInitBook true, ContentResPreFrm is
            // offered; with a null or empty list and CheckInitBook true, ContentResFrm is shown;
            // with CheckInitBook false, nothing is shown. Either dialog returning OK reloads the
            // resource tree.
            IList<Books> books = TeachService.GetBookPreList();
            bool isInit = TeachService.CheckInitBook(Program.CurUser.UserName);
            if (books != null && books.Count > 0 && isInit) //有预下载---更新
            {
                ContentResPreFrm brfrm = new ContentResPreFrm(books);
                if (brfrm.ShowDialog(this) == DialogResult.OK)
                {
                    dock_res.RefreshSourceTree();
                }
            }
            else if (isInit) //第一次登录--下载
            {
                ContentResFrm frmCpre = new ContentResFrm();
                if (frmCpre.ShowDialog(this) == DialogResult.OK) { dock_res.RefreshSourceTree(); }
            }
            #endregion

        }

        #region 加载界面
        /// <summary>
        /// Runs on _LoadingThread; ShowDialog blocks that thread until it is aborted from
        /// MainFrm_Shown or FormClosing.
        /// </summary>
        private void ShowLoadingFrm()
        {
            LoadingFrm lfrm = new LoadingFrm();
            lfrm.BringToFront();
            lfrm.ShowDialog();
        }
        #endregion

        private void InitRolePower()
        {

        }

        /// <summary>
        /// The document dock is created once, and CallBookNode is wired only at creation, so
        /// repeated opens don't subscribe twice. OPEN and CHILD_CONTENT are forwarded; any other
        /// action type only shows the dock.
        /// </summary>
        void dock_res_OpenDoc(object sender, DocumentActionArgs e)
        {
            if (dock_doc == null)
            {
                dock_doc = new CourseDocDock();
                dock_doc.CallBookNode += new DocumentAction(dock_doc_CallBookNode);
            }
            dock_doc.Show(maindock_pnl);
            switch (e.CurActionType)
            {
                case DocumentActionArgs.ActionType.OPEN:
                    dock_doc.OpenDocument(e);
                    break;
                case DocumentActionArgs.ActionType.CHILD_CONTENT:
                    dock_doc.ShowChildContent(e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Lets the document dock ask the resource tree to select a node, named by the string form
        /// of CurObject; other action types are ignored.
        /// </summary>
        void dock_doc_CallBookNode(object sender, DocumentActionArgs e)
        {
            if (e.CurActionType == DocumentActionArgs.ActionType.SOURCE_CONTENT)
            {
                dock_res.SelectNode(e.CurObject.ToString());
            }
        }

        /// <summary>
        /// Creates the lesson dock once, then shows it in the panel and opens the file described by
        /// the event on every call.
        /// </summary>
        void dock_cpre_OpenCourse(object sender, TeachActionArgs e)
        {
            if (dock_course == null)
            {
                dock_course = new CoursePageDock();
            }
            dock_course.Show(maindock_pnl);
            dock_course.OpenFile(e);
        }
        #region Dock持久化
        /// <summary>
        /// Each persist string from the layout XML is compared with a dock type's full name and
        /// answered with the instance built in MainFrm_Shown; any other type, including the
        /// on-demand document docks, gets null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(ChatViewDock).ToString()) return dock_chat;
            else if (persistString == typeof(FileResourceDock).ToString()) return dock_res;
            else if (persistString == typeof(Course.CourcePreDock).ToString()) { return dock_cpre; }
            else if (persistString == typeof(StartPageDock).ToString()) { return dock_start; }
            else if (persistString == typeof(DownloadDock).ToString()) return dock_down;
            return null;
        }
        #endregion
        #region Toolbar Menu Items Click
        /// <summary>
        /// The tool item tooli_addcourse_p asks for PPT courseware; any other sender of this
        /// handler asks for a WORD lesson.
        /// </summary>
        private void mi_addteach_Click(object sender, EventArgs e)
        {
            CreateTeachArgs.TeachType type = CreateTeachArgs.TeachType.WORD;
            if (sender == tooli_addcourse_p) { type = CreateTeachArgs.TeachType.PPT; }
            CreateTeach(type);
        }

        void dock_res_CreateTeachCourse(object sender, CreateTeachArgs e)
        {
            CreateTeach(e.CurType);
        }

        /// <summary>
        /// Proceeds only when dock_doc exists with a course and a file, and its file type fits the
        /// request: WORD or HTML for a WORD request, POWERPOINT for a PPT request. Example: a PPT
        /// request while a WORD file is open makes both inner clauses true, so the warning shows.
        /// </summary>
        private void CreateTeach(CreateTeachArgs.TeachType teach_type)
        {
            string tips = "请先从资源目录里选择相应的样本教案";
            if (teach_type == CreateTeachArgs.TeachType.PPT) { tips = "请先从资源目录里选择相应的样本课件"; }
            if (dock_doc == null || dock_doc.CurCourse == null || dock_doc.FilePath == null || (((dock_doc.CurFileType != DocumentDock.CourseFileType.WORD) && (dock_doc.CurFileType != DocumentDock.CourseFileType.HTML))
                || (teach_type != CreateTeachArgs.TeachType.WORD))
                && ((dock_doc.CurFileType != DocumentDock.CourseFileType.POWERPOINT) || (teach_type != CreateTeachArgs.TeachType.PPT)))
            {
                MessageBox.Show(tips,"提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // dock_cpre is normally built in MainFrm_Shown; if the field is null it is rebuilt
                // and shown, then activated before the new course is added.
                if (dock_cpre == null)
                {
                    dock_cpre = new CourcePreDock();
                    dock_cpre.Show(maindock_pnl);
                }
                if (!dock_cpre.IsActivated) { dock_cpre.Activate(); }
                dock_cpre.AddNewTCourse(teach_type, dock_doc.CurCourse);
            }
        }

        private void mi_save_Click(object sender, EventArgs e)
        {
            // Saving applies only to the lesson dock, and only when it is the active document and
            // has a file loaded.
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                if (dock_course == null || dock_course.FilePath == null) { return; }
                dock_course.SaveFile();
            }
        }

        /// <summary>
        /// Same choice as the startup pre-download, except that when no pre-download applies
        /// ContentResFrm is shown even if CheckInitBook is false.
        /// </summary>
        private void mi_contentres_Click(object sender, EventArgs e)
        {
            IList<Books> books = TeachService.GetBookPreList();
            bool isInit = TeachService.CheckInitBook(Program.CurUser.UserName);
            if (books != null && books.Count > 0 && isInit) //有预下载---更新
            {
                ContentResPreFrm brfrm = new ContentResPreFrm(books);
                if (brfrm.ShowDialog(this) == DialogResult.OK)
                {
                    dock_res.RefreshSourceTree();
                }
            }
            else {
                ContentResFrm frmCpre = new ContentResFrm();
                if (frmCpre.ShowDialog(this) == DialogResult.OK) { dock_res.RefreshSourceTree(); }
            }
        }

        private void mi_file_uinfo_Click(object sender, EventArgs e)
        {
            SysConfFrm frm = new SysConfFrm();
            frm.ShowDialog();
        }

        private void mi_sugguest_Click(object sender, EventArgs e)
        {
            UserSuggest suggest = new UserSuggest();
            // When the resource document is active and has a course, its name and ID fill in the
            // suggestion; otherwise the form starts empty.
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                if (dock_doc.CurCourse != null)
                {
                    suggest.Title = dock_doc.CurCourse.CName;
                    suggest.RelCode = dock_doc.CurCourse.CID;
                }
            }
            SugguestFrm frm = new SugguestFrm(suggest);
            frm.ShowDialog();
        }

        private void mi_parents_Click(object sender, EventArgs e)
        {
            SmsFrm frm = new SmsFrm();
            frm.ShowDialog();
        }
        #region 教务工具
        /// <summary>
        /// Creates the teaching-management dock once, then shows it and its page on every click.
        /// </summary>
        private void tooli_students_Click(object sender, EventArgs e)
        {
            if (dock_teachm == null)
            {
                dock_teachm = new TeachManageDock();
            }
            dock_teachm.Show(maindock_pnl);
            dock_teachm.ShowPage();
        }
        #endregion
        /// <summary>
        /// Copies the active document's file to a path the user picks. Resource documents must also
        /// be locally accessible; lesson files get their course name as the suggested file name
        /// when a record is found.
        /// </summary>
        private void mi_export_Click(object sender, EventArgs e)
        {
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                #region 导出资源文档
                if (dock_doc == null || dock_doc.FilePath == null || !dock_doc.IsLocalAccess)
                {
                    MessageBox.Show("请先选择需要导出的内容，具体操作请参考“使用指南”", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.saveFileDialog1.Filter = "资源文档(*" + dock_doc.FileExt + ")|*" + dock_doc.FileExt;
                this.saveFileDialog1.FileName = dock_doc.FileName;
                if (this.saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // File.Copy's third argument is its overwrite flag, taken here from the
                        // dialog's OverwritePrompt; when that is false, an existing target makes
                        // Copy throw and the error message shows.
                        System.IO.File.Copy(dock_doc.FilePath, saveFileDialog1.FileName, saveFileDialog1.OverwritePrompt);
                    }
                    catch {
                        MessageBox.Show("导出当前资源文档出错");
                    }
                }
                #endregion
            }
            else if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                #region 导出教案、词典
                if (dock_course == null || dock_course.FilePath == null)
                {
                    MessageBox.Show("请先选择需要导出的内容，具体操作请参考“使用指南”", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.saveFileDialog1.Filter = "备课文档(*" + dock_course.FileExt + ")|*" + dock_course.FileExt;
                // The course code taken from the file path looks up the user's lesson record; with
                // no record, the dialog keeps whatever file name it last had.
                TeachCourse tc = TeachService.GetTeachCourse(Program.CurUser.UserName, dock_course.GetCCodeByFilePath());
                if (tc != null) { this.saveFileDialog1.FileName = tc.CName; }
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Lesson exports always overwrite the target and confirm success, unlike
                        // resource exports, which show nothing on success.
                        System.IO.File.Copy(dock_course.FilePath, saveFileDialog1.FileName, true);
                        MessageBox.Show("导出成功","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    }
                    catch {
                        MessageBox.Show("导出当前备课文档出错","提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                }
                #endregion
            }
            else {
                MessageBox.Show("请先选择需要导出的内容，具体操作请参考“使用指南”", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Printing goes to whichever document dock is active; nothing happens when another dock is
        /// active or no file is loaded.
        /// </summary>
        private void mi_print_Click(object sender, EventArgs e)
        {
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                #region 资源浏览器
                if (dock_doc == null || dock_doc.FilePath == null) { return; }
                dock_doc.PrintFile();
                #endregion
            }
            else if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                #region 我的备课
                if (dock_course == null || dock_course.FilePath == null) { return; }
                dock_course.PrintFile();
                #endregion
            }
        }

        private void tooli_search_Click(object sender, EventArgs e)
        {
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                #region 资源浏览器
                if (dock_doc == null || dock_doc.FilePath == null) { return; }
                dock_doc.Focus();
                dock_doc.SearchFile();
                #endregion
            }
            else if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                #region 我的备课
                if (dock_course == null || dock_course.FilePath == null) { return; }
                dock_course.Focus();
                dock_course.SearchFile();
                #endregion
            }
        }

        /// <summary>
        /// Help hands Help.chm in the startup folder to the shell; any failure to start it is
        /// reported as a missing manual.
        /// </summary>
        private void tooli_helpmenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == tooli_helpmenu_about)
            {
                AboutPrirelinFrm about = new AboutPrirelinFrm();
                about.ShowDialog();
            }
            else if (e.ClickedItem == tooli_helpmenu_help)
            {
                try 
                {
                    System.Diagnostics.Process.Start(Application.StartupPath + "/Help.chm");
                }
                catch
                {
                    MessageBox.Show("帮助手册未找到", "提示");
                }
            }
        }

        private void tooli_sys_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Passes true here and false in toolbtn_zoomin_Click to the active document dock; the
        /// resource dock is zoomed even without a file, the lesson dock only with one.
        /// </summary>
        private void toolbtn_zoomout_Click(object sender, EventArgs e)
        {
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                if (dock_doc == null) { return; }
                dock_doc.ZoomView(true);
            }
            else if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                //教师备课
                if (dock_course == null || dock_course.FilePath == null) { return; }
                dock_course.ZoomView(true);
            }
        }

        private void toolbtn_zoomin_Click(object sender, EventArgs e)
        {
            if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_doc)
            {
                if (dock_doc == null) { return; }
                dock_doc.ZoomView(false);
            }
            else if (maindock_pnl.ActiveDocument != null && maindock_pnl.ActiveDocument == dock_course)
            {
                //教师备课
                if (dock_course == null || dock_course.FilePath == null) { return; }
                dock_course.ZoomView(false);
            }
        }

        /// <summary>
        /// Leaves full view: restores the sizable border, shows the four tool docks again and
        /// refocuses the active document if it is a DocumentDock or IEDock.
        /// </summary>
        private void toolbtn_normalview_Click(object sender, EventArgs e)
        {
            toolbtn_normalview.Visible = false;
            toolbtn_fullview.Visible = true;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            dock_down.Show();
            dock_chat.Show();
            dock_cpre.Show();
            dock_res.Show();
            if (maindock_pnl.ActiveDocument != null)
            {
                if (maindock_pnl.ActiveDocument is DocumentDock)
                {
                    DocumentDock ddock = (DocumentDock)maindock_pnl.ActiveDocument;
                    ddock.FocusDocument();
                }
                else if (maindock_pnl.ActiveDocument is IEDock)
                {
                    IEDock ddock = (IEDock)maindock_pnl.ActiveDocument;
                    ddock.FocusDocument();
                }
            }
        }

        /// <summary>
        /// Setting Normal before Maximized makes the maximize apply again after the border is
        /// removed, so the borderless window fills the screen.
        /// </summary>
        private void toolbtn_fullview_Click(object sender, EventArgs e)
        {
            toolbtn_normalview.Visible = true;
            toolbtn_fullview.Visible = false;
            this.WindowState = FormWindowState.Normal;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            dock_res.Hide();
            dock_cpre.Hide();
            dock_chat.Hide();
            dock_down.Hide();
        }

        private void tool_download_Click(object sender, EventArgs e)
        {
            dock_down.Show(maindock_pnl);
        }

        /// <summary>
        /// Number of tasks in the download dock's queue.
        /// </summary>
        public int CheckInternetTaskCount()
        {
            int count = dock_down.TaskQueue.Count;
            return count;
        }

        /// <summary>
        /// 加入网络任务
        /// </summary>
        public void SetInternetTask(InternetTask task)
        {
            // Used by UpdateProcess to queue book downloads.
            dock_down.PutTask(task);
        }

        /// <summary>
        /// On Start the toolbar label shows the count, e.g. TaskCount 3 gives "有3个下载任务"; on Success
        /// the resource tree is reloaded so downloaded books appear. Other statuses are ignored.
        /// </summary>
        void dock_down_TransNotify(object sender, TransNotifyEventArgs e)
        {
            if (e.TransactStatus == TransStatus.Start)
            {
                tool_download.Text = "有" + e.TaskCount + "个下载任务";
                Application.DoEvents();
            }
            else if (e.TransactStatus == TransStatus.Success)
            {
                dock_res.RefreshSourceTree();
            }
        }

        /// <summary>
        /// While downloads run, the user must confirm; answering No cancels the close before
        /// anything is torn down. Otherwise helper threads are aborted, all docks are closed and
        /// the temp folder is deleted, each step ignoring its own errors so closing carries on.
        /// </summary>
        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dock_down != null && dock_down.HasTask())
            {
                DialogResult dr = MessageBox.Show("有网络任务正在执行，是否强制关闭", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.No) { e.Cancel = true; return; }
            }

            #region 检查更新进程
            try
            {
                if (_UpdateThread.IsAlive)
                {
                    _UpdateThread.Abort();
                }
            }
            catch { }
            #endregion
            #region 等待界面进程
            try
            {
                if (_LoadingThread.IsAlive)
                {
                    _LoadingThread.Abort();
                }
            }
            catch { }
            #endregion

            #region 关闭滞留资源、临时目录
            try
            {
                if (this.maindock_pnl.DocumentStyle == DocumentStyle.SystemMdi)
                {
                    foreach (Form form in MdiChildren) form.Close();
                }
                else
                {
                    // Contents is walked from the end so that a close removing its own entry
                    // leaves the remaining indices valid.
                    for (int index = maindock_pnl.Contents.Count - 1; index >= 0; index--)
                    {
                        if (maindock_pnl.Contents[index] != null)
                        {
                            IDockContent cont = maindock_pnl.Contents[index];
                            cont.DockHandler.Close();
                        }
                    }
                }
                // The temp folder chosen in MainFrm_Shown is removed together with everything in
                // it.
                Directory.Delete(Program.TempPath, true);
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Disposes the main window and shows the login form again, which needs frmlogin to be set.
        /// </summary>
        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
            frmlogin.Visible = true;
        }

        #region 软件更新、下载更新
        /// <summary>
        /// 更新程序进程
        /// </summary>
        public void UpdateProcess()
        {
            string[] msg = null;
            // Runs on _UpdateThread. Only this network call stays off the UI thread; everything
            // after it, including further service calls and dialogs, runs on the UI thread through
            // Invoke.
            List<Books> list = SysService.GetSysBaseData(Program.LocalCode, Program.CurUser.SN, Program.CurUser.UserName, Program.CurUser.UserPwd, Program.TempPath, out msg);
            // 提示框在窗口线程中显示（Mono 的窗口系统不支持在后台线程中显示对话框）；窗口已关闭则不再提示
            try { this.Invoke((MethodInvoker)delegate {
            // msg is read as a status plus text: with at least two entries and a first entry other
            // than "1", the text is shown as a warning. Otherwise, including when msg is null, the
            // session is marked synced and user info and system messages are refreshed.
            if (msg != null && msg.Length > 1 && msg[0] != "1")
            {
                MessageBox.Show(msg[1], "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Program.HasSyncInfo = true;
                Program.LoginUser(UserService.GetUserInfo(Program.CurUser.UserName));
                Program.SysMsgs = SysService.GetSysMessage(Program.LocalCode, Program.CurUser.SN, Program.CurUser.UserName, Program.CurUser.UserPwd);
                Program.ShowSysMessage(SysMessage.EnumMModule.ALL);

                #region 教学资源更新
                if (list.Count > 0)
                {
                    string bkname = "";
                    foreach (Books book in list)
                    {
                        // Book names are joined with a full-width comma, e.g. books A and B give
                        // "A，B".
                        bkname = bkname == "" ? book.BookName : bkname + "，" + book.BookName;
                    }
                    if (MessageBox.Show("教学资源[ " + bkname + " ]有更新，是否立即下载数据？", "更新提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        foreach (Books book in list)
                        {
                            // Each task ID is the enum name plus the book ID, e.g. BookID 12 gives
                            // "DownloadBook12".
                            InternetTask task = new InternetTask(TaskType.DownloadBook.ToString() + book.BookID, book.BookID.ToString(), book.BookName, 0, book.ExtField, TaskType.DownloadBook);
                            this.SetInternetTask(task);
                        }
                    }
                }
                #endregion
            }
            }); } catch (InvalidOperationException) { }
        }
        #endregion

        private void mi_search_Click(object sender, EventArgs e)
        {
            MessageBox.Show(e.ToString());
            if (dock_res == null)
                return;
            dock_res.gopart(1);
        }

        /// <summary>
        /// Accepting every drag with the Move effect allows items to be dropped on the dock panel.
        /// </summary>
        private void maindock_pnl_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void maindock_pnl_DragDrop(object sender, DragEventArgs e)
        { 

        }

    }
}
