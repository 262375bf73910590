/*
 * Declares the job-search screen analytics event, extending the enriched-actualization event with
 * success, error and project-count fields. Callers initialize it from the categories view model
 * and the enriched-actualization model, and update it from the same pair. They also report help
 * clicks and each entry to and exit from a referential category screen. The exit action is one of
 * four MyJobSearchExitActionType values.
 */
using prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event
{
    public interface IMyJobSearchEvent : IEnrichedActualizationEvent<MyJobSearchExitActionType>
    {
        bool? IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }
        int? JobProfileProjectCount { get; set; }
        void InitializeEvent(IDacMyJobSearchCategoriesViewModel viewModel,
            IEnrichedActualizationModel enrichedActualizationModel);

        void UpdateEvent(IDacMyJobSearchCategoriesViewModel viewModel,
            IEnrichedActualizationModel enrichedActualizationModel);

        void UpdateHasClickedHelp();

        void EnterCategoryScreen(IReferentialDetail category);

        void ExitCategoryScreen(IReferentialDetail category);
    }

    public enum MyJobSearchExitActionType
    {
        Back,
        Continue,
        SaveAndQuit,
        QuitWithoutSaving
    }
}
