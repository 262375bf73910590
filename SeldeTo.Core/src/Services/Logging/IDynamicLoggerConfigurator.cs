/*
 * Applies a log configuration and reports success as a boolean. As an Autofac IStartable, it can
 * be started automatically when the container is built.
 */
using SeldeTo.Core.Services.Logging;

namespace SeldeTo.Core.Services.Logging
{
    public interface IDynamicLoggerConfigurator:Autofac.IStartable
    {
        bool ApplyConfig(LogConfigData logConfig);
    }
}
