/*
 * A modal dialog for choosing the folder where media files are saved. On load it shows the current
 * Program.MediaPath, and the folder button replaces it with a path picked from a folder browser.
 * Confirming checks that the path is non-empty after trimming and that the directory exists. It
 * then records the path as a MediaPath user habit, updates Program.MediaPath and returns OK.
 * Cancel closes the dialog without saving anything.
 */
namespace Prirelin.EldaRo.Help
{
    using Prirelin.EldaRo.DBService;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class DownloadFileFrm : Form
    {
        private Button btn_cancel;
        private Button btn_down;
        private Button btn_path;
        private IContainer components = null;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label label1;
        private Label label2;
        private TextBox txt_path;

        public DownloadFileFrm()
        {
            this.InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // On a modal form, Close leaves DialogResult as Cancel, so the caller can tell this
            // apart from a confirmed path.
            this.Close();
        }

        private void btn_down_Click(object sender, EventArgs e)
        {
            if (this.txt_path.Text.Trim() == "")
            {
                MessageBox.Show("请选择文件保存目录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (!Directory.Exists(this.txt_path.Text.Trim()))
            {
                MessageBox.Show("文件目录错误，请重新选择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Stored through SysService and copied into Program.MediaPath, so the new folder
                // takes effect immediately for the running program.
                UserHabit info = new UserHabit {
                    HType = UserHabit.HabitType.MediaPath,
                    HValue = this.txt_path.Text,
                    UserName = Program.CurUser.UserName
                };
                SysService.AddUserHabit(info);
                Program.MediaPath = info.HValue;
                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btn_path_Click(object sender, EventArgs e)
        {
            // The text box is read-only, so the folder browser is the only way to change the path.
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txt_path.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DownloadFileFrm_Load(object sender, EventArgs e)
        {
            this.txt_path.Text = Program.MediaPath;
        }

        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.btn_path = new Button();
            this.label1 = new Label();
            this.txt_path = new TextBox();
            this.label2 = new Label();
            this.btn_down = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            this.btn_path.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn_path.Location = new Point(30, 58);
            this.btn_path.Name = "btn_path";
            this.btn_path.Size = new Size(75, 23);
            this.btn_path.TabIndex = 0;
            this.btn_path.Text = "修改目录";
            this.btn_path.UseVisualStyleBackColor = true;
            this.btn_path.Click += new EventHandler(this.btn_path_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.Location = new Point(27, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(105, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "文件保存目录：";
            this.txt_path.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.txt_path.Location = new Point(30, 29);
            this.txt_path.Name = "txt_path";
            this.txt_path.ReadOnly = true;
            this.txt_path.Size = new Size(545, 23);
            this.txt_path.TabIndex = 2;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(125, 62);
            this.label2.Name = "label2";
            this.label2.Size = new Size(119, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "注：请慎重修改！";
            this.btn_down.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn_down.Location = new Point(130, 140);
            this.btn_down.Name = "btn_down";
            this.btn_down.Size = new Size(84, 45);
            this.btn_down.TabIndex = 0;
            this.btn_down.Text = "开始下载";
            this.btn_down.UseVisualStyleBackColor = true;
            this.btn_down.Click += new EventHandler(this.btn_down_Click);
            this.btn_cancel.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btn_cancel.Location = new Point(387, 140);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(84, 45);
            this.btn_cancel.TabIndex = 0;
            this.btn_cancel.Text = "取  消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(593, 214);
            this.Controls.Add(this.txt_path);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_down);
            this.Controls.Add(this.btn_path);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadFileFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "下载窗口";
            this.Load += new EventHandler(this.DownloadFileFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
