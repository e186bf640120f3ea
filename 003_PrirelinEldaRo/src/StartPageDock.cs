/*
 * Dock pane in the document area that shows the HTML from Program.GetStartHTML. It loads the page
 * when the pane loads, and ShowStartPage reloads it only while _ResetView is false.
 */
using Prirelin.EldaRo.Controls.Docking;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 起始页
    /// </summary>
    public class StartPageDock : IEDock
    {
        public StartPageDock()
        {
            this.Text = "起始页";
            this.TabText = "起始页";
            this.ShowHint = DockState.Document;
        }

        protected override void LoadFile()
        {
            base.LoadFile();
            SetLocalURL(Program.GetStartHTML());
        }

        public void ShowStartPage()
        {
            Activate();
            if (!_ResetView) SetLocalURL(Program.GetStartHTML());
        }
    }
}
