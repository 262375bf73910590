/*
 * Gives the app one shared instance of each platform service, created on first use. Each public
 * property reads a Lazy field. That Lazy calls the matching replaceable factory delegate, whose
 * default builds the Android implementation. Instance then unwraps the value and turns a null
 * result into an exception. To use another implementation, assign the factory before its property
 * is first read, because once a Lazy holds a value the factory is never called again.
 * InitializeStatusBarService likewise affects the status bar only if it is called before StatusBar
 * is first read.
 */
using System;
using NormeZo.CrossDevice.AppShortcuts;
using NormeZo.CrossDevice.Camera;
using NormeZo.CrossDevice.Fonts;
using NormeZo.CrossDevice.WebView;
using NormeZo.CrossDevice.StatusBar;

using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice.Maps;
using NormeZo.CrossDevice.Settings;
using NormeZo.CrossDevice.Links;

namespace NormeZo.CrossDevice
{
	public static class CrossDeviceService
	{
		/// <summary>
		/// Only CreateStatusBarService reads this flag. It therefore matters only while
		/// StatusBarServiceFactory still points at that default builder, and only until the status
		/// bar instance is first created.
		/// </summary>
		static bool _enableStyleableStatusBarService = false;

		/// <summary>
		/// Chooses between the styleable and the plain status bar implementation. A call made after
		/// StatusBar has already been read changes nothing, since the instance is already cached.
		/// </summary>
		public static void InitializeStatusBarService(bool enableStyleableStatusBarService)
		{
			_enableStyleableStatusBarService = enableStyleableStatusBarService;
		}

		#region Service factories

		/// <summary>
		/// Function which creates an instance of the mail composer service.
		/// </summary>
		public static Func<IMailComposerService> MailComposerServiceFactory { private get; set; } = CreateMailComposerService;

		/// <summary>
		/// Function which creates an instance of the text message composer service.
		/// </summary>
		public static Func<ITextMessageComposerService> TextMessageComposerServiceFactory { private get; set; } = CreateTextMessageComposerService;

		/// <summary>
		/// Function which creates an instance of the calendar event composer service.
		/// </summary>
		public static Func<ICalendarEventComposerService> CalendarEventComposerServiceFactory { private get; set; } = CreateCalendarEventComposerService;

		/// <summary>
		/// Function which creates an instance of the application informations service.
		/// </summary>
		public static Func<IApplicationInformationsService> ApplicationInformationsServiceFactory { private get; set; } = CreateApplicationInformationsService;

		/// <summary>
		/// Function which creates an instance of the device identifier checker service.
		/// </summary>
		public static Func<IDeviceIdentifierCheckerService> DeviceIdentifierCheckerServiceFactory { private get; set; } = CreateDeviceIdentifierCheckerService;

		/// <summary>
		/// Function which creates an instance of the device informations service.
		/// </summary>
		public static Func<IDeviceInformationsService> DeviceInformationsServiceFactory { private get; set; } = CreateDeviceInformationsService;

		/// <summary>
		/// Function which creates an instance of the informations about display service.
		/// </summary>
		public static Func<IDisplayInformationsService> DisplayInfoFactory { private get; set; } = CreateDisplayInformationsService;

		/// <summary>
		/// Function which creates an instance of the screen area service.
		/// </summary>
		public static Func<IScreenAreaService> ScreenAreaServiceFactory { private get; set; } = CreateScreenAreaService;

		/// <summary>
		/// Function which creates an instance of the device settings service.
		/// </summary>
		public static Func<IDeviceSettingsService> DeviceSettingsServiceFactory { private get; set; } = CreateDeviceSettingsService;

		/// <summary>
		/// Function which creates an instance of the device service.
		/// </summary>
		public static Func<IDeviceService> DeviceServiceFactory { private get; set; } = CreateDeviceService;

		/// <summary>
		/// Function which creates an instance of the map service.
		/// </summary>
		public static Func<IMapService> MapServiceFactory { private get; set; } = CreateMapService;

		/// <summary>
		/// Function which creates an instance of the status bar service.
		/// </summary>
		public static Func<IStatusBarService> StatusBarServiceFactory { private get; set; } = CreateStatusBarService;

