/*
 * Reads Firebase Remote Config and copies its values into a settable configuration:
 * ApplyConfiguration fetches, activates the fetched values, then maps each remote key onto a
 * configuration property. Fetch failures are reported to the crash reporter; inside
 * ApplyConfiguration they are rethrown, so nothing is activated or copied. The constructor
 * subscribes to push notifications, and a push whose params carry FIREBASE_FORCE_REFRESH set to
 * "1" triggers a fetch that ignores the cache expiration and swallows errors. That handler only
 * fetches; it does not activate or copy the values itself.
 */
using System;
using System.Threading.Tasks;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Model.Configuration;
using SeldeTo.Core.Services.Logging;
using SeldeTo.Core.Services.Version;
using NormeZo.AppCenter;
using NormeZo.Firebase.RemoteConfig;
using NormeZo.FollowAnalytics;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Configuration.Firebase
{
    public class FirebaseConfigurationProvider : IConfigurationProvider
    {
        /// <summary>
        /// The ID exposed through the ID property, under which ConfigurationService registers and
        /// selects this provider.
        /// </summary>
        public static readonly string FIREBASE_CONFIG_PROVIDER_ID = "FIREBASE_CONFIG_PROVIDER";

        /// <summary>
        /// Push notification parameter checked by ShouldRefreshFirebaseConfiguration; only the
        /// value "1" forces a refresh.
        /// </summary>
        internal const string FIREBASE_FORCE_REFRESH = "FIREBASE_FORCE_REFRESH";
        private readonly IFirebaseRemoteConfig _firebaseRemoteConfig;
        private readonly ICrashReporterService _crashReporterService;
        private readonly IPushService _pushService;

        private readonly ILogger Logger =
            Log.ForContext<FirebaseConfigurationProvider>();

        public FirebaseConfigurationProvider(IFirebaseRemoteConfig firebaseRemoteConfig, 
            ICrashReporterService crashReporterService, IPushService pushService)
        {
            _firebaseRemoteConfig = firebaseRemoteConfig;
            _crashReporterService = crashReporterService;
            _pushService = pushService;
            // Subscribing at construction means refresh pushes are handled from the moment the
            // provider exists, whether or not ApplyConfiguration has run.
            _pushService.OnMessageReceived += OnMessageReceived;
        }

        public string ID => FIREBASE_CONFIG_PROVIDER_ID;

        public async Task ApplyConfiguration(ISettableConfiguration configuration)
        {
            // Uses the default arguments: the cached expiration applies and failures are rethrown,
            // which aborts this method before ActivateFetched.
            await FetchConfiguration();
            
            // Activation makes the values just fetched the ones the Get calls below return,
            // instead of the previously active set.
            _firebaseRemoteConfig.ActivateFetched();

            configuration.StoreRatingUrl = _firebaseRemoteConfig.GetString("url_notation");

            configuration.AppEvenementsStoreUrl = _firebaseRemoteConfig.GetString("url_evenements_store");

            configuration.AppMesOffresStoreUrl = _firebaseRemoteConfig.GetString("url_mesoffres_store");

            configuration.AppMesOffresSuggestionsUrl = _firebaseRemoteConfig.GetString("url_mesoffres_suggestions");

            configuration.PrdvlVisioHelpPdfUrl = _firebaseRemoteConfig.GetString("url_visio_pdf");

            configuration.PrdvlAppVisioName = _firebaseRemoteConfig.GetString("param_visio_app");

            configuration.SupportEmailParameter = _firebaseRemoteConfig.GetString("param_mail_support");

            configuration.ActualizationCalendarUpdateDate = _firebaseRemoteConfig.GetString("param_date_push");

            // The maximum line count arrives as a long and the cast narrows it to int.
            configuration.LogConfig = new LogConfigData(
                _firebaseRemoteConfig.GetString("param_log_niveau"),
                (int) _firebaseRemoteConfig.GetLong("param_log_max_lignes"));

            configuration.AppVersionBounds = new AppVersionBounds(
                _firebaseRemoteConfig.GetString("param_version"),
                _firebaseRemoteConfig.GetString("param_min_version"),
                _firebaseRemoteConfig.GetString("url_store"));

            configuration.HomePageMessage = _firebaseRemoteConfig.GetString("message_accueil");

            configuration.ActuInfoBodyMessage = _firebaseRemoteConfig.GetString("message_info_actu_texte");

            configuration.ActuInfoTitleMessage = _firebaseRemoteConfig.GetString("message_info_actu_titre");

            // Master pilot switch: when it is false, each flag combined with it below is false
            // whatever its own remote value. For example, pilote_valteren false with pilote_dal
            // true gives IsAllocationRequestOpen false, and because && short-circuits, pilote_dal
            // is never read.
            var isValterenOpen = _firebaseRemoteConfig.GetBool("pilote_valteren");
            configuration.IsValterenOpen = isValterenOpen;
            configuration.IsAllocationRequestOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_dal");
            configuration.IsCompensationOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_indemnisation");
            configuration.IsAttestationsOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_attestation");
            configuration.IsUploadOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_upload");
            configuration.IsUnreadDocumentsCountOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_justificatifs_non_vus");
            configuration.IsAdviserOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_conseiller");
            configuration.IsPaymentsAndDebtsOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_paiements_creances");
            configuration.IsAppointmentMakingOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_prdvl");
            configuration.IsStatusChangeOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_situation");
            configuration.IsBackToWorkSimulatorOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_simulation_reprise");
            configuration.IsMailOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_courrier");
            configuration.IsUnreadMailCountOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_courriers_non_lus");
            configuration.IsDacOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_actu_enrichie");
            configuration.IsSuggestionsOpen = isValterenOpen && _firebaseRemoteConfig.GetBool("pilote_suggestions");
            // These five flags are read on their own and do not depend on the master switch.
            configuration.IsStatusUpdateOpen = _firebaseRemoteConfig.GetBool("pilote_actu_general");
            configuration.IsAgenciesOpen = _firebaseRemoteConfig.GetBool("pilote_agences");
            configuration.IsStatusUpdateCalendarOpen = _firebaseRemoteConfig.GetBool("pilote_actu_calendrier");
            configuration.IsActuInfoBlockOpen = _firebaseRemoteConfig.GetBool("pilote_actu_encart_info");
            configuration.IsDacLightOpen = _firebaseRemoteConfig.GetBool("pilote_actu_sans_demarche");
        }

        private async Task FetchConfiguration(bool needFirebaseRefresh = false, bool shouldReThrowException = true)
        {
            try
            {
                // A forced refresh passes 0 as the cache expiration, so cached values are not
                // treated as fresh; otherwise the environment constant decides how long fetched
                // values are reused.
                await _firebaseRemoteConfig.FetchAsync(
                    needFirebaseRefresh ? 0 : EnvironmentConstants.FIREBASE_CACHE_EXPIRATION_IN_SEC);
            }
            catch (Exception ex)
            {
                // The context string joins the field name, the method name and the expiration
                // constant with no separator, and it records the constant even when a forced
                // refresh passed 0.
                _crashReporterService.ReportException(ex,
                    string.Join(string.Empty, nameof(_firebaseRemoteConfig), nameof(IFirebaseRemoteConfig.FetchAsync),
                    EnvironmentConstants.FIREBASE_CACHE_EXPIRATION_IN_SEC));
                // The bare throw rethrows the original exception and keeps its stack trace.
                if (shouldReThrowException)
                    throw;
            }
        }
        
        /// <summary>
        /// An async void event handler: nothing awaits it, so it passes shouldReThrowException
        /// false and fetch failures are only reported, not raised.
        /// </summary>
        private async void OnMessageReceived(IFollowAnalyticsPushNotification followAnalyticsPushNotification)
        {
            Logger.Debug("Message received", followAnalyticsPushNotification.Params);

            if (ShouldRefreshFirebaseConfiguration(followAnalyticsPushNotification))
            {
                Logger.Debug("Refresh configuration");
                await FetchConfiguration(true, false);
            }
        }

        private bool ShouldRefreshFirebaseConfiguration(
            IFollowAnalyticsPushNotification followAnalyticsPushNotification)
        {
            // Notifications without parameters never trigger a refresh.
            if (followAnalyticsPushNotification.Params == null)
                return false;
            // Requires the key with a value exactly equal to "1"; a value such as "true" or "01"
            // does not trigger a refresh.
            return followAnalyticsPushNotification.Params.TryGetValue(FIREBASE_FORCE_REFRESH, out var value)
                   && value.Equals("1");
        }
    }
}
