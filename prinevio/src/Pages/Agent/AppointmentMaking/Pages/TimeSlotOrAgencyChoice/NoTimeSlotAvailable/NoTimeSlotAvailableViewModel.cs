/*
 * Backs the screen shown when no time slot is available. It gives a message that depends on the
 * requested appointment type. It shows a send-mail button only when the agent can be reached by
 * email. It offers two commands: send mail and end. Each reports to the tracker and then
 * navigates, to the agent mail page or back to the agent page.
 */
using System;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.Agent;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Commons;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable
{
    public class NoTimeSlotAvailableViewModel : PeViewModelBase, INoTimeSlotAvailableViewModel
    {
        readonly IAppointmentMakingManager _manager;
        readonly IAgentModel _agentModel;
        readonly ITimeSlotOrAgencyChoicePageTracker _tracker;
        ICommand _sendMailCommand;
        ICommand _endCommand;

        public NoTimeSlotAvailableViewModel
        (
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppointmentMakingManager manager,
            IAgentModel agentModel,
            ITimeSlotOrAgencyChoicePageTracker tracker
        ) : base(session, navigationService)
        {
            _manager = manager;
            _agentModel = agentModel;
            _tracker = tracker;
        }

        /// <summary>
        /// Despite its name, this only returns a value and changes no state. Agency, phone and
        /// video types each map to their own resource string, and any other type yields an empty
        /// string.
        /// </summary>
        string UpdateEmptyListLabel()
        {
            switch (_manager.AppointmentRequest.Type)
            {
                case AppointmentType.Agency:
                    return AppResources.TimeSlotChoiceEmptyListTypeAgencyLabel;
                case AppointmentType.Phone:
                    return AppResources.TimeSlotChoiceEmptyListTypePhoneLabel;
                case AppointmentType.Visio:
                    return AppResources.TimeSlotChoiceEmptyListTypeVisioLabel;
            }
            return string.Empty;
        }

        public ICommand SendMailCommand
        {
            get
            {
                // Created on first read and then reused, so every binding gets the same command
                // instance.
                return _sendMailCommand ??
                       (_sendMailCommand = new ExclusiveCommand(async () =>
                       {
                           _tracker.SendMailClicked();
                           await NavigationService.NavigateTo("AgentMailPage", true);
                       }));
            }
        }

        public ICommand EndCommand
        {
            get
            {
                return _endCommand ??
                       (_endCommand = new ExclusiveCommand(async () =>
                       {
                           _tracker.EndClicked();
                           // Ends the flow by going back to the agent page rather than to the
                           // previous step.
                           await NavigationService.GoBack("AgentPage", true);
                       }));
            }
        }

        /// <summary>
        /// Computed on each read without change notification, so it reflects the request type at
        /// the moment the binding reads it.
        /// </summary>
        public string EmptyListLabel => UpdateEmptyListLabel();

        /// <summary>
        /// Also evaluated on each read and never raised as changed.
        /// </summary>
        public bool IsSendMailButtonVisible => _agentModel.CanBeJoinedByEmail();
    }
}
