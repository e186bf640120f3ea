/*
 * Dialog that loads grade and subject code tables from the local database into two combo boxes,
 * then asks TeachService for matching textbooks and lists them. Each list row keeps its Books
 * object in Tag. The download button opens DownloadBookFrm for the selected book, and when that
 * dialog returns OK this one also closes with OK, so the caller can tell that a book was imported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo.DataBase;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo.Help
{
    /// <summary>
    /// 下载教学资源：按年级、学科查询网上教材并下载
    /// </summary>
    public class ContentResFrm : BaseDialogForm
    {
        private ILog logger = LogManager.GetLogger("ContentResFrm");
        private Label lbl_grade;
        private Label lbl_subject;
        private ComboBox cbo_grade;
        private ComboBox cbo_subject;
        private Button btn_query;
        private ListView lv_books;
        private Button btn_down;

        public ContentResFrm()
        {
            InitializeComponent();
            // DataSource is assigned after InitializeComponent has set DisplayMember and
            // ValueMember, so each combo shows ct and its SelectedValue is the int dm.
            cbo_grade.DataSource = ReadCodes("SELECT dm, ct FROM ZD_Grade ORDER BY dm");
            cbo_subject.DataSource = ReadCodes("SELECT dm, ct FROM ZD_Subject ORDER BY dm");
        }

        /// <summary>
        /// 代码表：值为 dm，显示 ct
        /// </summary>
        private static List<KeyValuePair<int, string>> ReadCodes(string sql)
        {
            // Each row becomes Key=dm, Value=ct. An empty table gives an empty list, so the combo
            // has no selection and a query returns early.
            List<KeyValuePair<int, string>> codes = new List<KeyValuePair<int, string>>();
            IDbHelper idb = DbFactory.CreateHelper();
            IDataReader reader = idb.ExecuteReader(idb.GetConnection(), sql);
            while (reader.Read())
            {
                codes.Add(new KeyValuePair<int, string>(ReaderUtil.GetInt(reader, "dm"), ReaderUtil.GetString(reader, "ct")));
            }
            reader.Close();
            return codes;
        }

        private void btn_query_Click(object sender, EventArgs e)
        {
            // The list is cleared first so that a failed, empty or skipped query never leaves old
            // results on screen.
            lv_books.Items.Clear();
            if (cbo_grade.SelectedValue == null || cbo_subject.SelectedValue == null) return;
            ClientUser u = Program.CurUser;
            // The third query slot is sent as an empty string.
            string[] querys = new string[] { cbo_grade.SelectedValue.ToString(), cbo_subject.SelectedValue.ToString(), "" };
            // A null result is treated as a network error and an empty list as "nothing found".
            List<Books> books = TeachService.GetBooksFromNet(u.UserName, u.UserPwd, Program.LocalCode, u.SN, querys);
            if (books == null)
            {
                MessageBox.Show("网络错误，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (books.Count == 0)
            {
                MessageBox.Show("没有找到相应的教学资源", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (Books b in books)
            {
                // The price shows two decimals, so 12.5 becomes "12.50"; the status column has
                // text only when LocalExist is true.
                ListViewItem item = new ListViewItem(new string[] { b.BookName, b.VName, b.Price.ToString("0.00"), b.LocalExist ? "已下载" : "" });
                item.Tag = b;
                lv_books.Items.Add(item);
            }
        }

        private void btn_down_Click(object sender, EventArgs e)
        {
            if (lv_books.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要下载的教学资源", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // MultiSelect is off, so index 0 is the only selected row; the child dialog is
            // disposed when the using block ends.
            using (DownloadBookFrm frm = new DownloadBookFrm((Books)lv_books.SelectedItems[0].Tag))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Setting DialogResult on a modal form closes it.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void InitializeComponent()
        {
            this.lbl_grade = new Label();
            this.lbl_subject = new Label();
            this.cbo_grade = new ComboBox();
            this.cbo_subject = new ComboBox();
            this.btn_query = new Button();
            this.lv_books = new ListView();
            this.btn_down = new Button();
            this.SuspendLayout();
            this.lbl_grade.AutoSize = true;
            this.lbl_grade.Location = new Point(20, 20);
            this.lbl_grade.Text = "年级：";
            this.cbo_grade.DisplayMember = "Value";
            this.cbo_grade.ValueMember = "Key";
            this.cbo_grade.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_grade.Location = new Point(66, 16);
            this.cbo_grade.Name = "cbo_grade";
            this.cbo_grade.Size = new Size(110, 20);
            this.lbl_subject.AutoSize = true;
            this.lbl_subject.Location = new Point(196, 20);
            this.lbl_subject.Text = "学科：";
            this.cbo_subject.DisplayMember = "Value";
            this.cbo_subject.ValueMember = "Key";
            this.cbo_subject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbo_subject.Location = new Point(242, 16);
            this.cbo_subject.Name = "cbo_subject";
            this.cbo_subject.Size = new Size(110, 20);
            this.btn_query.Location = new Point(372, 14);
            this.btn_query.Name = "btn_query";
            this.btn_query.Size = new Size(75, 24);
            this.btn_query.Text = "查询";
            this.btn_query.Click += new EventHandler(this.btn_query_Click);
            this.lv_books.Columns.Add("教材", 180);
            this.lv_books.Columns.Add("版本", 120);
            this.lv_books.Columns.Add("价格", 60);
            this.lv_books.Columns.Add("状态", 60);
            this.lv_books.FullRowSelect = true;
            this.lv_books.HideSelection = false;
            this.lv_books.Location = new Point(20, 50);
            this.lv_books.MultiSelect = false;
            this.lv_books.Name = "lv_books";
            this.lv_books.Size = new Size(460, 220);
            this.lv_books.View = View.Details;
            this.btn_down.Location = new Point(380, 282);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new Size(100, 32);
            this.btn_down.Text = "下载";
            this.btn_down.Click += new EventHandler(this.btn_down_Click);
            this.ClientSize = new Size(500, 330);
            this.Controls.Add(this.lbl_grade);
            this.Controls.Add(this.cbo_grade);
            this.Controls.Add(this.lbl_subject);
            this.Controls.Add(this.cbo_subject);
            this.Controls.Add(this.btn_query);
            this.Controls.Add(this.lv_books);
            this.Controls.Add(this.btn_down);
            this.Name = "ContentResFrm";
            this.Text = "下载教学资源";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
