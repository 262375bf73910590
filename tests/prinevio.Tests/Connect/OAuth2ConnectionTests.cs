using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.AspNetCore.Builder;
using NodaTime;
using NormeZo.DI;
using NormeZo.DI.Autofac;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using NormeZo.Forms.Extras.Navigations.SimpleNavigation;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Net;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Exceptions;
using NormeZo.Net.OAuth2.Services;
using NormeZo.Net.Ssl;
using NormeZo.SecureStorage;
using NormeZo.SecureStorage.Type;
using prinevio.Configuration.Sources.Constants;
using prinevio.Tests.Support;
using SeldeTo.Connect;
using SeldeTo.Connect.Builders;
using SeldeTo.Connect.Components;
using SeldeTo.Connect.Configuration;
using SeldeTo.Connect.OAuth2;
using SeldeTo.Connect.OAuth2.Configuration;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.Connect.OAuth2.Tasks;
using SeldeTo.Connect.Services;
using SeldeTo.Core.ActionsManager;
using StandIn.Backend;
using Xamarin.Forms;
using Xunit;

namespace prinevio.Tests.Connect
{
	/// <summary>
	/// The OAuth2 sign-in as LoginModule chains it (web connection page, end of connection, executor)
	/// and OAuth2Module stores it, against the stand-in sign-in server; the test plays the web view.
	/// </summary>
	public class OAuth2ConnectionTests : IDisposable
	{
		/// <summary>
		/// The page is registered under this key, and the web connection task is given the same
		/// key, so the task opens OAuth2WebConnectionPage.
		/// </summary>
		const string LOGIN_PAGE_KEY = "ValterenLoginPage";

		class PageConfiguration : IOAuth2WebConnectionPageConfiguration
		{
			public Color PageBackgroundColor => Color.White;
			public Style NavigationBarStyle => null;
			public string NavigationBarTitle => "Connexion";
			public ImageSource NavigationBarRightButtonNormalIconSource => null;
			public ICommand NavigationBarRightButtonCommand => null;
			public double NavigationBarRightButtonIconWidthRequest => 0;
			public bool NavigationBarRightButtonIsVisible => false;
			public string NavigationBarRightButtonAccessibilityName => "";
			public string NavigationBarGoBackButtonAccessibilityName => "Retour";
			public bool IsNavigationBarSeparatorVisible => false;
			public View WebHeaderView => null;
			public View DisabledView => null;
			public View LoadingView => null;
			public string GoBackCommandDomainName => "loginCommandDomain";
			public string ModalLoadingSpinnerText => "Chargement";
		}

		class ViewConfiguration : IOAuth2WebConnectionViewConfiguration
		{
			/// <summary>
			/// No CSS is injected into the sign-in page.
			/// </summary>
			public string CssFilename => string.Empty;
			public bool ShouldInjectCss() => false;
		}

		class NavigationConfiguration : IOAuth2WebNavigationConfiguration
		{
			/// <summary>
			/// Every navigation is allowed, and cookies are cleared on exit.
			/// </summary>
			public bool ShouldNavigateFrom(string url) => true;
			public bool CleanupCookiesOnExit => true;
		}

		/// <summary>
		/// The connection is always enabled; its events are never raised.
		/// </summary>
		class ConnectionEnabled : IConnectionConfigurationService
		{
			public event PropertyChangedEventHandler ConfigurationChanged;
			public event Action IsConnectionEnabledChanged;
			public bool IsConnectionEnabled => true;
		}

		/// <summary>
		/// Errors are recorded in Shown instead of shown as popups, so the tests can assert on
		/// them.
		/// </summary>
		class ErrorPopups : IOAuth2WebConnectionErrorManager
		{
			public readonly List<Exception> Shown = new List<Exception>();
			public Task ShowErrorPopup(Exception ex)
			{
				Shown.Add(ex);
				return Task.CompletedTask;
			}
		}

		class Tracker : IOAuth2WebConnectionPageTracker
		{
			public void OAuth2WebConnectionLaunched(OAuth2WebConnectionPageViewModel vm) { }
			public void OAuth2WebConnectionDone(OAuth2WebConnectionPageViewModel vm) { }
			public void OAuth2WebConnectionError(OAuth2WebConnectionPageViewModel vm) { }
			public void GoBackButtonClicked(OAuth2WebConnectionPageViewModel vm) { }
			public void SwipedToGoBack(OAuth2WebConnectionPageViewModel vm) { }
			public void OAuth2WebPageLoaded(OAuth2WebConnectionPageViewModel vm) { }
		}

		/// <summary>
		/// Runs each action directly, with no loading screen; the other members do nothing.
		/// </summary>
		class ModalActions : IModalActionsManager
		{
			public Task<T> ExecuteModalAction<T>(Func<Task<T>> action, string loadingTitle) => action();
			public Task ExecuteModalAction(Func<Task> action, string loadingTitle) => action();
			public void BeginModalAction(string title, ModalActionManagerPriority priority = ModalActionManagerPriority.NORMAL) { }
			public void EndModalAction() { }
			public void EnableModalView() { }
			public void DisableModalView() { }
			public bool IsModalViewEnabled() => false;
			public Task DisplayHelpScreenWithNativeSettingsButton(string message, string buttonText) => Task.CompletedTask;
			public Task DisplayHelpScreenWithMainMenuButton(string message) => Task.CompletedTask;
		}

