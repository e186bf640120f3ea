/*
 * Shows either one course file or a clickable list of a book's sections and courses inside a
 * document dock. OpenDocument takes a Courseware, loads its attachments from TeachService and
 * chooses Office or browser viewing from the extension. ShowCurDocument then opens a local file,
 * downloads a remote PowerPoint or Flash file on a pool thread and reopens it on the UI thread
 * through Invoke, or plays the first attachment. ShowChildContent instead builds an HTML list that
 * webBrowser1_DocumentCompleted injects once the content page loads, and clicks in that list come
 * back through CallOut to CallBookNode subscribers. The two entry points share _CurCourse,
 * _CurContent and _FilePath, and each clears the other's current object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using AxOfficeCtrl;

using log4net;

using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Util;
using Prirelin.EldaRo.Help;

namespace Prirelin.EldaRo.Course
{
    public class CourseDocDock : DocumentDock
    {
        private System.Windows.Forms.Panel pnl_files;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Set by OpenDocument and cleared by ShowChildContent; LoadFile uses whether it is null to
        /// choose which view to rebuild.
        /// </summary>
        private Courseware _CurCourse;

        /// <summary>
        /// 当前课程文件
        /// </summary>
        public Courseware CurCourse
        {
            get { return _CurCourse; }
        }

        /// <summary>
        /// Backing delegate for the CallBookNode event; handlers are combined and removed by the
        /// explicit accessors below.
        /// </summary>
        private DocumentAction _CallBookNode;
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseDocDock));
            this.pnl_files = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.axFramerControl1)).BeginInit();
            this.pnl_office.SuspendLayout();
            this.pnl_files.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // axFramerControl1
            // 
            this.axFramerControl1.AllowDrop = true;
            this.axFramerControl1.BeforeDocumentSaved += new AxOfficeCtrl._DFramerCtlEvents_BeforeDocumentSavedEventHandler(this.axFramerControl1_BeforeDocumentSaved);
            // 
            // pnl_files
            // 
            this.pnl_files.BackColor = System.Drawing.SystemColors.Window;
            this.pnl_files.Controls.Add(this.label1);
            this.pnl_files.Controls.Add(this.panel1);
            this.pnl_files.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_files.Location = new System.Drawing.Point(0, 366);
            this.pnl_files.Name = "pnl_files";
            this.pnl_files.Size = new System.Drawing.Size(774, 59);
            this.pnl_files.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(774, 1);
            this.label1.TabIndex = 5;
            this.label1.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panel1.Size = new System.Drawing.Size(774, 59);
            this.panel1.TabIndex = 5;
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(10, 5);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(754, 49);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "09780.ico");
            // 
            // CourseDocDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 425);
            this.Controls.Add(this.pnl_files);
            this.Name = "CourseDocDock";
            this.Text = "教学资源";
            this.Load += new System.EventHandler(this.CourseDocDock_Load);
            this.Controls.SetChildIndex(this.pnl_ie, 0);
            this.Controls.SetChildIndex(this.pnl_office, 0);
            this.Controls.SetChildIndex(this.pnl_files, 0);
            ((System.ComponentModel.ISupportInitialize)(this.axFramerControl1)).EndInit();
            this.pnl_office.ResumeLayout(false);
            this.pnl_files.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Created in InitializeComponent; it owns imageList1, so Dispose releases the image list
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ILog logger = LogManager.GetLogger("CourseDocDock");

        /// <summary>
        /// 课程相关附件
        /// </summary>
        private List<CoursewareFile> _CFiles = null;

        /// <summary>
        /// 是否是本地存储，如果不是本地存储，则获取URL
        /// </summary>
        private bool _IsLocalAccess = true;

        /// <summary>
        /// 节点内容内容
        /// </summary>
        private object _CurContent = null;

        /// <summary>
        /// 当前节点内容HTML
        /// </summary>
        private string _CurContentHTML = "";

        /// <summary>
        /// 构造方法
        /// </summary>
        public CourseDocDock()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 当前打开文件是否在本地
        /// </summary>
        public bool IsLocalAccess
        {
            get { return _IsLocalAccess; }
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        protected override void LoadFile()
        {
            // Rebuilds whichever view is current; with no course the content list is rendered, and
            // it is empty when _CurContent is also null.
            base.LoadFile();
            //显示当前课程
            if (_CurCourse == null)
            {
                ShowCurContent();
            }
            else
            {
                ShowCurDocument();
            }
        }

        /// <summary>
        /// 打开文档
        /// </summary>
        /// <param name="e">课程文件</param>
        public void OpenDocument(DocumentActionArgs e)
        {
            // Both current objects are cleared before the type check, so an argument that is not a
            // Courseware leaves nothing current.
            _CurCourse = null;
            _CurContent = null;
            if (e.CurObject == null || !(e.CurObject is Courseware)) return;

            //如果是资源，则显示文件列表
            _CurCourse = (Courseware)e.CurObject;
            // Attachments for this course id and the current user; ShowCurDocument counts, indexes
            // and lists them.
            _CFiles = (List<CoursewareFile>)TeachService.GetCourseRelFiles(_CurCourse.CID, Program.CurUser.UserName);
            _FilePath = _CurCourse.FilePath;
            _FileExt = _CurCourse.Extension;
            _FileName = _CurCourse.CName;
            _IsLocalAccess = _CurCourse.IsLocal;
            _CurFileType = GetFileTypeByExt(_FileExt);

            // 确认当前的内容打开方式:OFFICE, IE, LOCAL
            _CurOpenType = ContOpenType.IE;
            // Word, PowerPoint and Excel open in the Office control; every other type, Flash
            // included, uses the browser panel.
            switch (_CurFileType)
            {
                case CourseFileType.WORD:
                case CourseFileType.POWERPOINT:
                case CourseFileType.EXCEL:
                    _CurOpenType = ContOpenType.OFFICE;
                    break;
                default:
                    _CurOpenType = ContOpenType.IE;
                    break;
            }
            // When _ResetView is true the view is not refreshed here; LoadFile later rebuilds it
            // from the fields just set, since _CurCourse is now non-null.
            if (!_ResetView) ShowCurDocument();
        }

        /// <summary>
        /// 显示当前文档
        /// </summary>
        private void ShowCurDocument()
        {
            listView1.Items.Clear();
            // Local files open directly; remote PowerPoint or Flash is downloaded first; any other
            // remote type plays the first attachment if there is one, otherwise only the list and
            // title change.
            if (_CurCourse.IsLocal)
            {
                OpenLocalFile();
            }
            else if (!_CurCourse.IsLocal && (_CurFileType == CourseFileType.POWERPOINT || _CurFileType == CourseFileType.FLASH))
            {
                //PPT在线需要下载到本地查看
                DownRemoteDoc();
            }
            else if (_CFiles.Count > 0)
            {
                pnl_office.Dock = DockStyle.None;
                pnl_office.Visible = false;
                pnl_ie.Visible = true;
                pnl_ie.Dock = DockStyle.Fill;
                // The first attachment becomes the shown file; its name is also used to look for a
                // cached copy in the media folder.
                _FilePath = _CFiles[0].FilePath;
                _FileName = _CFiles[0].FileName;
                // If MediaPath\clip.wmv exists, the local player page is loaded and its
                // placeholders are filled in DocumentCompleted; otherwise the web viewer page for
                // the attachment's item id is opened.
                if (File.Exists(Program.MediaPath + "\\" + _FileName))
                {
                    SetLocalURL(Program.GetMediaPlayPageHTML());
                }
                else
                {
                    AccessWeb("http://files.example/clientview.aspx?f=" + _CFiles[0].ItemID);
                }
            }

            //显示课程附件
            for (int i = 0; i < _CFiles.Count; i++)
            {
                // 如果是在线视频
                if (!_IsLocalAccess && i == 0) continue;

                // For a remote course, index 0 is skipped because it is already shown in the
                // browser, so three attachments list as two; a local course lists all three.
                ListViewItem lvi = new ListViewItem(_CFiles[i].FileName);
                lvi.Tag = _CFiles[i];
                lvi.ImageIndex = 0;
                listView1.Items.Add(lvi);
            }
            // The attachment strip is hidden whenever nothing was added.
            pnl_files.Visible = (listView1.Items.Count == 0) ? false : true;
            this.Text = "教学资源 - " + _FileName;
            ToolTipText = _FileName;
        }

        /// <summary>
        /// 打开本地文档
        /// </summary>
        private void OpenLocalFile()
        {
            //如果是OFFICE格式，则OFFICE打开
            if (_CurOpenType == ContOpenType.OFFICE)
            {
                // Toolbars are turned on before opening, and axFramerControl1_OnDocumentOpened
                // turns them off again once the document is loaded.
                axFramerControl1.Toolbars = true;
                OpenOfficeDoc();
            }
            else if (_CurOpenType == ContOpenType.IE && _CurFileType == CourseFileType.FLASH)
            {
                // Flash: the dock shows the content page while a separate modal IEViewFrm plays
                // the file, and ShowDialog blocks until that window closes.
                pnl_office.Dock = DockStyle.None;
                pnl_office.Visible = false;
                pnl_ie.Visible = true;
                pnl_ie.Dock = DockStyle.Fill;
                SetLocalURL(Program.GetContentPageHTML());

                IEViewFrm iewf = new IEViewFrm(_FilePath, _FileExt, _FileName);
                iewf.OpenFile(_FilePath, _FileName);
                iewf.ShowDialog();
            }
            else
            {
                //如果是IE格式或者视频文件，则IE打开
                pnl_office.Dock = DockStyle.None;
                pnl_office.Visible = false;
                pnl_ie.Visible = true;
                pnl_ie.Dock = DockStyle.Fill;
                // Any remaining type is loaded by its path straight into the browser.
                SetLocalURL(_FilePath);
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        private void DownRemoteDoc()
        {
            try
            {
                // The loading page stays visible until the pool thread opens the file or shows the
                // error page.
                pnl_office.Dock = DockStyle.Fill;
                pnl_office.Visible = false;
                pnl_ie.Visible = true;
                pnl_ie.Dock = DockStyle.Fill;
                SetLocalURL(Program.GetLoadingDocHTML());
                // The download runs on a pool thread so the UI stays responsive; this catch only
                // covers the setup, and failures inside the thread are handled there.
                ThreadPool.QueueUserWorkItem(new WaitCallback(DownRemoteThread));
            }
            catch (Exception ee)
            {
                logger.Error(ee.Message);
            }
        }

        /// <summary>
        /// 下载OFFICE文档
        /// </summary>
        /// <param name="state"></param>
        protected void DownRemoteThread(object state)
        {
            WebClient wc = null;
            try
            {
                //获取地址
                wc = new WebClient();

                //远端获取地址
                string nurl = GlobalConfig.WEBSITE_PRIRELIN() + "/remotes/downcfile.aspx?scode={0}&lcode={1}&un={2}&up={3}&ccode={4}&bcode={5}";
                // One key is used for the DES encryption of the serial number, the user name and
                // the course id.
                string key = "CHANGEME";
                string s = NetworkUtil.EncryptDES(Program.CurUser.SN, key);
                string u = NetworkUtil.EncryptDES(Program.CurUser.UserName, key);
                string c = NetworkUtil.EncryptDES(_CurCourse.CID, key);
                // Each value is URL-encoded for the query string, while BookID is inserted as it
                // is.
                nurl = string.Format(nurl, HttpUtility.UrlEncode(s), HttpUtility.UrlEncode(Program.LocalCode), HttpUtility.UrlEncode(u), HttpUtility.UrlEncode(Program.CurUser.UserPwd), HttpUtility.UrlEncode(c), _CurCourse.BookID);
                // DownloadData blocks this pool thread until the whole response has arrived.
                byte[] d = wc.DownloadData(nurl);

                //如果没有内容直接返回
                if (d != null && d.Length < 500)
                {
                    // A response shorter than 500 bytes counts as failure; for example, a 120-byte
                    // reply shows the error page and nothing is saved.
                    SetErrorMessage();
                    return;
                }
                //更新数据
                if (!TeachService.UpdateCourseFile(d, _CurCourse.CID))
                {
                    // The data goes to TeachService first; if that update fails, no temp file is
                    // written.
                    SetErrorMessage();
                    return;
                }
                //保存文件
                string fp = Program.TempPath + "\\" + _CurCourse.CID + _CurCourse.Extension;
                // The temp name is the course id plus the extension, e.g. "C12" + ".ppt" gives
                // TempPath\C12.ppt; FileMode.Create overwrites any earlier copy.
                using (FileStream fs = new FileStream(fp, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(d, 0, d.Length);
                }
                // Both the course and the dock get the temp path, so OpenLocalFile opens the
                // downloaded copy.
                _CurCourse.FilePath = fp;
                _FilePath = _CurCourse.FilePath;
                OpenAfterDown();        //完成->与主线程交互
            }
            catch (Exception ee)
            {
                SetErrorMessage();
                logger.Error("--download course--error--", ee);
            }
            finally
            {
                if (wc != null)
                {
                    // Disposed in finally on both the success and the failure path.
                    wc.Dispose();
                    wc = null;
                }
            }
        }

        /// <summary>
        /// 打开课程
        /// </summary>
        private void OpenAfterDown()
        {
            // Called from the pool thread, it re-enters itself through Invoke on the UI thread;
            // Invoke blocks the pool thread until OpenLocalFile has returned.
            if (this.InvokeRequired)
            {
                OpenDelegate od = new OpenDelegate(OpenAfterDown);
                this.Invoke(od);
            }
            else
            {
                // _CurOpenType still holds OpenDocument's choice, so a PowerPoint file goes to the
                // Office control and Flash to the IEViewFrm dialog.
                OpenLocalFile();
            }
        }

        /// <summary>
        /// 设置错误信息
        /// </summary>
        private void SetErrorMessage()
        {
            SetLocalURL(Program.GetDataErrorHTML());
        }

        /// <summary>
        /// 显示节点内容
        /// </summary>
        /// <param name="e"></param>
        public void ShowChildContent(DocumentActionArgs e)
        {
            // Clearing the course makes LoadFile render the content list instead of a document.
            _CurCourse = null;
            _FilePath = null;
            _CurContent = e.CurObject;
            _CurContentHTML = "";
            pnl_office.Dock = DockStyle.None;
            pnl_office.Visible = false;
            pnl_files.Visible = false;
            pnl_ie.Visible = true;
            pnl_ie.Dock = DockStyle.Fill;

            //试用版需要判断是否可以显示一级节点，如果是在线访问，则提示价格
            bool show = true;
            // For trial users, a BookContents with neither children nor coursewares shows the
            // pricing page; Books objects and non-trial users always see the list.
            if (Program.CurUser.Status == ClientUser.UserStatus.Trial && _CurContent != null && _CurContent is BookContents)
            {
                BookContents bc = (BookContents)_CurContent;
                if ((bc.Children == null || bc.Children.Count == 0) && (bc.Coursewares == null || bc.Coursewares.Count == 0))
                {
                    show = false;
                }
            }
            if (show)
            {
                ShowCurContent();
            }
            else
            {
                SetLocalURL(Program.GetNoFundHTML());
            }
        }

        /// <summary>
        /// 显示当前
        /// </summary>
        private void ShowCurContent()
        {
            try
            {
                string _h = "";
                if (_CurContent != null)
                {
                    // Each row calls window.external.CallOutAction with its id, and that call
                    // arrives in CallOut.
                    string c1 = "<li class=\"crow\"><a href=\"#\" onclick=\"window.external.CallOutAction('{0}');\">{1}</a></li>";
                    if (_CurContent is Books)
                    {
                        //书本节点
                        Books tb = (Books)_CurContent;
                        if (tb.Contents != null && tb.Contents.Count > 0)
                        {
                            foreach (BookContents tbc in tb.Contents)
                            {
                                // Only visible top-level sections (ParentID of zero or less) are
                                // listed; BCID 7 gives CallOutAction('bc_7').
                                if (tbc.ParentID > 0 || !tbc.CanShow) continue;

                                _h += string.Format(c1, "bc_" + tbc.BCID, tbc.BCName);
                            }
                        }
                        this.Text = "教学资源： " + tb.BookName;
                        ToolTipText = this.Text;
                    }
                    else if (_CurContent is BookContents)
                    {
                        //节点
                        BookContents tbc = (BookContents)_CurContent;
                        // Child sections take precedence; courses, with ids prefixed "c_", are
                        // listed only when a section has no children.
                        if (tbc.Children != null && tbc.Children.Count > 0)
                        {
                            foreach (BookContents ctbc in tbc.Children)
                            {
                                if (!ctbc.CanShow) continue;

                                _h += string.Format(c1, "bc_" + ctbc.BCID, ctbc.BCName);
                            }
                        }
                        else if (tbc.Coursewares != null && tbc.Coursewares.Count > 0)
                        {
                            //显示课程列表
                            foreach (Courseware tcos in tbc.Coursewares)
                            {
                                _h += string.Format(c1, "c_" + tcos.CID, tcos.CName);
                            }
                        }
                        this.Text = "当前资源 " + tbc.BCName;
                        ToolTipText = this.Text;
                    }
                }
                // The HTML is only stored here; it is inserted into cur_list when the content page
                // finishes loading.
                _CurContentHTML = _h;
                SetLocalURL(Program.GetContentPageHTML());
            }
            catch (Exception ee)
            {
                logger.Error("--show content--", ee);
            }
        }

        private delegate void OpenDelegate();


        #region 消息相关事件
        /// <summary>
        /// 打开子节点事件
        /// </summary>
        public event DocumentAction CallBookNode
        {
            add { _CallBookNode = (DocumentAction)Delegate.Combine(_CallBookNode, value); }
            remove { _CallBookNode = (DocumentAction)Delegate.Remove(_CallBookNode, value); }
        }
        /// <summary>
        /// Any non-null id, whether "bc_" or "c_", is forwarded with SOURCE_CONTENT; subscribers
        /// tell the prefixes apart.
        /// </summary>
        protected override void CallOut(string obj)
        {
            base.CallOut(obj);

            //文本
            if (_CallBookNode != null && obj != null) _CallBookNode(this, new DocumentActionArgs(obj, DocumentActionArgs.ActionType.SOURCE_CONTENT));
        }
        #endregion

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        protected override void DownloadFile(string url)
        {
            // Needs a URL, a parent form and at least one attachment, because the task is built
            // from the first attachment.
            if (url == null || this.ParentForm == null || _CFiles.Count == 0) return;
            if (new DownloadFileFrm().ShowDialog() != DialogResult.OK) return;

            MessageBox.Show("此媒体文件已加入下载队列，完成后将提示您", "下载提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            MainFrm mf=(MainFrm)this.ParentForm;
            // The task key joins the DownloadBook enum name and the item id, so item 42 gives
            // "DownloadBook_42", while the task type is DownloadMedia.
            InternetTask it = new InternetTask(TaskType.DownloadBook.ToString()+"_"+_CFiles[0].ItemID, _CFiles[0].FileName, _CurCourse.CName, 0, url, TaskType.DownloadMedia);
            mf.SetInternetTask(it);
        }

        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            base.webBrowser1_DocumentCompleted(sender, e);
            // Matches the loaded address against the content page and fills its cur_list element
            // with the HTML built by ShowCurContent.
            if (e.Url.Equals(new Uri(Program.GetContentPageHTML())))
            {
                webBrowser1.Document.GetElementById("cur_list").InnerHtml = _CurContentHTML;
            }
            else if (e.Url.Equals(new Uri(Program.GetMediaPlayPageHTML())))
            {
                // On the media player page, [$FNAME] and [$FPATH] are replaced with the cached
                // file's name and full media-folder path.
                webBrowser1.DocumentText = webBrowser1.DocumentText.Replace("[$FNAME]", _FileName).Replace("[$FPATH]", Program.MediaPath+"\\"+_FileName);
            }
        }

        private void listView1_Click(object sender, EventArgs e)
        {
        }

        private void axFramerControl1_BeforeDocumentSaved(object sender, _DFramerCtlEvents_BeforeDocumentSavedEvent e)
        {
            // Every save requested from the Office control is cancelled.
            e.cancel = true;
        }

        protected override void axFramerControl1_OnDocumentOpened(object sender, _DFramerCtlEvents_OnDocumentOpenedEvent e)
        {
            base.axFramerControl1_OnDocumentOpened(sender, e);
            // Toolbars are hidden once a document has opened, whatever OpenLocalFile set before.
            axFramerControl1.Toolbars = false;
        }

        private void CourseDocDock_Load(object sender, EventArgs e)
        {
        }

    }
}
