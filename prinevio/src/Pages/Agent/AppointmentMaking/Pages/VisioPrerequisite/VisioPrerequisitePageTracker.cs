/*
 * Sends the prerequisite page's analytics to the injected proxy, one method per user action.
 * Opening the page is recorded as a screen view and every other action as an event, each under a
 * fixed key built from the class name plus an action name.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public class VisioPrerequisitePageTracker : IVisioPrerequisitePageTracker
    {
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Public constants, so other code can refer to the exact strings that get sent.
        /// </summary>
        public const string PageLaunchedKey = "VisioPrerequisitePageTracker.pageLaunched";
        public const string GoBackClickedKey = "VisioPrerequisitePageTracker.goBackClicked";
        public const string OnMobileClickedKey = "VisioPrerequisitePageTracker.onMobileClicked";
        public const string OnComputerClickedKey = "VisioPrerequisitePageTracker.onComputerClicked";
        public const string DownloadPdfClickedKey = "VisioPrerequisitePageTracker.downloadPdfClicked";
        public const string ContinueClickedKey = "VisioPrerequisitePageTracker.continueClicked";

        public VisioPrerequisitePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            // Uses Screen rather than Event, so the launch shows up as a page view and not as a
            // click.
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        /// <summary>
        /// Only PHONE and COMPUTER have a case, so any other value falls through the switch and
        /// nothing is recorded.
        /// </summary>
        public void PrerequisiteViewChanged(VisioPrerequisiteType prerequisiteType)
        {
            switch (prerequisiteType)
            {
                case VisioPrerequisiteType.PHONE:
                    _proxy.Event(OnMobileClickedKey);
                    break;

                case VisioPrerequisiteType.COMPUTER:
                    _proxy.Event(OnComputerClickedKey);
                    break;
            }
        }

        public void DownloadPdfClicked()
        {
            _proxy.Event(DownloadPdfClickedKey);
        }

        public void ContinueClicked()
        {
            _proxy.Event(ContinueClickedKey);
        }
    }
}
