/*
 * Eight icon kinds for course items, four of them file types.
 */
namespace Prirelin.EldaRo.Course
{
    public enum CourseIcon
    {
        BOOK_COLL,
        BOOK_EXP,
        CON_COLL,
        CON_EXP,
        FILE_WORD,
        FILE_PPT,
        FILE_MEDIA,
        FILE_OTHER
    } ;
}
