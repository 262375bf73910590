/*
 * Backs the incoherences page for the model's current declaration. Init turns each incoherence
 * message into a cell view model for the list. Two lazily built commands let the user confirm or
 * go back to edit. Every user action, and the page appearing, is reported to the tracker before
 * any navigation starts. IncoherenceErrors stays null until Init runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences.Components;

namespace prinevio.Sources.Pages.EnrichedActualization.Incoherences
{
    public class DacIncoherencesViewModel : PeViewModelBase, IDacIncoherencesViewModel
    {
        private readonly IDacIncoherencesPageTracker _tracker;
        private readonly IEnrichedActualizationModel _model;
        private List<IncoherenceCellViewModel> _incoherenceErrors;
        private ICommand _confirmCommand;
        private ICommand _editCommand;

        public DacIncoherencesViewModel(ISessionManager session, ILoginNavigationService navigationService,
            IDacIncoherencesPageTracker tracker, IEnrichedActualizationModel model)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
        }

        public void Init()
        {
            // With no current declaration, the ?. operator leaves the list null rather than empty.
            IncoherenceErrors = _model.CurrentDeclaration?.Incoherences.Select(message => new IncoherenceCellViewModel(message)).ToList();
        }

        public List<IncoherenceCellViewModel> IncoherenceErrors
        {
            get => _incoherenceErrors;
            private set
            {
                // This is a reference check, so only a new list raises a change; editing the
                // existing list notifies nothing.
                if (_incoherenceErrors == value) return;
                _incoherenceErrors = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The command is built on first access and then cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand ConfirmIncoherencesCommand =>
            _confirmCommand ?? (_confirmCommand = new ExclusiveCommand(async () =>
            {
                _tracker.ConfirmClicked(this);
                // Confirm returns to the page named EnrichedActualizationStepsPage, whereas edit
                // only goes back to the previous page.
                await NavigationService.GoBack("EnrichedActualizationStepsPage", true);
            }));

        public ICommand EditIncoherencesCommand =>
            _editCommand ?? (_editCommand = new ExclusiveCommand(async () =>
            {
                _tracker.EditClicked(this);
                await NavigationService.GoBack(true);
            }));

        public override Task GoBack()
        {
            // The back click is tracked before base navigation runs.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this, _model.CurrentDeclaration);
        }
    }
}
