/*
 * Forwards the declaration summary page's user actions to an analytics proxy. The page launch goes
 * out as a screen view, and every other action goes out as an event. Each call is tagged with one
 * of the key constants below and carries the view model, plus the declaration, the save outcome or
 * the popup result where a method takes one. The proxy is the only state it holds.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Services.EnrichedActualization;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary
{
    public class DacSummaryPageTracker : IDacSummaryPageTracker
    {
        /// <summary>
        /// These keys are public constants, so any code that matches on analytics names can reuse
        /// the exact strings sent here.
        /// </summary>
        public const string PageLaunchedKey = "DacSummaryPageTracker.pageLaunched";
        public const string GoBackKey = "DacSummaryPageTracker.goBack";
        public const string ContinueClickedKey = "DacSummaryPageTracker.continueClicked";
        public const string EditClickedKey = "DacSummaryPageTracker.editClicked";
        public const string SummarySavedKey = "DacSummaryPageTracker.summarySaved";
        public const string SaveHadErrorKey = "DacSummaryPageTracker.saveHadError";
        public const string ClosedBlockingErrorPopupKey = "DacSummaryPageTracker.closedBlockingErrorPopup";
        
        private readonly IAnalyticsProxy _proxy;

        public DacSummaryPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(IDacSummaryViewModel vm, IEnrichedActualizationDeclaration declaration)
        {
            // Only the launch is reported through Screen rather than Event, and it is the only
            // call that also sends the declaration.
            _proxy.Screen(PageLaunchedKey, vm, declaration);
        }

        public virtual void GoBackClicked(IDacSummaryViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public void ContinueClicked(IDacSummaryViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }

        public void EditClicked(IDacSummaryViewModel vm)
        {
            _proxy.Event(EditClickedKey, vm);
        }

        /// <summary>
        /// The flag is true after a successful validation and false when the user chooses to leave
        /// without saving after an error popup.
        /// </summary>
        public void SummarySaved(IDacSummaryViewModel vm, bool success)
        {
            _proxy.Event(SummarySavedKey, vm, success);
        }

        public void SaveHadError(IDacSummaryViewModel vm)
        {
            _proxy.Event(SaveHadErrorKey, vm);
        }

        public void ClosedBlockingErrorPopup(IDacSummaryViewModel vm, BlockingErrorPopupResult result)
        {
            // The popup result is forwarded as given, so the event shows how the user dismissed
            // the blocking error.
            _proxy.Event(ClosedBlockingErrorPopupKey, vm, result);
        }
    }
}
