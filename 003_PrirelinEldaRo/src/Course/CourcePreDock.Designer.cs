namespace Prirelin.EldaRo.Course
{
    partial class CourcePreDock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourcePreDock));
            this.tree_teach = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tree_teach_p = new System.Windows.Forms.TreeView();
            this.cmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mi_addcontent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_addcourse_w = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_addcourse_w_tpl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_addcourse_p = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_addcourse_p_tpl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_rename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_upload = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cmenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tree_teach
            // 
            this.tree_teach.AllowDrop = true;
            this.tree_teach.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree_teach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree_teach.ImageIndex = 0;
            this.tree_teach.ImageList = this.imageList1;
            this.tree_teach.Indent = 19;
            this.tree_teach.ItemHeight = 16;
            this.tree_teach.LabelEdit = true;
            this.tree_teach.Location = new System.Drawing.Point(3, 3);
            this.tree_teach.Name = "tree_teach";
            this.tree_teach.SelectedImageIndex = 0;
            this.tree_teach.Size = new System.Drawing.Size(263, 398);
            this.tree_teach.TabIndex = 0;
            this.tree_teach.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_teach_AfterLabelEdit);
            this.tree_teach.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_teach_BeforeCollapse);
            this.tree_teach.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_teach_BeforeExpand);
            this.tree_teach.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tree_teach_ItemDrag);
            this.tree_teach.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_teach_AfterSelect);
            this.tree_teach.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_teach_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "00032.ico");
            this.imageList1.Images.SetKeyName(1, "00023.ico");
            this.imageList1.Images.SetKeyName(2, "00591.ico");
            this.imageList1.Images.SetKeyName(3, "01032.ico");
            this.imageList1.Images.SetKeyName(4, "06978.ico");
            this.imageList1.Images.SetKeyName(5, "06981.ico");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(277, 430);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tree_teach);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(269, 404);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "教案目录";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tree_teach_p);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(269, 404);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "课件目录";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tree_teach_p
            // 
            this.tree_teach_p.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree_teach_p.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree_teach_p.ImageIndex = 0;
            this.tree_teach_p.ImageList = this.imageList1;
            this.tree_teach_p.Indent = 19;
            this.tree_teach_p.ItemHeight = 16;
            this.tree_teach_p.LabelEdit = true;
            this.tree_teach_p.Location = new System.Drawing.Point(3, 3);
            this.tree_teach_p.Name = "tree_teach_p";
            this.tree_teach_p.SelectedImageIndex = 0;
            this.tree_teach_p.Size = new System.Drawing.Size(263, 398);
            this.tree_teach_p.TabIndex = 1;
            this.tree_teach_p.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_teach_AfterLabelEdit);
            this.tree_teach_p.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_teach_BeforeCollapse);
            this.tree_teach_p.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_teach_BeforeExpand);
            this.tree_teach_p.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_teach_AfterSelect);
            this.tree_teach_p.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_teach_NodeMouseClick);
            // 
            // cmenu
            // 
            this.cmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_addcontent,
            this.toolStripSeparator2,
            this.mi_addcourse_w,
            this.mi_addcourse_w_tpl,
            this.toolStripSeparator5,
            this.mi_addcourse_p,
            this.mi_addcourse_p_tpl,
            this.toolStripSeparator1,
            this.mi_rename,
            this.toolStripSeparator3,
            this.mi_delete,
            this.toolStripSeparator4,
            this.mi_upload,
            this.tmsUpload});
            this.cmenu.Name = "contextMenuStrip1";
            this.cmenu.Size = new System.Drawing.Size(153, 254);
            // 
            // mi_addcontent
            // 
            this.mi_addcontent.Name = "mi_addcontent";
            this.mi_addcontent.Size = new System.Drawing.Size(152, 22);
            this.mi_addcontent.Text = "新建目录";
            this.mi_addcontent.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // mi_addcourse_w
            // 
            this.mi_addcourse_w.Image = ((System.Drawing.Image)(resources.GetObject("mi_addcourse_w.Image")));
            this.mi_addcourse_w.Name = "mi_addcourse_w";
            this.mi_addcourse_w.Size = new System.Drawing.Size(152, 22);
            this.mi_addcourse_w.Text = "新建WORD";
            this.mi_addcourse_w.Visible = false;
            // 
            // mi_addcourse_w_tpl
            // 
            this.mi_addcourse_w_tpl.Name = "mi_addcourse_w_tpl";
            this.mi_addcourse_w_tpl.Size = new System.Drawing.Size(152, 22);
            this.mi_addcourse_w_tpl.Text = "使用模板创建";
            this.mi_addcourse_w_tpl.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // mi_addcourse_p
            // 
            this.mi_addcourse_p.Image = ((System.Drawing.Image)(resources.GetObject("mi_addcourse_p.Image")));
            this.mi_addcourse_p.Name = "mi_addcourse_p";
            this.mi_addcourse_p.Size = new System.Drawing.Size(152, 22);
            this.mi_addcourse_p.Text = "新建PPT";
            this.mi_addcourse_p.Visible = false;
            // 
            // mi_addcourse_p_tpl
            // 
            this.mi_addcourse_p_tpl.Name = "mi_addcourse_p_tpl";
            this.mi_addcourse_p_tpl.Size = new System.Drawing.Size(152, 22);
            this.mi_addcourse_p_tpl.Text = "使用模板创建";
            this.mi_addcourse_p_tpl.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // mi_rename
            // 
            this.mi_rename.Name = "mi_rename";
            this.mi_rename.Size = new System.Drawing.Size(152, 22);
            this.mi_rename.Text = "重命名";
            this.mi_rename.Click += new System.EventHandler(this.mi_rename_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // mi_delete
            // 
            this.mi_delete.Name = "mi_delete";
            this.mi_delete.Size = new System.Drawing.Size(152, 22);
            this.mi_delete.Text = "删除";
            this.mi_delete.Click += new System.EventHandler(this.mi_delete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // mi_upload
            // 
            this.mi_upload.Name = "mi_upload";
            this.mi_upload.Size = new System.Drawing.Size(152, 22);
            this.mi_upload.Text = "上传到网盘";
            this.mi_upload.Visible = false;
            // 
            // tmsUpload
            // 
            this.tmsUpload.Name = "tmsUpload";
            this.tmsUpload.Size = new System.Drawing.Size(152, 22);
            this.tmsUpload.Text = "上传";
            this.tmsUpload.Click += new System.EventHandler(this.tmsUpload_Click);
            // 
            // CourcePreDock
            // 
            this.ClientSize = new System.Drawing.Size(277, 430);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.tabControl1);
            this.DockAreas = ((Prirelin.EldaRo.Controls.Docking.DockAreas)((((Prirelin.EldaRo.Controls.Docking.DockAreas.DockLeft | Prirelin.EldaRo.Controls.Docking.DockAreas.DockRight)
            | Prirelin.EldaRo.Controls.Docking.DockAreas.DockTop)
            | Prirelin.EldaRo.Controls.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Icon = Prirelin.EldaRo.Properties.Resources.teach;
            this.Name = "CourcePreDock";
            this.ShowHint = Prirelin.EldaRo.Controls.Docking.DockState.DockRight;
            this.TabText = "备课管理";
            this.Text = "备课管理";
            this.Shown += new System.EventHandler(this.CourcePreDock_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.cmenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView tree_teach;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ContextMenuStrip cmenu;
        private System.Windows.Forms.ToolStripMenuItem mi_addcontent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mi_addcourse_w;
        private System.Windows.Forms.ToolStripMenuItem mi_rename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mi_addcourse_p;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mi_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mi_upload;
        private System.Windows.Forms.ToolStripMenuItem mi_addcourse_w_tpl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mi_addcourse_p_tpl;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TreeView tree_teach_p;
        private System.Windows.Forms.ToolStripMenuItem tmsUpload;
    }
}
