/*
 * Registers geodata services by adding CrossGeodataModule with the Geocoder configuration. It then
 * registers LocationExceptionHandlerWithRetryOnTimeoutService as the single shared
 * ILocationExceptionHandlerService.
 */
using Autofac;
using SeldeTo.Core.Geodata.Autofac;
using SeldeTo.Core.Geodata.Services.Handlers;

namespace prinevio.Sources.Bootstrap.Modules
{
	public class GeodataModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Every geodata service: Geocoder includes the others (SeldeTo.Core.Geodata has no accuracy presets).
			builder.RegisterModule(
				new CrossGeodataModule
				{
					Config = CrossGeodataModuleConfiguration.Geocoder
				});

            builder
                .RegisterType<LocationExceptionHandlerWithRetryOnTimeoutService>()
                    .As<ILocationExceptionHandlerService>()
                    .SingleInstance();
		}
	}
}