		/// <summary>
		/// Function which creates an instance of the web view service.
		/// </summary>
		public static Func<IWebViewService> WebViewServiceFactory { private get; set; } = CreateWebViewService;

		/// <summary>
		/// Function which creates an instance of the links service.
		/// </summary>
		public static Func<ILinksService> LinksServiceFactory { private get; set; } = CreateLinksService;

		/// <summary>
		/// Function which creates an instance of the app shortcuts service.
		/// </summary>
		public static Func<IAppShortcutsService> AppShortcutsServiceFactory { private get; set; } = CreateAppShortcutsService;

		/// <summary>
		/// Function which creates an instance of the camera informations service.
		/// </summary>
		public static Func<ICameraInformationsService> CameraInformationsServiceFactory { private get; set; } = CreateCameraInformationsService;

		/// <summary>
		/// Function which creates an instance of the font service.
		/// </summary>
		public static Func<IFontService> FontServiceFactory { private get; set; } = CreateFontService;

		#endregion

		#region Service builders

		/// <summary>
		/// Each default builder returns a new object on every call. The single shared instance
		/// comes only from the Lazy fields further down, not from these methods.
		/// </summary>
		static IMailComposerService CreateMailComposerService()
		{
			return new MailComposerService();
		}

		static ITextMessageComposerService CreateTextMessageComposerService()
		{
			return new TextMessageComposerService();
		}

		static ICalendarEventComposerService CreateCalendarEventComposerService()
		{
			return new CalendarEventComposerService();
		}

		static IApplicationInformationsService CreateApplicationInformationsService()
		{
			return new ApplicationInformationsService();
		}

		static IDeviceIdentifierCheckerService CreateDeviceIdentifierCheckerService()
		{
			return new DeviceIdentifierCheckerService();
		}

		static IDeviceInformationsService CreateDeviceInformationsService()
		{
			return new DeviceInformationsService();
		}

		static IDisplayInformationsService CreateDisplayInformationsService()
		{
			return new DisplayInformationsService();
		}

		static IScreenAreaService CreateScreenAreaService()
		{
			return new ScreenAreaService();
		}

		static IDeviceSettingsService CreateDeviceSettingsService()
		{
			return new DeviceSettingsService();
		}

		static IDeviceService CreateDeviceService()
		{
			return new DeviceService();
		}

		static IMapService CreateMapService()
		{
			return new MapService();
		}

		/// <summary>
		/// The flag is read at the moment the Lazy first runs this builder. For example,
		/// InitializeStatusBarService(true) followed by the first StatusBar read yields
		/// StyleableStatusBarService, while reading StatusBar first locks in StatusBarService.
		/// </summary>
		static IStatusBarService CreateStatusBarService()
		{
			if (_enableStyleableStatusBarService)
				return new StyleableStatusBarService();
			return new StatusBarService();
		}

		static IWebViewService CreateWebViewService()
		{
			return new WebViewService();
		}

		static ILinksService CreateLinksService()
		{
			return new LinksService();
		}

		static IAppShortcutsService CreateAppShortcutsService()
		{
			return new AppShortcutsService();
		}

		static ICameraInformationsService CreateCameraInformationsService()
		{
			return new CameraInformationsService();
		}

		static IFontService CreateFontService()
		{
			return new FontService();
		}

		#endregion

		#region Services

