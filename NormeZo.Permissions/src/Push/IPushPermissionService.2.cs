/*
 * Contract for push permission handling: the host app registers delegates for checking a push
 * token and for platform-specific registration, then callers query system notification state,
 * request registration with a PushRegistrationResult outcome, or unregister.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Push.Enum;

namespace NormeZo.Permissions.Push
{
    public interface IPushPermissionService
    {
        void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate);

        void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate);

        void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate);
        
        Task<bool> IsSystemPushNotificationEnabled();

        /// <summary>
        /// Takes the not-allowed popup text as four strings; the next overload takes an
        /// IPermissionConfig instead, defaulting to null.
        /// </summary>
        Task<PushRegistrationResult> RequestPushRegistrationPermission(string notAllowedMessage,
                                                                       string notAllowedTitle,
                                                                       string notAllowedOkButton,
                                                                       string notAllowedCancelButton);

        Task<PushRegistrationResult> RequestPushRegistrationPermission(IPermissionConfig config = null);
        
        bool IsRegisteredForRemoteNotifications();
        
        void UnregisterForRemoteNotifications();
    }
}
