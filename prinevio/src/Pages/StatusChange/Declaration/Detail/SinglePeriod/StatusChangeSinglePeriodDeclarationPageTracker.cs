/*
 * Forwards the single-period declaration page's user actions to the analytics proxy. The page
 * launch is sent as a screen view, and back and continue clicks are sent as events. Each call is
 * keyed by one of the public string constants and carries the view model as its payload.
 */
using SeldeTo.Analytics;

using JetBrains.Annotations;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod
{
    public class StatusChangeSinglePeriodDeclarationPageTracker
    {
        public const string PageLaunchedKey = "StatusChangeSinglePeriodDeclarationPageTracker.pageLaunched";
        public const string GoBackClickedKey = "StatusChangeSinglePeriodDeclarationPageTracker.goBackClicked";
        public const string ContinueClickedKey = "StatusChangeSinglePeriodDeclarationPageTracker.continueClicked";

        /// <summary>
        /// Held for the tracker's lifetime; every method sends through it without checking it for
        /// null.
        /// </summary>
        [NotNull] private readonly IAnalyticsProxy _proxy;

        public StatusChangeSinglePeriodDeclarationPageTracker([NotNull] IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched([NotNull] StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBackClicked([NotNull] StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }

        public virtual void ContinueClicked([NotNull] StatusChangeSinglePeriodDeclarationViewModel vm)
        {
            _proxy.Event(ContinueClickedKey, vm);
        }
    }
}
