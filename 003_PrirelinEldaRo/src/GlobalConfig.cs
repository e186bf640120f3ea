namespace Prirelin.EldaRo
{
    /// <summary>
    /// 全局配置
    /// </summary>
    public static class GlobalConfig
    {
        /// <summary>
        /// 程序标题
        /// </summary>
        public static string APP_CAPTION()
        {
            return "备课教学管理平台";
        }

        /// <summary>
        /// 网站地址（配置 WebSite），不以 / 结尾
        /// </summary>
        public static string WEBSITE_PRIRELIN()
        {
            return Properties.Settings.Default.WebSite.TrimEnd('/');
        }
    }
}
