/*
 * Maps the job-search details screen's page-tracker keys to analytics calls. The constructor
 * registers one screen handler and five event handlers with the facade, and each handler builds a
 * page name or action tag from the shared job search context. Category and question codes are read
 * from that context when each event fires, not at construction, so tags follow whatever the
 * context holds at that moment. Back and continue are tagged as navigation actions, while contest,
 * cancel-contestation and detail selection are tagged as clicks.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Details
{
    public class XitiDacMyJobSearchDetailsConfigurer
    {
        internal const string CLICK_ON_BACK_LABEL = "Back";
        internal const string CLICK_ON_CONTINUE_LABEL = "Valider";
        internal const string CLICK_ON_CONTEST_LABEL = "Signaler_erreur";
        internal const string CLICK_ON_CANCEL_CONTESTATION_LABEL = "Annuler_signalement";
        
        private readonly IAtInternetFacade _atInternet;
        private readonly IJobSearchContext _jobSearchContext;

        public XitiDacMyJobSearchDetailsConfigurer(IAtInternetFacade atInternet, IJobSearchContext jobSearchContext)
        {
            _atInternet = atInternet;
            _jobSearchContext = jobSearchContext;

            // Registration runs inside the constructor, so the handlers are live as soon as the
            // instance exists and no separate setup call is needed.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen<IDacMyJobSearchDetailsViewModel>(
                "DacMyJobSearchDetailsPageTracker.pageLaunched",
                OnPageLaunched);
            _atInternet.RegisterEvent<IDacMyJobSearchDetailsViewModel>(
                "DacMyJobSearchDetailsPageTracker.goBack",
                OnGoBackClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchDetailsViewModel>(
                "DacMyJobSearchDetailsPageTracker.continueClicked",
                OnContinueClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchDetailsViewModel>(
                "DacMyJobSearchDetailsPageTracker.contestClicked",
                OnContestClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchDetailsViewModel>(
                "DacMyJobSearchDetailsPageTracker.cancelContestationClicked",
                OnCancelContestationClicked);
            // This key uses the two-argument overload, so the handler also receives the selected
            // referential detail.
            _atInternet.RegisterEvent<IDacMyJobSearchDetailsViewModel, IReferentialDetail>(
                "DacMyJobSearchDetailsPageTracker.detailSelected",
                OnDetailSelected);
        }

        internal void OnPageLaunched(IDacMyJobSearchDetailsViewModel viewModel)
        {
            // The page name carries the category and question codes as separate segments, whereas
            // GetTag joins them into a single segment.
            _atInternet.TagPage(Screens.Name(
                "DAC",
                "Recherche_emploi",
                _jobSearchContext.Category.Code,
                _jobSearchContext.Question.Code));
        }

        internal void OnGoBackClicked(IDacMyJobSearchDetailsViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_BACK_LABEL);
            var actionTag = tag.Navigation();
            _atInternet.TagAction(actionTag);
        }

        internal void OnContinueClicked(IDacMyJobSearchDetailsViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CONTINUE_LABEL);
            var actionTag = tag.Navigation();
            _atInternet.TagAction(actionTag);
        }

        internal void OnContestClicked(IDacMyJobSearchDetailsViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CONTEST_LABEL);
            var actionTag = tag.Click();
            _atInternet.TagAction(actionTag);
        }

        internal void OnCancelContestationClicked(IDacMyJobSearchDetailsViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CANCEL_CONTESTATION_LABEL);
            var actionTag = tag.Click();
            _atInternet.TagAction(actionTag);
        }

        internal void OnDetailSelected(IDacMyJobSearchDetailsViewModel vm, IReferentialDetail detail)
        {
            // The detail's own code becomes the tag label, so each selectable detail yields a
            // distinct action label.
            var tag = GetTag(detail.Code);
            var actionTag = tag.Click();
            _atInternet.TagAction(actionTag);
        }
        
        /// <summary>
        /// Builds the four-level tag shared by all actions on this screen; with category code C1,
        /// question code Q2 and label Back, the segments are DAC, Recherche_emploi, C1-Q2 and Back.
        /// </summary>
        private Tags GetTag(string label) =>
            Tags.Name(
                "DAC",
                "Recherche_emploi",
                $"{_jobSearchContext.Category.Code}-{_jobSearchContext.Question.Code}",
                label);
    }
}
