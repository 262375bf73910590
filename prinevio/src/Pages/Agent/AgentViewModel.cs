/*
 * Drives the agent page. Init builds a loading view model whose load action refreshes the agent
 * from the model and copies its name, email phrase and image key into bindable properties.
 * Property changes on that loading context are watched to track errors and, once the page launch
 * has been tracked, to broadcast an AgentIsLoadedMessage whenever loading is no longer in
 * progress. OnAppearing tracks the launch, sets that flag and sends the message as well. Init must
 * run before OnDisappearing, which unsubscribes from LoadingContext.
 */
using GalaSoft.MvvmLight.Messaging;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Utils.Commands;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Agent
{
    public class AgentViewModel :
        PeViewModelBase,
        IAgentViewModel
    {
        readonly IMessenger _messenger;
        readonly IAgentPageTracker _tracker;
        readonly IAgentModel _agentModel;
        ExclusiveCommand _goToMailPageCommand;
        /// <summary>
        /// Set from the agent's Heading, where "M" gives true; within this class it is read only by
        /// GetAgentImageSource.
        /// </summary>
        internal bool _isAgentMale;

        /// <summary>
        /// Gates the loaded message in the loading-state handler so that it is not sent before
        /// OnAppearing has recorded the page launch.
        /// </summary>
        bool _hasPageLaunchTracked;

        ILoadingViewViewModel _loadingVm;

        public AgentViewModel(ISessionManager session, ILoginNavigationService navigationService, IMessenger messenger, IAgentPageTracker tracker, IAgentModel agentModel)
        : base(session, navigationService)
        {
            _messenger = messenger;
            _tracker = tracker;
            _agentModel = agentModel;
        }

        #region IAgentViewModel

        string _fullName;
        public string FullName
        {
            get
            {
                return _fullName;
            }

            private set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    RaisePropertyChanged(nameof(FullName));
                }
            }
        }

        string _imageSource;
        public string ImageSource
        {
            get { return _imageSource; }
            private set
            {
                if (_imageSource != value)
                {
                    _imageSource = value;
                    RaisePropertyChanged(nameof(ImageSource));
                }
            }
        }

        bool _hasAgent;
        public bool HasAgent
        {
            get { return _hasAgent; }
            private set
            {
                if (_hasAgent != value)
                {
                    _hasAgent = value;
                    RaisePropertyChanged(nameof(HasAgent));
                }
            }
        }

        bool _hasEmail;
        public bool HasEmail
        {
            get
            {
                return _hasEmail;
            }

            private set
            {
                if (_hasEmail != value)
                {
                    _hasEmail = value;
                    RaisePropertyChanged(nameof(HasEmail));
                }
            }
        }

        string _mailPhrase;
        public string MailPhrase
        {
            get
            {
                return _mailPhrase;
            }

            private set
            {
                if (_mailPhrase != value)
                {
                    _mailPhrase = value;
                    RaisePropertyChanged(nameof(MailPhrase));
                }
            }
        }

        /// <summary>
        /// Created on first access and then reused; the press is tracked before navigating to
        /// AgentMailPage.
        /// </summary>
        public ExclusiveCommand GoToMailPageCommand =>
            _goToMailPageCommand ?? (
            _goToMailPageCommand = new ExclusiveCommand(async () =>
            {
                _tracker.SendEmailClicked();
                await NavigationService.NavigateTo("AgentMailPage");
            }));

        public ILoadingViewViewModel LoadingContext
        {
            get
            {
                return _loadingVm;
            }
            set
            {
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        public void Init()
        {
            // Reset so that a re-initialised page does not broadcast the loaded message until
            // OnAppearing tracks the launch again.
            _hasPageLaunchTracked = false;

            // LoadDataAction is handed over as the loader, and the report hook only tracks the
            // click.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction)
            {
                ReportAnIssueHook = LoadingViewReportAnIssueHook,
                IsLayoutFullscreen = false,
            };

            // Paired with the unsubscribe in OnDisappearing; each Init subscribes to the new
            // context it has just built.
            LoadingContext.PropertyChanged += HandleOnCurrentLoadingStateChanged;
        }

        public override void OnAppearing()
        {
            // Tracking first and then setting the flag lets later loading-state changes send the
            // loaded message. The message is also sent here, so listeners hear from the page even
            // if loading had already finished.
            _tracker.PageLaunched(this);
            _hasPageLaunchTracked = true;

            base.OnAppearing();
            SendAgentIsLoadedMessage();
        }

        public override void OnDisappearing()
        {
            // Throws if Init has not run, because LoadingContext is still null.
            LoadingContext.PropertyChanged -= HandleOnCurrentLoadingStateChanged;
            base.OnDisappearing();
        }

        public override async Task GoBack()
        {
            _tracker.GoBackClicked();

            await base.GoBack();
        }
        #endregion

        /// <summary>
        /// Each access builds a new delegate. It awaits the model refresh, copies the agent data
        /// and reports LOADED, and an exception from UpdateAgent propagates out of the delegate.
        /// </summary>
        internal Func<Task<LoadingViewNextState>> LoadDataAction => async () =>
        {
            await _agentModel.UpdateAgent();
            UpdateAgentProperties();
            return new LoadingViewNextState(LoadingState.LOADED);
        };

        void HandleOnCurrentLoadingStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on any property change of the loading context, since e.PropertyName is not
            // checked, so the error can be tracked more than once while the state stays ERROR.
            if (LoadingContext.CurrentLoadingState == LoadingState.ERROR)
            {
                _tracker.AgentHadError();
            }

            // Both LOADED and ERROR count as done. For example, a change to ERROR after
            // OnAppearing tracks the error and also sends the loaded message.
            if (LoadingContext.CurrentLoadingState != LoadingState.LOADING && _hasPageLaunchTracked)
            {
                SendAgentIsLoadedMessage();
            }
        }

        void LoadingViewReportAnIssueHook()
        {
            _tracker.ReportIssueClicked();
        }

        void UpdateAgentProperties()
        {
            // An agent counts as present only when its last name has non-whitespace text; a null
            // agent gives false.
            HasAgent = !string.IsNullOrWhiteSpace(_agentModel.Agent?.LastName);

            // With no agent, the other properties keep their previous values.
            if(HasAgent)
            {
                HasEmail = _agentModel.CanBeJoinedByEmail();
                // Any heading other than "M", null included, is treated as female.
                _isAgentMale = _agentModel.Agent.Heading == "M";
                // Shows the email address when the model says the agent can be reached by email,
                // otherwise a localised warning text.
                MailPhrase = HasEmail ? _agentModel.Agent.Email : AppResources.AgentAdvicesNoMailWarningText;
                FullName = _agentModel.Agent.FullName;
                // Must come after HasEmail and _isAgentMale are set, because the image key is
                // built from both.
                ImageSource = GetAgentImageSource();
            }
        }

        string GetAgentImageSource()
        {
            string hasEmail = HasEmail ? "mail" : "no_mail";
            string gender = _isAgentMale ? "male" : "female";
            // For example, an agent with an email and heading "M" gives "agent_mail_male", and one
            // without an email and another heading gives "agent_no_mail_female".
            return string.Join("_", "agent", hasEmail, gender);
        }

        void SendAgentIsLoadedMessage()
        {
            // The message carries this view model as its payload.
            _messenger.Send(new AgentIsLoadedMessage(this));
        }

    }
}
