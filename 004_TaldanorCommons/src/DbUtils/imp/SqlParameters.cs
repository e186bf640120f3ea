/*
 * A dictionary from @names to values. AddValue turns a property name into a placeholder that is
 * unique within this instance, and Condition wraps that placeholder in a comparison for the
 * command builders. Because names never repeat, two conditions on the same column keep separate
 * values.
 */
using System.Collections.Generic;

namespace Taldanor.Commons.DbUtils.imp
{
    /// <summary>
    /// 参数集合：每个值以 @名称 传入，名称重复时加序号
    /// </summary>
    public class SqlParameters : Dictionary<string, object>
    {
        /// <summary>
        /// 添加参数，返回 sql 里使用的参数名（含 @）
        /// </summary>
        public string AddValue(string property, object value)
        {
            // Characters other than ASCII letters, digits and underscore become "_", so "u.name"
            // gives "@u_name".
            string baseName = "@" + System.Text.RegularExpressions.Regex.Replace(property, "[^A-Za-z0-9_]", "_");
            string name = baseName;
            // The first free name wins: "@age", then "@age1", "@age2" and so on.
            for (int i = 1; ContainsKey(name); i++)
            {
                name = baseName + i;
            }
            this[name] = value;
            return name;
        }

        /// <summary>
        /// 按条件类型生成条件：user_id = @user_id，模糊匹配的值加 %
        /// </summary>
        public string Condition(string property, object value, SqlWhereType type)
        {
            switch (type)
            {
                case SqlWhereType.NE: return property + " <> " + AddValue(property, value);
                case SqlWhereType.LT: return property + " < " + AddValue(property, value);
                case SqlWhereType.GT: return property + " > " + AddValue(property, value);
                case SqlWhereType.GE: return property + " >= " + AddValue(property, value);
                case SqlWhereType.LE: return property + " <= " + AddValue(property, value);
                // The value is concatenated as text, so a null value becomes "%%".
                case SqlWhereType.LIKE: return property + " like " + AddValue(property, "%" + value + "%");
                case SqlWhereType.LIKE_START: return property + " like " + AddValue(property, value + "%");
                case SqlWhereType.LIKE_END: return property + " like " + AddValue(property, "%" + value);
                // EQ and any type not listed above give an equality test.
                default: return property + " = " + AddValue(property, value);
            }
        }
    }
}
