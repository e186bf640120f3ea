/*
 * Holds one courseware item filed under a content node (BCID); BookID is copied from that node
 * while the resource tree is built.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 课件
    /// </summary>
    public class Courseware
    {
        public string CID { get; set; }
        public string CName { get; set; }
        public int BCID { get; set; }
        public int BookID { get; set; }
        public string Extension { get; set; }
        /// <summary>
        /// 内容是否在本地库中
        /// </summary>
        public bool IsLocal { get; set; }
        public string FilePath { get; set; }
    }
}
