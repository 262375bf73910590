/*
 * Holds platform configurations keyed by their ID in a stateful repository, tracks which one is
 * current, and raises OnCurrentConfigChanged whenever the current one is set. The constructor
 * registers a default configuration before any other can be added. Both ways of setting the
 * current configuration store only its ID in the repository, and the event starts with an empty
 * delegate, so raising it needs no null check.
 */
using System;
using System.Collections.Generic;
using NormeZo.Commons.Services.Repository;

namespace SeldeTo.Core.Services.Platform
{
    public class PlatformConfigurationService : IPlatformConfigurationService, IPlatformConfigurationProvider
    {
        public event Action<IPlatformConfiguration> OnCurrentConfigChanged = delegate { };

        private SimpleStatefulRepositoryService<string, IPlatformConfiguration> _repository
            = new SimpleStatefulRepositoryService<string, IPlatformConfiguration>();

        public PlatformConfigurationService(IPlatformConfiguration defaultConfig)
        {
            Add(defaultConfig);
        }

        public void Add(IPlatformConfiguration config)
        {
            _repository.Register(config.ID, config);
        }

        public bool Remove(IPlatformConfiguration config)
        {
            return _repository.Unregister(config.ID);
        }

        public ICollection<IPlatformConfiguration> Configurations
        {
            get { return _repository.Values; }
        }

        public IPlatformConfiguration CurrentConfig
        {
            get { return _repository.Current; }
            set
            {
                _repository.CurrentName = value.ID;
                OnCurrentConfigChanged(value);             }
        }

        public void SetCurrentConfigByID(string id)
        {
            _repository.CurrentName = id;
            // The event receives whatever the repository resolves as current for that ID, not an
            // object from the caller.
            OnCurrentConfigChanged(_repository.Current);
        }

        public ICollection<string> ConfigurationIDs
        {
            get { return _repository.Names; }
        }

        public int Count
        {
            get { return _repository.Count; }
        }
    }
}
