/*
 * Keeps one random identifier per settings key: the first call for a key generates one and stores
 * it, and later calls read it back from settings.
 */
using System;
using NormeZo.Utils.Extensions.Randoms;
using Plugin.Settings.Abstractions;

namespace SeldeTo.Core.Services.Identifiers
{
    public class UUIDService : IUUIDService
    {
        private readonly ISettings _settings;
        private readonly Random _random;

        public UUIDService(ISettings settings)
        {
            _settings = settings;
            _random = new Random();
        }

        public string GetUUID(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                // Null, empty and whitespace-only keys are rejected before settings are touched.
                throw new ArgumentException("Key parameter must not be null or whitespace");
            }

            string uuid = _settings.GetValueOrDefault<string>(key, null);
            // An empty stored value is treated like a missing one and replaced.
            if (string.IsNullOrEmpty(uuid))
            {
                // _random is assigned in the constructor.
                uuid = _random.NextGuid();
                _settings.AddOrUpdateValue(key, uuid);
            }
            return uuid;
        }
    }
}
