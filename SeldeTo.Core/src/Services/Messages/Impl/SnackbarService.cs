/*
 * Shows one snackbar at a time through a platform INativeSnackbarManager resolved from
 * DependencyService. Displaying a snackbar first dismisses any current one, then wires the cancel
 * and dismiss commands, shows it natively and, for a positive duration, starts a timer that
 * dismisses it. _wasCanceled is shared by the two commands, so onDismiss learns whether the cancel
 * command ran.
 */
using Serilog;
using Xamarin.Forms;

using NormeZo.Commons.Utils;

using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Messages.Enum;

namespace SeldeTo.Core.Services.Messages.Impl
{
    public class SnackbarService : ISnackbarService, System.IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<SnackbarService>();

        private readonly INativeSnackbarManager _nativeSnackbarManager;
        private Component.Snackbar _currentSnackbar;
        private ZaltevanTimer _timer;
        /// <summary>
        /// Reset on each display and set by the touch command. Its value is passed to onDismiss.
        /// </summary>
        private bool _wasCanceled;

        public SnackbarService()
        {
            _nativeSnackbarManager = DependencyService.Get<INativeSnackbarManager>();
        }

        /// <summary>
        /// Subscriptions go straight to the native manager resolved in the constructor.
        /// </summary>
        public event System.Action TouchOutsideSnackbar
        {
            add
            {
                _nativeSnackbarManager.TouchOutsideSnackbar += value;
            }
            remove
            {
                _nativeSnackbarManager.TouchOutsideSnackbar -= value;
            }
        }

        private bool HasSnackbarDisplayed
        {
            get
            {
                return _currentSnackbar != null;
            }
        }

        public void DisplayCancelSnackbar(Component.Snackbar snackbar, SnackbarPosition position, int durationMilliseconds = 0, System.Action onCancel = null, System.Action<bool> onDismiss = null)
        {
            if (HasSnackbarDisplayed)
            {
                DismissCurrentSnackbar();
            }

            _wasCanceled = false;

            // Checked after the previous snackbar is dismissed, so a throw here leaves nothing
            // displayed.
            if (snackbar.Parent == null)
            {
                throw new System.Exception("Parent of the snackbar was not set.");
            }

            _currentSnackbar = snackbar;

            // When a callback is null, the command already on the snackbar is left unchanged.
            if (onCancel != null)
            {
                _currentSnackbar.TouchUpCommand = new ExclusiveRelayCommand(() =>
                {
                    _wasCanceled = true;
                    onCancel();
                });
            }

            if (onDismiss != null)
            {
                _currentSnackbar.DismissCommand = new ExclusiveRelayCommand(() => { onDismiss(_wasCanceled); });
            }
            
            _nativeSnackbarManager.ShowSnackbar(_currentSnackbar, position);

            // A duration of 0 or less means no timer, so the snackbar stays until dismissed. With
            // 3000, a timer is built with DismissCurrentSnackbar as its callback.
            if (durationMilliseconds > 0)
            {
                _timer = new ZaltevanTimer(durationMilliseconds, DismissCurrentSnackbar, false);
                _timer.Start();
            }

            Logger.Debug("Snackbar displayed");
        }

        public void DismissCurrentSnackbar()
        {
            if (HasSnackbarDisplayed)
            {
                // The timer is stopped so that a pending one cannot dismiss a later snackbar. The
                // field keeps the stopped timer.
                if (_timer != null)
                {
                    _timer.Stop();
                }

                _nativeSnackbarManager.DismissSnackbar();
                _currentSnackbar.Dismiss();
                // Clearing the reference makes repeated calls, such as from Dispose, do nothing.
                _currentSnackbar = null;

                Logger.Debug("Current snackbar dismissed");
            }
        }

        public void Dispose()
        {
            DismissCurrentSnackbar();
        }
    }
}
