/*
 * Keeps the current enriched-actualization declaration in step with what the service returns after
 * each load or save. Each save method sends its statement through the service and feeds the
 * returned declaration to InternalLoadDeclaration, which copies it into the declaration already
 * held. It then broadcasts a DacDeclarationUpdatedMessage and shows a draft-saved snackbar.
 * ValidateDeclaration re-sends the held maintain-registration answer with validation on, skips the
 * snackbar, and may queue suggestion generation. SaveMyActivities and ValidateDeclaration read
 * members of CurrentDeclaration, so a declaration must be loaded before either is called.
 */
using System.Threading.Tasks;
using SeldeTo.Analytics;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization;
using prinevio.Sources.Services.Suggestions;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;
using GalaSoft.MvvmLight.Messaging;

namespace prinevio.Sources.Model.EnrichedActualization
{
    public class EnrichedActualizationModel : PeModelBase, IEnrichedActualizationModel
    {
        private readonly IEnrichedActualizationService _enrichedActualizationService;
        private readonly ISuggestionsService _suggestionsService;
        private readonly ISimpleSnackbarService _snackbarService;
        private readonly IMessenger _messenger;
        private readonly IAppConfiguration _configuration;

        private IEnrichedActualizationDeclaration _currentDeclaration;


        public EnrichedActualizationModel(IEnrichedActualizationService enrichedActualizationService, 
                                          ISuggestionsService suggestionsService,
                                          ISimpleSnackbarService snackbarService,
                                          IMessenger messenger,
                                          IAppConfiguration configuration)
        {
            _enrichedActualizationService = enrichedActualizationService;
            _suggestionsService = suggestionsService;
            _snackbarService = snackbarService;
            _messenger = messenger;
            _configuration = configuration;
        }

        public async Task LoadDeclaration()
        {
            // Clearing the field first makes InternalLoadDeclaration assign the fresh instance
            // through the setter instead of copying into the old one. That assignment raises
            // PropertyChanged, so a reload replaces the object that bindings see.
            _currentDeclaration = null;

            InternalLoadDeclaration(await _enrichedActualizationService.GetDeclaration());
        }

        public async Task LoadMyJobSearchReferential(bool isUserEligibleToDacLight)
        {
            // Unlike CurrentDeclaration, this property raises no change notification.
            MyJobSearchReferential = await _enrichedActualizationService.GetMyJobSearchReferential(isUserEligibleToDacLight);
        }

        public async Task SaveMyActivities(IMyActivitiesStatement statement, bool isValidated)
        {
            // Reads CurrentDeclaration.User, so this requires a declaration already loaded.
            InternalLoadDeclaration(await _enrichedActualizationService.SaveMyActivities(statement, CurrentDeclaration.User, isValidated));

            await OnDeclarationUpdateSucceed(true);
        }

        public async Task SaveJobSearch(IMyJobSearchStatement statement, bool isValidated)
        {
            InternalLoadDeclaration(await _enrichedActualizationService.SaveJobSearch(statement, isValidated));

            await OnDeclarationUpdateSucceed(true);
        }

        public async Task SaveOtherActions(IMyOtherActionsStatement statement)
        {
            InternalLoadDeclaration(await _enrichedActualizationService.SaveOtherActions(statement));

            await OnDeclarationUpdateSucceed(true);
        }

        public async Task SaveSpecialSituations(ITrainingAndInternshipStatement trainingAndInternshipStatement, ISickAndBirthStatement sickAndBirthStatement, IDisabilityAndRetirementStatement disabilityAndRetirementStatement, bool isValidated)
        {
            InternalLoadDeclaration(await _enrichedActualizationService.SaveSpecialSituations(trainingAndInternshipStatement, sickAndBirthStatement, disabilityAndRetirementStatement, isValidated));

            await OnDeclarationUpdateSucceed(true);
        }

        public async Task SaveMaintainRegistration(IMaintainRegistrationStatement statement)
        {
            // Always saves as not validated; only ValidateDeclaration sends the same call with
            // validation on.
            InternalLoadDeclaration(await _enrichedActualizationService.SaveMaintainRegistration(statement, false));

            await OnDeclarationUpdateSucceed(true);
        }

        public async Task ValidateDeclaration()
        {
            // Re-sends the question statement already held in the current declaration rather than
            // one passed in by the caller.
            InternalLoadDeclaration(await _enrichedActualizationService.SaveMaintainRegistration(CurrentDeclaration.MaintainRegistration.QuestionStatement, isValidated: true));

            // The update message is still broadcast, but no draft-saved snackbar is shown for the
            // final validation.
            await OnDeclarationUpdateSucceed(showSnackbar: false);

            // Suggestions are skipped for DacLight declarations or when the configuration has them
            // closed. The check reads the declaration just refreshed by the save above.
            if (!CurrentDeclaration.IsDacLight && _configuration.IsSuggestionsOpen)
            {
                // The generation is queued on MainThread and not awaited, so ValidateDeclaration
                // returns without waiting for it.
                MainThread.Enqueue(() => _suggestionsService.GenerateSuggestions(CurrentDeclaration.MyJobSearchActions.QuestionStatement.AnswerDetail));
            }
        }

        /// <summary>
        /// After the first load, the returned data is copied into the existing instance, so
        /// anything holding that instance sees the update. This branch does not go through the
        /// setter and raises no PropertyChanged; only a first load, or one after LoadDeclaration
        /// cleared the field, does.
        /// </summary>
        private void InternalLoadDeclaration(IEnrichedActualizationDeclaration declaration)
        {
            if (CurrentDeclaration != null)
            {               
                CurrentDeclaration.CopyFrom(declaration);
            }
            else
            {
                CurrentDeclaration = declaration;
            }
        }

        private async Task OnDeclarationUpdateSucceed(bool showSnackbar)
        {
            // The message is sent before the snackbar is awaited, so listeners are notified even
            // while the snackbar is still displaying.
            _messenger.Send(new DacDeclarationUpdatedMessage());
            
            if (showSnackbar)
            {
                await ShowDraftSavedSnackBar();
            } 
        }

        private Task ShowDraftSavedSnackBar()
        {
            return _snackbarService.DisplaySnackbar(
                AppResources.EnrichedActualizationDraftSaveSnackbarMessage,
                SnackbarViewAnimation.Translate);
        }

        /// <summary>
        /// The private setter raises PropertyChanged on every assignment, including one with the
        /// same value.
        /// </summary>
        public IEnrichedActualizationDeclaration CurrentDeclaration
        {
            get => _currentDeclaration;
            private set
            {
                _currentDeclaration = value;
                OnPropertyChanged(nameof(CurrentDeclaration));
            }
        }

        public IDacMyJobSearchReferential MyJobSearchReferential { get; private set; }
    }
}
