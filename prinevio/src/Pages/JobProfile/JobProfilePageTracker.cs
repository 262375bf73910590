/*
 * Reports job profile page analytics through the injected proxy. A page launch is sent as a screen
 * view, while close and validate clicks are sent as events, each under its own fixed key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.JobProfile
{
    public class JobProfilePageTracker : IJobProfilePageTracker
    {
        /// <summary>
        /// Each key joins the class name and an action name, and that key is the name the proxy
        /// records.
        /// </summary>
        public const string PageLaunchedKey = "JobProfilePageTracker.pageLaunched";
        public const string CloseClickedkKey = "JobProfilePageTracker.closeClicked";
        public const string ValidateClickedkKey = "JobProfilePageTracker.validateClicked";

        private readonly IAnalyticsProxy _proxy;

        public JobProfilePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        public virtual void CloseClicked()
        {
            _proxy.Event(CloseClickedkKey);
        }

        public void ValidateClicked()
        {
            _proxy.Event(ValidateClickedkKey);
        }
    }
}
