/*
 * Hosts the OAuth2 login web view with optional header, loading and disabled overlays, driven by
 * an OAuth2WebConnectionPageViewModel taken from the dependency resolver. The constructor applies
 * the page configuration and subscribes to view-model property changes and web view navigation. It
 * then either loads the authorize URI into the web view or cancels the login when connection is
 * disabled. The view model can veto a web navigation and is told of each completed one, while
 * IsLoading changes cross-fade the loading view and the web view. Lifecycle and disposal calls
 * reach overlay views that implement IViewLifeCycle.
 */
using SeldeTo.Connect.Components;
using SeldeTo.Connect.OAuth2.Configuration;
using SeldeTo.Connect.OAuth2.Pages;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using System;
using System.Threading.Tasks;
using NormeZo.DI;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;

namespace SeldeTo.Connect.OAuth2.Pages
{
    public partial class OAuth2WebConnectionPage : PeContentPage
    {
        /// <summary>
        /// One animation name is shared by the start, abort and running checks, so a new fade can
        /// replace the old one.
        /// </summary>
        private const string LOADING_ANIMATION = "loadingAnimation";

        /// <summary>
        /// Authorize URI loaded into the web view, reported with each completed navigation; null
        /// until InitializeLoginView has awaited it.
        /// </summary>
        private Uri _sourceUri;

        /// <summary>
        /// Only resolves the view model: it loads no XAML, applies no configuration and wires no
        /// events.
        /// </summary>
        internal OAuth2WebConnectionPage() : base(DependencyResolver.Current.Resolve<OAuth2WebConnectionPageViewModel>())
        {
        }

        public OAuth2WebConnectionPage(IOAuth2WebConnectionPageConfiguration pageConfiguration, IOAuth2WebConnectionViewConfiguration webViewConfiguration) : base(DependencyResolver.Current.Resolve<OAuth2WebConnectionPageViewModel>())
        {
            // The view model is initialized before InitializeComponent, so it already holds the
            // configuration when the XAML is built.
            Vm.Initialize(pageConfiguration);
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            WebViewConfiguration = webViewConfiguration;

            // Runs after InitializeComponent because it writes to elements declared in XAML, such
            // as NavigationBar and the view containers.
            Initialize(pageConfiguration);

            Vm.PropertyChanged += HandleOnVmPropertyChanged;
            WebView.Navigating += OnNavigating;
            WebView.NavigatedWithFullErrors += OnNavigated;


            if (Vm.IsConnectionEnabled)
            {
                // Started without awaiting. The continuation runs only on fault, takes the first
                // inner exception and hands it to FailLogin on the main thread, discarding the
                // task FailLogin returns.
                InitializeLoginView().ContinueWith(t =>
                {
                    var error = t.Exception.InnerException;
                    Device.BeginInvokeOnMainThread(() => _ = Vm.FailLogin(error));
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                // Connection is disabled from the start, so the login is cancelled instead of
                // loaded; a later switch to enabled is picked up in HandleOnVmPropertyChanged.
                CancelLogin();
            }

            // Applies the initial IsLoading value, since no property change is raised for it.
            ManageLoadingView(Vm.IsLoading);
        }

        /// <inheritdoc />
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Undoes the three subscriptions made in the constructor before the view model is told
            // it is disposing.
            Vm.PropertyChanged -= HandleOnVmPropertyChanged;
            WebView.Navigating -= OnNavigating;
            WebView.NavigatedWithFullErrors -= OnNavigated;

            Vm.OnDisposing();
            // Overlay views that are null or do not implement IViewLifeCycle are skipped.
            Dispose(WebHeaderView);
            Dispose(LoadingView);
            Dispose(DisabledView);
        }

        /// <summary>
        /// ViewModel de la page de connexion.
        /// </summary>
        public OAuth2WebConnectionPageViewModel Vm => Vm<OAuth2WebConnectionPageViewModel>();

        /// <summary>
        /// Tenter d'injecter un JS script dans la webview de connexion.
        /// </summary>
        /// <param name="jsScript">le script a injecter</param>
        public void InjectJSScriptInWebView(string jsScript)
        {
            WebView.InjectJSScript(jsScript);
        }


        /// <inheritdoc />
        protected override void OnAppearing()
        {
            base.OnAppearing();

            OnAppearing(WebHeaderView);
            OnAppearing(LoadingView);
            OnAppearing(DisabledView);
        }

        /// <inheritdoc />
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            OnDisappearing(DisabledView);
            OnDisappearing(WebHeaderView);
            OnDisappearing(LoadingView);
        }

        IOAuth2WebConnectionViewConfiguration WebViewConfiguration { get; set; }

        View WebHeaderView => WebHeaderViewContainer.Content;

        View DisabledView => DisableViewContainer.Content;

        View LoadingView => this.LoadingViewContainer.Content;

        /// <summary>
        /// Initialise l'UI avec les infos données de la configuration.
        /// </summary>
        /// <param name="configuration">Configuration utilisée en entrée.</param>
        private void Initialize(IOAuth2WebConnectionPageConfiguration configuration)
        {
            NavigationBar.Style = configuration.NavigationBarStyle;
            NavigationBar.Title = configuration.NavigationBarTitle;
            NavigationBar.RightButtonNormalIconSource = configuration.NavigationBarRightButtonNormalIconSource;
            NavigationBar.RightButtonIconWidthRequest = configuration.NavigationBarRightButtonIconWidthRequest;

            NavigationBar.RightButtonIsVisible = configuration.NavigationBarRightButtonIsVisible;
            NavigationBar.RightButtonCommand = configuration.NavigationBarRightButtonCommand;
            NavigationBar.RightButtonAccessibilityName = configuration.NavigationBarRightButtonAccessibilityName;
            NavigationBar.BackButtonAccessibilityName = configuration.NavigationBarGoBackButtonAccessibilityName;

            NavigationBarSeparator.IsVisible = configuration.IsNavigationBarSeparatorVisible;

            // A null configuration view leaves the container with the content it already has from
            // the XAML; the same holds for the header and loading views below.
            if (configuration.DisabledView != null)
            {
                DisableViewContainer.Content = configuration.DisabledView;
            }

            if (configuration.WebHeaderView != null)
            {
                WebHeaderViewContainer.Content = configuration.WebHeaderView;
            }

            if (configuration.LoadingView != null)
            {
                LoadingViewContainer.Content = configuration.LoadingView;
            }

            BackgroundColor = configuration.PageBackgroundColor;
        }

