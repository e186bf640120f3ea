/*
 * Holds one attachment of a courseware item: its item id, file name and path.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 课件附件
    /// </summary>
    public class CoursewareFile
    {
        public string ItemID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
