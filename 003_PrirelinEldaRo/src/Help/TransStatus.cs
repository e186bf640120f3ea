/*
 * Three status values; the default value, zero, is Start rather than a result.
 */
namespace Prirelin.EldaRo.Help
{
    public enum TransStatus
    {
        Start,
        Success,
        Fail
    } ;
}
