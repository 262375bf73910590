using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Connect.Configuration;
using SeldeTo.Connect.Messaging;
using SeldeTo.Connect.OAuth2.Configuration;
using SeldeTo.Connect.OAuth2.Exceptions;
using SeldeTo.Connect.SeldeTo.Connect.Internal;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Exceptions;
using Xamarin.Forms;

namespace SeldeTo.Connect.OAuth2.Pages
{
    /// <summary>
    /// ViewModel de la page de connexion : charge l'URL d'autorisation, attend la redirection vers
    /// l'URI de retour, échange le code contre une session et annonce le résultat par
    /// <see cref="ConnectionMessage"/>.
    /// </summary>
    public class OAuth2WebConnectionPageViewModel : PePageViewModel<INavigationService>
    {
        private static readonly ILogger Logger = Log.ForContext<OAuth2WebConnectionPageViewModel>();

        private readonly IMessenger _messenger;
        private readonly IOAuth2SessionManager _sessionManager;
        private readonly IConnectionConfigurationService _connectionConfigurationService;
        private readonly IOAuth2WebNavigationConfiguration _navigationConfiguration;
        private readonly IOAuth2WebConnectionErrorManager _errorManager;
        private readonly IOAuth2WebConnectionPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;

        private IOAuth2WebConnectionPageConfiguration _pageConfiguration;
        private OAuth2AuthorizationRequest _authorizationRequest;
        private bool _isConnectionEnabled;
        private bool _isLoading;
        private bool _isLoginEnded;

        public OAuth2WebConnectionPageViewModel(INavigationService navigationService, IMessenger messenger, IOAuth2SessionManager sessionManager,
            IConnectionConfigurationService connectionConfigurationService, IOAuth2WebNavigationConfiguration navigationConfiguration,
            IOAuth2WebConnectionErrorManager errorManager, IOAuth2WebConnectionPageTracker tracker, IModalActionsManager modalActionsManager)
            : base(navigationService)
        {
            _messenger = messenger;
            _sessionManager = sessionManager;
            _connectionConfigurationService = connectionConfigurationService;
            _navigationConfiguration = navigationConfiguration;
            _errorManager = errorManager;
            _tracker = tracker;
            _modalActionsManager = modalActionsManager;
        }

        /// <summary>
        /// Si la connexion est disponible ; suit la configuration tant que la page est ouverte.
        /// </summary>
        public bool IsConnectionEnabled
        {
            get { return _isConnectionEnabled; }
            private set { Set(ref _isConnectionEnabled, value); }
        }

        /// <summary>
        /// Vrai jusqu'à ce que la première page web soit chargée.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            private set { Set(ref _isLoading, value); }
        }

        /// <inheritdoc />
        public override string GoBackCommandDomain => _pageConfiguration.GoBackCommandDomainName;

        /// <summary>
        /// Prépare une nouvelle connexion ; appelé par chaque page créée, ce ViewModel étant partagé.
        /// </summary>
        public void Initialize(IOAuth2WebConnectionPageConfiguration pageConfiguration)
        {
            _pageConfiguration = pageConfiguration;
            _authorizationRequest = null;
            _isLoginEnded = false;
            IsLoading = true;
            IsConnectionEnabled = _connectionConfigurationService.IsConnectionEnabled;

            _connectionConfigurationService.IsConnectionEnabledChanged -= HandleOnIsConnectionEnabledChanged;
            _connectionConfigurationService.IsConnectionEnabledChanged += HandleOnIsConnectionEnabledChanged;
        }

        /// <summary>
        /// Appelé quand la page est libérée.
        /// </summary>
        public void OnDisposing()
        {
            _connectionConfigurationService.IsConnectionEnabledChanged -= HandleOnIsConnectionEnabledChanged;
        }

        /// <summary>
        /// Crée la demande d'autorisation dont la réponse sera vérifiée, et renvoie son URL.
        /// </summary>
        public async Task<Uri> GetAuthorizeUri()
        {
            _authorizationRequest = await _sessionManager.CreateAuthorizationRequest();
            return _authorizationRequest.Uri;
        }

