/*
 * The two upload list tabs, for sent and for archived uploads.
 */
namespace prinevio.Sources.Pages.Upload.List
{
    public enum UploadListTab
    {
        UploadSent,
        UploadArchived,
    }
}
