/*
 * Declares the analytics calls the job-search categories page makes: launch, going back, continue,
 * category choice, help, each finish-later popup choice, closing the blocking error popup, save
 * outcome, save error, and a job profile count update. Every member except UpdateJobProfileCount
 * receives the page's view model, so an implementation can report page state along with the
 * action.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories {
	public interface IDacMyJobSearchCategoriesPageTracker {
		void PageLaunched(IDacMyJobSearchCategoriesViewModel vm);
		void GoBackClicked(IDacMyJobSearchCategoriesViewModel vm);
		void ContinueClicked(IDacMyJobSearchCategoriesViewModel vm);
		void CategorySelected(IDacMyJobSearchCategoriesViewModel vm, IReferentialDetail category);
		void HelpClicked(IDacMyJobSearchCategoriesViewModel vm);
		void ClosePopupSaveAndQuitClicked(IDacMyJobSearchCategoriesViewModel vm);
		void ClosePopupQuitWithoutSavingClicked(IDacMyJobSearchCategoriesViewModel vm);
		void ClosePopupCloseClicked(IDacMyJobSearchCategoriesViewModel vm);
		void BlockingErrorPopupClosed(IDacMyJobSearchCategoriesViewModel vm, BlockingErrorPopupResult result);
		void JobSearchSaved(IDacMyJobSearchCategoriesViewModel vm, bool success);
		void SaveJobSearchHadError(IDacMyJobSearchCategoriesViewModel vm);
		void UpdateJobProfileCount(int? jobProfileCount);
	}
}
