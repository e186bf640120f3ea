/*
 * Builds an UPDATE statement around a SqlCommand. Add sets the columns, and AddKey adds an
 * equality condition to the command itself. AddWhere keeps raw condition strings, which GetCommand
 * appends after the command's own text, each in parentheses. Reset clears both the command and the
 * raw conditions.
 */
using System.Collections.Generic;

namespace Taldanor.Commons.DbUtils.imp
{
    /// <summary>
    /// update 语句生成器：AddKey 按主键，AddWhere 加自定义条件
    /// </summary>
    public class UpdateCommand : IUpdateCommand
    {
        private SqlCommand _Command;
        private List<string> _UserWheres = new List<string>();

        public UpdateCommand(string tableName)
        {
            _Command = new SqlCommand(tableName);
        }

        /// <summary>
        /// 参数名与值
        /// </summary>
        public SqlParameters Parameters
        {
            get { return _Command.Parameters; }
        }

        public string GetCommand()
        {
            string sql = _Command.GetUpdate();
            foreach (string w in _UserWheres)
            {
                // The text so far picks the joiner: once " WHERE " appears, from the command or
                // from an earlier raw condition, each later condition joins with AND. If the
                // command's text has no " WHERE ", the raw conditions "a" and "b" add " WHERE (a)
                // AND (b)".
                sql += (sql.Contains(" WHERE ") ? " AND " : " WHERE ") + "(" + w + ")";
            }
            return sql;
        }

        public void Add(string attribute, object value)
        {
            _Command.Add(attribute, value);
        }

        public void AddKey(string keyName, object keyValue)
        {
            _Command.AddWhere(keyName, keyValue, SqlWhereType.EQ);
        }

        public void AddWhere(string w)
        {
            _UserWheres.Add(w);
        }

        public void Reset()
        {
            _Command.reset();
            _UserWheres.Clear();
        }
    }
}
