/*
 * Download or upload task kinds as unsigned values, where zero is None.
 */
namespace Prirelin.EldaRo.Help
{
    public enum TaskType : uint
    {
        None = 0x0,
        DownloadBook = 0x1,
        DownloadMedia = 0x2,
        UploadTeaching = 0x3
    } ;
}
