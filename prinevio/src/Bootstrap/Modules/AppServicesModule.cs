/*
 * Registers the application's services, models, life-cycle states and upload flow states in an
 * Autofac container, all as single instances. Load stores the builder in a field and then calls
 * private helpers that add their registrations through that same field, so it must be set before
 * any helper runs. Many remote services are registered twice: the plain class under its own type,
 * and a cached wrapper under the interface that is built on it with ICache and IMessenger, so
 * consumers of the interface get the wrapper. Some constructor arguments are chosen by type or by
 * parameter name to inject named HTTP clients, error handlers or constants. Several activation
 * hooks wire new instances into registries or configure them when they are first created.
 */
using Autofac;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Analytics;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.FeaturesPages;
using SeldeTo.Core.Services.Logging;
using SeldeTo.Core.Services.Version;
using SeldeTo.Core.Services.Version.BlockingPopup;
using SeldeTo.DocumentScanner.Services;
using SeldeTo.GED.Autofac;
using SeldeTo.GED.Models;
using SeldeTo.GED.Services;
using Serilog.Events;
using System;
using Plugin.Media;
using Plugin.Media.Abstractions;
using SeldeTo.Core.Services.LifeCycleState;
using SeldeTo.Core.Services.LifeCycleState.Triggers;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Model.BackToWorkSimulator;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Manager;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.StatusChange;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Services.Allocation;
using prinevio.Sources.Services.Attestations;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.BackToWorkSimulator;
using prinevio.Sources.Services.BackToWorkSimulator.Assemblers;
using prinevio.Sources.Services.CivilState;
using prinevio.Sources.Services.Compensation;
using prinevio.Sources.Services.Encrypter;
using prinevio.Sources.Services.Links;
using prinevio.Sources.Services.Manager.ApplicationLifeCycle.States;
using prinevio.Sources.Services.Manager.Flow;
using prinevio.Sources.Services.Manager.LifeCycle;
using prinevio.Sources.Services.Manager.LifeCycle.Triggers;
using prinevio.Sources.Services.Manager.LifeCycle.States;
using prinevio.Sources.Services.Manager.LifeCycleState.TransitionStrategies;
using prinevio.Sources.Services.Manager.Registry;
using prinevio.Sources.Services.Manager.Updater;
using prinevio.Sources.Services.Manager.Updater.Strategy;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Net;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Pages.Filters;
using prinevio.Sources.Services.PaymentsAndDebts;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.Popups;
using prinevio.Sources.Services.Snackbars;
using prinevio.Sources.Services.Session;
using prinevio.Sources.Services.Storage;
using prinevio.Sources.Services.StatusBars;
using prinevio.Sources.Services.StatusChange;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.StatusUpdate.Valteren;
using prinevio.Sources.Services.StatusUpdate.Brasabex;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.FlowStates;
using prinevio.Sources.Services.Upload.Media;
using prinevio.Sources.Services.Upload.Popup;
using prinevio.Sources.Services.UserTypology;
using prinevio.Sources.Services.Version.BlockingPopup;
using SeldeTo.DocumentScanner.Autofac;
using Plugin.Permissions.Abstractions;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using Plugin.Settings.Abstractions;
using NormeZo.Application;
using NormeZo.Cache;
using NormeZo.Commons.Autofac;
using NormeZo.CrossDevice.Abstraction;
using NormeZo.CrossDevice.Autofac;
using NormeZo.Dialogs.Autofac;
using NormeZo.Localization;
using NormeZo.LoggerFacade.Serilog;
using NormeZo.Net;
using Xamarin.Forms;
using prinevio.Sources.Services.Agent;
using prinevio.Sources.Services.Agent.Assemblers;
using prinevio.Sources.Services.FileBeneficiary;
using prinevio.Sources.Services.Situations;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// Autofac module: when the module is added to a ContainerBuilder, Autofac calls Load once with
    /// that builder, and everything registered there becomes part of the container that builder
    /// produces.
    /// </summary>
    public class AppServicesModule : Module
    {
        // Alias pour les services enregistrés en Named
        public const String UPLOAD_FLOW_STATE_MANAGER_BASE = "UploadFlowStateManagerBase";
        /// <summary>
        /// Name under which the throttled scheduler is registered at the end of Load; it has no
        /// unnamed registration, so it is reached only through ResolveNamed with this string, and a
        /// plain ITaskScheduler request never returns that registration.
        /// </summary>
        public const String THROTTLED_TASK_SCHEDULER = "ThrottledTaskScheduler";

        /// <summary>
        /// Builder passed to Load; the private Load* helpers and RegisterUpdatableModel write
        /// through this field instead of taking a parameter, so it is null until Load sets it and
        /// they must only be called from inside Load.
        /// </summary>
        private ContainerBuilder _currentBuilder;

        /// <summary>
        /// Enregistrement des services Autofac
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Set first because every helper called next registers through _currentBuilder;
            // calling any of them before this line would dereference null.
            _currentBuilder = builder;

            // The order of these calls and of the registrations below does not decide creation
            // order: Autofac builds components lazily on first resolve, so the retry manager
            // registered after LoadModel is still found by the activation hooks LoadModel adds.
            // Order would matter only where two registrations offer the same service, since the
            // later one becomes the default.
            LoadServicesWithHttp();
            LoadServicesWithBrasabexHttp();
            LoadModel();
            LoadApplicationStates();
            LoadUploadFlowStates();

            // Each updatable model registered through RegisterUpdatableModel resolves this
            // singleton when it is first created and registers itself with it, provided it
            // implements IUpdatableModel<ModelStatus>.
            builder
                .RegisterType<UpdatableModelRetryManager>()
                .As<IUpdatableModelRetryManager>()
                .SingleInstance();
            
            builder
                .RegisterType<StatusUpdateConfigurationManager>()
                .As<IStatusUpdateConfigurationManager>()
                .SingleInstance();

            builder
                .RegisterType<StatusUpdateFlowManager>()
                .As<IStatusUpdateFlowManager>()
                .SingleInstance();

            builder
                .RegisterType<BlockingPopupAppVersionChecker>()
                .As<IApplicationVersionCheckService>()
                .SingleInstance();

            builder
                .RegisterType<CheckAppVersionPopupService>()
                .As<IUpdateAppDisplayPopupService>()
                .SingleInstance();

            builder
                .RegisterType<ApplicationVersionCheckProvider>()
                .As<IApplicationVersionCheckProvider>()
                .SingleInstance();

            builder
                .RegisterType<PeUserFactory>()
                .As<IUserFactory>()
                .SingleInstance();

            builder
                .RegisterType<ValterenUserLoader>()
                .As<IValterenUserLoader>()
                .SingleInstance();

            builder
                .RegisterType<UserStatusDeclarationValidatorProviderService>()
                .As<IUserStatusDeclarationValidatorProvider>()
                .SingleInstance();

            builder
                .RegisterType<DefaultHomeMenuItemLabelConverter>()
                .As<IHomeMenuItemLabelConverter>()
                .SingleInstance();

            // Registered only as the generic closed over IFeature; a request for
            // IFeaturesPagesService with any other type argument does not match this registration.
            builder
                .RegisterType<FeaturesPagesService<IFeature>>()
                .As<IFeaturesPagesService<IFeature>>()
                .SingleInstance();

            builder
                .RegisterType<UpdateStrategyFactory>()
                .As<IUpdateStrategyFactory>()
                .SingleInstance();

            builder
                .RegisterType<ApplicationDefaultModelUpdater>()
                .As<IModelUpdater>()
                .SingleInstance();

            builder
                .RegisterType<AttestationsService>()
                .As<IAttestationsService>()
                .SingleInstance();

            builder
                .RegisterType<Model.Attestations.Attestations>()
                .As<IAttestations>()
                .SingleInstance();

            // The lambda runs on the first resolve, not during Load, so NativePdfHelper.Current is
            // read at that moment and that first value is kept for the container's lifetime; the
            // other Current-based registrations below behave the same way.
            builder
                .Register((c) => NativePdfHelper.Current)
                .As<INativePdfHelper>()
                .SingleInstance();

            builder
                .Register((c) => CrossTempStorageService.Current)
                .As<ITempStorageService>()
                .SingleInstance();

            builder
                .RegisterType<StorageCleanerService>()
                .As<IStorageCleanerService>()
                .SingleInstance();

            // The activation handler starts Initialize the first time IMedia is resolved; Autofac
            // does not wait for the async lambda, so the instance is returned to the caller while
            // initialization may still be running.
            builder
                .Register((c) => CrossMedia.Current)
                .As<IMedia>()
                .SingleInstance()
                .OnActivated(async h => await h.Instance.Initialize());

            builder.Register((c) => CrossFilePicker.Current)
                .As<IFilePickerService>()
                .SingleInstance();

            builder.Register((c) => NormeZo.SecureStorage.CrossSecureStorageServices.Current)
                .As<NormeZo.SecureStorage.ISecureStorageService>()
                .SingleInstance();

            builder
                .RegisterType<PeMediaService>()
                .As<IPeMediaService>()
                .SingleInstance();

            builder
                .RegisterType<PdfHelper>()
                .As<IPdfHelper>()
                .SingleInstance();

            // The string is matched to the constructor parameter by its name, so renaming the
            // filename parameter of PdfGeneratorService would stop this value from being supplied.
            builder
                .RegisterType<PdfGeneratorService>()
                .As<IPdfGeneratorService>()
                .WithParameter("filename", "recapitulatif_actualisation.pdf")
                .SingleInstance();

            builder
                .RegisterType<UploadMediaService>()
                .As<IUploadMediaService>()
                .SingleInstance();

            builder
                .RegisterType<EncrypterService>()
                .As<IEncrypterService>()
                .SingleInstance();

            builder
                .RegisterType<Services.Platform.IxsaVexPlatformConfigurationFacade>()
                .As<Services.Platform.IIxsaVexPlatformConfiguration>()
                .SingleInstance();

            // DependencyService.Get is called only on the first resolve, so it finds whichever
            // platform implementation Xamarin.Forms holds at that time; that result is then kept
            // as the singleton.
            builder
                .Register(c => DependencyService.Get<IPdfGenerator>())
                .As<IPdfGenerator>()
                .SingleInstance();

            // RegisterInstance captures the object AppInit.LogConfigurator holds right now, unlike
            // the lambdas above; the handler attached below changes the level switch on that same
            // static property.
            builder
                .RegisterInstance(AppInit.LogConfigurator)
                .As<NormeZo.Logging.Configurator.IFileLoggerConfigurator>()
                .SingleInstance();

            // Exposed as IStartable so Autofac calls Start when the container is built, and
            // AutoActivate also forces creation at build time, so the change handler below is
            // attached before any other component resolves the configurator.
            builder
                .RegisterType<DynamicLoggerConfigurator>()
                .As<IDynamicLoggerConfigurator>()
                .As<IStartable>()
                .AutoActivate()
                .OnActivating(obj =>
                {
                    // OnActivating runs before the instance is handed out, so changes raised once
                    // it is in use reach this handler. Each change maps MinLogLevel to a Serilog
                    // level and writes it to the shared LevelSwitch, changing the minimum level at
                    // run time without rebuilding the logger configuration.
                    obj.Instance.logConfigChanged += (logConfig) =>
                    {
                        LogEventLevel newLevel = logConfig.MinLogLevel.ToLogEventLevel();
                        AppInit.LogConfigurator.LevelSwitch.MinimumLevel = newLevel;
                    };
                })
                .SingleInstance();

            // singleton, pour l'utiliser d'un contexte test
            builder.RegisterInstance(NormeZo.IO.CrossDeviceFileSystem.Current).SingleInstance();

            // Récapitulatif document upload
            builder
                .RegisterType<UploadAttachmentDialogService>()
                .As<IUploadAttachmentDialogService>()
                .SingleInstance();

            builder
                .RegisterType<UploadSourceDialogService>()
                .As<IUploadSourceDialogService>()
                .SingleInstance();

            // No As clause on these two, so they are resolvable only by their concrete class.
            builder.RegisterType<LinksConfigurationService>().SingleInstance();

            builder.RegisterType<OpenUrlInAppLinkService>().SingleInstance();

            builder
                .RegisterType<DefaultSessionExpiredHandler>()
                .As<ISessionExpiredHandler>()
                .SingleInstance();

            builder
                .RegisterType<AppSnackbarService>()
                .As<IAppSnackbarService>()
                .SingleInstance();

            builder
                .RegisterType<LoginPageFilter>()
                .As<ILoginPageFilter>()
                .SingleInstance();
            
            // Registered as itself so the HTTP services in LoadServicesWithHttp can resolve it and
            // ask it for OnHttpError handlers; being a singleton, every one of them gets its
            // handler from the same object.
            builder
                .RegisterType<LoginValterenOnHttpError>()
                .AsSelf()
                .SingleInstance();

            builder
                .RegisterType<FormsPopupService>()
                .As<Services.Popups.IPopupService>()
                .SingleInstance();
            
            builder
                .RegisterType<CompensationPopupService>()
                .As<ICompensationPopupService>()
                .SingleInstance();

            builder
                .RegisterType<DocumentScannerService>()
                .As<IDocumentScannerService>()
                .OnActivated(h =>
                {
                    // Configure runs when the scanner singleton is activated, passing the photo
                    // and preview styles, page names, a help popup factory and the processing
                    // text, so callers receive an already configured scanner; the popup is passed
                    // as a lambda, so a new DocumentScannerHelpPopup is built each time the
                    // scanner invokes it rather than once here.
                    h.Context.Resolve<IDocumentScannerService>().Configure(
                        StylesConstants.DOCUMENT_SCANNER_STYLE,
                        "DocumentScannerPhotoPage",
                        () => new DocumentScannerHelpPopup(),
                        StylesConstants.DOCUMENT_SCANNER_PREVIEW_STYLE,
                        "DocumentScannerPreviewPhotoPage",
                        AppResources.DocumentScannerProcessingLoadingText);
                })
                .SingleInstance();

            builder
                .RegisterType<AttestationWithHoldingTaxClockService>()
                .As<IAttestationWithHoldingTaxClockService>()
                .SingleInstance();

            // The TypedParameter supplies 500 to any int constructor parameter of the scheduler;
            // since the registration is only named, consumers must ask for it with
            // THROTTLED_TASK_SCHEDULER.
            builder.RegisterType<NormeZo.Tasks.Schedulers.ThrottledTaskScheduler>()
                .WithParameter(new TypedParameter(typeof(int), 500))
                .SingleInstance()
                .Named<NormeZo.Tasks.Schedulers.ITaskScheduler>(THROTTLED_TASK_SCHEDULER);
        }

        /// <summary>
        /// Registers the Brasabex status update service with its named HTTP client and places a
        /// cached wrapper in front of it under the interface.
        /// </summary>
        private void LoadServicesWithBrasabexHttp()
        {
            // Only IHttpService parameters are overridden, with the client named
            // "BrasabexHttpService"; other parameters resolve by default.
            _currentBuilder
                .RegisterType<BrasabexDefaultStatusUpdateService>()
                .AsSelf()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IHttpService), (pi, ctx) => ctx.ResolveNamed<IHttpService>("BrasabexHttpService"))
                .SingleInstance();

            // The plain service stays reachable only through its concrete type, while
            // IBrasabexStatusUpdateService resolves to this wrapper; because both are singletons,
            // the wrapper and any direct user of the concrete class share one inner instance.
            _currentBuilder
                .Register(c => new BrasabexCachedStatusUpdateService(c.Resolve<BrasabexDefaultStatusUpdateService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<IBrasabexStatusUpdateService>()
                .SingleInstance();
        }

        /// <summary>
        /// Registers the authenticated remote services, most of them as a concrete class plus a
        /// cached wrapper under the interface, together with the assemblers and status update
        /// models that go with them.
        /// </summary>
        private void LoadServicesWithHttp()
        {
            // Each resolution of an OnHttpError parameter calls CancellableAskForever on the
            // shared LoginValterenOnHttpError singleton; this service receives the handler it returns.
            _currentBuilder
                .RegisterType<UserTypologyService>()
                .As<IUserTypologyService>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(OnHttpError), (pi, ctx) => ctx.Resolve<LoginValterenOnHttpError>().CancellableAskForever())
                .SingleInstance();
            // Like the typology service, registered directly under its interface with no cached
            // wrapper, and given its own OnHttpError handler from the shared
            // LoginValterenOnHttpError.
            _currentBuilder
                .RegisterType<CivilStateService>()
                .As<ICivilStateService>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(OnHttpError), (pi, ctx) => ctx.Resolve<LoginValterenOnHttpError>().CancellableAskForever())
                .SingleInstance();
            // Registered as itself only, so the wrapper below can take it as its inner service; a
            // request for ISituationsService never returns this unwrapped instance.
            _currentBuilder
                .RegisterType<SituationsService>()
                .AsSelf()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(OnHttpError), (pi, ctx) => ctx.Resolve<LoginValterenOnHttpError>().CancellableAskForever())
                .SingleInstance();
            // Création de la Version Cachée (nomage de l'interface : si possibilité de cachage autre que mémoire, le donner dans le nom)
            _currentBuilder
                .Register(c => new CachedSituationsService(c.Resolve<SituationsService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<ISituationsService>()
                .SingleInstance();

            // Unlike its neighbours, no OnHttpError override is given here, so any parameter of
            // that type is left to Autofac's default resolution.
            _currentBuilder
                .RegisterType<StatusChangeService>()
                .AsSelf()
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedStatusChangeService(c.Resolve<StatusChangeService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<IStatusChangeService>()
                .SingleInstance();

            // Same pattern as the situations service: the concrete class gets its own OnHttpError
            // handler and is then wrapped by CachedFileBeneficiaryService under the interface.
            _currentBuilder
                .RegisterType<FileBeneficiaryService>()
                .AsSelf()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(OnHttpError), (pi, ctx) => ctx.Resolve<LoginValterenOnHttpError>().CancellableAskForever())
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedFileBeneficiaryService(c.Resolve<FileBeneficiaryService>(), c.Resolve<ICache>(), c.Resolve<IMessenger>()))
                .As<IFileBeneficiaryService>()
                .SingleInstance();

            // Concrete agent service, registered as itself so it can serve as the inner service of
            // CachedAgentService below.
            _currentBuilder
                .RegisterType<DefaultAgentService>().AsSelf()
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedAgentService(c.Resolve<DefaultAgentService>(), c.Resolve<ICache>(), c.Resolve<IMessenger>()))
                .As<IAgentService>()
                .SingleInstance();

            //LoadValterenServices
            _currentBuilder
                .RegisterType<AgentAssembler>()
                .As<IAgentAssembler>()
                .SingleInstance();

            // Inner Valteren service; consumers of IValterenStatusUpdateService receive the cached
            // wrapper built on it next.
            _currentBuilder
                .RegisterType<ValterenDefaultStatusUpdateService>()
                .AsSelf()
                .SingleInstance();
            _currentBuilder
                .Register(c => new ValterenCachedStatusUpdateService(c.Resolve<ValterenDefaultStatusUpdateService>(), c.Resolve<ICache>(), c.Resolve<IMessenger>()))
                .As<IValterenStatusUpdateService>()
                .SingleInstance();

            // The Valteren and Brasabex status update models are separate registrations under
            // separate interfaces, so they never share an instance.
            _currentBuilder
                .RegisterType<ValterenStatusUpdateModel>()
                .As<IValterenStatusUpdateModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<BrasabexStatusUpdateModel>()
                .As<IBrasabexStatusUpdateModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<UserStatusDeclarationModel>()
                .As<IUserStatusDeclarationModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<StatusUpdateStatusInfoUpdateManager>()
                .As<IStatusUpdateStatusInfoUpdateManager>()
                .SingleInstance();

            // Inner allocation service, wrapped by CachedAllocationService under
            // IAllocationService just below.
            _currentBuilder
                .RegisterType<AllocationService>()
                .AsSelf()
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedAllocationService(c.Resolve<AllocationService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<IAllocationService>()
                .SingleInstance();

            // The override matches on both type and parameter name: only a parameter typed
            // IHttpService and named uploadFileshttpService gets the named client. A second
            // IHttpService parameter with another name would receive the default IHttpService
            // registration, and renaming that constructor parameter drops the override without any
            // error.
            _currentBuilder
                .RegisterType<DefaultUploadService>()
                .AsSelf()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IHttpService) && pi.Name == "uploadFileshttpService", (pi, ctx) => ctx.ResolveNamed<IHttpService>("UploadFilesPostCodePatcherHttpService"))
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedUploadService(c.Resolve<DefaultUploadService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<IUploadService>()
                .SingleInstance();

            _currentBuilder
                .RegisterType<UploadPopupService>()
                .As<IUploadPopupService>()
                .SingleInstance();

            // Every IHttpService parameter of this service, whatever its name, receives the
            // unauthenticated client instead of the default one.
            _currentBuilder
                .RegisterType<DefaultBackToWorkSimulatorService>()
                .AsSelf()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IHttpService), (pi, ctx) => ctx.ResolveNamed<IHttpService>("UnauthenticatedHttpService"))
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedBackToWorkSimulatorService(c.Resolve<DefaultBackToWorkSimulatorService>(), c.Resolve<ICache>(), c.Resolve<GalaSoft.MvvmLight.Messaging.IMessenger>()))
                .As<IBackToWorkSimulatorService>()
                .SingleInstance();

            _currentBuilder
                .RegisterType<BackToWorkSimulatorResultAssembler>()
                .As<IBackToWorkSimulatorResultAssembler>()
                .SingleInstance();

            _currentBuilder
                .RegisterType<BackToWorkSimulatorQueryAssembler>()
                .As<IBackToWorkSimulatorQueryAssembler>()
                .SingleInstance();

            // Last of the concrete-plus-cache pairs; the wrapper takes the inner service, ICache
            // and IMessenger as constructor arguments, in that order.
            _currentBuilder
                .RegisterType<DefaultPaymentsAndDebtsService>()
                .AsSelf()
                .SingleInstance();
            _currentBuilder
                .Register(c => new CachedPaymentsAndDebtsService(c.Resolve<DefaultPaymentsAndDebtsService>(), c.Resolve<ICache>(), c.Resolve<IMessenger>()))
                .As<IPaymentsAndDebtsService>()
                .SingleInstance();
        }

        /// <summary>
        /// Registers the plain model singletons, the updatable models with the registry that
        /// collects them, and the status bar services.
        /// </summary>
        private void LoadModel()
        {
            _currentBuilder
                .RegisterType<StatusChangeModel>()
                .As<IStatusChangeModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<UploadSentModel>()
                .As<IUploadSentModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<UploadArchivedModel>()
                .As<IUploadArchivedModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<AgentModel>()
                .As<IAgentModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<BackToWorkSimulatorModel>()
                .As<IBackToWorkSimulatorModel>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<PaymentsAndDebtsModel>()
                .As<IPaymentsAndDebtsModel>()
                .SingleInstance();

            // Each call registers the class under its interface only and hooks it into the retry
            // manager when it is first created; see RegisterUpdatableModel.
            RegisterUpdatableModel<IStatusUpdatePeriod, StatusUpdatePeriod>();
            RegisterUpdatableModel<IAllocationRequest, UserAllocationRequest>();
            RegisterUpdatableModel<ICompensation, UserCompensation>();
            RegisterUpdatableModel<Model.Agency.Model.IAgencyModel, Model.Agency.Model.AgencyModel>();
            RegisterUpdatableModel<Model.Mail.IMailModel, Model.Mail.MailModel>();
            RegisterUpdatableModel<Model.Upload.IUploadModel, Model.Upload.UploadModel>();

            _currentBuilder
                .RegisterType<UpdatableModelRegistry>()
                .As<IUpdatableModelRegistry>()
                .SingleInstance()
                .OnActivated(h =>
                {
                    // Resolving the registry therefore creates all six updatable models in this
                    // order, and each one registers with the retry manager through its own
                    // activation hook before being added here. A model passed to
                    // RegisterUpdatableModel above but not listed here would not be in the
                    // registry.
                    h.Instance.Register(h.Context.Resolve<IAllocationRequest>());
                    h.Instance.Register(h.Context.Resolve<ICompensation>());
                    h.Instance.Register(h.Context.Resolve<IStatusUpdatePeriod>());
                    h.Instance.Register(h.Context.Resolve<Model.Agency.Model.IAgencyModel>());
                    h.Instance.Register(h.Context.Resolve<Model.Mail.IMailModel>());
                    h.Instance.Register(h.Context.Resolve<Model.Upload.IUploadModel>());
                });

            _currentBuilder.RegisterType<StatusBarRegistry>()
                .As<IStatusBarRegistry>()
                .SingleInstance();

            // The StatusBarConfiguration argument is filled from UIConstants.StatusBarDefault,
            // read when the parameter is resolved, which for a singleton happens once;
            // AutoActivate creates the pilot when the container is built instead of on first
            // request.
            _currentBuilder.RegisterType<StatusBarPilotService>()
                .As<IStatusBarPilotService>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(StatusBarConfiguration),
                    (pi, ctx) => Pages.Constants.UIConstants.StatusBarDefault)
                .AutoActivate()
                .SingleInstance();
        }

        /// <summary>
        /// Registers the upload flow managers and each upload flow state as its concrete type.
        /// </summary>
        private void LoadUploadFlowStates()
        {
            // Registered both as the default IFlowStateManager<UploadFlowData> and under
            // UPLOAD_FLOW_STATE_MANAGER_BASE; since it is one registration with SingleInstance,
            // both requests return the same object.
            _currentBuilder
              .RegisterType<FlowStateManager<UploadFlowData, ILoginNavigationService>>()
              .As<IFlowStateManager<UploadFlowData>>()
              .Named<IFlowStateManager<UploadFlowData>>(UPLOAD_FLOW_STATE_MANAGER_BASE)
              .SingleInstance();

            // The named lookup hands UploadFlowStateManager the base manager explicitly, so this
            // parameter stays bound to it even if the default registration of
            // IFlowStateManager<UploadFlowData> changes.
            _currentBuilder
                .RegisterType<UploadFlowStateManager>()
                .As<IUploadFlowStateManager>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(IFlowStateManager<UploadFlowData>), (pi, ctx) => ctx.ResolveNamed<IFlowStateManager<UploadFlowData>>(UPLOAD_FLOW_STATE_MANAGER_BASE))
                .SingleInstance();

            // Flow states are registered as concrete types only, so they are resolved by class,
            // with one object per state class for the container's lifetime.
            _currentBuilder
                .RegisterType<UploadPreviewFlowState>()
                .SingleInstance();

            _currentBuilder
                .RegisterType<UploadProgressFlowState>()
                .SingleInstance();

            _currentBuilder
              .RegisterType<UploadIntroductionFlowState>()
              .SingleInstance();

            _currentBuilder
              .RegisterType<UploadConfirmationFlowState>()
              .SingleInstance();

            _currentBuilder
              .RegisterType<UploadSelectionListFlowState>()
              .SingleInstance();

            _currentBuilder
              .RegisterType<UploadContextSelectionFlowState>()
              .SingleInstance();

            _currentBuilder
               .RegisterType<UploadContextLoadingFlowState>()
               .SingleInstance();

            _currentBuilder
               .RegisterType<UploadAllocationRequestDocTypeFlowState>()
               .SingleInstance();

            _currentBuilder
               .RegisterType<UploadStatusUpdateAndChangeDocTypeFlowState>()
               .SingleInstance();
        }

        /// <summary>
        /// Registers the life-cycle state manager, its transition strategy, the triggers and every
        /// life-cycle state as single instances.
        /// </summary>
        private void LoadApplicationStates()
        {
            // One registration exposed under two interfaces, so ILifeCycleStateManager and
            // IBlacklistableLifeCycleStateManager resolve to the same object.
            _currentBuilder
                .RegisterType<LifeCycleStateManagerWithBlacklistVersionCheck>()
                .As<ILifeCycleStateManager>()
                .As<IBlacklistableLifeCycleStateManager>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<NavigationBasedTransitionStrategy>()
                .As<ITransitionStrategy>()
                .SingleInstance();
            // These four triggers have no As clause and are resolvable only by their concrete
            // class.
            _currentBuilder
                .RegisterType<SessionManagerLifeCycleStateTrigger>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<ConfigManagerLifeCycleStateTrigger>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<NavigationLifeCycleStateTrigger>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<ApplicationLifeCycleStateTrigger>()
                .SingleInstance();
            // Explicit AsSelf has the same effect as omitting the As clause: the context is
            // resolved by its class.
            _currentBuilder
                .RegisterType<LifeCycleStateContext>()
                .AsSelf()
                .SingleInstance();
            // The only trigger exposed as ILifeCycleStateTrigger in this module; the four above
            // are reachable only by their class.
            _currentBuilder
                .RegisterType<LifeCycleStateTrigger>()
                .As<ILifeCycleStateTrigger>()
                .SingleInstance();
            // Each life-cycle state is a singleton resolved by class, so returning to a state
            // reuses the object created on its first resolve.
            _currentBuilder
                .RegisterType<AgencyConnectedLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<AgencyNotConnectedLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<AgentLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<DefaultConnectedLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<DefaultNotConnectedLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<DefaultNoConfigLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<CheckConfigLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<StatusUpdateLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<BlacklistedLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<UserDetailLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<StartLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<MailsLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<OnboardingLifeCycleState>()
                .SingleInstance();
            _currentBuilder
                .RegisterType<SessionRestoreLifeCycleState>()
                .SingleInstance();
        }
        
        /// <summary>
        /// TClass is registered only as TInterface, not as itself, so it cannot be resolved by its
        /// class name; the activation hook then ties the instance to the retry manager.
        /// </summary>
        private void RegisterUpdatableModel<TInterface, TClass>() where TInterface : class where TClass : class
        {
            _currentBuilder
                .RegisterType<TClass>()
                .As<TInterface>()
                .SingleInstance()
                .OnActivated(h =>
                {
                    // Resolved from the activating context inside the handler, so the retry
                    // manager is created on demand the first time any updatable model is
                    // activated.
                    var updatableModelRetryManager = h.Context.Resolve<IUpdatableModelRetryManager>();
                    // The check is made on the runtime object: a class that does not implement
                    // IUpdatableModel<ModelStatus>, for example one implementing it with another
                    // type argument, is still registered under its interface but is never handed
                    // to the retry manager, and no error is raised.
                    if (h.Instance is IUpdatableModel<ModelStatus> updatableModel)
                    {
                        updatableModelRetryManager.Register(updatableModel);
                    }
                });
        }
    }
}
