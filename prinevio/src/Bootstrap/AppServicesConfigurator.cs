/*
 * Wires the running app together once its Autofac container is built. The constructor pulls four
 * registries out of the container, and Configure then runs a fixed series of private steps that
 * fill those registries and hook services to one another. Pages are registered under string keys
 * with a feature and login flags, some of those keys get a status bar style, and some page types
 * are grouped under a parent type for navigation. Life-cycle and upload flow states go to their
 * managers, and handlers are attached for session expiry, SSL pinning failures, messenger
 * broadcasts, HTTP analytics and crash reporting. The class is partial and Configure is virtual.
 */
using Autofac;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Extensions;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment;
using prinevio.Sources.Pages.Agent.Mail;
using prinevio.Sources.Pages.Agency.AgencyDetails;
using prinevio.Sources.Pages.Agency.AgencyList;
using prinevio.Sources.Pages.Agency.AgencyMap;
using prinevio.Sources.Pages.Agency.SearchPlace;
using prinevio.Sources.Pages.Attestations.Confirmation;
using prinevio.Sources.Pages.Attestations.List;
using prinevio.Sources.Pages.Attestations.Simple;
using prinevio.Sources.Pages.Attestations.WithHoldingTax;
using prinevio.Sources.Pages.Attestations.WithPeriod;
using prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup;
using prinevio.Sources.Pages.Auth.ModeSelection.Fingerprint;
using prinevio.Sources.Pages.Auth.ModeSelection.PinCode;
using prinevio.Sources.Pages.Auth.PinCode.Create;
using prinevio.Sources.Pages.Auth.PinCode.Verify;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Compensation.Debts;
using prinevio.Sources.Pages.Compensation.Detail;
using prinevio.Sources.Pages.Compensation.Payments;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;
using prinevio.Sources.Pages.EnrichedActualization.ConsultationDeclaration;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;
using prinevio.Sources.Pages.EnrichedActualization.LegalInformations;
using prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.DoubleText;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Text;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.TextPeriod;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.DoubleText;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Text;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.TextPeriod;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DefaultType;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.DoubleText;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Number;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Text;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Pages.EnrichedActualization.Steps;
using prinevio.Sources.Pages.EnrichedActualization.Summary;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Informations;
using prinevio.Sources.Pages.Informations.Cgu;
using prinevio.Sources.Pages.Informations.ReportAnIssue;
using prinevio.Sources.Pages.JobProfile;
using prinevio.Sources.Pages.Mail.Filter;
using prinevio.Sources.Pages.Mail.List;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;
using prinevio.Sources.Pages.StatusChange.List;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.StatusUpdate.Consultation;
using prinevio.Sources.Pages.StatusUpdate.Detail.Date;
using prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.List;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod;
using prinevio.Sources.Pages.StatusUpdate.Detail.Work;
using prinevio.Sources.Pages.StatusUpdate.Incoherence;
using prinevio.Sources.Pages.StatusUpdate.LegalInformation;
using prinevio.Sources.Pages.StatusUpdate.Questions;
using prinevio.Sources.Pages.StatusUpdate.Summary;
using prinevio.Sources.Pages.StatusUpdate.ValidationError;
using prinevio.Sources.Pages.Suggestions;
using prinevio.Sources.Pages.Upload;
using prinevio.Sources.Pages.Upload.Confirmation;
using prinevio.Sources.Pages.Upload.ContextLoading;
using prinevio.Sources.Pages.Upload.ContextSelection;
using prinevio.Sources.Pages.Upload.Detail;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using prinevio.Sources.Pages.Upload.FilePreview;
using prinevio.Sources.Pages.Upload.Introduction;
using prinevio.Sources.Pages.Upload.List;
using prinevio.Sources.Pages.Upload.List.NotificationsConsent;
using prinevio.Sources.Pages.Upload.Preview;
using prinevio.Sources.Pages.Upload.Progress;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.Manager.LifeCycle;
using prinevio.Sources.Services.Manager.LifeCycle.States;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Services.Session;
using prinevio.Sources.Services.Snackbars;
using prinevio.Sources.Services.StatusBars;
using prinevio.Sources.Services.Upload.FlowStates;
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Analytics.Providers.AtInternet.Net;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.View;
using SeldeTo.DocumentScanner.Pages;
using NormeZo.AppCenter;
using NormeZo.CrossDevice.WebView;
using NormeZo.LocalNotifications.Services.LifeCycle;
using NormeZo.Net;
using NormeZo.Net.Ssl;
using Xamarin.Forms;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.LocalNotifications;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using prinevio.Sources.Pages.Login.Brasabex;
using prinevio.Sources.Pages.Login.Valteren;
using prinevio.Sources.Pages.OnBoarding.NewInstall;
using prinevio.Sources.Pages.OnBoarding.Update;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Services.Links;
using prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType;

namespace prinevio.Sources.Bootstrap
{
    public partial class AppServicesConfigurator
    {
        /// <summary>
        /// Container that every step resolves from. It must already hold every service and name
        /// used below, because Autofac's Resolve and ResolveNamed throw for a service or name that
        /// is not registered.
        /// </summary>
        private readonly IContainer _container;
        /// <summary>
        /// Registry that RegisterPage writes each page key, page type, feature and login flags
        /// into.
        /// </summary>
        private readonly ILoginNavigationRegistry _navigationRegistry;
        /// <summary>
        /// Registry filled only by ConfigureNavigation with groups of page types under a parent
        /// type.
        /// </summary>
        private readonly IMultiPageRegistry _multiPageRegistry;
        /// <summary>
        /// Features service handed unchanged to every RegisterPageWithFeature call; nothing else
        /// here uses it.
        /// </summary>
        private readonly IFeaturesPagesService<IFeature> _featuresService;
        /// <summary>
        /// Registry filled only by RegisterPagesStatusBarStyles, keyed by the same page keys that
        /// RegisterPage uses.
        /// </summary>
        private readonly IStatusBarRegistry _statusBarRegistry;

