/*
 * Registers the in-memory cache behind ICache; each resolve builds a separate cache with a
 * 60-second duration and a maximum size of 20, so two consumers never share one.
 */
using Autofac;
using NodaTime;
using NormeZo.Cache;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class CacheModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register((c) => new InMemoryCache(Duration.FromSeconds(60), maxCacheSize: 20))
                .As<ICache>()
                .InstancePerDependency();
        }
    }
}
