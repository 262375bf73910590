/*
 * Builds the app's single Autofac container and the process-wide state it needs. The static
 * constructor runs once before AppInit is first used and sets up styling constants, French culture
 * defaults and logging. Instance hands out one lazily created AppInit. Its Init registers the
 * feature modules, builds the container, installs it as the global resolver, configures services
 * and starts a background push-token refresh.
 */
using System;
using System.Globalization;
using Autofac;
using Autofac.Builder;
using Autofac.Core.Registration;
using SeldeTo.Analytics.Autofac;
using SeldeTo.DocumentScanner.Autofac;
using SeldeTo.GED.Autofac;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Bootstrap.Modules;
using prinevio.Sources.Constants;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Services.Storage;
using prinevio.Sources.Utils;
using NormeZo.AppCenter.Autofac;
using NormeZo.Commons.Autofac;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Autofac;
using NormeZo.Dialogs.Autofac;
using NormeZo.DI;
using NormeZo.DI.Autofac;
using NormeZo.FollowAnalytics;
using NormeZo.Localization.AutofacModule;
using NormeZo.Logging.Autofac;
using NormeZo.Logging.Configurator;
using NormeZo.Logging.Serilog.Sinks;
using NormeZo.LoggerFacade;
using NormeZo.LoggerFacade.Extensions;
using NormeZo.LoggerFacade.Serilog;
using NormeZo.Tasks.Executors;
using Xamarin.Forms;
using LogLevel = NormeZo.LoggerFacade.LogLevel;

namespace prinevio.Sources.Bootstrap
{
	public sealed class AppInit
	{
		/// <summary>
		/// Public and static so the same configurator is set up in the static constructor and later
		/// handed to LoggingModule as its log directory service.
		/// </summary>
		public static readonly IFileLoggerConfigurator LogConfigurator = new DefaultRollingFileLoggerConfigurator
		{
			MaxRetainedFileCount = EnvironmentConstants.LOG_MAX_RETAINED_FILE_COUNT
		};

		private static readonly object _syncLock = new object();
		private static AppInit _instance;

		/// <summary>
		/// Set before the container is built. Init returns early only when this flag is set and
		/// _container is non-null, so a call after a failed Build runs the whole sequence again,
		/// including the temp storage init.
		/// </summary>
		private bool _initializationStarted;
		private IContainer _container;

		/// <summary>
		/// Static field initializers run before this body, so LogConfigurator already exists when
		/// it is configured below. Log.Configuration must be set before the start banner is written
		/// through Log.Default.
		/// </summary>
		static AppInit()
		{
			UIConstants.Init();
			
			UIConstantsV2.Init();
			
			StylesConstants.Init();
			
			StylesConstantsV2.Init();

			// These defaults apply to every thread that sets no culture of its own, so formatting
			// and resource lookup default to fr-FR.
			CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("fr-FR");
			CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("fr-FR");

			// The sensitive check is on only when EnvHelper reports preprod or prod. The root
			// level comes from LOG_MINIMUM_LEVEL.
			var loggerConfiguration = new LoggerConfiguration()
				.WithFactory(new SerilogLogAppenderFactory())
				.WithSensitiveCheck(EnvHelper.IsPreprod || EnvHelper.IsProd)
				.WithRoot(EnvironmentConstants.LOG_MINIMUM_LEVEL.ToLogLevel(LogLevel.Off));
			Log.Configuration = loggerConfiguration;

			// The same minimum level, converted by ToLogEventLevel, drives file logging. The
			// second argument is the negation of LOG_ENABLED.
			LogConfigurator.Configure(EnvironmentConstants.LOG_MINIMUM_LEVEL.ToLogLevel(LogLevel.Off).ToLogEventLevel(), !EnvironmentConstants.LOG_ENABLED);

			// Replaces the console debug sink's writer with a delegate that discards every line.
			XamConsoleDebugSink.WriteLineDelegate = x => { };

			Log.Default.Info("===========================================================================================");
			Log.Default.Info("application starting...");
			Log.Default.Info("===========================================================================================");
		}

		public static AppInit Instance {
			get {
				lock (_syncLock) {
					if (_instance == null) {
						_instance = new AppInit();
					}
				}
				return _instance;
			}
		}

