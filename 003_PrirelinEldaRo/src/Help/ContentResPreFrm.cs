/*
 * A dialog that offers a custom download of teaching resources for the first book in the list it
 * is given. When the form is shown, CheckBookPre asks TeachService for matching books over the
 * network and stores them in _remote_blist. It then fills cbo_ce with book versions. Choosing a
 * version filters _remote_blist into cbo_bookpub, and choosing an entry there writes a composed
 * name into lbl_bname. The download button opens DownloadBookFrm for the chosen book, and this
 * dialog closes with OK only when that one does.
 */
namespace Prirelin.EldaRo.Help
{
    using Prirelin.EldaRo.Controls;
    using Prirelin.EldaRo.DBService;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ContentResPreFrm : BaseDialogForm
    {
        /// <summary>
        /// Books supplied by the caller; only the first entry is read.
        /// </summary>
        private IList<Books> _blist = null;
        private DownloadBookFrm _DownFrm = null;
        /// <summary>
        /// Filled once by CheckBookPre; the cbo_ce handler reads it, so that handler must not run
        /// before the list is loaded.
        /// </summary>
        private List<Books> _remote_blist = null;
        private Button btn_down;
        private ComboBox cbo_ce;
        private ListBox cbo_bookpub;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label lbl_bname;
        private Panel pnl_prog;
        private ProgressBar progressBar1;
        private TextBox txt_bookpre;

        public ContentResPreFrm(IList<Books> blist)
        {
            this.InitializeComponent();
            this._blist = blist;
        }

        private void btn_bookpre_down_Click(object sender, EventArgs e)
        {
            if (this.cbo_bookpub.SelectedItem == null)
            {
                MessageBox.Show("请选择教材版本", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // A new DownloadBookFrm is created for each click and disposed after its modal
                // run.
                Books books = (Books)this.cbo_bookpub.SelectedItem;
                this._DownFrm = new DownloadBookFrm(books);
                if (this._DownFrm.ShowDialog() == DialogResult.OK)
                {
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
                }
                this._DownFrm.Dispose();
            }
        }

        private void cbo_bookpub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that an empty selection, such as after cbo_bookpub is rebound to an
            // empty list, leaves the label blank.
            this.lbl_bname.Text = "";
            if (this.cbo_bookpub.SelectedItem != null)
            {
                Books books = (Books)this.cbo_bookpub.SelectedItem;
                this.lbl_bname.Text = books.VName + this.txt_bookpre.Text + this.cbo_ce.Text;
            }
        }

        /// <summary>
        /// Assigning cbo_ce.DataSource in CheckBookPre raises this handler. Rebinding cbo_bookpub
        /// then raises its own handler, which refreshes lbl_bname.
        /// </summary>
        private void cbo_ce_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<Books> dataSource = this._remote_blist.FindAll(b => b.BookVersion == this.cbo_ce.Text);
            this.cbo_bookpub.DisplayMember = "VName";
            this.cbo_bookpub.ValueMember = "BookID";
            this.cbo_bookpub.DataSource = dataSource;
        }

