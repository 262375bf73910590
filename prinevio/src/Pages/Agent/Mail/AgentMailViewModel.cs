/*
 * Drives the page where a user picks a reason to mail their agent. Each of the two commands logs
 * its click, then builds a prepared mail addressed to the agent's email and hands it to the
 * composer service. The subject and body come from resource format strings filled with the current
 * user's details. If there is no valid session or user info, both stay empty and the mail is still
 * composed.
 */
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Composers;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.Mail
{
    public class AgentMailViewModel : PeViewModelBase
    {
        private readonly IAgentMailPageTracker _tracker;
        private readonly IMailComposerService _mailComposerService;
        private readonly IAgentModel _agentModel;

        private ExclusiveCommand _sendMailCompensationCommand;
        private ExclusiveCommand _sendMailOthersSubjectCommand;

        public AgentMailViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAgentMailPageTracker tracker,
            IMailComposerService mailComposerService,
            IAgentModel agentModel
            ) : base(session, navigationService)
        {
            _tracker = tracker;
            _mailComposerService = mailComposerService;
            _agentModel = agentModel;
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
        }

        /// <summary>
        /// The agent's full name fills placeholder {0} of the resource text.
        /// </summary>
        public string QuestionText => string.Format(AppResources.AgentMailQuestionText, _agentModel.Agent.FullName);

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        /// <summary>
        /// The command is created on first read and then reused, so bindings always see the same
        /// instance.
        /// </summary>
        public ExclusiveCommand SendMailCompensationCommand => _sendMailCompensationCommand ?? (_sendMailCompensationCommand = new ExclusiveCommand(async () =>
        {
            _tracker.MailCompensationSubjectClicked();
            SendMail(true);
        }));

        public ExclusiveCommand SendMailOthersSubjectCommand => _sendMailOthersSubjectCommand ?? (_sendMailOthersSubjectCommand = new ExclusiveCommand(async () =>
        {
            _tracker.MailOtherSubjectClicked();
            SendMail(false);
        }));

        /// <summary>
        /// True selects the compensation subject and false the general one. Both cases use the same
        /// body text.
        /// </summary>
        private void SendMail(bool isCompensation)
        {
            var preparedMail = new PreparedMail()
                .WithRecipient(_agentModel.Agent.Email)
                .WithSubject(BuildSubjectOrBody(isCompensation ? AppResources.AgentEmailCompensationSubject : AppResources.AgentEmailSubject))
                .WithTextBody(BuildSubjectOrBody(AppResources.AgentEmailBody));
            _mailComposerService.Compose(preparedMail);
        }

        /// <summary>
        /// Arguments map as {0} Rsin, {1} Name, {2} FirstName, {3} civility label and {4}
        /// AssedicCode. A format with fewer placeholders simply ignores the rest.
        /// </summary>
        private string BuildSubjectOrBody(string format)
        {
            if (Session.IsSessionValid() && Session.CurrentUser != null)
            {
                var user = Session.CurrentUser;

                if (user.UserInfo != null)
                {
                    return string.Format(format, user.UserInfo.Rsin, user.UserInfo.Name, user.UserInfo.FirstName, GenderLabel, user.UserInfo.AssedicCode);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The label ends in a space, so a format like "{3}{1}" reads as the short civility label,
        /// a space and the name. For a gender that is neither value, it gives an empty string and
        /// no stray space.
        /// </summary>
        private string GenderLabel
        {
            get
            {
                Gender gender = Session.CurrentUser.UserInfo.Civility;

                if (gender == Gender.MALE)
                {
                    return AppResources.CivilityMaleShortLabel + " ";
                }
                else if (gender == Gender.FEMALE)
                {
                    return AppResources.CivilityFemaleShortLabel + " ";
                }
                else
                {
                    return String.Empty;
                }
            }
        }
    }
}
