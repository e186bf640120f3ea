/*
 * Holds one node of a textbook's table of contents; ParentID points to its parent node, and
 * Children and Coursewares are filled in memory when the resource tree is built.
 */
using System.Collections.Generic;

namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 教材目录
    /// </summary>
    public class BookContents
    {
        public int BCID { get; set; }
        public int BookID { get; set; }
        public int ParentID { get; set; }
        public string BCName { get; set; }
        public List<BookContents> Children { get; set; }
        public List<Courseware> Coursewares { get; set; }
        /// <summary>
        /// 试用用户的空节点（无子节点也无课件）不显示
        /// </summary>
        public bool CanShow { get; set; }
    }
}
