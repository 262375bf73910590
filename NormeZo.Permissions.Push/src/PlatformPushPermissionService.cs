/*
 * Reports and requests push-notification availability by combining the device notification setting
 * from CrossDeviceService with two caller-supplied delegates. A token check and a registration
 * action must each be registered before IsSystemPushNotificationEnabled or RequestPushRegistration
 * runs, or those calls throw ArgumentException. The iOS-region members here do nothing or return
 * false.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.Permissions.Abstractions;
using NormeZo.Permissions.Push.Enum;

namespace NormeZo.Permissions.Push
{
    public class PlatformPushPermissionService : IPlatformPushPermissionService
    {
        /// <summary>
        /// Awaited by IsSystemPushNotificationEnabled; stays null until
        /// RegisterHasPushTokenDelegate runs.
        /// </summary>
        private Func<Task<bool>> _hasPushTokenDelegate;

        /// <summary>
        /// Invoked by RequestPushRegistration; stays null until
        /// RegisterPushRegistrationDelegateAndroid runs.
        /// </summary>
        private Action _pushRegistrationDelegate;

        public void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate)
        {
            _hasPushTokenDelegate = hasPushTokenDelegate;
        }

        public void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate)
        {
        }

        public void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate)
        {
            _pushRegistrationDelegate = pushRegistrationDelegate;
        }

        public async Task<bool> IsSystemPushNotificationEnabled()
        {
            CheckHasPushTokenDelegateRegistration();

            // The && short-circuits, so when device notifications are off the token delegate is
            // never awaited and the result is false.
            return CrossDeviceService.DeviceSettings.IsNotificationEnabled() &&
                   await _hasPushTokenDelegate();
        }

        public Task<PushRegistrationResult> RequestPushRegistration()
        {
            CheckPushRegistrationDelegateRegistration();

            // The delegate runs synchronously and returns nothing, so the result depends only on
            // the notification setting read after it.
            _pushRegistrationDelegate();
            return
                Task.FromResult(CrossDeviceService.DeviceSettings.IsNotificationEnabled()
                        ? PushRegistrationResult.Succeed
                        : PushRegistrationResult.Failed);
        }

        private void CheckHasPushTokenDelegateRegistration()
        {
            if (_hasPushTokenDelegate == null)
            {
                throw new ArgumentException("HasPushTokenDelegate is null or has not been registered");
            }
        }

        private void CheckPushRegistrationDelegateRegistration()
        {
            if (_pushRegistrationDelegate == null)
            {
                throw new ArgumentException("PushRegistrationDelegate is null or has not been registered");
            }
        }

        #region Methods that are only relevant on iOS

        public bool IsRegisteredForRemoteNotifications()
        {
            // No registration state is kept, so this always reports false.
            return false;
        }

        public void UnregisterForRemoteNotifications()
        {
        }

        #endregion
    }
}
