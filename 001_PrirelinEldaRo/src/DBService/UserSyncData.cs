/*
 * Groups the enums that name which kind of user data a sync entry concerns and which sync action
 * applies.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 待同步的用户数据
    /// </summary>
    public class UserSyncData
    {
        public enum DataTypes
        {
            TEACHING,
            TCONTENT,
            TCOURSE
        }

        public enum SyncTypes
        {
            DELETE
        }
    }
}
