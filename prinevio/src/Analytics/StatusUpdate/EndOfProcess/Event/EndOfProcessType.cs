/*
 * End-of-process variants: without an attachment, three attachment paths, or upload.
 */
namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event
{
    public enum EndOfProcessType
    {
        WithoutAttachment,
        WithAttachmentsAppTab,
        WithAttachmentMailTab,
        WithAttachmentBack,
        Upload
    }
}
