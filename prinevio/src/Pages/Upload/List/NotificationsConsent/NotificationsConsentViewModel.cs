/*
 * Drives the notifications consent page. Each appearance logs a launch. Accepting asks the push
 * manager to enable notifications, then navigates back. Refusing logs a refusal, then navigates
 * back. GoBack is overridden to log a refusal too, so leaving by that path counts as refusing.
 * Both commands call base.GoBack instead, which avoids logging a second refusal.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.FollowAnalytics;
using NormeZo.Utils.Commands;
using Task = System.Threading.Tasks.Task;

namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
    public class NotificationsConsentViewModel : PeViewModelBase, INotificationsConsentViewModel
    {
        readonly IPushNotificationManager _pushPermissionManager;
        readonly INotificationsConsentPageTracker _tracker;

        private ICommand _consentNotificationCommand;
        private ICommand _refuseConsentCommand;

        public NotificationsConsentViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IPushNotificationManager pushNotificationManager,
            INotificationsConsentPageTracker tracker) : base(session, navigationService)
        {
            _pushPermissionManager = pushNotificationManager;
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override Task GoBack()
        {
            _tracker.RefuseClicked();
            return base.GoBack();
        }

        /// <summary>
        /// Built once on first access and then reused.
        /// </summary>
        public ICommand ConsentNotificationCommand => _consentNotificationCommand ?? (_consentNotificationCommand = new ExclusiveCommand(async () =>
        {
            // Consent is logged only after this awaited call finishes; if it throws, no click is
            // recorded and navigation is skipped.
            await _pushPermissionManager.TryUpdateIsPushNotificationEnabled(true);
            _tracker.ConsentClicked();
            await base.GoBack();
        }));

        public ICommand RefuseConsentCommand => _refuseConsentCommand ?? (_refuseConsentCommand = new ExclusiveCommand(async () =>
        {
            _tracker.RefuseClicked();
            await base.GoBack();
        }));
    }
}