        /// <summary>
        /// Resolves the four registries at once, so a missing registration surfaces as an exception
        /// while this object is built rather than partway through Configure. The container itself
        /// is kept for the many later lookups.
        /// </summary>
        public AppServicesConfigurator(IContainer container)
        {
            this._container = container;
            this._navigationRegistry = _container.Resolve<ILoginNavigationRegistry>();
            this._multiPageRegistry = _container.Resolve<IMultiPageRegistry>();
            this._featuresService = _container.Resolve<IFeaturesPagesService<IFeature>>();
            this._statusBarRegistry = _container.Resolve<IStatusBarRegistry>();
        }

        /// <summary>
        /// Runs every setup step in this order; run it once per container. SSL pinning is set up
        /// before any other step resolves services, and states, pages and status bar styles are
        /// registered before anything is wired to messages or HTTP events. A second call would
        /// repeat each registration and add another pair of lambdas in WireMessageBroadcasting,
        /// since only the SSL pinning handler is detached before it is attached.
        /// </summary>
        public virtual void Configure()
        {
            // Passes true only when the device idiom is Tablet; phones and every other idiom pass
            // false. This runs first, before any page is registered.
            CompensationMenuItemStatusGrid.Init(Device.Idiom == TargetIdiom.Tablet);
            
            SetupSslPinning();
            RegisterStates();
            RegisterPages();
            RegisterPagesStatusBarStyles();
            ConfigureNavigation();
            ConfigureCustomPicker();
            WireMessageBroadcasting();
            ConfigureLocalNotifications();
            ConfigureRating();
            ConfigureWebView();
            ConfigureLinks();
            ConfigureSession();
            ConfigureSnackbar();
            ConfigureViewModel();
            ConfigurePushPermissionService();
            ConfigureAnalytics();
            ConfigureAppCenterHttpError();
        }

        /// <summary>
        /// Resolves the popup view model and discards the result, so only the work done while it is
        /// constructed has any effect. Whether the same instance is reused later depends on the
        /// lifetime it was registered with.
        /// </summary>
        private void ConfigureViewModel()
        {
            _container.Resolve<AuthModeChangePopupViewModel>();
        }

        /// <summary>
        /// Snackbar setup is left entirely to the service's own Configure.
        /// </summary>
        private void ConfigureSnackbar()
        {
            _container.Resolve<IAppSnackbarService>().Configure();
        }

        /// <summary>
        /// Links the login navigation service to the session expiry handler. Assigning the method
        /// group binds HandleSessionExpired to this resolved handler instance, and plain assignment
        /// replaces any delegate set earlier rather than adding to it.
        /// </summary>
        private void ConfigureSession()
        {
            var sessionNavigationService = _container.Resolve<ILoginNavigationService>();
            var sessionManager = _container.Resolve<ISessionExpiredHandler>();

            sessionNavigationService.OnSessionExpiredDelegate = sessionManager.HandleSessionExpired;
        }

        /// <summary>
        /// Pins public keys for four hosts, each host paired with its own key set from
        /// EnvironmentConstants, and then subscribes the failure handler. A new pinned host needs
        /// both its host constant and its key constant added here as a pair.
        /// </summary>
        private void SetupSslPinning()
        {
            var sslPinningCheckService = _container.Resolve<ISslPinningCheckService>();
            sslPinningCheckService.AddTrustedCertificates(
                EnvironmentConstants.HOST_BRASABEX,
                EnvironmentConstants.BRASABEX_PUBLIC_KEYS
            );
            sslPinningCheckService.AddTrustedCertificates(
                EnvironmentConstants.HOST_VALTEREN,
                EnvironmentConstants.VALTEREN_PUBLIC_KEYS
            );
            sslPinningCheckService.AddTrustedCertificates(
                EnvironmentConstants.HOST_SELDETO,
                EnvironmentConstants.API_SELDETO_PUBLIC_KEYS
            );
            sslPinningCheckService.AddTrustedCertificates(
                EnvironmentConstants.HOST_SELDETO_ENRICHED_ACTUALIZATION,
                EnvironmentConstants.API_SELDETO_ENRICHED_ACTUALIZATION_PUBLIC_KEYS
            );

            // Detaching before attaching keeps a single subscription if this runs again. For a
            // standard event, removing a handler that was never added does nothing, so the first
            // run is unaffected.
            sslPinningCheckService.HostValidationFailed -= HandleOnSslPinningHostValidationFailed;
            sslPinningCheckService.HostValidationFailed += HandleOnSslPinningHostValidationFailed;
        }

        /// <summary>
        /// Runs on each failed host check and sends one analytics action per failure. The facade is
        /// resolved from the container on every call instead of being kept in a field.
        /// </summary>
        private void HandleOnSslPinningHostValidationFailed(object sender, SslPinHostFailedArgs e)
        {
            var analytics = _container.Resolve<IAtInternetFacade>();
            // The failing host name is put into the tag itself, so each pinned host gets its own
            // analytics action. The site name "IxsaVex" and level 10 match the values given to
            // AnalyticsHttpEventHandler in ConfigureAnalytics.
            analytics.TagAction(Tags.Name("IxsaVex", "SSL_Pinning", e.Host).Click(), 10);
        }

