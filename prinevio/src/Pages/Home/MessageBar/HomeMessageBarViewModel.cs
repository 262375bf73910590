/*
 * Derives the home message bar's text and visibility from the configuration's HomePageMessage. The
 * constructor subscribes to configuration changes, Init takes the first snapshot, and later
 * changes to that property refresh both values. Cleanup unsubscribes, and CloseMessageCommand
 * hides the bar until the next refresh.
 */
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Home.MessageBar
{
    public class HomeMessageBarViewModel : PeViewModelBase
    {
        private readonly IAppConfiguration _appConfiguration;
        private ExclusiveCommand _closeMessageCommand;
        private string _message;
        private bool _shouldDisplayMessage;

        public HomeMessageBarViewModel(ISessionManager session, ILoginNavigationService navigationService, IAppConfiguration appConfiguration)
            : base(session, navigationService)
        {
            _appConfiguration = appConfiguration;
            _appConfiguration.ConfigurationChanged += HandleConfigurationChanged;
        }

        public void Init()
        {
            // Call once after construction, because the constructor only subscribes and leaves
            // both properties at their defaults.
            UpdateProperties();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _appConfiguration.ConfigurationChanged -= HandleConfigurationChanged;
        }

        void HandleConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other configuration properties are ignored, so changes to them do not reset a
            // message the user has closed.
            if (e.PropertyName == nameof(IAppConfiguration.HomePageMessage))
            {
                UpdateProperties();
            }
        }

        void UpdateProperties()
        {
            MessageBody = _appConfiguration.HomePageMessage;
            // A null or whitespace-only message such as "  " hides the bar, and any refresh with a
            // non-blank message shows it again, even after a close.
            ShouldDisplayMessage = (!string.IsNullOrWhiteSpace(MessageBody));
        }

        public string MessageBody
        {
            get { return _message; }
            private set
            {
                // Raising only on real changes stops bound views from reacting to repeated
                // identical values.
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged(nameof(MessageBody));
                }
            }
        }

        public bool ShouldDisplayMessage
        {
            get { return _shouldDisplayMessage; }
            private set
            {
                if (_shouldDisplayMessage != value)
                {
                    _shouldDisplayMessage = value;
                    RaisePropertyChanged(nameof(ShouldDisplayMessage));
                }
            }
        }

        public System.Windows.Input.ICommand CloseMessageCommand =>
            _closeMessageCommand ?? (_closeMessageCommand = new ExclusiveCommand(() =>
            {
                ShouldDisplayMessage = false;
            }, nameof(HomeMessageBarViewModel)));
    }
}
