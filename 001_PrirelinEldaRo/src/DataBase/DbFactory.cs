/*
 * Builds a new SQLite helper on every call, pointed at the file given by the DbPath setting
 * (default prirelin.db) under the application folder. If that file does not exist yet, the
 * embedded schema script is run to create it.
 */
using System;
using System.Configuration;
using System.IO;

namespace Prirelin.EldaRo.DataBase
{
    /// <summary>
    /// 创建本地数据库访问对象。库文件位置取配置 DbPath（相对程序目录），不存在时按 schema.sql 创建
    /// </summary>
    public static class DbFactory
    {
        private static readonly object _Lock = new object();

        public static IDbHelper CreateHelper()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbPath"] ?? "prirelin.db");
            SqliteHelper helper = new SqliteHelper("Data Source=" + path + ";Version=3;");
            // The lock stops two threads from both seeing the file missing and both running the
            // schema. Opening the connection creates the file, so later checks find it.
            lock (_Lock)
            {
                if (!File.Exists(path))
                {
                    using (StreamReader sr = new StreamReader(typeof(DbFactory).Assembly.GetManifestResourceStream("Prirelin.EldaRo.DataBase.schema.sql")))
                    using (System.Data.IDbConnection conn = helper.GetConnection())
                    {
                        helper.ExecuteNonQuery(helper.CreateCommand(conn, sr.ReadToEnd()));
                    }
                }
            }
            return helper;
        }
    }
}
