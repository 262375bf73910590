using Autofac;
using NormeZo.FollowAnalytics;
using NormeZo.Permissions.Push;

namespace prinevio.Sources.Bootstrap
{
    public partial class AppServicesConfigurator
    {
        /// <summary>
        /// The push permission service knows neither the token nor the registration: it asks the
        /// FollowAnalytics push service, as AppInit.RefreshPushToken does at start.
        /// </summary>
        private void ConfigurePushPermissionService()
        {
            var pushPermissionService = _container.Resolve<IPushPermissionService>();
            var pushService = _container.Resolve<IPushService>();

            pushPermissionService.RegisterHasPushTokenDelegate(pushService.HasPushToken);
            pushPermissionService.RegisterPushRegistrationDelegateAndroid(pushService.RegisterForPush);
            pushPermissionService.RegisterPushTokenRefreshDelegateiOS(pushService.RefreshPushToken);
        }
    }
}
