/*
 * Hooked into installer tools by RunInstaller(true), it runs after installation to copy
 * OfficeCtrl.ocx from the assembly's folder into the system folder, register it silently with
 * Regsvr32, and then offer to launch PrirelinZenmevex.exe. Registration runs before the prompt,
 * and failures in either step are swallowed so they do not fail the install.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

using System.Configuration.Install;
using System.Windows.Forms;
using System.Reflection;

namespace Prirelin.EldaRo.Install
{
	[RunInstaller(true)]
	public class InstallerPrirelin:Installer
	{



		private void RegActiveControl()
		{
			// The source folder is wherever this assembly sits, so the .ocx must be shipped next
			// to it.
			string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string sysPath =	System.Environment.GetFolderPath(System.Environment.SpecialFolder.System); 
			try
			{


				System.Diagnostics.Process proc=new System.Diagnostics.Process();
				proc.StartInfo.FileName="Regsvr32.exe";
				string strName = "OfficeCtrl.ocx";
				// Overwrite is true, so a reinstall replaces an existing copy instead of throwing.
				File.Copy(strPath + "\\" + strName, sysPath + "\\" + strName, true);
				// /s suppresses Regsvr32's dialogs; the process is started without waiting for it
				// to exit.
				proc.StartInfo.Arguments="/s "+(sysPath + "\\" + strName);

				proc.Start();
				proc.Dispose();
			}
			catch
			{
				//失败
			}

		}


		private void StartAction()
		{
			try
			{
				string strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				// Yes/No prompt asking whether to start the program now.
				DialogResult rc =MessageBox.Show("是否现在启动博达备课系统","启动", MessageBoxButtons.YesNo);

				if(rc == DialogResult.Yes)
				{
					System.Diagnostics.Process proc=new System.Diagnostics.Process();
					proc.StartInfo.FileName= Path.Combine(strPath, "PrirelinZenmevex.exe");

					proc.Start();
					proc.Dispose();

				}
				


			}
			catch
			{
			}
		}


		protected override void OnAfterInstall(System.Collections.IDictionary savedState)
		{	
			try
			{
				RegActiveControl();
				StartAction();
				base.OnAfterInstall(savedState);
			}
			catch
			{
				throw;
			}
		}


		protected override void OnAfterUninstall(System.Collections.IDictionary savedState)
		{	
			try
			{

			}
			catch
			{
				
			}
			base.OnAfterUninstall(savedState);
		}



        public  override void Uninstall(System.Collections.IDictionary stateSaver)
		{
			base.Uninstall(stateSaver);
		}

        public override void Commit(System.Collections.IDictionary stateSaver)
		{

			base.Commit (stateSaver);
		}

		public override void Rollback(System.Collections.IDictionary stateSaver)
		{

			base.Rollback(stateSaver);
		}

		protected override void Dispose(bool disposing)
		{
			// The null check skips disposal when the container was never created.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		private System.ComponentModel.IContainer components = null;
	}
}
