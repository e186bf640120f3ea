/*
 * Confirmation dialog for one Books item. It shows the book's details; on Download it asks
 * TeachService.BuyBook for a download URL, saves the package with WebClient into TempPath and
 * imports it with AttachBookData. Only a successful import sets DialogResult to OK, which closes
 * the form. Every failure shows a message and leaves the form open for another try or Cancel.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo.Help
{
    /// <summary>
    /// 下载一本教材：购买确认后下载数据包并导入
    /// </summary>
    public class DownloadBookFrm : BaseDialogForm
    {
        private ILog logger = LogManager.GetLogger("DownloadBookFrm");
        private Books _Book;
        private Label lbl_info;
        private Button btn_down;
        private Button btn_cancel;

        public DownloadBookFrm(Books book)
        {
            _Book = book;
            InitializeComponent();
            lbl_info.Text = "教材：" + book.BookName + "\r\n版本：" + book.VName + " " + book.BookVersion + "\r\n作者：" + book.Author
                + "\r\n价格：" + book.Price.ToString("0.00") + " 元\r\n大小：" + book.Size + "\r\n说明：" + book.Remark;
        }

        private void btn_down_Click(object sender, EventArgs e)
        {
            string url;
            ClientUser u = Program.CurUser;
            // Only r == 1 with a non-null url goes on; r == 0 means not purchased, and any other
            // value, or a missing url, is reported as a network error.
            int r = TeachService.BuyBook(u.UserName, u.UserPwd, u.SN, Program.LocalCode, _Book.BookID.ToString(), out url);
            if (r != 1 || url == null)
            {
                MessageBox.Show(r == 0 ? "您尚未购买此教学资源，请先购买后再下载" : "网络错误，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string zip = Program.TempPath + "\\up_temp." + _Book.BookID + ".zip";
            try
            {
                // The download and import run on the UI thread, so the window does not respond
                // meanwhile; the wait cursor is the only feedback and the finally block restores
                // it.
                this.Cursor = Cursors.WaitCursor;
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(url, zip);
                }
                if (TeachService.AttachBookData(zip, Program.TempPath, _Book.BookID.ToString(), u.UserName))
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                MessageBox.Show("教学资源导入失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Exceptions from both the download and the import end up here.
                logger.Error("--download book--", ex);
                MessageBox.Show("下载教学资源出错，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.lbl_info = new Label();
            this.btn_down = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.lbl_info.Location = new Point(20, 16);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new Size(360, 120);
            this.btn_down.Location = new Point(190, 146);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new Size(85, 30);
            this.btn_down.Text = "下载";
            this.btn_down.Click += new EventHandler(this.btn_down_Click);
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(290, 146);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(85, 30);
            this.btn_cancel.Text = "取消";
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(400, 190);
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.btn_down);
            this.Controls.Add(this.btn_cancel);
            this.Name = "DownloadBookFrm";
            this.Text = "下载教学资源";
            this.ResumeLayout(false);
        }
    }
}
