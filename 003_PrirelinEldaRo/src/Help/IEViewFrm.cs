/*
 * Separate window that shows a file in a PageBrowser. The constructor only records the path and
 * extension and sets the title; nothing is loaded until OpenFile is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Prirelin.EldaRo.Download;

namespace Prirelin.EldaRo.Help
{
    /// <summary>
    /// 在单独的窗口中查看动画等课件
    /// </summary>
    public class IEViewFrm : Form
    {
        private PageBrowser webBrowser1;
        private string _FilePath;
        private string _FileExt;

        public IEViewFrm(string path, string ext, string name)
        {
            _FilePath = path;
            _FileExt = ext;
            this.webBrowser1 = new PageBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // Suppressing script errors stops page script errors from raising dialogs in this
            // window.
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.Controls.Add(this.webBrowser1);
            this.ClientSize = new Size(800, 600);
            this.Icon = Properties.Resources.file;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = name;
        }

        public string FilePath
        {
            get { return _FilePath; }
        }

        public void OpenFile(string path, string name)
        {
            _FilePath = path;
            this.Text = name;
            // new Uri accepts an absolute local path such as C:\x\a.swf as a file URI and throws
            // UriFormatException for a relative one; _FileExt keeps its constructor value.
            this.webBrowser1.Url = new Uri(path);
        }
    }
}
