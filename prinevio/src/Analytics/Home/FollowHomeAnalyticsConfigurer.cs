/*
 * Builds the analytics record of how a user leaves the home page. Initialize binds tracker keys
 * and three service events to handlers. Each handler calls LoadExitEvent, which writes an exit
 * action and a snapshot of every tile's status into one shared pending event. When either home
 * screen is exited, HandleScreenExiting tags that pending event with the destination screen and
 * replaces it with an empty one, so only the last action chosen before leaving is reported.
 * HandlePageLaunched tags the connected or disconnected home screen and keeps the view model that
 * other handlers reuse; Initialize must run before any handler, because the pending event does not
 * exist until then.
 */
using System;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Pages.Home.ConnectionBar;
using prinevio.Sources.Pages.Home.InformationsAndLoginHeader;
using prinevio.Sources.Pages.Home.MenuItems.Agency;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Home.MenuItems.StatusUpdate;
using prinevio.Sources.Pages.Home.Candidate;
using prinevio.Sources.Services.Auth.Filters;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using Xamarin.Forms;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Analytics.Home
{
    /// <summary>
    /// Typed on IHomeViewModel, so handlers registered through the inherited RegisterScreen and
    /// RegisterEvent receive the home view model directly.
    /// </summary>
    public class FollowHomeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<IHomeViewModel>
    {
        /// <summary>
        /// Screen names tagged by HandlePageLaunched; they are also the only screens whose exit
        /// HandleScreenExiting reports.
        /// </summary>
        public const string ECRAN_ACCUEIL_DECONNECTE = "Accueil déconnecté";
        public const string ECRAN_ACCUEIL_CONNECTE = "Accueil connecté";

        /// <summary>
        /// Name given to every pending exit event that Reset creates.
        /// </summary>
        public const string EVT_ON_LEAVING = "Accueil";

        /// <summary>
        /// Attribute keys on the exit event, one per home tile. The regular path computes each of
        /// them, while the candidate path writes fixed placeholders for all but the agency and Mes
        /// Offres tiles.
        /// </summary>
        private const string STATUS_TILE_CALENDAR = "Calendrier notification";
        private const string STATUS_TILE_ACTU = "StatutActualisation";
        private const string STATUS_TILE_AGENCY = "StatutAgence de rattachement";
        private const string STATUS_TILE_MAILS = "StatutCourriers";
        private const string STATUS_TILE_MAIL_COUNT = "Nb Courriers non lus";
        private const string STATUS_TILE_COMPENSATION = "StatutIndemnisation";
        private const string STATUS_TILE_COMPENSATION_TYPE = "StatutIndemnisation type";
        private const string SUBSTATUS_TILE_COMPENSATION_DAL = "SousStatutIndemnisation DAL";
        private const string SUBSTATUS_TILE_COMPENSATION_BIS = "SousStatutIndemnisation Indemnisation";
        private const string STATUS_TILE_JUSTIFICATIVES = "StatutJustificatifs";
        private const string STATUS_TILE_AGENT = "StatutConseiller";
        private const string STATUS_TILE_SITUATION = "StatutSituation";
        private const string STATUS_TILE_ATTESTATION = "StatutAttestation";
        private const string STATUS_TILE_DISCOVER_APP_MYOFFERS = "StatutDécouvrez Mes Offres";
        private const string STATUS_TILE_DISCOVER_APP_EVENTS = "StatutDécouvrez Evénements";
        private const string HAS_USER_AGENCY = "Agence de rattachement";

        /// <summary>
        /// Placeholders written in place of a tile's value by the five-argument SetValue. NOT_OPEN
        /// and UNAVAILABLE are also returned directly by the state helpers, so both routes produce
        /// identical text.
        /// </summary>
        private const string LOADING = "Chargement";
        private const string UNAVAILABLE = "Connexion impossible";
        private const string NOT_OPEN = "Service indisponible";

        /// <summary>
        /// Key that HandleConnectionSucceded only writes into log messages.
        /// </summary>
        private const string LOGIN_SUCCESS_PROFILE_ATTRIBUTE = "Nombre de connexions réussies";

        /// <summary>
        /// Same text as HAS_USER_AGENCY, but used as a user profile attribute key rather than as an
        /// event attribute.
        /// </summary>
        private const string USER_AGENCY_PROFILE_ATTRIBUTE_KEY = "Agence de rattachement";

        /// <summary>
        /// Each of these services exposes an event that Initialize subscribes to.
        /// </summary>
        private readonly IPinCodeManager _pinCodeManager;
        private readonly IAuthFilterService _authFilterService;
        private readonly IValterenSessionManager _valterenSessionManager;

        /// <summary>
        /// Last view model passed to HandlePageLaunched, read by handlers whose payload is another
        /// view model or no view model at all. It is null until the first launch, and LoadExitEvent
        /// then records only the exit action.
        /// </summary>
        private IHomeViewModel _viewModel;
        /// <summary>
        /// Pending event filled by LoadExitEvent and replaced by Reset after each home exit, so
        /// values from an earlier visit do not carry into the next report.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// Login state seen at the previous launch; null means there has been no launch yet, which
        /// keeps the first launch from counting as a state change.
        /// </summary>
        private bool? _lastIsLoggedIn;

        public FollowHomeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, IPinCodeManager pinCodeManager, IAuthFilterService authFilterService,
        IValterenSessionManager valterenSessionManager
        ) : base(followAnalytics)
        {
            _pinCodeManager = pinCodeManager;
            _authFilterService = authFilterService;
            _valterenSessionManager = valterenSessionManager;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The screen handler tags the screen view. Most event handlers only set the exit
            // action and the tile snapshot, and nothing is reported until the home screen is
            // exited.
            RegisterScreen("HomePageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("HomePageTracker.AgencyItemClicked", HandleAgencyItemClicked);
            RegisterEvent("HomePageTracker.AgentItemClicked", HandleAgentItemClicked);
            RegisterEvent("HomePageTracker.AttestationItemClicked", HandleAttestationItemClicked);
            RegisterEvent("HomePageTracker.CalendarItemClicked", HandleCalendarItemClicked);
            RegisterEvent("HomePageTracker.CompensationItemClicked", HandleCompensationItemClicked);
            RegisterEvent("HomePageTracker.MailItemClicked", HandleMailItemClicked);
            RegisterEvent("HomePageTracker.AppMyOffersItemClicked", HandleAppMyOffersItemClicked);
            RegisterEvent("HomePageTracker.AppEventsItemClicked", HandleAppEventsItemClicked);
            RegisterEvent("HomePageTracker.SearchAgenciesItemClicked", HandleSearchAgenciesItemClicked);
            RegisterEvent("HomePageTracker.StatusChangeItemClicked", HandleStatusChangeItemClicked);
            RegisterEvent("HomePageTracker.StatusUpdateItemClicked", HandleStatusUpdateItemClicked);
            RegisterEvent("HomePageTracker.UploadItemClicked", HandleUploadItemClicked);
            RegisterEvent("HomePageTracker.UploadSendFilesItemClicked", HandleUploadSendFilesItemClicked);
            RegisterEvent("HomePageTracker.PaymentsItemClicked", HandlePaymentsItemClicked);
            RegisterEvent("HomePageTracker.NotManagedItemForUserClicked", HandleNotManagedItemForUserClicked);

            // These payloads are not the home view model, so their handlers ignore the argument
            // and use the _viewModel stored at page launch.
            FollowAnalytics.RegisterEvent<IHomeInformationsAndLoginHeaderViewModel>("HomePageTracker.loginButtonClicked", HandleLoginButtonClicked);
            FollowAnalytics.RegisterEvent<IHomeInformationsAndLoginHeaderViewModel>("HomePageTracker.InformationsButtonClicked", HandleInformationsButtonClicked);
            FollowAnalytics.RegisterEvent<IConnectionBarViewModel>("HomePageTracker.loginButtonFromBannerClicked", HandleLoginButtonFromBannerClicked);
            FollowAnalytics.RegisterEvent("OAuth2WebConnectionPageTracker.connectionSucceded", HandleConnectionSucceded);
            FollowAnalytics.RegisterEvent<ICandidateHomeViewModel>("HomePageTracker.CandidateHomeWebsiteButtonClicked", HandleCandidateVisitWebsiteClicked);

            // Service events that lead away from the home page without a tile tap: pin code check,
            // login renewal and unmanaged user detection. Each one sets its own exit action.
            _pinCodeManager.WillAskAndVerifyPinCode += HandleOnWillAskAndVerifyPinCode;
            _authFilterService.LoginWillBeRenew += HandleOnLoginWillBeRenew;
            _valterenSessionManager.UnmanagedUserDetected += HandleOnUnmanagedUserDetected;

            // Creates the first pending event. Before this line _exitEvent is null, and any call
            // to LoadExitEvent would throw.
            Reset();
        }

        private void Reset()
        {
            // A fresh event carries no exit action and no tile attributes.
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens are ignored and leave the pending event intact.
            if (e.Info.ScreenName == ECRAN_ACCUEIL_CONNECTE || e.Info.ScreenName == ECRAN_ACCUEIL_DECONNECTE)
            {
                // Hands the accumulated event and the destination screen name to TagExitEvent,
                // then starts an empty event for the next visit.
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        /// <summary>
        /// Logger scoped to this class. atilogger is scoped by a context name given as a string, so
        /// its entries appear under that name.
        /// </summary>
        private readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<FollowHomeAnalyticsConfigurer>();
        private readonly ILogger atilogger = NormeZo.LoggerFacade.Log.ForContext("SeldeTo.Analytics.Providers.AtInternet.IAtInternetFacade");


        public void HandlePageLaunched(IHomeViewModel vm)
        {
            // Stored before tagging, so handlers that lack the home view model read the current
            // one.
            _viewModel = vm;

            if (vm.IsLoggedIn)
            {
                // Only a change since the previous launch counts. For example, false then true
                // preloads "Connexion auto", and true then false preloads "Expiration session"; on
                // the first launch (null) or with an unchanged state, nothing is loaded.
                if (_lastIsLoggedIn != null && _lastIsLoggedIn.Value != vm.IsLoggedIn)
                {
                    LoadExitEvent(vm, "Connexion auto");
                }
                FollowAnalytics.TagScreen(ECRAN_ACCUEIL_CONNECTE);
            }
            else
            {
                if (_lastIsLoggedIn != null && _lastIsLoggedIn.Value != vm.IsLoggedIn)
                {
                    LoadExitEvent(vm, "Expiration session");
                }

                FollowAnalytics.TagScreen(ECRAN_ACCUEIL_DECONNECTE);
            }

            // Saved after the comparison, so the next launch compares against this one.
            _lastIsLoggedIn = vm.IsLoggedIn;
        }

        /// <summary>
        /// Each tile handler overwrites the exit action and refreshes the tile snapshot. If several
        /// tiles are tapped before the screen is left, the last one wins.
        /// </summary>
        public void HandleAgencyItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile agence");
        }

        public void HandleAgentItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile conseiller");
        }

        public void HandleAttestationItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile attestations");
        }

        public void HandleCalendarItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Calendrier");
        }

        public void HandleCompensationItemClicked(IHomeViewModel vm)
        {
            LoadExitEvent(vm, "Tuile indemnisation");
        }

        public void HandleMailItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile courriers");
        }

        public void HandleUploadSendFilesItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Envoyer un justificatif");
        }

        public void HandlePaymentsItemClicked(IHomeViewModel vm)
        {
            LoadExitEvent(vm, "Historique des paiements");
        }

        public void HandleNotManagedItemForUserClicked(IHomeViewModel vm)
        {
            LoadExitEvent(vm, "Incitation inscription");
        }

        /// <summary>
        /// Besides loading the exit action, this tags an exit screen immediately: the app itself
        /// when it can be opened, otherwise the store for the running platform. iOS gives
        /// "AppStore", and any other platform gives "PlayStore".
        /// </summary>
        public void HandleAppMyOffersItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile Mes Offres");
            if (vm.AppMyOffersContext.CanOpenApp) {
                FollowAnalytics.TagExitScreen("Mes Offres");
            } else if (Device.RuntimePlatform == Device.iOS) {
                FollowAnalytics.TagExitScreen("AppStore");
            } else {
                FollowAnalytics.TagExitScreen("PlayStore");
            }
        }

        public void HandleAppEventsItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile Evénements");
            if (vm.AppEventsContext.CanOpenApp) {
                FollowAnalytics.TagExitScreen("Evénements");
            } else if (Device.RuntimePlatform == Device.iOS) {
                FollowAnalytics.TagExitScreen("AppStore");
            } else {
                FollowAnalytics.TagExitScreen("PlayStore");
            }
        }

        public void HandleSearchAgenciesItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Recherche d’agence");
        }

        public void HandleStatusChangeItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile situation");
        }

        public void HandleStatusUpdateItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile actu");
        }

        public void HandleUploadItemClicked(IHomeViewModel vm) {
            LoadExitEvent(vm, "Tuile justificatifs");
        }

        /// <summary>
        /// The header view model argument is not read; the snapshot comes from _viewModel.
        /// </summary>
        public void HandleLoginButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm)
        {
            LoadExitEvent(_viewModel, "Connexion");
        }

        public void HandleLoginButtonFromBannerClicked(IConnectionBarViewModel vm)
        {
            LoadExitEvent(_viewModel, "Connexion");
        }

        /// <summary>
        /// Records the increment request only as log entries on both loggers; the pending exit
        /// event is not touched.
        /// </summary>
        public void HandleConnectionSucceded()
        {
          Logger.Info("IncrementProfileAttribute key={0}", LOGIN_SUCCESS_PROFILE_ATTRIBUTE);
          atilogger.Info("IncrementProfileAttribute key={0}", LOGIN_SUCCESS_PROFILE_ATTRIBUTE);
        }

        public void HandleInformationsButtonClicked(IHomeInformationsAndLoginHeaderViewModel vm)
        {
            LoadExitEvent(_viewModel, "Paramètres");
        }

        public void HandleCandidateVisitWebsiteClicked(ICandidateHomeViewModel vm) {
            LoadExitEvent(_viewModel, "Visiter PE.fr");
        }

        /// <summary>
        /// EventArgs carry no view model, so the snapshot is taken from the page last launched.
        /// </summary>
        public void HandleOnWillAskAndVerifyPinCode(object sender, EventArgs args)
        {
            LoadExitEvent(_viewModel, "Confirmation authentification code secret");
        }

        public void HandleOnLoginWillBeRenew(object sender, EventArgs args)
        {
            LoadExitEvent(_viewModel, "Connexion");
        }

        public void HandleOnUnmanagedUserDetected(object sender, EventArgs args)
        {
            LoadExitEvent(_viewModel, "Population mal logguée");
        }

        /// <summary>
        /// Overwrites the exit action on every call. With a view model, HomeCategory.Candidate
        /// selects the candidate snapshot and any other category selects the regular one. With a
        /// null view model, attributes written earlier into the same pending event stay as they
        /// were.
        /// </summary>
        private void LoadExitEvent(IHomeViewModel vm, string outputAction)
        {
            _exitEvent.ExitAction = outputAction;

            if (vm != null) {
                if (vm.HomeCategory == HomeCategory.Candidate) {
                    SetCandidateHomepageStatusvalues(vm);
                } else {
                    SetRegularHomepageStatusValues(vm);
                }
            }
        }

        /// <summary>
        /// Writes fixed placeholders rather than computed states for most tiles. Here the unread
        /// count is the string "-1", whereas the regular path writes the integer -1.
        /// </summary>
        void SetCandidateHomepageStatusvalues(IHomeViewModel vm)
        {
            _exitEvent[STATUS_TILE_CALENDAR] = "N/A";
            _exitEvent[STATUS_TILE_ACTU] = "N/A";

            _exitEvent[STATUS_TILE_MAILS] = "N/A";
            _exitEvent[STATUS_TILE_MAIL_COUNT] = "-1";

            _exitEvent[STATUS_TILE_COMPENSATION] = "N/A";
            _exitEvent[STATUS_TILE_COMPENSATION_TYPE] = "N/A";
            _exitEvent[SUBSTATUS_TILE_COMPENSATION_DAL] = "N/A";
            _exitEvent[SUBSTATUS_TILE_COMPENSATION_BIS] = "N/A";

            _exitEvent[STATUS_TILE_JUSTIFICATIVES] = "N/A";
            _exitEvent[STATUS_TILE_AGENT] = "N/A";

            _exitEvent[STATUS_TILE_SITUATION] = "N/A";
            _exitEvent[STATUS_TILE_ATTESTATION] = "N/A";

            _exitEvent[STATUS_TILE_DISCOVER_APP_EVENTS] = "N/A";

            // The agency tile uses the same three-flag precedence as the regular path.
            SetValue(STATUS_TILE_AGENCY, GetAgencyState(vm.AgencyContext), vm.AgencyContext.IsLoading, vm.AgencyContext.IsServiceAvailable, vm.AgencyContext.IsServiceOpen);
            // Two flags give four states: CanDac adds the "-DAC" suffix, and CanOpenApp picks
            // "Ouvrir" over "Découvrez". For example, CanDac true with CanOpenApp false gives
            // "Découvrez-DAC". Passing false means the computed value is always written.
            var appMyOffersState = null as string;
            if (vm.AppMyOffersContext.CanDac) {
              appMyOffersState = vm.AppMyOffersContext.CanOpenApp ? "Ouvrir-DAC" : "Découvrez-DAC";
            } else {
              appMyOffersState = vm.AppMyOffersContext.CanOpenApp ? "Ouvrir" : "Découvrez";
            }
            SetValue(STATUS_TILE_DISCOVER_APP_MYOFFERS, appMyOffersState, false);
        }

        /// <summary>
        /// Each tile gets its computed state unless its service flags call for a placeholder. This
        /// path also pushes the agency code as a user profile attribute on every call.
        /// </summary>
        void SetRegularHomepageStatusValues(IHomeViewModel vm)
        {
            // Uses a single combined flag: HasNewDateInCalendar is written as is, or "N/A" if the
            // secondary service is loading, unavailable or closed.
            SetValue(STATUS_TILE_CALENDAR, vm.StatusUpdateContext.HasNewDateInCalendar, vm.StatusUpdateContext.IsSecondaryServiceLoading || !vm.StatusUpdateContext.IsSecondaryServiceAvailable || !vm.StatusUpdateContext.IsSecondaryServiceOpen);
            // Uses custom placeholders: loading gives "Chargement", and a limited context gives
            // "Calendrier Indisponible". isOpen is fixed to true, so the null not-open value is
            // never written; a closed service is reported through GetStatusUpdateState instead.
            SetValue(STATUS_TILE_ACTU, GetStatusUpdateState(vm.StatusUpdateContext), vm.StatusUpdateContext.IsLoading, LOADING, !vm.StatusUpdateContext.IsLimitedContext, "Calendrier Indisponible", true, null);
            SetValue(STATUS_TILE_AGENCY, GetAgencyState(vm.AgencyContext), vm.AgencyContext.IsLoading, vm.AgencyContext.IsServiceAvailable, vm.AgencyContext.IsServiceOpen);

            SetValue(STATUS_TILE_MAILS, "Consulter", vm.MailContext.IsLoading, vm.MailContext.IsServiceAvailable, vm.MailContext.IsServiceOpen);
            // Writes the integer count, or -1 whenever the count cannot be relied on: while
            // loading, when the count is unavailable, when the service is closed, or when the user
            // is logged out.
            SetValue(STATUS_TILE_MAIL_COUNT, vm.MailContext.NotReadMailCount, vm.MailContext.IsLoading || !vm.MailContext.UnreadMailCountAvailable || !vm.MailContext.IsServiceOpen || !vm.IsLoggedIn, -1);

            SetValue(STATUS_TILE_COMPENSATION, GetCompensationItemState(vm.CompensationContext), vm.CompensationContext.IsLoading, vm.CompensationContext.IsServiceAvailable, vm.CompensationContext.IsServiceOpen);
            // The ternary runs before SetValue checks the flag, so MenuItemStatus is read even
            // when the value is about to be replaced by "N/A".
            SetValue(STATUS_TILE_COMPENSATION_TYPE, vm.CompensationContext.MenuItemStatus.Type == CompensationMenuItemStatusType.ALLOCATION_REQUEST ? "DAL" : "Indemnisation", vm.CompensationContext.IsLoading || !vm.CompensationContext.IsServiceAvailable || !vm.CompensationContext.IsServiceOpen || !vm.IsLoggedIn);
            // Sub-statuses use their own loading, availability and opening flags, separate from
            // the tile-level flags used above.
            SetValue(SUBSTATUS_TILE_COMPENSATION_DAL, GetAllocationRequestState(vm.CompensationContext), vm.CompensationContext.IsAllocationRequestLoading, vm.CompensationContext.IsAllocationRequestServiceAvailable, vm.CompensationContext.IsAllocationRequestServiceOpen);
            SetValue(SUBSTATUS_TILE_COMPENSATION_BIS, GetCompensationState(vm.CompensationContext), vm.CompensationContext.IsCompensationLoading, vm.CompensationContext.IsCompensationServiceAvailable, vm.CompensationContext.IsCompensationServiceOpen);

            SetValue(STATUS_TILE_JUSTIFICATIVES, vm.UploadContext.HasDocumentWithNewStatus ? "Envoyer avec notification" : "Envoyer", vm.UploadContext.IsLoading, vm.UploadContext.IsServiceAvailable, vm.UploadContext.IsServiceOpen);
            SetValue(STATUS_TILE_AGENT, "Contacter", vm.AgentContext.IsLoading, vm.AgentContext.IsServiceAvailable, vm.AgentContext.IsServiceOpen);

            SetValue(STATUS_TILE_SITUATION, "Déclarer un changement", vm.StatusChangeContext.IsLoading, vm.StatusChangeContext.IsServiceAvailable, vm.StatusChangeContext.IsServiceOpen);
            SetValue(STATUS_TILE_ATTESTATION, "Consulter", vm.AttestationsContext.IsLoading, vm.AttestationsContext.IsServiceAvailable, vm.AttestationsContext.IsServiceOpen);

            var appMyOffersState = null as string;
            if (vm.AppMyOffersContext.CanDac) {
              appMyOffersState = vm.AppMyOffersContext.CanOpenApp ? "Ouvrir-DAC" : "Découvrez-DAC";
            } else {
              appMyOffersState = vm.AppMyOffersContext.CanOpenApp ? "Ouvrir" : "Découvrez";
            }
            SetValue(STATUS_TILE_DISCOVER_APP_MYOFFERS, appMyOffersState, false);

            // Marked "N/A" except on tablet idiom, the only home layout that shows the events tile.
            SetValue(STATUS_TILE_DISCOVER_APP_EVENTS, vm.AppEventsContext.CanOpenApp ? "Ouvrir" : "Découvrez", Device.Idiom != TargetIdiom.Tablet);

            // The event attribute is only a yes/no marker; the agency code itself goes to the user
            // profile below.
            var strHasUserAgency = vm.AgencyContext.UserAgency == null ? "Non" : "Oui";
            _exitEvent[HAS_USER_AGENCY] = strHasUserAgency;

            // Falls back to "N/A" when there is no agency or its code is null.
            var value = vm.AgencyContext.UserAgency?.SafirCode ?? "N/A";
            Logger.Info("SetCustomAttribute key={0} / value={1}", USER_AGENCY_PROFILE_ATTRIBUTE_KEY, value);
            FollowAnalytics.User.SetCustomAttribute(USER_AGENCY_PROFILE_ATTRIBUTE_KEY, value);
        }

        /// <summary>
        /// Single-flag form: when the flag is true, "N/A" replaces the value.
        /// </summary>
        void SetValue(string key, object objectValue, bool isLoadingOrNotAvailableOrNotOpen) =>
            SetValue(key, objectValue, isLoadingOrNotAvailableOrNotOpen, "N/A");

        /// <summary>
        /// The one flag drives all three checks. True takes the loading branch, and false passes
        /// both the availability and opening checks, so defaultValue is written exactly when the
        /// flag is true. For example, the mail count with a true flag writes -1.
        /// </summary>
        void SetValue(string key, object objectValue, bool isLoadingOrNotAvailableOrNotOpen, object defaultValue) =>
            SetValue(key, objectValue, isLoadingOrNotAvailableOrNotOpen, defaultValue, !isLoadingOrNotAvailableOrNotOpen, defaultValue, !isLoadingOrNotAvailableOrNotOpen, defaultValue);

        /// <summary>
        /// Three-flag form using the standard placeholders LOADING, UNAVAILABLE and NOT_OPEN.
        /// </summary>
        void SetValue(string key, object objectValue, bool isLoading, bool isAvailable, bool isOpen) => SetValue(key, objectValue, isLoading, LOADING, isAvailable, UNAVAILABLE, isOpen, NOT_OPEN);

        /// <summary>
        /// Precedence is loading, then unavailable, then not open, and the first match wins. For
        /// example, isLoading false, isAvailable false and isOpen false write notAvailableValue.
        /// The indexer replaces any earlier value stored under the same key.
        /// </summary>
        void SetValue(string key, object objectValue, bool isLoading, object loadingValue, bool isAvailable, object notAvailableValue, bool isOpen, object notOpenValue)
        {
            var statusValue = objectValue;
            if (isLoading)
            {
                statusValue = loadingValue;
            }
            else if (!isAvailable)
            {
                statusValue = notAvailableValue;
            }
            else if (!isOpen)
            {
                statusValue = notOpenValue;
            }

            _exitEvent[key] = statusValue;
        }

        /// <summary>
        /// A closed service is answered before the state is read; any state not listed gives "N/A".
        /// </summary>
        string GetStatusUpdateState(HomeStatusUpdateMenuItemViewModel vm)
        {
            if (!vm.IsServiceOpen)
            {
                return NOT_OPEN;
            }

            switch (vm.StatusUpdateState)
            {
                case StatusUpdateState.CLOSE:
                    return "Fermée";
                case StatusUpdateState.OPEN:
                    return "Ouverte";
                case StatusUpdateState.UPDATE:
                    return "En traitement Modification";
                case StatusUpdateState.PROCESS:
                    return "En traitement Consultation";
                case StatusUpdateState.DONE:
                    return "Prise en compte";
                case StatusUpdateState.IMPOSSIBLE:
                    return "Dispensé";
                case StatusUpdateState.DAC_DRAFT:
                    return "Brouillon";
                default:
                    return "N/A";
            }
        }

        /// <summary>
        /// Opening status comes from the device's local clock when the exit action is loaded, not
        /// when the screen is left. Open maps to "Ouverte", OpenRdv to "Sur RDV", and every other
        /// status to "Fermée".
        /// </summary>
        string GetAgencyState(HomeAgencyMenuItemViewModel vm)
        {
            if (vm.UserAgency == null)
                return "N/A";

            var opening = AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, vm.UserAgency.OpeningTimeByDays);

            switch (opening)
            {
                case OpeningStatus.Open:
                    return "Ouverte";
                case OpeningStatus.OpenRdv:
                    return "Sur RDV";
                default:
                    return "Fermée";
            }
        }

        /// <summary>
        /// Logged-out users get the invitation label. For logged-in users, end-of-right consent
        /// takes priority over the status text; the pattern match is false when the model or its
        /// data is null or of another type, which falls through to the provider text.
        /// </summary>
        string GetCompensationItemState(HomeCompensationMenuItemViewModel vm)
        {
            if (!vm.IsLoggedIn)
            {
                return "En savoir plus";
            }

            if (vm.AllocationRequestModel?.Data is AllocationRequestData data && data.HasEndOfRightConsent)
            {
                return "Fin des droits";
            }

            return vm.MenuItemStatus.StatusTextProvider.Text;
        }

        /// <summary>
        /// Logged-out users get "N/A" before the status is read. The service states map to the same
        /// constants that SetValue writes, so a problem reads the same whichever route reports it.
        /// </summary>
        string GetCompensationState(HomeCompensationMenuItemViewModel vm)
        {
            if (!vm.IsLoggedIn)
            {
                return "N/A";
            }

            switch (vm.CompensationStatus)
            {
                case CompensationStatus.NO_INFORMATIONS:
                    return "Aucune information";
                case CompensationStatus.REMAINING:
                    return "Reliquat";
                case CompensationStatus.SENT:
                    return "Envoyée";
                case CompensationStatus.SUSPENDED:
                    return "Suspendue";
                case CompensationStatus.SERVICE_NOT_OPEN:
                    return NOT_OPEN;
                case CompensationStatus.SERVICE_UNAVAILABLE:
                    return UNAVAILABLE;
                default:
                    return "N/A";
            }
        }

        /// <summary>
        /// Logged-out users get "N/A" before the status is read. The service states reuse the
        /// shared placeholders, and any status not listed falls to "N/A".
        /// </summary>
        string GetAllocationRequestState(HomeCompensationMenuItemViewModel vm)
        {
            if (!vm.IsLoggedIn)
            {
                return "N/A";
            }

            switch (vm.AllocationRequestStatus)
            {
                case AllocationRequestStatus.NOT_DISPLAY:
                    return "Aucune information";
                case AllocationRequestStatus.WAIT:
                    return "En attente";
                case AllocationRequestStatus.PROCESS:
                    return "En cours de traitement";
                case AllocationRequestStatus.WAIT_ATTACHEMENT:
                    return "En attente de PC";
                case AllocationRequestStatus.RECOVERY_ATTACHEMENT:
                    return "En relance de PC";
                case AllocationRequestStatus.DONE:
                    return "Traitée";
                case AllocationRequestStatus.DONE_TEMPORARILY:
                    return "Traitée avec décision provisoire";
                case AllocationRequestStatus.WITHOUT_RESULT:
                    return "Sans suite";
                case AllocationRequestStatus.NOT_APPLICABLE:
                    return "Sans objet";
                case AllocationRequestStatus.SERVICE_NOT_OPEN:
                    return NOT_OPEN;
                case AllocationRequestStatus.SERVICE_UNAVAILABLE:
                    return UNAVAILABLE;
                default:
                    return "N/A";
            }
        }
    }
}
