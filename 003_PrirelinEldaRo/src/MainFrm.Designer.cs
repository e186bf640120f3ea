namespace Prirelin.EldaRo
{
    partial class MainFrm
    {
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            Prirelin.EldaRo.Controls.Docking.DockPanelSkin dockPanelSkin1 = new Prirelin.EldaRo.Controls.Docking.DockPanelSkin();
            Prirelin.EldaRo.Controls.Docking.AutoHideStripSkin autoHideStripSkin1 = new Prirelin.EldaRo.Controls.Docking.AutoHideStripSkin();
            Prirelin.EldaRo.Controls.Docking.DockPanelGradient dockPanelGradient1 = new Prirelin.EldaRo.Controls.Docking.DockPanelGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient1 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.DockPaneStripSkin dockPaneStripSkin1 = new Prirelin.EldaRo.Controls.Docking.DockPaneStripSkin();
            Prirelin.EldaRo.Controls.Docking.DockPaneStripGradient dockPaneStripGradient1 = new Prirelin.EldaRo.Controls.Docking.DockPaneStripGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient2 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.DockPanelGradient dockPanelGradient2 = new Prirelin.EldaRo.Controls.Docking.DockPanelGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient3 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new Prirelin.EldaRo.Controls.Docking.DockPaneStripToolWindowGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient4 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient5 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.DockPanelGradient dockPanelGradient3 = new Prirelin.EldaRo.Controls.Docking.DockPanelGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient6 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            Prirelin.EldaRo.Controls.Docking.TabGradient tabGradient7 = new Prirelin.EldaRo.Controls.Docking.TabGradient();
            this.toolStrip_base = new System.Windows.Forms.ToolStrip();
            this.tooli_export = new System.Windows.Forms.ToolStripButton();
            this.tooli_print = new System.Windows.Forms.ToolStripButton();
            this.tooli_search = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tooli_addcourse_w = new System.Windows.Forms.ToolStripButton();
            this.tooli_addcourse_p = new System.Windows.Forms.ToolStripButton();
            this.tooli_save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tooli_downres = new System.Windows.Forms.ToolStripButton();
            this.tooli_parents = new System.Windows.Forms.ToolStripButton();
            this.tooli_students = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tooli_uinfo = new System.Windows.Forms.ToolStripButton();
            this.tooli_suggest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tooli_helpmenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tooli_helpmenu_help = new System.Windows.Forms.ToolStripMenuItem();
            this.tooli_helpmenu_about = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tooli_sys_exit = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tool_download = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.无对话ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip_view = new System.Windows.Forms.ToolStrip();
            this.toolbtn_fullview = new System.Windows.Forms.ToolStripButton();
            this.toolbtn_normalview = new System.Windows.Forms.ToolStripButton();
            this.toolbtn_zoomin = new System.Windows.Forms.ToolStripButton();
            this.toolbtn_zoomout = new System.Windows.Forms.ToolStripButton();
            this.pnl_toolbar = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mi_search = new System.Windows.Forms.ToolStripMenuItem();
            this.maindock_pnl = new Prirelin.EldaRo.Controls.Docking.DockPanel();
            this.toolStrip_base.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip_view.SuspendLayout();
            this.pnl_toolbar.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_base
            // 
            this.toolStrip_base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip_base.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooli_export,
            this.tooli_print,
            this.tooli_search,
            this.toolStripSeparator3,
            this.tooli_addcourse_w,
            this.tooli_addcourse_p,
            this.tooli_save,
            this.toolStripSeparator8,
            this.tooli_downres,
            this.tooli_parents,
            this.tooli_students,
            this.toolStripSeparator9,
            this.toolStripSeparator10,
            this.tooli_uinfo,
            this.tooli_suggest,
            this.toolStripSeparator4,
            this.tooli_helpmenu,
            this.toolStripSeparator11,
            this.tooli_sys_exit});
            this.toolStrip_base.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_base.Name = "toolStrip_base";
            this.toolStrip_base.Size = new System.Drawing.Size(888, 25);
            this.toolStrip_base.TabIndex = 3;
            this.toolStrip_base.Text = "toolStrip1";
            // 
            // tooli_export
            // 
            this.tooli_export.Image = ((System.Drawing.Image)(resources.GetObject("tooli_export.Image")));
            this.tooli_export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_export.Name = "tooli_export";
            this.tooli_export.Size = new System.Drawing.Size(52, 22);
            this.tooli_export.Text = "导出";
            this.tooli_export.Click += new System.EventHandler(this.mi_export_Click);
            // 
            // tooli_print
            // 
            this.tooli_print.Image = ((System.Drawing.Image)(resources.GetObject("tooli_print.Image")));
            this.tooli_print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_print.Name = "tooli_print";
            this.tooli_print.Size = new System.Drawing.Size(52, 22);
            this.tooli_print.Text = "打印";
            this.tooli_print.Click += new System.EventHandler(this.mi_print_Click);
            // 
            // tooli_search
            // 
            this.tooli_search.Image = ((System.Drawing.Image)(resources.GetObject("tooli_search.Image")));
            this.tooli_search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_search.Name = "tooli_search";
            this.tooli_search.Size = new System.Drawing.Size(88, 22);
            this.tooli_search.Text = "查找和替换";
            this.tooli_search.Click += new System.EventHandler(this.tooli_search_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tooli_addcourse_w
            // 
            this.tooli_addcourse_w.Image = ((System.Drawing.Image)(resources.GetObject("tooli_addcourse_w.Image")));
            this.tooli_addcourse_w.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_addcourse_w.Name = "tooli_addcourse_w";
            this.tooli_addcourse_w.Size = new System.Drawing.Size(76, 22);
            this.tooli_addcourse_w.Text = "制作教案";
            this.tooli_addcourse_w.Click += new System.EventHandler(this.mi_addteach_Click);
            // 
            // tooli_addcourse_p
            // 
            this.tooli_addcourse_p.Image = ((System.Drawing.Image)(resources.GetObject("tooli_addcourse_p.Image")));
            this.tooli_addcourse_p.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_addcourse_p.Name = "tooli_addcourse_p";
            this.tooli_addcourse_p.Size = new System.Drawing.Size(76, 22);
            this.tooli_addcourse_p.Text = "制作课件";
            this.tooli_addcourse_p.Click += new System.EventHandler(this.mi_addteach_Click);
            // 
            // tooli_save
            // 
            this.tooli_save.Image = ((System.Drawing.Image)(resources.GetObject("tooli_save.Image")));
            this.tooli_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_save.Name = "tooli_save";
            this.tooli_save.Size = new System.Drawing.Size(67, 22);
            this.tooli_save.Text = "保存(&S)";
            this.tooli_save.Click += new System.EventHandler(this.mi_save_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tooli_downres
            // 
            this.tooli_downres.Image = ((System.Drawing.Image)(resources.GetObject("tooli_downres.Image")));
            this.tooli_downres.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_downres.Name = "tooli_downres";
            this.tooli_downres.Size = new System.Drawing.Size(100, 22);
            this.tooli_downres.Text = "下载教学资源";
            this.tooli_downres.Click += new System.EventHandler(this.mi_contentres_Click);
            // 
            // tooli_parents
            // 
            this.tooli_parents.Image = ((System.Drawing.Image)(resources.GetObject("tooli_parents.Image")));
            this.tooli_parents.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_parents.Name = "tooli_parents";
            this.tooli_parents.Size = new System.Drawing.Size(76, 22);
            this.tooli_parents.Text = "家长短信";
            this.tooli_parents.Visible = false;
            this.tooli_parents.Click += new System.EventHandler(this.mi_parents_Click);
            // 
            // tooli_students
            // 
            this.tooli_students.Image = ((System.Drawing.Image)(resources.GetObject("tooli_students.Image")));
            this.tooli_students.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_students.Name = "tooli_students";
            this.tooli_students.Size = new System.Drawing.Size(64, 22);
            this.tooli_students.Text = "家校通";
            this.tooli_students.Visible = false;
            this.tooli_students.Click += new System.EventHandler(this.tooli_students_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator9.Visible = false;
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // tooli_uinfo
            // 
            this.tooli_uinfo.Image = ((System.Drawing.Image)(resources.GetObject("tooli_uinfo.Image")));
            this.tooli_uinfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_uinfo.Name = "tooli_uinfo";
            this.tooli_uinfo.Size = new System.Drawing.Size(76, 22);
            this.tooli_uinfo.Text = "用户中心";
            this.tooli_uinfo.Click += new System.EventHandler(this.mi_file_uinfo_Click);
            // 
            // tooli_suggest
            // 
            this.tooli_suggest.Image = ((System.Drawing.Image)(resources.GetObject("tooli_suggest.Image")));
            this.tooli_suggest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_suggest.Name = "tooli_suggest";
            this.tooli_suggest.Size = new System.Drawing.Size(64, 22);
            this.tooli_suggest.Text = "意见簿";
            this.tooli_suggest.Click += new System.EventHandler(this.mi_sugguest_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tooli_helpmenu
            // 
            this.tooli_helpmenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tooli_helpmenu_help,
            this.tooli_helpmenu_about});
            this.tooli_helpmenu.Image = ((System.Drawing.Image)(resources.GetObject("tooli_helpmenu.Image")));
            this.tooli_helpmenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_helpmenu.Name = "tooli_helpmenu";
            this.tooli_helpmenu.Size = new System.Drawing.Size(61, 22);
            this.tooli_helpmenu.Text = "帮助";
            this.tooli_helpmenu.ToolTipText = "帮助";
            this.tooli_helpmenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tooli_helpmenu_DropDownItemClicked);
            // 
            // tooli_helpmenu_help
            // 
            this.tooli_helpmenu_help.Name = "tooli_helpmenu_help";
            this.tooli_helpmenu_help.Size = new System.Drawing.Size(124, 22);
            this.tooli_helpmenu_help.Text = "使用指南";
            // 
            // tooli_helpmenu_about
            // 
            this.tooli_helpmenu_about.Image = ((System.Drawing.Image)(resources.GetObject("tooli_helpmenu_about.Image")));
            this.tooli_helpmenu_about.Name = "tooli_helpmenu_about";
            this.tooli_helpmenu_about.Size = new System.Drawing.Size(124, 22);
            this.tooli_helpmenu_about.Text = "关于示例公司";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // tooli_sys_exit
            // 
            this.tooli_sys_exit.Image = ((System.Drawing.Image)(resources.GetObject("tooli_sys_exit.Image")));
            this.tooli_sys_exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tooli_sys_exit.Name = "tooli_sys_exit";
            this.tooli_sys_exit.Size = new System.Drawing.Size(76, 22);
            this.tooli_sys_exit.Text = "退出系统";
            this.tooli_sys_exit.Click += new System.EventHandler(this.tooli_sys_exit_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_download,
            this.toolStripDropDownButton1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 433);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(1012, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tool_download
            // 
            this.tool_download.IsLink = true;
            this.tool_download.Name = "tool_download";
            this.tool_download.Size = new System.Drawing.Size(87, 17);
            this.tool_download.Text = "有0个下载任务";
            this.tool_download.Click += new System.EventHandler(this.tool_download_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.无对话ToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Margin = new System.Windows.Forms.Padding(20, 2, 0, 0);
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripDropDownButton1.Visible = false;
            // 
            // 无对话ToolStripMenuItem
            // 
            this.无对话ToolStripMenuItem.Name = "无对话ToolStripMenuItem";
            this.无对话ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.无对话ToolStripMenuItem.Text = "无对话";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(68, 17);
            this.toolStripStatusLabel1.Text = "：当前对话";
            this.toolStripStatusLabel1.Visible = false;
            // 
            // toolStrip_view
            // 
            this.toolStrip_view.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolStrip_view.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_view.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtn_fullview,
            this.toolbtn_normalview,
            this.toolbtn_zoomin,
            this.toolbtn_zoomout});
            this.toolStrip_view.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip_view.Location = new System.Drawing.Point(888, 0);
            this.toolStrip_view.Name = "toolStrip_view";
            this.toolStrip_view.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStrip_view.Size = new System.Drawing.Size(124, 25);
            this.toolStrip_view.TabIndex = 7;
            this.toolStrip_view.Text = "辅助工具栏";
            // 
            // toolbtn_fullview
            // 
            this.toolbtn_fullview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtn_fullview.Image = ((System.Drawing.Image)(resources.GetObject("toolbtn_fullview.Image")));
            this.toolbtn_fullview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtn_fullview.Name = "toolbtn_fullview";
            this.toolbtn_fullview.Size = new System.Drawing.Size(23, 20);
            this.toolbtn_fullview.Text = "全屏显示";
            this.toolbtn_fullview.Click += new System.EventHandler(this.toolbtn_fullview_Click);
            // 
            // toolbtn_normalview
            // 
            this.toolbtn_normalview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtn_normalview.Image = ((System.Drawing.Image)(resources.GetObject("toolbtn_normalview.Image")));
            this.toolbtn_normalview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtn_normalview.Name = "toolbtn_normalview";
            this.toolbtn_normalview.Size = new System.Drawing.Size(23, 20);
            this.toolbtn_normalview.Text = "正常显示";
            this.toolbtn_normalview.Click += new System.EventHandler(this.toolbtn_normalview_Click);
            // 
            // toolbtn_zoomin
            // 
            this.toolbtn_zoomin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtn_zoomin.Image = ((System.Drawing.Image)(resources.GetObject("toolbtn_zoomin.Image")));
            this.toolbtn_zoomin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtn_zoomin.Name = "toolbtn_zoomin";
            this.toolbtn_zoomin.Size = new System.Drawing.Size(23, 20);
            this.toolbtn_zoomin.Text = "缩小显示";
            this.toolbtn_zoomin.Visible = false;
            this.toolbtn_zoomin.Click += new System.EventHandler(this.toolbtn_zoomin_Click);
            // 
            // toolbtn_zoomout
            // 
            this.toolbtn_zoomout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtn_zoomout.Image = ((System.Drawing.Image)(resources.GetObject("toolbtn_zoomout.Image")));
            this.toolbtn_zoomout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtn_zoomout.Name = "toolbtn_zoomout";
            this.toolbtn_zoomout.Size = new System.Drawing.Size(23, 20);
            this.toolbtn_zoomout.Text = "放大显示";
            this.toolbtn_zoomout.Visible = false;
            this.toolbtn_zoomout.Click += new System.EventHandler(this.toolbtn_zoomout_Click);
            // 
            // pnl_toolbar
            // 
            this.pnl_toolbar.Controls.Add(this.toolStrip_base);
            this.pnl_toolbar.Controls.Add(this.toolStrip_view);
            this.pnl_toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_toolbar.Location = new System.Drawing.Point(0, 0);
            this.pnl_toolbar.Name = "pnl_toolbar";
            this.pnl_toolbar.Size = new System.Drawing.Size(1012, 25);
            this.pnl_toolbar.TabIndex = 8;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_search});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1012, 25);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mi_search
            // 
            this.mi_search.Name = "mi_search";
            this.mi_search.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.mi_search.Size = new System.Drawing.Size(68, 21);
            this.mi_search.Text = "搜索资源";
            this.mi_search.Click += new System.EventHandler(this.mi_search_Click);
            // 
            // maindock_pnl
            // 
            this.maindock_pnl.ActiveAutoHideContent = null;
            this.maindock_pnl.AllowDrop = true;
            this.maindock_pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.maindock_pnl.DockBackColor = System.Drawing.SystemColors.Control;
            this.maindock_pnl.Location = new System.Drawing.Point(0, 25);
            this.maindock_pnl.Name = "maindock_pnl";
            this.maindock_pnl.Size = new System.Drawing.Size(1012, 408);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.maindock_pnl.Skin = dockPanelSkin1;
            this.maindock_pnl.TabIndex = 0;
            this.maindock_pnl.DragDrop += new System.Windows.Forms.DragEventHandler(this.maindock_pnl_DragDrop);
            this.maindock_pnl.DragEnter += new System.Windows.Forms.DragEventHandler(this.maindock_pnl_DragEnter);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 455);
            this.Controls.Add(this.maindock_pnl);
            this.Controls.Add(this.pnl_toolbar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = global::Prirelin.EldaRo.Properties.Resources.app;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrm_FormClosed);
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.Shown += new System.EventHandler(this.MainFrm_Shown);
            this.toolStrip_base.ResumeLayout(false);
            this.toolStrip_base.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip_view.ResumeLayout(false);
            this.toolStrip_view.PerformLayout();
            this.pnl_toolbar.ResumeLayout(false);
            this.pnl_toolbar.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Prirelin.EldaRo.Controls.Docking.DockPanel maindock_pnl;
        private System.Windows.Forms.ToolStrip toolStrip_base;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tool_download;
        private System.Windows.Forms.ToolStripButton tooli_export;
        private System.Windows.Forms.ToolStripButton tooli_print;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tooli_save;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton tooli_addcourse_p;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tooli_parents;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tooli_suggest;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton tooli_search;
        private System.Windows.Forms.ToolStripButton tooli_downres;
        private System.Windows.Forms.ToolStrip toolStrip_view;
        private System.Windows.Forms.ToolStripButton toolbtn_normalview;
        private System.Windows.Forms.ToolStripButton toolbtn_zoomin;
        private System.Windows.Forms.ToolStripButton toolbtn_zoomout;
        private System.Windows.Forms.ToolStripButton toolbtn_fullview;
        private System.Windows.Forms.Panel pnl_toolbar;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem 无对话ToolStripMenuItem;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tooli_uinfo;


        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripDropDownButton tooli_helpmenu;
        private System.Windows.Forms.ToolStripMenuItem tooli_helpmenu_about;
        private System.Windows.Forms.ToolStripMenuItem tooli_helpmenu_help;
        private System.Windows.Forms.ToolStripButton tooli_addcourse_w;
        private System.Windows.Forms.ToolStripButton tooli_students;
        private System.Windows.Forms.ToolStripButton tooli_sys_exit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mi_search;
    }
}
