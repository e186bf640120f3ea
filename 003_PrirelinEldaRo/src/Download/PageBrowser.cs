/*
 * Browser control whose pages call into the program through a PageScripting object set as
 * ObjectForScripting. Both script calls are turned into one BrowserPageEvent that carries an
 * ActionType and a key. The control also keeps its own copies of the address and the zoom level,
 * so both can be read back even when nothing has loaded or the engine throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Prirelin.EldaRo.Download
{
    /// <summary>
    /// 页面浏览器：页面通过 window.external 调用程序（CallOutAction）或请求重新访问网络（AccessWeb）
    /// </summary>
    public class PageBrowser : WebBrowser
    {
        /// <summary>
        /// Handler signature for BrowserPageEvent; the sender is the PageBrowser.
        /// </summary>
        public delegate void PageEvent(object sender, PageActionArgs e);

        /// <summary>
        /// TYPE_CALL_WIN arrives with the key the page passed; TYPE_ACCESS_WEB always arrives with
        /// a null key.
        /// </summary>
        public enum ActionType
        {
            TYPE_ACCESS_WEB,
            TYPE_CALL_WIN
        }

        /// <summary>
        /// Immutable payload; both values are fixed at construction.
        /// </summary>
        public class PageActionArgs : EventArgs
        {
            private ActionType _CurActionType;
            private string _ActionKey;

            public PageActionArgs(ActionType t, string key)
            {
                _CurActionType = t;
                _ActionKey = key;
            }

            public ActionType CurActionType
            {
                get { return _CurActionType; }
            }

            public string ActionKey
            {
                get { return _ActionKey; }
            }
        }

        /// <summary>
        /// 页面脚本可调用的对象
        /// </summary>
        [ComVisible(true)]
        public class PageScripting
        {
            /// <summary>
            /// ComVisible on this class is needed for the browser to accept it as
            /// ObjectForScripting; each public method is then callable from page script as
            /// window.external.Name.
            /// </summary>
            private PageBrowser _Browser;

            public PageScripting(PageBrowser browser)
            {
                _Browser = browser;
            }

            public void CallOutAction(string key)
            {
                _Browser.RaisePageEvent(ActionType.TYPE_CALL_WIN, key);
            }

            public void AccessWeb()
            {
                _Browser.RaisePageEvent(ActionType.TYPE_ACCESS_WEB, null);
            }
        }

        /// <summary>
        /// Only stored and returned here; nothing in this class navigates to it.
        /// </summary>
        private string _PageUrl;
        /// <summary>
        /// Backing value for the hiding Url property, kept separate from the engine's own location.
        /// </summary>
        private Uri _Url;
        /// <summary>
        /// Reports 100 until Zoom is first called.
        /// </summary>
        private int _ZoomPercent = 100;

        public event PageEvent BrowserPageEvent;

        public PageBrowser()
        {
            try
            {
                // If this assignment throws, the browser still works but page calls to
                // window.external fail.
                this.ObjectForScripting = new PageScripting(this);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 网络检查成功后要访问的地址
        /// </summary>
        public string PageUrl
        {
            get { return _PageUrl; }
            set { _PageUrl = value; }
        }

        /// <summary>
        /// 当前页面地址：保存设置的地址，不依赖浏览器引擎是否已打开该页面
        /// </summary>
        public new Uri Url
        {
            // Returns the last value set through this property, not the engine's current location,
            // so navigation by clicking links is not reflected here.
            get { return _Url; }
            set
            {
                _Url = value;
                try
                {
                    // If the engine rejects the address, _Url still keeps the new value.
                    base.Url = value;
                }
                catch (Exception)
                {
                }
            }
        }

        public int ZoomPercent
        {
            get { return _ZoomPercent; }
        }

        /// <summary>
        /// 按百分比缩放页面
        /// </summary>
        public void Zoom(int percent)
        {
            // Stored before it is applied, so ZoomPercent reports the requested level even when no
            // document is loaded; nothing in this class applies it again to a later page.
            _ZoomPercent = percent;
            try
            {
                if (this.Document != null && this.Document.Body != null)
                {
                    // Replaces the whole inline body style; for example 150 becomes "zoom:150%",
                    // and any inline body style the page had is dropped.
                    this.Document.Body.Style = "zoom:" + percent + "%";
                }
            }
            catch (Exception)
            {
            }
        }

        public void RaisePageEvent(ActionType t, string key)
        {
            // With no subscribers, the call does nothing.
            if (BrowserPageEvent != null) BrowserPageEvent(this, new PageActionArgs(t, key));
        }
    }
}
