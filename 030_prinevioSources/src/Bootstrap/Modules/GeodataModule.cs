using Autofac;
using SeldeTo.Core.Geodata.Autofac;
using SeldeTo.Core.Geodata.Services.Handlers;

namespace prinevio.Sources.Bootstrap.Modules
{
	public class GeodataModule : Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			// Location starts with normal accuracy and moves to high accuracy after 30 seconds, as
			// the configuration name says.
			builder.RegisterModule(
				new CrossGeodataModule
				{
					Config = CrossGeodataModuleConfiguration.HIGH_ACCURACY_AFTER_30_SECONDS
				});

            // Replaces the location error handler with one that retries when a location request
            // times out.
            builder
                .RegisterType<LocationExceptionHandlerWithRetryOnTimeoutService>()
                    .As<ILocationExceptionHandlerService>()
                    .SingleInstance();
		}
	}
}
