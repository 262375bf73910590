/*
 * Parameterless tracking hooks for the notifications consent page's launch, consent and refusal.
 */
namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
    public interface INotificationsConsentPageTracker
    {
        void PageLaunched();

        void ConsentClicked();
        void RefuseClicked();
    }
}
