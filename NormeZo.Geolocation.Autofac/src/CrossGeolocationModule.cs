/*
 * Registers geolocation services with an Autofac container according to a flags value set before
 * the module loads. Load checks the flags to add geolocator and geocoder registrations as
 * singletons, takes the platform-specific services from static properties of
 * CrossGeolocationService, and registers an exception-handling configuration only when one is
 * supplied.
 */
using System;
using Autofac;
using NormeZo.Geolocation.Utils;
using NormeZo.Geolocation.Services;
using NormeZo.Geolocation.Services.Geocoding;
using NormeZo.Geolocation.Services.Geolocating;
using NormeZo.Geolocation.Services.Geolocating.PositionProvider;
using NormeZo.Geolocation.Services.Handlers.Configuration;

namespace NormeZo.Geolocation.Autofac
{
    [Flags]
    public enum CrossGeolocationModuleConfiguration
    {
        None = 0,

        Geolocator = 1 << 1,
        /// <summary>
        /// Evaluates to 6 (4 | 2), so choosing Geocoder also sets the Geolocator bit and registers
        /// both groups.
        /// </summary>
        Geocoder = 2 << 1 | Geolocator,

        All = Geocoder,
	}

    public class CrossGeolocationModule : Module
    {
        /// <summary>
        /// Because the default is Geocoder, an unconfigured module registers every service, while
        /// None registers only the optional exception configuration.
        /// </summary>
        public CrossGeolocationModuleConfiguration Config { get; set; } = CrossGeolocationModuleConfiguration.Geocoder;
        public IGeolocationExceptionHandlingConfiguration ExceptionHandlingConfig { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            if(Config.HasFlag(CrossGeolocationModuleConfiguration.Geolocator))
            {
                builder.RegisterType<GeolocationPopup>()
                       .As<IGeolocationPopup>()
                       .SingleInstance();

                builder.RegisterType<DefaultPositionProvider>()
                       .As<IPositionProvider>()
                       .SingleInstance();

                // The static property is read when the service is first resolved, not during Load,
                // and SingleInstance keeps that first value.
                builder.Register(c => { return CrossGeolocationService.GeolocatorUtilsPlatformService; })
				       .As<IGeolocatorUtilsPlatformService>()
					   .SingleInstance();

                builder.RegisterType<GeolocatorService>()
                       .As<IGeolocatorService>()
                       .SingleInstance();
            }

            if(Config.HasFlag(CrossGeolocationModuleConfiguration.Geocoder))
            {
                builder.Register(c => { return CrossGeolocationService.GeocoderPlatformService; })
                       .As<IGeocoderPlatformService>()
                       .SingleInstance();

                builder.RegisterType<GeocoderService>()
                       .As<IGeocoderService>()
                       .SingleInstance();
            }

			// When this is left null, nothing is registered for the interface.
			if(ExceptionHandlingConfig != null)
			{
				builder.RegisterInstance(ExceptionHandlingConfig)
				   .As<IGeolocationExceptionHandlingConfiguration>()
				   .SingleInstance();
			}
		}
    }
}