		/// <summary>
		/// PublicationOnly lets several threads run the factory at once on a concurrent first read.
		/// The first finished result is stored and handed to all of them, and the other results are
		/// discarded. An exception from the factory is not cached in this mode, so the next read
		/// tries again. The lambda reads MailComposerServiceFactory when it runs, not at type
		/// initialization, which is why a replacement assigned earlier takes effect.
		/// </summary>
		static readonly Lazy<IMailComposerService> _mailComposerService = new Lazy<IMailComposerService>(() => MailComposerServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		/// <summary>
		/// This property, like each one below it, returns the same cached object on every read
		/// after the first successful creation.
		/// </summary>
		public static IMailComposerService MailComposer
			=> Instance(_mailComposerService);

		static readonly Lazy<ITextMessageComposerService> _textMessageComposerService = new Lazy<ITextMessageComposerService>(() => TextMessageComposerServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static ITextMessageComposerService TextMessageComposer
			=> Instance(_textMessageComposerService);

		static readonly Lazy<ICalendarEventComposerService> _calendarEventComposerService = new Lazy<ICalendarEventComposerService>(() => CalendarEventComposerServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static ICalendarEventComposerService CalendarEventComposer
			=> Instance(_calendarEventComposerService);

		static readonly Lazy<IApplicationInformationsService> _applicationInformationsService = new Lazy<IApplicationInformationsService>(() => ApplicationInformationsServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IApplicationInformationsService AppInfo
			=> Instance(_applicationInformationsService);

		static readonly Lazy<IDeviceIdentifierCheckerService> _deviceIdentifierCheckerService = new Lazy<IDeviceIdentifierCheckerService>(() => DeviceIdentifierCheckerServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IDeviceIdentifierCheckerService DeviceIdentifierChecker
			=> Instance(_deviceIdentifierCheckerService);

		static readonly Lazy<IDeviceInformationsService> _deviceInformationsService = new Lazy<IDeviceInformationsService>(() => DeviceInformationsServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IDeviceInformationsService DeviceInfo
			=> Instance(_deviceInformationsService);

		/// <summary>
		/// Unlike the other fields, this one reads DisplayInfoFactory, so that is the property to
		/// replace for display information.
		/// </summary>
		static readonly Lazy<IDisplayInformationsService> _displayInformationsService = new Lazy<IDisplayInformationsService>(() => DisplayInfoFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IDisplayInformationsService DisplayInfo
			=> Instance(_displayInformationsService);

		static readonly Lazy<IScreenAreaService> _screenAreaService = new Lazy<IScreenAreaService>(() => ScreenAreaServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IScreenAreaService ScreenArea
			=> Instance(_screenAreaService);

		static readonly Lazy<IDeviceSettingsService> _deviceSettingsService = new Lazy<IDeviceSettingsService>(() => DeviceSettingsServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IDeviceSettingsService DeviceSettings
			=> Instance(_deviceSettingsService);

		static readonly Lazy<IDeviceService> _deviceService = new Lazy<IDeviceService>(() => DeviceServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IDeviceService Device
			=> Instance(_deviceService);

		static readonly Lazy<IMapService> _mapService = new Lazy<IMapService>(() => MapServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IMapService Map
			=> Instance(_mapService);

		/// <summary>
		/// Runs StatusBarServiceFactory, whose default consults the flag set by
		/// InitializeStatusBarService.
		/// </summary>
		static readonly Lazy<IStatusBarService> _statusBarService = new Lazy<IStatusBarService>(() => StatusBarServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IStatusBarService StatusBar
			=> Instance(_statusBarService);

		static readonly Lazy<IWebViewService> _webViewService = new Lazy<IWebViewService>(() => WebViewServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IWebViewService WebView
			=> Instance(_webViewService);

		static readonly Lazy<ILinksService> _linksService = new Lazy<ILinksService>(() => LinksServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static ILinksService Links
			=> Instance(_linksService);

		static readonly Lazy<IAppShortcutsService> _appShortcutsService = new Lazy<IAppShortcutsService>(() => AppShortcutsServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IAppShortcutsService AppShortcutsService
			=> Instance(_appShortcutsService);

		static readonly Lazy<ICameraInformationsService> _cameraInformationsService = new Lazy<ICameraInformationsService>(() => CameraInformationsServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static ICameraInformationsService CameraInfos
			=> Instance(_cameraInformationsService);

		static readonly Lazy<IFontService> _fontService = new Lazy<IFontService>(() => FontServiceFactory(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

		public static IFontService Font
			=> Instance(_fontService);

		#endregion

		/// <summary>
		/// Forces creation through lazy.Value and rejects a null result. If a factory is replaced
		/// with one that returns null, reads of the matching property throw NotImplementedException
		/// instead of handing out null.
		/// </summary>
		static T Instance<T>(Lazy<T> lazy) where T : class
		{
			var instance = lazy.Value;
			if (instance == null)
				throw NotImplementedInReferenceAssembly();
			return instance;
		}

		/// <summary>
		/// Only builds the exception and does not throw it; Instance throws what this returns.
		/// </summary>
		internal static Exception NotImplementedInReferenceAssembly()
			=> new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
	}
}
