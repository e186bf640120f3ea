/*
 * Assembly-internal enum marking a property as select, where, order or group.
 */
namespace Taldanor.Commons.DbUtils.imp
{
    enum PropertyType
    {
        SelectProperty,
        WhereProperty,
        OrderProperty,
        GroupProperty,
    }
}
