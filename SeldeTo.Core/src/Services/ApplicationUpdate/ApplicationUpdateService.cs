/*
 * Detects an app update at app start by comparing the market version with the version last stored
 * in settings. On a first run, with nothing stored, it only records the current version. When the
 * current version compares greater than the stored one, it raises OnApplicationUpdate and then
 * stores the new version; an equal or lower version changes nothing. The check runs in the
 * OnAppStart handler subscribed in the constructor, so the service must exist before the lifecycle
 * raises that event.
 */
using System;
using Plugin.Settings.Abstractions;
using NormeZo.CrossDevice.Info;
using NormeZo.Commons.Core;
using SeldeTo.Core.Services.LifeCycle;

namespace SeldeTo.Core.Services.ApplicationUpdate
{
    public class ApplicationUpdateService : IApplicationUpdateService
    {
        private const string ApplicationVersionKey = "application_version_key";

        private readonly ISettings _settings;
        private readonly IApplicationInformationsService _applicationInformationService;
        private readonly IApplicationLifeCycle _applicationLifeCycle;

        private VersionNumber _applicationCurrentVersion;
        private string _applicationStoredVersion;

        public event Action OnApplicationUpdate;

        public ApplicationUpdateService(ISettings settings, IApplicationInformationsService applicationInformationService, IApplicationLifeCycle applicationLifeCycle)
        {
            _settings = settings;
            _applicationInformationService = applicationInformationService;
            _applicationLifeCycle = applicationLifeCycle;
            _applicationLifeCycle.OnAppStart += HandleOnAppStart;
        }

        private void HandleOnAppStart()
        {
            _applicationCurrentVersion = VersionNumber.Parse(_applicationInformationService.GetMarketVersion());
            _applicationStoredVersion = _settings.GetValueOrDefault(ApplicationVersionKey, string.Empty);

            if (string.IsNullOrWhiteSpace(_applicationStoredVersion))
            {
                _settings.AddOrUpdateValue(ApplicationVersionKey, _applicationCurrentVersion.ToString());
            }
            else if(_applicationCurrentVersion.CompareTo(_applicationStoredVersion) > 0)
            {
                OnApplicationUpdate?.Invoke();
                // Storing after the event means that if a handler throws, the old version stays
                // stored and the event fires again at the next start.
                _settings.AddOrUpdateValue(ApplicationVersionKey, _applicationCurrentVersion.ToString());
            }
        }
    }
}
