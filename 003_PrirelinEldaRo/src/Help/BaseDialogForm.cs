/*
 * Base for fixed-size dialogs: no resizing border and no minimize or maximize box, hidden from the
 * taskbar, and centred on the parent form.
 */
using System.Windows.Forms;

namespace Prirelin.EldaRo.Help
{
    /// <summary>
    /// 固定大小的对话框
    /// </summary>
    public class BaseDialogForm : Form
    {
        public BaseDialogForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
