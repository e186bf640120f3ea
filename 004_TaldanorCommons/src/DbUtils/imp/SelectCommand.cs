/*
 * Builds plain, paged and count SELECT statements for one table. Column names, conditions,
 * ordering and grouping are collected in lists keyed by PropertyType, along with join clauses and
 * one free-text condition. Condition values go into the shared SqlParameters, whose generated
 * @names are written into the SQL text, so Parameters must be passed along with the query built
 * from the same calls. GetSelect assembles the common SELECT…FROM…JOIN…WHERE…GROUP BY part, which
 * the paged, plain and count builders extend. Items keep their call order, and reset empties them
 * for reuse.
 */
using System.Collections.Generic;

namespace Taldanor.Commons.DbUtils.imp
{
    /// <summary>
    /// select 语句生成器：关联表、条件、排序、分组、分页与总数，值都作为参数
    /// </summary>
    public class SelectCommand : ISelectCommand
    {
        private string _TableName;
        private string _Key;
        /// <summary>
        /// Defaults: 10 rows per page, starting at page 1.
        /// </summary>
        private int _PageSize = 10;
        private int _PageIndex = 1;
        private string _UserWhere;
        private List<string> _Joins = new List<string>();
        /// <summary>
        /// Holds one list per PropertyType value; reset creates all of them, so every key the
        /// methods index exists from construction on.
        /// </summary>
        private Dictionary<PropertyType, List<string>> _Items = new Dictionary<PropertyType, List<string>>();
        private SqlParameters _Parameters = new SqlParameters();

        public SelectCommand()
        {
            // Fills _Items; without it every indexer below would throw KeyNotFoundException.
            reset();
        }

        public SelectCommand(string tableName) : this()
        {
            // this() runs first, so the lists exist before the table name is set.
            _TableName = tableName;
        }

        /// <summary>
        /// 参数名与值
        /// </summary>
        public SqlParameters Parameters
        {
            get { return _Parameters; }
        }

        #region 添加关联表
        public void AddTranslate(string tablename, string raltionId, string reName)
        {
            // Uses the same column name on both sides and a left join.
            AddTranslate(tablename, raltionId, raltionId, reName, TableJoinType.Left);
        }

        public void AddTranslate(string tablename, string raltionId, string reName, TableJoinType tjt)
        {
            AddTranslate(tablename, raltionId, raltionId, reName, tjt);
        }

        public void AddTranslate(string tablename, string this_name, string raltion_name, string reName)
        {
            AddTranslate(tablename, this_name, raltion_name, reName, TableJoinType.Left);
        }

        public void AddTranslate(string tablename, string this_name, string raltion_name, string reName, TableJoinType tjt)
        {
            // Example: on table user, AddTranslate("school", "sid", "s") adds " LEFT JOIN school s
            // ON user.sid = s.sid". _TableName is read now, so set the table before adding joins.
            _Joins.Add(" " + tjt.ToString().ToUpper() + " JOIN " + tablename + " " + reName + " ON " + _TableName + "." + this_name + " = " + reName + "." + raltion_name);
        }
        #endregion

        public void AddProperty(string p)
        {
            // Columns appear in call order; with none, GetSelect uses "*".
            _Items[PropertyType.SelectProperty].Add(p);
        }

        public void SetKey(string keyname)
        {
            _Key = keyname;
        }

        public void SetTableName(string tablename)
        {
            _TableName = tablename;
        }

        public void SetPageSize(int size)
        {
            _PageSize = size;
        }

        public void SetCurrentPageIndex(int first)
        {
            _PageIndex = first;
        }

        #region 条件
        public void eq(string property, object value) { AddWhere(property, value, SqlWhereType.EQ); }
        public void ne(string property, object value) { AddWhere(property, value, SqlWhereType.NE); }
        public void gt(string property, object value) { AddWhere(property, value, SqlWhereType.GT); }
        public void lt(string property, object value) { AddWhere(property, value, SqlWhereType.LT); }
        public void le(string property, object value) { AddWhere(property, value, SqlWhereType.LE); }
        public void ge(string property, object value) { AddWhere(property, value, SqlWhereType.GE); }
        public void like(string property, object value) { AddWhere(property, value, SqlWhereType.LIKE); }
        public void like_start(string property, object value) { AddWhere(property, value, SqlWhereType.LIKE_START); }
        public void like_end(string property, object value) { AddWhere(property, value, SqlWhereType.LIKE_END); }

        /// <summary>
        /// value 是 sql 列表或子查询
        /// </summary>
        public void In(string property, string value)
        {
            // The value is put into the SQL text as written, not as a parameter.
            _Items[PropertyType.WhereProperty].Add(property + " in (" + value + ")");
        }