        /// <summary>
        /// Registers fourteen application life-cycle states and then nine upload flow states. Each
        /// state instance comes from the container, so its own dependencies are injected there
        /// rather than built here.
        /// </summary>
        private void RegisterStates()
        {
            var blacklistableLifeCycleManager = _container.Resolve<IBlacklistableLifeCycleStateManager>();

            blacklistableLifeCycleManager.Register(_container.Resolve<AgencyConnectedLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<AgencyNotConnectedLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<AgentLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<DefaultConnectedLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<DefaultNotConnectedLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<DefaultNoConfigLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<CheckConfigLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<StatusUpdateLifeCycleState>());
            // The blacklisted state is named by its full namespace. This exact type must match the
            // one passed to SetAppBlacklistedState below, so that the state marked as blacklisted
            // is one of the instances registered here.
            blacklistableLifeCycleManager.Register(_container.Resolve<Services.Manager.ApplicationLifeCycle.States.BlacklistedLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<UserDetailLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<StartLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<MailsLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<OnboardingLifeCycleState>());
            blacklistableLifeCycleManager.Register(_container.Resolve<SessionRestoreLifeCycleState>());

            // Marks the blacklisted state by its type, after its instance has been registered
            // above.
            blacklistableLifeCycleManager.SetAppBlacklistedState(typeof(Services.Manager.ApplicationLifeCycle.States.BlacklistedLifeCycleState));

            // The named upload flow manager is resolved through its interface and cast with as to
            // the concrete FlowStateManager type, whose Register method is called next. If the
            // component registered under that name were some other type, as would yield null and
            // the first Register call would throw a NullReferenceException.
            FlowStateManager<UploadFlowData, ILoginNavigationService> uploadFlowStateManager = _container.ResolveNamed<IFlowStateManager<UploadFlowData>>("UploadFlowStateManagerBase") as FlowStateManager<UploadFlowData, ILoginNavigationService>;
            // Registers nine upload flow states, each resolved from the container, on the same
            // manager instance.
            uploadFlowStateManager.Register(_container.Resolve<UploadPreviewFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadProgressFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadIntroductionFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadConfirmationFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadSelectionListFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadContextSelectionFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadContextLoadingFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadAllocationRequestDocTypeFlowState>());
            uploadFlowStateManager.Register(_container.Resolve<UploadStatusUpdateAndChangeDocTypeFlowState>());
        }

