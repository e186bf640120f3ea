/*
 * Holds one system message parsed from the update service; Module, MType and MAction arrive there
 * as integer strings.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 系统消息。MType 1 为错误，MAction 1 为退出系统
    /// </summary>
    public class SysMessage
    {
        public enum EnumMModule
        {
            ALL
        }

        public int Module { get; set; }
        public int MType { get; set; }
        public int MAction { get; set; }
        public string Msg { get; set; }
    }
}
