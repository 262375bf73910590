/*
 * Drives the DAC steps page by exposing one command per step button. Each command records a
 * tracker event and then navigates to that step's page by route name. The current declaration is
 * read from the shared enriched actualization model on every access, so visibility, expiry and the
 * maintain-registration branch follow whatever declaration the model holds at that moment. Page
 * appearance and back navigation are also reported to the tracker before the base class handles
 * them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using IEnrichedActualizationDeclaration = prinevio.Sources.Model.EnrichedActualization.Declaration.IEnrichedActualizationDeclaration;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps
{
    public class DacStepsViewModel : PeViewModelBase, IDacStepsViewModel
    {
        private readonly IEnrichedActualizationModel _model;
        private readonly IDacStepsPageTracker _tracker;

        public DacStepsViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationModel model,
            IDacStepsPageTracker tracker)
            : base(session, navigationService)
        {
            _model = model;
            _tracker = tracker;
        }

        /// <summary>
        /// Base appearing logic runs first, and then the launch is recorded with this view model as
        /// its context.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// The back event is recorded before base navigation starts, so it is logged whatever that
        /// navigation then does.
        /// </summary>
        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        /// <summary>
        /// Each command is built on first read and cached in its backing field, so repeated
        /// bindings get the same instance. Start and Edit pairs open the same page and differ only
        /// in the tracker key they record.
        /// </summary>
        public ICommand StartMyActivitiesCommand => _startMyActivitiesCommand
            ?? (_startMyActivitiesCommand = new ExclusiveCommand(() =>
            {
                _tracker.StartMyActivitiesClicked(this);
                return NavigationService.NavigateTo("EnrichedActualizationMyActivitiesPage");
            }));
        private ICommand _startMyActivitiesCommand;

        public ICommand EditMyActivitiesCommand => _editMyActivitiesCommand
            ?? (_editMyActivitiesCommand = new ExclusiveCommand(() =>
            {
                _tracker.EditMyActivitiesClicked(this);
                return NavigationService.NavigateTo("EnrichedActualizationMyActivitiesPage");
            }));
        private ICommand _editMyActivitiesCommand;

        public ICommand StartMyJobSearchCommand => _startMyJobSearchCommand
            ?? (_startMyJobSearchCommand = new ExclusiveCommand(() =>
            {
                _tracker.StartMyJobSearchClicked(this);
                return NavigationService.NavigateTo("DacMyJobSearchCategoriesPage");
            }));
        private ICommand _startMyJobSearchCommand;

        public ICommand EditMyJobSearchCommand => _editMyJobSearchCommand
            ?? (_editMyJobSearchCommand = new ExclusiveCommand(() =>
            {
                _tracker.EditMyJobSearchClicked(this);
                return NavigationService.NavigateTo("DacMyJobSearchCategoriesPage");
            }));
        private ICommand _editMyJobSearchCommand;

        public ICommand StartSpecialSituationsCommand => _startSpecialSituationsCommand
            ?? (_startSpecialSituationsCommand = new ExclusiveCommand(() =>
            {
                _tracker.StartSpecialSituationsClicked(this);
                return NavigationService.NavigateTo("EnrichedActualizationSpecialSituationsPage");
            }));
        private ICommand _startSpecialSituationsCommand;

        public ICommand EditSpecialSituationsCommand => _editSpecialSituationsCommand
            ?? (_editSpecialSituationsCommand = new ExclusiveCommand(() =>
            {
                _tracker.EditSpecialSituationsClicked(this);
                return NavigationService.NavigateTo("EnrichedActualizationSpecialSituationsPage");
            }));
        private ICommand _editSpecialSituationsCommand;

        public ICommand StartMaintainRegistrationCommand => _startMaintainRegistrationCommand
            ?? (_startMaintainRegistrationCommand = new ExclusiveCommand(async () =>
            {
                _tracker.StartMaintainRegistrationClicked(this);
                // Goes to the maintain-registration question when there is no declaration or its
                // flag is true. Only a declaration that sets the flag to false skips straight to
                // the summary page.
                if (Declaration?.ShowMaintainRegistrationQuestion != false)
                {
                    await NavigationService.NavigateTo("EnrichedActualizationMaintainRegistrationPage");
                }
                else
                {
                    await NavigationService.NavigateTo("EnrichedActualizationSummaryPage");
                }
            }));
        private ICommand _startMaintainRegistrationCommand;

        /// <summary>
        /// Read through to the model on each access rather than cached, so a change to the model's
        /// current declaration shows up here at once.
        /// </summary>
        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;
        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;
        /// <summary>
        /// A light declaration hides the job search step: IsDacLight true gives false here.
        /// </summary>
        public bool IsJobSearchStepVisible => !Declaration.IsDacLight;
    }
}
