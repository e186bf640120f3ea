using System.Web;
namespace Taldanor.Commons
{
    /// <summary>
    /// 图片处理类型
    /// </summary>
    public enum ImageMakeModel
    {
        HW,//指定高宽缩放（可能变形）
        H,//指定高，宽按比例
        W,//指定宽，高按比例
        CUT//指定高宽裁减（不变形）
    }
    /// <summary>
    /// 创建图片类型
    /// </summary>
    public enum ImageType
    {
        /// <summary>
        /// GIF, JPG and BMP are numbered 0 to 2 in order, so append rather than insert.
        /// </summary>
        GIF, JPG, BMP
    }
}
