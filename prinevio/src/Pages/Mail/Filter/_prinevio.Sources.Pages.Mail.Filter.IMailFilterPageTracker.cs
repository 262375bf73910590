/*
 * Tracking hooks for the mail filter page's launch, back, clear and filter buttons, each given the
 * page view model.
 */
namespace prinevio.Sources.Pages.Mail.Filter
{
    public interface IMailFilterPageTracker
    {
        void PageLaunched(MailFilterViewModel vm);
        void BackButtonClicked(MailFilterViewModel vm);
        void ClearButtonClicked(MailFilterViewModel vm);
        void FilterButtonClicked(MailFilterViewModel vm);
    }
}
