/*
 * Shows a borderless navigation form whose heading is the current user's school name, with
 * picture-box tiles as the only controls. The synchronous tile opens MainFrm, gives it a reference
 * to this form and hides this one. The homework, school and teaching-plan tiles build a query
 * string with Util, find the executable registered for http URLs and start it on a login page with
 * that query. The exit tile closes the form, the minimize tile minimizes it, and hovering a tile
 * shows a hand cursor that leaving restores.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using log4net;
using System.Xml.Serialization;
using Prirelin.EldaRo.Util;
using Microsoft.Win32;
using Prirelin.EldaRo.Chat;

namespace Prirelin.EldaRo
{
    /// <summary>
    /// 主导航界面
    /// </summary>
    public class FrmLoginIndex : BaseFrom
    {
         
        private Label SchoolText;
        private PictureBox pbSynchronous;
        /// <summary>
        /// Holds the query string built by the latest web-tile click; each such click overwrites
        /// it.
        /// </summary>
        public  string ULR;
        private PictureBox pbTeachingPlan;
        private PictureBox pbVideo;
        private PictureBox pbTeacher;
        private PictureBox pbSchool;
        private PictureBox pbHomework;
        private PictureBox pbNarrow;
        private PictureBox pbExit;

        private ILog logger = LogManager.GetLogger("FrmLoginIndex");

        private System.ComponentModel.IContainer components = null;

        public FrmLoginIndex()
        {
            InitializeComponent();
        }

        private void FrmLoginIndex_Load(object sender, EventArgs e)
        {
            SchoolText.Text = Program.CurUser.SchoolName.Trim() + "助教通平台";
            // Centers the label horizontally and sets its top offset to its own height. With the
            // form 608 wide and the label 302 wide, x is (608 - 302) / 2 = 153.
            SchoolText.Location = new Point((this.Width - SchoolText.Width) / 2, SchoolText.Height);
        }
        private void pbExit_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        
        private void pbNarrow_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
                        
        }

        private void pbSynchronous_Click(object sender, EventArgs e)
        {
            try
            {
                // MainFrm gets this form through frmlogin, and the form is only hidden, not
                // closed, so it stays alive for MainFrm.
                MainFrm main = new MainFrm();
                main.frmlogin = this;
                main.Show();
                // Hiding comes after Show, so if MainFrm fails to build or show, this form stays
                // visible while the error is logged and displayed.
                this.Visible = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public string Util()
        {
            // The user name and a fixed where value are DES-encrypted, while the password goes in
            // as stored.
            string username = NetworkUtil.EncryptDES(Program.CurUser.UserName, "CHANGEME");
            string password = Program.CurUser.UserPwd;

            string where = NetworkUtil.EncryptDES("zjt", "CHANGEME");
            // Each value is URL-encoded before joining. The result starts with '?' so callers
            // append it directly to a page path, and extra parameters follow with '&'.
            string strurl = "?UserName=" + HttpUtility.UrlEncode(username) + "&Password=" + HttpUtility.UrlEncode(password) + "&where=" + HttpUtility.UrlEncode(where);
            return strurl;
        }

        private void pbHomework_Click(object sender, EventArgs e)
            {
                ULR = Util();
                // Reads the default value of the command registered for opening http URLs. If the
                // key is absent, OpenSubKey returns null and the next line throws.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
                string str = key.GetValue("").ToString().Replace("\"", "");
                key.Close();
                // Quotes are removed and the text is cut just after the last ".exe", leaving only
                // the program path. For example, "C:\B\b.exe" -- "%1" becomes C:\B\b.exe. If
                // ".exe" is missing, the index is -1 and only the first three characters remain.
                System.Diagnostics.Process.Start(str.Substring(0, str.ToLower().LastIndexOf(".exe") + 4), "http://portal.example/ZJTLogin.aspx" + ULR);
            }

        private void pbSchool_Click(object sender, EventArgs e)
         {
           
             ULR = Util();
             // Adds an Ation parameter; otherwise this tile follows the same path as the homework
             // tile.
             ULR += "&Ation=jxhl";
             Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
             string str = key.GetValue("").ToString().Replace("\"", "");
             key.Close();
             System.Diagnostics.Process.Start(str.Substring(0, str.ToLower().LastIndexOf(".exe") + 4), "http://portal.example/ZJTLogin.aspx" + ULR);
         }

        private void pbTeachingPlan_Click(object sender, EventArgs e)
        {
            ULR = Util();
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
            string str = key.GetValue("").ToString().Replace("\"", "");
            key.Close();
            // Takes the server from the AppServer application setting instead of a fixed host.
            System.Diagnostics.Process.Start(str.Substring(0, str.ToLower().LastIndexOf(".exe") + 4), Properties.Settings.Default.AppServer + "/ZJTLogin.aspx" + ULR);
        }

        /// <summary>
        /// The designer already gives each tile a hand cursor; these handlers set the cursor on the
        /// whole form as well.
        /// </summary>
        private void pbSynchronous_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbHomework_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbSchool_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbTeachingPlan_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        private void pbVideo_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbTeacher_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbResults_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbQuality_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void pbClass_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
        
        /// <summary>
        /// Restores the form's default cursor once the pointer leaves a tile.
        /// </summary>
        private void pbSynchronous_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbHomework_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbSchool_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbTeachingPlan_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        private void pbVideo_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbTeacher_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbResults_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbQuality_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbClass_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoginIndex));
            this.pbExit = new System.Windows.Forms.PictureBox();
            this.pbNarrow = new System.Windows.Forms.PictureBox();
            this.pbHomework = new System.Windows.Forms.PictureBox();
            this.pbSchool = new System.Windows.Forms.PictureBox();
            this.pbTeacher = new System.Windows.Forms.PictureBox();
            this.pbVideo = new System.Windows.Forms.PictureBox();
            this.pbTeachingPlan = new System.Windows.Forms.PictureBox();
            this.pbSynchronous = new System.Windows.Forms.PictureBox();
            this.SchoolText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNarrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHomework)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSchool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeacher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeachingPlan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSynchronous)).BeginInit();
            this.SuspendLayout();
            // 
            // pbExit
            // 
            this.pbExit.BackColor = System.Drawing.Color.Transparent;
            this.pbExit.BackgroundImage = Properties.Resources.功能界面_054;
            this.pbExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbExit.Location = new System.Drawing.Point(588, 10);
            this.pbExit.Name = "pbExit";
            this.pbExit.Size = new System.Drawing.Size(10, 10);
            this.pbExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbExit.TabIndex = 4;
            this.pbExit.TabStop = false;
            this.pbExit.Click += new System.EventHandler(this.pbExit_Click);
            // 
            // pbNarrow
            // 
            this.pbNarrow.BackColor = System.Drawing.Color.Transparent;
            this.pbNarrow.BackgroundImage = Properties.Resources.功能界面_031;
            this.pbNarrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbNarrow.Location = new System.Drawing.Point(568, 11);
            this.pbNarrow.Name = "pbNarrow";
            this.pbNarrow.Size = new System.Drawing.Size(10, 10);
            this.pbNarrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbNarrow.TabIndex = 4;
            this.pbNarrow.TabStop = false;
            this.pbNarrow.Click += new System.EventHandler(this.pbNarrow_Click);
            // 
            // pbHomework
            // 
            this.pbHomework.BackColor = System.Drawing.Color.Transparent;
            this.pbHomework.BackgroundImage = Properties.Resources.功能界面_08;
            this.pbHomework.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbHomework.Location = new System.Drawing.Point(263, 124);
            this.pbHomework.Name = "pbHomework";
            this.pbHomework.Size = new System.Drawing.Size(88, 107);
            this.pbHomework.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbHomework.TabIndex = 3;
            this.pbHomework.TabStop = false;
            this.pbHomework.Click += new System.EventHandler(this.pbHomework_Click);
            this.pbHomework.MouseLeave += new System.EventHandler(this.pbHomework_MouseLeave);
            this.pbHomework.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbHomework_MouseMove);
            // 
            // pbSchool
            // 
            this.pbSchool.BackColor = System.Drawing.Color.Transparent;
            this.pbSchool.BackgroundImage = Properties.Resources.功能界面_07;
            this.pbSchool.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSchool.Location = new System.Drawing.Point(451, 124);
            this.pbSchool.Name = "pbSchool";
            this.pbSchool.Size = new System.Drawing.Size(88, 107);
            this.pbSchool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSchool.TabIndex = 3;
            this.pbSchool.TabStop = false;
            this.pbSchool.Click += new System.EventHandler(this.pbSchool_Click);
            this.pbSchool.MouseLeave += new System.EventHandler(this.pbSchool_MouseLeave);
            this.pbSchool.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSchool_MouseMove);
            // 
            // pbTeacher
            // 
            this.pbTeacher.BackColor = System.Drawing.Color.Transparent;
            this.pbTeacher.BackgroundImage = Properties.Resources.功能界面_16;
            this.pbTeacher.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbTeacher.Location = new System.Drawing.Point(451, 275);
            this.pbTeacher.Name = "pbTeacher";
            this.pbTeacher.Size = new System.Drawing.Size(88, 107);
            this.pbTeacher.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbTeacher.TabIndex = 3;
            this.pbTeacher.TabStop = false;
            this.pbTeacher.MouseLeave += new System.EventHandler(this.pbTeacher_MouseLeave);
            this.pbTeacher.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbTeacher_MouseMove);
            // 
            // pbVideo
            // 
            this.pbVideo.BackColor = System.Drawing.Color.Transparent;
            this.pbVideo.BackgroundImage = Properties.Resources.功能界面_14;
            this.pbVideo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbVideo.Location = new System.Drawing.Point(263, 275);
            this.pbVideo.Name = "pbVideo";
            this.pbVideo.Size = new System.Drawing.Size(88, 107);
            this.pbVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbVideo.TabIndex = 3;
            this.pbVideo.TabStop = false;
            this.pbVideo.MouseLeave += new System.EventHandler(this.pbVideo_MouseLeave);
            this.pbVideo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbVideo_MouseMove);
            // 
            // pbTeachingPlan
            // 
            this.pbTeachingPlan.BackColor = System.Drawing.Color.Transparent;
            this.pbTeachingPlan.BackgroundImage = Properties.Resources.功能界面_13;
            this.pbTeachingPlan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbTeachingPlan.Location = new System.Drawing.Point(72, 275);
            this.pbTeachingPlan.Name = "pbTeachingPlan";
            this.pbTeachingPlan.Size = new System.Drawing.Size(88, 107);
            this.pbTeachingPlan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbTeachingPlan.TabIndex = 3;
            this.pbTeachingPlan.TabStop = false;
            this.pbTeachingPlan.Click += new System.EventHandler(this.pbTeachingPlan_Click);
            this.pbTeachingPlan.MouseLeave += new System.EventHandler(this.pbTeachingPlan_MouseLeave);
            this.pbTeachingPlan.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbTeachingPlan_MouseMove);
            // 
            // pbSynchronous
            // 
            this.pbSynchronous.BackColor = System.Drawing.Color.Transparent;
            this.pbSynchronous.BackgroundImage = Properties.Resources.功能界面_03;
            this.pbSynchronous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSynchronous.Location = new System.Drawing.Point(59, 124);
            this.pbSynchronous.Name = "pbSynchronous";
            this.pbSynchronous.Size = new System.Drawing.Size(116, 107);
            this.pbSynchronous.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSynchronous.TabIndex = 3;
            this.pbSynchronous.TabStop = false;
            this.pbSynchronous.Click += new System.EventHandler(this.pbSynchronous_Click);
            this.pbSynchronous.MouseLeave += new System.EventHandler(this.pbSynchronous_MouseLeave);
            this.pbSynchronous.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSynchronous_MouseMove);
            // 
            // SchoolText
            // 
            this.SchoolText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SchoolText.AutoSize = true;
            this.SchoolText.BackColor = System.Drawing.Color.Transparent;
            this.SchoolText.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.SchoolText.ForeColor = System.Drawing.Color.White;
            this.SchoolText.Location = new System.Drawing.Point(85, 59);
            this.SchoolText.Name = "SchoolText";
            this.SchoolText.Size = new System.Drawing.Size(302, 31);
            this.SchoolText.TabIndex = 0;
            this.SchoolText.Text = "样本校园";
            this.SchoolText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmLoginIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Properties.Resources.function_bg;
            this.ClientSize = new System.Drawing.Size(608, 472);
            this.Controls.Add(this.pbExit);
            this.Controls.Add(this.pbNarrow);
            this.Controls.Add(this.pbHomework);
            this.Controls.Add(this.pbSchool);
            this.Controls.Add(this.pbTeacher);
            this.Controls.Add(this.pbVideo);
            this.Controls.Add(this.pbTeachingPlan);
            this.Controls.Add(this.pbSynchronous);
            this.Controls.Add(this.SchoolText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmLoginIndex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "备课教学管理平台";
            this.Load += new System.EventHandler(this.FrmLoginIndex_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbExit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNarrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHomework)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSchool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeacher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeachingPlan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSynchronous)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }


}
