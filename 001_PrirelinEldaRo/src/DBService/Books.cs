/*
 * Holds one textbook with its grade, subject and edition. When a book comes back from the
 * base-data sync, only BookID, BookName and ExtField are set, and ExtField then carries the
 * package address.
 */
using System.Collections.Generic;

namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 教材
    /// </summary>
    public class Books
    {
        public int BookID { get; set; }
        public string BookName { get; set; }
        /// <summary>
        /// 0 样本，1 正式
        /// </summary>
        public int PublicType { get; set; }
        public int GradeID { get; set; }
        public string GradeName { get; set; }
        public int SubjectID { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// 教材版本（出版社），如 人教版
        /// </summary>
        public string BookVersion { get; set; }
        public string VName { get; set; }
        public string Author { get; set; }
        public decimal Price { get; set; }
        public string Remark { get; set; }
        public string Size { get; set; }
        public bool LocalExist { get; set; }
        /// <summary>
        /// 更新时为数据包地址
        /// </summary>
        public string ExtField { get; set; }
        /// <summary>
        /// RefreshSourceTree assigns a fresh list here on each refresh and fills it with every
        /// content node of this book, roots and children alike.
        /// </summary>
        public List<BookContents> Contents { get; set; }
    }
}
