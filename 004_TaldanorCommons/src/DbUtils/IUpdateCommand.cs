/*
 * Declares an update builder: Add collects values; AddKey and AddWhere take key or free-text
 * conditions.
 */
namespace Taldanor.Commons.DbUtils
{
    public interface IUpdateCommand
    {
        string GetCommand();
        void Add(string attribute, object value);
        void AddKey(string keyName, object keyValue);
        void AddWhere(string w);
        void Reset();
    }
}
