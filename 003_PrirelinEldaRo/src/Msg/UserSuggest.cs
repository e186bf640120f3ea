/*
 * Holds the title, related courseware code and content of one user suggestion, with no checks on
 * any value.
 */
namespace Prirelin.EldaRo.Msg
{
    /// <summary>
    /// 用户意见：标题、相关课件编码、内容
    /// </summary>
    public class UserSuggest
    {
        public string Title { get; set; }
        public string RelCode { get; set; }
        public string Content { get; set; }
    }
}
