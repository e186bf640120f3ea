/*
 * Shows the signed-in user's account details and lets them change their password through the
 * remote user-info service. The constructor fills the info label from Program.CurUser once
 * InitializeComponent has created the controls. The change button checks the three boxes, passes
 * the old and new passwords through LoginFrm.EncryptPwd and calls UInfoService.ChangeUserCode. On
 * a "1" reply it hands the new encrypted password to Program.ChangePwd and closes with OK. The
 * close button is also the CancelButton, so Esc closes the dialog as Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo._61._183._11._239;
using Prirelin.EldaRo.DBService;
using Prirelin.EldaRo.Help;
using Prirelin.EldaRo.Util;

namespace Prirelin.EldaRo.Msg
{
    /// <summary>
    /// 用户中心：用户信息与修改密码
    /// </summary>
    public class SysConfFrm : BaseDialogForm
    {
        private ILog logger = LogManager.GetLogger("SysConfFrm");
        private Label lbl_info;
        private Label lbl_old;
        private Label lbl_new;
        private Label lbl_new2;
        private TextBox txt_oldpwd;
        private TextBox txt_newpwd;
        private TextBox txt_newpwd2;
        private Button btn_change;
        private Button btn_close;

        public SysConfFrm()
        {
            // Must run first: lbl_info is null until InitializeComponent creates it.
            InitializeComponent();
            ClientUser u = Program.CurUser;
            // Only UserStatus.Trial shows as a trial user; any other status value is shown as a
            // full user.
            lbl_info.Text = "用户名：" + u.UserName + "\r\n学  校：" + u.SchoolName + "\r\n序列号：" + u.SN
                + "\r\n状  态：" + (u.Status == ClientUser.UserStatus.Trial ? "试用用户" : "正式用户");
        }

        private void btn_change_Click(object sender, EventArgs e)
        {
            // Only the first two boxes are checked for emptiness; an empty confirmation box with a
            // filled new-password box is caught by the mismatch check below.
            if (txt_oldpwd.Text == "" || txt_newpwd.Text == "")
            {
                MessageBox.Show("请输入原密码和新密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txt_newpwd.Text != txt_newpwd2.Text)
            {
                MessageBox.Show("两次输入的新密码不一致", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The new password is encrypted once, so the string sent to the server is the same one
            // stored locally after success.
            string newpwd = LoginFrm.EncryptPwd(txt_newpwd.Text);
            try
            {
                // The username goes through NetworkUtil.EncryptDES and both passwords through
                // LoginFrm.EncryptPwd; the reply is {code, message}, and any exception from the
                // call is handled by the catch below.
                string[] r = new UInfoService().ChangeUserCode(NetworkUtil.EncryptDES(Program.CurUser.UserName, "CHANGEME"), LoginFrm.EncryptPwd(txt_oldpwd.Text), newpwd);
                // Success needs a non-null reply whose first element is "1"; an empty array throws
                // here and goes to the catch.
                if (r != null && r[0] == "1")
                {
                    Program.ChangePwd(newpwd);
                    MessageBox.Show("密码修改成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Setting DialogResult closes a form shown with ShowDialog and hands OK to the
                    // caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Shows the server's message from the second element when there is one,
                    // otherwise a generic failure text; the dialog stays open for another try.
                    MessageBox.Show(r != null && r.Length > 1 ? r[1] : "密码修改失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and shown as a network error, and the dialog stays
                // open.
                logger.Error("--change pwd--", ex);
                MessageBox.Show("网络错误，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.lbl_info = new Label();
            this.lbl_old = new Label();
            this.lbl_new = new Label();
            this.lbl_new2 = new Label();
            this.txt_oldpwd = new TextBox();
            this.txt_newpwd = new TextBox();
            this.txt_newpwd2 = new TextBox();
            this.btn_change = new Button();
            this.btn_close = new Button();
            this.SuspendLayout();
            this.lbl_info.Location = new Point(20, 16);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new Size(320, 70);
            this.lbl_old.AutoSize = true;
            this.lbl_old.Location = new Point(20, 100);
            this.lbl_old.Text = "原密码：";
            this.lbl_new.AutoSize = true;
            this.lbl_new.Location = new Point(20, 132);
            this.lbl_new.Text = "新密码：";
            this.lbl_new2.AutoSize = true;
            this.lbl_new2.Location = new Point(20, 164);
            this.lbl_new2.Text = "确认新密码：";
            this.txt_oldpwd.Location = new Point(110, 96);
            this.txt_oldpwd.Name = "txt_oldpwd";
            this.txt_oldpwd.PasswordChar = '*';
            this.txt_oldpwd.Size = new Size(200, 21);
            this.txt_newpwd.Location = new Point(110, 128);
            this.txt_newpwd.Name = "txt_newpwd";
            this.txt_newpwd.PasswordChar = '*';
            this.txt_newpwd.Size = new Size(200, 21);
            this.txt_newpwd2.Location = new Point(110, 160);
            this.txt_newpwd2.Name = "txt_newpwd2";
            this.txt_newpwd2.PasswordChar = '*';
            this.txt_newpwd2.Size = new Size(200, 21);
            this.btn_change.Location = new Point(130, 200);
            this.btn_change.Name = "btn_change";
            this.btn_change.Size = new Size(85, 28);
            this.btn_change.Text = "修改密码";
            this.btn_change.Click += new EventHandler(this.btn_change_Click);
            this.btn_close.DialogResult = DialogResult.Cancel;
            this.btn_close.Location = new Point(225, 200);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new Size(85, 28);
            this.btn_close.Text = "关闭";
            this.CancelButton = this.btn_close;
            this.ClientSize = new Size(350, 245);
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.lbl_old);
            this.Controls.Add(this.lbl_new);
            this.Controls.Add(this.lbl_new2);
            this.Controls.Add(this.txt_oldpwd);
            this.Controls.Add(this.txt_newpwd);
            this.Controls.Add(this.txt_newpwd2);
            this.Controls.Add(this.btn_change);
            this.Controls.Add(this.btn_close);
            this.Name = "SysConfFrm";
            this.Text = "用户中心";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
