/*
 * A dockable document pane that hosts a PageBrowser and lets subclasses decide what it shows.
 * While _ResetView is set, the next paint clears it and calls LoadFile, which by default only
 * resets the zoom to 100 and blanks the browser. AccessWeb stores the target address in PageUrl,
 * shows a local loading page and activates the connection check. When that check raises Connected,
 * the browser navigates to the stored PageUrl. Browser page events either restart the check or
 * hand a key to CallOut.
 */
using System;
using System.Windows.Forms;
using Prirelin.EldaRo.Controls.Docking;
using Prirelin.EldaRo.Download;
using Prirelin.EldaRo.Util;

namespace Prirelin.EldaRo
{
    /// <summary>//资源库的docking类文件
    /// IEDock类使用IE浏览器，为整个系统提供浏览服务
    /// 该类重载了OnPaint事件处理
    /// </summary>
    public partial class IEDock : DockContent
    {
        private log4net.ILog logger = log4net.LogManager.GetLogger("IEDock");
        private ToolTip toolTip;
        protected PageBrowser webBrowser1;

        /// <summary>
        /// Starts true so that the first paint loads content; it is cleared before LoadFile runs so
        /// that repaints do not reload.
        /// </summary>
        protected bool _ResetView = true;

        protected Panel pnl_ie;
        private InternetConnection internetConnection1;
        /// <summary>
        /// Zoom percentage; ZoomView moves it in steps of 25 and keeps it within 25 to 400.
        /// </summary>
        private int _ZoomFactor = 100;//放缩比例

        public IEDock()
        {
            InitializeComponent();
        }

        //协助IE浏览器进行重绘
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_ResetView)
            {
                _ResetView = false;

                LoadFile();
            }
        }

        protected override string GetPersistString()
        {
            // Builds the type name, two commas, then the caption, for example
            // "Prirelin.EldaRo.IEDock,,Title".
            return this.GetType().ToString() + ",," + this.Text;
        }

        //针对IE进行页面地址请求，以得到文档内容。
        protected virtual void LoadFile()
        {
            InitDocument();
        }

        private void InitDocument()
        {
            try
            {
                _ZoomFactor = 100;
                // Zoom is applied only while a page is loaded, restoring 100% before Url is
                // cleared; any exception here is ignored.
                if (this.webBrowser1.Url != null)
                {
                    this.webBrowser1.Zoom(_ZoomFactor);
                }
                this.webBrowser1.Url = null;
            }
            catch (System.Exception)
            {
            }
        }

        protected void SetLocalURL(string url)
        {
            InitDocument();
            this.webBrowser1.Url = new System.Uri(url);
        }

        public void SearchFile()
        {
            if (!FocusDocument()) return;
            // Sends Ctrl+F to the focused browser to open its find dialog.
            SendKeys.Send("^f");
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        public void ClosePage()
        {
            try
            {
                InitDocument();
                this.Hide();
            }
            catch (System.Exception)
            {
            }
        }

        public bool FocusDocument()
        {
            try
            {
                // Document is null when no page is loaded; the resulting exception is only logged,
                // and the method still returns true.
                this.webBrowser1.Document.Focus();

            }
            catch (Exception exc)
            {
                logger.Debug("-focus ie-", exc);
            }
            return true;
        }

        /// <summary>
        /// 缩放ie浏览器当前视图
        /// </summary>
        /// <param name="iszoom_out"></param>
        public void ZoomView(bool iszoom_out)
        {
            if (this.webBrowser1.Url == null) return;
            if (iszoom_out)
            {
                // For example, 375 becomes 400, while 400 stays at 400.
                if (!(this._ZoomFactor + 25 > 400))
                {
                    this._ZoomFactor += 25;
                }
            }
            else
            {
                // For example, 50 becomes 25, while 25 stays at 25.
                if (!(this._ZoomFactor - 25 < 25))
                {
                    this._ZoomFactor -= 25;
                }
            }
            webBrowser1.Zoom(_ZoomFactor);
        }

        protected void AccessWeb(string url, string base_url)
        {
            webBrowser1.PageUrl = url;
            // The loading page is shown while the connection check runs; base_url becomes its
            // ReliableURL.
            SetLocalURL(Program.GetLoadingHTML());
            internetConnection1.ReliableURL = base_url;
            internetConnection1.Active = true;
        }

        private void webBrowser1_BrowserPageEvent(object sender, PageBrowser.PageActionArgs e)
        {
            if (e.CurActionType == PageBrowser.ActionType.TYPE_ACCESS_WEB)
            {
                // Restarting the check leads, on success, to internetConnection1_Connected
                // navigating to PageUrl again.
                internetConnection1.Active = true;
            }
            else if (e.CurActionType == PageBrowser.ActionType.TYPE_CALL_WIN)
            {
                CallOut(e.ActionKey);
            }
        }

        protected virtual void CallOut(string obj)
        {
        }

        protected virtual void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }


        private void internetConnection1_Connected(object sender, EventArgs e)
        {
            webBrowser1.Url = new System.Uri(webBrowser1.PageUrl);
        }

        protected virtual void internetConnection1_ConnectFailure(object sender,
            EventArgs e)
        {
        }
    }
}
