/*
 * Reads the locally stored record for a user name into a ClientUser. Any exception is logged at
 * debug level and yields null, the same result as when no row matches.
 */
using System;
using System.Data;
using log4net;
using Prirelin.EldaRo.DataBase;

namespace Prirelin.EldaRo.DBService
{
    public static class UserService
    {
        /// <summary>
        /// 本地保存的用户信息，没有时为 null
        /// </summary>
        public static ClientUser GetUserInfo(string uname)
        {
            ClientUser u = null;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                IDbConnection conn = idb.GetConnection();
                // The connection is still closed here, so the helper opens it, and reader.Close
                // below closes it again.
                IDataReader reader = idb.ExecuteReader(conn, "SELECT * FROM User_Info WHERE UserName=@UserName", uname);
                if (reader.Read())
                {
                    u = new ClientUser();
                    u.UserName = ReaderUtil.GetString(reader, "UserName");
                    u.UserPwd = ReaderUtil.GetString(reader, "UserPwd");
                    u.SchoolName = ReaderUtil.GetString(reader, "SchoolName");
                    u.SN = ReaderUtil.GetString(reader, "SN");
                    // Status is stored as an integer and cast by enum order: 0 is Trial and 1 is
                    // Formal. A NULL column reads as 0, so it becomes Trial.
                    u.Status = (ClientUser.UserStatus)ReaderUtil.GetInt(reader, "Status");
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                // Debug-level logging only; the caller cannot tell a failure from a missing user.
                logger.Debug("--get user--", ex);
            }
            return u;
        }

        static ILog logger = LogManager.GetLogger("UserService");
    }
}
