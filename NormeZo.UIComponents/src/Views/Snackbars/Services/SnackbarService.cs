/*
 * Shows at most one snackbar at a time, built from a SnackbarConfig by a dynamic view provider and
 * animated through the animator manager. DisplaySnackbar first dismisses any visible bar, then,
 * holding _mutex, builds the view on the main thread, wires the dismiss callback and the
 * touch-outside handler, animates the bar in and starts an optional timer. The timer, a touch
 * outside, the touch command and Dispose all end in DismissCurrentSnackbar, which takes the same
 * mutex. The shared fields, mainly _currentDynamicView and _wasClicked, are read and changed on
 * these paths.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using NormeZo.Utils.Threading;
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views.Snackbars.Config;
using NormeZo.UIComponents.Utils;
using NormeZo.UIComponents.Views.Snackbars.Views;
using System.Threading;
using Xamarin.Forms;
using Timer = NormeZo.Utils.Threading.Timer;

namespace NormeZo.UIComponents.Views.Snackbars.Services
{
    /// <summary>
    /// Shows and hides a snackbar. It will show at most one instance. 
    /// If a request to show another instance is issued, the one currently displayed is dismissed first.
    /// </summary>
    public class SnackbarService : ISnackbarService, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SnackbarService"/> class.
        /// </summary>
        /// <param name="dynamicViewAnimatorManager">The animator manager.</param>
        /// <param name="snackbarViewProvider">The provider creating the snackbar view.</param>
        public SnackbarService(IDynamicViewAnimatorManager dynamicViewAnimatorManager, ISnackbarDynamicViewProvider snackbarViewProvider)
        {
            _dynamicViewAnimatorManager = dynamicViewAnimatorManager;
            _snackbarViewProvider = snackbarViewProvider;
            // The provider is given the same animator manager whose view manager raises the
            // touch-outside events handled below.
            _snackbarViewProvider.DynamicViewAnimatorManager = _dynamicViewAnimatorManager;
        }
        #endregion

        #region SnackbarService implementation
        /// <summary>
        /// Shows a snackbar using the provided configuration.
        /// </summary>
        /// <param name="config">Configuration to show the snackbar. Must not be null.</param>
        public virtual async Task DisplaySnackbar(SnackbarConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            // This dismissal happens before _mutex is taken because DismissCurrentSnackbar
            // acquires _mutex itself, and a SemaphoreSlim with a count of one is not reentrant.
            if (HasSnackbarDisplayed)
            {
                await DismissCurrentSnackbar();
            }

            try
            {
                await _mutex.WaitAsync();

                await DeviceUtils.BeginInvokeOnMainThreadAsync(async () =>
                    {
                        // A bar may have been shown between the early dismissal and acquiring the
                        // mutex. DoDismissCurrentSnackbar is used here because the mutex is
                        // already held.
                        if (HasSnackbarDisplayed)
                        {
                            await DoDismissCurrentSnackbar();
                        }

                        _currentDynamicView = CreateSnackbarDynamicView(config);

                        // The flag is reset for each new bar. The callback reads the field when it
                        // runs, not when it is built: a tap sets it to true before dismissal, so
                        // OnDismiss gets true, while a timeout or outside touch leaves it false.
                        _wasClicked = false;
                        var dismissCallback = config.OnDismiss != null
                                                  ? new Action(() => { config.OnDismiss(_wasClicked); })
                                                  : null;

                        if (config.DismissOnClickOutside)
                        {
                            EnableTouchOutsideDetection();
                        }

                        await ShowSnackbarAnimated(dismissCallback);
                    });

                // This runs only after the show animation has completed. A duration of zero or
                // less starts no timer, so the bar stays until it is dismissed another way.
                StartSnackbarTimer(config.DurationInMillis);
            }
            finally
            {
                _mutex.Release();
            }
        }

        /// <summary>
        /// Dismisses the currently visible snackbar.
        /// </summary>
        public async Task DismissCurrentSnackbar()
        {
            if (!HasSnackbarDisplayed)
            {
                return;
            }

            // The view is captured before waiting so the call can tell whether a newer bar
            // replaced it in the meantime.
            var viewToDismiss = _currentDynamicView;
            bool isStale = false;

            try
            {
                await _mutex.WaitAsync();
                // A bar shown while this call waited is not the one this call was asked to dismiss.
                isStale = _currentDynamicView != null && _currentDynamicView != viewToDismiss;
                if (!isStale)
                {
                    await DoDismissCurrentSnackbar();
                }
            }
            finally
            {
                // On a stale call the touch command and provider state belong to the newer bar, so
                // they are kept.
                if (!isStale)
                {
                    _touchCommand = null;
                    _snackbarViewProvider.Reset();
                }
                _mutex.Release();
            }
        }

        /// <summary>
        /// The caller must already hold _mutex.
        /// </summary>
        private async Task DoDismissCurrentSnackbar()
        {
            if (!HasSnackbarDisplayed)
            {
                return;
            }
            // The timer is stopped before the hide animation so it cannot start a second dismissal
            // while the bar is still hiding.
            StopSnackbarTimer();
            await HideSnackbarAnimated();
            // The view is cleared only after the animation, since HideSnackbarAnimated reads
            // _currentDynamicView.
            _currentDynamicView = null;
            DisableTouchOutsideDetection();
        }
        #endregion

        #region IDisposable support

        /// <summary>
        /// Releases all resource used by this <see cref="SnackbarService"/> object.
        /// </summary>
        public async void Dispose()
        {
            // Because Dispose is async void, it returns to its caller at the first await, before
            // the dismissal has finished.
            await Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="SnackbarService"/> object and optionally releases
        /// the managed resources. 
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> releases the managed and unmanaged resources; otherwise only unmanaged.</param>
        protected virtual Task Dispose(bool disposing)
        {
            // The current dismissal process always assumes a manual dismissal.
            // Disabling the current touch detection avoids the possibility to dismiss it again.
            DisableTouchOutsideDetection();
            return DismissCurrentSnackbar();
        }
        #endregion

        #region SnackbarService implementation

        /// <summary>
        /// Default is built from a new SnackbarDynamicViewProvider together with
        /// DynamicViewAnimatorManager.Default.
        /// </summary>
        private static DefaultInstanceFactory<ISnackbarService> _instanciator = new DefaultInstanceFactory<ISnackbarService>(() =>
        {
            ISnackbarDynamicViewProvider snackbarViewProvider = new SnackbarDynamicViewProvider();

            return new SnackbarService(DynamicViewAnimatorManager.Default, snackbarViewProvider);
        });


        public static ISnackbarService Default { get { return _instanciator.Default; } }

        Task ShowSnackbarAnimated(Action endDismissAction)
        {
            if (_currentDynamicView == null || !(_currentDynamicView.View is SnackbarView))
            {
                throw new InvalidOperationException("Cannot show a snackbar that has not been created.");
            }

            // endDismissAction is the OnDismiss wrapper, or null when the config has none. The
            // returned task completes when both the show animation and the content fade have
            // completed.
            Task dismissAnimation = _currentDynamicView.Show(false, true, endDismissAction);
            Task fadeAnimation = (_currentDynamicView.View as SnackbarView).FadeContent(1.0, 0.0);

            return Task.WhenAll(dismissAnimation, fadeAnimation);
        }

        Task HideSnackbarAnimated()
        {
            if (_currentDynamicView == null || !(_currentDynamicView.View is SnackbarView))
            {
                throw new InvalidOperationException("Cannot hide a snackbar that has not been created.");
            }

            // The view's dismissal and the content fade run together, and the caller resumes after
            // both have finished.
            Task contentAnimation = _currentDynamicView.Dismiss();
            Task fadeAnimation = (_currentDynamicView.View as SnackbarView).FadeContent(0.0, -1.0);

            return Task.WhenAll(contentAnimation, fadeAnimation);
        }
        #endregion

        #region snackbar management
        void StartSnackbarTimer(int durationMilliseconds)
        {
            if (durationMilliseconds > 0)
            {
                // The timer callback goes through DismissCurrentSnackbar, so it waits for _mutex
                // like any other dismissal.
                _timer = new Timer(durationMilliseconds, async () => await DismissCurrentSnackbar(), false);
                _timer.Start();
            }
        }

        void StopSnackbarTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer = null;
            }
        }

        void EnableTouchOutsideDetection()
        {
            // The flag keeps the handler from being subscribed twice, so one outside touch
            // produces at most one dismissal.
            if (!_touchOutsideDetectionActivated)
            {
                _dynamicViewAnimatorManager.ViewManager.TouchedOutside += HandleOnTouchedOutsideSnackbar;
                _touchOutsideDetectionActivated = true;
            }
        }

        void DisableTouchOutsideDetection()
        {
            if (_touchOutsideDetectionActivated)
            {
                _dynamicViewAnimatorManager.ViewManager.TouchedOutside -= HandleOnTouchedOutsideSnackbar;
                _touchOutsideDetectionActivated = false;
            }
        }

        async void HandleOnTouchedOutsideSnackbar(object sender, TouchOutsideEventArgs args)
        {
            // Only an event about the bar currently shown dismisses it.
            if (args.View == _currentDynamicView)
            {
                await DismissCurrentSnackbar();
            }
        }

        protected virtual IDynamicView CreateSnackbarDynamicView(SnackbarConfig config)
        {
            // The command is kept in a field so DismissCurrentSnackbar can clear it once the bar
            // is gone.
            _touchCommand = GetTouchCommand(config);
            _snackbarViewProvider.CreateSnackbarDynamicView(config, _touchCommand);

            return _snackbarViewProvider.SnackbarDynamicView;
        }

        protected ICommand GetTouchCommand(SnackbarConfig config)
        {
            // A command is created only when there is an action or dismiss-on-click is enabled.
            // Otherwise null is returned and touch is disabled.
            if (config.OnClick != null || config.DismissOnClick)
            {
                // Each command gets its own semaphore, so taps on the same bar run one after
                // another.
                var _actionMutex = new SemaphoreSlim(1, 1);

                _isTouchEnabled = true;

                return new Command(async () =>
                {
                    try
                    {
                        await _actionMutex.WaitAsync();

                        // CanExecute now reports false. The click flag is set before OnClick and
                        // before the dismissal, so the OnDismiss callback receives true.
                        _isTouchEnabled = false;

                       _wasClicked = true;

                        if (config.OnClick != null)
                        {
                            config.OnClick();
                        }

                        await DismissCurrentSnackbar();
                    }
                    finally
                    {
                        _actionMutex.Release();
                    }
                },
                () => _isTouchEnabled
                );
            }
            else
            {
                _isTouchEnabled = false;
                return null;
            }
        }
        #endregion

        #region private properties and fields

        /// <summary>
        /// A bar counts as displayed until DoDismissCurrentSnackbar clears the view after the hide
        /// animation.
        /// </summary>
        bool HasSnackbarDisplayed { get { return _currentDynamicView != null; } }

        readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);
        readonly ISnackbarDynamicViewProvider _snackbarViewProvider;

        protected readonly IDynamicViewAnimatorManager _dynamicViewAnimatorManager;
        protected IDynamicView _currentDynamicView;

        Timer _timer;

        bool _isTouchEnabled;
        bool _wasClicked;

        bool _touchOutsideDetectionActivated;
        #endregion

        ICommand _touchCommand;

    }
}