        private void CheckBookPre()
        {
            this.pnl_prog.Visible = true;
            // Throws if the caller passed an empty list.
            Books books = this._blist[0];
            this.txt_bookpre.Text = books.GradeName + books.SubjectName + books.BookVersion;
            // Sent to the service in the order grade ID, subject ID, version.
            string[] bookTypes = new string[] { books.GradeID.ToString(), books.SubjectID.ToString(), books.BookVersion };
            this._remote_blist = TeachService.GetBooksFromNet(Program.CurUser.UserName, Program.CurUser.UserPwd, Program.LocalCode, Program.CurUser.SN, bookTypes);
            if (this._remote_blist == null || this._remote_blist.Count == 0)
            {
                MessageBox.Show("网络错误，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.pnl_prog.Visible = false;
            }
            else
            {
                List<string> dataSource = new List<string>();
                // With no version on the local book, cbo_ce lists each distinct remote version
                // once, in first-seen order; remote versions A, B, A give [A, B]. Otherwise it
                // lists only the local version.
                if (string.IsNullOrEmpty(books.BookVersion))
                {
                    foreach (Books bb in this._remote_blist)
                    {
                        if (dataSource.Exists(val => val == bb.BookVersion))
                        {
                            continue;
                        }
                        dataSource.Add(bb.BookVersion);
                    }
                }
                else
                {
                    dataSource.Add(books.BookVersion);
                }
                this.cbo_ce.DataSource = dataSource;
                // Safe because the list holds at least one entry here.
                this.cbo_ce.SelectedIndex = 0;
                string[] sResult = null;
                SysService.GetSysBaseData(Program.LocalCode, Program.CurUser.SN, Program.CurUser.UserName, Program.CurUser.UserPwd, Program.TempPath, out sResult);
                // A failure is reported only when the result has two or more items and the first
                // is not "1"; its second item is shown. A null or shorter result falls through to
                // re-loading the current user.
                if (sResult != null && sResult.Length > 1 && sResult[0] != "1")
                {
                    MessageBox.Show(sResult[1], "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    Program.LoginUser(UserService.GetUserInfo(Program.CurUser.UserName));
                }
                // Hidden in both outcomes. The panel covers almost the whole form and serves as a
                // loading overlay.
                this.pnl_prog.Visible = false;
            }
        }

        /// <summary>
        /// Runs on Shown rather than Load, so the form is already on screen before the network
        /// calls.
        /// </summary>
        private void ContentResPreFrm_Shown(object sender, EventArgs e)
        {
            this.CheckBookPre();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_bookpre = new TextBox();
            this.label5 = new Label();
            this.btn_down = new Button();
            this.cbo_bookpub = new ListBox();
            this.label1 = new Label();
            this.lbl_bname = new Label();
            this.cbo_ce = new ComboBox();
            this.pnl_prog = new Panel();
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.pnl_prog.SuspendLayout();
            this.SuspendLayout();
            this.txt_bookpre.BackColor = Color.White;
            this.txt_bookpre.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.txt_bookpre.ForeColor = Color.Green;
            this.txt_bookpre.Location = new Point(28, 27);
            this.txt_bookpre.Name = "txt_bookpre";
            this.txt_bookpre.ReadOnly = true;
            this.txt_bookpre.Size = new Size(277, 29);
            this.txt_bookpre.TabIndex = 0;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(26, 6);
            this.label5.Name = "label5";
            this.label5.Size = new Size(125, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "为您订制的教学资源：";
            this.btn_down.Font = new Font("宋体", 18f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.btn_down.ForeColor = Color.Green;
            this.btn_down.Location = new Point(268, 279);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new Size(151, 59);
            this.btn_down.TabIndex = 12;
            this.btn_down.Text = "下  载";
            this.btn_down.UseVisualStyleBackColor = true;
            this.btn_down.Click += new EventHandler(this.btn_bookpre_down_Click);
            this.cbo_bookpub.Font = new Font("宋体", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.cbo_bookpub.FormattingEnabled = true;
            this.cbo_bookpub.ItemHeight = 19;
            this.cbo_bookpub.Location = new Point(28, 87);
            this.cbo_bookpub.Name = "cbo_bookpub";
            this.cbo_bookpub.Size = new Size(168, 251);
            this.cbo_bookpub.TabIndex = 13;
            this.cbo_bookpub.SelectedIndexChanged += new EventHandler(this.cbo_bookpub_SelectedIndexChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(125, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请选择您的教材版本：";
            this.lbl_bname.Font = new Font("宋体", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lbl_bname.Location = new Point(206, 129);
            this.lbl_bname.Name = "lbl_bname";
            this.lbl_bname.Size = new Size(282, 92);
            this.lbl_bname.TabIndex = 1;
            this.cbo_ce.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_ce.Font = new Font("宋体", 14.25f, FontStyle.Bold);
            this.cbo_ce.FormattingEnabled = true;
            this.cbo_ce.Location = new Point(313, 27);
            this.cbo_ce.Name = "cbo_ce";
            this.cbo_ce.Size = new Size(175, 27);
            this.cbo_ce.TabIndex = 2;
            this.cbo_ce.SelectedIndexChanged += new EventHandler(this.cbo_ce_SelectedIndexChanged);
            this.pnl_prog.BackColor = SystemColors.Window;
            this.pnl_prog.Controls.Add(this.label2);
            this.pnl_prog.Controls.Add(this.progressBar1);
            this.pnl_prog.Location = new Point(28, 6);
            this.pnl_prog.Name = "pnl_prog";
            this.pnl_prog.Size = new Size(477, 353);
            this.pnl_prog.TabIndex = 15;
            this.pnl_prog.Visible = false;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(144, 112);
            this.label2.Name = "label2";
            this.label2.Size = new Size(101, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "正在装载数据……";
            this.progressBar1.Location = new Point(87, 138);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(272, 24);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 33;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(540, 382);
            this.Controls.Add(this.pnl_prog);
            this.Controls.Add(this.txt_bookpre);
            this.Controls.Add(this.cbo_bookpub);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_bname);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbo_ce);
            this.Controls.Add(this.btn_down);
            this.Name = "ContentResPreFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "订制教学资源下载";
            this.Shown += new EventHandler(this.ContentResPreFrm_Shown);
            this.pnl_prog.ResumeLayout(false);
            this.pnl_prog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
