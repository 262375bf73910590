/*
 * Sets up geolocation by loading the external CrossGeolocationModule with a configuration object
 * that supplies localized popup texts. It then registers a retrying exception-handling service and
 * the app's geolocation manager as singletons.
 */
using Autofac;
using prinevio.Sources.Model.Geolocation;
using prinevio.Sources.Res;
using NormeZo.Geolocation.Autofac;
using NormeZo.Geolocation.Services.Handlers;
using NormeZo.Geolocation.Services.Handlers.Configuration;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class GeolocationModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The exception-handling configuration is created once here and handed to the module
            // for its permission, timeout and error popups.
            builder.RegisterModule(new CrossGeolocationModule
            {
                Config = CrossGeolocationModuleConfiguration.Geolocator,
                ExceptionHandlingConfig = new GeolocationExceptionHandlingConfiguration()
            });

            builder.RegisterType<GeolocationExceptionHandlingRetryableService>()
                .As<IGeolocationExceptionHandlingService>()
                .SingleInstance();

            builder.RegisterType<GeolocationManager>()
                .As<IGeolocationManager>()
                .SingleInstance();
        }
    }
    
    /// <summary>
    /// Every property is expression-bodied, so each text is read from AppResources on every access
    /// and follows the resource culture active at that moment, not the one at registration.
    /// </summary>
    internal class GeolocationExceptionHandlingConfiguration : IGeolocationExceptionHandlingConfiguration
    {
        public string GPSAuthorizationRequiredPopupTitle => AppResources.GPSAuthorizationRequiredTitle;
        public string GPSAuthorizationRequiredPopupMessage => AppResources.GPSAuthorizationRequiredMessage;
        public string GoToSystemSettingsPopupButton => AppResources.PopupGotoSystemParametersButton;
        public string DontGoToSystemSettingsPopupButton => AppResources.PopupDontGotoSystemParametersButton;
        public string GPSTimeoutPopupTitle => AppResources.GPSRetryTitle;
        public string GPSTimeoutPopupMessage => AppResources.GPSRetryMessage;
        public string GPSTimeoutContinueButton => AppResources.GPSRetryConfirmButton;
        public string GPSTimeoutCancelButton => AppResources.Cancel;
        public string GPSErrorPopupTitle => AppResources.GPSErrorTitle;
        public string GPSErrorPopupMessage => AppResources.GPSErrorMessage;
    }
}