        /// <summary>
        /// Registers every navigable page under a key, with its feature, whether login is required
        /// and, through the optional arguments, the isLoginPage and noHistory flags. Most keys are
        /// nameof the page type, but several are string literals that differ from the type name,
        /// such as "CompensationPage" for CompensationDetailPage. Callers must navigate with the
        /// literal key, and the status bar styles below reuse those same literals.
        /// </summary>
        private void RegisterPages()
        {
            //
            // Onboarding
            //
            RegisterPage(nameof(OnBoardingNewInstallPage), typeof(OnBoardingNewInstallPage), Features.ONBOARDING, false);
            // Neither onboarding page requires login.
            RegisterPage(nameof(OnBoardingUpdatePage), typeof(OnBoardingUpdatePage), Features.ONBOARDING, false);

            //
            // Login
            //
            RegisterPage("LoginPage", typeof(LoginBrasabexPage), Features.LOGIN, false, true, true);
            // The VALTEREN login uses the generic OAuth2 web connection page under its own key, so it
            // can be reached by that key like any other page.
            RegisterPage("ValterenLoginPage", typeof(OAuth2WebConnectionPage), Features.LOGIN, false, false, true);
            // This page and the next require no login and pass noHistory true, the same flags as
            // the VALTEREN login key above.
            RegisterPage(nameof(UnmanagedUsersPage), typeof(UnmanagedUsersPage), Features.LOGIN, false, false, true);
            RegisterPage(nameof(RemovedUsersPage), typeof(RemovedUsersPage), Features.LOGIN, false, false, true);
            // Account choice keeps the default noHistory false, unlike the other four login pages,
            // which all pass true.
            RegisterPage(nameof(AccountChoicePage), typeof(AccountChoicePage), Features.LOGIN, false, false);

            //
            // Home
            //
            RegisterPage(nameof(HomePage), typeof(HomePage), Features.HOME, false);
            // The informations, issue report and CGU pages, like Home, need no login.
            RegisterPage(nameof(InformationsPage), typeof(InformationsPage), Features.INFORMATIONS, false);
            RegisterPage(nameof(ReportAnIssuePage), typeof(ReportAnIssuePage), Features.INFORMATIONS, false);
            RegisterPage(nameof(CguPage), typeof(CguPage), Features.INFORMATIONS, false);

            //
            // Update status
            //
            RegisterPage(nameof(StatusUpdateLegalInformationPage), typeof(StatusUpdateLegalInformationPage), Features.STATUS_UPDATE, true);
            // Every page in this status update group requires login and shares
            // Features.STATUS_UPDATE.
            RegisterPage(nameof(StatusUpdateQuestionsPage), typeof(StatusUpdateQuestionsPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateConfirmationCommonsPage), typeof(StatusUpdateConfirmationCommonsPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateConfirmationAttachmentPage), typeof(StatusUpdateConfirmationAttachmentPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateWorkDetailPage), typeof(StatusUpdateWorkDetailPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateDateAndReasonDetailPage), typeof(StatusUpdateDateAndReasonDetailPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateTimePeriodDetailPage), typeof(StatusUpdateTimePeriodDetailPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateDateDetailPage), typeof(StatusUpdateDateDetailPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateISWorkedListDetailPage), typeof(StatusUpdateISWorkedListDetailPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateSummaryPage), typeof(StatusUpdateSummaryPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateConsultationPage), typeof(StatusUpdateConsultationPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateAttachmentPage), typeof(StatusUpdateAttachmentPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateIncoherencePage), typeof(StatusUpdateIncoherencePage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateValidationErrorPage), typeof(StatusUpdateValidationErrorPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(StatusUpdateManageISWorkedPeriodPage), typeof(StatusUpdateManageISWorkedPeriodPage), Features.STATUS_UPDATE, true);

            //
            // Calendar
            //
            RegisterPage(nameof(StatusUpdateCalendarListPage), typeof(StatusUpdateCalendarListPage), Features.STATUS_UPDATE_CALENDAR, false);
            // The calendar pages have their own feature and need no login, unlike the status
            // update pages before them.
            RegisterPage(nameof(StatusUpdateManageMyCalendarPage), typeof(StatusUpdateManageMyCalendarPage), Features.STATUS_UPDATE_CALENDAR, false);

            //
            // Compensation
            //
            RegisterPage("CompensationPage", typeof(CompensationDetailPage), Features.COMPENSATION, false);
            // The compensation detail page is registered under the key "CompensationPage" without
            // login, while its payments and debts pages require login.
            RegisterPage(nameof(CompensationPaymentsPage), typeof(CompensationPaymentsPage), Features.COMPENSATION, true);
            RegisterPage(nameof(CompensationDebtsPage), typeof(CompensationDebtsPage), Features.COMPENSATION, true);


            //
            // Attestation
            //
            RegisterPage(nameof(AttestationsListPage), typeof(AttestationsListPage), Features.ATTESTATION, true);
            // All attestation pages require login and share Features.ATTESTATION.
            RegisterPage(nameof(AttestationsSimplePage), typeof(AttestationsSimplePage), Features.ATTESTATION, true);
            RegisterPage(nameof(AttestationsWithPeriodPage), typeof(AttestationsWithPeriodPage), Features.ATTESTATION, true);
            // The key spells "Withholding" with a lower-case h while the type uses "WithHolding",
            // so navigation must use this literal key rather than nameof.
            RegisterPage("AttestationsWithholdingTaxPage", typeof(AttestationsWithHoldingTaxPage), Features.ATTESTATION, true);
            RegisterPage(nameof(AttestationsConfirmationPage), typeof(AttestationsConfirmationPage), Features.ATTESTATION, true);

            //
            // Status change
            //
            RegisterPage(nameof(StatusChangeListPage), typeof(StatusChangeListPage), Features.STATUS_CHANGE, true);
            // All status change pages require login and share Features.STATUS_CHANGE.
            RegisterPage(nameof(StatusChangeRetirementDepartureDeclarationPage), typeof(StatusChangeRetirementDepartureDeclarationPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeSinglePeriodDeclarationPage), typeof(StatusChangeSinglePeriodDeclarationPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeReturnToWorkDeclarationPage), typeof(StatusChangeReturnToWorkDeclarationPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeAbsenceDeclarationPage), typeof(StatusChangeAbsenceDeclarationPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeAbsenceIntroductionPage), typeof(StatusChangeAbsenceIntroductionPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeSummaryPage), typeof(StatusChangeSummaryPage), Features.STATUS_CHANGE, true);
            RegisterPage(nameof(StatusChangeConfirmationCommonsPage), typeof(StatusChangeConfirmationCommonsPage), Features.STATUS_CHANGE, true);
            // The key literal does not match the type name StatusChangeConfirmationAttachmentPage
            // letter for letter, so nameof cannot stand in for it; callers must use the literal as
            // written.
            RegisterPage("StatusChangeConfirmationAttachmnetPage", typeof(StatusChangeConfirmationAttachmentPage), Features.STATUS_CHANGE, true);

            //
            // Mail
            //
            RegisterPage(nameof(MailPage), typeof(MailPage), Features.MAIL, true);
            // The mail pages require login; their white status bar style is set below under the
            // Agent heading.
            RegisterPage(nameof(MailFilterPage), typeof(MailFilterPage), Features.MAIL, true);

            //
            // Upload
            //
            RegisterPage(nameof(Pages.Upload.List.UploadListPage), typeof(Pages.Upload.List.UploadListPage), Features.UPLOAD, true);
            // Upload confirmation, context loading and progress are the only upload pages
            // registered with noHistory true; the others keep the default false.
            RegisterPage(nameof(UploadConfirmationPage), typeof(UploadConfirmationPage), Features.UPLOAD, true, false, true);
            RegisterPage(nameof(UploadSelectionListPage), typeof(UploadSelectionListPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadFilePreviewPage), typeof(UploadFilePreviewPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadIntroductionPage), typeof(UploadIntroductionPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadDetailPage), typeof(UploadDetailPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadStatusUpdateAndChangeDocTypePage), typeof(UploadStatusUpdateAndChangeDocTypePage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadAllocationRequestDocTypePage), typeof(UploadAllocationRequestDocTypePage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadContextSelectionPage), typeof(UploadContextSelectionPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadContextLoadingPage), typeof(UploadContextLoadingPage), Features.UPLOAD, true, false, true);
            RegisterPage(nameof(UploadPreviewPage), typeof(UploadPreviewPage), Features.UPLOAD, true);
            RegisterPage(nameof(UploadProgressPage), typeof(UploadProgressPage), Features.UPLOAD, true, false, true);
            RegisterPage(nameof(NotificationsConsentPage), typeof(NotificationsConsentPage), Features.UPLOAD, true);



            //
            // Agency
            //
            RegisterPage(nameof(AgencySearchPlacePage), typeof(AgencySearchPlacePage), Features.AGENCY, false);
            // The agency pages need no login, and all four get the white status bar below.
            RegisterPage(nameof(AgencyListPage), typeof(AgencyListPage), Features.AGENCY, false);
            RegisterPage(nameof(AgencyMapPage), typeof(AgencyMapPage), Features.AGENCY, false);
            RegisterPage(nameof(AgencyDetailsPage), typeof(AgencyDetailsPage), Features.AGENCY, false);

            //
            // Agent
            //
            RegisterPage(nameof(AgentPage), typeof(AgentPage), Features.AGENT, true);
            // The agent pages require login and share Features.AGENT.
            RegisterPage(nameof(AgentMailPage), typeof(AgentMailPage), Features.AGENT, true);

            //
            // Appointment making
            //
            RegisterPage(nameof(CheckUserContactInfoPage), typeof(CheckUserContactInfoPage), Features.AGENT, true);
            // Every appointment making page belongs to Features.AGENT and requires login, like the
            // agent pages above.
            RegisterPage(nameof(DeafHelperPage), typeof(DeafHelperPage), Features.AGENT, true);
            RegisterPage(nameof(SubjectsPage), typeof(SubjectsPage), Features.AGENT, true);
            RegisterPage(nameof(ClosedSubjectPage), typeof(ClosedSubjectPage), Features.AGENT, true);
            // Registered under "AppointmentTypePage", not the type name; the status bar style
            // below uses the same literal.
            RegisterPage("AppointmentTypePage", typeof(AppointmentTypeChoicePage), Features.AGENT, true);
            RegisterPage(nameof(VisioPrerequisitePage), typeof(VisioPrerequisitePage), Features.AGENT, true);
            RegisterPage(nameof(TimeSlotOrAgencyChoicePage), typeof(TimeSlotOrAgencyChoicePage), Features.AGENT, true);
            RegisterPage(nameof(CommentAppointmentPage), typeof(CommentAppointmentPage), Features.AGENT, true);
            // The key "SummaryPage" belongs to AppointmentSummaryPage, and the white status bar
            // below is set for this key. The other summary pages use their own keys and get no
            // style from that call.
            RegisterPage("SummaryPage", typeof(AppointmentSummaryPage), Features.AGENT, true);
            RegisterPage(nameof(AppointmentConfirmationPage), typeof(AppointmentConfirmationPage), Features.AGENT, true);
            RegisterPage(nameof(AppointmentDetailsPage), typeof(AppointmentDetailsPage), Features.AGENT, true);

            //
            // Back to work simulator
            //
            RegisterPage(nameof(BackToWorkSimulatorDeclarationPage), typeof(BackToWorkSimulatorDeclarationPage), Features.COMPENSATION, true);
            // The back-to-work simulator pages sit under Features.COMPENSATION and, unlike the
            // compensation detail page, require login.
            RegisterPage(nameof(BackToWorkSimulatorResultPage), typeof(BackToWorkSimulatorResultPage), Features.COMPENSATION, true);


            //
            // Pin code authentication
            //
            RegisterPage("PinCodeCreatePage", typeof(CreatePinCodePage), Features.AUTH, false);
            // The pin code pages need no login; of the three, only the verify page is registered
            // with noHistory true.
            RegisterPage("PinCodeConfirmCreatePage", typeof(ConfirmCreatePinCodePage), Features.AUTH, false);
            RegisterPage("PinCodeVerifyPage", typeof(VerifyPinCodePage), Features.AUTH, false, false, true);

            //
            // Mode selection
            //
            RegisterPage(nameof(FingerprintModeSelectionPage), typeof(FingerprintModeSelectionPage), Features.AUTH, false);
            // The mode selection pages need no login and share Features.AUTH with the pin code
            // pages.
            RegisterPage(nameof(PinCodeModeSelectionPage), typeof(PinCodeModeSelectionPage), Features.AUTH, false);

            //
            // Document scanner
            //
            RegisterPage("DocumentScannerPhotoPage", typeof(CameraScannerPage), Features.UPLOAD, true);
            // The scanner pages come from the document scanner library. They are registered under
            // literal keys and Features.UPLOAD, and require login like the other upload pages.
            RegisterPage("DocumentScannerPreviewPhotoPage", typeof(CameraScannerPreviewPage), Features.UPLOAD, true);

            //
            // Enriched actualization
            //
            RegisterPage("EnrichedActualizationLegalInformationsPage", typeof(DacLegalInformationsPage), Features.STATUS_UPDATE, true);
            // The enriched actualization pages all use Features.STATUS_UPDATE and require login,
            // so they fall under the same feature as the status update pages.
            RegisterPage("EnrichedActualizationStepsPage", typeof(DacStepsPage), Features.STATUS_UPDATE, true);

            //
            // My Activities
            //
            RegisterPage("EnrichedActualizationMyActivitiesPage", typeof(DacMyActivitiesPage), Features.STATUS_UPDATE, true);
            RegisterPage("EnrichedActualizationMyActivitiesPeriodPage", typeof(DacMyActivitiesPeriodPage), Features.STATUS_UPDATE, true);
            // This key ends in "PageKey", unlike every other key here; the status bar style below
            // repeats this exact literal.
            RegisterPage("DacPreloadedActivityEditionPageKey", typeof(PreloadedActivityEditionPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyActivitiesHelpPage), typeof(DacMyActivitiesHelpPage), Features.STATUS_UPDATE, true);

            //
            // Incoherences
            //
            RegisterPage("EnrichedActualizationIncoherencesPage", typeof(DacIncoherencesPage), Features.STATUS_UPDATE, true);

            //
            // Special situations
            //
            RegisterPage("EnrichedActualizationSpecialSituationsPage", typeof(DacSpecialSituationsPage), Features.STATUS_UPDATE, true);
            // Some special situation keys use a "DacSituation" prefix and others use
            // "EnrichedActualization". Each literal must be copied exactly when navigating or when
            // setting a style.
            RegisterPage("EnrichedActualizationTrainingAndInternshipPage", typeof(DacTrainingAndInternshipPage), Features.STATUS_UPDATE, true);
            RegisterPage("DacSituationSickLeavePage", typeof(DacSickLeavePage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacPreloadedLeavePage), typeof(DacPreloadedLeavePage), Features.STATUS_UPDATE, true);
            RegisterPage("DacSituationMaternityPage", typeof(DacMaternityLeavePage), Features.STATUS_UPDATE, true);
            RegisterPage("EnrichedActualizationDisabilityAndRetirementPage", typeof(DacDisabilityAndRetirementPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacPreloadedTrainingPage), typeof(DacPreloadedTrainingPage), Features.STATUS_UPDATE, true);
            RegisterPage("DacSpecialSituationsFilledTrainingPage", typeof(DacFilledTrainingPage), Features.STATUS_UPDATE, true);

            //
            // Maintain registration
            //
            RegisterPage("EnrichedActualizationMaintainRegistrationPage", typeof(DacMaintainRegistrationPage), Features.STATUS_UPDATE, true);

            //
            // Confirmation
            //
            RegisterPage("EnrichedActualizationSummaryPage", typeof(DacSummaryPage), Features.STATUS_UPDATE, true);
            RegisterPage("EnrichedActualizationConfirmationPage", typeof(DacConfirmationPage), Features.STATUS_UPDATE, true);

            //
            // My Job search
            //
            RegisterPage(nameof(DacMyJobSearchCategoriesPage), typeof(DacMyJobSearchCategoriesPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchQuestionsPage), typeof(DacMyJobSearchQuestionsPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchDetailsPage), typeof(DacMyJobSearchDetailsPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesCheckboxPage), typeof(DacMyJobSearchAttributesCheckboxPage), Features.STATUS_UPDATE, true);
            // The key leaves "Type" out of the type name DacMyJobSearchAttributesDefaultTypePage,
            // so it cannot be written with nameof.
            RegisterPage("DacMyJobSearchAttributesDefaultPage", typeof(DacMyJobSearchAttributesDefaultTypePage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesDoubleTextPage), typeof(DacMyJobSearchAttributesDoubleTextPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesNumberPage), typeof(DacMyJobSearchAttributesNumberPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesPeriodPage), typeof(DacMyJobSearchAttributesPeriodPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesTextPage), typeof(DacMyJobSearchAttributesTextPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributesTextPeriodPage), typeof(DacMyJobSearchAttributesTextPeriodPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributeDoubleTextPage), typeof(DacMyJobSearchAttributeDoubleTextPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributePeriodPage), typeof(DacMyJobSearchAttributePeriodPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributeTextPage), typeof(DacMyJobSearchAttributeTextPage), Features.STATUS_UPDATE, true);
            RegisterPage(nameof(DacMyJobSearchAttributeTextPeriodPage), typeof(DacMyJobSearchAttributeTextPeriodPage), Features.STATUS_UPDATE, true);
            // The four preloaded contestation pages use literal keys whose word order differs from
            // their type names.
            RegisterPage("DacPreloadedAttributeTextContestationPage", typeof(PreloadedTextAttributeContestationPage), Features.STATUS_UPDATE, true);
            RegisterPage("DacPreloadedAttributePeriodContestationPage", typeof(PreloadedPeriodAttributeContestationPage), Features.STATUS_UPDATE, true);
            RegisterPage("DacPreloadedAttributeTextPeriodContestationPage", typeof(PreloadedTextPeriodAttributeContestationPage), Features.STATUS_UPDATE, true);
            RegisterPage("DacPreloadedAttributeDoubleTextContestationPage", typeof(PreloadedDoubleTextAttributeContestationPage), Features.STATUS_UPDATE, true);

            //
            // My Other actions
            //
            RegisterPage(nameof(DacMyOtherActionsPage), typeof(DacMyOtherActionsPage), Features.STATUS_UPDATE, true);

            //
            // Confirmation Attachment
            //
            RegisterPage(nameof(DacConfirmationAttachmentPage), typeof(DacConfirmationAttachmentPage), Features.STATUS_UPDATE, true);

            //
            // Consultation declaration
            //
            RegisterPage(nameof(DacConsultationDeclarationPage), typeof(DacConsultationDeclarationPage), Features.STATUS_UPDATE, true);

            //
            // Suggestions
            //
            RegisterPage("DacSuggestionsPage", typeof(SuggestionsPage), Features.STATUS_UPDATE, true);
            // The job profile page belongs to Features.STATUS_UPDATE, next to the suggestions page
            // keyed "DacSuggestionsPage".
            RegisterPage(nameof(JobProfilePage), typeof(JobProfilePage), Features.STATUS_UPDATE, true);
        }

        /// <summary>
        /// Sets the white status bar style for a fixed list of page keys; pages not listed get no
        /// style from this method. Every key here is one already passed to RegisterPage, including
        /// the literal ones, so a key renamed there must be renamed here as well.
        /// </summary>
        private void RegisterPagesStatusBarStyles()
        {
            //
            // Onboarding
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(OnBoardingNewInstallPage), UIConstants.StatusBarWhite);
            // The two onboarding keys are nameof keys, the same as in their page registrations.
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(OnBoardingUpdatePage), UIConstants.StatusBarWhite);

