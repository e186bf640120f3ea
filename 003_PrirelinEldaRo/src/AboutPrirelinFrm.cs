/*
 * Builds a small about dialog in code: a label with the application caption and the assembly's
 * four-part version, and an OK button.
 */
using System.Drawing;
using System.Windows.Forms;
using Prirelin.EldaRo.Help;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 关于
    /// </summary>
    public class AboutPrirelinFrm : BaseDialogForm
    {
        public AboutPrirelinFrm()
        {
            Label lbl_info = new Label();
            lbl_info.Location = new Point(20, 20);
            lbl_info.Name = "lbl_info";
            lbl_info.Size = new Size(300, 50);
            lbl_info.Text = GlobalConfig.APP_CAPTION() + "\r\n版本 " + typeof(AboutPrirelinFrm).Assembly.GetName().Version;
            Button btn_ok = new Button();
            // With DialogResult.OK the button closes a dialog shown by ShowDialog, and
            // AcceptButton makes Enter press the same button.
            btn_ok.DialogResult = DialogResult.OK;
            btn_ok.Location = new Point(235, 80);
            btn_ok.Name = "btn_ok";
            btn_ok.Text = "确定";
            this.AcceptButton = btn_ok;
            this.ClientSize = new Size(330, 120);
            this.Controls.Add(lbl_info);
            this.Controls.Add(btn_ok);
            this.Icon = Properties.Resources.app;
            this.Name = "AboutPrirelinFrm";
            this.Text = "关于";
        }
    }
}
