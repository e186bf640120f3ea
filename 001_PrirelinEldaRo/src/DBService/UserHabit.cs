/*
 * Holds one saved user preference; HType is written to the database as its enum integer (MediaPath
 * 0, DocTools 1, ACTION_SYNC 2).
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 用户使用习惯
    /// </summary>
    public class UserHabit
    {
        public enum HabitType
        {
            MediaPath,
            DocTools,
            ACTION_SYNC
        }

        public HabitType HType { get; set; }
        public string HValue { get; set; }
        public string UserName { get; set; }
    }
}