		/// <summary>
		/// A unique folder per instance. xUnit makes a new instance for each test, so each test
		/// gets its own data folder.
		/// </summary>
		readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "prinevio-data-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Kept so Dispose can put it back.
		/// </summary>
		readonly string _previousDataFolder = Environment.GetEnvironmentVariable("PRINEVIO_DATA");
		readonly WebApplication _backend;
		readonly SslPinningCheckService _pinning = new SslPinningCheckService();
		readonly NavigationPage _root;
		readonly IOAuth2SessionManager _sessionManager;
		readonly ConnectionStateManager _connectionState = new ConnectionStateManager();
		readonly ErrorPopups _errorPopups = new ErrorPopups();
		readonly OAuth2WebConnectionPageViewModel _vm;
		readonly ConnectionExecutor _executor;

		public OAuth2ConnectionTests()
		{
			// Set before anything else in the constructor is built.
			Environment.SetEnvironmentVariable("PRINEVIO_DATA", _dataFolder);
			new SecureStorageTypeService().SetStorageType(SecureStorageType.AesCryptography);
			SecureStorageService.AesEncryptionKey = EnvironmentConstants.STORAGE_CRYPTO_KEY;
			_backend = BackendServer.Start();
			// One pinning service trusts the sign-in host's public keys. The session manager's
			// client and the test's browser in SignIn both use it.
			_pinning.AddTrustedCertificates(EnvironmentConstants.HOST_SELDETO, EnvironmentConstants.API_SELDETO_PUBLIC_KEYS);

			FormsPlatform.Init();
			var registry = new NavigationRegistry();
			registry.Register<OAuth2WebConnectionPage>(LOGIN_PAGE_KEY);
			// The root sits under an Application, and the multi navigation is bound to its
			// Navigation, so pushed pages land on _root, where LoginWebView looks.
			_root = new NavigationPage(new ContentPage());
			new Application { MainPage = _root };
			var multiNavigation = new MultiNavigation(new MultiPageRegistry(), new PageFactory());
			multiNavigation.Init(_root.Navigation);
			var navigation = new NavigationServiceWithBlocks(new NavigationService(registry, new FormsDeviceProxyService()));
			navigation.Init(multiNavigation);

			// OAuth2Module: the session manager over the basic client, its session in the secured storage.
			var basicService = new HttpServiceBuilder()
				.HttpClient(new HttpClientBuilder().SslPinning(_pinning).CloseConnection().Build())
				.Build();
			var config = new OAuth2Config
			{
				ClientId = EnvironmentConstants.VALTEREN_CLIENT_ID,
				ClientSecret = EnvironmentConstants.VALTEREN_CLIENT_SECRET,
				Realm = ValterenConstants.VALTEREN_REALM,
				Scope = ValterenConstants.VALTEREN_SCOPE,
				RedirectUri = ValterenConstants.VALTEREN_REDIRECT_URI,
				AuthServerHost = ValterenConstants.VALTEREN_AUTH_SERVER_URL,
				AuthorizeUrl = ValterenConstants.URL_VALTEREN_AUTHORIZE,
				GetAccessTokenUrl = ValterenConstants.URL_VALTEREN_ACCESS_TOKEN,
				EndSessionUrl = ValterenConstants.URL_VALTEREN_END_SESSION,
			};
			// Built with DoRestoreSession off. Its storage is built the same way as the one
			// StoredSession reads back.
			_sessionManager = new OAuth2SessionManagerFactory(SystemClock.Instance) { DoRestoreSession = false }
				.CreateSessionManager(config, basicService, new SessionStorageServiceBuilder().WithSecuredVersionManager().Build());

			// LoginModule: the page's view model, and the web connection task inside the end of
			// connection inside the executor.
			var messenger = new Messenger();
			var modalActions = new ModalActions();
			_vm = new OAuth2WebConnectionPageViewModel(navigation, messenger, _sessionManager, new ConnectionEnabled(),
				new NavigationConfiguration(), _errorPopups, new Tracker(), modalActions);
			// Only _vm is registered, and the container is set as the global DependencyResolver;
			// the previous resolver is kept for Dispose.
			var builder = new ContainerBuilder();
			builder.RegisterInstance(_vm);
			_previousResolver = DependencyResolver.Current;
			DependencyResolver.SetResolver(new AutofacDependencyResolver(builder.Build()));

			// The web connection task sits inside the end-of-connection task, and that sits inside
			// the executor. The disconnection task shares the same session manager.
			var webConnection = new OAuth2WebConnectionTask(navigation, messenger, new PageConfiguration(), new ViewConfiguration(), LOGIN_PAGE_KEY);
			_executor = new ConnectionExecutor(new OAuth2EndConnectionTask(webConnection, _sessionManager),
				new OAuth2DisconnectionTask(_sessionManager), modalActions, _connectionState, navigation);
		}

