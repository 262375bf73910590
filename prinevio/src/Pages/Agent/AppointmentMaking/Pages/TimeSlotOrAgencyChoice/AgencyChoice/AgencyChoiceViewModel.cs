/*
 * Builds the agency list for the appointment flow and handles choosing one. Init wraps the
 * manager's plannings in a showcase strategy and makes one item view model per planning, each
 * given a select command and a showcase flag. Selecting a planning reports to the tracker, records
 * the planning on the manager and saves its agency only for agency appointments. It then navigates
 * to the time slot or agency choice page. Going back clears the manager's agency first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice.Components;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Commons;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice
{
    public class AgencyChoiceViewModel : PeViewModelBase, IAgencyChoiceViewModel
    {
        readonly IAppointmentMakingManager _manager;
        readonly ITimeSlotOrAgencyChoicePageTracker _tracker;
        ObservableList<AgencyItemViewModel> _agencyItemViewModels;

        public AgencyChoiceViewModel
        (
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppointmentMakingManager manager,
            ITimeSlotOrAgencyChoicePageTracker tracker
        ) : base(session, navigationService)
        {
            _manager = manager;
            _tracker = tracker;
        }

        public void Init()
        {
            // The strategy and the item list read the same Plannings, so every planning the
            // strategy sees gets an item.
            var showcaseStrategy = new AgencyItemShowcaseStrategy(_manager.Plannings);
            // A fresh list is built each call, so the setter always sees a new reference and
            // raises a change on every Init.
            AgencyItemViewModels = CreateAgencyItemViewModels(showcaseStrategy);
        }

        public override Task GoBack()
        {
            // Clearing before base navigation keeps an earlier agency choice from surviving once
            // the user leaves this step.
            _manager.ResetAgency();
            return base.GoBack();
        }

        internal ObservableList<AgencyItemViewModel> CreateAgencyItemViewModels
        (
            AgencyItemShowcaseStrategy showcaseStrategy
        )
        {
            // SelectAgencyCommand is read inside the lambda, so each item gets its own new command
            // instance.
            var viewModels = _manager.Plannings.Select(planning =>
                new AgencyItemViewModel(
                    planning,
                    SelectAgencyCommand,
                    showcaseStrategy.ShouldShowcase(planning)
                ));
            return new ObservableList<AgencyItemViewModel>(viewModels);
        }

        /// <summary>
        /// The getter builds a new command on every read and caches nothing.
        /// </summary>
        internal ICommand SelectAgencyCommand
        {
            get
            {
                return new ExclusiveCommand<Planning>(async planning =>
                {
                    _tracker.AgencySelected();
                    _manager.SelectPlanning(planning);
                    // Phone or video appointments only record the planning; the agency is saved
                    // only for in-agency appointments.
                    if (_manager.AppointmentRequest.Type == AppointmentType.Agency)
                    {
                        _manager.SaveAgency(planning.Agency);
                    }
                    await NavigationService.NavigateTo("TimeSlotOrAgencyChoicePage", true);
                });
            }
        }

        public ObservableList<AgencyItemViewModel> AgencyItemViewModels
        {
            get => _agencyItemViewModels;
            private set
            {
                // Comparison is by reference, so only assigning a different list instance notifies
                // the view.
                if (value != _agencyItemViewModels)
                {
                    _agencyItemViewModels = value;
                    RaisePropertyChanged(nameof(AgencyItemViewModels));
                }
            }
        }
    }
}
