/*
 * Backs a sheet that lets the user email an agent or close the sheet. Initialize supplies the
 * close command and the agent. The lazily created commands then either run that close command or
 * send mail with a resource subject. Sending records the action on the tracker and composes a mail
 * only when the agent has a non-blank email. The subject and body are filled from the session
 * user's identity and a civility label, or become empty when no valid session user info exists.
 */
#region

using System;
using System.Windows.Input;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Domains.Agent;
using prinevio.Sources.Model.User;
using NormeZo.CrossDevice.Composers;
using Serilog;

#endregion

namespace prinevio.Sources.Pages.Agent.Components
{
    public class AgentSubjectActionViewModel : PeViewModelBase
    {
        #region attributes

        private ICommand _closeCommand;
        private ExclusiveRelayCommand _sendEmailCompensationSubjectCommand;
        private ExclusiveRelayCommand _sendEmailCommand;
        private ExclusiveRelayCommand _cancelCommand;
        private readonly AgentSubjectActionPageTracker _tracker;
        private readonly IMailComposerService _mailComposerService;
        private AgentData _agent;
        /// <summary>
        /// Hides any inherited Logger member with a logger scoped to this class.
        /// </summary>
        private new ILogger Logger = Log.ForContext<AgentSubjectActionViewModel>();

        #endregion

        #region constructors

        public AgentSubjectActionViewModel(Model.Session.ISessionManager session,
            Services.Authenticated.ILoginNavigationService navigationService,
            AgentSubjectActionPageTracker tracker,
            IMailComposerService mailComposerService)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _mailComposerService = mailComposerService;
        }

        #endregion

        public string Title => Res.AppResources.AgentMailActionSheetTitle;

        public ICommand CloseCommand
        {
            get { return _closeCommand; }

            set
            {
                // CancelCommand is raised too, because it forwards to whatever CloseCommand holds
                // when it runs.
                if (CloseCommand == value) return;
                _closeCommand = value;
                RaisePropertyChanged(() => CloseCommand);
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        public ExclusiveRelayCommand CancelCommand
        {
            get
            {
                // Created once and reused; it reads CloseCommand at execution time, so Initialize
                // must have set a non-null close command before cancel runs.
                return _cancelCommand ??
                       (_cancelCommand = new ExclusiveRelayCommand(() => { CloseCommand.Execute(null); }));
            }
        }

        /// <summary>
        /// Must be called before the commands are used; with a null agent, sending mail records the
        /// tracker event but composes nothing.
        /// </summary>
        public void Initialize(ICommand closeCommand, AgentData agent)
        {
            CloseCommand = closeCommand;
            _agent = agent;
        }

        public ExclusiveRelayCommand SendEmailCompensationSubjectCommand
        {
            get
            {
                return _sendEmailCompensationSubjectCommand ??
                       (_sendEmailCompensationSubjectCommand =
                           new ExclusiveRelayCommand(
                               () => { SendMail(Res.AppResources.AgentEmailCompensationSubject); }));
            }
        }

        public ExclusiveRelayCommand SendEmailCommand
        {
            get
            {
                return _sendEmailCommand ??
                       (_sendEmailCommand = new ExclusiveRelayCommand(() => { SendMail(Res.AppResources.AgentEmailSubject); }));
            }
        }

        /// <summary>
        /// The tracker call happens first, so the send is recorded even when the agent is null or
        /// has a blank email and no mail is composed.
        /// </summary>
        private void SendMail(string subjectFormat)
        {
            _tracker.MailSended(this);
            if (_agent != null && !String.IsNullOrWhiteSpace(_agent.Email))
            {
                var mail = new PreparedMail()
                    .WithRecipient(_agent.Email)
                    .WithSubject(BuildSubjectOrBody(subjectFormat))
                    .WithTextBody(BuildSubjectOrBody(Res.AppResources.AgentEmailBody));

                _mailComposerService.Compose(mail);
            }
        }

        /// <summary>
        /// Fills the format with {0} Rsin, {1} Name, {2} FirstName and {3} the civility label. For
        /// example, with a female user and the format "{3}{1}", the result is
        /// CivilityFemaleShortLabel, a space, then Name. The method returns an empty string when
        /// the session is invalid, there is no current user, or UserInfo is null.
        /// </summary>
        private string BuildSubjectOrBody(string format)
        {
            if (Session.IsSessionValid() && Session.CurrentUser != null)
            {
                var user = Session.CurrentUser;
                if (user.UserInfo != null)
                {
                    return String.Format(format,
                        user.UserInfo.Rsin,
                        user.UserInfo.Name,
                        user.UserInfo.FirstName,
                        GenderLabel);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Read only from BuildSubjectOrBody after CurrentUser and UserInfo are checked. The
        /// trailing space lets the label sit directly before a name, and an unknown civility gives
        /// an empty string.
        /// </summary>
        private string GenderLabel
        {
            get
            {
                switch (Session.CurrentUser.UserInfo.Civility)
                {
                    case Model.User.Enum.Gender.MALE:
                        return Res.AppResources.CivilityMaleShortLabel + " ";
                    case Model.User.Enum.Gender.FEMALE:
                        return Res.AppResources.CivilityFemaleShortLabel + " ";
                    default:
                        return "";
                }
            }
        }
    }
}
