using System;
using System.Windows.Forms;
using Prirelin.EldaRo.Download;

namespace Prirelin.EldaRo
{
    partial class IEDock
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);

            this.webBrowser1 = new PageBrowser();

            this.pnl_ie = new System.Windows.Forms.Panel();
            this.internetConnection1 = new Prirelin.EldaRo.Util.InternetConnection(this.components);
            this.pnl_ie.SuspendLayout();
            this.SuspendLayout();

            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.PageUrl = null;
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(774, 421);
            this.webBrowser1.TabIndex = 3;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.BrowserPageEvent += new Prirelin.EldaRo.Download.PageBrowser.PageEvent(this.webBrowser1_BrowserPageEvent);
            // 
            // pnl_ie
            // 
            this.pnl_ie.Controls.Add(this.webBrowser1);
            this.pnl_ie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ie.Location = new System.Drawing.Point(0, 4);
            this.pnl_ie.Name = "pnl_ie";
            this.pnl_ie.Size = new System.Drawing.Size(774, 421);
            this.pnl_ie.TabIndex = 7;
            // 
            // internetConnection1
            // 
            this.internetConnection1.ReliableURL = null;
            this.internetConnection1.TimeOut = 10000;
            this.internetConnection1.ConnectFailure += new System.EventHandler(this.internetConnection1_ConnectFailure);
            this.internetConnection1.Connected += new System.EventHandler(this.internetConnection1_Connected);
            // 
            // IEDock
            // 
            this.AllowEndUserDocking = false;
            this.ClientSize = new System.Drawing.Size(774, 425);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.pnl_ie);
            this.DockAreas = Prirelin.EldaRo.Controls.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = global::Prirelin.EldaRo.Properties.Resources.file;
            this.Name = "IEDock";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.pnl_ie.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
