using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Plugin.Settings;
using SeldeTo.Connect.Constants;
using SeldeTo.Connect.OAuth2.Storage.Assemblers;
using SeldeTo.Connect.OAuth2.Storage.Converters.V0;
using SeldeTo.Connect.OAuth2.Storage.Dtos.V0;
using SeldeTo.Connect.OAuth2.Storage.Services;
using NormeZo.Net.OAuth2;
using NormeZo.VersionManager;

namespace SeldeTo.Connect.Builders
{
    /// <summary>
    /// Builds the storage of the OAuth2 session: the session is saved as its versioned DTO under the
    /// default keys, the version number in the settings.
    /// </summary>
    public class SessionStorageServiceBuilder
    {
        private bool _isSecured;

        /// <summary>
        /// The session DTO goes to the secure storage instead of the settings.
        /// </summary>
        public SessionStorageServiceBuilder WithSecuredVersionManager()
        {
            _isSecured = true;
            return this;
        }

        public ISessionStorageService Build()
        {
            // The expiry date is a NodaTime Instant, which Json.NET only writes and reads back with
            // the NodaTime converters.
            var jsonSettings = new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

            var versionManager = new JsonModelVersionManagerBuilder(ConnectConstants.DEFAULT_SESSION_VERSION_STORAGE_KEY, CrossSettings.Current, jsonSettings)
                .Register<OAuth2SessionDtoV0>(ConnectConstants.DEFAULT_SESSION_DTO_STORAGE_KEY, new OAuth2SessionDtoV0Converter(), _isSecured)
                .Build<OAuth2SessionDtoV0>();

            return new SessionStorageService(new OAuth2SessionAssembler(), versionManager);
        }
    }
}
