/*
 * Builds a query URL from the current user's URL-encoded name, the stored password, the
 * URL-encoded local code and a Unix-seconds timestamp, then passes it with the site root to the
 * base class's AccessWeb. LoadPage runs after the base class's own LoadFile and again on every
 * ShowPage call, so each call navigates the dock anew.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Web;

namespace Prirelin.EldaRo.Chat
{
	/// <summary>
	/// 学校官方网站.
	/// </summary>
	public class TeachManageDock:IEDock
	{
		private System.ComponentModel.IContainer components = null;	    
		public TeachManageDock()
		{
			InitializeComponent();
		}

		protected override void  LoadFile()
		{
		    base.LoadFile();
            LoadPage();
		}
        public void ShowPage()
        {
            LoadPage();

        }
        private void LoadPage()
        {
            string username = HttpUtility.UrlEncode(Program.CurUser.UserName,System.Text.Encoding.UTF8);
            string localCode = HttpUtility.UrlEncode(Program.LocalCode, System.Text.Encoding.UTF8);
            // Because the d parameter carries the current second, two loads in different seconds
            // produce different URLs.
            string url = string.Format(
                GlobalConfig.WEBSITE_PRIRELIN() + "/schoolhome/myindex.aspx?un={0}&up={1}&lc={2}&d=" + GetTimeStamp(), username, Program.CurUser.UserPwd,  localCode);
            AccessWeb(url, GlobalConfig.WEBSITE_PRIRELIN());
        }

        /// <summary>
        /// 获得时间戳
        /// </summary>
        public static string GetTimeStamp()
        {
            // Counts seconds since 1970-01-01 UTC. Convert.ToInt64 rounds rather than truncates,
            // so 89.6 elapsed seconds yields "90".
            return (Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)).ToString();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TeachManageDock));
            this.SuspendLayout();
            // 
            // TeachManageDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 425);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TeachManageDock";
            this.TabText = "家校通中心";
            this.Text = "家校通中心";
            this.ToolTipText = "家校通中心";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
