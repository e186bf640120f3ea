/*
 * Builds INSERT, UPDATE and DELETE text for one table from two parallel lists, columns and their
 * parameter placeholders, plus conditions joined with AND. Every value is stored in SqlParameters.
 * Add puts a column and its @name at the same index, which GetInsert and GetUpdate rely on to pair
 * them. Conditions only affect UPDATE and DELETE.
 */
using System.Collections.Generic;

namespace Taldanor.Commons.DbUtils.imp
{
    /// <summary>
    /// insert,delete,update 语句生成器，值都作为参数
    /// </summary>
    public class SqlCommand : ISqlCommand
    {
        private string _TableName;
        private List<string> _Columns = new List<string>();
        private List<string> _Values = new List<string>();
        private List<string> _Wheres = new List<string>();
        private SqlParameters _Parameters = new SqlParameters();

        public SqlCommand()
        {
        }

        public SqlCommand(string tableName)
        {
            _TableName = tableName;
        }

        /// <summary>
        /// 参数名与值
        /// </summary>
        public SqlParameters Parameters
        {
            get { return _Parameters; }
        }

        public void SetTable(string TableName)
        {
            _TableName = TableName;
        }

        public void Add(string attribute, object value)
        {
            _Columns.Add(attribute);
            // Keeps _Columns and _Values index-aligned; adding "name" twice gives @name and
            // @name1.
            _Values.Add(_Parameters.AddValue(attribute, value));
        }

        public void Add(string attribute, object value, bool check)
        {
            // With check set, a null value or one whose ToString is empty adds no column at all.
            if (check && (value == null || value.ToString() == ""))
            {
                return;
            }
            Add(attribute, value);
        }

        public void AddWhere(string attribute, object value, SqlWhereType WhereType)
        {
            _Wheres.Add(_Parameters.Condition(attribute, value, WhereType));
        }

        public string GetInsert()
        {
            return "INSERT INTO " + _TableName + " (" + string.Join(",", _Columns.ToArray()) + ") VALUES (" + string.Join(",", _Values.ToArray()) + ")";
        }

        public string GetUpdate()
        {
            List<string> sets = new List<string>();
            for (int i = 0; i < _Columns.Count; i++)
            {
                // Pairs by index, e.g. "name = @name".
                sets.Add(_Columns[i] + " = " + _Values[i]);
            }
            return "UPDATE " + _TableName + " SET " + string.Join(",", sets.ToArray()) + GetWhere();
        }

        public string GetDelete()
        {
            // With no AddWhere calls the statement has no WHERE clause and covers every row.
            return "DELETE FROM " + _TableName + GetWhere();
        }

        public void reset()
        {
            _Columns.Clear();
            _Values.Clear();
            _Wheres.Clear();
            // The table name is kept.
            _Parameters.Clear();
        }

        private string GetWhere()
        {
            return _Wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Wheres.ToArray());
        }
    }
}
