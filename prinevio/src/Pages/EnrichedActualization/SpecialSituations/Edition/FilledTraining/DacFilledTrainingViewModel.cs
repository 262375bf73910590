/*
 * Holds a training or internship situation for the page and reports analytics when the page
 * appears and when the user goes back. Init must be called with the preloaded situation before
 * Training is read. The tracker is notified before the base back navigation runs.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using SeldeTo.Core.Component.Navigation;
using Utils = NormeZo.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining
{
    public class DacFilledTrainingViewModel : PeViewModelBase, IDacFilledTrainingViewModel
    {
        private readonly IDacFilledTrainingPageTracker _tracker;

        public DacFilledTrainingViewModel(ISessionManager session, ILoginNavigationService navigationService,
            IDacFilledTrainingPageTracker tracker)
            : base(session, navigationService)
        {
            _tracker = tracker;
        }

        public TrainingAndInternshipAnswerDetail Training { get; private set; }

        public void Init(IPreloadedSpecialSituation preloadedSpecialSituation)
        {
            // The as cast leaves Training null when the preloaded situation is of another type,
            // and a null argument throws on this dereference.
            Training = preloadedSpecialSituation.SpecialSituation as TrainingAndInternshipAnswerDetail;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }
    }
}
