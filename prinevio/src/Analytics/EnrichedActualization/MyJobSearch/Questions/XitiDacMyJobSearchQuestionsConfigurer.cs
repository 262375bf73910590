/*
 * Wires analytics for the job-search questions screen. The constructor registers a page handler
 * and five action handlers with the facade under tracker keys, and each handler reads the current
 * category and question codes from the shared context when it fires. The page name and the back,
 * continue and question-selection tags carry only the category code, while the contest and
 * cancel-contestation tags join the category and question codes into one segment. Question
 * selection is tagged as a navigation or as a click, depending on whether the question has further
 * details.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Questions
{
    public class XitiDacMyJobSearchQuestionsConfigurer
    {
        internal const string CLICK_ON_BACK_LABEL = "Back";
        internal const string CLICK_ON_CONTINUE_LABEL = "Valider";
        internal const string CLICK_ON_CONTEST_LABEL = "Signaler_erreur";
        internal const string CLICK_ON_CANCEL_CONTESTATION_LABEL = "Annuler_signalement";
        
        private readonly IAtInternetFacade _atInternet;
        private readonly IJobSearchContext _jobSearchContext;

        public XitiDacMyJobSearchQuestionsConfigurer(IAtInternetFacade atInternet, IJobSearchContext jobSearchContext)
        {
            _atInternet = atInternet;
            _jobSearchContext = jobSearchContext;

            // Handlers are registered during construction, so no further setup is needed before
            // events arrive.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen<IDacMyJobSearchQuestionsViewModel>(
                "DacMyJobSearchQuestionsPageTracker.pageLaunched",
                OnPageLaunched);
            _atInternet.RegisterEvent<IDacMyJobSearchQuestionsViewModel>(
                "DacMyJobSearchQuestionsPageTracker.goBack",
                OnGoBackClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchQuestionsViewModel>(
                "DacMyJobSearchQuestionsPageTracker.continueClicked",
                OnContinueClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchQuestionsViewModel>(
                "DacMyJobSearchQuestionsPageTracker.contestClicked",
                OnContestClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchQuestionsViewModel>(
                "DacMyJobSearchQuestionsPageTracker.cancelContestationClicked",
                OnCancelContestationClicked);
            // Two-argument registration: the handler also receives the selected question.
            _atInternet.RegisterEvent<IDacMyJobSearchQuestionsViewModel, IReferentialDetail>(
                "DacMyJobSearchQuestionsPageTracker.questionSelected",
                OnQuestionSelected);
        }

        /// <summary>
        /// The page name stops at the category code, one level shallower than the details page
        /// name.
        /// </summary>
        internal void OnPageLaunched(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            _atInternet.TagPage(Screens.Name(
                "DAC",
                "Recherche_emploi",
                _jobSearchContext.Category.Code));
        }

        internal void OnGoBackClicked(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            var tag = GetTag(_jobSearchContext.Category.Code, CLICK_ON_BACK_LABEL);
            var actionTag = tag.Navigation();
            _atInternet.TagAction(actionTag);
        }

        internal void OnContinueClicked(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            var tag = GetTag(_jobSearchContext.Category.Code, CLICK_ON_CONTINUE_LABEL);
            var actionTag = tag.Navigation();
            _atInternet.TagAction(actionTag);
        }

        internal void OnContestClicked(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            // With category C1 and question Q2 this yields C1-Q2, the same segment shape the
            // details screen uses.
            var categoryWithQuestionCode = string.Join(
                "-",
                _jobSearchContext.Category.Code,
                _jobSearchContext.Question.Code);
            var tag = GetTag(categoryWithQuestionCode, CLICK_ON_CONTEST_LABEL);
            var actionTag = tag.Click();
            _atInternet.TagAction(actionTag);
        }

        internal void OnCancelContestationClicked(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            var categoryWithQuestionCode = string.Join(
                "-",
                _jobSearchContext.Category.Code,
                _jobSearchContext.Question.Code);
            var tag = GetTag(categoryWithQuestionCode, CLICK_ON_CANCEL_CONTESTATION_LABEL);
            var actionTag = tag.Click();
            _atInternet.TagAction(actionTag);
        }

        internal void OnQuestionSelected(IDacMyJobSearchQuestionsViewModel vm, IReferentialDetail question)
        {
            // The selected question's code becomes the label, in place of a fixed constant.
            var tag = GetTag(_jobSearchContext.Category.Code, question.Code);
            // A question whose Details IsNullOrEmpty reports as non-empty is tagged as navigation;
            // otherwise the selection is tagged as a click.
            var actionTag = question.Details.IsNullOrEmpty() ? tag.Click() : tag.Navigation();
            _atInternet.TagAction(actionTag);
        }

        /// <summary>
        /// The caller picks the third segment, so one helper serves both single-code and
        /// joined-code tags.
        /// </summary>
        private Tags GetTag(string subSubChapter, string label) =>
            Tags.Name("DAC", "Recherche_emploi", subSubChapter, label);
    }
}
