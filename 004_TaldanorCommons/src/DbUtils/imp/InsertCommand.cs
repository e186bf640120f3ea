/*
 * Exposes only the INSERT output of a SqlCommand bound to one table. Add records a column together
 * with its parameter placeholder, GetCommand builds the statement, and Parameters returns the same
 * collection the placeholders refer to.
 */
namespace Taldanor.Commons.DbUtils.imp
{
    /// <summary>
    /// insert 语句生成器
    /// </summary>
    public class InsertCommand : IInsertCommand
    {
        private SqlCommand _Command;

        public InsertCommand(string tableName)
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
            return _Command.GetInsert();
        }

        public void Add(string attribute, object value)
        {
            _Command.Add(attribute, value);
        }

        public void Reset()
        {
            // Clears columns, values, conditions and parameters; the table name given to the
            // constructor is kept.
            _Command.reset();
        }
    }
}
