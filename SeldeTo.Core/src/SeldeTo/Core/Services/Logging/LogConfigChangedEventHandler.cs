/*
 * Declares a callback that receives a LogConfigData instance, for use with log configuration
 * change notifications.
 */
using SeldeTo.Core.Services.Logging;

namespace SeldeTo.Core.Services.Logging
{
    public delegate void LogConfigChangedEventHandler(LogConfigData LogConfig);
}
