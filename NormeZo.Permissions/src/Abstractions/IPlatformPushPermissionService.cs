/*
 * Platform contract for push notifications. Callers register token delegates per platform, request
 * registration, and query or drop the system's notification state. PushPermissionService forwards
 * each of its matching calls here.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Permissions.Push.Enum;

namespace NormeZo.Permissions.Abstractions
{
    public interface IPlatformPushPermissionService
    {
        void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate);
        void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate);
        void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate);
        Task<PushRegistrationResult> RequestPushRegistration();
        Task<bool> IsSystemPushNotificationEnabled();
        bool IsRegisteredForRemoteNotifications();
        void UnregisterForRemoteNotifications();

    }
}
