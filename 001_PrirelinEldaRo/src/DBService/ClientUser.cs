/*
 * Holds the user as stored locally; Status comes from an integer column, where 0 maps to Trial and
 * 1 to Formal by enum order.
 */
namespace Prirelin.EldaRo.DBService
{
    /// <summary>
    /// 登录用户。UserPwd 为密码的 MD5
    /// </summary>
    public class ClientUser
    {
        public enum UserStatus
        {
            Trial,
            Formal
        }

        public string UserName { get; set; }
        public string UserPwd { get; set; }
        public string SchoolName { get; set; }
        public string SN { get; set; }
        public UserStatus Status { get; set; }
    }
}
