/*
 * Reports user actions on the job search questions page to an analytics proxy. Each method
 * forwards a fixed key and the calling view model. Page launch goes through the proxy's Screen
 * call and every other action through Event. Question selection also forwards the chosen
 * referential detail.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions
{
    public class DacMyJobSearchQuestionsPageTracker : IDacMyJobSearchQuestionsPageTracker
    {
        /// <summary>
        /// Each key joins the tracker name and the action name with a dot.
        /// </summary>
        public const string PageLaunchedKey = "DacMyJobSearchQuestionsPageTracker.pageLaunched";
        public const string GoBackKey = "DacMyJobSearchQuestionsPageTracker.goBack";
        public const string ContinueClickedKey = "DacMyJobSearchQuestionsPageTracker.continueClicked";
        public const string ContestClickedKey = "DacMyJobSearchQuestionsPageTracker.contestClicked";
        public const string CancelContestationClickedKey = "DacMyJobSearchQuestionsPageTracker.cancelContestationClicked";
        public const string QuestionSelectedKey = "DacMyJobSearchQuestionsPageTracker.questionSelected";

        private readonly IAnalyticsProxy _proxy;

        public DacMyJobSearchQuestionsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only PageLaunched and GoBackClicked are virtual, so a subclass can override just these
        /// two.
        /// </summary>
        public virtual void PageLaunched(IDacMyJobSearchQuestionsViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);

        public virtual void GoBackClicked(IDacMyJobSearchQuestionsViewModel vm) => _proxy.Event(GoBackKey, vm);

        public void ContinueClicked(IDacMyJobSearchQuestionsViewModel vm) => _proxy.Event(ContinueClickedKey, vm);

        public void ContestClicked(IDacMyJobSearchQuestionsViewModel vm) => _proxy.Event(ContestClickedKey, vm);

        public void CancelContestationClicked(IDacMyJobSearchQuestionsViewModel vm) => _proxy.Event(CancelContestationClickedKey, vm);

        public void QuestionSelected(IDacMyJobSearchQuestionsViewModel vm, IReferentialDetail question) => _proxy.Event(QuestionSelectedKey, vm, question);

    }
}