            //
            // My Activities
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage("EnrichedActualizationMyActivitiesPeriodPage", UIConstants.StatusBarWhite);
            // These two literals must match the My Activities registrations letter for letter.
            _statusBarRegistry.RegisterStatusBarStyleForPage("DacPreloadedActivityEditionPageKey", UIConstants.StatusBarWhite);

            //
            // My job search
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(DacMyJobSearchQuestionsPage), UIConstants.StatusBarWhite);
            // Only the questions and details job search pages get the white style; the other job
            // search pages are not listed.
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(DacMyJobSearchDetailsPage), UIConstants.StatusBarWhite);

            //
            // Suggestions
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(JobProfilePage), UIConstants.StatusBarWhite);

            //
            // Special situations
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage("EnrichedActualizationTrainingAndInternshipPage", UIConstants.StatusBarWhite);
            // The two literal "DacSituation" keys here repeat their registrations exactly.
            _statusBarRegistry.RegisterStatusBarStyleForPage("DacSituationMaternityPage", UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage("DacSituationSickLeavePage", UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(DacPreloadedLeavePage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage("EnrichedActualizationDisabilityAndRetirementPage", UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(DacPreloadedTrainingPage), UIConstants.StatusBarWhite);

            //
            // Agency
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgencySearchPlacePage), UIConstants.StatusBarWhite);
            // All four agency pages get the white style.
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgencyListPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgencyMapPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgencyDetailsPage), UIConstants.StatusBarWhite);

            //
            // Agent
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgentPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AgentMailPage), UIConstants.StatusBarWhite);
            // MailPage and MailFilterPage are listed under the Agent heading, although they are
            // registered under Features.MAIL.
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(MailPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(MailFilterPage), UIConstants.StatusBarWhite);

            //
            // Appointment making
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(CheckUserContactInfoPage), UIConstants.StatusBarWhite);
            // Every appointment making page registered above also gets the white style here, under
            // the same keys.
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(DeafHelperPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(SubjectsPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(ClosedSubjectPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage("AppointmentTypePage", UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(VisioPrerequisitePage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(TimeSlotOrAgencyChoicePage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(CommentAppointmentPage), UIConstants.StatusBarWhite);
            // This is the same "SummaryPage" literal as the AppointmentSummaryPage registration.
            _statusBarRegistry.RegisterStatusBarStyleForPage("SummaryPage", UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AppointmentConfirmationPage), UIConstants.StatusBarWhite);
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(AppointmentDetailsPage), UIConstants.StatusBarWhite);

            //
            // Notifications
            //
            _statusBarRegistry.RegisterStatusBarStyleForPage(nameof(NotificationsConsentPage), UIConstants.StatusBarWhite);
        }
        /// <summary>
        /// Groups child page types under a parent type in the multi-page registry: status change
        /// pages under StatusChangeDeclarationPage, status update detail pages under
        /// StatusUpdateDeclarationPage, and eight upload pages under UploadPageBase. The entries
        /// are types, not the string keys from RegisterPages. Not every page of each feature is
        /// grouped; for example, the status change list and attachment pages and the upload list,
        /// detail, file preview and context loading pages are left out.
        /// </summary>
        private void ConfigureNavigation()
        {
            //
            // StatusChange
            //
            _multiPageRegistry.Register(typeof(StatusChangeDeclarationPage), new System.Type[]
            {
                typeof(StatusChangeAbsenceIntroductionPage),
                typeof(StatusChangeRetirementDepartureDeclarationPage),
                typeof(StatusChangeAbsenceDeclarationPage),
                typeof(StatusChangeSinglePeriodDeclarationPage),
                typeof(StatusChangeReturnToWorkDeclarationPage),
                typeof(StatusChangeSummaryPage),
                typeof(StatusChangeConfirmationCommonsPage),
            });

            //
            // StatusUpdate
            //
            _multiPageRegistry.Register(typeof(StatusUpdateDeclarationPage), new System.Type[]
            {
                typeof(StatusUpdateConfirmationCommonsPage),
                typeof(StatusUpdateDateDetailPage),
                typeof(StatusUpdateDateAndReasonDetailPage),
                typeof(StatusUpdateISWorkedListDetailPage),
                typeof(StatusUpdateManageISWorkedPeriodPage),
                typeof(StatusUpdateTimePeriodDetailPage),
                typeof(StatusUpdateWorkDetailPage),
                typeof(StatusUpdateWorkDetailPage),
                typeof(StatusUpdateIncoherencePage),
                typeof(StatusUpdateLegalInformationPage),
                typeof(StatusUpdateQuestionsPage),
                typeof(StatusUpdateSummaryPage),
                typeof(StatusUpdateValidationErrorPage),
            });
            
            //
            // Upload
            //
            _multiPageRegistry.Register(typeof(UploadPageBase), new System.Type[]
            {
                typeof(UploadIntroductionPage),
                typeof(UploadStatusUpdateAndChangeDocTypePage),
                typeof(UploadAllocationRequestDocTypePage),
                typeof(UploadContextSelectionPage),
                typeof(UploadSelectionListPage),
                typeof(UploadConfirmationPage),
                typeof(UploadPreviewPage),
                typeof(UploadProgressPage),
            });
        }

        /// <summary>
        /// Thin wrapper so that each registration passes the shared features service; the last two
        /// flags default to false. For example, RegisterPage(nameof(HomePage), typeof(HomePage),
        /// Features.HOME, false) registers key "HomePage" with no login required, not as the login
        /// page, and with noHistory false. Only the "LoginPage" registration passes isLoginPage
        /// true.
        /// </summary>
        private void RegisterPage(
            string pageKey,
            System.Type pageType,
            IFeature feature,
            bool isLoginRequired,
            bool isLoginPage = false,
            bool noHistory = false
        )
        {
            // The argument order must match RegisterPageWithFeature's parameters. The three flags
            // are all bool, so swapping two of them would still compile.
            _navigationRegistry.RegisterPageWithFeature(
                _featuresService,
                pageKey,
                pageType,
                feature,
                isLoginRequired,
                isLoginPage,
                noHistory
            );
        }
        /// <summary>
        /// Assigns one new style config as the picker default. That single object is what anything
        /// reading DefaultStyleConfig afterwards receives.
        /// </summary>
        private void ConfigureCustomPicker()
        {
            IPeItemPickerService pickerService = _container.Resolve<IPeItemPickerService>();
            pickerService.DefaultStyleConfig = new Sources.Pages.Picker.PickerPageStyleConfig();
        }
        /// <summary>
        /// Rating setup is left entirely to the resolved service.
        /// </summary>
        private void ConfigureRating()
        {
            _container.Resolve<IRatingConfigurationService>().Configure();
        }
        /// <summary>
        /// Turns session manager events into messenger messages. Expiry sends UserSessionDidExpire
        /// and then UserSessionDidEnd, while a user data change to null sends only
        /// UserSessionDidEnd. Both messages carry this configurator as the sender and null as the
        /// second argument, and both lambdas capture the messenger resolved once here.
        /// </summary>
        private void WireMessageBroadcasting()
        {
            var sessionManager = _container.Resolve<ISessionManager>();
            var messenger = _container.Resolve<IMessenger>();

            sessionManager.SessionExpired += () =>
            {
                // Expire is sent before End, so a listener for both messages sees the expiry
                // first.
                messenger.Send(new UserSessionDidExpire(this, null));
                messenger.Send(new UserSessionDidEnd(this, null));
            };

            sessionManager.UserDataChanged += (IPeUser user) =>
            {
                // Only a null user counts as the end of a session; a change to a non-null user
                // sends nothing.
                if (user == null)
                {
                    messenger.Send(new UserSessionDidEnd(this, null));
                }
            };
        }

        /// <summary>
        /// Registers the calendar local notification with the local notifications life-cycle
        /// manager, passing 1 as the first argument.
        /// </summary>
        private void ConfigureLocalNotifications()
        {
            var localNotificationsLifeCycleManager = _container.Resolve<ILocalNotificationsLifeCycleManager>();

            localNotificationsLifeCycleManager.Register(1, _container.Resolve<INewStatusUpdateCalendarLocalNotification>());
        }

        /// <summary>
        /// Replaces the web view default configuration. The initializer sets only
        /// ShowShareMenuItem, so every other property keeps its WebViewConfiguration default.
        /// </summary>
        private void ConfigureWebView()
        {
            var webViewService = _container.Resolve<IWebViewService>();

            webViewService.DefaultConfiguration = new WebViewConfiguration()
            {
                ShowShareMenuItem = true
            };
        }

        /// <summary>
        /// Link setup is delegated to LinksConfigurationService, resolved by its class rather than
        /// through an interface.
        /// </summary>
        private void ConfigureLinks()
        {
            _container.Resolve<LinksConfigurationService>().Configure();
        }

        /// <summary>
        /// One analytics handler is registered on five HTTP services: the default unnamed
        /// IHttpService and four named ones. An HTTP service left off this list sends no events
        /// through this handler.
        /// </summary>
        private void ConfigureAnalytics()
        {
            var analytics = _container.Resolve<IAtInternetFacade>();
            // The site name "IxsaVex" and level 10 are the same as those used to tag SSL pinning
            // failures, so all HTTP analytics share one site and level.
            var handler = new AnalyticsHttpEventHandler(analytics, "IxsaVex", 10);

            // The unnamed Resolve returns the default IHttpService registration, which is separate
            // from the four named ones below.
            handler.Register(_container.Resolve<IHttpService>());
            // Each named resolution throws if no IHttpService is registered under exactly that
            // name.
            handler.Register(_container.ResolveNamed<IHttpService>("UnauthenticatedHttpService"));
            handler.Register(_container.ResolveNamed<IHttpService>("UploadFilesPostCodePatcherHttpService"));
            handler.Register(_container.ResolveNamed<IHttpService>("BasicHttpService"));
            handler.Register(_container.ResolveNamed<IHttpService>("BrasabexHttpService"));
        }

        /// <summary>
        /// Registers the crash reporter on the same five HTTP services as ConfigureAnalytics. A new
        /// HTTP service must be added to both lists to be covered by both analytics and crash
        /// reporting.
        /// </summary>
        private void ConfigureAppCenterHttpError()
        {
            var crashReporter = _container.Resolve<ICrashReporterService>();
            crashReporter.Register(_container.Resolve<IHttpService>());
            crashReporter.Register(_container.ResolveNamed<IHttpService>("UnauthenticatedHttpService"));
            crashReporter.Register(_container.ResolveNamed<IHttpService>("UploadFilesPostCodePatcherHttpService"));
            crashReporter.Register(_container.ResolveNamed<IHttpService>("BasicHttpService"));
            crashReporter.Register(_container.ResolveNamed<IHttpService>("BrasabexHttpService"));
        }
    }
}