        async Task InitializeLoginView()
        {
            // Awaited before the source is set, so the web view loads nothing until the URI
            // arrives; if this throws, InitializeLogin is not called.
            _sourceUri = await Vm.GetAuthorizeUri();
            WebView.Source = _sourceUri;
            // Called only after the web view source has been assigned.
            Vm.InitializeLogin();
        }


        void CancelLogin()
        {
            Vm.CancelLogin();
        }

        #region WebView navigation events

        private void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // On laisse la vue surchargeable pour pouvoir gérer la navigation si sa surcharge n'est pas suffisante.
            var result = Vm.OnWebNavigatingTo(e.Url);
            // When the view model returns true, this navigation is cancelled and the web view does
            // not load that URL.
            e.Cancel = result;
        }

        private void OnNavigated(object sender, WebNavigatedWithFullErrorsEventArgs e)
        {
            // With no web view configuration, no CSS is injected, but the navigation is still
            // reported to the view model.
            if (WebViewConfiguration != null)
            {
                var ShouldInjectCss = WebViewConfiguration.ShouldInjectCss();

                if (ShouldInjectCss)
                {
                    // CSS is injected before the view model learns of the navigation.
                    WebView.InjectCSSFile(WebViewConfiguration.CssFilename);
                }
            }

            // Passes the reached URL, the navigation result and its errors, plus the authorize
            // URI, which is null if no login view was initialized.
            Vm.OnWebNavigatedTo(e.Url, e.Result, e.Errors, _sourceUri);
        }

        #endregion

        #region Changement de page ou du mode d'utilisation de la webview

        /// <summary>
        /// Only a change of IsConnectionEnabled to true loads the login view; a change to false
        /// does nothing here, and other property names are ignored.
        /// </summary>
        private async void HandleOnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Vm.IsConnectionEnabled)))
            {
                // On vient de passer en mode connexion
                if (Vm.IsConnectionEnabled)
                {
                    await InitializeLoginView();
                }
            }
            else if (e.PropertyName.Equals(nameof(Vm.IsLoading)))
            {
                ManageLoadingView(Vm.IsLoading);
            }
        }

        /// <summary>
        /// Gère l'affichage de la vue de loading
        /// </summary>
        private void ManageLoadingView(bool isLoading)
        {
            // Without loading view content, no fade runs and the back button and swipe settings
            // stay as they were.
            if (LoadingViewContainer.Content != null)
            {
                if (this.AnimationIsRunning(LOADING_ANIMATION))
                {
                    // Stops a fade that is still running, so two animations never write the
                    // opacities at the same time.
                    this.AbortAnimation(LOADING_ANIMATION);
                }

                // Going back by button or by swipe is blocked while loading.
                NavigationBar.BackButtonIsVisible = !isLoading;
                CanSwipeToGoBack = !isLoading;

                // Both containers are made visible for the cross-fade; the finish callback then
                // hides the one that faded out.
                LoadingViewContainer.IsVisible = true;
                WebViewContainer.IsVisible = true;

                // Fades over 300 ms in 16 ms steps with CubicOut, always starting from fully
                // opposite opacities. For example, when loading at an eased value of 0.25, the
                // loading view is at 0.25 and the web view at 0.75; when not loading, the roles
                // swap. The finish callback sets the end values whether or not cancelled is set.
                this.Animator().Animate(LOADING_ANIMATION,
                    (completionRate) =>
                    {
                        LoadingViewContainer.Opacity = isLoading ? 0D + completionRate : 1D - completionRate;
                        WebViewContainer.Opacity = isLoading ? 1D - completionRate : 0D + completionRate;
                    },
                    16,
                    300,
                    Easing.CubicOut, (f, cancelled)
                        =>
                    {
                        LoadingViewContainer.Opacity = isLoading ? 1 : 0;
                        WebViewContainer.Opacity = isLoading ? 0 : 1;
                        LoadingViewContainer.IsVisible = isLoading;
                        WebViewContainer.IsVisible = !isLoading;
                    },
                    null);
            }
        }

        #endregion

        #region Gestion du cycle de vie de la vue

        /// <summary>
        /// Only views implementing IViewLifeCycle receive the call; a null view fails the is check
        /// and is skipped.
        /// </summary>
        void OnAppearing(View view)
        {
            if (view is IViewLifeCycle)
            {
                (view as IViewLifeCycle).OnAppearing();
            }
        }

        void OnDisappearing(View view)
        {
            if (view is IViewLifeCycle)
            {
                (view as IViewLifeCycle).OnDisappearing();
            }
        }

        /// <summary>
        /// Disposal is forwarded the same way; other views are left alone.
        /// </summary>
        void Dispose(View view)
        {
            if (view is IViewLifeCycle)
            {
                (view as IViewLifeCycle).Dispose();
            }
        }

        #endregion
    }
}
