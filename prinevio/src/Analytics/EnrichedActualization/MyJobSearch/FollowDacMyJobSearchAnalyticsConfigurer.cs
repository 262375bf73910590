/*
 * Feeds analytics for the job-search step of the enriched actualization flow into one shared event
 * object supplied by the base class through the event factory. RegisterTracker binds named tracker
 * notifications from the categories page and the questions page to handler methods, and each
 * handler mutates that shared Event. The categories page launch tags the screen and seeds the
 * event from the view model and the enriched actualization model. Later exit actions, help clicks,
 * save results and profile counts refine it. The questions page only records category entry and
 * exit, reading the category from the shared job search context.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch
{
    public class FollowDacMyJobSearchAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IMyJobSearchEvent>
    {
        /// <summary>
        /// Given to the base class as the screen name and also tagged directly each time the
        /// categories page launches.
        /// </summary>
        internal const string SCREEN = "DAC Recherche d'emploi";

        private readonly IEnrichedActualizationModel _enrichedActualizationModel;
        private readonly IJobSearchContext _jobSearchContext;

        /// <summary>
        /// Uses a factory that builds a new MyJobSearchEvent; the other constructor accepts any
        /// factory and hands it to the base class unchanged.
        /// </summary>
        public FollowDacMyJobSearchAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel,
            IJobSearchContext jobSearchContext) :
            this(followAnalytics, enrichedActualizationModel, jobSearchContext, () => new MyJobSearchEvent())
        { }

        public FollowDacMyJobSearchAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEnrichedActualizationModel enrichedActualizationModel,
            IJobSearchContext jobSearchContext,
            Func<IMyJobSearchEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
            _jobSearchContext = jobSearchContext;
        }

        /// <summary>
        /// The string keys must match, character for character, the names raised by the page
        /// trackers, or the handler never fires. On the questions page, both go-back and continue
        /// route to the same exit handler, so the category exit is recorded whichever way the user
        /// leaves.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.goBack", OnBackClicked);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.continueClicked", OnContinueClicked);
            FollowAnalytics.RegisterEvent("DacMyJobSearchCategoriesPageTracker.helpClicked", OnHelpClicked);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.closePopupSaveAndQuitClicked", OnClosePopupSaveAndQuitClicked);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.closePopupQuitWithoutSavingClicked", OnClosePopupQuitWithoutSavingClicked);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel, bool>("DacMyJobSearchCategoriesPageTracker.jobSearchSaved", OnJobSearchSaved);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchCategoriesViewModel>("DacMyJobSearchCategoriesPageTracker.jobSearchHadError", OnSaveJobSearchHadError);
            // Registered without a view model type; the count is nullable and is stored as
            // received.
            FollowAnalytics.RegisterEvent<int?>("DacMyJobSearchCategoriesPageTracker.jobProfileCount", OnJobProfileCountKnown);

            FollowAnalytics.RegisterScreen<IDacMyJobSearchQuestionsViewModel>("DacMyJobSearchQuestionsPageTracker.pageLaunched", OnQuestionScreenEntering);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchQuestionsViewModel>("DacMyJobSearchQuestionsPageTracker.goBack", OnQuestionScreenExiting);
            FollowAnalytics.RegisterEvent<IDacMyJobSearchQuestionsViewModel>("DacMyJobSearchQuestionsPageTracker.continueClicked", OnQuestionScreenExiting);
        }

        /// <summary>
        /// Tags the screen first, then initializes the event from the categories view model and the
        /// enriched actualization model that the other categories handlers keep updating.
        /// </summary>
        internal void OnPageLaunched(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnBackClicked(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            // The four exit handlers differ only in the exit action they set; each then refreshes
            // the event from the same view model and model state.
            Event.SetExitAction(MyJobSearchExitActionType.Back);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnContinueClicked(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            Event.SetExitAction(MyJobSearchExitActionType.Continue);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        /// <summary>
        /// Takes no view model, matching its registration without a type argument.
        /// </summary>
        internal void OnHelpClicked()
        {
            Event.UpdateHasClickedHelp();
        }

        internal void OnClosePopupSaveAndQuitClicked(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            Event.SetExitAction(MyJobSearchExitActionType.SaveAndQuit);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnClosePopupQuitWithoutSavingClicked(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            Event.SetExitAction(MyJobSearchExitActionType.QuitWithoutSaving);
            Event.UpdateEvent(viewModel, _enrichedActualizationModel);
        }

        internal void OnJobSearchSaved(IDacMyJobSearchCategoriesViewModel viewModel, bool success)
        {
            // Overwrites any earlier result, so the last save notification wins.
            Event.IsSuccessful = success;
        }

        internal void OnSaveJobSearchHadError(IDacMyJobSearchCategoriesViewModel viewModel)
        {
            // Only ever set to true here; a later successful save does not clear it.
            Event.HasBeenOnError = true;
        }

        internal void OnQuestionScreenEntering(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            // The category comes from the shared job search context at the moment the page
            // launches, not from the view model, so the context must already hold the current
            // category.
            Event.EnterCategoryScreen(_jobSearchContext.Category);
        }

        internal void OnQuestionScreenExiting(IDacMyJobSearchQuestionsViewModel viewModel)
        {
            // Reached from both go-back and continue on the questions page.
            Event.ExitCategoryScreen(_jobSearchContext.Category);
        }

        internal void OnJobProfileCountKnown(int? jobProfileCount)
        {
            Event.JobProfileProjectCount = jobProfileCount;
        }
    }
}
