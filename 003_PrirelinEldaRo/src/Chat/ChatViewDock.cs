/*
 * A docked panel that opens the school website's chat page as the current user. Loading the panel
 * calls Login, which starts the web access with the credentials in the URL and shows a local
 * waiting page. A failed connection replaces that page with the login error page.
 */
using System;
using System.Web;
using Prirelin.EldaRo.Controls.Docking;

namespace Prirelin.EldaRo.Chat
{
    /// <summary>
    /// 校园交流：以用户身份登录学校网站的交流页面
    /// </summary>
    public class ChatViewDock : IEDock
    {
        public ChatViewDock()
        {
            this.Text = "校园交流";
            this.TabText = "校园交流";
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockBottom;
            this.ShowHint = DockState.DockRight;
        }

        protected override void LoadFile()
        {
            base.LoadFile();
            Login();
        }

        /// <summary>
        /// 显示等待页并登录；失败时显示 login_error
        /// </summary>
        public void Login()
        {
            // un and lc are URL-encoded as UTF-8; up is the stored password hash, inserted
            // unencoded, and d carries the timestamp from TeachManageDock.
            string url = string.Format(GlobalConfig.WEBSITE_PRIRELIN() + "/schoolhome/myindex.aspx?un={0}&up={1}&lc={2}&Ation=chat&d=" + TeachManageDock.GetTimeStamp(),
                HttpUtility.UrlEncode(Program.CurUser.UserName, System.Text.Encoding.UTF8), Program.CurUser.UserPwd, HttpUtility.UrlEncode(Program.LocalCode, System.Text.Encoding.UTF8));
            AccessWeb(url, GlobalConfig.WEBSITE_PRIRELIN());
            // The waiting page is set after AccessWeb is called and stays until the web page or
            // the error page replaces it.
            SetLocalURL(Program.GetLoginWaitingHTML());
        }

        protected override void internetConnection1_ConnectFailure(object sender, EventArgs e)
        {
            // This replaces whatever is shown, including the waiting page, with the login error
            // page.
            SetLocalURL(Program.GetLoginErrorHTML());
        }
    }
}
