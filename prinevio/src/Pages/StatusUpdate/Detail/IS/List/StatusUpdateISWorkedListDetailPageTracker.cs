/*
 * Reports user actions on the worked-period list detail screen to an analytics proxy, each under
 * its own fixed string key, and passes the view model along with every call. The page launch is
 * reported as a screen view through `Screen`. Cancel, back, next page, both add buttons and
 * editing a period are reported as events through `Event`.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List
{
    public class StatusUpdateISWorkedListDetailPageTracker
    {
        /// <summary>
        /// The keys are public constants, so other code can refer to the same strings without
        /// repeating them.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateISWorkedListDetailPageTracker.pageLaunched";
        public const string CancelClickedKey = "StatusUpdateISWorkedListDetailPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateISWorkedListDetailPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateISWorkedListDetailPageTracker.goToNextPage";

        public const string AddPeriodFromTopKey = "StatusUpdateISWorkedListDetailPageTracker.addPeriodFromTop";
        public const string AddPeriodFromBottomKey = "StatusUpdateISWorkedListDetailPageTracker.addPeriodFromBottom";

        public const string EditPeriodKey = "StatusUpdateISWorkedListDetailPageTracker.editPeriod";

        /// <summary>
        /// This proxy is injected once in the constructor, and every tracking method sends its data
        /// through it.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateISWorkedListDetailPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only this method uses `Screen`. All the others use `Event`, so a page launch is recorded
        /// as a screen view rather than as an action.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void CancelClicked(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }
        public virtual void AddPeriodFromTop(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(AddPeriodFromTopKey, vm);
        }
        public virtual void AddPeriodFromBottom(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(AddPeriodFromBottomKey, vm);
        }
        public virtual void EditPeriod(StatusUpdateISWorkedListDetailViewModel vm)
        {
            _proxy.Event(EditPeriodKey, vm);
        }
    }
}
