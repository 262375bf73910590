/*
 * Holds app-wide const and static read-only settings: timeouts, cache lifetimes, external site
 * addresses and app identifiers, deep-link hosts and UI limits. Values that depend on the build
 * environment are read from EnvironmentConstants.
 */
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Constants
{
    public static class AppConstants
    {
        /// <summary>
        /// Being const, any check on DebugEnabled is fixed at compile time.
        /// </summary>
        public const bool DebugEnabled = false;
        /// <summary>
        /// 30 * 60 = 1800 seconds, which is thirty minutes.
        /// </summary>
        public const int TIME_OUT_LOGIN_IN_SECONDS = 30 * 60;

        /// <summary>
        /// maximum de jours d'affichage d'une actualisation
        /// au bout de 30 j c'est inutile de l'afficher
        /// </summary>
        public const int MAX_IS_PERIOD = 30;
        /// <summary>
        /// TimeSpan cannot be const, so the timeouts are static readonly. Uploads get 300 seconds,
        /// five times the 60 seconds of ordinary requests.
        /// </summary>
        public static readonly TimeSpan HTTP_REQUEST_TIMEOUT = TimeSpan.FromSeconds(60);
        public static readonly TimeSpan UPLOAD_FILE_HTTP_REQUEST_TIMEOUT = TimeSpan.FromSeconds(300);
        /// <summary>
        /// 60000 milliseconds is one minute.
        /// </summary>
        public const long APPLICATION_MIN_SLEEP_TIME_MS_BEFORE_NOTIFY = 60000;
        /// <summary>
        /// Keys are lowercase so that AppInit can look them up by the lowercased platform name. The
        /// wrapper blocks changes through this reference.
        /// </summary>
        public static readonly ReadOnlyDictionary<string, string> APPCENTER_KEY_BY_OS = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>
        {
            {"ios", EnvironmentConstants.APPCENTER_KEY_IOS},
            {"android", EnvironmentConstants.APPCENTER_KEY_ANDROID}
        });
        /// <summary>
        /// Both TTLs are in seconds: 60 for the normal cache and 1 for the short one.
        /// </summary>
        public const long CACHE_SERVICE_TTL_SECONDS = 60;

        public const long SHORT_CACHE_SERVICE_TTL_SECONDS = 1;

        public const string WEB_SITE_SELDETO = "http://www.employment-agency.example/";
        public const string WEB_SITE_STATUS_UPDATE_SELDETO = "https://actualisation.employment-agency.example";
        public const string WEB_SITE_PERSONAL_SPACE_SELDETO = "https://candidat.employment-agency.example/candidat/espacepersonnel/";
        public const string WEB_SITE_PERSONAL_SPACE_MY_ACCOUNT_SELDETO = "https://candidat.employment-agency.example/espacepersonnel/moncompte";
        public const string WEB_SITE_REGISTRATION_SELDETO = "https://candidat.employment-agency.example/inscription/";
        public const string WEB_SITE_PRDVL_DASHBOARD_SELDETO = "https://candidat.employment-agency.example/prise-rdv/tableau-de-bord";
        public const string SELDETO_CONTACT_CENTER_PHONE_NUMBER = "3000";
        public const string SELDETO_RECHERCHE_APPLICATION_NAME = "com.example.jobsearch";
        public const string SELDETO_EVENEMENTS_APPLICATION_NAME = "com.example.jobevents";
        public const string SELDETO_FORMATION_APPLICATION_NAME = "com.example.jobtraining";

        public const string OPEN_URL_IN_APP_LINK_HOST = "openurl";
        /// <summary>
        /// Holds only the openurl host.
        /// </summary>
        public static readonly ImmutableList<string> LINK_HOSTS = ImmutableList.Create(OPEN_URL_IN_APP_LINK_HOST);
        /// <summary>
        /// 1024 * 1024 = 1,048,576 bytes.
        /// </summary>
        public const long MIN_REQUIRED_FREE_DISK_SPACE_BYTES = 1024 * 1024; // 1 Mo

        public const string LOGIN_COMMAND_DOMAIN = "loginCommandDomain";
        public const string PIN_CODE_COMMAND_DOMAIN = "pinCodeCommandDomain";

        public const int SNACKBAR_SHOW_DURATION = 5000;
        public const string DATE_FORMAT_ACCESSIBLE = "d MMMM yyyy";
        public const int PINCODE_VERIFICATION_MAX_ATTEMPTS = 3;

        public const string ANDROID_DEFAULT_NOTIFICATION_CHANNEL_ID = "MonEspace";
		public const int ATTESTATION_MAX_NUMBER_OF_MONTHS = 24;
        public const int MIN_DELAY_SEARCH_PLACE_SERVICE_CALLS = 500;
        public const int SETTINGS_COMMIT_DELAY_MS = 300;
		
		public const int MAIL_PAGINATION_SIZE = 50;
    }
}
