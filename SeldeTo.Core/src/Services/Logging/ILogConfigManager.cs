/*
 * Exposes the current log configuration and raises property-change notifications.
 */
using System.ComponentModel;

namespace SeldeTo.Core.Services.Logging
{
    public interface ILogConfigManager:INotifyPropertyChanged
    {
        LogConfigData LogConfig { get; }

    }
}
