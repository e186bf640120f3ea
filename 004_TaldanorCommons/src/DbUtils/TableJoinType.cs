/*
 * Join kinds taken by the ISelectCommand.AddTranslate overloads that accept a join type.
 */
namespace Taldanor.Commons.DbUtils
{
    public enum TableJoinType
    {
        Right,Left,Inner
    }
}
