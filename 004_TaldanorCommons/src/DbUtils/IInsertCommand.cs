/*
 * Declares an insert builder: Add collects attribute values, GetCommand returns the statement
 * text.
 */
namespace Taldanor.Commons.DbUtils
{
    public interface IInsertCommand
    {
        string GetCommand();
        void Add(string attribute, object value);
        void Reset();
    }
}
