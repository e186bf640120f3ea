/*
 * Login dialog. It requires both fields, hashes the password, and sends the DES-encrypted user
 * name, the hash and Program.LocalCode to UInfoService.GetUInfos. A reply of at least five entries
 * starting with "1" becomes a ClientUser that is registered through Program.LoginUser, and the
 * dialog then closes with OK. Any other reply shows the server's message at index 1 when there is
 * one; of the exceptions, only WebException is caught.
 */
using System;
using System.Drawing;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo._61._183._11._239;
using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Util;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public class LoginFrm : Form
    {
        private ILog logger = LogManager.GetLogger("LoginFrm");
        private Label lbl_uname;
        private Label lbl_pwd;
        private TextBox txt_uname;
        private TextBox txt_pwd;
        private Button btn_login;
        private Button btn_cancel;

        public LoginFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 密码的 MD5，32 位大写十六进制
        /// </summary>
        public static string EncryptPwd(string pwd)
        {
            // Hashes the UTF-8 bytes of pwd into 16 bytes, and each byte becomes two uppercase hex
            // digits (0x0a gives "0A"), so the result is always 32 characters.
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(pwd));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            // The user name is trimmed but the password is not, so spaces in a password count.
            string uname = txt_uname.Text.Trim();
            if (uname == "" || txt_pwd.Text == "")
            {
                MessageBox.Show("请输入用户名和密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string upwd = EncryptPwd(txt_pwd.Text);
            try
            {
                // The user name goes out encrypted with NetworkUtil.EncryptDES and the password
                // goes out as its hash.
                string[] r = new UInfoService().GetUInfos(NetworkUtil.EncryptDES(uname, "CHANGEME"), upwd, Program.LocalCode);
                // Reply layout as used here: [0] is "1" on success, [1] is a message, [2] is the
                // school name, [3] is SN and [4] is a numeric status.
                if (r == null || r.Length < 5 || r[0] != "1")
                {
                    MessageBox.Show(r != null && r.Length > 1 ? r[1] : "登录失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ClientUser u = new ClientUser();
                u.UserName = uname;
                u.UserPwd = upwd;
                u.SchoolName = r[2];
                u.SN = r[3];
                u.Status = (ClientUser.UserStatus)Convert.ToInt32(r[4]);
                // The user is registered before DialogResult is set, so it is already in place
                // when the caller sees OK.
                Program.LoginUser(u);
                this.DialogResult = DialogResult.OK;
            }
            catch (WebException ex)
            {
                logger.Error("--login--", ex);
                MessageBox.Show("网络连接错误，请检查网络后重试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lbl_uname = new Label();
            this.lbl_pwd = new Label();
            this.txt_uname = new TextBox();
            this.txt_pwd = new TextBox();
            this.btn_login = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.lbl_uname.AutoSize = true;
            this.lbl_uname.Location = new Point(40, 34);
            this.lbl_uname.Name = "lbl_uname";
            this.lbl_uname.Text = "用户名：";
            this.lbl_pwd.AutoSize = true;
            this.lbl_pwd.Location = new Point(40, 74);
            this.lbl_pwd.Name = "lbl_pwd";
            this.lbl_pwd.Text = "密  码：";
            this.txt_uname.Location = new Point(110, 30);
            this.txt_uname.Name = "txt_uname";
            this.txt_uname.Size = new Size(180, 21);
            this.txt_uname.TabIndex = 0;
            this.txt_pwd.Location = new Point(110, 70);
            this.txt_pwd.Name = "txt_pwd";
            this.txt_pwd.PasswordChar = '*';
            this.txt_pwd.Size = new Size(180, 21);
            this.txt_pwd.TabIndex = 1;
            this.btn_login.Location = new Point(110, 112);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new Size(75, 28);
            this.btn_login.TabIndex = 2;
            this.btn_login.Text = "登录";
            this.btn_login.Click += new EventHandler(this.btn_login_Click);
            this.btn_cancel.Location = new Point(215, 112);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 28);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.AcceptButton = this.btn_login;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(340, 170);
            this.Controls.Add(this.lbl_uname);
            this.Controls.Add(this.lbl_pwd);
            this.Controls.Add(this.txt_uname);
            this.Controls.Add(this.txt_pwd);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
