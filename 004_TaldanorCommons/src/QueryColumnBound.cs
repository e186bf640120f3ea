/*
 * Five-way choice of which columns a query covers, from all columns down to one.
 */
namespace Taldanor.Commons
{
    public enum QueryColumnBound
    {
        AllColumns, MainColumns, SomeColumns, UserColumns, OneColumn
    }
}
