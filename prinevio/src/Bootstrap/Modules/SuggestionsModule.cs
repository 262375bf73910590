/*
 * Registers the suggestions manager, the suggestions service and the request assembler, each under
 * its interface.
 */
using Autofac;
using prinevio.Sources.Model.EnrichedActualization.Suggestions;
using prinevio.Sources.Services.Suggestions;
using prinevio.Sources.Services.Suggestions.Assemblers.Request;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class SuggestionsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // All three are singletons, so any state they hold is shared by every consumer for the
            // container's lifetime.
            builder.RegisterType<SuggestionsManager>().As<ISuggestionsManager>().SingleInstance();
            builder.RegisterType<SuggestionsService>().As<ISuggestionsService>().SingleInstance();
            builder.RegisterType<GenerateSuggestionsRequestAssembler>().As<IGenerateSuggestionsRequestAssembler>().SingleInstance();
        }
    }
}
