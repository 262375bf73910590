/*
 * Public push notification contract. Callers register per-platform token delegates and request
 * registration with a settings fallback popup, whose texts come as strings or a config. They can
 * also query or cancel remote notification registration. The config overload falls back to the
 * default config when passed null.
 */
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Push.Enum;
using System;
using System.Threading.Tasks;

namespace NormeZo.Permissions.Push
{
    public interface IPushPermissionService
    {
        void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate);
        void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate);
        void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate);
        Task<PushRegistrationResult> RequestPushRegistrationPermission(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton);
        Task<PushRegistrationResult> RequestPushRegistrationPermission(IPermissionConfig config = null);
        Task<bool> IsSystemPushNotificationEnabled();
        bool IsRegisteredForRemoteNotifications();
        void UnregisterForRemoteNotifications();
    }
}
