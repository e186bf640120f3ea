namespace Taldanor.Commons.DbUtils
{
    /// <summary>
    /// sql 语句生成器  insert,delete,update 等常用语句
    /// </summary>
    public interface ISqlCommand
    {
        /// <summary>
        /// 默认的表名
        /// </summary>
        /// <param name="TableName"></param>
        void SetTable(string TableName);

        /// <summary>
        /// 添加字段
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        void Add(string attribute, object value);

        /// <summary>
        /// 添加字段
        /// </summary>
        /// <param name="attribute">字段名</param>
        /// <param name="value">字段值</param>
        /// <param name="check">检查是否为空，若为空则不添加</param>
        void Add(string attribute, object value,bool check);

        /// <summary>
        /// 添加where条件
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        /// <param name="WhereType"></param>
        void AddWhere(string attribute, object value,SqlWhereType WhereType);

        /// <summary>
        /// 获取insert语句
        /// </summary>
        /// <returns></returns>
        string GetInsert();

        /// <summary>
        /// 获取update语句
        /// </summary>
        /// <returns></returns>
        string GetUpdate();

        /// <summary>
        /// 获取delete语句
        /// </summary>
        /// <returns></returns>
        string GetDelete();

        /// <summary>
        /// 清空记录
        /// </summary>
        void reset();
    }
}
