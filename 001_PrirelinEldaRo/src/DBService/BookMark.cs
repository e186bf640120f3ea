/*
 * Holds one bookmark of a user: a key and a name, a type, extra and remark text, and when it was
 * marked.
 */
using System;

namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 书签
    /// </summary>
    public class BookMark
    {
        public int MarkID { get; set; }
        public string MarkKey { get; set; }
        public string MarkName { get; set; }
        public int MarkType { get; set; }
        public string ExtField { get; set; }
        public string Remark { get; set; }
        public DateTime MarkTime { get; set; }
        public string UserName { get; set; }
    }
}
