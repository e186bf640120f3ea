namespace Taldanor.Commons.DbUtils
{
    /// <summary>
    /// Ascending is zero, so it is the default for an unset field.
    /// </summary>
    public enum StarSortDirection
    {
        /// <summary>
        /// 升序排序
        /// </summary>
        Ascending,

        /// <summary>
        /// 降序排序
        /// </summary>
        Descending
    }
}
