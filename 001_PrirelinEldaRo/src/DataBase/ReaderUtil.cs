/*
 * Reads one named column from the current row of a data reader and turns DBNull into a fixed
 * default: 0 for int, null for string and bytes, DateTime.MinValue for dates.
 */
using System;
using System.Data;

namespace Prirelin.EldaRo.DataBase
{
    /// <summary>
    /// 按列名读取，DBNull 时取默认值
    /// </summary>
    public static class ReaderUtil
    {
        public static int GetInt(IDataReader reader, string column)
        {
            object v = reader[column];
            // Convert.ToInt32 also accepts long values, such as SQLite integer columns, as long as
            // they fit the int range.
            return v == DBNull.Value ? 0 : Convert.ToInt32(v);
        }

        public static string GetString(IDataReader reader, string column)
        {
            object v = reader[column];
            return v == DBNull.Value ? null : Convert.ToString(v);
        }

        public static DateTime GetDateTime(IDataReader reader, string column)
        {
            object v = reader[column];
            return v == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(v);
        }

        public static byte[] GetBytes(IDataReader reader, string column)
        {
            object v = reader[column];
            // A non-null value that is not a byte array makes this cast throw
            // InvalidCastException.
            return v == DBNull.Value ? null : (byte[])v;
        }
    }
}
