/*
 * Implements the helper for SQLite by rewriting every @name in the SQL text to a positional @p0,
 * @p1, … parameter and binding the passed values in order. Methods that take a connection open it
 * only if it is closed and close only what they opened. ExecuteReader instead hands that close to
 * the reader. Methods that take a transaction use its connection as is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Prirelin.EldaRo.DataBase
{
    /// <summary>
    /// 本地 SQLite 数据库访问
    /// </summary>
    public class SqliteHelper : IDbHelper
    {
        /// <summary>
        /// Any @ followed by a letter or underscore counts as a parameter, in order of appearance
        /// in the SQL text.
        /// </summary>
        private static readonly Regex ParamName = new Regex(@"@[A-Za-z_][A-Za-z0-9_]*");
        private string _ConnectionString;

        public SqliteHelper(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        public IDbConnection GetConnection()
        {
            return new SqliteConnection(_ConnectionString);
        }

        /// <summary>
        /// 每个 @名称 依次取下一个值；名称重复时再取下一个值，值不够时沿用该名称已取的值
        /// </summary>
        public IDbCommand CreateCommand(IDbConnection conn, string sql, params object[] values)
        {
            IDbCommand cmd = conn.CreateCommand();
            Dictionary<string, object> byName = new Dictionary<string, object>();
            int i = 0;
            // For example, "HType=@HType AND UserName=@UserName" with (type, uname) becomes
            // "HType=@p0 AND UserName=@p1". "(@A,@A)" with the single value x binds x to both @p0
            // and @p1; with (x, y) it binds y to @p1.
            cmd.CommandText = ParamName.Replace(sql, m =>
            {
                // A name seen for the first time with no value left is not in byName yet, so the
                // lookup throws KeyNotFoundException.
                object v = i < values.Length ? values[i] : byName[m.Value];
                byName[m.Value] = v;
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                // null is bound as DBNull, and enums as their integer value, so enum fields are
                // stored as numbers.
                p.Value = v == null ? DBNull.Value : (v is Enum ? Convert.ToInt64(v) : v);
                cmd.Parameters.Add(p);
                // The post-increment gives this placeholder the current index and the next match
                // the following one.
                return "@p" + i++;
            });
            return cmd;
        }

        public int ExecuteNonQuery(IDbCommand cmd)
        {
            bool opened = Open(cmd.Connection);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                // Only a connection this call opened is closed; a connection the caller had open
                // stays open.
                if (opened) cmd.Connection.Close();
            }
        }

        public int ExecuteNonQuery(IDbTransaction tran, string sql, params object[] values)
        {
            // The transaction's connection is neither opened nor closed here.
            using (IDbCommand cmd = CreateCommand(tran, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(IDbConnection conn, string sql, params object[] values)
        {
            bool opened = Open(conn);
            try
            {
                using (IDbCommand cmd = CreateCommand(conn, sql, values))
                {
                    return cmd.ExecuteScalar();
                }
            }
            finally
            {
                if (opened) conn.Close();
            }
        }

        public object ExecuteScalar(IDbTransaction tran, string sql, params object[] values)
        {
            using (IDbCommand cmd = CreateCommand(tran, sql, values))
            {
                return cmd.ExecuteScalar();
            }
        }

        private IDbCommand CreateCommand(IDbTransaction tran, string sql, object[] values)
        {
            IDbCommand cmd = CreateCommand(tran.Connection, sql, values);
            cmd.Transaction = tran;
            return cmd;
        }

        public IDataReader ExecuteReader(IDbConnection conn, string sql, params object[] values)
        {
            bool opened = Open(conn);
            IDbCommand cmd = CreateCommand(conn, sql, values);
            // If this call opened the connection, CloseConnection makes reader.Close close it too;
            // otherwise the caller keeps control of it.
            return cmd.ExecuteReader(opened ? CommandBehavior.CloseConnection : CommandBehavior.Default);
        }

        private static bool Open(IDbConnection conn)
        {
            // The return value records whether this call did the opening, which decides who closes
            // the connection.
            if (conn.State == ConnectionState.Open) return false;
            conn.Open();
            return true;
        }
    }
}
