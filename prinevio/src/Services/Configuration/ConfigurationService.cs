/*
 * Keeps a registry of configuration providers keyed by their ID and forwards to whichever one is
 * current, so the service itself acts as a provider whose ID and ApplyConfiguration follow that
 * selection. The provider given to the constructor is registered and selected first; any other
 * provider must be added with AddProvider before SetCurrentConfigById can switch to it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;

namespace prinevio.Sources.Services.Configuration
{
    public class ConfigurationService : IConfigurationService, IConfigurationProvider
    {
        public IDictionary<string, IConfigurationProvider> Providers { get; }

        public IConfigurationProvider CurrentConfig { get; private set; }

        public ConfigurationService(IConfigurationProvider defaultProvider)
        {
            Providers = new Dictionary<string, IConfigurationProvider>
            {
                [defaultProvider.ID] = defaultProvider
            };
            CurrentConfig = defaultProvider;
        }

        public void SetCurrentConfigById(string id)
        {
            // ID returns the current provider's ID, so selecting the already current provider does
            // nothing.
            if (id == ID)
                return;
            // An unknown ID is ignored silently and the current provider stays selected.
            if (Providers.ContainsKey(id))
            {
                CurrentConfig = Providers[id];
            }
        }

        public void AddProvider(IConfigurationProvider provider)
        {
            // A duplicate ID keeps the provider registered first; a later provider with the same
            // ID is dropped, not swapped in.
            if (Providers.ContainsKey(provider.ID))
                return;
            Providers.Add(provider.ID, provider);
        }

        public string ID => CurrentConfig.ID;

        public Task ApplyConfiguration(ISettableConfiguration configuration)
        {
            return CurrentConfig.ApplyConfiguration(configuration);
        }
    }
}
