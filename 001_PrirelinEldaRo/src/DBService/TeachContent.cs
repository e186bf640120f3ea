/*
 * Holds one content entry of a user's personal lesson plan, tied to the plan by TeachCode and to
 * another entry by ParentCode.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 个人教案目录
    /// </summary>
    public class TeachContent
    {
        public string ConCode { get; set; }
        public string ConName { get; set; }
        public string ParentCode { get; set; }
        public string TeachCode { get; set; }
        public string UserName { get; set; }
    }
}
