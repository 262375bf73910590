using System.Collections.Generic;

namespace prinevio.Sources.Services.Configuration
{
    /// <summary>
    /// Registry of configuration providers keyed by string; providers are added one at a time, and
    /// one is selected as current by its id.
    /// </summary>
    public interface IConfigurationService
    {
        IDictionary<string, IConfigurationProvider> Providers {get;}

        IConfigurationProvider CurrentConfig { get; }

        void SetCurrentConfigById(string id);
        void AddProvider(IConfigurationProvider provider);
    }
}