		public IContainer Init() {
			if (_container != null && _initializationStarted) {
				return _container;
			}

			// Must run before the modules are registered, because GEDModule's OutputFolderPath
			// below asks this storage service for the "images" path.
			CrossTempStorageService.Current.Init(true);

			_initializationStarted = true;

			var builder = new ContainerBuilder();
			builder.RegisterModule<AccountModule>()
				.RegisterModule<AgencyModule>()
				.RegisterModule<Modules.AnalyticsModule>()
				.RegisterModule<AnalyticsAtInternetModule>()
				.RegisterModule<AnalyticsConfigurerModule>()
				.RegisterModule<AnalyticsTrackersModule>()
				.RegisterModule<ApplicationLifeCycleModule>()
				.RegisterModule<AppointmentMakingModule>()
				.RegisterModule<AppServicesModule>()
				.RegisterModule<CacheModule>()
				.RegisterModule<CalendarModule>()
				.RegisterModule(new CommonsModule
				{
					UseAlternativeMailtoComposer = true,
					CrossDeviceConfig = CrossDeviceModuleConfiguration.All
				})
				.RegisterModule<ConfigurationModule>()
				.RegisterModule<CoreModule>();
			
			// The key is looked up by the lowercased platform name, matching the lowercase keys of
			// AppConstants.APPCENTER_KEY_BY_OS. A platform name missing there throws
			// KeyNotFoundException.
			builder.RegisterModule(new CrossAppCenterModule(){
					Key = AppConstants.APPCENTER_KEY_BY_OS[CrossDeviceService.DeviceInfo.GetPlatformName().ToLower()],
					AutoSend = EnvironmentConstants.APPCENTER_AUTO_SEND_CRASHLOGS,
					AttachAppLogs = EnvironmentConstants.APPCENTER_AUTO_SEND_APPLOGS,
					CheckForUpdateOnLaunch = AppCenterShowUpdate,
					ShowUpdateReminder = AppCenterShowUpdate
				})
				.RegisterModule<DialogsModule>()
				.RegisterModule<DocumentScannerModule>()
				.RegisterModule<EnrichedActualizationModule>()
				.RegisterModule<ExternalBindingsModule>()
				.RegisterModule<FormsExtrasModule>()
				.RegisterModule(new GEDModule
				{
					DpiMax = 200,
					JpegCompressionQuality = 0.9f,
					MaxFileSize = 1000000l,
					MaxWidth = CrossDeviceService.DisplayInfo.GLMaxTextureSize,
					MaxHeight = CrossDeviceService.DisplayInfo.GLMaxTextureSize,
					OutputFolderPath = CrossTempStorageService.Current
						.GetFullPathForName("images", TempStorageCategory.Image),
				})
				.RegisterModule<GeolocationModule>()
				.RegisterModule(new LoggingModule
				{
					CryptoKey = EnvironmentConstants.LOG_CRYPTO_KEY,
					CryptoMaxlines = EnvironmentConstants.LOG_CRYPTO_MAXLINES,
					DirectoryService = LogConfigurator.LogDirectoryService
				})
				.RegisterModule<UtilsModule>()
				.RegisterModule<LocalAuthModule>()
				.RegisterModule(new LocalizationModule
				{
					Locale = "fr",
					ResxClass = typeof(Res.AppResources)
				})
				.RegisterModule<JobProfileModule>()
				.RegisterModule<LocalNotificationsModule>()
				.RegisterModule<LoginModule>()
				.RegisterModule<MailModule>()
				.RegisterModule(new NetModule
				{
					EnableTagHttpErrors = true
				})
				.RegisterModule<OAuth2Module>()
				.RegisterModule<OnBoardingModule>()
				.RegisterModule<PermissionsModule>()
				.RegisterModule<PopupPageModule>()
				.RegisterModule<RatingModule>()
				.RegisterModule<SessionModule>()
				.RegisterModule<SuggestionsModule>()
				.RegisterModule<TasksModule>()
				.RegisterModule<TimeModule>()
				.RegisterModule<UIComponentsModule>()
				.RegisterModule<ViewModelsModule>();

			// PLUGIN_ASSEMBLIES is split on commas into assembly names whose modules are added.
			// Null, empty or whitespace skips this step.
			if (!String.IsNullOrWhiteSpace(EnvironmentConstants.PLUGIN_ASSEMBLIES)) {
				builder.RegisterAssemblyModulesWithNames(EnvironmentConstants.PLUGIN_ASSEMBLIES.Split(','));
			}

			_container = builder.Build();

			// Set before the configurator and RefreshPushToken run, since RefreshPushToken
			// resolves through DependencyResolver.Current rather than _container.
			DependencyResolver.SetResolver(new AutofacDependencyResolver(_container));

			new AppServicesConfigurator(_container).Configure();

			RefreshPushToken();

			return _container;
		}

		private static bool AppCenterShowUpdate => EnvironmentConstants.APPCENTER_SHOW_UPDATES;

		private void RefreshPushToken() {
			var pushNotificationManager = DependencyResolver.Current.Resolve<IPushNotificationManager>();
			// Only the resolve above runs synchronously. The refresh is queued on the default
			// executor, so Init returns without waiting for it.
			TaskExecutors.Current.Default.Execute(async () => {
				await pushNotificationManager.RefreshIsPushNotificationEnabled();
				if (pushNotificationManager.IsPushNotificationEnabled) {
					// Reached only when push is enabled after the refresh. iOS refreshes its
					// existing token, and every other platform registers for push.
					if(Device.RuntimePlatform == Device.iOS) {
						FollowAnalytics.Push.RefreshPushToken();
					} else {
						FollowAnalytics.Push.RegisterForPush();
					}
				}
			});
		}
	}
}
