/*
 * View model for the preloaded training situation page. It adds analytics tracking and
 * training-specific texts to the shared preloaded special situation view model, whose session,
 * navigation and popup services come through the constructor. Each override logs through the
 * tracker first and then calls the base, so every event is recorded before the base logic runs.
 * The headband status text and the contestation popup strings come from the app resources.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training
{
    public class DacPreloadedTrainingViewModel : DacPreloadedSpecialSituationViewModel<ITrainingAndInternshipStatement, TrainingAndInternshipAnswerDetail>, IDacPreloadedTrainingViewModel
    {
        private readonly IDacPreloadedTrainingPageTracker _tracker;


        /// <summary>
        /// The "as" cast gives null when the loaded special situation is not a training and
        /// internship answer detail, so callers must allow for null.
        /// </summary>
        public TrainingAndInternshipAnswerDetail Training => PreloadedSpecialSituation.SpecialSituation as TrainingAndInternshipAnswerDetail;

        public DacPreloadedTrainingViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationPopupService popupService,
            IDacPreloadedTrainingPageTracker tracker) : base(session, navigationService, popupService)
        {
            _tracker = tracker;
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        protected override void UpdatePage()
        {
            // A contested situation shows the contested label; otherwise the label saying the
            // situation is already known.
            HeadbandPreloadedText =
                PreloadedSpecialSituation.IsContested
                    ? AppResources.DacPreloadedTrainingContestedStatusLabel
                    : AppResources.DacPreloadedTrainingKnownByPEStatusLabel;

            base.UpdatePage();
        }

        protected override async Task ToggleIsContested()
        {
            // The state is read before the base toggle is awaited, so the tracker gets the state
            // as it was at the click.
            _tracker.ContestOrUncontestButtonClicked(PreloadedSpecialSituation.IsContested);

            await base.ToggleIsContested();
        }

        /// <summary>
        /// These overrides give the base contestation popup its training-specific title, message
        /// and main button label.
        /// </summary>
        protected override string ContestationPopupTitle => AppResources.DacPreloadedTrainingContestationPopupTitle;
        protected override string ContestationPopupMessage => AppResources.DacPreloadedTrainingContestationPopupMessage;
        protected override string ContestationPopupMainActionLabel =>
            AppResources.DacPreloadedTrainingContestationPopupMainActionLabel;
    }

}
