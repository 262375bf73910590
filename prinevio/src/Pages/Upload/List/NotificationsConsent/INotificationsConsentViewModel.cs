using System.Windows.Input;

namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
    /// <summary>
    /// The notifications consent prompt: accept (turns push on) or refuse, both close the page.
    /// </summary>
    public interface INotificationsConsentViewModel : IPeViewModelBase
    {
        ICommand ConsentNotificationCommand { get; }

        ICommand RefuseConsentCommand { get; }
    }
}
