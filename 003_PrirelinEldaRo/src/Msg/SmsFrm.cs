/*
 * Shows the school website's parent-SMS page in a dialog by pointing an embedded PageBrowser at a
 * URL built from the configured site address and the current user's account.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Prirelin.EldaRo.Download;
using Prirelin.EldaRo.Help;

namespace Prirelin.EldaRo.Msg
{
    /// <summary>
    /// 家长短信：学校网站的短信页面
    /// </summary>
    public class SmsFrm : BaseDialogForm
    {
        private PageBrowser webBrowser1;

        public SmsFrm()
        {
            this.webBrowser1 = new PageBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // Script errors on the page raise no error dialogs.
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.Controls.Add(this.webBrowser1);
            this.ClientSize = new Size(720, 520);
            this.Name = "SmsFrm";
            this.Text = "家长短信";
            // The user name and local code are URL-encoded as UTF-8 so special characters survive
            // in the query string.
            this.webBrowser1.Url = new Uri(string.Format(GlobalConfig.WEBSITE_PRIRELIN() + "/schoolhome/myindex.aspx?un={0}&up={1}&lc={2}&Ation=sms",
                HttpUtility.UrlEncode(Program.CurUser.UserName, System.Text.Encoding.UTF8), Program.CurUser.UserPwd, HttpUtility.UrlEncode(Program.LocalCode, System.Text.Encoding.UTF8)));
        }
    }
}
