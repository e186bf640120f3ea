/*
 * Shows a document on one of two surfaces: Office formats open in an AxFramerControl inside
 * pnl_office, and everything else opens in the web browser inherited from IEDock. The constructor
 * builds the hidden Office panel. It also hooks the browser's Navigating event, so a link to a
 * media extension is cancelled and its URL is passed to the overridable DownloadFile.
 * GetFileTypeByExt is the one extension table, and the Navigating check uses it. OpenOfficeDoc
 * swaps the visible panel and opens _FilePath, so _FilePath must be assigned first; the public
 * properties are read-only. PrintFile prints from whichever panel is showing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxOfficeCtrl;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 文档窗口：OFFICE 文档在 pnl_office 的 axFramerControl1 中打开，其余在页面中打开
    /// </summary>
    public class DocumentDock : IEDock
    {
        /// <summary>
        /// Categories returned by GetFileTypeByExt; OTHER is the fallback for an unknown, empty or
        /// null extension.
        /// </summary>
        public enum CourseFileType
        {
            WORD,
            POWERPOINT,
            EXCEL,
            FLASH,
            HTML,
            MEDIA,
            OTHER
        }

        /// <summary>
        /// Where content is shown; _CurOpenType starts as IE and nothing in this class changes it.
        /// </summary>
        public enum ContOpenType
        {
            OFFICE,
            IE,
            LOCAL
        }

        private log4net.ILog logger = log4net.LogManager.GetLogger("DocumentDock");
        protected Panel pnl_office;
        protected AxFramerControl axFramerControl1;

        /// <summary>
        /// These path fields start null and nothing in this class assigns them, so until they are
        /// set GetCCodeByFilePath returns null and OpenDocThread passes null to Open.
        /// </summary>
        protected string _FilePath = null;
        protected string _FileExt = null;
        protected string _FileName = null;
        protected CourseFileType _CurFileType = CourseFileType.OTHER;
        protected ContOpenType _CurOpenType = ContOpenType.IE;

        public DocumentDock()
        {
            this.pnl_office = new Panel();
            this.axFramerControl1 = new AxFramerControl();
            this.axFramerControl1.Dock = DockStyle.Fill;
            this.axFramerControl1.Name = "axFramerControl1";
            this.axFramerControl1.OnDocumentOpened += new _DFramerCtlEvents_OnDocumentOpenedEventHandler(this.axFramerControl1_OnDocumentOpened);
            this.pnl_office.Controls.Add(this.axFramerControl1);
            // Undocked and hidden, the Office panel takes no layout space until OpenOfficeDoc
            // switches it to Fill.
            this.pnl_office.Dock = DockStyle.None;
            this.pnl_office.Name = "pnl_office";
            this.pnl_office.Visible = false;
            this.Controls.Add(this.pnl_office);
            // Hooking Navigating here means every page the inherited browser loads is checked for
            // media links.
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
        }

        public string FilePath
        {
            get { return _FilePath; }
        }

        public string FileExt
        {
            get { return _FileExt; }
        }

        public string FileName
        {
            get { return _FileName; }
        }

        public CourseFileType CurFileType
        {
            get { return _CurFileType; }
        }

        public static CourseFileType GetFileTypeByExt(string ext)
        {
            // A null extension becomes "" and falls to OTHER instead of throwing, and ToLower
            // makes case irrelevant; for example ".MP4" becomes ".mp4", which maps to MEDIA.
            switch ((ext ?? "").ToLower())
            {
                case ".doc":
                case ".docx":
                case ".rtf":
                    return CourseFileType.WORD;
                case ".ppt":
                case ".pptx":
                case ".pps":
                    return CourseFileType.POWERPOINT;
                case ".xls":
                case ".xlsx":
                    return CourseFileType.EXCEL;
                case ".swf":
                    return CourseFileType.FLASH;
                case ".htm":
                case ".html":
                case ".mht":
                    return CourseFileType.HTML;
                case ".flv":
                case ".mp4":
                case ".avi":
                case ".wmv":
                case ".mpg":
                case ".rm":
                case ".rmvb":
                case ".mp3":
                case ".wma":
                case ".wav":
                    return CourseFileType.MEDIA;
                default:
                    return CourseFileType.OTHER;
            }
        }

        /// <summary>
        /// 显示 OFFICE 面板并打开文档
        /// </summary>
        public void OpenOfficeDoc()
        {
            // The IE panel is hidden and undocked before the Office panel is docked to Fill, so
            // the two panels never share the client area.
            pnl_ie.Visible = false;
            pnl_ie.Dock = DockStyle.None;
            pnl_office.Visible = true;
            pnl_office.Dock = DockStyle.Fill;
            // Despite the callback-style signature, the open runs synchronously here on the
            // calling thread, with a null state.
            OpenDocThread(null);
        }

        /// <summary>
        /// Virtual so a subclass can change how the document opens; any exception from Open, such
        /// as a null or missing path, is logged and swallowed, which leaves the framer empty.
        /// </summary>
        protected virtual void OpenDocThread(object state)
        {
            try
            {
                axFramerControl1.Open(_FilePath);
            }
            catch (Exception ex)
            {
                logger.Error("--open doc--", ex);
            }
        }

        /// <summary>
        /// Empty hook that subclasses can override to react once the framer has loaded a document.
        /// </summary>
        protected virtual void axFramerControl1_OnDocumentOpened(object sender, _DFramerCtlEvents_OnDocumentOpenedEvent e)
        {
        }

        /// <summary>
        /// 页面访问媒体文件时调用
        /// </summary>
        protected virtual void DownloadFile(string url)
        {
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url != null && GetFileTypeByExt(Path.GetExtension(e.Url.AbsolutePath)) == CourseFileType.MEDIA)
            {
                e.Cancel = true;
                DownloadFile(e.Url.ToString());
            }
        }

        /// <summary>
        /// 访问网页，以该地址本身检查网络
        /// </summary>
        public void AccessWeb(string url)
        {
            // Uses the same address for both arguments of the two-argument IEDock overload.
            AccessWeb(url, url);
        }

        public void PrintFile()
        {
            try
            {
                // Office printing is used only when the Office panel is showing and a document
                // actually loaded; if opening failed, the browser prints instead.
                if (pnl_office.Visible && axFramerControl1.ActiveDocument != null)
                {
                    axFramerControl1.PrintOut();
                }
                else
                {
                    webBrowser1.Print();
                }
            }
            catch (Exception ex)
            {
                // Print failures are only logged; the user sees no message.
                logger.Error("--print--", ex);
            }
        }

        /// <summary>
        /// 文件名（不含扩展名）即备课编码
        /// </summary>
        public string GetCCodeByFilePath()
        {
            // Example: "C:\res\A01.doc" gives "A01.doc" and then "A01", and "a.b.doc" gives "a.b".
            // With no separator, LastIndexOfAny returns -1, so the whole string is kept. Requiring
            // dot > 0 keeps a name like ".cfg" whole, and a name with no dot is returned
            // unchanged.
            if (_FilePath == null) return null;
            string name = _FilePath.Substring(_FilePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            int dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }
    }
}
