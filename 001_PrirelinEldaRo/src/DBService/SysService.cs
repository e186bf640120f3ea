/*
 * Saves and reads per-user preferences in the local database, and exchanges base data and system
 * messages with the remote update service. Both remote calls send Credentials, which DES-encrypts
 * sn, lcode and uname and passes the password hash unchanged. GetSysBaseData first collects the
 * locally held book versions and sends them. On a success code it rewrites the local user record
 * and the prepared-book list in one transaction, then returns the books that have updates. The
 * reading methods catch and log exceptions and return null or an empty list; AddUserHabit does not
 * catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using log4net;
using Prirelin.EldaRo.DataBase;
using Prirelin.EldaRo.Util;
using Prirelin.EldaRo.Controls.PrirelinUpdateWS;

namespace Prirelin.EldaRo.DBService
{
    public static class SysService
    {
        #region 用户习惯
        public static UserHabit GetUserHabit(UserHabit.HabitType type, string uname)
        {
            UserHabit habit = null;
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                // The helper binds the enum as its integer value, so this matches rows written by
                // AddUserHabit; a missing row or a NULL value leaves habit null.
                object obj = idb.ExecuteScalar(idb.GetConnection(), "SELECT HValue FROM User_UseHabit WHERE HType=@HType AND UserName=@UserName", type, uname);
                if (obj != null && obj != DBNull.Value)
                {
                    habit = new UserHabit();
                    habit.HType = type;
                    habit.HValue = obj.ToString();
                    habit.UserName = uname;
                }
            }
            catch (Exception ex)
            {
                // The caller gets null here, just as for a missing row; the failure is logged at
                // debug level only.
                logger.Debug("--get habit--", ex);
            }
            return habit;
        }

        /// <summary>
        /// 新增或替换
        /// </summary>
        public static bool AddUserHabit(UserHabit habit)
        {
            IDbHelper idb = DbFactory.CreateHelper();
            // The command gets a closed connection, so ExecuteNonQuery opens it and closes it
            // again afterwards.
            IDbCommand cmd = idb.CreateCommand(idb.GetConnection(), "INSERT OR REPLACE INTO User_UseHabit (HType,HValue,UserName) VALUES (@HType,@HValue,@UserName)", habit.HType, habit.HValue, habit.UserName);
            return idb.ExecuteNonQuery(cmd) > 0;
        }
        #endregion

        #region 基础数据
        /// <summary>
        /// 向更新服务同步用户基础数据：保存用户信息与预订教材，返回有新版本的教材（ExtField 为数据包地址）。
        /// result 为 {代码, 信息}，"1" 为成功；网络错误时返回空列表
        /// </summary>
        public static List<Books> GetSysBaseData(string lcode, string sn, string uname, string upwd, string tempPath, out string[] result)
        {
            List<Books> books = new List<Books>();
            // This preset failure pair is what the caller sees if the local read or the service
            // call throws before a reply is assigned.
            result = new string[] { "0", "网络错误，请稍后再试" };
            IDbHelper idb = DbFactory.CreateHelper();
            try
            {
                List<string> local = new List<string>();
                // Each local book becomes "BookID:CVersion"; for example, book 12 at version 3
                // gives "12:3". The helper opens the closed connection, and reader.Close below
                // closes it again.
                IDataReader reader = idb.ExecuteReader(idb.GetConnection(), "SELECT BookID,CVersion FROM Prirelin_Books WHERE UserName=@UserName", uname);
                while (reader.Read())
                {
                    local.Add(ReaderUtil.GetInt(reader, "BookID") + ":" + ReaderUtil.GetInt(reader, "CVersion"));
                }
                reader.Close();

                // Reply layout as read below: row 0 is the result pair, row 1 is {school name, SN,
                // status}, and each later row has "P" or "U" as its first cell.
                string[][] data = new CUpdateService().GetSysBaseData(Credentials(lcode, sn, uname, upwd), local.ToArray());
                result = data[0];
                // Any code other than "1" returns the empty list and leaves the local tables
                // untouched.
                if (result[0] != "1")
                {
                    return books;
                }
                using (IDbConnection conn = idb.GetConnection())
                {
                    conn.Open();
                    // The user record and the prepared list change together; an exception before
                    // Commit leaves the transaction uncommitted.
                    IDbTransaction tran = conn.BeginTransaction();
                    idb.ExecuteNonQuery(tran, "INSERT OR REPLACE INTO User_Info (UserName,UserPwd,SchoolName,SN,Status) VALUES (@UserName,@UserPwd,@SchoolName,@SN,@Status)", uname, upwd, data[1][0], data[1][1], Convert.ToInt32(data[1][2]));
                    // The prepared-book list is replaced, not merged: all old rows go before the
                    // "P" rows are inserted.
                    idb.ExecuteNonQuery(tran, "DELETE FROM Sys_BookPrepare");
                    for (int i = 2; i < data.Length; i++)
                    {
                        // A P row is {"P", GradeID, SubjectID, BookVersion}.
                        if (data[i][0] == "P")
                        {
                            idb.ExecuteNonQuery(tran, "INSERT INTO Sys_BookPrepare (GradeID,SubjectID,BookVersion) VALUES (@GradeID,@SubjectID,@BookVersion)", data[i][1], data[i][2], data[i][3]);
                        }
                        else if (data[i][0] == "U")
                        {
                            // A U row is {"U", BookID, BookName, cell 3 unread, package address};
                            // only these three fields of the book are set.
                            Books b = new Books();
                            b.BookID = Convert.ToInt32(data[i][1]);
                            b.BookName = data[i][2];
                            b.ExtField = data[i][4];
                            books.Add(b);
                        }
                    }
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // If the exception comes after the reply was read, result may already hold "1",
                // and books keeps any entries added before the failure.
                logger.Error("--get base data--", ex);
            }
            return books;
        }

        /// <summary>
        /// 系统消息；网络错误时为空列表
        /// </summary>
        public static List<SysMessage> GetSysMessage(string lcode, string sn, string uname, string upwd)
        {
            List<SysMessage> msgs = new List<SysMessage>();
            try
            {
                // Each row is {module, type, action, text}, the first three being integer strings.
                // A row that fails to parse ends the loop, and the messages parsed before it are
                // still returned.
                foreach (string[] row in new CUpdateService().GetSysMessage(Credentials(lcode, sn, uname, upwd)))
                {
                    SysMessage m = new SysMessage();
                    m.Module = Convert.ToInt32(row[0]);
                    m.MType = Convert.ToInt32(row[1]);
                    m.MAction = Convert.ToInt32(row[2]);
                    m.Msg = row[3];
                    msgs.Add(m);
                }
            }
            catch (Exception ex)
            {
                logger.Error("--get sys message--", ex);
            }
            return msgs;
        }

        /// <summary>
        /// {sn, 机器码, 用户名} 加密，密码为 MD5
        /// </summary>
        private static string[] Credentials(string lcode, string sn, string uname, string upwd)
        {
            // The first three values are encrypted with one fixed key, in the order sn, lcode,
            // uname; upwd is sent as given.
            return new string[] { NetworkUtil.EncryptDES(sn, "CHANGEME"), NetworkUtil.EncryptDES(lcode, "CHANGEME"), NetworkUtil.EncryptDES(uname, "CHANGEME"), upwd };
        }
        #endregion

        /// <summary>
        /// All methods above share this logger; as a static field it is initialised before any of
        /// them runs.
        /// </summary>
        static ILog logger = LogManager.GetLogger("SysService");
    }
}
