/*
 * Drives a home-page bar that shows how many models are unavailable and offers a retry. The view
 * model listens to the retry manager's PropertyChanged events and re-raises its own derived
 * properties. A pending flag, set while a retry runs, swaps the bar text, hides the retry text and
 * withdraws the command. The retry calls the manager's Update through a time-constrained executor,
 * passing 1000 and a default cancellation token. Cleanup detaches the handler subscribed in the
 * constructor.
 */
using System.ComponentModel;
using System.Threading;
using Autofac;
using prinevio.Sources.Model.Manager;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Application;
using NormeZo.Tasks.Executors;
using NormeZo.Utils.Formaters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.RetryServiceConnectionBar
{
    public class RetryServiceConnectionBarViewModel : PeViewModelBase
    {
        private Command _retryCommand;
        private readonly IUpdatableModelRetryManager _modelUpdatableManager;
        private readonly ITimeConstrainedTaskExecutor _timeConstrainedTaskExecutor;
        private bool _isRetryPending;
        private bool _isRetryAsked;

        public RetryServiceConnectionBarViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IUpdatableModelRetryManager modelUpdatableManager, ITimeConstrainedTaskExecutor timeConstrainedTaskExecutor) : base(session, navigationService)
        {
            _modelUpdatableManager = modelUpdatableManager;
            _timeConstrainedTaskExecutor = timeConstrainedTaskExecutor;
            // The manager's event holds a reference to this view model until Cleanup removes the
            // handler.
            _modelUpdatableManager.PropertyChanged += HandleModelUpdatableManagerPropertyChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _modelUpdatableManager.PropertyChanged -= HandleModelUpdatableManagerPropertyChanged;
        }

        private void HandleModelUpdatableManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are matched as exact strings, so the manager must raise these names; any other
            // name is ignored.
            if (e.PropertyName.Equals("nbModelUnavailable"))
            {
                RaisePropertyChanged(() => BarText);
                RaisePropertyChanged(() => IsBarNeeded);
            }
            else if (e.PropertyName.Equals("updateTimer"))
            {
                RaisePropertyChanged(() => RetryText);
                RaisePropertyChanged(() => IsRetryEnabled);
                RaisePropertyChanged(() => RetryCommand);
            }
        }

        /// <summary>
        /// The bar is shown only while at least one model is unavailable.
        /// </summary>
        public bool IsBarNeeded => _modelUpdatableManager.NbModelUnavailable > 0;

        public string BarText => ParameterizedStringFormater.Format(IsRetryPending
            ? AppResources.HomeRetryPendingLabel
            : AppResources.RetryServiceConnectionBarText,
            _modelUpdatableManager.NbModelUnavailable.ToString());

        public string RetryText
        {
            get
            {
                var timer = _modelUpdatableManager.Timer;

                // A timer of 5 yields " (5)" inside the retry text; zero or a negative value adds
                // nothing.
                var timerString = timer > 0 ? $" ({timer})" : string.Empty;
                return IsRetryPending ? null : string.Format(AppResources.RetryServiceConnectionBarRetryText, timerString);
            }
        }
        /// <summary>
        /// Retry is offered only when the countdown is at zero, no retry is running and some model
        /// is unavailable.
        /// </summary>
        public bool IsRetryEnabled => _modelUpdatableManager.Timer == 0 && !IsRetryPending && _modelUpdatableManager.NbModelUnavailable > 0;

        public bool IsRetryPending
        {
            get => _isRetryPending;
            set
            {
                if (_isRetryPending != value)
                {
                    _isRetryPending = value;
                    RaisePropertyChanged(() => BarText);
                    RaisePropertyChanged(() => IsRetryPending);
                    RaisePropertyChanged(() => RetryText);
                    // RetryCommand is re-raised because its getter returns null while a retry is
                    // pending.
                    RaisePropertyChanged(() => RetryCommand);
                }
            }
        }

        public Command RetryCommand
        {
            get
            {
                // A binding receives null rather than a disabled command; the command is created
                // once and cached.
                if (IsRetryEnabled && !_isRetryAsked)
                    return _retryCommand ?? (_retryCommand = new Command(async () =>
                           {
                               // The flag is set before IsRetryPending, so the RetryCommand change
                               // raised by that setter already reads null.
                               _isRetryAsked = true;
                               IsRetryPending = true;

                               try
                               {
                                   await _timeConstrainedTaskExecutor.Execute(async () =>
                                           await _modelUpdatableManager.Update(), 1000, default(CancellationToken));
                               }
                               finally
                               {
                                   // These resets run even if Update or the executor throws, so
                                   // the bar cannot stay pending.
                                   _isRetryAsked = false;
                                   IsRetryPending = false;
                               }
                           }));
                return null;
            }
        }
    }
}
