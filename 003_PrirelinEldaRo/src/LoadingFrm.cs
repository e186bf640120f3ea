/*
 * Borderless, topmost startup window with a wait message; its own ShowDialog runs a separate
 * message loop on the calling thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 启动时的等待窗口
    /// </summary>
    public class LoadingFrm : Form
    {
        public LoadingFrm()
        {
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Text = "正在加载，请稍候……";
            this.Controls.Add(lbl);
            this.ClientSize = new Size(300, 90);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = GlobalConfig.APP_CAPTION();
        }

        /// <summary>
        /// 在所在线程上显示，直到该线程结束（MainFrm 启动完成后中止该线程），结束时关闭窗口。
        /// 只运行本线程的消息循环，不禁用其他窗口
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                // Application.Run blocks until the form closes or its thread ends; exceptions
                // raised from the loop are caught here.
                Application.Run(this);
            }
            catch (Exception)
            {
                // 等待窗口出错不影响程序启动
            }
            finally
            {
                // Disposed in finally, so the window is released however the loop ends.
                this.Dispose();
            }
            // Nothing in this class sets DialogResult, so the caller gets whatever the form holds
            // at that point.
            return this.DialogResult;
        }
    }
}
