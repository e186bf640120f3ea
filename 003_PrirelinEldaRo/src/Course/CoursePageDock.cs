/*
 * Hosts a lesson-preparation document in an embedded Office framer control, next to a strip of
 * material files that can be inserted into the open Word document or PowerPoint presentation.
 * OpenFile takes a teaching action, closes whatever is open, records the course, its path, name
 * and file type, and opens it through OpenCurDocument, which calls the base class's OpenOfficeDoc.
 * OpenDocThread then copies a source lesson, creates a blank file, or opens the existing one. The
 * combo box picks a material folder and fills the list view with its files, and a click on a list
 * item inserts that file into the active document. The close prompt in BeforeDocumentClosed clears
 * the current course, so a new course must be assigned only after the old document has been
 * closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using log4net;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;


namespace Prirelin.EldaRo.Course
{
    /// <summary>
    /// 备课面板
    /// </summary>
    public class CoursePageDock : DocumentDock
    {

        /// <summary>
        /// Container for components that need disposal, such as the image list; it is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used by every catch block here except the one in FormClosing to record open, create,
        /// save and insert failures.
        /// </summary>
        private log4net.ILog logger = LogManager.GetLogger("CoursePageDock");

        /// <summary>
        /// Bottom panel holding the material list; toolbtn_expend_Click shows and hides it.
        /// </summary>
        private System.Windows.Forms.Panel pnl_resourse;
        private System.Windows.Forms.ToolStrip toolbar_btns;
        /// <summary>
        /// Slots 0 and 1 hold the down and up arrows for the expand button, and slots 2 to 4 hold
        /// the icons for the three material kinds.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Holds the material-type combo box and the expand button; it stays hidden until
        /// OpenCurDocument shows it.
        /// </summary>
        private System.Windows.Forms.Panel pnl_toolbar;
        private System.Windows.Forms.ToolStrip toolbar_tabs;
        /// <summary>
        /// SelectedIndex 0, 1 or 2 picks both the material folder and how a clicked file is
        /// inserted: as a background, a picture or an embedded object.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolbtn_types;
        private System.Windows.Forms.ToolStripButton toolbtn_expend;
        /// <summary>
        /// Each item's Tag holds the full path of one material file.
        /// </summary>
        private System.Windows.Forms.ListView lv_resource;

        //状态
        Prirelin.EldaRo.DBService.TeachCourse _CurCourse;
        /// <summary>
        /// OpenFile sets this and _CurCourse above; OpenDocThread reads the action type to decide
        /// whether a NEW course is copied or created, and BeforeDocumentClosed clears _CurCourse.
        /// </summary>
        TeachActionArgs.ActionType _CurActionType;

        /// <summary>
        /// 实例化
        /// </summary>
        public CoursePageDock()
        {
            // Both panels start hidden; the toolbar only appears once a document is opened.
            InitializeComponent();
            this.pnl_toolbar.Visible = false;
            this.pnl_resourse.Visible = false;
            this.axFramerControl1.Toolbars = true;
            this.axFramerControl1.Menubar = true;

            // With a null Tag this runs the collapse branch: the up-arrow image is shown, Tag
            // becomes "collapse" and the material panel stays hidden, so the user's first click
            // expands it.
            this.toolbtn_expend_Click(null, null);
        }

        /// <summary>
        /// Override Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面对象
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoursePageDock));
            this.pnl_resourse = new System.Windows.Forms.Panel();
            this.lv_resource = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolbar_btns = new System.Windows.Forms.ToolStrip();
            this.toolbtn_expend = new System.Windows.Forms.ToolStripButton();
            this.pnl_toolbar = new System.Windows.Forms.Panel();
            this.toolbar_tabs = new System.Windows.Forms.ToolStrip();
            this.toolbtn_types = new System.Windows.Forms.ToolStripComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.axFramerControl1)).BeginInit();
            this.pnl_office.SuspendLayout();
            this.pnl_resourse.SuspendLayout();
            this.toolbar_btns.SuspendLayout();
            this.pnl_toolbar.SuspendLayout();
            this.toolbar_tabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // axFramerControl1
            // 
            this.axFramerControl1.AllowDrop = true;
            this.axFramerControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axFramerControl1.OcxState")));
            this.axFramerControl1.OnFileCommand += new AxOfficeCtrl._DFramerCtlEvents_OnFileCommandEventHandler(this.axFramerControl1_OnFileCommand);
            this.axFramerControl1.BeforeDocumentClosed += new AxOfficeCtrl._DFramerCtlEvents_BeforeDocumentClosedEventHandler(this.axFramerControl1_BeforeDocumentClosed);
            this.axFramerControl1.BeforeDocumentSaved += new AxOfficeCtrl._DFramerCtlEvents_BeforeDocumentSavedEventHandler(this.axFramerControl1_BeforeDocumentSaved);
            // 
            // pnl_resourse
            // 
            this.pnl_resourse.Controls.Add(this.lv_resource);
            this.pnl_resourse.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_resourse.Location = new System.Drawing.Point(0, 325);
            this.pnl_resourse.Name = "pnl_resourse";
            this.pnl_resourse.Size = new System.Drawing.Size(774, 100);
            this.pnl_resourse.TabIndex = 3;
            // 
            // lv_resource
            // 
            this.lv_resource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv_resource.Location = new System.Drawing.Point(0, 0);
            this.lv_resource.Name = "lv_resource";
            this.lv_resource.Size = new System.Drawing.Size(774, 100);
            this.lv_resource.SmallImageList = this.imageList1;
            this.lv_resource.TabIndex = 0;
            this.lv_resource.UseCompatibleStateImageBehavior = false;
            this.lv_resource.View = System.Windows.Forms.View.SmallIcon;
            this.lv_resource.Click += new System.EventHandler(this.lv_resource_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "btn_down.ico");
            this.imageList1.Images.SetKeyName(1, "btn_up.ico");
            this.imageList1.Images.SetKeyName(2, "01365.ico");
            this.imageList1.Images.SetKeyName(3, "00508.ico");
            this.imageList1.Images.SetKeyName(4, "09780.ico");
            // 
            // toolbar_btns
            // 
            this.toolbar_btns.AutoSize = false;
            this.toolbar_btns.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolbar_btns.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar_btns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtn_expend});
            this.toolbar_btns.Location = new System.Drawing.Point(741, 0);
            this.toolbar_btns.Name = "toolbar_btns";
            this.toolbar_btns.Size = new System.Drawing.Size(31, 24);
            this.toolbar_btns.TabIndex = 0;
            this.toolbar_btns.Text = "工具栏";
            // 
            // toolbtn_expend
            // 
            this.toolbtn_expend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbtn_expend.Image = ((System.Drawing.Image)(resources.GetObject("toolbtn_expend.Image")));
            this.toolbtn_expend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbtn_expend.Name = "toolbtn_expend";
            this.toolbtn_expend.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolbtn_expend.Size = new System.Drawing.Size(29, 20);
            this.toolbtn_expend.Text = "展开/收起";
            this.toolbtn_expend.Click += new System.EventHandler(this.toolbtn_expend_Click);
            // 
            // pnl_toolbar
            // 
            this.pnl_toolbar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_toolbar.Controls.Add(this.toolbar_tabs);
            this.pnl_toolbar.Controls.Add(this.toolbar_btns);
            this.pnl_toolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_toolbar.Location = new System.Drawing.Point(0, 299);
            this.pnl_toolbar.Name = "pnl_toolbar";
            this.pnl_toolbar.Size = new System.Drawing.Size(774, 26);
            this.pnl_toolbar.TabIndex = 0;
            // 
            // toolbar_tabs
            // 
            this.toolbar_tabs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolbar_tabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbtn_types});
            this.toolbar_tabs.Location = new System.Drawing.Point(0, 0);
            this.toolbar_tabs.Name = "toolbar_tabs";
            this.toolbar_tabs.Size = new System.Drawing.Size(741, 25);
            this.toolbar_tabs.TabIndex = 1;
            // 
            // toolbtn_types
            // 
            this.toolbtn_types.Items.AddRange(new object[] {
            "背景素材",
            "图片素材",
            "动画素材"});
            this.toolbtn_types.Name = "toolbtn_types";
            this.toolbtn_types.Size = new System.Drawing.Size(121, 25);
            this.toolbtn_types.Text = "选择素材类型";
            this.toolbtn_types.SelectedIndexChanged += new System.EventHandler(this.toolbtn_types_SelectedIndexChanged);
            // 
            // CoursePageDock
            // 
            this.ClientSize = new System.Drawing.Size(774, 425);
            this.Controls.Add(this.pnl_toolbar);
            this.Controls.Add(this.pnl_resourse);
            this.Name = "CoursePageDock";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoursePageDock_FormClosing);
            this.Controls.SetChildIndex(this.pnl_resourse, 0);
            this.Controls.SetChildIndex(this.pnl_toolbar, 0);
            this.Controls.SetChildIndex(this.pnl_ie, 0);
            this.Controls.SetChildIndex(this.pnl_office, 0);
            ((System.ComponentModel.ISupportInitialize)(this.axFramerControl1)).EndInit();
            this.pnl_office.ResumeLayout(false);
            this.pnl_resourse.ResumeLayout(false);
            this.toolbar_btns.ResumeLayout(false);
            this.toolbar_btns.PerformLayout();
            this.pnl_toolbar.ResumeLayout(false);
            this.pnl_toolbar.PerformLayout();
            this.toolbar_tabs.ResumeLayout(false);
            this.toolbar_tabs.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 加载文档
        /// </summary>
        protected override void LoadFile()
        {
            // After the base load this opens the current course through OpenCurDocument, which is
            // the step OpenFile skips while _ResetView is set.
            base.LoadFile();
            //加载文档
            this.OpenCurDocument();
        }



        /// <summary>
        /// 获取当前教学活动，设置备课内容
        /// </summary>
        /// <param name="e"></param>
        public void OpenFile(TeachActionArgs e)
        {
            // Because _CurCourse is cleared before Close runs, BeforeDocumentClosed skips its save
            // prompt for a CLOSE action.
            if (e.CurActionType == TeachActionArgs.ActionType.CLOSE)
            {
                this._CurCourse = null;
                this._FilePath = null;
                this.webBrowser1.Url = null;
                this.axFramerControl1.Close();
                return;
            }
            // A non-CLOSE action without a course leaves the open document untouched.
            if (e.CurCourse == null) return;
            // The open lesson is closed while it is still the current course, so its save prompt
            // runs and clearing the course there does not clear the new one.
            this.axFramerControl1.Close();
            this._CurActionType = e.CurActionType;
            this._CurCourse = e.CurCourse;
            this._FilePath = this._CurCourse.FilePath;

            //设置课程属性
            this._FileName = this._CurCourse.CName;
            this._FileExt = this._CurCourse.Extension;
            // The file type decides between Word and PowerPoint handling in CreateNewFile and
            // lv_resource_Click.
            this._CurFileType = DocumentDock.GetFileTypeByExt(this._FileExt);

            //加载文档
            if (!this._ResetView)
            {
                // When _ResetView is set, opening is left to LoadFile.
                this.OpenCurDocument();
            }

        }


        /// <summary>
        /// 加载当前课程
        /// </summary>
        private void OpenCurDocument()
        {
            // After OpenOfficeDoc returns, the material toolbar is made visible and both the title
            // and the tab tooltip are set from _FileName.
            this.OpenOfficeDoc();
            this.pnl_toolbar.Visible = true;
            this.Text = "备课 - " + this._FileName;
            this.ToolTipText = this._FileName;
        }

        /// <summary>
        /// 加载文档线程
        /// </summary>
        /// <param name="state"></param>
        protected override void OpenDocThread(object state)
        {

            // There are three cases. A NEW course with a source file is copied to _FilePath and
            // then opened. A NEW course with no file at the path is created blank and returns
            // early. Anything else, including NEW when a file already exists and there is no
            // source, just opens _FilePath.
            if (this._CurActionType == TeachActionArgs.ActionType.NEW && !string.IsNullOrEmpty(this._CurCourse.SourceCourseFile))
            {
                //复制
                this.CreateNewCourse(this._CurCourse.SourceCourseFile, this._FilePath);

            }
            else if (this._CurActionType == TeachActionArgs.ActionType.NEW && !File.Exists(this._FilePath))
            {
                //新建
                this.CreateNewFile(this._CurCourse.TemplatePath, this._CurFileType, this._FilePath);
                // CreateNew has already loaded the blank document into the control and Save wrote
                // it to the path, so no further Open is needed.
                return;
            }

            // After a failed copy (the user is told) this may still open an older file at the path
            // or fail here.
            try
            {
                // On failure the error is logged and the browser Url is cleared; the exception is
                // not rethrown.
                this.axFramerControl1.Open(this._FilePath);
            }
            catch (Exception e)
            {
                logger.Error("--open teachcourse--", e);
                this.webBrowser1.Url = null;
            }
        }

        /// <summary>
        /// 创建新文件
        /// </summary>
        private void CreateNewFile(string template_path, DocumentDock.CourseFileType ftype, string fpath)
        {
            // If the type is neither WORD nor POWERPOINT, no document is created before Save runs.
            // Any failure is logged and the user is told.
            lock (this)
            {
                // The lock on this serialises concurrent calls, so two creations cannot interleave
                // CreateNew and Save on the one control.
                try
                {
                    if (ftype == DocumentDock.CourseFileType.WORD)
                    {
                        this.axFramerControl1.CreateNew("Word.Document");
                    }
                    else if (ftype == DocumentDock.CourseFileType.POWERPOINT)
                    {
                        this.axFramerControl1.CreateNew("PowerPoint.Show");
                    }
                    // Saving right after creation puts the course file on disk from the start, so
                    // a later NEW for the same path falls through to a plain Open.
                    this.axFramerControl1.Save(fpath, true, null, null);

                }
                catch (Exception e)
                {
                    this.logger.Error("--create new course --", e);
                    MessageBox.Show("制作备课出错", "提示");
                }
            }
        }

        /// <summary>
        /// 复制源课件文件
        /// </summary>
        /// <param name="soursefile"></param>
        /// <param name="fpath"></param>
        private void CreateNewCourse(string soursefile, string fpath)
        {
            try
            {
                // Passing true overwrites a file already at fpath, so the copied lesson replaces
                // any earlier file for the course.
                File.Copy(soursefile, fpath, true);
            }
            catch (Exception e)
            {
                this.logger.Error("--create by sourse course--", e);
                MessageBox.Show("制作备课出错", "提示");
            }
        }
        #region "事件"

        /// <summary>
        /// 保存处理
        /// </summary>
        public void SaveFile()
        {
            // Nothing is saved when no document is open or when nothing has changed since the last
            // save.
            if (this.axFramerControl1.ActiveDocument == null) return;
            try
            {
                if (this.axFramerControl1.IsDirty) this.axFramerControl1.Save();
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not its stack.
                this.logger.Error(e.Message);
            }
        }

        /// <summary>
        /// 关闭事件，弹出提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void axFramerControl1_BeforeDocumentClosed(object sender, AxOfficeCtrl._DFramerCtlEvents_BeforeDocumentClosedEvent e)
        {
            // The prompt appears only while a course is current and a document is loaded;
            // answering No discards the changes for this close.
            if (this._CurCourse != null && this.axFramerControl1.ActiveDocument != null)
            {
                try
                {
                    if (this.axFramerControl1.IsDirty
                            && MessageBox.Show("文档已修改，是否保存？", "保存提示", MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                    {
                        this.axFramerControl1.Save();
                    }
                }
                catch (Exception ex)
                {
                    this.logger.Error(ex.Message);
                }
            }
            // Cleared on every close, whether or not the prompt ran, which is why OpenFile closes
            // the old document before it assigns the new course.
            this._CurCourse = null;
        }

        /// <summary>
        /// 扩展/收起素材区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtn_expend_Click(object sender, EventArgs e)
        {
            // Tag records the current state. Null (the first call) or "expand" means the panel is
            // showing, so the click collapses it; "collapse" means it is hidden, so the click
            // expands it.
            if (this.toolbtn_expend.Tag == null || this.toolbtn_expend.Tag.ToString() == "expand")
            {
                // Image 1 is the up arrow and image 0 the down arrow.
                this.toolbtn_expend.Image = this.imageList1.Images[1];
                this.toolbtn_expend.Tag = "collapse";
                this.pnl_resourse.Visible = false;
            }
            else
            {
                this.toolbtn_expend.Image = this.imageList1.Images[0];
                this.toolbtn_expend.Tag = "expand";
                this.pnl_resourse.Visible = true;
            }
        }


        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolbtn_types_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The folder is Program.MaterialPath with the index appended; for example, index 1
            // gives MaterialPath + "1" with icon 3. With no selection (index -1) the base path
            // itself is listed, using icon 2.
            string dir_path = Program.MaterialPath;
            try
            {
                // Cleared first, so a missing folder leaves an empty list rather than the previous
                // kind's files.
                this.lv_resource.Items.Clear();

                int img_index = 2;
                if (this.toolbtn_types.SelectedIndex == 0) dir_path += "0";
                else if (this.toolbtn_types.SelectedIndex == 1)
                {
                    dir_path += "1";
                    img_index = 3;
                }
                else if (this.toolbtn_types.SelectedIndex == 2)
                {
                    dir_path += "2";
                    img_index = 4;
                }

                if (!Directory.Exists(dir_path)) return;

                DirectoryInfo dir = new DirectoryInfo(dir_path);
                // Only files directly inside the folder are listed; subfolders are not searched.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    ListViewItem item = new ListViewItem(file.Name);
                    item.ImageIndex = img_index;
                    // lv_resource_Click inserts this full path.
                    item.Tag = file.FullName;
                    this.lv_resource.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                this.logger.Error("--refresh materials--", ex);
            }
        }

        /// <summary>
        /// 应用资源加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lv_resource_Click(object sender, EventArgs e)
        {

            // A selected material and an open document are both required; only the first selected
            // item is used.
            if (this.lv_resource.SelectedItems.Count == 0 || this.axFramerControl1.ActiveDocument == null)
                return;
            try
            {
                ListViewItem item = this.lv_resource.SelectedItems[0];
                string res_path = item.Tag.ToString();
                // For Word, index 0 sets the page background picture, 1 embeds rather than links a
                // picture at 0,0 sized 100 by 100, and 2 embeds the file as an OLE object in the
                // same box. Word interop takes these arguments as ref object, hence the locals,
                // and Type.Missing leaves a parameter at Word's default.
                if (this._CurFileType == DocumentDock.CourseFileType.WORD)
                {
                    Word.Document doc = (Word.Document)this.axFramerControl1.ActiveDocument;
                    object missing = Type.Missing;
                    if (this.toolbtn_types.SelectedIndex == 0)
                    {
                        doc.Background.Fill.UserPicture(res_path);
                    }
                    else if (this.toolbtn_types.SelectedIndex == 1)
                    {
                        object linkToFile = false;
                        object saveWithDocument = true;
                        object left = 0;
                        object top = 0;
                        object width = 100;
                        object height = 100;
                        object anchor = Type.Missing;
                        doc.Shapes.AddPicture(res_path, ref linkToFile, ref saveWithDocument, ref left, ref top,
                            ref width, ref height, ref anchor);
                    }
                    else if (this.toolbtn_types.SelectedIndex == 2)
                    {
                        object classType = Type.Missing;
                        object filename = res_path;
                        object linkToFile = false;
                        object displayAsIcon = Type.Missing;
                        object iconFileName = Type.Missing;
                        object iconIndex = Type.Missing;
                        object iconLabel = Type.Missing;
                        object left = 0;
                        object top = 0;
                        object width = 100;
                        object height = 100;
                        object anchor = Type.Missing;
                        doc.Shapes.AddOLEObject(ref classType, ref filename, ref linkToFile,
                            ref displayAsIcon, ref iconFileName, ref iconIndex, ref iconLabel, ref left, ref top,
                            ref width, ref height, ref anchor);
                    }
                }
                    //ppt
                else if (this._CurFileType == DocumentDock.CourseFileType.POWERPOINT)
                {
                    Presentation ppt = (Presentation)this.axFramerControl1.ActiveDocument;
                    // A presentation with no slides gets a blank slide at position 1, so there is
                    // a slide to receive the material.
                    if (ppt.Slides.Count == 0)
                        ppt.Slides.Add(1, PpSlideLayout.ppLayoutBlank);

                    if (this.toolbtn_types.SelectedIndex == 0)
                    {
                        // These act on the slides selected in the active window: index 0 sets the
                        // background picture, 1 adds a 100 by 100 picture at the top left saved
                        // with the file, and 2 embeds the file as an OLE object shown as an icon
                        // and not linked.
                        ppt.Slides.Application.ActiveWindow.Selection.SlideRange.Background.Fill.UserPicture(res_path);

                    }
                    else if (this.toolbtn_types.SelectedIndex == 1)
                    {
                        ppt.Slides.Application.ActiveWindow.Selection.SlideRange.Shapes.AddPicture(res_path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 0, 0, 100, 100);
                    }
                    else if (this.toolbtn_types.SelectedIndex == 2)
                    {
                        ppt.Slides.Application.ActiveWindow.Selection.SlideRange.Shapes.AddOLEObject(0, 0, 100, 100, "", res_path, Microsoft.Office.Core.MsoTriState.msoCTrue, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);
                    }
                }
            }
            catch (Exception ex)
            {
                // Insertion errors are only logged; the user sees no message.
                this.logger.Error("--apply resource--", ex);
            }
        }

        #endregion

        private void CoursePageDock_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing the document here raises BeforeDocumentClosed, so the user still gets
                // the save prompt when the dock closes. Any exception is ignored, so the form can
                // still close.
                if (this.axFramerControl1.ActiveDocument != null)
                    this.axFramerControl1.Close();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 课件保存处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void axFramerControl1_OnFileCommand(object sender, AxOfficeCtrl._DFramerCtlEvents_OnFileCommandEvent e)
        {
            // Only the save command is handled here; other file commands get no action from this
            // handler.
            if (e.item == OfficeCtrl.ocFileCommandType.ocFileCommandSave)
            {
                this.SaveFile();
            }
        }

        private void axFramerControl1_BeforeDocumentSaved(object sender, AxOfficeCtrl._DFramerCtlEvents_BeforeDocumentSavedEvent e)
        {

        }
    }
}
