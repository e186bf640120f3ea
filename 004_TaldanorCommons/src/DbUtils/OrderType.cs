/*
 * An enum of DESC and ASC, marked obsolete; StarSortDirection also offers ascending and
 * descending.
 */
using System;

namespace Taldanor.Commons.DbUtils
{
    [Obsolete]
    public enum OrderType
    {
        DESC,ASC
    }
}
