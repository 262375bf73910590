/*
 * Keeps the push-enabled flag as the conjunction of the SDK opt-in and the system permission, and
 * raises PropertyChanged only when the flag really changes. RefreshIsPushNotificationEnabled reads
 * both sources again. TryUpdateIsPushNotificationEnabled asks for the system permission before
 * opting in; on refusal it returns false without touching the SDK or the flag. Disabling needs no
 * permission and always returns true.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Permissions.Push;
using NormeZo.Permissions.Push.Enum;

namespace NormeZo.FollowAnalytics
{
    public class PushNotificationManager : IPushNotificationManager
    {
        private readonly IPushService _pushService;
        private readonly IPushPermissionService _pushPermissionService;
        private bool _isPushNotificationEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public PushNotificationManager(IPushService pushService, IPushPermissionService pushPermissionService)
        {
            _pushService = pushService;
            _pushPermissionService = pushPermissionService;
        }

        public bool IsPushNotificationEnabled
        {
            get => _isPushNotificationEnabled;
            private set
            {
                // Equal values raise nothing, so repeated refreshes with an unchanged state notify
                // no one.
                if (_isPushNotificationEnabled != value)
                {
                    _isPushNotificationEnabled = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsPushNotificationEnabled)));
                }
            }
        }

        public async Task RefreshIsPushNotificationEnabled()
        {
            // The system state is asked only for a user who opted in.
            IsPushNotificationEnabled = _pushService.GetOptInNotifications() && await _pushPermissionService.IsSystemPushNotificationEnabled();
        }

        public async Task<bool> TryUpdateIsPushNotificationEnabled(bool isEnabled)
        {
            if (isEnabled && await _pushPermissionService.RequestPushRegistrationPermission() != PushRegistrationResult.Succeed)
            {
                return false;
            }

            // The opt-in is stored in the SDK before the flag changes, so PropertyChanged handlers
            // that read GetOptInNotifications already see the new choice.
            _pushService.SetOptInNotifications(isEnabled);
            IsPushNotificationEnabled = isEnabled;
            return true;
        }
    }
}