        /// <summary>
        /// La page d'autorisation vient d'être donnée à la webview.
        /// </summary>
        public void InitializeLogin()
        {
            _tracker.OAuth2WebConnectionLaunched(this);
        }

        /// <summary>
        /// Abandonne la connexion en cours.
        /// </summary>
        public void CancelLogin()
        {
            EndLogin(ConnectionState.Canceled);
        }

        /// <summary>
        /// Le retour annule la connexion ; la page est fermée par celui qui a lancé la connexion.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackButtonClicked(this);
            CancelLogin();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Indique si la navigation vers l'URL doit être annulée. La redirection vers l'URI de retour
        /// n'est jamais chargée : elle porte le résultat de l'autorisation.
        /// </summary>
        public bool OnWebNavigatingTo(string url)
        {
            if (_authorizationRequest != null && url.StartsWith(_authorizationRequest.Configuration.RedirectUri, StringComparison.OrdinalIgnoreCase))
            {
                _ = EndLoginFromRedirect(new Uri(url), _authorizationRequest);
                return true;
            }

            return !_navigationConfiguration.ShouldNavigateFrom(url);
        }

        /// <summary>
        /// Fin d'une navigation de la webview. Une page du serveur d'autorisation (celui de
        /// sourceUri) qui ne peut être chargée met fin à la connexion.
        /// </summary>
        public void OnWebNavigatedTo(string url, WebNavigationResult result, IEnumerable<string> errors, Uri sourceUri)
        {
            if (result == WebNavigationResult.Success)
            {
                if (IsLoading)
                {
                    IsLoading = false;
                    _tracker.OAuth2WebPageLoaded(this);
                }
            }
            else if (result != WebNavigationResult.Cancel && sourceUri != null
                && Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Host == sourceUri.Host)
            {
                _ = FailLogin(new WebNavigationFailedException(url, errors));
            }
        }

        private async Task EndLoginFromRedirect(Uri redirectUri, OAuth2AuthorizationRequest authorizationRequest)
        {
            try
            {
                var parameters = redirectUri.Query.TrimStart('?')
                    .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split(new[] { '=' }, 2))
                    .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : string.Empty);

                if (parameters.TryGetValue("error", out var error))
                {
                    parameters.TryGetValue("error_description", out var description);
                    throw new AuthentificationFailedException(error, description);
                }

                // The state sent with the request must come back, so that the code is known to answer it.
                if (!parameters.TryGetValue("state", out var state) || state != authorizationRequest.State
                    || !parameters.TryGetValue("code", out var code))
                {
                    throw new AuthentificationFailedException("invalid_response");
                }

                await _modalActionsManager.ExecuteModalAction(
                    () => _sessionManager.StartAuthenticatedSession(new OAuth2AuthorizationCode(code), authorizationRequest),
                    _pageConfiguration.ModalLoadingSpinnerText);

                _tracker.OAuth2WebConnectionDone(this);
                EndLogin(ConnectionState.Done);
            }
            catch (Exception ex)
            {
                await FailLogin(ex);
            }
        }

        internal async Task FailLogin(Exception ex)
        {
            if (_isLoginEnded)
            {
                return;
            }

            Logger.Error("OAuth2 web connection failed : {0}", ex.Message);
            _tracker.OAuth2WebConnectionError(this);
            await _errorManager.ShowErrorPopup(ex);
            EndLogin(ConnectionState.Failed);
        }

        /// <summary>
        /// Annonce la fin de la connexion, une seule fois par page.
        /// </summary>
        private void EndLogin(ConnectionState state)
        {
            if (_isLoginEnded)
            {
                return;
            }

            _isLoginEnded = true;

            if (_navigationConfiguration.CleanupCookiesOnExit)
            {
                // Only platforms keeping the web session in cookies (iOS) provide a cookies manager.
                DependencyService.Get<ICookiesManager>()?.CleanupCookies();
            }

            _messenger.Send(new ConnectionMessage(state));
        }

        private void HandleOnIsConnectionEnabledChanged()
        {
            IsConnectionEnabled = _connectionConfigurationService.IsConnectionEnabled;
        }
    }
}
