/*
 * Loads the current user's lesson-plan and courseware records into two tree tabs, and lets the
 * user open, create, rename, delete and upload them. Loading happens when the dock is first shown.
 * After that, every open, new or close is passed to the host through the OperateCourse event; the
 * dock does not edit documents itself. _CurCourse holds the course the host was last told about,
 * so re-clicking it does nothing and deleting it first closes it. Each course's document is a file
 * named DocDataPath\CCode+Extension, which deletion removes and upload copies. Renames and deletes
 * are persisted through TeachService before the tree changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Prirelin.EldaRo.Controls.Docking;
using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Properties;
using log4net;
using System.Diagnostics;
using Prirelin.EldaRo.Controls.DBService;
using Prirelin.EldaRo.Controls.Upload;

namespace Prirelin.EldaRo.Course
{
    public partial class CourcePreDock : Prirelin.EldaRo.Controls.Docking.DockContent
    {
        /// <summary>
        /// Logs delete and file failures at Debug level; none of them are rethrown.
        /// </summary>
        private ILog logger = LogManager.GetLogger("CourcePreDock");

        /// <summary>
        /// Course list from the service, loaded on Shown and reloaded after deleting a single
        /// course.
        /// </summary>
        private List<TeachCourse> _TCourseList = null;
        /// <summary>
        /// Course most recently opened or created. OpenTeachCourse compares against its CCode to
        /// skip repeat opens, and DeleteCourse uses it to decide whether to send CLOSE first.
        /// </summary>
        private TeachCourse _CurCourse = null;
        /// <summary>
        /// Scratch lists that mi_delete_Click clears and then passes to CheckCourse before deleting
        /// a teaching or a content node.
        /// </summary>
        private List<TeachContent> _DelContList = new List<TeachContent>();
        private List<TeachCourse> _DelCourseList = new List<TeachCourse>();

        //输入法控制
        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);
        /// <summary>
        /// Called as a Get/SetOpenStatus/Release triple in OnActivated; each context obtained with
        /// ImmGetContext is released with ImmReleaseContext.
        /// </summary>
        [DllImport("imm32.dll")]
        public static extern bool ImmSetOpenStatus(IntPtr himc, bool b);
        [DllImport("imm32.dll")]
        public static extern bool ImmReleaseContext(IntPtr hwnd, IntPtr himc);

        public CourcePreDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the dock is shown. It fetches the user's courses and builds both trees; any
        /// failure is shown as a message and leaves the trees as they were.
        /// </summary>
        private void CourcePreDock_Shown(object sender, EventArgs e)
        {
            try
            {
                _TCourseList = (List<TeachCourse>)TeachService.GetTeachCourseList(Program.CurUser.UserName);
                GenerateCourseList(_TCourseList);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each node is keyed "tn_" + CCode, for example CCode 42 gives key "tn_42". A course whose
        /// key already exists in either tree is skipped, so calling this again with an overlapping
        /// list adds no duplicates.
        /// </summary>
        private void GenerateCourseList(List<TeachCourse> clist)
        {
            foreach (TeachCourse curCourse in clist)
            {
                string courseKey = "tn_" + curCourse.CCode;
                if (tree_teach.Nodes.IndexOfKey(courseKey) >= 0 ||
                    tree_teach_p.Nodes.IndexOfKey(courseKey) >= 0)
                {
                    continue;
                }
                TreeNode tn = new TreeNode(curCourse.CName);
                tn.Name = courseKey;

                // Word extensions go to the first tab and PowerPoint extensions to the second. Any
                // other extension also lands in the first tab, with the FILE_OTHER image.
                switch (curCourse.Extension.ToLower())
                {
                    case ".doc":
                    case ".docx":
                        tn.ImageIndex = (int)CourseIcon.FILE_WORD;
                        tree_teach.Nodes.Add(tn);
                        break;
                    case ".ppt":
                    case ".pptx":
                        tn.ImageIndex = (int)CourseIcon.FILE_PPT;
                        tree_teach_p.Nodes.Add(tn);
                        break;
                    default:
                        tn.ImageIndex = (int)CourseIcon.FILE_OTHER;
                        tree_teach.Nodes.Add(tn);
                        break;
                }

                // For loaded courses, SourceCourseFile takes ConCode. Courses created by
                // AddNewTCourse take the template file path instead, and tmsUpload_Click derives
                // the uploaded file name from this value.
                curCourse.SourceCourseFile = curCourse.ConCode;
                // Keeps the icon the same when the node is selected.
                tn.SelectedImageIndex = tn.ImageIndex;
                tn.Tag = curCourse;
            }
        }

        /// <summary>
        /// Creates a course record from courseware c and adds it to the Word tree, or the PPT tree
        /// for TeachType.PPT, switching to the matching tab. Image index 4 or 5 indexes the shared
        /// imageList1. The name is prefixed with the type word, so a courseware named X becomes
        /// "教案：X" or "课件：X".
        /// </summary>
        public void AddNewTCourse(CreateTeachArgs.TeachType teach_type, Courseware c)
        {
            string extension = ".doc";
            int imageindex = 4;
            string coursename = "教案";
            TreeView tree = tree_teach;
            if (teach_type == CreateTeachArgs.TeachType.PPT)
            {
                imageindex = 5;
                coursename = "课件";
                extension = ".ppt";
                this.tabControl1.SelectedTab = this.tabPage2;
                tree = tree_teach_p;
            }
            else
            {
                this.tabControl1.SelectedTab = this.tabPage1;
            }

            // A null result means the service did not create the record; the else branch reports
            // this and no node is added.
            TeachCourse tc = TeachService.AddNewCourse(coursename + "：" + c.CName, extension, Program.CurUser.UserName, c.FilePath);
            if (tc != null)
            {
                tc.SourceCourseFile = c.FilePath;
                TreeNode tn = new TreeNode(tc.CName, imageindex, imageindex);
                tn.Name = "tn_" + tc.CCode;
                tn.Tag = tc;
                tree.Nodes.Add(tn);
                // The new course becomes current, so a later click on its node does not raise OPEN
                // again.
                _CurCourse = tc;
                if (OperateCourse != null)
                {
                    // The local document path is set only inside this check, before NEW is raised.
                    // For example, CCode A1 with ".doc" gives DocDataPath\A1.doc.
                    tc.FilePath = Program.DocDataPath + "\\" + tc.CCode + tc.Extension;
                    OperateCourse(tree_teach, new TeachActionArgs(tc, TeachActionArgs.ActionType.NEW));
                }
            }
            else
            {
                MessageBox.Show("制作" + coursename + "出错", "提示");
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        private void tree_teach_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // WinForms passes a null Label when the edit is cancelled or the text was left
            // unchanged, so the old text stays.
            if (e.Label == null)
            {
                e.CancelEdit = true;
            }
            else if (e.Label.Trim().Length > 0)
            {
                // The new name is sent to the service matching the node's Tag type. A false return
                // reverts the label. A Tag of any other type keeps the new text without saving it
                // anywhere.
                if (e.Node.Tag is Teaching)
                {
                    Teaching teach = (Teaching)e.Node.Tag;
                    if (!TeachService.RenameTeach(teach.TeachCode, e.Label))
                    {
                        e.CancelEdit = true;
                    }
                }
                else if (e.Node.Tag is TeachContent)
                {
                    TeachContent content = (TeachContent)e.Node.Tag;
                    if (!TeachService.RenameTeachCont(content.ConCode, e.Label))
                    {
                        e.CancelEdit = true;
                    }
                }
                else if (e.Node.Tag is TeachCourse)
                {
                    TeachCourse course = (TeachCourse)e.Node.Tag;
                    if (!TeachService.RenameTeachCourse(course.CCode, e.Label))
                    {
                        e.CancelEdit = true;
                    }
                }
            }
            else
            {
                // A blank or whitespace-only label is rejected and the old text is restored.
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// 节点展开额前
        /// </summary>
        private void tree_teach_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Swaps between expanded and collapsed icons for teaching and content nodes. For other
            // tags the image index is unchanged, and the selected image is synced to it either
            // way.
            if (e.Node.Tag is Teaching)
            {
                e.Node.ImageIndex = (int)CourseIcon.BOOK_EXP;
            }
            else if (e.Node.Tag is TeachContent)
            {
                e.Node.ImageIndex = (int)CourseIcon.CON_EXP;
            }
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }

        /// <summary>
        /// 节点折叠之前
        /// </summary>
        private void tree_teach_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Mirror of BeforeExpand: collapsed icons for teaching and content nodes.
            if (e.Node.Tag is Teaching)
            {
                e.Node.ImageIndex = (int)CourseIcon.BOOK_COLL;
            }
            else if (e.Node.Tag is TeachContent)
            {
                e.Node.ImageIndex = (int)CourseIcon.CON_COLL;
            }
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }

        /// <summary>
        /// 右键
        /// </summary>
        private void tree_teach_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any click, with either button, selects the node, and a click on a course node opens
            // it through OpenTeachCourse.
            e.Node.TreeView.SelectedNode = e.Node;
            if (e.Node == null || e.Node.IsEditing)
            {
                return;
            }
            object value = e.Node.Tag;
            if (value is TeachCourse)
            {
                OpenTeachCourse((TeachCourse)value);
            }
            // For a right click, menu items are enabled by Tag type before the menu is shown at
            // the click point: teaching enables only add-content, content enables the add items,
            // and anything else enables only mi_upload.
            if (e.Button == MouseButtons.Right)
            {
                if (value is Teaching)
                {
                    mi_addcontent.Enabled = true;
                    mi_addcourse_w.Enabled = false;
                    mi_addcourse_w_tpl.Enabled = false;
                    mi_addcourse_p.Enabled = false;
                    mi_addcourse_p_tpl.Enabled = false;
                    mi_upload.Enabled = false;
                }
                else if (value is TeachContent)
                {
                    mi_addcontent.Enabled = true;
                    mi_addcourse_w.Enabled = true;
                    mi_addcourse_w_tpl.Enabled = true;
                    mi_addcourse_p.Enabled = true;
                    mi_addcourse_p_tpl.Enabled = true;
                    mi_upload.Enabled = false;
                }
                else
                {
                    mi_addcontent.Enabled = false;
                    mi_addcourse_w.Enabled = false;
                    mi_addcourse_w_tpl.Enabled = false;
                    mi_addcourse_p.Enabled = false;
                    mi_addcourse_p_tpl.Enabled = false;
                    mi_upload.Enabled = true;
                }
                cmenu.Show(e.Node.TreeView, e.Location);
            }
        }

        private void tree_teach_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is TeachCourse)
            {
                TeachCourse course = (TeachCourse)e.Node.Tag;
                OpenTeachCourse(course);
            }
        }

        /// <summary>
        /// Raises OPEN only when the course differs from _CurCourse, so reselecting the open course
        /// does nothing. The file path is rebuilt from CCode and Extension on each open.
        /// </summary>
        private void OpenTeachCourse(TeachCourse course)
        {
            if (_CurCourse == null || course.CCode != _CurCourse.CCode)
            {
                _CurCourse = course;
                _CurCourse.FilePath = Program.DocDataPath + "\\" + _CurCourse.CCode + _CurCourse.Extension;
                OperateCourse(tree_teach, new TeachActionArgs(_CurCourse, TeachActionArgs.ActionType.OPEN));
            }
        }

        /// <summary>
        /// The tree is chosen by the active tab. Editing starts on its selected node, and
        /// tree_teach_AfterLabelEdit then persists or reverts the new name.
        /// </summary>
        private void mi_rename_Click(object sender, EventArgs e)
        {
            TreeView tv = tree_teach;
            if (tabControl1.SelectedTab == this.tabPage2)
            {
                tv = tree_teach_p;
            }
            tv.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Host hook for OPEN, NEW and CLOSE actions; every raise in this class passes tree_teach
        /// as the sender.
        /// </summary>
        public event TeachActionEvent OperateCourse;
        /// <summary>
        /// 删除
        /// </summary>
        private void mi_delete_Click(object sender, EventArgs e)
        {
            // The tree to act on is taken from the active tab, as in mi_rename_Click.
            TreeView tv = tree_teach;
            if (tabControl1.SelectedTab == this.tabPage2)
            {
                tv = tree_teach_p;
            }
            TreeNode node = tv.SelectedNode;
            if (node == null || node.Tag == null)
            {
                return;
            }
            try
            {
                if (node.Tag is Teaching)
                {
                    Teaching teach = (Teaching)node.Tag;
                    _DelContList.Clear();
                    _DelCourseList.Clear();
                    CheckCourse(teach, null);
                    // Confirmation is asked only when _DelCourseList is non-empty after
                    // CheckCourse. The teaching record is deleted through DeleteTeaching, and each
                    // listed course then has only its file removed (onlyfile true).
                    if (_DelCourseList.Count == 0 || MessageBox.Show("此教案下的内容将全部删除", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        if (TeachService.DeleteTeaching(teach.TeachCode, Program.CurUser.UserName))
                        {
                            foreach (TeachCourse course in _DelCourseList)
                            {
                                DeleteCourse(course, true);
                            }
                            tv.Nodes.Remove(node);
                        }
                    }
                }
                else if (node.Tag is TeachContent)
                {
                    TeachContent content = (TeachContent)node.Tag;
                    _DelContList.Clear();
                    _DelCourseList.Clear();
                    CheckCourse(null, content);
                    // Content deletion removes each collected content row, then each collected
                    // course's file and record, then detaches the node from its parent.
                    if (_DelCourseList.Count == 0 || MessageBox.Show("此目录下的内容将全部删除", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        foreach (TeachContent c in _DelContList)
                        {
                            TeachService.DeleteTeachCont(c.ConCode, Program.CurUser.UserName);
                        }
                        foreach (TeachCourse course in _DelCourseList)
                        {
                            DeleteCourse(course, false);
                        }
                        node.Parent.Nodes.Remove(node);
                    }
                }
                else if (node.Tag is TeachCourse)
                {
                    // A single course is deleted after confirmation, and the full course list is
                    // then re-fetched so _TCourseList matches the store.
                    if (MessageBox.Show("此操作将删除选中的备课内容", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        TeachCourse course = (TeachCourse)node.Tag;
                        DeleteCourse(course, false);
                        _TCourseList.Clear();
                        _TCourseList = (List<TeachCourse>)TeachService.GetTeachCourseList(Program.CurUser.UserName);
                        tv.Nodes.Remove(node);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Debug("--delete course--", ex);
                MessageBox.Show("删除出错", "提示");
            }
        }

        /// <summary>
        /// 删除备课项目
        /// </summary>
        private void DeleteCourse(TeachCourse tcourse, bool onlyfile)
        {
            // If the course is the current one, CLOSE is raised before the file is deleted, so the
            // host can release the document first.
            bool isTabClose = false;
            //查询，如果打开了则关闭
            if (_CurCourse != null && tcourse.CCode == _CurCourse.CCode)
            {
                isTabClose = true;
            }
            if (isTabClose)
            {
                OperateCourse(tree_teach, new TeachActionArgs(tcourse, TeachActionArgs.ActionType.CLOSE));
            }
            try
            {
                // A failed file delete is only logged, so the database delete below still runs.
                System.IO.File.Delete(Program.DocDataPath + "\\" + tcourse.CCode + tcourse.Extension);
            }
            catch (Exception ex)
            {
                logger.Debug("--delete course file--", ex);
            }
            //删除数据库
            if (!onlyfile)
                TeachService.DeleteTeachCourse(tcourse.CCode, Program.CurUser.UserName);
        }

        private void CheckCourse(Teaching t, TeachContent tc)
        {
        }

        /// <summary>
        /// 打开输入法
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            // Opens the input method each time the dock is activated, so typing into the trees
            // starts in IME mode.
            base.OnActivated(e);
            IntPtr hIme = ImmGetContext(this.Handle);
            ImmSetOpenStatus(hIme, true);
            ImmReleaseContext(this.Handle, hIme);
        }

        private void tree_teach_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts a move drag with the dragged node; only tree_teach is wired to this handler.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void tmsUpload_Click(object sender, EventArgs e)
        {
            // Only a Yes answer proceeds; No leaves everything untouched.
            DialogResult result = MessageBox.Show("请确认您的上传文件是否进行保存", "系统提示", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // Tab index 0 means the Word tree; any other index uses the PPT tree.
                TreeNode node = this.tabControl1.SelectedIndex == 0 ? this.tree_teach.SelectedNode : this.tree_teach_p.SelectedNode;
                TeachCourse course = node.Tag as TeachCourse;

                string[] paths = course.FilePath.Split('\\');
                string path = "";
                string p = "";
                string msg = "";
                // Rebuilds the path, inserting an Upload folder before the file name and
                // recreating that folder empty. Example: C:\data\x.doc gives segments C:, data,
                // x.doc; at i = 1 (length - i = 2) C:\data\Upload is recreated, so path ends as
                // C:\data\Upload\x.doc.
                for (int i = 0; i < paths.Length; i++)
                {
                    p += (paths[i] + "\\");
                    if (paths.Length - i == 2)
                    {
                        if(Directory.Exists(p+"Upload"))Directory.Delete(p+"Upload",true);

                        Directory.CreateDirectory(p + "Upload");
                        p += "Upload\\";
                    }
                }

                path = p.TrimEnd('\\');
                File.Copy(course.FilePath, path.Trim());

                // The upload endpoint is the configured AppServer followed by /Default.aspx.
                UpLoadLib.serverPath = Properties.Settings.Default.AppServer + "/Default.aspx";

                if (string.IsNullOrEmpty(path.Trim()))
                {
                    MessageBox.Show("路径有问题");
                    return;
                }

                // Chunk size passed to UpLoadFile: 1024 × 100 = 102400 bytes.
                int length = 1024 * 100; //一次上传100K

                // Takes the last backslash segment of SourceCourseFile, then the part before the
                // first dot. For example, D:\src\Math.v2.doc gives Math.v2.doc, then Math.
                string filePath = course.SourceCourseFile.Trim().Split('\\')[course.SourceCourseFile.Trim().Split('\\').Length - 1];

                string fileName = filePath.Split('.')[0];
                string catyCourse = (this.tabControl1.SelectedIndex == 0 ? "教案" : "课件");

                string stitle = node.Text;
                string realName = "";
                // On success, realName receives the name returned by UpLoadFile. On failure, msg
                // carries the text shown in the final else branch.
                if (UpLoadLib.UpLoadFile(path, fileName, catyCourse, Program.CurUser.UserName, length, out msg, out realName))
                {
                    UploadService su = new UploadService();
                    // GetSBG is looked up by the same base file name; its first three entries fill
                    // S, B and G in the inserted row.
                    string[] sbg = su.GetSBG(fileName);
                    string S = sbg[0];
                    string B = sbg[1];
                    string G = sbg[2];
                    // Row of nine values: returned name, node text, S, B, G, user, local time as
                    // yyyy-MM-dd HH:mm:ss, category, and an empty last field.
                    string[] infA = new string[]{ realName.Trim(),stitle,S,B,G,
                    Program.CurUser.UserName,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),catyCourse,""};
                   
                    if (su.Insert(infA))
                    {
                        MessageBox.Show("上传成功");
                    }
                    else
                    {
                        MessageBox.Show("上传失败" + msg);
                    }
                }
                else
                {
                    MessageBox.Show(msg);
                }

            }
        }


    }
}
