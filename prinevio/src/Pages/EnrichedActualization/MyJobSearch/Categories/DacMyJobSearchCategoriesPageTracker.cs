/*
 * Records analytics for the job-search categories page. Each method forwards one fixed key
 * constant to the injected analytics proxy, together with the view model and any extra argument.
 * Page launch goes through the proxy's Screen call and every other method goes through Event. The
 * class keeps no state of its own beyond the proxy, so calls can arrive in any order.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Popups;
namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories {
	public class DacMyJobSearchCategoriesPageTracker : IDacMyJobSearchCategoriesPageTracker {
		/// <summary>
		/// Each key is the class name, a dot and an action name, and changing a value changes the
		/// name under which that action is recorded.
		/// </summary>
		public const string PageLaunchedKey = "DacMyJobSearchCategoriesPageTracker.pageLaunched";
		public const string GoBackKey = "DacMyJobSearchCategoriesPageTracker.goBack";
		public const string ContinueClickedKey = "DacMyJobSearchCategoriesPageTracker.continueClicked";
		public const string CategorySelectedKey = "DacMyJobSearchCategoriesPageTracker.categorySelected";
		public const string HelpClickedKey = "DacMyJobSearchCategoriesPageTracker.helpClicked";
		public const string ClosePopupSaveAndQuitClickedKey = "DacMyJobSearchCategoriesPageTracker.closePopupSaveAndQuitClicked";
		public const string ClosePopupQuitWithoutSavingClickedKey = "DacMyJobSearchCategoriesPageTracker.closePopupQuitWithoutSavingClicked";
		public const string ClosePopupCloseClickedKey = "DacMyJobSearchCategoriesPageTracker.closePopupCloseClicked";
		public const string BlockingErrorPopupClosedKey = "DacMyJobSearchCategoriesPageTracker.blockingErrorPopupClosed";
		public const string JobSearchSavedKey = "DacMyJobSearchCategoriesPageTracker.jobSearchSaved";
		public const string JobSearchHadErrorKey = "DacMyJobSearchCategoriesPageTracker.jobSearchHadError";
		public const string JobProfileCountKey = "DacMyJobSearchCategoriesPageTracker.jobProfileCount";

		/// <summary>
		/// Sole dependency, set once in the constructor, and the target of every call below.
		/// </summary>
		readonly IAnalyticsProxy _proxy;

		public DacMyJobSearchCategoriesPageTracker(IAnalyticsProxy proxy) {
			_proxy = proxy;
		}

		/// <summary>
		/// Only this method and GoBackClicked are virtual, so a subclass can change how these two
		/// are reported while the rest stay fixed.
		/// </summary>
		public virtual void PageLaunched(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void GoBackClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(GoBackKey, vm);
		}

		public void ContinueClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(ContinueClickedKey, vm);
		}

		/// <summary>
		/// The chosen category is sent as an extra argument next to the view model, so the event
		/// carries which category was opened.
		/// </summary>
		public void CategorySelected(IDacMyJobSearchCategoriesViewModel vm, IReferentialDetail category) {
			_proxy.Event(CategorySelectedKey, vm, category);
		}

		public void HelpClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(HelpClickedKey, vm);
		}

		public void ClosePopupSaveAndQuitClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(ClosePopupSaveAndQuitClickedKey, vm);
		}

		public void ClosePopupQuitWithoutSavingClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(ClosePopupQuitWithoutSavingClickedKey, vm);
		}

		public void ClosePopupCloseClicked(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(ClosePopupCloseClickedKey, vm);
		}

		/// <summary>
		/// The popup result is sent along, so the event shows how the user left the blocking error
		/// popup.
		/// </summary>
		public void BlockingErrorPopupClosed(IDacMyJobSearchCategoriesViewModel vm, BlockingErrorPopupResult result) {
			_proxy.Event(BlockingErrorPopupClosedKey, vm, result);
		}

		/// <summary>
		/// The view model passes true after a completed save and false when the user leaves the
		/// retry popup without saving.
		/// </summary>
		public void JobSearchSaved(IDacMyJobSearchCategoriesViewModel vm, bool success) {
			_proxy.Event(JobSearchSavedKey, vm, success);
		}

		public void SaveJobSearchHadError(IDacMyJobSearchCategoriesViewModel vm) {
			_proxy.Event(JobSearchHadErrorKey, vm);
		}

		/// <summary>
		/// Unlike every other method, this sends no view model, only the count, which may be null.
		/// </summary>
		public void UpdateJobProfileCount(int? jobProfileCount) {
			_proxy.Event(JobProfileCountKey, jobProfileCount);
		}
	}
}
