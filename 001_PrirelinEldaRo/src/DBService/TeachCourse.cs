/*
 * Holds one lesson-preparation document of a user, tied to a plan and a content entry. FilePath,
 * SourceCourseFile and TemplatePath are carried in memory only, not stored as columns.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 备课文档。FilePath、SourceCourseFile、TemplatePath 不是库中的列
    /// </summary>
    public class TeachCourse
    {
        public string CCode { get; set; }
        public string CName { get; set; }
        public string ConCode { get; set; }
        public string TeachCode { get; set; }
        public string UserName { get; set; }
        public string Extension { get; set; }
        public string FilePath { get; set; }
        public string SourceCourseFile { get; set; }
        public string TemplatePath { get; set; }
    }
}
