/*
 * Starts the desktop client and holds the state shared across the whole process. Main blocks a
 * second copy with a named mutex, loads log4net settings from an embedded resource, and reads a
 * machine code, stopping if that code is empty. It then sets the temp and document paths and shows
 * LoginFrm modally, running FrmLoginIndex only when that dialog returns OK. The static properties
 * hold the logged-in user, course levels, system messages and folder paths, which other forms read
 * and set after startup; LoginUser must run before ChangePwd. The remaining helpers join fixed
 * file names onto the startup folder or open an embedded license document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using System.Net;
using System.Reflection;
using System.IO;
using Prirelin.EldaRo.Controls;
using System.Threading;
using System.Resources;
using Prirelin.EldaRo.Util;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo
{
    static class Program
    {
        /// <summary>
        /// Machine code from DICodeUtil, set once in Main; startup stops if it is null or empty, so
        /// anyone reading LocalCode afterwards sees a non-empty value.
        /// </summary>
        private static string _LocalCode = null;
        /// <summary>
        /// 意思是要登录的系统和哪些版本相匹配
        /// </summary>
        private static string[] _CourseLevels = null;

        /// <summary>
        /// Stays null until LoginUser is called.
        /// </summary>
        private static ClientUser _CurUser = null;
        private static bool _HasSyncInfo = false;
        /// <summary>
        /// When this is null or empty, ShowSysMessage shows nothing.
        /// </summary>
        private static List<SysMessage> _SysMsgs = null;
        private static string _TempPath = null;
        private static string _DocDataPath = null;
        /// <summary>
        /// Main never sets this, so it stays null until something assigns it through MediaPath.
        /// </summary>
        private static string _MediaPath = null;

        [STAThread]
        static void Main()
        {
            //防止在任务管理器中多次启动程序
            string applicationPath = global::System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name;
            // The mutex is named after the executable module's file name, so every copy started
            // under that module name shares it; initiallyOwned only takes effect for the process
            // that creates it.
            Mutex m = new Mutex(true, applicationPath);
            // With a zero timeout this returns false at once when another process owns the mutex,
            // and this copy exits before showing any window; the creating process already owns it,
            // so its own wait succeeds.
            if (m.WaitOne(0, false) == false)
            {
                Application.ExitThread();
                return;
            }

            Application.EnableVisualStyles();

            try
            {
                Assembly ass = typeof(Program).Assembly;
                // The config is embedded in the assembly; if the resource is missing this returns
                // null, and logging stays unconfigured without stopping startup.
                System.IO.Stream log4Net = ass.GetManifestResourceStream("Prirelin.EldaRo.Configs.Log4Net.config");
                if (log4Net != null)
                {
                    log4net.Config.XmlConfigurator.Configure(log4Net);
                }
            }
            catch (Exception e)
            {
                // Only a thrown exception ends startup here, after its message is shown.
                MessageBox.Show("系统配置：" + e.Message);
                return;
            }

            try
            {
                // The machine code is required: a null or empty result and any exception both end
                // Main before the login dialog appears.
                DICodeUtil.SetLicenseKey("YOUR-LICENSE-KEY");
                _LocalCode = DICodeUtil.GetMachineCode();
                if (_LocalCode == null || _LocalCode == "")
                {
                    MessageBox.Show("系统注册错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("系统硬件配置：" + e.Message);
                return;
            }


            // Reads the TEMP environment variable, which is null if unset; the value can be
            // replaced later through TempPath.
            _TempPath = System.Environment.GetEnvironmentVariable("TEMP");
            _DocDataPath = Application.StartupPath + @"\DocData";
            log4net.ILog logger = log4net.LogManager.GetLogger("Program");
            // Raises the number of concurrent HTTP connections ServicePointManager allows per
            // host, which defaults to 2 for client applications.
            ServicePointManager.DefaultConnectionLimit = 30;

            _CourseLevels = null;

            // The main window runs only after the login dialog closes with OK; any other result
            // ends the thread without it.
            if (new LoginFrm().ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Application.Run(new FrmLoginIndex());
                }
                catch (Exception e)
                {
                    // An exception that escapes the message loop is logged by its message only,
                    // and Main then returns.
                    logger.Error(e.Message);
                }
            }
            else
            {
                Application.ExitThread();
            }
            // Keeps the mutex reachable while the windows run, so the collector cannot release it.
            GC.KeepAlive(m);
        }

        public static string LocalCode
        {
            get
            {
                return _LocalCode;
            }
        }

        public static string[] CourseLevels
        {
            get { return _CourseLevels; }
            set { _CourseLevels = value; }
        }

        public static ClientUser CurUser
        {
            get
            {
                return _CurUser;
            }
        }

        public static bool HasSyncInfo
        {
            get { return _HasSyncInfo; }
            set { _HasSyncInfo = value; }
        }

        public static List<SysMessage> SysMsgs
        {
            get { return _SysMsgs; }
            set { _SysMsgs = value; }
        }

        public static void ShowSysMessage(SysMessage.EnumMModule mm)
        {
            // Nothing to show when no messages have been loaded.
            if (_SysMsgs == null || _SysMsgs.Count == 0)
            {
                return;
            }

            // Find returns the first message whose Module, cast to EnumMModule, equals mm; later
            // messages for the same module are ignored.
            SysMessage m = _SysMsgs.Find(delegate(SysMessage m1)
            {
                return (SysMessage.EnumMModule)m1.Module == mm;
            });

            if (m == null)
            {
                return;
            }

            MessageBoxIcon MsgIcon = MessageBoxIcon.Warning; //提示图标
            // MType 1 uses the error icon; any other value keeps the warning icon.
            if (m.MType == 1)
            {
                MsgIcon = MessageBoxIcon.Error;
            }
            MessageBox.Show(m.Msg, "提示", MessageBoxButtons.OK, MsgIcon);

            // MAction 1 closes every window once the box is dismissed; other values leave the
            // application running.
            if (m.MAction == 1)   //退出系统
            {
                Application.Exit();
            }
        }

        public static void LoginUser(ClientUser u)
        {
            _CurUser = u;
        }

        public static void ChangePwd(string pwd)
        {
            // Requires LoginUser to have stored a user first; with _CurUser null this throws
            // NullReferenceException.
            _CurUser.UserPwd = pwd;
        }

        public static string TempPath
        {
            get
            {
                return _TempPath;
            }
            set
            {
                _TempPath = value;
            }
        }

        public static string DocDataPath
        {
            get
            {
                return _DocDataPath;
            }
        }

        public static string MediaPath
        {
            get
            {
                return _MediaPath;
            }
            set
            {
                _MediaPath = value;
            }
        }

        public static string MaterialPath
        {
            get
            {
                // Unlike DocDataPath, this includes a trailing backslash, so callers can append a
                // file name directly.
                return Application.StartupPath + @"\materials\";
            }
        }

        #region----获取运行时容器----
        /// <summary>
        /// 获取loading.html
        /// </summary>
        /// <returns></returns>
        public static string GetLoadingHTML()
        {
            // Each helper in this region returns a full path under the web folder of the startup
            // directory and does not check that the file exists.
            return Application.StartupPath + @"\web\loading.html";
        }

        /// <summary>
        /// 获取loading_data.html
        /// </summary>
        /// <returns></returns>
        public static string GetLoadingDataHTML()
        {
            return Application.StartupPath + @"\web\loading_data.html";
        }

        /// <summary>
        /// 获取loading_doc.html
        /// </summary>
        /// <returns></returns>
        public static string GetLoadingDocHTML()
        {
            return Application.StartupPath + @"\web\loading_doc.html";
        }

        /// <summary>
        /// 获取error.html
        /// </summary>
        /// <returns></returns>
        public static string GetErrorHTML()
        {
            return Application.StartupPath + @"\web\error.html";
        }

        /// <summary>
        /// 获取data_error.html
        /// </summary>
        /// <returns></returns>
        public static string GetDataErrorHTML()
        {
            return Application.StartupPath + @"\web\data_error.html";
        }

        /// <summary>
        /// 获取start.html
        /// </summary>
        /// <returns></returns>
        public static string GetStartHTML()
        {
            return Application.StartupPath + @"\web\start.html";
        }

        /// <summary>
        /// 获取login_wait.html
        /// </summary>
        /// <returns></returns>
        public static string GetLoginWaitingHTML()
        {
            return Application.StartupPath + @"\web\login_wait.html";
        }

        /// <summary>
        /// 获取login_error.html
        /// </summary>
        /// <returns></returns>
        public static string GetLoginErrorHTML()
        {
            return Application.StartupPath + @"\web\login_error.html";
        }

        /// <summary>
        /// 获取contentpage.html
        /// </summary>
        /// <returns></returns>
        public static string GetContentPageHTML()
        {
            return Application.StartupPath + @"\web\contentpage.html";
        }

        /// <summary>
        /// 获取loadmedia.html
        /// </summary>
        /// <returns></returns>
        public static string GetMediaPlayPageHTML()
        {
            return Application.StartupPath + @"\web\loadmedia.html";
        }

        /// <summary>
        /// 获取nofund.html
        /// </summary>
        /// <returns></returns>
        public static string GetNoFundHTML()
        {
            return Application.StartupPath + @"\web\nofund.html";
        }
        #endregion

        #region----注册需要的东西----
        /// <summary>
        /// 获取注册协议
        /// </summary>
        /// <returns></returns>
        public static Stream GetRegistLicense()
        {
            Stream licenseStream = null;
            try
            {
                Assembly ass = typeof(Program).Assembly;
                // Returns null when the resource is absent; otherwise the caller receives an open
                // stream and must dispose it.
                licenseStream = ass.GetManifestResourceStream("Prirelin.EldaRo.Configs.LICENSE.rtf");
            }
            catch
            {
            }
            // Any exception from the lookup is swallowed, so a null result covers both a missing
            // resource and a failed lookup.
            return licenseStream;
        }
        #endregion
    }
}
