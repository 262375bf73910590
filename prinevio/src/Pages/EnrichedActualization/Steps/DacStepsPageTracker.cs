/*
 * Records analytics for the DAC steps page by forwarding one fixed key plus the calling view model
 * to an analytics proxy. The page launch is sent as a screen view, and each button tap or back
 * action is sent as an event. The view model calls these methods just before it navigates, and the
 * tracker holds no state beyond the proxy.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps
{
    public class DacStepsPageTracker : IDacStepsPageTracker
    {
        /// <summary>
        /// Keys are public constants that all share one prefix naming this page, so each recorded
        /// entry can be told apart by its suffix.
        /// </summary>
        public const string PageLaunchedKey = "DacStepsPageTracker.pageLaunched";
        public const string GoBackKey = "DacStepsPageTracker.goBack";
        public const string StartMyActivitiesClickedKey = "DacStepsPageTracker.startMyActivitiesClicked";
        public const string EditMyActivitiesClickedKey = "DacStepsPageTracker.editMyActivitiesClicked";
        public const string StartMyJobSearchClickedKey = "DacStepsPageTracker.startMyJobSearchClicked";
        public const string EditMyJobSearchClickedKey = "DacStepsPageTracker.editMyJobSearchClicked";
        public const string StartSpecialSituationsClickedKey = "DacStepsPageTracker.startSpecialSituationsClicked";
        public const string EditSpecialSituationsClickedKey = "DacStepsPageTracker.editSpecialSituationsClicked";
        public const string StartMaintainRegistrationClickedKey = "DacStepsPageTracker.startMaintainRegistrationClicked";

        private readonly IAnalyticsProxy _proxy;

        public DacStepsPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Only the launch goes through Screen, and every other method reports through Event. The
        /// first two methods are virtual, so a subclass can change how launch and back are
        /// reported.
        /// </summary>
        public virtual void PageLaunched(IDacStepsViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);
        public virtual void GoBackClicked(IDacStepsViewModel vm) => _proxy.Event(GoBackKey, vm);
        public void StartMyActivitiesClicked(IDacStepsViewModel vm) => _proxy.Event(StartMyActivitiesClickedKey, vm);
        public void EditMyActivitiesClicked(IDacStepsViewModel vm) => _proxy.Event(EditMyActivitiesClickedKey, vm);
        public void StartMyJobSearchClicked(IDacStepsViewModel vm) => _proxy.Event(StartMyJobSearchClickedKey, vm);
        public void EditMyJobSearchClicked(IDacStepsViewModel vm) => _proxy.Event(EditMyJobSearchClickedKey, vm);
        public void StartSpecialSituationsClicked(IDacStepsViewModel vm) => _proxy.Event(StartSpecialSituationsClickedKey, vm);
        public void EditSpecialSituationsClicked(IDacStepsViewModel vm) => _proxy.Event(EditSpecialSituationsClickedKey, vm);
        public void StartMaintainRegistrationClicked(IDacStepsViewModel vm) => _proxy.Event(StartMaintainRegistrationClickedKey, vm);
    }
}
