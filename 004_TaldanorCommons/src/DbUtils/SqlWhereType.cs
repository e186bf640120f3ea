/*
 * Comparison kinds for ISqlCommand.AddWhere, including three like-match variants.
 */
namespace Taldanor.Commons.DbUtils
{
    public enum SqlWhereType
    {
        EQ,NE,LT,GT,GE,LE,LIKE,LIKE_END,LIKE_START       
    }
}
