/*
 * Tracking hooks for the mail list page, each given its view model. MailDetailClicked also
 * receives the MailSummary of the clicked mail.
 */
using prinevio.Sources.Model.Mail;

namespace prinevio.Sources.Pages.Mail.List
{
    public interface IMailPageTracker
    {
        void PageLaunched(IMailPageViewModel vm);
        void RetryClicked(IMailPageViewModel vm);
        void ReportAnIssueClicked(IMailPageViewModel vm);
        void BackButtonClicked(IMailPageViewModel vm);
        void FilterButtonClicked(IMailPageViewModel vm);
        void LoadMoreResultClicked(IMailPageViewModel vm);
        void MailDetailClicked(IMailPageViewModel vm, MailSummary mail);
    }
}
