namespace Taldanor.Commons.DbUtils
{
    public interface ISelectCommand
    {
        #region 添加关联表
        /// <summary>
        /// 添加关联表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="raltionId"></param>
        /// <param name="reName"></param>
        void AddTranslate(string tablename, string raltionId, string reName);
        /// <summary>
        /// 添加关联表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="raltionId"></param>
        /// <param name="reName"></param>
        /// <param name="tjt"></param>
        void AddTranslate(string tablename, string raltionId, string reName, TableJoinType tjt);
        /// <summary>
        /// 添加关联表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="this_name">本类的字段</param>
        /// <param name="reName">别名</param>
        /// <param name="raltion_name">关联类的字段</param>
        void AddTranslate(string tablename, string this_name, string raltion_name, string reName);
        /// <summary>
        /// 添加关联表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="this_name">本类的字段</param>
        /// <param name="reName">别名</param>
        /// <param name="raltion_name">关联类的字段</param>
        /// <param name="tjt">关联关系</param>
        void AddTranslate(string tablename, string this_name, string raltion_name, string reName, TableJoinType tjt);
        #endregion
        /// <summary>
        /// Undocumented, unlike its neighbours. It takes one name per call, so several names need
        /// several calls.
        /// </summary>
        void AddProperty(string p);
        /// <summary>
        /// 设置默认主键
        /// </summary>
        /// <param name="keyname"></param>
        void SetKey(string keyname);
        /// <summary>
        /// 设置默认主表
        /// </summary>
        /// <param name="tablename"></param>
        void SetTableName(string tablename);
        /// <summary>
        /// 设置每页大小
        /// </summary>
        /// <param name="size"></param>
        void SetPageSize(int size);
        /// <summary>
        /// 设置当前页
        /// </summary>
        /// <param name="first"></param>
        void SetCurrentPageIndex(int first);
        /// <summary>
        /// <para>等于</para>
        /// <para>new eq("user_id",user_id)</para>
        /// <para>格式：user_id = @user_id</para>
        /// </summary>
        void eq(string property, object value);
        /// <summary>
        /// <para>不等于</para>
        /// <para>new ne("user_id",user_id)</para>
        /// <para>格式：user_id &lt;&gt; @user_id</para>
        /// </summary>
        void ne(string property, object value);
        /// <summary>
        /// <para>大于</para>
        /// <para>new gt("user_id",user_id)</para>
        /// <para>格式：user_id &gt; @user_id</para>
        /// </summary>
        void gt(string property, object value);
        /// <summary>
        /// <para>小于</para>
        /// <para>new lt("user_id",user_id)</para>
        /// <para>格式：user_id &lt; @user_id</para>
        /// </summary>
        void lt(string property, object value);
        /// <summary>
        /// <para>小于等于</para>
        /// <para>new le("user_id",user_id)</para>
        /// <para>格式：user_id &lt;= @user_id</para>
        /// </summary>
        void le(string property, object value);
        /// <summary>
        /// <para>大于等于</para>
        /// <para>new ge("user_id",user_id)</para>
        /// <para>格式：user_id &gt;= @user_id</para>
        /// </summary>
        void ge(string property, object value);
        /// <summary>
        /// <para>包含</para>
        /// <para>new In("user_id",user_idValue)</para>
        /// <para>格式：user_id in user_idValue</para>
        /// </summary>
        void In(string property, string value);
        /// <summary>
        /// <para>包含</para>
        /// <para>new In("user_id",new object[]{1,2,3,4,})</para>
        /// <para>格式：user_id in (1,2,3,4)</para>
        /// </summary>
        void In(string property, object[] value);
        /// <summary>
        /// 区间
        /// </summary>
        /// <param name="property"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        void between(string property, string arg1, string arg2);
        /// <summary>
        /// 模糊匹配
        /// </summary>
        /// <param name="property"></param>
        /// <param name="value"></param>
        void like(string property, object value);
        /// <summary>
        /// 模糊匹配,开始为
        /// </summary>
        /// <param name="property"></param>
        /// <param name="value"></param>
        void like_start(string property, object value);
        /// <summary>
        /// 模糊匹配,末尾为
        /// </summary>
        /// <param name="property"></param>
        /// <param name="value"></param>
        void like_end(string property, object value);

        /// <summary>
        /// 非空
        /// </summary>
        /// <param name="property"></param>
        void isNotNull(string property);

        /// <summary>
        /// 空
        /// </summary>
        /// <param name="property"></param>
        void isNull(string property);

        /// <summary>
        /// 降序
        /// </summary>
        /// <param name="property"></param>
        void order_desc(string property);
        /// <summary>
        /// 升序
        /// </summary>
        /// <param name="property"></param>
        void order_asc(string property);

        /// <summary>
        /// Takes one property per call, like order_asc and order_desc, so grouping by more than one
        /// property needs repeated calls.
        /// </summary>
        void group(string property);
        /// <summary>
        /// 自定义条件
        /// </summary>
        /// <param name="w">查询条件sql</param>
        void SetUserWhere(string w);

        /// <summary>
        /// 获取分页sql
        /// </summary>
        /// <returns></returns>
        string GetCommandByPage();

        /// <summary>
        /// 获取分页sql
        /// </summary>
        /// <param name="idname">主键</param>
        /// <returns></returns>
        string GetCommandByPage(string idname);

        /// <summary>
        /// 获取查询总记录条数的语句
        /// </summary>
        /// <returns></returns>
        string GetCountSql();

        /// <summary>
        /// 获取查询sql
        /// </summary>
        /// <returns></returns>
        string GetCommand();

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns></returns>
        string GetWhere();

        /// <summary>
        /// 清空记录
        /// </summary>
        void reset();
    }
}
