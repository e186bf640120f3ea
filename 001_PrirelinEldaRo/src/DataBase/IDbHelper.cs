/*
 * Declares the data-access calls the services use. The transaction overloads run on the
 * transaction's connection, which the caller must already have opened.
 */
using System.Data;

namespace Prirelin.EldaRo.DataBase
{
    /// <summary>
    /// 数据库访问。参数按 sql 中 @名称 出现的顺序依次取值；关闭的连接由方法打开并在结束后关闭，
    /// 已打开的连接保持打开。
    /// </summary>
    public interface IDbHelper
    {
        IDbConnection GetConnection();
        /// <summary>
        /// Builds a command with its values bound but does not open the connection; the caller runs
        /// it through ExecuteNonQuery.
        /// </summary>
        IDbCommand CreateCommand(IDbConnection conn, string sql, params object[] values);
        int ExecuteNonQuery(IDbCommand cmd);
        int ExecuteNonQuery(IDbTransaction tran, string sql, params object[] values);
        object ExecuteScalar(IDbConnection conn, string sql, params object[] values);
        object ExecuteScalar(IDbTransaction tran, string sql, params object[] values);
        /// <summary>
        /// 连接由本方法打开时，关闭 reader 即关闭连接
        /// </summary>
        IDataReader ExecuteReader(IDbConnection conn, string sql, params object[] values);
    }
}
