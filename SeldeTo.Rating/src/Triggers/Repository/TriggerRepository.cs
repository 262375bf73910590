/*
 * Persists trigger states in the platform settings store, each under KeySuffix placed in front of
 * the trigger key.
 */
using Plugin.Settings.Abstractions;

namespace SeldeTo.Rating.Triggers.Repository
{
    public class TriggerRepository : ITriggerRepository
    {
        private readonly ISettings _applicationsSettings;

        private const string KeySuffix = "rating_trigger_";

        public TriggerRepository(ISettings applicationSettings)
        {
            _applicationsSettings = applicationSettings;
        }

        public void Save(string key, int triggerCurrentState)
        {
            _applicationsSettings.AddOrUpdateValue<int>(KeySuffix + key, triggerCurrentState);
        }

        public int Load(string key)
        {
            // Keys never saved load as 0; e.g. key "launch" is read from "rating_trigger_launch".
            return _applicationsSettings.GetValueOrDefault(KeySuffix + key, 0);
        }
    }
}
