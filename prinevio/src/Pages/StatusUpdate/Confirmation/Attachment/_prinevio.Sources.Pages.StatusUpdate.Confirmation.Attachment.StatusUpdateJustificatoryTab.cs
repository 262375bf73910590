/*
 * The two tabs of the status update justificatory choice, APP and POST.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public enum StatusUpdateJustificatoryTab
    {
        APP,
        POST
    }
}
