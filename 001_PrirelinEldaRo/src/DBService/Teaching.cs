/*
 * Holds one personal lesson plan: its code, its name and the owning user.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 个人教案
    /// </summary>
    public class Teaching
    {
        public string TeachCode { get; set; }
        public string TeachName { get; set; }
        public string UserName { get; set; }
    }
}