        public void In(string property, object[] value)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < value.Length; i++)
            {
                // Each element gets its own parameter: property "id" with values {3, 5} gives "id
                // in (@id0,@id1)". An empty array yields "id in ()".
                names.Add(_Parameters.AddValue(property + i, value[i]));
            }
            _Items[PropertyType.WhereProperty].Add(property + " in (" + string.Join(",", names.ToArray()) + ")");
        }

        public void between(string property, string arg1, string arg2)
        {
            // Both bounds use the same property name, so AddValue numbers the second one: "age
            // between @age and @age1" when no @age existed before.
            _Items[PropertyType.WhereProperty].Add(property + " between " + _Parameters.AddValue(property, arg1) + " and " + _Parameters.AddValue(property, arg2));
        }

        public void isNotNull(string property)
        {
            _Items[PropertyType.WhereProperty].Add(property + " is not null");
        }

        public void isNull(string property)
        {
            _Items[PropertyType.WhereProperty].Add(property + " is null");
        }

        public void SetUserWhere(string w)
        {
            // Replaces any earlier free-text condition; GetWhere adds it last, in parentheses,
            // joined with AND.
            _UserWhere = w;
        }

        private void AddWhere(string property, object value, SqlWhereType type)
        {
            // SqlParameters.Condition picks the operator and adds the parameter, padding LIKE
            // values with %.
            _Items[PropertyType.WhereProperty].Add(_Parameters.Condition(property, value, type));
        }
        #endregion

        public void order_desc(string property)
        {
            // Order entries keep call order, so the first call gives the main sort key.
            _Items[PropertyType.OrderProperty].Add(property + " DESC");
        }

        public void order_asc(string property)
        {
            _Items[PropertyType.OrderProperty].Add(property + " ASC");
        }

        public void group(string property)
        {
            _Items[PropertyType.GroupProperty].Add(property);
        }

        #region 生成sql
        public string GetCommandByPage()
        {
            // Falls back to the key set by SetKey; with no key and no ordering, no ORDER BY is
            // added.
            return GetCommandByPage(_Key);
        }

        /// <summary>
        /// 未设置排序时按主键排序，页码从 1 开始
        /// </summary>
        public string GetCommandByPage(string idname)
        {
            string sql = GetSelect();
            // Explicit ordering wins over idname; if both are missing the page has no ORDER BY.
            if (_Items[PropertyType.OrderProperty].Count > 0)
            {
                sql += GetOrder();
            }
            else if (!string.IsNullOrEmpty(idname))
            {
                sql += " ORDER BY " + idname;
            }
            // Page numbers start at 1: page size 10 and page 3 give "LIMIT 10 OFFSET 20".
            return sql + " LIMIT " + _PageSize + " OFFSET " + (_PageIndex - 1) * _PageSize;
        }

        public string GetCountSql()
        {
            // With GROUP BY, the grouped select is wrapped as derived table t, so the count is the
            // number of groups, not of base rows.
            if (_Items[PropertyType.GroupProperty].Count > 0)
            {
                return "SELECT count(*) FROM (" + GetSelect() + ") t";
            }
            // Without grouping, columns and ordering are left out and only the joins and
            // conditions are kept.
            return "SELECT count(*) FROM " + _TableName + string.Join("", _Joins.ToArray()) + GetWhereClause();
        }

        public string GetCommand()
        {
            // Unpaged, and unlike GetCommandByPage it adds no key ordering.
            return GetSelect() + GetOrder();
        }

        public string GetWhere()
        {
            // Copies the list so adding the free-text condition does not change the stored
            // conditions; with none, this returns "".
            List<string> wheres = new List<string>(_Items[PropertyType.WhereProperty]);
            if (!string.IsNullOrEmpty(_UserWhere))
            {
                wheres.Add("(" + _UserWhere + ")");
            }
            return string.Join(" AND ", wheres.ToArray());
        }

        private string GetWhereClause()
        {
            string w = GetWhere();
            // Adds the WHERE keyword only when there is at least one condition.
            return w == "" ? "" : " WHERE " + w;
        }

        private string GetSelect()
        {
            List<string> props = _Items[PropertyType.SelectProperty];
            string sql = "SELECT " + (props.Count == 0 ? "*" : string.Join(",", props.ToArray())) + " FROM " + _TableName
                + string.Join("", _Joins.ToArray()) + GetWhereClause();
            if (_Items[PropertyType.GroupProperty].Count > 0)
            {
                sql += " GROUP BY " + string.Join(",", _Items[PropertyType.GroupProperty].ToArray());
            }
            return sql;
        }

        private string GetOrder()
        {
            List<string> orders = _Items[PropertyType.OrderProperty];
            return orders.Count == 0 ? "" : " ORDER BY " + string.Join(",", orders.ToArray());
        }
        #endregion

        /// <summary>
        /// 清空列、关联、条件、排序、分组与参数；表名、主键与分页设置保留
        /// </summary>
        public void reset()
        {
            // Puts a fresh list under every PropertyType value, dropping the old entries.
            foreach (PropertyType t in System.Enum.GetValues(typeof(PropertyType)))
            {
                _Items[t] = new List<string>();
            }
            _Joins.Clear();
            _UserWhere = null;
            // Cleared together with the conditions, so no stale @names remain and new names start
            // again without number suffixes.
            _Parameters.Clear();
        }
    }
}
