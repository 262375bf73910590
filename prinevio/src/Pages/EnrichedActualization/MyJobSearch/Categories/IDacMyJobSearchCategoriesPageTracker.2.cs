/*
 * Declares the tracking hooks for the job search categories page, one per user action or outcome.
 * They cover launch, back, continue, choosing a category and help. They also cover the three
 * close-popup choices, closing the blocking error popup with its result, and the save outcome and
 * save error.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories
{
    public interface IDacMyJobSearchCategoriesPageTracker
    {
        void PageLaunched(IDacMyJobSearchCategoriesViewModel vm);
        void GoBackClicked(IDacMyJobSearchCategoriesViewModel vm);
        void ContinueClicked(IDacMyJobSearchCategoriesViewModel vm);
        /// <summary>
        /// Besides the view model, this hook also gets the referential entry of the chosen
        /// category.
        /// </summary>
        void CategorySelected(IDacMyJobSearchCategoriesViewModel vm, IReferentialDetail category);
        void HelpClicked(IDacMyJobSearchCategoriesViewModel vm);
        void ClosePopupSaveAndQuitClicked(IDacMyJobSearchCategoriesViewModel vm);
        void ClosePopupQuitWithoutSavingClicked(IDacMyJobSearchCategoriesViewModel vm);
        void ClosePopupCloseClicked(IDacMyJobSearchCategoriesViewModel vm);
        void BlockingErrorPopupClosed(IDacMyJobSearchCategoriesViewModel vm, BlockingErrorPopupResult result);
        void JobSearchSaved(IDacMyJobSearchCategoriesViewModel vm, bool success);
        void SaveJobSearchHadError(IDacMyJobSearchCategoriesViewModel vm);
        /// <summary>
        /// This is the only hook without the view model, and its count is nullable, so
        /// implementations must accept null.
        /// </summary>
        void UpdateJobProfileCount(int? jobProfileCount);
    }
}
