/*
 * Applies a LogConfigData to the logging setup; because it is an Autofac IStartable, its Start
 * method runs when the container is built.
 */
using Autofac;
using prinevio.Sources.Model.Config.Impl;

namespace prinevio.Sources.Services.Logging
{
    public interface IDynamicLoggerConfigurator : IStartable
    {
        void Apply(LogConfigData logConfig);
    }
}
