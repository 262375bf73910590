/*
 * Shows one of three areas (loaded content, a loading animation or error content) depending on the
 * view model's CurrentLoadingState. Assigning LoadingContext swaps which view model the view
 * listens to and binds the error area to it. The matching area is then shown without animation,
 * and later state changes fade the areas on the main thread. A resolved LottieViewModel decides
 * whether the loading animation plays; the host forwards OnAppearing and OnDisappearing to it.
 * Dispose detaches the handler from the current view model.
 */
using System;
using System.ComponentModel;
using NormeZo.CrossDevice;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Component.Loading
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingView : ContentView, IDisposable
    {
        /// <summary>
        /// Each change copies the new appearance onto ErrorLoadingView through UpdateAppearance.
        /// </summary>
        public static readonly BindableProperty AppearanceProperty =
            BindableProperty.Create(
                "Appearance",
                typeof(LoadingViewAppearance),
                typeof(LoadingView),
                null,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                    ((LoadingView) bindable).UpdateAppearance());

        /// <summary>
        /// Uses propertyChanging, so Vm switches to the new view model before the bindable value is
        /// stored.
        /// </summary>
        public static readonly BindableProperty LoadingContextProperty =
            BindableProperty.Create(
                "LoadingContext", typeof(LoadingViewViewModel), typeof(LoadingView),
                null,
                BindingMode.TwoWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                    ((LoadingView) bindable).Vm = (LoadingViewViewModel) newValue);

        private LoadingViewViewModel _vm;
        private bool                 _disposed;
        public LoadingView()
        {
            InitializeComponent();

            // ToggleLoadingAnimation is handed to Initialize as its callback.
            LottieVm = DependencyResolver.Current.Resolve<LottieViewModel>();
            LottieVm.Initialize(ToggleLoadingAnimation);
            // Sets play or pause once at construction, before any view model exists.
            ToggleLoadingAnimation();
        }

        private LottieViewModel LottieVm { get; set; }

        private LoadingViewViewModel Vm
        {
            get => _vm;
            set
            {
                // Assigning the same instance again does nothing, so the handler is never
                // subscribed twice.
                if (_vm != value)
                {
                    // Detaches the previous view model so its state changes no longer drive this
                    // view.
                    if (_vm != null)
                        _vm.PropertyChanged -= HandleOnVmPropertyChanged;

                    _vm = value;

                    ErrorContentView.BindingContext = _vm;

                    if (_vm != null)
                    {
                        _vm.PropertyChanged += HandleOnVmPropertyChanged;

                        // The first state after attaching appears immediately, without fading. A
                        // null view model leaves the areas as they were.
                        UpdateViewsVisibility(isAnimated: false);
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes any second call a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && Vm != null)
                {
                    Vm.PropertyChanged -= HandleOnVmPropertyChanged;
                }

                _disposed = true;
            }
        }

        private void HandleOnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentLoadingState changes cause an update; other property names are ignored.
            if (Vm != null && e.PropertyName.Equals(nameof(Vm.CurrentLoadingState)))
            {
                UpdateViewsVisibility(isAnimated: true);
            }
        }
        
        public void OnAppearing()
        {
            LottieVm.OnAppearing();
        }
        
        public void OnDisappearing()
        {
            LottieVm.OnDisappearing();
        }

        public LoadingViewAppearance Appearance
        {
            get => (LoadingViewAppearance) GetValue(AppearanceProperty);
            set => SetValue(AppearanceProperty, value);
        }

        public LoadingViewViewModel LoadingContext
        {
            get => (LoadingViewViewModel) GetValue(LoadingContextProperty);
            set => SetValue(LoadingContextProperty, value);
        }

        public View InternalContent
        {
            get => LoadedContentView.Content;
            set => LoadedContentView.Content = value;
        }

        public View ErrorContent
        {
            get => ErrorContentView.Content;
            set => ErrorContentView.Content = value;
        }

        private void UpdateAppearance()
        {
            ErrorLoadingView.Appearance = Appearance;
        }

        private void UpdateViewsVisibility(bool isAnimated)
        {
            if (Vm != null)
            {
                // The state is read before dispatching, so the closure uses the value current at
                // this call.
                var loadingState = Vm.CurrentLoadingState;

                MainThread.Invoke(() =>
                {
                    // Fades still in progress are stopped so the new fades start from the current
                    // state.
                    LoadedContentView.CancelAnimations();
                    LoadingContentView.CancelAnimations();
                    ErrorContentView.CancelAnimations();

                    // Exactly one area matches each state. For example, LOADING shows
                    // LoadingContentView and hides the other two.
                    PageUtils.FadeAnimated(LoadedContentView, loadingState == LoadingState.LOADED, isAnimated, _fadeDuration, null);
                    // Only the loading area passes a callback, which re-evaluates play or pause
                    // once its fade is handled.
                    PageUtils.FadeAnimated(LoadingContentView, loadingState == LoadingState.LOADING, isAnimated, _fadeDuration, isVisible => ToggleLoadingAnimation());
                    PageUtils.FadeAnimated(ErrorContentView, loadingState == LoadingState.ERROR, isAnimated, _fadeDuration, null);
                });
            }
        }
        
        private void ToggleLoadingAnimation()
        {
            MainThread.Invoke(() =>
            {
                // The animation plays only while the loading area is visible and the Lottie view
                // model enables it; otherwise it pauses.
                if (LoadingContentView.IsVisible && LottieVm.IsAnimationEnabled)
                {
                    LoadingAnimation.Play();
                }
                else
                {
                    LoadingAnimation.Pause();
                }
            });
        }
        
        /// <summary>
        /// The fade length passed to every FadeAnimated call.
        /// </summary>
        private uint _fadeDuration = 300;
    }
}
