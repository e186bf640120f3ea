/*
 * Shows the user's local textbooks, content nodes and coursewares as one tree, plus a search tab
 * that lists coursewares by name. RefreshSourceTree loads all three from TeachService, links them
 * in memory and rebuilds the tree. Node keys made of b_, bc_ or c_ plus the id let SelectNode and
 * the search list find nodes again. Selecting a node raises OpreateDoc: a courseware is fetched to
 * the temp path first and then opened, while books and content nodes ask for their children.
 * Right-clicking a courseware shows a menu that raises CreateTeachCourse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo.Controls.Docking;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo.Course
{
    /// <summary>
    /// 教学资源：第 0 部分为资源目录树（教材 b_、目录 bc_、课件 c_），第 1 部分按课件名称搜索
    /// </summary>
    public class FileResourceDock : DockContent
    {
        private ILog logger = LogManager.GetLogger("FileResourceDock");
        private TabControl tab_parts;
        private TabPage tab_tree;
        private TabPage tab_search;
        private TreeView tree_res;
        private ImageList imageList1;
        private ContextMenuStrip cmenu;
        private ToolStripMenuItem mi_addcourse_w;
        private ToolStripMenuItem mi_addcourse_p;
        private TextBox txt_search;
        private Button btn_search;
        private ListBox lst_result;

        /// <summary>
        /// Raised when a node is opened; while no handler is attached, selecting a node does
        /// nothing.
        /// </summary>
        public event DocumentAction OpreateDoc;
        /// <summary>
        /// Raised from the context menu, with WORD or PPT as the requested kind.
        /// </summary>
        public event CreateTeachEvent CreateTeachCourse;

        public FileResourceDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示资源目录
        /// </summary>
        public void ShowResourceDock()
        {
            gopart(0);
            RefreshSourceTree();
        }

        /// <summary>
        /// 切换到第 part 部分：0 资源目录，1 搜索
        /// </summary>
        public void gopart(int part)
        {
            tab_parts.SelectedIndex = part;
            if (part == 1) txt_search.Focus();
        }

        /// <summary>
        /// 重新读取本地教材、目录与课件，生成目录树
        /// </summary>
        public void RefreshSourceTree()
        {
            string uname = Program.CurUser.UserName;
            bool trial = Program.CurUser.Status == ClientUser.UserStatus.Trial;
            // This indexes every content node by BCID; with a duplicate id the last node wins
            // here, while the list still holds both.
            Dictionary<int, BookContents> byId = new Dictionary<int, BookContents>();
            IList<BookContents> contents = TeachService.GetAllContents(uname);
            foreach (BookContents bc in contents)
            {
                // Fresh lists on each refresh keep children from an earlier run from piling up.
                bc.Children = new List<BookContents>();
                bc.Coursewares = new List<Courseware>();
                byId[bc.BCID] = bc;
            }
            foreach (Courseware c in TeachService.GetAllCourse(uname))
            {
                // A courseware whose content node is unknown is left out of the tree, so
                // SelectNode cannot find it either.
                if (!byId.ContainsKey(c.BCID)) continue;
                c.BookID = byId[c.BCID].BookID;
                byId[c.BCID].Coursewares.Add(c);
            }
            foreach (BookContents bc in contents)
            {
                // A node with ParentID 0 or an unknown parent stays a root and is attached
                // directly under its book below.
                if (bc.ParentID > 0 && byId.ContainsKey(bc.ParentID)) byId[bc.ParentID].Children.Add(bc);
            }
            // This has to run after children and coursewares are attached, because CanShow counts
            // them. For example, a trial user's node with 0 children and 0 coursewares gets false;
            // for a formal user every node gets true.
            foreach (BookContents bc in contents)
            {
                bc.CanShow = !(trial && bc.Children.Count == 0 && bc.Coursewares.Count == 0);
            }

            // BeginUpdate and EndUpdate suspend redrawing while the tree is cleared and refilled.
            tree_res.BeginUpdate();
            tree_res.Nodes.Clear();
            foreach (Books b in TeachService.GetBookList(uname))
            {
                b.Contents = new List<BookContents>();
                TreeNode bn = NewNode("b_" + b.BookID, b.BookName, CourseIcon.BOOK_COLL, b);
                tree_res.Nodes.Add(bn);
                foreach (BookContents bc in contents)
                {
                    if (bc.BookID != b.BookID) continue;
                    b.Contents.Add(bc);
                    // Only roots are added here; ContentNode adds their descendants recursively.
                    if (bc.ParentID == 0 || !byId.ContainsKey(bc.ParentID)) bn.Nodes.Add(ContentNode(bc));
                }
            }
            tree_res.EndUpdate();
        }

        /// <summary>
        /// 选中并打开键为 key 的节点
        /// </summary>
        public void SelectNode(string key)
        {
            // This searches all levels and takes the first node whose key matches, for example
            // "c_42" for courseware 42.
            TreeNode[] nodes = tree_res.Nodes.Find(key, true);
            if (nodes.Length == 0) return;
            gopart(0);
            // Setting SelectedNode to the node that is already selected raises no AfterSelect, so
            // the node is opened directly.
            if (tree_res.SelectedNode == nodes[0]) OpenNode(nodes[0]);
            else tree_res.SelectedNode = nodes[0];
        }

        private TreeNode ContentNode(BookContents bc)
        {
            // Under each content node, child nodes come first and its coursewares after them.
            TreeNode n = NewNode("bc_" + bc.BCID, bc.BCName, CourseIcon.CON_COLL, bc);
            foreach (BookContents child in bc.Children) n.Nodes.Add(ContentNode(child));
            foreach (Courseware c in bc.Coursewares) n.Nodes.Add(NewNode("c_" + c.CID, c.CName, IconOf(c), c));
            return n;
        }

        private static TreeNode NewNode(string key, string text, CourseIcon icon, object tag)
        {
            // The enum value serves as the image index for both the normal and the selected state.
            TreeNode n = new TreeNode(text, (int)icon, (int)icon);
            n.Name = key;
            n.Tag = tag;
            return n;
        }

        private static CourseIcon IconOf(Courseware c)
        {
            // MEDIA and FLASH share one icon; any other type gets FILE_OTHER.
            switch (DocumentDock.GetFileTypeByExt(c.Extension))
            {
                case DocumentDock.CourseFileType.WORD: return CourseIcon.FILE_WORD;
                case DocumentDock.CourseFileType.POWERPOINT: return CourseIcon.FILE_PPT;
                case DocumentDock.CourseFileType.MEDIA:
                case DocumentDock.CourseFileType.FLASH: return CourseIcon.FILE_MEDIA;
                default: return CourseIcon.FILE_OTHER;
            }
        }

        private void OpenNode(TreeNode node)
        {
            if (OpreateDoc == null || node == null) return;
            if (node.Tag is Courseware)
            {
                Courseware c = (Courseware)node.Tag;
                // The courseware file must be fetched to the temp folder first; if that fails, a
                // warning is shown and no event is raised.
                if (!TeachService.GetCourseFile(c, Program.TempPath, Program.CurUser.UserName))
                {
                    MessageBox.Show("读取课件出错", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                OpreateDoc(this, new DocumentActionArgs(c, DocumentActionArgs.ActionType.OPEN));
            }
            else if (node.Tag != null)
            {
                // Books and content nodes pass their tagged object and ask the handler for their
                // child content.
                OpreateDoc(this, new DocumentActionArgs(node.Tag, DocumentActionArgs.ActionType.CHILD_CONTENT));
            }
        }

        private void tree_res_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OpenNode(e.Node);
        }

        private void tree_res_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            SetFolderIcon(e.Node, true);
        }

        private void tree_res_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            SetFolderIcon(e.Node, false);
        }

        private static void SetFolderIcon(TreeNode node, bool expanded)
        {
            // Only book and content icons switch between open and closed; courseware icons keep
            // their image.
            if (node.Tag is Books) node.ImageIndex = (int)(expanded ? CourseIcon.BOOK_EXP : CourseIcon.BOOK_COLL);
            else if (node.Tag is BookContents) node.ImageIndex = (int)(expanded ? CourseIcon.CON_EXP : CourseIcon.CON_COLL);
            // Keeps the selected image equal to the normal one so the node looks the same when
            // selected.
            node.SelectedImageIndex = node.ImageIndex;
        }

        private void tree_res_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.Node.Tag is Courseware)
            {
                // Selecting the node first raises AfterSelect, so the courseware is opened before
                // the menu appears.
                tree_res.SelectedNode = e.Node;
                cmenu.Show(tree_res, e.Location);
            }
        }

        private void mi_addcourse_Click(object sender, EventArgs e)
        {
            if (CreateTeachCourse == null) return;
            // Both menu items share this handler; the clicked item decides between PPT and WORD.
            CreateTeachCourse(this, new CreateTeachArgs(sender == mi_addcourse_p ? CreateTeachArgs.TeachType.PPT : CreateTeachArgs.TeachType.WORD));
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            lst_result.Items.Clear();
            string key = txt_search.Text.Trim();
            // An empty or blank key leaves the result list empty.
            if (key == "") return;
            foreach (Courseware c in TeachService.GetAllCourse(Program.CurUser.UserName))
            {
                // This is a case-insensitive substring match on the name; the list shows CName
                // through DisplayMember and keeps the Courseware object.
                if (c.CName != null && c.CName.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0) lst_result.Items.Add(c);
            }
        }

        private void lst_result_DoubleClick(object sender, EventArgs e)
        {
            Courseware c = lst_result.SelectedItem as Courseware;
            // This jumps back to the tree through the c_ key; a courseware that is not in the tree
            // selects nothing.
            if (c != null) SelectNode("c_" + c.CID);
        }

        /// <summary>
        /// Images are added in Enum.GetValues order, which is sorted by value, and nodes use
        /// (int)icon as the index. The two agree only while the CourseIcon values run 0, 1, 2 …
        /// without gaps.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab_parts = new TabControl();
            this.tab_tree = new TabPage();
            this.tab_search = new TabPage();
            this.tree_res = new TreeView();
            this.imageList1 = new ImageList();
            this.cmenu = new ContextMenuStrip();
            this.mi_addcourse_w = new ToolStripMenuItem();
            this.mi_addcourse_p = new ToolStripMenuItem();
            this.txt_search = new TextBox();
            this.btn_search = new Button();
            this.lst_result = new ListBox();
            this.SuspendLayout();
            // 
            // imageList1: one blank placeholder icon for each CourseIcon
            // 
            this.imageList1.ImageSize = new Size(16, 16);
            foreach (CourseIcon icon in Enum.GetValues(typeof(CourseIcon)))
            {
                this.imageList1.Images.Add(icon.ToString(), new Bitmap(16, 16));
            }
            // 
            // tree_res
            // 
            this.tree_res.Dock = DockStyle.Fill;
            this.tree_res.HideSelection = false;
            this.tree_res.ImageList = this.imageList1;
            this.tree_res.Name = "tree_res";
            this.tree_res.AfterSelect += new TreeViewEventHandler(this.tree_res_AfterSelect);
            this.tree_res.BeforeExpand += new TreeViewCancelEventHandler(this.tree_res_BeforeExpand);
            this.tree_res.BeforeCollapse += new TreeViewCancelEventHandler(this.tree_res_BeforeCollapse);
            this.tree_res.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tree_res_NodeMouseClick);
            // 
            // cmenu
            // 
            this.mi_addcourse_w.Name = "mi_addcourse_w";
            this.mi_addcourse_w.Text = "制作教案";
            this.mi_addcourse_w.Click += new EventHandler(this.mi_addcourse_Click);
            this.mi_addcourse_p.Name = "mi_addcourse_p";
            this.mi_addcourse_p.Text = "制作课件";
            this.mi_addcourse_p.Click += new EventHandler(this.mi_addcourse_Click);
            this.cmenu.Items.AddRange(new ToolStripItem[] { this.mi_addcourse_w, this.mi_addcourse_p });
            // 
            // search part
            // 
            this.txt_search.Location = new Point(6, 8);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new Size(150, 21);
            this.btn_search.Location = new Point(162, 6);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new Size(60, 24);
            this.btn_search.Text = "搜索";
            this.btn_search.Click += new EventHandler(this.btn_search_Click);
            this.lst_result.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lst_result.DisplayMember = "CName";
            this.lst_result.Location = new Point(6, 38);
            this.lst_result.Name = "lst_result";
            this.lst_result.Size = new Size(216, 360);
            this.lst_result.DoubleClick += new EventHandler(this.lst_result_DoubleClick);
            // 
            // tab_parts
            // 
            this.tab_tree.Controls.Add(this.tree_res);
            this.tab_tree.Name = "tab_tree";
            this.tab_tree.Text = "资源目录";
            this.tab_search.Controls.Add(this.txt_search);
            this.tab_search.Controls.Add(this.btn_search);
            this.tab_search.Controls.Add(this.lst_result);
            this.tab_search.Name = "tab_search";
            this.tab_search.Text = "搜索资源";
            this.tab_parts.Controls.Add(this.tab_tree);
            this.tab_parts.Controls.Add(this.tab_search);
            this.tab_parts.Dock = DockStyle.Fill;
            this.tab_parts.Name = "tab_parts";
            // 
            // FileResourceDock
            // 
            this.ClientSize = new Size(240, 430);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.tab_parts);
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight;
            this.HideOnClose = true;
            this.Icon = Properties.Resources.file;
            this.Name = "FileResourceDock";
            this.ShowHint = DockState.DockLeft;
            this.TabText = "教学资源";
            this.Text = "教学资源";
            this.ResumeLayout(false);
        }
    }
}
