/*
 * In-memory map from page key to status bar configuration, filled by registration calls and
 * queried by the pilot service on each navigation. Lookups are exact string matches.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Core.Services.LifeCycleState;

namespace prinevio.Sources.Services.StatusBars
{
    public class StatusBarRegistry : IStatusBarRegistry
    {
        private readonly Dictionary<string, StatusBarConfiguration> _configurationsByPageKey = new Dictionary<string, StatusBarConfiguration>();

        public void RegisterStatusBarStyleForPage(string pageKey, StatusBarConfiguration statusBarConfiguration)
        {
            // Indexer assignment lets a later registration for the same page key replace the
            // earlier one instead of throwing.
            _configurationsByPageKey[pageKey] = statusBarConfiguration;
        }

        public void RegisterStatusBarStyleForLifeCycleState(ILifeCycleState lifeCycleState, StatusBarConfiguration statusBarConfig)
        {
            throw new NotSupportedException();
        }

        public bool IsRegistered(string pageKey)
        {
            return _configurationsByPageKey.ContainsKey(pageKey);
        }

        public StatusBarConfiguration Resolve(string pageKey)
        {
            // Callers should check IsRegistered first, because an unknown key ends in
            // KeyNotFoundException.
            if (_configurationsByPageKey.TryGetValue(pageKey, out StatusBarConfiguration configuration))
            {
                return configuration;
            }

            throw new KeyNotFoundException("StatusBarRegistry: page '$" + pageKey + "' not registered");
        }
    }
}
