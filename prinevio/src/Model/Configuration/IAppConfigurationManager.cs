/*
 * Extends the readable configuration with availability and update checks, a ConfigStatusChanged
 * event, and IUpdatableModel over ConfigurationStatus.
 */
using System;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Configuration
{
    public interface IAppConfigurationManager : IAppConfiguration, IUpdatableModel<ConfigurationStatus>
    {
        event EventHandler ConfigStatusChanged;

        bool IsConfigurationAvailable();

        bool IsConfigurationUnavailable();

        bool NeedsConfigurationUpdate();
    }
}
