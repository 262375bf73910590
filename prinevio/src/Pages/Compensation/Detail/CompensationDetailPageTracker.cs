using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Compensation.Detail
{
    /// <summary>
    /// CompensationDetailPage
    /// </summary>
    public class CompensationDetailPageTracker
    {
        /// <summary>
        /// Launched
        /// </summary>
        public const string PageLaunchedKey = "CompensationDetailPageTracker.pageLaunched";
        /// <summary>
        /// LoginButtonClicked
        /// </summary>
        public const string LoginButtonClickedKey = "CompensationDetailPageTracker.loginButtonClicked";
        /// <summary>
        /// WebSiteButtonClicked
        /// </summary>
        public const string WebSiteButtonClickedKey = "CompensationDetailPageTracker.webSiteButtonClicked";
        /// <summary>
        /// GoBackButtonClicked
        /// </summary>
        public const string GoBackButtonClickedKey = "CompensationDetailPageTracker.goBackButtonClicked";
        /// <summary>
        /// Simulator
        /// </summary>
        public const string SimulatorButtonClickedKey = "CompensationDetailPageTracker.simulatorButtonClicked";
        /// <summary>
        /// Payments
        /// </summary>
        public const string PaymentsButtonClickedKey = "CompensationDetailPageTracker.paymentsButtonClicked";
        /// <summary>
        /// Debts
        /// </summary>
        public const string AllDebtsButtonClickedKey = "CompensationDetailPageTracker.allDebtsButtonClicked";
        /// <summary>
        /// Debts Detail
        /// </summary>
        public const string DebtsDetailButtonClickedKey = "CompensationDetailPageTracker.debtsDetailButtonClicked";
        /// <summary>
        /// Upload
        /// </summary>
        public const string UploadButtonClickedKey = "CompensationDetailPageTracker.uploadButtonClicked";
        /// <summary>
        /// Help
        /// </summary>
        public const string RemainingHelpButtonClickedKey = "CompensationDetailPageTracker.remainingHelpButtonClicked";
        /// <summary>
        /// Expand/Collapse Allocation Request
        /// </summary>
        public const string AllocationRequestExpandCollapseButtonClickedKey = "CompensationDetailPageTracker.allocationRequestExpandCollapseButtonClicked";
        /// <summary>
        /// Expand/Collapse Compensation
        /// </summary>
        public const string CompensationExpandCollapseButtonClickedKey = "CompensationDetailPageTracker.compensationExpandCollapseButtonClicked";
        /// <summary>
        /// Report an issue
        /// </summary>
        public const string ReportAnIssueClickedKey = "CompensationDetailPageTracker.reportAnIssueClicked";
        /// <summary>
        /// Origin Consent
        /// </summary>
        public const string SetOriginConsentClickedKey = "CompensationDetailPageTracker.setOriginConsentClickedKey";

        /// <summary>
        /// Every method forwards the page view model as the event payload, so what reaches
        /// analytics depends on how the proxy reads that model. The key strings are the event names
        /// sent, and renaming one splits the history of that event in the analytics data.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// CompensationDetailPage Tracker constructor
        /// </summary>
        /// <param name="proxy">proxy</param>
        public CompensationDetailPageTracker(IAnalyticsProxy proxy)
        {
            // The proxy is stored as given and every method calls it directly, so a null proxy
            // only fails when the first event is sent, not here.
            _proxy = proxy;
        }

        /// <summary>
        /// Send Screen event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void PageLaunched(CompensationDetailViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void LoginButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(LoginButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void WebSiteButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(WebSiteButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void GoBackButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(GoBackButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void SimulatorButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(SimulatorButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void PaymentsButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(PaymentsButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void AllDebtsButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(AllDebtsButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void DebtsDetailButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(DebtsDetailButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void UploadButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(UploadButtonClickedKey, vm);

        /// <summary>
        /// Send Clicked event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void RemainingHelpButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(RemainingHelpButtonClickedKey, vm);

        /// <summary>
        /// Send Expand/Collapse event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void AllocationRequestExpandCollapseButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(AllocationRequestExpandCollapseButtonClickedKey, vm);

        /// <summary>
        /// Send Expand/Collapse event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void CompensationExpandCollapseButtonClicked(CompensationDetailViewModel vm) => _proxy.Event(CompensationExpandCollapseButtonClickedKey, vm);

        /// <summary>
        /// Send Report an issue event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void ReportAnIssueClicked(CompensationDetailViewModel vm) => _proxy.Event(ReportAnIssueClickedKey, vm);

        /// <summary>
        /// Send origin consent event
        /// </summary>
        /// <param name="vm">vm</param>
        public virtual void SetOriginConsentClicked(CompensationDetailViewModel vm) => _proxy.Event(SetOriginConsentClickedKey, vm);
    }
}
