/*
 * Collects a user suggestion in a dialog prefilled with the title of the UserSuggest it was given.
 * On submit, the edited title and content are written back into that same object and sent through
 * a UInfoService call together with its RelCode. A successful send closes the dialog with OK;
 * empty content, a false result or an exception keeps it open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo._61._183._11._239;
using Prirelin.EldaRo.Help;
using Prirelin.EldaRo.Util;

namespace Prirelin.EldaRo.Msg
{
    /// <summary>
    /// 意见簿
    /// </summary>
    public class SugguestFrm : BaseDialogForm
    {
        private ILog logger = LogManager.GetLogger("SugguestFrm");
        private UserSuggest _Suggest;
        private Label lbl_title;
        private Label lbl_content;
        private TextBox txt_title;
        private TextBox txt_content;
        private Button btn_submit;
        private Button btn_cancel;

        public SugguestFrm(UserSuggest suggest)
        {
            // The caller's object is kept and edited in place, so any RelCode it carries reaches
            // the service unchanged.
            _Suggest = suggest;
            InitializeComponent();
            txt_title.Text = suggest.Title;
        }

        private void btn_submit_Click(object sender, EventArgs e)
        {
            // Content that is empty or only whitespace is rejected; the title may be empty.
            if (txt_content.Text.Trim() == "")
            {
                MessageBox.Show("请填写意见内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _Suggest.Title = txt_title.Text.Trim();
            _Suggest.Content = txt_content.Text.Trim();
            try
            {
                // The user name goes through NetworkUtil.EncryptDES before sending; setting
                // DialogResult on the modal form closes it.
                if (new UInfoService().SubmitSuggest(NetworkUtil.EncryptDES(Program.CurUser.UserName, "CHANGEME"), Program.CurUser.UserPwd, _Suggest.Title, _Suggest.RelCode, _Suggest.Content))
                {
                    MessageBox.Show("您的意见已提交，谢谢", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                MessageBox.Show("意见提交失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                logger.Error("--suggest--", ex);
                MessageBox.Show("网络错误，请稍后再试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The cancel button doubles as the form's CancelButton, so Esc closes the dialog with
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_title = new Label();
            this.lbl_content = new Label();
            this.txt_title = new TextBox();
            this.txt_content = new TextBox();
            this.btn_submit = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.lbl_title.AutoSize = true;
            this.lbl_title.Location = new Point(20, 20);
            this.lbl_title.Text = "标题：";
            this.txt_title.Location = new Point(70, 16);
            this.txt_title.Name = "txt_title";
            this.txt_title.Size = new Size(350, 21);
            this.lbl_content.AutoSize = true;
            this.lbl_content.Location = new Point(20, 52);
            this.lbl_content.Text = "内容：";
            this.txt_content.Location = new Point(70, 48);
            this.txt_content.Multiline = true;
            this.txt_content.Name = "txt_content";
            this.txt_content.ScrollBars = ScrollBars.Vertical;
            this.txt_content.Size = new Size(350, 160);
            this.btn_submit.Location = new Point(240, 220);
            this.btn_submit.Name = "btn_submit";
            this.btn_submit.Size = new Size(85, 28);
            this.btn_submit.Text = "提交";
            this.btn_submit.Click += new EventHandler(this.btn_submit_Click);
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(335, 220);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(85, 28);
            this.btn_cancel.Text = "取消";
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(445, 265);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.txt_title);
            this.Controls.Add(this.lbl_content);
            this.Controls.Add(this.txt_content);
            this.Controls.Add(this.btn_submit);
            this.Controls.Add(this.btn_cancel);
            this.Name = "SugguestFrm";
            this.Text = "意见簿";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
