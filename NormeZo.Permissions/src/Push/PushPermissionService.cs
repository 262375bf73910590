/*
 * Requests push registration through the platform service. When that does not succeed, it shows a
 * popup offering notification settings, waits for the user to come back, and reports whether
 * notifications are now enabled. Both public request overloads end in the same private routine;
 * the config overload reads its texts from the given or default config. The remaining members
 * forward directly to the platform service.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Permissions.Abstractions;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Push.Enum;
using NormeZo.Permissions.Utils;

namespace NormeZo.Permissions.Push
{
    public class PushPermissionService : IPushPermissionService
    {
        private readonly IPermissionConfig _defaultConfig;
        private readonly IPlatformPushPermissionService _platformPushPermission;
        private readonly IDevicePermissionsUtilsService _permissionsUtils;

        public PushPermissionService(IPermissionConfig defaultConfig,
                                     IPlatformPushPermissionService platformPushPermission,
                                     IDevicePermissionsUtilsService permissionsUtils)
        {
            _defaultConfig = defaultConfig;
            _platformPushPermission = platformPushPermission;
            _permissionsUtils = permissionsUtils;
        }

        public Task<bool> IsSystemPushNotificationEnabled()
        {
            return _platformPushPermission.IsSystemPushNotificationEnabled();
        }

        public void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate)
        {
            _platformPushPermission.RegisterHasPushTokenDelegate(hasPushTokenDelegate);
        }

        public void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate)
        {
            _platformPushPermission.RegisterPushTokenRefreshDelegateiOS(pushTokenRefreshDelegate);
        }

        public void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate)
        {
            _platformPushPermission.RegisterPushRegistrationDelegateAndroid(pushRegistrationDelegate);
        }

        // Keep this method for retro compatibility
        public Task<PushRegistrationResult> RequestPushRegistrationPermission(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            return RequestPushPermission(notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
        }

        public Task<PushRegistrationResult> RequestPushRegistrationPermission(IPermissionConfig config = null)
        {
            // A null config picks the injected default. Either way, its NotAllowedPopupConfig is
            // dereferenced without a null check, so it has to be present.
            var permConfig = config ?? _defaultConfig;
            var notAllowedPopupConfig = permConfig.NotAllowedPopupConfig;
            return RequestPushPermission(notAllowedPopupConfig.Message, notAllowedPopupConfig.Title, notAllowedPopupConfig.OkButton, notAllowedPopupConfig.CancelButton);
        }

        private async Task<PushRegistrationResult> RequestPushPermission(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            // Only a Succeed result skips the popup; any other value takes the settings route.
            PushRegistrationResult result = await _platformPushPermission.RequestPushRegistration();
            if (result == PushRegistrationResult.Succeed)
            {
                return result;
            }

            // Returns once the user taps a button. If they chose settings, it also waits until the
            // app regains focus, so the check below sees the state after their visit.
            bool response = await _permissionsUtils.ShowNotificationSettingsPopupAndWaitForResult(notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
            if (!response)
            {
                // Failed means the user declined to open settings, or went there and left
                // notifications off.
                return PushRegistrationResult.Failed;
            }

            // Rereads the system switch instead of requesting registration again. A user who
            // enabled notifications in settings gets Succeed; one who left them off gets Failed.
            var finalResult = await _platformPushPermission.IsSystemPushNotificationEnabled();
            return finalResult ? PushRegistrationResult.Succeed : PushRegistrationResult.Failed;
        }

        public bool IsRegisteredForRemoteNotifications()
        {
            return _platformPushPermission.IsRegisteredForRemoteNotifications();
        }

        public void UnregisterForRemoteNotifications()
        {
            _platformPushPermission.UnregisterForRemoteNotifications();
        }
    }
}