		IDependencyResolver _previousResolver;

		public void Dispose()
		{
			// Stops the backend, puts back the resolver and the environment variable, then deletes
			// this test's folder.
			_backend.StopAsync().GetAwaiter().GetResult();
			DependencyResolver.SetResolver(_previousResolver);
			Environment.SetEnvironmentVariable("PRINEVIO_DATA", _previousDataFolder);
			if (Directory.Exists(_dataFolder))
				Directory.Delete(_dataFolder, true);
		}

		/// <summary>The web view of the sign-in page on top, once the authorize address is given to it.</summary>
		async Task<ConnectionWebView> LoginWebView()
		{
			// Polls 200 times at 50 ms, about 10 seconds. It waits until the top page is the
			// sign-in page and its web view has a UrlWebViewSource.
			for (var i = 0; i < 200; i++)
			{
				var webView = (_root.Navigation.NavigationStack.Last() as OAuth2WebConnectionPage)?.FindByName<ConnectionWebView>("WebView");
				if (webView?.Source is UrlWebViewSource)
					return webView;
				await Task.Delay(50);
			}
			throw new TimeoutException("no sign-in page");
		}

		static string Address(ConnectionWebView webView) => ((UrlWebViewSource)webView.Source).Url;

		/// <summary>The web view going to the address; true when the page cancels the navigation.</summary>
		static bool Navigate(ConnectionWebView webView, string url)
		{
			// Raises Navigating as the web view would. The caller reads Cancel afterwards.
			var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
			((IWebViewController)webView).SendNavigating(args);
			return args.Cancel;
		}

		/// <summary>Signs in: the web view loads the authorize address and is sent back to the app.</summary>
		async Task<ConnectionResult> SignIn()
		{
			var connecting = _executor.Connect();
			var webView = await LoginWebView();
			using (var browser = new HttpClientBuilder().SslPinning(_pinning).Build())
			{
				// Fetches the authorize address. The answer's Location header is sent to the web
				// view as the next page, and the page must cancel that navigation.
				var answer = await browser.GetAsync(Address(webView));
				Assert.True(Navigate(webView, answer.Headers.Location.OriginalString));
			}
			return await connecting;
		}

		/// <summary>
		/// Builds a fresh storage and loads the session from it, instead of reading the manager's
		/// own copy.
		/// </summary>
		static IOAuth2Session StoredSession() => new SessionStorageServiceBuilder().WithSecuredVersionManager().Build().LoadSession();

		[Fact]
		public async Task A_redirect_with_a_code_starts_the_session_and_stores_it()
		{
			// After success the stored refresh token and access token expiry match the manager's.
			// The state is connected, the sign-in page is gone and no popup was shown.
			Assert.Equal(ConnectionResult.SUCCEED, await SignIn());

			var stored = StoredSession();
			Assert.True(stored.IsAuthenticated());
			Assert.Equal(_sessionManager.CurrentSession.RefreshToken.Value, stored.RefreshToken.Value);
			Assert.Equal(_sessionManager.CurrentSession.AccessToken.ExpireAt, stored.AccessToken.ExpireAt);
			Assert.True(_connectionState.IsConnected);
			Assert.IsNotType<OAuth2WebConnectionPage>(_root.CurrentPage);
			Assert.Empty(_errorPopups.Shown);
		}

		[Fact]
		public async Task A_redirect_with_an_error_fails_and_going_back_cancels()
		{
			var connecting = _executor.Connect();
			var webView = await LoginWebView();
			// Takes the state= parameter from the authorize address, so the redirect matches the
			// request; only error=access_denied differs.
			var state = new Uri(Address(webView)).Query.TrimStart('?').Split('&').First(p => p.StartsWith("state="));
			Assert.True(Navigate(webView, ValterenConstants.VALTEREN_REDIRECT_URI + "?" + state + "&error=access_denied"));

			Assert.Equal(ConnectionResult.FAILED, await connecting);
			// Exactly one popup, with an AuthentificationFailedException.
			Assert.IsType<AuthentificationFailedException>(Assert.Single(_errorPopups.Shown));
			Assert.False(StoredSession().IsAuthenticated());

			// A second Connect on the same executor after the failure. Going back through
			// GoBackCommand gives CANCELLED, and the sign-in page leaves the stack.
			connecting = _executor.Connect();
			await LoginWebView();
			_vm.GoBackCommand.Execute(null);

			Assert.Equal(ConnectionResult.CANCELLED, await connecting);
			Assert.False(_connectionState.IsConnected);
			Assert.IsNotType<OAuth2WebConnectionPage>(_root.CurrentPage);
		}

		[Fact]
		public async Task A_disconnection_ends_and_clears_the_stored_session()
		{
			await SignIn();

			// Disconnecting after a sign-in clears the stored session, the manager's session and
			// the connection state.
			Assert.Equal(DisconnectionResult.SUCCEED, await _executor.Disconnect());

			Assert.False(StoredSession().IsAuthenticated());
			Assert.False(await _sessionManager.IsAuthenticated());
			Assert.False(_connectionState.IsConnected);
		}
	}
}
