using System.Collections.Generic;

namespace prinevio.Configuration.Sources.Constants
{
    /// <summary>
    /// Constants of this machine's environment ("dev"): the servers are the stand-ins of
    /// stubs/Backend on the loopback name localhost.
    /// </summary>
    public static class EnvironmentConstants
    {
        public const string ENVIRONMENT_NAME = "dev";

        /// <summary>
        /// Hex form of a 256-bit AES key (AesSecureStorageService).
        /// </summary>
        public const string STORAGE_CRYPTO_KEY = "990e5587ac7ac92959375b12ccf5bcf8057c2022110eb949597954b406c69b84";

        /// <summary>
        /// A level name: read as a string by the logger facade and the remote log configuration.
        /// </summary>
        public const string LOG_MINIMUM_LEVEL = "Debug";
        public const bool LOG_ENABLED = true;
        public const int LOG_MAX_RETAINED_FILE_COUNT = 5;
        /// <summary>
        /// Hex form of a 128-bit AES key for the encrypted log export.
        /// </summary>
        public const string LOG_CRYPTO_KEY = "c7c060bac3fe0f9074f850c5007fcfa7";
        public const int LOG_CRYPTO_MAXLINES = 500;

        public const string APPCENTER_KEY_ANDROID = "0dabd416-a674-32b0-fdc2-80237b875e97";
        public const string APPCENTER_KEY_IOS = "247b2d61-f424-e86e-2e1a-f454bb8ac365";
        public const bool APPCENTER_AUTO_SEND_CRASHLOGS = false;
        public const bool APPCENTER_AUTO_SEND_APPLOGS = false;
        public const bool APPCENTER_SHOW_UPDATES = false;

        public const string PLUGIN_ASSEMBLIES = "";

        /// <summary>
        /// Every server of this environment answers on localhost, the only loopback name this
        /// machine resolves, and the pins of localhost cover them all. Each pinned host still needs
        /// its own name (one trust entry per host), so the other three are loopback names of the
        /// .localhost domain (RFC 6761) carrying the same key.
        /// </summary>
        public const string HOST_SELDETO = "localhost";
        public const string HOST_VALTEREN = "valteren.localhost";
        public const string HOST_BRASABEX = "brasabex.localhost";
        public const string HOST_SELDETO_ENRICHED_ACTUALIZATION = "actualisation.localhost";

        /// <summary>
        /// Public key of stubs/Backend/localhost.pem as X509Certificate.GetPublicKeyString gives it.
        /// </summary>
        private const string STAND_IN_SERVERS_PUBLIC_KEY = "3082010A0282010100B87EF5AA35CB2705A52585A926E20212D0CB8A7F907A9B3335C85895D0279ACCB088FB319935DB132FBC5F1A589630FF434E1C437476D1AA95174AC69045351599FA1A0CC484C77058E02C8DBEF6DD1FE6878AD46ACFF2C112EE39AC43ECF76AF24E28E65023EF53CAF5797A9E0D3CC77EE76BBF6EE8E465204934DB97D33BFE7A86A67A6C1611FF99412E7CA6509D10273A7638DCA3972B955A4EF2AE80C25121DC0E104B775769F23E526FED5355AA9CE9CE743006715D42D4691F73A1532E62ADC271CB0210C33C74560AE00F01E139D9173E50F1CD877A6BCDB37DAA8906E27324B96EE15E4E0A3EA84A4C835F8AC2679B3B35F453719290A60840D137E50203010001";
        public static readonly IEnumerable<string> API_SELDETO_PUBLIC_KEYS = new[] { STAND_IN_SERVERS_PUBLIC_KEY };
        public static readonly IEnumerable<string> VALTEREN_PUBLIC_KEYS = new[] { STAND_IN_SERVERS_PUBLIC_KEY };
        public static readonly IEnumerable<string> BRASABEX_PUBLIC_KEYS = new[] { STAND_IN_SERVERS_PUBLIC_KEY };
        public static readonly IEnumerable<string> API_SELDETO_ENRICHED_ACTUALIZATION_PUBLIC_KEYS = new[] { STAND_IN_SERVERS_PUBLIC_KEY };

        public const string HTTP_HEADER_AUTH_TOKEN_VALUE = "b5d3c1a0-brasabex-dev";
        public const string HTTP_HEADER_ENVIRONMENT_VALUE = "dev";
        public const string HTTP_HEADER_APPLICATION_VALUE = "PrineVio";

        public const string VALTEREN_CLIENT_ID = "PRINEVIO_MOBILE_DEV";
        public const string VALTEREN_CLIENT_SECRET = "8d2f1e6a9c4b7e05d3a1f2c8b6e4d9a7";

        public const string XITI_SUBDOMAIN = "logc";
        public const string XITI_SECURE_SUBDOMAIN = "logs";
        public const string XITI_SITE_ID = "000000";
        public const int XITI_SUB_SITE_ID = 1;

        public const long FIREBASE_CACHE_EXPIRATION_IN_SEC = 300;

        public const string DEFAULT_SUPPORT_EMAIL = "support-appli@employment-agency.example";
        public const string FALLBACK_MAIL_SUPPORT_RECIPIENT = "support-appli@employment-agency.example";

        public const int DAC_MAX_ATTRIBUTES = 5;

        public const int NUMBER_OF_START_BEFORE_RATING = 3;
        public const int NUMBER_OF_TRIGGER_PULLED_BEFORE_RATING = 1;

        public const string SELDETO_RECHERCHE_APPLICATION_NAME = "com.example.jobsearch";
        public const string SELDETO_EVENEMENTS_APPLICATION_NAME = "com.example.jobevents";

        public const string WEB_SITE_SELDETO = "http://www.employment-agency.example/";
        public const string WEB_SITE_STATUS_UPDATE_SELDETO = "https://actualisation.employment-agency.example";
        public const string WEB_SITE_PERSONAL_SPACE_SELDETO = "https://candidat.employment-agency.example/candidat/espacepersonnel/";

        public const string URL_WEBSERVICE_AGENCIES = ServicesUrlConstants.API + "/referentiel/v1/agences";
        public const string URL_WEBSERVICE_AGENCIES_CITIES = ServicesUrlConstants.API + "/referentiel/v1/agences-communes";
    }
}
